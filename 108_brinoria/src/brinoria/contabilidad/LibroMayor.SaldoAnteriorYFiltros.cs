/*
 * Builds the earlier-balance rows that open each account in the ledger listing, along with the
 * option fields and filter strings those rows depend on. RecuperarOpcionesListado and
 * RecuperarFiltrosListado read the listing's options and filters into fields.
 * RecuperarFiltrosListado returns two filters: one for the listing itself, and one that carries
 * the account filters and stops the day before the period starts.
 * TratamientoAcumuladoSaldoAnterior sums the earlier movements per company and account and adds a
 * row for each account already in the results. It then re-sorts the results and recomputes
 * balances. When analytic detail is on, it hands anchor rows to
 * TratamientoAcumuladoSaldoAnteriorAnaliticas, which inserts per-plan analytic rows beneath them.
 * The flags incluirSecundarias and usarFiltroSecundarias decide whether the analytic conditions
 * and the DatosSecundaria join are added to each query.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.contabilidad.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class LibroMayor : Listados
    {
        /// <summary>
        /// tdtResultados is passed by ref because the sort near the end replaces it with a new
        /// table built from the sorted view, and the caller must receive that new table.
        /// </summary>
        private void TratamientoAcumuladoSaldoAnterior(string filtroFecha, ref DataTable tdtResultados)
        {

            // The default of true applies to every existing row and to each earlier-balance row
            // added below, since none of them set it. Only the analytic rows inserted by
            // TratamientoAcumuladoSaldoAnteriorAnaliticas set it to false.
            DataColumn lAcumularSaldo = new DataColumn("AcumularSaldo", typeof(Boolean)) { DefaultValue = true };
            tdtResultados.Columns.Add(lAcumularSaldo);
            // Collects the account code plus exercise of every account that received an
            // earlier-balance row. These keys later find the anchor rows for the analytic detail.
            List<string> lcCuentasConAcumulados = new List<string>();
            string queryAcumulados = "";
            string queryFiltroAsiSoloAnaliticas = "";
            string queryFiltroAsiTodas = "";
            string queryFiltroAgrupacion = "";

            DataTable ldtAcumuladosAnteriores = new DataTable(); ;


            // Groups by company and account, and also by nivel3.CLIENTE and PROVEEDOR, matched on
            // the account's first three characters. MIN(FECHA) gives the group's earliest date.
            // When filtroFecha ends before the period, that date precedes all of the account's
            // period movements.
            queryAcumulados = " SELECT ASIENTOS.EMPRESA, ASIENTOS.CUENTA, MAX(CUENTAS.NOMBRE) AS NOMBRECUENTA, MIN(ASIENTOS.FECHA) AS FECHA, SUM(DEBE) AS DEBE, SUM(HABER) AS HABER "
                + ",SUM(DEBEDIV * " + GetCoeficienteDivisa() + ") AS DIVISA_DEBE, SUM(HABERDIV * " + GetCoeficienteDivisa() + ") AS DIVISA_HABER "
                + " FROM " + brinoria.db.DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS "
                + " LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "CUENTAS") + " CUENTAS ON ASIENTOS.CUENTA = CUENTAS.CODIGO "
                + " LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "NIVEL3") + " nivel3 ON SUBSTRING(ASIENTOS.CUENTA,1,3) = nivel3.CODIGO ";

            queryFiltroAgrupacion = " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false, "") + " ";

            // The analytic WHERE clause is only built under these flags; otherwise
            // queryFiltroAsiSoloAnaliticas starts empty. It is only used below when
            // incluirSecundarias is true, so on that path it always begins with this WHERE.
            if (incluirSecundarias || usarFiltroSecundarias)
            {
                string filtroQueryCuentaOtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "OTRASIEN", "CODCUEN", Listados._Operador_Condicional.And);
                string filtroQueryPlanAnaliticoOtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.PlanAnalitico, "OTRASIEN", "PLANCONT", Listados._Operador_Condicional.And);
                string filtroQueryAnaliticaNivel1OtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel1, "OTRASIEN", "SECUNDAR", Listados._Operador_Condicional.And);
                string filtroQueryAnaliticaNivel2OtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel2, "OTRASIEN", "SECNIVEL2", Listados._Operador_Condicional.And);
                // The condition DEBE + HABER != 0 drops analytic lines that have no amount posted.
                queryFiltroAsiSoloAnaliticas = " WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "") +
                      filtroQueryCuentaOtrasSin + filtroQueryPlanAnaliticoOtrasSin + filtroQueryAnaliticaNivel1OtrasSin + filtroQueryAnaliticaNivel2OtrasSin + " and OTRASIEN.DEBE + OTRASIEN.HABER != 0 ";

            }

            // Both filters receive the same entry-type exclusions and date filter, written against
            // the ASIENTOS alias. The analytic query joins ASIENTOS, so the alias resolves there
            // as well.
            queryFiltroAgrupacion += AsientoTipo.Libros(excluirAsientoApertura, excluirAsientoCierre, "ASIENTOS");
            queryFiltroAsiSoloAnaliticas += AsientoTipo.Libros(excluirAsientoApertura, excluirAsientoCierre, "ASIENTOS");

            queryFiltroAgrupacion += filtroFecha;
            queryFiltroAsiSoloAnaliticas += filtroFecha;

            string groupByAux = " GROUP BY ASIENTOS.EMPRESA, ASIENTOS.CUENTA, nivel3.CLIENTE, nivel3.PROVEEDOR ";

            // Runs over the exercises in _Ejercicios. Each result row is then read for CUENTA and
            // EJERCICIO to build its key.
            DB.SQLExecEjer(queryAcumulados + queryFiltroAgrupacion + groupByAux,
                                        ref ldtAcumuladosAnteriores, this._Ejercicios);

            if (ldtAcumuladosAnteriores.Rows.Count > 0)
            {
                Boolean calcularSaldo = false;
                foreach (DataRow ldrAcumulados in ldtAcumuladosAnteriores.Rows)
                {
                    String lcCuenta = Convert.ToString(ldrAcumulados["CUENTA"]).TrimEnd();
                    String lcEjercicio = Convert.ToString(ldrAcumulados["EJERCICIO"]).TrimEnd();

                    // An earlier balance is added only for accounts that already have a row in the
                    // results, so an account with no row there gets none even if it has earlier
                    // movements.
                    if (tdtResultados.AsEnumerable().Where(r => r.Field<string>("cuenta") == lcCuenta).Any())
                    {
                        DataRow ldrAcumulado = tdtResultados.NewRow();
                        ldrAcumulado["EJERCICIO"] = ldrAcumulados["EJERCICIO"];
                        ldrAcumulado["empresa"] = ldrAcumulados["EMPRESA"];
                        ldrAcumulado["cuenta"] = ldrAcumulados["CUENTA"];
                        ldrAcumulado["nombrecuenta"] = ldrAcumulados["NOMBRECUENTA"];
                        ldrAcumulado["fecha"] = ldrAcumulados["FECHA"];
                        ldrAcumulado["debe"] = ldrAcumulados["DEBE"];
                        ldrAcumulado["haber"] = ldrAcumulados["HABER"];
                        ldrAcumulado["divisa_debe"] = ldrAcumulados["DIVISA_DEBE"];
                        ldrAcumulado["divisa_haber"] = ldrAcumulados["DIVISA_HABER"];
                        // The balance columns start at zero and numero at 0. The balances are
                        // filled in by CalcularSaldo after the sort.
                        ldrAcumulado["saldo"] = 0.0m;
                        ldrAcumulado["divisa_saldo"] = 0.0m;
                        ldrAcumulado["numero"] = 0;
                        ldrAcumulado["definicion"] = _cLiteralAcumuladoAnterior;
                        // Written only when the results carry this column. The account's own
                        // earlier-balance row is marked false, while the analytic rows inserted
                        // later are marked true.
                        if (tdtResultados.Columns.Contains("acumulable_analitica"))
                        {
                            ldrAcumulado["acumulable_analitica"] = false;
                        }
                        tdtResultados.Rows.Add(ldrAcumulado);
                        // The key is a plain concatenation, so account 430 in exercise 5 gives
                        // "4305". TratamientoAcumuladoSaldoAnteriorAnaliticas builds the same key
                        // to test membership.
                        lcCuentasConAcumulados.Add(lcCuenta + lcEjercicio);
                        calcularSaldo = true;
                    }

                }
                // Sorting by account and then date puts each earlier-balance row ahead of that
                // account's later movements. ToTable creates new DataRow objects, so rows taken
                // from the old table would not be found in the new one; that is why the anchors
                // are looked up again below.
                tdtResultados.DefaultView.Sort = "cuenta, fecha";
                tdtResultados = tdtResultados.DefaultView.ToTable();
                // Balances are recomputed only when at least one earlier-balance row was added.
                if (calcularSaldo)
                {
                    CalcularSaldo(ref tdtResultados, true);
                }
            }


            if (incluirSecundarias)
            {
                Dictionary<string, DataRow> needAcumulados = new Dictionary<string, DataRow>();
                foreach (string lcCuenta in lcCuentasConAcumulados)
                {
                    // Dictionary.Add throws ArgumentException when a key repeats, so a key already
                    // taken by another company's earlier-balance row is added only once.
                    if (needAcumulados.ContainsKey(lcCuenta))
                        continue;
                    // Each key maps to the first row of that account and exercise in the sorted
                    // table. The analytic rows are inserted right after this anchor.
                    needAcumulados.Add(
                        lcCuenta,
                        tdtResultados.AsEnumerable().Where(r => String.Concat(r.Field<string>("cuenta"), r.Field<string>("EJERCICIO")) == lcCuenta).FirstOrDefault()
                            );
                }

                // analiticas
                TratamientoAcumuladoSaldoAnteriorAnaliticas(queryFiltroAsiSoloAnaliticas, needAcumulados, ref tdtResultados);
            }
        }
        /// <summary>
        /// Fills ldtAnaliticaAcum with earlier analytic sums per company, plan, level-1 code,
        /// level-2 code and account, ordered by plan, levels and account. Unlike
        /// TratamientoAcumuladoSaldoAnteriorAnaliticas, it inserts nothing into the results table.
        /// </summary>
        private void TratamientoAcumuladoSaldoAnteriorOrdenadoPlan(string filtroFecha, ref DataTable ldtAnaliticaAcum)
        {
            string filtroPlanificacionRequired = string.Empty;

            string queryAnaliticaAcum = "";

            // codigoanalitico adds a dot and level 2 only when level 2 is present: SECUNDAR "A1 "
            // with SECNIVEL2 "B2" gives "A1.B2", and with SECNIVEL2 '' gives "A1". The NA2 sums
            // count only lines whose SECNIVEL2 is not '', so NA1 minus NA2 is the amount posted
            // without a level 2.
            queryAnaliticaAcum = @"SELECT OTRASIEN.EMPRESA, 
                              OTRASIEN.CODCUEN AS CUENTA, 
                              OTRASIEN.plancont as CODPLAN, 
                              COALESCE(PLANS.NOMBRE, '') AS NOMPLAN,
	                          OTRASIEN.Secundar as codigona1,
	                          OTRASIEN.Secnivel2 as codigona2,
                              COALESCE(RTRIM(OTRASIEN.SECUNDAR), '') + case when(COALESCE(OTRASIEN.SECNIVEL2, '') != '') then('.' + COALESCE(RTRIM(OTRASIEN.SECNIVEL2), '')) else ('') END AS codigoanalitico,
                              SUM(OTRASIEN.DEBE) AS DEBENA1, 
                              SUM(OTRASIEN.HABER) AS HABERNA1,
                              SUM(CASE SECNIVEL2 WHEN '' THEN CAST(0 AS DECIMAL) ELSE OTRASIEN.DEBE END) AS DEBENA2, 
                              SUM(CASE SECNIVEL2 WHEN '' THEN CAST(0 AS DECIMAL) ELSE OTRASIEN.HABER END) AS HABERNA2,
                              SUM(OTRASIEN.DEBEDIV * " + GetCoeficienteDivisa() + @") AS DIVISA_DEBENA1, 
                              SUM(OTRASIEN.HABERDIV * " + GetCoeficienteDivisa() + @") AS DIVISA_HABERNA1,
                              SUM(CASE SECNIVEL2 WHEN '' THEN CAST(0 AS DECIMAL) ELSE OTRASIEN.DEBEDIV END * " + GetCoeficienteDivisa() + @") AS DIVISA_DEBENA2,
                              SUM(CASE SECNIVEL2 WHEN '' THEN CAST(0 AS DECIMAL) ELSE OTRASIEN.HABERDIV END * " + GetCoeficienteDivisa() + @") AS DIVISA_HABERNA2
                     FROM " + brinoria.db.DB.SQLDatabase("", "OTRASIEN") + @" OTRASIEN
                     INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ASIENTOS") + @" ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI
                     LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "PLANS") + @" PLANS ON OTRASIEN.plancont = PLANS.CODIGO";

            if (incluirSecundarias || usarFiltroSecundarias)
            {
                string filtroQueryCuentaOtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "OTRASIEN", "CODCUEN", Listados._Operador_Condicional.And);
                string filtroQueryPlanAnaliticoOtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.PlanAnalitico, "OTRASIEN", "PLANCONT", Listados._Operador_Condicional.And);
                string filtroQueryAnaliticaNivel1OtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel1, "OTRASIEN", "SECUNDAR", Listados._Operador_Condicional.And);
                string filtroQueryAnaliticaNivel2OtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel2, "OTRASIEN", "SECNIVEL2", Listados._Operador_Condicional.And);

                // DatosSecundaria keeps only entries that have at least one analytic line matching
                // the filters with a nonzero amount. Grouping it by EMPRESA and ASI yields one row
                // per entry, so the inner join does not multiply the summed amounts.
                queryAnaliticaAcum += @" INNER JOIN (
                            SELECT OTRASIEN.EMPRESA, 
                                   OTRASIEN.ASI
                            FROM " + brinoria.db.DB.SQLDatabase("", "OTRASIEN") + @" OTRASIEN
                            LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "SECUNDAR") + @" SECUNDARN1 ON OTRASIEN.SECUNDAR = SECUNDARN1.CODIGO and SECUNDARN1.NIVEL = 1
                            LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "SECUNDAR") + @" SECUNDARN2 ON OTRASIEN.SECNIVEL2 = SECUNDARN2.CODIGO and SECUNDARN2.NIVEL = 2
                            LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "PLANS") + @" PLANS ON PLANS.CODIGO = OTRASIEN.PLANCONT
                            WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "") +
                   filtroQueryCuentaOtrasSin + filtroQueryPlanAnaliticoOtrasSin + filtroQueryAnaliticaNivel1OtrasSin + filtroQueryAnaliticaNivel2OtrasSin + @" AND OTRASIEN.DEBE + OTRASIEN.HABER != 0
                            GROUP BY OTRASIEN.EMPRESA, OTRASIEN.ASI
                        ) DatosSecundaria on ASIENTOS.ASI = DatosSecundaria.Asi AND ASIENTOS.Empresa = DatosSecundaria.Empresa";

                // Repeats the same conditions on the outer OTRASIEN, so only the matching analytic
                // lines are summed rather than every line of a matching entry.
                filtroPlanificacionRequired = " WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "") +
                       filtroQueryCuentaOtrasSin + filtroQueryPlanAnaliticoOtrasSin + filtroQueryAnaliticaNivel1OtrasSin + filtroQueryAnaliticaNivel2OtrasSin + " AND OTRASIEN.DEBE + OTRASIEN.HABER != 0 ";

            }

            filtroPlanificacionRequired += AsientoTipo.Libros(excluirAsientoApertura, excluirAsientoCierre, "ASIENTOS");

            filtroPlanificacionRequired += filtroFecha;

            // plancont <> '' leaves out analytic lines that have no plan.
            queryAnaliticaAcum = queryAnaliticaAcum +
            filtroPlanificacionRequired + @" AND OTRASIEN.plancont <> ''
                        GROUP BY OTRASIEN.EMPRESA, OTRASIEN.plancont, OTRASIEN.Secundar, OTRASIEN.Secnivel2, OTRASIEN.CODCUEN, PLANS.NOMBRE
                        ORDER BY PLANCONT, SECUNDAR, SECNIVEL2, CODCUEN ";

            DB.SQLExecEjer(queryAnaliticaAcum,
                            ref ldtAnaliticaAcum, this._Ejercicios);



        }

        /// <summary>
        /// For each account in dicRowAcumulados, inserts one earlier analytic row per company and
        /// plan directly under the anchor row. queryFiltroAsi must already begin with WHERE and
        /// hold the entry-type and date conditions.
        /// </summary>
        private void TratamientoAcumuladoSaldoAnteriorAnaliticas(string queryFiltroAsi, Dictionary<string, DataRow> dicRowAcumulados, ref DataTable tdtResultados)
        {
            string queryAnaliticaAcum = "";

            DataTable ldtAnaliticaAcum = new DataTable();

            // Sums per plan and account only, without the level codes. DEBE and HABER fill the
            // level-1 columns, and the NA2 sums count only lines that have a level 2.
            queryAnaliticaAcum = "SELECT OTRASIEN.EMPRESA, OTRASIEN.CODCUEN AS CUENTA, OTRASIEN.plancont as PLANCONT, COALESCE(PLANS.NOMBRE, '') AS NOMPLAN " +
                ",SUM(OTRASIEN.DEBE) AS DEBE, SUM(OTRASIEN.HABER) AS HABER " +
                ",SUM(CASE SECNIVEL2 WHEN '' THEN CAST(0 AS DECIMAL) ELSE OTRASIEN.DEBE END) AS DEBENA2 " +
                ",SUM(CASE SECNIVEL2 WHEN '' THEN CAST(0 AS DECIMAL) ELSE OTRASIEN.HABER END) AS HABERNA2 " +
                ",SUM(OTRASIEN.DEBEDIV * " + GetCoeficienteDivisa() + ") AS DIVISA_DEBE " +
                ",SUM(OTRASIEN.HABERDIV * " + GetCoeficienteDivisa() + ") AS DIVISA_HABER " +
                ",SUM(CASE SECNIVEL2 WHEN '' THEN CAST(0 AS DECIMAL) ELSE OTRASIEN.DEBEDIV " + " END * " + GetCoeficienteDivisa() + ") AS DIVISA_DEBENA2 " +
                ",SUM(CASE SECNIVEL2 WHEN '' THEN CAST(0 AS DECIMAL) ELSE OTRASIEN.HABERDIV END * " + GetCoeficienteDivisa() + ") AS DIVISA_HABERNA2 " +
                " FROM " + brinoria.db.DB.SQLDatabase("", "OTRASIEN") + @" OTRASIEN
                     INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ASIENTOS") + @" ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI
                     LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "PLANS") + @" PLANS ON OTRASIEN.plancont = PLANS.CODIGO
                     ";
            if (incluirSecundarias || usarFiltroSecundarias)
            {
                string filtroQueryCuentaOtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "OTRASIEN", "CODCUEN", Listados._Operador_Condicional.And);
                string filtroQueryPlanAnaliticoOtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.PlanAnalitico, "OTRASIEN", "PLANCONT", Listados._Operador_Condicional.And);
                string filtroQueryAnaliticaNivel1OtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel1, "OTRASIEN", "SECUNDAR", Listados._Operador_Condicional.And);
                string filtroQueryAnaliticaNivel2OtrasSin = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel2, "OTRASIEN", "SECNIVEL2", Listados._Operador_Condicional.And);

                queryAnaliticaAcum += @" INNER JOIN (" +
                                    "SELECT OTRASIEN.EMPRESA, OTRASIEN.ASI " +
                                    " FROM " + brinoria.db.DB.SQLDatabase("", "OTRASIEN") + @" OTRASIEN
                                     LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "SECUNDAR") + @" SECUNDARN1 ON OTRASIEN.SECUNDAR = SECUNDARN1.CODIGO and SECUNDARN1.NIVEL = 1
                                     LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "SECUNDAR") + @" SECUNDARN2 ON OTRASIEN.SECNIVEL2 = SECUNDARN2.CODIGO and SECUNDARN2.NIVEL = 2 
                                      LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "PLANS") + @" PLANS ON PLANS.CODIGO = OTRASIEN.PLANCONT
                                     WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "") +
                                     filtroQueryCuentaOtrasSin + filtroQueryPlanAnaliticoOtrasSin + filtroQueryAnaliticaNivel1OtrasSin + filtroQueryAnaliticaNivel2OtrasSin +
                                     @" and OTRASIEN.DEBE + OTRASIEN.HABER != 0 " +
                                     " GROUP BY OTRASIEN.EMPRESA, OTRASIEN.ASI " +
            ") DatosSecundaria on ASIENTOS.ASI = DatosSecundaria.Asi AND ASIENTOS.Empresa = DatosSecundaria.Empresa ";
            }

            // The descending plan order works together with the insertion at a fixed position
            // below, and brings the plans out ascending under each anchor.
            queryAnaliticaAcum = queryAnaliticaAcum +
                queryFiltroAsi +
                @"AND OTRASIEN.plancont <> ''
                  GROUP BY OTRASIEN.EMPRESA, OTRASIEN.plancont, OTRASIEN.CODCUEN, PLANS.NOMBRE
                  ORDER BY CODCUEN, PLANCONT DESC ";

            // Agrupacion: por cuenta
            DB.SQLExecEjer(queryAnaliticaAcum,
                            ref ldtAnaliticaAcum, this._Ejercicios);

            if (ldtAnaliticaAcum.Rows.Count > 0)
            {
                foreach (DataRow ldrAnaliticaAcum in ldtAnaliticaAcum.Rows)
                {
                    String lcCuenta = Convert.ToString(ldrAnaliticaAcum["CUENTA"]).TrimEnd();
                    String lcEjercicio = Convert.ToString(ldrAnaliticaAcum["EJERCICIO"]).TrimEnd();

                    // Rows whose account and exercise did not receive an earlier-balance row are
                    // skipped.
                    if (dicRowAcumulados.ContainsKey(lcCuenta + lcEjercicio))
                    {
                        DataRow ldrAnaliticaAcumulada = tdtResultados.NewRow();
                        ldrAnaliticaAcumulada["EJERCICIO"] = ldrAnaliticaAcum["EJERCICIO"];
                        ldrAnaliticaAcumulada["empresa"] = ldrAnaliticaAcum["EMPRESA"];
                        ldrAnaliticaAcumulada["cuenta"] = ldrAnaliticaAcum["CUENTA"];
                        // Name and date are copied from the anchor row, so the analytic row sits
                        // with the account's earlier balance.
                        ldrAnaliticaAcumulada["nombrecuenta"] = dicRowAcumulados[lcCuenta + lcEjercicio]["NOMBRECUENTA"];
                        ldrAnaliticaAcumulada["fecha"] = dicRowAcumulados[lcCuenta + lcEjercicio]["FECHA"]; ;
                        // debe and haber stay at zero, so the analytic amounts live only in the
                        // na1 and na2 columns. saldo is DBNull, and no balance is recomputed after
                        // these inserts.
                        ldrAnaliticaAcumulada["debe"] = 0.00;
                        ldrAnaliticaAcumulada["haber"] = 0.00;
                        ldrAnaliticaAcumulada["debena1"] = ldrAnaliticaAcum["DEBE"];
                        ldrAnaliticaAcumulada["haberna1"] = ldrAnaliticaAcum["HABER"];
                        ldrAnaliticaAcumulada["debena2"] = ldrAnaliticaAcum["DEBENA2"];
                        ldrAnaliticaAcumulada["haberna2"] = ldrAnaliticaAcum["HABERNA2"];
                        ldrAnaliticaAcumulada["divisa_debena1"] = ldrAnaliticaAcum["DIVISA_DEBE"];
                        ldrAnaliticaAcumulada["divisa_haberna1"] = ldrAnaliticaAcum["DIVISA_HABER"];
                        ldrAnaliticaAcumulada["divisa_debena2"] = ldrAnaliticaAcum["DIVISA_DEBENA2"];
                        ldrAnaliticaAcumulada["divisa_haberna2"] = ldrAnaliticaAcum["DIVISA_HABERNA2"];
                        ldrAnaliticaAcumulada["saldo"] = DBNull.Value;
                        ldrAnaliticaAcumulada["divisa_saldo"] = DBNull.Value;
                        ldrAnaliticaAcumulada["numero"] = 0;
                        // The description is the earlier-balance literal, two spaces, and the
                        // trimmed plan name.
                        ldrAnaliticaAcumulada["definicion"] = _cLiteralAcumuladoAnterior + "  " + Convert.ToString(ldrAnaliticaAcum["NOMPLAN"]).TrimEnd();
                        if (tdtResultados.Columns.Contains("AcumularSaldo"))
                        {
                            ldrAnaliticaAcumulada["AcumularSaldo"] = false;
                        }
                        if (tdtResultados.Columns.Contains("acumulable_analitica"))
                        {
                            ldrAnaliticaAcumulada["acumulable_analitica"] = true;
                        }
                        // The plan code and the zeroed analytic totals are only set when grouping
                        // by plan.
                        if (_tipoAgrupacion == TipoAgrupacion.Plan)
                        {
                            ldrAnaliticaAcumulada["codplan"] = ldrAnaliticaAcum["PLANCONT"];
                            ldrAnaliticaAcumulada["codigona1"] = "";
                            ldrAnaliticaAcumulada["codigona2"] = "";
                            ldrAnaliticaAcumulada["debeanaliticas"] = 0.0;
                            ldrAnaliticaAcumulada["haberanaliticas"] = 0.0;
                            ldrAnaliticaAcumulada["divisa_debeanaliticas"] = 0.0;
                            ldrAnaliticaAcumulada["divisa_haberanaliticas"] = 0.0;
                        }

                        // Every row for an account goes directly after the anchor and pushes
                        // earlier inserts down. Rows for plans P2 then P1 arrive in that order: P2
                        // lands at anchor+1, then P1 takes anchor+1 and P2 moves to anchor+2,
                        // leaving P1 before P2.
                        int indexRowAcum = tdtResultados.Rows.IndexOf(dicRowAcumulados[lcCuenta + lcEjercicio]) + 1;
                        tdtResultados.Rows.InsertAt(ldrAnaliticaAcumulada, indexRowAcum);
                    }

                }
            }

        }

        /// <summary>
        /// Appends to both strings by ref. tcFiltrosFormulario becomes the listing filter, and
        /// tcFiltroFecha becomes the filter that ends the day before the period.
        /// </summary>
        private void RecuperarFiltrosListado(ref string tcFiltrosFormulario, ref string tcFiltroFecha)
        {
            tcFiltrosFormulario += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta", Listados._Operador_Condicional.And);

            // The level filters compare the first 1, 2, 3 or 4 characters of the account code.
            tcFiltrosFormulario += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel1, "", "LEFT(ASIENTOS.cuenta,1)", Listados._Operador_Condicional.And, true);
            tcFiltrosFormulario += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel2, "", "LEFT(ASIENTOS.cuenta,2)", Listados._Operador_Condicional.And, true);
            tcFiltrosFormulario += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel3, "", "LEFT(ASIENTOS.cuenta,3)", Listados._Operador_Condicional.And, true);
            tcFiltrosFormulario += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel4, "", "LEFT(ASIENTOS.cuenta,4)", Listados._Operador_Condicional.And, true);

            // Copied at this point, so the earlier-balance filter keeps the account and level
            // filters but none of the analytic, period-date or counterpart filters appended
            // afterwards.
            tcFiltroFecha = tcFiltrosFormulario;
            // These analytic filters name columns of the DatosSecundaria alias.
            string queryAnaliticas = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", Listados._Operador_Condicional.And, true);
            queryAnaliticas += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", Listados._Operador_Condicional.And, true);
            queryAnaliticas += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", Listados._Operador_Condicional.And, true);
            queryAnaliticas += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", Listados._Operador_Condicional.And, true);
            // Reset on every call, then set only when some analytic filter is present. The
            // Tratamiento methods read this flag to add the DatosSecundaria join.
            usarFiltroSecundarias = false;
            if (!string.IsNullOrWhiteSpace(queryAnaliticas))
            {
                usarFiltroSecundarias = true;
                tcFiltrosFormulario += queryAnaliticas;
            }

            tcFiltrosFormulario += _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "ASIENTOS", "fecha", Listados._Operador_Condicional.And);
            Dictionary<string, object> ldicFiltros = new Dictionary<string, object>();
            // The earlier bound is one day before the period start: a FechaDesde on the 1st of a
            // month gives the last day of the previous month. FechaUnico works the same way, and
            // both add a DateTime, while the remaining branches add a string formatted with
            // _CustomFormatDate.
            if (_Filtros.ContainsKey("FechaDesde"))
                ldicFiltros.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaDesde"])).AddDays(-1));
            else if (_Filtros.ContainsKey("FechaUnico"))
                ldicFiltros.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaUnico"])).AddDays(-1));
            else
            if (_Filtros.ContainsKey("FechaLista"))
            {
                // Starting at MaxValue means any parsed date replaces it, so the earliest listed
                // date wins. With an empty list, the bound is one day before MaxValue.
                // DateTime.Parse throws FormatException on text it cannot read.
                DateTime ldDesde = DateTime.MaxValue;
                foreach (string ls in (List<string>)_Filtros["FechaLista"])
                {
                    DateTime l = DateTime.Parse(ls);
                    if (l < ldDesde)
                    {
                        ldDesde = l;
                    }
                }
                ldicFiltros.Add("FechaHasta", ldDesde.AddDays(-1).ToString(EW_GLOBAL._CustomFormatDate));
            }
            else
                ldicFiltros.Add("FechaHasta", DateTime.MinValue.ToString(EW_GLOBAL._CustomFormatDate));

            tcFiltroFecha = tcFiltroFecha + _Filtro_Fecha(ldicFiltros, Listados._Tipo_Filtro_Fecha.Fecha, "ASIENTOS", "fecha", Listados._Operador_Condicional.And);

            // The counterpart filter narrows only the listing, not the earlier balance.
            string _cFiltroContrapartida = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Contrapar, "ASIENTOS", "contrapar", Listados._Operador_Condicional.And);
            tcFiltrosFormulario += _cFiltroContrapartida;

        }

        /// <summary>
        /// Loads the option fields that the filter and earlier-balance methods read, such as the
        /// entry-type exclusions, incluirSecundarias and _tipoAgrupacion.
        /// </summary>
        private void RecuperarOpcionesListado()
        {
            excluirAsientoApertura = _Opcion_Logico("lExcluirasientodeap", false);
            excluirAsientoCierre = _Opcion_Logico("lExcluirasientodeci", false);
            excluirSaldoCero = _Opcion_Logico("lExcluircuentascons", false);
            incluirDatosIva = _Opcion_Logico("lDatoscontrapartida", false);
            incluirObservaciones = _Opcion_Logico("lIncluirobservacion", false);
            incluirSecundarias = _Opcion_Logico("lIncluirdetalleanal", false);
            // With no stored value, the option defaults to 0 before the cast.
            _tipoOrden = (TipoOrden)_Opcion_Entero("nCuentacontablePla", 0);
            // An empty option gives grouping 1. Any other value must parse as an integer, or
            // Convert.ToInt32 throws FormatException.
            _tipoAgrupacion = (TipoAgrupacion)(string.IsNullOrEmpty(_Opcion_String("ctxtFiltroAgrupacion", "")) ? 1 : Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", "")));
            incluirAcumulados = _Opcion_Logico("lAcumuladoanterior", false);
            saltoPagina = _Opcion_Logico("lSaltodepagina", false);
            _lAgrupadoporejercicio = _Opcion_Logico("lAgrupadoporejercic", false);
            incluirreferencia = _Opcion_Logico("lIncluirreferenciad", false);
        }
    }
}
