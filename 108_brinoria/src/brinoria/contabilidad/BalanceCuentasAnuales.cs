/*
 * Builds an annual balance report in one of two ways. For listing type 1 it first reads the
 * presented lines of the chosen balance from the deposited-accounts tables. When that returns no
 * rows, or for the other listing type, it adds up ledger entries per account for the current year,
 * and optionally the previous one, and passes them to CargarDatosAnuales. On the ledger path,
 * _dtCuentas and _dtCuentasAnt are filled, a single profit-and-loss row is taken from the
 * non-6/7/8/9 accounts, and each account's amount is regrouped and signed. _DataTable then adds
 * the optional percentage and ratio columns and drops empty lines. _ReportFile, _ReportColumns and
 * the caption and mask methods shape the output from the same option fields, while the screen
 * handlers and _Valid keep the option combinations consistent before the data is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.listados.Clases;
using static brinoria.listados.Clases.Listados;
using brinoria.txtbox.UserControls;
using System.Windows.Forms;
using static brinoria.listados.Clases.ExtensionesListados;
using brinoria.contabilidad.Clases;


namespace brinoria.contabilidad
{
    /// <summary>
    /// Depends on BalanceBaseAnuales for the shared working tables, level digit counts, option
    /// readers and CargarDatosAnuales; this class only decides which data feeds them and how the
    /// listing looks.
    /// </summary>
    public class BalanceCuentasAnuales: BalanceBaseAnuales
    {
        /// <summary>
        /// Set from option lCierreprovisionalg in _DataTable; when true, the current-year account
        /// totals pass through CalcularAjusteProvisional before they are regrouped.
        /// </summary>
        private bool lAjusteprovisional = false;
        /// <summary>
        /// When true, Tratamiento_NoImprimirLineasSinMovimientos removes lines whose current and
        /// previous amounts are both zero.
        /// </summary>
        private bool lNoimprimirlineas = false;
        /// <summary>
        /// Adds the porcentaje column to _dtDades and to _ReportColumns.
        /// </summary>
        private bool lPorcentajeComparativo = false;
        /// <summary>
        /// Triggers MostrarFormulas and adds the formula column to the listing.
        /// </summary>
        private bool lMostrarRatio = false;
        /// <summary>
        /// Current year, read once at construction and used only for the column captions. The
        /// previous-year caption subtracts one from it, so it must parse as an integer.
        /// </summary>
        private string _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        // Doble opción de programa: Incluir detalle analítico (secundarias).
        private readonly bool _usarSecundariasFlag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 0;

        /// <summary>
        /// Allows the date and page number to be changed when printing, and fixes _Pb to "B". That
        /// value goes to the ANUALES join, to CargarDatosAnuales, to AddReportFilter and to the
        /// balance selector's loader.
        /// </summary>
        public BalanceCuentasAnuales()
        {
            _Imprimir_CambiarFecha = true;
            _Imprimir_CambiarNumPagina = true;
            _Pb = "B";
        }

        /// <summary>
        /// Re-reads the listing type, vertical flag and analytic grouping from the options each
        /// time it is read. The template therefore follows the current selection, and these fields
        /// are refreshed even before _DataTable runs.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                nBorradorOficial = this._Opcion_Entero("nBorradorOficialco", 0);
                imprimirVertical = this._Opcion_Logico("lImprimirenvertical", false);
                // An empty grouping option is cast as enum value 1; otherwise the option text must
                // be a valid integer or Convert.ToInt32 throws.
                agrupacionAnalitica = (TipoAgrupacion)(string.IsNullOrEmpty(_Opcion_String("ctxtFiltroAgrupacion", "")) ? 1 : Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", "")));

                // Listing type 1 uses an opc1 template whatever the grouping; only the vertical
                // flag changes it.
                if (nBorradorOficial == 1)
                {
                    return imprimirVertical ? "balancecuentasanuales.opc1_vertical.report" : "balancecuentasanuales.opc1.report";
                }
                else
                {
                    if (imprimirVertical)
                        return "balancecuentasanuales.opc2_vertical.report";
                    else
                    {
                        // Only the analytic-code grouping has its own template. Every other
                        // grouping, including values not listed in the switch, falls through to
                        // opc2.
                        switch (agrupacionAnalitica)
                        {
                            case TipoAgrupacion.Sin_agrupar:
                            case TipoAgrupacion.Nivel_1:
                            case TipoAgrupacion.Nivel_2:
                            case TipoAgrupacion.Proyecto:
                                return "balancecuentasanuales.opc2.report";
                            case TipoAgrupacion.Codigo_analitico:
                                return "balancecuentasanuales.opc2_CA.report";
                        }
                    }
                    return "balancecuentasanuales.opc2.report";
                }

            }
        }


        /// <summary>
        /// Builds the rows of the listing in _dtDades. Every working table is replaced first, so
        /// results from an earlier run cannot carry over. The option fields are then reloaded, data
        /// is taken from the presented balance or from the ledger, and the extra columns and line
        /// filtering are applied last.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override DataTable _DataTable()
        {
            _dtAnuales = new DataTable();
            _dtDades = new DataTable();
            _dtCuentas = new DataTable();
            _dtPerGan = new DataTable();
            _dtFormulas = new DataTable();
            _dtCuentasAnt = new DataTable();
            _dtCuentasAnt2 = new DataTable();
            _dtPerGanAnt = new DataTable();
            _dtDesglose = new DataTable();

            cFiltroBalance = this._Opcion_String("ctxtFiltroBalance", ""); // Balance
            nBorradorOficial = this._Opcion_Entero("nBorradorOficialco", 0); // Tipo Listado (Oficial/Borrador)
            _Asientodeapertura = this._Opcion_Logico("lApertura", false); // Asiento de Apertura
            _Asientodecierre = this._Opcion_Logico("lCierre", false); // Asiento de Cierre
            lAjusteprovisional = this._Opcion_Logico("lCierreprovisionalg", false); // Ajuste provisional
            lNoimprimirlineas = this._Opcion_Logico("lNoincluirepigrafes", false); // No imprimir líneas sin movimientos
            _MostrarEjercioAnterior = this._Opcion_Logico("lMostrarejercicioan", false); // Mostrar ejercicio anterior
            lPorcentajeComparativo = this._Opcion_Logico("lMostrarcomparativo", false); // Mostrar % comparativo
            lMostrarRatio = this._Opcion_Logico("lMostrarcolumnaRati", false); // Mostrar columnas de Ratio
            lDesglosar = this._Opcion_Logico("lDesglosarpor", false); // Desglosar por
            nCuentasNiveles = this._Opcion_Entero("nCuentasNivelescom", 0); // Desglose por cuentas/niveles
            _IncluirSecundarias = this._Opcion_Logico("lIncluirdetalleanal", false); // Incluir detalle analítico/secundarias
            _IncluirCuentasNivelesSaldo0 = this._Opcion_Logico("lIncluircuentasnive", false); // Incluir cuentas/niveles sin saldo
            // Same mapping as in _ReportFile: empty grouping text means enum value 1.
            agrupacionAnalitica = (TipoAgrupacion)(string.IsNullOrEmpty(_Opcion_String("ctxtFiltroAgrupacion", "")) ? 1 : Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", "")));

            #region utilizacion de "tablas" de balance presentadas
            // Listing type 1 reads the balance as presented: one row per ANUALES line of the
            // selected balance and pb, joined to the company's DC_BS current and previous amounts.
            // Rows are limited to the consolidated companies and ordered by posicion.
            if (nBorradorOficial == 1)
            {
                DB.SQLExec(" SELECT d.definicio, a.memoria AS notas, a.ejercicio AS actual, a.ejercicioa AS anterior, d.clau, d.pare, a.codigodc " +
                          " FROM " + DB.SQLDatabase("GESTION", "DC_BS") + " a " +
                          " INNER JOIN " + DB.SQLDatabase("GESTION", "DC_EMPRE") + " b ON a.codigo = b.codigo " +
                          " INNER JOIN " + DB.SQLDatabase("GESTION", "CTAANUAL") + " c ON b.t_informe = c.t_informe AND b.fit_bs = c.codigo " +
                          " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " d ON c.codigo = d.fitxer AND a.codigodis = d.clau AND d.pb = " + DB.SQLString(_Pb) +
                          " WHERE " + EW_GLOBAL._Consolida("a.codigo") +
                          " AND c.codigo = " + DB.SQLString(cFiltroBalance) +
                          " ORDER BY d.posicion ", ref _dtDades);
                // RevisarImportesBalanceOficial and IndentDescription run only on this path, after
                // the presented rows are loaded.
                RevisarImportesBalanceOficial();

                IndentDescription();
            }

            //1. calcular todos los valores de acreedoras y deudoras
            if (_dtDades.Rows.Count == 0)
            {
                // Reached for the non-official listing and also for an official one that returned
                // no presented lines, so the ledger then supplies the balance. The current year is
                // loaded before CargarDatosAnuales, which receives _Pb and the balance code.
                ObtenerDatosEjercicioActual();
                // Previous-year figures are read only on request; otherwise _dtCuentasAnt and
                // _dtPerGanAnt stay as the empty tables created above.
                if (_MostrarEjercioAnterior)
                    ObtenerDatosEjercicioAnterior();
                CargarDatosAnuales(_Pb, cFiltroBalance);
            }
            #endregion

            // Añadir filtros del Balance
            AddReportFilter(_Pb, cFiltroBalance);

            // Calcular campos extra
            if (lPorcentajeComparativo)
            {
                // The percentage is (actual − anterior) / anterior × 100. With actual 150 and
                // anterior 120 it gives 25; with actual 80 and anterior 100 it gives −20. Rows
                // whose anterior is zero keep DBNull, so there is no division by zero.
                _dtDades.Columns.Add(new DataColumn("porcentaje", typeof(Decimal)));
                foreach (DataRow row in _dtDades.Rows)
                {
                    if (row.Field<Decimal>("anterior") != 0)
                        row["porcentaje"] = (row.Field<Decimal>("actual") - row.Field<Decimal>("anterior")) / row.Field<Decimal>("anterior") * 100;
                }
            }
            // MostrarFormulas runs after the percentage column exists and before empty lines are
            // removed.
            if (lMostrarRatio)
                MostrarFormulas();

            // Line removal runs last, so the percentage and ratio values are already in the
            // surviving rows; it may replace _dtDades with a new table, which is what gets
            // returned.
            Tratamiento_NoImprimirLineasSinMovimientos();
            return _dtDades;
        }

        /// <summary>
        /// Acts only when lNoimprimirlineas is set. A row is removed when actual and anterior are
        /// both zero, its desglose flag is null or false, and its PARE is not blank; rows without a
        /// parent and breakdown rows are always kept. With the zero-balance option, such a row is
        /// kept if both codigodc and codigois are blank, while a zero child line with codigodc
        /// filled is still removed. Surviving rows are copied into a fresh table.
        /// </summary>
        private void Tratamiento_NoImprimirLineasSinMovimientos()
        {
            if (lNoimprimirlineas)
            {
                if (_IncluirCuentasNivelesSaldo0)
                    _dtDades = _dtDades.AsEnumerable().Where(a => !(a.Field<decimal>("actual") == 0 && a.Field<decimal>("anterior") == 0 && (a.Field<bool?>("desglose") == null || a.Field<bool>("desglose") == false) && !string.IsNullOrWhiteSpace(a.Field<string>("PARE")) && !(a.Field<decimal>("actual") == 0 && a.Field<decimal>("anterior") == 0 && string.IsNullOrWhiteSpace(a.Field<string>("codigodc")) && string.IsNullOrWhiteSpace(a.Field<string>("codigois")) && !string.IsNullOrWhiteSpace(a.Field<string>("PARE"))))).__CopyToDataTable();
                else
                    _dtDades = _dtDades.AsEnumerable().Where(a => !(a.Field<decimal>("actual") == 0 && a.Field<decimal>("anterior") == 0 && (a.Field<bool?>("desglose") == null || a.Field<bool>("desglose") == false) && !string.IsNullOrWhiteSpace(a.Field<string>("PARE")))).__CopyToDataTable();
            }
        }

        /// <summary>
        /// Aggregates the current year's ledger per account and turns it into _dtPerGan and
        /// _dtCuentas. The order matters: the provisional adjustment works on the raw query result,
        /// the profit-and-loss row reads the cuenta and pergan columns, and CrearDatatableCuentas
        /// then replaces _dtCuentas with a table holding only cuenta, nombre and perganCalculado.
        /// </summary>
        private void ObtenerDatosEjercicioActual()
        {
            // Ejercicio actual
            string pcConsolidaAsientos = ObtenerOrigenDatosAsientosEjercicioActual();

            #region SQL
            string pcSQL = "";
            // Sums debe, haber and debe minus haber per account, counting null amounts as zero.
            // The INNER JOINs drop entries whose account has no CUENTAS row or whose first
            // numDigitosNivel4 characters match no NIVEL4 code. INVENTAR is LEFT joined, so acpas
            // becomes a single space when no situation row exists.
            pcSQL = "SELECT ASIENTOS.cuenta, " +
                           "MAX(CUENTAS.nombre) AS nombre, " +
                           "MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                           "SUM(COALESCE(ASIENTOS.debe, CAST(0 AS DECIMAL))) as tdebe, " +
                           "SUM(COALESCE(ASIENTOS.haber, CAST(0 AS DECIMAL))) as thaber, " +
                           "SUM(COALESCE(ASIENTOS.debe, CAST(0 AS DECIMAL)) - COALESCE(ASIENTOS.haber, CAST(0 AS DECIMAL)))" +
                                "as pergan " +
                           " FROM " + pcConsolidaAsientos + " ASIENTOS " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "NIVEL4") + $" ON LEFT(ASIENTOS.cuenta, {numDigitosNivel4}) = NIVEL4.codigo " +
                           " LEFT JOIN " + DB.SQLDatabase("GESTION", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                           " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa");
            // Account and level filters are appended from _Filtros; each level compares the
            // leading characters of the account, as many as that level's digit count.
            pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta", _Operador_Condicional.And, false);
            pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel1, "", $"LEFT(ASIENTOS.CUENTA, {this.numDigitosNivel1})");
            pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel2, "", $"LEFT(ASIENTOS.CUENTA, {this.numDigitosNivel2})");
            pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel3, "", $"LEFT(ASIENTOS.CUENTA, {this.numDigitosNivel3})");
            pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel4, "", $"LEFT(ASIENTOS.CUENTA, {this.numDigitosNivel4})");
            pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.NivelVariable, "", $"LEFT(ASIENTOS.CUENTA, {numDigitosNivelVariable})");


            // No hay filtros de centro de coste. El balance no tiene filtros de% compensación ni de agrupaciones

            pcSQL += " AND ( ";
            // Only the regular entry types are limited by the date filter. Opening and closing
            // entries, when requested, are ORed in outside that bracket and are therefore not
            // date-filtered.
            pcSQL += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") " + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "asientos", "fecha", _Operador_Condicional.And) + ") ";
            if (this._Asientodeapertura) pcSQL += " OR " + AsientoTipo.BalancesAnuales(false, true, false);
            if (this._Asientodecierre) pcSQL += " OR " + AsientoTipo.BalancesAnuales(false, false, true);
            pcSQL += " ) ";
            // Grouping by account yields one row per account, which CrearDatatableCuentas later
            // regroups and signs.
            pcSQL += " GROUP BY ASIENTOS.cuenta ";
            #endregion
            DB.SQLExec(pcSQL, ref _dtCuentas);

            // Tratar ajuste provisional si es necesario
            if (lAjusteprovisional)
                CalcularAjusteProvisional();

            // Crear datatable a parte para guardar Pérdidas y ganancias
            CrearDatatablePerdidasyGanancias(ref _dtPerGan, ref _dtCuentas);

            // Crear datatable de cuentas
            CrearDatatableCuentas(ref _dtCuentas);
        }

        /// <summary>
        /// Loads the previous year only if the EJERCICI row for the current year names a previous
        /// year; otherwise _lAnterior stays false and the previous tables stay empty. The query
        /// mirrors the current-year one but reads the GESTION-1 catalogues and takes its dates from
        /// FechaEjercicioAnterior, and no provisional adjustment is applied.
        /// </summary>
        private void ObtenerDatosEjercicioAnterior()
        {

            var pcSQL = "";
            string pcAnterior = "";
            _lAnterior = false;
            var dtEjercicio = new DataTable();

            #region SQL Comprobar Ejercicio anterior
            // The year column is named any, so it is bracketed; the key compared is the global
            // wc_any.
            DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") +
                    " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")), ref dtEjercicio);
            if (dtEjercicio.Rows.Count > 0)
            {
                // A blank anterior value, or no EJERCICI row at all, leaves pcAnterior empty and
                // skips the whole load.
                pcAnterior = Convert.ToString(dtEjercicio.Rows[0]["anterior"]).Trim();
            }
            #endregion
            if (!string.IsNullOrWhiteSpace(pcAnterior))
            {
                _lAnterior = true;
                var pcConsolidaAsientosAnterior = "";
                 // Ejercicio anterior
                pcConsolidaAsientosAnterior = ObtenerOrigenDatosAsientosEjercicioAnterior();

                #region SQL
                pcSQL = "SELECT ASIENTOS.cuenta, " +
                               "MAX(CUENTAS.nombre) AS nombre, " +
                               "MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                               "SUM(COALESCE(ASIENTOS.debe, CAST(0 AS DECIMAL))) as tdebe, " +
                               "SUM(COALESCE(ASIENTOS.haber, CAST(0 AS DECIMAL))) as thaber, " +
                               "SUM(COALESCE(ASIENTOS.debe, CAST(0 AS DECIMAL)) - COALESCE(ASIENTOS.haber, CAST(0 AS DECIMAL)))" +
                                    "as pergan " +
                               " FROM " + pcConsolidaAsientosAnterior + "  ASIENTOS " +
                               " INNER JOIN " + DB.SQLDatabase("GESTION-1", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                               " INNER JOIN " + DB.SQLDatabase("GESTION-1", "NIVEL4") + $" ON LEFT(ASIENTOS.cuenta, {numDigitosNivel4}) = NIVEL4.codigo " +
                               " LEFT JOIN " + DB.SQLDatabase("GESTION-1", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                               " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa");
                pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta", _Operador_Condicional.And, false);
                pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel1, "", $"LEFT(ASIENTOS.CUENTA, {this.numDigitosNivel1})");
                pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel2, "", $"LEFT(ASIENTOS.CUENTA, {this.numDigitosNivel2})");
                pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel3, "", $"LEFT(ASIENTOS.CUENTA, {this.numDigitosNivel3})");
                pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel4, "", $"LEFT(ASIENTOS.CUENTA, {this.numDigitosNivel4})");
                pcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.NivelVariable, "", $"LEFT(ASIENTOS.CUENTA, {numDigitosNivelVariable})");

                // No hay filtros de centro de coste. El balance no tiene filtros de% compensación ni de agrupaciones


                pcSQL += " AND ( ";
                // Dates come from FechaEjercicioAnterior, called with 1, instead of the screen's
                // date filter; opening and closing entries are again added without a date
                // condition.
                pcSQL += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") " + FechaEjercicioAnterior("asientos", "fecha", 1, _Operador_Condicional.And) + ") ";
                if (this._Asientodeapertura) pcSQL += " OR " + AsientoTipo.BalancesAnuales(false, true, false);
                if (this._Asientodecierre) pcSQL += " OR " + AsientoTipo.BalancesAnuales(false, false, true);
                pcSQL += " ) ";
                pcSQL += " GROUP BY ASIENTOS.cuenta ";
                #endregion
                DB.SQLExec(pcSQL, ref _dtCuentasAnt);

                // Crear datatable a parte para guardar Pérdidas y ganancias
                CrearDatatablePerdidasyGanancias(ref _dtPerGanAnt, ref _dtCuentasAnt);

                // Crear datatable de cuentas
                CrearDatatableCuentas(ref _dtCuentasAnt);
            }

        }

        /// <summary>
        /// Collapses every account whose code does not start with 6, 7, 8 or 9 into one row. Its
        /// cuenta is the global wc_perdi and its perganCalculado is the sum of their debe minus
        /// haber: accounts 100 at −500 and 570 at 800 give 300, and 600 is skipped. Because the
        /// group key is the constant 1, the query yields at most one element. The ref parameters
        /// shadow the fields of the same names, and the caller's variable receives the new table.
        /// </summary>
        private void CrearDatatablePerdidasyGanancias(ref DataTable _dtPerGan, ref DataTable _dtCuentas)
        {
            _dtPerGan =
                    (from a in _dtCuentas.AsEnumerable()
                     where (a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6" &&
                            a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7" &&
                            a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8" &&
                            a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9")
                     group a by 1 into g
                     select new
                     {
                         cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")),
                         perganCalculado = g.Sum(x => x.Field<Decimal>("pergan"))
                     }).__CopyToDataTable();
        }

        /// <summary>
        /// Regroups rows by account and keeps an account only when its summed debe minus haber is
        /// non-zero, unless zero-balance accounts were requested. The kept amount is debe minus
        /// haber when acpas is "A" or the account starts with 6, otherwise haber minus debe. For
        /// debe 500 and haber 200 that gives 300 in the first case and −300 in the second. The
        /// result holds cuenta, nombre and perganCalculado, ordered by account code.
        /// </summary>
        private void CrearDatatableCuentas(ref DataTable _dtCuentas)
        {
            _dtCuentas =
                    (from a in _dtCuentas.AsEnumerable()
                     group a by new { cuenta = a.Field<string>("cuenta") } into g
                     select new
                     {
                         g,
                         perganCalculado = g.Sum(x => x.Field<Decimal>("pergan"))
                     } into a
                     where _IncluirCuentasNivelesSaldo0 || a.perganCalculado != 0
                     select new
                     {
                         cuenta = a.g.Key.cuenta,
                         nombre = a.g.Max(x => x.Field<string>("nombre")),
                         perganCalculado = a.g.Sum(x => (x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ?
                                                         x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") :
                                                         x.Field<decimal>("thaber") - x.Field<decimal>("tdebe")))
                     }).OrderBy(c => c.cuenta).__CopyToDataTable();
        }

        /// <summary>
        /// Establecer propiedades de columnas de usuario desde propiedades de columnas SQL
        /// </summary>
        public override void _SetColumnMasks()
        {
            // No results yet means there are no columns to format.
            if (this._Resultados == null)
                return;

            // The two amount columns get the amount mask and the percentage and ratio columns the
            // percentage mask; all other columns are left to the base class, which runs
            // afterwards.
            foreach (DataColumn tcColumn in this._Resultados.Columns)
            {
                switch (tcColumn.ColumnName.ToString().Trim())
                {
                    case "actual":
                    case "anterior":
                        tcColumn.ExtendedProperties.Add("Mascara", this._Mascara_Importe);
                        break;
                    case "porcentaje":
                    case "formula":
                        tcColumn.ExtendedProperties.Add("Mascara", this._Mascara_TPC);
                        break;
                }
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Sets the column order: description, the deposit code (only for listing type 1), notes,
        /// any analytic columns, the two year amounts, then percentage and ratio when those options
        /// are set.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> llstResult = new List<string>();
                llstResult.Add("definicio");
                if (nBorradorOficial == 1)
                    llstResult.Add("codigodc");
                llstResult.Add("notas");

                // With analytic detail, the plan column is always added and the grouping decides
                // the rest. Without grouping, both analytic levels are shown unless _lColSecUnico
                // is set; Proyecto, or any value not in the switch, adds nothing beyond the plan.
                if (_IncluirSecundarias)
                {
                    llstResult.Add("codplannomplan");
                    switch (agrupacionAnalitica)
                    {
                        case TipoAgrupacion.Sin_agrupar:
                            llstResult.Add("codigona1nombrena1");
                            if (!_lColSecUnico) llstResult.Add("codigona2nombrena2");
                            break;
                        case TipoAgrupacion.Nivel_1:
                            llstResult.Add("codigona1nombrena1");
                            break;
                        case TipoAgrupacion.Nivel_2:
                            llstResult.Add("codigona2nombrena2");
                            break;
                        case TipoAgrupacion.Codigo_analitico:
                            llstResult.Add("codigoanalitico");
                            llstResult.Add("nombreanalitico");
                            break;
                    }
                }

                llstResult.Add("actual");
                llstResult.Add("anterior");
                if (lPorcentajeComparativo) llstResult.Add("porcentaje");
                if (lMostrarRatio) llstResult.Add("formula");
                return llstResult;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The anterior caption is the year read at construction minus one, computed as an
            // integer, so it stays one year behind the actual caption.
            Dictionary<string, string> lldCaptions = new Dictionary<string, string>();
            lldCaptions.Add("definicio", "Definición");
            lldCaptions.Add("codigodc", "Código depósito");
            lldCaptions.Add("notas", "Notas memoria");
            lldCaptions.Add("actual", "Ejercicio " + _cAnyActual);
            lldCaptions.Add("anterior", "Ejercicio " + Convert.ToString(Convert.ToInt32(_cAnyActual) - 1));
            lldCaptions.Add("formula", "Ratio");

            //* Agrupación/ordenación
            if (_IncluirSecundarias)
            {
                // Analytic captions are registered only when analytic detail is on; the columns
                // they name only appear in _ReportColumns under the same condition.
                lldCaptions.Add("codplannomplan", "@Plan analítico");
                lldCaptions.Add("codigona1nombrena1", "@Nivel analítico 1");
                lldCaptions.Add("codigona2nombrena2", "@Nivel analítico 2");
                lldCaptions.Add("codigoanalitico", "@Código analítico");
                lldCaptions.Add("nombreanalitico", "@Nombre analítico");
            }

            base._SetColumnCaptions(lldCaptions);
        }


        /// <summary>
        /// Establecer valores por defecto
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, Object> toControlsFiltros = null, Dictionary<string, Object> toControlsOpciones = null)
        {
            // Base defaults are applied first. This listing then hooks the listing-type combo,
            // loads the balance selector, checks opening entries and previous year by default, and
            // shows the analytic controls only when _usarSecundariasFlag is true.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Eventos de controles
            if (toControlsOpciones.ContainsKey("cmbBorradorOficialco"))
                ((ewcombobox)toControlsOpciones["cmbBorradorOficialco"]).SelectedIndexChanged += TipoBalance_SelectedIndexChanged;
            // The selector is loaded with the same _Pb value the queries use.
            if (toControlsOpciones.ContainsKey("txtFiltroBalance"))
                ((txtFiltroBalance)toControlsOpciones["txtFiltroBalance"])._CargarDatos(_Pb, 0, "");

            // Checks
            if (toControlsOpciones.ContainsKey("chApertura"))
                ((ewcheckbox)toControlsOpciones["chApertura"]).Checked = true;
            if (toControlsOpciones.ContainsKey("chMostrarejercicioan"))
                ((ewcheckbox)toControlsOpciones["chMostrarejercicioan"]).Checked = true;
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("chIncluirdetalleanal"))
            {
                ewcheckbox _chkInfSecundarias = (ewcheckbox)toControlsOpciones["chIncluirdetalleanal"];
                // Without the flag the checkbox is both hidden and disabled; unchecking it resets
                // the grouping through LoCheckSecundarias_CheckedChanged.
                _chkInfSecundarias.Enabled = _chkInfSecundarias.Visible = _usarSecundariasFlag;
                _chkInfSecundarias.CheckedChanged += LoCheckSecundarias_CheckedChanged;
            }
            if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
                ((ewlabel)toControlsOpciones["ewlabelAgrupadopor"]).Visible = _usarSecundariasFlag;
            if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                txtFiltroAgrupacionAnalitica aggAna = (txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"];
                aggAna.Visible = _usarSecundariasFlag;
                // The grouping control reloads its properties after its visibility is set.
                aggAna._Reload_propiedades();
            }

        }

        /// <summary>
        /// When analytic detail is unchecked, the grouping code is reset to Sin_agrupar written as
        /// a two-digit string. This keeps _Valid from rejecting a leftover grouping that needs
        /// analytic detail.
        /// </summary>
        private void LoCheckSecundarias_CheckedChanged(object sender, EventArgs e)
        {
            if (diccionarioControlesOpciones.ContainsKey("chIncluirdetalleanal") &&
                !((ewcheckbox)diccionarioControlesOpciones["chIncluirdetalleanal"]).Checked &&
                diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                ((txtFiltroAgrupacionAnalitica)diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"])._Codigo = Convert.ToString((int)TipoAgrupacion.Sin_agrupar).PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Actualizar valores por defecto (Se llamara cuando se realicen cambios en la pantalla principal)
        /// </summary>
        public override void _RefreshScreen(Dictionary<string, Object> toControlsFiltros = null, Dictionary<string, Object> toControlsOpciones = null)
        {
            // The base refresh runs first; the grouping label and selector are then given fixed
            // left margins, the selector indented further than its label.
            base._RefreshScreen(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
                ((ewlabel)toControlsOpciones["ewlabelAgrupadopor"]).Margin = new Padding(20, 5, 0, 1);
            if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
                ((txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"]).Margin = new Padding(50, 5, 0, 1);
        }


        /// <summary>
        /// Sets each option control's visibility and default state from the listing-type combo.
        /// Index 0 shows all options, the analytic ones only with _usarSecundariasFlag, and resets
        /// them while keeping opening entries and previous year checked. Index 1 hides them all,
        /// still checks opening entries and previous year, and unchecks the rest, so no hidden
        /// option stays active. Any other index changes nothing.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void TipoBalance_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (((ewcombobox)sender).SelectedIndex)
            {
                case 0:
                    _ModificarControlOpciones("chApertura", "Visible", true);
                    _ModificarControlOpciones("chApertura", "Checked", true);
                    _ModificarControlOpciones("chCierre", "Visible", true);
                    _ModificarControlOpciones("chCierre", "Checked", false);
                    _ModificarControlOpciones("chCierreprovisionalg", "Visible", true);
                    _ModificarControlOpciones("chCierreprovisionalg", "Checked", false);
                    _ModificarControlOpciones("chNoincluirepigrafes", "Visible", true);
                    _ModificarControlOpciones("chNoincluirepigrafes", "Checked", false);
                    _ModificarControlOpciones("chMostrarejercicioan", "Visible", true);
                    _ModificarControlOpciones("chMostrarejercicioan", "Checked", true);
                    _ModificarControlOpciones("chMostrarcomparativo", "Visible", true);
                    _ModificarControlOpciones("chMostrarcomparativo", "Checked", false);
                    _ModificarControlOpciones("chMostrarcolumnaRati", "Visible", true);
                    _ModificarControlOpciones("chMostrarcolumnaRati", "Checked", false);
                    _ModificarControlOpciones("chDesglosarpor", "Visible", true);
                    _ModificarControlOpciones("chDesglosarpor", "Checked", false);
                    _ModificarControlOpciones("cmbCuentasNivelescom", "Enabled", true);
                    _ModificarControlOpciones("cmbCuentasNivelescom", "Visible", true);
                    _ModificarControlOpciones("chIncluirdetalleanal", "Visible", _usarSecundariasFlag); // Incluir detalle analítico únicamente si hay licencia
                    _ModificarControlOpciones("chIncluirdetalleanal", "Checked", false);
                    _ModificarControlOpciones("ewlabelAgrupadopor", "Visible", _usarSecundariasFlag);
                    _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Enabled", true);
                    _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Visible", _usarSecundariasFlag);
                    _ModificarControlOpciones("chIncluircuentasnive", "Visible", true);
                    _ModificarControlOpciones("chIncluircuentasnive", "Checked", false);
                    break;
                case 1:
                    _ModificarControlOpciones("chApertura", "Visible", false);
                    _ModificarControlOpciones("chApertura", "Checked", true);
                    _ModificarControlOpciones("chCierre", "Visible", false);
                    _ModificarControlOpciones("chCierre", "Checked", false);
                    _ModificarControlOpciones("chCierreprovisionalg", "Visible", false);
                    _ModificarControlOpciones("chCierreprovisionalg", "Checked", false);
                    _ModificarControlOpciones("chNoincluirepigrafes", "Visible", false);
                    _ModificarControlOpciones("chNoincluirepigrafes", "Checked", false);
                    _ModificarControlOpciones("chMostrarejercicioan", "Visible", false);
                    _ModificarControlOpciones("chMostrarejercicioan", "Checked", true);
                    _ModificarControlOpciones("chMostrarcomparativo", "Visible", false);
                    _ModificarControlOpciones("chMostrarcomparativo", "Checked", false);
                    _ModificarControlOpciones("chMostrarcolumnaRati", "Visible", false);
                    _ModificarControlOpciones("chMostrarcolumnaRati", "Checked", false);
                    _ModificarControlOpciones("chDesglosarpor", "Visible", false);
                    _ModificarControlOpciones("chDesglosarpor", "Checked", false);
                    _ModificarControlOpciones("cmbCuentasNivelescom", "Enabled", false);
                    _ModificarControlOpciones("cmbCuentasNivelescom", "Visible", false);
                    _ModificarControlOpciones("chIncluirdetalleanal", "Visible", false);
                    _ModificarControlOpciones("chIncluirdetalleanal", "Checked", false);
                    _ModificarControlOpciones("ewlabelAgrupadopor", "Visible", false);
                    _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Enabled", false);
                    _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Visible", false);
                    _ModificarControlOpciones("chIncluircuentasnive", "Visible", false);
                    _ModificarControlOpciones("chIncluircuentasnive", "Checked", false);
                    break;
            }
        }
        /// <summary>
        /// Reloads the analytic and grouping options, then checks option combinations in order; the
        /// first rule that fails sets _Error_Message and returns false. As a side effect it sets
        /// numDigitosNivelVariable and may add PlanAnaliticoUnico to _Filtros.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Valid()
        {
            _IncluirSecundarias = this._Opcion_Logico("lIncluirdetalleanal", false); // Incluir detalle analítico/secundarias
            this.agrupacionAnalitica = (TipoAgrupacion)(string.IsNullOrEmpty(_Opcion_String("ctxtFiltroAgrupacion","")) ? 1 : Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", "")));

            // Visibilidad incorrecta sin control posible en la pantalla
            if (_Opciones.ContainsKey("lMostrarcomparativo") && Convert.ToBoolean(_Opciones["lMostrarcomparativo"]) && diccionarioControlesOpciones.ContainsKey("chMostrarejercicioan") && !(diccionarioControlesOpciones["chMostrarejercicioan"] as ewcheckbox).Checked)
            {
                // The percentage needs the anterior amounts, so the stored comparison option is
                // checked against the on-screen previous-year checkbox.
                _Error_Message = "No es posible seleccionar Mostrar % comparativo entre ejercicios para ejecutar el listado si no está seleccionado Mostrar ejercicio anterior.";
                return false;
            }

            // Se para el caso que tiene el plan principal con longitud variable
            if (this.diccionarioControlesFiltros.ContainsKey("txtNivelVariableDesdeHasta"))
            {
                // The length of the variable-level filter decides how many leading characters
                // LEFT() takes for the NivelVariable filter in both ledger queries.
                var txtNivelVariableDesdeHasta = (txtNivelVariableDesdeHasta)this.diccionarioControlesFiltros["txtNivelVariableDesdeHasta"];
                this.numDigitosNivelVariable = txtNivelVariableDesdeHasta._oFiltroDesde._Len;
            }

            // Analytic detail needs the 'Desglosar por' checkbox ticked, as does the zero-balance
            // option below; vertical printing excludes analytic detail.
            if (DetalleAnaliticoActivado() && !this.DesgloseActivado())
            {
                this._Error_Message = "Para poder mostrar información analítica ha de marcar el campo: Desglosar por";
                return false;
            }

            imprimirVertical = this._Opcion_Logico("lImprimirenvertical", false);
            if (imprimirVertical && _IncluirSecundarias)
            {
                this._Error_Message = "La opción 'Incluir detalle analítico' no se puede mostrar en la impresión en vertical. " + Environment.NewLine + Environment.NewLine + "Si desea marcar esta opción tendrá que desmarcar la opción 'Imprimir en vertical'.";
                return false;
            }
            _IncluirCuentasNivelesSaldo0 = this._Opcion_Logico("lIncluircuentasnive", false); // Incluir cuentas/niveles sin saldo
            if (_IncluirCuentasNivelesSaldo0 && !DesgloseActivado())
            {
                this._Error_Message = "Para 'Incluir cuentas / niveles con saldo 0' debes activar 'Desglosar por' y elegir 'Cuentas' o 'Niveles'.";
                return false;
            }

            // A grouping other than Sin_agrupar is rejected without analytic detail; the message
            // shows the grouping's description read from the control.
            if (!_IncluirSecundarias && agrupacionAnalitica != TipoAgrupacion.Sin_agrupar && diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                string descripcionOpcion = "";
                ((txtFiltroAgrupacionAnalitica)diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"])._Refrescar_Descripcion_Datatable_Personalizado(out descripcionOpcion);
                this._Error_Message = "La opción agrupado por '" + descripcionOpcion + "' no puede mostrarse si no selecciona previamente la opción 'Incluir detalle analítico'.";
                return false;
            }
            // Any non-empty analytic filter (plan, level 1, level 2 or analytic code) requires a
            // single analytic plan.
            if (!string.IsNullOrWhiteSpace(string.Empty +
                _Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", _Operador_Condicional.And, false) +
                _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", _Operador_Condicional.And, false) +
                _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", _Operador_Condicional.And, false) +
                _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", _Operador_Condicional.And, false)))
            {
                
                // A plan list with more than one entry fails, while a list of one or none passes.
                // Without a list, a single plan is looked up and stored under PlanAnaliticoUnico;
                // while that key is present the lookup is not repeated, and a failed lookup fails
                // validation.
                if (_Filtros.ContainsKey("PlanAnaliticoLista"))
                {
                    if(((List<string>)_Filtros["PlanAnaliticoLista"]).Count > 1)
                    {
                        _Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                }else if (!_Filtros.ContainsKey("PlanAnaliticoUnico"))
                {
                    string planUnico;
                    if (ObtencionPlanAnaliticoUnico(out planUnico, true))
                    {
                        _Filtros.Add("PlanAnaliticoUnico", planUnico);
                    }
                    else
                    {
                        _Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Reads the on-screen checkbox rather than the stored option; false when the control is
        /// not registered.
        /// </summary>
        private bool DetalleAnaliticoActivado()
        {
            return diccionarioControlesOpciones.ContainsKey("chIncluirdetalleanal") && (diccionarioControlesOpciones["chIncluirdetalleanal"] as ewcheckbox).Checked;
        }

        /// <summary>
        /// Like DetalleAnaliticoActivado, reads the 'Desglosar por' checkbox on screen; false when
        /// it is not registered.
        /// </summary>
        private bool DesgloseActivado()
        {
            return diccionarioControlesOpciones.ContainsKey("chDesglosarpor") && (diccionarioControlesOpciones["chDesglosarpor"] as ewcheckbox).Checked;
        }        
    }
}
