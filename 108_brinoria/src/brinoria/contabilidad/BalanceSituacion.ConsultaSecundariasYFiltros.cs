/*
 * Builds the SQL for the balance sheet's analytic detail and runs it: _ConstruirQuerySecun
 * returns, for one account level, the debit, credit and balance grouped by account prefix and by
 * plan and cost-centre codes. It also adds a per-account balance from ASIENTOS. It shares state
 * through the class: the _Filtros dictionary, the numDigitos* level lengths, and _tipoAgrupacion.
 * OpcionesListado sets _tipoAgrupacion from the report options, so it must run before the query is
 * built. RecuperarFiltroFechaMaxima turns the date filters into a single upper-bound condition for
 * cumulative runs, and BuildFilterExpression stores the account and level conditions for the
 * ASIENTOS alias A in _cWhere.
 */
namespace brinoria.contabilidad
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using brinoria.db;
    using brinoria.@global;
    using brinoria.listados.Clases;

    public partial class BalanceSituacion : Listados
    {
        /// <summary>
        /// Construye la query secundaria para obtención de cuentas, nivel 1, 2, 3, o 4 cuando hay detalle analítico
        /// </summary>
        /// <param name="listaCuentas">lista de cuentas</param>
        /// <param name="incluirAcumulado">incluir acumulado hasta la fecha, introducida en filtros.</param>
        /// <param name="digitosTrabajo">número de dígitos en curso a tratrar</param>
        /// <returns>
        /// Datatable con los resultados en la siguiente forma:
        /// cuenta (string)
        /// definicion (string)
        /// codplan (string)
        /// nomplan (string)
        /// codigona1 (string)
        /// nombrena1 (string)
        /// codigona2 (string)
        /// nombrena2 (string)
        /// codigoanalitico (string)
        /// nombreanalitico (string)
        /// debe (decimal)
        /// haber (decimal)
        /// saldo (decimal)
        /// ASIENTOSACTUAL (decimal)
        /// GroupSageReports (string)
        /// codplannomplan (string)
        /// codigona1nombrena1 (string)
        /// codigona2nombrena2 (string)
        /// </returns>
        private DataTable _ConstruirQuerySecun(List<String> listaCuentas, Boolean incluirAcumulado, int digitosTrabajo)
        {
            // Left empty on purpose: the grouping switch below fills it with the SELECT and its
            // joins, and the GROUP BY and ORDER BY text is added last.
            String query = String.Empty;
            String orderBy = String.Empty;
            // The WHERE starts with the company condition from _Consolida on OTRASIEN.Empresa.
            // Every later condition is added with the And operator, so the first condition must
            // always be there.
            String where = " WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false);
            String whereFiltroAnalitico = String.Empty;
            // Passed by ref to DB.SQLExec at the end. It is returned as the result, so it holds
            // whatever columns the query yields.
            DataTable loResultado = new DataTable();
            where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "OTRASIEN", "CODCUEN", _Operador_Condicional.And);
            where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel1, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", numDigitosNivel1), _Operador_Condicional.And);
            where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel2, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", numDigitosNivel2), _Operador_Condicional.And);
            where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel3, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", numDigitosNivel3), _Operador_Condicional.And);
            where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel4, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", numDigitosNivel4), _Operador_Condicional.And);
            where += _Filtro_String(_Filtros, _Tipo_Filtro_String.NivelVariable, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", numDigitosNivelVariable), _Operador_Condicional.And);

            // The plan and section conditions go into their own string, not straight into where.
            // They are used twice: in the main WHERE and again inside the join that limits the
            // ASIENTOS balance subquery.
            whereFiltroAnalitico += _Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "OTRASIEN", "PLANCONT", _Operador_Condicional.And);
            whereFiltroAnalitico += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "OTRASIEN", "SECUNDAR", _Operador_Condicional.And);
            whereFiltroAnalitico += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "OTRASIEN", "SECNIVEL2", _Operador_Condicional.And);

            where += whereFiltroAnalitico;

            // filtroFecha holds the date condition for OTRASIEN only. The ASIENTOS balance
            // subquery below gets no date condition.
            String filtroFecha = string.Empty;
            String filtroCuentas;
            String filtroCuentasAsientos;
            String outerJoin;
            String tablaTrabajo;
            String joinFiltrosAnaliticos;

            // With incluirAcumulado, the query takes every movement up to the latest date in the
            // filters, not the filtered date range. This gives a running total up to that date.
            if (incluirAcumulado)
            {
                string filtroFech = "";
                // RecuperarFiltroFechaMaxima appends its condition with operator None, so the text
                // it returns has no leading connector.
                RecuperarFiltroFechaMaxima(ref filtroFech, "OTRASIEN", "fecha");

                // The " AND " is added here because the text from RecuperarFiltroFechaMaxima has
                // no connector and is placed after other conditions.
                filtroFecha = " AND " + filtroFech;
            }
            else
            {
                // Without the cumulative option, the normal date filter from _Filtros is applied
                // to OTRASIEN.FECHA with the And operator.
                filtroFecha = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "OTRASIEN", "FECHA", _Operador_Condicional.And);
            }
            where += filtroFecha;

            // Both account strings start empty, so with an empty listaCuentas neither query gets
            // an IN clause and every account allowed by the other filters is returned. A null
            // listaCuentas would throw at the Any() call.
            filtroCuentas = string.Empty;
            filtroCuentasAsientos = string.Empty;

            if (listaCuentas.Any())
            {
                // Only codes whose length equals the working digit count are kept, so each call
                // filters on one level. For example, with digitosTrabajo 3, "430" stays and "43"
                // or "4300001" are dropped. If none match, the IN list below holds only NULL.
                listaCuentas = listaCuentas.Where(c => c.Length == digitosTrabajo).ToList(); // Cuentas del nivel que tractemos en concreto
                // Each code goes through DB.SQLString and the results are joined with commas. For
                // example, "430" and "431" become the two quoted values inside one IN list. When
                // none are left, the literal NULL keeps the IN clause valid SQL while matching no
                // code.
                String inCuentas = listaCuentas.Any() ? string.Join(", ", listaCuentas.Select(loEle => DB.SQLString(loEle))) : "NULL";

                // The IN condition compares the first digitosTrabajo characters of the entry
                // account, so a detailed account such as "4300001" counts under "430" when working
                // at three digits.
                filtroCuentas = string.Format(" AND LEFT(OTRASIEN.CODCUEN, {0}) IN (", digitosTrabajo) + inCuentas + ") ";

                where += filtroCuentas;

                // The same IN list is applied to ASIENTOS.CUENTA for the balance subquery. This
                // keeps the ASIENTOSACTUAL figures to the same accounts as the main rows.
                filtroCuentasAsientos = string.Format(" AND LEFT(ASIENTOS.CUENTA, {0}) IN (", digitosTrabajo) + inCuentas + ") ";
            }

            // In Nivel_2 grouping, lines with an empty plan or an empty second-level section are
            // excluded, so every output row has both codes set.
            if (_tipoAgrupacion == TipoAgrupacion.Nivel_2)
            {
                // Si tenemos redefinido por niveles no sacamos los que no corresponden
                where += " AND OTRASIEN.PLANCONT != '' AND OTRASIEN.SECNIVEL2 != '' ";
            }

            // tablaTrabajo names the table whose NOMBRE gives the description: CUENTAS at full
            // account length, otherwise the level table for the working digits.
            tablaTrabajo = "";
            // Full-length accounts are checked first. For example, with numDigitosCuenta 8 and
            // digitosTrabajo 8, CUENTAS is used even though 8 would otherwise fall to the default
            // branch.
            if (numDigitosCuenta == digitosTrabajo)
            {
                tablaTrabajo = "CUENTAS";
            }
            else
            {
                // The digit count picks the level table: 1, 2 and 3 map to NIVEL1, NIVEL2 and
                // NIVEL3. Any other value, such as 4 or 6 with 8-digit accounts, maps to NIVEL4.
                switch (digitosTrabajo)
                {
                    case 1:
                        {
                            tablaTrabajo = "NIVEL1";
                            break;
                        }
                    case 2:
                        {
                            tablaTrabajo = "NIVEL2";
                            break;
                        }
                    case 3:
                        {
                            tablaTrabajo = "NIVEL3";
                            break;
                        }
                    // Counts above 4 but below the full account length also land here. Their
                    // description is then taken from the separate NIVEL join added after the query
                    // text.
                    default:
                        {
                            tablaTrabajo = "NIVEL4";
                            break;
                        }
                }
            }

            // Stays empty when no analytic filter is set, so placeholder {12} in the subquery adds
            // nothing and ASIENTOSACTUAL covers every entry of the account.
            joinFiltrosAnaliticos = string.Empty;
            if (!String.IsNullOrWhiteSpace(whereFiltroAnalitico))
            {
                // When a cost-centre filter is active, ASIENTOS is joined inside the
                // SALDOASIENTOS subquery to the distinct entries of OTRASIEN that meet the same
                // analytic conditions. That way ASIENTOSACTUAL only counts entries that carry the
                // filtered plan or sections, each entry line once however many analytic lines
                // match. The analytic string starts with " AND", so it follows "WHERE 1=1".
                joinFiltrosAnaliticos = " INNER JOIN (SELECT DISTINCT OTRASIEN.EMPRESA, OTRASIEN.ASI FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + " OTRASIEN WHERE 1=1 " + whereFiltroAnalitico + ") OTRASIEN ON ASIENTOS.EMPRESA = OTRASIEN.EMPRESA AND ASIENTOS.ASI = OTRASIEN.ASI ";
            }

            // The four query texts differ only in which analytic columns are returned and grouped.
            // Plan keeps only the plan. Nivel_1 adds the first-level section, Nivel_2 adds the
            // second-level section, and Sin_agrupar and Codigo_analitico keep both. Columns a mode
            // doesn't group on are returned as ''.
            switch (_tipoAgrupacion)
            {
                // Sin_agrupar and Codigo_analitico share one branch and produce the same SQL,
                // grouped by account prefix, plan and both section levels.
                case TipoAgrupacion.Sin_agrupar:
                case TipoAgrupacion.Codigo_analitico:
                    {
                        // Debe and haber are summed per group, and saldo is their difference. For
                        // example, debe 100 and haber 40 give saldo 60. codigoanalitico joins the
                        // first and second section codes with a dot, such as "A1" and "B2" into
                        // "A1.B2", or just "A1" when the second is ''. ASIENTOSACTUAL comes from
                        // the SALDOASIENTOS subquery, which sums ASIENTOS debit minus credit per
                        // account prefix for the consolidated companies. It is read through MAX
                        // because each group joins the same single value, and COALESCE turns a
                        // missing match into 0.
                        query = String.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,\r\n" +
                                              "                                         {1} as definicion,\r\n" +
                                              "                                         OTRASIEN.PLANCONT as codplan,\r\n" +
                                              "                                         MAX(PLANS.NOMBRE) as nomplan,\r\n" +
                                              "                                         OTRASIEN.SECUNDAR as codigona1,\r\n" +
                                              "                                         MAX(SECUNDAR1.NOMBRE) as nombrena1,\r\n" +
                                              "                                         OTRASIEN.SECNIVEL2 as codigona2,\r\n" +
                                              "                                         MAX(SECUNDAR2.NOMBRE) as nombrena2,\r\n" +
                                              "                                         RTRIM(MAX(OTRASIEN.secundar)) + (CASE WHEN MAX(OTRASIEN.secnivel2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.secnivel2)) as codigoanalitico,\r\n" +
                                              "                                         RTRIM(MAX(SECUNDAR1.nombre)) + (CASE WHEN MAX(SECUNDAR2.nombre) IS NULL THEN '' ELSE '.' END) + {2} as nombreanalitico,\r\n" +
                                              "                                         SUM(OTRASIEN.DEBE)  as debe,\r\n" +
                                              "                                         SUM(OTRASIEN.HABER) as haber,\r\n" +
                                              "                                         (SUM(OTRASIEN.DEBE)-SUM(OTRASIEN.HABER)) as saldo,\r\n" +
                                              "                                         MAX(COALESCE(SALDOASIENTOS.ASIENTOSACTUAL, CAST(0 AS DECIMAL))) as ASIENTOSACTUAL,\r\n" +
                                              "                                         '' as GroupSageReports,\r\n" +
                                              "                                         '' as codplannomplan,\r\n" +
                                              "                                         '' as codigona1nombrena1,\r\n" +
                                              "                                         '' as codigona2nombrena2,\r\n" +
                                              "                                         '' as codigona1nombrena1,\r\n" +
                                              "                                         '' as codigona2nombrena2\r\n" +
                                              "                                  FROM {3} OTRASIEN\r\n" +
                                              "                                  INNER JOIN {4} ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI\r\n" +
                                              "                                  LEFT JOIN {5} PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO\r\n" +
                                              "                                  LEFT JOIN {6} SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO\r\n" +
                                              "                                  LEFT JOIN {7} SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO\r\n" +
                                              "                                  LEFT JOIN {8} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {9})\r\n" +
                                              "                                  LEFT JOIN ( SELECT LEFT(ASIENTOS.CUENTA, {10}) AS CUENTA,\r\n" +
                                              "                                                     (SUM(ASIENTOS.DEBE)-SUM(ASIENTOS.HABER)) as ASIENTOSACTUAL\r\n" +
                                              "                                              FROM {11} ASIENTOS {12}\r\n" +
                                              "                                              WHERE {13} {14} \r\n" +
                                              "                                              GROUP BY LEFT(ASIENTOS.CUENTA, {15})\r\n" +
                                              "                                            ) SALDOASIENTOS ON LEFT(OTRASIEN.CODCUEN, {16}) = LEFT(SALDOASIENTOS.CUENTA, {17})",
                                                                       digitosTrabajo,
                                                                       digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta ? "MAX(NIVEL.NOMBRE)" : "MAX(CUENTAS.NOMBRE)",
                                                                       DB.SQLNvl("MAX(SECUNDAR2.nombre)", "''"),
                                                                       DB.SQLDatabase("GESTION", "OTRASIEN"),
                                                                       DB.SQLDatabase("GESTION", "ASIENTOS"),
                                                                       DB.SQLDatabase("GESTION", "PLANS"),
                                                                       DB.SQLDatabase("GESTION", "SECUNDAR"),
                                                                       DB.SQLDatabase("GESTION", "SECUNDAR"),
                                                                       DB.SQLDatabase("GESTION", tablaTrabajo),
                                                                       digitosTrabajo,
                                                                       digitosTrabajo,
                                                                       DB.SQLDatabase("GESTION", "ASIENTOS"),
                                                                       joinFiltrosAnaliticos,
                                                                       EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false),
                                                                       filtroCuentasAsientos,
                                                                       digitosTrabajo,
                                                                       digitosTrabajo,
                                                                       digitosTrabajo);

                        // For levels between 4 digits and the full account length, the description
                        // comes from the level-4 row matching the first four characters. For
                        // example, the 6-digit code "430000" is described by "4300". The join is
                        // appended here because the definicion expression refers to the NIVEL
                        // alias.
                        if (digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta)
                        {
                            query += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";
                        }

                        // The WHERE text is appended only after all joins, including the optional
                        // NIVEL join, because SQL requires the FROM clause to be complete first.
                        query += where;

                        // The GROUP BY keys match the non-aggregated columns of this SELECT:
                        // account prefix, plan and both section codes. The ORDER BY repeats them
                        // so rows come back sorted by account and then analytic code.
                        orderBy = String.Format("GROUP BY LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.SECNIVEL2\r\n" +
                                                "                                        ORDER BY LEFT(OTRASIEN.CODCUEN, {1}), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.SECNIVEL2",
                                                digitosTrabajo,
                                                digitosTrabajo);
                        break;
                    }

                // Plan grouping returns one row per account prefix and plan. The section code
                // columns are blank. codigoanalitico and nombreanalitico still come from MAX over
                // the group, so they show the highest section values found, not a list of them.
                case TipoAgrupacion.Plan:
                    {
                        query = String.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,\r\n" +
                                              "                                         {1} as definicion,\r\n" +
                                              "                                         OTRASIEN.PLANCONT as codplan,\r\n" +
                                              "                                         MAX(PLANS.NOMBRE) as nomplan,\r\n" +
                                              "                                         '' as codigona1,\r\n" +
                                              "                                         '' as nombrena1,\r\n" +
                                              "                                         '' as codigona2,\r\n" +
                                              "                                         '' as nombrena2,\r\n" +
                                              "                                         RTRIM(MAX(OTRASIEN.secundar)) + (CASE WHEN MAX(OTRASIEN.secnivel2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.secnivel2)) as codigoanalitico,\r\n" +
                                              "                                         RTRIM(MAX(SECUNDAR1.nombre)) + (CASE WHEN MAX(SECUNDAR2.nombre) IS NULL THEN '' ELSE '.' END) + {2} as nombreanalitico,\r\n" +
                                              "                                         SUM(OTRASIEN.DEBE) as debe,\r\n" +
                                              "                                         SUM(OTRASIEN.HABER) as haber,\r\n" +
                                              "                                         (SUM(OTRASIEN.DEBE)-SUM(OTRASIEN.HABER)) as saldo,\r\n" +
                                              "                                         MAX(COALESCE(SALDOASIENTOS.ASIENTOSACTUAL, CAST(0 AS DECIMAL))) as ASIENTOSACTUAL,\r\n" +
                                              "                                         '' as GroupSageReports,\r\n" +
                                              "                                         '' as codplannomplan,\r\n" +
                                              "                                         '' as codigona1nombrena1,\r\n" +
                                              "                                         '' as codigona2nombrena2,\r\n" +
                                              "                                         '' as codigona1nombrena1,\r\n" +
                                              "                                         '' as codigona2nombrena2\r\n" +
                                              "                                  FROM {3} OTRASIEN\r\n" +
                                              "                                  INNER JOIN {4} ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI\r\n" +
                                              "                                  LEFT JOIN {5} PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO\r\n" +
                                              "                                  LEFT JOIN {6} SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO\r\n" +
                                              "                                  LEFT JOIN {7} SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO\r\n" +
                                              "                                  LEFT JOIN {8} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {9})\r\n" +
                                              "                                  LEFT JOIN ( SELECT LEFT(ASIENTOS.CUENTA, {10}) AS CUENTA,\r\n" +
                                              "                                                     (SUM(ASIENTOS.DEBE)-SUM(ASIENTOS.HABER)) as ASIENTOSACTUAL\r\n" +
                                              "                                              FROM {11} ASIENTOS {12}\r\n" +
                                              "                                              WHERE {13} {14} \r\n" +
                                              "                                              GROUP BY LEFT(ASIENTOS.CUENTA, {15})\r\n" +
                                              "                                            ) SALDOASIENTOS ON LEFT(OTRASIEN.CODCUEN, {16}) = LEFT(SALDOASIENTOS.CUENTA, {17})",
                                                                       digitosTrabajo,
                                                                       digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta ? "MAX(NIVEL.NOMBRE)" : "MAX(CUENTAS.NOMBRE)",
                                                                       DB.SQLNvl("MAX(SECUNDAR2.nombre)", "''"),
                                                                       DB.SQLDatabase("GESTION", "OTRASIEN"),
                                                                       DB.SQLDatabase("GESTION", "ASIENTOS"),
                                                                       DB.SQLDatabase("GESTION", "PLANS"),
                                                                       DB.SQLDatabase("GESTION", "SECUNDAR"),
                                                                       DB.SQLDatabase("GESTION", "SECUNDAR"),
                                                                       DB.SQLDatabase("GESTION", tablaTrabajo),
                                                                       digitosTrabajo,
                                                                       digitosTrabajo,
                                                                       DB.SQLDatabase("GESTION", "ASIENTOS"),
                                                                       joinFiltrosAnaliticos,
                                                                       EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false),
                                                                       filtroCuentasAsientos,
                                                                       digitosTrabajo,
                                                                       digitosTrabajo,
                                                                       digitosTrabajo);

                        if (digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta)
                        {
                            query += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";
                        }

                        // As in the other branches, the WHERE goes after the FROM and joins, and
                        // the GROUP BY from orderBy goes after the WHERE.
                        query += where;

                        // Only the account prefix and plan are grouped, which matches the two
                        // non-aggregated analytic columns of this SELECT.
                        orderBy = String.Format("GROUP BY LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT\r\n" +
                                                "                                          ORDER BY LEFT(OTRASIEN.CODCUEN, {1}), OTRASIEN.PLANCONT",
                                                digitosTrabajo,
                                                digitosTrabajo);
                        break;
                    }
                // Nivel_1 grouping adds the first-level section code and name to each account and
                // plan row. The second-level columns are returned as ''.
                case TipoAgrupacion.Nivel_1:
                    {
                        query = String.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,\r\n" +
                                              "                                         {1} as definicion,\r\n" +
                                              "                                         OTRASIEN.PLANCONT as codplan,\r\n" +
                                              "                                         MAX(PLANS.NOMBRE) as nomplan,\r\n" +
                                              "                                         OTRASIEN.SECUNDAR as codigona1,\r\n" +
                                              "                                         MAX(SECUNDAR1.NOMBRE) as nombrena1,\r\n" +
                                              "                                         '' as codigona2,\r\n" +
                                              "                                         '' as nombrena2,\r\n" +
                                              "                                         RTRIM(MAX(OTRASIEN.secundar)) + (CASE WHEN MAX(OTRASIEN.secnivel2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.secnivel2)) as codigoanalitico,\r\n" +
                                              "                                         RTRIM(MAX(SECUNDAR1.nombre)) + (CASE WHEN MAX(SECUNDAR2.nombre) IS NULL THEN '' ELSE '.' END) + {2} as nombreanalitico,\r\n" +
                                              "                                         SUM(OTRASIEN.DEBE)  as debe,\r\n" +
                                              "                                         SUM(OTRASIEN.HABER) as haber,\r\n" +
                                              "                                         (SUM(OTRASIEN.DEBE)-SUM(OTRASIEN.HABER)) as saldo,\r\n" +
                                              "                                         MAX(COALESCE(SALDOASIENTOS.ASIENTOSACTUAL, CAST(0 AS DECIMAL))) as ASIENTOSACTUAL,\r\n" +
                                              "                                         '' as GroupSageReports,\r\n" +
                                              "                                         '' as codplannomplan,\r\n" +
                                              "                                         '' as codigona1nombrena1,\r\n" +
                                              "                                         '' as codigona2nombrena2,\r\n" +
                                              "                                         '' as codigona1nombrena1,\r\n" +
                                              "                                         '' as codigona2nombrena2\r\n" +
                                              "                                  FROM {3} OTRASIEN\r\n" +
                                              "                                  INNER JOIN {4} ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI\r\n" +
                                              "                                  LEFT JOIN {5} PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO\r\n" +
                                              "                                  LEFT JOIN {6} SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO\r\n" +
                                              "                                  LEFT JOIN {7} SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO\r\n" +
                                              "                                  LEFT JOIN {8} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {9})\r\n" +
                                              "                                  LEFT JOIN ( SELECT LEFT(ASIENTOS.CUENTA, {10}) AS CUENTA,\r\n" +
                                              "                                                     (SUM(ASIENTOS.DEBE)-SUM(ASIENTOS.HABER)) as ASIENTOSACTUAL\r\n" +
                                              "                                              FROM {11} ASIENTOS {12}\r\n" +
                                              "                                              WHERE {13} {14} \r\n" +
                                              "                                              GROUP BY LEFT(ASIENTOS.CUENTA, {15})\r\n" +
                                              "                                            ) SALDOASIENTOS ON LEFT(OTRASIEN.CODCUEN, {16}) = LEFT(SALDOASIENTOS.CUENTA, {17})",
                                                                       digitosTrabajo,
                                                                       digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta ? "MAX(NIVEL.NOMBRE)" : "MAX(CUENTAS.NOMBRE)",
                                                                       DB.SQLNvl("MAX(SECUNDAR2.nombre)", "''"),
                                                                       DB.SQLDatabase("GESTION", "OTRASIEN"),
                                                                       DB.SQLDatabase("GESTION", "ASIENTOS"),
                                                                       DB.SQLDatabase("GESTION", "PLANS"),
                                                                       DB.SQLDatabase("GESTION", "SECUNDAR"),
                                                                       DB.SQLDatabase("GESTION", "SECUNDAR"),
                                                                       DB.SQLDatabase("GESTION", tablaTrabajo),
                                                                       digitosTrabajo,
                                                                       digitosTrabajo,
                                                                       DB.SQLDatabase("GESTION", "ASIENTOS"),
                                                                       joinFiltrosAnaliticos,
                                                                       EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false),
                                                                       filtroCuentasAsientos,
                                                                       digitosTrabajo,
                                                                       digitosTrabajo,
                                                                       digitosTrabajo);

                        if (digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta)
                        {
                            query += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";
                        }

                        query += where;

                        // The group keys are account prefix, plan and first-level section. Every
                        // second-level section under them is added into one row.
                        orderBy = String.Format("GROUP BY LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR\r\n" +
                                                "                                          ORDER BY LEFT(OTRASIEN.CODCUEN, {1}), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR",
                                                digitosTrabajo,
                                                digitosTrabajo);
                        break;
                    }
                // Nivel_2 grouping returns the second-level section in place of the first.
                // Together with the non-empty condition added earlier, every row has both a plan
                // and a second-level code.
                case TipoAgrupacion.Nivel_2:
                    {
                        query = String.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,\r\n" +
                                              "                                         {1} as definicion,\r\n" +
                                              "                                         OTRASIEN.PLANCONT as codplan,\r\n" +
                                              "                                         MAX(PLANS.NOMBRE) as nomplan,\r\n" +
                                              "                                         '' as codigona1,\r\n" +
                                              "                                         '' as nombrena1,\r\n" +
                                              "                                         OTRASIEN.SECNIVEL2 as codigona2,\r\n" +
                                              "                                         MAX(SECUNDAR2.NOMBRE) as nombrena2,\r\n" +
                                              "                                         RTRIM(MAX(OTRASIEN.secundar)) + (CASE WHEN MAX(OTRASIEN.secnivel2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.secnivel2)) as codigoanalitico,\r\n" +
                                              "                                         RTRIM(MAX(SECUNDAR1.nombre)) + (CASE WHEN MAX(SECUNDAR2.nombre) IS NULL THEN '' ELSE '.' END) + {2} as nombreanalitico,\r\n" +
                                              "                                         SUM(OTRASIEN.DEBE)  as debe,\r\n" +
                                              "                                         SUM(OTRASIEN.HABER) as haber,\r\n" +
                                              "                                         (SUM(OTRASIEN.DEBE)-SUM(OTRASIEN.HABER)) as saldo,\r\n" +
                                              "                                         MAX(COALESCE(SALDOASIENTOS.ASIENTOSACTUAL, CAST(0 AS DECIMAL))) as ASIENTOSACTUAL,\r\n" +
                                              "                                         '' as GroupSageReports,\r\n" +
                                              "                                         '' as codplannomplan,\r\n" +
                                              "                                         '' as codigona1nombrena1,\r\n" +
                                              "                                         '' as codigona2nombrena2,\r\n" +
                                              "                                         '' as codigona1nombrena1,\r\n" +
                                              "                                         '' as codigona2nombrena2\r\n" +
                                              "                                  FROM {3} OTRASIEN\r\n" +
                                              "                                  INNER JOIN {4} ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI\r\n" +
                                              "                                  LEFT JOIN {5} PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO\r\n" +
                                              "                                  LEFT JOIN {6} SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO\r\n" +
                                              "                                  LEFT JOIN {7} SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO\r\n" +
                                              "                                  LEFT JOIN {8} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {9})\r\n" +
                                              "                                  LEFT JOIN ( SELECT LEFT(ASIENTOS.CUENTA, {10}) AS CUENTA,\r\n" +
                                              "                                                     (SUM(ASIENTOS.DEBE)-SUM(ASIENTOS.HABER)) as ASIENTOSACTUAL\r\n" +
                                              "                                              FROM {11} ASIENTOS {12}\r\n" +
                                              "                                              WHERE {13} {14} \r\n" +
                                              "                                              GROUP BY LEFT(ASIENTOS.CUENTA, {15})\r\n" +
                                              "                                            ) SALDOASIENTOS ON LEFT(OTRASIEN.CODCUEN, {16}) = LEFT(SALDOASIENTOS.CUENTA, {17}) ",
                                                                       digitosTrabajo,
                                                                       digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta ? "MAX(NIVEL.NOMBRE)" : "MAX(CUENTAS.NOMBRE)",
                                                                       DB.SQLNvl("MAX(SECUNDAR2.nombre)", "''"),
                                                                       DB.SQLDatabase("GESTION", "OTRASIEN"),
                                                                       DB.SQLDatabase("GESTION", "ASIENTOS"),
                                                                       DB.SQLDatabase("GESTION", "PLANS"),
                                                                       DB.SQLDatabase("GESTION", "SECUNDAR"),
                                                                       DB.SQLDatabase("GESTION", "SECUNDAR"),
                                                                       DB.SQLDatabase("GESTION", tablaTrabajo),
                                                                       digitosTrabajo,
                                                                       digitosTrabajo,
                                                                       DB.SQLDatabase("GESTION", "ASIENTOS"),
                                                                       joinFiltrosAnaliticos,
                                                                       EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false),
                                                                       filtroCuentasAsientos,
                                                                       digitosTrabajo,
                                                                       digitosTrabajo,
                                                                       digitosTrabajo);

                        if (digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta)
                        {
                            query += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";
                        }

                        query += where;

                        // The group keys are account prefix, plan and second-level section, so
                        // amounts for different first-level sections that share a second-level
                        // code are added together.
                        orderBy = String.Format("GROUP BY LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT, OTRASIEN.SECNIVEL2\r\n" +
                                                "                                          ORDER BY LEFT(OTRASIEN.CODCUEN, {1}), OTRASIEN.PLANCONT, OTRASIEN.SECNIVEL2",
                                                digitosTrabajo,
                                                digitosTrabajo);
                        break;
                    }
            }

            // orderBy holds both the GROUP BY and the ORDER BY, so it must come after the WHERE
            // text already appended inside the branch.
            query += orderBy;

            // DB.SQLExec runs the finished statement and fills loResultado by ref. The table is
            // returned as the query left it, with no further processing here.
            DB.SQLExec(query, ref loResultado);

            return loResultado;
        }

        /// <summary>
        /// Construye la expresión para el bloque Sql de asientos "Where"
        /// </summary>
        private void BuildFilterExpression(Boolean bIncluirSecundarias = false)
        {
            // Builds the account and level conditions for the ASIENTOS alias A and column cuenta,
            // following the OTRASIEN conditions in _ConstruirQuerySecun. The result is kept in
            // _cWhere for other query code.
            String filtro = string.Empty;

            // The text starts with WHERE and the company condition, so each later condition can be
            // added with the And operator.
            filtro += " WHERE " + EW_GLOBAL._Consolida("A.Empresa", false, false);
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "A", "cuenta", _Operador_Condicional.And);
            // Each configured level filter compares the first numDigitosNivel characters of the
            // account. For example, with numDigitosNivel1 1, account "4300001" is compared as "4".
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel1, "", string.Format("LEFT(A.CUENTA, {0})", numDigitosNivel1), _Operador_Condicional.And);
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel2, "", string.Format("LEFT(A.CUENTA, {0})", numDigitosNivel2), _Operador_Condicional.And);
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel3, "", string.Format("LEFT(A.CUENTA, {0})", numDigitosNivel3), _Operador_Condicional.And);
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel4, "", string.Format("LEFT(A.CUENTA, {0})", numDigitosNivel4), _Operador_Condicional.And);
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.NivelVariable, "", string.Format("LEFT(A.CUENTA, {0})", numDigitosNivelVariable), _Operador_Condicional.And);

            // Only account and level conditions are stored. Dates and analytic sections are not
            // part of _cWhere.
            _cWhere = filtro;
        }

        /// <summary>
        /// Recupera la última fecha introducida en los filtros
        /// </summary>
        /// <param name="tcFiltroFechaMaxima">Filtro resultante con fecha maxima</param>
        /// <param name="tcAliasTabla">Alias de la tabla donde está el campo fecha</param>
        /// <param name="tcNombreCampo">Nombre del campo fecha</param>
        private void RecuperarFiltroFechaMaxima(ref string tcFiltroFechaMaxima, string tcAliasTabla = "", string tcNombreCampo = "fecha")
        {
            // A separate dictionary holds only a FechaHasta entry, so _Filtro_Fecha produces a
            // single upper-bound condition no matter which date filters the user set.
            Dictionary<string, object> TempoFiltros;

            TempoFiltros = new Dictionary<string, object>();

            // Date sources are checked in this order: a to date, a single date, a list of dates,
            // and last the period end from the global variables. Only the first one present is used.
            if (_Filtros.ContainsKey("FechaHasta"))
            {
                // FechaHasta is parsed with DateTime.Parse in the current culture and stored as a
                // DateTime. The list and period branches below store formatted strings.
                TempoFiltros.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaHasta"])));
            }
            else
            {
                if (_Filtros.ContainsKey("FechaUnico"))
                {
                    // A single date is treated as the upper bound, so cumulative figures reach up
                    // to and including that day.
                    TempoFiltros.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaUnico"])));
                }
                else
                {
                    // With a list of dates, the latest one is used as the upper bound.
                    if (_Filtros.ContainsKey("FechaLista"))
                    {
                        DateTime FechaMax;

                        // The search starts from DateTime.MinValue, so an empty list keeps
                        // MinValue, and that value is formatted and used as the bound.
                        FechaMax = DateTime.MinValue;
                        // The FechaLista value is cast to List<string>, and each item is parsed in
                        // the current culture.
                        foreach (string Fecha in ((List<string>)_Filtros["FechaLista"]))
                        {
                            DateTime FechaTemp = DateTime.Parse(Fecha);

                            if (FechaTemp > FechaMax)
                            {
                                FechaMax = FechaTemp;
                            }
                        }

                        // The latest date is written with EW_GLOBAL._CustomFormatDate, the format
                        // used for the other string values passed to _Filtro_Fecha.
                        TempoFiltros.Add("FechaHasta", FechaMax.ToString(EW_GLOBAL._CustomFormatDate));
                    }
                    else // Como último recurso
                    {
                        // With no date filter at all, the bound falls back to the period end held
                        // in the global variable wd_periodofin.
                        DateTime FechaMax = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

                        // When exactly one fiscal year is selected, the period end's day and month
                        // are kept and its year is replaced by that year. For example, day 30,
                        // month 6 and year "2022" become "30/6/2022". With more than one year, the
                        // period end is used unchanged.
                        if (_Filtros.ContainsKey("EjercicioLista"))
                        {
                            if (((List<string>)_Filtros["EjercicioLista"]).Count() == 1)
                            {
                                List<string> LstAux = (List<string>)_Filtros["EjercicioLista"];
                                string StrDateAux = FechaMax.Day.ToString() + "/" + FechaMax.Month.ToString() + "/" + LstAux[0];

                                try
                                {
                                    // ParseExact with "d/M/yyyy" and the invariant culture reads
                                    // the text built above no matter what the current culture is.
                                    FechaMax = DateTime.ParseExact(StrDateAux, "d/M/yyyy", CultureInfo.InvariantCulture);
                                }
                                catch (System.FormatException)
                                {
                                    // A day that doesn't exist in the chosen year, such as day 29
                                    // of month 2 in a non-leap year, or a year string that isn't a
                                    // valid year, leaves DateTime.MinValue as the bound.
                                    FechaMax = DateTime.MinValue;
                                }
                            }
                        }

                        TempoFiltros.Add("FechaHasta", FechaMax.ToString(EW_GLOBAL._CustomFormatDate));
                    }
                }
            }

            // The condition is appended to what the caller passed in. With operator None it has no
            // leading connector, so the caller must add one, as _ConstruirQuerySecun does with "
            // AND ".
            tcFiltroFechaMaxima += _Filtro_Fecha(TempoFiltros, _Tipo_Filtro_Fecha.Fecha, tcAliasTabla, tcNombreCampo, _Operador_Condicional.None);
        }

        /// <summary>
        /// Copies the report options into fields before any query is built. _tipoAgrupacion and
        /// _incluirSecundarias set here decide which grouping branch _ConstruirQuerySecun takes and
        /// whether analytic detail is requested.
        /// </summary>
        private void OpcionesListado()
        {
            bExistencias = _Opcion_Logico("lExistencias", false);
            bIncluirasientodeap = _Opcion_Logico("lIncluirasientodeap", false);
            bIncluirasientodeci = _Opcion_Logico("lIncluirasientodeci", false);
            bAlbaranescompraspe = _Opcion_Logico("lAlbaranescompraspe", false);
            bAlbaranesventaspen = _Opcion_Logico("lAlbaranesventaspen", false);
            // The flag named bAjusteprovisionalg reads the option lCierreprovisionalg. The option
            // and field names differ, so a search by one name won't find the other.
            bAjusteprovisionalg = _Opcion_Logico("lCierreprovisionalg", false);
            _incluirSecundarias = _Opcion_Logico("lIncluirdetalleanal", false);
            imprimirVertical = _Opcion_Logico("lImprimirenvertical", false);

            // The grouping option is a string that must hold an integer. That integer is cast
            // directly to TipoAgrupacion, whose value selects the query branch and the GROUP BY
            // keys.
            _tipoAgrupacion = (TipoAgrupacion)Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", ""));
            // The integer option defaults to 0 and is cast to ActivoPasivo without a range check.
            activopasivo = (ActivoPasivo)_Opcion_Entero("nSoloActivoSoloPas", 0);
        }

        /// <summary>
        /// Las máscaras de los campos numéricos que no han de ser calculados.
        /// </summary>
        public override void _SetColumnMasks()
        {
            // No extra column masks are set here; the base class masks apply.
            base._SetColumnMasks();
        }
    }
}
