/*
 * Inserts bold subtotal rows into a DataTable of accounting movements whenever a grouping key
 * changes between consecutive rows, using a shared dictionary of running sums whose keys combine a
 * level prefix (N1, N2, CA, Plan, Cta) with an amount name. tratamientoAgruparTipo3 walks the
 * table once and calls TotalizaNA1T3, TotalizaPlanT3 and TotalizaCuentaT3 in that order, so each
 * lower level is folded into the next before that one is written and reset. Each Totaliza method
 * inserts its row at the current index and advances that index, so the data row that caused the
 * break ends up just below its subtotals. The lAcumulado flag decides whether the accumulated
 * columns are written and summed, and the bCuentaTotalizada field makes the account totals be read
 * from the totals tables only once per account. The T2 methods follow the same pattern for N2, CA
 * and plan groups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace brinoria.contabilidad
{
    public partial class BalancePlanAnalitico : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Writes the subtotal row for the N2 group that lastRow belongs to, labelled "Total " plus
        /// its codigona2, at position iRow. It then adds the N2 sums into the Plan sums and reseeds
        /// the N2 sums from curRow. curRow is the row that opened the new group, so its amounts are
        /// counted there and not added again. Every N2 and Plan key read here must already exist in
        /// totales, or the indexer throws KeyNotFoundException.
        /// </summary>
        void TotalizaNA2T2(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow,
                            ref Dictionary<string, decimal> totales)
        {
            decimal saldodeudor = 0;
            decimal saldoacreedor = 0;

            DataRow manualRow = ldtResult.NewRow();
            manualRow["bold"] = true;
            manualRow["codigona2nombrena2"] = "Total " + lastRow["codigona2"];

            manualRow["debe"] = totales["N2Debe"];
            manualRow["haber"] = totales["N2Haber"];
            saldodeudor = totales["N2SaldoDeudor"];
            saldoacreedor = totales["N2SaldoAcreedor"];

            manualRow["saldodeudor"] = saldodeudor;
            manualRow["saldoacreedor"] = saldoacreedor;

            if (lAcumulado)
            {
                manualRow["debeacu"] = totales["N2DebeAcu"];
                manualRow["haberacu"] = totales["N2HaberAcu"];
                saldodeudor = totales["N2SaldoDeudorAcu"];
                saldoacreedor = totales["N2SaldoAcreedorAcu"];
                manualRow["saldodeudoracu"] = saldodeudor;
                manualRow["saldoacreedoracu"] = saldoacreedor;
            }

            // InsertAt places the subtotal before the row at iRow. The caller's index moves up by
            // one through the ref parameter, so it still points at the data row that triggered the
            // break.
            ldtResult.Rows.InsertAt(manualRow, iRow);

            iRow = iRow + 1;

            totales["PlanDebe"] += totales["N2Debe"];
            totales["PlanHaber"] += totales["N2Haber"];
            totales["PlanSaldoDeudor"] += totales["N2SaldoDeudor"];
            totales["PlanSaldoAcreedor"] += totales["N2SaldoAcreedor"];
            if (lAcumulado)
            {
                totales["PlanDebeAcu"] += totales["N2DebeAcu"];
                totales["PlanHaberAcu"] += totales["N2HaberAcu"];
                totales["PlanSaldoDeudorAcu"] += totales["N2SaldoDeudorAcu"];
                totales["PlanSaldoAcreedorAcu"] += totales["N2SaldoAcreedorAcu"];
            }

            totales["N2Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N2Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N2SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["N2SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
            if (lAcumulado)
            {
                totales["N2DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["N2HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["N2SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["N2SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }
        }
        /// <summary>
        /// Works like TotalizaNA2T2 for groups keyed by codigoanalitico. It writes "Total " plus
        /// the code from the CA sums, adds those sums into the Plan sums, and starts the next CA
        /// group with curRow's amounts.
        /// </summary>
        void TotalizaCAT2(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow,
                              ref Dictionary<string, decimal> totales)
        {
            decimal saldodeudor = 0;
            decimal saldoacreedor = 0;

            DataRow manualRow = ldtResult.NewRow();
            manualRow["bold"] = true;
            manualRow["codigoanalitico"] = "Total " + lastRow["codigoanalitico"];

            manualRow["debe"] = totales["CADebe"];
            manualRow["haber"] = totales["CAHaber"];
            saldodeudor = totales["CASaldoDeudor"];
            saldoacreedor = totales["CASaldoAcreedor"];

            manualRow["saldodeudor"] = saldodeudor;
            manualRow["saldoacreedor"] = saldoacreedor;

            if (lAcumulado)
            {
                manualRow["debeacu"] = totales["CADebeAcu"];
                manualRow["haberacu"] = totales["CAHaberAcu"];
                saldodeudor = totales["CASaldoDeudorAcu"];
                saldoacreedor = totales["CASaldoAcreedorAcu"];
                manualRow["saldodeudoracu"] = saldodeudor;
                manualRow["saldoacreedoracu"] = saldoacreedor;
            }

            ldtResult.Rows.InsertAt(manualRow, iRow);

            iRow = iRow + 1;

            totales["PlanDebe"] += totales["CADebe"];
            totales["PlanHaber"] += totales["CAHaber"];
            totales["PlanSaldoDeudor"] += totales["CASaldoDeudor"];
            totales["PlanSaldoAcreedor"] += totales["CASaldoAcreedor"];
            if (lAcumulado)
            {
                totales["PlanDebeAcu"] += totales["CADebeAcu"];
                totales["PlanHaberAcu"] += totales["CAHaberAcu"];
                totales["PlanSaldoDeudorAcu"] += totales["CASaldoDeudorAcu"];
                totales["PlanSaldoAcreedorAcu"] += totales["CASaldoAcreedorAcu"];
            }

            totales["CADebe"] = Convert.ToDecimal(curRow["debe"]);
            totales["CAHaber"] = Convert.ToDecimal(curRow["haber"]);
            totales["CASaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["CASaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
            if (lAcumulado)
            {
                totales["CADebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["CAHaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["CASaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["CASaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }
        }
        /// <summary>
        /// Writes the plan subtotal, labelled "TOTAL " plus lastRow's codplan, from the Plan sums.
        /// It then clears the Plan sums and reseeds the group chosen by agrupadoPor from curRow.
        /// agrupadoPor is used as a key prefix: with "CA", the keys touched are "CADebe", "CAHaber"
        /// and so on, so it must be a prefix for which all eight keys exist in totales.
        /// </summary>
        void TotalizaPlanT2(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow,
                                ref Dictionary<string, decimal> totales, String agrupadoPor)
        {
            decimal saldodeudor = 0;
            decimal saldoacreedor = 0;

            DataRow manualRow = ldtResult.NewRow();
            manualRow["bold"] = true;
            manualRow["codplannomplan"] = "TOTAL " + lastRow["codplan"];

            manualRow["debe"] = totales["PlanDebe"];
            manualRow["haber"] = totales["PlanHaber"];
            saldodeudor = totales["PlanSaldoDeudor"];
            saldoacreedor = totales["PlanSaldoAcreedor"];

            manualRow["saldodeudor"] = saldodeudor;
            manualRow["saldoacreedor"] = saldoacreedor;

            if (lAcumulado)
            {
                manualRow["debeacu"] = totales["PlanDebeAcu"];
                manualRow["haberacu"] = totales["PlanHaberAcu"];
                saldodeudor = totales["PlanSaldoDeudorAcu"];
                saldoacreedor = totales["PlanSaldoAcreedorAcu"];
                manualRow["saldodeudoracu"] = saldodeudor;
                manualRow["saldoacreedoracu"] = saldoacreedor;
            }

            ldtResult.Rows.InsertAt(manualRow, iRow);

            iRow = iRow + 1;
            
            totales["PlanDebe"] += totales[agrupadoPor + "Debe"];
            totales["PlanHaber"] += totales[agrupadoPor + "Haber"];
            totales["PlanSaldoDeudor"] += totales[agrupadoPor + "SaldoDeudor"];
            totales["PlanSaldoAcreedor"] += totales[agrupadoPor + "SaldoAcreedor"];
            if (lAcumulado)
            {
                totales["PlanDebeAcu"] += totales[agrupadoPor + "DebeAcu"];
                totales["PlanHaberAcu"] += totales[agrupadoPor + "HaberAcu"];
                totales["PlanSaldoDeudorAcu"] += totales[agrupadoPor + "SaldoDeudorAcu"];
                totales["PlanSaldoAcreedorAcu"] += totales[agrupadoPor + "SaldoAcreedorAcu"];
            }

            // After the plan row has been written, the Plan sums are set to zero, so the next plan
            // group starts empty whatever was added just above.
            totales["PlanDebe"] = decimal.Zero;
            totales["PlanHaber"] = decimal.Zero;
            totales["PlanSaldoDeudor"] = decimal.Zero;
            totales["PlanSaldoAcreedor"] = decimal.Zero;
            if (lAcumulado)
            {
                totales["PlanDebeAcu"] = decimal.Zero;
                totales["PlanHaberAcu"] = decimal.Zero;
                totales["PlanSaldoDeudorAcu"] = decimal.Zero;
                totales["PlanSaldoAcreedorAcu"] = decimal.Zero;
            }

            // Only the four period keys are always reseeded. The four accumulated keys are
            // reseeded only under lAcumulado, which matches the only case in which they are read.
            totales[agrupadoPor + "Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales[agrupadoPor + "Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales[agrupadoPor + "SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales[agrupadoPor + "SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
            if (lAcumulado)
            {
                totales[agrupadoPor + "DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales[agrupadoPor + "HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales[agrupadoPor + "SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales[agrupadoPor + "SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }
        }
        /// <summary>
        /// Adds a bool "bold" column and then makes one pass over ldtResult, inserting level-1,
        /// plan and account subtotal rows. The tableTotalesPorCuenta tables supply the account
        /// totals. Because DataColumnCollection.Add throws DuplicateNameException when "bold"
        /// already exists, this method can run only once on a given table. If the table is empty,
        /// only the column is added.
        /// </summary>
        public void tratamientoAgruparTipo3(ref DataTable ldtResult, DataTable tableTotalesPorCuenta, DataTable tableTotalesPorCuentaAcumulado)
        {
            // prevRow and curRow are detached rows built from the result schema. They hold value
            // snapshots and are never added to the table. At i == 0, prevRow still holds only the
            // values NewRow gives it.
            DataRow prevRow = ldtResult.NewRow();
            DataRow curRow = ldtResult.NewRow();
            List<String> listaCampos = listaCamposTipo3;
            // Passed on to cleanDuplicates together with listaCampos.
            int startFromPos = 5;
            var boldColumn = new DataColumn("bold", typeof(bool));
            ldtResult.Columns.Add(boldColumn);
            int i = 0;
            // Creates all 32 keys, eight for each of Cta, Plan, N1 and the table-based
            // Cta...Total, each starting at zero. Every key the T3 methods read is created here,
            // so none of their indexer lookups can fail.
            Dictionary<string, decimal> totales = new Dictionary<string, decimal>();
            totales.Add("CtaDebe", decimal.Zero);
            totales.Add("CtaHaber", decimal.Zero);
            totales.Add("CtaSaldoDeudor", decimal.Zero);
            totales.Add("CtaSaldoAcreedor", decimal.Zero);
            totales.Add("CtaDebeAcu", decimal.Zero);
            totales.Add("CtaHaberAcu", decimal.Zero);
            totales.Add("CtaSaldoDeudorAcu", decimal.Zero);
            totales.Add("CtaSaldoAcreedorAcu", decimal.Zero);

            totales.Add("PlanDebe", decimal.Zero);
            totales.Add("PlanHaber", decimal.Zero);
            totales.Add("PlanSaldoDeudor", decimal.Zero);
            totales.Add("PlanSaldoAcreedor", decimal.Zero);
            totales.Add("PlanDebeAcu", decimal.Zero);
            totales.Add("PlanHaberAcu", decimal.Zero);
            totales.Add("PlanSaldoDeudorAcu", decimal.Zero);
            totales.Add("PlanSaldoAcreedorAcu", decimal.Zero);

            totales.Add("N1Debe", decimal.Zero);
            totales.Add("N1Haber", decimal.Zero);
            totales.Add("N1SaldoDeudor", decimal.Zero);
            totales.Add("N1SaldoAcreedor", decimal.Zero);
            totales.Add("N1DebeAcu", decimal.Zero);
            totales.Add("N1HaberAcu", decimal.Zero);
            totales.Add("N1SaldoDeudorAcu", decimal.Zero);
            totales.Add("N1SaldoAcreedorAcu", decimal.Zero);

            totales.Add("CtaDebeTotal", decimal.Zero);
            totales.Add("CtaHaberTotal", decimal.Zero);
            totales.Add("CtaSaldoDeudorTotal", decimal.Zero);
            totales.Add("CtaSaldoAcreedorTotal", decimal.Zero);
            totales.Add("CtaDebeAcuTotal", decimal.Zero);
            totales.Add("CtaHaberAcuTotal", decimal.Zero);
            totales.Add("CtaSaldoDeudorAcuTotal", decimal.Zero);
            totales.Add("CtaSaldoAcreedorAcuTotal", decimal.Zero);

            if (ldtResult.Rows.Count > 0)
            {
                // Rows.Count is read again on each pass on purpose. The Totaliza calls insert rows
                // and advance i themselves, so the loop reaches the end of the grown table and
                // skips the subtotal rows it has just inserted.
                for (; i < ldtResult.Rows.Count; i++)
                {
                    DataRow tempRow = ldtResult.Rows[i];
                    if (i == 0)
                    {
                        // The first data row always gets the GroupSageReports marker. Later rows
                        // get it only when an account or exercise break starts a new block.
                        tempRow["GroupSageReports"] = "1";
                    }
                    // agruparCampos may change tempRow before its values are copied, so curRow
                    // sees the row after that processing.
                    agruparCampos(ref tempRow, ref ldtResult);

                    // Copies the values into the detached curRow. Comparisons and totals then work
                    // on a snapshot that later edits to tempRow, such as those made by
                    // cleanDuplicates, do not change.
                    curRow.ItemArray = tempRow.ItemArray.Clone() as object[];
                    // A break happens when the trimmed cuenta changes, or when the cuenta stays
                    // the same but the ejercicio changes. Either way the block for that account
                    // and exercise is closed.
                    if ((i > 0 && prevRow["cuenta"].ToString().Trim() != curRow["cuenta"].ToString().Trim()) ||
                        (prevRow["cuenta"].ToString().Trim() == curRow["cuenta"].ToString().Trim() &&
                        prevRow["ejercicio"].ToString().Trim() != curRow["ejercicio"].ToString().Trim()))
                    {
                        // The order is required. NA1 folds N1 into Plan, then PlanT3 folds Plan
                        // into Cta and loads the table totals, and only then can TotalizaCuentaT3
                        // write those totals and reset everything. Each call moves i past the row
                        // it inserted.
                        TotalizaNA1T3(ref ldtResult, ref prevRow, ref curRow, ref i, ref totales);
                        TotalizaPlanT3(ref ldtResult, ref prevRow, ref curRow, ref i, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                        TotalizaCuentaT3(ref ldtResult, ref prevRow, ref curRow, ref i, ref totales);
                        // tempRow still refers to the data row, which now sits at index i after
                        // the inserted subtotals. The marker therefore lands on the first row of
                        // the new account block.
                        tempRow["GroupSageReports"] = "1";
                    }
                    else
                    {
                        // A plan change inside the same account closes the open level-1 group and
                        // the plan group, but not the account.
                        if (i > 0 && prevRow["codplan"].ToString() != curRow["codplan"].ToString())
                        {
                            TotalizaNA1T3(ref ldtResult, ref prevRow, ref curRow, ref i, ref totales);
                            TotalizaPlanT3(ref ldtResult, ref prevRow, ref curRow, ref i, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                        }
                        else if (i > 0 && prevRow["codigona1"].ToString() != curRow["codigona1"].ToString())
                        {
                            // A level-1 change inside the same plan closes only that group. The
                            // call reseeds N1 with curRow's amounts, so curRow is not added again
                            // here.
                            TotalizaNA1T3(ref ldtResult, ref prevRow, ref curRow, ref i, ref totales);
                        }
                        else
                        {
                            // Rows that stay inside the current level-1 group add their amounts to
                            // N1. For example, with a first row whose debe is 10 and a second with
                            // debe 5 and the same keys, N1Debe becomes 10 and then 15. At i == 0
                            // every branch above needs i > 0 (apart from an equal-cuenta exercise
                            // change), so the first row is counted here.
                            totales["N1Debe"] += Convert.ToDecimal(curRow["debe"]);
                            totales["N1Haber"] += Convert.ToDecimal(curRow["haber"]);

                            totales["N1SaldoDeudor"] += Convert.ToDecimal(curRow["saldodeudor"]);
                            totales["N1SaldoAcreedor"] += Convert.ToDecimal(curRow["saldoacreedor"]);
                            if (lAcumulado)
                            {
                                totales["N1DebeAcu"] += Convert.ToDecimal(curRow["debeacu"]);
                                totales["N1HaberAcu"] += Convert.ToDecimal(curRow["haberacu"]);

                                totales["N1SaldoDeudorAcu"] += Convert.ToDecimal(curRow["saldodeudoracu"]);
                                totales["N1SaldoAcreedorAcu"] += Convert.ToDecimal(curRow["saldoacreedoracu"]);
                            }
                        }
                        if (i > 0)
                        {
                            // Runs only for rows that stay in the same account and exercise. Rows
                            // that open a new account block keep all of their fields.
                            cleanDuplicates(ref tempRow, ref prevRow, ref curRow, listaCampos, startFromPos);
                        }
                    }

                    // prevRow is refreshed from curRow only, so inserted subtotal rows never
                    // become the row used for the next comparison.
                    prevRow.ItemArray = curRow.ItemArray.Clone() as object[];
                }
                // Closes the last level-1 group, plan and account after the loop. At this point i
                // equals Rows.Count, so the three subtotal rows are added at the end of the table
                // in order.
                TotalizaNA1T3(ref ldtResult, ref prevRow, ref curRow, ref i, ref totales);
                TotalizaPlanT3(ref ldtResult, ref prevRow, ref curRow, ref i, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                TotalizaCuentaT3(ref ldtResult, ref prevRow, ref curRow, ref i, ref totales);
            }
        }

        /// <summary>
        /// Writes the level-1 subtotal, labelled "Total " plus lastRow's codigona1 in the
        /// codigona1nombrena1 column, from the N1 sums. It then adds N1 into Plan and reseeds N1
        /// from curRow, the first row of the next group. Continuing the 10 + 5 example: when a row
        /// with a new codigona1 and debe 7 arrives, a row with debe 15 is inserted, PlanDebe gains
        /// 15, and N1Debe becomes 7.
        /// </summary>
        void TotalizaNA1T3(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow,
                            ref Dictionary<string, decimal> totales)
        {
            decimal saldodeudor = 0;
            decimal saldoacreedor = 0;

            DataRow manualRow = ldtResult.NewRow();
            manualRow["bold"] = true;
            manualRow["codigona1nombrena1"] = "Total " + lastRow["codigona1"];

            manualRow["debe"] = totales["N1Debe"];
            manualRow["haber"] = totales["N1Haber"];
            saldodeudor = totales["N1SaldoDeudor"];
            saldoacreedor = totales["N1SaldoAcreedor"];

            manualRow["saldodeudor"] = saldodeudor;
            manualRow["saldoacreedor"] = saldoacreedor;

            if (lAcumulado)
            {
                manualRow["debeacu"] = totales["N1DebeAcu"];
                manualRow["haberacu"] = totales["N1HaberAcu"];
                saldodeudor = totales["N1SaldoDeudorAcu"];
                saldoacreedor = totales["N1SaldoAcreedorAcu"];
                manualRow["saldodeudoracu"] = saldodeudor;
                manualRow["saldoacreedoracu"] = saldoacreedor;
            }

            // Inserting at iRow puts the subtotal directly above the row that opened the new
            // group. iRow then moves up by one so the caller keeps pointing at that data row.
            ldtResult.Rows.InsertAt(manualRow, iRow);

            iRow = iRow + 1;

            totales["PlanDebe"] += totales["N1Debe"];
            totales["PlanHaber"] += totales["N1Haber"];
            totales["PlanSaldoDeudor"] += totales["N1SaldoDeudor"];
            totales["PlanSaldoAcreedor"] += totales["N1SaldoAcreedor"];
            if (lAcumulado)
            {
                totales["PlanDebeAcu"] += totales["N1DebeAcu"];
                totales["PlanHaberAcu"] += totales["N1HaberAcu"];
                totales["PlanSaldoDeudorAcu"] += totales["N1SaldoDeudorAcu"];
                totales["PlanSaldoAcreedorAcu"] += totales["N1SaldoAcreedorAcu"];
            }

            // After the final call following the loop, curRow is the last data row. Reseeding from
            // it there only leaves values that nothing reads before TotalizaCuentaT3 resets them.
            totales["N1Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N1Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N1SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["N1SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
            if (lAcumulado)
            {
                totales["N1DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["N1HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["N1SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["N1SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }
        }
        /// <summary>
        /// Writes the plan subtotal, labelled "TOTAL " plus lastRow's codplan, from the Plan sums,
        /// which already include the level-1 group just closed. It adds Plan into the running Cta
        /// sums. The first time it runs for an account, it also loads that account's totals for
        /// lastRow's cuenta and ejercicio from the two totals tables. It ends by clearing Plan and
        /// reseeding N1.
        /// </summary>
        void TotalizaPlanT3(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow,
                                ref Dictionary<string, decimal> totales, DataTable tableTotalesPorCuenta, DataTable tableTotalesPorCuentaAcumulado)
        {
            decimal saldodeudor = 0;
            decimal saldoacreedor = 0;

            DataRow manualRow = ldtResult.NewRow();
            manualRow["bold"] = true;
            manualRow["codplannomplan"] = "TOTAL " + lastRow["codplan"];

            manualRow["debe"] = totales["PlanDebe"];
            manualRow["haber"] = totales["PlanHaber"];
            saldodeudor = totales["PlanSaldoDeudor"];
            saldoacreedor = totales["PlanSaldoAcreedor"];

            manualRow["saldodeudor"] = saldodeudor;
            manualRow["saldoacreedor"] = saldoacreedor;

            if (lAcumulado)
            {
                manualRow["debeacu"] = totales["PlanDebeAcu"];
                manualRow["haberacu"] = totales["PlanHaberAcu"];
                saldodeudor = totales["PlanSaldoDeudorAcu"];
                saldoacreedor = totales["PlanSaldoAcreedorAcu"];
                manualRow["saldodeudoracu"] = saldodeudor;
                manualRow["saldoacreedoracu"] = saldoacreedor;
            }

            ldtResult.Rows.InsertAt(manualRow, iRow);

            iRow = iRow + 1;

            // The running Cta sums build up plan by plan. The account row written later takes its
            // figures from the Cta...Total keys filled below, not from these sums.
            totales["CtaDebe"] += totales["PlanDebe"];
            totales["CtaHaber"] += totales["PlanHaber"];
            totales["CtaSaldoDeudor"] += totales["PlanSaldoDeudor"];
            totales["CtaSaldoAcreedor"] += totales["PlanSaldoAcreedor"];
            if (lAcumulado)
            {
                totales["CtaDebeAcu"] += totales["PlanDebeAcu"];
                totales["CtaHaberAcu"] += totales["PlanHaberAcu"];
                totales["CtaSaldoDeudorAcu"] += totales["PlanSaldoDeudorAcu"];
                totales["CtaSaldoAcreedorAcu"] += totales["PlanSaldoAcreedorAcu"];
            }

            // bCuentaTotalizada makes the table lookup happen once per account, even when the
            // account has several plans. TotalizaCuentaT3 sets it back to false when the account
            // is closed.
            if (!bCuentaTotalizada)
            {
                var codCuenta = lastRow["cuenta"].ToString().Trim();
                var ejercicio = lastRow["ejercicio"].ToString().Trim();
                // Adds up debe and haber from every row of tableTotalesPorCuenta whose trimmed
                // ejercicio and cuenta equal lastRow's. If no row matches, the result is zero.
                // Field<string> gives null for DBNull, so those two columns must hold values for
                // Trim to work.
                totales["CtaDebeTotal"] = tableTotalesPorCuenta.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("debe")).Sum();
                totales["CtaHaberTotal"] = tableTotalesPorCuenta.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("haber")).Sum();
                var diffcuenta = totales["CtaDebeTotal"] - totales["CtaHaberTotal"];
                var revdiffcuenta = totales["CtaHaberTotal"] - totales["CtaDebeTotal"];
                // The balances are the positive side of the difference, and at most one of them is
                // non-zero. For example, debe 120 and haber 80 give a deudor balance of 40 and an
                // acreedor balance of 0. Equal sums give zero for both.
                totales["CtaSaldoDeudorTotal"] = diffcuenta > 0 ? diffcuenta : 0;
                totales["CtaSaldoAcreedorTotal"] = revdiffcuenta > 0 ? revdiffcuenta : 0;
                if (lAcumulado)
                {
                    // The same lookup and balance split, done on tableTotalesPorCuentaAcumulado
                    // for the accumulated columns.
                    totales["CtaDebeAcuTotal"] = tableTotalesPorCuentaAcumulado.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("debe")).Sum();
                    totales["CtaHaberAcuTotal"] = tableTotalesPorCuentaAcumulado.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("haber")).Sum();
                    var diffcuentaaccum = totales["CtaDebeAcuTotal"] - totales["CtaHaberAcuTotal"];
                    var revdiffcuentaaccum = totales["CtaHaberAcuTotal"] - totales["CtaDebeAcuTotal"];
                    totales["CtaSaldoDeudorAcuTotal"] = diffcuentaaccum > 0 ? diffcuentaaccum : 0;
                    totales["CtaSaldoAcreedorAcuTotal"] = revdiffcuentaaccum > 0 ? revdiffcuentaaccum : 0;
                }
                bCuentaTotalizada = true;
            }

            // Plan is cleared here because its contents have already been moved into Cta. The next
            // plan in the same account then starts from zero.
            totales["PlanDebe"] = decimal.Zero;
            totales["PlanHaber"] = decimal.Zero;
            totales["PlanSaldoDeudor"] = decimal.Zero;
            totales["PlanSaldoAcreedor"] = decimal.Zero;
            if (lAcumulado)
            {
                totales["PlanDebeAcu"] = decimal.Zero;
                totales["PlanHaberAcu"] = decimal.Zero;
                totales["PlanSaldoDeudorAcu"] = decimal.Zero;
                totales["PlanSaldoAcreedorAcu"] = decimal.Zero;
            }

            // NA1T3 has already set N1 from the same curRow just before this call. Setting it
            // again writes the same values, so nothing is counted twice.
            totales["N1Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N1Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N1SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["N1SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
            if (lAcumulado)
            {
                totales["N1DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["N1HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["N1SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["N1SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }
        }
        /// <summary>
        /// Writes the account subtotal, labelled "TOTAL " plus lastRow's cuenta in the cuenta
        /// column, from the table-based Cta...Total keys that TotalizaPlanT3 loaded. It then clears
        /// Plan, Cta and the account totals, lowers bCuentaTotalizada so the next account loads its
        /// own totals, and reseeds N1 from curRow. It must run after TotalizaPlanT3, or the Total
        /// keys still hold zero or the previous account's figures.
        /// </summary>
        void TotalizaCuentaT3(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow,
                               ref Dictionary<string, decimal> totales)
        {
            decimal saldodeudor = 0;
            decimal saldoacreedor = 0;

            DataRow manualRow = ldtResult.NewRow();
            manualRow["bold"] = true;
            manualRow["cuenta"] = "TOTAL " + lastRow["cuenta"];

            manualRow["debe"] = totales["CtaDebeTotal"];
            manualRow["haber"] = totales["CtaHaberTotal"];
            saldodeudor = totales["CtaSaldoDeudorTotal"];
            saldoacreedor = totales["CtaSaldoAcreedorTotal"];

            manualRow["saldodeudor"] = saldodeudor;
            manualRow["saldoacreedor"] = saldoacreedor;

            if (lAcumulado)
            {
                // A zero total is written as the literal 0 and any other value as the decimal sum.
                // Either way the accumulated cells always get a value and are never left empty.
                if (totales["CtaDebeAcuTotal"] == decimal.Zero)
                {
                    manualRow["debeacu"] = 0;
                }
                else
                {
                    manualRow["debeacu"] = totales["CtaDebeAcuTotal"];
                }
                if (totales["CtaHaberAcuTotal"] == decimal.Zero)
                {
                    manualRow["haberacu"] = 0;
                }
                else
                {
                    manualRow["haberacu"] = totales["CtaHaberAcuTotal"];
                }
                saldodeudor = totales["CtaSaldoDeudorAcuTotal"];
                saldoacreedor = totales["CtaSaldoAcreedorAcuTotal"];
                if (saldodeudor == decimal.Zero)
                {
                    manualRow["saldodeudoracu"] = 0;
                }
                else
                {
                    manualRow["saldodeudoracu"] = saldodeudor;
                }
                if (saldoacreedor == decimal.Zero)
                {
                    manualRow["saldoacreedoracu"] = 0;
                }
                else
                {
                    manualRow["saldoacreedoracu"] = saldoacreedor;
                }
            }

            // Like the other subtotal rows, this one goes in at iRow, and iRow moves past it.
            ldtResult.Rows.InsertAt(manualRow, iRow);

            iRow = iRow + 1;

            // Plan was already cleared by TotalizaPlanT3. Clearing it again here leaves every sum
            // above level 1 at zero when a new account starts.
            totales["PlanDebe"] = decimal.Zero;
            totales["PlanHaber"] = decimal.Zero;
            totales["PlanSaldoDeudor"] = decimal.Zero;
            totales["PlanSaldoAcreedor"] = decimal.Zero;
            if (lAcumulado)
            {
                totales["PlanDebeAcu"] = decimal.Zero;
                totales["PlanHaberAcu"] = decimal.Zero;
                totales["PlanSaldoDeudorAcu"] = decimal.Zero;
                totales["PlanSaldoAcreedorAcu"] = decimal.Zero;
            }

            totales["CtaDebe"] = decimal.Zero;
            totales["CtaHaber"] = decimal.Zero;
            totales["CtaSaldoDeudor"] = decimal.Zero;
            totales["CtaSaldoAcreedor"] = decimal.Zero;
            totales["CtaDebeTotal"] = decimal.Zero;
            totales["CtaHaberTotal"] = decimal.Zero;
            totales["CtaSaldoDeudorTotal"] = decimal.Zero;
            totales["CtaSaldoAcreedorTotal"] = decimal.Zero;
            if (lAcumulado)
            {
                totales["CtaDebeAcu"] = decimal.Zero;
                totales["CtaHaberAcu"] = decimal.Zero;
                totales["CtaSaldoDeudorAcu"] = decimal.Zero;
                totales["CtaSaldoAcreedorAcu"] = decimal.Zero;
                totales["CtaDebeAcuTotal"] = decimal.Zero;
                totales["CtaHaberAcuTotal"] = decimal.Zero;
                totales["CtaSaldoDeudorAcuTotal"] = decimal.Zero;
                totales["CtaSaldoAcreedorAcuTotal"] = decimal.Zero;
            }
            // Allows the next TotalizaPlanT3 call to load the totals tables again for the new
            // account and exercise.
            bCuentaTotalizada = false;

            // N1 starts the new account with the amounts of the row that opened it. These match
            // the values the earlier calls in the same break have already set.
            totales["N1Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N1Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N1SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["N1SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
            if (lAcumulado)
            {
                totales["N1DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["N1HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["N1SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["N1SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }
        }
    }
}
