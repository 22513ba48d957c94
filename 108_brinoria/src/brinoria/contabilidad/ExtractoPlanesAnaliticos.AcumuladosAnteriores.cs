/*
 * Builds the "ACUMUL. ANT." rows that carry prior-period amounts into the analytic-plan extract,
 * and the bold summary and yearly total rows of its result table. tratamientoAcumuladosAnteriores
 * sums a prior-period table per account and plan into new result rows. When the order is by
 * analytic plan, it places each one through InsertarAcumulado before the result rows of the same
 * account. tratamientoAcumuladosAnterioresPlan relabels the bold rows of a prior-period table,
 * adds their analytic amounts into the matching result row and inserts a copy just before it.
 * InsertRowEx, InsertRowExt and InsertRow insert bold summary rows at a row index passed by
 * reference and advance it, so the caller's loop keeps its place. tratamientoTotalizarYears3
 * splits the results by fiscal year with heading rows, yearly totals and a final total, relying on
 * the table having a "bold" column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Clases;


namespace brinoria.contabilidad
{
    public partial class ExtractoPlanesAnaliticos : Listados
    {
        #region Tratamiento Acumulados Anteriores
        /// <summary>
        /// Works in three passes over the prior-period table: it collects one detached result row
        /// per account and plan, then fills each with totals from two LINQ groupings, then inserts
        /// the filled rows into tdtResultados.
        /// </summary>
        private void tratamientoAcumuladosAnteriores(ref DataTable tdtResultados, ref DataTable tdtAcumuladosAnterior)
        {
            //Parches Columnas 
            Dictionary<string, DataRow> dictTableFull = new Dictionary<string, DataRow>();
            // camposFull are filled from the per-line grouping and campos2Full from the
            // per-account grouping; both lists are also the columns zeroed when null and copied
            // into the new rows.
            string[] camposFull = new string[] { "debe", "haber", "saldo", "debena1", "haberna1", "saldona1" };
            string[] campos2Full = new string[] { "debena2", "haberna2", "saldona2","debeCA","haberCA","saldoCA" };
            // Only the camposFull keys are added here; the campos2Full keys come into being
            // through the indexer assignments in the reset loop further down, which must run
            // before any += on them.
            Dictionary<string, decimal> dictTotales = new Dictionary<string, decimal>();

            foreach (var camp in camposFull)
            {
                dictTotales.Add(camp, 0.0M);
            }

            int iNum = 0;
            // Holds, for each dictionary key, the length of its account part, since the key is the
            // plain concatenation of account and plan with no separator.
            Dictionary<string, int> dictLongCuenta = new Dictionary<string, int>();
            foreach (DataRow item in tdtAcumuladosAnterior.Rows)
            {
                string cod = item["cuentahide"].ToString();
                string plan = item["codplan"].ToString();
                // Example: account "5720" with plan "P1" gives key "5720P1", and the length 4
                // stored with it splits it back later.
                string hashInd = cod + plan;
                if (!string.IsNullOrEmpty(hashInd))
                {
                    // iNum keeps the length of the last account code read. Each key's own account
                    // length is kept in dictLongCuenta, and the keys are later split at that
                    // offset, so account codes of different lengths split correctly.
                    iNum = cod.Length;

                    if (!dictTableFull.ContainsKey(hashInd))
                    {
                        // The row comes from tdtResultados.NewRow(), so it has the result table's
                        // columns but stays detached until InsertarAcumulado inserts it.
                        dictTableFull.Add(hashInd, tdtResultados.NewRow());
                        dictLongCuenta.Add(hashInd, cod.Length);
                    }
                }

                // Null amounts are replaced by zero in the source table itself, because
                // Field<decimal> in the sums below throws on DBNull; this runs for every source
                // row, keyed or not.
                foreach (string item2 in camposFull)
                {
                    if (item[item2] == DBNull.Value)
                    {
                        item[item2] = 0.0M;
                    }
                }
                foreach (string item3 in campos2Full)
                {
                    if (item[item3] == DBNull.Value)
                    {
                        item[item3] = 0.0M;
                    }
                }

            }

            foreach (var item in dictTableFull)
            {
                // With key "5720P1" and stored length 4, cuenta becomes "5720" and plan becomes
                // "P1".
                string cuenta = item.Key.Substring(0, dictLongCuenta[item.Key]);
                string plan = item.Key.Substring(dictLongCuenta[item.Key]);

                // Totals restart for every key so that each row only gets the amounts of its own
                // account and plan.
                foreach (var campo in camposFull)
                {
                    dictTotales[campo] = 0.0M;
                }
                foreach (var campo in campos2Full)
                {
                    dictTotales[campo] = 0.0M;
                }

                //Separamos las operaciones de los cálculos de Analítica y de asientos sin distribución
                DataTable listCuentasDistribuidas = (from c in tdtAcumuladosAnterior.AsEnumerable()
                                                     group c by new
                                                     {
                                                         // Including linea in the key yields one summed row
                                                         // per line of the account and plan; the loop below
                                                         // adds those lines back together.
                                                         codplan = c.Field<string>("codplan"),
                                                         cuenta = c.Field<string>("cuentahide"),
                                                         linea = c.Field<string>("linea")
                                                     } into gcs
                                                     select new
                                                     {
                                                         codplan = gcs.Key.codplan,
                                                         cuenta = gcs.Key.cuenta,
                                                         linea = gcs.Key.linea,
                                                         debe = gcs.Sum(x => x.Field<decimal>("debe")),
                                                         haber = gcs.Sum(x => x.Field<decimal>("haber")),
                                                         saldo = gcs.Sum(x => x.Field<decimal>("saldo")),
                                                         debena1 = gcs.Sum(x => x.Field<decimal>("debena1")),
                                                         haberna1 = gcs.Sum(x => x.Field<decimal>("haberna1")),
                                                         saldona1 = gcs.Sum(x => x.Field<decimal>("saldona1")),
                                                         debena2 = gcs.Sum(x => x.Field<decimal>("debena2")),
                                                         haberna2 = gcs.Sum(x => x.Field<decimal>("haberna2")),
                                                         saldona2 = gcs.Sum(x => x.Field<decimal>("saldona2")),
                                                     })
                    .Where(r => r.cuenta == cuenta && r.codplan == plan)
                    .Distinct()
                    .__CopyToDataTable();

                // Grouped per account and plan only. The CA columns take the plain debe/haber/saldo
                // sums and the level-2 columns take the level-2 sums, so the na2 values written to
                // the row come from this query and replace any na2 figures coming from the
                // line-level grouping.
                DataTable listCuentasNoDistribuidasCA = (from c in tdtAcumuladosAnterior.AsEnumerable()
                                                         group c by new
                                                         {
                                                             codplan = c.Field<string>("codplan"),
                                                             cuenta = c.Field<string>("cuentahide")
                                                         } into gcs
                                                         select new
                                                         {
                                                             codplan = gcs.Key.codplan,
                                                             cuenta = gcs.Key.cuenta,
                                                             debeCA = gcs.Sum(x => x.Field<decimal>("debe")),
                                                             haberCA = gcs.Sum(x => x.Field<decimal>("haber")),
                                                             saldoCA = gcs.Sum(x => x.Field<decimal>("saldo")),
                                                             debena2 = gcs.Sum(x => x.Field<decimal>("debena2")),
                                                             haberna2 = gcs.Sum(x => x.Field<decimal>("haberna2")),
                                                             saldona2 = gcs.Sum(x => x.Field<decimal>("saldona2")),
                                                         })
                                                         .Where(r => r.cuenta == cuenta && r.codplan == plan)
                                                         .__CopyToDataTable();

                // Adding up all per-line rows gives the account and plan total for debe, haber,
                // saldo and the level-1 columns; only camposFull are read from these rows.
                foreach (DataRow fila in listCuentasDistribuidas.Rows)
                {
                    if (!String.IsNullOrEmpty(fila["cuenta"].ToString()))
                    {
                        cuenta = fila["cuenta"].ToString();
                    }
                    foreach (var campo in camposFull)
                    {
                        dictTotales[campo] += Convert.ToDecimal(fila[campo]);
                    }
                }

                // Grouped by account and plan and then filtered to them, this table has at most
                // one row, so campos2Full get a single set of sums.
                foreach (DataRow fila in listCuentasNoDistribuidasCA.Rows)
                {
                    if (!String.IsNullOrEmpty(fila["cuenta"].ToString()))
                    {
                        cuenta = fila["cuenta"].ToString();
                    }

                    foreach (var campo in campos2Full)
                    {
                        dictTotales[campo] += Convert.ToDecimal(fila[campo]);
                    }
                }

                {
                    // cuenta was only replaced by values already filtered to equal it, so
                    // claveCuenta rebuilds the same key the outer loop is on.
                    string claveCuenta = cuenta + plan;
                    // Example: account "5720" and plan "P1" give the label "ACUMUL. ANT. 5720 PLAN
                    // P1".
                    dictTableFull[claveCuenta]["plananalitico"] = "ACUMUL. ANT. " + cuenta + " PLAN " + plan;

                    foreach (var campo in camposFull)
                    {
                        dictTableFull[claveCuenta][campo] = dictTotales[campo];
                    }

                    foreach (var campo in campos2Full)
                    {
                        dictTableFull[claveCuenta][campo] = dictTotales[campo];
                    }
                }
            }



            // Rows.Count is read on every pass, so rows inserted during the loop extend its range,
            // and InsertarAcumulado moves i past them.
            for (int i = 0; i < tdtResultados.Rows.Count; i++)
            {
                DataRow fila = tdtResultados.Rows[i];
                string plananalitico = fila["plananalitico"].ToString().Trim();
                string cuenta = fila["cuenta"].ToString().Trim();
                // Accumulated rows are placed only when the order is by analytic plan and the
                // result row has an account; otherwise they are built but stay detached.
                if (_tipoOrden == eTipoOrden.PlanAnalitico && cuenta != "")
                {
                    foreach (var item in dictTableFull)
                    {
                        // Length greater than the account length skips keys with an empty plan
                        // part. Each matching key's row is inserted just before the current result row.
                        if (item.Key.Substring(0, dictLongCuenta[item.Key]) == cuenta && item.Key.Length > dictLongCuenta[item.Key])
                        {
                            // i is passed by reference and incremented by the callee, so it again
                            // points at the result row that the new row was inserted before.
                            InsertarAcumulado(tdtResultados, item.Value, camposFull, ref i, campos2Full);
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Marks the row bold, stores its amount columns as decimals with nulls as zero, inserts it
        /// at iRow0 and moves iRow0 one place forward.
        /// </summary>
        private void InsertarAcumulado(DataTable tdtResultados, DataRow row, string[] campos, ref int iRow0, string[] campos2)
        {
            DataColumn boldColumn = new DataColumn("bold");
            // The "bold" column is added as Boolean on first use, so later calls and the result
            // grid can rely on it; the DataColumn built above is discarded when the column already
            // exists.
            if (!tdtResultados.Columns.Contains("bold"))
            {
                boldColumn.DataType = System.Type.GetType("System.Boolean");
                tdtResultados.Columns.Add(boldColumn);
            }

            // rowNuevo and row are the same object, so the loops below only turn nulls into zero
            // and rewrite each amount as a decimal.
            var rowNuevo = row;
            rowNuevo["bold"] = true;
            foreach (var campo in campos)
            {
                if (row[campo] == DBNull.Value)
                {
                    row[campo] = 0.0M;
                }
                row[campo] = Convert.ToDecimal(rowNuevo[campo]);
            }
            foreach (var campo in campos2)
            {
                if (row[campo] == DBNull.Value)
                {
                    row[campo] = 0.0M;
                }
                row[campo] = Convert.ToDecimal(rowNuevo[campo]);
            }
            // Inserting at iRow0 pushes the row that was there and every later row down by one.
            tdtResultados.Rows.InsertAt(rowNuevo, iRow0);
            tdtResultados.AcceptChanges();
            // Moving the index past the inserted row keeps the caller pointing at the row it was
            // processing.
            iRow0++;
        }

        #endregion Tratamiento Acumulados Anteriores

        #region Tratamiento Acumulados Anteriores Plan
        /// <summary>
        /// For each bold row of the prior-period table, finds the first result row with the same
        /// plan, analytic codes and cp/cn1/cn2 values. It adds the row's analytic amounts into that
        /// result row and inserts a relabeled copy just before it.
        /// </summary>
        private void tratamientoAcumuladosAnterioresPlan(ref DataTable tdtResultados, ref DataTable tdtAcumuladosAnterior)
        {
            var x = tdtResultados.NewRow();
            List<string> lstSuma = new List<string>();
            // Chooses the sum columns for the current grouping: both analytic levels when
            // ungrouped, debe/haber and the two balance sides by plan, one level for each analytic
            // level, and the CA columns by analytic code.
            switch (_tipoAgrupacion)
            {
                case eTipoAgrupacion.SinAgrupar:
                    lstSuma.Add("debena1");
                    lstSuma.Add("haberna1");
                    lstSuma.Add("saldona1");
                    lstSuma.Add("debena2");
                    lstSuma.Add("haberna2");
                    lstSuma.Add("saldona2");
                    break;
                case eTipoAgrupacion.Plan:
                    lstSuma.Add("debe");
                    lstSuma.Add("haber");
                    lstSuma.Add("saldoacreedor");
                    lstSuma.Add("saldodeudor");
                    break;
                case eTipoAgrupacion.NivelAnalitico1:
                    lstSuma.Add("debena1");
                    lstSuma.Add("haberna1");
                    lstSuma.Add("saldona1");
                    break;
                case eTipoAgrupacion.NivelAnalitico2:
                    lstSuma.Add("debena2");
                    lstSuma.Add("haberna2");
                    lstSuma.Add("saldona2");
                    break;
                case eTipoAgrupacion.CodigoAnalitico:
                    lstSuma.Add("debeCA");
                    lstSuma.Add("haberCA");
                    lstSuma.Add("saldoCA");
                    break;
            }

            if (tdtAcumuladosAnterior.Rows.Count > 0)
            {
                List<DataRow> listSepara = new List<DataRow>();
                foreach (DataRow item in tdtAcumuladosAnterior.Rows)
                {
                    if (item["bold"] == DBNull.Value)
                    {
                        listSepara.Add(item);
                    }
                }
                // Removing every row whose "bold" is DBNull leaves only the bold rows.
                // tdtAcumuladosAnterior is passed by reference, so the caller's variable now
                // points to this new table. CopyToDataTable throws on an empty sequence, so at
                // least one row must be bold.
                tdtAcumuladosAnterior = (from u in tdtAcumuladosAnterior.AsEnumerable() select u).Except(from d in listSepara select d).CopyToDataTable();

                // These are the only columns whose prior amounts are added into the matching
                // result row.
                string[] camposExcluidos = new string[] { "debena1", "haberna1", "saldona1", "debena2", "haberna2", "saldona2", "debeCA", "haberCA", "saldoCA" };
                foreach (DataRow item in tdtAcumuladosAnterior.Rows)
                {
                    string plananalitico = item["plananalitico"].ToString();
                    string codigona1 = item["codigona1"].ToString();
                    string codigona2 = item["codigona2"].ToString();
                    string cp = item["cp"].ToString();
                    string n1 = item["cn1"].ToString();
                    string n2 = item["cn2"].ToString();

                    // columGrouping ends as the last filled of plananalitico, codigona1 and
                    // codigona2, the most detailed level. Example: plan "P1", codigona1 "A1" and
                    // an empty codigona2 give "codigona1".
                    string columGrouping = string.Empty;
                    if (String.IsNullOrEmpty(plananalitico))
                    {
                        // Empty texts become null because Field<string> reads DBNull as null, so
                        // an empty level only matches result rows where that column is DBNull.
                        plananalitico = null;
                    }
                    else
                    {
                        columGrouping = "plananalitico";
                    }

                    if (String.IsNullOrEmpty(codigona1))
                    {
                        codigona1 = null;
                    }
                    else
                    {
                        columGrouping = "codigona1";
                    }
                    if (String.IsNullOrEmpty(codigona2))
                    {
                        codigona2 = null;
                    }
                    else
                    {
                        columGrouping = "codigona2";
                    }


                    // cp, cn1 and cn2 keep their text as read, so they must equal the result row's
                    // values exactly.
                    List<DataRow> listSplitPlan = tdtResultados.AsEnumerable().Where(r =>
                        r.Field<string>("plananalitico") == plananalitico
                        && r.Field<string>("codigona1") == codigona1
                        && r.Field<string>("codigona2") == codigona2
                        && r.Field<string>("cp") == cp
                        && r.Field<string>("cn1") == n1
                        && r.Field<string>("cn2") == n2).ToList();

                    // At least one result row must match and at least one grouping column must be
                    // filled; otherwise indexing the first match or reading an empty column name
                    // throws.
                    string cuenta = listSplitPlan[0][columGrouping].ToString();

                    switch (columGrouping)
                    {
                        case "plananalitico":
                            // Example: a result label "TOTAL PLAN P1" becomes "ACUMUL. ANT.  P1",
                            // with two spaces because the replacement ends in a space.
                            item[columGrouping] = cuenta.Replace("TOTAL PLAN", "ACUMUL. ANT. ");
                            break;
                        case "codigona1":
                            item[columGrouping] = cuenta.Replace("Total", "ACUMUL. ANT. ");
                            break;
                        case "codigona2":
                            item[columGrouping] = cuenta.Replace("Total", "ACUMUL. ANT. ");
                            break;
                    }


                    // Prior amounts are added into the first matching result row only where both
                    // values are non-null; a null on either side leaves the result value
                    // unchanged.
                    foreach (var campo in camposExcluidos)
                    {
                        if (listSplitPlan[0][campo] != DBNull.Value && item[campo] != DBNull.Value)
                        {
                            listSplitPlan[0][campo] = Convert.ToDecimal(listSplitPlan[0][campo]) + Convert.ToDecimal(item[campo]);
                        }
                    }

                    // A copy is inserted because the source row belongs to another table. The
                    // ItemArray values go in by position, so both tables need the same column
                    // order.
                    DataRow fila = tdtResultados.NewRow();
                    fila.ItemArray = item.ItemArray.Clone() as object[];
                    // The copy goes at the index of the matching row, so it appears just before it
                    // and shifts it down by one.
                    tdtResultados.Rows.InsertAt(fila, tdtResultados.Rows.IndexOf(listSplitPlan[0]));
                }
            }
        }
        #endregion Tratamiento Acumulados Anteriores Plan

        /// <summary>
        /// Returns zero for a DBNull cell and otherwise the cell converted to decimal.
        /// </summary>
        private decimal ConvertToDecimal(DataRow row, string campo)
        {
            decimal d = 0.0M;
            if (row[campo] != DBNull.Value)
            {
                d = Convert.ToDecimal(row[campo]);
            }
            return d;
        }

        #region Insertar Línea Resumen
        /// <summary>
        /// Builds a bold row labelled "texto codigoplan" in column campo and fills it from one of
        /// the Totalizar dictionaries, chosen by ttot. It inserts the row at iRow, advances iRow
        /// and sets iRowEdit to the new position.
        /// </summary>
        private DataRow InsertRowEx(ref DataTable ldtResultados, ref int iRowEdit, ref int iRow, string codigoplan, string codigocuenta, Totalizar tot, string campo, string texto, tipoTotalizacion ttot = tipoTotalizacion.valores)
        {
            DataRow rowRes = ldtResultados.NewRow();
            rowRes[campo] = texto + " " + codigoplan;
            rowRes["bold"] = true;

            Dictionary<string, decimal> dictTot = new Dictionary<string, decimal>();
            // subtotales and totales pick the matching Totalizar dictionary; any other value,
            // including the default, takes valores.
            switch (ttot)
            {
                case tipoTotalizacion.subtotales: dictTot = tot.subTotales;
                    break;
                case tipoTotalizacion.totales: dictTot = tot.TotalesGenerales;
                    break;
                default: dictTot = tot.valores;
                    break;
            }

            // Each dictionary key is used as a column name, so every key must be a column of
            // ldtResultados.
            foreach (var item in dictTot)
            {
                rowRes[item.Key] = item.Value;
            }

            // The row is inserted at iRow rather than appended, so it lands before whatever row
            // was at that position.
            ldtResultados.Rows.InsertAt(rowRes, iRow);

            iRow = iRow + 1;
            iRowEdit = iRow;
            return rowRes;
        }


        /// <summary>
        /// Insertar una línea de resultados en el DataTable previsto para su uso en el control FlexCell.
        /// </summary>
        /// <param name="ldtResultados">DataTable objetivo donde se desea añadir los datos</param>
        /// <param name="iRowEdit">Entero (por referencia) para conocer la última fila en la que se insertará datos.</param>
        /// <param name="iRow">Entero (por referencia) para conocer la última fila insertada. Se usa para borrar líneas en caso de estado vacío.</param>
        /// <param name="codigoplan">Texto con el código del plan. Se inserta en la columna varcodplan.</param>
        /// <param name="campo">Texto con el nombre de la columna donde se insertará la línea.</param>
        /// <param name="texto">Texto descriptivo de la fila</param>
        private DataRow InsertRowExt(ref DataTable ldtResultados, ref int iRowEdit, ref int iRow, string codigoplan,
                                               string campo, string texto,
                                               string debe = "", decimal dDebe = 0.0M,
                                               string haber = "", decimal dHaber = 0.0M,
                                               string saldo = "", decimal dSaldo = 0.0M,
                                               string debe2 = "", decimal dDebe2 = 0.0M,
                                               string haber2 = "", decimal dHaber2 = 0.0M,
                                               string saldo2 = "", decimal dSaldo2 = 0.0M,
                                               string cp = "", string cn1 = "", string cn2 = "")
        {
            // debe, haber and saldo hold column names, not amounts; the defaults are empty
            // strings, so the caller must pass real column names for the first set.
            decimal saldoCalcular = 0.0M;

            DataRow rowRes = ldtResultados.NewRow();
            rowRes[campo] = texto + " " + codigoplan;
            rowRes["bold"] = true;
            rowRes[debe] = dDebe;
            rowRes[haber] = dHaber;
            // The balance is computed here rather than taken from the caller. Example: dDebe 150
            // and dHaber 40 give a saldo of 110.
            saldoCalcular = dDebe - dHaber;
            rowRes[saldo] = saldoCalcular;

            // The second set of columns is written only when a column name for debe2 is given.
            if (!string.IsNullOrEmpty(debe2))
            {
                rowRes[debe2] = dDebe2;
                rowRes[haber2] = dHaber2;
                saldoCalcular = dDebe2 - dHaber2;
                rowRes[saldo2] = saldoCalcular;
            }
            // Only the presence of "cp" is checked, so a table with "cp" must also have "cn1" and
            // "cn2".
            if (ldtResultados.Columns.Contains("cp"))
            {
                rowRes["cp"] = cp;
                rowRes["cn1"] = cn1;
                rowRes["cn2"] = cn2;
            }

            // If all four amounts are zero the row is not inserted and iRow and iRowEdit stay
            // unchanged.
            var operaciones = !(dDebe == 0.00M && dHaber == 0.00M && dDebe2 == 0.00M && dHaber2 == 0.00M);
            if (operaciones)
            {
                ldtResultados.Rows.InsertAt(rowRes, iRow);

                iRow = iRow + 1;
                iRowEdit = iRow;
            }

            // The row is returned either way; when nothing was inserted it stays detached from the
            // table.
            return rowRes;
        }

        /// <summary>
        /// Añadir fila al DataTable de resultados con todos los campos posibles incluido el total de saldo.
        /// </summary>
        /// <param name="ldtResultados">DataTable sobre el que se volcará la información.</param>
        /// <param name="iRowEdit">Entero por referencia para gestionar la fila actual</param>
        /// <param name="iRow">Entero por referencia para gestionar la fila actual</param>
        /// <param name="cod">Texto con el código del plan analítico.</param>
        /// <param name="cuenta">Texto con la cuenta.</param>
        /// <param name="debe">Decimal con el total del debe</param>
        /// <param name="haber">Decimal con el total del haber</param>
        /// <param name="saldo">Decimal con el total del saldo</param>
        private void InsertRow(ref DataTable ldtResultados, ref int iRowEdit, ref int iRow, string cod, string cuenta, decimal debe, decimal haber, decimal saldo, string campo = "plananalitico", string texto = "TOTAL PLAN")
        {
            // Unlike InsertRowExt, the amounts are stored as given, and the row is always inserted
            // at iRow with both indices advanced.
            DataRow rowTot = ldtResultados.NewRow();
            rowTot[campo] = texto + " " + cod;
            rowTot["bold"] = true;
            rowTot["debe"] = debe;
            rowTot["haber"] = haber;
            rowTot["saldo"] = saldo;
            // totplan and totcuenta keep the plan and account codes beside the display label.
            rowTot["totplan"] = cod;
            rowTot["totcuenta"] = cuenta;
            ldtResultados.Rows.InsertAt(rowTot, iRow);
            iRow = iRow + 1;
            iRowEdit = iRow;
        }

        #endregion Insertar Línea Resumen

        #region Tratamiento Totalizar Years 3

        /// <summary>
        /// Walks the result rows in order, starting a new year section whenever "ejercicio" changes
        /// between rows that have an account. It opens each section with a heading row. When
        /// totalize is set, it closes each section with a "TOTAL year" row and ends with a "TOTAL
        /// FINAL" row.
        /// </summary>
        private void tratamientoTotalizarYears3(ref DataTable ldtResultados, bool totalize = true)
        {
            // The names are lower case while other code uses "debeCA" and the like. DataTable
            // column lookup ignores case when there is no exact match, so these still find those
            // columns.
            string[] camposPuros = new string[] { "debe", "haber", "saldodeudor", "saldoacreedor", "debena1", "haberna1", "saldona1", "debena2", "haberna2", "saldona2", "debeca", "haberca", "saldoca" };
            List<string> colContables = new List<string>();
            Dictionary<string, decimal> subtotales = new Dictionary<string, decimal>();

            Dictionary<string, decimal> TotalesGenerales = new Dictionary<string, decimal>();
            foreach (string item in camposPuros)
            {
                subtotales.Add(item, 0.0M);
                TotalesGenerales.Add(item, 0.0M);
            }

            // The heading for the first year is taken from row 0, so the table must not be empty;
            // the new row has no account and is skipped by the loop.
            DataRow TotalAnos = ldtResultados.NewRow();
            TotalAnos["bold"] = true;
            TotalAnos["ejercicio"] = Convert.ToInt32(ldtResultados.Rows[0]["ejercicio"]);
            ldtResultados.Rows.InsertAt(TotalAnos, 0);
            ldtResultados.AcceptChanges();
            int varanoCp = 0;
            int varanoCn = 0;
            int irows = 0;
            int iColCount = 0;
            string sCodPlan = string.Empty;

            string varcodPlan = string.Empty;
            bool sepCuentasContables = true;
            // iColCount is a row index; inserted rows are stepped over by extra increments so that
            // it returns to the row being processed.
            while (iColCount < ldtResultados.Rows.Count)
            {
                DataRow _rowResul = ldtResultados.Rows[iColCount];
                // Rows without an account, such as heading and summary rows, are neither counted
                // nor used to detect a change of year.
                if (_rowResul["cuenta"] == DBNull.Value)
                {
                    iColCount++;
                    continue;
                }
                else
                {
                    varanoCp = Convert.ToInt32(_rowResul["ejercicio"]);
                    varcodPlan = _rowResul["codplan"].ToString();

                    // After the first change of plan within a year, sepCuentasContables stays
                    // false until the year changes.
                    if (sCodPlan != "" && varcodPlan != sCodPlan)
                    {
                        sepCuentasContables = false;
                    }

                    // varanoCn is zero only before the first data row, so the first row never
                    // triggers a year break.
                    if (varanoCn != 0 && varanoCp != varanoCn)
                    {
                        // The year total goes at the current position, before the first row of the
                        // new year, and holds the subtotals of the year just finished.
                        if (totalize)
                        {
                            TotalAnos = ldtResultados.NewRow();
                            TotalAnos["bold"] = true;
                            TotalAnos["ejercicio"] = "TOTAL " + varanoCn.ToString();
                            foreach (string item in camposPuros)
                            {
                                if (ldtResultados.Columns.Contains(item))
                                    TotalAnos[item] = subtotales[item];
                            }


                            ldtResultados.Rows.InsertAt(TotalAnos, iColCount);
                            iColCount++;
                            ldtResultados.AcceptChanges();
                        }

                        // IndexOf of the current row equals iColCount, so the heading for the new
                        // year goes right after the year total.
                        TotalAnos = ldtResultados.NewRow();
                        TotalAnos["bold"] = true;
                        TotalAnos["ejercicio"] = varanoCp;
                        ldtResultados.Rows.InsertAt(TotalAnos, ldtResultados.Rows.IndexOf(ldtResultados.Rows[iColCount]));
                        ldtResultados.AcceptChanges();
                        iColCount++;

                        // Subtotals and the list of account lines restart for the new year;
                        // TotalesGenerales keeps adding across years.
                        subtotales.Keys.Select(x => x).ToList().ForEach(x => subtotales[x] = 0.0M);

                        colContables.Clear();
                        sepCuentasContables = true;
                    }
                    if (totalize)
                    {
                        // The key is account plus line. Keys are recorded only while still in the
                        // first plan of the year.
                        string anCuenta = _rowResul["cuenta"].ToString() + _rowResul["linea"].ToString();

                        if (sepCuentasContables && !colContables.Contains(anCuenta))
                        {
                            colContables.Add(anCuenta);
                        }

                        foreach (string item in camposPuros)
                        {
                            // Rows in later plans whose account line already appeared in the first
                            // plan are left out of both totals. Example: P1 has 5720/1 and 4300/1,
                            // and P2 has 5720/1 and 6000/1; then P2's 5720/1 is skipped and 6000/1
                            // is added.
                            if (!sepCuentasContables && colContables.Contains(anCuenta))
                            {
                                continue;
                            }
                            if (ldtResultados.Columns.Contains(item) && _rowResul[item] != DBNull.Value)
                            {
                                subtotales[item] += Convert.ToDecimal(_rowResul[item]);
                                TotalesGenerales[item] += Convert.ToDecimal(_rowResul[item]);
                            }
                        }
                    }
                    iColCount++;
                    varanoCn = varanoCp;
                    sCodPlan = varcodPlan;
                    irows++;
                }
            }

            // The last year never sees a year change, so its total is appended here, followed by
            // the grand total of all years.
            if (totalize)
            {
                DataRow ultimaFila = ldtResultados.Rows[ldtResultados.Rows.Count - 1];

                TotalAnos = ldtResultados.NewRow();
                TotalAnos["bold"] = true;
                // varanoCp holds the year of the last data row read; with no data rows it is still
                // zero, giving "TOTAL 0".
                TotalAnos["ejercicio"] = "TOTAL " + varanoCp.ToString();
                foreach (string item in camposPuros)
                {
                    if (ldtResultados.Columns.Contains(item))
                        TotalAnos[item] = subtotales[item];
                }

                ldtResultados.Rows.Add(TotalAnos);

                TotalAnos = ldtResultados.NewRow();
                TotalAnos["bold"] = true;
                TotalAnos["ejercicio"] = "TOTAL FINAL ";
                foreach (string item in camposPuros)
                {
                    if (ldtResultados.Columns.Contains(item))
                        TotalAnos[item] = TotalesGenerales[item];
                }
                ldtResultados.Rows.Add(TotalAnos);
                ldtResultados.AcceptChanges();
            }
        }

        #endregion Tratamiento Totalizar Years 3
    }
}
