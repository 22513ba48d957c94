/*
 * Reshapes a flat table of analytic ledger rows, in place, into a grouped listing with account
 * headers and subtotals at three levels: plan, level 1 and level 2. The method walks ldtResultados
 * in its stored order and compares each row's keys with the previous row's to find the highest key
 * that changed. On a change it closes the groups that ended, innermost first, by inserting total
 * rows through InsertRowExt. When incluirAcumulados is set, each closed group can also get a
 * prior-amount row built from ldtAnaliticaAcum. It then inserts an account header whose amounts
 * are summed from a sorted snapshot of the rows, and blanks the detail row's grouping text and
 * account amounts. Running sums are held in three tiers of locals that carry across loop passes,
 * and the last groups are closed after the loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    public partial class LibroMayor : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// ldtResultados must already be ordered by codplan, codigona1, codigona2 and cuenta,
        /// because breaks are found only by comparing each row with the one before it in table
        /// order. ldtAnaliticaAcum is read only when incluirAcumulados is set. It needs codplan,
        /// codigona1, codigona2, DEBE, HABER, DIVISA_DEBE and DIVISA_HABER, plus debena2, haberna2,
        /// divisa_debena2 and divisa_haberna2 for the plan-level sums. All of these amount columns
        /// must be non-null, because Convert.ToDecimal throws on DBNull.
        /// </summary>
        private void TratarOrdenadoPlanSinAgrupar(ref DataTable ldtResultados, ref DataTable ldtAnaliticaAcum)
        {
            // Both start as detached rows that are never added to the table. fila is replaced by a
            // real table row at the start of every pass. filaAnterior is a buffer that holds a
            // copy of the previous row's values, and the summary rows copy empresa and ejercicio
            // from it.
            DataRow fila = ldtResultados.NewRow();
            DataRow filaAnterior = ldtResultados.NewRow();
            DataRow filaCuenta;
            // asientohide receives each processed row's numero as an Int32 at the end of its pass.
            // The table must not already contain asientohide or bold, since
            // DataColumnCollection.Add throws when a column name is already present.
            DataColumn columnaAsiento = new DataColumn("asientohide")
            {
                DataType = Type.GetType("System.Int32")
            };
            ldtResultados.Columns.Add(columnaAsiento);
            DataColumn columnaBold = new DataColumn("bold", typeof(bool));
            ldtResultados.Columns.Add(columnaBold);
            // i is declared outside the loop because it is still passed by reference to
            // InsertRowExt for the closing totals after the loop ends. contador is only handed to
            // InsertRowExt, by reference.
            int i = 0;
            int contador = 0;
            // The codigo* locals hold the current row's four keys and the last* locals hold the
            // previous row's. The last* values start empty, so the first row reads as a plan
            // change unless its own codplan is also empty.
            string codigoplan = "";
            string codigona1 = "";
            string codigoNA2 = "";
            string codigoCuenta = "";
            string lastCodigoPlan = "";
            string lastCodigoNA1 = "";
            string lastCodigoNA2 = "";
            string lastCodigoCuenta = "";
            // Level amounts are kept in three tiers. debeNa1 through saldoNa2 and their divisa
            // twins sum the current level 2 group and are cleared whenever level 2, level 1 or the
            // plan changes. The total* locals sum the current level 1 group. The plan* locals sum
            // the whole plan. Each tier is folded into the next one up before it is cleared.
            decimal debeNa1 = default(decimal);
            decimal haberNa1 = default(decimal);
            decimal saldoNa1 = default(decimal);
            decimal debeNa2 = default(decimal);
            decimal haberNa2 = default(decimal);
            decimal saldoNa2 = default(decimal);
            decimal totalDebeNa1 = default(decimal);
            decimal totalHaberNa1 = default(decimal);
            decimal totalSaldoNa1 = default(decimal);
            decimal totalDebeNa2 = default(decimal);
            decimal totalHaberNa2 = default(decimal);
            decimal totalSaldoNa2 = default(decimal);
            decimal planDebeNa1 = default(decimal);
            decimal planHaberNa1 = default(decimal);
            decimal planSaldoNa1 = default(decimal);
            decimal planDebeNa2 = default(decimal);
            decimal planHaberNa2 = default(decimal);
            decimal planSaldoNa2 = default(decimal);
            decimal divisaDebeNa1 = default(decimal);
            decimal divisaHaberNa1 = default(decimal);
            decimal divisaSaldoNa1 = default(decimal);
            decimal divisaDebeNa2 = default(decimal);
            decimal divisaHaberNa2 = default(decimal);
            decimal divisaSaldoNa2 = default(decimal);
            decimal totalDivisaDebeNa1 = default(decimal);
            decimal totalDivisaHaberNa1 = default(decimal);
            decimal totalDivisaSaldoNa1 = default(decimal);
            decimal totalDivisaDebeNa2 = default(decimal);
            decimal totalDivisaHaberNa2 = default(decimal);
            decimal totalDivisaSaldoNa2 = default(decimal);
            decimal planDivisaDebeNa1 = default(decimal);
            decimal planDivisaHaberNa1 = default(decimal);
            decimal planDivisaSaldoNa1 = default(decimal);
            decimal planDivisaDebeNa2 = default(decimal);
            decimal planDivisaHaberNa2 = default(decimal);
            decimal planDivisaSaldoNa2 = default(decimal);
            // These hold one account's summed DEBE, HABER, DIVISA_DEBE and DIVISA_HABER, read from
            // the sorted snapshot and written to the account header row.
            decimal debeCuenta = default(decimal);
            decimal haberCuenta = default(decimal);
            decimal divisaDebeCuenta = default(decimal);
            decimal divisaHaberCuenta = default(decimal);
            // These hold prior amounts from ldtAnaliticaAcum for the group being closed. acumDebe
            // and acumHaber serve level 1 and the plan, and the acum*Na2 values serve level 2 and
            // the plan's na2 columns. They must be zero before each lookup: when no group matches,
            // the foreach body does not run, and the nonzero test after it must then see zero so
            // that no prior-amount row is written.
            decimal acumDebe = default(decimal);
            decimal acumHaber = default(decimal);
            decimal acumDivisaDebe = default(decimal);
            decimal acumDivisaHaber = default(decimal);
            decimal acumDebeNa2 = default(decimal);
            decimal acumHaberNa2 = default(decimal);
            decimal acumDivisaDebeNa2 = default(decimal);
            decimal acumDivisaHaberNa2 = default(decimal);
            // The starting value is overwritten on the first pass by the key comparison.
            TipoRuptura tipoRuptura = TipoRuptura.Plan;
            // A snapshot of the rows present before any insert, sorted by the four keys compared
            // as strings. It is used only as the source of per-account sums in the switch below.
            // The loop itself walks ldtResultados in its stored order, not in this sorted order.
            List<DataRow> filasOrdenadas = ldtResultados.AsEnumerable().Cast<DataRow>().OrderBy((DataRow xb) => xb["codplan"].ToString())
                .ThenBy((DataRow xb) => xb["codigona1"].ToString())
                .ThenBy((DataRow xb) => xb["codigona2"].ToString())
                .ThenBy((DataRow xb) => xb["cuenta"].ToString())
                .ToList();
            // Rows.Count is read again on every pass, so rows inserted during the loop extend its
            // range. The account-header insert is followed by an extra i++, so the detail row that
            // shifted down is not visited a second time. InsertRowExt receives i by reference and
            // can therefore move it too.
            for (; i < ldtResultados.Rows.Count; i++)
            {
                // The keys are compared as strings, and a DBNull key becomes an empty string
                // through ToString.
                fila = ldtResultados.Rows[i];
                codigoplan = fila["codplan"].ToString();
                codigona1 = fila["codigona1"].ToString();
                codigoNA2 = fila["codigona2"].ToString();
                codigoCuenta = fila["cuenta"].ToString();
                // The break type is the highest level whose key differs from the previous row,
                // tested in the order plan, level 1, level 2, account. Example: a previous row
                // P1/A/X/4300 followed by P1/B/X/4300 gives NA1, because testing stops at the
                // first difference even though level 2 and account match.
                if (codigoplan != lastCodigoPlan)
                {
                    tipoRuptura = TipoRuptura.Plan;
                }
                else if (codigona1 != lastCodigoNA1)
                {
                    tipoRuptura = TipoRuptura.NA1;
                }
                else if (codigoNA2 != lastCodigoNA2)
                {
                    tipoRuptura = TipoRuptura.NA2;
                }
                else if (codigoCuenta != lastCodigoCuenta)
                {
                    tipoRuptura = TipoRuptura.Cuenta;
                }
                else
                {
                    tipoRuptura = TipoRuptura.Sin_Cambio;
                }
                // The prior-amount buffers start every pass at zero, so values found while closing
                // the previous group cannot carry into this one.
                acumDebe = default(decimal);
                acumHaber = default(decimal);
                acumDivisaDebe = default(decimal);
                acumDivisaHaber = default(decimal);
                acumDebeNa2 = default(decimal);
                acumHaberNa2 = default(decimal);
                acumDivisaDebeNa2 = default(decimal);
                acumDivisaHaberNa2 = default(decimal);
                // Closing work starts from the second pass only, because on the first pass no
                // previous group exists. When a higher key changes, the lower groups close too, in
                // the order level 2, level 1, plan. Each lower tier is folded into the next before
                // that tier's total row is written, which is what makes the higher totals include
                // the lower ones.
                if (i > 0)
                {
                    // A level 2 group closes when its own code, the level 1 code or the plan code
                    // changes. An account change alone leaves it open and only produces a new
                    // account header.
                    if (codigoNA2 != lastCodigoNA2 || codigona1 != lastCodigoNA1 || codigoplan != lastCodigoPlan)
                    {
                        // The level 2 prior-amount and total rows are written only when the closed
                        // group had a level 2 code. The roll-up into the level 1 tier further down
                        // runs either way.
                        if (!string.IsNullOrEmpty(lastCodigoNA2))
                        {
                            if (incluirAcumulados)
                            {
                                // Groups the whole of ldtAnaliticaAcum by plan, level 1 and level
                                // 2 code, sums the four amount columns per group, and keeps the
                                // group matching the group being closed. Group keys are unique, so
                                // at most one group matches, and the break stops after it.
                                // Example: two rows for P1/A/X with DEBE 50 and 30 and HABER 10
                                // and 0 give acumDebeNa2 80 and acumHaberNa2 10.
                                foreach (var grupo in from xb in ldtAnaliticaAcum.AsEnumerable()
                                                      group xb by new { CodigoPlan = xb["codplan"].ToString(), CodigoAnalitico1 = xb["codigona1"].ToString(), CodigoAnalitico2 = xb["codigona2"].ToString() } into xb
                                                      select new
                                                      {
                                                          CodigoPlan = xb.Key.CodigoPlan,
                                                          CodigoAnalitico1 = xb.Key.CodigoAnalitico1,
                                                          CodigoAnalitico2 = xb.Key.CodigoAnalitico2,
                                                          debe = xb.Sum((DataRow y) => Convert.ToDecimal(y["DEBE"])),
                                                          haber = xb.Sum((DataRow y) => Convert.ToDecimal(y["HABER"])),
                                                          debe_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_DEBE"])),
                                                          haber_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_HABER"])),
                                                          rows = xb.ToList()
                                                      } into xb
                                                      where xb.CodigoPlan == lastCodigoPlan && xb.CodigoAnalitico1 == lastCodigoNA1 && xb.CodigoAnalitico2 == lastCodigoNA2
                                                      select xb)
                                {
                                    grupo.rows.First();
                                    acumDebeNa2 = Convert.ToDecimal(grupo.debe);
                                    acumHaberNa2 = Convert.ToDecimal(grupo.haber);
                                    acumDivisaDebeNa2 = Convert.ToDecimal(grupo.debe_divisa);
                                    acumDivisaHaberNa2 = Convert.ToDecimal(grupo.haber_divisa);
                                    break;
                                }
                                // A prior-amount row is written only when the prior debit or
                                // credit is nonzero, so a group with only currency amounts gets
                                // none. The prior amounts are then added to the level 2 sums, so
                                // the total row written next includes them.
                                if (acumDebeNa2 != 0m || acumHaberNa2 != 0m)
                                {
                                    // The prior-amount row carries its figures only in the na2
                                    // columns, and its na1 columns are zero.
                                    DataRow filaAcumNa2 = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoNA2, "nivelanalitico2", "Acumulado anterior", "debena1", decimal.Zero, "haberna1", decimal.Zero, "saldona1", decimal.Zero, "divisa_debena1", decimal.Zero, "divisa_haberna1", decimal.Zero, "saldo_divisana1", decimal.Zero, "debena2", acumDebeNa2, "haberNa2", acumHaberNa2, "saldona2", decimal.Zero, "divisa_debena2", acumDivisaDebeNa2, "divisa_haberna2", acumDivisaHaberNa2, "saldona2divisa", decimal.Zero);
                                    // GroupSageReports3 is 2 on level and prior-amount rows and 1
                                    // on plan totals, and GroupSageReports carries the plan code
                                    // of the group being closed. empresa and ejercicio are taken
                                    // from filaAnterior, the last row of that group, because fila
                                    // already belongs to the new group.
                                    filaAcumNa2["GroupSageReports3"] = 2;
                                    filaAcumNa2["GroupSageReports"] = lastCodigoPlan;
                                    filaAcumNa2["empresa"] = filaAnterior["empresa"];
                                    filaAcumNa2["ejercicio"] = filaAnterior["ejercicio"];
                                    // The account amount columns are zeroed so summary rows add
                                    // nothing to debe, haber and saldo. In this method those
                                    // columns keep nonzero values only on account header rows.
                                    filaAcumNa2["debe"] = 0.0;
                                    filaAcumNa2["haber"] = 0.0;
                                    filaAcumNa2["saldo"] = 0.0;
                                    filaAcumNa2["divisa_debe"] = 0.0;
                                    filaAcumNa2["divisa_haber"] = 0.0;
                                    filaAcumNa2["divisa_saldo"] = 0.0;
                                    debeNa2 += acumDebeNa2;
                                    haberNa2 += acumHaberNa2;
                                    divisaDebeNa2 += acumDivisaDebeNa2;
                                    divisaHaberNa2 += acumDivisaHaberNa2;
                                }
                            }
                            // The level 2 total carries debeNa2, haberNa2 and their currency sums,
                            // including any prior amounts added just above. Its na1 columns are
                            // zero.
                            DataRow filaTotalNa2 = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoNA2, "nivelanalitico2", "Total", "debena1", decimal.Zero, "haberna1", decimal.Zero, "saldona1", decimal.Zero, "divisa_debena1", decimal.Zero, "divisa_haberna1", decimal.Zero, "saldo_divisana1", decimal.Zero, "debena2", debeNa2, "haberNa2", haberNa2, "saldona2", saldoNa2, "divisa_debena2", divisaDebeNa2, "divisa_haberna2", divisaHaberNa2, "saldo_divisana2", decimal.Zero);
                            filaTotalNa2["GroupSageReports3"] = 2;
                            filaTotalNa2["GroupSageReports"] = lastCodigoPlan;
                            filaTotalNa2["empresa"] = filaAnterior["empresa"];
                            filaTotalNa2["ejercicio"] = filaAnterior["ejercicio"];
                            filaTotalNa2["debe"] = 0.0;
                            filaTotalNa2["haber"] = 0.0;
                            filaTotalNa2["saldo"] = 0.0;
                            filaTotalNa2["divisa_debe"] = 0.0;
                            filaTotalNa2["divisa_haber"] = 0.0;
                            filaTotalNa2["divisa_saldo"] = 0.0;
                        }
                        // Folds the closed level 2 group's sums into the level 1 tier and clears
                        // them for the new group. Example: two level 2 groups under one level 1
                        // code with debena1 sums of 120 and 80 leave totalDebeNa1 at 200 when that
                        // level 1 group closes.
                        totalDebeNa1 += debeNa1;
                        totalHaberNa1 += haberNa1;
                        totalSaldoNa1 += saldoNa1;
                        totalDebeNa2 += debeNa2;
                        totalHaberNa2 += haberNa2;
                        totalSaldoNa2 += saldoNa2;
                        debeNa1 = default(decimal);
                        haberNa1 = default(decimal);
                        saldoNa1 = default(decimal);
                        debeNa2 = default(decimal);
                        haberNa2 = default(decimal);
                        saldoNa2 = default(decimal);
                        // The currency sums are folded and cleared the same way as the
                        // home-currency sums above.
                        totalDivisaDebeNa1 += divisaDebeNa1;
                        totalDivisaHaberNa1 += divisaHaberNa1;
                        totalDivisaSaldoNa1 += saldoNa1;
                        totalDivisaDebeNa2 += divisaDebeNa2;
                        totalDivisaHaberNa2 += divisaHaberNa2;
                        totalDivisaSaldoNa2 += saldoNa2;
                        divisaDebeNa1 = default(decimal);
                        divisaHaberNa1 = default(decimal);
                        saldoNa1 = default(decimal);
                        divisaDebeNa2 = default(decimal);
                        divisaHaberNa2 = default(decimal);
                        saldoNa2 = default(decimal);
                    }
                    // Cleared so that level 2 prior amounts cannot reach the plan-level nonzero
                    // test below when no plan group matches there.
                    acumDebeNa2 = default(decimal);
                    acumHaberNa2 = default(decimal);
                    acumDivisaDebeNa2 = default(decimal);
                    acumDivisaHaberNa2 = default(decimal);
                    // A level 1 group closes when its code or the plan code changes, and only if
                    // it had a level 1 code. Without a code, its sums stay in the total* tier and
                    // reach the plan through the roll-up just before the plan total.
                    if (!string.IsNullOrEmpty(lastCodigoNA1))
                    {
                        if (codigona1 != lastCodigoNA1 || codigoplan != lastCodigoPlan)
                        {
                            if (incluirAcumulados)
                            {
                                // This is the same lookup as for level 2, but keyed by plan and
                                // level 1 only. The prior amounts therefore cover every level 2
                                // code under that level 1 code.
                                foreach (var grupo in from xb in ldtAnaliticaAcum.AsEnumerable()
                                                      group xb by new { CodigoPlan = xb["codplan"].ToString(), CodigoAnalitico1 = xb["codigona1"].ToString() } into xb
                                                      select new
                                                      {
                                                          CodigoPlan = xb.Key.CodigoPlan,
                                                          CodigoAnalitico1 = xb.Key.CodigoAnalitico1,
                                                          debe = xb.Sum((DataRow y) => Convert.ToDecimal(y["DEBE"])),
                                                          haber = xb.Sum((DataRow y) => Convert.ToDecimal(y["HABER"])),
                                                          debe_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_DEBE"])),
                                                          haber_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_HABER"])),
                                                          rows = xb.ToList()
                                                      } into xb
                                                      where xb.CodigoPlan == lastCodigoPlan && xb.CodigoAnalitico1 == lastCodigoNA1
                                                      select xb)
                                {
                                    grupo.rows.First();
                                    acumDebe = Convert.ToDecimal(grupo.debe);
                                    acumHaber = Convert.ToDecimal(grupo.haber);
                                    acumDivisaDebe = Convert.ToDecimal(grupo.debe_divisa);
                                    acumDivisaHaber = Convert.ToDecimal(grupo.haber_divisa);
                                    break;
                                }
                                // As at level 2, the row appears only for a nonzero prior debit or
                                // credit. Here the prior amounts are added to the total* tier, so
                                // the level 1 total written next includes them.
                                if (acumDebe != 0m || acumHaber != 0m)
                                {
                                    // The level 1 prior-amount row carries its figures in the na1
                                    // columns, and its na2 columns are zero.
                                    DataRow filaAcumNa1 = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoNA1, "nivelanalitico1", "Acumulado anterior", "debena1", acumDebe, "haberna1", acumHaber, "saldona1", decimal.Zero, "divisa_debena1", acumDivisaDebe, "divisa_haberna1", acumDivisaHaber, "saldo_divisana1", decimal.Zero, "debena2", decimal.Zero, "haberNa2", decimal.Zero, "saldona2", decimal.Zero, "divisa_debena2", decimal.Zero, "divisa_haberna2", decimal.Zero, "saldona_divisana2", decimal.Zero);
                                    filaAcumNa1["GroupSageReports3"] = 2;
                                    filaAcumNa1["GroupSageReports"] = lastCodigoPlan;
                                    filaAcumNa1["empresa"] = filaAnterior["empresa"];
                                    filaAcumNa1["ejercicio"] = filaAnterior["ejercicio"];
                                    filaAcumNa1["debe"] = 0.0;
                                    filaAcumNa1["haber"] = 0.0;
                                    filaAcumNa1["saldo"] = 0.0;
                                    filaAcumNa1["divisa_debe"] = 0.0;
                                    filaAcumNa1["divisa_haber"] = 0.0;
                                    filaAcumNa1["divisa_saldo"] = 0.0;
                                    totalDebeNa1 += acumDebe;
                                    totalHaberNa1 += acumHaber;
                                    totalDivisaDebeNa1 += acumDivisaDebe;
                                    totalDivisaHaberNa1 += acumDivisaHaber;
                                }
                            }
                            // The level 1 total carries the total* sums in the na1 columns, and
                            // its na2 columns are zero.
                            DataRow filaTotalNa1 = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoNA1, "nivelanalitico1", "Total", "debena1", totalDebeNa1, "haberna1", totalHaberNa1, "saldona1", totalSaldoNa1, "divisa_debena1", totalDivisaDebeNa1, "divisa_haberna1", totalDivisaHaberNa1, "saldo_divisana1", decimal.Zero, "debena2", decimal.Zero, "haberNa2", decimal.Zero, "saldona2", decimal.Zero, "divisa_debena2", decimal.Zero, "divisa_haberna2", decimal.Zero, "saldona_divisana2", decimal.Zero);
                            filaTotalNa1["GroupSageReports3"] = 2;
                            filaTotalNa1["GroupSageReports"] = lastCodigoPlan;
                            filaTotalNa1["empresa"] = filaAnterior["empresa"];
                            filaTotalNa1["ejercicio"] = filaAnterior["ejercicio"];
                            filaTotalNa1["debe"] = 0.0;
                            filaTotalNa1["haber"] = 0.0;
                            filaTotalNa1["saldo"] = 0.0;
                            filaTotalNa1["divisa_debe"] = 0.0;
                            filaTotalNa1["divisa_haber"] = 0.0;
                            filaTotalNa1["divisa_saldo"] = 0.0;
                            // Folds the closed level 1 tier into the plan tier, then clears the
                            // level 1 and level 2 tiers so the next level 1 group starts from
                            // zero.
                            planDebeNa1 += totalDebeNa1;
                            planHaberNa1 += totalHaberNa1;
                            planSaldoNa1 += totalSaldoNa1;
                            planDebeNa2 += totalDebeNa2;
                            planHaberNa2 += totalHaberNa2;
                            planSaldoNa2 += totalSaldoNa2;
                            totalDebeNa1 = default(decimal);
                            totalHaberNa1 = default(decimal);
                            totalSaldoNa1 = default(decimal);
                            totalDebeNa2 = default(decimal);
                            totalHaberNa2 = default(decimal);
                            totalSaldoNa2 = default(decimal);
                            debeNa1 = default(decimal);
                            haberNa1 = default(decimal);
                            saldoNa1 = default(decimal);
                            debeNa2 = default(decimal);
                            haberNa2 = default(decimal);
                            saldoNa2 = default(decimal);
                            // The currency totals move into the plan tier and are cleared in the
                            // same way.
                            planDivisaDebeNa1 += totalDivisaDebeNa1;
                            planDivisaHaberNa1 += totalDivisaHaberNa1;
                            planDivisaSaldoNa1 += totalDivisaSaldoNa1;
                            planDivisaDebeNa2 += totalDivisaDebeNa2;
                            planDivisaHaberNa2 += totalDivisaHaberNa2;
                            planDivisaSaldoNa2 += totalDivisaSaldoNa2;
                            totalDivisaDebeNa1 = default(decimal);
                            totalDivisaHaberNa1 = default(decimal);
                            totalDivisaSaldoNa1 = default(decimal);
                            totalDivisaDebeNa2 = default(decimal);
                            totalDivisaHaberNa2 = default(decimal);
                            totalDivisaSaldoNa2 = default(decimal);
                            divisaDebeNa1 = default(decimal);
                            divisaHaberNa1 = default(decimal);
                            divisaSaldoNa1 = default(decimal);
                            divisaDebeNa2 = default(decimal);
                            divisaHaberNa2 = default(decimal);
                            divisaSaldoNa2 = default(decimal);
                        }
                    }
                    // Cleared before the plan-level lookup, for the same reason as the level 2
                    // buffers above.
                    acumDebe = default(decimal);
                    acumHaber = default(decimal);
                    acumDivisaDebe = default(decimal);
                    acumDivisaHaber = default(decimal);
                    // The plan total is written only on a real plan change and only after a
                    // previous plan exists. The level 2 and level 1 totals for that plan were
                    // already closed above. Level 1 totals still open, from rows without a level 1
                    // code, are rolled into the plan sums first.
                    if (!string.IsNullOrEmpty(lastCodigoPlan) && codigoplan != lastCodigoPlan)
                    {
                        planDebeNa1 += totalDebeNa1;
                        planHaberNa1 += totalHaberNa1;
                        planSaldoNa1 += totalSaldoNa1;
                        planDebeNa2 += totalDebeNa2;
                        planHaberNa2 += totalHaberNa2;
                        planSaldoNa2 += totalSaldoNa2;
                        planDivisaDebeNa1 += totalDivisaDebeNa1;
                        planDivisaHaberNa1 += totalDivisaHaberNa1;
                        planDivisaSaldoNa1 += totalDivisaSaldoNa1;
                        planDivisaDebeNa2 += totalDivisaDebeNa2;
                        planDivisaHaberNa2 += totalDivisaHaberNa2;
                        planDivisaSaldoNa2 += totalDivisaSaldoNa2;
                        // The plan-level grouping also sums debena2, haberna2, divisa_debena2 and
                        // divisa_haberna2 from ldtAnaliticaAcum, so the plan's prior-amount row
                        // can show both level columns.
                        if (incluirAcumulados)
                        {
                            foreach (var grupo in from xb in ldtAnaliticaAcum.AsEnumerable()
                                                  group xb by new { CodigoPlan = xb["codplan"].ToString() } into xb
                                                  select new
                                                  {
                                                      CodigoPlan = xb.Key.CodigoPlan,
                                                      debe = xb.Sum((DataRow y) => Convert.ToDecimal(y["DEBE"])),
                                                      haber = xb.Sum((DataRow y) => Convert.ToDecimal(y["HABER"])),
                                                      debe_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_DEBE"])),
                                                      haber_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_HABER"])),
                                                      debeN2 = xb.Sum((DataRow y) => Convert.ToDecimal(y["debena2"])),
                                                      haberN2 = xb.Sum((DataRow y) => Convert.ToDecimal(y["haberna2"])),
                                                      debe_divisaN2 = xb.Sum((DataRow y) => Convert.ToDecimal(y["divisa_debena2"])),
                                                      haber_divisaN2 = xb.Sum((DataRow y) => Convert.ToDecimal(y["divisa_haberna2"])),
                                                      rows = xb.ToList()
                                                  } into xb
                                                  where xb.CodigoPlan == lastCodigoPlan
                                                  select xb)
                            {
                                grupo.rows.First();
                                acumDebe = Convert.ToDecimal(grupo.debe);
                                acumHaber = Convert.ToDecimal(grupo.haber);
                                acumDivisaDebe = Convert.ToDecimal(grupo.debe_divisa);
                                acumDivisaHaber = Convert.ToDecimal(grupo.haber_divisa);
                                acumDebeNa2 = Convert.ToDecimal(grupo.debeN2);
                                acumHaberNa2 = Convert.ToDecimal(grupo.haberN2);
                                acumDivisaDebeNa2 = Convert.ToDecimal(grupo.debe_divisaN2);
                                acumDivisaHaberNa2 = Convert.ToDecimal(grupo.haber_divisaN2);
                                break;
                            }
                            // The plan's prior-amount row appears when any of the four debit or
                            // credit sums is nonzero. Unlike the lower levels, these amounts are
                            // shown in their own row but are not added to the plan sums. The plan
                            // total that follows is therefore built only from the folded level
                            // totals.
                            if (acumDebe != 0m || acumHaber != 0m || acumDebeNa2 != 0m || acumHaberNa2 != 0m)
                            {
                                DataRow filaAcumPlan = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoPlan, "plananalitico", "Acumulado anterior", "debena1", acumDebe, "haberna1", acumHaber, "saldona1", decimal.Zero, "divisa_debena1", acumDivisaDebe, "divisa_haberna1", acumDivisaHaber, "saldo_divisana1", decimal.Zero, "debena2", acumDebeNa2, "haberNa2", acumHaberNa2, "saldona2", decimal.Zero, "divisa_debena2", acumDivisaDebeNa2, "divisa_haberna2", acumDivisaHaberNa2, "saldo_divisana1", decimal.Zero);
                                filaAcumPlan["GroupSageReports3"] = 2;
                                filaAcumPlan["GroupSageReports"] = lastCodigoPlan;
                                filaAcumPlan["empresa"] = filaAnterior["empresa"];
                                filaAcumPlan["ejercicio"] = filaAnterior["ejercicio"];
                                filaAcumPlan["debe"] = 0.0;
                                filaAcumPlan["haber"] = 0.0;
                                filaAcumPlan["saldo"] = 0.0;
                                filaAcumPlan["divisa_debe"] = 0.0;
                                filaAcumPlan["divisa_haber"] = 0.0;
                                filaAcumPlan["divisa_saldo"] = 0.0;
                            }
                        }
                        // The plan total carries both the na1 and na2 sums. GroupSageReports3 set
                        // to 1 sets it apart from the level rows.
                        DataRow filaTotalPlan = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoPlan, "plananalitico", "TOTAL", "debena1", planDebeNa1, "haberna1", planHaberNa1, "saldona1", planSaldoNa1, "divisa_debena1", planDivisaDebeNa1, "divisa_haberna1", planDivisaHaberNa1, "saldo_divisana1", planDivisaSaldoNa1, "debena2", planDebeNa2, "haberNa2", planHaberNa2, "saldona2", planSaldoNa2, "divisa_debena2", planDivisaDebeNa2, "divisa_haberna2", planDivisaHaberNa2, "saldo_divisana2", planDivisaSaldoNa2);
                        filaTotalPlan["GroupSageReports3"] = 1;
                        filaTotalPlan["GroupSageReports"] = lastCodigoPlan;
                        filaTotalPlan["empresa"] = filaAnterior["empresa"];
                        filaTotalPlan["ejercicio"] = filaAnterior["ejercicio"];
                        filaTotalPlan["debe"] = 0.0;
                        filaTotalPlan["haber"] = 0.0;
                        filaTotalPlan["saldo"] = 0.0;
                        filaTotalPlan["divisa_debe"] = 0.0;
                        filaTotalPlan["divisa_haber"] = 0.0;
                        filaTotalPlan["divisa_saldo"] = 0.0;
                        // Clears all three tiers and their currency twins so the new plan starts
                        // from zero.
                        planDebeNa1 = default(decimal);
                        planHaberNa1 = default(decimal);
                        planSaldoNa1 = default(decimal);
                        planDebeNa2 = default(decimal);
                        planHaberNa2 = default(decimal);
                        planSaldoNa2 = default(decimal);
                        totalDebeNa1 = default(decimal);
                        totalHaberNa1 = default(decimal);
                        totalSaldoNa1 = default(decimal);
                        totalDebeNa2 = default(decimal);
                        totalHaberNa2 = default(decimal);
                        totalSaldoNa2 = default(decimal);
                        debeNa1 = default(decimal);
                        haberNa1 = default(decimal);
                        saldoNa1 = default(decimal);
                        debeNa2 = default(decimal);
                        haberNa2 = default(decimal);
                        saldoNa2 = default(decimal);
                        planDivisaDebeNa1 = default(decimal);
                        planDivisaHaberNa1 = default(decimal);
                        planDivisaSaldoNa1 = default(decimal);
                        planDivisaDebeNa2 = default(decimal);
                        planDivisaHaberNa2 = default(decimal);
                        planDivisaSaldoNa2 = default(decimal);
                        totalDivisaDebeNa1 = default(decimal);
                        totalDivisaHaberNa1 = default(decimal);
                        totalDivisaSaldoNa1 = default(decimal);
                        totalDivisaDebeNa2 = default(decimal);
                        totalDivisaHaberNa2 = default(decimal);
                        totalDivisaSaldoNa2 = default(decimal);
                        divisaDebeNa1 = default(decimal);
                        divisaHaberNa1 = default(decimal);
                        divisaSaldoNa1 = default(decimal);
                        divisaDebeNa2 = default(decimal);
                        divisaHaberNa2 = default(decimal);
                        divisaSaldoNa2 = default(decimal);
                    }
                    // Clears every prior-amount buffer so nothing found during this pass's
                    // closings remains for the account header work below.
                    acumDebe = default(decimal);
                    acumHaber = default(decimal);
                    acumDivisaDebe = default(decimal);
                    acumDivisaHaber = default(decimal);
                    acumDebeNa2 = default(decimal);
                    acumHaberNa2 = default(decimal);
                    acumDivisaDebeNa2 = default(decimal);
                    acumDivisaHaberNa2 = default(decimal);
                }
                // Adds the current row's level amounts only after the closings, so a row that
                // opens a new group counts toward that group and not the one just closed. DBNull
                // amounts are skipped, and other values must convert to decimal.
                if (fila["debena1"] != DBNull.Value)
                {
                    debeNa1 += Convert.ToDecimal(fila["debena1"]);
                }
                if (fila["haberna1"] != DBNull.Value)
                {
                    haberNa1 += Convert.ToDecimal(fila["haberna1"]);
                }
                if (fila["debena2"] != DBNull.Value)
                {
                    debeNa2 += Convert.ToDecimal(fila["debena2"]);
                }
                if (fila["haberna2"] != DBNull.Value)
                {
                    haberNa2 += Convert.ToDecimal(fila["haberna2"]);
                }
                if (fila["divisa_debena1"] != DBNull.Value)
                {
                    divisaDebeNa1 += Convert.ToDecimal(fila["divisa_debena1"]);
                }
                if (fila["divisa_haberna1"] != DBNull.Value)
                {
                    divisaHaberNa1 += Convert.ToDecimal(fila["divisa_haberna1"]);
                }
                if (fila["divisa_debena2"] != DBNull.Value)
                {
                    divisaDebeNa2 += Convert.ToDecimal(fila["divisa_debena2"]);
                }
                if (fila["divisa_haberna2"] != DBNull.Value)
                {
                    divisaHaberNa2 += Convert.ToDecimal(fila["divisa_haberna2"]);
                }
                // Every case except Sin_Cambio inserts an account header before the detail row.
                // Every case blanks the detail row's grouping text and zeroes its account amounts.
                // The cases differ only in which level texts the header shows.
                switch (tipoRuptura)
                {
                    case TipoRuptura.Plan:
                        // Groups the snapshot by all four keys and takes the DEBE, HABER,
                        // DIVISA_DEBE and DIVISA_HABER sums of the group matching the current
                        // row's keys. Example: two rows for P1/A/X/4300 with DEBE 100 and 50 and
                        // HABER 0 and 30 give debeCuenta 150 and haberCuenta 30.
                        foreach (var grupo in from xb in filasOrdenadas.AsEnumerable()
                                              group xb by new
                                              {
                                                  CodigoPlan = xb["codplan"].ToString(),
                                                  CodigoNA1 = xb["codigona1"].ToString(),
                                                  CodigoNA2 = xb["codigona2"].ToString(),
                                                  CodigoCuenta = xb["cuenta"].ToString()
                                              } into xb
                                              select new
                                              {
                                                  CodigoPlan = xb.Key.CodigoPlan,
                                                  CodigoNA1 = xb.Key.CodigoNA1,
                                                  CodigoNA2 = xb.Key.CodigoNA2,
                                                  CodigoCuenta = xb.Key.CodigoCuenta,
                                                  debe = xb.Sum((DataRow y) => Convert.ToDecimal(y["DEBE"])),
                                                  haber = xb.Sum((DataRow y) => Convert.ToDecimal(y["HABER"])),
                                                  debe_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_DEBE"])),
                                                  haber_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_HABER"])),
                                                  rows = xb.ToList()
                                              } into xb
                                              where xb.CodigoPlan == codigoplan && xb.CodigoNA1 == codigona1 && xb.CodigoNA2 == codigoNA2 && xb.CodigoCuenta == codigoCuenta
                                              select xb)
                        {
                            grupo.rows.First();
                            debeCuenta = Convert.ToDecimal(grupo.debe);
                            haberCuenta = Convert.ToDecimal(grupo.haber);
                            divisaDebeCuenta = Convert.ToDecimal(grupo.debe_divisa);
                            divisaHaberCuenta = Convert.ToDecimal(grupo.haber_divisa);
                            break;
                        }
                        // The plan-break header is the only one that fills plananalitico. Like the
                        // level 1 header, it shows both level codes, each as code and name joined
                        // by a space.
                        filaCuenta = ldtResultados.NewRow();
                        filaCuenta["EJERCICIO"] = fila["EJERCICIO"];
                        filaCuenta["empresa"] = fila["empresa"];
                        filaCuenta["plananalitico"] = fila["codplan"]?.ToString() + " " + fila["nomplan"].ToString();
                        filaCuenta["codplan"] = fila["codplan"];
                        filaCuenta["nomplan"] = fila["nomplan"];
                        filaCuenta["codigona1"] = fila["codigona1"]?.ToString() + " " + fila["nombrena1"].ToString();
                        filaCuenta["codigona2"] = fila["codigona2"]?.ToString() + " " + fila["nombrena2"].ToString();
                        filaCuenta["nivelanalitico1"] = filaCuenta["codigona1"];
                        filaCuenta["nivelanalitico2"] = filaCuenta["codigona2"];
                        // definicion joins the account code and name with " - ". For example, 4300
                        // and its name become "4300 - " followed by the name.
                        filaCuenta["definicion"] = fila["cuenta"]?.ToString() + " - " + fila["nombrecuenta"]?.ToString();
                        filaCuenta["cuenta"] = fila["cuenta"];
                        filaCuenta["nombrecuenta"] = fila["nombrecuenta"];
                        filaCuenta["debe"] = debeCuenta;
                        filaCuenta["haber"] = haberCuenta;
                        // saldo is debit minus credit. With the sums in the example above, this
                        // gives 150 - 30 = 120, and the currency saldo is computed the same way.
                        filaCuenta["saldo"] = debeCuenta - haberCuenta;
                        filaCuenta["divisa_debe"] = divisaDebeCuenta;
                        filaCuenta["divisa_haber"] = divisaHaberCuenta;
                        filaCuenta["divisa_saldo"] = divisaDebeCuenta - divisaHaberCuenta;
                        // The header's level columns are zero, so it adds nothing to the level
                        // sums that the summary rows show.
                        filaCuenta["debena1"] = 0.0;
                        filaCuenta["haberna1"] = 0.0;
                        filaCuenta["debena2"] = 0.0;
                        filaCuenta["haberna2"] = 0.0;
                        filaCuenta["divisa_debena1"] = 0.0;
                        filaCuenta["divisa_haberna1"] = 0.0;
                        filaCuenta["divisa_debena2"] = 0.0;
                        filaCuenta["divisa_haberna2"] = 0.0;
                        // The header is tagged with the current row's plan code, because it opens
                        // content of the new group.
                        filaCuenta["GroupSageReports"] = codigoplan;
                        // InsertAt places the header at i and pushes the current row to i + 1,
                        // while fila still refers to that row. The i++ below moves i onto it, so
                        // the loop's own increment continues with the next original row.
                        ldtResultados.Rows.InsertAt(filaCuenta, i);
                        // The detail row keeps its na1 and na2 amounts, already added above. It
                        // loses its grouping text and account amounts, which the header now shows
                        // once for the whole account.
                        fila["nivelanalitico1"] = "";
                        fila["codigona1"] = "";
                        fila["nivelanalitico2"] = "";
                        fila["codigona2"] = "";
                        fila["plananalitico"] = "";
                        fila["debe"] = 0.0;
                        fila["haber"] = 0.0;
                        fila["saldo"] = 0.0;
                        fila["divisa_debe"] = 0.0;
                        fila["divisa_haber"] = 0.0;
                        fila["divisa_saldo"] = 0.0;
                        i++;
                        break;
                    // The level 1 header fills the same columns as the plan header except
                    // plananalitico, which is left unset.
                    case TipoRuptura.NA1:
                        foreach (var grupo in from xb in filasOrdenadas.AsEnumerable()
                                              group xb by new
                                              {
                                                  CodigoPlan = xb["codplan"].ToString(),
                                                  CodigoNA1 = xb["codigona1"].ToString(),
                                                  CodigoNA2 = xb["codigona2"].ToString(),
                                                  CodigoCuenta = xb["cuenta"].ToString()
                                              } into xb
                                              select new
                                              {
                                                  CodigoPlan = xb.Key.CodigoPlan,
                                                  CodigoNA1 = xb.Key.CodigoNA1,
                                                  CodigoNA2 = xb.Key.CodigoNA2,
                                                  CodigoCuenta = xb.Key.CodigoCuenta,
                                                  debe = xb.Sum((DataRow y) => Convert.ToDecimal(y["DEBE"])),
                                                  haber = xb.Sum((DataRow y) => Convert.ToDecimal(y["HABER"])),
                                                  debe_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_DEBE"])),
                                                  haber_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_HABER"])),
                                                  rows = xb.ToList()
                                              } into xb
                                              where xb.CodigoPlan == codigoplan && xb.CodigoNA1 == codigona1 && xb.CodigoNA2 == codigoNA2 && xb.CodigoCuenta == codigoCuenta
                                              select xb)
                        {
                            grupo.rows.First();
                            debeCuenta = Convert.ToDecimal(grupo.debe);
                            haberCuenta = Convert.ToDecimal(grupo.haber);
                            divisaDebeCuenta = Convert.ToDecimal(grupo.debe_divisa);
                            divisaHaberCuenta = Convert.ToDecimal(grupo.haber_divisa);
                            break;
                        }
                        // The level 1 header gets its own row, built from the current row's keys
                        // and names.
                        filaCuenta = ldtResultados.NewRow();
                        filaCuenta["EJERCICIO"] = fila["EJERCICIO"];
                        filaCuenta["empresa"] = fila["empresa"];
                        filaCuenta["codplan"] = fila["codplan"];
                        filaCuenta["nomplan"] = fila["nomplan"];
                        filaCuenta["codigona1"] = fila["codigona1"]?.ToString() + " " + fila["nombrena1"].ToString();
                        filaCuenta["codigona2"] = fila["codigona2"]?.ToString() + " " + fila["nombrena2"].ToString();
                        filaCuenta["nivelanalitico1"] = filaCuenta["codigona1"];
                        filaCuenta["nivelanalitico2"] = filaCuenta["codigona2"];
                        filaCuenta["definicion"] = fila["cuenta"]?.ToString() + " - " + fila["nombrecuenta"]?.ToString();
                        filaCuenta["cuenta"] = fila["cuenta"];
                        filaCuenta["nombrecuenta"] = fila["nombrecuenta"];
                        filaCuenta["debe"] = debeCuenta;
                        filaCuenta["haber"] = haberCuenta;
                        filaCuenta["saldo"] = debeCuenta - haberCuenta;
                        filaCuenta["divisa_debe"] = divisaDebeCuenta;
                        filaCuenta["divisa_haber"] = divisaHaberCuenta;
                        filaCuenta["divisa_saldo"] = divisaDebeCuenta - divisaHaberCuenta;
                        filaCuenta["debena1"] = 0.0;
                        filaCuenta["haberna1"] = 0.0;
                        filaCuenta["debena2"] = 0.0;
                        filaCuenta["haberna2"] = 0.0;
                        filaCuenta["divisa_debena1"] = 0.0;
                        filaCuenta["divisa_haberna1"] = 0.0;
                        filaCuenta["divisa_debena2"] = 0.0;
                        filaCuenta["divisa_haberna2"] = 0.0;
                        filaCuenta["GroupSageReports"] = codigoplan;
                        ldtResultados.Rows.InsertAt(filaCuenta, i);
                        fila["nivelanalitico1"] = "";
                        fila["codigona1"] = "";
                        fila["nivelanalitico2"] = "";
                        fila["codigona2"] = "";
                        fila["plananalitico"] = "";
                        fila["debe"] = 0.0;
                        fila["haber"] = 0.0;
                        fila["saldo"] = 0.0;
                        fila["divisa_debe"] = 0.0;
                        fila["divisa_haber"] = 0.0;
                        fila["divisa_saldo"] = 0.0;
                        i++;
                        break;
                    // The level 2 header shows only the level 2 text. The level 1 code and text
                    // are left blank because level 1 did not change.
                    case TipoRuptura.NA2:
                        foreach (var grupo in from xb in filasOrdenadas.AsEnumerable()
                                              group xb by new
                                              {
                                                  CodigoPlan = xb["codplan"].ToString(),
                                                  CodigoNA1 = xb["codigona1"].ToString(),
                                                  CodigoNA2 = xb["codigona2"].ToString(),
                                                  CodigoCuenta = xb["cuenta"].ToString()
                                              } into xb
                                              select new
                                              {
                                                  CodigoPlan = xb.Key.CodigoPlan,
                                                  CodigoNA1 = xb.Key.CodigoNA1,
                                                  CodigoNA2 = xb.Key.CodigoNA2,
                                                  CodigoCuenta = xb.Key.CodigoCuenta,
                                                  debe = xb.Sum((DataRow y) => Convert.ToDecimal(y["DEBE"])),
                                                  haber = xb.Sum((DataRow y) => Convert.ToDecimal(y["HABER"])),
                                                  debe_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_DEBE"])),
                                                  haber_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_HABER"])),
                                                  rows = xb.ToList()
                                              } into xb
                                              where xb.CodigoPlan == codigoplan && xb.CodigoNA1 == codigona1 && xb.CodigoNA2 == codigoNA2 && xb.CodigoCuenta == codigoCuenta
                                              select xb)
                        {
                            grupo.rows.First();
                            debeCuenta = Convert.ToDecimal(grupo.debe);
                            haberCuenta = Convert.ToDecimal(grupo.haber);
                            divisaDebeCuenta = Convert.ToDecimal(grupo.debe_divisa);
                            divisaHaberCuenta = Convert.ToDecimal(grupo.haber_divisa);
                            break;
                        }
                        // The level 2 header gets its own row, built from the current row's keys
                        // and names.
                        filaCuenta = ldtResultados.NewRow();
                        filaCuenta["EJERCICIO"] = fila["EJERCICIO"];
                        filaCuenta["empresa"] = fila["empresa"];
                        filaCuenta["codplan"] = fila["codplan"];
                        filaCuenta["nomplan"] = fila["nomplan"];
                        filaCuenta["codigona1"] = "";
                        filaCuenta["codigona2"] = fila["codigona2"]?.ToString() + " " + fila["nombrena2"].ToString();
                        filaCuenta["nivelanalitico1"] = "";
                        filaCuenta["nivelanalitico2"] = filaCuenta["codigona2"];
                        filaCuenta["definicion"] = fila["cuenta"]?.ToString() + " - " + fila["nombrecuenta"]?.ToString();
                        filaCuenta["cuenta"] = fila["cuenta"];
                        filaCuenta["nombrecuenta"] = fila["nombrecuenta"];
                        filaCuenta["debe"] = debeCuenta;
                        filaCuenta["haber"] = haberCuenta;
                        filaCuenta["saldo"] = debeCuenta - haberCuenta;
                        filaCuenta["divisa_debe"] = divisaDebeCuenta;
                        filaCuenta["divisa_haber"] = divisaHaberCuenta;
                        filaCuenta["divisa_saldo"] = divisaDebeCuenta - divisaHaberCuenta;
                        filaCuenta["debena1"] = 0.0;
                        filaCuenta["haberna1"] = 0.0;
                        filaCuenta["debena2"] = 0.0;
                        filaCuenta["haberna2"] = 0.0;
                        filaCuenta["divisa_debena1"] = 0.0;
                        filaCuenta["divisa_haberna1"] = 0.0;
                        filaCuenta["divisa_debena2"] = 0.0;
                        filaCuenta["divisa_haberna2"] = 0.0;
                        filaCuenta["GroupSageReports"] = codigoplan;
                        ldtResultados.Rows.InsertAt(filaCuenta, i);
                        fila["nivelanalitico1"] = "";
                        fila["codigona1"] = "";
                        fila["nivelanalitico2"] = "";
                        fila["codigona2"] = "";
                        fila["plananalitico"] = "";
                        fila["debe"] = 0.0;
                        fila["haber"] = 0.0;
                        fila["saldo"] = 0.0;
                        fila["divisa_debe"] = 0.0;
                        fila["divisa_haber"] = 0.0;
                        fila["divisa_saldo"] = 0.0;
                        i++;
                        break;
                    // The account header leaves both level texts blank and shows only the account
                    // definition and its amounts.
                    case TipoRuptura.Cuenta:
                        foreach (var grupo in from xb in filasOrdenadas.AsEnumerable()
                                              group xb by new
                                              {
                                                  CodigoPlan = xb["codplan"].ToString(),
                                                  CodigoNA1 = xb["codigona1"].ToString(),
                                                  CodigoNA2 = xb["codigona2"].ToString(),
                                                  CodigoCuenta = xb["cuenta"].ToString()
                                              } into xb
                                              select new
                                              {
                                                  CodigoPlan = xb.Key.CodigoPlan,
                                                  CodigoNA1 = xb.Key.CodigoNA1,
                                                  CodigoNA2 = xb.Key.CodigoNA2,
                                                  CodigoCuenta = xb.Key.CodigoCuenta,
                                                  debe = xb.Sum((DataRow y) => Convert.ToDecimal(y["DEBE"])),
                                                  haber = xb.Sum((DataRow y) => Convert.ToDecimal(y["HABER"])),
                                                  debe_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_DEBE"])),
                                                  haber_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_HABER"])),
                                                  rows = xb.ToList()
                                              } into xb
                                              where xb.CodigoPlan == codigoplan && xb.CodigoNA1 == codigona1 && xb.CodigoNA2 == codigoNA2 && xb.CodigoCuenta == codigoCuenta
                                              select xb)
                        {
                            grupo.rows.First();
                            debeCuenta = Convert.ToDecimal(grupo.debe);
                            haberCuenta = Convert.ToDecimal(grupo.haber);
                            divisaDebeCuenta = Convert.ToDecimal(grupo.debe_divisa);
                            divisaHaberCuenta = Convert.ToDecimal(grupo.haber_divisa);
                            break;
                        }
                        // The account header gets its own row, built from the current row's keys
                        // and names.
                        filaCuenta = ldtResultados.NewRow();
                        filaCuenta["EJERCICIO"] = fila["EJERCICIO"];
                        filaCuenta["empresa"] = fila["empresa"];
                        filaCuenta["codplan"] = fila["codplan"];
                        filaCuenta["nomplan"] = fila["nomplan"];
                        filaCuenta["codigona1"] = "";
                        filaCuenta["codigona2"] = "";
                        filaCuenta["nivelanalitico1"] = "";
                        filaCuenta["nivelanalitico2"] = "";
                        filaCuenta["definicion"] = fila["cuenta"]?.ToString() + " - " + fila["nombrecuenta"]?.ToString();
                        filaCuenta["cuenta"] = fila["cuenta"];
                        filaCuenta["nombrecuenta"] = fila["nombrecuenta"];
                        filaCuenta["debe"] = debeCuenta;
                        filaCuenta["haber"] = haberCuenta;
                        filaCuenta["saldo"] = debeCuenta - haberCuenta;
                        filaCuenta["divisa_debe"] = divisaDebeCuenta;
                        filaCuenta["divisa_haber"] = divisaHaberCuenta;
                        filaCuenta["divisa_saldo"] = divisaDebeCuenta - divisaHaberCuenta;
                        filaCuenta["debena1"] = 0.0;
                        filaCuenta["haberna1"] = 0.0;
                        filaCuenta["debena2"] = 0.0;
                        filaCuenta["haberna2"] = 0.0;
                        filaCuenta["divisa_debena1"] = 0.0;
                        filaCuenta["divisa_haberna1"] = 0.0;
                        filaCuenta["divisa_debena2"] = 0.0;
                        filaCuenta["divisa_haberna2"] = 0.0;
                        filaCuenta["GroupSageReports"] = codigoplan;
                        ldtResultados.Rows.InsertAt(filaCuenta, i);
                        fila["nivelanalitico1"] = "";
                        fila["codigona1"] = "";
                        fila["nivelanalitico2"] = "";
                        fila["codigona2"] = "";
                        fila["plananalitico"] = "";
                        fila["debe"] = 0.0;
                        fila["haber"] = 0.0;
                        fila["saldo"] = 0.0;
                        fila["divisa_debe"] = 0.0;
                        fila["divisa_haber"] = 0.0;
                        fila["divisa_saldo"] = 0.0;
                        i++;
                        break;
                    // For the same account, no header is inserted and i is not advanced an extra
                    // step. The detail row is blanked the same way as in the other cases.
                    case TipoRuptura.Sin_Cambio:
                        fila["nivelanalitico1"] = "";
                        fila["codigona1"] = "";
                        fila["nivelanalitico2"] = "";
                        fila["codigona2"] = "";
                        fila["plananalitico"] = "";
                        fila["debe"] = 0.0;
                        fila["haber"] = 0.0;
                        fila["saldo"] = 0.0;
                        fila["divisa_debe"] = 0.0;
                        fila["divisa_haber"] = 0.0;
                        fila["divisa_saldo"] = 0.0;
                        break;
                }
                // numero must convert to Int32. DBNull or a non-numeric string makes
                // Convert.ToInt32 throw.
                fila["asientohide"] = Convert.ToInt32(fila["numero"]);
                // The last* keys are updated only after the closings and the header, so the next
                // pass compares against this row.
                lastCodigoPlan = codigoplan;
                lastCodigoNA1 = codigona1;
                lastCodigoNA2 = codigoNA2;
                lastCodigoCuenta = codigoCuenta;
                // The buffer receives a copy of this row's values, so the next pass's summary rows
                // can read empresa and ejercicio of the group that just ended.
                filaAnterior.ItemArray = (fila.ItemArray.Clone() as object[]);
            }
            // An empty table returns here with no totals. Otherwise the last groups are still
            // open, because no following row triggers their break, so they are closed below in the
            // same level 2, level 1, plan order.
            if (ldtResultados.Rows.Count <= 0)
            {
                return;
            }
            // codigoplan and codigona1 still hold the last row's keys, which equal lastCodigoPlan
            // and lastCodigoNA1 at this point. These lookups therefore target the final groups.
            if (incluirAcumulados)
            {
                foreach (var grupo in from xb in ldtAnaliticaAcum.AsEnumerable()
                                      group xb by new { CodigoPlan = xb["codplan"].ToString(), CodigoAnalitico1 = xb["codigona1"].ToString(), CodigoAnalitico2 = xb["codigona2"].ToString() } into xb
                                      select new
                                      {
                                          CodigoPlan = xb.Key.CodigoPlan,
                                          CodigoAnalitico1 = xb.Key.CodigoAnalitico1,
                                          CodigoAnalitico2 = xb.Key.CodigoAnalitico2,
                                          debe = xb.Sum((DataRow y) => Convert.ToDecimal(y["DEBE"])),
                                          haber = xb.Sum((DataRow y) => Convert.ToDecimal(y["HABER"])),
                                          debe_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_DEBE"])),
                                          haber_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_HABER"])),
                                          rows = xb.ToList()
                                      } into xb
                                      where xb.CodigoPlan == codigoplan && xb.CodigoAnalitico1 == codigona1 && xb.CodigoAnalitico2 == lastCodigoNA2
                                      select xb)
                {
                    grupo.rows.First();
                    acumDebeNa2 = Convert.ToDecimal(grupo.debe);
                    acumHaberNa2 = Convert.ToDecimal(grupo.haber);
                    acumDivisaDebeNa2 = Convert.ToDecimal(grupo.debe_divisa);
                    acumDivisaHaberNa2 = Convert.ToDecimal(grupo.haber_divisa);
                    break;
                }
                // As in the loop, prior amounts are written only for a nonzero debit or credit,
                // and they are added to the level 2 sums before the total.
                if (acumDebeNa2 != 0m || acumHaberNa2 != 0m)
                {
                    DataRow filaAcumNa2 = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoNA2, "nivelanalitico2", "Acumulado anterior", "debena1", decimal.Zero, "haberna1", decimal.Zero, "saldona1", decimal.Zero, "divisa_debena1", decimal.Zero, "divisa_haberna1", decimal.Zero, "saldo_divisana1", decimal.Zero, "debena2", acumDebeNa2, "haberNa2", acumHaberNa2, "saldona2", decimal.Zero, "divisa_debena2", acumDivisaDebeNa2, "divisa_haberna2", acumDivisaHaberNa2, "saldo_divisana2", decimal.Zero);
                    filaAcumNa2["GroupSageReports3"] = 2;
                    filaAcumNa2["GroupSageReports"] = lastCodigoPlan;
                    filaAcumNa2["empresa"] = filaAnterior["empresa"];
                    filaAcumNa2["ejercicio"] = filaAnterior["ejercicio"];
                    filaAcumNa2["debe"] = 0.0;
                    filaAcumNa2["haber"] = 0.0;
                    filaAcumNa2["saldo"] = 0.0;
                    filaAcumNa2["divisa_debe"] = 0.0;
                    filaAcumNa2["divisa_haber"] = 0.0;
                    filaAcumNa2["divisa_saldo"] = 0.0;
                    debeNa2 += acumDebeNa2;
                    haberNa2 += acumHaberNa2;
                    divisaDebeNa2 += acumDivisaDebeNa2;
                    divisaHaberNa2 += acumDivisaHaberNa2;
                }
            }
            // Cleared after being folded into debeNa2 and its companions above.
            acumDebeNa2 = default(decimal);
            acumHaberNa2 = default(decimal);
            acumDivisaDebeNa2 = default(decimal);
            acumDivisaHaberNa2 = default(decimal);
            // Unlike the in-loop closing, the final level 2 total is written even when
            // lastCodigoNA2 is empty.
            DataRow filaFinalNa2 = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoNA2, "nivelanalitico2", "Total", "debena1", decimal.Zero, "haberna1", decimal.Zero, "saldona1", decimal.Zero, "divisa_debena1", decimal.Zero, "divisa_haberna1", decimal.Zero, "saldo_divisana1", decimal.Zero, "debena2", debeNa2, "haberNa2", haberNa2, "saldona2", saldoNa2, "divisa_debena2", divisaDebeNa2, "divisa_haberna2", divisaHaberNa2, "saldo_divisana1", saldoNa2);
            filaFinalNa2["GroupSageReports3"] = 2;
            filaFinalNa2["GroupSageReports"] = lastCodigoPlan;
            filaFinalNa2["empresa"] = filaAnterior["empresa"];
            filaFinalNa2["ejercicio"] = filaAnterior["ejercicio"];
            filaFinalNa2["debe"] = 0.0;
            filaFinalNa2["haber"] = 0.0;
            filaFinalNa2["saldo"] = 0.0;
            filaFinalNa2["divisa_debe"] = 0.0;
            filaFinalNa2["divisa_haber"] = 0.0;
            filaFinalNa2["divisa_saldo"] = 0.0;
            // Folds the last level 2 group into the level 1 tier before the final level 1 prior
            // amounts and total.
            totalDebeNa1 += debeNa1;
            totalHaberNa1 += haberNa1;
            totalSaldoNa1 += saldoNa1;
            totalDebeNa2 += debeNa2;
            totalHaberNa2 += haberNa2;
            totalSaldoNa2 += saldoNa2;
            totalDivisaDebeNa1 += divisaDebeNa1;
            totalDivisaHaberNa1 += divisaHaberNa1;
            totalDivisaSaldoNa1 += divisaSaldoNa1;
            totalDivisaDebeNa2 += divisaDebeNa2;
            totalDivisaHaberNa2 += divisaHaberNa2;
            totalDivisaSaldoNa2 += divisaSaldoNa2;
            // This final level 1 prior-amount lookup and row follow the in-loop rules, and the
            // amounts are added to the total* tier.
            if (incluirAcumulados)
            {
                foreach (var grupo in from xb in ldtAnaliticaAcum.AsEnumerable()
                                      group xb by new { CodigoPlan = xb["codplan"].ToString(), CodigoAnalitico1 = xb["codigona1"].ToString() } into xb
                                      select new
                                      {
                                          CodigoPlan = xb.Key.CodigoPlan,
                                          CodigoAnalitico1 = xb.Key.CodigoAnalitico1,
                                          debe = xb.Sum((DataRow y) => Convert.ToDecimal(y["DEBE"])),
                                          haber = xb.Sum((DataRow y) => Convert.ToDecimal(y["HABER"])),
                                          debe_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_DEBE"])),
                                          haber_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_HABER"])),
                                          rows = xb.ToList()
                                      } into xb
                                      where xb.CodigoPlan == codigoplan && xb.CodigoAnalitico1 == lastCodigoNA1
                                      select xb)
                {
                    grupo.rows.First();
                    acumDebe = Convert.ToDecimal(grupo.debe);
                    acumHaber = Convert.ToDecimal(grupo.haber);
                    acumDivisaDebe = Convert.ToDecimal(grupo.debe_divisa);
                    acumDivisaHaber = Convert.ToDecimal(grupo.haber_divisa);
                    break;
                }
                if (acumDebe != 0m || acumHaber != 0m)
                {
                    DataRow filaAcumNa1 = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoNA1, "nivelanalitico1", "Acumulado anterior", "debena1", acumDebe, "haberna1", acumHaber, "saldona1", decimal.Zero, "divisa_debena1", acumDivisaDebe, "divisa_haberna1", acumDivisaHaber, "saldo_divisana1", decimal.Zero, "debena2", decimal.Zero, "haberNa2", decimal.Zero, "saldona2", decimal.Zero, "", decimal.Zero, "", decimal.Zero, "", decimal.Zero);
                    filaAcumNa1["GroupSageReports3"] = 2;
                    filaAcumNa1["GroupSageReports"] = lastCodigoPlan;
                    filaAcumNa1["empresa"] = filaAnterior["empresa"];
                    filaAcumNa1["ejercicio"] = filaAnterior["ejercicio"];
                    filaAcumNa1["debe"] = 0.0;
                    filaAcumNa1["haber"] = 0.0;
                    filaAcumNa1["saldo"] = 0.0;
                    filaAcumNa1["divisa_debe"] = 0.0;
                    filaAcumNa1["divisa_haber"] = 0.0;
                    filaAcumNa1["divisa_saldo"] = 0.0;
                    totalDebeNa1 += acumDebe;
                    totalHaberNa1 += acumHaber;
                    totalDivisaDebeNa1 += acumDivisaDebe;
                    totalDivisaHaberNa1 += acumDivisaHaber;
                }
            }
            // Cleared so the plan-level nonzero test sees only the plan lookup's own results.
            acumDebe = default(decimal);
            acumHaber = default(decimal);
            acumDivisaDebe = default(decimal);
            acumDivisaHaber = default(decimal);
            // The final level 1 total is written even when lastCodigoNA1 is empty, and it carries
            // the total* sums in its na1 columns.
            DataRow filaFinalNa1 = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoNA1, "nivelanalitico1", "Total", "debena1", totalDebeNa1, "haberna1", totalHaberNa1, "saldona1", totalSaldoNa1, "divisa_debena1", totalDivisaDebeNa1, "divisa_haberna1", totalDivisaHaberNa1, "saldo_divisana1", decimal.Zero, "debena2", decimal.Zero, "haberNa2", decimal.Zero, "saldona2", decimal.Zero, "divisa_debena2", decimal.Zero, "divisa_haberna2", decimal.Zero, "saldo_divisana2", decimal.Zero);
            filaFinalNa1["GroupSageReports3"] = 2;
            filaFinalNa1["GroupSageReports"] = lastCodigoPlan;
            filaFinalNa1["empresa"] = filaAnterior["empresa"];
            filaFinalNa1["ejercicio"] = filaAnterior["ejercicio"];
            filaFinalNa1["debe"] = 0.0;
            filaFinalNa1["haber"] = 0.0;
            filaFinalNa1["saldo"] = 0.0;
            filaFinalNa1["divisa_debe"] = 0.0;
            filaFinalNa1["divisa_haber"] = 0.0;
            filaFinalNa1["divisa_saldo"] = 0.0;
            // Folds the last level 1 tier into the plan sums, which now hold every folded level
            // total of the final plan.
            planDebeNa1 += totalDebeNa1;
            planHaberNa1 += totalHaberNa1;
            planSaldoNa1 += totalSaldoNa1;
            planDebeNa2 += totalDebeNa2;
            planHaberNa2 += totalHaberNa2;
            planSaldoNa2 += totalSaldoNa2;
            planDivisaDebeNa1 += totalDivisaDebeNa1;
            planDivisaHaberNa1 += totalDivisaHaberNa1;
            planDivisaSaldoNa1 += totalDivisaSaldoNa1;
            planDivisaDebeNa2 += totalDivisaDebeNa2;
            planDivisaHaberNa2 += totalDivisaHaberNa2;
            planDivisaSaldoNa2 += totalDivisaSaldoNa2;
            // The final plan prior-amount row follows the in-loop rule. It is shown when any debit
            // or credit sum is nonzero and is not added to the plan sums.
            if (incluirAcumulados)
            {
                foreach (var grupo in from xb in ldtAnaliticaAcum.AsEnumerable()
                                      group xb by new { CodigoPlan = xb["codplan"].ToString() } into xb
                                      select new
                                      {
                                          CodigoPlan = xb.Key.CodigoPlan,
                                          debe = xb.Sum((DataRow y) => Convert.ToDecimal(y["DEBE"])),
                                          haber = xb.Sum((DataRow y) => Convert.ToDecimal(y["HABER"])),
                                          debe_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_DEBE"])),
                                          haber_divisa = xb.Sum((DataRow y) => Convert.ToDecimal(y["DIVISA_HABER"])),
                                          debeN2 = xb.Sum((DataRow y) => Convert.ToDecimal(y["debena2"])),
                                          haberN2 = xb.Sum((DataRow y) => Convert.ToDecimal(y["haberna2"])),
                                          debe_divisaN2 = xb.Sum((DataRow y) => Convert.ToDecimal(y["divisa_debena2"])),
                                          haber_divisaN2 = xb.Sum((DataRow y) => Convert.ToDecimal(y["divisa_haberna2"])),
                                          rows = xb.ToList()
                                      } into xb
                                      where xb.CodigoPlan == codigoplan
                                      select xb)
                {
                    grupo.rows.First();
                    acumDebe = Convert.ToDecimal(grupo.debe);
                    acumHaber = Convert.ToDecimal(grupo.haber);
                    acumDivisaDebe = Convert.ToDecimal(grupo.debe_divisa);
                    acumDivisaHaber = Convert.ToDecimal(grupo.haber_divisa);
                    acumDebeNa2 = Convert.ToDecimal(grupo.debeN2);
                    acumHaberNa2 = Convert.ToDecimal(grupo.haberN2);
                    acumDivisaDebeNa2 = Convert.ToDecimal(grupo.debe_divisaN2);
                    acumDivisaHaberNa2 = Convert.ToDecimal(grupo.haber_divisaN2);
                    break;
                }
                if (acumDebe != 0m || acumHaber != 0m || acumDebeNa2 != 0m || acumHaberNa2 != 0m)
                {
                    DataRow filaAcumPlan = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoPlan, "plananalitico", "Acumulado anterior", "debena1", acumDebe, "haberna1", acumHaber, "saldona1", decimal.Zero, "divisa_debena1", acumDivisaDebe, "divisa_haberna1", acumDivisaHaber, "saldo_divisana1", decimal.Zero, "debena2", acumDebeNa2, "haberNa2", acumHaberNa2, "saldona2", decimal.Zero, "divisa_debena2", acumDivisaDebeNa2, "divisa_haberna2", acumDivisaHaberNa2, "saldo_divisana2", decimal.Zero);
                    filaAcumPlan["GroupSageReports3"] = 2;
                    filaAcumPlan["GroupSageReports"] = lastCodigoPlan;
                    filaAcumPlan["empresa"] = filaAnterior["empresa"];
                    filaAcumPlan["ejercicio"] = filaAnterior["ejercicio"];
                    filaAcumPlan["debe"] = 0.0;
                    filaAcumPlan["haber"] = 0.0;
                    filaAcumPlan["saldo"] = 0.0;
                    filaAcumPlan["divisa_debe"] = 0.0;
                    filaAcumPlan["divisa_haber"] = 0.0;
                    filaAcumPlan["divisa_saldo"] = 0.0;
                }
            }
            // The final plan total carries the plan* sums in both level columns and is marked with
            // GroupSageReports3 set to 1, like the in-loop plan totals.
            DataRow filaFinalPlan = InsertRowExt(ref ldtResultados, ref contador, ref i, lastCodigoPlan, "plananalitico", "TOTAL", "debena1", planDebeNa1, "haberna1", planHaberNa1, "saldona1", planSaldoNa1, "divisa_debena1", planDivisaDebeNa1, "divisa_haberna1", planDivisaHaberNa1, "saldo_divisana1", decimal.Zero, "debena2", planDebeNa2, "haberNa2", planHaberNa2, "saldona2", planSaldoNa2, "divisa_debena2", planDivisaDebeNa2, "divisa_haberna2", planDivisaHaberNa2, "saldo_divisana2", decimal.Zero);
            filaFinalPlan["GroupSageReports3"] = 1;
            filaFinalPlan["GroupSageReports"] = lastCodigoPlan;
            filaFinalPlan["empresa"] = filaAnterior["empresa"];
            filaFinalPlan["ejercicio"] = filaAnterior["ejercicio"];
            filaFinalPlan["debe"] = 0.0;
            filaFinalPlan["haber"] = 0.0;
            filaFinalPlan["saldo"] = 0.0;
            filaFinalPlan["divisa_debe"] = 0.0;
            filaFinalPlan["divisa_haber"] = 0.0;
            filaFinalPlan["divisa_saldo"] = 0.0;
        }
    }
}
