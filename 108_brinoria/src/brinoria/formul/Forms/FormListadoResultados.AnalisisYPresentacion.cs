/*
 * Drives the results screen's interactive side: it mirrors search hits onto the main grid, colours
 * cells by user and listing analysis expressions, prepares the table handed to print/export, and
 * rebuilds the column panels and saved presentations. Rows of ewgBuscarResultados carry, in cells
 * 2 to 4, a target row index, a column index and a column name in gridViewList1, and the
 * navigation handlers use them to select and scroll to that cell. Analysis text goes through
 * ewtbAnalizarExpresiones, which runs the search refresh first and then _RefreshAnalizar, and each
 * colour pass calls gridViewList1._AnalyzeInGridViewOptimized. _RefreshAll calls _RefreshGrid
 * before _RefreshColumns; _RefreshGrid writes _AddedColumns on the listing and then re-applies the
 * listing's own colouring through _SetAnalisisNegocio. _Listado, _oManager and _ImprimirExportar
 * are shared by almost every method here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Clases;
using brinoria.formul.UserControls;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;
using Listados = brinoria.listados.Clases.Listados;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Pantalla para la presentacion de les dades d'un llistat generat
    /// </summary>
    public partial class FormListadoResultados : FormBase
    {
        /// <summary>
        ///     Per carregar el datatable amb els valors a cercar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgBuscarResultados_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a column header gives RowIndex -1, which ewgBuscarResultadosIndex ignores.
            ewgBuscarResultadosIndex(e.RowIndex);
        }

        private void ewgBuscarResultados_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key re-syncs the main grid to the current search row, so arrow navigation in the
            // search results follows the data.
            // It is attached to KeyUp (_SuscripcionEventosGridBusqueda), so the grid has already
            // moved the current cell.
            if (ewgBuscarResultados.CurrentCell != null) ewgBuscarResultadosIndex(ewgBuscarResultados.CurrentCell.RowIndex);
        }

        /// <summary>
        /// Selects search row tnIndex and then reads the target position from the grid's
        /// CurrentRow: cell 2 is the row index in gridViewList1 and cell 4 is the column name.
        /// </summary>
        private void ewgBuscarResultadosIndex(int tnIndex)
        {
            if (tnIndex < 0) return;
            ewgBuscarResultados.Rows[tnIndex].Selected = true;
            // Rows with a single cell are only selected and are not mirrored onto the main grid.
            if (ewgBuscarResultados.CurrentRow.Cells.Count > 1)
            {
                var nRow = Convert.ToInt32(ewgBuscarResultados.CurrentRow.Cells[2].Value.ToString());
                var coCol = Convert.ToString(ewgBuscarResultados.CurrentRow.Cells[4].Value);
                // Clearing first leaves only the found cell highlighted in the main grid.
                gridViewList1.ClearSelection();
                gridViewList1.Rows[nRow].Cells[coCol].Selected = true;
                // The grid scrolls only when the target row is shown, so rows hidden in the main
                // grid are not scrolled to.
                if (gridViewList1.Rows[nRow].Visible) gridViewList1.FirstDisplayedScrollingRowIndex = nRow;
            }
        }

        /// <summary>
        ///     Desplaçar-se a la següent ocurrencia de cerca
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btBuscarResultadosUpDown_Click(object sender, EventArgs e)
        {
            // The direction comes from the button's Name, so both buttons share this handler.
            var btSender = (Button)sender;
            // The start is the first selected search row, or else the current row. If neither
            // exists the index stays -1 and neither grid changes.
            var nIndex = -1;
            if (ewgBuscarResultados.SelectedRows != null && ewgBuscarResultados.SelectedRows.Count > 0)
                nIndex = ewgBuscarResultados.SelectedRows[0].Index;
            else if (ewgBuscarResultados.CurrentRow != null) nIndex = ewgBuscarResultados.CurrentRow.Index;

            if (nIndex >= 0)
            {
                if (btSender.Name == "btBuscarResultadosDown")
                {
                    // Math.Min keeps the cell on the last row, but nIndex still grows. With 5 rows
                    // and index 4, the cell stays on row 4 and nIndex becomes 5, which the range
                    // check below rejects, so the main grid is left alone.
                    ewgBuscarResultados.CurrentCell = ewgBuscarResultados.Rows[Math.Min(nIndex + 1, ewgBuscarResultados.Rows.Count - 1)].Cells[ewgBuscarResultados.CurrentCell.ColumnIndex];
                    nIndex += 1;
                }
                else
                {
                    // On row 0 the cell stays put and nIndex becomes -1, which the check below
                    // also skips.
                    ewgBuscarResultados.CurrentCell = ewgBuscarResultados.Rows[Math.Max(nIndex - 1, 0)].Cells[ewgBuscarResultados.CurrentCell.ColumnIndex];
                    nIndex -= 1;
                }
            }

            if (nIndex >= 0 && nIndex < ewgBuscarResultados.Rows.Count)
            {
                // This path reads the column by its numeric index from cell 3. The click path uses
                // the column name in cell 4.
                var nRow = Convert.ToInt32(ewgBuscarResultados.Rows[nIndex].Cells[2].Value.ToString());
                var nCol = Convert.ToInt32(ewgBuscarResultados.Rows[nIndex].Cells[3].Value.ToString());

                gridViewList1.ClearSelection();
                gridViewList1.Rows[nRow].Cells[nCol].Selected = true;
                if (gridViewList1.Rows[nRow].Visible) gridViewList1.FirstDisplayedScrollingRowIndex = nRow;
            }
        }

        /// <summary>
        /// Opens FormListadoAnalizar to edit one of the two expressions. The field list it receives
        /// is a combo bound to a key/value/type table built from the grid's columns.
        /// </summary>
        private void btAnalizar_Click(object sender, EventArgs e)
        {
            //! Metode que mostra la pantalla d'analisis personalitzada de les combinacions per analitzar en el grid
            // Creem Datatable amb els valors del combo de selecció de camps per mostrar en el combo del form FormListadoAnalizar
            var dtb = new DataTable();
            dtb.Columns.Add("key");
            dtb.Columns.Add("value");
            dtb.Columns.Add("type");
            DataRow dtr = null;

            //Afegim el camp buit per si es vol deixar d'analitzar un camp
            dtr = dtb.NewRow();
            // The blank first row lets the user pick no field in the analysis form.
            dtr[0] = "";
            dtr[1] = "";
            dtr[2] = typeof(String);
            dtb.Rows.Add(dtr);
            // Only grid columns that also exist in _Resultados are offered, each with that
            // column's DataType in the third field.
            foreach (DataGridViewColumn item in gridViewList1.Columns)
                if (_Listado._Resultados.Columns[item.Name] != null)
                {
                    dtr = dtb.NewRow();
                    dtr[0] = item.Name;
                    dtr[1] = item.HeaderText.ToString();
                    dtr[2] = _Listado._Resultados.Columns[item.Name].DataType;
                    dtb.Rows.Add(dtr);
                }

            //Creem el Combo amb el datatable creat anteriorment
            var ewcb = new ewcombobox();
            ewcb.DataSource = dtb;
            ewcb.DisplayMember = "Key";
            ewcb.ValueMember = "Value";
            ewcb._PropiedadesDeEstilos._AplicarEstilos = false;

            var btSender = (Button)sender;

            //Cridem la pantalla
            var oForm = new FormListadoAnalizar();
            oForm._ComboCampos = ewcb;
            // The button name decides which text box is edited: btAnalizar1 edits the font
            // expression, and any other button edits the background expression.
            if (btSender.Name == "btAnalizar1")
                oForm._Expresion = ewtbAnalizarLetra.Text;
            else
                oForm._Expresion = ewtbAnalizarFondo.Text;

            var res = oForm.ShowDialog(this);
            // Only OK writes the edited expression back and re-runs the analysis. Cancel leaves
            // both text boxes as they were.
            if (DialogResult.OK == res)
            {
                if (btSender.Name == "btAnalizar1")
                    ewtbAnalizarLetra.Text = oForm._Expresion;
                else
                    ewtbAnalizarFondo.Text = oForm._Expresion;

                ewtbAnalizarExpresiones(sender, e);
            }
        }

        /// <summary>
        /// Both handlers are detached first so that toggling never subscribes one twice.
        /// Incremental mode analyses on every text change, and otherwise only Enter triggers it
        /// through KeyPress.
        /// </summary>
        private void ewcbBuscarIncremental_CheckedChanged(object sender, EventArgs e)
        {
            ewtbBuscarBuscar.TextChanged -= ewtbAnalizarExpresiones;
            ewtbBuscarBuscar.KeyPress -= ewtbBuscarBuscar_KeyPress;
            if (ewcbBuscarIncremental.Checked)
            {
                ewtbBuscarBuscar.TextChanged += ewtbAnalizarExpresiones;
                return;
            }

            ewtbBuscarBuscar.KeyPress += ewtbBuscarBuscar_KeyPress;
        }

        private void ewtbBuscarBuscar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Return converted to a char is carriage return (13), the character KeyPress
            // reports for Enter.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
                // Cridem l'anàlisi només en cas de la pulsació de la tecla intro
                ewtbAnalizarExpresiones(sender, e);
        }

        /// <summary>
        /// Keeps the three direction checkboxes consistent. Checking Final also checks Atras and
        /// unchecks Inicio, and unchecking Final does the reverse. Checking Inicio clears the other
        /// two, and unchecking it checks both.
        /// </summary>
        private void ewcbBuscarFinal_Click(object sender, EventArgs e)
        {
            var cbClicked = (ewcheckbox)sender;
            var sCbName = cbClicked.Name;
            if (sCbName == "ewcbBuscarFinal")
            {
                if (cbClicked.Checked)
                {
                    ewcbBusquedaAtras.Checked = true;
                    ewcbBuscarInicio.Checked = false;
                }
                else
                {
                    ewcbBusquedaAtras.Checked = false;
                    ewcbBuscarInicio.Checked = true;
                }
            }
            else if (sCbName == "ewcbBuscarInicio")
            {
                if (cbClicked.Checked)
                {
                    ewcbBusquedaAtras.Checked = false;
                    ewcbBuscarFinal.Checked = false;
                }
                else
                {
                    ewcbBusquedaAtras.Checked = true;
                    ewcbBuscarFinal.Checked = true;
                }
            }
        }

        private void ewbtAyuda_Click(object sender, EventArgs e)
        {
            // Opens the help page in a non-modal lightbox owned by this form, 800 pixels wide.
            new FormLightboxBrowser("http://soporte.example/tpvextra/contacto.php", "") { _AnchoPantalla = 800, Owner = this }.Show();
        }

        /// <summary>
        /// Shows the filters form for this listing's _Pantalla. An open FormListado with the same
        /// _Pantalla is reused and brought forward, and only when none is found is a new one
        /// created and linked to this results form.
        /// </summary>
        private void imprimirExportar1__Click_Filter()
        {
            var bFound = false;
            FormListado oForm = null;
            foreach (var frm in Application.OpenForms)
                if (frm.GetType().Name == "FormListado")
                {
                    oForm = (FormListado)frm;
                    if (oForm._Pantalla == _Listado._Pantalla)
                    {
                        oForm.Visible = true;
                        oForm._BringToFront(true, true);
                        bFound = true;
                        break;
                    }
                }

            if (!bFound)
            {
                // The new form is kept in _oFormFiltros and opened with _AskForClose set to false.
                _oFormFiltros = new FormListado(_Listado._Pantalla) { _AskForClose = false };
                _oFormFiltros._AddResultados(this);
                _oFormFiltros._Show();
            }
        }

        /// <summary>
        /// Builds the table the print/export control will use. Setting tlOk to false means the
        /// listing's custom print handled the output.
        /// </summary>
        private void imprimirExportar1__Click_Before(ref bool tlOk)
        {
            // Se tienen que restaurar los filtros y orden de los resultados para generar el informe
            gridViewList1._SetResultadosOriginales();

            DataTable loDt;
            // A coloured copy is built only when colours were changed or a search or analysis
            // expression is present. Otherwise a plain DataTable.Copy is used, so later changes to
            // the report table never reach the grid's source.
            if (_oManager._ColorsChanged || !string.IsNullOrWhiteSpace(ewtbBuscarBuscar.Text) ||
                !string.IsNullOrWhiteSpace(ewtbAnalizarLetra.Text) || !string.IsNullOrWhiteSpace(ewtbAnalizarFondo.Text))
                loDt = gridViewList1.__GetDataTableForReport(gridViewList1._ColorFuenteCelda, gridViewList1._ColorFondoCelda);
            else
                loDt = ((DataTable)gridViewList1.DataSource).Copy();

            loDt = gridViewList1._SetDisplayDataTableForReport(loDt);
            // Only xlsx and xls actions get the Excel column-visibility markers.
            if (_ImprimirExportar._Tipo == Convert.ToInt16(Report.ReportAction.xlsx) || _ImprimirExportar._Tipo == Convert.ToInt16(Report.ReportAction.xls)) loDt = _TrataColumnasExcel(loDt);

            // The action code travels with the table as an extended property.
            loDt.ExtendedProperties.Add("AccionRealizar", Convert.ToInt32(_ImprimirExportar._Tipo));
            // When _PrintPersonalize returns true, tlOk becomes false and _ReportResults receives
            // an empty table instead of loDt.
            tlOk = !_Listado._PrintPersonalize(loDt);

            _ImprimirExportar.VerImportes0 = _Listado.VerImportes0;
            _ImprimirExportar._ReportResults = tlOk ? loDt : new DataTable();

            // The listing is reassigned only when none is set or its _Nombre differs.
            if (_ImprimirExportar._Listado == null || _ImprimirExportar._Listado._Nombre != _Listado._Nombre) _ImprimirExportar._Listado = _Listado;
        }

        /// <summary>
        /// Método para asignar los extended proeprties a la tabla para usar en el selector de columnas del excel
        /// </summary>
        /// <param name="toDt"></param>
        /// <returns></returns>
        private DataTable _TrataColumnasExcel(DataTable toDt)
        {
            // Extended properties throw on a duplicate key, so an existing entry is removed before
            // it is added again.
            if (toDt.ExtendedProperties.ContainsKey("ListadosExcel")) toDt.ExtendedProperties.Remove("ListadosExcel");

            //Marcamos el excel como estilo de listado de resultados
            toDt.ExtendedProperties.Add("ListadosExcel", true);

            foreach (DataColumn dcCol in toDt.Columns)
            {
                if (dcCol.ExtendedProperties.ContainsKey("VisibleExcel")) dcCol.ExtendedProperties.Remove("VisibleExcel");

                // VisibleExcel is true only when the column has a Visible property that converts
                // to true. A missing property gives false.
                dcCol.ExtendedProperties.Add("VisibleExcel", dcCol.ExtendedProperties.ContainsKey("Visible") && Convert.ToBoolean(dcCol.ExtendedProperties["Visible"]));
            }

            return toDt;
        }

        private void ewtbAnalizarExpresiones(object sender, EventArgs e)
        {
            // Nothing runs without results or without a selection in the font column combo, even
            // when only the background expression is set. The search is refreshed before the
            // colours are applied.
            if (_Listado != null && _Listado._Resultados.Rows.Count > 0 && ewcbAnalizarAplicarLetra.SelectedItem != null)
            {
                ewcbBuscar_Changed(sender, e);
                _RefreshAnalizar();
            }
        }

        /// <summary>
        /// Aplica los estilos de letra y fondo según las opciones que tenga el cuadro de Analizar resultados
        /// </summary>
        private void _RefreshAnalizar()
        {
            var bAnalisisOk = false;
            // Both passes receive the panel's FiltrarRegistros flag.
            var bFiltrar = _ImprimirExportar._PanelGuardarExpresiones.FiltrarRegistros;

            // The message is cleared before each pass, so any error shown comes from that pass
            // alone.
            gridViewList1._Error_Message = "";

            //Analizar Fuente
            string coCam;
            if (ewcbAnalizarAplicarLetra.SelectedItem != null)
            {
                coCam = ((ColumnDefinition)ewcbAnalizarAplicarLetra.SelectedItem)._Codigo;
                // The Si colour is passed as the match colour and the No colour as the non-match
                // colour, limited to the column chosen in the combo.
                bAnalisisOk = gridViewList1._AnalyzeInGridViewOptimized(ewtbAnalizarLetra.Text.ToString(), _GridViewList_Tipo_Expresion_Analizar.ForeColor, btAnalizarColorPickerLetraSi.BackColor, btAnalizarColorPickerLetraNo.BackColor, coCam, bFiltrar, false, false);
                // The error box appears only when the pass failed, left a message, and the grid is
                // not in its _ResetAnalizeStylesLoading state.
                if (!gridViewList1._ResetAnalizeStylesLoading && !bAnalisisOk &&
                    !string.IsNullOrWhiteSpace(gridViewList1._Error_Message)) _MessageBox(gridViewList1._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            //Analizar Fondo
            gridViewList1._Error_Message = "";
            var lcAnalizarFondo = ewtbAnalizarFondo.Text.ToString();
            // The background pass is independent of the font pass, so both colourings can apply to
            // the same grid.
            if (ewcbAnalizarAplicarFondo.SelectedItem != null)
            {
                coCam = ((ColumnDefinition)ewcbAnalizarAplicarFondo.SelectedItem)._Codigo;
                bAnalisisOk = gridViewList1._AnalyzeInGridViewOptimized(lcAnalizarFondo, _GridViewList_Tipo_Expresion_Analizar.BackColor, btAnalizarColorPickerFondoSi.BackColor, btAnalizarColorPickerFondoNo.BackColor, coCam, bFiltrar, false, false);
                if (!gridViewList1._ResetAnalizeStylesLoading && !bAnalisisOk &&
                    !string.IsNullOrWhiteSpace(gridViewList1._Error_Message)) _MessageBox(gridViewList1._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        private void FormListadoResultados_Resize(object sender, EventArgs e)
        {
            _AutoSizeColumnsExtended();
            gridViewList1._ResizeButtonsControlContainer();
        }

        private void _OnShowHide()
        {
            gridViewList1._ResizeButtonsControlContainer();
        }

        /// <summary>
        /// Esc reuses the exit button's own click handling.
        /// </summary>
        private void FormListadoResultados_KeyDown(object sender, KeyEventArgs e)
        {
            // Miramos si estamos pulsando la tecla ESC
            if (e.KeyCode == Keys.Escape)
                btSalir.PerformClick();
        }

        /// <summary>
        /// Loads the user's saved configurations for this listing into the panel, preselecting
        /// tnIdSelected. The default of 0 is passed on as it is.
        /// </summary>
        private void _LoadImpExpDatos(int tnIdSelected = 0)
        {
            var loDtbSaveds = new DataTable();
            ((Listados)_Listado)._GetUserListUserC(ref loDtbSaveds, "", false);
            _ImprimirExportar._PanelGuardarExpresiones._LoadConfiguracions(loDtbSaveds, tnIdSelected);
        }

        private void ewlistbox_MouseMove(object sender, MouseEventArgs e)
        {
            var lb = (ewlistbox)sender;
            var lnIndice = lb.IndexFromPoint(e.Location);
            // The tooltip is reset only when the hovered item changes, not on every mouse move.
            // Points outside any item (-1) are ignored.
            if (_lHoveredIndex != lnIndice && lnIndice != -1)
            {
                _lHoveredIndex = lnIndice;
                // Items must be DataRowView rows with a "nombre" column.
                toolTip1.SetToolTip((ewlistbox)sender, ((DataRowView)lb.Items[lnIndice])["nombre"].ToString().Trim());
            }
        }

        /// <summary>
        /// Re-applies the listing's own colouring. The business evaluators are reset first, then
        /// each AnalisisResultados expression is applied, then the value colours of added columns.
        /// </summary>
        [SuppressMessage("ReSharper", "ForCanBeConvertedToForeach")]
        public void _SetAnalisisNegocio()
        {
            if (_Listado != null)
            {
                string lcAnalisis;
                // The colours are declared outside the loops, so an entry without a forecolor or
                // backcolor key keeps the value from the previous entry.
                var loFontColor = Color.Empty;
                var loFontColorNo = Color.Empty;
                var loBackColor = Color.Empty;
                gridViewList1._ResetEvaluadorCeldasNegocio();

                if (_Listado.AnalisisResultados.Count > 0)
                {
                    foreach (var lo in _Listado.AnalisisResultados)
                    {
                        lcAnalisis = lo.Key;
                        foreach (var loo in lo.Value)
                        {
                            // Keys are matched trimmed and in lower case, and any other key is
                            // ignored.
                            switch (loo.Key.Trim().ToLower())
                            {
                                case "forecolor":
                                    loFontColor = (Color)loo.Value;
                                    break;
                                case "backcolor":
                                    loBackColor = (Color)loo.Value;
                                    break;
                            }
                        }

                        // Each expression is applied twice, once for font and once for background,
                        // with the No button's colours for non-matching cells and no restricting
                        // column.
                        gridViewList1._AnalyzeInGridViewOptimized(lcAnalisis, _GridViewList_Tipo_Expresion_Analizar.ForeColor, loFontColor, btAnalizarColorPickerFondoNo.ForeColor, "", false, true, false);
                        gridViewList1._AnalyzeInGridViewOptimized(lcAnalisis, _GridViewList_Tipo_Expresion_Analizar.BackColor, loBackColor, btAnalizarColorPickerFondoNo.BackColor, "", false, true, false);
                    }
                }

                // Only added columns that have value definitions and at least one definition with
                // a changed colour are processed.
                var loCols = _Listado._AddedColumns
                    .Where(loCol => loCol._DefinicionValores._Count > 0 && loCol._DefinicionValores._Values.Where(f => f._ColorChanged()).Count() > 0)
                    .ToList();

                if (loCols.Count > 0)
                {
                    foreach (var loCol in loCols)
                    {
                        // Exactly two values are treated as a pair. For a column COL with first
                        // value 'S' and last value 'N', the expression is "COL = 'S' ", S cells
                        // take the first value's colour, and all other cells take the last value's
                        // colour.
                        if (loCol._DefinicionValores._Count == 2)
                        {
                            var loDef = loCol._DefinicionValores._Values.First();
                            lcAnalisis = $"{loCol._Codigo} = '{loDef._Value}' ";
                            loFontColor = loDef._Color;
                            loDef = loCol._DefinicionValores._Values.Last();
                            loFontColorNo = loDef._Color;
                            gridViewList1._AnalyzeInGridViewOptimized(lcAnalisis, _GridViewList_Tipo_Expresion_Analizar.ForeColor, loFontColor, loFontColorNo, loCol._Codigo, false, true, false);
                        }
                        else
                        {
                            // With any other count, one font expression is applied per value whose
                            // colour changed.
                            foreach (var loDef in loCol._DefinicionValores._Values.Where(f => f._ColorChanged()))
                            {
                                lcAnalisis = $"{loCol._Codigo} = '{loDef._Value}' ";
                                loFontColor = loDef._Color;
                                gridViewList1._AnalyzeInGridViewOptimized(lcAnalisis, _GridViewList_Tipo_Expresion_Analizar.ForeColor, loFontColor, btAnalizarColorPickerFondoNo.ForeColor, loCol._Codigo,false,true,true);
                            }
                        }
                    }
                }
            }
        }

        private void ewbutton1_Click(object sender, EventArgs e)
        {
            // The column manager opens with no column only when the listing allows added columns.
            // Otherwise a notice is shown.
            if(((Listados)_Listado)._IsAllowedAddColumns)
                _oManager._Show(null);
            else
                _MessageBox("Este listado no permite añadir columnas personalizadas", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        public void _RefreshAll()
        {
            // Nothing refreshes until the manager exists. The grid goes first because _RefreshGrid
            // sets _AddedColumns on the listing before the column panel is rebuilt.
            if (_oManager != null)
            {
                _RefreshGrid();

                _RefreshColumns();

                _ImprimirExportar._RefreshReportPath();
                _RevisarEstadoColumnas();
            }
        }

        /// <summary>
        /// Actualitza el panell de columnes
        /// </summary>
        private void _RefreshColumns()
        {
            if (_Listado != null)
            {
                // The same sorted and condition-filtered list feeds the three combos and the
                // checklist.
                var loListCol = _oManager._GetColumnsSorted(true);
                loListCol = ColumnDefinition._ValidaCondicion(loListCol);

                _RefreshComboColumns(ewcbBuscarColumna, loListCol);
                _RefreshComboColumns(ewcbAnalizarAplicarFondo, loListCol);
                _RefreshComboColumns(ewcbAnalizarAplicarLetra, loListCol);

                ewclbMostrar.BeginUpdate();

                // ItemCheck is detached while items are added with their check state, so filling
                // the list does not fire the handler.
                ewclbMostrar.ItemCheck -= ewclbMostrar_ItemCheck;
                ewclbMostrar.MultiColumn = true;
                ewclbMostrar.ColumnWidth = 150;
                ewclbMostrar.Items.Clear();
                // The first entry is removed only from the checklist. Each combo got its own copy
                // through ToList and still contains it.
                loListCol.RemoveAt(0);
                foreach (var columnDefinition in loListCol)
                {
                    var ewLabel = new ewlabel();
                    ewLabel.Font = ewclbMostrar.Font;
                    ewLabel.Text = columnDefinition._Titulo;
                    // Column width starts at 150 and grows to the widest title plus 30 pixels. A
                    // throwaway label measures each title and is disposed right after.
                    if (ewclbMostrar.ColumnWidth < ewLabel.PreferredWidth + 30)
                        ewclbMostrar.ColumnWidth = ewLabel.PreferredWidth + 30;

                    ewLabel.Dispose();
                    ewclbMostrar.Items.Add(columnDefinition, columnDefinition._Visible);
                }

                ewclbMostrar.DisplayMember = nameof(ColumnDefinition._Titulo);
                ewclbMostrar.ItemCheck += ewclbMostrar_ItemCheck;

                ewclbMostrar.EndUpdate();
                _RevisarEstadoColumnas();
            }

            // These lines run outside the null check, and both read flags from the cast _Listado.
            ewPanelAnadirColumnas.Visible = ((Listados)_Listado)._IsAllowedAddColumns;
            ewLabelLeyendaColPersonalizadas.Visible = ewLeyendaColPersonalizadas.Visible = ((Listados)_Listado)._ColumnsAdded;
        }

        private void _RefreshComboColumns(ewcombobox ewCombo, List<ColumnDefinition> toList)
        {
            ColumnDefinition loCol = null;
            // The selection is kept only when the index is above 0, so a selection at index 0 is
            // not restored.
            if (ewCombo.SelectedIndex > 0) loCol = (ColumnDefinition)ewCombo.SelectedItem;

            var loBindingList = new BindingList<ColumnDefinition>(toList.ToList());
            ewCombo.DataSource = loBindingList;
            ewCombo.DisplayMember = nameof(ColumnDefinition._Titulo);
            ewCombo.AdjustDropDownWidth();
            // The previous item is restored only if the new list still contains it.
            if (loCol != null && toList.Contains(loCol))
                ewCombo.SelectedItem = loCol;
        }

        private void _RefreshGrid(bool tlUpdateData = true, bool tlRefreshButtons = true)
        {
            if (gridViewList1 != null)
            {
                // With tlUpdateData, _AddedColumns is rebuilt from the current presentation's
                // added columns before the data reloads. The colouring and presentation are
                // re-applied either way.
                if (tlUpdateData)
                {
                    var loCols =
                        _oManager._PresentacionActual.Values
                        .Where(loDef => loDef._ColumnAdded)
                        .ToList();

                    ((Listados)_Listado)._AddedColumns = loCols;

                    gridViewList1._RefreshData(tlRefreshButtons);
                }

                _SetAnalisisNegocio();

                // Any frozen column disables column reordering and switches the button to its
                // "Movilizar" text and green background.
                var lbInmovilizarActivas =
                    _oManager._PresentacionActual.Values
                        .Where(loCol => loCol._Inmobilizada)
                        .Count() > 0;

                gridViewList1._RefreshPresentacion(_oManager._PresentacionActual.Values.ToList(), false);
                gridViewList1.AllowUserToOrderColumns = !lbInmovilizarActivas;
                ewbtMostrarInmovilizar.Text = lbInmovilizarActivas ? "Movilizar columnas" : "Inmovilizar columnas";
                ewbtMostrarInmovilizar.BackColor = lbInmovilizarActivas ? Color.FromArgb(220, 255, 220) : Color.Transparent;
                _AutoSizeColumnsExtended();
                // When no data was reloaded, Invalidate forces a repaint so the re-applied styles
                // are drawn.
                if (!tlUpdateData) gridViewList1.Invalidate();

                gridViewList1.Focus();
            }
        }

        private void toolStripMenuPropiedades_Click(object sender, EventArgs e)
        {
            // _nSelectIndex is kept up to date by ewclbMostrar_MouseMove.
            _oManager._Show((ColumnDefinition)ewclbMostrar.Items[_nSelectIndex]);
        }

        private void ewclbMostrar_MouseMove(object sender, MouseEventArgs e)
        {
            var index = ewclbMostrar.IndexFromPoint(e.Location);
            // Moving the mouse off all items resets the index to -1 and closes the context menu.
            if (index != -1)
                _nSelectIndex = index;
            else
            {
                _nSelectIndex = -1;
                ewContextPropiedades.Close();
            }
        }

        /// <summary>
        /// The menu is always cancelled, so it never appears. Right-clicking an added column opens
        /// the manager for it, and any other item does nothing.
        /// </summary>
        private void ewContextPropiedades_Opening(object sender, CancelEventArgs e)
        {
            if (_nSelectIndex >= 0)
            {
                var baseColumnDefinition = (ColumnDefinition)ewclbMostrar.Items[_nSelectIndex];
                if (baseColumnDefinition._ColumnAdded)
                    _oManager._Show(baseColumnDefinition);
            }

            e.Cancel = true;
        }
        private bool _DeleteUserPresentacion()
        {
            var lnId = -1;
            bool lbRes, lbRet = true;
            // With no saved item selected, id -1 is passed to the delete.
            if (_ImprimirExportar._PanelGuardarExpresiones._SelectedItem != null) lnId = Convert.ToInt32(_ImprimirExportar._PanelGuardarExpresiones._SelectedItem["id"]);
            lbRes = ((Listados)_Listado)._DeleteListUserC(lnId);
            lbRet = lbRes;
            // After a successful delete the default presentation and the saved list are reloaded.
            // The delete's result is returned.
            if (lbRes)
            {
                if (lbRet)
                {
                    _LoadPresentacion();
                    _LoadImpExpDatos();
                }
            }
            return lbRet;
        }
        protected void _LoadPresentacion(string tcNombre = "")
        {
            // Nothing changes when _Load fails. On success the title gets " (name)" only for a
            // non-blank tcNombre, then the search and analysis settings are loaded for the
            // configuration's _Codigo.
            if (_oManager._Load(tcNombre))
            {
                this.Text = $"Listado de {_Listado._Nombre} " + (string.IsNullOrEmpty(tcNombre.Trim()) ? string.Empty : $"({tcNombre.Trim()})");
                _oManager._Refresh();
                _LoadBuscar(_oManager._Configuracion._Codigo);
                _LoadAnalizar(_oManager._Configuracion._Codigo);
            }
        }
    }
}
