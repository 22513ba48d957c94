/*
 * Overrides the Listados base to build an analytical-plan ledger listing. Two option values, the
 * sort order and the grouping, choose the report layout, the column list and how rows are
 * post-processed. _DataTable builds SQL filter fragments into fields, loads the movements, can
 * merge prior accumulated balances, and for plan ordering regroups rows and marks where each
 * exercise begins. _ReportFile and _DataTable each recompute _tipoOrden and _tipoAgrupacion from
 * the options, and _ReportColumns only reads those fields, so its list matches whichever of the
 * two ran last. _SetDefaultValues trims controls to company settings, and _Navigate opens account
 * or entry screens for a chosen row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.txtbox.UserControls;
using brinoria.listados.Clases;
using brinoria.txtbox;


namespace brinoria.contabilidad
{
    public partial class ExtractoPlanesAnaliticos : Listados
    {
        #region datatable sqls

        protected DataTable dtExtractoPlanesAnalit;
        #endregion
        #region vars
        /// <summary>
        /// Set from the "lAcumuladoanterior" option at the start of _DataTable; when true a second
        /// table is loaded with the minimum-date filter.
        /// </summary>
        private bool incluirAcumulados;
        private string _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Set from "lAgrupadoporejercic" in _DataTable; it chooses between per-year totals with
        /// labels on bold rows only and labels on the first row of each new year.
        /// </summary>
        private bool _lAgrupadoporejercicio;
        /// <summary>
        /// Sort order, written by both _ReportFile and _DataTable and read by _ReportColumns; until
        /// one of them runs it holds the enum's default value.
        /// </summary>
        private ExtractoPlanesAnaliticos.eTipoOrden _tipoOrden;
        /// <summary>
        /// Grouping taken from the "nSinagruparPlanana" option after the level-2 remap; it selects
        /// the layout, the columns and the post-processing routine.
        /// </summary>
        private ExtractoPlanesAnaliticos.eTipoAgrupacion _tipoAgrupacion;
        /// <summary>
        /// SQL fragment that starts with " and ", built in recuperacionFiltrosExtracto and passed
        /// to dataTableExtracto as the date restriction for the main query.
        /// </summary>
        private string _cFiltroFecha = "";
        private string _cFiltrosFormulario = "";
        private string _cFiltroCuenta = "";
        private string _cFiltroPlan = "";
        private string _cFiltroSecN1 = "";
        private string _cFiltroSecN2 = "";
        private string _cFiltroCodigoAnalitico = "";
        #endregion

        /// <summary>
        /// True when the company's IMPUTAR_AN value in CONTACNF is 0; _SetDefaultValues hides the
        /// analytical-code filter and a grouping entry when it is false. Evaluated once per
        /// instance at construction.
        /// </summary>
        private bool _bImputarAn = (Convert.ToInt32(DB.SQLValor("CONTACNF", "EMPRESA", Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")), "IMPUTAR_AN", "GESTION")) == 0);
        private Boolean usarSecundariasFlag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        /// <summary>
        /// Inverse of the wl_Secunico global. When false, level-2 columns are omitted, level-2
        /// controls are hidden and grouping choice 3 is remapped to 4.
        /// </summary>
        private bool _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Secunico"));


        public ExtractoPlanesAnaliticos()
            : base()
        {
            // Report flags set in the base class; VerImportes0 is also forced on here.
            _Imprimir_CambiarFecha = true;
            _Imprimir_CambiarNumPagina = true;
            VerImportes0 = true;
        }

        /// <summary>
        /// The getter also writes _tipoAgrupacion and _tipoOrden, so reading it updates what
        /// _ReportColumns returns later.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // Default layout, used whenever the grouping value matches no case in either
                // switch, including in the plan-ordered branch.
                string rcReport = "extractoplananalitico.opc1.report";
                int _comboSeleccion = _Opcion_Entero("nSinagruparPlanana", 0);
                // _SetDefaultValues removes combo item 3 when level 2 is hidden, which moves the
                // old item 4 to position 3. A stored 3 is read as 4 so it keeps meaning the entry
                // that followed the removed one. For example, with level 2 hidden, a selection of
                // 3 gives layout opc5 rather than opc4.
                if  ((_lColNivel2Visible==false)&&(_comboSeleccion==3)) {
                     _comboSeleccion = 4;
                    }
                _tipoAgrupacion = (ExtractoPlanesAnaliticos.eTipoAgrupacion)_comboSeleccion;
                _tipoOrden = (ExtractoPlanesAnaliticos.eTipoOrden)this._Opcion_Entero("nCuentacontablePla", 0);

                // Account ordering uses layouts opc1 to opc5. Any other order value falls into the
                // else branch and uses opc11 to opc15, the plan-first layouts.
                if (_tipoOrden == ExtractoPlanesAnaliticos.eTipoOrden.CuentaContable)
                {
                    switch (_tipoAgrupacion)
                    {
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.SinAgrupar:
                            {
                                rcReport = "extractoplananalitico.opc1.report";
                                break;
                            }
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.Plan:
                            {
                                rcReport = "extractoplananalitico.opc2.report";
                                break;
                            }
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.NivelAnalitico1:
                            {
                                rcReport = "extractoplananalitico.opc3.report";
                                break;
                            }
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.NivelAnalitico2:
                            {
                                rcReport = "extractoplananalitico.opc4.report";
                                break;

                            }
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.CodigoAnalitico:
                            {
                                rcReport = "extractoplananalitico.opc5.report";
                                break;
                            }
                    }
                }
                else
                {
                    switch (_tipoAgrupacion)
                    {
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.SinAgrupar:
                            {
                                rcReport = "extractoplananalitico.opc11.report";
                                break;
                            }
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.Plan:
                            {
                                rcReport = "extractoplananalitico.opc12.report";
                                break;
                            }
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.NivelAnalitico1:
                            {
                                rcReport = "extractoplananalitico.opc13.report";
                                break;
                            }
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.NivelAnalitico2:
                            {
                                rcReport = "extractoplananalitico.opc14.report";
                                break;
                            }
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.CodigoAnalitico:
                            {
                                rcReport = "extractoplananalitico.opc15.report";
                                break;
                            }
                    }
                }

                return rcReport;
            }
        }

        /// <summary>
        /// Builds the column list from _tipoOrden and _tipoAgrupacion as last set by _ReportFile or
        /// _DataTable. Under account ordering the account columns come first and the analytical
        /// columns last; under plan ordering the plan and its codes lead and the account details
        /// follow.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // Rebuilt on every read. "cuenta" links to CUENTAS.CODIGO with no company filter
                // and "asiento" links to ASIENTOS.NUMERO scoped by company, which appears to be
                // how the base resolves navigable cells.
                this._dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad> {
                    {"cuenta", new  DefEntidad { _DB="GESTION", _Tabla="CUENTAS", _Campo="CODIGO", _Relacion="",_Empresa=false } },
                    {"asiento", new  DefEntidad { _DB="GESTION", _Tabla="ASIENTOS", _Campo="NUMERO", _Relacion="",_Empresa=true } }
                };

                List<string> _lstColumnas = new List<string>();
                _lstColumnas.Add("GroupSageReports");
                // The year column is listed whenever any exercise is selected, while _DataTable
                // only fills it when there is more than one and removes it otherwise.
                if (this._Ejercicios.Count() > 0)
                {
                    _lstColumnas.Add("multiejercicio");

                }

                if (this._tipoOrden == ExtractoPlanesAnaliticos.eTipoOrden.CuentaContable)
                {
                    switch (_tipoAgrupacion)
                    {
                        //Opcion 1
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.SinAgrupar:
                            {
                                _lstColumnas.Add("cuenta");
                                _lstColumnas.Add("denominacion");
                                _lstColumnas.Add("fecha");
                                _lstColumnas.Add("asiento");
                                _lstColumnas.Add("definicion");
                                _lstColumnas.Add("plananalitico");
                                _lstColumnas.Add("codigona1");
                                _lstColumnas.Add("debena1");
                                _lstColumnas.Add("haberna1");
                                _lstColumnas.Add("saldona1");

                                // Level-2 code and amount columns appear only when the level-2
                                // setting is visible. Without them, option 1 ends at the level-1
                                // balance.
                                if (_lColNivel2Visible== true)
                                {
                                    _lstColumnas.Add("codigona2");
                                    _lstColumnas.Add("debena2");
                                    _lstColumnas.Add("haberna2");
                                    _lstColumnas.Add("saldona2");
                                }
                                break;
                            }
                        //Opcion 2
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.Plan:
                            {
                                _lstColumnas.Add("cuenta");
                                _lstColumnas.Add("denominacion");
                                _lstColumnas.Add("fecha");
                                _lstColumnas.Add("asiento");
                                _lstColumnas.Add("definicion");
                                _lstColumnas.Add("plananalitico");
                                _lstColumnas.Add("debe");
                                _lstColumnas.Add("haber");
                                _lstColumnas.Add("saldo");
                                break;
                            }
                        //Opcion 3
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.NivelAnalitico1:
                            {
                                _lstColumnas.Add("cuenta");
                                _lstColumnas.Add("denominacion");
                                _lstColumnas.Add("fecha");
                                _lstColumnas.Add("asiento");
                                _lstColumnas.Add("definicion");
                                _lstColumnas.Add("plananalitico");
                                _lstColumnas.Add("codigona1");
                                _lstColumnas.Add("debena1");
                                _lstColumnas.Add("haberna1");
                                _lstColumnas.Add("saldona1");
                                break;
                            }
                        //Opcion 4
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.NivelAnalitico2:
                            {
                                _lstColumnas.Add("cuenta");
                                _lstColumnas.Add("denominacion");
                                _lstColumnas.Add("fecha");
                                _lstColumnas.Add("asiento");
                                _lstColumnas.Add("definicion");
                                _lstColumnas.Add("plananalitico");
                                _lstColumnas.Add("codigona2");
                                _lstColumnas.Add("debena2");
                                _lstColumnas.Add("haberna2");
                                _lstColumnas.Add("saldona2");
                                break;
                            }
                        //Opcion 5
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.CodigoAnalitico:
                            {
                                _lstColumnas.Add("cuenta");
                                _lstColumnas.Add("denominacion");
                                _lstColumnas.Add("fecha");
                                _lstColumnas.Add("asiento");
                                _lstColumnas.Add("definicion");
                                _lstColumnas.Add("plananalitico");
                                _lstColumnas.Add("codigoanalitico");
                                _lstColumnas.Add("nombreanalitico");
                                _lstColumnas.Add("debeCA");
                                _lstColumnas.Add("haberCA");
                                _lstColumnas.Add("saldoCA");
                                break;
                            }
                    }

                }

                else
                {
                    // An unmatched grouping value adds no columns beyond "GroupSageReports" and
                    // the optional year column.
                    switch (_tipoAgrupacion)
                    {
                        //Opcion 11
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.SinAgrupar:
                            {
                                _lstColumnas.Add("plananalitico");
                                _lstColumnas.Add("codigona1");
                                

                                if (_lColNivel2Visible == true)
                                {
                                    _lstColumnas.Add("codigona2");
                                 }

                                _lstColumnas.Add("cuenta");
                                _lstColumnas.Add("denominacion");
                                _lstColumnas.Add("fecha");
                                _lstColumnas.Add("asiento");
                                _lstColumnas.Add("definicion");
                           
                                _lstColumnas.Add("debena1");
                                _lstColumnas.Add("haberna1");
                                _lstColumnas.Add("saldona1");

                                if (_lColNivel2Visible == true)
                                {
                                    _lstColumnas.Add("debena2");
                                    _lstColumnas.Add("haberna2");
                                    _lstColumnas.Add("saldona2");
                                }
                                break;
                            }
                        //Opcion 12
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.Plan:
                            {
                                _lstColumnas.Add("plananalitico");
                                _lstColumnas.Add("cuenta");
                                _lstColumnas.Add("denominacion");
                                _lstColumnas.Add("fecha");
                                _lstColumnas.Add("asiento");
                                _lstColumnas.Add("definicion");
                                _lstColumnas.Add("debe");
                                _lstColumnas.Add("haber");
                                // Plan grouping under plan ordering splits the balance into
                                // debit-side and credit-side columns instead of the single "saldo"
                                // used by option 2.
                                _lstColumnas.Add("saldodeudor");
                                _lstColumnas.Add("saldoacreedor");
                                break;
                            }
                        //Opcion 13
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.NivelAnalitico1:
                            {
                                _lstColumnas.Add("plananalitico");
                                _lstColumnas.Add("codigona1");
                                _lstColumnas.Add("cuenta");
                                _lstColumnas.Add("denominacion");
                                _lstColumnas.Add("fecha");
                                _lstColumnas.Add("asiento");
                                _lstColumnas.Add("definicion");                              
                                _lstColumnas.Add("debena1");
                                _lstColumnas.Add("haberna1");
                                _lstColumnas.Add("saldona1");
                                break;
                            }
                        //Opcion 14
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.NivelAnalitico2:
                            {
                                _lstColumnas.Add("plananalitico");
                                _lstColumnas.Add("codigona2");
                                _lstColumnas.Add("cuenta");
                                _lstColumnas.Add("denominacion");
                                _lstColumnas.Add("fecha");
                                _lstColumnas.Add("asiento");
                                _lstColumnas.Add("definicion");                            
                                _lstColumnas.Add("debena2");
                                _lstColumnas.Add("haberna2");
                                _lstColumnas.Add("saldona2");
                                break;
                            }
                        //Opcion 15
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.CodigoAnalitico:
                            {
                                _lstColumnas.Add("plananalitico");
                                _lstColumnas.Add("codigoanalitico");
                                _lstColumnas.Add("nombreanalitico");
                                _lstColumnas.Add("cuenta");
                                _lstColumnas.Add("denominacion");
                                _lstColumnas.Add("fecha");
                                _lstColumnas.Add("asiento");
                                _lstColumnas.Add("definicion");
                                _lstColumnas.Add("debeCA");
                                _lstColumnas.Add("haberCA");
                                _lstColumnas.Add("saldoCA");
                                break;
                            }
                    }
                }

                return _lstColumnas;

            }
        }

        /// <summary>
        /// Maps column keys to display captions and hands the map to the base. Keys not present in
        /// the current result are included here too, since the map covers every layout.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> dic = new Dictionary<string, string> {
                
                //tabla columnas
                {"multiejercicio",      "Ejercicio"},

                {"cuenta",              "Cuenta"},
                {"denominacion",        "Definición cuenta"},
                {"fecha",               "Fecha"},
                {"asiento",             "Asiento"},
                {"definicion",          "Concepto"},
    
                //planes analíticos columnas
                {"plananalitico",       "Plan analítico"},
                {"codplan",             "@C. Plan Analítico"},
                {"nomplan",             "@N. Plan Analítico"},

                {"codigona1",           "Nivel analítico 1"},               
                {"nombrena1",           "N. NA1"},               
                {"debena1",             "@Debe NA1"},                    
                {"haberna1",            "@Haber NA1"},                   
                {"saldona1",            "@Saldo NA1"},                 

                {"codigona2",           "Nivel analítico 2"},                  
                {"nombrena2",           "@N. NA2"},                
                {"debena2",             "@Debe NA2"},                     
                {"haberna2",            "@Haber NA2"},                   
                {"saldona2",            "@Saldo NA2"},                 

                {"debe",                "Debe"},
                {"haber",               "Haber"},

                {"codigoanalitico",     "Código analítico"},
                {"nombreanalitico",     "Nombre analítico"},
                {"debeCA",              "@Debe CA"},                     
                {"haberCA",             "@Haber CA"},
                {"saldoCA",             "@Saldo CA"},

                {"saldodeudor",         "Saldo deudor"},
                {"saldoacreedor",       "Saldo acreedor"}

            };
            base._SetColumnCaptions(dic);
        }

        /// <summary>
        /// Fixed pixel widths per column key, covering every layout; the base receives the whole
        /// map whichever columns are actually present.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> _dicWidth = new Dictionary<string, int>();

            _dicWidth.Add("ejercicio", 100);
            _dicWidth.Add("cuenta", 80);
            _dicWidth.Add("denominacion", 150);
            _dicWidth.Add("fecha", 70);
            _dicWidth.Add("asiento", 60);
            _dicWidth.Add("definicion", 150);
            _dicWidth.Add("plananalitico", 220);
            _dicWidth.Add("codigona1", 150);
            _dicWidth.Add("debena1", 100);
            _dicWidth.Add("haberna1", 100);
            _dicWidth.Add("saldona1", 100);
            _dicWidth.Add("codigona2", 150);
            _dicWidth.Add("debena2", 100);
            _dicWidth.Add("haberna2", 100);
            _dicWidth.Add("saldona2", 100);

            _dicWidth.Add("debe", 100);
            _dicWidth.Add("haber", 100);
            _dicWidth.Add("saldo", 100);

            _dicWidth.Add("codigoanalitico", 130);
            _dicWidth.Add("nombreanalitico", 220);
            _dicWidth.Add("debeCA", 100);
            _dicWidth.Add("haberCA", 100);
            _dicWidth.Add("saldoCA", 100);

            base._SetColumnWidth(_dicWidth);
        }


        //RELACIÓN IDENTIFICADOR -> MASCARA DE EDICION VALORES TIPO EURO
        public override void _SetColumnMasks()
        {


            // With no result table there is nothing to mask, and the base masking step is skipped
            // as well.
            if (_Resultados == null) return;

            // Every amount column any layout can produce. Only those present in the current result
            // get the currency mask, so one list serves all layouts.
            string[] _columnsVisibles = { "debena1", "haberna1", "saldona1", "debena2", "haberna2", "saldona2", "debeCA", "haberCA", "saldoCA", "debe", "haber", "saldodeudor", "saldoacreedor" };

            foreach (string _cColumn in _columnsVisibles)
            {
                if (_Resultados.Columns.Contains(_cColumn))
                    _Resultados.Columns[_cColumn].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Produces the result table. It reads options, builds filters, loads the period movements
        /// and optionally the prior balances, then applies plan-order regrouping, year labels and
        /// zero blanking. The year column is dropped at the end when at most one exercise is
        /// selected.
        /// </summary>
        public override System.Data.DataTable _DataTable()
        {
            this.incluirAcumulados = _Opcion_Logico("lAcumuladoanterior", false);

            // Must run before dataTableExtracto, because it fills _cFiltroFecha and the other
            // filter fields that the query builds on.
            this.recuperacionFiltrosExtracto();

            this._lAgrupadoporejercicio = _Opcion_Logico("lAgrupadoporejercic", false);
            int _comboSeleccion = _Opcion_Entero("nSinagruparPlanana", 0);
            // Same remap as in _ReportFile, so the data and the layout agree on the grouping when
            // level 2 is hidden.
            if ((_lColNivel2Visible == false) && (_comboSeleccion == 3))
            {
                _comboSeleccion = 4;
            }
            _tipoAgrupacion = (ExtractoPlanesAnaliticos.eTipoAgrupacion)_comboSeleccion;
            _tipoOrden = (ExtractoPlanesAnaliticos.eTipoOrden)this._Opcion_Entero("nCuentacontablePla", 0);
         

            DataTable _dataTempTable = this.dataTableExtracto(this._cFiltroFecha);
            DataTable _dataTableAnt = null;
            if (incluirAcumulados)
            {
                string filtroFechaMinima = string.Empty;
                // The minimum-date filter for the prior period comes from the base helper and is
                // applied to the same OTRASIEN.fecha field as the main filter.
                this.recuperarFiltroFechaMinima(ref filtroFechaMinima, "OTRASIEN", "fecha");
                _dataTableAnt = this.dataTableExtracto(filtroFechaMinima);
                // Under account ordering the prior rows are merged here. Under plan ordering the
                // prior table is instead passed to the grouping routine below.
                if (this._tipoOrden == ExtractoPlanesAnaliticos.eTipoOrden.CuentaContable)
                {
                    tratamientoAcumuladosAnteriores(ref _dataTempTable, ref _dataTableAnt);
                }
            }



            // All further regrouping, year labelling and zero blanking applies only to plan
            // ordering; the account-ordered table is returned as it stands after the merge.
            if (_tipoOrden == ExtractoPlanesAnaliticos.eTipoOrden.PlanAnalitico)
            //Ordenado por PlanAnalitico
            {
                if (_tipoOrden == ExtractoPlanesAnaliticos.eTipoOrden.PlanAnalitico)
                {
                    // Level 1, level 2 and analytical-code grouping share one routine. Plan
                    // grouping has its own, and every other value goes to the ungrouped routine.
                    switch (_tipoAgrupacion)
                    {
                        //Agrupación Plan
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.Plan:
                            {
                                this.tratarOrdenadoPlanAgrupadoPlan(ref _dataTempTable, ref _dataTableAnt);
                                break;
                            }
                        //Agrupación Nivelanalitico1
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.NivelAnalitico1:
                            {
                                this.tratarOrdenadoPlanAgrupadoNivel(ref _dataTempTable, ref _dataTableAnt);
                                break;
                            }
                        //Agrupación Nivelanalitico2
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.NivelAnalitico2:
                            {
                                this.tratarOrdenadoPlanAgrupadoNivel(ref _dataTempTable, ref _dataTableAnt);
                                break;
                            }
                        //Agrupación PlanAnalitico
                        case ExtractoPlanesAnaliticos.eTipoAgrupacion.CodigoAnalitico:
                            {
                                this.tratarOrdenadoPlanAgrupadoNivel(ref _dataTempTable, ref _dataTableAnt);
                                break;
                            }
                        //Sin agrupacion
                        default:
                            {
                                this.tratamientoPlanSinAgrupar(ref _dataTempTable, ref _dataTableAnt);
                                break;
                            }
                    }
                }
                // Per-year totals are built only when grouping by year is requested, more than one
                // exercise is selected and there are rows.
                if (_dataTempTable.Rows.Count > 0 && _lAgrupadoporejercicio && _Ejercicios.Count() > 1)
                {

                    this.tratamientoTotalizarYears3(ref _dataTempTable, false);
                }
                if (_dataTempTable.Rows.Count > 0 && _Ejercicios.Count() > 1)
                {
                    // Ordinal 0 makes the year label the first column of the result.
                    _dataTempTable.Columns.Add("multiejercicio", typeof(string));
                    _dataTempTable.Columns["multiejercicio"].SetOrdinal(0);
                    string _cEjercicio = _dataTempTable.Rows[0]["ejercicio"].ToString();
                    string _cEjercicioPrevio = string.Empty;
                    foreach (DataRow drFila in _dataTempTable.Rows)
                    {

                        // Rows with an empty "ejercicio" inherit the year of the last row that had
                        // one, so they never count as the start of a new year.
                        if (drFila["ejercicio"].ToString() != "")
                        {
                            _cEjercicio = drFila["ejercicio"].ToString();
                        }

                        // Without year grouping, only the first row of each year shows the label.
                        // Tracing years A, A, then B: row 1 shows A because the previous is empty,
                        // row 2 gets "" because A equals A, and row 3 shows B.
                        if (!_lAgrupadoporejercicio) //sin agrupar
                        {

                            if (_cEjercicio != "" && _cEjercicio != _cEjercicioPrevio) //Ejercicio nuevo por lo que se muestra
                            {
                                drFila["multiejercicio"] = drFila["ejercicio"];
                            }
                            else
                            {
                                drFila["multiejercicio"] = "";
                            }
                        }
                        else
                        {
                            // With year grouping, only rows flagged bold (the totals) receive the
                            // year label; other rows keep the new column's null value.
                            if ((drFila["bold"] != System.DBNull.Value) && (Convert.ToBoolean(drFila["bold"]) == true)) //Total del acumulado
                            {  
                                drFila["bold"] = true;
                                drFila["multiejercicio"] = drFila["ejercicio"];
                            }
                        
                         
                        }

                        //En el caso de haber cuentas sin movimientos, para que no nos salga el ejercicio deberemos de quitar el valor de multiejercicio en caso de que no sea un total
                        if (string.IsNullOrEmpty(drFila["cuenta"].ToString()))
                        {
                            // Rows without an account that are not bold totals have their label
                            // cleared, even if the previous step set it.
                            if (drFila["bold"] == System.DBNull.Value || Convert.ToBoolean(drFila["bold"]) == false)
                            {
                                drFila["multiejercicio"] = "";
                            }
                        }

                        // Tracks the current year, not the row's own value, so rows with a blank
                        // year do not reset the comparison.
                        _cEjercicioPrevio = _cEjercicio;

                    }

                }
                /*Ocultación de los valores que están a zero*/
                FUNCTIONS.VaciarSiCero(_dataTempTable, "debe", "haber", "debena1", "haberna1", "debena2", "haberna2", "debeCA", "haberCA");
            }

            #region ocultación multiejercicio
            // For a single exercise or none, the year column is removed whether or not it was
            // added above.
            if (_Ejercicios.Count() <= 1)
            {
                if (_dataTempTable.Columns.Contains("multiejercicio")) _dataTempTable.Columns.Remove("multiejercicio");
            }
            #endregion
            return _dataTempTable;
        }

        /// <summary>
        /// Applies the base defaults, then trims controls using the two company settings. Both
        /// dictionaries are dereferenced here, so callers must pass them.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // When _bImputarAn is false, the analytical-code filter is hidden and combo item 4 is
            // removed.
            if (_bImputarAn == false) //Si no gestiona analiticas importar analiticas deshabilitamos los controles que puedan usar cuentas analiticas
            {
                if (toControlsFiltros.ContainsKey("txtCodAnaliticoDesdeHasta")) ((txtCodAnaliticoDesdeHasta)toControlsFiltros["txtCodAnaliticoDesdeHasta"]).Visible = false;
                // Item 4 is removed before item 3 further down. Removing the higher index first
                // keeps index 3 pointing at the same entry, so both removals hit the intended
                // items when both settings apply.
                if (toControlsOpciones.ContainsKey("cmbSinagruparPlanana")) ((brinoria.objetos.ewcombobox)toControlsOpciones["cmbSinagruparPlanana"]).Items.RemoveAt(4);
            }
            if (_lColNivel2Visible == false)
            {
                if (toControlsOpciones.ContainsKey("cmbSinagruparPlanana")) ((brinoria.objetos.ewcombobox)toControlsOpciones["cmbSinagruparPlanana"]).Items.RemoveAt(3);
                if (toControlsFiltros.ContainsKey("txtAnaliticaNivel2DesdeHasta")) ((txtAnaliticaNivel2DesdeHasta)toControlsFiltros["txtAnaliticaNivel2DesdeHasta"]).Visible = false;
            }
            // Re-reads the grouping-filter control's properties after the combo changes above.
            if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica")) ((txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"])._Reload_propiedades();

        }

        /// <summary>
        /// Each read returns a new fixed map of two buttons. The setter forwards to the base, which
        /// does not change what the getter returns.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string> 
                {
                    { "Cuenta", "Ver cuenta" },
                    { "Asiento", "Ver asiento" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the account screen or the journal-entry screen for the chosen row, and does
        /// nothing when a required value is blank.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;

            // The row's exercise and the company value make up the entry key together with the
            // hidden entry number.
            string _cYear = Convert.ToString(trRow["ejercicio"]);
            string _cSerie = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            switch (tcKeyNavigate)
            {
                case "Cuenta":
                    {
                        string _cCuenta = Convert.ToString(trRow["cuenta"]);
                        if (string.IsNullOrWhiteSpace(_cCuenta)) break;
                        _Navegar(Pantalla.Cuentas, new List<string> { _cCuenta });
                        break;
                    }
                case "Asiento":
                    {
                        // Reads "asientohide" rather than the visible "asiento" column. Company,
                        // entry number and year must all be non-blank, otherwise navigation stops.
                        string _cAsiento = Convert.ToString(trRow["asientohide"]);
                        if (string.IsNullOrWhiteSpace(_cSerie) ||
                            string.IsNullOrWhiteSpace(_cAsiento) ||
                            string.IsNullOrWhiteSpace(_cYear)) break;
                        _Navegar(Pantalla.Asientos, new List<string> { _cSerie, _cAsiento, _cYear });
                        break;
                    }
            }
        }

        /// <summary>
        /// Fills the filter fields that the data load depends on. Each string-filter call targets
        /// an OTRASIEN column, except the analytical-code filter, which gets an empty alias and
        /// bare column name "codigoanalitico".
        /// </summary>
        private void recuperacionFiltrosExtracto()
        {
            // Resets both strings, because _cFiltroFecha is appended to below and would otherwise
            // keep text from a previous run.
            this._cFiltrosFormulario = this._cFiltroFecha = "";

            this._cFiltroFecha += _Filtro_Fecha(this._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "OTRASIEN", "fecha", Listados._Operador_Condicional.And);
            // With no explicit date range, the date restriction falls back to the selected
            // exercises.
            if (String.IsNullOrEmpty(this._cFiltroFecha))
                this._cFiltroFecha += FiltroEjercicios(this._Filtros, "OTRASIEN", "fecha");

            this._cFiltroCuenta = _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Cuenta, "OTRASIEN", "codcuen", Listados._Operador_Condicional.And, false);

            this._cFiltroPlan = _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.PlanAnalitico, "OTRASIEN", "plancont", Listados._Operador_Condicional.And, false);

            this._cFiltroSecN1 = _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel1, "OTRASIEN", "secundar", Listados._Operador_Condicional.And, false);
            //Nivel2
            this._cFiltroSecN2 = _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel2, "OTRASIEN", "secnivel2", Listados._Operador_Condicional.And, false);
            //Codigo analitico
            this._cFiltroCodigoAnalitico = _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.CodigoAnalitico, "", "codigoanalitico", Listados._Operador_Condicional.And, false);
        }


        #region funciones ejercicios
        /// <summary>
        /// Turns the exercise filters into a date condition on alias.campo. A single year, a
        /// from-to range or a list is resolved through DeterminarEjercicios into period ranges
        /// joined by OR and wrapped as " and ( ... ) ". It returns "" when nothing resolves.
        /// </summary>
        private string FiltroEjercicios(Dictionary<string, object> toDicFiltros, string tcAlias, string tcCampo)
        {
            string campo = tcAlias + "." + tcCampo;
            string filtrado = string.Empty;
            DateTime wd_periodoini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime wd_periodofin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            if (toDicFiltros.Keys.Count == 0)
            {
                // With no filters at all, only an upper bound at the current period end is
                // applied.
                return " and ( " + campo + "<=" + wd_periodofin.SQLString() + " )";
            }
            if (toDicFiltros.ContainsKey("EjercicioUnico"))
            {
                filtrado = DeterminarEjercicios(Convert.ToString(toDicFiltros["EjercicioUnico"]).SQLString(), tcAlias, tcCampo);
            }
            else if (toDicFiltros.ContainsKey("EjercicioDesde") && toDicFiltros.ContainsKey("EjercicioHasta"))
            {
                int i_anyDesde = Convert.ToInt32(toDicFiltros["EjercicioDesde"]);
                int i_anyHasta = Convert.ToInt32(toDicFiltros["EjercicioHasta"]);
                // For a from-to range, equal bounds resolve one year. Otherwise every year from
                // start to end is run through SQLString and joined with commas, and the trailing
                // comma is cut. For example, from A to A+2 gives three comma-separated values
                // passed to DeterminarEjercicios.
                if (i_anyDesde == i_anyHasta)
                {
                    filtrado = DeterminarEjercicios(i_anyDesde.SQLString(), tcAlias, tcCampo);
                }
                else
                {
                    StringBuilder ls_anysSQL = new StringBuilder();
                    for (; i_anyDesde <= i_anyHasta; i_anyDesde++) { ls_anysSQL.Append(i_anyDesde.SQLString() + ","); }
                    filtrado = ls_anysSQL.ToString();
                    filtrado = filtrado.Substring(0, filtrado.Length - 1);
                    filtrado = DeterminarEjercicios(filtrado, tcAlias, tcCampo);
                }
            }
            else
            {
                if (toDicFiltros.ContainsKey("EjercicioLista") == true)
                {
                    // The list entry is expected to be a List<string>; each value goes through
                    // SQLString, the values are joined with commas and the last comma is trimmed.
                    List<string> _lstEjercicios = (List<string>)toDicFiltros["EjercicioLista"];


                    string _cEjerciciosIn = string.Empty;

                    foreach (string _cEjercicio in _lstEjercicios)
                    {
                        _cEjerciciosIn += _cEjercicio.SQLString() + ",";
                    }
                    _cEjerciciosIn = _cEjerciciosIn.Substring(0, _cEjerciciosIn.Length - 1);
                    filtrado = DeterminarEjercicios(_cEjerciciosIn, tcAlias, tcCampo);

                }
            }
            if (!string.IsNullOrEmpty(filtrado)) return " and ( " + filtrado + " ) ";
            else return "";
        }

        /// <summary>
        /// Looks up the period start and end of each exercise whose trimmed ANY value is in the
        /// list. It builds "(f &gt;= ini AND f &lt;= fin)" for each one, joined by " or ", and cuts
        /// the last four characters to remove the final " or ". For two exercises the result is
        /// "(range1) or (range2)". No matches gives "".
        /// </summary>
        private string DeterminarEjercicios(string anys, string tcAlias, string tcCampo)
        {
            string rr = string.Empty;
            DataTable dt1 = new DataTable();
            // The anys text is inserted into the IN clause as given, so callers must pass values
            // already formatted by SQLString.
            DB.SQLExec("SELECT periodoini, periodofin FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE RTRIM(LTRIM(EJERCICI.[ANY])) IN (" + anys + ")", ref dt1);
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                StringBuilder rrSQL = new StringBuilder();
                foreach (DataRow dr1 in dt1.Rows)
                {
                    rrSQL.Append("(" + tcAlias + "." + tcCampo + " >= " + dr1["periodoini"].SQLString() + " AND ");
                    rrSQL.Append(tcAlias + "." + tcCampo + " <= " + dr1["periodofin"].SQLString() + ")");
                    rrSQL.Append(" or ");

                }
                rr = rrSQL.ToString();
                rr = rr.Substring(0, rr.Length - 4);
            }
            return rr;
        }

        #endregion

    }
}
