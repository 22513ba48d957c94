/*
 * Builds the grouped rows of a balance listing and merges secondary-account rows into a main
 * result table. _TratamientoAgrupar adds format and order columns, then walks the table in order
 * and inserts bold subtotal rows whenever the account, the plan code or the level-1 code changes.
 * Running debe/haber/saldo sums sit in one dictionary passed by ref through the Totaliza methods,
 * which roll each level into the next one up. The secondary part numbers the main rows in a
 * posicion column, appends each secondary row with that account's posicion and a forced sign, and
 * re-sorts by posicion. Finally it inserts NO ASIGNADO rows wherever an account's amounts differ
 * from its plan total.
 */
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    public partial class BalanceSituacion : brinoria.listados.Clases.Listados
    {
        #region private

        #region methods

        /// <summary>
        /// Prepares ldtResult for grouping and runs the grouping pass. Each existing row gets its
        /// sequence number in orden and 0 in ordensec. Subtotal rows inserted later copy that orden
        /// and take ordensec 1, so they rank just after the row they close.
        /// </summary>
        protected void _TratamientoAgrupar(ref DataTable ldtResult)
        {
            DataRow CurRow;
            // Two detached blank rows act as buffers for the previous and current row values; the
            // shown code never adds them to the table.
            DataRow LastRow = ldtResult.NewRow();
            CurRow = ldtResult.NewRow();

            // Columns.Add throws if a column of that name already exists, so this method expects a
            // table that has not been through it before.
            DataColumn newColumn = new DataColumn("bold", typeof(bool));
            ldtResult.Columns.Add(newColumn);

            DataColumn dc1 = new DataColumn("orden", typeof(int));
            ldtResult.Columns.Add(dc1);

            DataColumn dc2 = new DataColumn("ordenSec", typeof(int));
            ldtResult.Columns.Add(dc2);

            DataColumn dc3 = new DataColumn("ancho", typeof(bool));
            ldtResult.Columns.Add(dc3);

            int iContaLinea = 0;
            iContaLinea = 0;

            foreach (DataRow row in ldtResult.Rows)
            {
                row["orden"] = iContaLinea;
                // "ordensec" finds the "ordenSec" column because DataTable column lookup falls
                // back to a case-insensitive match when there is no exact one.
                row["ordensec"] = 0;
                // ancho marks rows whose account has exactly the working digit count. With
                // numDigitosDeTrabajo 8, "43000001  " trims to 8 characters and gives true, while
                // "430" gives false.
                row["ancho"] = row["cuenta"].ToString().TrimEnd().Length == this.numDigitosDeTrabajo;

                iContaLinea++;
            }

            // One debe/haber/saldo triple for each level (account, plan, level 1, level 2), plus a
            // Total triple that TotalizaPlan fills only while lbTotalizaPlan is false.
            Dictionary<string, decimal> totales = new Dictionary<string, decimal>()
            {
                {"CtaDebe", 0}, {"CtaHaber", 0}, {"CtaSaldo", 0},
                {"PlanDebe", 0}, {"PlanHaber", 0}, {"PlanSaldo", 0},
                {"N1Debe", 0}, {"N1Haber", 0}, {"N1Saldo", 0},
                {"N2Debe", 0}, {"N2Haber", 0}, {"N2Saldo", 0},
                {"CtaDebeTotal", 0}, {"CtaHaberTotal", 0}, {"CtaSaldoTotal", 0}
            };

            TratamientoAgruparCuenta(ref ldtResult, ref LastRow, ref CurRow, ref totales);
        }

        /// <summary>
        /// Walks the rows in order, comparing each with the previous one to decide which subtotals
        /// to close before it. The sum of the closed group is written just above the current row.
        /// </summary>
        private void TratamientoAgruparCuenta(ref DataTable ldtResult, ref DataRow curRow, ref DataRow lastRow, ref Dictionary<string, decimal> totales)
        {
            int iRow = 0;
            // CleanDuplicates compares only the first checkcampos names of listaCampos, which here
            // are cuenta through codigona2nombrena2.
            int checkcampos = 5;
            List<string> listaCampos = new List<string>() { "cuenta", "definicion", "codplannomplan",
                                                            "codigona1nombrena1", "codigona2nombrena2", "debe",
                                                            "haber", "saldo", "GroupSageReports"};


            if (ldtResult.Rows.Count > 0)
            {
                // A while loop over a live count is used because the Totaliza methods insert rows
                // at iRow and advance it. After each call, iRow again points at the data row held
                // in ldr.
                while (iRow < ldtResult.Rows.Count)
                {
                    DataRow ldr = ldtResult.Rows[iRow];

                    if (iRow == 0)
                    {
                        // The first row always starts a group, because the change checks below are
                        // skipped when iRow is 0.
                        ldr["GroupSageReports"] = "1";

                    }

                    AgruparCampos(ref ldr, ref ldtResult);

                    // curRow is filled before CleanDuplicates blanks fields in ldr. That way
                    // lastRow later receives the complete values, and the next comparison is not
                    // made against blanked text.
                    curRow.ItemArray = ldr.ItemArray.Clone() as object[];

                    #region condiciones

                    //si la cuenta es distinta
                    if (iRow > 0 && lastRow["cuenta"].ToString().Trim() != curRow["cuenta"].ToString().Trim())
                    {
                        // A new account closes both the level-1 and the plan group. Leading fields
                        // are not blanked on this row, so the account line shows in full.
                        TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);  // saldos acumulados de la nuevaa subcuenta (si las hubiere)
                        TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);  // saldos acumulados de los totales de cuenta y las nuevas subCuentas (si las hubiere)
                        ldr["GroupSageReports"] = "1";
                    }
                    else
                    {
                        //si el plan es distinto
                        if (iRow > 0 && lastRow["codplan"].ToString() != curRow["codplan"].ToString())
                        {
                            TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
                            TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
                        }
                        //si es distinta la nivel 1
                        else if (iRow > 0 && lastRow["codigona1"].ToString() != curRow["codigona1"].ToString())
                        {
                            TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
                        }
                        else
                        {
                            // With no change (and always for the first row), the row's amounts
                            // join the open level-1 sum. After a break, TotalizaNA1 and
                            // TotalizaPlan instead seed N1 from this row.
                            totales["N1Debe"] += Convert.ToDecimal(curRow["debe"]);
                            totales["N1Haber"] += Convert.ToDecimal(curRow["haber"]);
                            totales["N1Saldo"] += Convert.ToDecimal(curRow["saldo"]);
                        }

                        if (iRow > 0)
                        {
                            // Blanks the leading fields this row repeats from the previous one.
                            // Only ldr, the row in the table, is changed.
                            this.CleanDuplicates(ref ldr, ref lastRow, ref curRow, listaCampos, checkcampos);
                        }
                    }
                    #endregion

                    lastRow.ItemArray = curRow.ItemArray.Clone() as object[];
                    iRow++;
                }
                // Closes the last open groups after the loop. curRow and lastRow both hold the
                // final row here. Example: rows with debe 10 and 5 under plan A, then 7 under plan
                // B, give plan totals of 15, inserted before the B row, and 7, inserted at the
                // end.
                TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
                TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
            }
        }

        /// <summary>
        /// Builds the display columns "code padded + name". Example: codplan "12" and nomplan
        /// "Ventas" give "12   Ventas". PadRight never truncates, so longer codes stay as they are.
        /// Only the source columns are checked; the destination columns must already exist.
        /// </summary>
        protected void AgruparCampos(ref DataRow ldr, ref DataTable dt)
        {
            if (dt.Columns.Contains("codplan"))
            {
                ldr["codplannomplan"] = Convert.ToString(ldr["codplan"]).PadRight(5, ' ') +
                                        Convert.ToString(ldr["nomplan"]);
            }
            if (dt.Columns.Contains("codigona1"))
            {
                ldr["codigona1nombrena1"] = Convert.ToString(ldr["codigona1"]).PadRight(7, ' ') +
                                            Convert.ToString(ldr["nombrena1"]);
            }
            if (dt.Columns.Contains("codigona2"))
            {
                ldr["codigona2nombrena2"] = Convert.ToString(ldr["codigona2"]).PadRight(7, ' ') +
                                            Convert.ToString(ldr["nombrena2"]);
            }
        }

        /// <summary>
        /// Closes a level-2 group. A bold subtotal row is inserted only for the grouping types
        /// Sin_agrupar, Nivel_2 and Codigo_analitico. In every case the level-2 sums are rolled
        /// into level 1 and restarted from the current row.
        /// </summary>
        protected void TotalizaNA2(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            DataRow ldr;

            if (this._tipoAgrupacion == TipoAgrupacion.Sin_agrupar ||
                this._tipoAgrupacion == TipoAgrupacion.Nivel_2 ||
                this._tipoAgrupacion == TipoAgrupacion.Codigo_analitico)
            {
                //insertamos una linea de subtotal de la agrupacion + 1
                ldr = ldtResult.NewRow();

                ldr["bold"] = true;
                ldr["codigona2nombrena2"] = "Total " + Convert.ToString(lastRow["codigona2"]).PadRight(7, ' ') +
                                            Convert.ToString(lastRow["nombrena2"]).TrimEnd();

                // The same row also carries an analytic-code label, built as code, four spaces and
                // name.
                ldr["nombreanalitico"] = "Total " + Convert.ToString(lastRow["codigoanalitico"]).TrimEnd() + "    " +
                                        Convert.ToString(lastRow["nombreanalitico"]).TrimEnd();
                ldr["debe"] = totales["N2Debe"];
                ldr["haber"] = totales["N2Haber"];
                ldr["saldo"] = totales["N2Saldo"];

                ldr["orden"] = Convert.ToInt32(lastRow["orden"]);
                ldr["ordensec"] = Convert.ToInt32(lastRow["ordensec"]) + 1;
                // InsertAt at iRow puts the subtotal above the current data row; incrementing iRow
                // keeps the index on that data row.
                ldtResult.Rows.InsertAt(ldr, iRow);
                iRow += 1;
            }

            totales["N1Debe"] += totales["N2Debe"];
            totales["N1Haber"] += totales["N2Haber"];
            totales["N1Saldo"] += totales["N2Saldo"];

            totales["N2Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N2Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N2Saldo"] = Convert.ToDecimal(curRow["saldo"]);
        }

        /// <summary>
        /// Closes a level-1 group. A subtotal row is inserted only when _tipoAgrupacion is
        /// Sin_agrupar. In every case the level-1 sums are added to the plan sums, and level 1
        /// restarts with the current row's amounts.
        /// </summary>
        protected void TotalizaNA1(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            DataRow ldr;


            if (this._tipoAgrupacion == TipoAgrupacion.Sin_agrupar)
            {
                ldr = ldtResult.NewRow();

                ldr["bold"] = true;
                ldr["codigona1nombrena1"] = "Total " + Convert.ToString(lastRow["codigona1"]).PadRight(7, ' ') +
                                            Convert.ToString(lastRow["nombrena1"]).TrimEnd();

                ldr["nombreanalitico"] = "Total " + Convert.ToString(lastRow["codigoanalitico"]).TrimEnd() + "    " +
                                        Convert.ToString(lastRow["nombreanalitico"]).TrimEnd();

                ldr["debe"] = totales["N1Debe"];
                ldr["haber"] = totales["N1Haber"];
                ldr["saldo"] = totales["N1Saldo"];

                // The labels and the orden come from lastRow, because the subtotal describes the
                // group that just ended, not the current row.
                ldr["orden"] = Convert.ToInt32(lastRow["orden"]);
                ldr["ordensec"] = Convert.ToInt32(lastRow["ordensec"]) + 1;
                ldtResult.Rows.InsertAt(ldr, iRow);
                iRow += 1;
            }

            totales["PlanDebe"] += totales["N1Debe"];
            totales["PlanHaber"] += totales["N1Haber"];
            totales["PlanSaldo"] += totales["N1Saldo"];

            totales["N1Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N1Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N1Saldo"] = Convert.ToDecimal(curRow["saldo"]);
        }

        /// <summary>
        /// Closes a plan group. This always inserts a "TOTAL" row, whatever the grouping type, adds
        /// the plan sums to the account sums and then zeroes the plan sums.
        /// </summary>
        protected void TotalizaPlan(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            DataRow ldr;
            ldr = ldtResult.NewRow();

            ldr["bold"] = true;

            // The upper-case "TOTAL " prefix, with level-1 and level-2 columns left unset, is the
            // shape that EsRegistroTotalesSecundarias looks for.
            ldr["codplannomplan"] = "TOTAL " + Convert.ToString(lastRow["codplan"]).PadRight(5, ' ') + Convert.ToString(lastRow["nomplan"]).TrimEnd();
            ldr["debe"] = totales["PlanDebe"];
            ldr["haber"] = totales["PlanHaber"];
            ldr["saldo"] = totales["PlanSaldo"];


            ldr["orden"] = Convert.ToInt32(lastRow["orden"]);
            ldr["ordensec"] = Convert.ToInt32(lastRow["ordensec"]) + 1;
            ldtResult.Rows.InsertAt(ldr, iRow);
            iRow += 1;

            totales["CtaDebe"] += totales["PlanDebe"];
            totales["CtaHaber"] += totales["PlanHaber"];
            totales["CtaSaldo"] += totales["PlanSaldo"];

            // The Total triple receives only plan sums closed while lbTotalizaPlan is false. Once
            // set, the flag stops further additions until other code clears it.
            if (!lbTotalizaPlan)
            {
                totales["CtaDebeTotal"] += totales["PlanDebe"];
                totales["CtaHaberTotal"] += totales["PlanHaber"];
                totales["CtaSaldoTotal"] += totales["PlanSaldo"];

                lbTotalizaPlan = true;
            }

            totales["PlanDebe"] = 0;
            totales["PlanHaber"] = 0;
            totales["PlanSaldo"] = 0;

            // Restarting N1 here repeats what TotalizaNA1 has already done, since TotalizaNA1
            // always runs just before this method.
            totales["N1Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N1Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N1Saldo"] = Convert.ToDecimal(curRow["saldo"]);
        }

        /// <summary>
        /// Blanks fields in ldr from the first one onward while they equal the previous row's, and
        /// stops at the first difference. Example: same cuenta and definicion but a different
        /// codplannomplan blanks only cuenta and definicion.
        /// </summary>
        protected void CleanDuplicates(ref DataRow ldr, ref DataRow lastRow, ref DataRow curRow, List<string> listaCampos, int checkcampos)
        {
            for (int ii = 0; ii < checkcampos; ii++)
            {
                if (lastRow[listaCampos[ii]].ToString() == curRow[listaCampos[ii]].ToString())
                {
                    ldr[listaCampos[ii]] = "";
                }
                else
                {
                    break;
                }
            }
        }


        #endregion methods

        #endregion private
        #region Secundarias

        /// <summary>
        /// Returns importe as a positive or negative absolute value. A zero counts as non-negative.
        /// When importe and importeSaldoAsientos have the same sign, signoPositivo true gives a
        /// positive result; when they differ, it gives a negative one. Example: -50 against 20 with
        /// signoPositivo true gives -50, and 30 against 10 with signoPositivo false gives -30.
        /// </summary>
        private decimal ForzarSignoImporteSecundarias(decimal importe, decimal importeSaldoAsientos, bool signoPositivo)
        {
            bool SaldoSigno = importeSaldoAsientos.CompareTo(decimal.Zero) >= 0;
            bool ImporteSigno = importe.CompareTo(decimal.Zero) >= 0;
            bool sonIguales = SaldoSigno == ImporteSigno;

            importe = Math.Abs(importe);
            // Si son iguales restamos el valor con negativo.
            // Si no, lo dejamos en positivo (para ello primero lo hemos pasado a valor absoluto). Además forzamos el signo si así se requiere
            if (sonIguales)
            {
                if (!signoPositivo)
                {
                    importe = decimal.MinusOne * importe;
                }
            }
            else
            {
                if (signoPositivo)
                {
                    importe = decimal.MinusOne * importe;
                }
            }
            return importe;
        }

        /// INYECCIÓN DE CUENTAS SECUNDARIAS EN EL RESULTADO PRINCIPAL 
        private void InyectarRegistrosSecun(ref DataTable ldtResul, DataTable ldtSecun)
        {
            // These columns are added as plain string columns when missing, so the copies from
            // secondary rows below always have a target.
            if (!ldtResul.Columns.Contains("codplannomplan"))
            { ldtResul.Columns.Add("codplannomplan"); }
            if (!ldtResul.Columns.Contains("codigona1nombrena1"))
            { ldtResul.Columns.Add("codigona1nombrena1"); }
            if (!ldtResul.Columns.Contains("codigona2nombrena2"))
            { ldtResul.Columns.Add("codigona2nombrena2"); }
            if (!ldtResul.Columns.Contains("codigoanalitico"))
            { ldtResul.Columns.Add("codigoanalitico"); }
            if (!ldtResul.Columns.Contains("nombreanalitico"))
            { ldtResul.Columns.Add("nombreanalitico"); }

            // Creamos una columna para almacenar la posición del registro y manejar el caso de colocar al final los registros de cada una de las secundarias que 
            // no coincida con la posición correcta. Como no sabemos el número de registros (ni es correcto usar RowCount) es necesario crear un bucle que los 
            // recopile desde el primero al último.

            DataColumn dc = new DataColumn("posicion", typeof(int));
            // Add throws if a posicion column already exists, so this method runs once per table.
            ldtResul.Columns.Add(dc);

            int iRow = 0;


            // posicion records each main row's original order. Sorting on it later keeps that
            // order and pulls each injected row into the group of its matched account.
            foreach (DataRow item in ldtResul.Rows)
            {
                item["posicion"] = iRow;
                iRow++;
            }
            // The inner method returns a new table built from the sorted view, so the ref
            // parameter is replaced rather than edited in place.
            ldtResul = InyectarRegistrosSecunCuenta(ldtResul, ldtSecun);
        }


        /// <summary>
        /// Appends one row for each secondary row, positioned at a matching main row, then sorts by
        /// posicion and adds the unassigned-difference rows. With a null or empty ldtSecun, only
        /// the sort and the difference pass run.
        /// </summary>
        private DataTable InyectarRegistrosSecunCuenta(DataTable ldtResul, DataTable ldtSecun)
        {
            if (ldtSecun != null && ldtSecun.Rows.Count > 0)
            {
                int iRow = 0;
                string posAgrupada = "";
                string sPasivoActivo = "A";
                // tipoSecundarias carries the sign flag from one secondary row to the next. Rows
                // without their own match start from it.
                bool switchPositivoNegativo = true, tipoSecundarias = true;

                while (iRow < ldtSecun.Rows.Count)
                {
                    DataRow row = ldtSecun.Rows[iRow];
                    switchPositivoNegativo = tipoSecundarias;

                    if (!string.IsNullOrEmpty(Convert.ToString(row["cuenta"])))
                    {
                        DataRow[] rowResult;
                        // Main rows are matched on codigo equal to the secondary row's cuenta.
                        // When several match, only the first is used.
                        rowResult = ldtResul.Select("codigo = " + DB.SQLString(row.Field<string>("cuenta")));

                        if (rowResult.Length > 0)
                        {
                            // posAgrupada and sPasivoActivo are not reset per row. A row with an
                            // empty or unmatched cuenta therefore takes the position and acpas of
                            // the most recent match, and only rows before any match are skipped.
                            posAgrupada = rowResult[0]["posicion"].ToString();
                            sPasivoActivo = rowResult[0]["acpas"].ToString();
                            // A matched account's own saldo sets the sign flag: true when its
                            // saldo is zero or positive.
                            switchPositivoNegativo = (Convert.ToDecimal(rowResult[0]["saldo"]).CompareTo(decimal.Zero) >= 0);
                            tipoSecundarias = switchPositivoNegativo;
                        }
                    }

                    if (!string.IsNullOrEmpty(posAgrupada))
                    {
                        DataRow ds = ldtResul.NewRow();    // Creamos una nueva fila

                        ds["codigo"] = "";
                        ds["nombre"] = "";
                        ds["posicion"] = posAgrupada;
                        ds["debe"] = row["debe"];
                        ds["haber"] = row["haber"];

                        // Missing amounts are written back as 0 into the secondary table itself,
                        // so ldtSecun is changed by this method.
                        if (row["saldo"] == DBNull.Value)
                        {
                            row["saldo"] = 0m;
                        }
                        if (row["asientosactual"] == DBNull.Value)
                        {
                            row["asientosactual"] = 0m;
                        }

                        // When the secondary saldo or its asientosactual is zero, a sign
                        // comparison says nothing. The flag then comes from acpas instead, true
                        // for "A", and the previous flag is kept as the carry.
                        if (Convert.ToDecimal(row["saldo"]) == decimal.Zero || Convert.ToDecimal(row["asientosactual"]) == decimal.Zero)
                        {
                            tipoSecundarias = switchPositivoNegativo;
                            switchPositivoNegativo = sPasivoActivo == "A" ? true : false;
                        }

                        // Example: saldo 40 and asientosactual 25, with a matched account saldo of
                        // -10, give a flag of false. Both signs are the same, so the saldo becomes
                        // -40.
                        ds["saldo"] = ForzarSignoImporteSecundarias(Convert.ToDecimal(row["saldo"]), Convert.ToDecimal(Convert.ToDecimal(row["asientosactual"])), switchPositivoNegativo);

                        ds["codplannomplan"] = row["codplannomplan"];
                        ds["codigona1nombrena1"] = row["codigona1nombrena1"];
                        ds["codigona2nombrena2"] = row["codigona2nombrena2"];
                        ds["codigoanalitico"] = row["codigoanalitico"];
                        ds["nombreanalitico"] = row["nombreanalitico"];
                        ds["bold"] = row["bold"];

                        // New rows go to the end of the table; the sort below moves them to their
                        // posicion.
                        ldtResul.Rows.Add(ds);          // Añadimos la nueva fila
                        ldtResul.AcceptChanges();
                    }
                    // Si no se han encontrado registros que coincidan con la cuenta no se hace nada para no romper el orden establecido en la fila primera.
                    iRow++;
                }
            }

            // Ordenamos la consulta original o donde han caído los registros de las cuentas secundarias que no han encontrado y las ponemos donde corresponde

            ldtResul.DefaultView.Sort = "posicion";
            // ToTable copies the rows in view order, giving a table sorted by posicion.
            ldtResul = ldtResul.DefaultView.ToTable();

            this.CalcularImporteSinAsignarAlPlan(ref ldtResul);

            return ldtResul;
        }

        /// <summary>
        /// Adds a bold "NO ASIGNADO" row after each plan total whose debe or haber differs from the
        /// main row at the same posicion. Data rows are those with no text in any of the three
        /// grouping columns; totals are taken in reverse order. Both lists are built before any
        /// insert, so new rows are never compared themselves.
        /// </summary>
        private void CalcularImporteSinAsignarAlPlan(ref DataTable ldtResul)
        {
            //Obtenemos registros de datos.
            List<DataRow> rowsRegistrosDatos = ldtResul.AsEnumerable().Cast<DataRow>().Where(r => EsRegistroSecundarias(r).Equals(false)).ToList();

            //Obtenemos los registros de totales en orden inverso, para empezar por los totales de los niveles más bajos.
            List<DataRow> rowsRegistroTotSecundarias = ldtResul.AsEnumerable().Cast<DataRow>().Where(r => EsRegistroTotalesSecundarias(r).Equals(true)).Reverse().ToList();

            if (rowsRegistroTotSecundarias.Any())
            {
                //Recogemos un totales
                foreach (DataRow rowTotSecundaria in rowsRegistroTotSecundarias)
                {
                    string posicionNivelSecundaria = Convert.ToString(rowTotSecundaria["posicion"]).TrimEnd();

                    //Obtenemos los registros con la misma posición (mismo nivel)
                    List<DataRow> rowsFiltrados = rowsRegistrosDatos.Where(r => Convert.ToString(r["posicion"]).TrimEnd().Equals(posicionNivelSecundaria)).ToList();

                    if (rowsFiltrados.Any())
                    {
                        // Only the first data row at that posicion is compared, which is the
                        // matched account row from the main result.
                        DataRow primerDatoMismaPosicion = rowsFiltrados.First();
                        decimal debe, haber;

                        //comprobamos si existe mismatch entre el debe y haber de las dos 
                        if(this.ExisteDiferenciaImporte(
                                    primerDatoMismaPosicion,
                                    rowTotSecundaria,
                                    out debe, out haber))
                        {
                            // Example: an account row with debe 100 and haber 40 against a total
                            // with debe 80 and haber 40 gives a new row with debe 20 and haber 0.
                            DataRow rnewRow = ldtResul.NewRow(); // Creamos una nueva fila
                            CopiarRow(rowTotSecundaria, ref rnewRow);

                            // Substring(6) drops the six-character "TOTAL " prefix that
                            // TotalizaPlan writes. For example, "TOTAL 12   Ventas" leaves "12
                            // Ventas".
                            string cuentaSinPlan = Convert.ToString(rowTotSecundaria["codplannomplan"]).TrimEnd().Substring(6);
                            rnewRow["codplannomplan"] = "NO ASIGNADO " + cuentaSinPlan;
                            rnewRow["debe"] = debe;
                            rnewRow["haber"] = haber;

                            decimal saldo;
                            // The saldo difference is stored whether or not it is zero; the return
                            // value of this call is ignored.
                            this.ExisteDiferenciaImporte(
                                    primerDatoMismaPosicion,
                                    rowTotSecundaria,
                                    "saldo",
                                    out saldo);

                            rnewRow["saldo"] = saldo;
                            rnewRow["bold"] = true;

                            // IndexOf is looked up again for each total, because earlier inserts
                            // shift the row positions.
                            int indexOfItem = ldtResul.Rows.IndexOf(rowTotSecundaria);

                            ldtResul.Rows.InsertAt(rnewRow, indexOfItem + 1);

                            ldtResul.AcceptChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the ten columns a difference row needs. The analytic code and name columns are
        /// not copied.
        /// </summary>
        private static void CopiarRow(DataRow rowOrigen, ref DataRow rowDestino)
        {
            rowDestino["codigo"] = rowOrigen["codigo"];
            rowDestino["nombre"] = rowOrigen["nombre"];
            rowDestino["posicion"] = rowOrigen["posicion"];
            rowDestino["debe"] = rowOrigen["debe"];
            rowDestino["haber"] = rowOrigen["haber"];
            rowDestino["saldo"] = rowOrigen["saldo"];
            rowDestino["codplannomplan"] = rowOrigen["codplannomplan"];
            rowDestino["codigona1nombrena1"] = rowOrigen["codigona1nombrena1"];
            rowDestino["codigona2nombrena2"] = rowOrigen["codigona2nombrena2"];
            rowDestino["bold"] = rowOrigen["bold"];
        }

        /// <summary>
        /// Both comparisons run as separate statements before the OR, so debe and haber are always
        /// assigned even when the first one already differs.
        /// </summary>
        private bool ExisteDiferenciaImporte(DataRow registroDatos, DataRow totalSecundaria, out decimal debe, out decimal haber)
        {
            bool existeDiferenciaDebe = this.ExisteDiferenciaImporte(
                                           registroDatos,
                                           totalSecundaria,
                                           "debe",
                                           out debe);

            bool existeDiferenciaHaber = this.ExisteDiferenciaImporte(
                                            registroDatos,
                                            totalSecundaria,
                                            "haber",
                                            out haber);

            return existeDiferenciaDebe || existeDiferenciaHaber;
        }

        /// <summary>
        /// The difference is the data value minus the total value, with missing values read as 0.
        /// The return value is true only when the two values differ.
        /// </summary>
        private bool ExisteDiferenciaImporte(DataRow rowDatos, DataRow rowSecundaria, string campo, out decimal diferencia)
        {
            decimal valorCampoRowDatos = this.ObtenerImporteCampo(rowDatos, campo);
            decimal valorCampoRowSecundaria = this.ObtenerImporteCampo(rowSecundaria, campo);

            diferencia = valorCampoRowDatos - valorCampoRowSecundaria;

            return !valorCampoRowDatos.Equals(valorCampoRowSecundaria);
        }

        /// <summary>
        /// Null and DBNull both read as zero; any other value goes through Convert.ToDecimal.
        /// </summary>
        private decimal ObtenerImporteCampo(DataRow row, string campo)
        {
            if (row[campo] == null || row[campo] == DBNull.Value)
            {
                return decimal.Zero;
            }

            return Convert.ToDecimal(row[campo]);
        }

        /// <summary>
        /// True when any of the plan, level-1 or level-2 display columns holds non-blank text. Main
        /// result rows leave these blank, while injected and subtotal rows fill at least one.
        /// </summary>
        private bool EsRegistroSecundarias(DataRow row)
        {
            //buscamos si al menos uno de los campos tiene información. Solo pueden mostrarse registros que proceden del datatable secundarias o del obtenido desde la consutla de datos
            //del consultor de informes

            bool contieneRegistroSecundaria = !string.IsNullOrWhiteSpace(Convert.ToString(row["codplannomplan"]));
            bool contieneRegistroSecundaria1 = !string.IsNullOrWhiteSpace(Convert.ToString(row["codigona1nombrena1"]));
            bool contieneRegistroSecundaria2 = !string.IsNullOrWhiteSpace(Convert.ToString(row["codigona2nombrena2"]));

            return (contieneRegistroSecundaria || contieneRegistroSecundaria1 || contieneRegistroSecundaria2);
        }

        /// <summary>
        /// Matches only plan-level total rows. These have grouping text, bold exactly true,
        /// codplannomplan starting with "TOTAL", and blank level-1 and level-2 columns. A DBNull
        /// bold never equals true, so such rows are excluded.
        /// </summary>
        private bool EsRegistroTotalesSecundarias(DataRow row)
        {
            //Un registro de secundarias es un total si viene de nuestra inyeccion de secundarias y es negrita y empieza por total
            bool contieneRegistroSecundaria = EsRegistroSecundarias(row).Equals(true);

            bool contieneRegistroSecundariaBold = row["bold"].Equals(true);

            // Level-1 and level-2 subtotals use "Total " in their own columns, not in
            // codplannomplan, so this check separates plan totals from them.
            bool startConTotal = Convert.ToString(row["codplannomplan"]).StartsWith("TOTAL");

            //Si entramos en las secundarias desde las secundarias la subcuenta va en el plan, en caso contreario en la 1 o 2
            bool esRowSecundariaDesdePlan = string.IsNullOrWhiteSpace(Convert.ToString(row["codigona1nombrena1"])) && string.IsNullOrWhiteSpace(Convert.ToString(row["codigona2nombrena2"]));

            return (contieneRegistroSecundaria && contieneRegistroSecundariaBold && startConTotal && esRowSecundariaDesdePlan);
        }
        #endregion
    }
}
