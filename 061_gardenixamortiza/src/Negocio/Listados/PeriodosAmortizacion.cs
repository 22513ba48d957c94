/*
 * Produces the period-by-period depreciation listing of fixed-asset items for the current company
 * and fiscal year. _DataTable reads the report options and builds either one annual SELECT or a
 * UNION ALL of one SELECT per selected month. It runs the query and sorts the rows, prorates
 * amounts for items retired during the year, optionally splits and labels analytic plan rows, and
 * finally groups by level-3 code or adds totals. _nTipoAmortizacion and _lIncluirDetalleAnalitico
 * are set inside _DataTable and later read by RevisarPartidasBaja, _ReportColumns and
 * _SetColumnCaptions, so those reflect the options of the last data load. _Valid can replace the
 * fiscal year before the query is built, and _Navigate opens the item maintenance form for a
 * chosen row.
 */
using gardenix.amortiza.Negocio.Mantes;
using brinoria.@global;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.amortiza.Negocio.Listados
{
    public class PeriodosAmortizacion : brinoria.listados.Clases.Listados
    {
        private readonly int _nDesplazamientoInicial = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInicial;
        private readonly Boolean _lDesplazamientoInverso = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInverso;
        /// <summary>
        /// Company, fiscal year and the analytic flags are read from global variables when the
        /// listing object is created, so this instance keeps those values even if the globals
        /// change later.
        /// </summary>
        readonly string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Not readonly because _Valid may replace it with the start value of the period control;
        /// every query and the retirement checks in RevisarPartidasBaja compare against this value.
        /// </summary>
        string _cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        readonly DateTime _ld_periodoini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        readonly DateTime _ld_periodofin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// Analytic detail needs the wl_secundar global to be true and wn_TipoProd to be above
        /// zero; wherever analytic columns are added, this flag is combined with the report option
        /// _lIncluirDetalleAnalitico.
        /// </summary>
        readonly Boolean _lUsarSecundariasFlag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 0);
        /// <summary>
        /// Decides whether porcenna1 is calculated and whether the porcenna1 and porcenna2 columns
        /// and captions are shown.
        /// </summary>
        readonly Boolean _lColPorcentajeVisible = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_DistSec"));
        /// <summary>
        /// These option fields keep their defaults (annual, no level-3 summary, no analytic detail)
        /// until _DataTable loads the options.
        /// </summary>
        Boolean _lPresentarNivel3 = false;
        Int32 _nTipoAmortizacion = 0;
        Int32 _nContabilizado = 0;
        Boolean _lIncluirDetalleAnalitico = false;

        /// <summary>
        /// Método que devuelve los meses a filtrar
        /// </summary>
        List<string> FiltroMeses()
        {
            // Filter keys are built from this base name: MesesPartidoUnico for a single month,
            // MesesPartidoLista for a list, and MesesPartidoDesde/MesesPartidoHasta for a range.
            // They are tried in that order and the first usable one wins.
            string loCampoFiltro = "MesesPartido";
            string lcFiltro = string.Empty;
            string lcFiltroPeriodoInicial = string.Empty;
            string lcFiltroPeriodoFinal = string.Empty;
            bool llVacio = false;
            List<string> lisMeses = new List<string>();

            lcFiltro = FiltroString(string.Concat(loCampoFiltro, "Unico"), ref llVacio);

            // llVacio is set only when the single-month key exists but holds blank text. In that
            // case the blank value is still added, so no padded month from 01 to 12 matches it in
            // _DataTable and no monthly SELECT is appended.
            if (!string.IsNullOrWhiteSpace(lcFiltro) || llVacio)
            {
                // The single value is added exactly as typed, so _DataTable only recognises it
                // when it is written with two digits, such as "03".
                lisMeses.Add(lcFiltro);
            }
            else
            {
                // A non-empty list replaces lisMeses with the stored list object itself.
                if (!FiltroLista(loCampoFiltro, ref lisMeses))
                {
                    lcFiltroPeriodoInicial = FiltroString(string.Concat(loCampoFiltro, "Desde"), ref llVacio);
                    lcFiltroPeriodoFinal = FiltroString(string.Concat(loCampoFiltro, "Hasta"), ref llVacio);

                    if (!string.IsNullOrWhiteSpace(lcFiltroPeriodoInicial) && !string.IsNullOrWhiteSpace(lcFiltroPeriodoFinal))
                    {
                        // Both range bounds are converted to integers and every month in between
                        // is padded to two digits; for example Desde "3" and Hasta "5" give "03",
                        // "04", "05". If Desde is greater than Hasta the loop adds nothing.
                        for (int i = Convert.ToInt32(lcFiltroPeriodoInicial); i <= Convert.ToInt32(lcFiltroPeriodoFinal); i++)
                        {
                            lisMeses.Add(Convert.ToString(i).PadLeft(2, '0'));
                        }
                    }
                    else
                    {
                        // With no month filter of any kind, all twelve months "01" to "12" are
                        // selected.
                        for (int i = 1; i <= 12; i++)
                        {
                            lisMeses.Add(Convert.ToString(i).PadLeft(2, '0'));
                        }
                    }
                }
            }

            return lisMeses;
        }
        /// <summary>
        /// Devuelve el filtro para el campo pasado
        /// </summary>
        /// <param name="tcFiltro">Nombre del campo del filtro</param>
        /// <param name="tlVacio">Si el campo retornado es vacío</param>
        private string FiltroString(string tcFiltro, ref bool tlVacio)
        {
            string lcFiltro = string.Empty;

            // An absent key returns an empty string and leaves tlVacio untouched; tlVacio is only
            // set, to true or false, when the key exists.
            _Filtros.TryGetValue(tcFiltro, out object value);

            if (value != null)
            {
                lcFiltro = Convert.ToString(value);
                tlVacio = string.IsNullOrWhiteSpace(lcFiltro);
                value = null;
            }
            return lcFiltro;
        }
        /// <summary>
        /// Devuelve si ha fitro de lista en el campo de la lista pasado
        /// </summary>
        /// <param name="tcFiltro">Nombre del campo de la lista</param>
        private bool FiltroLista(string tcFiltro, ref List<string> lisMeses)
        {
            bool llLista = false;

            // The stored value must be a List<string>, since the cast throws InvalidCastException
            // for any other type. An empty list counts as no filter and leaves lisMeses as it was.
            _Filtros.TryGetValue(tcFiltro + "Lista", out object value);
            if (value != null)
            {
                if (((List<string>)value).Count > 0)
                {
                    lisMeses = (List<string>)value;
                    llLista = true;
                }
                value = null;
            }

            return llLista;
        }
        public override DataTable _DataTable()
        {
            DataTable ldtReporting = new DataTable();
            string lcSQL = string.Empty;
            string lcSQL2 = string.Empty;
            string lcWhereMes = string.Empty;
            string lcWhereImporte = string.Empty;
            string lcCamposAnaliticos = string.Empty;
            string lcJoinAnalitico = string.Empty;
            string lcGroupByAnalitico = string.Empty;
            string lcOrderByAnalitico = string.Empty;

            List<string> lisMeses;

            // nTodosSiNocombo picks the asentado filter: 1 keeps only rows whose flag (A_00
            // annually, A_xx monthly) is 1, 2 keeps rows where it is 0, and any other value
            // applies no filter. For nAnualMensualcombo, 0 means annual and any other value means
            // monthly.
            _nContabilizado = _Opcion_Entero("nTodosSiNocombo", 0);
            _lPresentarNivel3 = _Opcion_Logico("lPresentarresumende");
            _nTipoAmortizacion = _Opcion_Entero("nAnualMensualcombo");
            _lIncluirDetalleAnalitico = _Opcion_Logico("lIncluirdetalleanal");

            string lcFiltroGlobal = string.Empty;
            lcFiltroGlobal += _Filtro_String(_Filtros, "Entidad", "p", "cuenta");
            lcFiltroGlobal += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "p", "referencia");

            // The analytic filters use the pi alias, which exists only when the PI_SECUN join
            // below is added under the same condition. Adding them in any other case would
            // reference an unknown alias.
            if (_lUsarSecundariasFlag && _lIncluirDetalleAnalitico)
            {
                lcFiltroGlobal += _Filtro_String(_Filtros, "Analitica1", "pi", "plancont");
                lcFiltroGlobal += _Filtro_String(_Filtros, "Analitica2", "pi", "secun");
                lcFiltroGlobal += _Filtro_String(_Filtros, "Analitica3", "pi", "secnivel2");
            }

            if (_lUsarSecundariasFlag && _lIncluirDetalleAnalitico)
            {
                // porcenna1 starts as a literal zero and is filled in later by
                // Calcularporcentajena1 when that column is visible; porcenna2 is the MAX of
                // pi.porcen within each group. Because the analytic codes join the GROUP BY, each
                // item yields one row per plan, na1 and na2 combination, and the item's amount is
                // repeated on each of them.
                lcCamposAnaliticos = string.Concat(" ,pi.plancont as codplan, pi.secun as codigona1, 000000000.00 as porcenna1, pi.secnivel2 as codigona2, ",
                                                 DB.SQLNvl("MAX(pi.porcen)", "000000000.00"), " as porcenna2 ");
                lcJoinAnalitico = string.Concat(" LEFT JOIN ", DB.SQLDatabase("AMORTIZA", "PI_SECUN"),
                                                            " pi ON p.empresa = pi.empresa AND p.cuenta = pi.cuenta AND p.referencia = pi.referencia ");
                lcGroupByAnalitico = " ,pi.plancont, pi.secun, pi.secnivel2 ";
                // These keys are appended to the DataView sort after cuenta, referencia and mes,
                // so analytic rows of the same item and month end up adjacent and ordered.
                // TratamientoPlanesAnaliticos relies on that order.
                lcOrderByAnalitico = " , codplan ASC, codigona1 ASC, codigona2 ASC ";
            }

            if (_nTipoAmortizacion == 0) //Anual
            {
                switch (_nContabilizado)
                {
                    case 1:
                        lcWhereImporte = " AND t.A_00 = 1 ";
                        break;
                    case 2:
                        lcWhereImporte = " AND t.A_00 = 0 ";
                        break;
                    default:
                        lcWhereImporte = string.Empty;
                        break;
                }

                // In annual mode, a retired item is kept only when it was retired in or after the
                // fiscal year being reported.
                lcWhereMes = string.Concat(" (CASE WHEN year(p.bajainmo) >= ", DB.SQLString(_cEjercicio), " THEN cast(1 as bit) ELSE cast(0 as bit) END) ");
                // The annual query returns one row per item with mes 0 and the year amount
                // t.importe. It keeps only items with mensual = 0, a non-zero amount and a
                // TABLA_AM row for the fiscal year. Every non-key column is wrapped in MAX so it
                // can stand beside the GROUP BY on empresa, cuenta and referencia. gastos and
                // acumulada fall back to the PLANAMOR accounts when the item's own are blank. All
                // twelve m_xx columns are returned so RevisarPartidasBaja can prorate a
                // retirement.
                lcSQL = string.Concat(
" SELECT p.empresa, p.cuenta, p.referencia, MAX(p.porcont) AS porcentaje, MAX(p.importe) AS importe_partida, MAX(CAST(p.concepto AS varchar(max))) AS concepto, MAX(p.bajainmo) AS bajainmo, 0 as mes, ",
" MAX(t.importe) AS importe, CAST(MAX(CAST(t.A_00 AS bit)*1) AS bit) AS asentado, ",
" MAX(n.codigo) AS nivel3, MAX(n.nombre) AS nombre_nivel3, ",
" MAX(t.m_01) AS m_01, MAX(t.m_02) AS m_02, MAX(t.m_03) AS m_03, MAX(t.m_04) AS m_04, MAX(t.m_05) AS m_05, MAX(t.m_06) AS m_06, ",
" MAX(t.m_07) AS m_07, MAX(t.m_08) AS m_08, MAX(t.m_09) AS m_09, MAX(t.m_10) AS m_10, MAX(t.m_11) AS m_11, MAX(t.m_12) AS m_12, ",
" MAX(" + DB.SQLIif("p.gastos = ''", "r.gastos", "p.gastos") + ") as gastos, ",
" MAX(" + DB.SQLIif("p.acumulada = ''", "r.acumulada", "p.acumulada") + ") as acumulada ",
lcCamposAnaliticos,
" FROM ", DB.SQLDatabase("AMORTIZA", "PARTINVE"), " p ",
" INNER JOIN ", DB.SQLDatabase("AMORTIZA", "TABLA_AM"), " t ON p.empresa = t.empresa AND p.cuenta = t.cuenta AND p.referencia = t.referencia AND t.periodo ",
" = ", DB.SQLString(_cEjercicio),
" INNER JOIN ", DB.SQLDatabase("GESTION", "NIVEL3"), " n ON left(p.cuenta,3) = n.codigo ",
" LEFT JOIN ", DB.SQLDatabase("AMORTIZA", "PLANAMOR"), " r ON p.empresa = r.empresa AND p.cuenta = r.cuenta ",
lcJoinAnalitico,
" WHERE p.empresa = ", DB.SQLString(_cEmpresa), " AND p.amortiza = 1 AND p.mensual = 0 ",
" AND t.importe <> 0 ",
" AND (CASE WHEN p.bajainmo is not null and [master].dbo.empty(p.bajainmo) = 0 THEN ", lcWhereMes, " ELSE cast(1 as bit) END) = 1 ",
lcFiltroGlobal,
lcWhereImporte,
" GROUP BY p.empresa, p.cuenta, p.referencia ",
lcGroupByAnalitico);
            }
            else
            {
                // The loop walks 1 to 12 rather than the filter list, so SELECTs are always
                // appended in calendar order whatever order the list has.
                lisMeses = FiltroMeses();

                for (int mes = 1; mes <= 12; mes++)
                {
                    // The comparison uses the two-digit text, matching how FiltroMeses builds its
                    // entries.
                    if (lisMeses.Contains(Convert.ToString(mes).PadLeft(2, '0')))
                    {
                        switch (_nContabilizado)
                        {
                            case 1:
                                // The asentado flag is tested on this month's own column; for
                                // month 4 the condition is on t.A_04.
                                lcWhereImporte = string.Concat(" AND t.A_", Convert.ToString(mes).PadLeft(2, '0'), " = 1 ");
                                break;
                            case 2:
                                lcWhereImporte = string.Concat(" AND t.A_", Convert.ToString(mes).PadLeft(2, '0'), " = 0 ");
                                break;
                            default:
                                lcWhereImporte = string.Empty;
                                break;
                        }

                        // A retired item appears in a monthly selection only when it was retired
                        // in a later fiscal year, or in this fiscal year in this month or a later
                        // one. Any other retirement excludes it for this month.
                        lcWhereMes = string.Concat(" (CASE WHEN year(p.bajainmo) > ", DB.SQLString(_cEjercicio), " OR (year(p.bajainmo) = ", DB.SQLString(_cEjercicio),
                                                                        " AND month(p.bajainmo) >= ", DB.SQLString(mes), ") THEN cast(1 as bit) ELSE cast(0 as bit) END) ");

                        // Each selected month appends its own SELECT. importe and asentado come
                        // from that month's M_xx and A_xx columns, mes carries the month number,
                        // and only items with mensual = 1 and a non-zero amount for that month are
                        // kept. lcSQL2 is empty for the first selected month and " UNION ALL "
                        // afterwards, so the separator only sits between SELECTs; for months 3 and
                        // 5 the text is SELECT…3 UNION ALL SELECT…5.
                        lcSQL = string.Concat(
lcSQL,
lcSQL2,
" SELECT p.empresa, p.cuenta, p.referencia, MAX(p.porcont) AS porcentaje, MAX(p.importe) AS importe_partida, MAX(CAST(p.concepto AS varchar(max))) AS concepto, MAX(p.bajainmo) AS bajainmo, ",
DB.SQLString(mes), " as mes, ",
" MAX(t.M_", Convert.ToString(mes).PadLeft(2, '0'), ") AS importe, CAST(MAX(CAST(t.A_", Convert.ToString(mes).PadLeft(2, '0'), " AS bit)*1) AS bit) ",
" AS asentado, ",
" MAX(n.codigo) AS nivel3, MAX(n.nombre) AS nombre_nivel3, ",
" MAX(t.m_01) AS m_01, MAX(t.m_02) AS m_02, MAX(t.m_03) AS m_03, MAX(t.m_04) AS m_04, MAX(t.m_05) AS m_05, MAX(t.m_06) AS m_06, ",
" MAX(t.m_07) AS m_07, MAX(t.m_08) AS m_08, MAX(t.m_09) AS m_09, MAX(t.m_10) AS m_10, MAX(t.m_11) AS m_11, MAX(t.m_12) AS m_12, ",
" MAX(" + DB.SQLIif("p.gastos = ''", "r.gastos", "p.gastos") + ") as gastos, ",
" MAX(" + DB.SQLIif("p.acumulada = ''", "r.acumulada", "p.acumulada") + ") as acumulada ",
lcCamposAnaliticos,
" FROM ", DB.SQLDatabase("AMORTIZA", "PARTINVE"), " p ",
" INNER JOIN ", DB.SQLDatabase("AMORTIZA", "TABLA_AM"), " t ON p.empresa = t.empresa AND p.cuenta = t.cuenta AND p.referencia = t.referencia AND t.periodo ",
" = ", DB.SQLString(_cEjercicio),
" INNER JOIN ", DB.SQLDatabase("GESTION", "NIVEL3"), " n ON left(p.cuenta,3) = n.codigo ",
" LEFT JOIN ", DB.SQLDatabase("AMORTIZA", "PLANAMOR"), " r ON p.empresa = r.empresa AND p.cuenta = r.cuenta ",
lcJoinAnalitico,
" WHERE p.empresa = ", DB.SQLString(_cEmpresa), " AND p.amortiza = 1 AND p.mensual = 1 ",
" AND t.M_", Convert.ToString(mes).PadLeft(2, '0'), " <> 0 ",
" AND (CASE WHEN p.bajainmo is not null and [master].dbo.empty(p.bajainmo) = 0 THEN ", lcWhereMes, " ELSE cast(1 as bit) END) = 1 ",
lcFiltroGlobal,
lcWhereImporte,
" GROUP BY p.empresa, p.cuenta, p.referencia ",
lcGroupByAnalitico);

                        lcSQL2 = " UNION ALL ";
                    }
                }
            }


            DB.SQLExec(lcSQL, ref ldtReporting);

            // Sorting through the DefaultView and copying with ToTable makes the sorted order the
            // table's actual row order. TratamientoPlanesAnaliticos compares each row with the
            // previous one and needs rows of the same item and month to be consecutive.
            ldtReporting.DefaultView.Sort = string.Concat(" cuenta ASC, referencia ASC, mes ASC ", lcOrderByAnalitico);
            ldtReporting = ldtReporting.DefaultView.ToTable();

            // RevisarPartidasBaja must run first because TratamientoPlanesAnaliticos sets mes to
            // DBNull and importe to zero on repeated analytic rows. In monthly mode, converting
            // that DBNull to a number here would throw; in annual mode, recalculating would
            // restore the cleared amounts.
            RevisarPartidasBaja(ldtReporting);
            TratamientoPlanesAnaliticos(ldtReporting);

            if (_lPresentarNivel3)
            {
                // With the level-3 summary option, the rows are grouped on nivel3 with importe
                // totalled. Rows whose bold column is true get the level-3 name copied into
                // concepto, the column captioned Observaciones.
                ldtReporting = ldtReporting.__Agrupar("nivel3", "nombre_nivel3", new List<string>() { "importe" }, tbTotalizar: true);

                foreach (DataRow dr in ldtReporting.Rows)
                {
                    if (Convert.ToBoolean(dr["bold"]))
                    {
                        dr["concepto"] = dr["nombre_nivel3"];
                    }
                }
            }
            else
            {
                ldtReporting.__Totalizar(new List<string>() { "importe" });
            }

            return ldtReporting;
        }
        private void TratamientoPlanesAnaliticos(DataTable dtResult)
        {
            // Runs only under the same condition that added the analytic columns in _DataTable,
            // since it reads codplan, codigona1 and codigona2.
            if (_lUsarSecundariasFlag && _lIncluirDetalleAnalitico)
            {
                if (_lColPorcentajeVisible)
                {
                    // Runs before the loop below because its lookup query filters on the raw plan
                    // and na1 codes, which the loop then turns into "code - name" text.
                    Calcularporcentajena1(dtResult);
                }

                // These hold the previous row's mes, account, reference, plan and na1. They keep
                // raw codes because they are updated before the names are appended further down.
                int nMesAnterior = 0;
                string cCuentaAnterior = "|@#~~€";
                string cRefAnterior = "¬€~~#!";
                string cPlanAntAnterior = "~~€#@~~##";
                string cAnal1Anterior = "=)()&%/(";
                foreach (DataRow ldrRow in dtResult.Rows)
                {
                    // A row with the same mes, cuenta and referencia as the previous one is
                    // another analytic split of the same item, so its item fields and amounts are
                    // cleared and the item's amount appears on its first row only. Example: an
                    // item split into plan P1 with na1 A and na1 B gives two rows; on the second,
                    // account, amounts and plan are blanked while na1 B and its na2 stay.
                    if (nMesAnterior == Convert.ToInt32(ldrRow["mes"]) && cCuentaAnterior == Convert.ToString(ldrRow["cuenta"]) && cRefAnterior == Convert.ToString(ldrRow["referencia"]))
                    {
                        ldrRow["mes"] = DBNull.Value;
                        ldrRow["cuenta"] = string.Empty;
                        ldrRow["referencia"] = string.Empty;
                        ldrRow["concepto"] = string.Empty;
                        ldrRow["importe"] = decimal.Zero;
                        ldrRow["gastos"] = string.Empty;
                        ldrRow["acumulada"] = string.Empty;
                        ldrRow["porcentaje"] = decimal.Zero;
                        ldrRow["importe_partida"] = decimal.Zero;

                        // na1 is checked only when the plan is unchanged. Within a repeated group,
                        // the plan and na1 trackers are only updated when the plan changes.
                        if (cPlanAntAnterior == Convert.ToString(ldrRow["codplan"]))
                        {
                            ldrRow["codplan"] = string.Empty;
                            if (cAnal1Anterior == Convert.ToString(ldrRow["codigona1"]))
                            {
                                ldrRow["codigona1"] = string.Empty;
                                ldrRow["porcenna1"] = decimal.Zero;
                            }
                        }
                        else
                        {
                            cPlanAntAnterior = Convert.ToString(ldrRow["codplan"]);
                            cAnal1Anterior = Convert.ToString(ldrRow["codigona1"]);
                        }
                    }
                    else
                    {
                        // The first row of each item and month sets all trackers and keeps every
                        // value.
                        nMesAnterior = Convert.ToInt32(ldrRow["mes"]);
                        cCuentaAnterior = Convert.ToString(ldrRow["cuenta"]);
                        cRefAnterior = Convert.ToString(ldrRow["referencia"]);
                        cPlanAntAnterior = Convert.ToString(ldrRow["codplan"]);
                        cAnal1Anterior = Convert.ToString(ldrRow["codigona1"]);
                    }

                    //concatenar código y nombre
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["codplan"])))
                    {
                        // Appends " - " and the value DB.SQLValor gives for the PLANS
                        // CODIGO/NOMBRE pair. The na1 and na2 codes below do the same with
                        // SECUNDAR, so each non-blank code costs one lookup per row.
                        ldrRow["codplan"] = Convert.ToString(ldrRow["codplan"]) + " - " + DB.SQLValor("PLANS",
                                                                                                       "CODIGO",
                                                                                                       Convert.ToString(ldrRow["codplan"]),
                                                                                                       "NOMBRE",
                                                                                                       "GESTION").ToString();
                    }
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["codigona1"])))
                    {
                        ldrRow["codigona1"] = Convert.ToString(ldrRow["codigona1"]) + " - " + DB.SQLValor("SECUNDAR",
                                                                                                          "CODIGO",
                                                                                                          Convert.ToString(ldrRow["codigona1"]),
                                                                                                          "NOMBRE",
                                                                                                          "GESTION").ToString();
                    }
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["codigona2"])))
                    {
                        ldrRow["codigona2"] = Convert.ToString(ldrRow["codigona2"]) + " - " + DB.SQLValor("SECUNDAR",
                                                                                                          "CODIGO",
                                                                                                          Convert.ToString(ldrRow["codigona2"]),
                                                                                                          "NOMBRE",
                                                                                                          "GESTION").ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Sustituir el valor del campo importe por el calculo de tanto por uno correspondiente al día del mes en el que se ha producido
        /// la baja de la partida
        /// </summary>
        /// <param name="dtResult"></param>
        private void RevisarPartidasBaja(DataTable dtResult)
        {
            // Only items retired within the reported fiscal year are prorated. Rows without a
            // retirement date, or retired in another year, keep the amount from the query.
            Decimal ldImporteResult = 0;
            Decimal ldFactorMes = 0;

            foreach (DataRow ldrRow in dtResult.Rows)
            {
                // For annual rows, the amount becomes the sum of the full months before the
                // retirement month plus that month's amount times the day factor. Example: retired
                // on day 16 of a 30-day month 4 gives m_01 + m_02 + m_03 + 0.5 × m_04.
                if (_nTipoAmortizacion == 0)
                {
                    if (ldrRow["bajainmo"] != DBNull.Value)
                    {
                        if (Convert.ToDateTime(ldrRow["bajainmo"]).Year == Convert.ToInt16(_cEjercicio))
                        {
                            // The reset is needed because ldImporteResult lives outside the loop;
                            // without it the previous item's sum would carry over.
                            ldImporteResult = 0;

                            if (Convert.ToDateTime(ldrRow["bajainmo"]).Month > 1)
                            {
                                for (Int32 i = 1; i < Convert.ToDateTime(ldrRow["bajainmo"]).Month; i++)
                                {
                                    ldImporteResult += Convert.ToDecimal(ldrRow["m_" + Convert.ToString(i).PadLeft(2, '0')]);
                                }
                            }

                            ldFactorMes = CalcularProporcionMensual(ldrRow);
                            ldImporteResult +=
                                ldFactorMes * Convert.ToDecimal(ldrRow["m_" +
                                                                Convert.ToString(Convert.ToDateTime(ldrRow["bajainmo"]).Month).PadLeft(2, '0')]);

                            ldrRow["importe"] = ldImporteResult;
                        }
                    }
                }
                else
                {
                    // For monthly rows, only the row for the retirement month is prorated, to the
                    // factor times that month's m_xx. Rows for earlier months keep their full
                    // amount, and later months were already excluded by the query.
                    if (ldrRow["bajainmo"] != DBNull.Value)
                    {
                        if (Convert.ToDateTime(ldrRow["bajainmo"]).Year == Convert.ToInt16(_cEjercicio))
                        {
                            if (Convert.ToDateTime(ldrRow["bajainmo"]).Month == Convert.ToInt16(ldrRow["mes"]))
                            {
                                ldFactorMes = CalcularProporcionMensual(ldrRow);
                                ldImporteResult = ldFactorMes *
                                                    Convert.ToDecimal(ldrRow["m_" +
                                                                       Convert.ToString(Convert.ToDateTime(ldrRow["bajainmo"]).Month)
                                                                       .PadLeft(2, '0')]);

                                ldrRow["importe"] = ldImporteResult;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Calcular proporción mensual de la amortización para las bajas en el mes
        /// </summary>
        /// <param name="ldrRow"></param>
        /// <returns>el factor a aplicar al importe de la amortización del mes</returns>
        private decimal CalcularProporcionMensual(DataRow ldrRow)
        {
            // The factor is the share of the month that passed before the retirement day, (day −
            // 1) / days in month, and the last day counts as a full month. Example: day 1 gives 0,
            // day 16 of a 30-day month gives 15/30 = 0.5, and day 31 of a 31-day month gives 1.
            Int32 mdim = DateTime.DaysInMonth(Convert.ToDateTime(ldrRow["bajainmo"]).Year,
                                              Convert.ToDateTime(ldrRow["bajainmo"]).Month);
            Decimal proporcionMensual = 1;

            if (Convert.ToDateTime(ldrRow["bajainmo"]).Day < mdim)
            {
                // The Decimal cast makes the division decimal; integer division would give 0 for
                // every day before the last.
                proporcionMensual = (Convert.ToDateTime(ldrRow["bajainmo"]).Day - 1) / ((Decimal)mdim);
            }

            return proporcionMensual;
        }
        /// <summary>
        /// Método que calcula los porcentajes de na1 en función de los porcentajes de na2 de la línea.
        /// </summary>
        /// <param name="ldtTable"></param>
        private void Calcularporcentajena1(DataTable ldtTable)
        {
            // For each row with a plan code, an na1 code and a positive porcenna2, porcenna1
            // becomes the sum of porcen over every PI_SECUN row of the same company, account,
            // reference, plan and na1, which covers all na2 splits under that na1. Example: na2
            // rows of 30 and 20 under one na1 give 50. Each qualifying row runs its own query, and
            // other rows keep the zero from the query.
            foreach (DataRow ldrFila in ldtTable.Rows)
            {
                if (!string.IsNullOrEmpty(ldrFila["codplan"].ToString().Trim()) &&
                    !string.IsNullOrEmpty(ldrFila["codigona1"].ToString().Trim()))
                {
                    decimal ldrNa2 = decimal.Zero;
                    // porcenna2 is converted only when it has text, so a null value stays at zero
                    // and the row is skipped.
                    if (!string.IsNullOrEmpty(ldrFila["porcenna2"].ToString().Trim()))
                    {
                        ldrNa2 = Convert.ToDecimal(ldrFila["porcenna2"]);
                    }
                    if (ldrNa2 > decimal.Zero)
                    {
                        DataTable ldtRegistros = new DataTable();
                        DB.SQLExec(" SELECT * " +
                                      " FROM " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") +
                                      " WHERE empresa = " + DB.SQLString(ldrFila["empresa"].ToString()) +
                                      " AND cuenta = " + DB.SQLString(ldrFila["cuenta"].ToString()) +
                                      " AND referencia = " + DB.SQLString(ldrFila["referencia"].ToString()) +
                                      " AND plancont = " + DB.SQLString(ldrFila["codplan"].ToString()) +
                                      " AND secun = " + DB.SQLString(ldrFila["codigona1"].ToString()), ref ldtRegistros);

                        decimal ldSumPorcen = decimal.Zero;
                        if (ldtRegistros != null && ldtRegistros.Rows.Count > 0)
                        {
                            foreach (DataRow ldrFilaRegistro in ldtRegistros.Rows)
                            {
                                ldSumPorcen += Convert.ToDecimal(ldrFilaRegistro["porcen"]);
                            }
                        }
                        ldrFila["porcenna1"] = ldSumPorcen;
                    }
                }
            }
        }
        public override bool _Valid()
        {
            // When the extended period filter control exists, the fiscal year is taken from its
            // _Desde value; validation itself always succeeds. The new year only affects queries
            // built after this runs.
            if (diccionarioControlesFiltros.ContainsKey("txtPeriodoExtendidoDesdeHasta"))
            {
                txtPeriodoExtendidoDesdeHasta loctxtPeriodoExtendidoDesdeHasta =
                                                     (txtPeriodoExtendidoDesdeHasta)diccionarioControlesFiltros["txtPeriodoExtendidoDesdeHasta"];

                _cEjercicio = loctxtPeriodoExtendidoDesdeHasta._Desde;
            }

            return true;
        }
        public override string _ReportFile
        {
            get
            {
                // Reads the option directly instead of _lIncluirDetalleAnalitico, so the layout is
                // chosen from the current option even before _DataTable has stored it.
                if (_Opcion_Logico("lIncluirdetalleanal"))
                {
                    return "periodosamortizacion.opc2.report";
                }
                else
                {
                    return "periodosamortizacion.opc1.report";
                }
            }
        }
        public override void _SetColumnWidth(Dictionary<string, Int32> tldTranslate = null)
        {
            // tldTranslate is not used. Only concepto gets an explicit width of 400, and the
            // dictionary is handed to the base.
            Dictionary<String, Int32> ldcWidth = new Dictionary<String, Int32>
            {
                { "concepto", 400 }
            };

            base._SetColumnWidth(ldcWidth);
        }
        public override void _SetColumnMasks()
        {
            // Masks need the result table. Percentage columns get the percentage mask and amount
            // columns the amount mask, both stored under the Mascara key of the column's
            // ExtendedProperties.
            if (_Resultados == null)
            {
                return;
            }

            foreach (DataColumn dc in _Resultados.Columns)
            {
                switch (dc.ColumnName.ToString().Trim())
                {
                    case "porcentaje":
                    case "porcenna1":
                    case "porcenna2":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_TPC_IVA);
                        break;
                    case "importe":
                    case "importe_partida":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                }
            }

            base._SetColumnMasks();
        }
        public override List<string> _ReportColumns
        {
            get
            {
                // Rebuilt on every read: cuenta and referencia map to PARTINVE fields per company,
                // with referencia related to cuenta, while gastos and acumulada map to CUENTAS
                // codes without a company.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad> { { "cuenta", new DefEntidad { _DB = "AMORTIZA", _Tabla = "PARTINVE", _Campo = "CUENTA",
                             _Relacion = "", _Empresa = true } }, { "referencia", new DefEntidad { _DB = "AMORTIZA", _Tabla = "PARTINVE", _Campo = "REFERENCIA",
                             _Relacion = "cuenta", _Empresa = true } }, { "gastos", new DefEntidad { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO",  _Relacion = "",  _Empresa = false } },
                { "acumulada", new DefEntidad { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO",  _Relacion = "",  _Empresa = false } }                                       };

                //cargamos las columnas
                List<string> liesReport = new List<string>();

                // mes is listed only for type 1, since annual rows all carry mes 0.
                if (_nTipoAmortizacion == 1)
                {
                    liesReport.Add("mes");
                }

                liesReport.Add("cuenta");
                liesReport.Add("referencia");
                liesReport.Add("concepto");
                liesReport.Add("importe");
                liesReport.Add("gastos");
                liesReport.Add("acumulada");
                liesReport.Add("porcentaje");
                liesReport.Add("importe_partida");
                liesReport.Add("asentado");

                // The analytic columns follow the same two conditions used in _DataTable, and the
                // percentage columns also need _lColPorcentajeVisible. All of them depend on
                // fields set by the last _DataTable call.
                if (_lUsarSecundariasFlag && _lIncluirDetalleAnalitico)
                {
                    liesReport.Add("codplan");
                    liesReport.Add("codigona1");
                    if (_lColPorcentajeVisible)
                    {
                        liesReport.Add("porcenna1");
                    }
                    liesReport.Add("codigona2");
                    if (_lColPorcentajeVisible)
                    {
                        liesReport.Add("porcenna2");
                    }
                }
                return liesReport;
            }
        }
        public override void _SetColumnCaptions(Dictionary<string, String> tldTranslate = null)
        {
            //cargamos las traducciones

            //Capitulo Literal
            Dictionary<String, String> ldcCaptions = new Dictionary<String, String>
            {
                { "mes", "Mes" },
                { "porcentaje", "@% Contable" },
                { "importe", "Importe" },
                { "importe_partida", "Importe partida" },
                { "acumulada", "Cuenta de amortización acumulada" },
                { "gastos", "Cuenta de gastos" },
                { "concepto", "Observaciones" },
                { "asentado", "Amortizado" }
            };

            // Captions for the analytic columns are added under the same conditions as in
            // _ReportColumns, so every listed column gets one; tldTranslate is ignored.
            if (_lUsarSecundariasFlag && _lIncluirDetalleAnalitico)
            {
                ldcCaptions.Add("codplan", "Plan analítico");
                ldcCaptions.Add("codigona1", "Nivel analítico 1");
                if (_lColPorcentajeVisible)
                {
                    ldcCaptions.Add("porcenna1", "% na1");
                }
                ldcCaptions.Add("codigona2", "Nivel analítico 2");
                if (_lColPorcentajeVisible)
                {
                    ldcCaptions.Add("porcenna2", "% na2");
                }
            }

            base._SetColumnCaptions(ldcCaptions);
        }
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The getter always returns a new dictionary holding the single Partida button,
                // whatever value the setter passed to the base.
                Dictionary<string, string> ldcButtons =
                                            new Dictionary<string, string>
                                            {
                                                { "Partida", "Ver partida" }
                                            };

                return ldcButtons;
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            if (tcKeyNavigate == "Partida")
            {
                // Trailing blanks are removed before the check. Rows whose cuenta and referencia
                // were blanked by TratamientoPlanesAnaliticos open nothing.
                string lcCuenta = Convert.ToString(trRow["cuenta"]).TrimEnd();
                string lcReferencia = Convert.ToString(trRow["referencia"]).TrimEnd();

                if (!string.IsNullOrWhiteSpace(lcCuenta) && !string.IsNullOrWhiteSpace(lcReferencia))
                {
                    // The maintenance object gets the listing's company and the row's account and
                    // reference, and is loaded before it is shown.
                    Partidas lobjMante = new Partidas { _Empresa = _cEmpresa, _Cuenta = lcCuenta, _Referencia = lcReferencia };

                    lobjMante._Load();
                    lobjMante._Show();
                }
            }
        }
    }
}
