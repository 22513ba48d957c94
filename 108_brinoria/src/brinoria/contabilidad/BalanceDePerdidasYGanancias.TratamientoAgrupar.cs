/*
 * Turns a table of account rows into a grouped listing with total rows inserted between groups.
 * _TratamientoAgrupar adds the bold, orden, ordenSec and ancho helper columns, numbers the rows in
 * their incoming order and builds a dictionary of running sums starting at zero. It then hands off
 * to either the plan-ordered pass or the account-ordered pass, depending on ordenadoPlanAnalitico.
 * Each pass walks the rows once, copying each row into curRow and comparing it with lastRow. When
 * a grouping key changes, the TotalizaNA2, TotalizaNA1 and TotalizaPlan calls insert total rows at
 * the current index and roll the sums up a level. The table, loop index, curRow, lastRow and
 * totals are passed by ref, so the helpers can insert rows, move the caller's position forward and
 * share one set of sums.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;

namespace brinoria.contabilidad
{
    public partial class BalanceDePerdidasYGanancias : brinoria.listados.Clases.Listados
    {
        #region Override Methods
        /// <summary>
        /// The columns are added before the loop that fills them, so the loop can set values on
        /// every existing row. The table is passed by ref because the plan pass may replace it with
        /// a new table.
        /// </summary>
        protected void _TratamientoAgrupar(ref DataTable ldtResult)
        {
            // curRow and lastRow are scratch rows that are never added to the table. The passes
            // copy values into them through ItemArray to remember the current row and the previous
            // one.
            DataRow curRow = ldtResult.NewRow();
            DataRow lastRow = ldtResult.NewRow();

            // bold is set on TotalizaNA2's total rows and on the non-ancho rows that the plan pass
            // merges back in.
            DataColumn ldcBold = new DataColumn("bold", typeof(bool));
            ldtResult.Columns.Add(ldcBold);

            // orden keeps each row's incoming position. TotalizaNA2 gives its total row the orden
            // of the group's last row, which lets the plan pass sort merged rows back into place.
            DataColumn ldcOrder = new DataColumn("orden", typeof(int));
            ldtResult.Columns.Add(ldcOrder);

            // The loop below writes this column as "ordensec". DataTable column lookup by name
            // falls back to a case-insensitive match, so both spellings reach this column.
            DataColumn ldcOrderSec = new DataColumn("ordenSec", typeof(int));
            ldtResult.Columns.Add(ldcOrderSec);

            // The plan pass groups and totals only rows with ancho true and sets the rest aside.
            DataColumn ldcAncho = new DataColumn("ancho", typeof(bool));
            ldtResult.Columns.Add(ldcAncho);

            int iRow = 0;
            foreach (DataRow ldr in ldtResult.Rows)
            {
                ldr["orden"] = iRow;
                // ordensec 0 makes each data row sort ahead of a total row that shares its orden,
                // because TotalizaNA2 gives its total lastRow's ordensec plus 1.
                ldr["ordensec"] = 0; 
                // Example: with numDigitosDeTrabajo 8, "43000001  " trims to 8 characters and is
                // ancho, while "430" is not. Only trailing spaces are trimmed, so leading spaces
                // count toward the length.
                if (ldr["cuenta"].ToString().TrimEnd().Length == numDigitosDeTrabajo)
                    ldr["ancho"] = true;
                else
                    ldr["ancho"] = false;
                iRow++;
            }

            //Variables de totales
            Dictionary<string, decimal> totales = new Dictionary<string, decimal>();
            // Each key must exist before the helpers read it or add to it, because += on a missing
            // dictionary key throws. The prefixes separate the running sums per grouping level,
            // and the Acu variants hold the accumulated figures.
            totales.Add("CtaDebe", 0);
            totales.Add("CtaHaber", 0);
            totales.Add("CtaSaldoDeudor", 0);
            totales.Add("CtaSaldoAcreedor", 0);
            totales.Add("CtaDebeAcu", 0);
            totales.Add("CtaHaberAcu", 0);
            totales.Add("CtaSaldoDeudorAcu", 0);
            totales.Add("CtaSaldoAcreedorAcu", 0);

            totales.Add("PlanDebe", 0);
            totales.Add("PlanHaber", 0);
            totales.Add("PlanSaldoDeudor", 0);
            totales.Add("PlanSaldoAcreedor", 0);
            totales.Add("PlanDebeAcu", 0);
            totales.Add("PlanHaberAcu", 0);
            totales.Add("PlanSaldoDeudorAcu", 0);
            totales.Add("PlanSaldoAcreedorAcu", 0);

            totales.Add("N1Debe", 0);
            totales.Add("N1Haber", 0);
            totales.Add("N1SaldoDeudor", 0);
            totales.Add("N1SaldoAcreedor", 0);
            totales.Add("N1DebeAcu", 0);
            totales.Add("N1HaberAcu", 0);
            totales.Add("N1SaldoDeudorAcu", 0);
            totales.Add("N1SaldoAcreedorAcu", 0);

            totales.Add("N2Debe", 0);
            totales.Add("N2Haber", 0);
            totales.Add("N2SaldoDeudor", 0);
            totales.Add("N2SaldoAcreedor", 0);
            totales.Add("N2DebeAcu", 0);
            totales.Add("N2HaberAcu", 0);
            totales.Add("N2SaldoDeudorAcu", 0);
            totales.Add("N2SaldoAcreedorAcu", 0);

            totales.Add("CtaDebeTotal", 0);
            totales.Add("CtaHaberTotal", 0);
            totales.Add("CtaSaldoDeudorTotal", 0);
            totales.Add("CtaSaldoAcreedorTotal", 0);
            totales.Add("CtaDebeAcuTotal", 0);
            totales.Add("CtaHaberAcuTotal", 0);
            totales.Add("CtaSaldoDeudorAcuTotal", 0);
            totales.Add("CtaSaldoAcreedorAcuTotal", 0);

            // The bare month keys hold the current level-2 group's monthly sums. TotalizaNA2 rolls
            // them into the N1-prefixed month keys.
            totales.Add("enero", 0);
            totales.Add("febrero", 0);
            totales.Add("marzo", 0);
            totales.Add("abril", 0);
            totales.Add("mayo", 0);
            totales.Add("junio", 0);
            totales.Add("julio", 0);
            totales.Add("agosto", 0);
            totales.Add("septiembre", 0);
            totales.Add("octubre", 0);
            totales.Add("noviembre", 0);
            totales.Add("diciembre", 0);


            totales.Add("Planenero", 0);
            totales.Add("Planfebrero", 0);
            totales.Add("Planmarzo", 0);
            totales.Add("Planabril", 0);
            totales.Add("Planmayo", 0);
            totales.Add("Planjunio", 0);
            totales.Add("Planjulio", 0);
            totales.Add("Planagosto", 0);
            totales.Add("Planseptiembre", 0);
            totales.Add("Planoctubre", 0);
            totales.Add("Plannoviembre", 0);
            totales.Add("Plandiciembre", 0);

            totales.Add("N1enero", 0);
            totales.Add("N1febrero", 0);
            totales.Add("N1marzo", 0);
            totales.Add("N1abril", 0);
            totales.Add("N1mayo", 0);
            totales.Add("N1junio", 0);
            totales.Add("N1julio", 0);
            totales.Add("N1agosto", 0);
            totales.Add("N1septiembre", 0);
            totales.Add("N1octubre", 0);
            totales.Add("N1noviembre", 0);
            totales.Add("N1diciembre", 0);
            

            // Any value other than Plan_analitico goes to the account-ordered pass.
            if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                tratamientoAgruparPlan(ref ldtResult, ref curRow, ref lastRow, ref totales);
            else
                tratamientoAgruparCuenta(ref ldtResult, ref curRow, ref lastRow, ref totales);
        }

        /// <summary>
        /// Fills the combined code-and-name display columns from their parts, but only for code
        /// columns the table actually has. Codes are padded with spaces to 5 characters for the
        /// plan or 7 for levels 1 and 2, so the names line up. PadRight never cuts a longer code,
        /// so a longer code pushes its name to the right. Example: codplan "12" and nomplan
        /// "Ventas" give "12   Ventas". A null code converts to an empty string and becomes all
        /// padding.
        /// </summary>
        protected void agruparCampos(ref DataRow ldr, ref DataTable dt)
        {
            if (dt.Columns.Contains("codplan"))
                ldr["codplannomplan"] = Convert.ToString(ldr["codplan"]).PadRight(5, ' ') + Convert.ToString(ldr["nomplan"]);

            if (dt.Columns.Contains("codigona1"))
                ldr["codigona1nombrena1"] = Convert.ToString(ldr["codigona1"]).PadRight(7, ' ') + Convert.ToString(ldr["nombrena1"]);

            if (dt.Columns.Contains("codigona2"))
                ldr["codigona2nombrena2"] = Convert.ToString(ldr["codigona2"]).PadRight(7, ' ') + Convert.ToString(ldr["nombrena2"]);
        }

        /// <summary>
        /// Closes a level-2 group in three steps. It may insert a bold total row for lastRow's
        /// group at position iRow, then adds the level-2 sums into the level-1 sums, then restarts
        /// the level-2 sums from curRow, the first row of the next group. Because curRow seeds the
        /// new sums here, the caller does not add that row again, so each group's first row is
        /// counted once.
        /// </summary>
        protected void TotalizaNA2(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            decimal liSaldo = 0;
            decimal liSaldo2 = 0;
            // The grouping option is read again on every call. An empty option means Sin_agrupar;
            // any other text must parse as an integer, which is then cast to TipoAgrupacion.
            agrupacionAnalitica = string.IsNullOrEmpty(_Opcion_String("ctxtFiltroAgrupacion", "")) ? TipoAgrupacion.Sin_agrupar : (TipoAgrupacion)Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", ""));
            // A total row is written only in these three grouping modes. In any other mode the
            // sums still roll up below, but no level-2 row appears.
            if (agrupacionAnalitica == TipoAgrupacion.Sin_agrupar || agrupacionAnalitica == TipoAgrupacion.Nivel_2 || agrupacionAnalitica == TipoAgrupacion.Codigo_analitico)
            {
                DataRow aux_row = ldtResult.NewRow();
                aux_row["bold"] = true;
                // The labels come from lastRow because it still holds the group that just ended.
                // The code is padded to 7 characters, as in agruparCampos, so the total lines up
                // with the detail rows.
                aux_row["codigona2nombrena2"] = "Total " + Convert.ToString(lastRow["codigona2"]).PadRight(7, ' ') + Convert.ToString(lastRow["nombrena2"]).TrimEnd();
                aux_row["nombreanalitico"] = "Total " + Convert.ToString(lastRow["codigoanalitico"]).TrimEnd() + "    " + Convert.ToString(lastRow["nombreanalitico"]).TrimEnd();
                aux_row["debe"] = totales["N2Debe"];
                aux_row["haber"] = totales["N2Haber"];
                liSaldo = totales["N2SaldoDeudor"];
                liSaldo2 = totales["N2SaldoAcreedor"];
                aux_row["saldodeudor"] = liSaldo;
                aux_row["saldoacreedor"] = liSaldo2;

                // The accumulated columns are filled only when _incluiracumulado is set; otherwise
                // they keep the new row's column defaults.
                if (_incluiracumulado)
                {
                    aux_row["debeacu"] = totales["N2DebeAcu"];
                    aux_row["haberacu"] = totales["N2HaberAcu"];
                    liSaldo = totales["N2SaldoDeudorAcu"];
                    liSaldo2 = totales["N2SaldoAcreedorAcu"];
                    aux_row["saldodeudoracu"] = liSaldo;
                    aux_row["saldoacreedoracu"] = liSaldo2;
                }
                if (agrupacionAnalitica == TipoAgrupacion.Nivel_1)
                {
                    aux_row["enero"] = totales["N1enero"];
                    aux_row["febrero"] = totales["N1febrero"];
                    aux_row["marzo"] = totales["N1marzo"];
                    aux_row["abril"] = totales["N1abril"];
                    aux_row["mayo"] = totales["N1mayo"];
                    aux_row["junio"] = totales["N1junio"];
                    aux_row["julio"] = totales["N1julio"];
                    aux_row["agosto"] = totales["N1agosto"];
                    aux_row["septiembre"] = totales["N1septiembre"];
                    aux_row["octubre"] = totales["N1octubre"];
                    aux_row["noviembre"] = totales["N1noviembre"];
                    aux_row["diciembre"] = totales["N1diciembre"];
                }
                else
                {
                    aux_row["enero"] = totales["enero"];
                    aux_row["febrero"] = totales["febrero"];
                    aux_row["marzo"] = totales["marzo"];
                    aux_row["abril"] = totales["abril"];
                    aux_row["mayo"] = totales["mayo"];
                    aux_row["junio"] = totales["junio"];
                    aux_row["julio"] = totales["julio"];
                    aux_row["agosto"] = totales["agosto"];
                    aux_row["septiembre"] = totales["septiembre"];
                    aux_row["octubre"] = totales["octubre"];
                    aux_row["noviembre"] = totales["noviembre"];
                    aux_row["diciembre"] = totales["diciembre"];

                }
                // The total takes lastRow's orden with ordensec one higher, so a later sort by
                // orden and ordensec puts it right after the group's last row. Example: a last row
                // with orden 7 and ordensec 0 gives a total with orden 7 and ordensec 1.
                aux_row["orden"] = (Convert.ToInt32(lastRow["orden"]));
                aux_row["ordensec"] = (Convert.ToInt32(lastRow["ordensec"]) + 1);

                // insertar la fila
                ldtResult.Rows.InsertAt(aux_row, iRow);
                // InsertAt puts the total at iRow and pushes the current row down one place.
                // Moving iRow past the total keeps the caller's index on the current row, so a
                // following helper inserts after this total and the loop's own increment lands on
                // the next unread row. Example: a current row at 4 gives a total at 4, the current
                // row at 5, iRow 5 and a next loop row of 6.
                iRow = iRow + 1;
            }
            // The level-2 sums are added to level 1 whether or not a total row was written above.
            totales["N1Debe"] += totales["N2Debe"];
            totales["N1Haber"] += totales["N2Haber"];
            totales["N1SaldoDeudor"] += totales["N2SaldoDeudor"];
            totales["N1SaldoAcreedor"] += totales["N2SaldoAcreedor"];

            totales["N1enero"] += totales["enero"];
            totales["N1febrero"] += totales["febrero"];
            totales["N1marzo"] += totales["marzo"];
            totales["N1abril"] += totales["abril"];
            totales["N1mayo"] += totales["mayo"];
            totales["N1junio"] += totales["junio"];
            totales["N1julio"] += totales["julio"];
            totales["N1agosto"] += totales["agosto"];
            totales["N1septiembre"] += totales["septiembre"];
            totales["N1octubre"] += totales["octubre"];
            totales["N1noviembre"] += totales["noviembre"];
            totales["N1diciembre"] += totales["diciembre"];

            if (_incluiracumulado)
            {
                totales["N1DebeAcu"] += totales["N2DebeAcu"];
                totales["N1HaberAcu"] += totales["N2HaberAcu"];
                totales["N1SaldoDeudorAcu"] += totales["N2SaldoDeudorAcu"];
                totales["N1SaldoAcreedorAcu"] += totales["N2SaldoAcreedorAcu"];
            }

            // Reseeding from curRow, not from zero, counts the new group's first row. These four
            // columns must hold values here, unlike the months below, which are checked for null.
            totales["N2Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N2Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N2SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["N2SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);

            if (_incluiracumulado)
            {
                totales["N2DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["N2HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["N2SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["N2SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }
            // When a month value in curRow is null, that month restarts from zero.
            totales["enero"] = curRow["enero"] != DBNull.Value ? Convert.ToDecimal(curRow["enero"]) : 0;
            totales["febrero"] = curRow["febrero"] != DBNull.Value ? Convert.ToDecimal(curRow["febrero"]) : 0;
            totales["marzo"] = curRow["marzo"] != DBNull.Value ? Convert.ToDecimal(curRow["marzo"]) : 0;
            totales["abril"] = curRow["abril"] != DBNull.Value ? Convert.ToDecimal(curRow["abril"]) : 0;
            totales["mayo"] = curRow["mayo"] != DBNull.Value ? Convert.ToDecimal(curRow["mayo"]) : 0;
            totales["junio"] = curRow["junio"] != DBNull.Value ? Convert.ToDecimal(curRow["junio"]) : 0;
            totales["julio"] = curRow["julio"] != DBNull.Value ? Convert.ToDecimal(curRow["julio"]) : 0;
            totales["agosto"] = curRow["agosto"] != DBNull.Value ? Convert.ToDecimal(curRow["agosto"]) : 0;
            totales["septiembre"] = curRow["septiembre"] != DBNull.Value ? Convert.ToDecimal(curRow["septiembre"]) : 0;
            totales["octubre"] = curRow["octubre"] != DBNull.Value ? Convert.ToDecimal(curRow["octubre"]) : 0;
            totales["noviembre"] = curRow["noviembre"] != DBNull.Value ? Convert.ToDecimal(curRow["noviembre"]) : 0;
            totales["diciembre"] = curRow["diciembre"] != DBNull.Value ? Convert.ToDecimal(curRow["diciembre"]) : 0;
        }

        /// <summary>
        /// Groups and totals only the ancho rows, by codplan, then codigona1, then codigona2. The
        /// other rows are set aside, made bold and merged back afterwards. The whole table is then
        /// sorted by orden and ordensec, so each set-aside row returns to its original place among
        /// the grouped rows and totals.
        /// </summary>
        private void tratamientoAgruparPlan(ref DataTable ldtResult, ref System.Data.DataRow curRow, ref System.Data.DataRow lastRow, ref Dictionary<string, decimal> totales)
        {
            //puntero para primer y ultimo campo a agrupar
            int first=0;
            // first is the loop index, and the totalling helpers move it forward when they insert
            // rows. last is passed unchanged to cleanDuplicates.
            int last=5;

            // These column names are handed to cleanDuplicates together with the current and
            // previous rows.
            List<string> camposParaDelete = new List<string> { "codplannomplan", "codigona1nombrena1", 
                                                    "codigona2nombrena2", "codigoanalitico",
                                                    "nombreanalitico", "debe", "haber", "saldodeudor",
                                                    "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu",
                                                    "saldoacreedoracu", 
                                                    "enero","febrero", "marzo", 
                                                    "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre", "GroupSageReports"};

            DataTable lotesPosibleContaBidings = new DataTable();
            
            DataRow[] bidingsProvenientes = ldtResult.Select("ancho = false");

            // CopyToDataTable throws when given no rows, so the copy is made only when a non-ancho
            // row exists. Otherwise the empty table created above stays.
            if (bidingsProvenientes.Length > 0)
            {
                lotesPosibleContaBidings = bidingsProvenientes.CopyToDataTable();
            }
            
            // If no row is "ancho", ldtResult is left unchanged. The non-"ancho" rows then stay in
            // it and nothing is set aside to be merged in again later.
            DataRow[] cuentasAncho = ldtResult.Select("ancho = true");
            if (cuentasAncho.Length > 0)
            {
                 // Assigning to the ref parameter replaces the caller's table with a copy that
                 // holds only the ancho rows.
                 ldtResult = cuentasAncho.CopyToDataTable();
            }
            else
                lotesPosibleContaBidings = new DataTable();

            // With an empty table nothing is grouped and no total rows are added.
            if (ldtResult.Rows.Count > 0)
            {
                // Rows.Count is read again on each test because the helpers insert total rows
                // while the loop runs.
                for (; first < ldtResult.Rows.Count; first++)
                {
                    DataRow resultado = ldtResult.Rows[first];
                    // GroupSageReports is set to "1" on the first row and, further down, on the
                    // first row after each codplan change.
                    if (first == 0)
                        resultado["GroupSageReports"] = "1";
                    // Agrupar campos
                    agruparCampos(ref resultado, ref ldtResult);
                    // Tener en cuenta otros campos para siguiente registro
                    curRow.ItemArray = resultado.ItemArray.Clone() as object[];
                    // TOTALIZAR
                    if (first > 0 && lastRow["codplan"].ToString().Trim() != curRow["codplan"].ToString().Trim())
                    {
                        // A codplan change closes all three levels from narrowest to widest, so
                        // their total rows stack as level 2, level 1, plan, ahead of the current
                        // row. codplan is compared after trimming, while the two level codes below
                        // are compared as they stand.
                        TotalizaNA2(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                        TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                        TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                        resultado["GroupSageReports"] = "1";
                    }
                    else if (first > 0 && lastRow["codigona1"].ToString() != curRow["codigona1"].ToString())
                    {
                        // A level-1 change closes levels 2 and 1 but keeps the plan group open.
                        TotalizaNA2(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                        TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                    }
                    else if (first > 0 && lastRow["codigona2"].ToString() != curRow["codigona2"].ToString())
                    {
                        // A level-2 change alone inserts only the level-2 total.
                        TotalizaNA2(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                    }
                    else
                    {
                        // Rows that stay in the same group at every level add into the level-2
                        // sums here. The first row also ends up here, because every break test
                        // needs first > 0, so it seeds the sums without producing a total.
                        totales["N2Debe"] += Convert.ToDecimal(curRow["debe"]);
                        totales["N2Haber"] += Convert.ToDecimal(curRow["haber"]);
                        totales["N2SaldoDeudor"] += Convert.ToDecimal(curRow["saldodeudor"]);
                        totales["N2SaldoAcreedor"] += Convert.ToDecimal(curRow["saldoacreedor"]);
                        if (_incluiracumulado)
                        {
                            totales["N2DebeAcu"] += Convert.ToDecimal(curRow["debeacu"]);
                            totales["N2HaberAcu"] += Convert.ToDecimal(curRow["haberacu"]);
                            totales["N2SaldoDeudorAcu"] += Convert.ToDecimal(curRow["saldodeudoracu"]);
                            totales["N2SaldoAcreedorAcu"] += Convert.ToDecimal(curRow["saldoacreedoracu"]);
                        }
                        
                        
                        // A null month is skipped, so that month's sum stays as it was.
                        if (curRow["enero"] != DBNull.Value) totales["enero"] += Convert.ToDecimal(curRow["enero"]);
                        if (curRow["febrero"] != DBNull.Value) totales["febrero"] += Convert.ToDecimal(curRow["febrero"]);
                        if (curRow["marzo"] != DBNull.Value) totales["marzo"] += Convert.ToDecimal(curRow["marzo"]);
                        if (curRow["abril"] != DBNull.Value) totales["abril"] += Convert.ToDecimal(curRow["abril"]);
                        if (curRow["mayo"] != DBNull.Value) totales["mayo"] += Convert.ToDecimal(curRow["mayo"]);
                        if (curRow["junio"] != DBNull.Value) totales["junio"] += Convert.ToDecimal(curRow["junio"]);
                        if (curRow["julio"] != DBNull.Value) totales["julio"] += Convert.ToDecimal(curRow["julio"]);
                        if (curRow["agosto"] != DBNull.Value) totales["agosto"] += Convert.ToDecimal(curRow["agosto"]);
                        if (curRow["septiembre"] != DBNull.Value) totales["septiembre"] += Convert.ToDecimal(curRow["septiembre"]);
                        if (curRow["octubre"] != DBNull.Value) totales["octubre"] += Convert.ToDecimal(curRow["octubre"]);
                        if (curRow["noviembre"] != DBNull.Value) totales["noviembre"] += Convert.ToDecimal(curRow["noviembre"]);
                        if (curRow["diciembre"] != DBNull.Value) totales["diciembre"] += Convert.ToDecimal(curRow["diciembre"]);
                    }

                    //Limpiar duplicados
                    if (first > 0)
                        cleanDuplicates(ref resultado, ref lastRow, ref curRow, camposParaDelete, Convert.ToInt32(last));

                    // Tener en cuenta otros campos para siguiente registro
                    lastRow.ItemArray = curRow.ItemArray.Clone() as object[];

                }

                // After the loop, first equals the row count, so the closing totals for the last
                // group are appended at the end. curRow and lastRow both hold the last row here.
                TotalizaNA2(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref first,  ref totales);
                TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref first,  ref totales);

                // The merge and re-sort run only when rows were set aside; otherwise the table
                // keeps the order in which the totals were inserted.
                if (lotesPosibleContaBidings.Rows.Count > 0)
                {
                    first = 0;
                    for (; first < lotesPosibleContaBidings.Rows.Count; first++)
                    {
                        DataRow resultado = lotesPosibleContaBidings.Rows[first];
                        if (first == 0)
                            resultado["GroupSageReports"] = "1";
                        // Set-aside rows are shown in bold and get their combined display columns
                        // the same way as the grouped rows.
                        resultado["bold"] = true;
                        // Agrupar campos
                        agruparCampos(ref resultado, ref lotesPosibleContaBidings);
                    }

                    // Both tables were copied from the same schema, so Merge appends the set-aside
                    // rows, and the sort below reorders everything.
                    ldtResult.Merge(lotesPosibleContaBidings);
                    // orden restores the original sequence, and ordensec puts each data row (0)
                    // before a total row that shares its orden. The remaining keys order any rows
                    // still tied.
                    ldtResult.DefaultView.Sort = "orden ASC, ordensec ASC, ejercicio ASC, codplan ASC, codigona1 ASC, codigona2 ASC, cuenta ASC";
                    // ToTable builds a new table in the view's order, and the ref parameter now
                    // points to it.
                    ldtResult = ldtResult.DefaultView.ToTable();
                }
            }
        }

        /// <summary>
        /// Groups all rows, with no ancho split and no level-2 totals. The keys from widest to
        /// narrowest are cuenta, codplan and codigona1. A change in any of them closes the level-1
        /// group, and a cuenta or codplan change also closes the plan group. The running sums here
        /// are the level-1 ones, and cleanDuplicates runs only for rows whose cuenta matches the
        /// previous row.
        /// </summary>
        private void tratamientoAgruparCuenta(ref DataTable ldtResult, ref System.Data.DataRow curRow, ref System.Data.DataRow lastRow, ref Dictionary<string, decimal> totales)
        {
            //puntero para primer y ultimo campo a agrupar
            int first = 0;
            // As in the plan pass, first is the loop index that the helpers may move forward, and
            // last goes to cleanDuplicates.
            int last = 5;

            // Unlike the plan pass list, this one also names cuenta and definicion.
            List<string> camposParaDelete = new List<string> { "cuenta", "definicion", "codplannomplan", "codigona1nombrena1", 
                                                    "codigona2nombrena2", "codigoanalitico",
                                                    "nombreanalitico", "debe", "haber", "saldodeudor",
                                                    "saldoacreedor", "debeacu",  "haberacu", "saldodeudoracu",
                                                    "saldoacreedoracu", 
                                                    "enero","febrero", "marzo", 
                                                    "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre", "GroupSageReports"};
            
            if (ldtResult.Rows.Count > 0)
            {
                // Rows.Count is read again on each test because totals are inserted during the
                // loop.
                for (; first < ldtResult.Rows.Count; first++)
                {
                    DataRow resultado = ldtResult.Rows[first];
                    if (first == 0)
                        resultado["GroupSageReports"] = "1";
                    // Agrupar campos
                    agruparCampos(ref resultado, ref ldtResult);
                    // Tener en cuenta otros campos para siguiente registro
                    curRow.ItemArray = resultado.ItemArray.Clone() as object[];
                    // TOTALIZAR
                    if (first > 0 && lastRow["cuenta"].ToString().Trim() != curRow["cuenta"].ToString().Trim())
                    {
                        // Totaliza convenientemente...
                        TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                        TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                        // An account change starts a new report group, so the current row is
                        // flagged after the totals have been inserted above it.
                        resultado["GroupSageReports"] = "1";
                    }
                    else
                    {
                        // codplan is compared here without trimming, unlike cuenta above.
                        if (first > 0 && lastRow["codplan"].ToString() != curRow["codplan"].ToString())
                        {
                            TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                            TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                        }
                        else if (first > 0 && lastRow["codigona1"].ToString() != curRow["codigona1"].ToString())
                        {
                            // A level-1 change inserts only the level-1 total.
                            TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                        }
                        else
                        {
                            // The first row, and rows that keep the same account, plan and level-1
                            // code, add directly into the level-1 sums, because this pass has no
                            // level-2 step.
                            totales["N1Debe"] += Convert.ToDecimal(curRow["debe"]);
                            totales["N1Haber"] += Convert.ToDecimal(curRow["haber"]);
                            totales["N1SaldoDeudor"] += Convert.ToDecimal(curRow["saldodeudor"]);
                            totales["N1SaldoAcreedor"] += Convert.ToDecimal(curRow["saldoacreedor"]);
                            if (_incluiracumulado)
                            {
                                totales["N1DebeAcu"] += Convert.ToDecimal(curRow["debeacu"]);
                                totales["N1HaberAcu"] += Convert.ToDecimal(curRow["haberacu"]);
                                totales["N1SaldoDeudorAcu"] += Convert.ToDecimal(curRow["saldodeudoracu"]);
                                totales["N1SaldoAcreedorAcu"] += Convert.ToDecimal(curRow["saldoacreedoracu"]);
                            }

                            // Null months are skipped rather than converted, so that month's sum
                            // stays as it was.
                            if (curRow["enero"] != DBNull.Value) totales["enero"] += Convert.ToDecimal(curRow["enero"]);
                            if (curRow["febrero"] != DBNull.Value) totales["febrero"] += Convert.ToDecimal(curRow["febrero"]);
                            if (curRow["marzo"] != DBNull.Value) totales["marzo"] += Convert.ToDecimal(curRow["marzo"]);
                            if (curRow["abril"] != DBNull.Value) totales["abril"] += Convert.ToDecimal(curRow["abril"]);
                            if (curRow["mayo"] != DBNull.Value) totales["mayo"] += Convert.ToDecimal(curRow["mayo"]);
                            if (curRow["junio"] != DBNull.Value) totales["junio"] += Convert.ToDecimal(curRow["junio"]);
                            if (curRow["julio"] != DBNull.Value) totales["julio"] += Convert.ToDecimal(curRow["julio"]);
                            if (curRow["agosto"] != DBNull.Value) totales["agosto"] += Convert.ToDecimal(curRow["agosto"]);
                            if (curRow["septiembre"] != DBNull.Value) totales["septiembre"] += Convert.ToDecimal(curRow["septiembre"]);
                            if (curRow["octubre"] != DBNull.Value) totales["octubre"] += Convert.ToDecimal(curRow["octubre"]);
                            if (curRow["noviembre"] != DBNull.Value) totales["noviembre"] += Convert.ToDecimal(curRow["noviembre"]);
                            if (curRow["diciembre"] != DBNull.Value) totales["diciembre"] += Convert.ToDecimal(curRow["diciembre"]);
                        }

                        //Limpiar duplicados
                        if (first > 0)
                            cleanDuplicates(ref resultado, ref lastRow, ref curRow, camposParaDelete, Convert.ToInt32(last));
                    }

                    // Tener en cuenta otros campos para siguiente registro
                    lastRow.ItemArray = curRow.ItemArray.Clone() as object[];
                }

                // Closes the last level-1 and plan groups. first equals the row count here, so
                // their totals go at the end of the table.
                TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
                TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref first, ref totales);
            }
            
        }
        #endregion
    }
}
