/*
 * Turns a flat table of analytic-plan ledger rows into a report with running subtotals, SUBTOTAL
 * PLAN rows and per-account TOTAL PLAN rows. tratamientoTotalizarLineas adds the sub* and totplan
 * columns, writes a running total on every row and records each row that starts a new group. It
 * then inserts a subtotal row before each recorded row and one at the end. It then calls
 * tratamientoTotalizarPlanes2, which sums those SUBTOTAL rows per account and plan in a dictionary
 * and, through InsertRowTotales, inserts TOTAL PLAN rows at each account or year boundary.
 * DeleteEmptyRows runs last and drops rows with no text and either a blank titulo or all-zero
 * amounts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace brinoria.contabilidad
{

    public partial class ExtractoPlanesAnaliticos : brinoria.listados.Clases.Listados
    {
        // insertamos filas en blanco y de sumatorio en los extractos de planes analiticos ...
        private void tratamientoTotalizarLineas(ref System.Data.DataTable ldtResultados)
        {
            // cuentapa, aCremarks, bCremarks and ejerAnt hold the codplan, cuenta, asiento and
            // ejercicio of the current group; a new non-empty value in any of them, or a new year
            // within the same cuenta, starts a new group.
            string  cuentapa = "", ejerAnt="";
            string  aCremarks=""; string bCremarks="";

            // Running sums for the current group, reset at every break: debe and haber for na1,
            // na2 and CA, plus saldo = debe - haber for each. After the first loop they still hold
            // the last group's totals, which feed the closing subtotal row.
            decimal subtotalh1=0, subtotalh2=0, subtotald1=0,subtotald2=0,subsaldo1=0,subsaldo2=0 ;
            decimal subtotalCAh=0,subtotalCAd=0, subsaldoCA=0;

            List <string> listadocuentas = new List<string>(); 
            // Indexes of rows that open a new group; enumerated later in LIFO order so insertions
            // go from the bottom up.
            Stack<int> remarkCuentas = new Stack<int>();           
            

            System.Data.DataColumn NewColumn;

            // Columns.Add throws on a duplicate name, so this method can run only once per table;
            // totcuenta, plananalitico, GroupSageReports and the amount columns are assigned below
            // but not created, so they must already exist.
            NewColumn = new System.Data.DataColumn("totplan", typeof(System.String));
            ldtResultados.Columns.Add(NewColumn);

            NewColumn = new System.Data.DataColumn("subdebena1", typeof(System.Decimal));
            ldtResultados.Columns.Add(NewColumn);

            NewColumn = new System.Data.DataColumn("subhaberna1", typeof(System.Decimal));
            ldtResultados.Columns.Add(NewColumn);

            NewColumn = new System.Data.DataColumn("subsaldona1", typeof(System.Decimal));
            ldtResultados.Columns.Add(NewColumn);

            NewColumn = new System.Data.DataColumn("subdebena2", typeof(System.Decimal));
            ldtResultados.Columns.Add(NewColumn);

            NewColumn = new System.Data.DataColumn("subhaberna2", typeof(System.Decimal));
            ldtResultados.Columns.Add(NewColumn);

            NewColumn = new System.Data.DataColumn("subsaldona2", typeof(System.Decimal));
            ldtResultados.Columns.Add(NewColumn);

            NewColumn = new System.Data.DataColumn("subdebeCA", typeof(System.Decimal));
            ldtResultados.Columns.Add(NewColumn);

            NewColumn = new System.Data.DataColumn("subhaberCA", typeof(System.Decimal));
            ldtResultados.Columns.Add(NewColumn);

            NewColumn = new System.Data.DataColumn("subsaldoCA", typeof(System.Decimal));
            ldtResultados.Columns.Add(NewColumn);

            
            // An empty table skips straight to the closing steps, where only the bold column gets
            // added.
            if (ldtResultados.Rows.Count > 0)
            {
                // Seeding the trackers from row 0 means row 0 never counts as a break, so every
                // pushed index is at least 1 and the later Rows[remark - 1] lookups stay in range.
                cuentapa = Convert.ToString(ldtResultados.Rows[0]["codplan"]);
                bCremarks = Convert.ToString(ldtResultados.Rows[0]["asiento"]);
                aCremarks = Convert.ToString(ldtResultados.Rows[0]["cuenta"]);
                ejerAnt = Convert.ToString(ldtResultados.Rows[0]["ejercicio"]);

                foreach (System.Data.DataRow L in ldtResultados.Rows)
                {
                   
                    // A new non-empty cuenta, or the same cuenta in a different ejercicio, starts
                    // a group; this block updates all four trackers, so the asiento and codplan
                    // checks below cannot fire again for the same row, and each row is pushed at
                    // most once.
                    if ((aCremarks != Convert.ToString(L["cuenta"])) && (Convert.ToString(L["cuenta"]) != "") || 
                        ((Convert.ToString(L["cuenta"]) != "") && (aCremarks == Convert.ToString(L["cuenta"])  && (ejerAnt != Convert.ToString(L["ejercicio"])))))
                    {
                        remarkCuentas.Push(ldtResultados.Rows.IndexOf(L));
                        bCremarks = Convert.ToString(L["asiento"]); cuentapa = Convert.ToString(L["codplan"]);
                        aCremarks = Convert.ToString(L["cuenta"]);
                        ejerAnt = Convert.ToString(L["ejercicio"]);
                        subtotalh1 = 0; subtotalh2 = 0; subtotald1 = 0; subtotald2 = 0; subsaldo1 = 0; subsaldo2 = 0;
                        subtotalCAh = 0; subtotalCAd = 0; subsaldoCA = 0;
                    }
                   
                        
                    // Otherwise a new non-empty asiento starts a group, and failing that a new
                    // non-empty codplan; rows with empty keys never break a group and leave the
                    // trackers as they were.
                    if (bCremarks != Convert.ToString(L["asiento"]) && Convert.ToString(L["asiento"]) != "")
                    {
                        remarkCuentas.Push(ldtResultados.Rows.IndexOf(L));
                        bCremarks = Convert.ToString(L["asiento"]);
                        cuentapa = Convert.ToString(L["codplan"]);
                        ejerAnt = Convert.ToString(L["ejercicio"]);                        
                        subtotalh1 = 0; subtotalh2 = 0; subtotald1 = 0; subtotald2 = 0; subsaldo1 = 0; subsaldo2 = 0;
                        subtotalCAh = 0; subtotalCAd = 0; subsaldoCA = 0;
                    }
                    else                    
                        if (cuentapa != Convert.ToString(L["codplan"]) && Convert.ToString(L["codplan"]) != "")
                    {                        
                        remarkCuentas.Push(ldtResultados.Rows.IndexOf(L));
                        cuentapa = Convert.ToString(L["codplan"]);                       
                        subtotalh1 = 0; subtotalh2 = 0; subtotald1 = 0; subtotald2 = 0; subsaldo1 = 0; subsaldo2 = 0;
                        subtotalCAh = 0; subtotalCAd = 0; subsaldoCA = 0;
                    }

                    string ctaFull = L["cuentahide"].ToString() + L["linea"]?.ToString();

                    // After the checks above bCremarks matches any non-empty asiento, so every row
                    // is added. Example: debena1 100 and haberna1 30 on a group's first row give
                    // subsaldona1 70; a next row with haberna1 20 brings it to 50.
                    // Convert.ToDecimal throws on DBNull, so these amount columns must hold values
                    // on every row.
                    if ((bCremarks == Convert.ToString(L["asiento"])) || string.IsNullOrEmpty(Convert.ToString(L["asiento"])))
                    {

                        subtotalh1 += Convert.ToDecimal(L["haberna1"]);
                        subtotalh2 += Convert.ToDecimal(L["haberna2"]);
                        subtotald1 += Convert.ToDecimal(L["debena1"]);
                        subtotald2 += Convert.ToDecimal(L["debena2"]);


                        subsaldo1 += Convert.ToDecimal(L["debena1"]) - Convert.ToDecimal(L["haberna1"]);
                        subsaldo2 += Convert.ToDecimal(L["debena2"]) - Convert.ToDecimal(L["haberna2"]);

                        subtotalCAh += Convert.ToDecimal(L["haberCA"]);
                        subtotalCAd += Convert.ToDecimal(L["debeCA"]);

                        subsaldoCA += Convert.ToDecimal(L["debeCA"]) - Convert.ToDecimal(L["haberCA"]);
                    }

                    // NUEVOS CAMPOS....
                    L["subdebena1"] = subtotald1;
                    L["subhaberna1"] = subtotalh1;
                    L["subsaldona1"] = subsaldo1;

                    L["subdebena2"] = subtotald2;
                    L["subhaberna2"] = subtotalh2;
                    L["subsaldona2"] = subsaldo2;

                    L["subdebeCA"] = subtotalCAd;
                    L["subhaberCA"] = subtotalCAh;
                    L["subsaldoCA"] = subsaldoCA;

                    // Each row carries the totals so far, so the row just before a break holds its
                    // group's complete subtotal; totplan and totcuenta tag it with the group's
                    // plan and account for the subtotal rows and for tratamientoTotalizarPlanes2.
                    L["totplan"] = Convert.ToString(cuentapa); 
                    L["totcuenta"] = Convert.ToString(aCremarks); 


                }
            }

            // seguimos con las filas de sumarios de asientos y planes ...
            bCremarks = "";
            cuentapa = "";
            aCremarks = "";

            // Enumerating a Stack yields the highest pushed index first, and inserting at a high
            // index leaves all lower rows in place, so the remaining indexes stay valid. Example:
            // breaks at 3 and 7 insert at 7 first, then at 3, which moves the old row 7 to 9
            // without disturbing index 3.
            foreach (int remark in remarkCuentas)
            {
                ldtResultados.NewRow();         // insertamos una fila...
                // Row remark - 1 is the last row of the closing group and holds its full running
                // totals; row remark is the first row of the next group.
                bCremarks = Convert.ToString(ldtResultados.Rows[remark - 1]["asiento"]); cuentapa = Convert.ToString(ldtResultados.Rows[remark - 1]["codplan"]);
                aCremarks = Convert.ToString(ldtResultados.Rows[remark - 1]["cuenta"]);

                // The bold column is created on first use; when the stack is empty the check after
                // this loop creates it instead.
                if (!ldtResultados.Columns.Contains("bold"))
                {
                    NewColumn = new System.Data.DataColumn("bold", typeof(System.Boolean));
                    ldtResultados.Columns.Add(NewColumn);

                }

                System.Data.DataRow drnew = ldtResultados.NewRow();

                // A subtotal is filled only when asiento, codplan or cuenta differ between the two
                // neighbouring rows.
                if ((bCremarks != Convert.ToString(ldtResultados.Rows[remark]["asiento"])) || (cuentapa != Convert.ToString(ldtResultados.Rows[remark]["codplan"])) || (aCremarks != Convert.ToString(ldtResultados.Rows[remark]["cuenta"])))
                {

                    // The label and all nine amounts come from the sub* columns of row remark - 1;
                    // totplan and totcuenta are copied so tratamientoTotalizarPlanes2 can group
                    // this row.
                    drnew["plananalitico"] = "SUBTOTAL PLAN " + ldtResultados.Rows[(remark - 1)]["totplan"]?.ToString();
                    drnew["debena1"] = ldtResultados.Rows[(remark - 1)]["subdebena1"]; 
                    drnew["haberna1"] = ldtResultados.Rows[(remark - 1)]["subhaberna1"]; 
                    drnew["saldona1"] = ldtResultados.Rows[(remark - 1)]["subsaldona1"];

                    drnew["debena2"] = ldtResultados.Rows[(remark - 1)]["subdebena2"];
                    drnew["haberna2"] = ldtResultados.Rows[(remark - 1)]["subhaberna2"];
                    drnew["saldona2"] = ldtResultados.Rows[(remark - 1)]["subsaldona2"];

                    drnew["debeCA"] = ldtResultados.Rows[(remark - 1)]["subdebeCA"];
                    drnew["haberCA"] = ldtResultados.Rows[(remark - 1)]["subhaberCA"];
                    drnew["saldoCA"] = ldtResultados.Rows[(remark - 1)]["subsaldoCA"];

                    drnew["bold"] = true;
                    drnew["GroupSageReports"] = 1;

                    drnew["totplan"] = ldtResultados.Rows[(remark - 1)]["totplan"];
                    drnew["totcuenta"] = ldtResultados.Rows[(remark - 1)]["totcuenta"]; 
                }

                // When none of the three fields differ, for example a break caused only by a
                // change of year, drnew is inserted with every field null as a separator row;
                // DeleteEmptyRows later decides whether it stays.
                ldtResultados.Rows.InsertAt(drnew, (remark));
            }


            if (!ldtResultados.Columns.Contains("bold"))
            {
                NewColumn = new System.Data.DataColumn("bold", typeof(System.Boolean));
                ldtResultados.Columns.Add(NewColumn);

            }

            // The last group has no following break, so its subtotal comes from the accumulators
            // left by the first loop and is appended at the end. Row Count - 1 is still a data
            // row, because every earlier insertion landed at an index below it.
            if (ldtResultados.Rows.Count > 0)
            {
                System.Data.DataRow dr = ldtResultados.NewRow();         // insertamos una fila...
                int remark =  ldtResultados.Rows.Count;
                cuentapa = Convert.ToString(ldtResultados.Rows[(remark - 1)]["totplan"]); aCremarks = Convert.ToString(ldtResultados.Rows[(remark - 1)]["totcuenta"]);

                dr["plananalitico"] = "SUBTOTAL PLAN " + cuentapa;
                dr["debena1"] = subtotald1; dr["haberna1"] = subtotalh1; dr["saldona1"] = subsaldo1;
                dr["debena2"] = subtotald2; dr["haberna2"] = subtotalh2; dr["saldona2"] = subsaldo2;
                dr["debeCA"] = subtotalCAd; dr["haberCA"] = subtotalCAh; dr["saldoCA"] = subsaldoCA;

                dr["bold"] = true;
                dr["GroupSageReports"] = 1;

                dr["totplan"] = cuentapa;
                dr["totcuenta"] = aCremarks;

                ldtResultados.Rows.InsertAt(dr, (remark));
                remark += 1;
            }

            // Order matters: plan totals are built from the SUBTOTAL rows inserted above, and
            // empty rows are removed only once all rows exist.
            tratamientoTotalizarPlanes2(ref ldtResultados);

            DeleteEmptyRows(ldtResultados);

        }

        /// <summary>
        /// Removes a row when every text column in vacios is blank and, if the table has a titulo
        /// column, titulo is blank too; without titulo the row must also have every amount in ceros
        /// equal to zero. Every listed column must exist, or the row indexer throws.
        /// </summary>
        private void DeleteEmptyRows(DataTable ldtResultados)
        {
            string[] vacios = { "cuenta", "denominacion", "fecha", "asiento", "definicion", "plananalitico", "codplan", "nomplan",
                                 "codigona1", "nombrena1", "codigona2", "nombrena2", "codigoanalitico", "nombreanalitico" };
            string[] ceros = { "debena1", "haberna1", "saldona1", "debena2", "haberna2", "saldona2", "debeCA", "haberCA", "saldoCA" };
            bool vacio = true;
            // i advances only when a row is kept, because Remove shifts the next row into position
            // i.
            for (int i = 0; i < ldtResultados.Rows.Count; )
            {
                vacio = true;
                
                DataRow row = ldtResultados.Rows[i];
                if (!AllEmpties(row, vacios))
                {
                    vacio = false;
                }
                
                if (vacio)
                {
                    // When titulo exists the amounts are not checked, so a row with blank text and
                    // blank titulo is removed even if it carries amounts.
                    if (ldtResultados.Columns.Contains("titulo"))
                    {
                        if (!string.IsNullOrEmpty(row["titulo"].ToString().Trim()))
                        {
                            vacio = false;
                        }
                    }
                    else
                    {
                        // AllCeros treats DBNull as non-zero, so a row with null amounts is kept;
                        // without a titulo column, the all-null separator rows survive this way.
                        if (!AllCeros(row, ceros))
                        {
                            vacio = false;
                        }
                    }
                }
                

                if (vacio)
                {

                    ldtResultados.Rows.Remove(row);
                    ldtResultados.AcceptChanges();
                }
                else
                {
                    i++;
                }


            }
        }
        /// <summary>
        /// True when each named column converts to an empty or whitespace-only string;
        /// Convert.ToString turns DBNull into "", so null counts as empty. Stops at the first
        /// non-blank column.
        /// </summary>
        private bool AllEmpties(DataRow row, string[] vacios)
        {
            bool vacio = true;
            foreach (string campo in vacios)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(row[campo]).Trim()))
                {
                    vacio = false;
                    break;
                }
            }
            return vacio;
        }
        /// <summary>
        /// True only when every named column holds a non-null value equal to zero; 0.00m and 0m
        /// compare equal, so decimal scale does not matter. A DBNull value returns false at once.
        /// </summary>
        private bool AllCeros(DataRow row, params string[] ceros)
        {
            bool esCero = true;
            foreach (string campo in ceros)
            {
                if (row[campo] == DBNull.Value || Convert.ToDecimal(row[campo]) != (decimal)0.00)
                {
                    esCero = false;
                    break;
                }
            }
            return esCero;
        }
        /// <summary>
        /// Duplicates every row whose plananalitico contains SUBTOTAL and puts the copy directly
        /// below it, with each SUBTOTAL in the label replaced by TOTAL.
        /// </summary>
        private void tratamientoTotalizarPlanes(ref System.Data.DataTable ldtResultados)
        {
            // hacemos el tratamiento en el total de los plan analiticos..
            System.Data.DataRow dr = ldtResultados.NewRow();         // insertamos una fila...
            Stack<int> remarkCuentas = new Stack<int>();

            if (ldtResultados.Rows.Count > 0)
            {
                Dictionary<string, object> totales = new Dictionary<string, object>();
                string cuentaForplan;

                cuentaForplan = Convert.ToString(ldtResultados.Rows[0]["totcuenta"]);
                for (int i = 0; i < ldtResultados.Rows.Count; i++)
                {
                    dr = ldtResultados.Rows[i];

                    if (dr["plananalitico"].ToString().Trim().Contains("SUBTOTAL"))
                    {
                        DataRow newRow = ldtResultados.NewRow();
                        // ItemArray is cloned, so the copy gets its own value array.
                        newRow.ItemArray = (dr.ItemArray.Clone() as object[]);

                        newRow["plananalitico"]= dr["plananalitico"].ToString().Replace("SUBTOTAL", "TOTAL");

                        ldtResultados.Rows.InsertAt(newRow, (i + 1));
                        // Stepping past the inserted copy keeps the scan on the original rows;
                        // Rows.Count is read each pass, so the bound follows the insertions.
                        i += 1;
                    }
                }

            }
        }
        /// <summary>
        /// Walks the table, sums the SUBTOTAL rows of each totcuenta/totplan pair into totales, and
        /// at each account or year boundary inserts one TOTAL PLAN row per pair before the row that
        /// starts the next group; the last group's totals are appended at the end.
        /// </summary>
        private void tratamientoTotalizarPlanes2(ref System.Data.DataTable ldtResultados)
        {
            // hacemos el tratamiento en el total de los plan analiticos..
            System.Data.DataRow dr = ldtResultados.NewRow();         // insertamos una fila...
            Stack<int> remarkCuentas = new Stack<int>();

            if (ldtResultados.Rows.Count > 0)
            {
                // tratamos la agrupacion de planes para hacer los totales de los plan por cada fila.. sumamos sus valores...
                Dictionary<string, object> totales = new Dictionary<string, object>();
                string totalplan=""; string totalCuenta="";string ejercicio="";
                int numplan = 0;
                
                // ejercicio is updated only from non-empty values, so subtotal and separator rows,
                // which have no year, never trigger a year break.
                totalCuenta = Convert.ToString(ldtResultados.Rows[0]["totcuenta"]);
                ejercicio = Convert.ToString(ldtResultados.Rows[0]["ejercicio"]);
                int i = 0;
                for (; i < ldtResultados.Rows.Count; i++)
                {
                    dr = ldtResultados.Rows[i];
                    // A boundary is the first row, a change of totcuenta, or a non-empty ejercicio
                    // different from the last one seen; at i == 0 totales is still empty, so
                    // nothing is inserted.
                    if ((totalCuenta != Convert.ToString(dr["totcuenta"])) || ( i == 0) || (totalCuenta == Convert.ToString(dr["totcuenta"]) && (!string.IsNullOrEmpty(Convert.ToString(dr["ejercicio"]))) && (ejercicio != Convert.ToString(dr["ejercicio"]))))
                    {
                        totalCuenta = Convert.ToString(dr["totcuenta"]);
                        if (!string.IsNullOrEmpty (Convert.ToString(dr["ejercicio"])))
                        {
                            ejercicio = Convert.ToString(dr["ejercicio"]);
                        }

                        // InsertRowTotales inserts the pending totals at index i, before this row,
                        // and leaves i so that the next i++ reaches this row at its new index.
                        if (totales.Count > 0)  // si ha habido cambio de cuenta insertamos totales de plan ...
                        {
                            InsertRowTotales(ref ldtResultados, ref i, ref numplan, totales);                            
                        }
                    } 
                        
                    // PadRight(8) keeps Substring from throwing on labels shorter than eight
                    // characters; the test is a prefix match on SUBTOTAL, so TOTAL PLAN rows are
                    // not summed.
                    if (dr["plananalitico"].ToString().PadRight(8).Substring(0, 8) == "SUBTOTAL")
                    {
                        totalplan = Convert.ToString(dr["totplan"]);
                        totalCuenta = Convert.ToString(dr["totcuenta"]);
                        // Each pair is stored as two marker entries, cue_{cuenta}plan_{plan}
                        // holding the cuenta and plan_{plan}cue_{cuenta} holding the plan, then
                        // its amounts. Later SUBTOTAL rows for a known pair only add to those
                        // amounts. Example: two rows for pair 430/P1 with debena1 100 and 50 leave
                        // debena1_P1cue_430 at 150.
                        if ((totales.ContainsKey("cue_" + Convert.ToString(dr["totcuenta"]) + "plan_" + Convert.ToString(dr["totplan"]))))  // actualizamos los valores en el diccionario...
                        {
                            if ((totales.ContainsKey ( "plan_" + Convert.ToString(dr["totplan"]) + "cue_" + Convert.ToString(dr["totcuenta"]))))
                            {
                                if (_tipoAgrupacion == eTipoAgrupacion.Plan)
                                {
                                    // In Plan grouping debe, haber and saldo are summed, and
                                    // DBNull counts as zero.
                                    totales["debe_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["debe_" + totalplan + "cue_" + totalCuenta]) + (dr["debe"] != System.DBNull.Value ? Convert.ToDecimal(dr["debe"]) : 0m);
                                    totales["haber_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["haber_" + totalplan + "cue_" + totalCuenta]) + (dr["haber"] != System.DBNull.Value ? Convert.ToDecimal(dr["haber"]) : 0m);
                                    totales["saldo_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["saldo_" + totalplan + "cue_" + totalCuenta]) + (dr["saldo"] != System.DBNull.Value ? Convert.ToDecimal(dr["saldo"]) : 0m);
                                }
                                else
                                {
                                    // In any other grouping the nine na1, na2 and CA amounts are
                                    // summed without a null check, so Convert.ToDecimal throws if
                                    // one is DBNull.
                                    totales["debena1_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["debena1_" + totalplan + "cue_" + totalCuenta]) + Convert.ToDecimal(dr["debena1"]);
                                    totales["haberna1_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["haberna1_" + totalplan + "cue_" + totalCuenta]) + Convert.ToDecimal(dr["haberna1"]);
                                    totales["saldona1_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["saldona1_" + totalplan + "cue_" + totalCuenta]) + Convert.ToDecimal(dr["saldona1"]);

                                    totales["debena2_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["debena2_" + totalplan + "cue_" + totalCuenta]) + Convert.ToDecimal(dr["debena2"]);
                                    totales["haberna2_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["haberna2_" + totalplan + "cue_" + totalCuenta]) + Convert.ToDecimal(dr["haberna2"]);
                                    totales["saldona2_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["saldona2_" + totalplan + "cue_" + totalCuenta]) + Convert.ToDecimal(dr["saldona2"]);

                                    totales["debeCA_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["debeCA_" + totalplan + "cue_" + totalCuenta]) + Convert.ToDecimal(dr["debeCA"]);
                                    totales["haberCA_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["haberCA_" + totalplan + "cue_" + totalCuenta]) + Convert.ToDecimal(dr["haberCA"]);
                                    totales["saldoCA_" + totalplan + "cue_" + totalCuenta] = Convert.ToDecimal(totales["saldoCA_" + totalplan + "cue_" + totalCuenta]) + Convert.ToDecimal(dr["saldoCA"]);
                                }
                            }
                        }
                        else                                    // agregamos si no lo tenemos almacenado...
                        {
                            // This Add order is the layout InsertRowTotales reads back by
                            // position: per pair, in first-seen order, two markers then 3 amounts
                            // (Plan) or 9. Changing the order or the count in one place without
                            // the other shifts every field. The ContainsKey check above keeps Add
                            // from throwing on an existing key.
                            totales.Add("cue_" + totalCuenta + "plan_" + totalplan, Convert.ToString(dr["totcuenta"]));
                            totales.Add("plan_" + totalplan + "cue_" + totalCuenta , Convert.ToString(dr["totplan"]));
                            if (_tipoAgrupacion == eTipoAgrupacion.Plan)
                            {
                                decimal vdebe = 0, vhaber=0,vsaldo=0;

                                if (dr["debe"] != System.DBNull.Value) { vdebe= Convert.ToDecimal(dr["debe"]); }
                                if (dr["haber"] != System.DBNull.Value) { vhaber = Convert.ToDecimal(dr["haber"]); }
                                if (dr["saldo"] != System.DBNull.Value) { vsaldo = Convert.ToDecimal(dr["saldo"]); }


                                totales.Add("debe_" + totalplan + "cue_" + totalCuenta, vdebe);

                                totales.Add("haber_" + totalplan + "cue_" + totalCuenta, vhaber);
                                
                                totales.Add("saldo_" + totalplan + "cue_" + totalCuenta, vsaldo);
                            }
                            else
                            {
                                totales.Add("debena1_" + totalplan + "cue_" + totalCuenta, Convert.ToDecimal(dr["debena1"]));           

                                totales.Add("haberna1_" + totalplan + "cue_" + totalCuenta, Convert.ToDecimal(dr["haberna1"]));           

                                totales.Add("saldona1_" + totalplan + "cue_" + totalCuenta, Convert.ToDecimal(dr["saldona1"]));           


                                totales.Add("debena2_" + totalplan + "cue_" + totalCuenta, Convert.ToDecimal(dr["debena2"]));           

                                totales.Add("haberna2_" + totalplan + "cue_" + totalCuenta, Convert.ToDecimal(dr["haberna2"]));           

                                totales.Add("saldona2_" + totalplan + "cue_" + totalCuenta, Convert.ToDecimal(dr["saldona2"]));           


                                totales.Add("debeCA_" + totalplan + "cue_" + totalCuenta, Convert.ToDecimal(dr["debeCA"]));         

                                totales.Add("haberCA_" + totalplan + "cue_" + totalCuenta, Convert.ToDecimal(dr["haberCA"]));           

                                totales.Add("saldoCA_" + totalplan + "cue_" + totalCuenta, Convert.ToDecimal(dr["saldoCA"]));           

                            }
                               

                            // numplan counts the pairs stored, and that is how many TOTAL PLAN
                            // rows InsertRowTotales writes.
                            numplan += 1;
                        }
                    }

                    // Keeping the last non-empty year lets the boundary test compare against it
                    // even after rows that have no year.
                    if (!string.IsNullOrEmpty(Convert.ToString(dr["ejercicio"])))
                    {
                        ejercicio = Convert.ToString(dr["ejercicio"]);
                    }
                }

                // After the loop i equals Rows.Count, so the last account's totals are appended at
                // the end.
                if (totales.Count > 0)  // si ha habido acumulados  los insertamos los de la cuenta
                {
                    InsertRowTotales(ref ldtResultados, ref i, ref numplan, totales);
                }
            }


        }
        /// <summary>
        /// Writes one TOTAL PLAN row per pair in totales, from index iRow downward, then clears
        /// totales and resets numplan. Callers must pass a non-empty dictionary, since ElementAt(0)
        /// runs first. iRow ends at its old value minus one plus numplan. Example: iRow 10 and
        /// numplan 2 insert at 10 and 11, iRow becomes 11, and the caller's i++ reaches 12, where
        /// the row formerly at 10 now sits.
        /// </summary>
        private  void InsertRowTotales(   ref System.Data.DataTable ldtResultados,  ref int iRow, ref int numplan , Dictionary <string,object> totales)    
        {
                int k =  iRow--; 
                int j = 0; int x = 0;

                // sacamos el primer valor del diccionario con la cuenta...                    
                KeyValuePair<string, object> entryCuenta = totales.ElementAt(x);
                string keys = entryCuenta.Key;
                object values = entryCuenta.Value;
                string cue = "", planN = "";

                if (numplan > 0)
                {
                    // Under Plan grouping rows get debe, haber and saldo and no GroupSageReports;
                    // the other branch fills the nine na1, na2 and CA amounts and sets
                    // GroupSageReports to 1.
                    if (_tipoAgrupacion == eTipoAgrupacion.Plan)
                    {
                        // Each pair spans 5 entries here: cuenta marker, plan marker, debe, haber,
                        // saldo; x walks them in that order.
                        do
                        {
                            System.Data.DataRow drnew = ldtResultados.NewRow();         // insertamos una fila...
                            entryCuenta = totales.ElementAt(x);
                            cue = entryCuenta.Value.ToString();
                            drnew["totcuenta"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            planN = entryCuenta.Value.ToString();
                            drnew["totplan"] = entryCuenta.Value;
                            // cuentaplan joins cuenta and plan with no separator; cuentahide gets
                            // the cuenta alone.
                            drnew["cuentaplan"] = cue + planN;
                            drnew["cuentahide"] = cue;

                            drnew["plananalitico"] = "TOTAL PLAN  " + entryCuenta.Value?.ToString();
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["debe"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["haber"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["saldo"] = entryCuenta.Value;
                            x += 1;

                            drnew["bold"] = true;
                            // k moves down one after each insert, so the totals keep the order in
                            // which pairs were first seen.
                            ldtResultados.Rows.InsertAt(drnew, (k));

                            j += 1; k += 1; iRow += 1;

                        }
                        while (j < numplan);


                        // Resetting numplan and clearing totales through the ref parameters lets
                        // the caller start the next account from empty.
                        numplan = 0;
                        totales.Clear();
                    }
                    else
                    {

                        // Each pair spans 11 entries here: the two markers, then debena1,
                        // haberna1, saldona1, debena2, haberna2, saldona2, debeCA, haberCA and
                        // saldoCA.
                        do
                        {
                            System.Data.DataRow drnew = ldtResultados.NewRow();         // insertamos una fila...
                            entryCuenta = totales.ElementAt(x);
                            cue = entryCuenta.Value.ToString();
                            drnew["totcuenta"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            planN = entryCuenta.Value.ToString();
                            drnew["totplan"] = entryCuenta.Value;
                            drnew["cuentaplan"] = cue + planN;
                            drnew["cuentahide"] = cue;

                            drnew["plananalitico"] = "TOTAL PLAN  " + entryCuenta.Value?.ToString();
                            drnew["GroupSageReports"] = 1;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["debena1"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["haberna1"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["saldona1"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["debena2"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["haberna2"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["saldona2"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["debeCA"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["haberCA"] = entryCuenta.Value;
                            x += 1;

                            entryCuenta = totales.ElementAt(x);
                            values = entryCuenta.Value;
                            drnew["saldoCA"] = entryCuenta.Value;
                            x += 1;

                            drnew["bold"] = true;

                            ldtResultados.Rows.InsertAt(drnew, (k));

                            j += 1; k += 1; iRow += 1;

                        }
                        while (j < numplan);


                        numplan = 0;
                        totales.Clear();
                    }
                }
            
            
        }
        /// <summary>
        /// Inserts one year-total row at iRow: the first entry of totales becomes the ejercicio
        /// label "TOTAL " + value, and the next 3 (Plan grouping) or 9 entries fill the amounts in
        /// debe, haber, saldo or na1, na2, CA order. The net change to iRow is +1. Example: iRow 5
        /// inserts at 5, iRow becomes 6, and the caller's i++ moves to 7, past the row formerly at
        /// 5.
        /// </summary>
        private void InsertRowTotalesYears(ref System.Data.DataTable ldtResultados, ref int iRow, Dictionary<string, object> totales)
        {
            int k = iRow--;
            int x = 0;

            // sacamos el primer valor del diccionario con la cuenta...                    
            KeyValuePair<string, object> entryCuenta = totales.ElementAt(x);
            string keys = entryCuenta.Key;
            object values = entryCuenta.Value;


            System.Data.DataRow drnew = ldtResultados.NewRow();         // insertamos una fila...
            entryCuenta = totales.ElementAt(x);
            values = entryCuenta.Value;
            drnew["GroupSageReports"] = "1";
            drnew["ejercicio"] = "TOTAL " + entryCuenta.Value?.ToString();
            x += 1;

            entryCuenta = totales.ElementAt(x);
            if (_tipoAgrupacion == eTipoAgrupacion.Plan)
            {
                drnew["debe"] = entryCuenta.Value;
                x += 1;

                entryCuenta = totales.ElementAt(x);
                values = entryCuenta.Value;
                drnew["haber"] = entryCuenta.Value;
                x += 1;

                entryCuenta = totales.ElementAt(x);
                values = entryCuenta.Value;
                drnew["saldo"] = entryCuenta.Value;
                x += 1;
            }
            else
            {
                drnew["debena1"] = entryCuenta.Value;
                x += 1;

                entryCuenta = totales.ElementAt(x);
                values = entryCuenta.Value;
                drnew["haberna1"] = entryCuenta.Value;
                x += 1;

                entryCuenta = totales.ElementAt(x);
                values = entryCuenta.Value;
                drnew["saldona1"] = entryCuenta.Value;
                x += 1;

                entryCuenta = totales.ElementAt(x);
                values = entryCuenta.Value;
                drnew["debena2"] = entryCuenta.Value;
                values = entryCuenta.Value;
                x += 1;

                entryCuenta = totales.ElementAt(x);
                values = entryCuenta.Value;
                drnew["haberna2"] = entryCuenta.Value;
                x += 1;

                entryCuenta = totales.ElementAt(x);
                values = entryCuenta.Value;
                drnew["saldona2"] = entryCuenta.Value;
                x += 1;

                entryCuenta = totales.ElementAt(x);
                values = entryCuenta.Value;
                drnew["debeCA"] = entryCuenta.Value;
                x += 1;

                entryCuenta = totales.ElementAt(x);
                values = entryCuenta.Value;
                drnew["haberCA"] = entryCuenta.Value;
                x += 1;

                entryCuenta = totales.ElementAt(x);
                values = entryCuenta.Value;
                drnew["saldoCA"] = entryCuenta.Value;
            }

            drnew["bold"] = true;

            ldtResultados.Rows.InsertAt(drnew, (k));

            // AcceptChanges commits every pending change in the table at this point, which
            // InsertRowTotales does not do.
            ldtResultados.AcceptChanges();

            
            iRow += 1; ;
            iRow += 1;  
            // Clearing the caller's dictionary leaves it empty for the next year; unlike
            // InsertRowTotales there is no pair count to reset.
            totales.Clear();
        }



    }
}
