/*
 * Binds query results to the data grid and handles the grid and search events of the browser
 * control: it orders columns, re-marks rows chosen earlier, draws the sort glyph and builds the
 * status text. Searching runs on every text change, or, when _EjecutarFiltroDesdeBoton is set,
 * only on Enter, on leaving the box or on the locate button, with _SeHaCambiadoElFiltroYNoFiltrado
 * recording a pending change. The flags isLoading, noresizecolumns and cellvaluevalidating stop
 * handlers from reacting to the code's own changes. timerExecutaAccions debounces resize, splitter
 * and extension changes into one configuration save, and with _Filtro set to "scroll" it loads
 * more rows.
 */
using Newtonsoft.Json;
using Sage.OneDriveManagement;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul.Forms;

namespace brinoria.formul.UserControls
{
    public partial class BrowserUserControl : UserControl, IBrowserUIExtended, IBrowserAddons, IBrowserColumnsAddons
    {

        #region Funcions comunes a totes les versions

        ///<summary>
        ///GLIFO INDICADOR DE COLUMNA ORDENADA
        ///</summary>
        private void MostrarGlifoColumna(string columnname = "")
        {
            // The glyph direction starts as None, so a column named by the caller while no sort
            // column is stored gets a None glyph.
            SortOrder so = SortOrder.None;

            if (ewdataGridViewDades.Columns.Count == 0) { return; }

            // Removes the "_ShowGlifoOrder" value from every column first, so at most one column
            // is marked after this call.
            foreach (DataGridViewColumn column in ewdataGridViewDades.Columns)
            {
                if (column.__GetValue("_ShowGlifoOrder", null) != null) column.__RemoveValue("_ShowGlifoOrder");
            }

            if (!string.IsNullOrWhiteSpace(browserdata._SortColumn))
            {
                // With no name passed, the stored sort column is used with its brackets removed,
                // e.g. "[NOMBRE]" becomes "NOMBRE".
                if (string.IsNullOrWhiteSpace(columnname))
                    columnname = browserdata._SortColumn.Replace("[", "").Replace("]", "");

                // Any direction other than "DESC" (case-insensitive, trimmed), including an empty
                // one, is treated as ascending.
                if (browserdata._SortColumnDirection.ToUpper().Trim() == "DESC")
                    so = SortOrder.Descending;
                else
                    so = SortOrder.Ascending;
            }

            if (!string.IsNullOrWhiteSpace(columnname))
            {
                //Si es numerico buscamos por indice
                if (columnname.__IsNumeric())
                {
                    // A numeric name is a 1-based column position: "3" marks the column at index
                    // 2. Only the upper bound is checked.
                    int index = Convert.ToInt32(columnname) - 1;
                    if (ewdataGridViewDades.Columns.Count > index)
                        ewdataGridViewDades.Columns[index].__SetValue("_ShowGlifoOrder", so);
                }
                else
                {
                    // If an image column named name + "img" exists, the glyph goes on it, because
                    // ReordenarColumnes hides the base column and the image column is the one the
                    // user sees.
                    if (ewdataGridViewDades.Columns.Contains(columnname + "img"))
                        columnname += "img";

                    if (ewdataGridViewDades.Columns.Contains(columnname))
                        ewdataGridViewDades.Columns[columnname].__SetValue("_ShowGlifoOrder", so);
                }
            }
        }

        /// <summary>
        /// Associem dades al GRID
        /// </summary>
        private void AsignarResultadoGrid(DataTable resultado)
        {
            // noresizecolumns stays true during binding and reordering, so the width and
            // display-index handlers don't save column state for these code-made changes. The
            // later steps need the bound rows: selection marks, selection control, glyph and then
            // the status text.
            noresizecolumns = true;
            ewdataGridViewDades.DataSource = resultado;
            this.ReordenarColumnes();
            noresizecolumns = false;
            Marcar_Seleccion_Multiple();
            ControlSeleccion();
            MostrarGlifoColumna();
            MostrarInfoRegistros();
        }

        private void NuevoRegistroSiNoHayNinguno()
        {
            // Opens a new record only when the grid is empty, the option is on, no filter frame is
            // permanent, the parent is an IListasPreviasPage and the fourth ancestor is a
            // ListasPreviasTab that is not loading.
            if (ewdataGridViewDades.Rows.Count <= 0 && AddNuevoRegistroSiNoHayNinguno && !HayAlgunaColumnnaPermanente() && this.Parent is IListasPreviasPage && this.Parent != null && this.Parent.Parent != null
                && this.Parent.Parent.Parent != null && this.Parent.Parent.Parent.Parent != null && this.Parent.Parent.Parent.Parent is ListasPreviasTab
                && !(this.Parent.Parent.Parent.Parent as ListasPreviasTab).IsLoading)
                (this.Parent as IListasPreviasPage).Nuevo();
        }

        /// <summary>
        /// Reordenamos las columnas si es necesario
        /// </summary>
        private void ReordenarColumnes()
        {
            // Each column listed in _ColumnsImageField is hidden and then removed and re-added, so
            // it moves to the end of the collection and its display order. Its companion "img"
            // column shows the value in its place.
            if (_ColumnsImageField != null)
            {
                foreach (KeyValuePair<string, string> kpv in _ColumnsImageField)
                {
                    if (ewdataGridViewDades.Columns.Contains(kpv.Key))
                    {
                        DataGridViewColumn column = ewdataGridViewDades.Columns[kpv.Key];
                        column.Visible = false;
                        ewdataGridViewDades.Columns.Remove(column);
                        ewdataGridViewDades.Columns.Add(column);
                        column.DisplayIndex = ewdataGridViewDades.Columns.Count - 1;
                    }
                }
            }

            // Realizamos la ordenacion de las columnas segun el indice del elemento en la lista
            List<BrowserColumnsProperties> l = this.browserColumnsPropertiesList.OrderBy(o => o.DisplayIndex) // Ordenamos la lista por display index
                                                                           .ToList<BrowserColumnsProperties>();

            //Loop para mostrar las columnas seleccionadas y ocultar las no seleccionadas
            int columDisplayIndex = -1; // Guardamos los campos como el indice y en el loop saltan las columnas no visibles

            // Each stored column property is placed in the order of its saved DisplayIndex.
            foreach (BrowserColumnsProperties c in l)
            {

                // Hidden fields are skipped before the counter grows, so visible columns get
                // consecutive positions 0, 1, 2… with no gaps.
                if (EsCampoNoVisible(c.Name)) continue;
                columDisplayIndex++;
                DataGridViewColumn columna = ewdataGridViewDades.Columns[c.Name];
                // Stored properties for columns missing from the current result are skipped by
                // this null check.
                if (columna != null)
                {
                    // A saved index past the last column is clamped: with 5 columns, a saved index
                    // of 7 puts the column at position 4.
                    if (c.DisplayIndex > ewdataGridViewDades.Columns.Count - 1)
                        columna.DisplayIndex = ewdataGridViewDades.Columns.Count - 1; //Puede ser que en las columnas bloqueadas haya huecos, en este caso corregimos el pintado
                    else
                        columna.DisplayIndex = columDisplayIndex;
                }
            }

            // The selection checkbox column is always moved to the first position, after every
            // other column has been placed.
            if (ewdataGridViewDades.Columns.Contains("selected")) { ewdataGridViewDades.Columns["selected"].DisplayIndex = 0; }
        }

        /// <summary>
        /// Marcar los seleccionados de anteriores ventanas
        /// </summary>
        private void Marcar_Seleccion_Multiple()
        {
            // Runs only in multi-select mode with stored codes. allchecked counts down the
            // matches, so with 3 stored codes the loop stops right after the third matching row
            // instead of visiting every row.
            if (_Seleccion_Multiple && _Codigo_List != null && _Codigo_List.Count > 0)
            {
                int allchecked = _Codigo_List.Count;
                foreach (DataGridViewRow row in ewdataGridViewDades.Rows)
                {
                    // The cast assumes the grid is bound to a DataTable, so each row's
                    // DataBoundItem is a DataRowView.
                    DataRow r = ((DataRowView)row.DataBoundItem).Row;
                    if (_Codigo_List.ContainsKey(_ObtenerClave(r)))
                    {
                        allchecked--;
                        // SetValues fills cells from the first column, so true goes into cell 0,
                        // where the selection checkbox is expected to be.
                        row.SetValues(new object[] { true });
                    }
                    if (allchecked == 0) break;
                }
            }
        }
        /// <summary>
        /// Muestra la informacion sobre registros totales y cargados
        /// </summary>
        private void MostrarInfoRegistros()
        {
            // No text is shown until a result exists.
            if (browserdata._Resultado == null) return;

            string total = "";
            string total_pre = "";
            string total_post = "";
            // Counts the rows of the DefaultView, so rows hidden by a view filter are not counted.
            string totalfound = browserdata._Resultado.DefaultView.Count.ToString();
            string extras = "";
            string totalrows = "";
            // While fewer rows are read than exist, the text becomes partial. For example, with
            // 100 rows read of 500 and totals shown it reads "Presentando los 100 primeros
            // registros de 500". With totals hidden it ends in " cargados".
            if (browserdata._RowsRead < browserdata._TotalRows) //Si han de quedar registros
            {
                total = "Presentando los ";
                total_post = " primeros";
                total_pre = "..";
                totalrows = _Ocultar_TotalRows ? " cargados" : "de " + browserdata._TotalRows.ToString();
            }

            // With totals hidden and 100 or more rows in the view, the status is blanked. When the
            // header panel is hidden, the filter expression is added at the end, because it is not
            // shown elsewhere.
            if (browserdata._Resultado.DefaultView.Count < 100 || !_Ocultar_TotalRows)
            {
                if (ewpanelCabecera.Visible)
                    total = string.Format("{5}{0}{1}{2} registros {6}", total, totalfound, total_post, total_pre, expresionFiltro, extras, totalrows);
                else
                    total = string.Format("{5}{0}{1}{2} registros {6} {4}", total, totalfound, total_post, total_pre, expresionFiltro, extras, totalrows);
            }
            else
                total = ""; //Lo eliminamos para que cuando hay muchos no se muestren tooltip de registrosw totales




            ewtextboxStatus.Text = total;

            // The column-filter description goes to ewlabelMostrando, and any non-empty
            // description also adds " (filtros aplicados)" to the status.
            string filter = "";
            filter = GetColumnasFiltro();
            ewlabelMostrando.Text = filter;

            if (!string.IsNullOrWhiteSpace(filter))
                ewtextboxStatus.Text += " (filtros aplicados)";
        }

        /// <summary>
        /// Devuelve un texto con el nombre y el contenido de los filtros de columna aplicados en la busqueda
        /// </summary>
        private string GetColumnasFiltro()
        {
            string result, separador;
            result = separador = string.Empty;
            // Joins the entries with " y ". When a third entry arrives, every earlier " y "
            // becomes ", ", so only the last join keeps " y ": A, B y C. Each entry reads "<key>
            // que contiene '<value>' ". The result is empty when the list is null or empty.
            if (listColumnasFiltroName != null)
            {
                foreach (var item in listColumnasFiltroName)
                {
                    if (separador == " y ")
                        result = result.Replace(" y ", ", ");

                    result += separador + string.Format("{0} que contiene '{1}' ", item.Key, item.Value);
                    separador = " y ";
                }
            }
            return result;
        }

        private void BrowserUserControl_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void BrowserUserControl_VisibleChanged(object sender, EventArgs e)
        {
            // When running as an executable, the handler removes itself, so it acts only on the
            // first visibility change.
            if (EW_GLOBAL._EsEjecutable) VisibleChanged -= new System.EventHandler(this.BrowserUserControl_VisibleChanged);
        }

        #endregion

        #region Handles

        private void EwtextboxGenericSearch_KeyDown(object sender, KeyEventArgs e)
        {
            //Si estamos situados en el textbox del filtro y pulsamos la tecla -> nos llevamos el focus al resultado.
            if (e.KeyCode == Keys.Down)
            {
                // Both indexes stay -1 when the grid is empty, and the cell selection below is
                // skipped in that case.
                int rowindex = -1;
                int colindex = -1;

                if (ewdataGridViewDades.Rows.Count > 0)
                {
                    // Uses the current cell if there is one, otherwise the top-left cell.
                    if (ewdataGridViewDades.CurrentCell != null)
                    {
                        colindex = ewdataGridViewDades.CurrentCell.ColumnIndex;
                        rowindex = ewdataGridViewDades.CurrentCell.RowIndex;
                    }
                    else
                    {
                        colindex = 0;
                        rowindex = 0;

                    }
                }
                // Clears the selection before moving focus, so only the chosen cell is shown
                // selected in the grid.
                ewdataGridViewDades.ClearSelection();
                ewdataGridViewDades.Focus();

                if (ewdataGridViewDades.Rows.Count > 0)
                {
                    ewdataGridViewDades.Rows[rowindex].Cells[colindex].Selected = true;
                }
            }
        }

        private void _PanelFiltrosColumnas__CargarListaValues(object sender, string columnname, out List<object> listvalues)
        {
            // Every column gets an empty value list.
            listvalues = new List<object>();
        }

        private void _PanelFiltrosColumnas__AplicarFiltros()
        {
        }

        private void ewcomboboxSelFiltro_SelectedIndexChanged(object sender, EventArgs e)
        {
            // isLoading also guards against this handler's own reassignment of SelectedItem below.
            if (isLoading) return;

            //Comprobamos si el filtro seleccionado esta editado y producira un cambio en la columna seleccionada
            if (!String.IsNullOrWhiteSpace(ewcomboboxSelFiltro.SelectedItem.ToString())
                && ewcomboboxSelFiltro.SelectedItem.ToString() != "(todas las columnas)"
                && ComporobarColumnaSiPermanente(_ewcomboboxSelFiltro_filterfield()))
            {
                string msgmod = $@"No es posible filtrar por la columna ""{ewcomboboxSelFiltro.SelectedItem}"", existe un filtro guardado. " +
                    $@"Utiliza la ""Consulta avanzada"" para cambiar el valor del filtro aplicado.";

                FUNCTIONS._MessageBox(msgmod,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);

                isLoading = true;
                // After falling back to "(todas las columnas)", the method goes on, stores that
                // choice and filters again with it.
                if (String.IsNullOrWhiteSpace(this._Anterior_ewcomboboxSelFiltro_SelectedItem))
                    ewcomboboxSelFiltro.SelectedItem = "(todas las columnas)";
                else
                {
                    // When an earlier selection is restored, isLoading is reset before returning.
                    ewcomboboxSelFiltro.SelectedItem = _Anterior_ewcomboboxSelFiltro_SelectedItem;
                    isLoading = false;
                    return;
                }
                isLoading = false;
            }

            // Remembered so that a later refused choice can be reverted to it.
            this._Anterior_ewcomboboxSelFiltro_SelectedItem = ewcomboboxSelFiltro.SelectedItem.ToString();

            // Column state is saved here only while the save-search-column option is checked.
            if (ewcheckboxGuardarColBusqueda.Checked) this.GuardarEstadoColumnas();
            FiltrarTodosCampos();
            _Reorder_PanelFiltros();
            ewtextboxGenericSearch.Focus();
        }

        /// <summary>
        /// Comprueba si un campo del panel de filtros esta en un filtro aplicado a la grid y es editable
        /// </summary>
        private bool ComporobarColumnaSiPermanente(string columna)
        {
            bool result = false;

            // The control with the given name must be a FrameFilter or absent: a missing name
            // gives null and false, and any other control type would make the direct cast throw.
            FrameFilter _FrameFilter = (FrameFilter)ewpanelFiltros.Controls[columna];

            if (_FrameFilter != null && _FrameFilter._FiltroPermanente)
                result = true;

            return result;
        }

        /// <summary>
        /// Comprueba si algun campo del panel es permanente
        /// </summary>
        /// <returns></returns>
        private bool HayAlgunaColumnnaPermanente()
        {
            bool resultados = false;

            // Controls that are not FrameFilter are ignored, and the loop stops at the first
            // permanent frame.
            foreach (var obj in ewpanelFiltros.Controls)
            {
               if (obj is FrameFilter && ((FrameFilter)obj)._FiltroPermanente) 
                {
                    resultados = true;
                    break;
                }
            }
               

            return resultados;
        }

        private void ewbuttonResetCabecera_Click(object sender, EventArgs e)
        {

            // With the box already empty there is no text change, so filtering is run here to
            // clear the filters.
            if (ewtextboxGenericSearch.Text == "")
            {
                //Cuando no hay texto he de quitar los filtros.
                FiltrarTodosCampos();
            }
            else
            {
                // Clearing the text raises the text-changed event, which filters in automatic
                // mode. In button mode the filter has to be run here.
                ewtextboxGenericSearch.Text = "";
                if (_EjecutarFiltroDesdeBoton) FiltrarTodosCampos();
            }

            _Reorder_PanelFiltros();
        }

        private void ewtextboxGenericSearch_TextChanged(object sender, EventArgs e)
        {
            // In button mode, typing only marks a pending change (see the key handler), and
            // filtering waits for Enter, leaving the box or the locate button.
            if (!_EjecutarFiltroDesdeBoton) FiltrarTodosCampos();
        }
        private void ewtextboxGenericSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (_EjecutarFiltroDesdeBoton)
            {
                //Cuando tenemos desactivado el filtro automatico he de ver si se ha de filtrar cuando pulsamos un a tecla
                if (e.KeyValue != 13)
                {
                    _SeHaCambiadoElFiltroYNoFiltrado = true;
                    return; //Si no es la tecla intro
                }
                // Enter filters only if something was typed since the pending flag was set.
                if (_SeHaCambiadoElFiltroYNoFiltrado)
                {
                    FiltrarTodosCampos();
                }
            }
        }

        private void ewtextboxGenericSearch_LostFocus(object sender, EventArgs e)
        {
            // Leaving the box with a pending change in button mode applies it.
            if (_EjecutarFiltroDesdeBoton && _SeHaCambiadoElFiltroYNoFiltrado)
            {
                FiltrarTodosCampos();
            }
        }


        private void ewbuttonLocalizar_Click(object sender, EventArgs e)
        {
            // The locate button filters only when there is a pending change.
            if (_SeHaCambiadoElFiltroYNoFiltrado)
            {
                FiltrarTodosCampos();
            }
        }

        private void ewcheckboxMostrarExtensiones_CheckedChanged(object sender, EventArgs e)
        {
            // Restarting the timer debounces the change: the tick then falls to the default case
            // and saves the configuration once the interval passes with no further event.
            _Extensiones_Visible = ewcheckboxMostrarExtensiones.Checked;
            timerExecutaAccions.Stop();
            timerExecutaAccions.Start();
        }

        private void ewcheckboxOcultarRegistrosTotales_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while loading, so filling the checkbox from saved settings doesn't save them
            // again.
            if (isLoading) return;
            browserProperties.OcultarRegistrosTotales = ewcheckboxOcultarRegistrosTotales.Checked;
            this.OpcionesConfiguracion_Guardar();
        }

        private void ewcheckboxEjecutarFiltroDesdeBoton_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            browserProperties.EjecutarFiltroDesdeBoton = ewcheckboxEjecutarFiltroDesdeBoton.Checked;

            // The locate button is shown only in button mode, where it is one of the ways to run a
            // pending filter.
            if (_EjecutarFiltroDesdeBoton)
                ewbuttonLocalizar.Visible = true;
            else
                ewbuttonLocalizar.Visible = false;

            this.OpcionesConfiguracion_Guardar();
        }

        private void ewsplitBrowserPropsExt_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Splitter moves restart the same timer, so a drag ends in a single configuration
            // save.
            timerExecutaAccions.Stop();
            timerExecutaAccions.Start();
        }

        private void FormBase_Resize(object sender, EventArgs e)
        {
            // Resizes restart the same timer, so a burst of resizes ends in a single configuration
            // save.
            timerExecutaAccions.Stop();
            timerExecutaAccions.Start();
        }

        private void Timerexecutaaccions_Tick(object sender, EventArgs e)
        {
            // Stopped first, so each tick runs once per start.
            timerExecutaAccions.Stop();

            switch (timerExecutaAccions._Filtro)
            {
                case "scroll":
                    int colIndex = -1, rowIndex = -1;

                    // In the "scroll" case, the first visible row and the current cell are
                    // remembered, more rows are read, and the view is put back where it was.
                    int first = ewdataGridViewDades.FirstDisplayedScrollingRowIndex;
                    if (ewdataGridViewDades.CurrentCell != null)
                    {
                        colIndex = ewdataGridViewDades.CurrentCell.ColumnIndex;
                        rowIndex = ewdataGridViewDades.CurrentCell.RowIndex;
                    }

                    // Reads more rows into the result, and the record info and selection marks are
                    // refreshed for the new rows.
                    browserdata._ReadMore(0L);

                    MostrarInfoRegistros();
                    Marcar_Seleccion_Multiple();
                    // The current cell is restored only if it lies below the first visible row.
                    // Setting it to null first forces the grid to take it again.
                    if (colIndex > -1 && rowIndex > -1 && first < rowIndex)
                    {
                        //Hemos de forzar per users que no el podem posicionar a memoria, d'aquesta manera: 
                        ewdataGridViewDades.CurrentCell = null;
                        ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[rowIndex].Cells[colIndex];
                    }

                    ewdataGridViewDades.FirstDisplayedScrollingRowIndex = first;
                    break;

                case "refresh":
                    break;
                default:
                    OpcionesConfiguracion_Guardar();
                    break;
            }

            // Resets to the default action and a 500 ms interval, because the scroll handler sets
            // "scroll" and 10 ms.
            timerExecutaAccions._Filtro = "";
            timerExecutaAccions.Interval = 500;
        }

        private void Timerexecutaconsulta_Tick(object sender, EventArgs e)
        {
            // Works as a one-shot timer: it stops, then filters once.
            timerExecutaConsulta.Stop();
            Filtrar();
        }
        private void EwdataGridViewDades_CurrentCellChanged(object sender, EventArgs e)
        {
            // Extensions are refreshed on cell moves, but not while loading or while a selection
            // change is being processed.
            if (!isLoading && !cellvaluevalidating)
                _Extensiones_Refresh();
        }
        /// <summary>
        /// Control para el formateo de celdas especiales
        /// </summary>
        private void EwdataGridViewDades_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            if (e.ColumnIndex < 0 || e.RowIndex < 0) { return; } //el indice de la columna es -1 cuando cargan los filtros rapidos
            // Only columns named "<key>img", where <key> is in _ColumnsImageField, get an image.
            // The image is looked up by the base column's value in _ListImagesFields; e.g. for
            // "estadoimg" a value "A" shows _ListImagesFields["A"].
            if (_ColumnsImageField == null) { return; }
            string columnName = ewdataGridViewDades.Columns[e.ColumnIndex].Name;
            if ((columnName.Length > 3 && columnName.Substring(columnName.Length - 3) == "img") && (_ColumnsImageField.ContainsKey(columnName.Substring(0, columnName.Length - 3))))
            {
                object cellValue = ewdataGridViewDades.Rows[e.RowIndex].Cells[columnName.Substring(0, columnName.Length - 3)].Value;
                Image img = null;
                // A null or empty base value uses the "Default" image if there is one. A non-empty
                // value with no matching image leaves the cell value unchanged.
                if (cellValue != null && !string.IsNullOrEmpty(cellValue.ToString()))
                {
                    if (_ListImagesFields.ContainsKey(cellValue.ToString()))
                    {
                        img = _ListImagesFields[cellValue.ToString()];
                    }
                }
                else if (_ListImagesFields.ContainsKey("Default"))
                {
                    img = _ListImagesFields["Default"];
                }
                if (img != null)
                { e.Value = img; }
            }
        }
        /// <summary>
        /// Control para hacer el orden de las columnas
        /// </summary>
        private void EwdataGridViewDades_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A column flagged CancelColumnHeaderMouseClick ignores one click. The flag is
            // cleared, so the next click works normally.
            if (Convert.ToBoolean(ewdataGridViewDades.Columns[e.ColumnIndex].__GetValue("CancelColumnHeaderMouseClick", false)))
            {
                ewdataGridViewDades.Columns[e.ColumnIndex].__SetValue("CancelColumnHeaderMouseClick", false);
                return;
            }


            // Sorting by re-running the query happens only when no custom DataTable is set.
            // Otherwise a header click can only toggle select-all.
            if (browserdata._DatatablePersonalizado == null)
            {
                int index = -1;
                string direction = "";
                string columnname = ewdataGridViewDades.Columns[e.ColumnIndex].DataPropertyName;

                // Clicking the selection header toggles the select-all checkbox, whose handler
                // marks or unmarks all rows.
                if (columnname.ToLower().Trim() == "selected")
                {
                    if (_Seleccion_Multiple)
                    {
                        ewcheckboxSelTodosCap.Checked = !ewcheckboxSelTodosCap.Checked;
                    }
                    return;
                }

                // An unbound column may hold its field name in Tag. Its Name is then passed to the
                // glyph method.
                if (string.IsNullOrWhiteSpace(columnname) && ewdataGridViewDades.Columns[e.ColumnIndex].Tag != null)
                {
                    columnname = ewdataGridViewDades.Columns[e.ColumnIndex].Tag.ToString();
                    direction = ewdataGridViewDades.Columns[e.ColumnIndex].Name;
                }

                if (string.IsNullOrWhiteSpace(columnname)) { return; }
                // The name is put in brackets and compared case-insensitively with the stored sort
                // column.
                columnname = "[" + columnname + "]";

                // NotSortable keeps the grid from sorting on its own, since the sort is applied by
                // re-running the query.
                ewdataGridViewDades.Columns[e.ColumnIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
                // Clicking the same column toggles ASC and DESC, with an empty direction counting
                // as ASC. A new column is stored uppercased with ASC. E.g. two clicks on Nombre
                // give "[NOMBRE]" ASC, then DESC.
                if (browserdata._SortColumn.ToUpper().Trim() == columnname.ToUpper().Trim())
                {
                    if (string.IsNullOrWhiteSpace(browserdata._SortColumnDirection) || browserdata._SortColumnDirection.ToUpper().Trim() == "ASC")
                        browserdata._SortColumnDirection = "DESC";
                    else
                        browserdata._SortColumnDirection = "ASC";
                }
                else
                {
                    browserdata._SortColumn = columnname.ToUpper().Trim();
                    browserdata._SortColumnDirection = "ASC";
                }

                // With more than one row, the query runs again and the result is rebound, which
                // also draws the glyph. With 0 or 1 rows nothing is re-queried and the glyph is
                // drawn for the bracketed name.
                if (browserdata._Resultado.Rows.Count > 1)
                {
                    browserdata._Execute();
                    AsignarResultadoGrid(browserdata._Resultado);
                }
                else { direction = columnname; }

                if (!string.IsNullOrWhiteSpace(direction))
                {
                    MostrarGlifoColumna(direction);
                }
                if (ewdataGridViewDades.Rows.Count > 0)
                {
                    // index is never changed from -1 here, so the current cell moves to the first
                    // row of the clicked column.
                    if (index == -1) { index = e.ColumnIndex; }
                    ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[0].Cells[index];
                }
                MostrarInfoRegistros();

                // The new sort is saved with the column state on every successful header click.
                GuardarEstadoColumnas();

                return;
            }

            // In the custom-DataTable path only the select-all toggle applies, and errors are
            // logged rather than thrown.
            try
            {
                if (ewdataGridViewDades.Columns[e.ColumnIndex].DataPropertyName.ToLower().Trim() == "selected")
                {
                    if (_Seleccion_Multiple)
                    {
                        ewcheckboxSelTodosCap.Checked = !ewcheckboxSelTodosCap.Checked;
                    }
                }
            }
            catch (Exception ex)
            { DB.Registrar_Error(ex); }
        }



        /// <summary>
        /// Control para guardar el ancho de las columnas cuando se cambia manualmente
        /// </summary>
        private void EwdataGridViewDades_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Width changes made while binding are not saved.
            if (noresizecolumns) return;
            this.GuardarEstadoColumnas();
        }

        /// <summary>
        /// Control para guardar el orden de las columnas cuando se cambia manualmente
        /// </summary>
        private void EwdataGridViewDades_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Moves made while binding or loading are not saved.
            if (noresizecolumns || this.isLoading) return;
            this.GuardarEstadoColumnas();
        }

        private void EwdataGridViewDades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click accepts the row only in single-select mode. In multi-select mode rows
            // are chosen with the checkbox instead.
            if (!_Seleccion_Multiple)
                _Aceptar?.Invoke(this);
        }

        private void EwdataGridViewDades_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void EwdataGridViewDades_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter accepts the row in single-select mode. The key press is suppressed so the grid
            // doesn't also move to the next row.
            if (e.KeyData == Keys.Return && ewdataGridViewDades.CurrentCell != null)
            {
                if (!_Seleccion_Multiple)
                {
                    e.SuppressKeyPress = true;
                    _Aceptar?.Invoke(this);
                }
            }
        }
        private void EwdataGridViewDades_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The sender is cast to ewgrid, and a click in the selection column runs the selection
            // control again.
            if (((ewgrid)sender).Columns[e.ColumnIndex].DataPropertyName == "selected") { ControlSeleccion(); }
        }
        /// <summary>
        /// Control para el evento de chequear checkboxs 
        /// </summary>
        private void EwdataGridViewDades_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The checkbox edit is committed at once, so CellValueChanged fires as soon as it is
            // ticked rather than when the cell is left.
            if (_Seleccion_Multiple && ewdataGridViewDades.CurrentCell.ColumnIndex == ewdataGridViewDades.Columns["selected"].Index)
            {
                ewdataGridViewDades.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void EwdataGridViewDades_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1) { return; }

            // The handler writes cell values itself, which raises this event again.
            // cellvaluevalidating blocks that re-entry and the bulk updates of the select-all
            // handler.
            if (cellvaluevalidating) { return; }
            cellvaluevalidating = true;

            if (ewdataGridViewDades.Columns[e.ColumnIndex].Name.ToLower().Trim() == "selected")
            {
                DataGridViewRow row = ewdataGridViewDades.Rows[e.RowIndex];
                var value = Convert.ToBoolean(row.Cells[e.ColumnIndex].Value);
                // Only string keys go through the select/unselect checks. A tick stays only if
                // SePuedeSeleccionar allows it. An untick stays only if SePuedeDesmarcar allows
                // it; otherwise the cell goes back to true.
                if (browserdata._Resultado.Columns[browserdata._Clave].DataType.Name.ToLower() == "string")
                {
                    if (value)
                        value = SePuedeSeleccionar(Convert.ToString(row.Cells[browserdata._Clave].Value));
                    else
                        value = !SePuedeDesmarcar(Convert.ToString(row.Cells[browserdata._Clave].Value));

                    ewdataGridViewDades.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = value;
                }

                // A subscriber may override the value before the selection list is updated from
                // the bound DataRow.
                this.DispararEventSelectedCellValueChanged(value, e.ColumnIndex, e.RowIndex);

                DataRow r = ((DataRowView)row.DataBoundItem).Row;
                Actualizar_Seleccion_Multiple(r);
            }
            cellvaluevalidating = false;
        }

        private void EwgridPersonalizadas_VisibleChanged(object sender, EventArgs e)
        {
            SeleccionarConsultaPersonalizada();
        }

        private void EwbuttonAcoplarPanel_VisibleChanged(object sender, EventArgs e)
        {
            // The fixed Lucida Console 9 pt bold font is set again whenever the button's
            // visibility changes.
            ewbuttonAcoplarPanel.Font = new Font("Lucida Console", 9.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        }

        private void EwbuttonAcoplarPanel_FontChanged(object sender, EventArgs e)
        {
            // The same font is set again whenever another font is assigned to the button.
            ewbuttonAcoplarPanel.Font = new Font("Lucida Console", 9.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        }

        private void EwbuttonResetCabecera_EnabledChanged(object sender, EventArgs e)
        {
            // While canchangeenable is false, any enabling of the reset button is undone at once.
            if (!this.canchangeenable) { ewbuttonResetCabecera.Enabled = false; }
        }

        /// <summary>
        /// Lanza el evento de cambio de valor de la celda de seleccion y aplica el valor devuelto por el suscriptor
        /// </summary>
        private void DispararEventSelectedCellValueChanged(bool value, int columnindex, int rowindex)
        {
            // The delegate is copied to a local, so the null check and the call use the same
            // handler list.
            SelectedCellValueChangedEventHandler handler = selectedcellvaluechanged;
            if (handler != null)
            {
                SelectedCellValueChangedEventArgs args = new SelectedCellValueChangedEventArgs();
                args.Value = value;
                args.ColumnIndex = columnindex;
                args.RowIndex = rowindex;
                handler(ewdataGridViewDades, args);

                // After the subscriber runs, its args.Value is written to the cell. The current
                // cell is cleared around the write and then restored, so the written cell is not
                // the one being edited. With no subscriber the cell is left as it is.
                DataGridViewCell celdaActual = ewdataGridViewDades.CurrentCell;
                ewdataGridViewDades.CurrentCell = null;
                ewdataGridViewDades.Rows[rowindex].Cells[columnindex].Value = args.Value;
                ewdataGridViewDades.CurrentCell = celdaActual;
            }
        }

        #endregion

        #region Eventos

        private void EwdataGridViewDades_Scroll(object sender, ScrollEventArgs e)
        {
            if (noferscroll) { return; }

            // displaycount is the index just past the last visible row. For example, with 100 rows
            // and 20 visible, loading starts once the first visible row reaches 61, since 81 > 80.
            int displaycount = ewdataGridViewDades.DisplayedRowCount(false) + ewdataGridViewDades.FirstDisplayedScrollingRowIndex;
            if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.VerticalScroll && displaycount > ewdataGridViewDades.RowCount - ewdataGridViewDades.DisplayedRowCount(false))
            {
                // A 10 ms interval and the "scroll" action make the timer tick load the next rows
                // almost at once.
                timerExecutaAccions.Interval = 10;
                timerExecutaAccions._Filtro = "scroll";
                timerExecutaAccions.Start();
            }
        }

        /// <summary>
        /// Filtrado automatico
        /// </summary>
        private void ewcheckboxFiltroAutomatico_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is updated even while loading. Filtering and saving the ini entry happen
            // only outside loading.
            _FiltroAutomatico = ewcheckboxFiltroAutomatico.Checked;
            if (isLoading) { return; }
            if (_FiltroAutomatico) { Filtrar(); }
            FUNCTIONS._GuardarConfigIni("[BROWSERFILTRARAUTOMATICAMENTE]", _bFiltroAutomatico.ToString().ToUpper(), "", "");
        }

        /// <summary>
        /// Guardar el indice de las columnas para la proxima vez que de entre aqui
        /// </summary>
        private void ewcheckboxGuardarColBusqueda_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            // Turning the option on also saves the current column state at once.
            FUNCTIONS._GuardarConfigIni("[BROWSERGUARDARCOLBUSQUEDA]", ewcheckboxGuardarColBusqueda.Checked.ToString().ToUpper(), "", "");

            if (ewcheckboxGuardarColBusqueda.Checked) this.GuardarEstadoColumnas();
        }

        private void ewcheckboxMayus_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            // The case option changes results, so in automatic mode the data is filtered again at
            // once.
            if (_FiltroAutomatico) { _Filtrar(); }
            FUNCTIONS._GuardarConfigIni("[BROWSERDIFMAYUSCULASMINUSCULAS]", ewcheckboxMayus.Checked.ToString().ToUpper(), "", "");
        }

        /// <summary>
        /// Control para la busqueda intermedia
        /// </summary>
        private void ewcheckboxBusqInter_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            // Mid-text matching is passed to every filter frame of type "String". In automatic
            // mode the data is filtered again at once.
            foreach (Control obj in ewpanelFiltros.Controls)
            {
                if (obj is FrameFilter && ((FrameFilter)obj)._Tipo == "String") { ((FrameFilter)obj).BusquedaIntermedia(ewcheckboxBusqInter.Checked); }
            }
            if (_FiltroAutomatico) { Filtrar(); }
            FUNCTIONS._GuardarConfigIni("[BUSQUEDAINTERMEDIA]", ewcheckboxBusqInter.Checked.ToString().ToUpper(), "", "");
        }

        /// <summary>
        /// Boton para aplicar los filtros introducidos si no lo hace en modo automatico
        /// </summary>
        private void ewbuttonFiltro_Click(object sender, EventArgs e)
        {
            Filtrar();
        }

        /// <summary>
        /// Boton para recargar datos del browser
        /// </summary>
        private void ewbuttonReset_Click(object sender, EventArgs e)
        {
            // Resets the filters through ResetFiltros with the arguments true and false.
            this.ResetFiltros(true, false);
        }

        /// <summary>
        /// Boton para restablecer las columnas del browser
        /// </summary>
        private void ewbuttonRestablecerColumnas_Click(object sender, EventArgs e)
        {
            // Clears the saved column properties and the sort, recomputes widths, saves that
            // cleared state and reloads the data.
            browserColumnsPropertiesList.Clear();
            _BrowserData._SortColumn = "";
            _BrowserData._SortColumnDirection = "";
            this.ResizeColumns();
            this.GuardarEstadoColumnas();
            _Refrescar();
        }

        /// <summary>
        /// Control para el selector masivo de registros
        /// </summary>
        private void ewcheckboxSelTodosCap_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing happens on an empty grid or outside multi-select mode.
            if (ewdataGridViewDades.Rows.Count == 0) return;

            bool haynover = false;
            bool haynodporto = false;

            if (_Seleccion_Multiple)
            {
                // If rows are read in batches smaller than the maximum, the batch size is raised
                // to the maximum and the data reloaded, so all rows are present before marking.
                if (browserdata._RegistrosPorLotes != browserdata._MaximoDeRowsRecuperados)
                {
                    browserdata._RegistrosPorLotes = (int)browserdata._MaximoDeRowsRecuperados;
                    _Refrescar();
                }

                // Blocks CellValueChanged's per-cell logic, because this loop runs the checks, the
                // event and the list update for each row itself.
                cellvaluevalidating = true;
                bool state = ewcheckboxSelTodosCap.Checked;

                int cellindex = ewdataGridViewDades.Columns["selected"].Index;
                foreach (DataGridViewRow _dgRow in ewdataGridViewDades.Rows)
                {
                    if (_dgRow.Index > -1)
                    {
                        // For string keys each row passes the select or unselect check. Refused
                        // rows keep their value and set a flag, so one warning is shown after the
                        // loop instead of one per row.
                        if (browserdata._Resultado.Columns[browserdata._Clave].DataType.Name.ToLower() == "string")
                        {
                            if (ewcheckboxSelTodosCap.Checked)
                            {
                                if (SePuedeSeleccionar(Convert.ToString(ewdataGridViewDades[browserdata._Clave, _dgRow.Index].Value), false))
                                {
                                    ewdataGridViewDades[0, _dgRow.Index].Value = true;
                                }
                                else
                                {
                                    haynover = true;
                                }
                            }
                            else
                            {
                                if (SePuedeDesmarcar(Convert.ToString(ewdataGridViewDades[browserdata._Clave, _dgRow.Index].Value), false))
                                {
                                    ewdataGridViewDades[0, _dgRow.Index].Value = false;
                                }
                                else
                                {
                                    haynodporto = true;
                                }
                            }
                        }
                        else
                        {
                            _dgRow.Cells["selected"].Value = state;
                        }
                        // The event gets the cell's resulting state, so refused rows keep their
                        // value, and the subscriber's answer is then written to the cell.
                        this.DispararEventSelectedCellValueChanged(Convert.ToBoolean(_dgRow.Cells[cellindex].Value), cellindex, _dgRow.Index);
                        Actualizar_Seleccion_Multiple(((DataRowView)_dgRow.DataBoundItem).Row);
                    }
                }

                if (haynover && !string.IsNullOrWhiteSpace(_CondicionSeleccionarMensaje))
                {
                    FUNCTIONS._MessageBox(_CondicionSeleccionarMensaje, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                }
                if (haynodporto && !string.IsNullOrWhiteSpace(_CondicionDesmarcarMensaje))
                {
                    FUNCTIONS._MessageBox(_CondicionDesmarcarMensaje, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                }

                // Selection control runs once after all rows are processed, and only then is the
                // re-entry guard released.
                ControlSeleccion();
                cellvaluevalidating = false;
            }
        }
        #endregion
    }
}
