/*
 * Rebuilds a general-ledger result table grouped by analytic plan and then by account, inserting
 * summary rows into the same table as it walks it. One cursor moves over the table's rows and
 * compares each row's plan and account with the previous row's to pick a break type. On a plan or
 * account change it inserts a header row carrying that plan-and-account group's summed amounts,
 * and clears the amounts on the detail rows. When a plan closes, and once more after the last row,
 * it can insert a prior-balance row from the accumulated analytic table and always inserts a TOTAL
 * row built from running Totalizar values. The cursor, the previous-row buffers and both Totalizar
 * objects are shared across the whole pass, so the order of steps inside the loop matters.
 */
using System;
using System.Linq;
using System.Data;

namespace brinoria.contabilidad
{
    public partial class LibroMayor : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Break-detection state: the current row's plan and account and the previous row's plan.
        /// The previous account is kept in a separate local.
        /// </summary>
        private class InfoControl
        {
            public string codigoPlan = "";
            /// <summary>
            /// Starts empty, so the first row always counts as a plan break, and no totals are
            /// written for a previous plan while it is still empty.
            /// </summary>
            public string lastCodigoPlan = "";
            public string codigoCuenta = "";
        }

        private void TratarOrdenadoPlanAgrupadoPlan(ref System.Data.DataTable ldtResultados, ref System.Data.DataTable ldtAnaliticaAcum)
        {
            var infoControl = new InfoControl
            {
                codigoPlan = "",
                lastCodigoPlan = "",
                codigoCuenta = ""
            };

            // These NewRow results are detached buffers; firstRow is reassigned to the live table
            // row on each pass.
            var firstRow = ldtResultados.NewRow();
            var lastRow = ldtResultados.NewRow();

            // Keeps a copy of the last processed row's values. Summary rows take empresa and
            // ejercicio from it, and the plan and account for the final TOTAL come from it.
            var totalAnterior = ldtResultados.NewRow();

            // Running totals for the plan being processed. They are reset at each plan break.
            var totalizar = new Totalizar();
            totalizar.Add("debena1");
            totalizar.Add("haberna1");
            totalizar.Add("divisa_debena1");
            totalizar.Add("divisa_haberna1");

            // Holds only the prior balance of one plan, used for a single "Acumulado anterior"
            // row.
            var totalizarAcum = new Totalizar();
            totalizarAcum.Add("debena1");
            totalizarAcum.Add("haberna1");
            totalizarAcum.Add("divisa_debena1");
            totalizarAcum.Add("divisa_haberna1");

            // Integer copy of numero for each row. A null numero makes Convert.ToInt32 throw.
            var colNumeroHide = new System.Data.DataColumn("asientohide");
            colNumeroHide.DataType = System.Type.GetType("System.Int32");
            ldtResultados.Columns.Add(colNumeroHide);

            var colBold = new DataColumn("bold");
            colBold.DataType = typeof(bool);
            ldtResultados.Columns.Add(colBold);

            // rowControl indexes the live table, which grows as summary rows are inserted.
            // rowAuxiliar is only handed to InsertRowEx.
            int rowControl = 0, rowAuxiliar = 0;
            infoControl.codigoPlan = "";
            infoControl.lastCodigoPlan = "";
            infoControl.codigoCuenta = "";
            var lastCodigoCuenta = "";

            TipoRuptura tipoRuptura = TipoRuptura.Plan;

            // Snapshot taken before any insertion, so header and total rows never enter the group
            // sums. It holds the live DataRow objects, so later sums read their current values.
            var filtered = ldtResultados
                .AsEnumerable()
                .Cast<DataRow>()
                .OrderBy(r => r["codplan"].ToString())
                .ThenBy(r => r["cuenta"].ToString())
                .ToList();

            // Rows.Count is re-read on every pass, so rows inserted during the walk are allowed
            // for.
            for (; rowControl < ldtResultados.Rows.Count; rowControl++)
            {
                firstRow = ldtResultados.Rows[rowControl];
                // The values are copied before this row is edited below, so codes, Sumar and
                // totalAnterior see the original amounts.
                lastRow.ItemArray = firstRow.ItemArray.Clone() as object[];

                firstRow["asientohide"] = Convert.ToInt32(firstRow["numero"]);

                infoControl.codigoPlan = lastRow["codplan"].ToString();
                infoControl.codigoCuenta = lastRow["cuenta"].ToString();

                // Only the previous row is compared. A plan that reappears after another plan is
                // treated as a new group.
                if(infoControl.codigoPlan != infoControl.lastCodigoPlan) {
                    tipoRuptura = TipoRuptura.Plan;
                }
                else if (infoControl.codigoCuenta != lastCodigoCuenta) {
                    tipoRuptura = TipoRuptura.Cuenta;
                }
                else {
                    tipoRuptura = TipoRuptura.Sin_Cambio;
                }

                // These amounts are reset on every row. They stay zero whenever no matching group
                // is found.
                decimal bdebe = 0, bhaber = 0, bdebedivisa = 0, bhaberdivisa = 0;

                // Closes the previous plan. This is skipped on the first row and on rows where the
                // plan has not changed.
                if (!string.IsNullOrEmpty(infoControl.lastCodigoPlan) && infoControl.codigoPlan != infoControl.lastCodigoPlan)
                {
                    if (incluirAcumulados)
                    {
                        // Sums the accumulated rows whose planana1 equals the plan being closed.
                        // Only the first matching group is used, and none leaves zeros.
                        foreach (var p in ldtAnaliticaAcum.AsEnumerable().GroupBy(r => new
                        {
                            plan = r["planana1"].ToString(),
                        }).Select(g => new
                        {
                            plan = Convert.ToString(g.Key.plan),
                            rows = g.ToList(),
                            debe = g.Sum(r => r.Field<decimal?>("debe") ?? 0),
                            haber = g.Sum(r => r.Field<decimal?>("haber") ?? 0),
                            debe_divisa = g.Sum(r => r.Field<decimal?>("divisa_debe") ?? 0),
                            haber_divisa = g.Sum(r => r.Field<decimal?>("divisa_haber") ?? 0)
                        }).Where(x => x.plan == infoControl.lastCodigoPlan))
                        {
                            var tmp = p.rows.First();
                            bdebe = Convert.ToDecimal(p.debe);
                            bhaber = Convert.ToDecimal(p.haber);
                            bdebedivisa = Convert.ToDecimal(p.debe_divisa);
                            bhaberdivisa = Convert.ToDecimal(p.haber_divisa);
                            break;
                        }

                        // Assigned rather than added, so the prior-balance row shows only this
                        // plan's accumulated amounts.
                        totalizarAcum.valores["debena1"] = bdebe;
                        totalizarAcum.valores["haberna1"] = bhaber;
                        totalizarAcum.valores["divisa_debena1"] = bdebedivisa;
                        totalizarAcum.valores["divisa_haberna1"] = bhaberdivisa;

                        // Added to the running totals so the TOTAL row includes the prior balance;
                        // with valores["debena1"] at 200 and a prior debe of 500 it becomes 700.
                        totalizar.valores["debena1"] += bdebe;
                        totalizar.valores["haberna1"] += bhaber;
                        totalizar.valores["divisa_debena1"] += bdebedivisa;
                        totalizar.valores["divisa_haberna1"] += bhaberdivisa;

                        // The cursor and the auxiliary counter go by reference, so InsertRowEx can
                        // change where the loop continues.
                        DataRow rbp = InsertRowEx(ref ldtResultados, ref rowAuxiliar, ref rowControl, infoControl.lastCodigoPlan, infoControl.codigoCuenta, totalizarAcum, "plananalitico", "Acumulado anterior", TipoTotalizacion.valores);
                        rbp["GroupSageReports"] = infoControl.lastCodigoPlan;

                        // totalAnterior still holds the last row of the plan being closed.
                        rbp["empresa"] = totalAnterior["empresa"];
                        rbp["ejercicio"] = totalAnterior["ejercicio"];

                        // The account-level amount columns are zeroed on summary rows.
                        rbp["debe"] = 0d;
                        rbp["haber"] = 0d;
                        rbp["saldo"] = 0d;
                        rbp["divisa_debe"] = 0d;
                        rbp["divisa_haber"] = 0d;
                        rbp["divisa_saldo"] = 0d;

                        // Cleared after use; the next plan break assigns fresh values anyway.
                        totalizarAcum.Reset(Totalizar.TipoReset.valores);
                    }

                    DataRow rp = InsertRowEx(ref ldtResultados, ref rowAuxiliar, ref rowControl, infoControl.lastCodigoPlan, infoControl.codigoCuenta, totalizar, "plananalitico", "TOTAL", TipoTotalizacion.valores);
                    rp["GroupSageReports"] = infoControl.lastCodigoPlan;

                    rp["empresa"] = totalAnterior["empresa"];
                    rp["ejercicio"] = totalAnterior["ejercicio"];

                    rp["debe"] = 0d;
                    rp["haber"] = 0d;
                    rp["saldo"] = 0d;
                    rp["divisa_debe"] = 0d;
                    rp["divisa_haber"] = 0d;
                    rp["divisa_saldo"] = 0d;

                    // The next plan's totals start from zero.
                    totalizar.Reset(Totalizar.TipoReset.valores);

                    // The header lookup below starts from zero if no group matches.
                    bdebe = 0; bhaber = 0; bdebedivisa = 0; bhaberdivisa = 0;
                }

                switch (tipoRuptura)
                {
                    case TipoRuptura.Plan:
                        // Only the group of the new plan and the current row's account is used. If
                        // no group matches, the header shows zero amounts.
                        foreach (var n in filtered.AsEnumerable().GroupBy(r => new
                        {
                            plan = r["codplan"].ToString(),
                            cuenta = r["cuenta"].ToString(),
                        }).Select(g => new
                        {
                            plan = Convert.ToString(g.Key.plan),
                            cuenta = Convert.ToString(g.Key.cuenta),
                            rows = g.ToList(),
                            debe = g.Sum(r => r.Field<decimal?>("debe") ?? 0),
                            haber = g.Sum(r => r.Field<decimal?>("haber") ?? 0),
                            debe_divisa = g.Sum(r => r.Field<decimal?>("divisa_debe") ?? 0),
                            haber_divisa = g.Sum(r => r.Field<decimal?>("divisa_haber") ?? 0)
                        }).Where(x => x.plan == infoControl.codigoPlan && x.cuenta == infoControl.codigoCuenta))
                        {
                            var tmp = n.rows.First();
                            bdebe = Convert.ToDecimal(n.debe);
                            bhaber = Convert.ToDecimal(n.haber);
                            bdebedivisa = Convert.ToDecimal(n.debe_divisa);
                            bhaberdivisa = Convert.ToDecimal(n.haber_divisa);
                            break;
                        }

                        // Header row for the new plan and its first account. It carries the whole
                        // group's amounts, which are then removed from the detail rows.
                        var chp = ldtResultados.NewRow();
                        chp["EJERCICIO"] = firstRow["EJERCICIO"];
                        chp["empresa"] = firstRow["empresa"];
                        // The plan label is built as code, a space, then name; the account label
                        // as code, " - ", then name.
                        chp["plananalitico"] = firstRow["codplan"].ToString() + " " + firstRow["nomplan"].ToString();
                        chp["codplan"] = firstRow["codplan"];
                        chp["nomplan"] = firstRow["nomplan"];
                        chp["codigona1"] = "";
                        chp["codigona2"] = "";
                        chp["nivelanalitico1"] = "";
                        chp["nivelanalitico2"] = "";
                        chp["definicion"] = firstRow["cuenta"].ToString() + " - " + firstRow["nombrecuenta"].ToString();
                        chp["cuenta"] = firstRow["cuenta"];
                        chp["nombrecuenta"] = firstRow["nombrecuenta"];
                        chp["debe"] = bdebe;
                        chp["haber"] = bhaber;
                        // Example: rows with debe 100 and 50 and haber 30 give debe 150, haber 30,
                        // saldo 120.
                        chp["saldo"] = bdebe - bhaber;
                        chp["divisa_debe"] = bdebedivisa;
                        chp["divisa_haber"] = bhaberdivisa;
                        chp["divisa_saldo"] = bdebedivisa - bhaberdivisa;
                        chp["debena1"] = 0; chp["haberna1"] = 0; chp["debena2"] = 0; chp["haberna2"] = 0; chp["divisa_debena1"] = 0; chp["divisa_haberna1"] = 0; chp["divisa_debena2"] = 0; chp["divisa_haberna2"] = 0;
                        chp["GroupSageReports"] = infoControl.codigoPlan;

                        // Inserting at the cursor puts the header just before the current row and
                        // pushes that row down one place.
                        ldtResultados.Rows.InsertAt(chp, rowControl);

                        // The detail row keeps its analytic na1 and na2 amounts but loses its
                        // labels and account-level amounts, which now appear on the header.
                        firstRow["nivelanalitico1"] = "";
                        firstRow["codigona1"] = "";
                        firstRow["nivelanalitico2"] = "";
                        firstRow["codigona2"] = "";
                        firstRow["plananalitico"] = "";
                        firstRow["debe"] = 0d;
                        firstRow["haber"] = 0d;
                        firstRow["saldo"] = 0d;
                        firstRow["divisa_debe"] = 0d;
                        firstRow["divisa_haber"] = 0d;
                        firstRow["divisa_saldo"] = 0d;

                        // Moves the cursor back onto the current row; the loop's own increment
                        // then passes it.
                        rowControl++;
                        break;

                    // Account change within the same plan: the same group sum and header row, but
                    // without a plan label.
                    case TipoRuptura.Cuenta:
                        foreach (var n in filtered.AsEnumerable().GroupBy(r => new
                        {
                            plan = r["codplan"].ToString(),
                            cuenta = r["cuenta"].ToString(),
                        }).Select(g => new
                        {
                            plan = Convert.ToString(g.Key.plan),
                            cuenta = Convert.ToString(g.Key.cuenta),
                            rows = g.ToList(),
                            debe = g.Sum(r => r.Field<decimal?>("debe") ?? 0),
                            haber = g.Sum(r => r.Field<decimal?>("haber") ?? 0),
                            debe_divisa = g.Sum(r => r.Field<decimal?>("divisa_debe") ?? 0),
                            haber_divisa = g.Sum(r => r.Field<decimal?>("divisa_haber") ?? 0)
                        }).Where(x => x.plan == infoControl.codigoPlan && x.cuenta == infoControl.codigoCuenta))
                        {
                            var tmp = n.rows.First();
                            bdebe = Convert.ToDecimal(n.debe);
                            bhaber = Convert.ToDecimal(n.haber);
                            bdebedivisa = Convert.ToDecimal(n.debe_divisa);
                            bhaberdivisa = Convert.ToDecimal(n.haber_divisa);
                            break;
                        }

                        var ac = ldtResultados.NewRow();
                        ac["EJERCICIO"] = firstRow["EJERCICIO"];
                        ac["empresa"] = firstRow["empresa"];
                        ac["codplan"] = firstRow["codplan"];
                        ac["nomplan"] = firstRow["nomplan"];
                        ac["codigona1"] = "";
                        ac["codigona2"] = "";
                        ac["nivelanalitico1"] = "";
                        ac["nivelanalitico2"] = "";
                        ac["definicion"] = firstRow["cuenta"].ToString() + " - " + firstRow["nombrecuenta"].ToString();
                        ac["cuenta"] = firstRow["cuenta"];
                        ac["nombrecuenta"] = firstRow["nombrecuenta"];
                        ac["debe"] = bdebe;
                        ac["haber"] = bhaber;
                        ac["saldo"] = bdebe - bhaber;
                        ac["divisa_debe"] = bdebedivisa;
                        ac["divisa_haber"] = bhaberdivisa;
                        ac["divisa_saldo"] = bdebedivisa - bhaberdivisa;
                        ac["debena1"] = 0d; ac["haberna1"] = 0d; ac["debena2"] = 0d; ac["haberna2"] = 0d; ac["divisa_debena1"] = 0d; ac["divisa_haberna1"] = 0d; ac["divisa_debena2"] = 0d; ac["divisa_haberna2"] = 0d;
                        ac["GroupSageReports"] = infoControl.codigoPlan;

                        // As in the plan case, the header lands just before the current row.
                        ldtResultados.Rows.InsertAt(ac, rowControl);

                        firstRow["nivelanalitico1"] = "";
                        firstRow["codigona1"] = "";
                        firstRow["nivelanalitico2"] = "";
                        firstRow["codigona2"] = "";
                        firstRow["plananalitico"] = "";
                        firstRow["debe"] = 0d;
                        firstRow["haber"] = 0d;
                        firstRow["saldo"] = 0d;
                        firstRow["divisa_debe"] = 0d;
                        firstRow["divisa_haber"] = 0d;
                        firstRow["divisa_saldo"] = 0d;

                        rowControl++;
                        break;

                    // Same group as the previous row: only clear this detail row, since its
                    // amounts are already on the group header.
                    case TipoRuptura.Sin_Cambio:
                        firstRow["nivelanalitico1"] = "";
                        firstRow["codigona1"] = "";
                        firstRow["nivelanalitico2"] = "";
                        firstRow["codigona2"] = "";
                        firstRow["plananalitico"] = "";
                        firstRow["debe"] = 0d;
                        firstRow["haber"] = 0d;
                        firstRow["saldo"] = 0d;
                        firstRow["divisa_debe"] = 0d;
                        firstRow["divisa_haber"] = 0d;
                        firstRow["divisa_saldo"] = 0d;
                        break;
                }

                // Saved after the switch so the next row is compared with this one.
                infoControl.lastCodigoPlan = infoControl.codigoPlan;
                lastCodigoCuenta = infoControl.codigoCuenta;

                // lastRow is the copy taken before this row's amounts were cleared.
                totalizar.Sumar(lastRow);
                totalAnterior.ItemArray = lastRow.ItemArray.Clone() as object[];
            }

            // Codes of the last processed row. On an empty table totalAnterior holds DBNull, and
            // Convert.ToString turns that into an empty string.
            infoControl.codigoPlan = Convert.ToString(totalAnterior["codplan"]);
            infoControl.codigoCuenta = Convert.ToString(totalAnterior["cuenta"]);

            var bdebeFin = default(decimal);
            var bhaberFin = default(decimal);
            var bdebedivisaFin = default(decimal);
            var bhaberdivisaFin = default(decimal);

            // Closes the final plan the same way as a plan break. After the loop lastCodigoPlan
            // equals the last row's plan.
            if (incluirAcumulados)
            {
                foreach (var p in ldtAnaliticaAcum.AsEnumerable().GroupBy(r => new
                {
                    plan = r["planana1"].ToString(),
                }).Select(g => new
                {
                    plan = Convert.ToString(g.Key.plan),
                    rows = g.ToList(),
                    debe = g.Sum(r => r.Field<decimal?>("debe") ?? 0),
                    haber = g.Sum(r => r.Field<decimal?>("haber") ?? 0),
                    debe_divisa = g.Sum(r => r.Field<decimal?>("divisa_debe") ?? 0),
                    haber_divisa = g.Sum(r => r.Field<decimal?>("divisa_haber") ?? 0)
                }).Where(x => x.plan == infoControl.lastCodigoPlan))
                {
                    var tmp = p.rows.First();
                    bdebeFin = Convert.ToDecimal(p.debe);
                    bhaberFin = Convert.ToDecimal(p.haber);
                    bdebedivisaFin = Convert.ToDecimal(p.debe_divisa);
                    bhaberdivisaFin = Convert.ToDecimal(p.haber_divisa);
                    break;
                }

                // Assigned, not added, as in the plan-break block.
                totalizarAcum.valores["debena1"] = bdebeFin;
                totalizarAcum.valores["haberna1"] = bhaberFin;
                totalizarAcum.valores["divisa_debena1"] = bdebedivisaFin;
                totalizarAcum.valores["divisa_haberna1"] = bhaberdivisaFin;

                totalizar.valores["debena1"] += bdebeFin;
                totalizar.valores["haberna1"] += bhaberFin;
                totalizar.valores["divisa_debena1"] += bdebedivisaFin;
                totalizar.valores["divisa_haberna1"] += bhaberdivisaFin;

                // The cursor is left at the table's row count after the loop.
                DataRow rbf = InsertRowEx(ref ldtResultados, ref rowAuxiliar, ref rowControl, infoControl.lastCodigoPlan, infoControl.codigoCuenta, totalizarAcum, "plananalitico", "Acumulado anterior", TipoTotalizacion.valores);
                rbf["GroupSageReports"] = infoControl.lastCodigoPlan;

                rbf["empresa"] = totalAnterior["empresa"];
                rbf["ejercicio"] = totalAnterior["ejercicio"];

                rbf["debe"] = 0d;
                rbf["haber"] = 0d;
                rbf["saldo"] = 0d;
                rbf["divisa_debe"] = 0d;
                rbf["divisa_haber"] = 0d;
                rbf["divisa_saldo"] = 0d;
            }

            // The final TOTAL is written even when the table had no rows, with empty codes and
            // null empresa and ejercicio.
            DataRow rt = InsertRowEx(ref ldtResultados, ref rowAuxiliar, ref rowControl, infoControl.codigoPlan, infoControl.codigoCuenta, totalizar, "plananalitico", "TOTAL", TipoTotalizacion.valores);
            rt["GroupSageReports"] = infoControl.codigoPlan;
            rt["empresa"] = totalAnterior["empresa"];
            rt["ejercicio"] = totalAnterior["ejercicio"];
            rt["debe"] = 0d;
            rt["haber"] = 0d;
            rt["saldo"] = 0d;
            rt["divisa_debe"] = 0d;
            rt["divisa_haber"] = 0d;
            rt["divisa_saldo"] = 0d;
        }
    }
}
