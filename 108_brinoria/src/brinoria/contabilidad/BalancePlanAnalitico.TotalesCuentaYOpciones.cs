/*
 * Inserts bold total rows into a report DataTable and sets up its grid columns and filter
 * controls. tratamientoAgruparTipo5 walks the table row by row and keeps copies of the previous
 * and current rows. Whenever cuenta or ejercicio changes, it calls TotalizaCuentaT5 to insert a
 * total for the group just closed before the current row, and it appends one more total after the
 * loop. Group totals are sums from the totals tables, matched by trimmed cuenta and ejercicio, and
 * are looked up once per group under the bCuentaTotalizada flag, which the totalizer clears. The
 * lAcumulado field decides whether the accumulated columns are read and written; the overrides add
 * column masks and sort settings, adjust option controls and accept every filter.
 */
namespace brinoria.contabilidad
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Linq;

    public partial class BalancePlanAnalitico : brinoria.listados.Clases.Listados
    {
        #region TratamientoGrupos (X4,X5)

        /// <summary>
        /// Builds a bold total row labelled with lastRow's cuenta from the Total entries of
        /// totales, inserts it at iRow and moves iRow past it. It then stores curRow's amounts
        /// under the Plan keys and zeroes every Cta entry so the next group starts fresh. Writing
        /// through the indexer adds the Plan keys when totales lacks them. It reads the same keys
        /// as TotalizaCuentaT5; the difference is that it keeps the current row's amounts under
        /// Plan keys.
        /// </summary>
        private void TotalizaCuentaT4(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            decimal lnSaldoDeudor = 0;
            decimal lnSaldoAcreedor = 0;

            // The new row has the table's schema, so the table must already have the bold column
            // that tratamientoAgruparTipo5 adds; assigning to a missing column throws.
            DataRow drTotal = ldtResult.NewRow();
            drTotal["bold"] = true;
            drTotal["cuenta"] = "TOTAL " + lastRow["cuenta"].ToString();
            drTotal["debe"] = totales["CtaDebeTotal"];
            drTotal["haber"] = totales["CtaHaberTotal"];

            lnSaldoDeudor = totales["CtaSaldoDeudorTotal"];
            lnSaldoAcreedor = totales["CtaSaldoAcreedorTotal"];

            drTotal["saldodeudor"] = lnSaldoDeudor;
            drTotal["saldoacreedor"] = lnSaldoAcreedor;

            if (this.lAcumulado)
            {

                // With lAcumulado set, totales must hold every accumulated Total key, because
                // reading a missing key throws KeyNotFoundException.
                if (totales["CtaDebeAcuTotal"] == 0)
                {
                    drTotal["debeacu"] = 0;
                }
                else
                {
                    drTotal["debeacu"] = totales["CtaDebeAcuTotal"];
                }

                if (totales["CtaHaberAcuTotal"] == 0)
                {
                    drTotal["haberacu"] = 0;
                }
                else
                {
                    drTotal["haberacu"] = totales["CtaHaberAcuTotal"];
                }

                lnSaldoDeudor = totales["CtaSaldoDeudorAcuTotal"];
                lnSaldoAcreedor = totales["CtaSaldoAcreedorAcuTotal"];

                if (lnSaldoDeudor == 0)
                {
                    drTotal["saldodeudoracu"] = 0;
                }
                else
                {
                    drTotal["saldodeudoracu"] = lnSaldoDeudor;
                }

                if (lnSaldoAcreedor == 0)
                {
                    drTotal["saldoacreedoracu"] = 0;
                }
                else
                {
                    drTotal["saldoacreedoracu"] = lnSaldoAcreedor;
                }

            }

            //Aqui toca insertar fila -> Agrupar   
            ldtResult.Rows.InsertAt(drTotal, iRow);

            // Inserting at iRow pushes the row that was there one place down; the increment keeps
            // iRow pointing at that same row for the caller.
            iRow++;

            // Reset:
            totales["PlanDebe"] = Convert.ToDecimal(curRow["debe"]);
            totales["PlanHaber"] = Convert.ToDecimal(curRow["haber"]);
            totales["PlanSaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);       
            totales["PlanSaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);

            if (lAcumulado)
            {
                // Convert.ToDecimal throws on DBNull, so with lAcumulado set the current row's
                // accumulated columns must hold values.
                totales["PlanDebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["PlanHaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["PlanSaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["PlanSaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }

            // Reset:
            totales["CtaDebe"] = 0;
            totales["CtaHaber"] = 0;
            totales["CtaSaldoDeudor"] = 0;
            totales["CtaSaldoAcreedor"] = 0;

            totales["CtaDebeTotal"] = 0;
            totales["CtaHaberTotal"] = 0;
            totales["CtaSaldoDeudorTotal"] = 0;
            totales["CtaSaldoAcreedorTotal"] = 0;

            if (lAcumulado)
            {
                totales["CtaDebeAcu"] = 0;
                totales["CtaHaberAcu"] = 0;
                totales["CtaSaldoDeudorAcu"] = 0;
                totales["CtaSaldoAcreedorAcu"] = 0;

                totales["CtaDebeAcuTotal"] = 0;
                totales["CtaHaberAcuTotal"] = 0;
                totales["CtaSaldoDeudorAcuTotal"] = 0;
                totales["CtaSaldoAcreedorAcuTotal"] = 0;
            }

            // Clearing the flag makes the caller look up the totals again on the next row it
            // processes.
            this.bCuentaTotalizada = false;
        }

        /// <summary>
        /// Agrupa el resultado por cuenta y ejercicio insertando las filas de total
        /// </summary>
        /// <param name="ldtResult">La tabla de resultados</param>
        /// <param name="tableTotalesPorCuenta">Totales por cuenta y ejercicio</param>
        /// <param name="tableTotalesPorCuentaAcumulado">Totales acumulados por cuenta y ejercicio</param>
        public void tratamientoAgruparTipo5(ref DataTable ldtResult, DataTable tableTotalesPorCuenta, DataTable tableTotalesPorCuentaAcumulado)
        {
            // lastRow and curRow are detached rows that are never added to the table. They act as
            // buffers holding copies of the ItemArray of the previous and current records, so
            // later edits to table rows do not change them.
            DataRow lastRow = ldtResult.NewRow();
            DataRow curRow = ldtResult.NewRow();

            List<string> camposGrupos = listaCamposTipo5;
            int numeroColumnasGrupo = 5;

            // Total rows set this flag column. Add throws when a column named bold already exists,
            // so this method runs once per table.
            DataColumn col = new DataColumn("bold", typeof(bool));        
            ldtResult.Columns.Add(col);

            int iRow = 0;

            // The running sums (CtaDebe and the like) collect the current group's row amounts. The
            // Total entries hold the group's totals taken from the totals tables, and those are
            // what the inserted total rows show. Every key the totalizer reads exists from the
            // start.
            Dictionary<string, decimal> totales = new Dictionary<string, decimal>()
            {
                { "CtaDebe",decimal.Zero},
                { "CtaHaber",decimal.Zero},
                { "CtaSaldoDeudor",decimal.Zero},
                { "CtaSaldoAcreedor",decimal.Zero},
                { "CtaDebeAcu",decimal.Zero},
                { "CtaHaberAcu",decimal.Zero},
                { "CtaSaldoDeudorAcu",decimal.Zero},
                { "CtaSaldoAcreedorAcu",decimal.Zero},
                { "CtaDebeTotal",decimal.Zero},
                { "CtaHaberTotal",decimal.Zero},
                { "CtaSaldoDeudorTotal",decimal.Zero},
                { "CtaSaldoAcreedorTotal",decimal.Zero},
                { "CtaDebeAcuTotal",decimal.Zero},
                { "CtaHaberAcuTotal",decimal.Zero},
                { "CtaSaldoDeudorAcuTotal",decimal.Zero},
                { "CtaSaldoAcreedorAcuTotal",decimal.Zero},
            };

            // An empty table gets only the new column and no total row.
            if (ldtResult.Rows.Count > 0)
            {
                //recorrer
                for (; iRow < ldtResult.Rows.Count; iRow++)
                {
                    // Rows.Count is read again on every pass, so rows inserted by the totalizer
                    // extend the loop. Because the totalizer leaves iRow on the shifted current
                    // record, the loop's increment steps past it and an inserted total row is
                    // never processed.
                    DataRow curRecord = ldtResult.Rows[iRow];

                    if (iRow == 0)
                    {
                        curRecord["GroupSageReports"] = "1";
                    }

                    // Evaluar Cuenta desde Primer Plan hasta Ultimo plan
                    // Importante, mirar si hay informacion para agrupar despues
                    agruparCampos(ref curRecord, ref ldtResult);

                    // The copy is taken after agruparCampos runs, so the buffer holds the record
                    // as that call leaves it.
                    curRow.ItemArray = curRecord.ItemArray.Clone() as object[];


                    // Verificamos Cuando Cuenta por Aplan cambiar y si existe informacion agrupar.
                    if ((iRow > 0 && lastRow["cuenta"].ToString().Trim() != curRow["cuenta"].ToString().Trim()) || (lastRow["cuenta"].ToString().Trim() == curRow["cuenta"].ToString().Trim() && lastRow["ejercicio"].ToString().Trim() != curRow["ejercicio"].ToString().Trim()))
                    {
                        // A group closes when cuenta changes from the second row on, or when
                        // cuenta stays the same and ejercicio differs. Example: rows (4300, 2022),
                        // (4300, 2023), (4310, 2023) get a TOTAL 4300 row before the second row
                        // and another before the third; each is labelled from lastRow.
                        this.TotalizaCuentaT5(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
                    }


                    // la primera line especial, porque las variables siempre vuelven punto 0 pa segundo plan.  

                    if (iRow == 0)
                    {
                        curRecord["GroupSageReports"] = "1";
                    }

                    // Guardar datos .

                    totales["CtaDebe"] += (Convert.ToDecimal(curRow["debe"]));
                    // The running sums include the current row. After a totalization they restart
                    // from this row, because the totalizer zeroed them. Convert.ToDecimal throws
                    // on DBNull, so the amount columns must hold values.
                    totales["CtaHaber"] += (Convert.ToDecimal(curRow["haber"]));
                    totales["CtaSaldoDeudor"] += (Convert.ToDecimal(curRow["saldodeudor"]));
                    totales["CtaSaldoAcreedor"] += (Convert.ToDecimal(curRow["saldoacreedor"]));

                    if (this.lAcumulado)
                    {

                        // The accumulated running sums are kept only when lAcumulado is set.
                        totales["CtaDebeAcu"] += (Convert.ToDecimal(curRow["debeacu"]));
                        totales["CtaHaberAcu"] += (Convert.ToDecimal(curRow["haberacu"]));
                        totales["CtaSaldoDeudorAcu"] += (Convert.ToDecimal(curRow["saldodeudoracu"]));
                        totales["CtaSaldoAcreedorAcu"] += (Convert.ToDecimal(curRow["saldoacreedoracu"]));
                    }


                    // guardar datos Acumulados por cuenta desde el origen. 

                    if (!bCuentaTotalizada)
                    {
                        // This block runs only on the first row of each group, because the
                        // totalizer clears the flag at every group change. The first group also
                        // needs the flag false on entry, which is the state the final totalization
                        // of a previous run leaves.
                        string codCuenta = curRow["cuenta"].ToString().Trim();
                        string ejercicio = curRow["ejercicio"].ToString().Trim();

                        // Sums debe over the totals rows whose trimmed ejercicio and cuenta match
                        // the current row; no match gives 0. Field<string> returns null for DBNull
                        // and Trim would then throw, so those columns must be filled, and debe and
                        // haber must hold decimals.
                        totales["CtaDebeTotal"] = tableTotalesPorCuenta.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("debe")).Sum();
                        totales["CtaHaberTotal"] = tableTotalesPorCuenta.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("haber")).Sum();
                        decimal diferencia = totales["CtaDebeTotal"] - totales["CtaHaberTotal"];
                        decimal diferencia2 = totales["CtaHaberTotal"] - totales["CtaDebeTotal"];
                        // Only one side of the balance is nonzero. For example, debe 150 and haber
                        // 100 give saldo deudor 50 and saldo acreedor 0; equal amounts give 0 on
                        // both sides.
                        totales["CtaSaldoDeudorTotal"] = diferencia >= 0 ? diferencia : decimal.Zero;
                        totales["CtaSaldoAcreedorTotal"] = diferencia2 >= 0 ? diferencia2 : decimal.Zero;

                        if (lAcumulado)
                        {
                            // Same lookup and balance split against the accumulated totals table,
                            // done only when lAcumulado is set.
                            totales["CtaDebeAcuTotal"] = tableTotalesPorCuentaAcumulado.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("debe")).Sum();
                            totales["CtaHaberAcuTotal"] = tableTotalesPorCuentaAcumulado.AsEnumerable().Where(R => R.Field<string>("ejercicio").Trim() == ejercicio && R.Field<string>("cuenta").Trim() == codCuenta).Select(R => R.Field<decimal>("haber")).Sum();

                            decimal diferenciaAcu = totales["CtaDebeAcuTotal"] - totales["CtaHaberAcuTotal"];
                            decimal diferenciaAcu2 = totales["CtaHaberAcuTotal"] - totales["CtaDebeAcuTotal"];

                            totales["CtaSaldoDeudorAcuTotal"] = diferenciaAcu >= 0 ? diferenciaAcu : decimal.Zero;
                            totales["CtaSaldoAcreedorAcuTotal"] = diferenciaAcu2 >= 0 ? diferenciaAcu2 : decimal.Zero;
                        }

                        this.bCuentaTotalizada = true;
                    }

                    if (iRow > 0)
                    {
                        if (lastRow["cuenta"].ToString().Trim() != curRow["cuenta"].ToString().Trim() || lastRow["ejercicio"].ToString().Trim() == curRow["ejercicio"].ToString().Trim())
                        {
                            // Called from the second row on when cuenta changed or ejercicio
                            // stayed the same. It receives the group field list and the column
                            // count 5 set above.
                            cleanDuplicates(ref curRecord, ref lastRow, ref curRow, camposGrupos, numeroColumnasGrupo);
                        }
                    }

                    // This becomes the previous row for the next pass and the label source for the
                    // final total.
                    lastRow.ItemArray = curRow.ItemArray.Clone() as object[];
                }
                // Closes the last group. iRow equals Rows.Count here, so InsertAt appends the
                // total at the end of the table.
                TotalizaCuentaT5(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
            }
        }


        /// <summary>
        /// Builds the bold total row for the group that just ended, labelled TOTAL plus lastRow's
        /// cuenta. Debe, haber and balances come from the Total entries, plus the accumulated ones
        /// when lAcumulado is set. The row is inserted at iRow, before the current record, and iRow
        /// advances. All Cta entries are then zeroed and bCuentaTotalizada is cleared, so the
        /// caller starts the next group's sums and lookup from the current row.
        /// </summary>
        private void TotalizaCuentaT5(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            decimal lnSaldoDeudor = 0;
            decimal lnSaldoAcreedor = 0;

            DataRow drTotal = ldtResult.NewRow();
            drTotal["bold"] = true;
            drTotal["cuenta"] = "TOTAL " + lastRow["cuenta"].ToString();
            drTotal["debe"] = totales["CtaDebeTotal"];
            drTotal["haber"] = totales["CtaHaberTotal"];

            lnSaldoDeudor = totales["CtaSaldoDeudorTotal"];
            lnSaldoAcreedor = totales["CtaSaldoAcreedorTotal"];

            drTotal["saldodeudor"] = lnSaldoDeudor;
            drTotal["saldoacreedor"] = lnSaldoAcreedor;

            if (this.lAcumulado)
            {

                // A zero total is written as the literal 0 and any other value as the stored
                // total; the same holds for the three accumulated columns below.
                if (totales["CtaDebeAcuTotal"] == 0)
                {
                    drTotal["debeacu"] = 0;
                }
                else
                {
                    drTotal["debeacu"] = totales["CtaDebeAcuTotal"];
                }

                if (totales["CtaHaberAcuTotal"] == 0)
                {
                    drTotal["haberacu"] = 0;
                }
                else
                {
                    drTotal["haberacu"] = totales["CtaHaberAcuTotal"];
                }

                lnSaldoDeudor = totales["CtaSaldoDeudorAcuTotal"];
                lnSaldoAcreedor = totales["CtaSaldoAcreedorAcuTotal"];

                if (lnSaldoDeudor == 0)
                {
                    drTotal["saldodeudoracu"] = 0;
                }
                else
                {
                    drTotal["saldodeudoracu"] = lnSaldoDeudor;
                }

                if (lnSaldoAcreedor == 0)
                {
                    drTotal["saldoacreedoracu"] = 0;
                }
                else
                {
                    drTotal["saldoacreedoracu"] = lnSaldoAcreedor;
                }

            }

            //Aqui toca insertar fila -> Agrupar   
            ldtResult.Rows.InsertAt(drTotal, iRow);

            // Keeps iRow on the record that the insert shifted down, so the caller's loop
            // increment skips the total row.
            iRow++;

            // Convert.ToDecimal throws on DBNull, so the current row's amount columns must hold
            // values even though these sums are zeroed just below. With lAcumulado set, the same
            // applies to the accumulated columns.
            totales["CtaDebe"] = Convert.ToDecimal(curRow["debe"]);
            totales["CtaHaber"] = Convert.ToDecimal(curRow["haber"]);
            totales["CtaSaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["CtaSaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);

            if (lAcumulado)
            {
                totales["CtaDebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["CtaHaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["CtaSaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["CtaSaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }


            // These running sums end at zero whatever was assigned above. The caller then adds the
            // current row's amounts, so the new group counts that row.
            totales["CtaDebe"] = 0;
            totales["CtaHaber"] = 0;
            totales["CtaSaldoDeudor"] = 0;
            totales["CtaSaldoAcreedor"] = 0;

            totales["CtaDebeTotal"] = 0;
            totales["CtaHaberTotal"] = 0;
            totales["CtaSaldoDeudorTotal"] = 0;
            totales["CtaSaldoAcreedorTotal"] = 0;

            if (lAcumulado)
            {
                totales["CtaDebeAcu"] = 0;
                totales["CtaHaberAcu"] = 0;
                totales["CtaSaldoDeudorAcu"] = 0;
                totales["CtaSaldoAcreedorAcu"] = 0;

                totales["CtaDebeAcuTotal"] = 0;
                totales["CtaHaberAcuTotal"] = 0;
                totales["CtaSaldoDeudorAcuTotal"] = 0;
                totales["CtaSaldoAcreedorAcuTotal"] = 0;
            }

            // Clearing the flag makes the caller look up the new group's totals on the current
            // row.
            this.bCuentaTotalizada = false;
        }
        #endregion TratamientoGrupos (X4,X5)

        #region Informes generals (sobrecargas protegidas)

        /// <summary>
        /// Los diferentes mascaras para los diferentes campos
        /// </summary>
        public override void _SetColumnMasks()
        {
            // Without a result table there is nothing to configure, and the base call is skipped
            // as well.
            if (this._Resultados == null)
            {
                return;
            }

            foreach (DataColumn column in this._Resultados.Columns)
            {
                // ExtendedProperties.Add throws when the key already exists, so running this twice
                // over the same columns fails; the region note below refers to that double
                // assignment.
                column.ExtendedProperties.Add("SortMode", DataGridViewColumnSortMode.NotSortable);
                switch (column.ColumnName.ToString().Trim())
                {

                    #region OJO: Se ha migrado para la asignacion de mascaras a un metodo. Cuando se hace un "refresh" se da un "Raise" del grid lo que hace que se asignen 2 veces las mascaras.
                    case "debe":
                    case "haber":
                    case "saldodeudor":
                    case "saldoacreedor":
                    case "debeacu":
                    case "haberacu":
                    case "saldodeudoracu":
                    case "saldoacreedoracu":
                        // All eight amount columns, accumulated ones included, share the amount
                        // mask; every other column gets only the sort setting.
                        column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                        #endregion
                }
            }

            // The base implementation runs after this class's properties are added.
            base._SetColumnMasks();
        }

        /// <summary>
        /// Inicialisaciones después de que se inicialisado los valores alimentados
        /// </summary>
        /// <param name="toControlsFiltros">Se pasan los controles</param>
        /// <param name="toControlsOpciones">Se pasan los controles</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Base defaults are applied first, and the changes below are made on top of them.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // When the level-two column is hidden, the level-two range filter is hidden and the
            // third entry of the ordering combo is removed. RemoveAt(2) needs at least three items
            // and removes one more item on each call. Each control is cast to a fixed type, so a
            // control of another type under the same key throws.
            if (!this._lColNivel2Visible)
            {
                //Propiedad para esconder control txtAnaliticaNivel2DesdeHasta del filtro de movimientos.
                if (toControlsFiltros != null && toControlsFiltros.ContainsKey("txtAnaliticaNivel2DesdeHasta"))
                {
                    ((brinoria.txtbox.UserControls.txtAnaliticaNivel2DesdeHasta)toControlsFiltros["txtAnaliticaNivel2DesdeHasta"]).Visible = false;
                }

                //Propiedad para eliminar la opcion de agrupacion 2.Segunda clasificación(ej. sección) del combo de ordenación de las opciones de movimientos.
                if (toControlsOpciones != null && toControlsOpciones.ContainsKey("cmbSinagruparPlanana"))
                {
                    ((brinoria.objetos.ewcombobox)toControlsOpciones["cmbSinagruparPlanana"]).Items.RemoveAt(2);
                }

            }

            //Cargado los filtros para los catálogos agrupados de Agrupaciones analíticas (TMCO_AANALITIC.AAN_GRUPO2)
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                ((brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"])._Reload_propiedades();
            }
        }

        /// <summary>
        /// Evaluar en la ultima comprobación antes de aplicar el filtro específico de la classe.
        /// </summary>
        /// <returns>Si el filtro es válido o no</returns>
        public override bool _Valid()
        {
            // There is no class-specific check, so every filter passes.
            return true;
        }
        #endregion

        #region REGION PRIVADA

        private void desactivarOpciones(List<string> tlisNombreOpciones)
        {
        }

        private void activarOpciones(List<string> tlisNombreOpciones)
        {
        }

        /// <summary>
        /// Records the autosize mode only for a column the table has; a missing column name is
        /// ignored. A second call for the same column throws, because the AutoSizeMode key already
        /// exists.
        /// </summary>
        private void setAutoSizeModeDataTableColumns(string tcNombreColumna, DataGridViewAutoSizeColumnMode teModo, ref DataTable tdtDatos)
        {
            if (tdtDatos.Columns.Contains(tcNombreColumna))
            {
                tdtDatos.Columns[tcNombreColumna].ExtendedProperties.Add("AutoSizeMode", teModo);
            }
        }

        #endregion
    }
}
