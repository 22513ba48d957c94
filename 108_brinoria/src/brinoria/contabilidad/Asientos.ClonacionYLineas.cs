/*
 * Covers part of the journal-entry class: resetting an entry to empty defaults, printing its
 * postings, adding lines, checking that a number exists and that debits match credits, copying
 * another entry into this one, and picking out the customer or supplier account among its lines.
 * _DescargarDatos is bracketed by addon hooks and rebuilds currency, flags and collections.
 * _AddLinea either delegates to Insertar_Linea_Asiento or appends or reuses the trailing blank
 * line, and then calls AsignarReferencia and _Tipo_Asiento. _Clonar walks the source header, then
 * its lines, then its cadastral and EOS data, advancing the source's progress form as it goes.
 * Messages go to a dialog only when a titled form is attached; otherwise they land in
 * _Mensaje_Error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.botones.Clases;
using brinoria.reports;

namespace brinoria.contabilidad
{
	public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
	{
        /// <summary>
        /// Resets the entry to empty defaults; the Before addon hook runs before any field is
        /// cleared, so addons still see the old values, and the After hook runs last, once the
        /// document-management call has also run.
        /// </summary>
        public void _DescargarDatos()
        {
            // _Bloquear_Documento(false) is only called when the entry is not marked in use, and
            // always before _loEnUso is unloaded.
            if (!_EnUso)
            {
                _Bloquear_Documento(false);
            }
            _loEnUso._DescargarDatos();
            _Addons_DescargarDatos(TipoExecute.Before);
            _Numero = 0;
            _dFecha = DateTime.Now.Date;
            // Both _OldVal and _NewVal get the same code, so the two values start equal; the code
            // comes from the global currency or, when that object is null, from the "wc_moneda"
            // variable.
            _ewCampoDivisa._NewVal = (_ewCampoDivisa._OldVal = ((EW_GLOBAL._Moneda != null) ? EW_GLOBAL._Moneda._Codigo : Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"))));
            // When the global currency object is null, the currency is loaded from its code, as
            // for any currency other than the global one.
            if (EW_GLOBAL._Moneda == null || EW_GLOBAL._Moneda._Codigo.Trim() != _Divisa)
            {
                // _oDivisa keeps what _Clonar returns, not the loaded instance, which is disposed
                // when the using block ends.
                using (Divisa divisa = new Divisa())
                {
                    divisa._Codigo = _Divisa;
                    _oDivisa = divisa._Clonar();
                }
            }
            else
            {
                _oDivisa = EW_GLOBAL._Moneda._Clonar();
            }
            // The exchange rate goes back to 1, with old and new values kept equal as for the
            // currency.
            _ewCampoCambio._NewVal = (_ewCampoCambio._OldVal = 1);
            _nArqueo = 0;
            _cFactura = string.Empty;
            _cProveedor = string.Empty;
            _cGuid = string.Empty;
            _cTipo = "0";
            _lEsNuevo = false;
            _cReferencia = string.Empty;
            _oDatosIvaExento = null;
            _oDatosReferenciaCatastral = null;
            _oDatosEOS = null;
            _nOperacion = 0;
            _cArchivo = string.Empty;
            _cNombre = string.Empty;
            _cCif = string.Empty;
            _lISV = false;
            _lExpenses = false;
            _dExportarISV = null;
            _lEvaluacionBloqueada = false;
            _eTipoAsiento = eTipoAsiento.AsientoDefecto;
            _Mensaje_Error = "";
            _lErrorAsiento = false;
            _cCuentaTransitario = string.Empty;
            _cFacturaTransitario = string.Empty;
            _lEsTransitarioDua = false;
            // The transit entry number resets to -1 rather than 0, unlike the other numeric fields
            // here.
            _nAsientoTransitario = -1;
            _nDTS = 0;
            _nTipo_mov = 0;
            _lGeneradorGestion = false;
            _cGuidFactura = string.Empty;
            _lValidaciones = false;
            _llDocumentoEjercicioAnterior = false;
            _lConDistintaDivisa = false;
            _SaltarComprobacionSII = false;
            // The automatic proposal flag is not simply cleared; it takes the company's automatic
            // VAT/withholding balancing setting.
            _lPropuestaAutomatica = EW_GLOBAL._Empresa._CuadreIvaRetencionAutomatico;
            _cCuentaContrapartidaAsiento = null;
            _lFechaFacturaChanged = null;
            _lSoloLecturaDisabled = false;
            _loCuentasAsiento = null;
            // New dictionaries replace the old ones instead of clearing them, so any reference
            // held to the previous dictionaries keeps their contents.
            _loCuentasAsiento = new Dictionary<string, Cuenta>();
            _loTipoCuenta = null;
            _loTipoCuenta = new Dictionary<string, eTipoCuenta>();
            _DatosSII._Clear();
            _oDatosAdicionalesFactura = null;
            // Both the line dictionary and the line list are emptied, so neither keeps lines from
            // the previous entry.
            _ldicLineas.Clear();
            _Lineas.Clear();
            FUNCTIONS._DocumentosGestionDocumental(this);
            _Addons_DescargarDatos(TipoExecute.After);
        }

        public virtual bool _Print()
        {
            ApuntesContables apuntesContables = new ApuntesContables();
            // Entries from a previous fiscal year are queried against the document's own database
            // instead of the default one.
            if (this._llDocumentoEjercicioAnterior)
            {
                apuntesContables._DataBase = _cDatabaseDocumento;
            }
            apuntesContables._Filtros.Add("AsientoUnico", this._Numero);
            apuntesContables._DivisaConfig._DivisaTodas = true;
            // In single-currency mode the listing is also given this entry's currency code;
            // multi-currency entries only get _DivisaTodas.
            if (!this._Multidivisa)
            {
                apuntesContables._DivisaConfig._DivisaCodigo = this._Divisa;
            }
            apuntesContables._Execute();
            // The print button is built in code and never shown; PerformClick runs its click
            // handling with the query results, filters and report file. The method returns true
            // whatever the outcome.
            btImprimir mImprimir = new btImprimir();
            mImprimir.Name = "btImprimir1";
            mImprimir._TipoReport = Report.TipoReport.Informe;
            mImprimir._DataTable = apuntesContables._Resultados;
            mImprimir._Filtros = apuntesContables._Filtros;
            mImprimir._Report = apuntesContables._ReportFile;
            mImprimir._WorksWithDivisa = this._Multidivisa;
            if (apuntesContables._PropiedadesListado != null)
            {
                mImprimir._Title = apuntesContables._PropiedadesListado["nombre"].ToString().Trim();
            }
            mImprimir.PerformClick();
            return true;
        }

        public IAsientosLinea _AddLinea()
        {
            // The new line is created with this entry as its owner and then goes through the same
            // path as any supplied line.
            return this._AddLinea(new AsientosLinea(this, null));
        }

        public IAsientosLinea _AddLinea(IAsientosLinea toAsientoLinea)
        {
            // A line with no owner is attached to this entry before the manual-entry handling
            // runs.
            if (((AsientosLinea)toAsientoLinea)._oAsiento == null)
            {
                ((AsientosLinea)toAsientoLinea)._oAsiento = this;
            }
            this.LineaEntradaManualAsientos(toAsientoLinea);
            // A line number other than -1 is treated as a position and passed to
            // Insertar_Linea_Asiento; -1 means append at the end.
            if (toAsientoLinea._Linea != -1)
            {
                this.Insertar_Linea_Asiento(toAsientoLinea);
            }
            else
            {
                int num = this._Lineas.Count - 1;
                if (num >= 0 && string.IsNullOrWhiteSpace(this._Lineas[num]._Cuenta))
                {
                    toAsientoLinea._Linea = this._Lineas[num]._Linea;
                    this._Lineas[num] = toAsientoLinea;
                }
                else
                {
                    toAsientoLinea._Linea = this._MaxLinea + 1;
                    this._Lineas.Add(toAsientoLinea);
                }
            }
            // The reference and the entry type are refreshed after every add, whether the line was
            // inserted, replaced or appended.
            this.AsignarReferencia(toAsientoLinea);
            this._Tipo_Asiento();
            return toAsientoLinea;
        }

        /// <summary>
        /// Returns true only when the query succeeds and finds at least one row for the company and
        /// number; a failed query gives false. The DataTable is disposed on both outcomes.
        /// </summary>
        public bool _Existe(string tcEmpresa, int tnNumero, string tcEjercicio = "GESTION")
        {
            bool result = false;
            DataTable dataTable = new DataTable();
            if (DB.SQLExec(string.Concat(new string[]
            {
                "SELECT numero FROM ",
                DB.SQLDatabase(tcEjercicio, this._Tabla),
                " WHERE empresa= ",
                DB.SQLString(tcEmpresa, 0, ' ', false),
                " AND numero= ",
                DB.SQLString(tnNumero, 0, ' ', false),
                " "
            }), ref dataTable, 0, false) && dataTable.Rows.Count != 0)
            {
                result = true;
            }
            FUNCTIONS._DisposeDatatable(ref dataTable);
            return result;
        }

        public bool _Asiento_Descuadrado()
        {
            // The message is cleared first, so it only ever reflects the current check, and the
            // return value is read back from it.
            this._Mensaje_Error = "";
            if (!this._Multidivisa)
            {
                if (this._TotalDebe != this._TotalHaber)
                {
                    this._Mensaje_Error = "Asiento descuadrado ";
                }
            }
            else
            {
                // In multi-currency mode the base amounts are always checked, but the
                // entry-currency amounts are skipped when _ConDistintaDivisa is set.
                if (this._TotalDebe != this._TotalHaber)
                {
                    this._Mensaje_Error = "del importe en " + EW_GLOBAL._Moneda._Nombre;
                }
                if (!this._ConDistintaDivisa && this._TotalDebeDiv != this._TotalHaberDiv)
                {
                    this._Mensaje_Error = this._Mensaje_Error + (!string.IsNullOrWhiteSpace(this._Mensaje_Error) ? " y " : "") + "del importe en " + this._oDivisa._Nombre;
                }
                // The prefix is added once after both checks. If both sides are off, the text
                // reads "Asiento descuadrado del importe en <base> y del importe en <divisa>".
                if (!string.IsNullOrWhiteSpace(this._Mensaje_Error))
                {
                    this._Mensaje_Error = "Asiento descuadrado " + this._Mensaje_Error;
                }
            }
            return !string.IsNullOrWhiteSpace(this._Mensaje_Error);
        }

        /// <summary>
        /// toAsiento must be an Asientos instance, because several members are read through "as
        /// Asientos" without a null check.
        /// </summary>
        public void _Clonar(IAsientos toAsiento)
        {
            (toAsiento as Asientos)._ofrmProgreso?._PerformStep();
            this._cEmpresa = toAsiento._Empresa;
            this._nNumero = toAsiento._Numero;
            this._dFecha = toAsiento._Fecha;
            this._cTipo = toAsiento._Tipo;
            this._cFactura = toAsiento._Factura;
            // The supplier is not copied; it is left empty on the copy.
            this._cProveedor = string.Empty;
            this._nArqueo = toAsiento._Arqueo;
            this._cReferencia = toAsiento._Referencia;
            this._cArchivo = toAsiento._Archivo;
            this._cLibro = toAsiento._Libro;
            this._cGuid = toAsiento._Guid;
            this._cMensaje_Error = toAsiento._Mensaje_Error;
            this._lEnUso = toAsiento._EnUso;
            this._loForm = toAsiento._oForm;
            this._dFechaGenerarPrevision = toAsiento._FechaGenerarPrevision;
            this._lRecc = toAsiento._Recc;
            this._cCif = toAsiento._Cif;
            this._cNombre = toAsiento._Nombre;
            this._eOrigen = toAsiento._OrigenAsiento;
            this._nOperacion = toAsiento._Operacion;
            this._cCuentaTransitario = toAsiento._CuentaTransitario;
            this._cFacturaTransitario = toAsiento._FacturaTransitario;
            this._nAsientoTransitario = toAsiento._AsientoTransitario;
            this._lEsTransitarioDua = toAsiento._EsTransitarioDUA;
            this._nDTS = (toAsiento as Asientos)._DTS;
            this._nTipo_mov = toAsiento._Tipo_mov;
            this._lPropuestaAutomatica = toAsiento._PropuestaAutomatica;
            this._ewCampoCambio._NewVal = (this._ewCampoCambio._OldVal = toAsiento._Cambio);
            this._ewCampoDivisa._NewVal = (this._ewCampoDivisa._OldVal = toAsiento._Divisa);
            if ((toAsiento as Asientos)._loDivisa != null)
            {
                this._loDivisa = (toAsiento as Asientos)._loDivisa._Clonar();
            }
            // The line list is replaced by new AsientosLinea objects owned by this entry, each
            // copied from the matching source line.
            this._lisLineas = this._ClonarLineas(toAsiento);
            // When the source has no cadastral data, this entry's current value is kept as it is,
            // not cleared.
            if (toAsiento._DatosReferenciaCatastral != null)
            {
                this._oDatosReferenciaCatastral = this._ClonarReferenciaCatastral(toAsiento._DatosReferenciaCatastral);
            }
            if (toAsiento._DatosEOS != null)
            {
                // EOS data is merged into the existing _DatosEOS through _ClonarEOS, not replaced,
                // so unmatched existing items remain.
                this._ClonarEOS(toAsiento._DatosEOS);
            }
            // The entry type is worked out only after the lines and extra data are in place.
            this._Tipo_Asiento();
        }

        public BindingList<IAsientosLinea> _ClonarLineas(IAsientos toAsiento)
        {
            BindingList<IAsientosLinea> bindingList = new BindingList<IAsientosLinea>();
            for (int i = 0; i < toAsiento._Lineas.Count; i++)
            {
                (toAsiento as Asientos)._ofrmProgreso?._PerformStep();
                IAsientosLinea item = new AsientosLinea(this, null);
                item._Clonar(toAsiento._Lineas[i]);
                bindingList.Add(item);
            }
            return bindingList;
        }

        public BindingList<IAsientosDatosReferenciaCatastral> _ClonarReferenciaCatastral(BindingList<IAsientosDatosReferenciaCatastral> toDatosReferenciaCatastral)
        {
            BindingList<IAsientosDatosReferenciaCatastral> bindingList = new BindingList<IAsientosDatosReferenciaCatastral>();
            foreach (IAsientosDatosReferenciaCatastral referenciaCatastral in toDatosReferenciaCatastral)
            {
                IAsientosDatosReferenciaCatastral asientosDatosReferenciaCatastral = new AsientosDatosReferenciaCatastral(this);
                asientosDatosReferenciaCatastral._Clonar(referenciaCatastral);
                bindingList.Add(asientosDatosReferenciaCatastral);
            }
            return bindingList;
        }

        public BindingList<IAsientosDatosEOS> _ClonarEOS(BindingList<IAsientosDatosEOS> toDatosEOS)
        {
            foreach (IAsientosDatosEOS loEOS in toDatosEOS)
            {
                // Matching uses company, entry and line. A match is overwritten in place, and
                // anything else is cloned and appended. If two source items share a key, the later
                // one overwrites the earlier one. _DatosEOS must not be null here.
                IAsientosDatosEOS asientosDatosEOS = this._DatosEOS.Where((IAsientosDatosEOS l) => l._Empresa == loEOS._Empresa && l._Asi == loEOS._Asi && l._Linea == loEOS._Linea).FirstOrDefault<IAsientosDatosEOS>();
                if (asientosDatosEOS != null)
                {
                    asientosDatosEOS._Clonar(loEOS);
                }
                else
                {
                    IAsientosDatosEOS asientosDatosEOS2 = new AsientosDatosEOS(this);
                    asientosDatosEOS2._Clonar(loEOS);
                    this._DatosEOS.Add(asientosDatosEOS2);
                }
            }
            // The method returns this entry's own _DatosEOS collection, not a copy.
            return this._DatosEOS;
        }

        public string _Cuenta_Cliente(int tnLinea = 0)
        {
            string result = string.Empty;
            if (!this._Documento_Vacio())
            {
                List<IAsientosLinea> list = this._Lineas.ToList<IAsientosLinea>();
                // Customer lines exclude VAT and withholding lines.
                IEnumerable<IAsientosLinea> enumerable = from lin in list
                                                         where !lin._EsIva && !lin._EsRetencion && this._EsCliente(lin._Cuenta)
                                                         select lin;
                if (enumerable != null && enumerable.Count<IAsientosLinea>() > 0)
                {
                    // When several customer lines exist, those with a nonzero debit are preferred,
                    // and the method falls back to all of them if none has one. For example, a
                    // credit line of 100 followed by a debit line of 100 yields the second line's
                    // account.
                    if (enumerable != null && enumerable.Count<IAsientosLinea>() > 1)
                    {
                        IEnumerable<IAsientosLinea> enumerable2 = from lin in list
                                                                  where !lin._EsIva && !lin._EsRetencion && this._EsCliente(lin._Cuenta) && lin._Debe != 0m
                                                                  select lin;
                        if (enumerable2 != null && enumerable2.Count<IAsientosLinea>() > 0)
                        {
                            enumerable = enumerable2;
                        }
                    }
                    // The first remaining line wins; an empty document returns an empty string.
                    result = enumerable.First<IAsientosLinea>()._Cuenta;
                }
            }
            return result;
        }

        public string _Cuenta_Proveedor(int tnLinea = 0)
        {
            string result = string.Empty;
            if (!this._Documento_Vacio())
            {
                // Supplier, creditor and worker accounts all count here, again leaving out VAT and
                // withholding lines.
                IEnumerable<IAsientosLinea> enumerable = from lin in this._Lineas.ToList<IAsientosLinea>()
                                                         where !lin._EsIva && !lin._EsRetencion && (this._EsProveedor(lin._Cuenta) || this._EsAcreedor(lin._Cuenta) || this._EsTrabajador(lin._Cuenta))
                                                         select lin;
                if (enumerable != null && enumerable.Count<IAsientosLinea>() > 0)
                {
                    // Unlike _Cuenta_Cliente, the last matching line is chosen and debits are not
                    // preferred.
                    result = enumerable.Last<IAsientosLinea>()._Cuenta;
                }
            }
            return result;
        }

        /// <summary>
        /// Written from its callers: a plain message with an OK button (FUNCTIONS._MessageBox defaults).
        /// </summary>
        protected internal DialogResult _MessageBox(string tcMensaje)
        {
            return _MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, DialogResult.None);
        }

        protected internal DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte)
        {
            DialogResult result = DialogResult.None;
            string caption = "";
            // A dialog is shown only when a form is attached and has a non-blank title, which
            // becomes the caption.
            if (this._oForm != null && !string.IsNullOrWhiteSpace(this._oForm.Text))
            {
                caption = this._oForm.Text;
                result = FUNCTIONS._MessageBox(tcMensaje, caption, toBotones, toIcono, toBotonDefecto, this._oForm);
            }
            else
            {
                // With no titled form, nothing is displayed. The text is stored as the error
                // message and the caller gets the supplied default result.
                this._Mensaje_Error = tcMensaje;
                result = toResultadoDefecte;
            }
            return result;
        }

        public void _MostrarPrevisiones()
        {
            // The parameterless call passes false to the overload.
            this._MostrarPrevisiones(false);
        }
    }
}
