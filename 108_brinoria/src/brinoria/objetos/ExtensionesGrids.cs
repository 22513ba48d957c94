using static brinoria.objetos.UserControls.Mantegrid;
using System.Windows.Forms;
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.objetos
{
    /// <summary>
    /// Extension methods for ewgrid that configure read-only grids, size columns, and build
    /// DataTables for printed reports, including cell colours, visibility and display order.
    /// </summary>
    public static class ExtensionesGrids
    {
        /// <summary>
        /// Configuración de un grid por defecto
        /// </summary>
        /// <param name="toGrid"></param>
        public static void __ReadOnly(this ewgrid toGrid)
        {
            // Especifica que el usario no puede añadir líneas en el grid.
            toGrid.AllowUserToAddRows = false;

            // Especifica que el usario no puede eliminar líneas en el grid.
            toGrid.AllowUserToDeleteRows = false;

            // Especifica si el usuario puede redimensionar filas
            toGrid.AllowUserToResizeRows = false;

            // Especifica si el alto de las filas puede redimensionarse automaticamente por el contenido
            toGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            // Especifica si el alto de las cabeceras puede redimensionarse automaticamente por el contenido
            toGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // Especifica si el grid es de sólo lectura
            toGrid.ReadOnly = true;

            // Especifica el borde del el grid
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            { toGrid.BorderStyle = BorderStyle.None; }


            // Evento que permite personalizar el valor de la celda
            toGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(__Grid_CellFormatting);

            // With row headers hidden and full-row selection, a click always selects one whole
            // row.
            toGrid.RowHeadersVisible = false;

            toGrid.MultiSelect = false;
            toGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // DisplayedCells sizes columns only from the rows currently on screen, so widths can
            // change while scrolling.
            toGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
        }

        /// <summary>
        /// AllCells first sizes every column to its content. The resulting width is then kept
        /// before switching the column to None, so it stops resizing. A "Width" extended property
        /// on the matching DataTable column overrides it. For example, "Width" = 120 fixes that
        /// column at 120 px whatever its content.
        /// </summary>
        public static void __AutoSizeColumnsMode(this ewgrid toGrid)
        {
            toGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            int widthCol = 0;
            foreach (DataGridViewColumn col in toGrid.Columns)
            {
                widthCol = col.Width;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                if (toGrid.DataSource != null
                    && toGrid.DataSource is DataTable
                    && ((DataTable)toGrid.DataSource).Columns[col.Name] != null
                    && ((DataTable)toGrid.DataSource).Columns[col.Name].ExtendedProperties != null
                    && ((DataTable)toGrid.DataSource).Columns[col.Name].ExtendedProperties.ContainsKey("Width"))
                {
                    col.Width = Convert.ToInt32(((DataTable)toGrid.DataSource).Columns[col.Name].ExtendedProperties["Width"]);
                }
                else
                {
                    // Columns without a stored width keep the auto-sized width measured above.
                    col.Width = widthCol;
                }
            }
        }

        /// <summary>
        /// Permite personalizar el valor de la celda
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void __Grid_CellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The handler is attached by __ReadOnly and affects only display, not the bound data.
            if (e.Value != null)
            {
                // Si el campo es decimal y el valor = 0
                // Se borra el valor
                if (e.Value.GetType() == typeof(Decimal))
                {
                    // CompareTo treats 0.00m and 0m as equal, so any zero amount shows as blank
                    // whatever its scale.
                    if (((Decimal)e.Value).CompareTo(Decimal.Zero) == 0)
                    { e.Value = string.Empty; }
                }
                // Se borran los espacios de final de campo
                if (e.Value.GetType() == typeof(String))
                {
                    // Only trailing spaces are removed; tabs and other whitespace stay.
                    e.Value = (e.Value.ToString()).TrimEnd(new char[] { ' ' });
                }
            }
        }


        /// <summary>
        /// Devuelve un Datatable con las columnas y filas (que tengan estilos distintos al global)
        /// Se utiliza para las impresiones ya que el estilo se obtiene del DataGridView y no del DataTable
        /// </summary>
        /// <param name="toResultados"></param>
        /// <returns></returns>
        public static DataTable __GetDataTableForReport(this ewgrid toResultados, Color toColorDefectoLetra, Color toColorDefectoFondo)
        {
            int lnNumFila = 0;
            int lnNumColum = 0;

            System.Collections.Generic.Dictionary<string, bool> lcColumnsColorLetra = new System.Collections.Generic.Dictionary<string, bool>();
            System.Collections.Generic.Dictionary<string, bool> lcColumnsColorFondo = new System.Collections.Generic.Dictionary<string, bool>();


            Color lcColorDefLetra = toColorDefectoLetra;
            Color lcColorDefFondo = toColorDefectoFondo;
            // There are three copies. ldtDataTable is returned when no colours apply,
            // ldtDataTableWithColours gains the colour columns, and ldtDataTableCloned only drives
            // the column loop. All three lose the same hidden columns, so their column orders stay
            // aligned.
            System.Data.DataTable ldtDataTable = ((System.Data.DataTable)toResultados.DataSource).Copy();
            System.Data.DataTable ldtDataTableWithColours = ((System.Data.DataTable)toResultados.DataSource).Copy();
            System.Data.DataTable ldtDataTableCloned = ((System.Data.DataTable)toResultados.DataSource).Copy();

            // Se crean las columnas en los DataTable de los colores
            foreach (System.Windows.Forms.DataGridViewColumn lc in toResultados.Columns)
            {
                if (lc.Visible)
                {
                    // The default value is an empty string. This lets the blank checks below
                    // recognise cells that have no specific colour and fill them with the default
                    // colours.
                    ldtDataTableWithColours.Columns.Add(lc.Name + "_forecolor", typeof(string), string.Empty);
                    ldtDataTableWithColours.Columns.Add(lc.Name + "_backcolor", typeof(string), string.Empty);
                }
                else
                {
                    // DataColumnCollection.Remove(string) throws if the name is absent. Every
                    // hidden grid column must therefore exist in the DataSource table, and the
                    // DataSource must be a DataTable.
                    ldtDataTableWithColours.Columns.Remove(lc.Name);
                    ldtDataTableCloned.Columns.Remove(lc.Name);
                    ldtDataTable.Columns.Remove(lc.Name);
                }
            }

            foreach (System.Windows.Forms.DataGridViewRow lrw in toResultados.Rows)
            {
                bool lbBold = false;
                lnNumFila = lrw.DataBoundItem is DataRowView
                    ? ((System.Data.DataTable)toResultados.DataSource).Rows.IndexOf(((DataRowView)lrw.DataBoundItem).Row)
                    : lrw.Index;

                if (ldtDataTableWithColours.Columns.Contains("bold"))
                {
                    // Each grid row is matched to its bound DataRow's position in the source table,
                    // which the copies keep, so sorting or filtering the view does not shift rows.
                    if (ldtDataTableWithColours.Rows[lnNumFila]["bold"] == System.DBNull.Value)
                    { lbBold = false; }
                    else
                    {
                        lbBold = Convert.ToBoolean(ldtDataTableWithColours.Rows[lnNumFila]["bold"]);
                    }
                }


                lnNumColum = 0;
                foreach (System.Data.DataColumn ldc in ldtDataTableCloned.Columns)
                {
                    // Column names are taken by position from the colour table while iterating the
                    // cloned table. This relies on both copies keeping the same order for their
                    // first columns, since the _forecolor/_backcolor columns are only appended at
                    // the end. The loop runs once per column of the cloned table, so it never
                    // reaches those appended colour columns.
                    string fieldName = ldtDataTableWithColours.Columns[lnNumColum].ColumnName;
                    if (toResultados.Columns.Contains(fieldName))
                    {

                        System.Windows.Forms.DataGridViewCell ldgc = lrw.Cells[fieldName];

                        // Se aplican los evaluadores de condiciones a pesar de que no se haya llegado al viewport
                        // Para el método ResetBindings (sólo cuando el objeto es de tipo gridview)
                        if (toResultados is gridViewList)
                        {
                            ((gridViewList)toResultados)._AplicaEvaluadores(toResultados, new System.Windows.Forms.DataGridViewCellFormattingEventArgs(ldgc.ColumnIndex, ldgc.RowIndex, ldgc.Value, typeof(string), ldgc.Style));
                        }


                        // Si la fila tiene colores específicos
                        string lcNomColumnForeColor = fieldName + "_forecolor";
                        string lcNomColumnBackColor = fieldName + "_backcolor";
                        if (ldtDataTableWithColours.Columns.Contains(lcNomColumnForeColor))
                        {
                            // A cell style wins over the row's DefaultCellStyle. Color.Empty in
                            // both means no specific colour.
                            if ((
                                 (lrw.DefaultCellStyle.ForeColor != Color.Empty))
                                 ||
                                 ldgc.Style.ForeColor != Color.Empty
                                )
                            {
                                // Cuando pasa por aquí puede ser que dependCellStyle esté informado sin indicar color
                                if (ldgc.Style.ForeColor != Color.Empty)
                                { ldtDataTableWithColours.Rows[lnNumFila][lcNomColumnForeColor] = FUNCTIONS.Color_To_Rgb(ldgc.Style.ForeColor); }
                                else
                                { ldtDataTableWithColours.Rows[lnNumFila][lcNomColumnForeColor] = FUNCTIONS.Color_To_Rgb(lrw.DefaultCellStyle.ForeColor); }

                                // Rows flagged bold do not count as specific colours. A grid whose
                                // only coloured rows are bold still returns the plain table.
                                if (!lbBold)
                                    lcColumnsColorLetra[fieldName] = true;
                            }
                        }
                        // Every cell ends up with a colour value, either its own or the default
                        // passed in.
                        if (string.IsNullOrWhiteSpace(ldtDataTableWithColours.Rows[lnNumFila][lcNomColumnForeColor].ToString()))
                        {
                            ldtDataTableWithColours.Rows[lnNumFila][lcNomColumnForeColor] = FUNCTIONS.Color_To_Rgb(lcColorDefLetra);
                        }
                        if (ldtDataTableWithColours.Columns.Contains(lcNomColumnForeColor))
                        {
                            if (
                                   (lrw.DefaultCellStyle.BackColor != Color.Empty)
                                   ||
                                   ldgc.Style.BackColor != Color.Empty
                               )
                            {
                                // Cuando pasa por aquí puede ser que dependCellStyle esté informado sin indicar color
                                if (ldgc.Style.BackColor != Color.Empty)
                                { ldtDataTableWithColours.Rows[lnNumFila][lcNomColumnBackColor] = FUNCTIONS.Color_To_Rgb(ldgc.Style.BackColor); }
                                else
                                { ldtDataTableWithColours.Rows[lnNumFila][lcNomColumnBackColor] = FUNCTIONS.Color_To_Rgb(lrw.DefaultCellStyle.BackColor); }

                                if (!lbBold)
                                    lcColumnsColorFondo[fieldName] = true;
                            }
                        }
                        // As with the text colour, empty background cells receive the default
                        // background colour.
                        if (string.IsNullOrWhiteSpace(ldtDataTableWithColours.Rows[lnNumFila][lcNomColumnBackColor].ToString()))
                        {
                            ldtDataTableWithColours.Rows[lnNumFila][lcNomColumnBackColor] = FUNCTIONS.Color_To_Rgb(lcColorDefFondo);
                        }
                    }
                    lnNumColum += 1;
                }
                lnNumFila += 1;
            }

            System.Data.DataTable ldtDataTableToReturn = null;


            // If no non-bold row carried its own colour, the table without colour columns is
            // returned, so the report does not need to handle them.
            if (lcColumnsColorFondo.Count <= 0
                &&
                lcColumnsColorLetra.Count <= 0
                )
            {
                ldtDataTableToReturn = ldtDataTable;
            }
            else
            {
                ldtDataTableToReturn = ldtDataTableWithColours;
            }

            // The Visible flag is copied into the column metadata so the report knows which
            // columns were shown. Hidden columns were already removed above, so this only records
            // true for the remaining ones.
            foreach (System.Windows.Forms.DataGridViewColumn lc in toResultados.Columns)
            {
                if (ldtDataTableToReturn.Columns.Contains(lc.Name))
                {
                    if (ldtDataTableToReturn.Columns[lc.Name].ExtendedProperties.ContainsKey("Visible"))
                    {
                        ldtDataTableToReturn.Columns[lc.Name].ExtendedProperties["Visible"] = lc.Visible;
                    }
                    else
                    {
                        ldtDataTableToReturn.Columns[lc.Name].ExtendedProperties.Add("Visible", lc.Visible);
                    }
                }
            }

            return ldtDataTableToReturn;
        }

        /// <summary>
        /// Informa el display de las columnas par un datatable correspondiente a un campo
        /// Se utiliza, en lecturas de datos, para que cuando se utiliza el daReaderToDatatable
        /// (no se cargan los valores del datagridview) puedan tener el indice correcto
        /// </summary>
        /// <param name="toResultados"></param>
        /// <returns></returns>
        public static DataTable _SetDisplayDataTableForReport(this ewgrid toResultados, DataTable toDataTable)
        {
            // DisplayIndex and Visible are stored as extended properties so a report can rebuild
            // the on-screen column order, even when the table was loaded without going through the
            // grid. Columns missing from the table are skipped. The same table instance is updated
            // and returned.
            foreach (System.Windows.Forms.DataGridViewColumn lc in toResultados.Columns)
            {
                if (toDataTable.Columns.Contains(lc.Name))
                {
                    System.Data.DataColumn ldc = toDataTable.Columns[lc.Name];
                    if (ldc.ExtendedProperties.ContainsKey("DisplayIndex"))
                    {
                        ldc.ExtendedProperties["DisplayIndex"] = lc.DisplayIndex;
                    }
                    else
                    {
                        ldc.ExtendedProperties.Add("DisplayIndex", lc.DisplayIndex);
                    }

                    if (ldc.ExtendedProperties.ContainsKey("Visible"))
                    {
                        ldc.ExtendedProperties["Visible"] = lc.Visible;
                    }
                    else
                    {
                        ldc.ExtendedProperties.Add("Visible", lc.Visible);
                    }
                }
            }

            return toDataTable;
        }

        #region Añadir Columnas a DataGrid
        // Añadir un campo TextBox
        public static ewDataGridViewTextBoxColumn AddTextBoxColumn(this ewgrid toEwgrid,
            string tcName, string tcHeaderText, string tcDataPropertyName,
             DataGridViewContentAlignment toAlignement = DataGridViewContentAlignment.MiddleRight,
             int tnWidth = 0, bool tlReadOnly = false, bool tlVisible = true, bool tlNoParar = false)
        {
            ewDataGridViewTextBoxColumn lcDataGridColumn = new ewDataGridViewTextBoxColumn();

            lcDataGridColumn.Name = tcName;
            lcDataGridColumn.HeaderText = tcHeaderText;
            // The value type is fixed to String whatever the bound field holds.
            lcDataGridColumn.ValueType = typeof(String);

            // A width of 0 or less keeps the column's default width.
            if (tnWidth > 0)
                lcDataGridColumn.Width = tnWidth;
            // With no property name the column stays unbound.
            if (!string.IsNullOrWhiteSpace(tcDataPropertyName))
                lcDataGridColumn.DataPropertyName = tcDataPropertyName;

            lcDataGridColumn.HeaderCell.Style.Alignment = toAlignement;

            lcDataGridColumn.DefaultCellStyle.Alignment = toAlignement;

            lcDataGridColumn.ReadOnly = tlReadOnly;
            lcDataGridColumn.Visible = tlVisible;
            // _NoParar is passed through as given.
            lcDataGridColumn._NoParar = tlNoParar;

            toEwgrid.Columns.Add(lcDataGridColumn);


            return lcDataGridColumn;
        }

        // Añadir un campo Numérico
        public static DataGridViewNumericUpDownColumn AddTextNumericUpDownColumn(this ewgrid toEwgrid,
                 string tcName, string tcHeaderText, string tcDataPropertyName, ewMascara toMascara,
                 DataGridViewContentAlignment toAlignement = DataGridViewContentAlignment.MiddleRight,
                 int tnWidth = 0, bool tlReadOnly = false, bool tlVisible = true, bool tlNoParar = false, int tnIncremento = 1, bool tlThousandsSeparator = true)
        {
            DataGridViewNumericUpDownColumn lcDataGridColumn = new DataGridViewNumericUpDownColumn();

            lcDataGridColumn.Name = tcName;
            lcDataGridColumn.HeaderText = tcHeaderText;
            lcDataGridColumn.ValueType = typeof(Decimal);

            if (tnWidth > 0)
                lcDataGridColumn.Width = tnWidth;
            if (!string.IsNullOrWhiteSpace(tcDataPropertyName))
                lcDataGridColumn.DataPropertyName = tcDataPropertyName;

            lcDataGridColumn.HeaderCell.Style.Alignment = toAlignement;

            lcDataGridColumn.DefaultCellStyle.Alignment = toAlignement;
            // The mask supplies the display format, the number of decimals and the allowed range.
            // The range applies to editing through the numeric control.
            lcDataGridColumn.DefaultCellStyle.Format = toMascara._Mascara_Net;
            lcDataGridColumn.DecimalPlaces = toMascara._Num_Decimales;
            lcDataGridColumn.Maximum = toMascara._Rango_Max;
            lcDataGridColumn.Minimum = toMascara._Rango_Min;
            // The increment defaults to 1 per step of the up/down control.
            lcDataGridColumn.Increment = tnIncremento;
            lcDataGridColumn.ThousandsSeparator = tlThousandsSeparator;
            lcDataGridColumn.ReadOnly = tlReadOnly;
            lcDataGridColumn.Visible = tlVisible;
            lcDataGridColumn._NoParar = tlNoParar;

            toEwgrid.Columns.Add(lcDataGridColumn);


            return lcDataGridColumn;
        }

        #endregion   Añadir Columnas a DataGrid

    }


}
