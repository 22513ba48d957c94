/*
 * Reshapes the result table of the analytic-plan ledger extract in place for printing.
 * tratamientoSecundarias walks the rows once. It drops rows that AllCeros flags across the nine
 * amount columns, blanks repeated date, entry, account and plan values inside a group, and joins
 * codes with names. It then prunes rows by the chosen grouping level. tratamientoPlan removes
 * consecutive duplicate rows, copies level 1 amounts into debe, haber and saldo, and calls
 * InsertRow with a SUBTOTAL PLAN label whenever account, plan, entry or year changes.
 * TotalizarCuentaPlan adds year header and total rows and relies on the bold, debe, haber and
 * saldo columns that tratamientoPlan creates.
 */
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class ExtractoPlanesAnaliticos : Listados
    {
        /// <summary>
        /// Reads the grouping mode from _tipoAgrupacion and _lColNivel2Visible. An empty table
        /// returns before any column is added, so callers cannot count on codigona1, codigona2 or
        /// totcuenta existing afterwards.
        /// </summary>
        private void tratamientoSecundarias(ref DataTable ldtResultados)
        {
            if (ldtResultados.Rows.Count == 0)
                return;

            List<string> ColsSaldoCero = null;
            if (_tipoAgrupacion == eTipoAgrupacion.TodosNiveles)
            {
                ColsSaldoCero = new List<string>() { "debena1", "haberna1", "saldona1" };
                if (_lColNivel2Visible)
                {
                    ColsSaldoCero.Add("debena2");
                    ColsSaldoCero.Add("haberna2");
                    ColsSaldoCero.Add("saldona2");
                }
            }
            if (_tipoAgrupacion == eTipoAgrupacion.NivelAnalitico1)
            {
                ColsSaldoCero = new List<string>() { "debena1", "haberna1", "saldona1" };
            }
            if (_tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2)
            {
                ColsSaldoCero = new List<string>() { "debena2", "haberna2", "saldona2" };
            }
            if (_tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico)//cod.analitico
            {
                ColsSaldoCero = new List<string>() { "debeCA", "haberCA", "saldoCA" };
            }

            // Ensures both level code columns exist as text so the code-and-name join further down
            // can write into them.
            if (!ldtResultados.Columns.Contains("codigona1"))
            {
                ldtResultados.Columns.Add("codigona1");
                ldtResultados.Columns["codigona1"].SetOrdinal(ldtResultados.Columns.IndexOf("codigona1"));
            }
            if (!ldtResultados.Columns.Contains("codigona2"))
            {
                ldtResultados.Columns.Add("codigona2");
                ldtResultados.Columns["codigona2"].SetOrdinal(ldtResultados.Columns.IndexOf("codigona2"));
            }

            // Loop state carried from row to row: codaux, codaux1 and codaux4 hold the entry,
            // account and year of the current group, and codaux3 holds the group's starting
            // balance. codplan and codna1 hold the last plan and level 1 code, and codif the index
            // where that plan or group began. codaux2 and codaux5 hold the previous row's year and
            // line.
            var codaux = "";
            var codplan = "";
            var codna1 = "";
            var linea = "";
            int codif = 0;
            bool subt = false;
            string codaux1 = "";
            string codaux2 = "";
            string codaux3 = "";
            string codaux4 = "";
            string ejerciciowhile = "";
            string codaux5 = "";

            #region totalCuenta
            // DataColumnCollection.Add throws DuplicateNameException if totcuenta already exists,
            // so this method cannot run twice on one table, nor after tratamientoPlan, which adds
            // the same column.
            DataColumn total = new DataColumn("totcuenta", typeof(string));
            ldtResultados.Columns.Add(total);
            #endregion

            // x advances only at the bottom, so when a row is removed the following row slides
            // into index x and is examined next.
            for (int x = 0; x < ldtResultados.Rows.Count;)
            {
                var rowUltima = ldtResultados.Rows[x];

                // rowaux and rowUltima refer to the same DataRow, so any read of rowaux sees
                // values already changed on rowUltima in this pass.
                var rowaux = ldtResultados.Rows[x];
                ejerciciowhile = Convert.ToString(rowUltima["ejercicio"]);

                #region Columnas que no se visualizarán
                // Rows flagged by AllCeros are removed before any group state is updated, so they
                // never start or continue a group.
                if (AllCeros(rowUltima, "debena1", "haberna1", "saldona1",
                                         "debena2", "haberna2", "saldona2",
                                         "debeCA", "haberCA", "saldoCA"))
                {
                    ldtResultados.Rows.Remove(rowUltima);
                    ldtResultados.AcceptChanges();
                    continue;
                }
                #endregion

                #region Oculto Repetidos
                subt = false;
                // Every row that passes the zero check gets GroupSageReports set to "1".
                rowUltima["GroupSageReports"] = "1";
                linea = rowUltima["linea"].ToString();

                // A row starts a new group when entry, account or year differs from the remembered
                // group. Otherwise it continues the group and is blanked in the else branch.
                // Example: rows (asiento 5, cuenta 430), (5, 430), (6, 430) give a start, a
                // continuation and a new start.
                if (codaux != Convert.ToString(rowUltima["asiento"])
                    || codaux1 != Convert.ToString(rowUltima["cuenta"])
                    || codaux4 != Convert.ToString(rowUltima["ejercicio"]))
                {
                    //Guarda última fila de la cuenta para poder insertar un total
                    if (codaux1 != Convert.ToString(rowUltima["cuenta"]) && codaux1 != "")
                    {
                        // subt marks a move from a non-empty previous account to a different one,
                        // and it keeps the account visible in the vertical-total block below.
                        subt = true;
                    }
                    codaux = Convert.ToString(rowUltima["asiento"]);
                    codplan = Convert.ToString(rowUltima["codplan"]);
                    codna1 = Convert.ToString(rowUltima["codigona1"]);
                    // Remembers the level 1 balance of the group's first row, or the level 2 or
                    // analytic-code balance for those groupings. In the else branch, continuation
                    // rows with an equal balance keep the account in totcuenta.
                    codaux3 = Convert.ToString(rowUltima[_tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2 ? "saldona2" : _tipoAgrupacion == eTipoAgrupacion.CodigoAnalitico ? "saldoCA" : "saldona1"]);
                    // codif points at the group's first row. The level 1 amount rewrite further
                    // down targets this index.
                    codif = ldtResultados.Rows.IndexOf(rowUltima);

                    #region total cuenta
                    // Group starts carry the account in totcuenta and the entry in asientohide, so
                    // these values survive after the visible cuenta or asiento is blanked.
                    rowUltima["totcuenta"] = rowUltima["cuenta"];
                    rowUltima["asientohide"] = rowUltima["asiento"];
                    rowUltima["GroupSageReports"] = "1";
                    #endregion totcuenta

                    #region para total vertical
                    // Same account with a new entry: when the year is also unchanged, the visible
                    // account and name are blanked, so an account is printed once per year. The
                    // IndexOf check leaves the table's first row untouched.
                    if (codaux1 == Convert.ToString(rowUltima["cuenta"])
                        && ldtResultados.Rows.IndexOf(rowUltima) != 0 && !subt)
                    {
                        codaux1 = Convert.ToString(rowUltima["cuenta"]);
                        if (codaux4 == Convert.ToString(rowUltima["ejercicio"]))
                        {
                            rowUltima["cuenta"] = "";
                            rowUltima["denominacion"] = "";
                        }
                        codaux4 = Convert.ToString(rowUltima["ejercicio"]);
                    }
                    if (codaux1 != Convert.ToString(rowUltima["cuenta"])
                        || codaux4 != Convert.ToString(rowUltima["ejercicio"]))
                    {
                        rowUltima["GroupSageReports"] = "1";
                    }

                    // Only an account that stayed visible updates the remembered account and year.
                    // Blanked rows leave them as they were.
                    if (Convert.ToString(rowUltima["cuenta"]) != "")
                    {
                        codaux1 = Convert.ToString(rowUltima["cuenta"]);
                        codaux4 = Convert.ToString(rowUltima["ejercicio"]);
                    }
                    #endregion
                }
                else
                {
                    switch (_tipoAgrupacion)
                    {
                        case eTipoAgrupacion.NivelAnalitico1:
                            // codaux3 holds the group start's balance of the grouping's level.
                            if (codaux3 == Convert.ToString(rowUltima["saldona1"]))
                            {
                                codaux1 = Convert.ToString(rowUltima["cuenta"]);
                                codaux4 = Convert.ToString(rowUltima["ejercicio"]);
                                rowUltima["totcuenta"] = rowUltima["cuenta"];
                                rowUltima["asientohide"] = rowUltima["asiento"];
                            }
                            break;
                        case eTipoAgrupacion.NivelAnalitico2:
                            if (codaux3 == Convert.ToString(rowUltima["saldona2"]))
                            {
                                codaux1 = Convert.ToString(rowUltima["cuenta"]);
                                codaux4 = Convert.ToString(rowUltima["ejercicio"]);
                                rowUltima["totcuenta"] = rowUltima["cuenta"];
                                rowUltima["asientohide"] = rowUltima["asiento"];
                            }
                            break;
                        case eTipoAgrupacion.CodigoAnalitico:
                            if (codaux3 == Convert.ToString(rowUltima["saldoCA"]))
                            {
                                codaux1 = Convert.ToString(rowUltima["cuenta"]);
                                codaux4 = Convert.ToString(rowUltima["ejercicio"]);
                                rowUltima["totcuenta"] = rowUltima["cuenta"];
                                rowUltima["asientohide"] = rowUltima["asiento"];
                            }
                            break;
                    }
                    // Every continuation row loses its date, entry, account, name and definition,
                    // leaving only the analytic columns under the group's first row.
                    rowUltima["fecha"] = DBNull.Value;
                    rowUltima["asiento"] = DBNull.Value;
                    rowUltima["cuenta"] = "";
                    rowUltima["denominacion"] = "";
                    rowUltima["definicion"] = "";
                    // A plan change inside a group restarts plan tracking and moves codif to this
                    // row.
                    if (codplan != Convert.ToString(rowUltima["codplan"]))
                    {
                        #region plan1
                        codplan = Convert.ToString(rowUltima["codplan"]);
                        codna1 = Convert.ToString(rowUltima["codigona1"]);
                        var codna2 = Convert.ToString(rowUltima["codigona2"]);
                        var CodAna = Convert.ToString(rowUltima["codigoanalitico"]);
                        codif = ldtResultados.Rows.IndexOf(rowUltima);
                        #endregion plan1
                    }
                    else
                    {
                        //no visualizaremos plan analítico si es de una misma agrupación
                        if (_tipoAgrupacion != eTipoAgrupacion.Plan)
                            rowUltima["nomplan"] = "";
                        //si el nivel analitico 2 está visible no visualizaremos el código del nivel anluitico 1
                        if (_lColNivel2Visible && codna1 == Convert.ToString(rowUltima["codigona1"]))
                        {
                            if (linea == codaux5)
                            {
                                rowUltima["codigona1"] = "";
                                rowUltima["nombrena1"] = "";
                                rowUltima["debena1"] = 0;
                                rowUltima["haberna1"] = 0;
                                rowUltima["saldona1"] = 0;
                            }

                            // Writes the level 1 amounts of the row at codif back through
                            // Convert.ToDecimal. This expects non-null values there, because
                            // converting DBNull throws InvalidCastException.
                            ldtResultados.Rows[codif]["debena1"] = Convert.ToDecimal(ldtResultados.Rows[codif]["debena1"]);
                            ldtResultados.Rows[codif]["haberna1"] = Convert.ToDecimal(ldtResultados.Rows[codif]["haberna1"]);
                            ldtResultados.Rows[codif]["saldona1"] = Convert.ToDecimal(ldtResultados.Rows[codif]["saldona1"]);
                        }
                        else
                        {
                            // A new level 1 code within the same plan becomes the one that later
                            // rows are compared with.
                            codna1 = Convert.ToString(rowUltima["codigona1"]);
                        }
                    }
                }
                #endregion

                #region juntar codigo y nombre
                // The plan code is padded to 5 characters before the name is appended. For
                // example, codplan "12" with nomplan "Ventas" gives "12   Ventas". When nomplan is
                // empty, plananalitico is cleared instead.
                if (!string.IsNullOrEmpty(Convert.ToString(rowUltima["nomplan"])))
                {
                    rowUltima["plananalitico"] = Convert.ToString(rowUltima["codplan"]).PadRight(5, ' ') + Convert.ToString(rowUltima["nomplan"]);
                }
                else
                {
                    rowUltima["plananalitico"] = "";
                }
                // Level codes are padded to 7 characters and followed by their names. This runs on
                // every row, including rows whose code was blanked above.
                rowUltima["codigona1"] = Convert.ToString(rowUltima["codigona1"]).PadRight(7, ' ') + Convert.ToString(rowUltima["nombrena1"]);
                rowUltima["codigona2"] = Convert.ToString(rowUltima["codigona2"]).PadRight(7, ' ') + Convert.ToString(rowUltima["nombrena2"]);
                #endregion

                //Almacenamos las variables para saltar al siguiente valor hasta que no cambie el ejercicio
                //Ocultar repetidos de la fecha, cuentas y asientos por cada ejercicio
                if (ejerciciowhile != codaux2
                    && _tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2)
                {
                    // Runs only for NivelAnalitico2 and only when this row's year differs from the
                    // previous row's (codaux2). Because rowaux is this same row, the columns
                    // receive its own current values as text.
                    rowUltima["ejercicio"] = ejerciciowhile;
                    rowUltima["cuenta"] = rowaux["cuenta"].ToString();
                    rowUltima["fecha"] = rowaux["fecha"].ToString();
                    rowUltima["denominacion"] = rowaux["denominacion"].ToString();
                    rowUltima["asiento"] = rowaux["asiento"].ToString();
                }

                // Remembers this row's line and year for the comparisons made on the next row.
                codaux5 = linea;
                codaux2 = ejerciciowhile;

                x++;
            }

            #region nivel analitico 1
            // Post-pass for NivelAnalitico1. rowTotHoriz is a detached copy used only to read
            // values. A row whose level 1 code is empty text and whose saldona1 text parses to
            // zero is deleted, and AcceptChanges then removes it from Rows.
            if (_tipoAgrupacion == eTipoAgrupacion.NivelAnalitico1)
            {
                DataRow rowTotHoriz = ldtResultados.NewRow();
                DataRow nDr = ldtResultados.NewRow();
                for (int i = 0; i < ldtResultados.Rows.Count; i++)
                {
                    nDr = ldtResultados.Rows[i];
                    rowTotHoriz.ItemArray = nDr.ItemArray.Clone() as object[];
                    if (rowTotHoriz["codigona1"].ToString() == ""
                        && Convert.ToDecimal(rowTotHoriz["saldona1"].ToString()) == 0)
                    {
                        nDr.Delete();
                        ldtResultados.AcceptChanges();
                    }
                }
            }
            #endregion

            if (_tipoAgrupacion == eTipoAgrupacion.NivelAnalitico2)
            {
                DataRow rowTotHoriz = ldtResultados.NewRow();
                DataRow nDr = ldtResultados.NewRow();
                // For NivelAnalitico2, the year column also goes into the list handed to
                // IfCeroRemove.
                ColsSaldoCero.Add("ejercicio");
                for (int i = 0; i < ldtResultados.Rows.Count; i++)
                {
                    nDr = ldtResultados.Rows[i];
                    rowTotHoriz.ItemArray = nDr.ItemArray.Clone() as object[];
                    if (rowTotHoriz["codigona2"].ToString() == ""
                        && Convert.ToDecimal(rowTotHoriz["saldona2"].ToString()) == 0)
                    {
                        nDr.Delete();
                        ldtResultados.AcceptChanges();
                    }
                }
            }

            // ColsSaldoCero reaches IfCeroRemove as null when the grouping matched none of the
            // modes tested at the start.
            IfCeroRemove(ldtResultados, ColsSaldoCero);
        }

        /// <summary>
        /// Sets each named column to DBNull. Every name must exist in the row's table, or the
        /// indexer throws ArgumentException.
        /// </summary>
        private void VaciarRow(DataRow ldr, string[] v)
        {
            foreach (var c in v)
            {
                ldr[c] = DBNull.Value;
            }
        }

        /// <summary>
        /// ldr, ldr1 and codaux start as rows from NewRow that are never added. ldr is then
        /// reassigned to each real row, while ldr1 and codaux serve only as snapshots of the
        /// current and previous row's original values.
        /// </summary>
        private void tratamientoPlan(ref DataTable ldtResultados)
        {
            DataRow ldr = ldtResultados.NewRow();
            DataRow ldr1 = ldtResultados.NewRow();
            DataRow codaux = ldtResultados.NewRow();

            #region negrita

            // bold, totplan and totcuenta are added unconditionally, so Columns.Add throws
            // DuplicateNameException if any of them already exists, for example a totcuenta left
            // by tratamientoSecundarias.
            DataColumn BOLDS = new DataColumn("bold", typeof(bool));
            ldtResultados.Columns.Add(BOLDS);

            DataColumn total = new DataColumn("totplan", typeof(string));
            ldtResultados.Columns.Add(total);

            DataColumn totalcuenta = new DataColumn("totcuenta", typeof(string));
            ldtResultados.Columns.Add(totalcuenta);

            // debe, haber and saldo are added only when missing. They receive the level 1 amounts
            // below and are what TotalizarCuentaPlan sums.
            if (!ldtResultados.Columns.Contains("debe"))
            {
                var colDebe = new DataColumn("debe", typeof(decimal));
                ldtResultados.Columns.Add(colDebe);
            }
            if (!ldtResultados.Columns.Contains("haber"))
            {
                var colHaber = new DataColumn("haber", typeof(decimal));
                ldtResultados.Columns.Add(colHaber);
            }
            if (!ldtResultados.Columns.Contains("saldo"))
            {
                var colSaldo = new DataColumn("saldo", typeof(decimal));
                ldtResultados.Columns.Add(colSaldo);
            }

            #endregion

            #region primer oculto

            int x = 0, codif = 0;
            string codaux1 = "", codaux2 = "", codaux3 = "", codaux4 = "";
            string codaux5 = "", codaux6 = "", codaux7 = "", codaux8 = "";

            // The empty check comes after the columns are added, so even an empty table leaves
            // with the new columns.
            if (ldtResultados.Rows.Count == 0)
                return;
            //Valores del siguiente registro
            codaux2 = ldtResultados.Rows[x]["cuenta"].ToString().Trim();
            // Seeds the comparison keys from the first row, which is always kept.
            codaux1 = ldtResultados.Rows[x]["codplan"].ToString().Trim();
            codaux4 = ldtResultados.Rows[x]["codigona1"].ToString().Trim();
            codaux3 = ldtResultados.Rows[x]["asiento"].ToString().Trim();
            codaux7 = ldtResultados.Rows[x]["saldona1"].ToString().Trim();
            codaux8 = ldtResultados.Rows[x]["linea"].ToString().Trim();

            ldtResultados.Rows[x]["debe"] = ldtResultados.Rows[x]["debena1"];
            ldtResultados.Rows[x]["haber"] = ldtResultados.Rows[x]["haberna1"];
            ldtResultados.Rows[x]["saldo"] = ldtResultados.Rows[x]["saldona1"];

            x++;

            //Recorre el resultado y elimina los repetidos
            while (x < ldtResultados.Rows.Count)
            {
                // A row equal to the last kept row on trimmed account, entry, plan, level 1 code,
                // level 1 balance and line is a duplicate. Delete plus AcceptChanges removes it,
                // and x is not advanced, so the next row is tested at the same index. Example: two
                // rows for cuenta 430, asiento 5, linea 1 with the same balance leave one.
                if (codaux2 == ldtResultados.Rows[x]["cuenta"].ToString().Trim()
                      && codaux3 == ldtResultados.Rows[x]["asiento"].ToString().Trim()
                      && codaux1 == ldtResultados.Rows[x]["codplan"].ToString().Trim()
                      && codaux4 == ldtResultados.Rows[x]["codigona1"].ToString().Trim()
                      && codaux7 == ldtResultados.Rows[x]["saldona1"].ToString().Trim()
                      && codaux8 == ldtResultados.Rows[x]["linea"].ToString().Trim())
                {
                    ldtResultados.Rows[x].Delete();
                    ldtResultados.AcceptChanges();
                }
                else
                {
                    // Kept rows copy their level 1 amounts into debe, haber and saldo and become
                    // the new comparison reference.
                    ldtResultados.Rows[x]["debe"] = ldtResultados.Rows[x]["debena1"];
                    ldtResultados.Rows[x]["haber"] = ldtResultados.Rows[x]["haberna1"];
                    ldtResultados.Rows[x]["saldo"] = ldtResultados.Rows[x]["saldona1"];

                    codaux2 = ldtResultados.Rows[x]["cuenta"].ToString().Trim();
                    codaux1 = ldtResultados.Rows[x]["codplan"].ToString().Trim();
                    codaux4 = ldtResultados.Rows[x]["codigona1"].ToString().Trim();
                    codaux3 = ldtResultados.Rows[x]["asiento"].ToString().Trim();
                    codaux7 = ldtResultados.Rows[x]["saldona1"].ToString().Trim();
                    codaux8 = ldtResultados.Rows[x]["linea"].ToString().Trim();
                    x++;
                }
            }
            #endregion

            // Second pass: totdebe, totHaber and totSaldo accumulate level 1 amounts over a run of
            // rows that share account, plan, entry and year. InsertRow is called with those totals
            // when the run ends.
            x = 0;
            decimal totdebe = 0;
            decimal totHaber = 0;
            decimal totSaldo = 0;
            bool subt = true;
            string codigo = string.Empty;
            string codigoX = string.Empty;
            string cuentaA = string.Empty;
            List<string> codlistas = new List<string>();
            while (x < ldtResultados.Rows.Count)
            {
                #region id de cuenta y plan
                ldr = ldtResultados.Rows[x];
                ldr1.ItemArray = ldr.ItemArray.Clone() as object[];
                // The first row opens the first run. Its amounts seed the totals here and are not
                // added again below.
                if (x == 0)
                {
                    codaux4 = ldr1["cuenta"].ToString().Trim();
                    codaux1 = ldr1["codplan"].ToString().Trim();
                    codaux3 = ldr1["asiento"].ToString().Trim();
                    codaux5 = ldr1["ejercicio"].ToString().Trim();
                    codigo = codaux1;
                    codigoX = codaux1;
                    cuentaA = codaux4;
                    totdebe = Convert.ToDecimal(ldr["debena1"]);
                    totHaber = Convert.ToDecimal(ldr["haberna1"]);
                    totSaldo = Convert.ToDecimal(ldr["saldona1"]);
                }
                codigo = ldr["codplan"].ToString();
                string cuentahide = ldr["cuentahide"].ToString(); //grupo la cuenta
                // codlistas is emptied whenever cuentahide differs from the previous row's value.
                if (cuentahide != cuentaA)
                {
                    codlistas.Clear();
                }
                #endregion

                if (x > 0)
                {
                    #region para insertar el total del plan
                    if (codaux4 != ldr1["cuenta"].ToString().Trim()
                            || codaux1 != ldr1["codplan"].ToString().Trim()
                            || codaux3 != ldr1["asiento"].ToString().Trim()
                            || codaux5 != ldr1["ejercicio"].ToString().Trim())
                    {
                        // A key change closes the previous run. Example: rows with debena1 10 and
                        // 5, then a row with another asiento, pass totdebe 15 to InsertRow, and
                        // the totals restart from the new row. InsertRow receives x and codif by
                        // reference, so the loop continues from the position it leaves.
                        InsertRow(ref ldtResultados, ref codif, ref x, codaux1, codaux4, totdebe,
                                  totHaber, totSaldo, "plananalitico", "SUBTOTAL PLAN");

                        //si inserta el total del plan subt = true , si no inserta subt = false
                        subt = true;
                        codaux4 = ldr1["cuenta"].ToString().Trim();
                        codaux1 = ldr1["codplan"].ToString().Trim();
                        //codaux3 se queda con el estático(num asiento)
                        codaux3 = ldr1["asiento"].ToString().Trim();
                        totdebe = 0;
                        totHaber = 0;
                        totSaldo = 0;
                        totdebe = Convert.ToDecimal(ldr1["debena1"]);
                        totHaber = Convert.ToDecimal(ldr1["haberna1"]);
                        totSaldo = Convert.ToDecimal(ldr1["saldona1"]);

                    }
                    else
                    {
                        subt = false;
                        totdebe = totdebe + Convert.ToDecimal(ldr1["debena1"]);
                        totHaber = totHaber + Convert.ToDecimal(ldr1["haberna1"]);
                        totSaldo = totSaldo + Convert.ToDecimal(ldr1["saldona1"]);
                    }
                    #endregion

                    //Ocultar repetidos ya que se juntan las líneas
                    if (codaux["cuenta"].ToString() == ldr1["cuenta"].ToString()
                        && codaux5 == ldr1["ejercicio"].ToString().Trim())
                    {
                        // codaux holds the previous row's values from before blanking, and codaux5
                        // still holds its year. So an account repeated within one year is hidden
                        // on every row after the first.
                        ldr["cuenta"] = "";
                        ldr["denominacion"] = "";
                    }
                    if (codaux["asiento"].ToString() == ldr1["asiento"].ToString()
                        && codaux["cuenta"].ToString() == ldr1["cuenta"].ToString()
                        && codaux5 == ldr1["ejercicio"].ToString().Trim())
                    {
                        // When entry, account and year all match the previous row, the date, entry
                        // and definition are hidden as well.
                        ldr["fecha"] = DBNull.Value;
                        ldr["asiento"] = DBNull.Value;
                        ldr["definicion"] = "";
                    }
                    // These columns take the row's original account, plan and entry from ldr1. The
                    // name totCuenta resolves to the totcuenta column because DataTable column
                    // lookup falls back to a case-insensitive match.
                    ldr["totCuenta"] = ldr1["cuenta"].ToString();
                    ldr["totplan"] = ldr1["codplan"].ToString();
                    ldr["asientohide"] = ldr1["asiento"].ToString();

                    codaux5 = ldr1["ejercicio"].ToString().Trim();
                }

                ldr["asientohide"] = ldr1["asiento"].ToString();

                // subt starts true, so the first row also gets totCuenta and totplan. For later
                // rows the same values were already written above.
                if (subt)
                {
                    ldr["totCuenta"] = ldr1["cuenta"].ToString();
                    ldr["totplan"] = ldr1["codplan"].ToString();
                }
                // Unlike tratamientoSecundarias, every row gets the joined plan code and name
                // here, even when nomplan is empty.
                ldr["plananalitico"] = Convert.ToString(ldr["codplan"]).PadRight(5, ' ') + Convert.ToString(ldr["nomplan"]);
                codigoX = codigo;
                cuentaA = cuentahide;
                // Snapshot of this row's original values, used for the next row's repeat checks
                // and for the final subtotal.
                codaux.ItemArray = ldr1.ItemArray.Clone() as object[];
                x++;
            }

            // After the loop, codaux holds the last processed row's values. The final run's
            // subtotal is inserted only when some total is positive. For example, totals of 0, 0
            // and -20 add no row.
            codaux1 = Convert.ToString(codaux["codplan"]);
            codaux4 = Convert.ToString(codaux["cuenta"]);
            if (totdebe > 0 || totHaber > 0 || totSaldo > 0)
            {
                InsertRow(ref ldtResultados, ref codif, ref x, codaux1, codaux4, totdebe,
                      totHaber, totSaldo, "plananalitico", "SUBTOTAL PLAN");
            }
        }

        /// <summary>
        /// Adds a header row carrying the year before each year's rows and a bold TOTAL row when
        /// the year changes. When grouped by more than one year, it also adds a last-year total and
        /// a TOTAL FINAL row at the end.
        /// </summary>
        private void TotalizarCuentaPlan(ref DataTable ldtResultados)
        {
            if (ldtResultados.Rows.Count == 0)
                return;

            //Saco en codListados los planes que tenemos en el informe
            List<string> codListado = new List<string>();
            // Distinct non-empty plan codes in first-seen order. Only the first one is used below.
            foreach (DataRow fila in ldtResultados.Rows)
            {
                string codigoPlan = fila["codplan"].ToString();
                if (codigoPlan != "" && !codListado.Contains(codigoPlan))
                {
                    codListado.Add(codigoPlan);
                }
            }

            //Inicializo Totales Ejercicio
            string[] valoresPlano = new string[] { "debe", "haber", "saldo" };

            //Diccionario para guardar los totales de cada columna por ejercicio
            Dictionary<string, decimal> ejercicios = new Dictionary<string, decimal>();

            //Diccionario para guardar los totales finales de cada columna por ejercicio
            Dictionary<string, decimal> ejerciciosFinal = new Dictionary<string, decimal>();

            //Inicializo los dos diccionarios de variables
            foreach (var valor in valoresPlano)
            {
                // Both dictionaries use the keys debe, haber and saldo. ejercicios is reset at
                // each year change, and ejerciciosFinal never is.
                ejercicios[valor] = 0.0m;
                ejerciciosFinal[valor] = 0.0m;
            }

            int i = 0;
            //Guardo en "ejercicio" el primer ejercicio del informe
            var ejercicio = ldtResultados.Rows[0]["ejercicio"].ToString();

            //Creo nueva fila para guardar el primer ejercicio
            var ejerciciolist = ldtResultados.Rows[0]["ejercicio"].ToString();

            // The header row for the first year goes to index 0, so the loop starts at 1 with the
            // original first row.
            var filaNueva = ldtResultados.NewRow();
            filaNueva["ejercicio"] = ejercicio;
            ldtResultados.Rows.InsertAt(filaNueva, i);
            i++;

            //Recorremos el informe y si cambia el ejercicio, insertamons una fila, totalizamos columnas del ejercicio anterior y limpiamos totales
            for (; i < ldtResultados.Rows.Count; i++)
            {
                DataRow fila = ldtResultados.Rows[i];

                // Rows with an empty year keep the year of the last row that had one.
                if (fila["ejercicio"].ToString() != "")
                {
                    //Fila que no es un total plan
                    ejercicio = fila["ejercicio"].ToString();
                }

                // In the else branch, only rows whose plananalitico equals "TOTAL PLAN  " followed
                // by the first plan code add to the totals. If no row has a plan code, codListado
                // is empty and reaching that test throws ArgumentOutOfRangeException.
                var plan = fila["plananalitico"].ToString();
                // On a year change, the previous year's total and the new year's header are
                // inserted at i, each followed by i++. After the loop's own increment, the row
                // that triggered the change is passed over and is not tested as a plan total.
                if (ejercicio != "" && ejercicio != ejerciciolist)
                {
                    //Insertamos fila de total de ejercicio anterior
                    DataRow fila1 = ldtResultados.NewRow();
                    fila1["bold"] = true;
                    fila1["ejercicio"] = "TOTAL " + ejerciciolist;
                    foreach (var valor in valoresPlano)
                    {
                        fila1[valor] = ejercicios[valor];
                    }
                    // saldo is recomputed as debe minus haber, overwriting the summed saldo. For
                    // example, 100 and 40 give 60.
                    fila1["saldo"] = ejercicios["debe"] - ejercicios["haber"];
                    ldtResultados.Rows.InsertAt(fila1, i);
                    i++;
                    //Inicializamos ejercicios a cero ara saber los totales del ejercicio actual
                    ejercicios.Keys.ToList().ForEach(x => ejercicios[x] = 0.0m);

                    //Insertamos fila con el ejercicio actual
                    DataRow fila2 = ldtResultados.NewRow();
                    fila2["ejercicio"] = ejercicio;
                    ldtResultados.Rows.InsertAt(fila2, i);
                    i++;
                }
                else if (plan == "TOTAL PLAN  " + codListado[0])
                {
                    //añadimos a total ejercicio
                    //Controlamos que el plan esté dentro de la agrupación
                    foreach (var valor in valoresPlano)
                    {
                        ejercicios[valor] += Convert.ToDecimal(fila[valor]);
                        ejerciciosFinal[valor] += Convert.ToDecimal(fila[valor]);
                    }
                }
                // ejerciciolist trails to the year in force, so the next row is compared with this
                // one.
                ejerciciolist = ejercicio;
            }

            //Insertamos fila con los totales del último ejercicio
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1)
            {
                // Closing rows are added only when _lAgrupadoporejercicio is set and _Ejercicios
                // has more than one entry. Otherwise the last year gets no total row. Both rows
                // are appended at the end, with saldo recomputed as debe minus haber.
                DataRow fila3 = ldtResultados.NewRow();
                fila3["bold"] = true;
                fila3["ejercicio"] = "TOTAL " + ejerciciolist;
                foreach (var valor in valoresPlano)
                {
                    fila3[valor] = ejercicios[valor];
                }
                fila3["saldo"] = ejercicios["debe"] - ejercicios["haber"];
                ldtResultados.Rows.Add(fila3);


                //Insertamos fila con el Total final en el que se suman los totales de todos los ejercicios
                DataRow fila4 = ldtResultados.NewRow();
                // TOTAL FINAL sums every counted plan-total row across all years. For example,
                // yearly debe values of 100 and 50 give 150.
                fila4["bold"] = true;
                fila4["ejercicio"] = "TOTAL FINAL";
                foreach (var valor in valoresPlano)
                {
                    fila4[valor] = ejerciciosFinal[valor];
                }
                fila4["saldo"] = ejerciciosFinal["debe"] - ejerciciosFinal["haber"];
                ldtResultados.Rows.Add(fila4);
            }
        }
    }
}
