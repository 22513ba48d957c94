/*
 * Builds the SQL for an annual balance broken down by secondary (analytic) codes, and fills the
 * column values of formula or manual balance rows. ObtenerQueryDatosDeSecundarias builds an inner
 * select over OTRASIEN lines for the current year. When the previous year is shown and exists, it
 * adds a mirrored select joined by UNION ALL. It wraps both in an outer query whose grouping
 * follows agrupacionAnalitica. FechaEjercicioAnterior moves the date filters back by whole years,
 * and the two Ajustar methods rewrite the analytic-code filter for the level-1 or level-2 column.
 * tratamientoColumnas works on the row of _dtAnuales at _nIndice, and CalcularManualColumnas
 * writes VALORACT and VALORANT into _dtColumnas and records manual rows and columns in
 * _lstFilasManuales and _lstColsManuales.
 */
#region Using directives
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using brinoria.db;
    using brinoria.contabilidad.Clases;
    using brinoria.listados.Clases;
    using brinoria.ewbase;
    using brinoria.@global;
using System.Linq;
#endregion

namespace brinoria.contabilidad
{
    /// <summary>
    /// En este fichero se definen todas las clases base de la familia de listados agrupados por años
    /// </summary>
    
    public partial class BalanceBaseAnuales : Listados
    {
        #region Balance base con secundarias

        /// <summary>
        /// Returns one SQL statement as text. Account codes are cut to longTemp characters
        /// everywhere, so lines and subtotals meet at the same account prefix.
        /// </summary>
        private string ObtenerQueryDatosDeSecundarias(List<string> listaCuentas, List<string> listaNiveles)
        {
            string strSQl = string.Empty;
            string strAnal = string.Empty;
            string strUnion = string.Empty;

            // numDigitosCuenta is the cut length unless the selected accounts or levels set a
            // longer or shorter one.
            int longTemp = numDigitosCuenta;

            // When nCuentasNiveles is zero, the longest selected account decides. Otherwise the
            // longest selected level decides. Trailing spaces are trimmed first, so "4300001" and
            // "57   " give longTemp 7.
            if (nCuentasNiveles == 0)
            {
                if (listaCuentas.Any())
                {
                    // Si se seleccionó algún pbl_cta, tomamos como "Número de digitos" el bloque de cta de LONGITUD más grande; si no, el nCuen
                    longTemp = listaCuentas.Max(c => c.TrimEnd().Length);
                }
            }
            else
            {
                if (listaNiveles.Any())
                {
                    // Si se seleccionó algún pbl_cta, tomamos como "Número de digitos" el bloque de cta de LONGITUD más grande; si no, el nCuen
                    longTemp = listaNiveles.Max(c => c.TrimEnd().Length);
                }
            }

            string filtroCtasSecund = string.Empty;
            string filtroCtasAsientos = string.Empty;
            string filtroCtasSecundAnt = string.Empty;
            string filtroCtasAsientosAnt = string.Empty;

            // With no selected accounts all four filters stay empty and no account restriction is
            // added. The same quoted IN list is built once for each alias it is used with.
            if (listaCuentas.Any())
            {
                filtroCtasSecund = " AND OTRASIEN.CODCUEN IN (" + string.Join(", ", listaCuentas.Select(loEle => DB.SQLString(loEle))) + ") ";
                filtroCtasAsientos = " AND ASIENTOS.CUENTA IN (" + string.Join(", ", listaCuentas.Select(loEle => DB.SQLString(loEle))) + ") ";
                filtroCtasSecundAnt = " AND OTRASIENANT.CODCUEN IN (" + string.Join(", ", listaCuentas.Select(loEle => DB.SQLString(loEle))) + ") ";
                filtroCtasAsientosAnt = " AND ASIENTOS.CUENTA IN (" + string.Join(", ", listaCuentas.Select(loEle => DB.SQLString(loEle))) + ") ";
            }

            // The subtotal filter is always a parenthesised OR group. Normal entries must pass the
            // date filter. Opening and closing entries, when their flags are set, are OR-ed in
            // without that date term.
            filtroCtasAsientos += " AND ( ";
            filtroCtasAsientos += " ((" + brinoria.contabilidad.Clases.AsientoTipo.BalancesAnuales(true, false, false) + ") " + _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "asientos", "fecha", Listados._Operador_Condicional.And) + ") ";
            if (_Asientodeapertura) { filtroCtasAsientos += " OR " + brinoria.contabilidad.Clases.AsientoTipo.BalancesAnuales(false, true, false) ; }
            if (_Asientodecierre) { filtroCtasAsientos += " OR " + brinoria.contabilidad.Clases.AsientoTipo.BalancesAnuales(false, false, true); }
            filtroCtasAsientos += " ) ";

            string strInnerFiltroAsiento = string.Empty;

            // cfiltroSecundarias is pasted straight after the correlation on EMPRESA and ASI, so
            // it must carry its own leading connector. With it, the subtotal counts only entries
            // that have at least one matching OTRASIEN line.
            if (!string.IsNullOrWhiteSpace(cfiltroSecundarias))
            {
                strInnerFiltroAsiento = " AND EXISTS (SELECT 1 FROM " + DB.SQLDatabase("GESTION", "OTRASIEN")
                    + " OTRASIEN WHERE ASIENTOS.EMPRESA = OTRASIEN.EMPRESA AND ASIENTOS.ASI = OTRASIEN.ASI " + cfiltroSecundarias + ") ";
            }

            // Each OTRASIEN line gives ACTUAL = DEBE - HABER and ANTERIOR 0. The per-account
            // ASIENTOS subtotal is joined on the account prefix and repeats on every line of that
            // account. For example, with longTemp 4, CODCUEN "4300001" becomes cuenta "4300".
            // codigoanalitico is "N1.N2", or just "N1" when SECNIVEL2 is empty. ASIENTOSANTERIOR
            // is null when the previous year will be added, else 0.
            strAnal = "SELECT LEFT(OTRASIEN.CODCUEN, " + longTemp + ") as cuenta, OTRASIEN.PLANCONT as codplan, OTRASIEN.SECUNDAR as codigona1, OTRASIEN.SECNIVEL2 as codigona2, " +
                "RTRIM(OTRASIEN.SECUNDAR) + (CASE WHEN OTRASIEN.SECNIVEL2 = '' THEN '' ELSE '.' END) + RTRIM(OTRASIEN.SECNIVEL2) AS codigoanalitico, " +
                "RTRIM(SECUNDAR1.NOMBRE) + (CASE WHEN SECUNDAR2.NOMBRE IS NULL THEN '' ELSE '.' END) +" + brinoria.db.DB.SQLNvl("SECUNDAR2.NOMBRE", "''") + " AS nombreanalitico, " +
                "OTRASIEN.DEBE - OTRASIEN.HABER as ACTUAL, 0 as ANTERIOR, COALESCE(SALDOASIENTOS.ASIENTOSACTUAL, CAST(0 AS DECIMAL)) as ASIENTOSACTUAL, SALDOASIENTOS.ASIENTOSANTERIOR as ASIENTOSANTERIOR " +
                "FROM " + brinoria.db.DB.SQLDatabase("GESTION", "OTRASIEN") + " OTRASIEN  " +
                "INNER JOIN " + DB.SQLDatabase("GESTION", "ASIENTOS") + " ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI  " +
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO  " +
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO " +
                "LEFT JOIN ( " +
                "SELECT LEFT(ASIENTOS.CUENTA, " + longTemp + ") AS CUENTA, COALESCE(SUM(ASIENTOS.DEBE - ASIENTOS.HABER), CAST(0 AS DECIMAL)) as ASIENTOSACTUAL, " + (_MostrarEjercioAnterior && ExisteEjercicioAnterior() ? "null" : "CAST(0 AS DECIMAL)") + " as ASIENTOSANTERIOR " +
                "FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIENTOS") + " ASIENTOS " +
                "WHERE " + brinoria.@global.EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false, "") + " " + filtroCtasAsientos + " " + strInnerFiltroAsiento + " " +
                "GROUP BY LEFT(ASIENTOS.CUENTA, " + longTemp + ")" +
                ") SALDOASIENTOS ON LEFT(OTRASIEN.CODCUEN, " + longTemp + ") = LEFT(SALDOASIENTOS.CUENTA, " + longTemp + ") ";

            // WHERE clause for the current-year lines: the company consolidation clause, then each
            // user filter mapped to its OTRASIEN column.
            string strFiltro_ = " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "");
            strFiltro_ = strFiltro_ + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "OTRASIEN", "CODCUEN", Listados._Operador_Condicional.And, false);
            strFiltro_ = strFiltro_ + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.PlanAnalitico, "OTRASIEN", "PLANCONT", Listados._Operador_Condicional.And, false);
            strFiltro_ = strFiltro_ + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel1, "OTRASIEN", "SECUNDAR", Listados._Operador_Condicional.And, false);
            strFiltro_ = strFiltro_ + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel2, "OTRASIEN", "SECNIVEL2", Listados._Operador_Condicional.And, false);
            // The analytic-code filter is built twice. The copy against SECUNDAR keeps the level-1
            // part of the code, and the copy against SECNIVEL2 keeps the level-2 part, using the
            // rewriting in AjustarFiltroCodigoAnaliticoInicial.
            strFiltro_ = strFiltro_ + AjustarFiltroCodigoAnaliticoInicial(_Filtro_String(_Filtros, Listados._Tipo_Filtro_String.CodigoAnalitico, "OTRASIEN", "SECUNDAR", Listados._Operador_Condicional.And, false), true,"OTRASIEN");
            strFiltro_ = strFiltro_ + AjustarFiltroCodigoAnaliticoInicial(_Filtro_String(_Filtros, Listados._Tipo_Filtro_String.CodigoAnalitico, "OTRASIEN", "SECNIVEL2", Listados._Operador_Condicional.And, false),false, "OTRASIEN");
            strFiltro_ = strFiltro_ + _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "OTRASIEN", "FECHA", Listados._Operador_Condicional.And);

            strFiltro_ += filtroCtasSecund;

            // Grouping by level 2 drops lines without a level-2 code, so no group with an empty
            // code appears.
            if (agrupacionAnalitica == BalanceBaseAnuales.TipoAgrupacion.Nivel_2)
            {
                strFiltro_ += " AND OTRASIEN.SECNIVEL2 != '' ";
            }

            strAnal += strFiltro_;

            // This is the same condition that chose null over 0 for ASIENTOSANTERIOR above, so
            // both selects agree on which side carries the real subtotal.
            if (_MostrarEjercioAnterior && ExisteEjercicioAnterior())
            {
                // UNION ALL keeps rows that happen to be identical in both years. UNION would
                // merge them and lose one year's amount.
                strUnion = " UNION ALL ";

                // Same filter shape as the current year, but the date term for normal entries
                // comes from FechaEjercicioAnterior shifted back one year.
                filtroCtasAsientosAnt += " AND ( ";
                filtroCtasAsientosAnt += " ((" + brinoria.contabilidad.Clases.AsientoTipo.BalancesAnuales(true, false, false) + ") " + FechaEjercicioAnterior("asientos", "fecha", 1, Listados._Operador_Condicional.And) + ") ";
                if (_Asientodeapertura) { filtroCtasAsientosAnt += " OR " + brinoria.contabilidad.Clases.AsientoTipo.BalancesAnuales(false, true, false); }
                if (_Asientodecierre) { filtroCtasAsientosAnt += " OR " + brinoria.contabilidad.Clases.AsientoTipo.BalancesAnuales(false, false, true); }
                filtroCtasAsientosAnt += " ) ";

                string strInnerFiltroAsientoAnt = string.Empty;

                if (!string.IsNullOrWhiteSpace(cfiltroSecundarias))
                {
                    // The previous-year branch reads every table through the "GESTION-1" name
                    // given to DB.SQLDatabase, where the current year uses "GESTION".
                    strInnerFiltroAsientoAnt = " AND EXISTS (SELECT 1 FROM " + DB.SQLDatabase("GESTION-1", "OTRASIEN")
                        + " OTRASIEN WHERE ASIENTOS.EMPRESA = OTRASIEN.EMPRESA AND ASIENTOS.ASI = OTRASIEN.ASI " + cfiltroSecundarias + ") ";
                }

                // Mirror of the current select: ACTUAL is 0 and ANTERIOR carries the line amount.
                // ASIENTOSACTUAL comes out null from the subquery, so the outer MAX, which skips
                // nulls, takes the current value from the other branch. The same happens the other
                // way for ASIENTOSANTERIOR.
                strUnion += "SELECT LEFT(OTRASIENANT.CODCUEN, " + longTemp + ") as cuenta, OTRASIENANT.PLANCONT as codplan, OTRASIENANT.SECUNDAR as codigona1, OTRASIENANT.SECNIVEL2 as codigona2, " +
                    "RTRIM(OTRASIENANT.SECUNDAR) + (CASE WHEN OTRASIENANT.SECNIVEL2 = '' THEN '' ELSE '.' END) + RTRIM(OTRASIENANT.SECNIVEL2) AS codigoanalitico, " +
                    "RTRIM(SECUNDAR1.NOMBRE) + (CASE WHEN SECUNDAR2.NOMBRE IS NULL THEN '' ELSE '.' END) +" + brinoria.db.DB.SQLNvl("SECUNDAR2.NOMBRE", "''") + " AS nombreanalitico, " +
                    "0 as ACTUAL, OTRASIENANT.DEBE - OTRASIENANT.HABER as ANTERIOR, SALDOASIENTOS.ASIENTOSACTUAL as ASIENTOSACTUAL, COALESCE(SALDOASIENTOS.ASIENTOSANTERIOR, CAST(0 AS DECIMAL)) as ASIENTOSANTERIOR " +
                    "FROM " + brinoria.db.DB.SQLDatabase("GESTION-1", "OTRASIEN") + " OTRASIENANT  " +
                    "INNER JOIN " + DB.SQLDatabase("GESTION-1", "ASIENTOS") + " ASIENTOS ON OTRASIENANT.EMPRESA = ASIENTOS.EMPRESA AND OTRASIENANT.ASI = ASIENTOS.ASI  " +
                    "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION-1", "SECUNDAR") + " SECUNDAR1 ON OTRASIENANT.SECUNDAR  = SECUNDAR1.CODIGO  " +
                    "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION-1", "SECUNDAR") + " SECUNDAR2 ON OTRASIENANT.SECNIVEL2 = SECUNDAR2.CODIGO " +
                    "LEFT JOIN ( " +
                    "SELECT LEFT(ASIENTOS.CUENTA, " + longTemp + ") AS CUENTA, " +
                    "null as ASIENTOSACTUAL, COALESCE(SUM(ASIENTOS.DEBE - ASIENTOS.HABER), CAST(0 AS DECIMAL)) as ASIENTOSANTERIOR " +
                    "FROM " + DB.SQLDatabase("GESTION-1", "ASIENTOS") + " ASIENTOS " +
                    "WHERE " + brinoria.@global.EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false, "") + " " + filtroCtasAsientosAnt + " " + strInnerFiltroAsientoAnt + " " +
                    "GROUP BY LEFT(ASIENTOS.CUENTA, " + longTemp + ")" +
                    ") SALDOASIENTOS ON LEFT(OTRASIENANT.CODCUEN, " + longTemp + ") = LEFT(SALDOASIENTOS.CUENTA, " + longTemp + ") ";

                // The WHERE clause is rebuilt for the OTRASIENANT alias, with the date filter
                // shifted one year back.
                strFiltro_ = " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("OTRASIENANT.Empresa", false, false, "");
                strFiltro_ = strFiltro_ + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "OTRASIENANT", "CODCUEN", Listados._Operador_Condicional.And, false);
                strFiltro_ = strFiltro_ + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.PlanAnalitico, "OTRASIENANT", "PLANCONT", Listados._Operador_Condicional.And, false);
                strFiltro_ = strFiltro_ + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel1, "OTRASIENANT", "SECUNDAR", Listados._Operador_Condicional.And, false);
                strFiltro_ = strFiltro_ + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel2, "OTRASIENANT", "SECNIVEL2", Listados._Operador_Condicional.And, false);
                strFiltro_ = strFiltro_ + AjustarFiltroCodigoAnaliticoInicial(_Filtro_String(_Filtros, Listados._Tipo_Filtro_String.CodigoAnalitico, "OTRASIENANT", "SECUNDAR", Listados._Operador_Condicional.And, false),true, "OTRASIENANT");
                strFiltro_ = strFiltro_ + AjustarFiltroCodigoAnaliticoInicial(_Filtro_String(_Filtros, Listados._Tipo_Filtro_String.CodigoAnalitico, "OTRASIENANT", "SECNIVEL2", Listados._Operador_Condicional.And, false),false, "OTRASIENANT");
                strFiltro_ = strFiltro_ + FechaEjercicioAnterior("OTRASIENANT", "FECHA", 1, Listados._Operador_Condicional.And);

                strFiltro_ += filtroCtasSecundAnt;

                if (agrupacionAnalitica == BalanceBaseAnuales.TipoAgrupacion.Nivel_2)
                {
                    strFiltro_ += " AND OTRASIENANT.SECNIVEL2 != '' ";
                }

                strUnion += strFiltro_;
            }

            // The current select alone, or both selects joined, forms the DatosSecundarias derived
            // table.
            string strAnalAgrup = strAnal + strUnion;


            string strOrderBy = string.Empty;

            // The outer query aggregates the derived rows. It looks up plan and code names from
            // the "GESTION" tables for both years.
            strSQl = "SELECT DatosSecundarias.cuenta, DatosSecundarias.codplan as codplan, MAX(COALESCE(PLANS.NOMBRE,'')) as nomplan, " + Environment.NewLine;

            // Each mode fills the code columns it does not group by with '', so the result has the
            // same columns in every mode. GROUP BY and ORDER BY always use the same keys.
            switch (agrupacionAnalitica)
            {
                case BalanceBaseAnuales.TipoAgrupacion.Sin_agrupar:
                    // Sin_agrupar gives one row for each account, plan, level-1 code and level-2
                    // code.
                    strSQl += "DatosSecundarias.codigona1 as codigona1, MAX(COALESCE(SECUNDAR1.NOMBRE,'')) as nombrena1, DatosSecundarias.codigona2, " +
                                "MAX(COALESCE(SECUNDAR2.NOMBRE,'')) as nombrena2, '' as codigoanalitico, '' as nombreanalitico, ";
                    strOrderBy = "GROUP BY DatosSecundarias.cuenta, DatosSecundarias.codplan, DatosSecundarias.codigona1, DatosSecundarias.codigona2 " +
                        "ORDER BY DatosSecundarias.cuenta, DatosSecundarias.codplan, DatosSecundarias.codigona1, DatosSecundarias.codigona2 ";
                    break;
                case BalanceBaseAnuales.TipoAgrupacion.Plan:
                    // Plan mode keeps only account and plan, so every code and name column is ''.
                    strSQl += "'' as codigona1, '' as nombrena1, '' as codigona2, '' as nombrena2, '' as codigoanalitico, '' as nombreanalitico, ";
                    strOrderBy = "GROUP BY DatosSecundarias.cuenta, DatosSecundarias.codplan ORDER BY DatosSecundarias.cuenta, DatosSecundarias.codplan ";
                    break;
                case BalanceBaseAnuales.TipoAgrupacion.Nivel_1:
                    strSQl += "DatosSecundarias.codigona1 as codigona1, MAX(COALESCE(SECUNDAR1.NOMBRE,'')) as nombrena1, '' as codigona2, '' as nombrena2, '' as codigoanalitico, '' as nombreanalitico, ";
                    strOrderBy = "GROUP BY DatosSecundarias.cuenta, DatosSecundarias.codplan, DatosSecundarias.codigona1 " +
                        "ORDER BY DatosSecundarias.cuenta, DatosSecundarias.codplan, DatosSecundarias.codigona1 ";
                    break;
                case BalanceBaseAnuales.TipoAgrupacion.Nivel_2:
                    strSQl += "'' as codigona1, '' as nombrena1, DatosSecundarias.codigona2, MAX(COALESCE(SECUNDAR2.NOMBRE,'')) as nombrena2, '' as codigoanalitico, " +
                        "'' as nombreanalitico, ";
                    strOrderBy = "GROUP BY DatosSecundarias.cuenta, DatosSecundarias.codplan, DatosSecundarias.codigona2 " +
                        "ORDER BY DatosSecundarias.cuenta, DatosSecundarias.codplan, DatosSecundarias.codigona2 ";
                    break;
                // Grouping is on the combined "N1.N2" string. All rows of one code carry the same
                // name, so MAX just picks it.
                case BalanceBaseAnuales.TipoAgrupacion.Codigo_analitico:
                    strSQl += "'' as codigona1, '' as nombrena1, '' as codigona2, '' as nombrena2, DatosSecundarias.codigoanalitico, " +
                        "MAX(DatosSecundarias.nombreanalitico) as nombreanalitico, ";
                    strOrderBy = "GROUP BY DatosSecundarias.cuenta, DatosSecundarias.codplan, DatosSecundarias.codigoanalitico " +
                        "ORDER BY DatosSecundarias.cuenta, DatosSecundarias.codplan, DatosSecundarias.codigoanalitico ";
                    break;
            }



            strSQl += "COALESCE(SUM(DatosSecundarias.ACTUAL), CAST(0 AS DECIMAL)) as actual, " + Environment.NewLine +
                "COALESCE(SUM(DatosSecundarias.ANTERIOR), CAST(0 AS DECIMAL)) as anterior, " + Environment.NewLine +
                "COALESCE(MAX(DatosSecundarias.ASIENTOSACTUAL), CAST(0 AS DECIMAL)) as saldosactual, " + Environment.NewLine +
                "COALESCE(MAX(DatosSecundarias.ASIENTOSANTERIOR), CAST(0 AS DECIMAL)) as saldosanterior, " + Environment.NewLine +
                "cast(0 as bit) as bold " + Environment.NewLine +
                "FROM ( " + strAnalAgrup + ") DatosSecundarias " + Environment.NewLine;

            // The names are joined after the inner union, so code columns with '' find no match
            // and show '' through COALESCE.
            strSQl += "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "PLANS") + " PLANS ON DatosSecundarias.codplan = PLANS.CODIGO " + Environment.NewLine;

            strSQl += "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " SECUNDAR1 " +
                        "ON DatosSecundarias.codigona1 = SECUNDAR1.CODIGO " + Environment.NewLine;
            strSQl += "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " SECUNDAR2 " +
                        "ON DatosSecundarias.codigona2 = SECUNDAR2.CODIGO " + Environment.NewLine;

            // GROUP BY and ORDER BY go last, after all joins.
            strSQl += strOrderBy;

            return strSQl;
        }

        /// <summary>
        /// función para obtener el filtro de la fecha del ejercicio anterior
        /// </summary>
        /// <param name="tcAliasTabla">Es el nombre de la tabla para evitar ambigüedad</param>
        /// <param name="tcNombreCampo">Es el nombre del campo fecha, por defecto fecha</param>
        /// <param name="tnEjerciciosAnt">Numero de ejercicios anteriores del filtro</param>
        /// <param name="teOperador">Operador del filtro</param>
        protected virtual string FechaEjercicioAnterior(string tcAliasTabla = "", string tcNombreCampo = "fecha", int tnEjerciciosAnt = 1, Listados._Operador_Condicional teOperador = Listados._Operador_Condicional.And)
        {
            // Builds a new filter dictionary; _Filtros itself is not changed. Each date key that
            // is present is parsed from its text and moved back tnEjerciciosAnt years.
            Dictionary<string, object> dicFiltros = new Dictionary<string, object>();
            if (_Filtros.ContainsKey("FechaDesde"))
            {
                dicFiltros.Add("FechaDesde", DateTime.Parse(Convert.ToString(_Filtros["FechaDesde"])).AddYears(-tnEjerciciosAnt));
            }
            if (_Filtros.ContainsKey("FechaHasta"))
            {
                // Moving back a year can turn a period end of 28 February into a leap year.
                // Checking whether the next day is still February detects that, and the end moves
                // to the 29th so the whole month is covered. A 29 February end becomes the 28th in
                // a non-leap year and is left alone.
                DateTime ldFechaHastaAnterior = DateTime.Parse(Convert.ToString(_Filtros["FechaHasta"])).AddYears(-tnEjerciciosAnt);
                //resta en la fecha hasta, si la fecha es el 28 de febrero le sumamos 1 dia a la fecha hasta del ejercicio anterior
                if (ldFechaHastaAnterior.Month == 2 && ldFechaHastaAnterior.Day == 28)
                {
                    if (ldFechaHastaAnterior.AddDays(1).Month == 2)
                    {
                        ldFechaHastaAnterior = ldFechaHastaAnterior.AddDays(1);
                    }
                }
                dicFiltros.Add("FechaHasta", ldFechaHastaAnterior);

            }
            if (_Filtros.ContainsKey("FechaUnico"))
            {
                dicFiltros.Add("FechaUnico", DateTime.Parse(Convert.ToString(_Filtros["FechaUnico"])).AddYears(-tnEjerciciosAnt));
            }
            // FechaLista must hold a List<string>. Each shifted date is turned back into text with
            // Convert.ToString.
            if (_Filtros.ContainsKey("FechaLista"))
            {
                List<string> ldFechasAnt = new List<string>();
                List<string> ldFechasActuales = (List<string>)_Filtros["FechaLista"];
                foreach (string fechaActu in ldFechasActuales)
                {
                    ldFechasAnt.Add(Convert.ToString(DateTime.Parse(fechaActu).AddYears(-tnEjerciciosAnt)));
                }
                dicFiltros.Add("FechaLista", ldFechasAnt);
            }

            // When no date filter was given, the global period variables wd_periodoini and
            // wd_periodofin, moved back one year, are used instead.
            if (dicFiltros.Count == 0)
            {
                dicFiltros.Add("FechaDesde", Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).AddYears(-1));
                dicFiltros.Add("FechaHasta", Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).AddYears(-1));
            }
            // The condition is built by _Filtro_Fecha with the caller's alias, field and operator.
            return _Filtro_Fecha(dicFiltros, Listados._Tipo_Filtro_Fecha.Fecha, tcAliasTabla, tcNombreCampo, teOperador);
        }

        #endregion

        #region Funciones sobreescritas

        /// <summary>
        /// Nos permite establecer una lista de anchos fijos para las columnas
        /// </summary>
        /// <param name="tldTranslate">Lista de nombres, siendo "" el de todas</param>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // The widths built here are what reach the base method. When secondaries are not
            // included, an empty dictionary is passed. Most keys join a code column name and a
            // name column name.
            Dictionary<string, int> ldWidths = new Dictionary<string, int>();

            if (_IncluirSecundarias)
            {
                ldWidths.Add("codplannomplan", 250);
                ldWidths.Add("codigona1nombrena1", 250);
                ldWidths.Add("codigona2nombrena2", 250);
                ldWidths.Add("codigoanalitico", 100);
                ldWidths.Add("nombreanalitico", 400);
            }

            base._SetColumnWidth(ldWidths);

        }

        #endregion

        #region Funciones privadas

        /// <summary>
        /// Fjar filtro de código analítico si es incial
        /// </summary>
        /// <param name="filtroOriginal">Filtro</param>
        /// <param name="tomarNivel1">Si está a true, usamos el nivel a 1 para el filtro Desde y Hasta</param>
        /// <returns></returns>
        private string AjustarFiltroCodigoAnaliticoInicial(string filtroOriginal, bool tomarNivel1, string tcAlias)
        {
            String result = filtroOriginal;
            // Filter values are read under the enum name plus "Desde", "Hasta", "Unico" and
            // "Lista".
            string nombreFiltro = _Tipo_Filtro_String.CodigoAnalitico.ToString();
            bool existe = false;
            _Filtros.TryGetValue(nombreFiltro + "Desde", out var desde);
            _Filtros.TryGetValue(nombreFiltro + "Hasta", out var hasta);
            _Filtros.TryGetValue(nombreFiltro + "Unico", out var uni);
            _Filtros.TryGetValue(nombreFiltro + "Lista", out var list);
            // With no single value and no list, the code range is compared on the level-1 pass
            // against the full "N1.N2" text. The level-2 pass returns "", so the range is applied
            // once. If neither bound is given, the incoming filter is kept.
            if (uni == null && list == null)
            {

                if (tomarNivel1)
                {
                    if (desde != null)
                    {
                        string nivel = desde.ToString();
                        // Lower bound: full code >= the quoted value. existe records that it was
                        // set, so the upper bound is appended rather than replacing it. For
                        // example, "10" to "20.5" gives both comparisons joined by AND.
                        if (!string.IsNullOrWhiteSpace(nivel))
                        { result = $" AND COALESCE(COALESCE(RTRIM({tcAlias}.SECUNDAR), '') + case when(COALESCE(RTRIM({tcAlias}.SECNIVEL2), '') != '') then('.' + COALESCE(RTRIM({tcAlias}.SECNIVEL2), '')) else ('') end, '') >= {DB.SQLString(nivel)}"; existe = true; }
                    }

                    if (hasta != null)
                    {
                        string nivel = hasta.ToString();
                        if (!string.IsNullOrWhiteSpace(nivel))
                        { string aux = $" AND COALESCE(COALESCE(RTRIM({tcAlias}.SECUNDAR), '') + case when(COALESCE(RTRIM({tcAlias}.SECNIVEL2), '') != '') then('.' + COALESCE(RTRIM({tcAlias}.SECNIVEL2), '')) else ('') end, '') <= {DB.SQLString(nivel)}"; if (!existe) { result = aux; } else { result = result + aux; } }

                    }

                }
                else
                {
                    // The level-2 pass adds nothing in the range case.
                    result = "";
                }
            }
            else
            {

                // A single value or a list is rewritten term by term in
                // AjustarFiltroCodigoAnalitico.
                result = AjustarFiltroCodigoAnalitico(filtroOriginal, tomarNivel1);
            }
            return result;
        }

        /// <summary>
        /// Fjar filtro de código analítico
        /// </summary>
        /// <param name="filtroOriginal">Filtro</param>
        /// <param name="tomarNivel1">Si está a true, usamos el nivel a 1 para el filtro Desde y Hasta</param>
        /// <returns></returns>
        private string AjustarFiltroCodigoAnalitico(string filtroOriginal, bool tomarNivel1)
        {
            String result = filtroOriginal;

            string nombreFiltro = _Tipo_Filtro_String.CodigoAnalitico.ToString();

            // Each value is split at '.'. Level 1 keeps the part before the dot and level 2 the
            // part after; a value without a dot gives the whole value or "". For example, "A1.B2"
            // gives "A1" or "B2". The value's text in the filter is then replaced with that part.
            _Filtros.TryGetValue(nombreFiltro + "Desde", out var desde);
            if (desde != null)
            {
                string nivel;
                if (desde.ToString().Contains("."))
                {
                    nivel = tomarNivel1 ? desde.ToString().Split('.')[0] : desde.ToString().Split('.')[1];
                }
                else
                {
                    nivel = tomarNivel1 ? desde.ToString() : "";
                }
                // On the level-1 pass, or when the level-2 part exists, only the value is swapped.
                // Otherwise the filter is cut at the first "AND". The search is case-sensitive.
                if (!string.IsNullOrWhiteSpace(nivel) || tomarNivel1)
                {
                    result = result.Replace(desde.ToString(), nivel);
                }
                else
                {
                    result = result.Substring(0, result.IndexOf("AND"));
                }
            }

            _Filtros.TryGetValue(nombreFiltro + "Hasta", out var hasta);
            if (hasta != null)
            {
                string nivel;
                if (hasta.ToString().Contains("."))
                {
                    nivel = tomarNivel1 ? hasta.ToString().Split('.')[0] : hasta.ToString().Split('.')[1];
                }
                else
                {
                    nivel = tomarNivel1 ? hasta.ToString() : "";
                }
                if (!string.IsNullOrWhiteSpace(nivel) || tomarNivel1)
                {
                    result = result.Replace(hasta.ToString(), nivel);
                }
                else
                {
                    result = result.Substring(0, result.IndexOf("AND"));
                    // On the level-2 pass, the text after "And" is wrapped as "( comparison OR
                    // same column >= '' )". This depends on the exact casing of "And", "AND" and
                    // ">=" in the text _Filtro_String produces.
                    if (!tomarNivel1)
                    { result = result.Substring(result.IndexOf("And"), 3) + " ( " + result.Substring(result.IndexOf("And") + 3) + " OR " + result.Substring(result.IndexOf("And") + 3, result.IndexOf(">=") - result.IndexOf("And")) + " '' ) "; }
                }
            }

            // A single value is swapped in place. On the level-2 pass a value without a dot
            // becomes an empty comparison value.
            _Filtros.TryGetValue(nombreFiltro + "Unico", out var uni);
            if (uni != null)
            {
                string nivel;
                if (uni.ToString().Contains("."))
                {
                    nivel = tomarNivel1 ? uni.ToString().Split('.')[0] : uni.ToString().Split('.')[1];
                }
                else
                {
                    nivel = tomarNivel1 ? uni.ToString() : "";
                }

                result = result.Replace(uni.ToString(), nivel);
            }

            // Each list item is swapped for its part in turn. String.Replace changes every
            // occurrence of the item's text in the filter.
            _Filtros.TryGetValue(nombreFiltro + "Lista", out var list);
            if (list != null)
            {
                foreach (var item in list as IEnumerable<string>)
                {
                    string nivel;
                    if (item.Contains("."))
                    {
                        nivel = tomarNivel1 ? item.Split('.')[0] : item.Split('.')[1];
                    }
                    else
                    {
                        nivel = tomarNivel1 ? item : "";
                    }
                    result = result.Replace(item, nivel);
                }
            }
            return result;
        }

        /// <summary>
        /// Función para saber si hay datos para el ejercicio anterior
        /// </summary>
        /// <returns></returns>
        private bool ExisteEjercicioAnterior()
        {
            // The check is made for _ejercicioActual through the Periodos singleton. The query
            // builder calls it twice.
            return brinoria.ewbase.Periodos.Instancia.ExisteEjercicioAnteriorAl(_ejercicioActual);
        }

        /// <summary>
        /// Función llamada desde los clonadores descendientes, para el tratamiento de columnas
        /// si es formula, hace los calculos pertinentes y guarda el valor en la columna correspondiente del nuevo registro
        /// si es manual, obtiene el valor correspondiente y lo guarda en la columna del nuevo registro.
        /// </summary>
        /// <param name="newRow">fila recibida, la fila sin las agrupacion, que se va a guardar en la tabla de memoria</param>
        private void tratamientoColumnas(DataRow newRow)
        {
            // The row handled is always _dtAnuales.Rows[_nIndice], so the caller must set _nIndice
            // first. "C" rows pass DESCRIPCION as the formula text to the virtual hook. "M" rows
            // load the manual values.
            switch (_dtAnuales.Rows[_nIndice].Field<string>("FC"))
            {
                case "C":
                    //si es formula llamanos a la funcion CalcularFormulaColumnas, que cada subclase implementará
                    CalcularFormulaColumnas(_dtAnuales.Rows[_nIndice].Field<string>("DESCRIPCION"));
                    break;

                case "M":
                    CalcularManualColumnas(); // Calcular datos Manuales
                    break;
            }
            // Only formula or manual rows copy values. Each _dtColumnas row's VALORACT goes, in
            // row order, to COL1, COL2 and so on, so newRow needs one COL column for each column
            // row. A manual column makes CalcularManualColumnas run again with no index, which
            // refreshes every column.
            if (_dtAnuales.Rows[_nIndice].Field<string>("FC") == "C" || _dtAnuales.Rows[_nIndice].Field<string>("FC") == "M")
            {
                int index = 1;
                foreach (DataRow itemFilaColumna in _dtColumnas.Rows)
                {
                    if (Convert.ToString(itemFilaColumna["FC"]).Trim() == "M") { CalcularManualColumnas(); }

                    string strCol = "COL" + index.ToString();
                    newRow[strCol] = itemFilaColumna["VALORACT"]; //agregamos los valores a la tabla general agrupada.
                    index++;
                }
            }

            // In "L" mode, soloajuste is bit 8 of CONDICION. For example, CONDICION 12 gives 12 &
            // 8 = 8, so true; 5 gives false.
            if (_PbColumna == "L")
            {
                newRow["soloajuste"] = (_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 8) != 0;
            }
        }

        /// <summary>
        /// Does nothing in this class. tratamientoColumnas copies VALORACT from _dtColumnas after
        /// this call, so an override must leave its results there for them to reach newRow.
        /// </summary>
        protected virtual void CalcularFormulaColumnas(string tcFormula)
        {
        }

		/// <summary>
		/// tnCol 999 means all columns from the first. Any other value checks only that column,
		/// because the loop stops after its first pass.
		/// </summary>
		protected void CalcularManualColumnas(int tnCol = 999 ) // Esta función calcula los datos manuales de las columnas
		{
			int index = 0;	// Índice para el bucle For Next
			bool llEsIndividual = false;

			// obtener el fichero de Control que estamos tratando.
			DataTable datControl = new DataTable();
			// The control record is looked up by TIPO _Pb and CODIGO cFiltroBalance. If none is
			// found, no column value changes.
			DB.SQLExec("SELECT NOMBRE, CODIGO, TIPO FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ECPN") + " WHERE TIPO = " + DB.SQLString(_Pb) + " AND CODIGO = " + DB.SQLString(cFiltroBalance), ref datControl, 0, false);
			if (datControl != null && datControl.Rows.Count > 0)
			{
                string cControl = Convert.ToString(datControl.Rows[0]["CODIGO"]);   // nombre de Fichero de Control que estamos tratando.
				string cFila    = Convert.ToString(_dtAnuales.Rows[_nIndice]["CLAU"]).Trim();	// Clave de la fila. Concepto de línea.
                string cTipoFC  = Convert.ToString(datControl.Rows[0]["TIPO"]); // Fichero de Control 
                llEsIndividual = tnCol != 999;
                tnCol = tnCol == 999 ? 0 : tnCol;
				for (index = tnCol; index < _dtColumnas.Rows.Count; index++) // Bucle con los conceptos de columnas
				{
                    // Comprobar si la línea del concepto o la columna es manual
                    if (Convert.ToString(_dtAnuales.Rows[_nIndice]["FC"]).Trim() == "M" || Convert.ToString(_dtColumnas.Rows[index]["FC"]).Trim() == "M")
                    {
                        // Obtenemos el valor manual, si nó le ponemos al ValorAct un 0
                        DataTable datManuales = new DataTable();
                        string cColumna = Convert.ToString(_dtColumnas.Rows[index]["CLAU"]).Trim();   // Clave de la columna (Columnas de Totales.)

                        // A manual value is keyed by company, control code, row key, column key
                        // and control type.
                        DB.SQLExec("SELECT VALOR FROM " + DB.SQLDatabase("GESTION", "ECPNMANU") + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND fitxer = " + DB.SQLString(cControl) + " AND fila = " + DB.SQLString(cFila) + " AND columna = " + DB.SQLString(cColumna)
                        + " AND tipo = " + DB.SQLString(cTipoFC), ref datManuales, 0, false);

                        // The first VALOR found becomes VALORACT. VALORANT is always set to 0, and
                        // both are 0 when no value is stored.
                        if (datManuales != null && datManuales.Rows.Count > 0)
                        {
                            _dtColumnas.Rows[index]["VALORACT"] = datManuales.Rows[0]["VALOR"];
                            _dtColumnas.Rows[index]["VALORANT"] = 0;
                        }
                        else { _dtColumnas.Rows[index]["VALORACT"] = 0; _dtColumnas.Rows[index]["VALORANT"] = 0; }

                        // Manual row and column indices are recorded once each, whichever pass
                        // finds them.
                        if (_dtAnuales.Rows[_nIndice]["FC"].ToString().Trim() == "M" && !_lstFilasManuales.Contains(_nIndice)) { _lstFilasManuales.Add(_nIndice); }
                        if (_dtColumnas.Rows[index]["FC"].ToString().Trim() == "M" && !_lstColsManuales.Contains(index)) { _lstColsManuales.Add(index); }
                    }
                    // In single-column mode the loop stops here, even if that column was not
                    // manual.
                    if (llEsIndividual) { break; }
				}
			}
		}
        #endregion
    }
}
