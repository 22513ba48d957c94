/*
 * Builds and posts the entries that adjust deductible input VAT or IGIC when the provisional
 * prorrata percentage is replaced by a definitive one. _ObtenerCalculo reads input-tax records for
 * the prorrata date range and groups them into DatosRegularizacionProrrata rows holding a
 * provisional and a definitive quota. InsertarTotales then adds total rows marked _Tipo 5.
 * _Generar validates the data, opens closed months, asks for confirmation and creates one entry
 * per tax kind through GenerarAsiento and _CrearAsiento. If any entry fails it deletes the ones
 * saved in the run; if all succeed it records the definitive percentage and closes the months
 * again. _ObtenerLineasVirtuales builds the same lines without saving them, for preview.
 */
using brinoria.articulo;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Subclass of AsientoCierre. It overrides _TiposMovimientoAsiento, _FechaAsiento,
    /// _ObtenerLineasVirtuales, _Validar and _Generar, and shares state with the base through
    /// _MensajeError, _ControlErrors, _MostrarMensajes, _oAsientosGenerados and
    /// _AsientosGeneradosAnteriormente.
    /// </summary>
    public class AsientoCierreRegularizacionProrrata : AsientoCierre {
        /// <summary>
        /// One grid row. It is either a tax-code line (_Tipo 0 for IVA, 1 for IGIC) built by
        /// _ObtenerCalculo, or a total or blank separator row with _Tipo 5 added by
        /// InsertarTotales.
        /// </summary>
        public class DatosRegularizacionProrrata
        {
          /// <summary>
          /// Reads the company global on every access, unlike the outer class's _lcEmpresa, which
          /// is captured once when the object is built.
          /// </summary>
          public string _Empresa => Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            public string _TipoIva { get => _lcTipoIva; set => _lcTipoIva = value; }
            public string _NombreTipoIVA { get => _lcNombreTipoIva; set => _lcNombreTipoIva = value; }
            public decimal _Bimpo { get => _nBase; set => _nBase = value; }
            public decimal _PorcenIVA { get => _nPorcenIVA; set => _nPorcenIVA = value; }
            public decimal _CuotaProvisional { get => _nCuotaProvisional; set => _nCuotaProvisional = value; }
            public decimal _CuotaDefinitiva { get => _nCuotaDefinitiva; set => _nCuotaDefinitiva = value; }
            public decimal _Diferencia
            {
                get
                {
                    // The difference is 0 whenever the definitive quota is 0, whatever the
                    // provisional one is. Provisional 100 and definitive 80 gives -20, but
                    // provisional 100 and definitive 0 gives 0, not -100.
                    decimal lnDif = 0.0M;
                    if (_CuotaDefinitiva != 0)
                        lnDif = _CuotaDefinitiva - _CuotaProvisional;
                    return lnDif;
                }
            }
            private TipoIVA _oTIva = null;
            public TipoIVA _oTipoIva
            {
                get
                {
                    // Caches one TipoIVA per row. It reloads it (_New, set _Codigo, _Load) only
                    // when the row's code differs from the cached one, so repeated reads for the
                    // same code reuse the loaded object.
                    if (_oTIva == null)
                        _oTIva = new TipoIVA();
                    if (_oTIva._Codigo != Convert.ToString(_TipoIva))
                    {
                        _oTIva._New();
                        _oTIva._Codigo = Convert.ToString(_TipoIva);
                        _oTIva._Load();
                    }
                    return _oTIva;
                }
            }
            /// <summary>
            /// Defaults to 0, so a new row counts as IVA until _Tipo is set.
            /// </summary>
            private int _nTipo;
            public int _Tipo { get => _nTipo; set => _nTipo = value; }
            public string _NombreTipo
            {
                get
                {
                    // Maps 0 to IVA and 1 to IGIC; any other value, including the total rows' 5,
                    // gives an empty name.
                    switch (_nTipo)
                    {
                        case 0:
                            return "IVA";
                        case 1:
                            return "IGIC";
                        default:
                            return "";
                    }
                }
            }

            private string _lcTipoIva = string.Empty;
            private string _lcNombreTipoIva = string.Empty;
            private decimal _nBase = 0.0M;
            private decimal _nPorcenIVA = 0.0M;
            private decimal _nCuotaProvisional = 0.0M;
            private decimal _nCuotaDefinitiva= 0.0M;
        }

        /// <summary>
        /// Backing list; it can be null, but _DatosRegularizacion replaces null with an empty list
        /// on read.
        /// </summary>
        private BindingList<DatosRegularizacionProrrata> _lisLineasRegularizacion;

        #region campos privados
        private string _cPeriodoRegularizacion = string.Empty;
        private DateTime _dFechaAsiento = DateTime.Today;
        private decimal _nProrrataProvisional = 0.0M;
        private decimal _nProrrataDefinitivo = 0.0M;
        private string _cCuentaAjustesPositivos = string.Empty;
        private string _cCuentaAjustesNegativos = string.Empty;

        /// <summary>
        /// These four values come from session globals when the object is built; later changes to
        /// the globals are not seen by this instance.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private bool _llEjercicioPartido = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Parti"));
        private string _lcAny = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        private DateTime _ldtIniEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        #endregion

        #region campos de propiedad
        public string _PeriodoRegularizacion => _cPeriodoRegularizacion;
        /// <summary>
        /// The two movement kinds this closing step handles, matching the two tax kinds that
        /// GenerarAsiento posts.
        /// </summary>
        public override List<eTipoMovimientoAsiento> _TiposMovimientoAsiento => new List<eTipoMovimientoAsiento>{ eTipoMovimientoAsiento.RegularizacionProrrataIVA, eTipoMovimientoAsiento.RegularizacionProrrataIGIC };
        /// <summary>
        /// Keeps only the date part of the assigned value, so any time of day is dropped.
        /// </summary>
        public override DateTime _FechaAsiento { get => _dFechaAsiento; set => _dFechaAsiento = new DateTime(value.Year, value.Month, value.Day); }
        /// <summary>
        /// Read-only here; it is loaded from the global prorrata percentage in
        /// InicializarAsientoCierreRegularizacionProrrata.
        /// </summary>
        public decimal _ProrrataProvisional => _nProrrataProvisional;
        public decimal _ProrrataDefinitivo { get => _nProrrataDefinitivo; set => _nProrrataDefinitivo = value; }
        public string _CuentaAjustesPositivos { get => _cCuentaAjustesPositivos; set => _cCuentaAjustesPositivos = value; }
        public string _CuentaAjustesNegativos { get => _cCuentaAjustesNegativos; set => _cCuentaAjustesNegativos = value; }
        /// <summary>
        /// The getter never returns null: reading it after a null assignment, as _ObtenerCalculo
        /// does, creates a new empty list.
        /// </summary>
        public BindingList<DatosRegularizacionProrrata> _DatosRegularizacion
        {
            get
            {
                if (_lisLineasRegularizacion == null)
                    _lisLineasRegularizacion = new BindingList<DatosRegularizacionProrrata>();
                return _lisLineasRegularizacion;
            }
            set => _lisLineasRegularizacion = value;
        }
        #endregion

        #region Constructores

        /// <summary>
        /// All defaults, including the database lookup for the regularization period, are set
        /// during construction.
        /// </summary>
        public AsientoCierreRegularizacionProrrata()
        {
            InicializarAsientoCierreRegularizacionProrrata();
        }

        #endregion

        /// <summary>
        /// The definitive percentage starts at 0, and ValidacionesGeneracion rejects 0, so a caller
        /// must set _ProrrataDefinitivo before validating or generating. The adjustment accounts
        /// and the provisional percentage come from globals and can be overwritten through their
        /// properties.
        /// </summary>
        private void InicializarAsientoCierreRegularizacionProrrata()
        {
            _cPeriodoRegularizacion = string.Empty;
            _dFechaAsiento = DateTime.Today;
            _nProrrataProvisional = Convert.ToDecimal(EW_GLOBAL._GetVariable("wn_prorrata_porcen"));
            _nProrrataDefinitivo = 0.0M;
            _cCuentaAjustesPositivos = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_prtrgapiac"));
            _cCuentaAjustesNegativos = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_prtrganiac"));
            _ConceptoAsiento = "Regularización IVA declarado";
            _cPeriodoRegularizacion = PeriodoRegularizacion();
        }

        /// <summary>
        /// Labels the period from how many period rows the company has in the VAT data table. More
        /// than 4 rows gives "Diciembre" and 4 or fewer gives "4T": 12 rows gives "Diciembre" and 4
        /// gives "4T". If the query fails the label stays empty.
        /// </summary>
        private string PeriodoRegularizacion()
        {
            string lcPeriodoRegularizacion = string.Empty;
            DataTable ldtPeriodo = new DataTable();
            // With a split fiscal year the COMUNES table data_Iv2 is read and also filtered by
            // year; otherwise the GESTION table data_iva is read, filtered by company only.
            if (DB.SQLExec("Select periodo from " + (_llEjercicioPartido ? DB.SQLDatabase("COMUNES", "data_Iv2") : DB.SQLDatabase("GESTION", "data_iva")) +
                           " Where empresa = " + DB.SQLString(_lcEmpresa) + (_llEjercicioPartido ? " and ejercicio = " + DB.SQLString(_lcAny) : ""), ref ldtPeriodo))
            {
                if (ldtPeriodo.Rows.Count > 4)
                    lcPeriodoRegularizacion = "Diciembre";
                else
                    lcPeriodoRegularizacion = "4T";
            }
            ldtPeriodo.Clear();
            ldtPeriodo = null;
            return lcPeriodoRegularizacion;

        }

        /// <summary>
        /// Creates and saves the entry for one tax kind. It returns true without creating anything
        /// when the kind has no rows or its differences net to 0, so "nothing to regularize" counts
        /// as success for the caller's loop.
        /// </summary>
        private bool GenerarAsiento(int tnTipo)
        {
            // Total rows carry _Tipo 5, so filtering on 0 or 1 keeps them out of the posted
            // amounts.
            List<DatosRegularizacionProrrata> lstRegularizacion = _DatosRegularizacion?.Where(d => d._Tipo == tnTipo)?.ToList();
            decimal lnDiferencia = lstRegularizacion?.Sum(d => d._Diferencia) ?? 0.0M;

            if (lstRegularizacion != null && lstRegularizacion.Count > 0 && lnDiferencia != 0)
            {
                Asientos loAsiento = _CrearAsiento(tnTipo, lstRegularizacion, lnDiferencia);
                // If saving fails, the error is copied to _MensajeError and the unsaved entry is
                // deleted before returning false. Entries saved earlier in the run are deleted by
                // _Generar.
                if (!loAsiento._Save())// guardar asiento
                {
                    _MensajeError = loAsiento._Mensaje_Error;
                    loAsiento._Delete();
                    loAsiento = null;
                    return false;
                }

                // Each saved entry is recorded in _oAsientosGenerados; _Generar uses that list to
                // delete on failure, to count entries for the final message and to open the first
                // one.
                AsientoCierreGenerado loAsientoCierreGenerado = new AsientoCierreGenerado(loAsiento,"") { Categoria = "Cierre y regularización prorrata", Descripcion = "Asiento de regularización prorrata (bienes)" };
                _oAsientosGenerados.Add(loAsientoCierreGenerado);

                loAsiento = null;

                return true;
            }

            return true;
        }

        //Aquí es donde realmente se crea el asiento con para realizar la regularización de prorrata pasada como parámetro de entrada
        private Asientos _CrearAsiento(int tnTipo, List<DatosRegularizacionProrrata> lstIVA, decimal lnDiferencia)
        {
            Asientos loAsiento = null;

            loAsiento = new Asientos();
            loAsiento._New();

            // The entry type is "6" for IVA (tnTipo 0) and "7" for any other kind.
            loAsiento._Tipo = tnTipo == 0 ? "6" : "7";
            loAsiento._Fecha = _FechaAsiento;

            // The sign of the net difference picks the column for every row line. A row whose own
            // difference has the other sign still goes in that column as a negative amount. For
            // example, differences +30 and -10 net to +20, giving debe 30 and debe -10.
            bool IngresoProrrata = lnDiferencia > 0;

            foreach (DatosRegularizacionProrrata lplin in lstIVA)
            {
                IAsientosLinea loAsientosLinea = loAsiento._AddLinea();

                //Se le asigna el número de cuenta de la liquidación de IVA o IGIC
                loAsientosLinea._Cuenta = lplin._oTipoIva._Cta_IVA_Sop;

                //Se le asigna el concepto del asiento
                loAsientosLinea._Definicion = _ConceptoAsiento;

                //Diferencias respecto al IVA o IGIC declarado
                if (IngresoProrrata==true)
                    loAsientosLinea._Debe = lplin._Diferencia;
                else
                    loAsientosLinea._Haber = -lplin._Diferencia;

            }

            // This closing line carries the net amount, so the entry balances: in the +30/-10
            // example, the row lines add to 20 in debe and this line puts 20 in haber.
            IAsientosLinea loAsientosLineaSuma = loAsiento._AddLinea();

            // A positive net posts against the positive-adjustment account and a negative or zero
            // net against the negative one; GenerarAsiento never calls this method with zero.
            loAsientosLineaSuma._Cuenta = IngresoProrrata ? _CuentaAjustesPositivos : _CuentaAjustesNegativos;

            //Se le asigna el concepto del asiento
            loAsientosLineaSuma._Definicion = _ConceptoAsiento;

            // With a net of -20 the rows are negated into haber, adding to 20, and Math.Abs gives
            // 20 in debe here.
            if (IngresoProrrata)
                loAsientosLineaSuma._Haber = lnDiferencia;
            else
                loAsientosLineaSuma._Debe = Math.Abs(lnDiferencia);


            // The entry is returned unsaved: GenerarAsiento saves it, while
            // _ObtenerLineasVirtuales only copies its lines.
            return loAsiento;
        }

        /// <summary>
        /// Preview of the lines generation would produce, with nothing saved. Lines that mirror
        /// previously generated entries come first, so the preview shows them being undone,
        /// followed by the new lines for each tax kind.
        /// </summary>
        public override List<IAsientosLinea> _ObtenerLineasVirtuales()
        {
            List<IAsientosLinea> _lstLineas = new List<IAsientosLinea>();

            // Turning messages off makes ValidacionesGeneracion fail silently here; the flag is
            // left false on return, not restored.
            _MostrarMensajes = false;

            if (ValidacionesGeneracion())
            {
                // One group per distinct tax kind, with total rows (_Tipo 5) excluded; groups
                // follow the order in which each kind first appears in the list.
                var lstGrupos = _DatosRegularizacion.Where(r => r._Tipo != 5).GroupBy(r => r._Tipo).Select(x => new { _TipoAgrupado = x.Key });
                if (lstGrupos != null)
                {
                    foreach (var loReg in lstGrupos)
                    {
                        if (_AsientosGeneradosAnteriormente.Count > 0)
                        {
                            foreach (Asientos loAsiento in _AsientosGeneradosAnteriormente)
                            {
                                foreach (IAsientosLinea loLin in loAsiento._Lineas)
                                {
                                    // Swapping debe and haber produces the reversal of each line
                                    // of the earlier entry.
                                    AsientosLinea loAsientosLinea = new AsientosLinea();
                                    loAsientosLinea._Cuenta = loLin._Cuenta;
                                    loAsientosLinea._Debe = loLin._Haber;
                                    loAsientosLinea._Haber = loLin._Debe;
                                    _lstLineas.Add(loAsientosLinea);
                                }
                            }
                        }
                        List<DatosRegularizacionProrrata> lstRegularizacion = _DatosRegularizacion?.Where(d => d._Tipo == loReg._TipoAgrupado)?.ToList();
                        decimal lnDiferencia = lstRegularizacion?.Sum(d => d._Diferencia) ?? 0.0M;

                        // A kind whose differences net to 0 adds no lines, matching what
                        // GenerarAsiento would save.
                        if (lstRegularizacion != null && lstRegularizacion.Count > 0 && lnDiferencia != 0)
                        {
                            Asientos loAsiento = _CrearAsiento(loReg._TipoAgrupado, lstRegularizacion, lnDiferencia);
                            _lstLineas.AddRange(loAsiento._Lineas);
                        }
                    }
                }
            }
            _MostrarMensajes = false;
            return _lstLineas;
        }

        /// <summary>
        /// Decides whether generation goes ahead. If entries were generated before, they are
        /// deleted, either when the base flag allows it or after the user agrees. If there are
        /// none, it asks only when messages are shown, and otherwise proceeds.
        /// </summary>
        private bool ContinuarGeneracion()
        {
            bool llRetorno = false;

            var lstGrupos = _DatosRegularizacion.GroupBy(r => r._Tipo).Select(x => new { _TipoAgrupado = x.Key });

            //Si ya existe asiento generado, preguntamos para eliminarlo y generarlo de nuevo.
            if (_AsientosGeneradosAnteriormente.Count > 0)
            {
                string lcMensaje = string.Empty;
                // The message wording switches between singular and plural from the number of
                // existing entries and the number of _Tipo groups.
                if (_AsientosGeneradosAnteriormente.Count == 1)
                    lcMensaje = "Ya existe el asiento de regularización de prorrata. " + Environment.NewLine + Environment.NewLine + "¿Desea eliminarlo y " + ((lstGrupos != null && lstGrupos.Count() > 1) ? "generarlos" : "generarlo") + " de nuevo? ";
                else
                    lcMensaje = "Ya existen los asientos de regularización de prorrata. " + Environment.NewLine + Environment.NewLine + "¿Desea eliminarlos y " + ((lstGrupos != null && lstGrupos.Count() > 1) ? "generarlos" : "generarlo") + " de nuevo? ";

                // When _EliminarAsientosGeneradosAnteriormente is set, the short-circuit skips the
                // question entirely.
                if (_EliminarAsientosGeneradosAnteriormente || FUNCTIONS._MessageBox(lcMensaje, "Asiento de regularización de prorrata",
                                             MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    llRetorno = true;
                    // Deletion continues after a failure. Any failure makes the result false, and
                    // _MensajeError keeps the last failing entry's error.
                    foreach (IAsientos loAsiento in _AsientosGeneradosAnteriormente)
                    {
                        if (!loAsiento._Delete())
                        {
                            llRetorno = false;
                            _MensajeError = loAsiento._Mensaje_Error;
                        }
                    }
                }
            }
            else if (_MostrarMensajes)
            {
                // The user's answer is the result, so answering No stops _Generar without changing
                // anything.
                llRetorno = FUNCTIONS._MessageBox("¿Desea generar el asiento de regularización de prorrata?", "Asiento de regularización de prorrata",
                                             MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
            else
                llRetorno = true;

            return llRetorno;
        }

        /// <summary>
        /// Lists the years the multi-year queries in _ObtenerCalculo run against. It is always the
        /// current year, plus, with a split fiscal year, the greatest year value in EJERCICI other
        /// than the current one.
        /// </summary>
        private string[] EjerciciosConsulta()
        {
            string[] lcEjercicioConsulta = new string[0];

            lcEjercicioConsulta = new string[1];
            lcEjercicioConsulta[0] = _lcAny;

            if (_llEjercicioPartido)
            {
                DataTable ldtMaxAny = new DataTable();
                // The MAX excludes only the current year, so the second year is the largest
                // remaining one, whether earlier or later.
                string lcQueryMaxAny = @" SELECT MAX([ANY]) AS ANIO FROM " + DB.SQLDatabase("COMUNES", "EJERCICI")  + " Where [ANY] <> " + DB.SQLString(_lcAny.Trim());

                if (DB.SQLExec(lcQueryMaxAny, ref ldtMaxAny))
                {
                    if (ldtMaxAny.Rows.Count > 0)
                    {
                        string lcAnyAnterior = Convert.ToString(ldtMaxAny.Rows[0]["anio"]).Trim();
                        // An empty or whitespace result, as when the current year is the only one,
                        // leaves the single-year array.
                        if (!String.IsNullOrWhiteSpace(lcAnyAnterior))
                        {
                            lcEjercicioConsulta = new string[2];
                            lcEjercicioConsulta[0] = _lcAny;
                            lcEjercicioConsulta[1] = lcAnyAnterior;
                        }
                    }
                }
                ldtMaxAny.Clear();
                ldtMaxAny = null;
            }

            return lcEjercicioConsulta;
        }


        /// <summary>
        /// Adds a prorrata history row for the company, copying the latest existing row's settings
        /// and replacing the percentage with the definitive one. It then stores that percentage on
        /// the company record and in the global used as the provisional percentage.
        /// </summary>
        private void actualizarHistoricoPrcProrrata()
        {
            // Reads the year global at call time rather than using _lcAny, which was captured at
            // construction.
            string ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            bool lAplProrrat = false;
            bool lBajProrrat = false;
            DateTime? fecInProrrat = null;
            DateTime? fecFinProrrat = null;
            // These defaults are written to the new history row when the company has no history
            // dated on or before today.
            int tipProrrat = 1;

            string fecEjecucognual = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
            string hora = DateTime.Now.AddSeconds(-1).ToString("HH:mm:ss");

            // Descending date and time order puts the most recent applicable row first, and only
            // row 0 is read.
            string query = " SELECT aplprorrat, finprorrat, bajprorrat, ffiprorrat, tipprorrat, prcprorrat "
                         + " FROM " + DB.SQLDatabase("comunes", "histprtprc")
                         + "  WHERE empresa = " + DB.SQLString(_lcEmpresa)
                         + " AND fecha <= " + DB.SQLString(DateTime.Today)
                         + "  ORDER BY fecha desc, hora desc";

            DataTable ldt = new DataTable();
            DB.SQLExec(query, ref ldt);
            if (ldt.Rows.Count > 0)
            {
                lAplProrrat = Convert.ToBoolean(ldt.Rows[0]["aplprorrat"]);
                lBajProrrat = Convert.ToBoolean(ldt.Rows[0]["bajprorrat"]);
                decimal lnPrcProrrat = Convert.ToDecimal(ldt.Rows[0]["prcprorrat"]);
                // The "as DateTime?" cast yields null for a DBNull column, so the null date is
                // carried into the new row.
                DateTime? ldtFecIn = ldt.Rows[0]["finprorrat"] as DateTime?;
                if (ldtFecIn != null)
                    fecInProrrat = (DateTime)ldtFecIn;
                DateTime? ldtFecFin = ldt.Rows[0]["ffiprorrat"] as DateTime?;
                if (ldtFecFin != null)
                    fecFinProrrat = (DateTime)ldtFecFin;
                tipProrrat = Convert.ToInt32(ldt.Rows[0]["tipprorrat"]);
            }
            // The new row is stamped with today's date and the current time minus one second,
            // takes the definitive percentage as prcprorrat, and marks regula as "1".
            DB.SQLExec(" INSERT INTO " + DB.SQLDatabase("COMUNES", "HISTPRTPRC") +
                       " (empresa, ejercicio, fecha, hora, aplprorrat, finprorrat, bajprorrat, ffiprorrat, tipprorrat, prcprorrat, regula) " +
                       " VALUES(" + DB.SQLString(_lcEmpresa) + ", "
                           + DB.SQLString(ejercicio) + "," + DB.SQLString(fecEjecucognual) + "," + DB.SQLString(hora) + ","
                           + DB.SQLString(lAplProrrat) + "," + DB.SQLString(fecInProrrat) + "," + DB.SQLString(lBajProrrat) + ","
                           + DB.SQLString(fecFinProrrat) + "," + DB.SQLString(tipProrrat) + ","
                           + DB.SQLString(_ProrrataDefinitivo) + ", " + DB.SQLString("1") + ")");
            DB.SQLExec("  UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") +
                       " SET prtprc = " + DB.SQLString(_ProrrataDefinitivo) + " WHERE codigo = " + DB.SQLString(_lcEmpresa));

            //Dar valor a la var global del sistema de prorrata provisional para que en el historico sea el de ahora
            brinoria.@global.EW_GLOBAL._SetVariable("wn_prorrata_porcen", _ProrrataDefinitivo);
        }

        #region Validar datos

        /// <summary>
        /// Field checks (definitive percentage, concept, date) each record an error in
        /// _ControlErrors, with _MensajeError keeping the last one; any of them stops the run. The
        /// data and account checks follow and throw on the first problem. Every failure ends in the
        /// catch, which returns false.
        /// </summary>
        private bool ValidacionesGeneracion()
        {

            try
            {
                // Clearing both first means errors from an earlier call do not make this call
                // fail.
                _MensajeError = "";
                _ControlErrors.Clear();

                // Zero counts as "not entered", so the initial state always fails here.
                if (_ProrrataDefinitivo == 0)
                {
                    _MensajeError = "No se ha informado el % de prorrata definitivo.";
                    _ControlErrors.Add("_ProrrataDefinitivo", _MensajeError);
                }

                if (string.IsNullOrWhiteSpace(_ConceptoAsiento))
                {
                    _MensajeError = "No se ha informado el concepto del asiento.";
                    _ControlErrors.Add("_ConceptoAsiento", _MensajeError);
                }

                // Because of the else-if, the closed-month check runs only when the date belongs
                // to the fiscal year.
                if (!FUNCTIONS._Fecha_Ejercicio(_FechaAsiento, true, _MostrarMensajes))
                {
                    _MensajeError = "La fecha no pertenece al ejercicio.";
                    _ControlErrors.Add("_FechaAsiento", _MensajeError);
                }
                else if (FUNCTIONS._Comprovar_Mes_Cerrado(_FechaAsiento))
                {
                    _MensajeError = string.Format("La fecha {0} pertenece a un mes que está cerrado.", _FechaAsiento.ToShortDateString());
                    _ControlErrors.Add("_FechaAsiento", _MensajeError);
                }

                // The data checks run only when no field error was recorded; otherwise the last
                // field message is thrown.
                if (string.IsNullOrEmpty(_MensajeError))
                {
                    if (_DatosRegularizacion == null || _DatosRegularizacion.Count == 0)
                        throw new Exception("No hay datos de prorrata.");
                    else if (_DatosRegularizacion != null && _DatosRegularizacion.Count != 0)
                    {
                        //Comprobamos que haya alguna diferencia en algún campo
                        decimal nDif = _DatosRegularizacion.Sum(lin=>lin._Diferencia);
                        // The sum covers every row, total rows included. It is 0, for example,
                        // when every definitive quota equals its provisional one or is 0.
                        if (nDif == 0)
                            throw new Exception("No existen diferencias entre la cuota deducible obtenida del % de prorrata provisional, respecto la cuota deducible obtenida del % de prorrata definitivo.");
                    }

                    if (string.IsNullOrWhiteSpace(_CuentaAjustesPositivos) || string.IsNullOrWhiteSpace(_CuentaAjustesNegativos))
                    {
                        string lcMensaje = string.Empty;
                        if (string.IsNullOrWhiteSpace(_CuentaAjustesPositivos))
                            lcMensaje = "No se ha informado la cuenta de ajustes positivos";
                        if (string.IsNullOrWhiteSpace(_CuentaAjustesNegativos))
                        {
                            // With both accounts missing the message joins them into one sentence;
                            // with only the positive account missing it gets a closing period
                            // added.
                            lcMensaje = (!string.IsNullOrWhiteSpace(lcMensaje) ? lcMensaje + " y la cuenta de ajustes negativos." : "No se ha informado la cuenta de ajustes negativos.");
                        }
                        else if (!string.IsNullOrWhiteSpace(lcMensaje))
                            lcMensaje += ".";
                        throw new Exception(lcMensaje);
                    }
                }
                else
                    throw new Exception(_MensajeError);

                return true;
            }
            catch (Exception ex)
            {
                // Every failure, whether a field check or a thrown data check, ends up in
                // _MensajeError, which _Generar and callers read.
                _MensajeError = ex.Message;

                //Mostramos el mensaje si procede
                if (_MostrarMensajes)
                {
                    // {0} is a line break used twice, so a blank line separates the heading from
                    // the reason in the box.
                    _MensajeError = string.Format("No es posible generar el asiento de regularización de prorrata.{0}{0}{1}", Environment.NewLine, _MensajeError);
                    brinoria.functions.FUNCTIONS._MessageBox(_MensajeError, "Asiento de regularización de prorrata",
                                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }
        }

        /// <summary>
        /// Shares the generation checks, so it also shows a message box when _MostrarMensajes is
        /// true.
        /// </summary>
        public override bool _Validar()
        {
            return ValidacionesGeneracion();
        }

        #endregion 

        [ExcludeFromCodeCoverage]
        public void _ObtenerCalculo()
        {

            //Borramos lo de antes
            _DatosRegularizacion.Clear();
            // Setting null after Clear means the next read creates a fresh empty list, which is
            // what remains if no records match.
            _DatosRegularizacion = null;

            //Calcular los datos
            DataTable ldtDatos = new DataTable();
            DataTable ldtDatosCaja = new DataTable();
            DataTable ldtTiposIva = new DataTable();
            DateTime? ldtEjerciciodInicio = (DateTime?)brinoria.@global.EW_GLOBAL._GetVariable("wd_prorrata_fini");
            // With a split fiscal year the start is moved forward to the fiscal year start; a null
            // start stays null because the lifted comparison with null is false.
            if (_llEjercicioPartido && ldtEjerciciodInicio < _ldtIniEjer)
                ldtEjerciciodInicio = _ldtIniEjer;
            DateTime? ldtEjerciciodFin = (DateTime?)brinoria.@global.EW_GLOBAL._GetVariable("wd_prorrata_ffin");
            // A missing end date or one after today becomes today, so future-dated records are
            // left out.
            if (ldtEjerciciodFin == null || ldtEjerciciodFin > DateTime.Now.Date)
                ldtEjerciciodFin = DateTime.Now.Date;
            // Records without the cash criterion (critcaja 0) come one row each with their own
            // base, tax and surcharge amounts.
            DB.SQLExecEjer("SELECT i.tipo_iva, i.porcen_iva, i.porcen_rec, i.proaplicar, i.pronodeduc, t.tipo, t.nombre, i.iva, i.bimpo, i.recargo as recargo " +
                                     "FROM [multiples_ejercicios].dbo.ivasopor i " +
                                     "INNER JOIN [multiples_ejercicios].dbo.tipo_Iva  t ON i.tipo_iva = t.codigo " +
                                     "WHERE i.critcaja = 0 and i.empresa = " + DB.SQLString(_lcEmpresa) +
                                     " and i.fecha>= " + DB.SQLString(ldtEjerciciodInicio) +
                                     " and i.fecha <= " + DB.SQLString(ldtEjerciciodFin), ref ldtDatos, EjerciciosConsulta());
            // Records with the cash criterion (critcaja 1) take their amounts from the summed
            // IVACJSOPOR rows linked by entry number and are grouped with the same columns as the
            // first query.
            DB.SQLExecEjer("SELECT i.tipo_iva, i.porcen_iva, i.porcen_rec, i.proaplicar, i.pronodeduc, t.tipo, t.nombre, SUM(ic.iva) as iva, SUM(ic.bimpo) as bimpo, SUM(ic.recargo) as recargo " +
                                        "FROM [multiples_ejercicios].dbo.ivasopor i " +
                                        "INNER JOIN [multiples_ejercicios].dbo.tipo_Iva  t On i.tipo_iva = t.codigo " +
                                        "INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + " ic  On i.ASI = ic.ASI_IVA " +
                                        "WHERE i.critcaja = 1 and i.empresa = " + DB.SQLString(_lcEmpresa) +
                                        " and i.fecha>= " + DB.SQLString(ldtEjerciciodInicio) +
                                        " and i.fecha <= " + DB.SQLString(ldtEjerciciodFin) + 
                                        " GROUP BY  i.tipo_iva, i.porcen_iva, i.porcen_rec, i.proaplicar, i.pronodeduc, t.tipo, t.nombre ",
                ref ldtDatosCaja, EjerciciosConsulta());

            // Both result sets are merged into one table, so the grouping below treats cash and
            // non-cash records alike.
            foreach (DataRow row in ldtDatosCaja.Rows)
            {
                ldtDatos.ImportRow(row);
            }
           
            if (ldtDatos.Rows.Count > 0)
            {          
                // For each code and kind group, the name and IVA percentage come from the first
                // row and the base is summed. Each record adds its iva to the provisional quota
                // unless it is non-deductible. For the definitive quota, a prorrata record adds
                // bimpo times the definitive percentage times porcen_iva: base 1000, definitive 80
                // and 21% give 1000*80/100*21/100 = 168. The definitive sum is then rounded to
                // wn_decimales.
                _DatosRegularizacion = new BindingList<DatosRegularizacionProrrata>(ldtDatos
                                                                               .AsEnumerable()
                                                                               .GroupBy(row => new { ID = row.Field<string>("tipo_iva"), Tipo = row.Field<int>("tipo")})
                                                                               .OrderBy(grp => grp.Key.Tipo)
                                                                               .ThenBy(grp => grp.Key.ID)
																			   .Select(grp => new DatosRegularizacionProrrata
                                                                               {
                                                                                   _TipoIva = grp.Key.ID,
                                                                                   _Tipo = grp.Key.Tipo,
                                                                                   _NombreTipoIVA = grp.Select(r => r.Field<string>("Nombre")).First(),
                                                                                   _PorcenIVA = grp.Select(r => r.Field<decimal>("porcen_iva")).First(),
                                                                                   _Bimpo = grp.Sum(r => r.Field<decimal>("bimpo")),
                                                                                   _CuotaProvisional = grp.Sum(r => r.Field<bool>("pronodeduc") ? 0M : r.Field<decimal>("iva")),
                                                                                   _CuotaDefinitiva = FUNCTIONS._Round(grp.Sum(r =>
                                                                                   //si es aplicar prorrata aplica prorrata, si es no deducible aplica 0, si no la iva 
                                                                                   r.Field<bool>("proaplicar") ? (r.Field<decimal>("bimpo") * _ProrrataDefinitivo / 100M * r.Field<decimal>("porcen_iva") / 100M) : r.Field<bool>("pronodeduc") ? 0M : r.Field<decimal>("iva")), Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")))
                                                                               }
                                                                            ).ToList());

                // Totals are added only when rows were loaded, so an empty grid gets no total
                // rows.
                InsertarTotales();
            }

            ldtDatos.Clear(); ldtDatos = null;
        }

        /// <summary>
        /// Adds a "Total IVA" row and a "Total IGIC" row, each only when rows of that kind exist,
        /// with sums rounded to wn_decimales. They are marked _Tipo 5 so the generation and preview
        /// paths skip them.
        /// </summary>
        private void InsertarTotales()
        {
            if (_DatosRegularizacion.Count > 0)
            {
                #region Totalizamos IVA
                if (_DatosRegularizacion.Where(lin => lin._Tipo == 0).Count() > 0)
                {
                    decimal lnTotBase = _DatosRegularizacion.Where(lin => lin._Tipo == 0).Sum(lin => lin._Bimpo);
                    decimal lnTotCuotaProv = _DatosRegularizacion.Where(lin => lin._Tipo == 0).Sum(lin => lin._CuotaProvisional);
                    decimal lnTotCuotaDefinitiva = _DatosRegularizacion.Where(lin => lin._Tipo == 0).Sum(lin => lin._CuotaDefinitiva);


                    DatosRegularizacionProrrata loTotalizadora = new DatosRegularizacionProrrata();
                    loTotalizadora._Tipo = 5; 
                    loTotalizadora._NombreTipoIVA = "Total IVA";
                    loTotalizadora._Bimpo = FUNCTIONS._Round(lnTotBase, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
                    loTotalizadora._CuotaProvisional = FUNCTIONS._Round(lnTotCuotaProv, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
                    loTotalizadora._CuotaDefinitiva = FUNCTIONS._Round(lnTotCuotaDefinitiva, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));

                    var liIGIC = _DatosRegularizacion.Where(lin => lin._Tipo == 1);
                    //Meterlo en su sitio, antes de los de igic
                    if (liIGIC != null && liIGIC.Count() > 0)
                    {
                        // Rows are sorted by kind, so the first IGIC row marks where IVA ends. For
                        // [IVA a, IVA b, IGIC c], posicion is 2.
                        int posicion = _DatosRegularizacion.IndexOf(liIGIC.First());

                        DatosRegularizacionProrrata linTipoIva = new DatosRegularizacionProrrata();
                        linTipoIva._Tipo = 5;
                        // The blank separator goes in first and the total is then inserted at the
                        // same index, pushing the blank down. The example becomes [a, b, Total
                        // IVA, blank, c].
                        _DatosRegularizacion.Insert(posicion, linTipoIva);

                        _DatosRegularizacion.Insert(posicion, loTotalizadora);
                    }
                    else
                    {
                        // With no IGIC rows the IVA total simply goes last.
                        _DatosRegularizacion.Add(loTotalizadora);
                    }                    
                }

                #endregion

                #region Totalizamos IGIC
                // The IGIC rows are last, so their total is appended after them and ends the list.
                if (_DatosRegularizacion.Where(lin => lin._Tipo == 1).Count() > 0)
                {
                    decimal lnTotBase = _DatosRegularizacion.Where(lin => lin._Tipo == 1).Sum(lin => lin._Bimpo);
                    decimal lnTotCuotaProv = _DatosRegularizacion.Where(lin => lin._Tipo == 1).Sum(lin => lin._CuotaProvisional);
                    decimal lnTotCuotaDefinitiva = _DatosRegularizacion.Where(lin => lin._Tipo == 1).Sum(lin => lin._CuotaDefinitiva);

                    DatosRegularizacionProrrata loTotalizadora = new DatosRegularizacionProrrata();
                    loTotalizadora._Tipo = 5;
                    loTotalizadora._NombreTipoIVA = "Total IGIC";
                    loTotalizadora._Bimpo = FUNCTIONS._Round(lnTotBase, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
                    loTotalizadora._CuotaProvisional = FUNCTIONS._Round(lnTotCuotaProv, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
                    loTotalizadora._CuotaDefinitiva = FUNCTIONS._Round(lnTotCuotaDefinitiva, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));

                    _DatosRegularizacion.Add(loTotalizadora);
                }
                #endregion
            }
        }

        /// <summary>
        /// Closed months are opened for the whole run and closed again afterwards. If the user
        /// declines at ContinuarGeneracion, the months are closed again and the method returns false.
        /// </summary>
        public override bool _Generar(bool tlVerAsiento)
        {
            // Resetting the error and the generated list makes counts and rollbacks reflect only
            // this run.
            _MensajeError = string.Empty;
            _oAsientosGenerados.Clear();

            // If validation fails no month is opened and the method returns false.
            if (ValidacionesGeneracion())
            {
                //Desbloquear meses cerrados
                List<string> lstMesesCerrados = MesesCerrados.ObtenerMesesCerrados();
                // The closed months are listed before opening everything, so Cerrar can close
                // exactly those months again afterwards.
                MesesCerrados.AbrirTodos();

                int i = 1;
                //Si seguimos generando el asiento de regularización de prorrata
                if (ContinuarGeneracion())
                {
                    // One entry per tax kind present, with total rows left out.
                    var lstGrupos = _DatosRegularizacion.Where(r => r._Tipo != 5).GroupBy(r => r._Tipo).Select(x => new { _TipoAgrupado = x.Key });
                    bool llGenerado = false;
                    if (lstGrupos != null)
                    {
                        //Iniciamos la ventana de proceso
                        _ProcessBar.InitGauge(0, lstGrupos.Count(), "Generando asiento de regularización prorrata");

                        foreach (var loReg in lstGrupos)
                        {
                            _ProcessBar.UpdateGauge(i++, "Generando asiento de regularización prorrata");

                            // A kind whose differences net to 0 returns true, so it does not stop
                            // the loop; only a failed save does.
                            llGenerado = GenerarAsiento(loReg._TipoAgrupado);
                            if (!llGenerado)
                                break;
                        }

                        // The failing entry was already deleted in GenerarAsiento; this deletes
                        // the entries of other kinds saved earlier in the run.
                        if (!llGenerado && _oAsientosGenerados != null && _oAsientosGenerados.Count > 0)
                        {
                            foreach (IAsientoCierreGenerado loso in _oAsientosGenerados)
                                loso.Asiento._Delete();
                        }
                    }
                    if (llGenerado)
                    {
                        // The history, the company percentage and the global percentage are
                        // updated only after every kind succeeded.
                        actualizarHistoricoPrcProrrata();

                        if (_oAsientosGenerados != null)
                        {
                            if (_MostrarMensajes)
                            {
                                // A count of 1 shows the short message; any other count shows the
                                // text describing one IVA entry and one IGIC entry.
                                FUNCTIONS._MessageBox(_oAsientosGenerados.Count == 1 ? "Asiento generado." : string.Format("Se han generado dos asientos de regularización de prorrata, uno correspondiente a los registros{0} de IVA y el otro a los de IGIC.", Environment.NewLine), "Asiento de regularización de prorrata", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            if (tlVerAsiento)
                            {
                                // Opens only the first generated entry.
                                _oAsientosGenerados.First().Navegar._Execute();
                            }

                            //Liberar espacio de memoria
                            _oAsientosGenerados.ForEach(a => a.Asiento._DescargarDatos());
                        }

                    }
                    // The months are closed again whether generation succeeded or failed.
                    MesesCerrados.Cerrar(lstMesesCerrados);

                    return llGenerado;
                }
                // This path is reached when ContinuarGeneracion returns false, so the months are
                // closed before returning false.
                MesesCerrados.Cerrar(lstMesesCerrados);
            }

            return false;
        }
    }
}
