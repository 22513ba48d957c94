/*
 * Loads per-account ledger totals for a cash-flow statement ("Estado de flujos de efectivo") for
 * the current year and, optionally, the previous one, and prepares the statement lines for
 * display. CalcularEjercicioActualEFE and CalcularEjercicioAnteriorEFE run the same pair of
 * grouped queries over ASIENTOS, against the "GESTION" and "GESTION-1" sources respectively. They
 * reshape the rows in memory into signed balances kept in instance tables. The previous-year pass
 * also sets _lAnterior, which records whether those tables were rebuilt. IndentDescriptionEFE and
 * ExistenDatosEFE then work over the _DepositoCuentasEFE line list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.formul;
using brinoria.reports;

using brinoria.functions;

using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

using System.Linq.Expressions;
using brinoria.listados.Clases;
using brinoria.contabilidad.Clases;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {
        /// <summary>
        /// Fills _dtCuentasAnt, _dtAperturaAnt and _dtPerGanAnt from the "GESTION-1" source, but
        /// only when the current year has a non-blank "anterior" value and the user does not choose
        /// to keep the stored figures.
        /// </summary>
        private void CalcularEjercicioAnteriorEFE()
        {
            DataTable dtEjercicioContable = new DataTable();

            string lc_ejerAnterior = string.Empty;
            string lc_sql = string.Empty;
            string lc_sqlEFE = string.Empty;

            // Reset first so that every early exit (no year row, blank "anterior", user keeps
            // stored data) leaves _lAnterior false and callers know the previous-year tables were
            // not refreshed.
            this._lAnterior = false;

            // Looks up the current year (wc_any) in the shared EJERCICI table; only its "anterior"
            // column is used below.
            DB.SQLExec("SELECT [any] AS ejer, anterior, conexion FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any"), 0, ' ', false), ref dtEjercicioContable, 0, false);

            // An empty result leaves lc_ejerAnterior empty, which skips the whole previous-year
            // pass.
            if (dtEjercicioContable.Rows.Count > 0)
            {
                lc_ejerAnterior = Convert.ToString(dtEjercicioContable.Rows[0]["anterior"]).Trim();
            }

            if (!string.IsNullOrWhiteSpace(lc_ejerAnterior))
            {
                _lAnterior = true;

                // Loads existing DC_EFE rows for this company and report type into _dtDC_EFE; the
                // question below is only asked when such rows exist.
                lc_sqlEFE = "SELECT a.codigodis, a.codigodc, a.ejercicio  FROM " + DB.SQLDatabase("GESTION-1", "DC_EFE") + " a " + " INNER JOIN " + DB.SQLDatabase("GESTION-1", "DC_EMPRE") + " b ON a.codigo = b.codigo " + " WHERE a.CODIGO = " + DB.SQLString(this._lcEmpresa, 0, ' ') + " AND b.t_informe = " + DB.SQLString(this._Tipo_Informe, 0, ' ');

                DB.SQLExec(lc_sqlEFE, ref this._dtDC_EFE, 0, false);

                // The default button is No, so pressing Enter recalculates; answering Yes clears
                // _lAnterior and keeps the stored data instead of rebuilding the previous-year
                // tables.
                if (this._dtDC_EFE.Rows.Count > 0 && FUNCTIONS._MessageBox("¿Desea mantener los datos de memoria del ejercicio anterior?", "Estado de flujos de efectivo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null) == DialogResult.Yes)
                {
                    this._lAnterior = false;
                }

                if (_lAnterior)
                {
                    // The current period bounds are moved back one year, e.g. a period of 2 Jan to
                    // 30 Jun becomes the same dates a year earlier, to select the previous year's
                    // entries.
                    DateTime ldini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).AddYears(-1);
                    DateTime ldFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).AddYears(-1);

                    // Shared base query: one row per account with debit, credit and
                    // debit-minus-credit totals. Accounts with no NIVEL4 match on their first
                    // _numDigitosNivel4 characters are dropped by the inner join. acpas falls back
                    // to a single space when INVENTAR has no match.
                    lc_sql = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                                " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                                " FROM " + DB.SQLDatabase("GESTION-1", "ASIENTOS") + " INNER JOIN " + DB.SQLDatabase("GESTION-1", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION-1", "NIVEL4") + String.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", _numDigitosNivel4) +
                                " LEFT JOIN " + DB.SQLDatabase("GESTION-1", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                                " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false);

                    // Copied before any filter is appended, so the two queries differ only in the
                    // clauses added to each below.
                    lc_sqlEFE = lc_sql;

                    //Cuentas y apertura en ambos
                    lc_sql += " AND ( ";
                    // First query: entry types from BalancesAnuales(true, false, false) dated
                    // inside the shifted period.
                    lc_sql += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") AND asientos.fecha >= " + DB.SQLString(ldini) +
                              " AND asientos.fecha <= " + DB.SQLString(ldFin) + ") ";
                    lc_sql += " ) ";

                    lc_sqlEFE += " AND ( ";
                    // Second query: entry types from BalancesAnuales(false, true, false) with no
                    // date limit.
                    lc_sqlEFE += AsientoTipo.BalancesAnuales(false, true, false);
                    lc_sqlEFE += " ) ";

                    // Both queries keep only accounts whose first digit is 1, 3, 4, 5, 6 or 7, so
                    // groups 2, 8 and 9 never reach the in-memory steps.
                    lc_sql += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1' OR LEFT(ASIENTOS.CUENTA, 1) = '3' OR LEFT(ASIENTOS.CUENTA, 1) = '4' " +
                               " OR LEFT(ASIENTOS.CUENTA, 1) = '5' OR LEFT(ASIENTOS.CUENTA, 1) = '6' OR LEFT(ASIENTOS.CUENTA, 1) = '7')";


                    lc_sqlEFE += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1' OR LEFT(ASIENTOS.CUENTA, 1) = '3' OR LEFT(ASIENTOS.CUENTA, 1) = '4' " +
                               " OR LEFT(ASIENTOS.CUENTA, 1) = '5' OR LEFT(ASIENTOS.CUENTA, 1) = '6' OR LEFT(ASIENTOS.CUENTA, 1) = '7')";


                    lc_sql += " GROUP BY ASIENTOS.cuenta ";
                    lc_sqlEFE += " GROUP BY ASIENTOS.cuenta ";

                    // After these two loads, _dtPerGanAnt is built from the raw _dtCuentasAnt
                    // rows. It is a single row keyed by the wc_perdi account, holding the summed
                    // pergan of accounts not starting with 6, 7, 8 or 9. It is computed before the
                    // regrouping below, which does not change its total because the dropped
                    // accounts sum to zero. Any blank account code makes Substring(0, 1) throw.
                    DB.SQLExec(lc_sql, ref this._dtCuentasAnt, 0, false);
                    DB.SQLExec(lc_sqlEFE, ref this._dtAperturaAnt, 0, false);

                   //Calcular Perdidas y Ganancias
                    _dtPerGanAnt = this._dtCuentasAnt.AsEnumerable().Where(a =>
                                                a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6" &&
                                                a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7" &&
                                                a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8" &&
                                                a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9")
                                                    .GroupBy(a => 1)
                                                    .Select(g => new { cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")), pergan = g.Sum(x => x.Field<decimal>("pergan")) }).__CopyToDataTable();

                    // Each SQL row is already one account, so each group holds one row. Accounts
                    // whose debit equals credit are dropped. saldo is debit minus credit when
                    // acpas is "A" or the account starts with 6, otherwise credit minus debit. For
                    // example, debe 100 and haber 30 give 70 for an "A" account and -70 for a "P"
                    // account.
                    this._dtCuentasAnt = this._dtCuentasAnt.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                   .Where(g => g.Sum(x => x.Field<decimal>("pergan")) != 0)

                                    .Select(g => new { cuenta = g.Key.cuenta,
                                                       nombre = g.Max(x => x.Field<string>("nombre")),
                                                       tdebe = g.Sum(x => x.Field<decimal>("tdebe")),
                                                       thaber = g.Sum(x => x.Field<decimal>("thaber")),
                                                       saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe")) })
                                                                        .OrderBy(c => c.cuenta).__CopyToDataTable();

                    // Same reshaping for the undated query, giving _dtAperturaAnt the same columns
                    // and sign rule as _dtCuentasAnt so both can be read alike.
                    this._dtAperturaAnt = this._dtAperturaAnt.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                           .Where(g => g.Sum(x => x.Field<decimal>("pergan")) != 0)

                                            .Select(g => new { cuenta = g.Key.cuenta,
                                                               nombre = g.Max(x => x.Field<string>("nombre")),
                                                               tdebe = g.Sum(x => x.Field<decimal>("tdebe")),
                                                               thaber = g.Sum(x => x.Field<decimal>("thaber")),
                                                               saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe")) })
                                                                                .OrderBy(c => c.cuenta).__CopyToDataTable();
                }
            }
        }

        /// <summary>
        /// Current-year counterpart of CalcularEjercicioAnteriorEFE: it runs unconditionally
        /// against "GESTION", using _ldPeriodoIni and _ldPeriodoFin as they are, with no question
        /// and no change to _lAnterior.
        /// </summary>
        private void CalcularEjercicioActualEFE()
        {
            string lc_sql = string.Empty;
            string lc_sqlEFE = string.Empty;

            //Consulta sobre los asientos

            lc_sql = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                        " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                        " FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "NIVEL4") + String.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", _numDigitosNivel4) +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                        " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false);

            // Base copied before filtering, so _dtCuentas and _dtApertura share columns, joins and
            // company filter.
            lc_sqlEFE = lc_sql;

            //Cuentas y apertura en ambos
            lc_sql += " AND ( ";
            // Period-bounded query over the BalancesAnuales(true, false, false) entry types; its
            // rows feed _dtCuentas and, before regrouping, _dtPerGan.
            lc_sql += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") AND asientos.fecha >= " + DB.SQLString(_ldPeriodoIni) +
                      " AND asientos.fecha <= " + DB.SQLString(_ldPeriodoFin) + ") ";
            lc_sql += " ) ";

            lc_sqlEFE += " AND ( ";
            // The _dtApertura query takes the BalancesAnuales(false, true, false) entry types over
            // all dates.
            lc_sqlEFE += AsientoTipo.BalancesAnuales(false, true, false);
            lc_sqlEFE += " ) ";


            lc_sql += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1' OR LEFT(ASIENTOS.CUENTA, 1) = '3' OR LEFT(ASIENTOS.CUENTA, 1) = '4' " +
                       " OR LEFT(ASIENTOS.CUENTA, 1) = '5' OR LEFT(ASIENTOS.CUENTA, 1) = '6' OR LEFT(ASIENTOS.CUENTA, 1) = '7')";


            lc_sqlEFE += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1' OR LEFT(ASIENTOS.CUENTA, 1) = '3' OR LEFT(ASIENTOS.CUENTA, 1) = '4' " +
                       " OR LEFT(ASIENTOS.CUENTA, 1) = '5' OR LEFT(ASIENTOS.CUENTA, 1) = '6' OR LEFT(ASIENTOS.CUENTA, 1) = '7')";


            lc_sql += " GROUP BY ASIENTOS.cuenta ";
            lc_sqlEFE += " GROUP BY ASIENTOS.cuenta ";

            // _dtPerGan is then taken from these raw rows as one wc_perdi row summing pergan over
            // accounts starting with 1, 3, 4 or 5, the only first digits left after the SQL
            // filter.
            DB.SQLExec(lc_sql, ref this._dtCuentas, 0, false);
            DB.SQLExec(lc_sqlEFE, ref this._dtApertura, 0, false);


            //Calcular Perdidas y Ganancias
            _dtPerGan = this._dtCuentas.AsEnumerable().Where(a =>
                                                a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6" && 
                                                a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7" &&
                                                a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8" && 
                                                a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9")
                                                    .GroupBy(a => 1)
                                                    .Select(g => new { cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")), pergan = g.Sum(x => x.Field<decimal>("pergan")) }).__CopyToDataTable();

            //Cuentas agrupado

            this._dtCuentas = this._dtCuentas.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                   .Where(g => g.Sum(x => x.Field<decimal>("pergan")) != 0)

                                    .Select(g => new { cuenta = g.Key.cuenta,
                                                       nombre = g.Max(x => x.Field<string>("nombre")),
                                                       tdebe = g.Sum(x => x.Field<decimal>("tdebe")),
                                                       thaber = g.Sum(x => x.Field<decimal>("thaber")),
                                                       saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe")) })
                                                                        .OrderBy(c => c.cuenta).__CopyToDataTable();

            // Zero-net accounts are removed, and saldo follows the same "A" or group 6 sign rule
            // as _dtCuentas.
            this._dtApertura = this._dtApertura.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                   .Where(g => g.Sum(x => x.Field<decimal>("pergan")) != 0)

                                    .Select(g => new { cuenta = g.Key.cuenta,
                                                       nombre = g.Max(x => x.Field<string>("nombre")),
                                                       tdebe = g.Sum(x => x.Field<decimal>("tdebe")),
                                                       thaber = g.Sum(x => x.Field<decimal>("thaber")),
                                                       saldo = g.Sum(x => x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6" ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe")) })
                                                                        .OrderBy(c => c.cuenta).__CopyToDataTable();
        }
        /// <summary>
        /// Prefixes each line's _Definicion with five spaces per nesting level. The level is worked
        /// out in a single pass, so a parent must come before its children in _DepositoCuentasEFE.
        /// Running it twice adds a second prefix.
        /// </summary>
        private void IndentDescriptionEFE()
        {
            // Maps _CodigoDiseno to its level; entries are only added, so a repeated _CodigoDiseno
            // makes Add throw.
            Dictionary<string, int> indentation = new Dictionary<string, int>();

            foreach(DepositoCuentas_EFE dc in this._DepositoCuentasEFE)
            {
                // A parent not yet seen, including an empty code, makes the line top level. For
                // example, A with parent "" gets level 0, B with parent A gets 1 (5 spaces), and C
                // with parent B gets 2 (10 spaces).
                if (!indentation.ContainsKey(dc._Padre))
                {
                    indentation.Add(dc._CodigoDiseno, 0);
                }
                else
                {
                    // The parent's level is already stored because the parent appeared earlier in
                    // the list.
                    indentation.Add(dc._CodigoDiseno, indentation[dc._Padre] + 1);
                }

                dc._Definicion = new string(' ', indentation[dc._CodigoDiseno] * 5) + dc._Definicion;
            }
        }

        /// <summary>
        /// Tells whether the statement has any figure to show: true at the first line with a
        /// non-zero current or previous balance.
        /// </summary>
        protected internal bool ExistenDatosEFE()
        {

            foreach (DepositoCuentas_EFE dc in this._DepositoCuentasEFE)
            {
                if (dc._SaldoActual != 0 || dc._SaldoAnterior != 0) return true;
            }

            // Reached when every balance is zero or the list is empty.
            return false;
        }
    }

}
