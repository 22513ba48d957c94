/*
 * Rebuilds the previous year's account balances for this report when the current year's EJERCICI
 * row names a previous year. It first checks whether saved DC_PYG data exists for the company and
 * report type, and asks the user whether to keep it. If the user does not keep it, it runs three
 * grouped queries over the prior year's entries for accounts starting with 1 or 5. It then
 * reshapes them in memory into per-account tables with a signed saldo and a one-row
 * profit-and-loss total, leaving the results in instance fields and the `_lAnterior` flag.
 */
namespace brinoria.contabilidad
{
    using brinoria.contabilidad.Clases;
    using brinoria.db;
    using brinoria.ewbase.Clases;
    using brinoria.formul;
    using brinoria.@global;
    using brinoria.functions;
    using brinoria.listados.Clases;
    using System;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class DepositoCuentas : ewManteExtended
    {
        /// <summary>
        /// Depends on `_lcEmpresa`, `_Tipo_Informe` and `_numDigitosNivel4` being set beforehand,
        /// and on the global variables wc_any, wd_periodoini, wd_periodofin and wc_perdi.
        /// </summary>
        private void CalcularEjercicioAnteriorECPNB()
        {
            DataTable aSIENTOS_ANUALES = new DataTable();
            string str = string.Empty;
            string lcSql = string.Empty;
            string strPeriodosAnuales = string.Empty;
            string strPeriodosAnualesApertura = string.Empty;
            // The flag is cleared first, so it ends true only when a previous year exists and the
            // user did not keep the saved data.
            this._lAnterior = false;
            DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any"), 0, ' ', false), ref aSIENTOS_ANUALES, 0, false);
            if (aSIENTOS_ANUALES.Rows.Count > 0)
            {
                // Only the first matching row is read; if there is no row, or the column is blank,
                // `str` stays empty and nothing else runs.
                str = Convert.ToString(aSIENTOS_ANUALES.Rows[0]["anterior"]).Trim();
            }
            if (!string.IsNullOrWhiteSpace(str))
            {
                this._lAnterior = true;
                lcSql = "SELECT a.codigodis, a.codigodc, a.codigois, a.ejercicio " + " FROM " + DB.SQLDatabase("GESTION-1", "DC_PYG") + " a ";
                // Loads the saved rows for this company, restricted to the current report type
                // through the join on DC_EMPRE.
                lcSql = (lcSql + " INNER JOIN " + DB.SQLDatabase("GESTION-1", "DC_EMPRE") + " b ON a.codigo = b.codigo ") + " WHERE a.CODIGO = " + DB.SQLString(this._lcEmpresa, 0, ' ', false) + " AND b.t_informe = " + DB.SQLString(this._Tipo_Informe, 0, ' ', false);
                DB.SQLExec(lcSql, ref this._dtDC_PYG, 0, false);
                // The question is asked only when saved rows exist; the default button is No, so
                // pressing Enter recalculates.
                if ((this._dtDC_PYG.Rows.Count > 0) && (DialogResult.Yes == FUNCTIONS._MessageBox("¿Desea mantener los datos de memoria del ejercicio anterior?", "Estado total de cambios", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, (FormBase)null)))
                {
                    // Answering Yes keeps the stored data and skips all the queries below.
                    this._lAnterior = false;
                }
                if (this._lAnterior)
                {
                    // Both period bounds move back exactly one year; AddYears turns 29 February
                    // into 28 February.
                    DateTime fechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).AddYears(-1);
                    DateTime fechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).AddYears(-1);
                    // Shared base query: one row per account with debit and credit totals and
                    // their difference as `pergan`. The level-4 join takes the first
                    // `_numDigitosNivel4` characters of the account, and the INVENTAR join is
                    // optional, so `acpas` falls back to a blank when no situation code matches.
                    lcSql = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas,  SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " + " FROM " + DB.SQLDatabase("GESTION-1", "ASIENTOS") + " INNER JOIN " + DB.SQLDatabase("GESTION-1", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " + " INNER JOIN " + DB.SQLDatabase("GESTION-1", "NIVEL4") + string.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", this._numDigitosNivel4) + " LEFT JOIN " + DB.SQLDatabase("GESTION-1", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " + " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false, "");
                    // The base text is copied before any filter is added, so each variant receives
                    // its own asientos-type condition.
                    strPeriodosAnuales = lcSql;
                    strPeriodosAnualesApertura = lcSql;
                    lcSql = lcSql + " AND ( ";
                    // Only this variant is limited to the shifted date range, combined with the
                    // first kind of annual entry.
                    lcSql = (lcSql + " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") AND asientos.fecha >= " + DB.SQLString(fechaIni, 0, ' ', false) + " AND asientos.fecha <= " + DB.SQLString(fechaFin, 0, ' ', false) + ") ") + " ) ";
                    strPeriodosAnuales = strPeriodosAnuales + " AND ( ";
                    // This variant and the next one use the other two kinds of annual entry and
                    // carry no date filter.
                    strPeriodosAnuales = strPeriodosAnuales + AsientoTipo.BalancesAnuales(false, true, false);
                    strPeriodosAnuales = strPeriodosAnuales + " ) ";
                    strPeriodosAnualesApertura = strPeriodosAnualesApertura + " AND ( ";
                    strPeriodosAnualesApertura = strPeriodosAnualesApertura + AsientoTipo.BalancesAnuales(false, false, true);
                    strPeriodosAnualesApertura = strPeriodosAnualesApertura + " ) ";
                    // All three queries receive the same account filter, so only groups 1 and 5
                    // are returned.
                    lcSql = lcSql + " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
                    strPeriodosAnuales = strPeriodosAnuales + " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
                    strPeriodosAnualesApertura = strPeriodosAnualesApertura + " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
                    // GROUP BY must come last because each string is built by appending clauses.
                    lcSql = lcSql + " GROUP BY ASIENTOS.cuenta ";
                    strPeriodosAnuales = strPeriodosAnuales + " GROUP BY ASIENTOS.cuenta ";
                    strPeriodosAnualesApertura = strPeriodosAnualesApertura + " GROUP BY ASIENTOS.cuenta ";
                    DB.SQLExec(lcSql, ref this._dtCuentasAnt, 0, false);
                    // The query built from the second kind of entry fills `_dtAperturaAnt`, and
                    // the one built from the third kind fills `_dtCierreAnt`.
                    DB.SQLExec(strPeriodosAnuales, ref this._dtAperturaAnt, 0, false);
                    DB.SQLExec(strPeriodosAnualesApertura, ref this._dtCierreAnt, 0, false);

                    // This must run before `_dtCuentasAnt` is replaced below, because the reshaped
                    // table no longer has a `pergan` column. Grouping by a constant folds every
                    // remaining row into a single group. For example, rows with pergan 300 and
                    // -120 produce one row with pergan 180.
                    this._dtPerGanAnt = (from a in this._dtCuentasAnt.AsEnumerable()
                                         where a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6" && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7" &&
                                               a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8" && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9"
                                         group a by 1 into g
                                         select new
                                         {
                                             // The total is recorded under the account code held
                                             // in the wc_perdi global variable.
                                             cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")),
                                             pergan = g.Sum(x => x.Field<decimal>("pergan"))
                                         }).__CopyToDataTable();

                    // The SQL already returns one row per account, so each group holds a single
                    // row. Accounts whose net `pergan` is zero are dropped, and the result is
                    // ordered by account code.
                    this._dtCuentasAnt = (from a in this._dtCuentasAnt.AsEnumerable()
                                          group a by new { cuenta = a.Field<string>("cuenta") } into g
                                          where g.Sum(x => x.Field<decimal>("pergan")) != 0M
                                          select new
                                          {
                                              // The signed saldo is computed here: debit minus
                                              // credit when the situation code is "A" or the
                                              // account starts with 6, otherwise credit minus
                                              // debit. A row with debe 100 and haber 300 gives
                                              // -200 under "A" and 200 otherwise.
                                              cuenta = g.Key.cuenta,
                                              nombre = g.Max(x => x.Field<string>("nombre")),
                                              debe = g.Sum(x => x.Field<decimal>("tdebe")),
                                              haber = g.Sum(x => x.Field<decimal>("thaber")),
                                              saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ?
                                                  x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") :
                                                  x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                          } into c
                                          orderby c.cuenta
                                          select c).__CopyToDataTable();

                    // Same reshaping as above, applied to the second annual query: zero-net
                    // accounts are dropped and the signed saldo follows the same rule.
                    this._dtAperturaAnt = (from a in this._dtAperturaAnt.AsEnumerable()
                                           group a by new { cuenta = a.Field<string>("cuenta") } into g
                                           where g.Sum(x => x.Field<decimal>("pergan")) != 0M
                                           select new
                                           {
                                               cuenta = g.Key.cuenta,
                                               nombre = g.Max(x => x.Field<string>("nombre")),
                                               debe = g.Sum(x => x.Field<decimal>("tdebe")),
                                               haber = g.Sum(x => x.Field<decimal>("thaber")),
                                               saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ?
                                                   x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") :
                                                   x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                           } into c
                                           orderby c.cuenta
                                           select c).__CopyToDataTable();

                    // Same reshaping for the third annual query. Each of the three tables is
                    // replaced by a new one that has the columns cuenta, nombre, debe, haber and
                    // saldo.
                    this._dtCierreAnt = (from a in this._dtCierreAnt.AsEnumerable()
                                         group a by new { cuenta = a.Field<string>("cuenta") } into g
                                         where g.Sum(x => x.Field<decimal>("pergan")) != 0M
                                         select new
                                         {
                                             cuenta = g.Key.cuenta,
                                             nombre = g.Max(x => x.Field<string>("nombre")),
                                             debe = g.Sum(x => x.Field<decimal>("tdebe")),
                                             haber = g.Sum(x => x.Field<decimal>("thaber")),
                                             saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ?
                                                 x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") :
                                                 x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                         } into c
                                         orderby c.cuenta
                                         select c).__CopyToDataTable();
                }
            }
        }
    }
}
