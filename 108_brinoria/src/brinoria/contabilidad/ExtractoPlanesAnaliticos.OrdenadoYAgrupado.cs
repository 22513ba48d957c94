/*
 * Builds the grouped rows of an analytic plan statement from a results DataTable. Each method
 * walks rows that arrive grouped by plan, and in some methods by analytic code. When the plan or
 * code changes, it inserts bold subtotal rows, optional "Acumulado Ant." rows of previous
 * balances, and "TOTAL PLAN" rows. Repeated plan and code labels are blanked so each appears once
 * per group. Every method adds a "bold" column to the table it gets, and the first one then drops
 * all-zero rows through IfCeroRemove.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class ExtractoPlanesAnaliticos : Listados
    {
        /// <summary>
        /// Sorts the results, and the optional previous-balance table, by the analytic code column
        /// of the chosen level. It then subtotals per analytic code and per plan. When a
        /// previous-balance table is given, each code and each plan also gets an "Acumulado Ant."
        /// row.
        /// </summary>
        private void tratarOrdenadoPlanAgrupadoNivel(
            ref DataTable ldtResultados,
            ref DataTable ldtAcumuladoAnterior)
        {
            // Column names picked by _tipoAgrupacion, so the same loop works for level 1, level 2
            // or the plain analytic code.
            string columnanalitico = "";
            string columnanalitipnombre = "";
            string columnadebe = "";
            string columnahaber = "";
            string columnasaldo = "";
            // totaldebe/totalhaber/totalsaldo add up the current analytic code; the *general
            // variants add up the finished code totals of the current plan.
            decimal totaldebe = 0;
            decimal totalhaber = 0;
            decimal totaldebegeneral = 0;
            decimal totalhabergeneral = 0;
            decimal totalsaldogeneral = 0;
            decimal totalsaldo = 0;
            DataView loData = ldtResultados.AsDataView();
            DataView lodAcumulado = null;

            // The final else covers CodigoAnalitico and any other grouping value, using the
            // codigoanalitico columns.
            if (_tipoAgrupacion == eTipoAgrupacion.NivelAnalitico1)
            {
                columnadebe = "debena1";
                columnahaber = "haberna1";
                columnasaldo = "saldona1";
                columnanalitico = "codigona1";
                columnanalitipnombre = "nombreNA1";
                // Grouping needs rows of the same plan and code to be next to each other, because
                // group changes are found by comparing with the previous row only.
                loData.Sort = "ejercicio, plananalitico, codigona1, cuenta, asiento asc";
                // ToTable returns a new sorted table; since the parameter is by ref, the caller
                // ends up holding this sorted copy.
                ldtResultados = loData.ToTable();

                // A null previous-balance table means no "Acumulado Ant." rows are added anywhere
                // in this method.
                if (ldtAcumuladoAnterior != null)
                {
                    lodAcumulado = ldtAcumuladoAnterior.AsDataView();
                    lodAcumulado.Sort = "ejercicio, plananalitico, codigona1, cuenta, asiento asc";
                    ldtAcumuladoAnterior = lodAcumulado.ToTable();
                }

            }
            else if (_tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2)
            {
                columnadebe = "debena2";
                columnahaber = "haberna2";
                columnasaldo = "saldona2";
                columnanalitico = "codigona2";
                columnanalitipnombre = "nombreNA2";
                loData.Sort = "ejercicio, plananalitico, codigona2, cuenta, asiento asc";
                ldtResultados = loData.ToTable();

                if (ldtAcumuladoAnterior != null)
                {
                    lodAcumulado = ldtAcumuladoAnterior.AsDataView();
                    lodAcumulado.Sort = "ejercicio, plananalitico, codigona2, cuenta, asiento asc";
                    ldtAcumuladoAnterior = lodAcumulado.ToTable();
                }

            }
            else
            {
                columnadebe = "debeCA";
                columnahaber = "haberCA";
                columnasaldo = "saldoCA";
                columnanalitico = "codigoanalitico";
                columnanalitipnombre = "nombreanalitico";
                loData.Sort = "ejercicio, plananalitico, codigoanalitico, cuenta, asiento asc";
                ldtResultados = loData.ToTable();

                if (ldtAcumuladoAnterior != null)
                {
                    lodAcumulado = ldtAcumuladoAnterior.AsDataView();
                    lodAcumulado.Sort = "ejercicio, plananalitico, codigoanalitico, cuenta, asiento asc";
                    ldtAcumuladoAnterior = lodAcumulado.ToTable();
                }
            }

            // DataColumnCollection.Add throws if "bold" already exists, so a table can pass
            // through only one of these methods.
            DataColumn ldc = new System.Data.DataColumn("bold", typeof(System.Boolean));
            ldtResultados.Columns.Add(ldc);

            int index = 0;
            int sort = 0;
            string sCodPlan = "";
            string sCuenta = "";
            string sPlanAnterior = "";
            string sCuentaAnterior = "";

            // Detached scratch rows from NewRow, never added to the table: rowCurrent keeps an
            // unedited copy of the row being read, and rowAnterior keeps that copy from the
            // previous pass.
            DataRow row = ldtResultados.NewRow();
            DataRow rowCurrent = ldtResultados.NewRow();
            DataRow rowAnterior = ldtResultados.NewRow();
            bool rowPlanAnalitico = true;

            // Rows.Count is read again on every pass because the insert calls below grow the table
            // while it is being walked.
            for (index = 0; index < ldtResultados.Rows.Count; index++)
            {
                row = ldtResultados.Rows[index];

                // The copy is taken before the row is edited, so the plan code, the raw analytic
                // code and the amounts are read from the original values.
                rowCurrent.ItemArray = (object[])row.ItemArray.Clone();

                row["asientohide"] = Convert.ToInt32(row["asiento"]);
                sCodPlan = rowCurrent["codplan"].ToString();

                sCuenta = rowCurrent[columnanalitico].ToString();

                // Inside the same plan, only the plan's first row keeps the plan label. The
                // analytic column becomes "code name", or "code " with a trailing space under
                // CodigoAnalitico. There the name stays in nombreanalitico and is cleared when the
                // code repeats.
                if (sCodPlan == sPlanAnterior)
                {
                    row["plananalitico"] = "";
                    row[columnanalitico] = sCuenta + " " + (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico ? "" : row[columnanalitipnombre].ToString());

                    if (sCuenta != sCuentaAnterior)
                    {
                        row[columnanalitico] = sCuenta + " " + (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico ? "" : row[columnanalitipnombre].ToString());
                    }
                    else
                        if (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico)
                    {
                        row["nombreanalitico"] = "";
                    }
                }
                else
                {
                    // First row of a plan, or the very first row: the label is written the same
                    // way, and the plan label is set further down.
                    row[columnanalitico] = sCuenta + " " + (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico ? "" : row[columnanalitipnombre].ToString());
                }

                // A plan change also closes the open analytic code, so it is checked first. The
                // else-if keeps the code from being closed a second time.
                if ((!string.IsNullOrEmpty(sPlanAnterior)) && sCodPlan != sPlanAnterior)
                {
                    // Total rows are labelled in the analytic column, except under
                    // CodigoAnalitico, where the name column carries the label.
                    string ccuenta = columnanalitico;

                    if (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico)
                    {
                        ccuenta = "nombreanalitico";
                    }

                    if (ldtAcumuladoAnterior != null)
                    {
                        // Filters the previous-balance table by plan and raw analytic code. That
                        // table is never reformatted, so its codes still match sCuentaAnterior,
                        // which was read from the unedited copy.
                        DataRow[] laRec = ldtAcumuladoAnterior.Select("codplan = " + DB.SQLString(sPlanAnterior) + " AND " + columnanalitico + " = " + DB.SQLString(sCuentaAnterior));
                        decimal ldecDebe = 0;
                        decimal ldecHaber = 0;
                        decimal ldecSaldo = 0;

                        foreach (DataRow laInd in laRec)
                        {
                            ldecDebe += Convert.ToDecimal(laInd[columnadebe]);
                            ldecHaber += Convert.ToDecimal(laInd[columnahaber]);
                            ldecSaldo += Convert.ToDecimal(laInd[columnasaldo]);
                        }

                        // index and sort are passed by reference, so the call can move the loop
                        // position past what it adds. The previous balance is then added to the
                        // code totals, so the "Total" row includes it.
                        InsertRowExt(ref ldtResultados, ref sort, ref index, sCuentaAnterior, ccuenta, "Acumulado Ant. ", columnadebe, ldecDebe, columnahaber, ldecHaber, columnasaldo, ldecSaldo, "", 0, "", 0, "", 0, "", "", "");
                        totaldebe += ldecDebe;
                        totalhaber += ldecHaber;
                        totalsaldo += ldecSaldo;

                    }
                    InsertRowExt(ref ldtResultados, ref sort, ref index, sCuentaAnterior, ccuenta, "Total", columnadebe, totaldebe, columnahaber, totalhaber, columnasaldo, totalsaldo, "", 0, "", 0, "", 0, "", "", "");

                    // Plan totals are built only from code totals, which already include each
                    // code's previous balance. The plan-level "Acumulado Ant." row below is
                    // therefore shown but not added again.
                    totaldebegeneral += totaldebe;
                    totalhabergeneral += totalhaber;
                    totalsaldogeneral += totalsaldo;

                    if (ldtAcumuladoAnterior != null)
                    {
                        // Plan-level previous balance: filtered by plan only, so it sums every
                        // analytic code of that plan.
                        DataRow[] laRec = ldtAcumuladoAnterior.Select("codplan = " + DB.SQLString(sPlanAnterior));
                        decimal ldecDebe = 0;
                        decimal ldecHaber = 0;
                        decimal ldecSaldo = 0;

                        foreach (DataRow laInd in laRec)
                        {
                            ldecDebe += Convert.ToDecimal(laInd[columnadebe]);
                            ldecHaber += Convert.ToDecimal(laInd[columnahaber]);
                            ldecSaldo += Convert.ToDecimal(laInd[columnasaldo]);
                        }

                        InsertRowExt(ref ldtResultados, ref sort, ref index, sPlanAnterior, "plananalitico", "Acumulado Ant. ", columnadebe, ldecDebe, columnahaber, ldecHaber, columnasaldo, ldecSaldo, "", 0, "", 0, "", 0, "", "", "");
                    }

                    // The returned row gets ejerciciohide from rowAnterior, which at this point is
                    // still the last row of the plan being closed.
                    InsertRowExt(ref ldtResultados, ref sort, ref index, sPlanAnterior, "plananalitico", "TOTAL PLAN", columnadebe, totaldebegeneral, columnahaber, totalhabergeneral, columnasaldo, totalsaldogeneral, "", 0, "", 0, "", 0, "", "", "")["ejerciciohide"] = Convert.ToInt32(rowAnterior["ejercicio"]);

                    totaldebegeneral = 0;
                    totalhabergeneral = 0;
                    totalsaldogeneral = 0;

                    totaldebe = 0;
                    totalhaber = 0;
                    totalsaldo = 0;

                    // The next row read starts a new plan, so it will receive the plan label.
                    rowPlanAnalitico = true;
                }
                else if (!string.IsNullOrEmpty(sCuentaAnterior) && sCuenta != sCuentaAnterior)
                {
                    string ccuenta = columnanalitico;

                    if (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico)
                    {
                        ccuenta = "nombreanalitico";
                    }

                    if (ldtAcumuladoAnterior != null)
                    {
                        DataRow[] laRec = ldtAcumuladoAnterior.Select("codplan = " + DB.SQLString(sPlanAnterior) + " AND " + columnanalitico + " = " + DB.SQLString(sCuentaAnterior));
                        decimal ldecDebe = 0;
                        decimal ldecHaber = 0;
                        decimal ldecSaldo = 0;

                        foreach (DataRow laInd in laRec)
                        {
                            ldecDebe += Convert.ToDecimal(laInd[columnadebe]);
                            ldecHaber += Convert.ToDecimal(laInd[columnahaber]);
                            ldecSaldo += Convert.ToDecimal(laInd[columnasaldo]);
                        }

                        InsertRowExt(ref ldtResultados, ref sort, ref index, sCuentaAnterior, ccuenta, "Acumulado Ant. ", columnadebe, ldecDebe, columnahaber, ldecHaber, columnasaldo, ldecSaldo, "", 0, "", 0, "", 0, "", "", "");
                        totaldebe += ldecDebe;
                        totalhaber += ldecHaber;
                        totalsaldo += ldecSaldo;

                    }

                    InsertRowExt(ref ldtResultados, ref sort, ref index, sCuentaAnterior, ccuenta, "Total", columnadebe, totaldebe, columnahaber, totalhaber, columnasaldo, totalsaldo, "", 0, "", 0, "", 0, "", "", "");

                    totaldebegeneral += totaldebe;
                    totalhabergeneral += totalhaber;
                    totalsaldogeneral += totalsaldo;

                    totaldebe = 0;
                    totalhaber = 0;
                    totalsaldo = 0;
                }

                // The previous keys are updated only after any group was closed, so the closing
                // code above still sees the old plan and code.
                sPlanAnterior = sCodPlan;
                sCuentaAnterior = sCuenta;


                // The current amounts are added after closing, so the first row of a new group
                // counts toward the new group and not the one just closed.
                totaldebe += Convert.ToDecimal(rowCurrent[columnadebe]);
                totalhaber += Convert.ToDecimal(rowCurrent[columnahaber]);
                totalsaldo += Convert.ToDecimal(rowCurrent[columnasaldo]);

                if (rowPlanAnalitico)
                {
                    // The label is the plan code padded to five characters plus the plan name; for
                    // example "7" and "Ventas" give "7    Ventas".
                    row["plananalitico"] = Convert.ToString(rowCurrent["codplan"]).PadRight(5, ' ') + Convert.ToString(rowCurrent["nomplan"]);
                    rowPlanAnalitico = false;
                }

                rowAnterior.ItemArray = (object[])rowCurrent.ItemArray.Clone();

            }

            // Nothing is inserted while the table is empty, so a count of zero means there was no
            // data and no closing rows are added.
            if (ldtResultados.Rows.Count > 0)
            {
                // After the loop, the last analytic code and the last plan are still open; they
                // are closed the same way as inside the loop.
                string ccuenta = columnanalitico;

                if (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico)
                {
                    ccuenta = "nombreanalitico";
                }

                if (ldtAcumuladoAnterior != null)
                {
                    DataRow[] laRec = ldtAcumuladoAnterior.Select("codplan = " + DB.SQLString(sPlanAnterior) + " AND " + columnanalitico + " = " + DB.SQLString(sCuentaAnterior));
                    decimal ldecDebe = 0;
                    decimal ldecHaber = 0;
                    decimal ldecSaldo = 0;

                    foreach (DataRow laInd in laRec)
                    {
                        ldecDebe += Convert.ToDecimal(laInd[columnadebe]);
                        ldecHaber += Convert.ToDecimal(laInd[columnahaber]);
                        ldecSaldo += Convert.ToDecimal(laInd[columnasaldo]);
                    }

                    InsertRowExt(ref ldtResultados, ref sort, ref index, sCuentaAnterior, ccuenta, "Acumulado Ant. ", columnadebe, ldecDebe, columnahaber, ldecHaber, columnasaldo, ldecSaldo, "", 0, "", 0, "", 0, "", "", "");
                    totaldebe += ldecDebe;
                    totalhaber += ldecHaber;
                    totalsaldo += ldecSaldo;
                }

                InsertRowExt(ref ldtResultados, ref sort, ref index, sCuentaAnterior, ccuenta, "Total", columnadebe, totaldebe, columnahaber, totalhaber, columnasaldo, totalsaldo, "", 0, "", 0, "", 0, "", "", "");
                totaldebegeneral += totaldebe;
                totalhabergeneral += totalhaber;
                totalsaldogeneral += totalsaldo;

                if (ldtAcumuladoAnterior != null)
                {
                    DataRow[] laRec = ldtAcumuladoAnterior.Select("codplan = " + DB.SQLString(sPlanAnterior));
                    decimal ldecDebe = 0;
                    decimal ldecHaber = 0;
                    decimal ldecSaldo = 0;

                    foreach (DataRow laInd in laRec)
                    {
                        ldecDebe += Convert.ToDecimal(laInd[columnadebe]);
                        ldecHaber += Convert.ToDecimal(laInd[columnahaber]);
                        ldecSaldo += Convert.ToDecimal(laInd[columnasaldo]);
                    }

                    InsertRowExt(ref ldtResultados, ref sort, ref index, sPlanAnterior, "plananalitico", "Acumulado Ant. ", columnadebe, ldecDebe, columnahaber, ldecHaber, columnasaldo, ldecSaldo, "", 0, "", 0, "", 0, "", "", "");
                }

                InsertRowExt(ref ldtResultados, ref sort, ref index, sPlanAnterior, "plananalitico", "TOTAL PLAN", columnadebe, totaldebegeneral, columnahaber, totalhabergeneral, columnasaldo, totalsaldogeneral, "", 0, "", 0, "", 0, "", "", "")["ejerciciohide"] = Convert.ToInt32(rowAnterior["ejercicio"]);
            }

            //quitamos aquellos registros, que no contienen importe, pero su tipo de analitica, no coincide con el que se selecciona para agrupar.
            List<string> lstCampos = new List<string>() { columnadebe, columnahaber, columnasaldo };
            // Runs over every row present at this point, including the subtotal and total rows
            // added above.
            IfCeroRemove(ldtResultados, lstCampos);

            string sCodigoanaliticoAgrupa = "";
            // Compares each cell with the last non-blank value seen. For example "101 Caja", "101
            // Caja", "101 Caja" become "101 Caja", "", "", because a blanked cell does not replace
            // the stored value.
            foreach (DataRow laRow in ldtResultados.Rows)//quitamos la visualización de cuentas analíticas repetidas.
            {
                if (sCodigoanaliticoAgrupa == laRow[columnanalitico].ToString())
                    laRow[columnanalitico] = "";
                else
                    sCodigoanaliticoAgrupa = laRow[columnanalitico].ToString();
            }

        }

        /// <summary>
        /// Eliminamos las líneas que no tienen importes, pero el tipo de agrupación analítica es distito al seleccionado en los filtros
        /// </summary>
        private void IfCeroRemove(DataTable ldr, List<string> campos)
        {
            // A manual index is used because removing a row shifts the following rows down; i only
            // advances when a row is kept.
            int i = 0;
            string sCodPlanAnterior = string.Empty;

            while (i < ldr.Rows.Count)
            {
                var row = ldr.Rows[i];
                // When the previous row was removed, its plan label moves to this row if it has
                // none, so the label is not lost with the removed first row of a plan.
                if (row["plananalitico"].ToString() == "" && sCodPlanAnterior != "")
                    row["plananalitico"] = sCodPlanAnterior;

                var quitar = true;

                foreach (var campo in campos)
                {
                    // && binds tighter than ||, so a field that is DBNull or nonzero keeps the
                    // row. A row is removed only when all listed fields hold zero.
                    if (row[campo] == DBNull.Value || row[campo] != DBNull.Value 
                        && Convert.ToDecimal(row[campo]) != 0)
                    {
                        quitar = false;
                        break;
                    }
                }

                if (quitar)
                {
                    // Remembering the label of each removed row carries it across a run of removed
                    // rows: a label on row 1 lands on row 2, and if row 2 is also removed, on row
                    // 3.
                    sCodPlanAnterior = row["plananalitico"].ToString();
                    ldr.Rows.Remove(row);
                }
                else
                {
                    // A kept row ends the carry, so only a row right after a removed one can
                    // inherit a label.
                    sCodPlanAnterior = "";
                    i++;
                }
            }

            // Commits the edited labels and removals so the table has no pending changes.
            ldr.AcceptChanges();
        }

        /// <summary>
        /// Groups rows in their given order by the analytic code of the chosen level and by plan,
        /// without sorting. It keeps running sums in a Totalizar and writes total rows through
        /// InsertRowEx.
        /// </summary>
        private void tratarOrdenadoPlanAgrupadoNivelEx(ref DataTable ldtResultados)
        {
            DataRow row = ldtResultados.NewRow();
            DataRow rowCurrent = ldtResultados.NewRow();
            DataRow rowAnterior = ldtResultados.NewRow();
            string lscuentaClave = "";
            // The three amount columns of the chosen level are registered in the Totalizar; Sumar
            // below adds a row's values for those columns.
            Totalizar totales = new Totalizar();

            if (_tipoAgrupacion == eTipoAgrupacion.NivelAnalitico1)
            {
                totales.Add("debena1");
                totales.Add("haberna1");
                totales.Add("saldona1");
                lscuentaClave = "codigona1";
            }
            else if (_tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2)
            {
                totales.Add("debena2");
                totales.Add("haberna2");
                totales.Add("saldona2");
                lscuentaClave = "codigona2";
            }
            else
            {
                totales.Add("debeCA");
                totales.Add("haberCA");
                totales.Add("saldoCA");
                lscuentaClave = "codigoanalitico";
            }

            DataColumn ldc = new System.Data.DataColumn("bold", typeof(System.Boolean));
            ldtResultados.Columns.Add(ldc);

            int index = 0;
            int sort = 0;
            string sCodPlan = "";
            string sCuenta = "";
            string sPlanAnterior = "";
            string sCuentaAnterior = "";
            // sCuentaTotal is only assigned after the loop, so the inserts made inside the loop
            // pass an empty string for it.
            string sCuentaTotal = "";
            bool rowPlanAnalitico = true;

            for (index = 0; index < ldtResultados.Rows.Count; index++)
            {
                row = ldtResultados.Rows[index];

                rowCurrent.ItemArray = (object[])row.ItemArray.Clone();

                sCodPlan = rowCurrent["codplan"].ToString();
                sCuenta = rowCurrent[lscuentaClave].ToString();
                // Blanks the analytic code on rows that repeat the previous code. The comparison
                // uses the unedited copy, so a blanked row does not break detection of the next
                // change.
                if (sCuenta != sCuentaAnterior)
                {
                    row[lscuentaClave] = sCuenta;
                }
                else
                {
                    row[lscuentaClave] = "";
                    if (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico)
                    {
                        row["nombreanalitico"] = "";
                    }
                }

                // The code subtotal is written before the plan check, so when both change, the
                // code total comes before the plan total.
                if ((!string.IsNullOrEmpty(sCuentaAnterior)) && sCuenta != sCuentaAnterior)
                {
                    string ccuenta = lscuentaClave;

                    if (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico)
                    {
                        ccuenta = "nombreanalitico";
                    }

                    InsertRowEx(ref ldtResultados, ref sort, ref index, sCuentaAnterior, sCuentaTotal, totales, ccuenta, "TOTAL PLAN", tipoTotalizacion.valores);
                    // Only the "valores" part of the Totalizar is reset after a code total.
                    totales.Reset(Totalizar.TipoReset.valores);
                }

                if ((!string.IsNullOrEmpty(sPlanAnterior) && sCodPlan != sPlanAnterior))
                {
                    // Total() is called before the plan row is written with
                    // tipoTotalizacion.totales.
                    totales.Total();
                    InsertRowEx(ref ldtResultados, ref sort, ref index, sPlanAnterior, sCuentaTotal, totales, "plananalitico", "TOTAL PLAN", tipoTotalizacion.totales);

                    rowPlanAnalitico = true;
                }

                sPlanAnterior = sCodPlan;
                sCuentaAnterior = sCuenta;

                // The current row's amounts are added after any total rows, so they count for the
                // group it opens.
                totales.Sumar(rowCurrent);

                if (rowPlanAnalitico)
                {
                    row["plananalitico"] = Convert.ToString(rowCurrent["codplan"]).PadRight(5, ' ') + Convert.ToString(rowCurrent["nomplan"]);
                    rowPlanAnalitico = false;
                }
                rowAnterior.ItemArray = (object[])rowCurrent.ItemArray.Clone();

            }

            // After the loop, the last code is closed. For grouping types other than
            // CodigoAnalitico, the last plan is closed as well.
            if (ldtResultados.Rows.Count > 0)
            {
                // rowAnterior holds the last data row read, which gives the last plan code and its
                // account.
                sCodPlan = Convert.ToString(rowAnterior["codplan"]);
                sCuentaTotal = Convert.ToString(rowAnterior["cuenta"]);

                // Unlike the plan totals inside the loop, the closing rows are written after
                // SubTotal() with tipoTotalizacion.valores.
                totales.SubTotal();

                string ccuenta = lscuentaClave;
                if (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico)
                {
                    ccuenta = "nombreanalitico";
                }

                InsertRowEx(ref ldtResultados, ref sort, ref index, sCuentaAnterior, sCuentaTotal, totales, ccuenta, "TOTAL PLAN", tipoTotalizacion.valores);

                if (_tipoAgrupacion != eTipoAgrupacion.CodigoAnalitico)
                {
                    InsertRowEx(ref ldtResultados, ref sort, ref index, sCodPlan, sCuentaTotal, totales, "plananalitico", "TOTAL PLAN", tipoTotalizacion.valores);
                }
            }
        }

        /// <summary>
        /// Adds a TOTAL PLAN row after each run of rows with the same plan code, summing debe,
        /// haber and saldo through a Totalizar. Only the first row of each run gets the plan label.
        /// </summary>
        private void tratarOrdenadoCuentaAgrupadoPlan(ref DataTable ldtResultados)
        {
            DataRow row = ldtResultados.NewRow();
            DataRow rowCurrent = ldtResultados.NewRow();
            DataRow rowAnterior = ldtResultados.NewRow();

            Totalizar totales = new Totalizar();

            totales.Add("debe");
            totales.Add("haber");
            totales.Add("saldo");

            DataColumn ldc = new System.Data.DataColumn("bold", typeof(System.Boolean));
            ldtResultados.Columns.Add(ldc);

            int index = 0;
            int sort = 0;
            string sCodPlan = "";
            string sPlanAnterior = "";
            string sCuenta = "";
            bool rowPlanAnalitico = true;

            for (index = 0; index < ldtResultados.Rows.Count; index++)
            {
                row = ldtResultados.Rows[index];

                rowCurrent.ItemArray = (object[])row.ItemArray.Clone();

                sCodPlan = rowCurrent["codplan"].ToString();


                // A plan change writes the total of the finished plan and resets the sums before
                // the current row is added.
                if ((!string.IsNullOrEmpty(sPlanAnterior) && sCodPlan != sPlanAnterior))
                {
                    // sCuenta is not assigned inside the loop, so this insert passes an empty
                    // account.
                    InsertRowEx(ref ldtResultados, ref sort, ref index, sPlanAnterior, sCuenta, totales, "plananalitico", "TOTAL PLAN", tipoTotalizacion.valores);
                    totales.Reset(Totalizar.TipoReset.valores);
                    rowPlanAnalitico = true;
                }

                sPlanAnterior = sCodPlan;

                totales.Sumar(rowCurrent);

                if (rowPlanAnalitico)
                {
                    row["plananalitico"] = Convert.ToString(rowCurrent["codplan"]).PadRight(5, ' ') + Convert.ToString(rowCurrent["nomplan"]);
                    rowPlanAnalitico = false;
                }
                rowAnterior.ItemArray = (object[])rowCurrent.ItemArray.Clone();

            }

            // There is no row-count check. On an empty table rowAnterior is still the blank row
            // from NewRow, so Convert.ToString gives empty codes, and a total row is still added.
            sCodPlan = Convert.ToString(rowAnterior["codplan"]);
            sCuenta = Convert.ToString(rowAnterior["cuenta"]);

            InsertRowEx(ref ldtResultados, ref sort, ref index, sCodPlan, sCuenta, totales, "plananalitico", "TOTAL PLAN", tipoTotalizacion.valores);
        }

        /// <summary>
        /// Subtotals debe and haber per plan, with an optional previous-balance row per plan. Total
        /// rows are built here directly with InsertAt, and their saldos are derived from debe minus
        /// haber.
        /// </summary>
        private void tratarOrdenadoPlanAgrupadoPlan(
            ref DataTable ldtResultados,
            ref DataTable ldtAcumuladoAnterior)
        {
            DataRow rowCurrent = ldtResultados.NewRow();
            DataRow row = ldtResultados.NewRow();
            DataRow rowAnterior = ldtResultados.NewRow();
            decimal totaldebe = 0;
            decimal totalhaber = 0;
            decimal totalsaldodeudor = 0;
            decimal totalsaldoacreedor = 0;
            int Ejercicio = 0;

            DataColumn ldc = new System.Data.DataColumn("bold", typeof(System.Boolean));
            ldtResultados.Columns.Add(ldc);

            // totplan and totcuenta are added as string columns but are not filled by this method.
            ldc = new System.Data.DataColumn("totplan", typeof(System.String));
            ldtResultados.Columns.Add(ldc);

            ldc = new System.Data.DataColumn("totcuenta", typeof(System.String));
            ldtResultados.Columns.Add(ldc);

            int index = 0;
            string sCodPlan = "";
            string sPlanAnterior = "";
            bool rowPlanAnalitico = true;

            for (index = 0; index < ldtResultados.Rows.Count; index++)
            {
                row = ldtResultados.Rows[index];

                rowCurrent.ItemArray = (object[])row.ItemArray.Clone();

                row["asientohide"] = Convert.ToInt32(row["asiento"]); ;
                // Ejercicio keeps the year of the last row read and is used for the final total's
                // ejerciciohide.
                Ejercicio = Convert.ToInt32(row["ejercicio"]);
                sCodPlan = rowCurrent["codplan"].ToString();

                // The plan's two closing rows are inserted at the current position, before the
                // first row of the new plan.
                if ((!string.IsNullOrEmpty(sPlanAnterior) && sCodPlan != sPlanAnterior))
                {
                    if (ldtAcumuladoAnterior != null)
                    {
                        DataRow[] laRec = ldtAcumuladoAnterior.Select("codplan = " + DB.SQLString(sPlanAnterior));
                        decimal ldecDebe = 0;
                        decimal ldecHaber = 0;
                        decimal ldecSaldoD = 0;
                        decimal ldecSaldoA = 0;
                        foreach (DataRow laInd in laRec)
                        {
                            ldecDebe += Convert.ToDecimal(laInd["debe"]);
                            ldecHaber += Convert.ToDecimal(laInd["haber"]);
                            ldecSaldoD += Convert.ToDecimal(laInd["saldodeudor"]);
                            ldecSaldoA += Convert.ToDecimal(laInd["saldoacreedor"]);
                        }

                        DataRow lObj = ldtResultados.NewRow();
                        lObj["plananalitico"] = "Acumulado Ant.  " + sPlanAnterior;
                        lObj["bold"] = true;
                        lObj["debe"] = ldecDebe;
                        lObj["haber"] = ldecHaber;
                        // The saldo comes from the summed debe and haber, not from the summed
                        // saldo columns. For example, debe 100 and haber 250 give saldodeudor 0
                        // and saldoacreedor -150, so the creditor saldo stays negative.
                        lObj["saldodeudor"] = ldecDebe - ldecHaber > 0 ? ldecDebe - ldecHaber : 0.0m;
                        lObj["saldoacreedor"] = ldecDebe - ldecHaber < 0 ? ldecDebe - ldecHaber : 0.0m;
                        // InsertAt puts the new row at index and then moves index on, so index
                        // points at the current data row again after the insert.
                        ldtResultados.Rows.InsertAt(lObj, index++);
                        totaldebe += ldecDebe;
                        totalhaber += ldecHaber;
                        // These previous saldos go into the running saldo sums, but the TOTAL PLAN
                        // row below recomputes its saldos from totaldebe and totalhaber.
                        totalsaldodeudor += ldecSaldoD;
                        totalsaldoacreedor += ldecSaldoA;
                    }
                    DataRow lObjA = ldtResultados.NewRow();
                    lObjA["plananalitico"] = "TOTAL PLAN " + sPlanAnterior;
                    lObjA["bold"] = true;
                    lObjA["debe"] = totaldebe;
                    lObjA["haber"] = totalhaber;
                    lObjA["saldodeudor"] = totaldebe - totalhaber > 0 ? totaldebe - totalhaber : 0.0m;
                    lObjA["saldoacreedor"] = totaldebe - totalhaber < 0 ? totaldebe - totalhaber : 0.0m;
                    // ejerciciohide comes from the last row of the plan being closed, since
                    // rowAnterior is updated only at the end of each pass.
                    lObjA["ejerciciohide"] = Convert.ToInt32(rowAnterior["ejercicio"]);
                    ldtResultados.Rows.InsertAt(lObjA, index++);

                    rowPlanAnalitico = true;
                    totaldebe = 0;
                    totalhaber = 0;
                    totalsaldodeudor = 0;
                    totalsaldoacreedor = 0;
                }

                sPlanAnterior = sCodPlan;

                // row still refers to the current data row even after the inserts, so these
                // amounts are read from the right row and count for the new plan.
                totaldebe += Convert.ToDecimal(row["debe"]);
                totalhaber += Convert.ToDecimal(row["haber"]);
                totalsaldodeudor += Convert.ToDecimal(row["saldodeudor"]);
                totalsaldoacreedor += Convert.ToDecimal(row["saldoacreedor"]);
                if (rowPlanAnalitico)
                {
                    row["plananalitico"] = Convert.ToString(rowCurrent["codplan"]).PadRight(5, ' ') + Convert.ToString(rowCurrent["nomplan"]);
                    rowPlanAnalitico = false;
                }
                else
                {
                    // Only the first row of each plan shows the plan label; the rest are blanked.
                    row["plananalitico"] = "";
                }

                rowAnterior.ItemArray = (object[])rowCurrent.ItemArray.Clone();
            }

            sCodPlan = Convert.ToString(rowAnterior["codplan"]);

            // Closes the last plan after the loop with the same rows as inside it. With no data
            // rows, sPlanAnterior stays empty and these rows are still added.
            if (ldtAcumuladoAnterior != null)
            {
                DataRow[] laRec = ldtAcumuladoAnterior.Select("codplan = " + DB.SQLString(sPlanAnterior));
                decimal ldecDebe = 0;
                decimal ldecHaber = 0;
                decimal ldecSaldoD = 0;
                decimal ldecSaldoA = 0;
                foreach (DataRow laInd in laRec)
                {
                    ldecDebe += Convert.ToDecimal(laInd["debe"]);
                    ldecHaber += Convert.ToDecimal(laInd["haber"]);
                    ldecSaldoD += Convert.ToDecimal(laInd["saldodeudor"]);
                    ldecSaldoA += Convert.ToDecimal(laInd["saldoacreedor"]);
                }

                DataRow lObj = ldtResultados.NewRow();
                lObj["plananalitico"] = "Acumulado Ant.  " + sPlanAnterior;
                lObj["bold"] = true;
                lObj["debe"] = ldecDebe;
                lObj["haber"] = ldecHaber;
                lObj["saldodeudor"] = ldecDebe - ldecHaber > 0 ? ldecDebe - ldecHaber : 0;
                lObj["saldoacreedor"] = ldecDebe - ldecHaber < 0 ? ldecDebe - ldecHaber : 0;
                // After the loop, index equals the row count, so these inserts append the closing
                // rows at the end of the table.
                ldtResultados.Rows.InsertAt(lObj, index++);
                totaldebe += ldecDebe;
                totalhaber += ldecHaber;
                totalsaldodeudor += ldecSaldoD;
                totalsaldoacreedor += ldecSaldoA;
            }
            DataRow lObjTotal = ldtResultados.NewRow();
            lObjTotal["plananalitico"] = "TOTAL PLAN " + sPlanAnterior;
            lObjTotal["bold"] = true;
            lObjTotal["debe"] = totaldebe;
            lObjTotal["haber"] = totalhaber;
            lObjTotal["saldodeudor"] = totaldebe - totalhaber > 0 ? totaldebe - totalhaber : 0.0m;
            lObjTotal["saldoacreedor"] = totaldebe - totalhaber < 0 ? totaldebe - totalhaber : 0.0m;
            // Uses the year of the last data row read; on an empty table it stays 0.
            lObjTotal["ejerciciohide"] = Ejercicio;
            ldtResultados.Rows.InsertAt(lObjTotal, index);
        }
    }
}
