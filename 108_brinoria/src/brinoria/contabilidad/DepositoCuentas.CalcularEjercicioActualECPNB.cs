/*
 * Computes per-account debit and credit totals and signed balances for ledger accounts starting
 * with 1 or 5. It does this for the current period, for opening entries and for closing entries,
 * and also produces one combined result row. One SQL statement is built once and copied into three
 * variants that differ only in their entry-type and date filter, and each variant fills one of the
 * tables _dtCuentas, _dtApertura and _dtCierre. Those tables are then reshaped in memory.
 * _dtPerGan is derived from the raw _dtCuentas rows before that table is replaced, so the order of
 * the LINQ steps matters.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.listados;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {
        /// <summary>
        /// Reads _numDigitosNivel4, _ldPeriodoIni and _ldPeriodoFin, which must be set before
        /// calling, and overwrites all four result tables.
        /// </summary>
        private void CalcularEjercicioActualECPNB()
        {
            string squery = string.Empty, squeryAper = string.Empty, squeryCierre = string.Empty;
            // Each account is linked to its NIVEL4 row by its first _numDigitosNivel4 characters.
            // The LEFT JOIN on INVENTAR keeps accounts with no match, and COALESCE gives them
            // acpas ' ', which later selects the credit-minus-debit sign. pergan holds debit minus
            // credit.
            squery = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas,  SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                     " FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") +
                     " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                     " INNER JOIN " + DB.SQLDatabase("GESTION", "NIVEL4") +
                     string.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", this._numDigitosNivel4) +
                     " LEFT JOIN " + DB.SQLDatabase("GESTION", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                     " WHERE " + global.EW_GLOBAL._Consolida("ASIENTOS.Empresa");
            // The shared base is copied before any filter is appended, so each copy gets its own
            // AND clauses.
            squeryAper = squery;
            squeryCierre = squery;

            squery += " AND ( ";
            // Only this variant is bounded by the period dates, inclusive at both ends.
            squery += $" ((" + AsientoTipo.BalancesAnuales(true) + ") AND asientos.fecha >= " + DB.SQLString(_ldPeriodoIni) + " AND asientos.fecha <= " + DB.SQLString(_ldPeriodoFin) + ") ";
            squery += " ) ";

            squeryAper += " AND ( ";
            // The apertura and cierre variants get no date bounds here, only the entry-type
            // condition returned for their respective flag.
            squeryAper += AsientoTipo.BalancesAnuales(false, true);
            squeryAper += " ) ";

            squeryCierre += " AND ( ";
            squeryCierre += AsientoTipo.BalancesAnuales(false, false, true);
            squeryCierre += " ) ";

            // The same account-prefix restriction is appended to all three variants.
            squery += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
            squeryAper += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
            squeryCierre += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";

            squery += " GROUP BY ASIENTOS.cuenta ";
            squeryAper += " GROUP BY ASIENTOS.cuenta ";
            squeryCierre += " GROUP BY ASIENTOS.cuenta ";

            DB.SQLExec(squery, ref this._dtCuentas);
            DB.SQLExec(squeryAper, ref this._dtApertura);
            DB.SQLExec(squeryCierre, ref this._dtCierre);

            // Grouping by the constant 1 folds every row into one group, giving one row whose
            // cuenta is the "wc_perdi" global variable and whose pergan is the total debit minus
            // credit. With no rows there is no group, so the table is empty. This must run before
            // _dtCuentas is replaced, because the new shape has no pergan column.
            this._dtPerGan = (from a in this._dtCuentas.AsEnumerable()
                                where a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6"
                                && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7" && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8"
                                && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9"
                                group a by 1 into g
                                select new { cuenta = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_perdi")), pergan = g.Sum(x => x.Field<decimal>("pergan")) }).__CopyToDataTable();

            // Accounts whose debit minus credit nets to zero are dropped, even if they had
            // movements. saldo is debit minus credit when acpas is "A" or the account starts with
            // 6, and credit minus debit otherwise. For example, debe 100 and haber 30 give 70 for
            // "A" and -70 for ' '.
            this._dtCuentas = (from a in this._dtCuentas.AsEnumerable()
                               group a by new { cuenta = a.Field<string>("cuenta") } into g
                               where g.Sum(x => x.Field<decimal>("pergan")) != 0
                               select new { cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")),
                                            debe = g.Sum(x => x.Field<decimal>("tdebe")), haber = g.Sum(x => x.Field<decimal>("thaber")), saldo = g.Sum(x => (x.Field<string>("acpas") == "A" || (x.Field<string>("cuenta").Substring(0, 1) == "6")) ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                          }).OrderBy(c => c.cuenta).__CopyToDataTable();

            // Same reshaping as _dtCuentas, applied to the opening-entry rows.
            this._dtApertura = (from a in this._dtApertura.AsEnumerable()
                                group a by new { cuenta = a.Field<string>("cuenta") } into g
                                where g.Sum(x => x.Field<decimal>("pergan")) != 0
                                select new { cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")),
                                             debe = g.Sum(x => x.Field<decimal>("tdebe")), haber = g.Sum(x => x.Field<decimal>("thaber")), saldo = g.Sum(x => (x.Field<string>("acpas") == "A" || (x.Field<string>("cuenta").Substring(0, 1) == "6")) ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                           }).OrderBy(c => c.cuenta).__CopyToDataTable();

            // Same reshaping again, applied to the closing-entry rows, sorted by account code.
            this._dtCierre = (from a in this._dtCierre.AsEnumerable()
                              group a by new { cuenta = a.Field<string>("cuenta") } into g
                              where g.Sum(x => x.Field<decimal>("pergan")) != 0
                              select new { cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")),
                                           debe = g.Sum(x => x.Field<decimal>("tdebe")), haber = g.Sum(x => x.Field<decimal>("thaber")), saldo = g.Sum(x => (x.Field<string>("acpas") == "A" || (x.Field<string>("cuenta").Substring(0, 1) == "6")) ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                                         }).OrderBy(c => c.cuenta).__CopyToDataTable();
        }
    }
}
