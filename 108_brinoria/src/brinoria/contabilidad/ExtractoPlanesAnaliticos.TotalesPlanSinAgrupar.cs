/*
 * Builds the ungrouped analytic-plan extract by walking result rows grouped by plan, first-level
 * code (codigona1) and second-level code (codigona2). As it walks, it blanks repeated codes and
 * inserts "Acumulado Ant." and "Total" rows whenever a code changes, and again after the last row.
 * The sums for those rows come from private totalizers that query a snapshot of the original rows,
 * the previous-balance table or the result table itself; each resets the outputs it fills before
 * adding. Afterwards zero-amount detail rows are deleted and plan labels are restored on the first
 * surviving row of each plan. A print hook moves plan-total text into other columns before passing
 * the table to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria;


namespace brinoria.contabilidad
{
    public partial class ExtractoPlanesAnaliticos : Listados
    {
		/// <summary>
		/// Rewrites ldtResultados in place. A group total is emitted only when a row's code differs
		/// from the previous row's, so rows must arrive with each plan, first-level and
		/// second-level code in one consecutive run. The previous-balance table is optional: when
		/// it is null, no "Acumulado Ant." rows are inserted and zero is added in their place.
		/// </summary>
		private void tratamientoPlanSinAgrupar(ref DataTable ldtResultados, ref DataTable ldtAcumuladoAnterior)
        {
            // With no rows there is nothing to total, and the CopyToDataTable call below would
            // throw on an empty source.
            if (ldtResultados.Rows.Count == 0)
            {
                return;
            }
            DataRow oRow = ldtResultados.NewRow();

            // A detached row that holds a copy of the previous processed row. At a plan change it
            // still holds the last detail row of the closing plan, which supplies the TOTAL PLAN
            // row's ejerciciohide.
            DataRow oRowCopia = ldtResultados.NewRow();
            // The snapshot is taken before labels are rewritten and total rows inserted.
            // TotalizarNA1 therefore matches raw codes against detail rows only; querying
            // ldtResultados itself would find "code name" texts and blanks instead.
            DataTable dt = ldtResultados.AsEnumerable().CopyToDataTable();

            // Left as an empty table without columns when there is no previous balance, because
            // CopyToDataTable throws on an empty source. The calls below test
            // ldtAcumuladoAnterior, not this copy, so a non-null empty table reaches the
            // totalizers and yields zeros.
            DataTable dtacumulado = new DataTable();
            if (ldtAcumuladoAnterior != null && ldtAcumuladoAnterior.Rows.Count > 0)
            {
                dtacumulado = ldtAcumuladoAnterior.AsEnumerable().CopyToDataTable();
            }


            // Adds a boolean "bold" column to the result table; this method does not assign it.
            DataColumn columna = new DataColumn("bold", typeof(System.Boolean));
            ldtResultados.Columns.Add(columna);

            // Both counters are passed by reference to InsertRowExt along with the table, so the
            // loop position depends on what that call does with them.
            int iIndice = 0, iGroupSageReports = 0;
            // The sLast values hold the previous detail row's raw codes, account and fiscal year.
            // They name the group being closed when a change is found.
            string sLastCodigoPlan = "", sLastCodigoNA1 = "", sLastCodigoNA2 = "", sLastCuenta = "", sCodigoPlan = "",
                   sCodigoNA1 = "", sCodigoNA2 = "", sCuenta = "", sAsiento = "", sejercicio = string.Empty, lastejercicio = string.Empty;


            // Running sums of the current group's first-level and second-level amounts, fed row by
            // row further down.
            decimal dDebeNA1 = 0, dHaberNA1 = 0, dSaldoNA1 = 0, dDebeNA2 = 0, dHaberNA2 = 0, dSaldoNA2 = 0;
            decimal dDebeNA2_ = 0, dHaberNA2_ = 0, dSaldoNA2_ = 0;
            // Plan-level second-level totals, built from each second-level Total row and cleared
            // at each plan change.
            decimal dTotalDebeNA2 = 0, dTotalHaberNA2 = 0, dTotalSaldoNA2 = 0;
            // Previous-balance first-level sums. At a plan change TotalizarPlanEx reuses them to
            // hold the whole-plan previous balance.
            decimal dTotalAcumuladoDebeNA1 = 0, dTotalAcumuladoHaberNA1 = 0, dTotalAcumuladoSaldoNA1 = 0;
            // Plan-level first-level totals. TotalizarPlan overwrites them from the inserted Total
            // rows before the TOTAL PLAN row is written.
            decimal dTotalPlanDebeNA1 = 0, dTotalPlanHaberNA1 = 0, dTotalPlanSaldoNA1 = 0;

            decimal dAcumuladoDebeNa2 = 0, dAcumuladoHaberna2 = 0, dAcumuladoSaldoNa2 = 0;

            for (; iIndice < ldtResultados.Rows.Count; iIndice++)
            {                
                oRow = ldtResultados.Rows[iIndice];

                // Raw values are read first because the labelling below overwrites codigona1 and
                // codigona2 in this same row.
                sCodigoPlan = oRow["codplan"].ToString();
                sCuenta = oRow["cuenta"].ToString();
                sCodigoNA1 = oRow["codigona1"].ToString();
                sCodigoNA2 = oRow["codigona2"].ToString();
                sAsiento = oRow["linea"].ToString();
                sejercicio = oRow["ejercicio"].ToString();

                // Reset on every row. The DataTable.Select branch adds onto these values rather
                // than assigning them, and the branches without a previous-balance table add them
                // to running totals expecting zero.
                dTotalAcumuladoDebeNA1 = 0; dTotalAcumuladoHaberNA1 = 0; dTotalAcumuladoSaldoNA1 = 0;
                dAcumuladoDebeNa2 = 0; dAcumuladoHaberna2 = 0; dAcumuladoSaldoNa2 = 0;


                // Labels show "code name" only where a code starts. For example, rows (P1,A,X),
                // (P1,A,X), (P1,A,Y) become: full labels; all three blank; plan and first level
                // blank with "Y name" in codigona2.
                if (sCodigoPlan == sLastCodigoPlan)
                {
                    oRow["plananalitico"] = "";
                    if (sCodigoNA1 == sLastCodigoNA1)
                    {
                        oRow["codigona1"] = "";
                        // Rows that continue a first-level group get GroupSageReports 2. A plan's
                        // first row gets 1, while a row that only starts a new first-level code
                        // keeps its incoming value.
                        oRow["GroupSageReports"] = 2;
                        if (sCodigoNA2 == sLastCodigoNA2)
                        {
                            oRow["codigona2"] = "";
                            oRow["GroupSageReports"] = 2;
                        }
                        else
                        {
                            oRow["codigona2"] = sCodigoNA2 + " " + oRow["nombrena2"].ToString();
                        }
                    }
                    else
                    {
                        oRow["codigona1"] = sCodigoNA1 + " " + oRow["nombrena1"].ToString();
                    }
                }
                else
                {
                    oRow["plananalitico"] = sCodigoPlan + " " + oRow["nomplan"].ToString();
                    oRow["codigona1"] = sCodigoNA1 + " " + oRow["nombrena1"].ToString();
                    oRow["codigona2"] = sCodigoNA2 + " " + oRow["nombrena2"].ToString();
                    oRow["GroupSageReports"] = 1;
                }


                // The first row has no predecessor to close. From the second row on, a change of
                // code means the previous row ended a group, so every inserted total uses the
                // sLast values.
                if (iIndice > 0)
                {
                    if (sLastCodigoPlan == sCodigoPlan)
                    {
                        if (sLastCodigoNA1 == sCodigoNA1)
                        {
                            // Only the second-level code changed, so only that group is closed: an
                            // optional previous-balance row, then its Total row.
                            if (sLastCodigoNA2 != sCodigoNA2)
                            {

                                if (ldtAcumuladoAnterior != null)
                                {
                                    TotalizarNA2(ref dtacumulado, ref dAcumuladoDebeNa2, ref dAcumuladoHaberna2, ref dAcumuladoSaldoNa2, sLastCodigoPlan, sLastCuenta, sLastCodigoNA1, sLastCodigoNA2, lastejercicio);
                                    DataRow drAnterior = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA2, "codigona2", "Acumulado Ant. ", "debena1", 0, "haberna1", 0, "saldona1", 0, "debena2", dAcumuladoDebeNa2, "haberNa2", dAcumuladoHaberna2, "saldona2", dAcumuladoSaldoNa2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                                    drAnterior["GroupSageReports"] = 2;
                                }

                                // When there is no previous-balance table these values are zero
                                // from the reset at the top of the iteration, so the Total
                                // reflects the rows alone.
                                dDebeNA2 += dAcumuladoDebeNa2;
                                dHaberNA2 += dAcumuladoHaberna2;
                                dSaldoNA2 += dAcumuladoSaldoNa2;

                                // The Total includes the previous balance added just above. It is
                                // then rolled into the plan's second-level totals and cleared for
                                // the next group.
                                DataRow drTotal = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA2, "codigona2", "Total", "debena1", 0, "haberna1", 0, "saldona1", 0, "debena2", dDebeNA2, "haberNa2", dHaberNA2, "saldona2", dSaldoNA2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                                drTotal["GroupSageReports"] = 2;

                                //sacar el total de na2 
                                dTotalDebeNA2 += dDebeNA2;
                                dTotalHaberNA2 += dHaberNA2;
                                dTotalSaldoNA2 += dSaldoNA2;

                                dDebeNA2 = 0;
                                dHaberNA2 = 0;
                                dSaldoNA2 = 0;

                            }
                        }
                        else //cambio codigo NA1
                        {
                            // A change of first-level code also closes the open second-level
                            // group, but only if that group had a second-level code.
                            if (sLastCodigoNA2 != "")
                            {
                                if (ldtAcumuladoAnterior != null)
                                {
                                    // Unlike TotalizarNA2, this lookup matches only plan and both
                                    // codes, without fiscal year. All matching previous-balance
                                    // rows are added.
                                    var acumra2naux = ldtAcumuladoAnterior.Select(@"codplan = " + DB.SQLString(sLastCodigoPlan) + " AND codigona1 = " + DB.SQLString(sLastCodigoNA1) + " AND codigona2 = " + DB.SQLString(sLastCodigoNA2));
                                    // The sums are added onto values that were zeroed at the top
                                    // of this iteration, so earlier groups do not leak into this
                                    // one.
                                    foreach (DataRow drnaux in acumra2naux)
                                    {
                                        dAcumuladoDebeNa2 += Convert.ToDecimal(drnaux["debena2"]);
                                        dAcumuladoHaberna2 += Convert.ToDecimal(drnaux["haberna2"]);
                                        dAcumuladoSaldoNa2 += Convert.ToDecimal(drnaux["saldona2"]);
                                    }

                                    DataRow drAnterior = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA2, "codigona2", "Acumulado Ant. ", "debena1", 0, "haberna1", 0, "saldona1", 0, "debena2", dAcumuladoDebeNa2, "haberNa2", dAcumuladoHaberna2, "saldona2", dAcumuladoSaldoNa2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                                    drAnterior["GroupSageReports"] = 2;

                                    dDebeNA2 += dAcumuladoDebeNa2;
                                    dHaberNA2 += dAcumuladoHaberna2;
                                    dSaldoNA2 += dAcumuladoSaldoNa2;
  
                                }

                                DataRow drTotal = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA2, "codigona2", "Total", "debena1", 0, "haberna1", 0, "saldona1", 0, "debena2", dDebeNA2 + dDebeNA2_, "haberNa2", dHaberNA2 + dHaberNA2_, "saldona2", dSaldoNA2 + dSaldoNA2_, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                                drTotal["GroupSageReports"] = 2;
                                //sacar el total de na2 
                                dTotalDebeNA2 += dDebeNA2;
                                dTotalHaberNA2 += dHaberNA2;
                                dTotalSaldoNA2 += dSaldoNA2;

                            }

                            // The first-level previous balance is taken from the previous-balance
                            // copy for the closing plan, code and fiscal year.
                            if (ldtAcumuladoAnterior != null)
                            {
                                TotalizarNA1(ref dtacumulado, ref dTotalAcumuladoDebeNA1, ref dTotalAcumuladoHaberNA1, ref dTotalAcumuladoSaldoNA1, sLastCodigoPlan, sLastCuenta, sLastCodigoNA1, lastejercicio);
                                DataRow drAcumuladoAnterior = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA1, "codigona1", "Acumulado Ant. ", "debena1", dTotalAcumuladoDebeNA1, "haberna1", dTotalAcumuladoHaberNA1, "saldona1", dTotalAcumuladoSaldoNA1, "debena2", 0, "haberNa2", 0, "saldona2", 0, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                                drAcumuladoAnterior["GroupSageReports"] = 2;
                            }

                            // TotalizarNA1 zeroes its outputs, so the row-by-row sums collected
                            // below are replaced, not extended. For example, a line with debena1
                            // 200 repeated on three second-level rows would run to 600, but
                            // TotalizarNA1 counts it as 200.
                            TotalizarNA1(ref dt, ref dDebeNA1, ref dHaberNA1, ref dSaldoNA1, sLastCodigoPlan, sLastCuenta, sLastCodigoNA1, lastejercicio);
                            dDebeNA1 += dTotalAcumuladoDebeNA1;
                            dHaberNA1 += dTotalAcumuladoHaberNA1;
                            dSaldoNA1 += dTotalAcumuladoSaldoNA1;

                            DataRow drTotalTotal = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA1, "codigona1", "Total ", "debena1", dDebeNA1, "haberna1", dHaberNA1, "saldona1", dSaldoNA1, "debena2", 0, "haberNa2", 0, "saldona2", 0, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                            drTotalTotal["GroupSageReports"] = 2;

                            //sacar el total de na1 
                            dTotalPlanDebeNA1 += dDebeNA1;
                            dTotalPlanHaberNA1 += dHaberNA1;
                            dTotalPlanSaldoNA1 += dSaldoNA1;

                            // Both levels restart, so the next group begins with only the current
                            // row's amounts, which are added after this block.
                            dDebeNA1 = dHaberNA1 = dSaldoNA1 = 0;

                            dDebeNA2 = 0;
                            dHaberNA2 = 0;
                            dSaldoNA2 = 0;

                        }

                    }
                    else // cambio plan
                    {
                        // A plan change closes all three levels in order: the second-level group,
                        // then the first-level group, then the plan itself.
                        if (sLastCodigoNA2 != "")
                        {
                            if (ldtAcumuladoAnterior != null)
                            {
                                TotalizarNA2(ref dtacumulado, ref dAcumuladoDebeNa2, ref dAcumuladoHaberna2, ref dAcumuladoSaldoNa2, sLastCodigoPlan, sLastCuenta, sLastCodigoNA1, sLastCodigoNA2, lastejercicio);
                                DataRow drAnterior = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA2, "codigona2", "Acumulado Ant. ", "debena1", 0, "haberna1", 0, "saldona1", 0, "debena2", dAcumuladoDebeNa2, "haberNa2", dAcumuladoHaberna2, "saldona2", dAcumuladoSaldoNa2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                                drAnterior["GroupSageReports"] = 2;
                                
                            }

                            dDebeNA2 += dAcumuladoDebeNa2;
                            dHaberNA2 += dAcumuladoHaberna2;
                            dSaldoNA2 += dAcumuladoSaldoNa2;

                            DataRow drTotal = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA2, "codigona2", "Total", "debena1", 0, "haberna1", 0, "saldona1", 0, "debena2", dDebeNA2, "haberNa2", dHaberNA2, "saldona2", dSaldoNA2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                            drTotal["GroupSageReports"] = 2;
                            //sacar el total de na2 
                            dTotalDebeNA2 += dDebeNA2;
                            dTotalHaberNA2 += dHaberNA2;
                            dTotalSaldoNA2 += dSaldoNA2;

                        }

                        if (ldtAcumuladoAnterior != null)
                        {
                            TotalizarNA1(ref dtacumulado, ref dTotalAcumuladoDebeNA1, ref dTotalAcumuladoHaberNA1, ref dTotalAcumuladoSaldoNA1, sLastCodigoPlan, sLastCuenta, sLastCodigoNA1, lastejercicio);
                            DataRow drAcumuladoAnterior = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA1, "codigona1", "Acumulado Ant. ", "debena1", dTotalAcumuladoDebeNA1, "haberna1", dTotalAcumuladoHaberNA1, "saldona1", dTotalAcumuladoSaldoNA1, "debena2", 0, "haberNa2", 0, "saldona2", 0, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                            drAcumuladoAnterior["GroupSageReports"] = 2;
                        }


                        TotalizarNA1(ref dt, ref dDebeNA1, ref dHaberNA1, ref dSaldoNA1, sLastCodigoPlan, sLastCuenta, sLastCodigoNA1, lastejercicio);
                        dDebeNA1 += dTotalAcumuladoDebeNA1;
                        dHaberNA1 += dTotalAcumuladoHaberNA1;
                        dSaldoNA1 += dTotalAcumuladoSaldoNA1;

                        DataRow drTotalNA1 = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA1, "codigona1", "Total", "debena1", dDebeNA1, "haberna1", dHaberNA1, "saldona1", dSaldoNA1, "debena2", 0, "haberNa2", 0, "saldona2", 0, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                        drTotalNA1["GroupSageReports"] = 2;

                        //totalización del plan analítico
                        dTotalPlanDebeNA1 += dDebeNA1;
                        dTotalPlanHaberNA1 += dHaberNA1;
                        dTotalPlanSaldoNA1 += dSaldoNA1;




                        // TotalizarPlanEx overwrites both previous-balance sets with whole-plan
                        // figures, replacing the first-level values used just above.
                        if (ldtAcumuladoAnterior != null)
                        {
                            TotalizarPlanEx(ref dtacumulado, ref dTotalAcumuladoDebeNA1, ref dTotalAcumuladoHaberNA1, ref dTotalAcumuladoSaldoNA1, ref dAcumuladoDebeNa2, ref dAcumuladoHaberna2, ref dAcumuladoSaldoNa2, sLastCodigoPlan);
                            DataRow drAcumuladoAnterior = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoPlan, "plananalitico", "Acumulado Ant.", "debena1", dTotalAcumuladoDebeNA1, "haberna1", dTotalAcumuladoHaberNA1, "saldona1", dTotalAcumuladoSaldoNA1, "debena2", dAcumuladoDebeNa2, "haberNa2", dAcumuladoHaberna2, "saldona2", dAcumuladoSaldoNa2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                            drAcumuladoAnterior["GroupSageReports"] = 2;
                        }

                        // Recomputes the plan's first-level debit and credit from its rows whose
                        // codigona1 contains "Total". The running plan sums from above are
                        // discarded, while the second-level plan totals pass through unchanged.
                        TotalizarPlan(ref ldtResultados, ref dTotalPlanDebeNA1, ref dTotalPlanHaberNA1, ref dTotalPlanSaldoNA1, ref dTotalDebeNA2, ref dTotalHaberNA2, ref dTotalSaldoNA2, sLastCodigoPlan);


                        DataRow drTotalPlan = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoPlan, "plananalitico", "TOTAL PLAN", "debena1", dTotalPlanDebeNA1, "haberna1", dTotalPlanHaberNA1, "saldona1", dTotalPlanSaldoNA1, "debena2", dTotalDebeNA2, "haberNa2", dTotalHaberNA2, "saldona2", dTotalSaldoNA2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                        drTotalPlan["GroupSageReports"] = 2;
                        // Taken from the copy of the closing plan's last detail row. Its ejercicio
                        // text must convert to an integer.
                        drTotalPlan["ejerciciohide"] = Convert.ToInt32(oRowCopia["ejercicio"]);

                        // Every level is cleared so the new plan starts from the current row
                        // alone.
                        dTotalPlanDebeNA1 = 0;
                        dTotalPlanHaberNA1 = 0;
                        dTotalPlanSaldoNA1 = 0;

                        dTotalDebeNA2 = 0;
                        dTotalHaberNA2 = 0;
                        dTotalSaldoNA2 = 0;

                        dDebeNA1 = 0;
                        dHaberNA1 = 0;
                        dSaldoNA1 = 0;

                        dDebeNA2 = 0;
                        dHaberNA2 = 0;
                        dSaldoNA2 = 0;
                    }

                }


                // The current row is added only after any group it ended has been closed, so its
                // amounts start the new group. On the first row this is the only step that runs.
                dDebeNA1 += Convert.ToDecimal(oRow["debena1"]);
                dHaberNA1 += Convert.ToDecimal(oRow["haberna1"]);
                dSaldoNA1 += Convert.ToDecimal(oRow["saldona1"]);

                dDebeNA2 += Convert.ToDecimal(oRow["debena2"]);
                dHaberNA2 += Convert.ToDecimal(oRow["haberna2"]);
                dSaldoNA2 += Convert.ToDecimal(oRow["saldona2"]);

                // Raw codes are kept for the next comparison, not the rewritten labels.
                sLastCodigoPlan = sCodigoPlan;
                sLastCodigoNA1 = sCodigoNA1;
                sLastCodigoNA2 = sCodigoNA2;
                sLastCuenta = sCuenta;
                lastejercicio = sejercicio;

                // ItemArray is copied into the detached row, so later edits to oRow do not change
                // this copy.
                oRowCopia.ItemArray = oRow.ItemArray.Clone() as object[];

            }

            //gestionar el caso del último registro, que no tiene cambio de código posterior que genere sus totales
            if (ldtResultados.Rows.Count > 0)
            {
                if (sLastCodigoNA2 != "")
                {
                    if (ldtAcumuladoAnterior != null)
                    {
                        TotalizarNA2(ref dtacumulado, ref dAcumuladoDebeNa2, ref dAcumuladoHaberna2, ref dAcumuladoSaldoNa2, sLastCodigoPlan, sLastCuenta, sLastCodigoNA1, sLastCodigoNA2, lastejercicio);
                        DataRow drAnterior = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA2, "codigona2", "Acumulado Ant. ", "debena1", 0, "haberna1", 0, "saldona1", 0, "debena2", dAcumuladoDebeNa2, "haberNa2", dAcumuladoHaberna2, "saldona2", dAcumuladoSaldoNa2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                        drAnterior["GroupSageReports"] = 2;
                    }

                    dDebeNA2 += dAcumuladoDebeNa2;
                    dHaberNA2 += dAcumuladoHaberna2;
                    dSaldoNA2 += dAcumuladoSaldoNa2;

                    DataRow drTotal = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA2, "codigona2", "Total ", "debena1", 0, "haberna1", 0, "saldona1", 0, "debena2", dDebeNA2, "haberNa2", dHaberNA2, "saldona2", dSaldoNA2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                    drTotal["GroupSageReports"] = 2;
                    //sacar el total de na2 
                    dTotalDebeNA2 += dDebeNA2;
                    dTotalHaberNA2 += dHaberNA2;
                    dTotalSaldoNA2 += dSaldoNA2;

                }

                if (ldtAcumuladoAnterior != null)
                {
                    // After the loop, sejercicio and lastejercicio hold the same value, since the
                    // last iteration copied one into the other.
                    TotalizarNA1(ref dtacumulado, ref dTotalAcumuladoDebeNA1, ref dTotalAcumuladoHaberNA1, ref dTotalAcumuladoSaldoNA1, sLastCodigoPlan, sLastCuenta, sLastCodigoNA1, sejercicio);
                    DataRow drAcumuladoAnterior = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA1, "codigona1", "Acumulado Ant. ", "debena1", dTotalAcumuladoDebeNA1, "haberna1", dTotalAcumuladoHaberNA1, "saldona1", dTotalAcumuladoSaldoNA1, "debena2", 0, "haberNa2", 0, "saldona2", 0, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                    drAcumuladoAnterior["GroupSageReports"] = 2;
                }

                TotalizarNA1(ref dt, ref dDebeNA1, ref dHaberNA1, ref dSaldoNA1, sLastCodigoPlan, sLastCuenta, sLastCodigoNA1, sejercicio);
                dDebeNA1 += dTotalAcumuladoDebeNA1;
                dHaberNA1 += dTotalAcumuladoHaberNA1;
                dSaldoNA1 += dTotalAcumuladoSaldoNA1;

                DataRow drTotalNA1Fin = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoNA1, "codigona1", "Total ", "debena1", dDebeNA1, "haberna1", dHaberNA1, "saldona1", dSaldoNA1, "debena2", 0, "haberNa2", 0, "saldona2", 0, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                drTotalNA1Fin["GroupSageReports"] = 2;

                if (ldtAcumuladoAnterior != null)
                {
                    TotalizarPlanEx(ref dtacumulado, ref dTotalAcumuladoDebeNA1, ref dTotalAcumuladoHaberNA1, ref dTotalAcumuladoSaldoNA1, ref dAcumuladoDebeNa2, ref dAcumuladoHaberna2, ref dAcumuladoSaldoNa2, sLastCodigoPlan);
                    DataRow drAcumuladoAnterior = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoPlan, "plananalitico", "Acumulado Ant. ", "debena1", dTotalAcumuladoDebeNA1, "haberna1", dTotalAcumuladoHaberNA1, "saldona1", dTotalAcumuladoSaldoNA1, "debena2", dAcumuladoDebeNa2, "haberNa2", dAcumuladoHaberna2, "saldona2", dAcumuladoSaldoNa2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                    drAcumuladoAnterior["GroupSageReports"] = 2;
                }

                TotalizarPlan(ref ldtResultados, ref dTotalPlanDebeNA1, ref dTotalPlanHaberNA1, ref dTotalPlanSaldoNA1, ref dTotalDebeNA2, ref dTotalHaberNA2, ref dTotalSaldoNA2, sLastCodigoPlan);

                DataRow drTotalPlanFin = InsertRowExt(ref ldtResultados, ref iGroupSageReports, ref iIndice, sLastCodigoPlan, "plananalitico", "TOTAL PLAN", "debena1", dTotalPlanDebeNA1, "haberna1", dTotalPlanHaberNA1, "saldona1", dTotalPlanSaldoNA1, "debena2", dTotalDebeNA2, "haberNa2", dTotalHaberNA2, "saldona2", dTotalSaldoNA2, sLastCodigoPlan, sLastCodigoNA1, sLastCodigoNA2);
                drTotalPlanFin["GroupSageReports"] = 2;
                drTotalPlanFin["ejerciciohide"] = Convert.ToInt32(oRowCopia["ejercicio"]);

            }

            // Selects detail rows that have an account but all four debit and credit amounts zero,
            // excluding rows whose codigona1 contains "Total". Field<decimal> cannot read DBNull,
            // so every row here, inserted ones included, needs non-null amounts.
            var adas = from r in ldtResultados.Rows.Cast<DataRow>()
                       where r.Field<string>("cuenta") != ""
                             && r.Field<decimal>("debena1") == 0 && r.Field<decimal>("haberna1") == 0
                             && r.Field<decimal>("debena2") == 0 && r.Field<decimal>("haberna2") == 0
                             && !r.Field<string>("codigona1").Contains("Total")
                       select r;

            // The query is materialised before deleting so the row collection is not changed while
            // it is enumerated. AcceptChanges then removes rows marked Deleted, which the loop
            // below could not read.
            adas.ToList().ForEach(r => r.Delete());
            ldtResultados.AcceptChanges();

            // Deletion can remove the row that carried a plan's label. For example, if P1's first
            // row is deleted, its next row has codplan P1 while the tracker still holds the
            // previous plan, so "P1 name" is written there.
            string sLastCodigoPlan1 = "";
            for (int i = 0; i < ldtResultados.Rows.Count; i++)
            {
                // Rows whose plananalitico contains "TOTAL" are skipped and do not move the
                // tracker.
                if (!ldtResultados.Rows[i]["plananalitico"].ToString().Contains("TOTAL"))
                {
                    if (sLastCodigoPlan1 != ldtResultados.Rows[i]["codplan"].ToString())
                    {
                        ldtResultados.Rows[i]["plananalitico"] = ldtResultados.Rows[i]["codplan"].ToString() + " " + ldtResultados.Rows[i]["nomplan"].ToString();
                    }

                    // Rows with an empty codplan do not move the tracker, so a plan keeps its
                    // label across them.
                    if (ldtResultados.Rows[i]["codplan"].ToString() != "") sLastCodigoPlan1 = ldtResultados.Rows[i]["codplan"].ToString();

                }
            }
        }

        /// <summary>
        /// Sets the first-level outputs from the rows of one plan whose codigona1 contains "Total";
        /// the second-level references are not assigned. The balance is derived rather than summed:
        /// Total rows with 300/100 and 50/80 give debit 350, credit 180 and balance 170.
        /// </summary>
        private void TotalizarPlan(ref DataTable ldtResultados, ref decimal debeNA1, ref decimal haberNA1, ref decimal saldoNA1, ref decimal debeNA2, ref decimal haberNA2, ref decimal saldoNA2, string lastCodigoPlan)
        {
            debeNA1 = 0.0M;
            haberNA1 = 0.0M;
            saldoNA1 = 0.0M;

            // Every key starts at zero, but only debena1 and haberna1 are added to below.
            var chars = new[] { "debena1", "haberna1", "debena2", "haberna2", "debeCA", "haberCA" };
            var totals = new Dictionary<string, decimal>();
            foreach (var ch in chars)
                totals.Add(ch, 0.0M);


            string sLastCodigoPlan = String.Empty;           

            foreach (DataRow dr in ldtResultados.Rows)
            {
                // A row with an empty codplan counts towards the last non-empty plan seen above
                // it, so plan membership depends on row order.
                if (dr["codplan"].ToString() != "")
                    sLastCodigoPlan = dr["codplan"].ToString();

                if (sLastCodigoPlan == lastCodigoPlan)
                {
                    var codigona1 = dr["codigona1"].ToString();
                    var codigona2 = dr["codigona2"].ToString();
                    // Reading codigoanalitico requires that column in the table, or the indexer
                    // throws.
                    var codigoCA = dr["codigoanalitico"].ToString();
                    // Contains is case-sensitive, so only texts with "Total" in that exact casing
                    // are added.
                    if (codigona1.Contains("Total"))
                    {
                        totals["debena1"] += Convert.ToDecimal(dr["debena1"]);
                        totals["haberna1"] += Convert.ToDecimal(dr["haberna1"]);
                    }
                }
            }

            debeNA1 = totals["debena1"];
            haberNA1 = totals["haberna1"];
            saldoNA1 = debeNA1 - haberNA1;
        }



        /// <summary>
        /// Whole-plan previous balance. Within each group of plan, first-level code, account and
        /// entry, equal first-level amounts are summed once. For example 100, 100 and 50 give 150,
        /// not 250. Second-level amounts are all added.
        /// </summary>
        private void TotalizarPlanEx(ref DataTable ldtResultados, ref decimal debeNA1, ref decimal haberNA1, ref decimal saldoNA1, ref decimal debeNA2, ref decimal haberNA2, ref decimal saldoNA2, string lastCodigoPlan)
        {
            // Every output is reset, so callers receive whole-plan figures regardless of what they
            // passed in.
            debeNA1 = 0M;
            haberNA1 = 0M;
            saldoNA1 = 0M;
            debeNA2 = 0M;
            haberNA2 = 0M;
            saldoNA2 = 0M;

            // Grouping spans the whole table and the plan is filtered afterwards. asiento must
            // convert to an integer on every row, including rows of other plans.
            var result = ldtResultados.AsEnumerable()
                             .GroupBy(row => new
                             {
                                 codplan = row.Field<string>("codplan"),
                                 codigona1 = row.Field<string>("codigona1"),
                                 cuenta = row.Field<string>("cuenta"),
                                 asiento = Convert.ToInt32(row["asiento"])
                             })
                             .Select(grp => new
                             {
                                 codplan = grp.Key.codplan,
                                 codigona1 = grp.Key.codigona1,
                                 cuenta = grp.Key.cuenta,
                                 asiento = grp.Key.asiento,
                                 debena1 = (from d in grp select d.Field<decimal>("debena1")).Distinct().Sum(),
                                 haberna1 = (from d in grp select d.Field<decimal>("haberna1")).Distinct().Sum(),
                                 saldona1 = (from d in grp select d.Field<decimal>("saldona1")).Distinct().Sum(),
                                 debena2 = (from d in grp select d.Field<decimal>("debena2")).Sum(),
                                 haberna2 = (from d in grp select d.Field<decimal>("haberna2")).Sum(),
                                 saldona2 = (from d in grp select d.Field<decimal>("saldona2")).Sum(),
                                 ro = grp.ToList()
                             }).Where(x => x.codplan == lastCodigoPlan);

            // Each group contributes its deduplicated first-level sums and its full second-level
            // sums.
            foreach (var item in result.Distinct())
            {
                debeNA1 += Convert.ToDecimal(item.debena1);
                haberNA1 += Convert.ToDecimal(item.haberna1);
                saldoNA1 += Convert.ToDecimal(item.saldona1);

                debeNA2 += Convert.ToDecimal(item.debena2);
                haberNA2 += Convert.ToDecimal(item.haberna2);
                saldoNA2 += Convert.ToDecimal(item.saldona2);
            }
        }

        /// <summary>
        /// Sums first-level amounts for one plan, first-level code and fiscal year. Only rows with
        /// a second-level code are counted. Within each entry line (linea) equal amounts count
        /// once, because the line's first-level amount repeats on every second-level row.
        /// </summary>
        private void TotalizarNA1(ref DataTable ldtResultados, ref decimal debeNA1, ref decimal haberNA1, ref decimal saldoNA1, string lastCodigoPlan, string lastCuenta, string lastCodigoNA1, string ejercicio)
        {
            // The outputs are reset, so a call with no matching group returns zeros.
            debeNA1 = 0M;
            haberNA1 = 0M;
            saldoNA1 = 0M;

            // Rows without a second-level code are left out. Each group is one line of one
            // account, plan, code and fiscal year, so a line with 200 on three rows counts 200,
            // while values 200 and 50 in the same line count 250.
            var linqNA1 = from row in ldtResultados.AsEnumerable()
                          where row.Field<string>("codigona2") != ""
                          group row by new { codplan = row.Field<string>("codplan"), codigona1 = row.Field<string>("codigona1"), linea = row.Field<string>("linea"), cuenta = row.Field<string>("cuenta"), ejercicio = row.Field<string>("ejercicio") } into grp
                          select new
                          {                             
                              codplan = grp.Key.codplan,
                              codigona1 = grp.Key.codigona1,
                              linea = grp.Key.linea,
                              cuenta = grp.Key.cuenta,
                              ejerciciohide = grp.Key.ejercicio,
                              debena1 = (from d in grp select d.Field<decimal>("debena1")).Distinct().Sum(),
                              haberna1 = (from d in grp select d.Field<decimal>("haberna1")).Distinct().Sum(),
                              saldona1 = (from d in grp select d.Field<decimal>("saldona1")).Distinct().Sum(),
                          ro = grp.ToList()
                          };
            // lastCuenta is not a filter, so every account under the plan and first-level code is
            // summed. The fiscal year is compared as text.
            var linqNA11 = linqNA1.Where(r=>r.codplan == lastCodigoPlan && r.codigona1 == lastCodigoNA1 && r.ejerciciohide == ejercicio);

            foreach (var item in linqNA11)
            {
                debeNA1 += Convert.ToDecimal(item.debena1);
                haberNA1 += Convert.ToDecimal(item.haberna1);
                saldoNA1 += Convert.ToDecimal(item.saldona1);

            }
        }

        /// <summary>
        /// Sums second-level amounts for an exact plan, both codes and fiscal year, over all the
        /// accounts of the group, as its Total row does. Unlike the first level, repeated equal
        /// amounts are all added.
        /// </summary>
        private void TotalizarNA2(ref DataTable ldtResultados, ref decimal debeNA2, ref decimal haberNA2, ref decimal saldoNA2, string lastCodigoPlan, string lastCuenta, string lastCodigoNA1, string lastCodigoNA2, string ejercicio)
        {
            // The outputs are reset because callers pass their own accumulators and expect them to
            // be replaced.
            debeNA2 = 0M;
            haberNA2 = 0M;
            saldoNA2 = 0M;

            // Each group is one account under a plan, both codes and a fiscal year, and every
            // row's amount is added.
            var linqNA2 = from row in ldtResultados.AsEnumerable()
                          group row by new { codplan = row.Field<string>("codplan"), codigona1 = row.Field<string>("codigona1"), codigona2 = row.Field<string>("codigona2"), cuenta = row.Field<string>("cuenta"), ejercicio=row.Field<string>("ejercicio") } into grp
                          select new
                          {
                              codplan = grp.Key.codplan,
                              codigona1 = grp.Key.codigona1,
                              codigona2 = grp.Key.codigona2,
                              cuenta = grp.Key.cuenta,
                              ejerciciohide = grp.Key.ejercicio,
                              debena2 = (from d in grp select d.Field<decimal>("debena2")).Sum(),
                              haberna2 = (from d in grp select d.Field<decimal>("haberna2")).Sum(),
                              saldona2 = (from d in grp select d.Field<decimal>("saldona2")).Sum(),
                              ro = grp.ToList()
                          };
            // Only the closing group's plan, codes and fiscal year are kept; the fiscal year is
            // compared as text, so formats must match.
            var linqNA22 = linqNA2.Where(r => r.codplan == lastCodigoPlan && r.codigona1 == lastCodigoNA1 && r.codigona2 == lastCodigoNA2 && r.ejerciciohide == ejercicio);


            foreach (var item in linqNA22)
            {
                debeNA2 += Convert.ToDecimal(item.debena2);
                haberNA2 += Convert.ToDecimal(item.haberna2);
                saldoNA2 += Convert.ToDecimal(item.saldona2);
            }
        }

        /// <summary>
        /// Zeroes the first-level amounts of each row that repeats the previous row's plan,
        /// first-level code, account and entry. Three consecutive such rows with debena1 100 become
        /// 100, 0 and 0, so only adjacent repeats are caught. asiento must convert to an integer.
        /// </summary>
        private void CleanResult(ref DataTable ldtResultados)
        {
            string plan = string.Empty, codigonA1 = string.Empty, cuenta = string.Empty;
            int asiento = 0;

            string lastPlan = string.Empty, lastCodigoNA1 = string.Empty, lastCuenta = string.Empty;
            int lastAsiento = 0;

          foreach (DataRow dr in ldtResultados.Rows)
            {
                plan = dr["codplan"].ToString();
                codigonA1 = dr["codigona1"].ToString();
                cuenta = dr["cuenta"].ToString();
                asiento = Convert.ToInt32(dr["asiento"]);


                // The first row is never zeroed, nor is any row with an empty plan code, since the
                // empty-plan test fails for it.
                if (!string.IsNullOrEmpty(lastPlan) && plan == lastPlan && codigonA1 == lastCodigoNA1 && cuenta == lastCuenta && asiento == lastAsiento)
                {
                    dr["debena1"] = 0.0M;
                    dr["haberna1"] = 0.0M;
                    dr["saldona1"] = 0.0M;
                }

                lastPlan = plan;
                lastCodigoNA1 = codigonA1;
                lastCuenta = cuenta;
                lastAsiento = asiento;
            }
        }

        /// <summary>
        /// Reshapes the listing table before the base printing runs. The work depends on sort order
        /// and grouping; the table is edited in place and the base result is returned.
        /// </summary>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            if (_tipoOrden == eTipoOrden.PlanAnalitico)
            {
                if (_tipoAgrupacion == eTipoAgrupacion.Plan)
                {
					foreach (DataRow dr in tdtDataTableListado.Rows)
                    {
                        if (dr["plananalitico"] != DBNull.Value)
                        {
                            string planAnalitico = dr["plananalitico"].ToString();
                            // "TOTAL PLAN" is ten characters long. Shorter texts are excluded
                            // because Substring would throw on them.
                            if (planAnalitico.Length >= 10)
                            {
                                if (planAnalitico.Substring(0, 10) == "TOTAL PLAN")
                                {
                                    // Plan-total text moves from the plan column to the
                                    // description column.
                                    dr["plananalitico"] = "";
                                    dr["denominacion"] = planAnalitico;
                                }
                            }
                        }
                    }
                }
                // The column is removed only when it exists, because removing a missing column
                // throws. This only happens when there are no fiscal years in _Ejercicios.
                if (_Ejercicios.Count() < 1 && tdtDataTableListado.Columns.Contains("multiejercicio"))
                {
                    tdtDataTableListado.Columns.Remove("multiejercicio");
                }
            }
            else
            {
                if (_tipoOrden == eTipoOrden.CuentaContable)
                {
                    if (_tipoAgrupacion == eTipoAgrupacion.Plan)
                    {
                        // Adding a column whose name already exists throws, so this path expects a
                        // table without totalplan.
                        DataColumn dcTotalPlan = new DataColumn("totalplan");
                        dcTotalPlan.DataType = typeof(System.String);
                        tdtDataTableListado.Columns.Add(dcTotalPlan);
                        if (tdtDataTableListado.Columns.Contains("multiejercicio"))
                        {
                            foreach (DataRow dr in tdtDataTableListado.Rows)
                            {
                                // Rows whose multiejercicio text contains "TOTAL" get that text
                                // copied to totalplan and GroupSageReports set to 2.
                                if (dr["multiejercicio"].ToString().Contains("TOTAL"))
                                {
                                    dr["totalplan"] = dr["multiejercicio"].ToString();
                                    dr["GroupSageReports"] = 2;
                                }
                            }
                        }                        
                    }
                }
            }
            return base._PrintPersonalize(tdtDataTableListado);
        }
    }
}
