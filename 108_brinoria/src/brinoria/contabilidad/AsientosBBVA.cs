/*
 * Exposes an accounting entry's state as properties. Company analytic-plan settings come from the
 * global company. The previous and next fiscal year's connection and period are read lazily from
 * the shared fiscal-year table. Header values include date, invoice, currency, exchange rate,
 * reference and read-only flags. Supplier, reference, payroll checks, invoice list and VAT lines
 * are derived from the entry lines on each access rather than stored. Setting _Divisa can reset
 * _Cambio, and changing _Cambio can recalculate line amounts, so one assignment may cascade
 * through both. Lazy caches are filled on first read and are not refreshed by this code.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        /// <summary>
        /// True only when the global company's _ImputarPor equals 0; it is re-evaluated on every
        /// read.
        /// </summary>
        protected internal bool _EmpresaPlanAnaliticoCompleto
        {
            get
            {
                return (bool)(brinoria.@global.EW_GLOBAL._Empresa._ImputarPor == 0);
            }
        }

        /// <summary>
        /// Both plan codes are read on every access from the global company, cast to the concrete
        /// Empresa type.
        /// </summary>
        protected internal string _EmpresaPlanAnalitico1
        {
            get
            {
                return ((brinoria.empresa.Empresa)brinoria.@global.EW_GLOBAL._Empresa)._PlanAnalitico1;
            }
        }

        protected internal string _EmpresaPlanAnalitico2
        {
            get
            {
                return ((brinoria.empresa.Empresa)brinoria.@global.EW_GLOBAL._Empresa)._PlanAnalitico2;
            }
        }

        protected internal string _EmpresaNombrePlanAnalitico1
        {
            get
            {
                // Lazy cache where null means not yet computed. A blank plan code caches an empty
                // string, so later reads skip the lookup.
                if (this._cNombrePlanAnalitico1 == null)
                {
                    if (!String.IsNullOrWhiteSpace(_EmpresaPlanAnalitico1))
                    {
                        _cNombrePlanAnalitico1 = _DefinicionPlanAnalitico(_EmpresaPlanAnalitico1);
                    }
                    else
                    {
                        _cNombrePlanAnalitico1 = String.Empty;
                    }
                }
                // The cached name is returned trimmed, while the field keeps the value exactly as
                // _DefinicionPlanAnalitico returned it.
                return Convert.ToString(_cNombrePlanAnalitico1).Trim();
            }
        }

        protected internal string _EmpresaNombrePlanAnalitico2
        {
            get
            {
                if (this._cNombrePlanAnalitico2 == null)
                {
                    if (!String.IsNullOrWhiteSpace(_EmpresaPlanAnalitico2))
                    {
                        _cNombrePlanAnalitico2 = _DefinicionPlanAnalitico(_EmpresaPlanAnalitico2);
                    }
                    else
                    {
                        _cNombrePlanAnalitico2 = String.Empty;
                    }
                }
                return Convert.ToString(_cNombrePlanAnalitico2).Trim();
            }
        }

        /// <summary>
        /// Loads the previous fiscal year's data once from the comunes fiscal-year table, keyed as
        /// conexionbd, periodoini and periodofin.
        /// </summary>
        protected internal Dictionary<string, object> _DicEjerAntDatos
        {
            get
            {
                // When no row matches, the dictionary stays empty rather than null, so callers
                // must check for a key before reading it.
                if (this._oDicEjerAntDatos == null)
                {
                    this._oDicEjerAntDatos = new Dictionary<string, object>();
                    DataTable loCursor = new DataTable();
                    // Reads every fiscal year in one query and filters in memory, so the same
                    // result can also fill the next-year dictionary.
                    brinoria.db.DB.SQLExec("select [any] as ejer, conexion, periodoini, periodofin from " + brinoria.db.DB.SQLDatabase("comunes", "ejercici"), ref loCursor);
                    // The year comes from _lcAny as an integer minus one. For example, " 12 "
                    // trims to 12 and selects ejer 11, while the next-year branch selects 13.
                    DataRow[] laRecords = loCursor.Select("ejer=" + brinoria.db.DB.SQLString((Convert.ToInt32(this._lcAny.Trim()) - 1).ToString()));

                    if (laRecords.Length > 0)
                    {
                        // Only the first matching row is used if several share the same year.
                        this._oDicEjerAntDatos.Add("conexionbd", Convert.ToString(laRecords[0]["conexion"]).Trim());
                        this._oDicEjerAntDatos.Add("periodoini", Convert.ToDateTime(laRecords[0]["periodoini"]));
                        this._oDicEjerAntDatos.Add("periodofin", Convert.ToDateTime(laRecords[0]["periodofin"]));
                    }

                    // Fills the next-year cache from the same result when it is still empty, so a
                    // later read of _DicEjerPostDatos needs no second query.
                    if (this._oDicEjerPostDatos == null)
                    {
                        this._oDicEjerPostDatos = new Dictionary<string, object>();

                        DataRow[] laRecordsPost = loCursor.Select("ejer=" + brinoria.db.DB.SQLString((Convert.ToInt32(this._lcAny.Trim()) + 1).ToString()));

                        if (laRecordsPost.Length > 0)
                        {
                            this._oDicEjerPostDatos.Add("conexionbd", Convert.ToString(laRecordsPost[0]["conexion"]).Trim());
                            this._oDicEjerPostDatos.Add("periodoini", Convert.ToDateTime(laRecordsPost[0]["periodoini"]));
                            this._oDicEjerPostDatos.Add("periodofin", Convert.ToDateTime(laRecordsPost[0]["periodofin"]));
                        }
                    }

                    // The table is released only after both dictionaries have taken their values
                    // out of it.
                    brinoria.functions.FUNCTIONS._DisposeDatatable(loCursor);
                }

                return this._oDicEjerAntDatos;
            }
        }

        /// <summary>
        /// Mirror of _DicEjerAntDatos for the year after _lcAny. It also fills the previous-year
        /// cache if empty, so whichever property is read first loads both.
        /// </summary>
        protected internal Dictionary<string, object> _DicEjerPostDatos
        {
            get
            {
                if (this._oDicEjerPostDatos == null)
                {
                    this._oDicEjerPostDatos = new Dictionary<string, object>();
                    DataTable loCursor = new DataTable();
                    brinoria.db.DB.SQLExec("select [any] as ejer, conexion, periodoini, periodofin from " + brinoria.db.DB.SQLDatabase("comunes", "ejercici"), ref loCursor);
                    DataRow[] laRecords = loCursor.Select("ejer=" + brinoria.db.DB.SQLString((Convert.ToInt32(this._lcAny.Trim()) + 1).ToString()));

                    if (laRecords.Length > 0)
                    {
                        this._oDicEjerPostDatos.Add("conexionbd", Convert.ToString(laRecords[0]["conexion"]).Trim());
                        this._oDicEjerPostDatos.Add("periodoini", Convert.ToDateTime(laRecords[0]["periodoini"]));
                        this._oDicEjerPostDatos.Add("periodofin", Convert.ToDateTime(laRecords[0]["periodofin"]));
                    }

                    if (this._oDicEjerAntDatos == null)
                    {
                        this._oDicEjerAntDatos = new Dictionary<string, object>();

                        DataRow[] laRecordsAnt = loCursor.Select("ejer=" + brinoria.db.DB.SQLString((Convert.ToInt32(this._lcAny.Trim()) - 1).ToString()));

                        if (laRecordsAnt.Length > 0)
                        {
                            this._oDicEjerAntDatos.Add("conexionbd", Convert.ToString(laRecordsAnt[0]["conexion"]).Trim());
                            this._oDicEjerAntDatos.Add("periodoini", Convert.ToDateTime(laRecordsAnt[0]["periodoini"]));
                            this._oDicEjerAntDatos.Add("periodofin", Convert.ToDateTime(laRecordsAnt[0]["periodofin"]));
                        }
                    }

                    brinoria.functions.FUNCTIONS._DisposeDatatable(loCursor);
                }

                return this._oDicEjerPostDatos;
            }
        }

        public string _CuentaContrapartidaAsiento
        {
            get
            {
                return _cCuentaContrapartidaAsiento;
            }
            set { _cCuentaContrapartidaAsiento = value; }
        }

        /// <summary>
        /// Evaluated against the current lines on every read, so adding or removing lines changes
        /// the result without any explicit refresh.
        /// </summary>
        public bool _EsAsientoDeNomina
        {
            get
            {
                return EsUnAsientoDeNominas(this._Lineas);
            }
        }

        public bool _EsAsientoAnticipoDeNomina
        {
            get
            {
                return EsUnAsientoAnticipoDeNomina(this._Lineas);
            }
        }

        /// <summary>
        /// Created and loaded from this entry on the first read only. Later changes to the entry
        /// are not reloaded into it here.
        /// </summary>
        public IDatosAdicionalesFactura _DatosAdicionalesFactura
        {
            get
            {
                if (_oDatosAdicionalesFactura == null)
                {
                    _oDatosAdicionalesFactura = new DatosAdicionalesFactura();
                    _oDatosAdicionalesFactura._Load(this);
                }
                return _oDatosAdicionalesFactura;
            }
        }

        /// <summary>
        /// Counts distinct non-blank invoice numbers across the lines. For example, lines with
        /// invoices A1, A1, B2 and a blank one give 2, so the result is true.
        /// </summary>
        public bool _MultiFactura
        {
            get
            {
                Int32 lnNumFacturas = 0;

                // Only normal entries are counted; any other movement type never counts as
                // multi-invoice.
                if (_TipoMovimientoAsiento == eTipoMovimientoAsiento.Normal)
                {
                    // Blank detection trims, but the distinct comparison uses the untrimmed value,
                    // so " A1" and "A1" count as two invoices.
                    lnNumFacturas = _Lineas
                                        .Where(loFacturas => !String.IsNullOrEmpty(((AsientosLinea)loFacturas)._Factura.Trim()))
                                        .Select(loFacturas => ((AsientosLinea)loFacturas)._Factura)
                                        .Distinct()
                                        .Count();
                }
              
                return lnNumFacturas > 1;
            }
        }
        #region Propiedades
        public eTipoAsiento _TipoAsiento
        {
            get
            {
                return _eTipoAsiento;
            }
        }

        public eTipoOrigenAsiento _OrigenAsiento
        {
            get
            {
                return _eOrigen;
            }
            set
            {
                _eOrigen = value;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Empresa
        {
            get
            {
                return _cEmpresa;
            }
            set
            {
                _cEmpresa = value;
            }
        }
        [System.ComponentModel.DefaultValue(0)]
        public int _Numero
        {
            get
            {
                return _nNumero;
            }
            set
            {
                _nNumero = value;
            }
        }
        /// <summary>
        /// Fecha
        /// </summary>
        /// <value>Propiedad que recoge la fecha de asiento</value>
        /// <returns>Devuelve la fecha del asiento</returns>
        public DateTime _Fecha
        {
            get
            {
                return _dFecha;
            }
            set
            {
                // Drops the time part, so two values on the same day compare as equal and skip the
                // closed-month check.
                DateTime ldFecha_Escogida = new DateTime(value.Year, value.Month, value.Day);
                bool bFechaDistinta = _dFecha != ldFecha_Escogida;

                if (bFechaDistinta)
                {
                    // A new date in a closed month is rejected. The message is shown, the bound
                    // control is refreshed to show the old date again, and the setter returns
                    // without storing.
                    if (brinoria.functions.FUNCTIONS._Comprovar_Mes_Cerrado(ldFecha_Escogida))
                    {
                        _MessageBox("La fecha entrada pertenece a un mes cerrado.",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation,
                                      MessageBoxDefaultButton.Button1,
                                      DialogResult.Yes);
                        ForceRefreshProperty("_Fecha");
                        return;
                    }
                }

                _dFecha = ldFecha_Escogida;

                // The exchange rate is reviewed only when the day actually changed, and that
                // happens after the new date is stored so RevisarCotizacion sees it.
                if (bFechaDistinta)
                {
                    string lcMensaje = "Se ha modificado la fecha del asiento. " + Environment.NewLine + "La cotización de la divisa a la nueva fecha es distinta a la actual.";
                    RevisarCotizacion(_dFecha, lcMensaje);
                }
            }
        }
        public string _Tipo
        {
            get
            {
                return _cTipo;
            }
            set
            {
                _cTipo = value;
            }
        }

        public string _GuidFactura
        {
            get
            {
                return _cGuidFactura;
            }
            set
            {
                _cGuidFactura = value;
            }
        }


        [System.ComponentModel.DefaultValue("")]
        public string _Factura
        {
            // When the entry has invoice records, the first one overrides any value set directly.
            // The padded result is written back into _cFactura on every read.
            get
            {
                if (_Facturas != null && _Facturas.Count > 0)
                {
                    _cFactura = _Facturas.First()._Factura;
                }

                // Purchase-invoice entries are left-padded to _nLongFactCompra and all others to
                // 10. For example, "123" becomes seven spaces followed by 123 for width 10.
                if (_eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                {
                    _cFactura = _cFactura.Trim().PadLeft(_nLongFactCompra);
                }
                else
                {
                    _cFactura = _cFactura.Trim().PadLeft(10);
                }

                return _cFactura;
            }
            set
            {
                _cFactura = value;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Proveedor
        {
            // Always derived from the entry lines. The setter ignores the value it receives and
            // only clears the backing field.
            get
            {
                return Proveedor_Lineas_Asiento();
            }
            set
            {
                _cProveedor = string.Empty;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Divisa
        {
            get
            {
                // A null tracked value is normalised to an empty string so the conversion and
                // later comparisons work on a string.
                if (_ewCampoDivisa._NewVal == null)
                    _ewCampoDivisa._NewVal = string.Empty;

                return Convert.ToString(_ewCampoDivisa._NewVal);
            }
            set
            {
                if (_ewCampoDivisa._NewVal == null)
                    _ewCampoDivisa._NewVal = string.Empty;

                // Shifts the current value to _OldVal before storing the new one, which is what
                // _Changed compares to detect an edit.
                _ewCampoDivisa._OldVal = _ewCampoDivisa._NewVal;
                _ewCampoDivisa._NewVal = value;

                // The currency object is rebuilt when the code changed or none has been loaded
                // yet, so the first assignment always creates one.
                if (_ewCampoDivisa._Changed() || this._oDivisa == null)
                {
                    if (brinoria.@global.EW_GLOBAL._Moneda._Codigo.Trim() != value.Trim())
                    {
                        // A foreign code gets a temporary Divisa loaded by code. Its clone is kept
                        // and the temporary is disposed at the end of the using block.
                        using (brinoria.ewbase.Divisa loDivisa = new brinoria.ewbase.Divisa())
                        {
                            loDivisa._Codigo = value;
                            this._oDivisa = loDivisa._Clonar();
                        }
                    }
                    else
                    {
                        // The company's own currency is cloned from the global instance instead of
                        // being loaded again.
                        this._oDivisa = ((brinoria.ewbase.Divisa)brinoria.@global.EW_GLOBAL._Moneda)._Clonar();
                    }

                    // The rate is reset only on a real code change. It is 1 when llDivisaConta is
                    // false or the currency is the company one, otherwise the last quotation at
                    // _Fecha. Through the _Cambio setter this can recalculate line amounts.
                    if (_ewCampoDivisa._Changed())
                    {
                        bool lDistintaDivisa = !llDivisaConta;

                        if (lDistintaDivisa || _loDivisa._Codigo == brinoria.@global.EW_GLOBAL._Moneda._Codigo)
                            _Cambio = 1;
                        else
                            _Cambio = brinoria.ewbase.Divisa._Ultima_Cotizacion(_loDivisa._Codigo, _Fecha);
                    }
                }
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int _Arqueo
        {
            get
            {
                return _nArqueo;
            }
            set
            {
                _nArqueo = value;
            }
        }

        public string _Referencia
        {
            // The getter reads the reference from the first line, so the stored _cReferencia is
            // only used to detect changes in the setter.
            get
            {
                return ReferenciaPrimeraLinea();
            }
            set
            {
                bool lReferenciaCambiada = _cReferencia != value;

                _cReferencia = value;

                // The new reference is pushed to the lines only when it differs from the last
                // value set here, which avoids rewriting them on repeated identical assignments.
                if (lReferenciaCambiada)
                {
                    AsignarReferenciaLineas(value);
                }
            }
        }

        public string _Archivo
        {
            get
            {
                return _cArchivo;
            }
            set
            {
                _cArchivo = value;
            }
        }

        public string _Libro
        {
            get
            {
                return _cLibro;
            }
            set
            {
                _cLibro = value;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Guid
        {
            get
            {
                return _cGuid;
            }
            set
            {
                _cGuid = value;
            }
        }

        public bool _ISV
        {
            get
            {
                return _lISV;
            }
            set
            {
                // Any real change of this flag sets _lSoloLecturaDisabled. This code never clears
                // it again.
                if (this._lISV != value)
                {
                    this._lSoloLecturaDisabled = true;
                }

                this._lISV = value;
            }
        }

        public DateTime? _ExportarISV
        {
            get
            {
                // Returns null whenever the flag is off, even if a date was stored earlier. The
                // stored value reappears if the flag is turned back on.
                if (!this._lISV)
                {
                    return null;
                }

                return _dExportarISV;
            }
            set { _dExportarISV = value; }
        }

        public string _Mensaje_Error
        {
            get
            {
                return _cMensaje_Error;
            }
            set
            {
                _cMensaje_Error = value;
            }
        }

        public bool _EnUso
        {
            // True only when a lock object and a form both exist and the lock reports in use while
            // _Editando is false.
            get { return (bool)(_loEnUso != null && _oForm != null && _loEnUso._EnUso && !_loEnUso._Editando); }
            // Does nothing when there is no lock object. Otherwise it forwards the value to
            // _CambiarBloqueo with false and an empty string.
            set { if (_loEnUso != null) { _loEnUso._CambiarBloqueo(value, false, ""); } }
        }



        public string _MensajeEnUso
        {
            get { return (_loEnUso != null) ? _loEnUso._MensajeEnUso("documento") : ""; }
        }

        public string _MensajeAvisoEnUso
        {
            get { return (_loEnUso != null) ? _loEnUso._MensajeAvisoEnUso("documento") : ""; }
        }

        public string _KeyCopy
        {
            get { return _cKeyCopy; }
        }

        public bool _Solo_Lectura
        {
            // This property passes true and _Solo_Lectura_SinEnvioSII passes false to the same
            // _SoloLectura check. Only that argument differs between the two.
            get
            {
                return _SoloLectura(true);
            }
        }

        public bool _Solo_Lectura_SinEnvioSII
        {
            get
            {
                return _SoloLectura(false);
            }
        }

        public bool _Solo_Lectura_SinAccesos
        {
            get
            {
                return _SoloLecturaSinAccesos(true);
            }
        }

        public bool _Asiento_SoloLectura_Modificable
        {
            get
            {
                bool lbSoloLecturaModificable = false;
                // Modifiable when _EstadoSII(false) is positive and the entry is not read-only
                // under the false variant. Addons are consulted only if this first test fails.
                bool lbAbonoAEnviarSII = _EstadoSII(false) > 0;
                bool lbSoloLecturaSinEnvioSII = _Solo_Lectura_SinEnvioSII;

                if (lbAbonoAEnviarSII && !lbSoloLecturaSinEnvioSII)
                {
                    lbSoloLecturaModificable = true;
                }

                if (!lbSoloLecturaModificable)
                {
                    lbSoloLecturaModificable = _Addons_Asiento_SoloLectura_Modificable(TipoExecute.After);
                }

                return lbSoloLecturaModificable;
            }
        }

        public brinoria.formul.FormBase _oForm
        {
            get
            {
                return _loForm;
            }
            set
            {
                _loForm = value;
            }
        }

        public brinoria.formul.FormBase _FormDocumento
        {
            get
            {
                return _oForm;
            }
        }

        public BindingList<IAsientosLinea> _Lineas
        {
            // Never returns null. A null list, including one assigned through the setter, is
            // replaced by a new empty list on the next read.
            get
            {
                if (this._lisLineas == null)
                    this._lisLineas = new BindingList<IAsientosLinea>();

                return _lisLineas;
            }
            set { this._lisLineas = value; }
        }

        public Dictionary<int, AsientosLinea> _dicLineas
        {
            get { return this._ldicLineas; }
            // Every assignment runs Lineas_Asiento after the new dictionary is stored, so that
            // method sees the new value.
            set
            {
                this._ldicLineas = value;
                this.Lineas_Asiento();
            }
        }

        public int _MaxLinea
        {
            // Recomputed on each read by Maximo_Numero_Linea, so it follows lines added since the
            // last call.
            get { return this.Maximo_Numero_Linea(true); }
        }

        [System.ComponentModel.DefaultValue(1)]
        public decimal _Cambio
        {
            get
            {
                // A missing rate is normalised to 0, not to the 1 declared in the DefaultValue
                // attribute, and is written back into the tracked field.
                if (this._ewCampoCambio._NewVal == null) this._ewCampoCambio._NewVal = 0.0M;

                return Convert.ToDecimal(this._ewCampoCambio._NewVal);
            }
            set
            {
                if (this._ewCampoCambio._NewVal == null)
                    this._ewCampoCambio._NewVal = 0.0M;

                this._ewCampoCambio._OldVal = this._ewCampoCambio._NewVal;
                this._ewCampoCambio._NewVal = value;

                // Line amounts are recalculated only when the rate really changed and
                // _ConDistintaDivisa is false. Assigning the same rate again triggers nothing.
                if (!_ConDistintaDivisa && _ewCampoCambio._Changed())
                {
                    RecalculoImporteApuntes();
                }
            }
        }

        public DateTime? _FechaGenerarPrevision
        {
            get
            {
                return _dFechaGenerarPrevision;
            }
            set
            {
                _dFechaGenerarPrevision = value;
            }
        }

        public BindingList<IAsientosDatosIva> _LineasIVA
        {
            get
            {
                // Built anew by LineasIVA on every access, and _Facturas likewise calls
                // _ListaFacturasAsiento each time, including from the _Factura getter.
                return LineasIVA();
            }
        }

        public List<IAsientosBaseDatosIva> _Facturas
        {
            get
            {
                return _ListaFacturasAsiento();
            }
        }
        #endregion
    }
}
