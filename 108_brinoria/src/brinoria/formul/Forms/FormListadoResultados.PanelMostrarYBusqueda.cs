/*
 * Tracks edits in the results grid, shows and reorders its columns, searches its rows and releases
 * the form's data when it closes. When a cell is entered, ObtenerColumnaEditable records the
 * cell's first value in _dicValIniCells. A later value change ticks the row's "CheckSelec" box. A
 * right-click offers to put that value back through ReestablecerValorOriginalCelda. A search
 * option change first highlights matches in gridViewList1 at once, then builds the side result
 * list on a worker thread through a delegate BeginInvoke. The callback keeps a result only if its
 * Guid still equals _oCurrentGuid. OnFormClosing removes the handlers before it clears and nulls
 * _Listado, since those handlers read it.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;
using brinoria.ewbase;
using brinoria.formul.Clases;
using brinoria.@global;
using brinoria.images;
using brinoria.listados.Clases;
using brinoria.objetos;
using System.Diagnostics;

namespace brinoria.formul.Forms
{
    public partial class FormListadoResultados : FormBase
    {
        /// <summary>
        /// Builds the edit description for a cell of an editable column, or returns null for null
        /// arguments, header indexes or a column missing from _Listado._EditableColumns.
        /// tcEventoOrigen adds a side effect: "cellenter" stores the cell's first value, and
        /// "cellvaluechanged" ticks CheckSelec when the value differs from that stored value.
        /// </summary>
        private EditColumnEventArgs ObtenerColumnaEditable(object sender, object eDataGridViewArgs, string tcEventoOrigen)
        {
            EditColumnEventArgs loEditColumnEventArgs = null;


            // The -1 defaults stay when the arguments are of neither handled type, so the index
            // check below then returns null.
            int lnCol = -1;
            int lnRow = -1;
            bool lnCancel = false;
            object lxFormattedValue = null;


            if (sender == null || eDataGridViewArgs == null)
                return null;

            // Only the validating arguments carry Cancel and FormattedValue; for plain cell
            // arguments these stay false and null.
            if (eDataGridViewArgs is DataGridViewCellValidatingEventArgs)
            {
                DataGridViewCellValidatingEventArgs eValidating = (DataGridViewCellValidatingEventArgs)eDataGridViewArgs;
                lnCol = eValidating.ColumnIndex;
                lnRow = eValidating.RowIndex;
                lnCancel = eValidating.Cancel;
                lxFormattedValue = eValidating.FormattedValue;
            }
            else if (eDataGridViewArgs is DataGridViewCellEventArgs)
            {
                DataGridViewCellEventArgs eCellArgs = (DataGridViewCellEventArgs)eDataGridViewArgs;
                lnCol = eCellArgs.ColumnIndex;
                lnRow = eCellArgs.RowIndex;
            }

            // Header cells report -1 for the row or the column, so they are never treated as
            // editable.
            if (lnCol < 0 || lnRow < 0)
                return null;


            // The sender must be a gridViewList; any other control makes this cast throw.
            gridViewList gvResultados = (gridViewList)sender;
            DataGridViewColumn loColumnaConfigurada = gvResultados.Columns[lnCol];
            if (loColumnaConfigurada != null && _Listado._EditableColumns.ContainsKey(loColumnaConfigurada.Name))
            {
                // The selection column is added once, at ordinal 0, and only when edits are not in
                // simple mode.
                if (!_Listado._ResultadoOriginal.Columns.Contains("CheckSelec") &&
                    !_Listado._EditableColumnsSimpleMode)
                {
                    //Se crea en _ResultadoOriginal    porque es el que en UI contendrá el grid checkbox que deberá clickarse en las filas a editar.
                    _Listado._ResultadoOriginal.Columns.Add("CheckSelec", typeof(bool)).SetOrdinal(0);
                }

                // Assumes the grid is bound through a DataView, so each row's DataBoundItem is a
                // DataRowView.
                DataRow loRow = ((DataRowView)gvResultados.Rows[lnRow].DataBoundItem).Row;
                loEditColumnEventArgs = new EditColumnEventArgs();

                loEditColumnEventArgs._ColumnIndex = lnCol;
                loEditColumnEventArgs._RowIndex = lnRow;
                loEditColumnEventArgs._Cancel = lnCancel;
                loEditColumnEventArgs._FormattedValue = lxFormattedValue;
                loEditColumnEventArgs._CampoColumna = loColumnaConfigurada.Name;
                loEditColumnEventArgs._Row = loRow;
                // A DBNull "_ids50" gives a row id of -1.
                loEditColumnEventArgs._RowId = (loRow != null && loRow["_ids50"] != System.DBNull.Value) ? Convert.ToInt32(loRow["_ids50"]) : -1;

                // The column's display mask, if present, is kept in the ExtendedProperties of the
                // bound DataTable column under "_oMascara".
                DataColumn loDataColumn = ((DataTable)gvResultados.DataSource).Columns[loColumnaConfigurada.Name];
                if (loDataColumn.ExtendedProperties != null && loDataColumn.ExtendedProperties.ContainsKey("_oMascara"))
                    loEditColumnEventArgs._Mascara = (ewMascara)((DataTable)gvResultados.DataSource).Columns[loColumnaConfigurada.Name].ExtendedProperties["_oMascara"];

                //NEWBUG-1189
                String lcKey = lnCol.ToString().PadRight(10) + lnRow.ToString().PadRight(10);

                // The key built above pads the column and the row to ten characters each, so
                // column 3, row 12 gives "3" plus nine spaces, then "12" plus eight spaces.
                // CellMouseDown and ReestablecerValorOriginalCelda build the same key, and all
                // three must stay in step.
                object tcValorActual;
                // For combo box cells the displayed text is used, so the stored and the current
                // value are both compared as text and not as the bound value.
                if (gvResultados[lnCol, lnRow].EditType != null && gvResultados[lnCol, lnRow].EditType.Name.Equals("DataGridViewComboBoxEditingControl"))
                {
                    tcValorActual = gvResultados[lnCol, lnRow].FormattedValue;
                }
                else
                { 
                    tcValorActual = gvResultados[lnCol, lnRow].Value;
                }

                // Only the first entry into a cell stores its value. Later entries leave it as it
                // is, so the stored value stays the one from before any edit until the cell is
                // restored.
                if (tcEventoOrigen == "cellenter")
                {
                    if (_dicValIniCells == null)
                    {
                        _dicValIniCells = new Dictionary<String, Object>();
                    }
                    if (!_dicValIniCells.ContainsKey(lcKey))
                    {
                        _dicValIniCells.Add(lcKey, tcValorActual);
                    }
                    // _OriginalValue is filled only on "cellenter"; on other events it is left
                    // unset.
                    loEditColumnEventArgs._OriginalValue = tcValorActual;
                }
                else if (tcEventoOrigen == "cellvaluechanged"
                    && gvResultados.Columns.Contains("CheckSelec")
                    && _dicValIniCells != null && _dicValIniCells.ContainsKey(lcKey))
                {
                    // ValorCambiado decides whether the edit counts. If the user retypes the
                    // original value, CheckSelec is not set on this change, though it keeps any
                    // earlier mark.
                    if (ValorCambiado(_dicValIniCells[lcKey], tcValorActual))
                    {
                        gvResultados["CheckSelec", lnRow].Value = true;
                        // The row is marked both in the grid and in _ResultadoOriginal. The grid shows
                        // a copy that sorting reorders, so the original row is found by "_ids50", and
                        // by the same index only when _ResultadoOriginal lacks that column.
                        DataRow loFilaOriginal = _Listado._ResultadoOriginal.Columns.Contains("_ids50") ? _Listado._ResultadoOriginal.Rows.Cast<DataRow>().FirstOrDefault(r => Equals(r["_ids50"], loRow["_ids50"])) : null;
                        (loFilaOriginal ?? _Listado._ResultadoOriginal.Rows[lnRow])["CheckSelec"] = true;
                    }
                }
            }

            // Null unless the column was found in _EditableColumns.
            return loEditColumnEventArgs;
        }


        #region Grid equals

        /// <summary>
        /// Shows the restore menu on a right-click, but only on a cell of an editable column whose
        /// first value was stored. A header row gives a row index of -1, and that key is never
        /// stored, so no menu appears there.
        /// </summary>
        private void GridViewList1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0)
            {
                gridViewList loGrid = (gridViewList)sender;
                DataGridViewColumn loColumnaConfigurada = loGrid.Columns[e.ColumnIndex];
                if (loColumnaConfigurada != null && _Listado._EditableColumns.ContainsKey(loColumnaConfigurada.Name))
                {
                    String lcKey = e.ColumnIndex.ToString().PadRight(10) + e.RowIndex.ToString().PadRight(10);
                    if (_dicValIniCells != null && _dicValIniCells.ContainsKey(lcKey))
                    {
                        ewcontextmenustrip oMenu = new ewcontextmenustrip();
                        oMenu.Items.Clear();
                        // The trimmed text is used only for the menu label; the restore itself
                        // writes back the stored object.
                        String lcValorOriginal = Convert.ToString(_dicValIniCells[lcKey]).Trim();
                        DataColumn loDataColumn = ((DataTable)loGrid.DataSource).Columns[loColumnaConfigurada.Name];//NEWBUG-2282
                        // When the column has a mask, the label uses the mask's decimal count. For
                        // example, with _Num_Decimales 2 and a stored 3.5, the format becomes
                        // "{0:0.00}" and the label shows 3.50. The stored text must parse as a
                        // decimal in the current culture.
                        if (loDataColumn.ExtendedProperties != null && loDataColumn.ExtendedProperties.ContainsKey("_oMascara") && !String.IsNullOrEmpty(lcValorOriginal))
                        {
                            Int32 lnNumDeci = ((ewMascara)loDataColumn.ExtendedProperties["_oMascara"])._Num_Decimales;
                            lcValorOriginal = string.Format("{0:0." + new string('0', lnNumDeci) + "}", Convert.ToDecimal(lcValorOriginal));
                        }
                        oMenu.Items.Add("Reestablecer valor original (" + lcValorOriginal + ")");
                        oMenu.Items[0].Name = "reestablecer";
                        // The handler captures loGrid, e and lcKey, and it reads the dictionary
                        // only when clicked. So it restores whatever value is stored for that cell
                        // at that moment.
                        oMenu.Items[0].Click += delegate (object s, EventArgs args)
                        {
                            ReestablecerValorOriginalCelda(loGrid[e.ColumnIndex, e.RowIndex],_dicValIniCells[lcKey]);
                        };
                        oMenu.Items[0].Select();
                        oMenu.Show(this.PointToScreen(Cursor.Position));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the stored value back into the cell, tells the listing, and drops the key so the
        /// cell no longer counts as edited. It unticks CheckSelec only when no other cell in the
        /// same row still has a stored value. This is reached only from the restore menu, which
        /// appears only when _dicValIniCells holds the key.
        /// </summary>
        private void ReestablecerValorOriginalCelda(DataGridViewCell toGridCell, Object toValorOriginal) //NEWBUG-900 NEWBUG-2198
        {
            toGridCell.Value = toValorOriginal;
            _Listado._EditColumnsReestablecerValorOriginal(toGridCell);

            String lcKey = toGridCell.ColumnIndex.ToString().PadRight(10) + toGridCell.RowIndex.ToString().PadRight(10);
            _dicValIniCells.Remove(lcKey);

            // Every other column in the row is checked. A cell that was only entered, not changed,
            // also has a stored value, so it also keeps the row marked.
            Boolean lShowCheckSelec = false;
            foreach (DataGridViewColumn loColum in toGridCell.DataGridView.Columns)
            {
                if (loColum.Index != toGridCell.ColumnIndex)
                {
                    lcKey = loColum.Index.ToString().PadRight(10) + toGridCell.RowIndex.ToString().PadRight(10);
                    if (_dicValIniCells != null && _dicValIniCells.ContainsKey(lcKey))
                    {
                        lShowCheckSelec = true;
                    }
                }
            }

            // Only clears the grid's box; this method does not touch the row in
            // _ResultadoOriginal.
            if (!lShowCheckSelec && toGridCell.DataGridView.Columns.Contains("CheckSelec"))
            { 
                toGridCell.DataGridView["CheckSelec", toGridCell.RowIndex].Value = false;
            }

        }

        #endregion


        #region Busquedas

        /// <summary>
        /// Wires the result list's clicks and key releases. The KeyUp event goes to the handler
        /// named ..._KeyDown. The search path removes these handlers before each new search, so
        /// each result load adds them only once.
        /// </summary>
        private void _SuscripcionEventosGridBusqueda()
        {

            ewgBuscarResultados.CellClick += new DataGridViewCellEventHandler(ewgBuscarResultados_CellClick);
            ewgBuscarResultados.KeyUp += new KeyEventHandler(ewgBuscarResultados_KeyDown);

        }

        /// <summary>
        /// A new delegate instance still removes the earlier one, because delegates compare equal
        /// by target and method.
        /// </summary>
        private void _CancelarSuscripcionEventosGridBusqueda()
        {

            ewgBuscarResultados.CellClick -= new DataGridViewCellEventHandler(ewgBuscarResultados_CellClick);
            ewgBuscarResultados.KeyUp -= new KeyEventHandler(ewgBuscarResultados_KeyDown);

        }

        #endregion


        #region Cerrar formulario

        /// <summary>
        /// Removes every handler attached to the search, colour and analysis controls, and also the
        /// manager's refresh event. This runs before OnFormClosing nulls _Listado, so no handler
        /// can fire against the cleared listing.
        /// </summary>
        private void _CancelarSuscripcionEventos()
        {

            ewcbBuscarCoincidir.CheckedChanged -= new EventHandler(ewcbBuscar_Changed);
            ewcbBuscarResaltar.CheckedChanged -= new System.EventHandler(ewcbBuscar_Changed);
            ewcbBuscarColumna.SelectedIndexChanged -= new System.EventHandler(ewcbBuscar_Changed);

            ewcbBuscarIncremental.CheckedChanged -= new EventHandler(ewcbBuscarIncremental_CheckedChanged);

            ewcbBuscarFinal.CheckStateChanged -= new EventHandler(ewcbBuscar_Changed);
            ewcbBuscarFinal.Click -= new System.EventHandler(ewcbBuscarFinal_Click);

            ewcbBuscarInicio.CheckStateChanged -= new EventHandler(ewcbBuscar_Changed);
            // The Inicio checkbox shares the click handler of the Final checkbox, so both are
            // removed with ewcbBuscarFinal_Click.
            ewcbBuscarInicio.Click -= new System.EventHandler(ewcbBuscarFinal_Click);

            ewcbBusquedaAtras.CheckStateChanged -= new EventHandler(ewcbBuscar_Changed);

            btBuscarResultadosDown.Click -= new EventHandler(btBuscarResultadosUpDown_Click);
            btBuscarResultadosUp.Click -= new EventHandler(btBuscarResultadosUpDown_Click);

            btColorPicker.BackColorChanged -= new System.EventHandler(ewcbBuscar_Changed);
            btColorPicker.Click -= new System.EventHandler(btColorPicker_Click);

            _CancelarSuscripcionEventosGridBusqueda();

            btAnalizarColorPickerFondoNo.BackColorChanged -= new System.EventHandler(ewtbAnalizarExpresiones);
            btAnalizarColorPickerFondoNo.Click -= new System.EventHandler(btColorPicker_Click);

            btAnalizarColorPickerFondoSi.BackColorChanged -= new System.EventHandler(ewtbAnalizarExpresiones);
            btAnalizarColorPickerFondoSi.Click -= new System.EventHandler(btColorPicker_Click);

            btAnalizarColorPickerLetraNo.BackColorChanged -= new System.EventHandler(ewtbAnalizarExpresiones);
            btAnalizarColorPickerLetraNo.Click -= new System.EventHandler(btColorPicker_Click);

            btAnalizarColorPickerLetraSi.BackColorChanged -= new System.EventHandler(ewtbAnalizarExpresiones);
            btAnalizarColorPickerLetraSi.Click -= new System.EventHandler(btColorPicker_Click);

            ewcbAnalizarAplicarFondo.SelectedIndexChanged -= new System.EventHandler(ewtbAnalizarExpresiones);
            ewcbAnalizarAplicarLetra.SelectedIndexChanged -= new System.EventHandler(ewtbAnalizarExpresiones);

            // The manager's _RefreshColumns event keeps a reference to this form until this
            // handler is removed.
            _oManager._RefreshColumns -= new Clases.ManagerColumns.Delegar_Refresh(_RefreshAll);

            cancelarSuscripcionEventosImportarExportar();

        }

        private void btSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The base call runs first, so other FormClosing handlers can cancel. Teardown happens
        /// only if the close is not cancelled and _ValidaCambios("") accepts the pending edits; a
        /// refusal cancels the close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (!e.Cancel)
            {
                if (_ValidaCambios(""))
                {
                     // Handlers are removed before the listing is nulled, because several of them
                     // read _Listado.
                     _CancelarSuscripcionEventos();

                    if (_Listado != null)
                    {
                        if (_Listado != null)
                        {
                            // Clear empties the rows in place, so anything that still references
                            // these tables sees them empty.
                            if (_Listado._Resultados != null) _Listado._Resultados.Clear();
                            if (_Listado._ResultadoOriginal != null) _Listado._ResultadoOriginal.Clear();
                            if (_Listado._ResultadoOriginalCombinado != null) _Listado._ResultadoOriginalCombinado.Clear();
                        }

                        _Listado._Resultados = null;
                        _Listado._ResultadoOriginal = null;
                        _Listado._ResultadoOriginalCombinado = null;
                        _Listado = null;

                        ewgBuscarResultados.DataSource = null;

                        if (_ImprimirExportar != null)
                        {
                            if (_ImprimirExportar._ReportResults != null)
                            {
                                _ImprimirExportar._ReportResults.Clear();
                                _ImprimirExportar._ReportResults = null;
                            }
                            _ImprimirExportar.Dispose();
                            _ImprimirExportar = null;
                        }

                        GC.Collect(); //Forzamos liberar espacio
                        GC.WaitForPendingFinalizers(); //Hasta que no se liberan todos los objetos, no cierro el FormListadoResultados
                    }

                    // The owning listing form is asked to rearrange its results windows only if it
                    // is still open.
                    if (_FormListado != null && !_FormListado.IsDisposed) {
                        _FormListado._ReordenarFormListadoResultados();
                    }

                    // Only a filter form that this window created in btFiltrarOptions_Click is
                    // closed with it.
                    if (_oFormFiltros != null)
                    {
                        _oFormFiltros.Close();
                        _oFormFiltros = null;
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Setting BackColor on the sender raises its BackColorChanged handler. For the search
        /// colour that reruns the search, and for the analysis buttons it reapplies the
        /// expressions.
        /// </summary>
        private void btColorPicker_Click(object sender, EventArgs e)
        {

            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                ((Button)sender).BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Toggles the search panel. It opens to 210 pixels when called from the tab control or
        /// when the panel is collapsed (splitter at or below Panel1MinSize); otherwise it collapses
        /// to the minimum. _lHoveredIndex is reset in both cases.
        /// </summary>
        private void ewbtHideShowPanel_Click(object sender, EventArgs e)
        {
            if (sender.GetType().ToString() == "brinoria.objetos.ewtabcontrol"
                || ewsplitcontainer3.Panel1MinSize >= ewsplitcontainer3.SplitterDistance)
            {
                ewsplitcontainer3.SplitterDistance = 210;
                ewbtHideShowPanel.Image = brinoria.images.Properties.Resources.list_btn_resultados_up_16x11;
            }
            else
            {
                ewsplitcontainer3.SplitterDistance = ewsplitcontainer3.Panel1MinSize;
                ewbtHideShowPanel.Image = brinoria.images.Properties.Resources.list_btn_resultados_down_16x11;
            }
            _lHoveredIndex = -1;
        }


        /// <summary>
        /// Brings to the front an open FormListado for the same _Pantalla. Only if there is none
        /// does it create one, link it to this results form and keep it in _oFormFiltros.
        /// </summary>
        private void btFiltrarOptions_Click(object sender, EventArgs e)
        {
            Boolean lIsOpen = false;
            FormListado loForm = null;

            foreach (var f in Application.OpenForms)
            {
                if (f.GetType().Name == "FormListado")
                {
                    loForm = (FormListado)f;
                    if (loForm._Pantalla == _Listado._Pantalla)
                    {
                        loForm._BringToFront(true, true);
                        lIsOpen = true;
                        break;
                    }
                }
            }

            if (!lIsOpen)
            {
                _oFormFiltros = new FormListado(_Listado._Pantalla);
                _oFormFiltros._AskForClose = false;

                _oFormFiltros._AddResultados(this);
                _oFormFiltros.Show();
            }

        }


        /*
         * Al showDialog del colorDialog se dispara el itemcheck del checkedlistbox1 sin que se haya clickado en un nuevo item por ello
         * se intercambian los eventos desde el selectedindexchange, el cual se dispara una vez y luego el evento itemcheck.
        */
        private void ewclbMostrar_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // A ColumnDefinition item's check may change only while _lChanging is set, which
            // happens while SelectedIndexChanged changes it itself. Any other change is undone by
            // restoring CurrentValue. Other items show or hide the grid column named by the item
            // text right away.
            if (ewclbMostrar.Items[e.Index] is ColumnDefinition)
            {
                if (!_lChanging)
                {
                    e.NewValue = e.CurrentValue;
                    return;
                }
            }
            else
            {
                gridViewList1._ShowHideCol(ewclbMostrar.Items[e.Index].ToString(),Convert.ToBoolean(e.NewValue));
            }
        }

        /// <summary>
        /// _lChanging brackets the whole method so its own SetItemChecked calls pass through
        /// ItemCheck.
        /// </summary>
        private void ewclbMostrar_SelectedIndexChanged(object sender, EventArgs e)
        {
            _lChanging = true;

            if (ewclbMostrar.SelectedItem is ColumnDefinition)
            {
                ColumnDefinition column = (ColumnDefinition)ewclbMostrar.SelectedItem;
                Boolean Checked = ewclbMostrar.GetItemChecked(ewclbMostrar.SelectedIndex);
                // An ordinary column is just toggled: the list check, the grid column and _Visible
                // all flip together.
                if (column._ColumnAdded==false)
                {
                    ewclbMostrar.SetItemChecked(ewclbMostrar.SelectedIndex,!Checked);
                    gridViewList1._ShowHideCol(column._Titulo, !Checked);
                    column._Visible = !Checked;
                }
                else if (column._ColumnAdded==true)
                {
                    // A column the user added is removed only when it is already checked and is
                    // selected twice in a row, so _nSelectColumAdded matches, and the user
                    // confirms. A first click just selects it.
                    if (Checked && _nSelectColumAdded == ewclbMostrar.SelectedIndex)
                    {
                        if (DialogResult.Yes == _MessageBox(string.Format("Si desmarca la columna ({0}), ésta se eliminará ¿Desea continuar? ", column._Titulo), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No))
                        {
                            if (column._TipoCampo == GoogleMapsConfig.TipoCampo.CodigoPostal || column._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion)
                            {
                                // A Poblacion column linked to a maps configuration, whose parent
                                // differs from that configuration's postal code column and which
                                // is not the configuration's own Poblacion column, is taken out of
                                // the presentation and out of the maps link.
                                if(column._GoogleMapsConfig._Columns.Count > 0 && column._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion && column._GoogleMapsConfig._ColumnCP._GetCodigoParent() != column._GetCodigoParent() && column._GoogleMapsConfig._ColumnPoblacion != column) {
                                    _oManager._PresentacionActual.Remove(column._Codigo);
                                    _oManager._RemoveRelGoogleMaps(column);
                                }
                                else if(((column._TipoCampo == GoogleMapsConfig.TipoCampo.CodigoPostal || column._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion) && column._GoogleMapsConfig._IsConfigured))
                                {
                                    // A configured postal code or Poblacion column stays in the
                                    // presentation. It is only hidden and unlinked from the maps
                                    // configuration.
                                    column._Visible = false;
                                    _oManager._RemoveRelGoogleMaps(column);
                                }
                                else
                                {
                                    _oManager._PresentacionActual.Remove(column._Codigo);
                                }
                            }
                            else
                            {
                                _oManager._PresentacionActual.Remove(column._Codigo);
                            }

                            // The manager refreshes only after a confirmed removal.
                            _oManager._Refresh();
                        }
                    }
                }
                // Remembers the selection so a second click on the same added column asks about
                // removal.
                _nSelectColumAdded = ewclbMostrar.SelectedIndex;
            }

            _lChanging = false;
        }

        /// <summary>
        /// Swaps the current column with its neighbour in display order. For example, a column at
        /// DisplayIndex 3 moved right trades places with the one at 4, ending at 4 while the other
        /// goes to 3.
        /// </summary>
        private void ewbtMostrarMover_Click(object sender, EventArgs e)
        {
            if (gridViewList1.CurrentCell != null)
            {
                ewbutton oButtom = (ewbutton)sender;
                bool lValido = false;
                int lNuevaColumna = 0, lNuevaPosicion = 0;

                int lColumnaActual = gridViewList1.CurrentCell.ColumnIndex;
                int lPosicionActual = gridViewList1.Columns[lColumnaActual].DisplayIndex;
                int lPosicionBuscar = 0;

                // Any button whose name is not "ewbtMostrarMoverRight" moves left.
                lPosicionBuscar = (oButtom.Name == "ewbtMostrarMoverRight" ? lPosicionActual + 1 : lPosicionActual - 1);
                if (lPosicionBuscar >= 0 && lPosicionBuscar < gridViewList1.Columns.Count)
                {
                    foreach (DataGridViewColumn loDgViewCol in gridViewList1.Columns)
                    {
                        if (loDgViewCol.DisplayIndex == lPosicionBuscar)
                        {
                            lNuevaColumna = loDgViewCol.Index;
                            lNuevaPosicion = loDgViewCol.DisplayIndex;
                            lValido = true;
                            break;
                        }
                    }
                    if (lValido)
                    {
                        // Moves are refused if either column of the pair is frozen.
                        if (gridViewList1.Columns[lColumnaActual].Frozen || gridViewList1.Columns[lNuevaColumna].Frozen)
                        {
                            _MessageBox("No se puede reordenar una columna si existe alguna columna del listado bloqueada", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.Abort);
                            return;
                        }
                        gridViewList1.Columns[lColumnaActual].DisplayIndex = lNuevaPosicion;
                        gridViewList1.Columns[lNuevaColumna].DisplayIndex = lPosicionActual;
                        // Presentation positions are updated only when both columns are in
                        // _PresentacionActual; the presentation is saved in every case.
                        if (_oManager._PresentacionActual.ContainsKey(gridViewList1.Columns[lColumnaActual].Name) &&
                            _oManager._PresentacionActual.ContainsKey(gridViewList1.Columns[lNuevaColumna].Name))
                        {
                            _oManager._PresentacionActual[gridViewList1.Columns[lColumnaActual].Name]._Posicion = lNuevaPosicion;
                            _oManager._PresentacionActual[gridViewList1.Columns[lNuevaColumna].Name]._Posicion = lPosicionActual;
                            _RefreshColumns();
                        }
                        _SavePresentacion(false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Toggles frozen columns. If the column at DisplayIndex 0 is frozen, all columns are
        /// unfrozen. Otherwise every column up to the current one in display order is frozen. For
        /// example, with the current cell at DisplayIndex 2 and all columns visible, three columns
        /// are frozen and the message reports 3.
        /// </summary>
        private void ewbtMostrarInmovilizar_Click(object sender, EventArgs e)
        {
            if (gridViewList1.CurrentCell == null)
                return;

            Boolean lFreeze = true;
            Int32 lnCount = 0;
            int lnDisplayIndex = gridViewList1.Columns[gridViewList1.CurrentCell.ColumnIndex].DisplayIndex;

            foreach (DataGridViewColumn loCol in gridViewList1.Columns)
            {
                if (loCol.Frozen && loCol.DisplayIndex == 0)
                {
                    lFreeze = false;
                    break;
                }
            }

            foreach (DataGridViewColumn loCol in gridViewList1.Columns)
            {
                // While unfreezing, the condition holds for every column. The count then tallies
                // the visible columns, but it is only shown after a freeze.
                if (loCol.DisplayIndex <= lnDisplayIndex || lFreeze == false)
                {
                    loCol.Frozen = lFreeze;
                    if (loCol.Visible) lnCount++;
                }
                // Every column in the presentation records its frozen state and its current width,
                // including columns this toggle did not change.
                if (_oManager._PresentacionActual.ContainsKey(loCol.Name))
                {
                    _oManager._PresentacionActual[loCol.Name]._Inmobilizada = loCol.Frozen;
                    _oManager._PresentacionActual[loCol.Name]._UserWidth = loCol.Width;
                }
            }

            // Dragging columns into a new order stays disabled while columns are frozen.
            gridViewList1.AllowUserToOrderColumns = !lFreeze;

            _RefreshGrid(false, true);

            if (lFreeze)
                _MessageBox("Se inmovilizaron las " + lnCount.ToString() + " primeras columnas del listado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            else
                _MessageBox("Bloqueo de columnas eliminado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        private void ewbtMostrarOrdenar_Click(object sender, EventArgs e)
        {
            if (gridViewList1.CurrentCell == null)
                return;
            int lnCol = gridViewList1.CurrentCell.ColumnIndex;
            int lnFila = gridViewList1.CurrentCell.RowIndex;
            // Sorting reuses the header click handler with a synthetic mouse event on the current
            // cell; when e is not a MouseEventArgs a left click is assumed.
            DataGridViewCellMouseEventArgs eArgs = new DataGridViewCellMouseEventArgs(lnCol, lnFila, 0, 0, e as MouseEventArgs ?? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            gridViewList1.gridViewList1_ColumnHeaderMouseClick(sender, eArgs);

            // The sort chosen through the header handler is saved to the presentation straight
            // away.
            _SavePresentacion(false, false);
        }

        private void ewbtMostrarGuardar_Click(object sender, EventArgs e)
        {
            // The user name is used only in the message.
            String lcUser = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            if(_SavePresentacion(true, false))
            {
                _MessageBox("Se ha guardado la presentación del listado para el usuario " + lcUser + " correctamente.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                _MessageBox("Se ha producido un error guardado la presentación del listado para el usuario " + lcUser + ".", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.Abort);
            }
        }

        private void ewbtMostrarPresentacion_Click(object sender, EventArgs e)
        {
            _LoadPresentacion("");
        }

        /// <summary>
        /// Clears the sort, redraws the grid and columns, then reapplies the analysis expressions
        /// with no sender or arguments.
        /// </summary>
        private void ewbtMostrarOrden_Click(object sender, EventArgs e)
        {
            _oManager._RemoveSort();
            _RefreshGrid(false, true);
            _RefreshColumns();
            ewtbAnalizarExpresiones(null, null);

        }

        /// <summary>
        /// Shared handler for every search option and colour change. It highlights matches in the
        /// main grid at once. The side result list is rebuilt in the background only when the text
        /// or the target column changed.
        /// </summary>
        private void ewcbBuscar_Changed(object sender, EventArgs e)
        {
            String lcSortName = string.Empty;
            int lnStartRow = -1;

            // A start row of -1 means the search is not backwards from the current cell.
            if (this.ewcbBusquedaAtras.Checked && this.gridViewList1.CurrentCell != null)
            {
                lnStartRow = this.gridViewList1.CurrentCell.RowIndex;
            }

            // The callback reads _SearchedText to decide whether to show the "no data" row.
            _SearchedText = this.ewtbBuscarBuscar.Text;

            if (!string.IsNullOrWhiteSpace(this.ewtbBuscarBuscar.Text) && _Listado._Resultados.Rows.Count > 0)
            {
 
                
                gridViewList1._Error_Message = "";

                //NEWBUG-549
                if (this.ewcbBuscarColumna.SelectedItem != null)
                {
                    // With no column selected, lcSortName stays empty.
                    lcSortName = ((ColumnDefinition)this.ewcbBuscarColumna.SelectedItem)._Codigo;

                }
                gridViewList1._FindInGridView(this.btColorPicker.BackColor, this.ewtbBuscarBuscar.Text, lcSortName,
                            this.ewcbBuscarCoincidir.Checked, this.ewcbBuscarResaltar.Checked,
                            tnRowBusquedaHaciaAtras: lnStartRow);

                // Changing only the colour, case or highlight option repaints the grid but keeps
                // the current result list. Changing the text or the column starts a new background
                // search.
                if (hayCambioEnElTextoDeBusqueda() || seHaCambiadoLaColumnaDondeBuscar(lcSortName))
                {
                    // The fresh Guid makes this search the current one. Results of any earlier
                    // search still running are thrown away by the callback.
                    _oCurrentGuid = Guid.NewGuid();
                    _oCurrentColor = this.btColorPicker.BackColor;
                    _cCurrentTextoBuscado = this.ewtbBuscarBuscar.Text;
                    _lCurrentcaseSensitive = this.ewcbBuscarCoincidir.Checked;
                    // These fields are the snapshot that ExecuteMontarTablaResultadosAsync passes
                    // to the worker.
                    _nCurrentIndex = lnStartRow;
                    _cCurrentColumnaBusqueda = lcSortName;

                    this.Limpiar_ControlesAsync();
                    this.montarTablaResultadosAsync();
                }
            }
            else
            {
                // With reset set, the list is left empty with no message and the progress image is
                // hidden.
                this.SinDatosPanelBusquedaResultados(true);

                // The emptied text is stored as well. Otherwise, after searching "abc", clearing
                // the box and typing "abc" again would match the old stored text and not rebuild
                // the list.
                if (hayCambioEnElTextoDeBusqueda())
                {
                    _cCurrentTextoBuscado = this.ewtbBuscarBuscar.Text;
                }

                gridViewList1._FindInGridView(this.btColorPicker.BackColor, "", "");
            }
        }

        /// <summary>
        /// string.Compare is culture aware and case sensitive. A null stored column compared with
        /// "" is nonzero, so it counts as a change.
        /// </summary>
        private bool seHaCambiadoLaColumnaDondeBuscar(string tcNuevoNombreColumnaBusqueda)
        {
            return string.Compare(
                                _cCurrentColumnaBusqueda,
                                tcNuevoNombreColumnaBusqueda
                                    ) != 0;
        }

        /// <summary>
        /// Same comparison for the text. A null _cCurrentTextoBuscado makes the first search count
        /// as a change.
        /// </summary>
        private bool hayCambioEnElTextoDeBusqueda()
        {
            return string.Compare(_cCurrentTextoBuscado, ewtbBuscarBuscar.Text) != 0 ? true : false;
        }

        /// <summary>
        /// Resets the result list on the UI thread, marshalling through Invoke only when the caller
        /// is on another thread.
        /// </summary>
        private void Limpiar_ControlesAsync()
        {
            MethodInvoker oInvoker = new MethodInvoker(() =>
            {
                this.InicializaPanelBusquedaResultados();
            });

            if (this.ewgBuscarResultados.InvokeRequired)
            {
                this.ewgBuscarResultados.Invoke(oInvoker);
            }
            else
            {
                oInvoker();
            }
        }

        private void montarTablaResultadosAsync()
        {
            this.ExecuteMontarTablaResultadosAsync();
        }

        /// <summary>
        /// Runs OperacionBusqueda._NuevaOperacionBusqueda on a thread-pool thread with the snapshot
        /// fields. CallBackOperacionBusquedaAsync is called when it finishes. The delegate field is
        /// replaced on every search.
        /// </summary>
        private void ExecuteMontarTablaResultadosAsync()
        {
            _oDelegadoOperacionBusquedaAsync = new CrearOperacionBusquedaAsync(OperacionBusqueda._NuevaOperacionBusqueda);

            _oDelegadoOperacionBusquedaAsync.BeginInvoke(_oCurrentGuid,
                                                       _Listado,
                                                       gridViewList1.Columns,
                                                       _oCurrentColor,
                                                       _cCurrentTextoBuscado,
                                                       _lCurrentcaseSensitive,
                                                       _cCurrentColumnaBusqueda,
                                                       _nCurrentIndex,
                                                       new AsyncCallback(CallBackOperacionBusquedaAsync),
                                                       null);

        }

        /// <summary>
        /// Runs on the worker thread. It collects the search result, drops it if a newer search has
        /// replaced its Guid, and otherwise applies it on the UI thread. Exceptions are only
        /// traced, and only while a debugger is attached.
        /// </summary>
        private void CallBackOperacionBusquedaAsync(IAsyncResult toIAsyncResult)
        {
            System.Data.DataTable ldtResult;

            try
            {
                OperacionBusqueda oOperacionBusqueda = _oDelegadoOperacionBusquedaAsync.EndInvoke(toIAsyncResult);
                if (oOperacionBusqueda._Guid != _oCurrentGuid)
                {
                    // A stale result is disposed here because nothing else will use it.
                    oOperacionBusqueda.Dispose();
                    return;
                }

                ldtResult = oOperacionBusqueda._TablaResultados;
                
                MethodInvoker oInvoker = new MethodInvoker(() =>
                {
                    pictureBoxProceso.Visible = false;
                    ewgBuscarResultados.ColumnHeadersVisible = true;
                    ewgBuscarResultados.Enabled = true;
                    // The grid's error message is shown only for an empty result, and not while
                    // analysis styles are loading.
                    if (ldtResult != null && ldtResult.Rows.Count <= 0 
                        && !string.IsNullOrWhiteSpace(gridViewList1._Error_Message)
                        && !gridViewList1._ResetAnalizeStylesLoading)
                    {
                        _MessageBox(gridViewList1._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }


                    // A non-empty result restores the normal black regular style that
                    // SinDatosPanelBusquedaResultados turned red and bold.
                    if (ldtResult != null && ldtResult.Rows.Count > 0)
                    {
                        ewgBuscarResultados._oDefaultCellStyle.ForeColor = Color.Black;
                        ewgBuscarResultados._oDefaultCellStyle.Font = new Font(ewgBuscarResultados._oDefaultCellStyle.Font, FontStyle.Regular);
                        ewgBuscarResultados.DataSource = ldtResult;
                        // Column 2 holds a row index in the main grid and column 4 a column name,
                        // as read below. Columns 2, 3 and 4 are hidden from the list.
                        ewgBuscarResultados.Columns[2].Visible = false;
                        ewgBuscarResultados.Columns[3].Visible = false;
                        ewgBuscarResultados.Columns[4].Visible = false;

                        int lFirstRowIndex = -1;
                        string lcFirstColumnName = "";
                        // With Inicio checked the first match is selected, and with Final the last
                        // one; with neither, no match is navigated to.
                        if (this.ewcbBuscarInicio.Checked)
                        {
                            lFirstRowIndex = Convert.ToInt32(ldtResult.Rows[0][2].ToString());
                            lcFirstColumnName = Convert.ToString(ldtResult.Rows[0][4].ToString());
                            this.ewgBuscarResultados.Rows[0].Selected = true;
                            if (this.ewgBuscarResultados.Rows[0].Visible)
                            {
                                this.ewgBuscarResultados.FirstDisplayedScrollingRowIndex = 0;
                            }
                        }
                        else if (this.ewcbBuscarFinal.Checked)
                        {
                            lFirstRowIndex = Convert.ToInt32(ldtResult.Rows[ldtResult.Rows.Count - 1][2].ToString());
                            lcFirstColumnName = Convert.ToString(ldtResult.Rows[ldtResult.Rows.Count - 1][4].ToString());
                            this.ewgBuscarResultados.Rows[(ldtResult.Rows.Count - 1)].Selected = true;
                            if (this.ewgBuscarResultados.Rows[(ldtResult.Rows.Count - 1)].Visible)
                            {
                                this.ewgBuscarResultados.FirstDisplayedScrollingRowIndex = ldtResult.Rows.Count - 1;
                            }
                        }

                        // The matching cell is selected in the main grid and scrolled into view
                        // only if its row is visible.
                        if (lFirstRowIndex >= 0)
                        {
                            this.gridViewList1.ClearSelection();
                            this.gridViewList1.Rows[lFirstRowIndex].Cells[lcFirstColumnName].Selected = true;
                            if (this.gridViewList1.Rows[lFirstRowIndex].Visible)
                            {
                                this.gridViewList1.FirstDisplayedScrollingRowIndex = lFirstRowIndex;
                            }
                        }

                        // List handlers are attached only when there are real matches, so the
                        // placeholder row never takes clicks or keys.
                        _SuscripcionEventosGridBusqueda();
                    }
                    else if (ldtResult != null || !string.IsNullOrWhiteSpace(_SearchedText))
                    {
                        // An empty result after a real search shows "No se hallaron datos";
                        // otherwise the list is simply emptied.
                        if (!string.IsNullOrWhiteSpace(_SearchedText))
                        {
                            this.SinDatosPanelBusquedaResultados();
                        }
                        else
                        {
                            this.ewgBuscarResultados.DataSource = null;
                        }
                        _SearchedText = string.Empty;
                        // CellSelect is set again after a search that found nothing.
                        this.gridViewList1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    }
                    else
                    {
                        this.ewgBuscarResultados.DataSource = null;
                    }
                });

                // The callback normally runs off the UI thread, so the update goes through Invoke.
                if (this.ewgBuscarResultados.InvokeRequired)
                {
                    this.ewgBuscarResultados.Invoke(oInvoker);
                }
                else
                {
                    Trace.WriteLineIf(Debugger.IsAttached, "CallBackStockAsync" + " => Volviendo al thread de la UI dese el " + System.Threading.Thread.CurrentThread.ManagedThreadId);
                    oInvoker();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(Debugger.IsAttached, "CallBackStockAsync" + " => Excepcion: " + e.Message);
            }
            finally
            {
                Trace.WriteLineIf(Debugger.IsAttached, "ExecuteGetStock => Liberando thread: " + System.Threading.Thread.CurrentThread.Name);
                // Done in finally so the wait handle is closed on the stale, success and exception
                // paths alike.
                toIAsyncResult.AsyncWaitHandle.Close();
            }
        }

        /// <summary>
        /// Puts a one-column placeholder table in the result list, disabled and without headers,
        /// after removing the list handlers. Reset leaves it empty and hides the progress image;
        /// otherwise it holds one red, bold "No se hallaron datos" row.
        /// </summary>
        private void SinDatosPanelBusquedaResultados(bool tlReset = false)
        {
            _CancelarSuscripcionEventosGridBusqueda();
            DataTable ldtEmpty = new DataTable();
            ldtEmpty.Columns.Add("Resultado", typeof(string));
            if (!tlReset)
            {
                DataRow loRow = ldtEmpty.NewRow();
                loRow["Resultado"] = "No se hallaron datos";
                ldtEmpty.Rows.Add(loRow);
            }
            else
            {
                pictureBoxProceso.Visible = false;
            }

            ewgBuscarResultados._oDefaultCellStyle.ForeColor = Color.Red;
            ewgBuscarResultados._oDefaultCellStyle.Font = new Font(ewgBuscarResultados._oDefaultCellStyle.Font, FontStyle.Bold);
            ewgBuscarResultados.DataSource = ldtEmpty;
            ewgBuscarResultados.ColumnHeadersVisible = false;
            ewgBuscarResultados.Enabled = false;
        }

        /// <summary>
        /// Empties the result list and shows the progress image while a background search runs. The
        /// callback hides the image again when its result is applied.
        /// </summary>
        private void InicializaPanelBusquedaResultados()
        {
            _CancelarSuscripcionEventosGridBusqueda();
            DataTable ldtEmpty = new DataTable();
            ldtEmpty.Columns.Add("Resultado", typeof(string));
            ewgBuscarResultados.DataSource = ldtEmpty;
            ewgBuscarResultados.ColumnHeadersVisible = false;
            ewgBuscarResultados.Enabled = false;
            ewgBuscarResultados.Invalidate();
            pictureBoxProceso.Image = brinoria.images.Properties.Resources.offline_process;
            pictureBoxProceso.Visible = true;

        }
    }
}
