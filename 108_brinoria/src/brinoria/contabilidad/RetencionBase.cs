/*
 * Builds retention listings on top of the IVA listing base. It resolves the user's period or date
 * filters, loads the retention periods on offer, turns filter values into SQL WHERE fragments and
 * adds per-retention-code totals to the result table. Filter values flow from _Filtros and the
 * controls in diccionarioControlesFiltros into _cPeriodoDesde/_cPeriodoHasta, lstPeriodos,
 * lstFechas and _dInicial/_dFinal. Option nPeriodosFechascom picks period mode or date mode, and
 * DesactivarFiltrosPeriodoFecha enables the matching filter control. _TotalizarRetencion creates
 * the bold and resumen columns before any summary rows use them, and _AgruparCuenta can collapse
 * detail rows per account and retention code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Windows.Forms;
using System.Data;

using brinoria.@global;
using brinoria.db;
using brinoria.contabilidad;
using brinoria.txtbox.UserControls;
using System.Data.SqlClient;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.contabilidad.Clases;

namespace brinoria.contabilidad
{
    public class RetencionBase : IVA
    {
        /// <summary>
        /// When true, _AddTotalesTipoRetencion appends a line with the number of distinct non-empty
        /// accounts; it is read from the option spelled lIncluirnperceptore.
        /// </summary>
        protected bool lIncluirnperceptores;
        protected bool lAgruparporcuenta;
        /// <summary>
        /// When false, _AgruparCuenta clears account, name and CIF on rows that repeat the previous
        /// row's account.
        /// </summary>
        protected bool llImprimircertificado;
        public RetencionBase()
        {
            this._Imprimir_CambiarFecha = true;

            // The label and the two column names replace the IVA values that the inherited listing
            // code works with.
            this._cIVA = "RETENCIÓN";
            this._cCampoLiquidacion = "Liquidacio";
            this._cCampoEjer_Liq = "Ejer_liq";
        }

        protected override void _InicializarPropiedadesFiltros()
        {
            // Resolves the period or date range first, and only then reads the options.
            this._FiltroPeriodo();

            // Adds the default only when it is missing, so a value supplied by the caller is kept.
            if (!this._Opciones.ContainsKey("nLiquidadasNoliqui"))
            {
                this._Opciones.Add("nLiquidadasNoliqui", 2);
            }

            this.lIncluirnperceptores = this._Opcion_Logico("lIncluirnperceptore", false);

            // The ContainsKey check makes a missing key give false without calling _Opcion_Logico.
            this.lAgruparporcuenta = this._Opciones.ContainsKey("lAgruparporcuenta") && this._Opcion_Logico("lAgruparporcuenta", false);
        }

        public override bool _Valid()
        {
            // A failed base check returns false and leaves the period and date controls as they
            // were.
            if (!base._Valid())
                return false;
            this.DesactivarFiltrosPeriodoFecha(diccionarioControlesFiltros);
            return true;
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // Runs after the base defaults, so the period or date control is switched on or off
            // according to nPeriodosFechascom.
            this.DesactivarFiltrosPeriodoFecha(toControlsFiltros);

            if (toControlsFiltros.ContainsKey("txtPeriodoRetencionDesdeHasta"))
            {
                // Both ends get the current working period, so the default selection is a single
                // period.
                string cPeriodoTrabajo = this._PeriodoTrabajoActual(this._dtPeriodosFechas);

                txtPeriodoRetencionDesdeHasta txtPeriodo = (txtPeriodoRetencionDesdeHasta)toControlsFiltros["txtPeriodoRetencionDesdeHasta"];
                txtPeriodo._Desde = cPeriodoTrabajo;
                txtPeriodo._Hasta = cPeriodoTrabajo;

                // In a split fiscal year that has no current working period, the control's
                // all-periods flag is cleared.
                if (this._lParti && string.IsNullOrEmpty(cPeriodoTrabajo))
                {
                    txtPeriodo._Todos = false;
                }
            }
        }

        protected override void _GetPeriodos()
        {
            this._dtPeriodos = CONTABILIDAD._PeriodosRetencion(true);
        }

        protected override DataTable _PeriodosPartidos()
        {
            DataTable dtPeriodosPartidos = new DataTable();
            // periodo starts as a five-space placeholder that is rebuilt below, and fechaini and
            // fechafin both take reper. Rows are limited to the consolidated companies and ordered
            // by year, company and reper.
            DB.SQLExec("SELECT empresa, SPACE(5) As periodo, ejercicio, periodo AS periodoew, reper AS fechaini, reper As fechafin, liqui_ret as liquidado " +
                                "FROM " + DB.SQLDatabase("COMUNES", "DATA_RE2") + " d " +
                                "WHERE " + EW_GLOBAL._Consolida("d.empresa", false, false) + " " +
                                "ORDER BY d.ejercicio,d.empresa,d.reper", ref dtPeriodosPartidos, 0, false);
            // ejercicioew is added empty, and this method never fills it.
            dtPeriodosPartidos.Columns.Add("ejercicioew", typeof(string));
            foreach (DataRow rowPartido in dtPeriodosPartidos.Rows)
            {
                // Builds the split-year key from characters 2 and 3 of ejercicio plus the trimmed
                // period. For example, ejercicio 2024 with periodoew " 3" gives "24/3". ejercicio
                // needs at least four characters or Substring throws.
                rowPartido["periodo"] = Convert.ToString(rowPartido["ejercicio"]).Substring(2, 2) + "/" + Convert.ToString(rowPartido["periodoew"]).Trim();
            }
            return dtPeriodosPartidos;
        }

        protected override DataTable _Periodos()
        {
            // Loads the retention periods of the company held in wc_empresa.
            Clases.PeriodosRetencion oPeriodosRetencion = new Clases.PeriodosRetencion(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            oPeriodosRetencion._Load();

            bool lEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));

            var _Periodos = from iva in oPeriodosRetencion._Items
                            select new
                            {
                                // In a split year the label is the two-digit start year plus the
                                // period, so a start in 2024 with period 3 gives "24/3".
                                // _FechaIniSopor is preferred and _FechaIniReper is used when it
                                // is null. If both are null, .Value throws.
                                periodo = lEjercicioPartido ?
                                            iva._FechaIniSopor != null ? iva._FechaIniSopor.Value.Year.ToString().Substring(2) + "/" + iva._Periodo.ToString() : iva._FechaIniReper.Value.Year.ToString().Substring(2) + "/" + iva._Periodo.ToString()
                                        : iva._Periodo.ToString(),
                                fechaIni = iva._FechaIniSopor != null ? iva._FechaIniSopor : iva._FechaIniReper,
                                fechaFin = iva._FechaFinalSopor != null ? iva._FechaFinalSopor : iva._FechaFinalReper
                            };

            // Either range variable defaults to today when it is not set.
            DateTime _PeridoIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today);
            DateTime _PeridoFin = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today);
            // A period is always kept when it starts in [ini, fin). In split mode it is also kept
            // when it spans ini. For example, with ini 2024-07-01, a period from 2024-06-01 to
            // 2024-08-31 is kept only when lEjercicioPartido is true.
            var resultado = _Periodos.Where(R => lEjercicioPartido ? (R.fechaIni >= _PeridoIni && R.fechaIni < _PeridoFin) || (R.fechaIni <= _PeridoIni && R.fechaFin > _PeridoIni) : (R.fechaIni >= _PeridoIni && R.fechaIni < _PeridoFin));

            return resultado.__CopyToDataTable();
        }

        protected override void _FiltroPeriodo()
        {
            object oFiltro;

            // The minimum and maximum periods give the full range used when no period filter was
            // given.
            string _PeriodoMinimo = this._PeriodoMinimo();
            string _PeriodoMaximo = this._PeriodoMaximo();

            // Resets every output so values from an earlier call don't carry over; the += appends
            // below then act as plain assignment.
            this._cPeriodoDesde = string.Empty;
            this._cPeriodoHasta = string.Empty;
            this._cPeriodoDesdeParti = string.Empty;
            this._cPeriodoHastaParti = string.Empty;
            this._cEjercicioParti = string.Empty;
            this.lstPeriodos = new List<string>();
            this.lstFechas = new List<string>();
            this._lTodos = false;

            if (!this._lFiltrarPorFecha)
            {
                if (diccionarioControlesFiltros.ContainsKey("txtPeriodoRetencionDesdeHasta"))
                {
                    txtFiltroBase txtPeriodo = (txtFiltroBase)diccionarioControlesFiltros["txtPeriodoRetencionDesdeHasta"];
                    // With none of the four period filter keys present, all periods are selected.
                    if (!_Filtros.ContainsKey("PeriodoRetencionDesde") && !_Filtros.ContainsKey("PeriodoRetencionHasta") && !_Filtros.ContainsKey("PeriodoRetencionUnico") && !_Filtros.ContainsKey("PeriodoRetencionLista"))
                        this._lTodos = true;

                    txtPeriodo._Todos = this._lTodos;
                    if (this._lTodos)
                    {
                        this._cPeriodoDesde += _PeriodoMinimo;
                        this._cPeriodoHasta += _PeriodoMaximo;
                    }
                }
                // With no filter controls at all and no period filter, the full range is used as
                // well.
                if ((diccionarioControlesFiltros.Count == 0) && !_Filtros.ContainsKey("PeriodoRetencionUnico") && !_Filtros.ContainsKey("PeriodoRetencionDesde") && !_Filtros.ContainsKey("PeriodoRetencionHasta") && !_Filtros.ContainsKey("PeriodoRetencionLista"))
                {
                    this._cPeriodoDesde += _PeriodoMinimo;
                    this._cPeriodoHasta += _PeriodoMaximo;
                }

                // Explicit filters are read only when neither bound was set above.
                // PeriodoRetencionUnico fills both bounds, Desde and Hasta append to them, and a
                // list overrides both with its first and last sorted entry.
                if (string.IsNullOrEmpty(this._cPeriodoDesde) && string.IsNullOrEmpty(this._cPeriodoHasta))
                {
                    if (this._Filtros.TryGetValue("PeriodoRetencionUnico", out oFiltro))
                    {
                        this._cPeriodoDesde += oFiltro?.ToString();
                        this._cPeriodoHasta += oFiltro?.ToString();
                    }
                    if (this._Filtros.TryGetValue("PeriodoRetencionDesde", out oFiltro))
                    {
                        this._cPeriodoDesde += oFiltro?.ToString();
                    }
                    if (_Filtros.TryGetValue("PeriodoRetencionHasta", out oFiltro))
                    {
                        this._cPeriodoHasta += oFiltro?.ToString();
                    }
                    if (_Filtros.ContainsKey("PeriodoRetencionLista"))
                    {
                        // quito los duplicados
                        lstPeriodos.Clear();
                        // The list arrives either as a List<string> or as a comma-separated
                        // string. Both forms are deduplicated and keep their first-seen order
                        // until the sort below.
                        if (this._Filtros["PeriodoRetencionLista"] is List<string>)
                        {
                            foreach (string cPeriodo in (this._Filtros["PeriodoRetencionLista"] as List<string>))
                            {
                                if (!lstPeriodos.Contains(cPeriodo))
                                {
                                    lstPeriodos.Add(cPeriodo);
                                }
                            }
                        }
                        else // en lugar de la lista, tengo un string cadena separada por comas para filtrar un where IN en la SQL
                        {
                            // Entries aren't trimmed, so "3, 4" yields "3" and " 4".
                            foreach (var cPeriodo in (this._Filtros["PeriodoRetencionLista"] as string).Split(','))
                            {
                                if (!lstPeriodos.Contains(cPeriodo))
                                {
                                    lstPeriodos.Add(cPeriodo);
                                }
                            }
                        }

                        // Split-year keys like "24/3" sort by their two-digit year and then by
                        // period number. Plain period numbers are sorted as integers so that "10"
                        // comes after "9". Every entry must parse as an integer or Convert.ToInt32
                        // throws.
                        if (this._lParti)
                            this.lstPeriodos = this.lstPeriodos.OrderBy(o => o.Substring(0, 2)).ThenBy(o => Convert.ToInt32(o.Substring(3))).ToList();
                        else
                            this.lstPeriodos = this.lstPeriodos.OrderBy(o => Convert.ToInt32(o)).ToList();

                        // An empty list leaves the bounds as set by Unico, Desde or Hasta.
                        if (this.lstPeriodos.Count > 0)
                        {
                            this._cPeriodoDesde = this.lstPeriodos[0];
                            this._cPeriodoHasta = this.lstPeriodos[this.lstPeriodos.Count - 1];
                        }

                    }
                }
                // The caption is added when the resolved bounds equal the full range and no
                // caption exists yet. This includes an explicit Desde/Hasta that happens to span
                // the minimum and maximum.
                if ((_cPeriodoDesde == _PeriodoMinimo) && (_cPeriodoHasta == _PeriodoMaximo) && !_FiltrosReport.ContainsKey("PeriodoRetencion"))
                {
                    _FiltrosReport.Add("PeriodoRetencion", "Todos los periodos");
                }
            }
            else
            {
                // Date mode: FechaUnico overrides FechaDesde and FechaHasta, and FechaLista
                // overrides all three with its earliest and latest date.
                if (_Filtros.ContainsKey("FechaDesde"))
                {
                    this._dInicial = Convert.ToDateTime(_Filtros["FechaDesde"].ToString());
                }
                if (_Filtros.ContainsKey("FechaHasta"))
                {
                    this._dFinal = Convert.ToDateTime(_Filtros["FechaHasta"].ToString());
                }
                if (this._Filtros.TryGetValue("FechaUnico", out oFiltro))
                {
                    this._dInicial = this._dFinal = Convert.ToDateTime(oFiltro.ToString());
                }
                if (this._Filtros.ContainsKey("FechaLista"))
                {
                    this.lstFechas.Clear();
                    // FechaLista is read only as a List<string>; the comma-separated form is
                    // handled for periods alone.
                    foreach (string item in (this._Filtros["FechaLista"] as List<string>))
                    {
                        if (!this.lstFechas.Contains(item))
                        {
                            this.lstFechas.Add(item);
                        }
                    }
                    // Dates are sorted by date, so the first and last entries are the earliest
                    // and latest dates.
                    this.lstFechas = this.lstFechas.OrderBy(o => Convert.ToDateTime(o)).ToList();

                    if (this.lstFechas.Count > 0)
                    {
                        this._dInicial = Convert.ToDateTime(this.lstFechas[0]);
                        this._dFinal = Convert.ToDateTime(this.lstFechas[this.lstFechas.Count - 1]);
                    }
                }
            }
        }

        #region Filtros AvanzadosRetenciones

        /// <summary>
        /// Joins the liquidation, retention-type and contributor-group conditions. The IVA alias
        /// serves the first two and the retention alias the third. The result is empty when none
        /// applies; otherwise it is prefixed with WHERE.
        /// </summary>
        protected virtual string _WhereFiltrosRetencion(string tcAliasIva, string tcAliasRetencion)
        {

            string cWhere = this.FiltroLiquidacion(false, tcAliasIva);
            cWhere += this._FiltroRetencion(tcAliasIva);
            cWhere += this._FiltroContribuyente(tcAliasRetencion);

            if (cWhere.Length > 0)
                cWhere = "WHERE " + cWhere + " ";

            return cWhere;
        }

        protected virtual string _FiltroRetencion(string tcAliasIVA)
        {
            string cFiltro = string.Empty;
            // Builds the TipoRetencion filter on codigo_ret and wraps it as an AND clause so it
            // can follow other conditions; it returns empty when no filter applies.
            cFiltro = this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.TipoRetencion, tcAliasIVA, "codigo_ret");
            if (cFiltro.Length > 0)
                cFiltro = " AND ( " + cFiltro + ") ";
            return cFiltro;
        }

        protected virtual string _FiltroContribuyente(string tcAliasRetencion)
        {
            string cFiltro = string.Empty;
            // Same shape as _FiltroRetencion, applied to g_contri under the retention alias.
            cFiltro = this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.GrupoContribuyente, tcAliasRetencion, "g_contri");
            if (cFiltro.Length > 0)
                cFiltro = " AND ( " + cFiltro + ") ";
            return cFiltro;
        }
        #endregion


        protected internal virtual void _TotalizarRetencion(ref DataTable tdtResult)
        {
            // Columns.Add throws if bold or resumen already exists, so this method can run only
            // once per table.
            tdtResult.Columns.Add(new DataColumn("bold", typeof(Boolean)));
            tdtResult.Columns["bold"].DefaultValue = false;
            tdtResult.Columns.Add(new DataColumn("resumen", typeof(Boolean)));
            tdtResult.Columns["resumen"].DefaultValue = false;

            // DefaultValue is set after each column is added, so rows that already exist don't
            // take it. This loop sets both flags to false on them.
            foreach (DataRow rowTotal in tdtResult.Rows)
            {
                rowTotal["resumen"] = false;
                rowTotal["bold"] = false;
            }

            this._TotalesTipoRetencion(ref tdtResult);
        }

        protected virtual void _TotalesTipoRetencion(ref DataTable tdtResult)
        {
            DataTable dtTotalesIVA = new DataTable();
            // Groups detail rows by retention code, summing base and total and taking the maximum
            // name and rate. For example, two rows for code 01 with bases 100 and 200 and totals
            // 15 and 30 give base 300 and total 45. A DBNull in BASE_RET or TOTAL_RET makes
            // Field<Decimal> throw.
            dtTotalesIVA = (from giva in tdtResult.AsEnumerable().OrderBy(giva => giva.Field<string>("CODIGO_RET"))
                            group giva by new { codigo_ret = giva.Field<string>("CODIGO_RET") } into gniva
                            select new
                            {
                                codigo_ret = gniva.Key.codigo_ret,
                                nombre_ret = gniva.Max(max => max.Field<string>("NOMBRE_RET")),
                                base_ret = gniva.Sum(suma => suma.Field<Decimal>("BASE_RET")),
                                tpc_ret = gniva.Max(max => max.Field<Decimal>("TPC_RET")),
                                total_ret = gniva.Sum(suma => suma.Field<Decimal>("TOTAL_RET"))
                            }).__CopyToDataTable();

            this._AddTotalesTipoRetencion(ref tdtResult, dtTotalesIVA);
        }

        protected virtual void _AddTotalesTipoRetencion(ref DataTable tdtResult, DataTable tdtTotalesIVA)
        {
            string cNombreImporte = string.Empty;

            // With no totals, nothing is appended.
            if ((tdtTotalesIVA != null) && (tdtTotalesIVA.Rows.Count > 0))
            {
                DataTable tdtTotalesPerceptor = new DataTable();
                if (lIncluirnperceptores)
                {
                    // Counts rows per non-empty account; the number of resulting rows is the
                    // number of distinct accounts.
                    tdtTotalesPerceptor = (from per in tdtResult.AsEnumerable().Where(per => per.Field<string>("CUENTA") != string.Empty)
                                           group per by new { cuenta = per.Field<string>("CUENTA") } into gnper
                                           select new
                                           {
                                               cuenta = gnper.Key.cuenta,
                                               total = gnper.Count()
                                           }).__CopyToDataTable();
                }

                // A blank, non-bold row separates the details from the summary rows.
                DataRow myRow = tdtResult.NewRow();
                myRow["bold"] = false;
                tdtResult.Rows.Add(myRow);

                foreach (DataRow rowTotalIva in tdtTotalesIVA.Rows)
                {
                    cNombreImporte = Convert.ToString(rowTotalIva["nombre_ret"]).Trim();

                    myRow = tdtResult.NewRow();
                    myRow["bold"] = true;
                    myRow["resumen"] = true;
                    // The summary-box layout keeps name, code and rate in separate columns;
                    // otherwise code and name are joined, as in "01 - name".
                    if (this._lCuadroResumen)
                    {
                        myRow["nombre"] = cNombreImporte;
                        myRow["codigo_ret"] = Convert.ToString(rowTotalIva["codigo_ret"]);
                        myRow["tpc_ret"] = Convert.ToString(rowTotalIva["tpc_ret"]);
                    }
                    else
                    {
                        myRow["nombre"] = Convert.ToString(rowTotalIva["codigo_ret"]) + " - " + cNombreImporte;
                    }
                    myRow["base_ret"] = Convert.ToDecimal(rowTotalIva["base_ret"]);
                    myRow["total_ret"] = Convert.ToDecimal(rowTotalIva["total_ret"]);
                    tdtResult.Rows.Add(myRow);
                }

                if (this._lCuadroResumen)
                {
                    // The grand total sums only rows whose resumen is not true, so the per-code
                    // summary rows just added aren't counted twice.
                    tdtResult.__Totalizar(new List<string> { "base_ret", "total_ret" }, 3, "TOTAL RETENCIÓN", Listados._Operacion_Calculo.Suma, "resumen <> true");
                }
                if ((lIncluirnperceptores) && (tdtTotalesPerceptor != null) && (tdtTotalesPerceptor.Rows.Count > 0))
                {
                    tdtResult.Rows.Add(tdtResult.NewRow());
                    myRow = tdtResult.NewRow();
                    // The count is of distinct accounts, not of rows. For example, two rows for
                    // account A and one for B give 2.
                    myRow["nombre"] = "Nº Total de perceptores : " + Convert.ToString(tdtTotalesPerceptor.Rows.Count);
                    myRow["bold"] = true;
                    tdtResult.Rows.Add(myRow);
                }
            }
        }

        protected virtual void _AgruparCuenta(ref DataTable tdtResult)
        {
            // Collapses rows to one per account and retention code, ordered by account and then
            // code, with summed amounts and maximum descriptive fields.
            var _Empresas = from giva in tdtResult.AsEnumerable().OrderBy(giva => giva.Field<string>("CUENTA")).ThenBy(giva => giva.Field<string>("CODIGO_RET"))
                            group giva by new { cuenta = giva.Field<string>("CUENTA"), codigo_ret = giva.Field<string>("CODIGO_RET") } into gniva
                            select new
                            {
                                cuenta = gniva.Key.cuenta,
                                nombre = gniva.Max(max => max.Field<string>("NOMBRE")),
                                cif = gniva.Max(max => max.Field<string>("CIF")),
                                base_ret = gniva.Sum(suma => suma.Field<Decimal>("BASE_RET")),
                                tpc_ret = gniva.Max(max => max.Field<Decimal>("TPC_RET")),
                                total_ret = gniva.Sum(suma => suma.Field<Decimal>("TOTAL_RET")),
                                codigo_ret = gniva.Key.codigo_ret,
                                nombre_ret = gniva.Max(max => max.Field<string>("NOMBRE_RET")),
                                g_contri = gniva.Max(max => max.Field<string>("G_CONTRI")),
                                nombre_g_contri = gniva.Max(max => max.Field<string>("NOMBRE_G_CONTRI"))
                            };
            // The caller's reference now points to the grouped table.
            tdtResult = _Empresas.__CopyToDataTable();

            if (!this.llImprimircertificado)
            {
                // Start value for the comparison, so the first row keeps its account unless that
                // account equals this literal.
                string lcAuxCuenta = "|@#~~";
                foreach (DataRow myRow in tdtResult.Rows)
                {
                    // A row is cleared when its account equals the value read back from the
                    // previous row. That value is taken after any clearing, so a cleared row
                    // passes on an empty account.
                    if (myRow["cuenta"].ToString() == lcAuxCuenta)
                    {
                        myRow["cuenta"] = string.Empty;
                        myRow["nombre"] = string.Empty;
                        myRow["cif"] = string.Empty;
                    }
                    lcAuxCuenta = myRow["cuenta"].ToString();
                }
            }

        }

        private void DesactivarFiltrosPeriodoFecha(Dictionary<string, object> toControlsFiltros)
        {
            // Date mode is on only when nPeriodosFechascom exists and equals 1; otherwise period
            // mode applies.
            this._lFiltrarPorFecha = (this._Opciones.ContainsKey("nPeriodosFechascom") && (this._Opcion_Entero("nPeriodosFechascom", 0) == 1));

            // The retention period control is enabled in period mode and the date control in date
            // mode, so only one of them is active at a time.
            if (toControlsFiltros.ContainsKey("txtPeriodoRetencionDesdeHasta"))
            {
                (toControlsFiltros["txtPeriodoRetencionDesdeHasta"] as txtPeriodoRetencionDesdeHasta)._ActivarDesactivarFiltro(!this._lFiltrarPorFecha);
                (toControlsFiltros["txtPeriodoRetencionDesdeHasta"] as txtPeriodoRetencionDesdeHasta).Enabled = !this._lFiltrarPorFecha;
            }
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                (toControlsFiltros["txtFechaDesdeHasta"] as txtFechaDesdeHasta)._ActivarDesactivarFiltro(this._lFiltrarPorFecha);
                (toControlsFiltros["txtFechaDesdeHasta"] as txtFechaDesdeHasta).Enabled = this._lFiltrarPorFecha;
            }
        }
    }
}
