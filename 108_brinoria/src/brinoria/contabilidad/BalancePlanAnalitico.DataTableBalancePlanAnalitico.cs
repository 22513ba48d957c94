/*
 * Builds the data for an analytic-plan balance listing. It picks one SQL query from ten layouts,
 * each in a full-account form and a truncated-account form. Each query groups the analytic lines
 * in OTRASIEN, joined to their ASIENTOS headers, and sums debits and credits per group. The query
 * runs through DB.SQLExecEjer over the exercises in _Ejercicios; on success the accumulated
 * placeholder columns are dropped when lAcumulado is false, and the name columns go through
 * suprimirEspaciosCampo. A second query fills an out table with distinct entry-header rows for
 * lines that move money. The method reads the fields tipoListado, nivelCuentas, lAcumulado and
 * _Ejercicios, and takes its filter text from recuperacionFiltrosBalance before it calls
 * recuperarOpcionesListado.
 */
using System.Data;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.db;
using DataTable = System.Data.DataTable;

namespace brinoria.contabilidad
{
    public partial class BalancePlanAnalitico : Listados
    {
        /// <summary>
        /// Returns the grouped balance table, and gives the per-entry table through
        /// tableTotalesPorCuenta. The argument bAcumulado only reaches recuperacionFiltrosBalance;
        /// whether the accumulated columns are removed later depends on the field lAcumulado
        /// instead. The caller gets both tables back together and should read them as a pair built
        /// from the same filters and account level.
        /// </summary>
        private DataTable dataTableBalancePlanAnalitico(bool bAcumulado, out DataTable tableTotalesPorCuenta)
        {
            DataTable table = new DataTable();
            // The out table is given a fresh instance before any query is built, which satisfies
            // the C# rule that an out parameter is assigned on every path, including a path where
            // no layout matches.
            tableTotalesPorCuenta = new DataTable();
            // Holds the main grouped query. The switch has no default, so if tipoListado matches
            // none of the ten cases this stays an empty string and that empty text is what gets
            // passed to DB.SQLExecEjer.
            string strQry = "";
            // Holds the per-entry query. It is assigned after the switch by one of the two
            // nivelCuentas branches, so unlike strQry it is set whatever the listing type.
            string strQry2 = "";
            // This filter text is pasted right after the company condition in the WHERE clause of
            // all twenty main queries and both per-entry queries. It therefore must be empty or
            // begin with its own connector such as AND, or the generated SQL stops being valid.
            string sqlAuxFiltros = recuperacionFiltrosBalance(bAcumulado);
            // Runs before the switch. tipoListado, nivelCuentas and lAcumulado are read only after
            // it returns, so any option it updates takes effect for this call. The filter text
            // above, by contrast, was built before this call.
            recuperarOpcionesListado();

            // Each case fixes the selected columns, the grouping and the sort for one listing
            // type. Inside each case, nivelCuentas == 0 groups by the full account code CODCUEN;
            // any other value groups by the first nivelCuentas characters and takes the account
            // name from the table whose name is NIVEL followed by that number.
            switch (tipoListado)
            {
                // Plan, then first analytic level, then second analytic level, then account, each
                // with its code and name. The INNER JOIN to ASIENTOS keeps only analytic lines
                // whose header matches on both EMPRESA and ASI. The LEFT JOINs to PLANS, SECUNDAR
                // and CUENTAS only fetch names, so a line whose code has no name row is still
                // summed and simply shows a NULL name.
                case TIPOLISTADO.OrdenadoPlanAnalitico:
                    // Zero selects the full-code branch. The else branch serves every other value,
                    // with no range check here, so the number is spliced straight into LEFT(...)
                    // and into the NIVEL table name.
                    if (nivelCuentas == 0)
                    {
                        // Every query computes the balance the same way. debe and haber are group
                        // sums; saldodeudor is the net debit and saldoacreedor the net credit as a
                        // positive number. For example, debe 500 and haber 200 give
                        // SUM(DEBE-HABER) = 300, so saldodeudor is 300 and saldoacreedor 0. Debe
                        // 200 and haber 500 give -300, so saldodeudor is 0 and saldoacreedor 300.
                        // Equal sums give 0 in both. The four ...acu columns are constant 0.0
                        // placeholders, and the last column is a constant empty text.
                        strQry = " SELECT A.PLANCONT  as codplan   , B.NOMBRE    as nomplan    " +
                                    ", A.SECUNDAR  as codigona1  , C.NOMBRE    as nombrena1  " +
                                    ", A.SECNIVEL2 as codigona2  , D.NOMBRE    as nombrena2  " +
                                    ", A.CODCUEN   as cuenta     , E.NOMBRE    as definicion " +
                                    ", SUM(A.DEBE)      as debe  , SUM(A.HABER)     as haber " +
                                    ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                         DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu            , 0.0 as haberacu           " +
                                    ", 0.0 as saldodeudoracu     , 0.0 as saldoacreedoracu   " +
                                    ", '' as GroupSageReports " +

                                    " FROM "+  DB.SQLDatabase("", "OTRASIEN") + " A " +
                                      " INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                        " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                         +
                                        " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                         +
                                        " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " D ON A.SECNIVEL2 = D.CODIGO " +
                                        " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") +" "+ sqlAuxFiltros +
                                    " GROUP BY A.CODCUEN, A.PLANCONT, B.NOMBRE, A.SECUNDAR, C.NOMBRE, A.SECNIVEL2, D.NOMBRE, E.NOMBRE " +
                                    " ORDER BY ejercicio, A.PLANCONT, A.SECUNDAR, A.SECNIVEL2, A.CODCUEN ";
                    }
                    else
                    {
                        // Truncated-account branch. cuenta becomes LEFT(A.CODCUEN, n), and the
                        // INNER JOIN on NIVELn drops any line whose prefix has no row in that
                        // table. For example, with nivelCuentas 3 the account 4300001 is grouped
                        // under 430 and named from NIVEL3 where CODIGO = 430. All accounts sharing
                        // that prefix are summed into one row per plan and analytic-code pair. The
                        // definicion column and the grouping use F.NOMBRE, the prefix's name, in
                        // place of the account's own name.
                        strQry = " SELECT A.PLANCONT  as codplan   , B.NOMBRE    as nomplan    " +
                                    ", A.SECUNDAR  as codigona1  , C.NOMBRE    as nombrena1  " +
                                    ", A.SECNIVEL2 as codigona2  , D.NOMBRE    as nombrena2  " +
                                    ", LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta " +
                                    ", F.NOMBRE    as definicion " +
                                    ", SUM(A.DEBE)      as debe  , SUM(A.HABER)     as haber " +
                                    ", "+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu            , 0.0 as haberacu           " +
                                    ", 0.0 as saldodeudoracu     , 0.0 as saldoacreedoracu   " +
                                    ", '' as GroupSageReports " +

                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN "+ DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT  JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT  JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                    " LEFT  JOIN " + DB.SQLDatabase("", "SECUNDAR") + " D ON A.SECNIVEL2 = D.CODIGO " +
                                    " LEFT  JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                    " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                   " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                   " GROUP BY LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.PLANCONT, B.NOMBRE, A.SECUNDAR, C.NOMBRE, A.SECNIVEL2, D.NOMBRE, F.NOMBRE " +
                                          " ORDER BY ejercicio, A.PLANCONT, A.SECUNDAR, A.SECNIVEL2,  LEFT(A.CODCUEN," + nivelCuentas.ToString() + ")";

                    }
                    break;
                // Plan-only grouping. No analytic-level codes or names are selected, so each row
                // is one account, or one account prefix, within one plan, summed over all analytic
                // codes used with it.
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoPlanAnalitico:
                    if (nivelCuentas == 0)
                    {
                        // SECUNDAR is not joined here because no analytic-level name is selected.
                        // Rows sort by plan, then account. For example, two lines for account
                        // 6000001 in the same plan but with different first-level codes add up
                        // into a single row.
                        strQry = " SELECT A.PLANCONT as codplan    , B.NOMBRE    as nomplan    " +
                                    ", A.CODCUEN   as cuenta     , E.NOMBRE    as definicion " +
                                    ", SUM(A.DEBE)      as debe  , SUM(A.HABER)     as haber " +
                                    ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu            , 0.0 as haberacu           " +
                                    ", 0.0 as saldodeudoracu     , 0.0 as saldoacreedoracu   " +
                                    ", '' as GroupSageReports " +
                                    " FROM "+  DB.SQLDatabase("", "OTRASIEN") + " A " +
                                                                          " INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                            " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                            +
                                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                                    " GROUP BY A.PLANCONT, B.NOMBRE, A.CODCUEN, E.NOMBRE " +
                                                    " ORDER BY ejercicio, A.PLANCONT, A.CODCUEN ";
                    }
                    else
                    {
                        // Same plan-level grouping with the account cut to nivelCuentas
                        // characters. For example, at level 3, plan P1 with lines on accounts
                        // 4300001 and 4300002 yields one row for prefix 430, whose debe is the sum
                        // of both accounts' debits.
                        strQry = " SELECT  A.PLANCONT  as codplan    , B.NOMBRE    as nomplan     " +
                                    ", LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta " +
                                    ", F.NOMBRE     as definicion " +
                                    ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                    ", "+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                    ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                    ", '' as GroupSageReports " +

                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " +  DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                    " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                    " GROUP BY A.PLANCONT, B.NOMBRE, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), F.NOMBRE " +
                                    " ORDER BY ejercicio, A.PLANCONT, LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") ";
                    }
                    break;
                // Plan, then first analytic level, then account. SECNIVEL2 is neither selected nor
                // grouped, so lines that differ only in their second level are summed into the
                // same row.
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA1:
                    if (nivelCuentas == 0)
                    {
                        // Alias C joins SECUNDAR on the first-level code to supply nombrena1. The
                        // ORDER BY repeats the GROUP BY sequence, with each name placed after its
                        // code.
                        strQry = " SELECT A.PLANCONT  as codplan   , B.NOMBRE    as nomplan    " +
                                    ", A.SECUNDAR  as codigona1  , C.NOMBRE    as nombrena1  " +
                                    ", A.CODCUEN   as cuenta     , E.NOMBRE    as definicion " +
                                    ", SUM(A.DEBE)      as debe  , SUM(A.HABER)     as haber " +
                                    ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu            , 0.0 as haberacu           " +
                                    ", 0.0 as saldodeudoracu     , 0.0 as saldoacreedoracu   " +
                                    ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                    " GROUP BY A.PLANCONT, B.NOMBRE, A.SECUNDAR, C.NOMBRE, A.CODCUEN, E.NOMBRE " +
                                    " ORDER BY ejercicio, A.PLANCONT, B.NOMBRE, A.SECUNDAR, C.NOMBRE, A.CODCUEN, E.NOMBRE  ";
                    }
                    else
                    {
                        // Truncated variant of the first-level layout. The account prefix and its
                        // NIVELn name replace CODCUEN and the CUENTAS name, while the plan and
                        // first-level columns stay as in the full-code branch.
                        strQry = " SELECT A.PLANCONT  as codplan    , B.NOMBRE    as nomplan     " +
                                    ", A.SECUNDAR  as codigona1   , C.NOMBRE    as nombrena1   " +
                                    ", LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta " +
                                    ", F.NOMBRE     as definicion " +
                                    ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                    ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                    ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                    ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " +  DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                    " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                    " GROUP BY  A.PLANCONT, B.NOMBRE, A.SECUNDAR, C.NOMBRE, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), F.NOMBRE " +
                                    " ORDER BY ejercicio, A.PLANCONT, B.NOMBRE, A.SECUNDAR, C.NOMBRE, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), F.NOMBRE  ";
                    }
                    break;
                // Account-first layout. It has the same columns as the full plan-first layout, but
                // cuenta and definicion come first and rows sort by account before plan and
                // analytic levels, so one account's rows across all plans sit together.
                case TIPOLISTADO.OrdenadoCuentaContable:
                    if (nivelCuentas == 0)
                    {
                        // Aliases C and D both read SECUNDAR, one joined on SECUNDAR and one on
                        // SECNIVEL2, so the first-level and second-level names are looked up
                        // independently and either can be NULL on its own.
                        strQry = " SELECT A.CODCUEN    as cuenta   , E.NOMBRE    as definicion " +
                                    ", A.PLANCONT  as codplan    , B.NOMBRE    as nomplan    " +
                                    ", A.SECUNDAR  as codigona1  , C.NOMBRE    as nombrena1  " +
                                    ", A.SECNIVEL2 as codigona2  , D.NOMBRE    as nombrena2  " +
                                    ", SUM(A.DEBE)      as debe  , SUM(A.HABER)     as haber " +
                                    ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu            , 0.0 as haberacu           " +
                                    ", 0.0 as saldodeudoracu     , 0.0 as saldoacreedoracu   " +
                                    ", '' as GroupSageReports " +

                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " D ON A.SECNIVEL2 = D.CODIGO " +
                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                    " GROUP BY A.CODCUEN, E.NOMBRE, A.PLANCONT, B.NOMBRE, A.SECUNDAR, C.NOMBRE, A.SECNIVEL2, D.NOMBRE " +
                                    " ORDER BY ejercicio, A.CODCUEN, A.PLANCONT, A.SECUNDAR, A.SECNIVEL2";
                    }
                    else
                    {
                        // The prefix LEFT(A.CODCUEN, n) is at once the selected cuenta and the
                        // leading group and sort key. For example, at level 2 the accounts 5700001
                        // and 5720003 both fall under 57 and are summed per plan and analytic
                        // pair.
                        strQry = " SELECT LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta " +
                                    ", F.NOMBRE     as definicion " +
                                    ", A.PLANCONT   as codplan    " +
                                    ", B.NOMBRE     as nomplan    " +
                                    ", A.SECUNDAR   as codigona1  " +
                                    ", C.NOMBRE     as nombrena1  " +
                                    ", A.SECNIVEL2  as codigona2  " +
                                    ", D.NOMBRE     as nombrena2  " +
                                    ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                    ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu            , 0.0 as haberacu           " +
                                    ", 0.0 as saldodeudoracu     , 0.0 as saldoacreedoracu   " +
                                    ", '' as GroupSageReports " +

                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " D ON A.SECNIVEL2 = D.CODIGO " +
                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                    " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                   " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                   " GROUP BY LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), F.NOMBRE, F.NOMBRE, A.PLANCONT, B.NOMBRE, A.SECUNDAR, C.NOMBRE, A.SECNIVEL2, D.NOMBRE " +
                                          " ORDER BY ejercicio, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.PLANCONT, A.SECUNDAR, A.SECNIVEL2";

                    }
                    break;
                // Account-first, grouped by account, plan and first analytic level. The sort
                // covers only account and plan, so when an account and plan have several
                // first-level codes, SQL leaves those rows in no defined order.
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA1:
                    if (nivelCuentas == 0)
                    {
                        // The first-level name comes from alias C. No second-level column is
                        // selected, so second-level differences are summed away within each
                        // account, plan and first-level group.
                        strQry = " SELECT A.CODCUEN    as cuenta    , E.NOMBRE     as definicion " +
                                                    ", A.PLANCONT   as codplan    , B.NOMBRE     as nomplan    " +
                                                    ", A.SECUNDAR   as codigona1  , C.NOMBRE     as nombrena1  " +
                                                    ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                                  ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                                    ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                                    ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                                    ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                                " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                                " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                    " GROUP BY A.CODCUEN, A.SECUNDAR, E.NOMBRE, A.PLANCONT, B.NOMBRE, C.NOMBRE " +
                                          " ORDER BY ejercicio, A.CODCUEN, A.PLANCONT";
                    }
                    else
                    {
                        // Truncated variant of the account-and-first-level layout. The prefix from
                        // NIVELn replaces the full account, and grouping still splits rows by plan
                        // and first-level code.
                        strQry = " SELECT LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta " +
                                     ", F.NOMBRE     as definicion " +
                                     ", A.PLANCONT   as codplan    " +
                                     ", B.NOMBRE     as nomplan    " +
                                     ", A.SECUNDAR   as codigona1  " +
                                     ", C.NOMBRE     as nombrena1  " +
                                     ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                    ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                     ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                     ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                     ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                    " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                    " GROUP BY LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.SECUNDAR,   F.NOMBRE, A.PLANCONT, B.NOMBRE, A.SECUNDAR, C.NOMBRE " +
                                        " ORDER BY ejercicio, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.PLANCONT";
                    }
                    break;
                // Account then plan, with no analytic-level columns. This is the coarsest
                // account-first layout, where each row sums every analytic code used for that
                // account in that plan.
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoPlanAnalitico:
                    if (nivelCuentas == 0)
                    {
                        // Only PLANS and CUENTAS are joined for names, because no analytic-level
                        // name is selected in this layout.
                        strQry = " SELECT A.CODCUEN    as cuenta    , E.NOMBRE     as definicion " +
                                     ", A.PLANCONT   as codplan    , B.NOMBRE     as nomplan    " +
                                     ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                     ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                     ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                     ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                     ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                      " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                      " GROUP BY A.CODCUEN, E.NOMBRE, A.PLANCONT, B.NOMBRE " +
                                    " ORDER BY ejercicio, A.CODCUEN, A.PLANCONT";
                    }
                    else
                    {
                        // Truncated variant. For example, at level 4 the accounts 6290001 and
                        // 6290002 under plan P2 give one row for prefix 6290, named from NIVEL4.
                        strQry = " SELECT  LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta " +
                                    ", F.NOMBRE     as definicion " +
                                    ", A.PLANCONT   as codplan    " +
                                    ", B.NOMBRE     as nomplan    " +
                                    ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                    ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                    ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                    ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                                    " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                                    " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                                    " GROUP BY LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), F.NOMBRE, A.PLANCONT, B.NOMBRE " +
                                    " ORDER BY ejercicio, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.PLANCONT";
                    }
                    break;
                // Second-level layout. The extra WHERE terms drop lines whose SECNIVEL2 is NULL or
                // empty, so the sums cover only lines that carry a second analytic level and can
                // be lower than the same account's sums in layouts without this filter.
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA2:
                    if (nivelCuentas == 0)
                    {
                        // Here alias C joins SECUNDAR on SECNIVEL2 rather than SECUNDAR, so
                        // nombrena2 is the second-level name and no nombrena1 column exists. For
                        // example, a line with SECNIVEL2 equal to '' is removed before grouping
                        // and never reaches any row.
                        strQry = " SELECT A.CODCUEN    as cuenta    , E.NOMBRE     as definicion " +
                                 ", A.PLANCONT   as codplan    , B.NOMBRE     as nomplan    " +
                                 ", A.SECNIVEL2   as codigona2  , C.NOMBRE     as nombrena2  " +
                                 ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                 ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                    DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                 ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                 ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                 ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECNIVEL2  = C.CODIGO "
                                     +
                                             " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                             " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " AND A.SECNIVEL2 IS NOT NULL AND A.SECNIVEL2 != '' " + sqlAuxFiltros +
                                             " GROUP BY A.CODCUEN, A.SECNIVEL2,  E.NOMBRE, A.PLANCONT, B.NOMBRE, C.NOMBRE " +
                                         " ORDER BY ejercicio, A.CODCUEN, A.PLANCONT";
                    }
                    else
                    {
                        // Truncated variant of the second-level layout. It keeps the same
                        // exclusion of NULL or empty SECNIVEL2 and the same join of alias C on
                        // SECNIVEL2.
                        strQry = " SELECT LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta " +
                                     ", F.NOMBRE     as definicion " +
                                     ", A.PLANCONT   as codplan    " +
                                     ", B.NOMBRE     as nomplan    " +
                                     ", A.SECNIVEL2   as codigona2  " +
                                     ", C.NOMBRE     as nombrena2  " +
                                     ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                     ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                     ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                     ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                     ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECNIVEL2  = C.CODIGO "
                                     +
                                     " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                     " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                     " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                     " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " AND A.SECNIVEL2 IS NOT NULL AND A.SECNIVEL2 != '' " + sqlAuxFiltros +
                                     " GROUP BY LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.SECNIVEL2,   F.NOMBRE, A.PLANCONT, B.NOMBRE, A.SECNIVEL2, C.NOMBRE " +
                                     " ORDER BY ejercicio, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.PLANCONT";
                    }
                    break;
                // Combined analytic-code layout. The first and second levels are joined into one
                // codigoanalitico and one nombreanalitico column instead of separate code and name
                // columns for each level.
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoCA:
                    if (nivelCuentas == 0)
                    {
                        // A.SECUNDAR, A.SECNIVEL2, C.NOMBRE and C2.NOMBRE are all in GROUP BY, so
                        // each MAX sees a single value per group and returns that group's code or
                        // name. For example, SECUNDAR '100  ' with SECNIVEL2 '20' gives '100.20',
                        // and SECNIVEL2 '' gives '100' with no dot. The names 'Ventas' and 'Norte'
                        // give 'Ventas.Norte', while a line with no C2 match leaves 'Ventas'.
                        strQry = " SELECT A.CODCUEN    as cuenta    , E.NOMBRE     as definicion " +
                                 ", A.PLANCONT   as codplan    , B.NOMBRE     as nomplan    " +
                                 ", RTRIM(MAX(A.SECUNDAR)) +(CASE WHEN MAX(A.SECNIVEL2) = '' THEN '' ELSE '.' END)+ RTRIM(MAX(A.SECNIVEL2)) AS codigoanalitico,"+
                                 " RTRIM(MAX(C.NOMBRE)) + (CASE WHEN MAX(C2.NOMBRE) IS NULL THEN '' ELSE '.' END) + "+ DB.SQLNvl("MAX(C2.NOMBRE)", "''") + " AS nombreanalitico " +
                                 ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                 ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                    DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                 ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                 ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                 ", '' as GroupSageReports " +

                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C2 ON A.SECNIVEL2  = C2.CODIGO "
                                     +
                                             " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                             " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                             " GROUP BY A.CODCUEN, A.SECUNDAR, A.SECNIVEL2, E.NOMBRE, A.PLANCONT, B.NOMBRE, C.NOMBRE, C2.NOMBRE " +
                                     " ORDER BY ejercicio, A.CODCUEN, A.PLANCONT, codigoanalitico";
                    }
                    else
                    {
                        // Truncated variant of the combined-code layout. The combined code and
                        // name are built the same way, and rows sort by account prefix, plan and
                        // then the combined code through its select alias.
                        strQry = " SELECT LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta " +
                                    ", F.NOMBRE     as definicion " +
                                    ", A.PLANCONT   as codplan    " +
                                    ", B.NOMBRE     as nomplan    " +
                                     ", RTRIM(MAX(A.SECUNDAR)) +(CASE WHEN MAX(A.SECNIVEL2) = '' THEN '' ELSE '.' END)+ RTRIM(MAX(A.SECNIVEL2)) AS codigoanalitico,"+
                                     " RTRIM(MAX(C.NOMBRE)) + (CASE WHEN MAX(C2.NOMBRE) IS NULL THEN '' ELSE '.' END) + "+ DB.SQLNvl("MAX(C2.NOMBRE)", "''") + " AS nombreanalitico " +
                                    ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                     ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                     ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                     ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                     ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C2 ON A.SECNIVEL2  = C2.CODIGO "
                                     +
                                     " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                     " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                     " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                     " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                     " GROUP BY LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.SECUNDAR, A.SECNIVEL2, F.NOMBRE, A.PLANCONT, B.NOMBRE, C.NOMBRE, C2.NOMBRE " +
                                     " ORDER BY ejercicio, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.PLANCONT, codigoanalitico";
                    }
                    break;
                // Plan, then second level, then account. It applies the same exclusion of NULL or
                // empty SECNIVEL2 as the account-first second-level layout, and alias C again
                // joins on SECNIVEL2.
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA2:
                    if (nivelCuentas == 0)
                    {
                        // The sort interleaves codes and names in the same sequence as the GROUP
                        // BY, so rows come out plan by plan, then second-level code by code, then
                        // account by account.
                        strQry = " SELECT A.PLANCONT  as codplan   , B.NOMBRE    as nomplan    " +
                                    ", A.SECNIVEL2  as codigona2  , C.NOMBRE    as nombrena2  " +
                                    ", A.CODCUEN   as cuenta     , E.NOMBRE    as definicion " +
                                    ", SUM(A.DEBE)      as debe  , SUM(A.HABER)     as haber " +
                                    ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu            , 0.0 as haberacu           " +
                                    ", 0.0 as saldodeudoracu     , 0.0 as saldoacreedoracu   " +
                                    ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECNIVEL2  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " AND A.SECNIVEL2 IS NOT NULL AND A.SECNIVEL2 != '' " + sqlAuxFiltros +
                                    " GROUP BY A.PLANCONT, B.NOMBRE, A.SECNIVEL2, C.NOMBRE, A.CODCUEN, E.NOMBRE " +
                                    " ORDER BY ejercicio, A.PLANCONT, B.NOMBRE, A.SECNIVEL2, C.NOMBRE, A.CODCUEN, E.NOMBRE  ";
                    }
                    else
                    {
                        // Truncated variant of the plan and second-level layout. The account
                        // prefix and its NIVELn name take the place of the full account in both
                        // the grouping and the sort.
                        strQry = " SELECT A.PLANCONT  as codplan    , B.NOMBRE    as nomplan     " +
                                    ", A.SECNIVEL2  as codigona2   , C.NOMBRE    as nombrena2   " +
                                    ", LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta " +
                                    ", F.NOMBRE     as definicion " +
                                    ", SUM(A.DEBE)      as debe   , SUM(A.HABER)     as haber  " +
                                    ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                    ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                    ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                    ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECNIVEL2  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                    " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " AND A.SECNIVEL2 IS NOT NULL AND A.SECNIVEL2 != '' " + sqlAuxFiltros +
                                    " GROUP BY  A.PLANCONT, B.NOMBRE, A.SECNIVEL2, C.NOMBRE, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), F.NOMBRE " +
                                    " ORDER BY ejercicio, A.PLANCONT, B.NOMBRE, A.SECNIVEL2, C.NOMBRE, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), F.NOMBRE  ";
                    }
                    break;
                // Plan-first layout using the combined analytic code and name built as in the
                // account-first combined layout.
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoCA:
                    if (nivelCuentas == 0)
                    {
                        // The full-code branch sorts by plan, plan name, the combined code alias,
                        // then account, so each plan's rows are grouped by analytic combination
                        // before account.
                        strQry = " SELECT A.PLANCONT  as codplan   , B.NOMBRE    as nomplan    " +
                                     ", RTRIM(MAX(A.SECUNDAR)) +(CASE WHEN MAX(A.SECNIVEL2) = '' THEN '' ELSE '.' END)+ RTRIM(MAX(A.SECNIVEL2)) AS codigoanalitico,"+
                                     " RTRIM(MAX(C.NOMBRE)) + (CASE WHEN MAX(C2.NOMBRE) IS NULL THEN '' ELSE '.' END) + "+ DB.SQLNvl("MAX(C2.NOMBRE)", "''") + " AS nombreanalitico " +
                                     ", A.CODCUEN   as cuenta     , E.NOMBRE    as definicion " +
                                     ", SUM(A.DEBE)      as debe  , SUM(A.HABER)     as haber " +
                                     ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                     ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                     ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                     ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C2 ON A.SECNIVEL2  = C2.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                    " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                    " GROUP BY A.PLANCONT, B.NOMBRE, A.SECUNDAR, A.SECNIVEL2, C.NOMBRE, C2.NOMBRE, A.CODCUEN, E.NOMBRE  " +
                                    " ORDER BY ejercicio, A.PLANCONT, B.NOMBRE, codigoanalitico , A.CODCUEN, E.NOMBRE  ";
                    }
                    else
                    {
                        // This branch selects cuenta first and sorts by account prefix, then plan,
                        // then combined code, so its rows follow account order, whereas the
                        // full-code branch of the same case follows plan order.
                        strQry = " SELECT LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta " +
                                    ", F.NOMBRE     as definicion " +
                                    ", A.PLANCONT   as codplan    " +
                                    ", B.NOMBRE     as nomplan    " +
                                     ", RTRIM(MAX(A.SECUNDAR)) +(CASE WHEN MAX(A.SECNIVEL2) = '' THEN '' ELSE '.' END)+ RTRIM(MAX(A.SECNIVEL2)) AS codigoanalitico,"+
                                     " RTRIM(MAX(C.NOMBRE)) + (CASE WHEN MAX(C2.NOMBRE) IS NULL THEN '' ELSE '.' END) + "+ DB.SQLNvl("MAX(C2.NOMBRE)", "''") + " AS nombreanalitico " +
                                    ", SUM(A.DEBE)  as debe       , SUM(A.HABER) as haber      " +
                                     ","+ DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", "0") +" as saldodeudor, "+
                                        DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", "0") +" as saldoacreedor " +
                                     ", 0.0 as debeacu             , 0.0 as haberacu            " +
                                     ", 0.0 as saldodeudoracu      , 0.0 as saldoacreedoracu    " +
                                     ", '' as GroupSageReports " +
                                    " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A  INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON A.EMPRESA = ASIENTOS.EMPRESA AND A.ASI = ASIENTOS.ASI " +

                                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " B ON A.PLANCONT  = B.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C ON A.SECUNDAR  = C.CODIGO "
                                     +
                                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " C2 ON A.SECNIVEL2  = C2.CODIGO "
                                     +
                                     " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " E ON A.CODCUEN   = E.CODIGO " +
                                     " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                     " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                     " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " " + sqlAuxFiltros +
                                     " GROUP BY LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.SECUNDAR, A.SECNIVEL2, F.NOMBRE, A.PLANCONT, B.NOMBRE, C.NOMBRE, C2.NOMBRE " +
                                     " ORDER BY ejercicio, LEFT(A.CODCUEN," + nivelCuentas.ToString() + "), A.PLANCONT, codigoanalitico";
                    }
                    break;

            }

            // The per-entry query follows the same nivelCuentas choice, so its cuenta column has
            // the same granularity as the main table's cuenta: full code at zero, prefix
            // otherwise.
            if (nivelCuentas == 0)
            {
                // Returns the header's CUENTA, DEBE, HABER and ASI for each entry with at least
                // one analytic line where DEBE or HABER is not zero. DISTINCT folds the identical
                // rows produced when one header has several analytic lines; for example, entry 57
                // with three non-zero lines gives one row. Unlike the main queries, lines with
                // both amounts zero are excluded here.
                strQry2 = " SELECT DISTINCT ASI.CUENTA, ASI.DEBE, ASI.HABER,  ASI.ASI " +
                                                   " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A " +
                                                   " INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASI " +
                                                   " ON A.ASI = ASI.ASI AND A.EMPRESA = ASI.EMPRESA " +
                                                   " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " AND (A.DEBE <> 0 OR A.HABER <> 0) " + sqlAuxFiltros +
                                                   " ORDER BY ejercicio, ASI.CUENTA ";
            }
            else
            {
                // At a non-zero level, cuenta is the analytic line's truncated code rather than
                // ASI.CUENTA, and DISTINCT also covers that prefix. One header therefore appears
                // once for each distinct prefix among its lines. The INNER JOIN on NIVELn drops
                // lines whose prefix has no row there, as in the main query.
                strQry2 = " SELECT DISTINCT LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") as cuenta, ASI.DEBE, ASI.HABER,  ASI.ASI " +
                                                  " FROM " + DB.SQLDatabase("", "OTRASIEN") + " A " +
                                                   " INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASI " +
                                                   " ON A.ASI = ASI.ASI AND A.EMPRESA = ASI.EMPRESA " +
                                                   " INNER JOIN " + DB.SQLDatabase("", "NIVEL" + nivelCuentas.ToString()) + " F " +
                                                   " ON LEFT(A.CODCUEN," + nivelCuentas.ToString() + ") = F.CODIGO " +
                                                   " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " AND (A.DEBE <> 0 OR A.HABER <> 0) " + sqlAuxFiltros +
                                                   " ORDER BY ejercicio, LEFT(A.CODCUEN," + nivelCuentas.ToString() + ")";
            }
            // The main query runs across the exercises in _Ejercicios, and the post-processing
            // below happens only when the call reports success.
            if (DB.SQLExecEjer(strQry, ref table, _Ejercicios))
            {
                // Each of the twenty queries selects the four ...acu placeholders, so after any of
                // them succeeds these removals find their columns. The check reads the field
                // lAcumulado, not the bAcumulado argument.
                if (!lAcumulado)
                {
                    table.Columns.Remove("debeacu");
                    table.Columns.Remove("haberacu");
                    table.Columns.Remove("saldodeudoracu");
                    table.Columns.Remove("saldoacreedoracu");
                }
                // The four name columns are passed by ref to suprimirEspaciosCampo in every
                // layout. This includes layouts whose result has no nombrena1 or nombrena2 column,
                // and the combined layouts that carry nombreanalitico instead.
                suprimirEspaciosCampo("nomplan", ref table);
                suprimirEspaciosCampo("nombrena1", ref table);
                suprimirEspaciosCampo("nombrena2", ref table);
                suprimirEspaciosCampo("definicion", ref table);
            }
            // The per-entry query runs after the main one whether or not that succeeded. Its
            // return value is not checked, so tableTotalesPorCuenta holds whatever this call
            // leaves in it.
            DB.SQLExecEjer(strQry2, ref tableTotalesPorCuenta, _Ejercicios);
            // The main table is returned even when its query reported failure. In that case no
            // placeholder columns were removed and no name columns were passed to
            // suprimirEspaciosCampo.
            return table;
        }
    }
}
