/*
 * Builds the data table behind an analytic-plan ledger extract. It composes one SQL query over
 * OTRASIEN joined to ASIENTOS, CUENTAS, PLANS and SECUNDAR, either summed per entry or line by
 * line depending on the _tipoOrden and _tipoAgrupacion pair, and runs it across the exercises in
 * _Ejercicios. It then sorts, filters and trims the result in memory and, for account order, hands
 * it to helpers that insert total rows and add a multi-exercise column. The filter fragments,
 * order and grouping enums and exercise settings are instance fields shared with the rest of the
 * partial class. tratamientoSecundariasPlan walks an already sorted table, inserting SUBTOTAL PLAN
 * and TOTAL PLAN rows through InsertRowExt as plan and account values change between neighbouring
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class ExtractoPlanesAnaliticos : Listados
    {
        /// <summary>
        /// Returns the extract table for one date filter. tcFiltroFechas is pasted into the WHERE
        /// clause as it stands, so it must be empty or start with its own connector. When the query
        /// fails, every later step works on the empty table created on entry. For CuentaContable
        /// order, the helpers called near the end may add columns and rows.
        /// </summary>
        private DataTable dataTableExtracto(string tcFiltroFechas)
        {
            DataTable ldtResultados = new DataTable();
            string lcSQL = "";
            string lcWhere = "";

            // Picks the grouped query for PlanAnalitico with any grouping except SinAgrupar, and
            // for CuentaContable only with Plan or NivelAnalitico2. Every other pair, including
            // both orders with SinAgrupar and CuentaContable with NivelAnalitico1 or
            // CodigoAnalitico, uses the line-by-line query in the else branch.
            if ((this._tipoOrden == eTipoOrden.PlanAnalitico && this._tipoAgrupacion != eTipoAgrupacion.SinAgrupar)
                || (this._tipoOrden == eTipoOrden.CuentaContable && (this._tipoAgrupacion == eTipoAgrupacion.Plan || this._tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2)))

            {
                // Every GROUP BY below includes OTRASIEN.ASI, so each group holds the lines of one
                // entry for one account and plan, optionally split by secondary codes. MAX on a
                // grouped column just returns its value, and SUM folds the lines together: debe
                // 150 and haber 40 give saldo 110. The na2 amounts stay 0 unless secnivel2 is
                // non-empty. codigoanalitico joins both levels with a dot, so secundar "10" and
                // secnivel2 "05" give "10.05", and an empty level 2 gives plain "10".
                lcSQL = " SELECT ' ' AS GroupSageReports, "
                        + "   0 AS ejerciciohide, "
                        + "   RTRIM(OTRASIEN.codcuen) + RTRIM(OTRASIEN.plancont) as cuentaplan, "

                        + "   MAX(PLANS.nombre)        as nomplan     , "
                        + "   OTRASIEN.plancont as plananalitico , "

                        + "   MAX(OTRASIEN.plancont)   as codplan, "
                        + "   MAX(OTRASIEN.codcuen)    as cuenta      , "

                        + "   OTRASIEN.codcuen    as cuentahide  , "

                        + "   MAX(CUENTAS.nombre)      as denominacion, "
                        + "   MAX(OTRASIEN.fecha)      as fecha       , "
                        + "   MAX(OTRASIEN.asi)        as linea       , "
                        + "   MAX(ASIENTOS.numero)     as asiento     , "
                        + "   MAX(ASIENTOS.numero)      as asientohide , "
                        + "   MAX(ASIENTOS.definicion) as definicion  , "
                        + "   SUM(OTRASIEN.debe )      as debe        , "
                        + "   SUM(OTRASIEN.haber)      as haber        , "
                        + "  SUM(OTRASIEN.debe)-SUM(OTRASIEN.haber)  as saldo        , "

                        + DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) > 0", "SUM(OTRASIEN.DEBE-OTRASIEN.HABER)", "0") + " as saldodeudor, "
                        + DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) < 0", "SUM(OTRASIEN.HABER-OTRASIEN.DEBE)", "0") + " as saldoacreedor "

                        + " ,  SUM(OTRASIEN.debe-0 )    as saldodeudor "
                        + " ,   SUM(OTRASIEN.haber-0)    as saldoacreedor "

                        + " ,   MAX(OTRASIEN.secundar)        as codigona1   , "
                        + "   MAX(SECUNDAR.nombre)          as nombrena1   , "
                        + "   SUM(OTRASIEN.debe)       as debena1     , "
                        + "   SUM(OTRASIEN.haber)      as haberna1    , "
                        + "   SUM(OTRASIEN.debe - OTRASIEN.haber) as saldona1 , "

                        + "  MAX(OTRASIEN.secnivel2) as codigona2   , "
                        + "   MAX(SECUNDARNA2.nombre)  as nombrena2   , "

                        + DB.SQLIif("MAX(OTRASIEN.secnivel2) != '' ", "SUM(OTRASIEN.debe)", "0") + " as debena2, "
                        + DB.SQLIif("MAX(OTRASIEN.secnivel2) != '' ", "SUM(OTRASIEN.haber)", "0") + " as haberna2    , "
                        + DB.SQLIif("MAX(OTRASIEN.secnivel2) != '' ", "SUM(OTRASIEN.debe - OTRASIEN.haber)", "0") + " as saldona2 "

                        + " ,  RTRIM(MAX(OTRASIEN.secundar)) + (CASE WHEN MAX(OTRASIEN.secnivel2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.secnivel2)) AS codigoanalitico"
                        + ",   RTRIM(MAX(SECUNDAR.nombre)) + (CASE WHEN MAX(SECUNDARNA2.nombre) IS NULL THEN '' ELSE '.' END) +" + DB.SQLNvl("MAX(SECUNDARNA2.nombre)", "''") + " AS nombreanalitico, "

                        + DB.SQLIif("MAX(OTRASIEN.secundar) != '' ", "SUM(OTRASIEN.debe)", "0") + " as debeCA, "
                        + DB.SQLIif("MAX(OTRASIEN.secundar) != '' ", "SUM(OTRASIEN.haber)", "0") + " as haberCA    , "
                        + DB.SQLIif("MAX(OTRASIEN.secundar) != '' ", "SUM(OTRASIEN.debe) - SUM(OTRASIEN.haber)", "0") + " as saldoCA "
                        ;

                // The INNER JOIN keeps only lines with a matching ASIENTOS row. The LEFT JOINs
                // keep lines whose account, plan or secondary code has no master row and leave the
                // name NULL, which the IS NULL test in nombreanalitico relies on. SECUNDAR is
                // joined twice under two aliases so the level-1 and level-2 codes each get their
                // own name.
                lcSQL += " FROM " + DB.SQLDatabase("", "OTRASIEN") + " OTRASIEN "
                        + " INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON OTRASIEN.asi = ASIENTOS.asi "
                        + " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " CUENTAS ON OTRASIEN.codcuen = CUENTAS.codigo "
                        + " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " PLANS ON OTRASIEN.plancont  = PLANS.codigo "
                        + " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " SECUNDAR ON OTRASIEN.secundar  = SECUNDAR.codigo "
                        + " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " SECUNDARNA2 ON OTRASIEN.secnivel2 = SECUNDARNA2.codigo ";

                // The company condition comes first. The date, plan, level-1, level-2 and account
                // fragments are concatenated right after it with no separator, so each must be
                // empty or begin with its own AND, or the SQL text breaks.
                lcWhere += " WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "");
                lcWhere += tcFiltroFechas
                            + _cFiltroPlan
                            + _cFiltroSecN1
                            + _cFiltroSecN2
                            + _cFiltroCuenta;

                // The WHERE text is appended before the GROUP BY, and the grouped query gets no
                // ORDER BY; its order is set later on a DataView.
                lcSQL += lcWhere;

                if (this._tipoOrden == eTipoOrden.PlanAnalitico)
                {
                    // Plan grouping sums by plan, account and entry only, so lines of one entry
                    // under different secondary codes fold into one row whose codigona1 is the MAX
                    // code.
                    if (this._tipoAgrupacion == eTipoAgrupacion.Plan)
                    {
                        lcSQL += " GROUP BY OTRASIEN.PLANCONT,  OTRASIEN.CODCUEN, OTRASIEN.ASI ";
                    }

                    // Adding SECUNDAR splits an entry by level-1 code: an entry with lines under
                    // two level-1 codes yields two rows for the same account and plan.
                    if (this._tipoAgrupacion == eTipoAgrupacion.NivelAnalitico1)
                    {
                        lcSQL += " GROUP BY OTRASIEN.PLANCONT,  OTRASIEN.SECUNDAR, OTRASIEN.CODCUEN, OTRASIEN.ASI ";
                    }

                    if (this._tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2)
                    {
                        // Groups by secnivel2 but not SECUNDAR, so the level-1 columns of each row
                        // show the MAX code and the sums of all level-1 codes sharing that level-2
                        // code.
                        lcSQL += " GROUP BY OTRASIEN.PLANCONT, OTRASIEN.secnivel2, OTRASIEN.CODCUEN, OTRASIEN.ASI";
                    }

                    if (this._tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico)
                    {
                        // Groups by both levels, so each distinct codigoanalitico within an entry,
                        // account and plan gets its own row.
                        lcSQL += " GROUP BY OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.secnivel2, OTRASIEN.CODCUEN, OTRASIEN.ASI";
                    }


                }
                else if (this._tipoOrden == eTipoOrden.CuentaContable)
                {
                    // Account order puts CODCUEN first in the GROUP BY; the result order is still
                    // fixed only by the view sort further down.
                    if (this._tipoAgrupacion == eTipoAgrupacion.Plan)
                    {
                        lcSQL += " GROUP BY OTRASIEN.CODCUEN, OTRASIEN.PLANCONT, OTRASIEN.ASI ";
                    }
                    if (this._tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2)
                    {
                        // This grouping also splits on FECHA and leaves SECUNDAR out, so level-1
                        // values are the MAX within each date, entry, plan and level-2 code.
                        lcSQL += " GROUP BY OTRASIEN.CODCUEN, OTRASIEN.FECHA, OTRASIEN.ASI, OTRASIEN.PLANCONT, OTRASIEN.secnivel2";
                    }
                }
            }
            else
            {
                // Line-by-line query with one row per OTRASIEN line. Here the level-1 amounts come
                // from debeagrup and haberagrup rather than debe and haber, so debena1 can differ
                // from debe on the same row. The level-2 and CA amounts copy debe and haber only
                // when their code is non-empty.
                lcSQL = " SELECT ' ' as GroupSageReports, "
                        + "   0 AS ejerciciohide, "
                        + "   RTRIM(OTRASIEN.codcuen) + RTRIM(OTRASIEN.plancont) as cuentaplan, "
                        + "   OTRASIEN.codcuen    as cuenta      , "
                        + "   OTRASIEN.codcuen    as cuentahide  , "
                        + "   CUENTAS.nombre      as denominacion, "
                        + "   OTRASIEN.fecha      as fecha       , "
                        + "   OTRASIEN.asi        as linea       , "
                        + "   ASIENTOS.numero     as asiento     , "
                        + "   ASIENTOS.numero     as asientohide , "
                        + "   ASIENTOS.definicion as definicion  , "
                        + "   OTRASIEN.plancont    as plananalitico , "

                        + "   OTRASIEN.plancont   as codplan     , "
                        + "   PLANS.nombre        as nomplan     , "
                        + "   OTRASIEN.debe       as debe        , "
                        + "   OTRASIEN.haber      as haber        , "
                        + "  OTRASIEN.debe-OTRASIEN.haber  as saldo , "

                        + "   OTRASIEN.secundar   as codigona1   , "
                        + "   SECUNDAR.nombre     as nombrena1   , "
                        + "   OTRASIEN.debeagrup  as debena1     , "
                        + "   OTRASIEN.haberagrup as haberna1    , "
                        + "   OTRASIEN.debeagrup - OTRASIEN.haberagrup as saldona1, "

                        + "   OTRASIEN.secnivel2  as codigona2   , "
                        + "   SECUNDARNA2.nombre  as nombrena2   , "

                        + DB.SQLIif("OTRASIEN.secnivel2 != '' ", "OTRASIEN.debe", "0") + " as debena2, "
                        + DB.SQLIif("OTRASIEN.secnivel2 != '' ", "OTRASIEN.haber", "0") + " as haberna2    , "
                        + DB.SQLIif("OTRASIEN.secnivel2 != '' ", "OTRASIEN.debe - OTRASIEN.haber", "0") + " as saldona2 "

                        + ",   RTRIM(OTRASIEN.secundar) + (CASE WHEN OTRASIEN.secnivel2 = '' THEN '' ELSE '.' END) + RTRIM(OTRASIEN.secnivel2) AS codigoanalitico"
                        + ",   RTRIM(SECUNDAR.nombre) + (CASE WHEN SECUNDARNA2.nombre IS NULL THEN '' ELSE '.' END) +" + DB.SQLNvl("SECUNDARNA2.nombre", "''") + " AS nombreanalitico, "

                        + DB.SQLIif("OTRASIEN.secundar != '' ", "OTRASIEN.debe", "0") + " as debeCA, "
                        + DB.SQLIif("OTRASIEN.secundar != '' ", "OTRASIEN.haber", "0") + " as haberCA    , "
                        + DB.SQLIif("OTRASIEN.secundar != '' ", "OTRASIEN.debe - OTRASIEN.haber", "0") + " as saldoCA "
                        ;

                // Same joins as the grouped query, so both branches return the same code and name
                // columns for the later steps.
                lcSQL += " FROM " + DB.SQLDatabase("", "OTRASIEN") + " OTRASIEN "
                        + " INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON OTRASIEN.asi = ASIENTOS.asi "
                        + " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " CUENTAS ON OTRASIEN.codcuen = CUENTAS.codigo "
                        + " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " PLANS ON OTRASIEN.plancont  = PLANS.codigo "
                        + " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " SECUNDAR ON OTRASIEN.secundar  = SECUNDAR.codigo "
                        + " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " SECUNDARNA2 ON OTRASIEN.secnivel2 = SECUNDARNA2.codigo ";

                // Same WHERE composition as the grouped query; the same empty-or-AND rule applies
                // to every fragment.
                lcWhere += " WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "");
                lcWhere += tcFiltroFechas
                            + _cFiltroPlan
                            + _cFiltroSecN1
                            + _cFiltroSecN2
                            + _cFiltroCuenta;

                lcSQL += lcWhere;
                // Only this branch orders in SQL. Exercise comes first in both orders; account
                // order then sorts by date and entry number before plan and secondary codes.
                if (this._tipoOrden == eTipoOrden.CuentaContable)
                {
                    lcSQL += " ORDER BY ejercicio, OTRASIEN.codcuen, OTRASIEN.fecha, ASIENTOS.numero, OTRASIEN.plancont, OTRASIEN.asi, OTRASIEN.secundar, OTRASIEN.secnivel2 ";
                }

                if (this._tipoOrden == eTipoOrden.PlanAnalitico)
                {
                    // Plan order sorts by plan and both secondary levels before account, so rows
                    // of one plan stay together across accounts.
                    lcSQL += " ORDER BY ejercicio, OTRASIEN.plancont, OTRASIEN.secundar, OTRASIEN.secnivel2, OTRASIEN.codcuen, ASIENTOS.numero,  OTRASIEN.fecha ";
                }
            }

            // SQLExecEjer gets the query, the table by ref and the exercise list; sorting, the
            // analytic-code filter and trimming run only when it returns true. The deletion pass
            // and the account-order steps below run either way.
            if (DB.SQLExecEjer(lcSQL, ref ldtResultados, this._Ejercicios))
            {
                if (this._tipoOrden == eTipoOrden.PlanAnalitico)
                {
                    // The sort keys are result column aliases, not SQL names. ToTable replaces the
                    // table with a copy in the sorted order, so later code never sees the unsorted
                    // rows.
                    DataView lDW = ldtResultados.DefaultView;
                    switch (this._tipoAgrupacion)
                    {
                        case eTipoAgrupacion.Plan:
                            lDW.Sort = " ejercicio, plananalitico, cuenta, asiento ASC";
                            break;
                        case eTipoAgrupacion.NivelAnalitico1:
                            lDW.Sort = " ejercicio, plananalitico, codigona1, cuenta, asiento asc ";
                            break;
                        case eTipoAgrupacion.NivelAnalitico2:
                            lDW.Sort = "ejercicio,  plananalitico, codigona2, cuenta, asiento asc ";
                            break;
                        case eTipoAgrupacion.CodigoAnalitico:
                            lDW.Sort = "ejercicio,  plananalitico, codigoanalitico, cuenta, asiento asc ";
                            break;
                    }

                    // With SinAgrupar no case matches, the view keeps its empty sort, and ToTable
                    // copies the rows in the ORDER BY order of the line query.
                    ldtResultados = lDW.ToTable();

                }
                else if (this._tipoOrden == eTipoOrden.CuentaContable && this._tipoAgrupacion == eTipoAgrupacion.Plan)
                {
                    // Account order with Plan grouping sorts account before plan. Account order
                    // with NivelAnalitico2 gets neither an ORDER BY nor a view sort.
                    DataView lDW = ldtResultados.DefaultView;
                    lDW.Sort = " ejercicio,  cuenta, plananalitico, asiento asc";
                    ldtResultados = lDW.ToTable();
                }

                // The analytic-code filter runs on the in-memory result after sorting, so its text
                // can only name columns of this table.
                if (!string.IsNullOrEmpty(this._cFiltroCodigoAnalitico))
                {
                    FiltrarPorCodigoAnalitico(ref ldtResultados);
                }

                TrimFieldsDataTable(ldtResultados);
            }


            int liFil = 0;

            // filaAnt is a detached scratch row from the same table, so the copied ItemArray
            // always matches the schema.
            DataRow filaAnt = ldtResultados.NewRow();
            DataRow filaAct = ldtResultados.NewRow();

            // Drops rows whose asiento is empty or DBNull, since both render as "". Delete
            // detaches a row in Added state at once; the collection shrinks, and liFil-- makes the
            // loop revisit the row that slid into that index. A row in another state is only
            // marked Deleted and stays until AcceptChanges.
            for (; liFil < ldtResultados.Rows.Count; liFil++)
            {
                filaAct = ldtResultados.Rows[liFil];

                filaAnt.ItemArray = filaAct.ItemArray.Clone() as object[];

                if (filaAnt["asiento"].ToString() == "")
                {
                    filaAct.Delete();
                    if (filaAct.RowState == DataRowState.Detached)
                    {
                        liFil--;
                    }
                }
            }

            // Commits the deletions so rows marked Deleted leave the collection before the helpers
            // below count or index rows.
            ldtResultados.AcceptChanges();


            // Only account order is reshaped further; plan-order tables are returned after the
            // deletion pass as they are.
            if (this._tipoOrden == eTipoOrden.CuentaContable)
            {
                switch (this._tipoAgrupacion)
                {
                    // The four non-Plan groupings share one path, and the line totalling step is
                    // skipped when no rows are left.
                    case eTipoAgrupacion.SinAgrupar:
                    case eTipoAgrupacion.NivelAnalitico1:
                    case eTipoAgrupacion.NivelAnalitico2:
                    case eTipoAgrupacion.CodigoAnalitico:
                        tratamientoSecundarias(ref ldtResultados);

                        if (ldtResultados.Rows.Count > 0)
                        {
                            tratamientoTotalizarLineas2(ref ldtResultados);
                        }
                        break;
                    case eTipoAgrupacion.Plan:
                        tratamientoPlan(ref ldtResultados);
                        tratamientoTotalizarPlanes2(ref ldtResultados);

                        // The extra account-plan totalling runs only when per-exercise grouping is
                        // on and more than one exercise was queried.
                        if (this._lAgrupadoporejercicio && this._Ejercicios.Count() > 1)
                        {
                            TotalizarCuentaPlan(ref ldtResultados);
                        }

                        break;
                }

                // With rows and several exercises, a multiejercicio column is added and moved to
                // the first position.
                if (ldtResultados.Rows.Count > 0 && this._Ejercicios.Count() > 1)
                {
                    ldtResultados.Columns.Add("multiejercicio", typeof(string));
                    ldtResultados.Columns["multiejercicio"].SetOrdinal(0);

                    if (this._tipoOrden == eTipoOrden.CuentaContable && this._tipoAgrupacion == eTipoAgrupacion.Plan)
                    {
                        // Writes the exercise only where it changes, and rows with an empty
                        // ejercicio keep the last one seen. Exercises 2022, "", 2022, 2023 give
                        // multiejercicio 2022, null, null, 2023.
                        string lcNumEjerAnt = string.Empty;
                        string lcNumEjerAct = string.Empty;

                        for (int i = 0; i < ldtResultados.Rows.Count; i++)
                        {
                            DataRow row = ldtResultados.Rows[i];

                            if (row["ejercicio"].ToString() != "")
                            {
                                lcNumEjerAnt = row["ejercicio"].ToString();
                            }

                            if (lcNumEjerAnt != lcNumEjerAct)
                            {
                                row["multiejercicio"] = row["ejercicio"];
                            }

                            lcNumEjerAct = lcNumEjerAnt;
                        }
                    }

                    else
                    {
                        // This branch reads the bold column, so one of the helpers above must have
                        // added it; otherwise the DataRow indexer throws.
                        string lcEjercicioant = "";
                        string lcEjercicioAgrupado = "";

                        foreach (DataRow row in ldtResultados.Rows)
                        {
                            if (!string.IsNullOrEmpty(Convert.ToString(row["ejercicio"]).TrimEnd()))
                            {
                                lcEjercicioant = Convert.ToString(row["ejercicio"]);
                            }

                            // Without per-exercise grouping every row shows its exercise. With it,
                            // only the first row after a change of exercise and rows flagged bold
                            // do: rows 2022, 2022 bold, 2022, 2023 give 2022, 2022, null, 2023.
                            if (this._lAgrupadoporejercicio == false || lcEjercicioant != lcEjercicioAgrupado)
                            {
                                row["multiejercicio"] = row["ejercicio"];
                            }
                            else if (row["bold"] != DBNull.Value && Convert.ToBoolean(row["bold"]))
                            {
                                row["bold"] = true;
                                row["multiejercicio"] = row["ejercicio"];
                            }

                            // Rows with an empty account that are not bold are set back to "",
                            // even if assigned just above, so only account rows and bold rows show
                            // the exercise.
                            if (string.IsNullOrEmpty(row["cuenta"].ToString()) && !(row["bold"] != DBNull.Value && Convert.ToBoolean(row["bold"])))
                            {
                                row["multiejercicio"] = "";
                            }

                            lcEjercicioAgrupado = lcEjercicioant;
                        }
                    }

                }

                // Applied to the eight debit and credit columns, only for account order and after
                // every total row has been inserted.
                FUNCTIONS.VaciarSiCero(ldtResultados, new[] { "debe", "haber", "debena1", "haberna1", "debena2", "haberna2", "debeCA", "haberCA" });
            }
            return ldtResultados;
        }

        /// <summary>
        /// Builds a DataView RowFilter of "1=1 " plus the stored filter text. That text must
        /// therefore start with an operator such as AND in DataColumn expression syntax, and a
        /// malformed expression makes the RowFilter assignment throw. For example, "AND
        /// codigoanalitico = '10.05'" becomes "1=1 AND codigoanalitico = '10.05'". The caller's
        /// table is replaced by ref with the filtered copy.
        /// </summary>
        private void FiltrarPorCodigoAnalitico(ref DataTable ldtResultados)
        {
            var lcCodigoAnaliticoOrigen = _cFiltroCodigoAnalitico;
            string lcCodigoAnalitico = $"1=1 {lcCodigoAnaliticoOrigen}";
            DataView lDW = ldtResultados.DefaultView;
            lDW.RowFilter = lcCodigoAnalitico;
            ldtResultados = lDW.ToTable();
        }

        /// <summary>
        /// Walks the table top to bottom and compares each row with the one above. The subtotals
        /// therefore follow runs of neighbouring rows and assume the rows are already sorted by
        /// account and plan. It adds the bold and totcuenta columns itself, so it can run only once
        /// per table.
        /// </summary>
        private void tratamientoSecundariasPlan(ref DataTable ldtResultados)
        {
            string lcAsientoAnt = "";
            string lcCuentaAnt = "";
            string lcEjercicioAnt = "";
            string lcSaldona1Aux = "";

            bool lLInterplanAux = false;

            string lcLinea = "";

            string debe = "";
            string haber = "";
            string saldo = "";
            string lcDenominacionSubtotal = "SUBTOTAL ";
            string lcDenominacionTotal = "TOTAL ";

            // Picks which amount columns feed the totals. Any grouping other than Plan,
            // NivelAnalitico1 and NivelAnalitico2, including CodigoAnalitico and SinAgrupar, uses
            // the CA columns.
            if (this._tipoAgrupacion == eTipoAgrupacion.Plan)
            {
                debe = "debe";
                haber = "haber";
                saldo = "saldo";
            }
            else if (this._tipoAgrupacion == eTipoAgrupacion.NivelAnalitico1)
            {
                debe = "debena1";
                haber = "haberna1";
                saldo = "saldona1";
            }
            else if (this._tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2)
            {
                debe = "debena2";
                haber = "haberna2";
                saldo = "saldona2";
            }
            else
            {
                debe = "debeCA";
                haber = "haberCA";
                saldo = "saldoCA";
            }

            // Columns.Add throws DuplicateNameException if bold or totcuenta already exists.
            DataColumn lColumn = new DataColumn("bold");
            lColumn.DataType = System.Type.GetType("System.Boolean");
            ldtResultados.Columns.Add(lColumn);
            DataColumn dataColumn;
            dataColumn = new DataColumn("totcuenta", typeof(string));
            ldtResultados.Columns.Add(dataColumn);

            // Keyed by codplan. The subtotal dictionaries accumulate each plan within the current
            // account; the totalPlan dictionaries receive a copy when a plan run ends.
            Dictionary<string, decimal> subtotalDebe = new Dictionary<string, decimal>();
            Dictionary<string, decimal> subtotalHaber = new Dictionary<string, decimal>();
            Dictionary<string, decimal> subtotalSaldo = new Dictionary<string, decimal>();

            //Totales de cada plan
            Dictionary<string, decimal> totalPlanDebe = new Dictionary<string, decimal>();
            Dictionary<string, decimal> totalPlanHaber = new Dictionary<string, decimal>();
            Dictionary<string, decimal> totalPlanSaldo = new Dictionary<string, decimal>();

            // Plans met in the current account, in first-seen order; this list drives the TOTAL
            // PLAN rows written when the account changes and at the end.
            List<string> plananalitico = new List<string>();
            // Runs backwards so RemoveAt never shifts a row that has not been checked yet.
            for (int liCero = ldtResultados.Rows.Count - 1; liCero >= 0; liCero--)
            {
                if (AllCeros(ldtResultados.Rows[liCero], "debena1", "haberna1", "saldona1"))
                {
                    ldtResultados.Rows.RemoveAt(liCero);
                }
            }
            int liFil = 0;
            // Uses a manual index because rows are removed and inserted during the walk.
            while (liFil < ldtResultados.Rows.Count)
            {
                DataRow lRowAct = ldtResultados.Rows[liFil];
                DataRow lRowAnt = null;
                if (liFil > 0)
                {
                    // lRowAnt is whatever row sits directly above at this moment, not necessarily
                    // the previous source row.
                    lRowAnt = ldtResultados.Rows[liFil - 1];
                }

                string lcCodPlanAct = lRowAct["codplan"].ToString();
                string lcCodPlanAnt = lRowAnt != null ? lRowAnt["codplan"].ToString() : "";

                if (!plananalitico.Contains(lcCodPlanAct))
                {
                    plananalitico.Add(lcCodPlanAct);
                }

                // Inicializa los diccionarios si son nuevos
                if (!subtotalDebe.ContainsKey(lcCodPlanAct)) subtotalDebe.Add(lcCodPlanAct, 0);
                // Seeds missing keys with 0 so the += accumulation and the index reads below never
                // hit a missing key.
                if (!subtotalHaber.ContainsKey(lcCodPlanAct)) subtotalHaber.Add(lcCodPlanAct, 0);
                if (!subtotalSaldo.ContainsKey(lcCodPlanAct)) subtotalSaldo.Add(lcCodPlanAct, 0);
                if (!totalPlanDebe.ContainsKey(lcCodPlanAct)) totalPlanDebe.Add(lcCodPlanAct, 0);
                if (!totalPlanHaber.ContainsKey(lcCodPlanAct)) totalPlanHaber.Add(lcCodPlanAct, 0);
                if (!totalPlanSaldo.ContainsKey(lcCodPlanAct)) totalPlanSaldo.Add(lcCodPlanAct, 0);

                // Si todas las secundarias son cero, elimina la fila
                if (AllCeros(lRowAct, "debena1", "haberna1", "saldona1"))
                {
                    // Removes the row without advancing liFil, so the next row moves into the same
                    // index and is processed next.
                    ldtResultados.Rows.Remove(lRowAct);
                    ldtResultados.AcceptChanges();
                    continue;
                }

                lLInterplanAux = false;
                // Defaults to group "2"; a row that starts a new entry, account or exercise is set
                // to "1" below.
                lRowAct["GroupSageReports"] = "2";
                lcLinea = lRowAct["linea"].ToString();

                if (this._tipoAgrupacion == eTipoAgrupacion.NivelAnalitico1)
                {
                    // Code and name are merged into one text, so the code column afterwards holds
                    // text such as "10 Norte".
                    lRowAct["codigona1"] = Convert.ToString(lRowAct["codigona1"]) + " " + Convert.ToString(lRowAct["nombrena1"]);
                }

                if (this._tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2)
                {
                    lRowAct["codigona2"] = Convert.ToString(lRowAct["codigona2"]) + " " + Convert.ToString(lRowAct["nombrena2"]);
                }


                // Insertar subtotal si cambia el plan
                if (liFil > 0 && lcCodPlanAnt != lcCodPlanAct)
                {
                    // A plan change between neighbouring rows closes the previous plan: its
                    // subtotal is copied into its total and a SUBTOTAL PLAN row is inserted. liFil
                    // goes by ref so the insertion can move the cursor; lRowAct is still the same
                    // object, so later writes still reach the right row.
                    int liSec = 0;

                    totalPlanDebe[lcCodPlanAnt] = subtotalDebe[lcCodPlanAnt];
                    totalPlanHaber[lcCodPlanAnt] = subtotalHaber[lcCodPlanAnt];
                    totalPlanSaldo[lcCodPlanAnt] = subtotalSaldo[lcCodPlanAnt];

                    InsertRowExt(ref ldtResultados, ref liSec, ref liFil, lcCodPlanAnt, "plananalitico", lcDenominacionSubtotal + "PLAN ",
                        debe, subtotalDebe[lcCodPlanAnt], haber, subtotalHaber[lcCodPlanAnt], saldo, subtotalSaldo[lcCodPlanAnt]);
                }

                // Insertar total al cambiar de cuenta      
                if (liFil > 0 && lRowAct["cuenta"].ToString() != lcCuentaAnt)
                {
                    // An account change emits one TOTAL PLAN row for each plan met in the old
                    // account. A plan whose total is still all zero was never closed by a plan
                    // change, so its running subtotal is used instead. For example, if account
                    // 4300 ran P1 then P2, P1 was closed at the switch, and P2 falls back to its
                    // subtotal.
                    foreach (string lcCodPlanTot in plananalitico)
                    {
                        int liSec = 0;
                        decimal ldTotalPlanDebe = totalPlanDebe[lcCodPlanTot];
                        decimal ldTotalHaber = totalPlanHaber[lcCodPlanTot];
                        decimal ldTotalPlanSaldo = totalPlanSaldo[lcCodPlanTot];
                        if (ldTotalPlanDebe == 0 && ldTotalHaber == 0 && ldTotalPlanSaldo == 0)
                        {
                            ldTotalPlanDebe = subtotalDebe[lcCodPlanTot];
                            ldTotalHaber = subtotalHaber[lcCodPlanTot];
                            ldTotalPlanSaldo = subtotalSaldo[lcCodPlanTot];
                        }

                        InsertRowExt(ref ldtResultados, ref liSec, ref liFil, lcCodPlanTot, "plananalitico", lcDenominacionTotal + "PLAN ",
                            debe, ldTotalPlanDebe, haber, ldTotalHaber, saldo, ldTotalPlanSaldo);
                    }
                    // Clears all state and reseeds the current plan so the new account starts from
                    // zero and the accumulation below finds its keys.
                    plananalitico.Clear();
                    plananalitico.Add(lcCodPlanAct);
                    totalPlanDebe.Clear();
                    totalPlanHaber.Clear();
                    totalPlanSaldo.Clear();
                    subtotalDebe.Clear();
                    subtotalHaber.Clear();
                    subtotalSaldo.Clear();

                    subtotalDebe.Add(lcCodPlanAct, 0);
                    subtotalHaber.Add(lcCodPlanAct, 0);
                    subtotalSaldo.Add(lcCodPlanAct, 0);

                    totalPlanDebe.Add(lcCodPlanAct, 0);
                    totalPlanHaber.Add(lcCodPlanAct, 0);
                    totalPlanSaldo.Add(lcCodPlanAct, 0);
                }

                // A change of entry, account or exercise starts a new block. Its first row keeps
                // date, entry and account, and continuation rows are blanked in the else branch.
                if (lcAsientoAnt != Convert.ToString(lRowAct["asiento"])
                    || lcCuentaAnt != Convert.ToString(lRowAct["cuenta"])
                    || lcEjercicioAnt != Convert.ToString(lRowAct["ejercicio"]))
                {
                    // Marks the first row after an account change so the account-hiding step below
                    // leaves it visible.
                    if (lcCuentaAnt != Convert.ToString(lRowAct["cuenta"]) && lcCuentaAnt != "")
                    {
                        lLInterplanAux = true;
                    }

                    lcAsientoAnt = Convert.ToString(lRowAct["asiento"]);
                    // The first row's saldona1 is kept so continuation rows can be matched against
                    // it.
                    lcSaldona1Aux = Convert.ToString(lRowAct["saldona1"]);

                    lRowAct["totcuenta"] = lRowAct["cuenta"];
                    lRowAct["asientohide"] = lRowAct["asiento"];
                    lRowAct["GroupSageReports"] = "1";

                    // When the same account continues within the same exercise, later entries show
                    // no account or name, so the account is printed once per run. The IndexOf
                    // check keeps the table's top row untouched.
                    if (lcCuentaAnt == Convert.ToString(lRowAct["cuenta"])
                        && ldtResultados.Rows.IndexOf(lRowAct) != 0
                        && !lLInterplanAux)
                    {
                        lcCuentaAnt = Convert.ToString(lRowAct["cuenta"]);

                        if (lcEjercicioAnt == Convert.ToString(lRowAct["ejercicio"]))
                        {
                            lRowAct["cuenta"] = "";
                            lRowAct["denominacion"] = "";
                        }

                        lcEjercicioAnt = Convert.ToString(lRowAct["ejercicio"]);
                    }

                    if (lcCuentaAnt != Convert.ToString(lRowAct["cuenta"]) || lcEjercicioAnt != Convert.ToString(lRowAct["ejercicio"]))
                    {
                        lRowAct["GroupSageReports"] = "1";
                    }

                    // Only non-empty accounts update the tracking values, so a blanked row never
                    // resets lcCuentaAnt.
                    if (Convert.ToString(lRowAct["cuenta"]) != "")
                    {
                        lcCuentaAnt = Convert.ToString(lRowAct["cuenta"]);
                        lcEjercicioAnt = Convert.ToString(lRowAct["ejercicio"]);
                    }

                    // Shows the plan as its code padded to 5 characters plus its name: "P1" and
                    // "Norte" give "P1   Norte". PadRight does not shorten longer codes.
                    lRowAct["plananalitico"] = Convert.ToString(lRowAct["codplan"]).PadRight(5, ' ') + Convert.ToString(lRowAct["nomplan"]);
                }
                else
                {
                    if (this._tipoAgrupacion == eTipoAgrupacion.NivelAnalitico1 || this._tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2 || this._tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico)
                    {
                        // Both strings take nomplan from the current row, so the comparison only
                        // checks whether codplan matches the row above; the plan is hidden when it
                        // does.
                        string lcCodigoAnalitico = Convert.ToString(lRowAnt["codplan"]).PadRight(5, ' ') + Convert.ToString(lRowAct["nomplan"]);
                        string lcActualCodigoAnalitico = Convert.ToString(lRowAct["codplan"]).PadRight(5, ' ') + Convert.ToString(lRowAct["nomplan"]);

                        if (lcCodigoAnalitico == lcActualCodigoAnalitico)
                        {
                            lRowAct["plananalitico"] = "";

                        }
                        else
                        {
                            lRowAct["plananalitico"] = lcActualCodigoAnalitico;
                        }
                    }

                    else if (this._tipoAgrupacion == eTipoAgrupacion.Plan)
                    {
                        lRowAct["plananalitico"] = Convert.ToString(lRowAct["codplan"]).PadRight(5, ' ') + Convert.ToString(lRowAct["nomplan"]);
                    }

                    // A continuation row with the same saldona1 as its block's first row refreshes
                    // the tracking values and copies account and entry into totcuenta and
                    // asientohide before they are blanked.
                    if (lcSaldona1Aux == Convert.ToString(lRowAct["saldona1"]))
                    {
                        lcCuentaAnt = Convert.ToString(lRowAct["cuenta"]);
                        lcEjercicioAnt = Convert.ToString(lRowAct["ejercicio"]);
                        lRowAct["totcuenta"] = lRowAct["cuenta"];
                        lRowAct["asientohide"] = lRowAct["asiento"];
                    }

                    // Blanks the entry fields so only the first row of an entry shows its date,
                    // number, account and description.
                    lRowAct["fecha"] = System.DBNull.Value;
                    lRowAct["asiento"] = System.DBNull.Value;
                    lRowAct["cuenta"] = "";
                    lRowAct["denominacion"] = "";
                    lRowAct["definicion"] = "";
                }

                // Acumulado subtotales y totales por plan
                subtotalDebe[lcCodPlanAct] += Convert.ToDecimal(lRowAct[debe]);
                // Adds the chosen amount columns to the current plan's subtotal; two P1 rows with
                // debena1 100 and 50 leave 150. Convert.ToDecimal throws on DBNull, so these
                // columns must hold numbers.
                subtotalHaber[lcCodPlanAct] += Convert.ToDecimal(lRowAct[haber]);
                subtotalSaldo[lcCodPlanAct] += Convert.ToDecimal(lRowAct[saldo]);

                // The index advances only here; the removal path skips this step by continuing
                // early.
                liFil++;

                // Inserto ultimo subtotal y total
                if (liFil == ldtResultados.Rows.Count)
                {
                    // After the last row, closes the current plan with a SUBTOTAL row and writes a
                    // TOTAL row for each plan in the list. The while condition then compares the
                    // liFil that InsertRowExt hands back with the larger row count.
                    int liSec = 0;
                    totalPlanDebe[lcCodPlanAct] = subtotalDebe[lcCodPlanAct];
                    totalPlanHaber[lcCodPlanAct] = subtotalHaber[lcCodPlanAct];
                    totalPlanSaldo[lcCodPlanAct] = subtotalSaldo[lcCodPlanAct];

                    InsertRowExt(ref ldtResultados, ref liSec, ref liFil, lcCodPlanAct, "plananalitico", lcDenominacionSubtotal + "PLAN ",
                                                                debe, subtotalDebe[lcCodPlanAct], haber, subtotalHaber[lcCodPlanAct], saldo, subtotalSaldo[lcCodPlanAct]);
                    foreach (string totPlan in plananalitico)
                    {
                        InsertRowExt(ref ldtResultados, ref liSec, ref liFil, totPlan, "plananalitico", lcDenominacionTotal + "PLAN ",
                            debe, totalPlanDebe[totPlan], haber, totalPlanHaber[totPlan], saldo, totalPlanSaldo[totPlan]);
                    }
                    // Resets the accumulators and reseeds the last plan, leaving them consistent
                    // if the walk goes on.
                    plananalitico.Clear();
                    totalPlanDebe.Clear();
                    totalPlanHaber.Clear();
                    totalPlanSaldo.Clear();
                    subtotalDebe.Clear();
                    subtotalHaber.Clear();
                    subtotalSaldo.Clear();

                    subtotalDebe.Add(lcCodPlanAct, 0);
                    subtotalHaber.Add(lcCodPlanAct, 0);
                    subtotalSaldo.Add(lcCodPlanAct, 0);

                    totalPlanDebe.Add(lcCodPlanAct, 0);
                    totalPlanHaber.Add(lcCodPlanAct, 0);
                    totalPlanSaldo.Add(lcCodPlanAct, 0);
                }
            }
        }



    }
}
