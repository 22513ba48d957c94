/*
 * Builds grouped balance listings by walking a DataTable row by row and inserting bold subtotal
 * rows wherever a grouping key changes between neighbouring rows. Each tratamientoAgruparTipo
 * method keeps two detached scratch rows: curRow holds the previous row's values and lastRow the
 * current row's, and comparing them detects breaks in cuenta/ejercicio, codplan, codigona2 or
 * codigoanalitico. Running sums live in a string-keyed decimal dictionary passed by ref to the
 * Totaliza helpers; TotalizaPlanT4 inserts its total row at the loop index and advances that index
 * through ref, so the loop resumes on the row it was processing. Because only adjacent rows are
 * compared, a key split across non-adjacent runs gets one total per run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.listados.Clases;
using System.Linq;
namespace brinoria.contabilidad
{
    public partial class BalancePlanAnalitico : Listados
    {
        /// <summary>
        /// Groups by account and year, then by analytic plan, inserting a plan total at each
        /// codplan change and plan plus account totals at each account or year change.
        /// Account-level reference totals come from tableTotalesPorCuenta and, when lAcumulado is
        /// set, from tableTotalesPorCuentaAcumulado.
        /// </summary>
        public void tratamientoAgruparTipo4(ref DataTable ldtResult, DataTable tableTotalesPorCuenta, DataTable tableTotalesPorCuentaAcumulado) {
            DataRow lastRow, curRow;
            // Both scratch rows are detached and never added to the table; they only buffer copies
            // of row values so comparisons are unaffected by edits to the real rows.
            lastRow = ldtResult.NewRow();
            curRow = ldtResult.NewRow();
            // The field list and the number 4 are used only as arguments to cleanDuplicates
            // further down.
            List<String> lstCompensar = listaCamposTipo4;
            int iTipoCompensar = 4;
            // DataColumnCollection.Add throws if a "bold" column already exists, so a table can
            // pass through only one of these methods, once.
            DataColumn col = new DataColumn("bold", typeof(Boolean));
            ldtResult.Columns.Add(col);
            int iRow = 0;
            // Plan* keys accumulate the current codplan, Cta* keys receive each closed plan's
            // totals, and Cta*Total keys hold the account totals read from the external tables in
            // TotalizaPlanT4.
            Dictionary<string, Decimal> totales = new Dictionary<string, Decimal>();
            totales.Add("CtaDebe", Convert.ToDecimal(0));
            totales.Add("CtaHaber", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudor", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedor", Convert.ToDecimal(0));
            totales.Add("CtaDebeAcu", Convert.ToDecimal(0));
            totales.Add("CtaHaberAcu", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudorAcu", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedorAcu", Convert.ToDecimal(0));
            totales.Add("PlanDebe", Convert.ToDecimal(0));
            totales.Add("PlanHaber", Convert.ToDecimal(0));
            totales.Add("PlanSaldoDeudor", Convert.ToDecimal(0));
            totales.Add("PlanSaldoAcreedor", Convert.ToDecimal(0));
            totales.Add("PlanDebeAcu", Convert.ToDecimal(0));
            totales.Add("PlanHaberAcu", Convert.ToDecimal(0));
            totales.Add("PlanSaldoDeudorAcu", Convert.ToDecimal(0));
            totales.Add("PlanSaldoAcreedorAcu", Convert.ToDecimal(0));
            totales.Add("CtaDebeTotal", Convert.ToDecimal(0));
            totales.Add("CtaHaberTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudorTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedorTotal", Convert.ToDecimal(0));
            totales.Add("CtaDebeAcuTotal", Convert.ToDecimal(0));
            totales.Add("CtaHaberAcuTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudorAcuTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedorAcuTotal", Convert.ToDecimal(0));


            // On an empty table nothing is totalled, but the bold column has still been added.
            if (ldtResult.Rows.Count > 0)
            {
                // Rows.Count is re-read on every pass because total rows inserted during the loop
                // make the table grow.
                for (; iRow < ldtResult.Rows.Count; iRow++)
                {
                    DataRow row = ldtResult.Rows[iRow];
                    // The first row starts a group without any preceding break, so it is marked
                    // here.
                    if (iRow == 0)
                    {
                        row["GroupSageReports"] = "1";
                    }
                    agruparCampos(ref row, ref ldtResult);
                    // The copy is taken after agruparCampos, so the break checks and the totals
                    // see the row as that call leaves it; Clone gives lastRow its own array.
                    lastRow.ItemArray = row.ItemArray.Clone() as object[];
                    // A break happens when the account changes, or when the account stays the same
                    // but the year differs; e.g. previous (430, E1) and current (430, E2) closes
                    // the plan and the account even though cuenta is unchanged.
                    if ((iRow > 0 && curRow["cuenta"].ToString().Trim() != lastRow["cuenta"].ToString().Trim()) ||
                        (curRow["cuenta"].ToString().Trim() == lastRow["cuenta"].ToString().Trim() &&
                        curRow["ejercicio"].ToString().Trim() != lastRow["ejercicio"].ToString().Trim())) {

                        // The scratch rows are passed in swapped order: inside TotalizaPlanT4 the
                        // parameter lastRow is this method's curRow (the previous row) and its
                        // curRow is the current row.
                        TotalizaPlanT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                        // Runs after TotalizaPlanT4 so the Cta accumulators already include the
                        // plan that has just been closed.
                        TotalizaCuentaT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
                        // row still references the current DataRow object even though the inserted
                        // total rows shifted its position.
                        row["GroupSageReports"] = "1";
                    }
                    else
                    {
                        // codplan is compared without Trim, unlike cuenta and ejercicio, so values
                        // differing only in spaces count as a change.
                        if (iRow > 0 && curRow["codplan"].ToString() != lastRow["codplan"].ToString()) //Último registro plan analítico
                        {
                            // No explicit accumulation here because TotalizaPlanT4 restarts the
                            // Plan totals from the current row's amounts.
                            TotalizaPlanT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                        }
                        else
                        {
                            // Same plan as before, or the first row: the current row is added to
                            // the running plan totals; rows with debe 100 and 40 in one plan give
                            // PlanDebe 140.
                            totales["PlanDebe"] = totales["PlanDebe"] + Convert.ToDecimal(lastRow["debe"]);
                            totales["PlanHaber"] = totales["PlanHaber"] + Convert.ToDecimal(lastRow["haber"]);
                            totales["PlanSaldoDeudor"] = totales["PlanSaldoDeudor"] + Convert.ToDecimal(lastRow["saldodeudor"]);
                            totales["PlanSaldoAcreedor"] = totales["PlanSaldoAcreedor"] + Convert.ToDecimal(lastRow["saldoacreedor"]);
                            // The acumulado columns are read only when lAcumulado is set;
                            // otherwise their keys stay at zero.
                            if (lAcumulado)
                            {
                                totales["PlanDebeAcu"] = totales["PlanDebeAcu"] + Convert.ToDecimal(lastRow["debeacu"]);
                                totales["PlanHaberAcu"] = totales["PlanHaberAcu"] + Convert.ToDecimal(lastRow["haberacu"]);
                                totales["PlanSaldoDeudorAcu"] = totales["PlanSaldoDeudorAcu"] + Convert.ToDecimal(lastRow["saldodeudoracu"]);
                                totales["PlanSaldoAcreedorAcu"] = totales["PlanSaldoAcreedorAcu"] + Convert.ToDecimal(lastRow["saldoacreedoracu"]);
                            }
                        }
                        // cleanDuplicates runs only inside an unchanged account and year, never on
                        // the first row and never right after an account or year break.
                        if (iRow > 0)
                        {
                            cleanDuplicates(ref row, ref curRow, ref lastRow, lstCompensar, iTipoCompensar);
                        }
                    }
                    // The current row becomes the previous one for the next pass.
                    curRow.ItemArray = lastRow.ItemArray.Clone() as object[];
                }
                //Para poder incluir la cuenta y plan analítico de la última fila
                TotalizaPlanT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                // After the loop iRow equals Rows.Count and both scratch rows hold the last row,
                // so the closing plan and account totals are appended at the end of the table.
                TotalizaCuentaT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
            }
        }

        /// <summary>
        /// Groups by analytic plan and, inside it, by codigona2, inserting totals for the N2 level
        /// at each codigona2 change and plan totals when the plan changes or the year changes
        /// inside a plan.
        /// </summary>
        public void tratamientoAgruparTipo8(ref DataTable ldtResult)
        {
            DataRow row, lastRow, curRow;
            // This NewRow is replaced by a table row on every pass; only lastRow and curRow serve
            // as detached buffers.
            row = ldtResult.NewRow();
            lastRow = ldtResult.NewRow();
            curRow = ldtResult.NewRow();
            List<String> lstCompensar = listaCamposTipo8;
            // Passed only to cleanDuplicates, together with listaCamposTipo8.
            int iTipoCompensar = 2;
            DataColumn col = new DataColumn("bold", typeof(Boolean));
            ldtResult.Columns.Add(col);

            int iRow = 0;

            // Plan* keys hold plan totals and N2* keys the running totals of the current codigona2
            // group.
            Dictionary<string, Decimal> totales = new Dictionary<string, Decimal>();
            totales.Add("PlanDebe", Convert.ToDecimal(0));
            totales.Add("PlanHaber", Convert.ToDecimal(0));
            totales.Add("PlanSaldoDeudor", Convert.ToDecimal(0));
            totales.Add("PlanSaldoAcreedor", Convert.ToDecimal(0));
            totales.Add("PlanDebeAcu", Convert.ToDecimal(0));
            totales.Add("PlanHaberAcu", Convert.ToDecimal(0));
            totales.Add("PlanSaldoDeudorAcu", Convert.ToDecimal(0));
            totales.Add("PlanSaldoAcreedorAcu", Convert.ToDecimal(0));
            totales.Add("N2Debe", Convert.ToDecimal(0));
            totales.Add("N2Haber", Convert.ToDecimal(0));
            totales.Add("N2SaldoDeudor", Convert.ToDecimal(0));
            totales.Add("N2SaldoAcreedor", Convert.ToDecimal(0));
            totales.Add("N2DebeAcu", Convert.ToDecimal(0));
            totales.Add("N2HaberAcu", Convert.ToDecimal(0));
            totales.Add("N2SaldoDeudorAcu", Convert.ToDecimal(0));
            totales.Add("N2SaldoAcreedorAcu", Convert.ToDecimal(0));

            // With no rows, no totals are produced.
            if (ldtResult.Rows.Count > 0)
            {
                for(; iRow < ldtResult.Rows.Count; iRow++)
                {
                    row = ldtResult.Rows[iRow];
                    if (iRow == 0)
                    {
                        row["GroupSageReports"] = "1";
                    }
                    agruparCampos(ref row, ref ldtResult);
                    lastRow.ItemArray = row.ItemArray.Clone() as object[];
                    // A trimmed codplan change closes both the sub-level and the plan.
                    if (iRow > 0 && curRow["codplan"].ToString().Trim() != lastRow["codplan"].ToString().Trim())
                    {
                        // When the year repeats, it is blanked on the real row so it is not
                        // printed again; lastRow was cloned before this, so the next comparison
                        // still sees the real year.
                        if (curRow["ejercicio"].ToString().Trim() == lastRow["ejercicio"].ToString().Trim()) {
                            row["ejercicio"] = "";
                        }
                        // The sub-level total is produced before the plan total; "N2" matches the
                        // key prefix of this method's dictionary.
                        TotalizaNA2T2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
                        TotalizaPlanT2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, "N2");
                        row["GroupSageReports"] = "1";
                    }
                    else
                    {
                        // codigona2 is compared without Trim, so only an exact string difference
                        // counts as a change.
                        if (iRow > 0 && curRow["codigona2"].ToString() != lastRow["codigona2"].ToString())
                        {
                            if (curRow["ejercicio"].ToString().Trim() == lastRow["ejercicio"].ToString().Trim())
                            {
                                row["ejercicio"] = "";
                            }
                            TotalizaNA2T2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
                            // A year change inside the same plan also closes the plan, not only
                            // the codigona2 group.
                            if (curRow["ejercicio"].ToString().Trim() != lastRow["ejercicio"].ToString().Trim())
                            {
                                TotalizaPlanT2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, "N2");
                            }
                        }
                        else {
                            // No sub-level change: the current row's amounts are added to the N2
                            // running totals.
                            totales["N2Debe"] = totales["N2Debe"] + Convert.ToDecimal(lastRow["debe"]);
                            totales["N2Haber"] = totales["N2Haber"] + Convert.ToDecimal(lastRow["haber"]);
                            totales["N2SaldoDeudor"] = totales["N2SaldoDeudor"] + Convert.ToDecimal(lastRow["saldodeudor"]);
                            totales["N2SaldoAcreedor"] = totales["N2SaldoAcreedor"] + Convert.ToDecimal(lastRow["saldoacreedor"]);
                            // The acumulado keys are accumulated only when lAcumulado is set.
                            if (lAcumulado)
                            {
                                totales["N2DebeAcu"] = totales["N2DebeAcu"] + Convert.ToDecimal(lastRow["debeacu"]);
                                totales["N2HaberAcu"] = totales["N2HaberAcu"] + Convert.ToDecimal(lastRow["haberacu"]);
                                totales["N2SaldoDeudorAcu"] = totales["N2SaldoDeudorAcu"] + Convert.ToDecimal(lastRow["saldodeudoracu"]);
                                totales["N2SaldoAcreedorAcu"] = totales["N2SaldoAcreedorAcu"] + Convert.ToDecimal(lastRow["saldoacreedoracu"]);
                            }
                        }
                        // cleanDuplicates is skipped on the first row and on plan changes, but
                        // runs after a codigona2 change.
                        if (iRow > 0)
                        {
                            cleanDuplicates(ref row, ref curRow, ref lastRow, lstCompensar, iTipoCompensar);
                        }
                    }
                    // Keeps the current values as the previous row for the next comparison.
                    curRow.ItemArray = lastRow.ItemArray.Clone() as object[];
                }
                //para poder incluir el na2 y plan analítico de la última fila
                TotalizaNA2T2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
                // Closes the last codigona2 group and the last plan once the loop has passed every
                // row.
                TotalizaPlanT2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, "N2");
            }
        
        }


        /// <summary>
        /// Same flow as tratamientoAgruparTipo8, with codigoanalitico as the sub-level, CA keys,
        /// TotalizaCAT2 and the "CA" suffix passed to TotalizaPlanT2.
        /// </summary>
        public void tratamientoAgruparTipo9(ref DataTable ldtResult)
        {
            DataRow row, lastRow, curRow;
            row = ldtResult.NewRow();
            lastRow = ldtResult.NewRow();
            curRow = ldtResult.NewRow();
            List<String> lstCompensar = listaCamposTipo9;
            // Passed only to cleanDuplicates, together with listaCamposTipo9.
            int iTipoCompensar = 2;
            DataColumn col = new DataColumn("bold", typeof(Boolean));
            ldtResult.Columns.Add(col);

            int iRow = 0;

            // CA* keys hold the running totals of the current codigoanalitico group alongside the
            // plan totals.
            Dictionary<string, Decimal> totales = new Dictionary<string, Decimal>();
            totales.Add("PlanDebe", Convert.ToDecimal(0));
            totales.Add("PlanHaber", Convert.ToDecimal(0));
            totales.Add("PlanSaldoDeudor", Convert.ToDecimal(0));
            totales.Add("PlanSaldoAcreedor", Convert.ToDecimal(0));
            totales.Add("PlanDebeAcu", Convert.ToDecimal(0));
            totales.Add("PlanHaberAcu", Convert.ToDecimal(0));
            totales.Add("PlanSaldoDeudorAcu", Convert.ToDecimal(0));
            totales.Add("PlanSaldoAcreedorAcu", Convert.ToDecimal(0));
            totales.Add("CADebe", Convert.ToDecimal(0));
            totales.Add("CAHaber", Convert.ToDecimal(0));
            totales.Add("CASaldoDeudor", Convert.ToDecimal(0));
            totales.Add("CASaldoAcreedor", Convert.ToDecimal(0));
            totales.Add("CADebeAcu", Convert.ToDecimal(0));
            totales.Add("CAHaberAcu", Convert.ToDecimal(0));
            totales.Add("CASaldoDeudorAcu", Convert.ToDecimal(0));
            totales.Add("CASaldoAcreedorAcu", Convert.ToDecimal(0));

            if (ldtResult.Rows.Count > 0)
            {
                for (; iRow < ldtResult.Rows.Count; iRow++)
                {
                    row = ldtResult.Rows[iRow];
                    if (iRow == 0)
                    {
                        row["GroupSageReports"] = "1";
                    }
                    agruparCampos(ref row, ref ldtResult);
                    lastRow.ItemArray = row.ItemArray.Clone() as object[];
                    // A trimmed codplan change closes the analytic code group and the plan
                    // together.
                    if (iRow > 0 && curRow["codplan"].ToString().Trim() != lastRow["codplan"].ToString().Trim())
                    {
                        // The repeated year is blanked on the table row only; the copy in lastRow
                        // keeps it for later comparisons.
                        if (curRow["ejercicio"].ToString().Trim() == lastRow["ejercicio"].ToString().Trim())
                        {
                            row["ejercicio"] = "";
                        }
                        TotalizaCAT2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
                        TotalizaPlanT2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, "CA");
                        row["GroupSageReports"] = "1";
                    }
                    else
                    {
                        // codigoanalitico is compared untrimmed.
                        if (iRow > 0 && curRow["codigoanalitico"].ToString() != lastRow["codigoanalitico"].ToString())
                        {
                            if (curRow["ejercicio"].ToString().Trim() == lastRow["ejercicio"].ToString().Trim())
                            {
                                row["ejercicio"] = "";
                            }
                            TotalizaCAT2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
                            // A year change within one plan also closes the plan.
                            if (curRow["ejercicio"].ToString().Trim() != lastRow["ejercicio"].ToString().Trim())
                            {
                                TotalizaPlanT2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, "CA");
                            }
                        }
                        else
                        {
                            // Same analytic code: the current row's amounts are added to the CA
                            // totals.
                            totales["CADebe"] = totales["CADebe"] + Convert.ToDecimal(lastRow["debe"]);
                            totales["CAHaber"] = totales["CAHaber"] + Convert.ToDecimal(lastRow["haber"]);
                            totales["CASaldoDeudor"] = totales["CASaldoDeudor"] + Convert.ToDecimal(lastRow["saldodeudor"]);
                            totales["CASaldoAcreedor"] = totales["CASaldoAcreedor"] + Convert.ToDecimal(lastRow["saldoacreedor"]);
                            if (lAcumulado)
                            {
                                totales["CADebeAcu"] = totales["CADebeAcu"] + Convert.ToDecimal(lastRow["debeacu"]);
                                totales["CAHaberAcu"] = totales["CAHaberAcu"] + Convert.ToDecimal(lastRow["haberacu"]);
                                totales["CASaldoDeudorAcu"] = totales["CASaldoDeudorAcu"] + Convert.ToDecimal(lastRow["saldodeudoracu"]);
                                totales["CASaldoAcreedorAcu"] = totales["CASaldoAcreedorAcu"] + Convert.ToDecimal(lastRow["saldoacreedoracu"]);
                            }
                        }
                        if (iRow > 0)
                        {
                            // Runs for every row after the first that does not start a new plan.
                            cleanDuplicates(ref row, ref curRow, ref lastRow, lstCompensar, iTipoCompensar);
                        }
                    }
                    curRow.ItemArray = lastRow.ItemArray.Clone() as object[];
                }
                //para poder incluir el código analítico y plan analítico de la última fila
                TotalizaCAT2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
                // Closes the final analytic code and plan after the last row.
                TotalizaPlanT2(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, "CA");
            }
        }

        /// <summary>
        /// Same flow and dictionary as tratamientoAgruparTipo4; only the field list handed to
        /// cleanDuplicates differs.
        /// </summary>
        public void tratamientoAgruparTipo6(ref DataTable ldtResult, DataTable tableTotalesPorCuenta, DataTable tableTotalesPorCuentaAcumulado)
        {
            DataRow lastRow, curRow;
            lastRow = ldtResult.NewRow();
            curRow = ldtResult.NewRow();
            // listaCamposTipo6 with compensation type 4 is the only input that distinguishes this
            // method from type 4.
            List<String> lstCompensar = listaCamposTipo6;
            int iTipoCompensar = 4;
            DataColumn col = new DataColumn("bold", typeof(Boolean));
            // Adding the column a second time to the same table throws, so this must not run after
            // another tratamiento method on that table.
            ldtResult.Columns.Add(col);
            int iRow = 0;
            Dictionary<string, Decimal> totales = new Dictionary<string, Decimal>();
            totales.Add("CtaDebe", Convert.ToDecimal(0));
            totales.Add("CtaHaber", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudor", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedor", Convert.ToDecimal(0));
            totales.Add("CtaDebeAcu", Convert.ToDecimal(0));
            totales.Add("CtaHaberAcu", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudorAcu", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedorAcu", Convert.ToDecimal(0));
            totales.Add("PlanDebe", Convert.ToDecimal(0));
            totales.Add("PlanHaber", Convert.ToDecimal(0));
            totales.Add("PlanSaldoDeudor", Convert.ToDecimal(0));
            totales.Add("PlanSaldoAcreedor", Convert.ToDecimal(0));
            totales.Add("PlanDebeAcu", Convert.ToDecimal(0));
            totales.Add("PlanHaberAcu", Convert.ToDecimal(0));
            totales.Add("PlanSaldoDeudorAcu", Convert.ToDecimal(0));
            totales.Add("PlanSaldoAcreedorAcu", Convert.ToDecimal(0));
            totales.Add("CtaDebeTotal", Convert.ToDecimal(0));
            totales.Add("CtaHaberTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudorTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedorTotal", Convert.ToDecimal(0));
            totales.Add("CtaDebeAcuTotal", Convert.ToDecimal(0));
            totales.Add("CtaHaberAcuTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudorAcuTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedorAcuTotal", Convert.ToDecimal(0));


            // An empty table leaves everything unchanged except the new bold column.
            if (ldtResult.Rows.Count > 0)
            {
                for (; iRow < ldtResult.Rows.Count; iRow++)
                {
                    DataRow row = ldtResult.Rows[iRow];
                    if (iRow == 0)
                    {
                        row["GroupSageReports"] = "1";
                    }
                    agruparCampos(ref row, ref ldtResult);
                    lastRow.ItemArray = row.ItemArray.Clone() as object[];
                    // Account change, or same account with a different year, closes the plan and
                    // the account.
                    if ((iRow > 0 && curRow["cuenta"].ToString().Trim() != lastRow["cuenta"].ToString().Trim()) ||
                        (curRow["cuenta"].ToString().Trim() == lastRow["cuenta"].ToString().Trim() &&
                        curRow["ejercicio"].ToString().Trim() != lastRow["ejercicio"].ToString().Trim()))
                    {

                        // Scratch rows passed swapped, so TotalizaPlanT4 labels the total with the
                        // previous row's codplan and restarts from the current row.
                        TotalizaPlanT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                        TotalizaCuentaT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
                        row["GroupSageReports"] = "1";
                    }
                    else
                    {
                        // Untrimmed codplan change inside the same account and year closes only
                        // the plan.
                        if (iRow > 0 && curRow["codplan"].ToString() != lastRow["codplan"].ToString()) //Último registro plan analítico
                        {
                            TotalizaPlanT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales,tableTotalesPorCuenta,tableTotalesPorCuentaAcumulado);
                        }
                        else
                        {
                            // The first row and every row that continues the plan are added here.
                            totales["PlanDebe"] = totales["PlanDebe"] + Convert.ToDecimal(lastRow["debe"]);
                            totales["PlanHaber"] = totales["PlanHaber"] + Convert.ToDecimal(lastRow["haber"]);
                            totales["PlanSaldoDeudor"] = totales["PlanSaldoDeudor"] + Convert.ToDecimal(lastRow["saldodeudor"]);
                            totales["PlanSaldoAcreedor"] = totales["PlanSaldoAcreedor"] + Convert.ToDecimal(lastRow["saldoacreedor"]);
                            if (lAcumulado)
                            {
                                totales["PlanDebeAcu"] = totales["PlanDebeAcu"] + Convert.ToDecimal(lastRow["debeacu"]);
                                totales["PlanHaberAcu"] = totales["PlanHaberAcu"] + Convert.ToDecimal(lastRow["haberacu"]);
                                totales["PlanSaldoDeudorAcu"] = totales["PlanSaldoDeudorAcu"] + Convert.ToDecimal(lastRow["saldodeudoracu"]);
                                totales["PlanSaldoAcreedorAcu"] = totales["PlanSaldoAcreedorAcu"] + Convert.ToDecimal(lastRow["saldoacreedoracu"]);
                            }
                        }
                        if (iRow > 0)
                        {
                            // Same guard as type 4: cleanDuplicates only inside an unchanged
                            // account and year.
                            cleanDuplicates(ref row, ref curRow, ref lastRow, lstCompensar, iTipoCompensar);
                        }
                    }
                    curRow.ItemArray = lastRow.ItemArray.Clone() as object[];
                }
                //Para poder incluir la cuenta y plan analítico de la última fila
                TotalizaPlanT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                // Appends the last plan and account totals at the end of the table.
                TotalizaCuentaT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
            }
        }

        /// <summary>
        /// Identical to tratamientoAgruparTipo4 except that listaCamposTipo7 is passed to
        /// cleanDuplicates.
        /// </summary>
        public void tratamientoAgruparTipo7(ref DataTable ldtResult, DataTable tableTotalesPorCuenta, DataTable tableTotalesPorCuentaAcumulado)
        {
            DataRow lastRow, curRow;
            lastRow = ldtResult.NewRow();
            curRow = ldtResult.NewRow();
            List<String> lstCompensar = listaCamposTipo7;
            // Compensation type 4, as in types 4 and 6.
            int iTipoCompensar = 4;
            DataColumn col = new DataColumn("bold", typeof(Boolean));
            ldtResult.Columns.Add(col);
            int iRow = 0;
            Dictionary<string, Decimal> totales = new Dictionary<string, Decimal>();
            totales.Add("CtaDebe", Convert.ToDecimal(0));
            totales.Add("CtaHaber", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudor", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedor", Convert.ToDecimal(0));
            totales.Add("CtaDebeAcu", Convert.ToDecimal(0));
            totales.Add("CtaHaberAcu", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudorAcu", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedorAcu", Convert.ToDecimal(0));
            totales.Add("PlanDebe", Convert.ToDecimal(0));
            totales.Add("PlanHaber", Convert.ToDecimal(0));
            totales.Add("PlanSaldoDeudor", Convert.ToDecimal(0));
            totales.Add("PlanSaldoAcreedor", Convert.ToDecimal(0));
            totales.Add("PlanDebeAcu", Convert.ToDecimal(0));
            totales.Add("PlanHaberAcu", Convert.ToDecimal(0));
            totales.Add("PlanSaldoDeudorAcu", Convert.ToDecimal(0));
            totales.Add("PlanSaldoAcreedorAcu", Convert.ToDecimal(0));
            totales.Add("CtaDebeTotal", Convert.ToDecimal(0));
            totales.Add("CtaHaberTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudorTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedorTotal", Convert.ToDecimal(0));
            totales.Add("CtaDebeAcuTotal", Convert.ToDecimal(0));
            totales.Add("CtaHaberAcuTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoDeudorAcuTotal", Convert.ToDecimal(0));
            totales.Add("CtaSaldoAcreedorAcuTotal", Convert.ToDecimal(0));


            // Nothing is totalled for an empty table.
            if (ldtResult.Rows.Count > 0)
            {
                for (; iRow < ldtResult.Rows.Count; iRow++)
                {
                    DataRow row = ldtResult.Rows[iRow];
                    if (iRow == 0)
                    {
                        row["GroupSageReports"] = "1";
                    }
                    agruparCampos(ref row, ref ldtResult);
                    lastRow.ItemArray = row.ItemArray.Clone() as object[];
                    // Break on account change, or on a year change within the same account.
                    if ((iRow > 0 && curRow["cuenta"].ToString().Trim() != lastRow["cuenta"].ToString().Trim()) ||
                        (curRow["cuenta"].ToString().Trim() == lastRow["cuenta"].ToString().Trim() &&
                        curRow["ejercicio"].ToString().Trim() != lastRow["ejercicio"].ToString().Trim()))
                    {

                        // The plan total must come before TotalizaCuentaT4 so the account
                        // accumulators include it.
                        TotalizaPlanT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                        TotalizaCuentaT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
                        row["GroupSageReports"] = "1";
                    }
                    else
                    {
                        // A codplan change without an account or year break inserts only a plan
                        // total.
                        if (iRow > 0 && curRow["codplan"].ToString() != lastRow["codplan"].ToString()) //Último registro plan analítico
                        {
                            TotalizaPlanT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                        }
                        else
                        {
                            // Running plan totals grow with each row of the same plan.
                            totales["PlanDebe"] = totales["PlanDebe"] + Convert.ToDecimal(lastRow["debe"]);
                            totales["PlanHaber"] = totales["PlanHaber"] + Convert.ToDecimal(lastRow["haber"]);
                            totales["PlanSaldoDeudor"] = totales["PlanSaldoDeudor"] + Convert.ToDecimal(lastRow["saldodeudor"]);
                            totales["PlanSaldoAcreedor"] = totales["PlanSaldoAcreedor"] + Convert.ToDecimal(lastRow["saldoacreedor"]);
                            if (lAcumulado)
                            {
                                totales["PlanDebeAcu"] = totales["PlanDebeAcu"] + Convert.ToDecimal(lastRow["debeacu"]);
                                totales["PlanHaberAcu"] = totales["PlanHaberAcu"] + Convert.ToDecimal(lastRow["haberacu"]);
                                totales["PlanSaldoDeudorAcu"] = totales["PlanSaldoDeudorAcu"] + Convert.ToDecimal(lastRow["saldodeudoracu"]);
                                totales["PlanSaldoAcreedorAcu"] = totales["PlanSaldoAcreedorAcu"] + Convert.ToDecimal(lastRow["saldoacreedoracu"]);
                            }
                        }
                        if (iRow > 0)
                        {
                            // Not called on the first row or right after an account or year break.
                            cleanDuplicates(ref row, ref curRow, ref lastRow, lstCompensar, iTipoCompensar);
                        }
                    }
                    // Stores the current values as the previous row for the next pass.
                    curRow.ItemArray = lastRow.ItemArray.Clone() as object[];
                }
                //Para poder incluir la cuenta y plan analítico de la última fila
                TotalizaPlanT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales, tableTotalesPorCuenta, tableTotalesPorCuentaAcumulado);
                // Final account totals, following the final plan total.
                TotalizaCuentaT4(ref ldtResult, ref curRow, ref lastRow, ref iRow, ref totales);
            }            
        }

        /// <summary>
        /// Inserts a bold total row for the plan that just ended, rolls its amounts into the Cta
        /// totals, loads the account's reference totals once, then restarts the Plan totals from
        /// the current row. Callers pass their previous-row buffer as lastRow and their current-row
        /// buffer as curRow.
        /// </summary>
        private void TotalizaPlanT4(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, Decimal> totales, DataTable tableTotalesPorCuenta, DataTable tableTotalesPorCuentaAcumulado)
        {
            Decimal planSaldoDeudor;
            Decimal planSaldoAcreedor;
            // Only bold, the label and the amount columns are set; other columns keep the table's
            // defaults.
            DataRow row = ldtResult.NewRow();
            row["bold"] = true;
            // The label uses the previous row's codplan, which is the plan being closed.
            row["codplannomplan"] = "TOTAL " + lastRow["codplan"].ToString();
            row["debe"] = totales["PlanDebe"];
            row["haber"] = totales["PlanHaber"];

            planSaldoDeudor = totales["PlanSaldoDeudor"];
            planSaldoAcreedor = totales["PlanSaldoAcreedor"];
            row["saldodeudor"] = planSaldoDeudor;
            row["saldoacreedor"] = planSaldoAcreedor;
            // Accumulated amounts are written only when lAcumulado is set.
            if (lAcumulado)
            {
                row["debeacu"] = totales["PlanDebeAcu"];
                row["haberacu"] = totales["PlanHaberAcu"];
                planSaldoDeudor = totales["PlanSaldoDeudorAcu"];
                planSaldoAcreedor = totales["PlanSaldoAcreedorAcu"];
                row["saldodeudoracu"] = planSaldoDeudor;
                row["saldoacreedoracu"] = planSaldoAcreedor;
            }
            // Inserting at iRow places the total just before the current row; incrementing the ref
            // index keeps the caller's loop on that same row.
            ldtResult.Rows.InsertAt(row, iRow);
            iRow = iRow + 1;

            // Each closed plan's totals are added into the account totals, so the account sums all
            // of its plans.
            totales["CtaDebe"] = totales["CtaDebe"] + totales["PlanDebe"];
            totales["CtaHaber"] = totales["CtaHaber"] + totales["PlanHaber"];
            totales["CtaSaldoDeudor"] = totales["CtaSaldoDeudor"] + totales["PlanSaldoDeudor"];
            totales["CtaSaldoAcreedor"] = totales["CtaSaldoAcreedor"] + totales["PlanSaldoAcreedor"];
            if (lAcumulado)
            {
                totales["CtaDebeAcu"] = totales["CtaDebeAcu"] + totales["PlanDebeAcu"];
                totales["CtaHaberAcu"] = totales["CtaHaberAcu"] + totales["PlanHaberAcu"];
                totales["CtaSaldoDeudorAcu"] = totales["CtaSaldoDeudorAcu"] + totales["PlanSaldoDeudorAcu"];
                totales["CtaSaldoAcreedorAcu"] = totales["CtaSaldoAcreedorAcu"] + totales["PlanSaldoAcreedorAcu"];
            }
            // The external account totals are computed only while bCuentaTotalizada is false; this
            // method sets it to true and never clears it.
            if (!bCuentaTotalizada)
            {
                // The account and year come from the previous row, i.e. the group being closed.
                string codCuenta = lastRow["cuenta"].ToString().Trim();
                string ejercicio = lastRow["ejercicio"].ToString().Trim();
                // Sums debe of all reference rows with the same trimmed year and account; with no
                // match Sum returns 0.
                totales["CtaDebeTotal"] = tableTotalesPorCuenta.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("debe")).Sum();
                totales["CtaHaberTotal"] = tableTotalesPorCuenta.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("haber")).Sum();

                // Both balances are derived from the totals; e.g. debe 150 and haber 100 give
                // deudor 50 and acreedor 0, and equal amounts give 0 on both sides.
                Decimal tempSaldoDeudor = totales["CtaDebeTotal"] - totales["CtaHaberTotal"];
                Decimal tempSaldoAcreedor = totales["CtaHaberTotal"] - totales["CtaDebeTotal"];
                totales["CtaSaldoDeudorTotal"] = (tempSaldoDeudor > 0 ? tempSaldoDeudor : 0);
                totales["CtaSaldoAcreedorTotal"] = (tempSaldoAcreedor > 0 ? tempSaldoAcreedor : 0);
                if (lAcumulado)
                {
                    // Same lookup on the accumulated reference table, only when lAcumulado is set.
                    totales["CtaDebeAcuTotal"] = tableTotalesPorCuentaAcumulado.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("debe")).Sum();
                    totales["CtaHaberAcuTotal"] = tableTotalesPorCuentaAcumulado.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("haber")).Sum();

                    // Same clamping as above: only the positive side of debe minus haber is kept.
                    Decimal tempSaldoDeudorAcu = totales["CtaDebeAcuTotal"] - totales["CtaHaberAcuTotal"];
                    Decimal tempSaldoAcreedorAcu = totales["CtaHaberAcuTotal"] - totales["CtaDebeAcuTotal"];
                    totales["CtaSaldoDeudorAcuTotal"] = (tempSaldoDeudorAcu > 0 ? tempSaldoDeudorAcu : 0);
                    totales["CtaSaldoAcreedorAcuTotal"] = (tempSaldoAcreedorAcu > 0 ? tempSaldoAcreedorAcu : 0);
                }
                
                bCuentaTotalizada = true;
            }

            // Restarting from the current row's amounts means the new plan already includes that
            // row, which is why callers skip the accumulation step when they call this.
            totales["PlanDebe"] = Convert.ToDecimal(curRow["debe"]);
            totales["PlanHaber"] = Convert.ToDecimal(curRow["haber"]);
            totales["PlanSaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["PlanSaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);

            // When lAcumulado is false the accumulated Plan keys are not reset here and stay as
            // they were.
            if (lAcumulado)
            {
                totales["PlanDebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["PlanHaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["PlanSaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["PlanSaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }

        }

    }
}
