/*
 * Turns a flat list of ledger movements held in a DataTable into a grouped report by inserting
 * header, opening-balance and total rows among the movements, in place. Rows are walked in table
 * order, and each one is compared with the previous row's plan, grouping code and account to
 * choose a break type. Each plan, code or account break inserts a header row above the current
 * movement, holding that account group's summed amounts. When the code or plan changes, the
 * finished group gets an optional "Acumulado anterior" row from the second table and a "Total"
 * row; a plan change also gets a plan-level "TOTAL". Running subtotals and totals are carried
 * across iterations in local variables, and the last group is closed after the loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using CallaBex.Controls;
using brinoria.db;
using brinoria.listados.Clases;

// ReSharper disable once CheckNamespace
namespace brinoria.contabilidad
{
    public partial class LibroMayor : Listados
    {

        /// <summary>
        /// Rewrites ldtResultados in place: it adds two columns, fills null amounts, inserts group
        /// rows while iterating, and blanks labels and movement-level amounts on detail rows.
        /// ldtAnaliticaAcum is only read, to look up opening amounts by plan and code when
        /// incluirAcumulados is set. Each row is compared only with the one before it, so the table
        /// must already be ordered by plan, grouping code and account. Otherwise a group is split
        /// and gets more than one header and total. Neither added column may already exist, since
        /// Columns.Add rejects a duplicate name.
        /// </summary>
        private void TratarOrdenadoPlanAgrupado(ref DataTable ldtResultados, ref DataTable ldtAnaliticaAcum)
        {
            DataRow drAnterior, drActual, drUltimo;
            DataRow drAcum;
            int lnActual;
            int lnFila;
            string lsIndexNA, lsIndexCuenta;
            string lsCodigoTraspasoAcum;
            decimal tiDebeST, tiHaberST, tiSaldoST;
            decimal tiDebeDivisaST, tiHaberDivisaST, tiSaldoDivisaST;
            decimal tiDebeTotal, tiHaberTotal, tiSaldoTotal;
            decimal tiDebeDivisaTotal, tiHaberDivisaTotal, tiSaldoDivisaTotal;
            decimal tiAcumDebe, tiAcumHaber;
            decimal tiAcumDebeDivisa, tiAcumHaberDivisa;

            // drActual and drUltimo are detached rows that are never added to the table; they only
            // hold copies of a row's values. drUltimo keeps the previous movement. A group's
            // closing rows are written once the next group's first row is already being read, so
            // they take empresa and ejercicio from drUltimo, which belongs to the group being
            // closed.
            drActual = ldtResultados.NewRow();
            drUltimo = ldtResultados.NewRow();

            string campoCodigoFiltro = "";
            string campoCodigoFiltroAcum = "";
            string campoDebe = "";
            string campoHaber = "";
            string campoSaldo = "";
            string campoDebeDivisa = "";
            string campoHaberDivisa = "";
            string campoSaldoDivisa = "";

            // The ST set accumulates the grouping code currently open and the Total set
            // accumulates the plan currently open. Both are reset after their closing rows are
            // written.
            tiDebeST = 0;
            tiHaberST = 0;
            tiSaldoST = 0;
            tiDebeDivisaST = 0;
            tiHaberDivisaST = 0;
            tiSaldoDivisaST = 0;
            tiDebeTotal = 0;
            tiHaberTotal = 0;
            tiSaldoTotal = 0;
            tiDebeDivisaTotal = 0;
            tiHaberDivisaTotal = 0;
            tiSaldoDivisaTotal = 0;

            //Estos dos campos siempre se rellenan aunque no tengan ningun sufijo
            campoDebe = "debena1";
            campoHaber = "haberna1";
            campoDebeDivisa = "divisa_debena1";
            campoHaberDivisa = "divisa_haberna1";
            campoSaldo = "saldo";
            campoSaldoDivisa = "saldo_divisa";

            //Tipo agrupacion

            switch (_tipoAgrupacion)
            {
                // campoCodigoFiltro is the column compared between consecutive rows and used for
                // sorting. campoCodigoFiltroAcum is the column matched against ldtAnaliticaAcum
                // when looking up opening amounts. For Nivel_1 and Nivel_2 these are different
                // columns; for Codigo_analitico they are the same one.
                case TipoAgrupacion.Nivel_1:
                    campoCodigoFiltro = "nivelanalitico1";
                    campoCodigoFiltroAcum = "codigona1";
                    break;
                // Nivel_2 groups on the second analytic level, so amounts are read from and
                // written to the level-2 columns in both tables.
                case TipoAgrupacion.Nivel_2:
                    campoDebe = "debena2";
                    campoHaber = "haberna2";
                    campoDebeDivisa = "divisa_debena2";
                    campoHaberDivisa = "divisa_haberna2";
                    campoCodigoFiltro = "nivelanalitico2";
                    campoCodigoFiltroAcum = "codigona2";
                    break;
                case TipoAgrupacion.Codigo_analitico:
                    campoCodigoFiltro = "codigoanalitico";
                    campoCodigoFiltroAcum = "codigoanalitico";
                    break;
            }

            // asientohide receives an integer copy of each movement's numero inside the loop. bold
            // is added to the table but is not set by this method.
            var asientoHide = new DataColumn("asientohide") { DataType = Type.GetType("System.Int32") };
            ldtResultados.Columns.Add(asientoHide);
            var CampoBold = new DataColumn("bold", typeof(bool));
            ldtResultados.Columns.Add(CampoBold);

            // lnFila is only passed by reference to InsertRowExt. The last and lsIndex values hold
            // the previous row's keys. Because they start empty, the first row is a plan break
            // unless its own plan code is empty.
            lnFila = 0;
            string codigoplan = "";
            string codigoNA = "";
            lsCodigoTraspasoAcum = "";
            string lastCodigoPlan = "";
            lsIndexNA = "";
            // lastCodigoAcum holds the previous row's value in the lookup column. For Nivel_1 this
            // can differ from lsIndexNA: the compared column is nivelanalitico1, while the lookup
            // uses codigona1.
            string lastCodigoAcum = "";
            string codigoCuenta = "";
            lsIndexCuenta = "";

            tiAcumDebe = 0;
            tiAcumHaber = 0;
            tiAcumDebeDivisa = 0;
            tiAcumHaberDivisa = 0;

            var tipoRuptura = TipoRuptura.Plan;

            // Null debits and credits in the active grouping's four amount columns become 0.0
            // before anything else. The group sums below call Convert.ToDecimal on every row, and
            // DBNull would fail there. Other amount columns are left as they are.
            foreach (DataRow drInsert in ldtResultados.Rows)
            {
                if (drInsert[campoDebe] == DBNull.Value)
                    drInsert[campoDebe] = 0.0;
                if (drInsert[campoDebeDivisa] == DBNull.Value)
                    drInsert[campoDebeDivisa] = 0.0;
                if (drInsert[campoHaber] == DBNull.Value)
                    drInsert[campoHaber] = 0.0;
                if (drInsert[campoHaberDivisa] == DBNull.Value)
                    drInsert[campoHaberDivisa] = 0.0;
            }

            // sortedRows is a list of the original movements, taken before any row is inserted, so
            // header and total rows added later never enter the per-account sums computed from it.
            // The loop walks ldtResultados itself, not this list. The list's order has no effect
            // on the sums, which group on the plan, code and account text.
            List<DataRow> sortedRows = ldtResultados.AsEnumerable().Cast<DataRow>().OrderBy(dr => dr["codplan"].ToString()).ThenBy(dr => dr[campoCodigoFiltro].ToString()).ThenBy(dr => dr["cuenta"].ToString()).ToList();
            //Se recorren los registros auxiliares
            for (lnActual = 0; lnActual < ldtResultados.Rows.Count; lnActual++)
            {
                // drAnterior is the row at the current index, which is the movement being
                // processed despite its name. The loop condition rereads Rows.Count, so rows
                // inserted during the loop extend it. Every insertion before the current row
                // therefore needs the index moved past it.
                drAnterior = ldtResultados.Rows[lnActual];
                //Obtenemos los datos del registro auxiliar actual
                //Primero clonamos la fila con los datos del registro actual para no repetir el codigo innecesariamente
                drActual.ItemArray = drAnterior.ItemArray.Clone() as object[];

                // asientohide is set on the live row before any insertion shifts it.
                // Convert.ToInt32 turns numero into the int column added above.
                drAnterior["asientohide"] = Convert.ToInt32(drAnterior["numero"]);

                // The keys are read from the copy drActual. Plan, grouping code and account decide
                // the break, and lsCodigoTraspasoAcum is the value that is later matched against
                // ldtAnaliticaAcum.
                codigoplan = drActual["codplan"].ToString();
                codigoNA = drActual[campoCodigoFiltro].ToString();
                codigoCuenta = drActual["cuenta"].ToString();

                lsCodigoTraspasoAcum = drActual[campoCodigoFiltroAcum].ToString();

                //Determinamos el tipo de ruptura que toca
                if (codigoplan != lastCodigoPlan)
                {
                    // Break precedence: a plan change wins over a code change, which wins over an
                    // account change. For example, rows (P1,A,4300), (P1,A,4300), (P1,B,4300),
                    // (P2,B,4300) give Plan, Sin_Cambio, Codigo, Plan. The last one is a plan
                    // break even though its code B is unchanged.
                    tipoRuptura = TipoRuptura.Plan;
                }
                else if (codigoNA != lsIndexNA)
                {
                    tipoRuptura = TipoRuptura.Codigo;
                }
                else if (codigoCuenta != lsIndexCuenta)
                {
                    tipoRuptura = TipoRuptura.Cuenta;
                }
                else
                {
                    tipoRuptura = TipoRuptura.Sin_Cambio;
                }

                // Opening amounts are cleared for every row, so a lookup that finds no match
                // leaves zeros and no opening row is written.
                tiAcumDebe = 0;
                tiAcumHaber = 0;
                tiAcumDebeDivisa = 0;
                tiAcumHaberDivisa = 0;

                // The first row closes nothing, because there is no previous group yet.
                if (lnActual > 0)
                {
                    // A code subtotal is written whenever the code or the plan has changed, so a
                    // plan change where the code text stays the same also closes the code group.
                    if (codigoNA != lsIndexNA || codigoplan != lastCodigoPlan)
                    {
                        // campoAnalytical is the column that InsertRowExt fills with the group
                        // label. It is the filter column, or nombreanalitico when grouping by
                        // analytic code.
                        string campoAnalytical = campoCodigoFiltro;
                        if (_tipoAgrupacion == TipoAgrupacion.Codigo_analitico)
                        {
                            campoAnalytical = "nombreanalitico";
                        }

                        if (incluirAcumulados)
                        {
                            // Sums ldtAnaliticaAcum per plan and lookup code, then keeps only the
                            // pair for the group just finished (lastCodigoPlan, lastCodigoAcum).
                            // For example, two rows for (P1, A) with debits 100 and 50 give
                            // tiAcumDebe 150.
                            foreach (var fila in (from DataRow dr in ldtAnaliticaAcum.AsEnumerable()
                                                  group dr by new { codplan = dr["codplan"].ToString(), cod = dr[campoCodigoFiltroAcum].ToString() }
                                into g
                                                  select new
                                                  {
                                                      g.Key.codplan,
                                                      g.Key.cod,
                                                      debe = g.Sum(x => Convert.ToDecimal(x[campoDebe])),
                                                      haber = g.Sum(x => Convert.ToDecimal(x[campoHaber])),
                                                      debe_divisa = g.Sum(x => Convert.ToDecimal(x[campoDebeDivisa])),
                                                      haber_divisa = g.Sum(x => Convert.ToDecimal(x[campoHaberDivisa])),
                                                      rows = g.ToList()
                                                  }).Where(x => x.codplan == lastCodigoPlan && x.cod == lastCodigoAcum))
                            {
                                // The foreach exits after the first match. Grouping by plan and
                                // code leaves at most one match; with none, the zeros set earlier
                                // stay.
                                tiAcumDebe = Convert.ToDecimal(fila.debe);
                                tiAcumHaber = Convert.ToDecimal(fila.haber);
                                tiAcumDebeDivisa = Convert.ToDecimal(fila.debe_divisa);
                                tiAcumHaberDivisa = Convert.ToDecimal(fila.haber_divisa);
                                break;
                            }

                            // An opening row is written only when debit or credit is non-zero, so
                            // a group with only currency amounts gets none. Its amounts are also
                            // added to the code subtotal, which means the Total row below includes
                            // them.
                            if (tiAcumDebe != 0 || tiAcumHaber != 0)
                            {
                                // InsertRowExt receives the table, lnFila and lnActual by
                                // reference and returns the new row. The label passed is
                                // lsIndexNA, the closed group's code, because the current row
                                // already belongs to the next group. The balance argument is 0
                                // here.
                                DataRow drAcumulados = InsertRowExt(ref ldtResultados, ref lnFila, ref lnActual, lsIndexNA,
                                    campoAnalytical, "Acumulado anterior",
                                    campoDebe, tiAcumDebe, campoHaber, tiAcumHaber, campoSaldo, 0,
                                    campoDebeDivisa, tiAcumDebeDivisa, campoHaberDivisa,
                                    tiAcumHaberDivisa, campoSaldoDivisa, 0, "", 0, "", 0, "", 0, "", 0, "",
                                    0, "", 0);
                                // The new row is tagged with the closed plan and stamped with
                                // empresa and ejercicio from drUltimo. Its movement-level amount
                                // columns are zeroed so that only the grouping columns carry
                                // values.
                                drAcumulados["GroupSageReports"] = lastCodigoPlan;
                                drAcumulados["empresa"] = drUltimo["empresa"];
                                drAcumulados["ejercicio"] = drUltimo["ejercicio"];
                                drAcumulados["debe"] = 0.0;
                                drAcumulados["haber"] = 0.0;
                                drAcumulados["saldo"] = 0.0;
                                drAcumulados["divisa_debe"] = 0.0;
                                drAcumulados["divisa_haber"] = 0.0;
                                drAcumulados["divisa_saldo"] = 0.0;
                                tiDebeST = tiDebeST + tiAcumDebe;
                                tiHaberST = tiHaberST + tiAcumHaber;
                                tiDebeDivisaST = tiDebeDivisaST + tiAcumDebeDivisa;
                                tiHaberDivisaST = tiHaberDivisaST + tiAcumHaberDivisa;
                            }
                        }

                        // Subtotal row for the closed code. It uses the ST sums collected from the
                        // code's detail rows plus any opening amounts added just above.
                        DataRow drSubtotal = InsertRowExt(ref ldtResultados, ref lnFila, ref lnActual, lsIndexNA,
                            campoAnalytical, "Total", campoDebe, tiDebeST, campoHaber, tiHaberST, campoSaldo, tiSaldoST,
                            campoDebeDivisa, tiDebeDivisaST, campoHaberDivisa, tiHaberDivisaST, campoSaldoDivisa, tiSaldoDivisaST, "", 0, "",
                            0, "", 0, "", 0, "", 0, "", 0);
                        drSubtotal["GroupSageReports"] = lastCodigoPlan;
                        drSubtotal["empresa"] = drUltimo["empresa"];
                        drSubtotal["ejercicio"] = drUltimo["ejercicio"];
                        drSubtotal["debe"] = 0.0;
                        drSubtotal["haber"] = 0.0;
                        drSubtotal["saldo"] = 0.0;
                        drSubtotal["divisa_debe"] = 0.0;
                        drSubtotal["divisa_haber"] = 0.0;
                        drSubtotal["divisa_saldo"] = 0.0;
                        // The code subtotal rolls into the plan totals, and the ST set restarts
                        // for the new code.
                        tiDebeTotal = tiDebeTotal + tiDebeST;
                        tiHaberTotal = tiHaberTotal + tiHaberST;
                        tiSaldoTotal = tiSaldoTotal + tiSaldoST;
                        tiDebeDivisaTotal = tiDebeDivisaTotal + tiDebeDivisaST;
                        tiHaberDivisaTotal = tiHaberDivisaTotal + tiHaberDivisaST;
                        tiSaldoDivisaTotal = tiSaldoDivisaTotal + tiSaldoDivisaST;
                        tiDebeST = 0;
                        tiHaberST = 0;
                        tiSaldoST = 0;
                        tiDebeDivisaST = 0;
                        tiHaberDivisaST = 0;
                        tiSaldoDivisaST = 0;
                    }

                    // Cleared again so that the plan-level lookup below starts from zero rather
                    // than from the code-level result.
                    tiAcumDebe = 0;
                    tiAcumHaber = 0;
                    tiAcumDebeDivisa = 0;
                    tiAcumHaberDivisa = 0;


                    // The plan is closed only when it changed and the previous plan code is not
                    // blank after trimming. A run of rows with an empty plan code therefore gets
                    // code totals but no plan TOTAL here.
                    if (!String.IsNullOrEmpty(lastCodigoPlan.Trim()) && (codigoplan != lastCodigoPlan))
                    {
                        if (incluirAcumulados)
                        {
                            // Same lookup as above, but grouped by plan alone, so it sums the
                            // opening amounts of every code in the closed plan. Unlike the
                            // code-level case, the result is not added to the plan totals. The
                            // TOTAL row therefore reflects only the code-level opening amounts
                            // already included in the subtotals.
                            foreach (var fila in
                                (from DataRow dr in ldtAnaliticaAcum.AsEnumerable()
                                 group dr by new
                                 {
                                     codplan = dr["codplan"].ToString()
                                 }
                                    into g
                                 select new
                                 {
                                     g.Key.codplan,
                                     debe = g.Sum(x => Convert.ToDecimal(x[campoDebe])),
                                     haber = g.Sum(x => Convert.ToDecimal(x[campoHaber])),
                                     debe_divisa =
                                     g.Sum(x => Convert.ToDecimal(x[campoDebeDivisa])),
                                     haber_divisa =
                                     g.Sum(x => Convert.ToDecimal(x[campoHaberDivisa])),
                                     rows = g.ToList()
                                 }).Where(x => x.codplan == lastCodigoPlan))
                            {
                                tiAcumDebe = Convert.ToDecimal(fila.debe);
                                tiAcumHaber = Convert.ToDecimal(fila.haber);
                                tiAcumDebeDivisa = Convert.ToDecimal(fila.debe_divisa);
                                tiAcumHaberDivisa = Convert.ToDecimal(fila.haber_divisa);
                                break;
                            }

                            if (tiAcumDebe != 0 || tiAcumHaber != 0)
                            {
                                // Plan-level opening row, labelled in plananalitico with the
                                // closed plan code. It passes tiSaldoST and tiSaldoDivisaST as
                                // balances. A plan change always runs the code-closing step first,
                                // so both have just been reset to zero.
                                DataRow drAcumulados = InsertRowExt(ref ldtResultados, ref lnFila, ref lnActual, lastCodigoPlan, "plananalitico", "Acumulado anterior", campoDebe,
                                    tiAcumDebe, campoHaber, tiAcumHaber, campoSaldo, tiSaldoST, campoDebeDivisa, tiAcumDebeDivisa,
                                    campoHaberDivisa,
                                    tiAcumHaberDivisa, campoSaldoDivisa, tiSaldoDivisaST, "", 0, "", 0, "", 0, "", 0, "",
                                    0, "", 0);
                                drAcumulados["GroupSageReports"] = lastCodigoPlan;
                                drAcumulados["empresa"] = drUltimo["empresa"];
                                drAcumulados["ejercicio"] = drUltimo["ejercicio"];
                                drAcumulados["debe"] = 0.0;
                                drAcumulados["haber"] = 0.0;
                                drAcumulados["saldo"] = 0.0;
                                drAcumulados["divisa_debe"] = 0.0;
                                drAcumulados["divisa_haber"] = 0.0;
                                drAcumulados["divisa_saldo"] = 0.0;
                            }
                        }

                        // Plan TOTAL row built from the plan sums. Afterwards both the plan and
                        // code accumulators restart for the new plan.
                        DataRow drSubtotal = InsertRowExt(ref ldtResultados, ref lnFila, ref lnActual, lastCodigoPlan, "plananalitico", "TOTAL", campoDebe, tiDebeTotal, campoHaber,
                            tiHaberTotal,
                            campoSaldo, tiSaldoTotal, campoDebeDivisa, tiDebeDivisaTotal, campoHaberDivisa,
                            tiHaberDivisaTotal, campoSaldoDivisa, tiSaldoDivisaTotal, "", 0, "", 0, "", 0, "", 0, "", 0, "", 0);
                        drSubtotal["GroupSageReports"] = lastCodigoPlan;
                        drSubtotal["empresa"] = drUltimo["empresa"];
                        drSubtotal["ejercicio"] = drUltimo["ejercicio"];
                        drSubtotal["debe"] = 0.0;
                        drSubtotal["haber"] = 0.0;
                        drSubtotal["saldo"] = 0.0;
                        drSubtotal["divisa_debe"] = 0.0;
                        drSubtotal["divisa_haber"] = 0.0;
                        drSubtotal["divisa_saldo"] = 0.0;
                        tiDebeTotal = 0;
                        tiHaberTotal = 0;
                        tiSaldoTotal = 0;
                        tiDebeDivisaTotal = 0;
                        tiHaberDivisaTotal = 0;
                        tiSaldoDivisaTotal = 0;
                        tiDebeST = 0;
                        tiHaberST = 0;
                        tiSaldoST = 0;
                        tiDebeDivisaST = 0;
                        tiHaberDivisaST = 0;
                        tiSaldoDivisaST = 0;
                    }

                    // Cleared before the switch, whose per-account lookup fills these for the
                    // header row.
                    tiAcumDebe = 0;
                    tiAcumHaber = 0;
                    tiAcumDebeDivisa = 0;
                    tiAcumHaberDivisa = 0;
                }

                //Se realizan los calculos de los totales del subtotal (NA), del total (Plan Analitico) y de todos los movimientos del informe
                if (drAnterior[campoDebe] != DBNull.Value)
                    tiDebeST = tiDebeST + Convert.ToDecimal(drAnterior[campoDebe]);
                // The current movement is added to the code subtotal even when it is the first of
                // a new group, because the subtotal for the previous group has already been
                // written and reset above.
                if (drAnterior[campoHaber] != DBNull.Value)
                    tiHaberST = tiHaberST + Convert.ToDecimal(drAnterior[campoHaber]);
                if (drAnterior[campoDebeDivisa] != DBNull.Value)
                    tiDebeDivisaST = tiDebeDivisaST + Convert.ToDecimal(drAnterior[campoDebeDivisa]);
                if (drAnterior[campoHaberDivisa] != DBNull.Value)
                    tiHaberDivisaST = tiHaberDivisaST + Convert.ToDecimal(drAnterior[campoHaberDivisa]);

                // Plan, Codigo and Cuenta breaks each insert a header row above the current
                // movement, filled with that account group's sums, and then blank the movement's
                // labels and movement-level amounts. Sin_Cambio only does the blanking.
                switch (tipoRuptura)
                {
                    case TipoRuptura.Plan:


                        // Sums the active amount columns over every original movement that shares
                        // this row's plan, code and account, and keeps the single matching group.
                        // For example, debits 100, 50, 0 and credits 0, 0, 40 give tiAcumDebe 150
                        // and tiAcumHaber 40.
                        foreach (var fila in (sortedRows.AsEnumerable().GroupBy(dr => new { codplan = dr["codplan"].ToString(), codigo = dr[campoCodigoFiltro].ToString(), cuenta = dr["cuenta"].ToString() })
                            .Select(g => new
                            {
                                g.Key.codplan,
                                g.Key.codigo,
                                g.Key.cuenta,
                                debe = g.Sum(x => Convert.ToDecimal(x[campoDebe])),
                                haber = g.Sum(x => Convert.ToDecimal(x[campoHaber])),
                                debe_divisa = g.Sum(x => Convert.ToDecimal(x[campoDebeDivisa])),
                                haber_divisa = g.Sum(x => Convert.ToDecimal(x[campoHaberDivisa])),
                                rows = g.ToList()
                            }).Where(x => x.codplan == codigoplan && x.codigo == codigoNA && x.cuenta == codigoCuenta)))
                        {
                            tiAcumDebe = Convert.ToDecimal(fila.debe);
                            tiAcumHaber = Convert.ToDecimal(fila.haber);
                            tiAcumDebeDivisa = Convert.ToDecimal(fila.debe_divisa);
                            tiAcumHaberDivisa = Convert.ToDecimal(fila.haber_divisa);
                            break;
                        }
                        //Insertamos nueva fila
                        drAcum = ldtResultados.NewRow();

                        // The plan-break header is the only header that also fills plananalitico,
                        // with the plan code and name joined by a space.
                        drAcum["EJERCICIO"] = drAnterior["EJERCICIO"];
                        drAcum["empresa"] = drAnterior["empresa"];
                        drAcum["plananalitico"] = drAnterior["codplan"]?.ToString() + " " +
                                                  drAnterior["nomplan"].ToString();
                        drAcum["codplan"] = drAnterior["codplan"];
                        drAcum["nomplan"] = drAnterior["nomplan"];
                        // For level groupings, both level labels are built as code plus name and
                        // copied into the nivelanalitico columns. For analytic-code grouping, the
                        // level labels are blanked and the analytic code and name are copied
                        // unchanged.
                        if (_tipoAgrupacion != TipoAgrupacion.Codigo_analitico)
                        {
                            drAcum["codigona1"] = drAnterior["codigona1"]?.ToString() + " " +
                                                  drAnterior["nombrena1"].ToString();
                            drAcum["codigona2"] = drAnterior["codigona2"]?.ToString() + " " +
                                                  drAnterior["nombrena2"].ToString();
                            drAcum["nivelanalitico1"] = drAcum["codigona1"];
                            drAcum["nivelanalitico2"] = drAcum["codigona2"];
                        }
                        else
                        {
                            drAcum["codigoanalitico"] = drAnterior["codigoanalitico"];
                            drAcum["nombreanalitico"] = drAnterior["nombreanalitico"];
                            drAcum["codigona1"] = "";
                            drAcum["codigona2"] = "";
                            drAcum["nivelanalitico1"] = "";
                            drAcum["nivelanalitico2"] = "";
                        }
                        // definicion joins the account and its name with " - ". For example, 4300
                        // and its name give "4300 - " followed by the name.
                        drAcum["definicion"] = drAnterior["cuenta"]?.ToString() + " - " +
                                               drAnterior["nombrecuenta"]?.ToString();
                        drAcum["cuenta"] = drAnterior["cuenta"];
                        drAcum["nombrecuenta"] = drAnterior["nombrecuenta"];
                        // The header carries the whole account group's debit, credit and their
                        // difference. For example, debit 150 and credit 40 give saldo 110. The
                        // level columns are zeroed so that the header adds nothing under the
                        // grouping columns.
                        drAcum["debe"] = tiAcumDebe;
                        drAcum["haber"] = tiAcumHaber;
                        drAcum["saldo"] = tiAcumDebe - tiAcumHaber;
                        drAcum["divisa_debe"] = tiAcumDebeDivisa;
                        drAcum["divisa_haber"] = tiAcumHaberDivisa;
                        drAcum["divisa_saldo"] = tiAcumDebeDivisa - tiAcumHaberDivisa;
                        drAcum["debena1"] = 0;
                        drAcum["haberna1"] = 0;
                        drAcum["debena2"] = 0;
                        drAcum["haberna2"] = 0;
                        drAcum["divisa_debena1"] = 0;
                        drAcum["divisa_haberna1"] = 0;
                        drAcum["divisa_debena2"] = 0;
                        drAcum["divisa_haberna2"] = 0;
                        // GroupSageReports takes the current plan, so the header belongs to the
                        // group it opens.
                        drAcum["GroupSageReports"] = codigoplan;

                        // InsertAt puts the header at the current index and pushes the movement
                        // down one slot. drAnterior still refers to that movement.
                        ldtResultados.Rows.InsertAt(drAcum, lnActual);

                        // The detail row loses its group labels and its movement-level amounts, so
                        // labels and account totals appear only on headers. Its own amounts remain
                        // in the level columns.
                        drAnterior["nivelanalitico1"] = "";
                        drAnterior["codigona1"] = "";
                        drAnterior["nivelanalitico2"] = "";
                        drAnterior["codigona2"] = "";
                        drAnterior["plananalitico"] = "";
                        if (_tipoAgrupacion == TipoAgrupacion.Codigo_analitico)
                        {
                            drAnterior["codigoanalitico"] = "";
                            drAnterior["nombreanalitico"] = "";
                        }
                        drAnterior["debe"] = 0.0;
                        drAnterior["haber"] = 0.0;
                        drAnterior["saldo"] = 0.0;
                        drAnterior["divisa_debe"] = 0.0;
                        drAnterior["divisa_haber"] = 0.0;
                        drAnterior["divisa_saldo"] = 0.0;

                        // Moves past the inserted header, so the next pass reads the row after
                        // this movement.
                        lnActual++;
                        break;
                    case TipoRuptura.Codigo:

                        // Same per-account sum as the plan break. It runs when the code changes
                        // within the same plan.
                        foreach (var fila in (sortedRows.AsEnumerable().GroupBy(dr => new { codplan = dr["codplan"].ToString(), codigo = dr[campoCodigoFiltro].ToString(), cuenta = dr["cuenta"].ToString() })
                            .Select(g => new
                            {
                                g.Key.codplan,
                                g.Key.codigo,
                                g.Key.cuenta,
                                debe = g.Sum(x => Convert.ToDecimal(x[campoDebe])),
                                haber = g.Sum(x => Convert.ToDecimal(x[campoHaber])),
                                debe_divisa = g.Sum(x => Convert.ToDecimal(x[campoDebeDivisa])),
                                haber_divisa = g.Sum(x => Convert.ToDecimal(x[campoHaberDivisa])),
                                rows = g.ToList()
                            }).Where(x => x.codplan == codigoplan && x.codigo == codigoNA && x.cuenta == codigoCuenta)))
                        {
                            tiAcumDebe = Convert.ToDecimal(fila.debe);
                            tiAcumHaber = Convert.ToDecimal(fila.haber);
                            tiAcumDebeDivisa = Convert.ToDecimal(fila.debe_divisa);
                            tiAcumHaberDivisa = Convert.ToDecimal(fila.haber_divisa);
                            break;
                        }

                        //Insertamos nueva fila (Total (NA))
                        drAcum = ldtResultados.NewRow();

                        drAcum["EJERCICIO"] = drAnterior["EJERCICIO"];

                        drAcum["empresa"] = drAnterior["empresa"];
                        // The code-break header copies plan code and name but leaves plananalitico
                        // unset, because the plan is already labelled on the earlier plan header.
                        drAcum["codplan"] = drAnterior["codplan"];
                        drAcum["nomplan"] = drAnterior["nomplan"];

                        if (_tipoAgrupacion != TipoAgrupacion.Codigo_analitico)
                        {
                            drAcum["codigona1"] = drAnterior["codigona1"]?.ToString() + " " +
                                                  drAnterior["nombrena1"].ToString();
                            drAcum["codigona2"] = drAnterior["codigona2"]?.ToString() + " " +
                                                  drAnterior["nombrena2"].ToString();
                            drAcum["nivelanalitico1"] = drAcum["codigona1"];
                            drAcum["nivelanalitico2"] = drAcum["codigona2"];
                        }
                        else
                        {
                            drAcum["codigoanalitico"] = drAnterior["codigoanalitico"];
                            drAcum["nombreanalitico"] = drAnterior["nombreanalitico"];
                            drAcum["codigona1"] = "";
                            drAcum["codigona2"] = "";
                            drAcum["nivelanalitico1"] = "";
                            drAcum["nivelanalitico2"] = "";
                        }
                        drAcum["definicion"] = drAnterior["cuenta"]?.ToString() + " - " +
                                               drAnterior["nombrecuenta"]?.ToString();
                        drAcum["cuenta"] = drAnterior["cuenta"];
                        drAcum["nombrecuenta"] = drAnterior["nombrecuenta"];
                        drAcum["debe"] = tiAcumDebe;
                        drAcum["haber"] = tiAcumHaber;
                        drAcum["saldo"] = tiAcumDebe - tiAcumHaber;
                        drAcum["divisa_debe"] = tiAcumDebeDivisa;
                        drAcum["divisa_haber"] = tiAcumHaberDivisa;
                        drAcum["divisa_saldo"] = tiAcumDebeDivisa - tiAcumHaberDivisa;
                        drAcum["debena1"] = 0.0;
                        drAcum["haberna1"] = 0.0;
                        drAcum["debena2"] = 0.0;
                        drAcum["haberna2"] = 0.0;
                        drAcum["divisa_debena1"] = 0.0;
                        drAcum["divisa_haberna1"] = 0.0;
                        drAcum["divisa_debena2"] = 0.0;
                        drAcum["divisa_haberna2"] = 0.0;
                        drAcum["GroupSageReports"] = codigoplan;

                        // Inserted above the movement, the same as the plan header; lnActual is
                        // advanced afterwards for the same reason.
                        ldtResultados.Rows.InsertAt(drAcum, lnActual);

                        drAnterior["nivelanalitico1"] = "";
                        drAnterior["codigona1"] = "";
                        drAnterior["nivelanalitico2"] = "";
                        drAnterior["codigona2"] = "";
                        drAnterior["plananalitico"] = "";
                        if (_tipoAgrupacion == TipoAgrupacion.Codigo_analitico)
                        {
                            drAnterior["codigoanalitico"] = "";
                            drAnterior["nombreanalitico"] = "";
                        }
                        drAnterior["debe"] = 0.0;
                        drAnterior["haber"] = 0.0;
                        drAnterior["saldo"] = 0.0;
                        drAnterior["divisa_debe"] = 0.0;
                        drAnterior["divisa_haber"] = 0.0;
                        drAnterior["divisa_saldo"] = 0.0;

                        lnActual++;
                        break;
                    case TipoRuptura.Cuenta:
                        // Runs when only the account changes within the same plan and code, and
                        // uses the same per-account sum.
                        foreach (var fila in (sortedRows.AsEnumerable().GroupBy(dr => new { codplan = dr["codplan"].ToString(), codigo = dr[campoCodigoFiltro].ToString(), cuenta = dr["cuenta"].ToString() })
                            .Select(g => new
                            {
                                g.Key.codplan,
                                g.Key.codigo,
                                g.Key.cuenta,
                                debe = g.Sum(x => Convert.ToDecimal(x[campoDebe])),
                                haber = g.Sum(x => Convert.ToDecimal(x[campoHaber])),
                                debe_divisa = g.Sum(x => Convert.ToDecimal(x[campoDebeDivisa])),
                                haber_divisa = g.Sum(x => Convert.ToDecimal(x[campoHaberDivisa])),
                                rows = g.ToList()
                            }).Where(x => x.codplan == codigoplan && x.codigo == codigoNA && x.cuenta == codigoCuenta)))
                        {
                            tiAcumDebe = Convert.ToDecimal(fila.debe);
                            tiAcumHaber = Convert.ToDecimal(fila.haber);
                            tiAcumDebeDivisa = Convert.ToDecimal(fila.debe_divisa);
                            tiAcumHaberDivisa = Convert.ToDecimal(fila.haber_divisa);
                            break;
                        }

                        //Insertamos nueva fila (Total (Cuenta))
                        drAcum = ldtResultados.NewRow();

                        drAcum["EJERCICIO"] = drAnterior["EJERCICIO"];
                        drAcum["empresa"] = drAnterior["empresa"];
                        drAcum["codplan"] = drAnterior["codplan"];
                        drAcum["nomplan"] = drAnterior["nomplan"];
                        // The account header blanks the level labels. It blanks the analytic code
                        // and name only for level groupings; for analytic-code grouping those two
                        // stay as NewRow leaves them.
                        drAcum["codigona1"] = "";
                        drAcum["codigona2"] = "";
                        drAcum["nivelanalitico1"] = "";
                        drAcum["nivelanalitico2"] = "";
                        if (_tipoAgrupacion != TipoAgrupacion.Codigo_analitico)
                        {
                            drAcum["codigoanalitico"] = "";
                            drAcum["nombreanalitico"] = "";
                        }
                        drAcum["definicion"] = drAnterior["cuenta"]?.ToString() + " - " +
                                               drAnterior["nombrecuenta"]?.ToString();
                        drAcum["cuenta"] = drAnterior["cuenta"];
                        drAcum["nombrecuenta"] = drAnterior["nombrecuenta"];
                        drAcum["debe"] = tiAcumDebe;
                        drAcum["haber"] = tiAcumHaber;
                        drAcum["saldo"] = tiAcumDebe - tiAcumHaber;
                        drAcum["divisa_debe"] = tiAcumDebeDivisa;
                        drAcum["divisa_haber"] = tiAcumHaberDivisa;
                        drAcum["divisa_saldo"] = tiAcumDebeDivisa - tiAcumHaberDivisa;
                        drAcum["debena1"] = 0.0;
                        drAcum["haberna1"] = 0.0;
                        drAcum["debena2"] = 0.0;
                        drAcum["haberna2"] = 0.0;
                        drAcum["divisa_debena1"] = 0.0;
                        drAcum["divisa_haberna1"] = 0.0;
                        drAcum["divisa_debena2"] = 0.0;
                        drAcum["divisa_haberna2"] = 0.0;
                        drAcum["GroupSageReports"] = codigoplan;

                        // Inserted above the movement. The lnActual++ below skips the header, as
                        // in the other breaks.
                        ldtResultados.Rows.InsertAt(drAcum, lnActual);

                        drAnterior["nivelanalitico1"] = "";
                        drAnterior["codigona1"] = "";
                        drAnterior["nivelanalitico2"] = "";
                        drAnterior["codigona2"] = "";
                        drAnterior["plananalitico"] = "";
                        if (_tipoAgrupacion == TipoAgrupacion.Codigo_analitico)
                        {
                            drAnterior["codigoanalitico"] = "";
                            drAnterior["nombreanalitico"] = "";
                        }
                        drAnterior["debe"] = 0.0;
                        drAnterior["haber"] = 0.0;
                        drAnterior["saldo"] = 0.0;
                        drAnterior["divisa_debe"] = 0.0;
                        drAnterior["divisa_haber"] = 0.0;
                        drAnterior["divisa_saldo"] = 0.0;

                        lnActual++;
                        break;
                    case TipoRuptura.Sin_Cambio:
                        // A repeat of the previous row's plan, code and account inserts nothing
                        // and only blanks the movement, so the index does not move.
                        drAnterior["nivelanalitico1"] = "";
                        drAnterior["codigona1"] = "";
                        drAnterior["nivelanalitico2"] = "";
                        drAnterior["codigona2"] = "";
                        drAnterior["plananalitico"] = "";
                        if (_tipoAgrupacion == TipoAgrupacion.Codigo_analitico)
                        {
                            drAnterior["codigoanalitico"] = "";
                            drAnterior["nombreanalitico"] = "";
                        }
                        drAnterior["debe"] = 0.0;
                        drAnterior["haber"] = 0.0;
                        drAnterior["saldo"] = 0.0;
                        drAnterior["divisa_debe"] = 0.0;
                        drAnterior["divisa_haber"] = 0.0;
                        drAnterior["divisa_saldo"] = 0.0;
                        break;
                }
                // The previous-row keys are updated only now, after the closing rows above have
                // used the old values to label the group they close.
                lastCodigoPlan = codigoplan;
                lsIndexNA = codigoNA;
                lastCodigoAcum = lsCodigoTraspasoAcum;
                lsIndexCuenta = codigoCuenta;


                //Guardamos la fila actual para poder cambiar la siguiente posteriormente y no tocar la actual (de la que dependen los valores mostrados)
                drUltimo.ItemArray = drActual.ItemArray.Clone() as object[];
            }

            //////////////////////// ultimo registro final  (total (NA) y total(plan analitico))  ////////////////////////////
            tiAcumDebe = 0;
            tiAcumHaber = 0;
            tiAcumDebeDivisa = 0;
            tiAcumHaberDivisa = 0;

            // After the loop, the last group has no following row to trigger its closing rows, so
            // they are written here in the same order as inside the loop: code opening row, code
            // Total, plan opening row, plan TOTAL. An empty table skips all of them.
            if (ldtResultados.Rows.Count > 0)
            {
                // Chooses the same label column as inside the loop.
                string campoAnalytical = campoCodigoFiltro;
                if (_tipoAgrupacion == TipoAgrupacion.Codigo_analitico)
                {
                    campoAnalytical = "nombreanalitico";
                }


                if (incluirAcumulados)
                {
                    // Opening amounts for the last code, looked up with the plan and lookup code
                    // left by the final iteration.
                    foreach (var fila in (from DataRow dr in ldtAnaliticaAcum.AsEnumerable()
                                          group dr by new { codplan = dr["codplan"].ToString(), cod = dr[campoCodigoFiltroAcum].ToString() }
                        into g
                                          select new
                                          {
                                              g.Key.codplan,
                                              g.Key.cod,
                                              debe = g.Sum(x => Convert.ToDecimal(x[campoDebe])),
                                              haber = g.Sum(x => Convert.ToDecimal(x[campoHaber])),
                                              debe_divisa = g.Sum(x => Convert.ToDecimal(x[campoDebeDivisa])),
                                              haber_divisa = g.Sum(x => Convert.ToDecimal(x[campoHaberDivisa])),
                                              rows = g.ToList()
                                          }).Where(x => x.codplan == lastCodigoPlan && x.cod == lastCodigoAcum))
                    {
                        tiAcumDebe = Convert.ToDecimal(fila.debe);
                        tiAcumHaber = Convert.ToDecimal(fila.haber);
                        tiAcumDebeDivisa = Convert.ToDecimal(fila.debe_divisa);
                        tiAcumHaberDivisa = Convert.ToDecimal(fila.haber_divisa);
                        break;
                    }

                    if (tiAcumDebe != 0 || tiAcumHaber != 0)
                    {
                        // As in the loop, the row is written only for a non-zero debit or credit,
                        // and its amounts feed the last code's subtotal.
                        DataRow drAcumultados = InsertRowExt(ref ldtResultados, ref lnFila, ref lnActual, lsIndexNA,
                            campoAnalytical, "Acumulado anterior",
                            campoDebe, tiAcumDebe, campoHaber, tiAcumHaber, campoSaldo, 0,
                            campoDebeDivisa, tiAcumDebeDivisa, campoHaberDivisa, tiAcumHaberDivisa,
                            campoSaldoDivisa,
                            0, "", 0, "", 0, "", 0, "", 0, "", 0, "", 0);
                        drAcumultados["GroupSageReports"] = lastCodigoPlan;
                        drAcumultados["empresa"] = drUltimo["empresa"];
                        drAcumultados["ejercicio"] = drUltimo["ejercicio"];
                        drAcumultados["debe"] = 0.0;
                        drAcumultados["haber"] = 0.0;
                        drAcumultados["saldo"] = 0.0;
                        drAcumultados["divisa_debe"] = 0.0;
                        drAcumultados["divisa_haber"] = 0.0;
                        drAcumultados["divisa_saldo"] = 0.0;
                        tiDebeST = tiDebeST + tiAcumDebe;
                        tiHaberST = tiHaberST + tiAcumHaber;
                        tiDebeDivisaST = tiDebeDivisaST + tiAcumDebeDivisa;
                        tiHaberDivisaST = tiHaberDivisaST + tiAcumHaberDivisa;
                    }
                }

                //Finalmente insertamos el total de la NA o codigo
                DataRow drDerniereSubtotal = InsertRowExt(ref ldtResultados, ref lnFila, ref lnActual, lsIndexNA,
                    campoAnalytical, "Total", campoDebe, tiDebeST, campoHaber, tiHaberST, campoSaldo, tiSaldoST,
                    campoDebeDivisa, tiDebeDivisaST, campoHaberDivisa, tiHaberDivisaST,
                    campoSaldoDivisa, 0, "", 0, "", 0, "", 0, "", 0, "", 0, "", 0);
                // Final code Total row, tagged with the last plan. Its movement-level columns are
                // zeroed like the other closing rows.
                drDerniereSubtotal["GroupSageReports"] = lastCodigoPlan;
                drDerniereSubtotal["debe"] = 0.0;
                drDerniereSubtotal["haber"] = 0.0;
                drDerniereSubtotal["saldo"] = 0.0;
                drDerniereSubtotal["divisa_debe"] = 0.0;
                drDerniereSubtotal["divisa_haber"] = 0.0;
                drDerniereSubtotal["divisa_saldo"] = 0.0;
                // The last code rolls into the plan totals before the plan TOTAL is written.
                tiDebeTotal = tiDebeTotal + tiDebeST;
                tiHaberTotal = tiHaberTotal + tiHaberST;
                tiSaldoTotal = tiSaldoTotal + tiSaldoST;
                tiDebeDivisaTotal = tiDebeDivisaTotal + tiDebeDivisaST;
                tiHaberDivisaTotal = tiHaberDivisaTotal + tiHaberDivisaST;
                tiSaldoDivisaTotal = tiSaldoDivisaTotal + tiSaldoDivisaST;

                tiAcumDebe = 0;
                tiAcumHaber = 0;
                tiAcumDebeDivisa = 0;
                tiAcumHaberDivisa = 0;


                if (incluirAcumulados)
                {
                    // Plan-wide opening amounts for the last plan. They are shown as a row but not
                    // added to the plan totals.
                    foreach (var fila in (from DataRow dr in ldtAnaliticaAcum.AsEnumerable()
                                          group dr by new
                                          {
                                              codplan = dr["codplan"].ToString()
                                          }
                        into g
                                          select new
                                          {
                                              g.Key.codplan,
                                              debe = g.Sum(x => Convert.ToDecimal(x[campoDebe])),
                                              haber = g.Sum(x => Convert.ToDecimal(x[campoHaber])),
                                              debe_divisa =
                                              g.Sum(x => Convert.ToDecimal(x[campoDebeDivisa])),
                                              haber_divisa =
                                              g.Sum(x => Convert.ToDecimal(x[campoHaberDivisa])),
                                              rows = g.ToList()
                                          }).Where(x => x.codplan == lastCodigoPlan))
                    {
                        tiAcumDebe = Convert.ToDecimal(fila.debe);
                        tiAcumHaber = Convert.ToDecimal(fila.haber);
                        tiAcumDebeDivisa = Convert.ToDecimal(fila.debe_divisa);
                        tiAcumHaberDivisa = Convert.ToDecimal(fila.haber_divisa);
                        break;
                    }

                    if (tiAcumDebe != 0 || tiAcumHaber != 0)
                    {
                        // Plan opening row for the last plan. tiSaldoST is passed as its balance,
                        // as in the loop.
                        DataRow drAcumultados = InsertRowExt(ref ldtResultados, ref lnFila, ref lnActual, lastCodigoPlan, "plananalitico", "Acumulado anterior",
                            campoDebe, tiAcumDebe, campoHaber, tiAcumHaber, campoSaldo, tiSaldoST,
                            campoDebeDivisa, tiAcumDebeDivisa, campoHaberDivisa, tiAcumHaberDivisa,
                            campoSaldoDivisa,
                            0, "", 0, "", 0, "", 0, "", 0, "", 0, "", 0);
                        drAcumultados["GroupSageReports"] = lastCodigoPlan;
                        drAcumultados["empresa"] = drUltimo["empresa"];
                        drAcumultados["ejercicio"] = drUltimo["ejercicio"];
                        drAcumultados["debe"] = 0.0;
                        drAcumultados["haber"] = 0.0;
                        drAcumultados["saldo"] = 0.0;
                        drAcumultados["divisa_debe"] = 0.0;
                        drAcumultados["divisa_haber"] = 0.0;
                        drAcumultados["divisa_saldo"] = 0.0;
                    }
                }

                //Finalmente insertamos el total del Plan Analitico
                DataRow drDerniereSubtotal2 = InsertRowExt(ref ldtResultados, ref lnFila, ref lnActual, lastCodigoPlan, "plananalitico", "TOTAL", campoDebe, tiDebeTotal, campoHaber,
                    tiHaberTotal,
                    campoSaldo, tiSaldoTotal, campoDebeDivisa, tiDebeDivisaTotal, campoHaberDivisa,
                    tiHaberDivisaTotal, campoSaldoDivisa, tiSaldoDivisaTotal, "", 0, "", 0, "", 0, "", 0, "", 0, "", 0);
                // Final plan TOTAL row. Unlike the loop's version, it is written whether or not
                // the last plan code is blank.
                drDerniereSubtotal2["GroupSageReports"] = lastCodigoPlan;
                drDerniereSubtotal2["empresa"] = drUltimo["empresa"];
                drDerniereSubtotal2["ejercicio"] = drUltimo["ejercicio"];
                drDerniereSubtotal2["debe"] = 0.0;
                drDerniereSubtotal2["haber"] = 0.0;
                drDerniereSubtotal2["saldo"] = 0.0;
                drDerniereSubtotal2["divisa_debe"] = 0.0;
                drDerniereSubtotal2["divisa_haber"] = 0.0;
                drDerniereSubtotal2["divisa_saldo"] = 0.0;
            }
        }


    }
    //Fin de la clase LibroMayor.cs
}
