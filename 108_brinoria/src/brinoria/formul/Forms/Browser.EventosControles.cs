/*
 * Handles the control events of the Browser form's record picker. The handlers show or hide the
 * filter side panel and resize it. Checkbox changes are pushed to the FrameFilter controls, re-run
 * Filtrar and are saved with FUNCTIONS._GuardarConfigIni. Typing and arrow keys are forwarded
 * between the grid and the filters. A header click re-sorts by calling ExecutaConsulta again. When
 * the current cell changes, the matching filter is highlighted and the extension panels are
 * refreshed. Picking a record follows a fixed order: Enter, a double click or an item click sets
 * DialogResult.OK and closes, then Browser_FormClosing fills _Codigo from _cClave, a
 * comma-separated list of key column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using brinoria.botones.Clases;
using brinoria.formul.Classes;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.reports;
using brinoria.db;

namespace brinoria.formul.Forms
{
    public partial class Browser : FormDialog, IBrowserAddons
    {
        /// <summary>
        /// Returns the position of the key column, in the grid when tlGridView is true and in
        /// _dtGrid otherwise; a "codigo" column always wins over the names in _cClave.
        /// </summary>
        private int _Obtener_Indice_Columna_Clave(bool tlGridView = true)
        {
            int lnIndice = 0;
            string lcClave = string.Empty;
            if (tlGridView)
            {
                if (ewdataGridViewDades.Columns.Contains("codigo"))
                {
                    lnIndice = ewdataGridViewDades.Columns["codigo"].Index;
                }
                else
                {
                    // Only the first name of the comma-separated key list is used to find the
                    // column. For example, "serie,numero" looks up "serie".
                    string[] laClave = _cClave.Split(',');
                    if (laClave.Length != 0)
                    {
                        lcClave = laClave[0];
                    }
                    if (ewdataGridViewDades.Columns.Contains(lcClave))
                    {
                        lnIndice = ewdataGridViewDades.Columns[lcClave].Index;
                    }
                    else
                    {
                        // On the grid path a key column that is not found falls back to column 0.
                        lnIndice = 0;
                    }
                }
            }
            else if (_dtGrid.Columns.Contains("codigo"))
            {
                lnIndice = _dtGrid.Columns.IndexOf("codigo");
            }
            else
            {
                string[] laClave = _cClave.Split(',');
                if (laClave.Length != 0)
                {
                    lcClave = laClave[0];
                }
                // On the DataTable path DataColumnCollection.IndexOf returns -1 for a missing
                // name, unlike the grid path's fallback to 0.
                lnIndice = _dtGrid.Columns.IndexOf(lcClave);
            }
            return lnIndice;
        }

        /// <summary>
        /// Builds one text key for a row by joining the values of every _cClave column with "|".
        /// With _cClave "codigo, serie", codigo 12 and serie "A", the result is "12|A".
        /// </summary>
        private string _ObtenerClave(DataRow tdrRow)
        {
            string lcClave = string.Empty;
            string lcSeparador = "";
            string[] laClave = _cClave.Split(',');
            if (laClave.Length == 0) { return lcClave; }

            // Each name is trimmed and must be a column of the row's own table, because its index
            // is read straight from ItemArray. A DBNull value adds empty text.
            for (int i = 0; i < laClave.Length; i++)
            {
                lcClave = lcClave + lcSeparador + tdrRow.ItemArray.GetValue(tdrRow.Table.Columns.IndexOf(laClave[i].Trim()))?.ToString();
                // The separator is empty only before the first value, so no leading "|" appears.
                lcSeparador = "|";
            }
            return lcClave;
        }

        #region EVENTOS DE CONTROLES

        /// <summary>
        /// In Normal form type, keeps the case checkbox centred with equal margins: a width of 200
        /// and Left 6 give 188.
        /// </summary>
        private void splitContainer3_Panel1_Resize(object sender, EventArgs e)
        {
            if (_TipoFormulario == _TiposFormulario.Normal)
            {
                ewcheckboxMayus.Width = splitContainer3.Width - ewcheckboxMayus.Left * 2;
            }
        }

        /// <summary>
        /// Collapses the filter panel; buttonPlegar_Click_1 does the same.
        /// </summary>
        private void buttonPlegar_Click(object sender, EventArgs e)
        {
            AmagaPanelFiltres(true);
        }

        private void splitContainer2_Panel1_Resize(object sender, EventArgs e)
        {
            // Keeps the fold button flush with the right edge of the panel as it resizes.
            buttonPlegar.Left = splitContainer2.Panel1.Width - buttonPlegar.Width;
        }

        private void buttonPlegar_Click_1(object sender, EventArgs e)
        {
            AmagaPanelFiltres(true);
        }

        /// <summary>
        /// Collapses the filter area when tbAmagar is true and expands it when false. Layout is
        /// suspended on all three containers until the end so the many moves cause one relayout.
        /// </summary>
        private void AmagaPanelFiltres(bool tbAmagar)
        {
            splitContainer2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            foreach (Control loItem in splitContainer1.Panel1.Controls)
            {
                if (loItem == splitContainer2)
                {
                    foreach (Control loItemInside in splitContainer2.Panel1.Controls)
                    {
                        // FrameFilter controls are moved off-screen to -1000 instead of hidden;
                        // when shown again they are placed at 4 and redrawn with _Refresh. Every
                        // other child only has Visible toggled.
                        if (loItemInside is FrameFilter)
                        {
                            if (tbAmagar)
                            {
                                loItemInside.Left = -1000;
                            }
                            else
                            {
                                loItemInside.Left = 4;
                                ((FrameFilter)loItemInside)._Refresh();
                            }
                        }
                        else
                        {
                            loItemInside.Visible = !tbAmagar;
                        }
                    }
                }
                else
                {
                    loItem.Visible = !tbAmagar;
                }
            }

            // The option checkboxes and the filter/reset buttons are parked at -1000 when
            // collapsing and put back at fixed lefts when expanding.
            if (tbAmagar)
            {
                ewcheckboxMayus.Left = -1000;
                ewcheckboxBusqInter.Left = -1000;
                ewcheckboxFiltroAutomatico.Left = -1000;
                ewcheckboxMarcar.Left = -1000;
                ewcheckboxMostrarExtensiones.Left = -1000;
                ewbuttonFiltro.Left = -1000;
                ewbuttonReset.Left = -1000;

                var loPanelColor = splitContainer3.Panel1;
                loPanelColor.BackColor = Color.Transparent;
            }
            else
            {
                ewcheckboxMayus.Left = 6;
                ewcheckboxBusqInter.Left = 6;
                ewcheckboxFiltroAutomatico.Left = 6;
                ewcheckboxMarcar.Left = 6;
                ewcheckboxMostrarExtensiones.Left = 6;
                ewbuttonFiltro.Left = 2;
                ewbuttonReset.Left = 105;
            }
            ewpictureboxOpciones.Visible = !tbAmagar;
            ewlabelOpciones.Visible = !tbAmagar;
            ewLine1.Visible = !tbAmagar;

            // When collapsing while the splitter is already fixed, only the buttons are switched.
            // Skipping the splitter code keeps lnSplit2Panel1Width from being overwritten with the
            // collapsed width.
            if (tbAmagar && splitContainer1.IsSplitterFixed)
            {
                if (tbAmagar)
                {
                    splitContainer1.Panel1.HorizontalScroll.Visible = false;
                    buttonPlegar.Visible = false;
                    btFiltros.Visible = true;
                    btFiltros.BringToFront();
                    ewbNuevo.Visible = true;
                    ewbuttonEditar.Visible = true;
                    ewbuttonVer.Visible = true;
                    ewpanelCabecera.Visible = true;
                }
                else
                {
                    splitContainer1.Panel1.HorizontalScroll.Visible = true;
                    buttonPlegar.Visible = true;
                    btFiltros.Visible = false;
                    ewbNuevo.Visible = false;
                    ewbuttonEditar.Visible = false;
                    ewbuttonVer.Visible = false;
                    ewpanelCabecera.Visible = false;
                }
            }
            else if (tbAmagar)
            {
                // Remembers the expanded width so the expand branch can restore it, then narrows
                // to lnSplit2Panel1WidthMin and locks the splitter.
                lnSplit2Panel1Width = splitContainer1.SplitterDistance;
                splitContainer1.SplitterDistance = lnSplit2Panel1WidthMin;
                splitContainer1.IsSplitterFixed = true;
                splitContainer2.Panel1.AutoScroll = false;
                splitContainer1.Panel1.HorizontalScroll.Visible = false;
                buttonPlegar.Visible = false;
                btFiltros.Visible = true;
                ewbNuevo.Visible = true;
                ewbuttonEditar.Visible = true;
                ewbuttonVer.Visible = true;
                ewpanelCabecera.Visible = true;
                btFiltros.BringToFront();
            }
            else
            {
                // The splitter is unlocked before SplitterDistance is restored to the width saved
                // when collapsing.
                splitContainer1.IsSplitterFixed = false;
                splitContainer1.Panel1.HorizontalScroll.Visible = true;
                splitContainer2.Panel1.AutoScroll = true;
                splitContainer1.SplitterDistance = lnSplit2Panel1Width;
                buttonPlegar.Visible = true;
                btFiltros.Visible = false;
                ewbNuevo.Visible = false;
                ewbuttonEditar.Visible = false;
                ewbuttonVer.Visible = false;
                ewpanelCabecera.Visible = false;
            }

            // With no NombreMantenimiento the new, view and edit buttons end hidden, whichever
            // branch ran above.
            if (string.IsNullOrWhiteSpace(NombreMantenimiento))
            {
                ewbNuevo.Visible = false;
                ewbuttonVer.Visible = false;
                ewbuttonEditar.Visible = false;
            }
            // These two controls end hidden in both directions, overriding the visibility set just
            // above.
            ewpictureboxLupa.Visible = false;
            ewpictureboxOpciones.Visible = false;
            // The saved-queries panel is hidden when custom queries are off or no _Tabla is set.
            if (!MostrarConsultasPersonalizadas || string.IsNullOrWhiteSpace(_Tabla))
            {
                ewpanelConsultas.Visible = false;
            }

            splitContainer2.ResumeLayout();
            splitContainer1.ResumeLayout();
            ResumeLayout();
        }

        /// <summary>
        /// Copies the automatic-filter state to the FrameFilters before the _bCarregant check, so
        /// the flag is pushed even during loading. Filtering, focusing and saving the setting
        /// happen only afterwards.
        /// </summary>
        private void ewcheckboxFiltroAutomatico_CheckedChanged(object sender, EventArgs e)
        {
            _bFiltroAutomatico = ewcheckboxFiltroAutomatico.Checked;
            AplicarFiltreAutomatic();
            if (_bCarregant) { return; }

            // Filtrar runs only when the filter panel holds at least one control.
            if (splitContainer2.Panel1.Controls.Count > 0)
            {
                Filtrar();
            }
            // The grid takes focus unless the panel is expanded with ExtensionFilters on.
            if (!buttonPlegar.Visible || !ExtensionFilters)
            {
                ewdataGridViewDades.Focus();
            }

            FUNCTIONS._GuardarConfigIni("[BROWSERFILTRARAUTOMATICAMENTE]", _bFiltroAutomatico.ToString().ToUpper());
        }

        /// <summary>
        /// Re-filters only when automatic filtering is on; the setting is saved to the config file
        /// on every change, with no _bCarregant check.
        /// </summary>
        private void ewcheckboxMayus_CheckedChanged(object sender, EventArgs e)
        {
            if (_bFiltroAutomatico)
            {
                if (!buttonPlegar.Visible || !ExtensionFilters)
                {
                    ewdataGridViewDades.Focus();
                }
                Filtrar();
            }
            FUNCTIONS._GuardarConfigIni("[BROWSERDIFMAYUSCULASMINUSCULAS]", ewcheckboxMayus.Checked.ToString().ToUpper());
        }

        /// <summary>
        /// Sets _FiltroAutomatico on each FrameFilter in the side panel and on its same-named copy
        /// in ewpanelCabecera. The exact type comparison skips controls of types derived from
        /// FrameFilter.
        /// </summary>
        private void AplicarFiltreAutomatic()
        {
            foreach (Control control in splitContainer2.Panel1.Controls)
            {
                if (control.GetType() == typeof(FrameFilter))
                {
                    FrameFilter item = (FrameFilter)control;
                    item._FiltroAutomatico = _bFiltroAutomatico;
                    if (ewpanelCabecera.Controls.ContainsKey(item.Name))
                    {
                        ((FrameFilter)ewpanelCabecera.Controls[item.Name])._FiltroAutomatico = _bFiltroAutomatico;
                    }
                }
            }
        }

        /// <summary>
        /// Sends typing on the grid to the filter whose _Alias matches the current column's
        /// DataPropertyName, compared case-insensitively. Only printable characters (code above 31)
        /// and backspace (8) are forwarded.
        /// </summary>
        private void ewdataGridViewDades_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar > (char)31 || e.KeyChar == (char)8)
            {
                if (ewdataGridViewDades.CurrentCell == null) { return; }

                foreach (Control loItem in splitContainer2.Panel1.Controls)
                {
                    if (loItem.GetType() == typeof(FrameFilter))
                    {
                        FrameFilter loFrameFilter = (FrameFilter)loItem;
                        string loAlias = loFrameFilter._Alias.ToLower();
                        if (ewdataGridViewDades.CurrentCell.OwningColumn.DataPropertyName.ToLower() == loAlias)
                        {
                            loFrameFilter.Focus();
                            // Focus moves to the filter first, so the backspace resent with
                            // SendKeys reaches the filter. Other characters are appended through
                            // _AñadirCaracter.
                            if (e.KeyChar == (char)8)
                            {
                                SendKeys.Send("{BKSP}");
                            }
                            else
                            {
                                loFrameFilter._AñadirCaracter(e.KeyChar);
                            }
                            // Only the first matching filter receives the key. With no match, the
                            // key is left to the grid.
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills _Codigo when the dialog closes. For a result other than OK it becomes null. In
        /// Normal form type the key values come from the grid's current row. Otherwise they come
        /// from the DataRepeater's current item.
        /// </summary>
        private void Browser_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                _Codigo = null; //Si no la ultima de Aceptar no se ha pulsado-->se devuelve null
            }
            else
            {
                string[] laClave = _cClave.Split(',');
                if (laClave.Length == 0) { return; }

                if (_TipoFormulario == _TiposFormulario.Normal)
                {
                    // If no current row exists the result is turned into Cancel, but the form
                    // still closes.
                    if (!_AsignarCodigo())
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }
                }
                else
                {
                    // The dictionary keys keep the names as written in _cClave. The values are
                    // read from the DefaultView row at the item's index, using the trimmed,
                    // lower-cased name, so they follow the view's current sort and filter.
                    _Codigo = new Dictionary<string, object>();
                    DataRepeaterItem loItem = dataRepeater1.CurrentItem;
                    if (loItem == null)
                    {
                        _MessageBox("No se ha seleccionado ningún registro.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        e.Cancel = true;
                        // Cancelling returns before the grid is disposed, so the form stays open
                        // with a working grid.
                        return;
                    }
                    else
                    {
                        for (int i = 0; i < laClave.Length; i++)
                        {
                            string lcItem = laClave[i].Trim().ToLower();
                            _Codigo.Add(laClave[i], _dtGrid.DefaultView[loItem.ItemIndex][lcItem]);
                        }
                    }
                }
            }
            // Positions are saved and the grid disposed only once the close goes ahead.
            _GuardarPosExtensiones();
            ewdataGridViewDades.Dispose();
        }

        /// <summary>
        /// Rebuilds _Codigo from the grid's current row for each _cClave name that is a grid
        /// column. Names without a column are skipped, so true can come with an empty dictionary.
        /// Repeated names make Dictionary.Add throw.
        /// </summary>
        public bool _AsignarCodigo()
        {
            string[] laClave = _cClave.Split(',');
            if (laClave.Length == 0) { return false; }

            _Codigo = new Dictionary<string, object>();
            DataGridViewRow loRow = ewdataGridViewDades.CurrentRow;
            if (loRow != null)
            {
                for (int i = 0; i < laClave.Length; i++)
                {
                    if (ewdataGridViewDades.Columns.Contains(laClave[i].Trim()))
                    {
                        _Codigo.Add(laClave[i], loRow.Cells[laClave[i].Trim()].Value);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// In Tactil form type with an image field set, loads each drawn item's picture from the
        /// path held in the picture box's Tag.
        /// </summary>
        private void dataRepeater1_DrawItem(object sender, DataRepeaterItemEventArgs e)
        {
            if (_TipoFormulario == _TiposFormulario.Tactil && !string.IsNullOrWhiteSpace(_cCampo_Imagen))
            {
                bool llImage = false;
                if (e.DataRepeaterItem.Controls.ContainsKey("loPictureBox_imagen"))
                {
                    llImage = true;
                }
                if (!llImage) { return; }

                PictureBox loImagen = (PictureBox)e.DataRepeaterItem.Controls["loPictureBox_imagen"];
                if (loImagen == null) { return; }

                string lcFileimage = loImagen.Tag.ToString().Trim();
                if (!string.IsNullOrWhiteSpace(lcFileimage))
                {
                    // A path whose file does not exist is replaced by _cFileNoImagen, and an empty
                    // path by _cFileNoLogo.
                    if (!File.Exists(lcFileimage))
                    {
                        lcFileimage = _cFileNoImagen;
                    }
                }
                else
                {
                    lcFileimage = _cFileNoLogo;
                }
                if (!string.IsNullOrWhiteSpace(lcFileimage))
                {
                    // Load reads the image synchronously from ImageLocation, so it is shown when
                    // the item is drawn.
                    loImagen.SizeMode = PictureBoxSizeMode.Zoom;
                    loImagen.ImageLocation = lcFileimage;
                    loImagen.Load();
                }

                if (_TipoFormulario == _TiposFormulario.Tactil)
                {
                    // The item is drawn again on every redraw, so the handler is removed before it
                    // is added and stays attached only once.
                    loImagen.Click -= dataRepeater1_ItemTemplate_Click;
                    loImagen.Click += dataRepeater1_ItemTemplate_Click;
                }
            }
        }

        /// <summary>
        /// Adds a combo-box filter definition. _FiltrosComboBox grows by one element per call, so
        /// definitions keep call order: an array of length 2 becomes 3 with the new item at index
        /// 2.
        /// </summary>
        public void _AñadirFiltroComboBox(string tcTitulo, string tcTabla, string tcCamposCombo, string tcCampoWhere, string tcDataBase = "Gestion")
        {
            FiltroComboBox item = new FiltroComboBox();
            item._Titulo = tcTitulo;
            item._Tabla = tcTabla;
            item._DataBase = tcDataBase;//Base de datos donde se saca el combo
            item._CampoWhere = tcCampoWhere;//Campo de la consulta principal que utilizaremos para filtrar
            item._CamposCombo = tcCamposCombo;//Campo con nombre 'key' y campo con nombre 'value'
            Array.Resize(ref _FiltrosComboBox, _FiltrosComboBox.Length + 1);
            _FiltrosComboBox[_FiltrosComboBox.Length - 1] = item;
        }
        /// <summary>
        /// In multiple selection, a click toggles the current item's "loCheckBoxCamp_selected"
        /// checkbox. Otherwise it accepts and closes, and Browser_FormClosing then reads
        /// dataRepeater1.CurrentItem.
        /// </summary>
        private void dataRepeater1_ItemTemplate_Click(object sender, EventArgs e)
        {
            if (_Seleccion_Multiple)
            {
                ((CheckBox)dataRepeater1.CurrentItem.Controls["loCheckBoxCamp_selected"]).Checked = !((CheckBox)dataRepeater1.CurrentItem.Controls["loCheckBoxCamp_selected"]).Checked;
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void ewdataGridViewDades_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_Seleccion_Multiple && e.RowIndex >= 0)//Si estamos seleccionando multiples filas y hacemos click en una celda-->cambiamos el valor del checkbox
            {
                // When the key column is text, marking goes through SePuedeSeleccionar and
                // unmarking through SePuedeDesmarcar with the row's key value. Other key types
                // toggle column 0 with no check.
                if (_dtGrid.Columns[_Clave].DataType.Name.ToLower() == "string")
                {
                    if (!Convert.ToBoolean(ewdataGridViewDades.CurrentRow.Cells[0].Value))
                    {
                        if (SePuedeSeleccionar(Convert.ToString(ewdataGridViewDades.CurrentRow.Cells[_Clave].Value), true))
                        {
                            ewdataGridViewDades.CurrentRow.Cells[0].Value = !Convert.ToBoolean(ewdataGridViewDades.CurrentRow.Cells[0].Value);
                        }
                    }
                    else
                    {
                        if (SePuedeDesmarcar(Convert.ToString(ewdataGridViewDades.CurrentRow.Cells[_Clave].Value), true))
                        {
                            ewdataGridViewDades.CurrentRow.Cells[0].Value = !Convert.ToBoolean(ewdataGridViewDades.CurrentRow.Cells[0].Value);
                        }
                    }
                }
                else
                {
                    ewdataGridViewDades.CurrentRow.Cells[0].Value = !Convert.ToBoolean(ewdataGridViewDades.CurrentRow.Cells[0].Value);
                }
            }
            // A header click (RowIndex -1) re-sorts by running the query again, unless a custom
            // DataTable is shown.
            if (e.RowIndex == -1 && _DatatablePersonalizado == null)//Estamos ordenando por columnas
            {
                string lcColumnTag = "";
                // Bound columns sort by DataPropertyName. An unbound column sorts by the field
                // name in its Tag, and its Name is kept for the sort glyph; Tag "fecha" gives
                // "[fecha]".
                string lcOrder = ewdataGridViewDades.Columns[e.ColumnIndex].DataPropertyName;
                if (string.IsNullOrWhiteSpace(lcOrder))
                {
                    if (ewdataGridViewDades.Columns[e.ColumnIndex].Tag != null)
                    {
                        lcOrder = ewdataGridViewDades.Columns[e.ColumnIndex].Tag.ToString();
                        lcColumnTag = ewdataGridViewDades.Columns[e.ColumnIndex].Name;
                    }
                }
                if (string.IsNullOrWhiteSpace(lcOrder)) { return; }

                lcOrder = "[" + lcOrder + "]";
                // The column is set to NotSortable so the grid does not sort itself on top of the
                // ordered query.
                ewdataGridViewDades.Columns[e.ColumnIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
                timerexecutaconsulta._Selcol = e.ColumnIndex + 1;
                _CondicionAutomatica = string.Empty;
                // The remembered column is saved before the rebind and written back after it.
                int lnCol = _nCol;
                _dtGrid = ExecutaConsulta(false, _cFiltro, true, lcOrder, false, true);
                AsignarDataSourceGrid(_dtGrid);
                _nCol = lnCol;
                if (!string.IsNullOrWhiteSpace(lcColumnTag))
                {
                    MostrarGlifoColumna(lcColumnTag);
                }
                if (ewdataGridViewDades.Rows.Count > 0)
                {
                    // With no remembered column (-1) the clicked column is used, and the first row
                    // becomes current.
                    if (lnCol == -1) { lnCol = e.ColumnIndex; }
                    ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[0].Cells[lnCol];
                }
                // After the reload, the multiple-selection marks, the record count display and the
                // extension positions are updated.
                Marcar_Seleccion_Multiple();
                MostrarInfoRegistros();
                _GuardarPosExtensiones();
            }
        }

        /// <summary>
        /// Enter with rows present accepts the current record, except in BrowserTabDocs. A filter
        /// still pending in timerexecutaconsulta is stopped and run at once, so the selection comes
        /// from up-to-date results.
        /// </summary>
        private void ewdataGridViewDades_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ewdataGridViewDades.Rows.Count > 0 && !(this is BrowserTabDocs))
            {
                if (timerexecutaconsulta.Enabled)
                {
                    timerexecutaconsulta.Enabled = false;
                    Filtrar(timerexecutaconsulta._Selcol, timerexecutaconsulta._Force, true, "");
                }
                // Rows are counted again because the forced filter may have emptied the grid.
                if (ewdataGridViewDades.Rows.Count > 0)
                {
                    SelCodigoEnter();
                }
            }

            // Escape detaches every handler before closing.
            if (e.KeyCode == Keys.Escape)
            {
                CancelarSuscripcionEventos();
                Close();
            }

        }

        /// <summary>
        /// Detaches the form's control and form events, including FormClosing. After this call,
        /// closing skips Browser_FormClosing, so _Codigo is not reset, positions are not saved and
        /// the grid is not disposed by that handler.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            ewcomboboxConsultas.SelectedIndexChanged -= ewcomboboxConsultas_SelectedIndexChanged;
            btManteConsultas.Click -= btManteConsultas_Click;
            ewbuttonFiltro.Click -= ewbuttonFiltro_Click;
            ewbuttonReset.Click -= ewbuttonReset_Click;
            ewcheckboxFiltroAutomatico.CheckedChanged -= ewcheckboxFiltroAutomatico_CheckedChanged;
            ewcheckboxBusqInter.CheckedChanged -= ewcheckboxBusqInter_CheckedChanged;
            ewcheckboxMayus.CheckedChanged -= ewcheckboxMayus_CheckedChanged;
            ewcheckboxMostrarExtensiones.CheckedChanged -= ewcheckboxMostrarExtensiones_CheckedChanged;
            splitContainer3.Panel1.Resize -= splitContainer3_Panel1_Resize;
            btFiltros.Click -= btFiltros_Click;
            ewbNuevo.Click -= ewbNuevo_Click;
            ewbuttonEditar.Click -= ewbuttonEditar_Click;
            ewbuttonVer.Click -= ewbuttonVer_Click;
            splitContainer2.Panel1.Resize -= splitContainer2_Panel1_Resize;
            buttonPlegar.Click -= buttonPlegar_Click;
            splitContainer1.SplitterMoved -= splitContainer1_SplitterMoved;
            ewdataGridViewDades.CellClick -= ewdataGridViewDades_CellClick;
            ewdataGridViewDades.CellContentClick -= ewdataGridViewDades_CellContentClick;
            ewdataGridViewDades.CellDoubleClick -= ewdataGridViewDades_CellDoubleClick;
            ewdataGridViewDades.ColumnDisplayIndexChanged -= ewdataGridViewDades_ColumnDisplayIndexChanged;
            ewdataGridViewDades.ColumnWidthChanged -= ewdataGridViewDades_ColumnWidthChanged;
            ewdataGridViewDades.CurrentCellChanged -= ewdataGridViewDades_CurrentCellChanged;
            ewdataGridViewDades.Enter -= ewdataGridViewDades_Enter;
            ewdataGridViewDades.KeyPress -= ewdataGridViewDades_KeyPress;
            ewdataGridViewDades.Leave -= ewdataGridViewDades_Leave;
            ewdataGridViewDades.PreviewKeyDown -= ewdataGridViewDades_PreviewKeyDown;
            ewdataGridViewDades.CellFormatting -= EwdataGridViewDades_CellFormatting;
            ewbuttonRestablecerColumnas.Click -= ewbuttonRestablecerColumnas_Click;
            ewbuttonKeysInfo.Click -= ewbutton1_Click;
            ewpanelCabecera.Paint -= ewpanelCabecera_Paint;
            ewbuttonResetCabecera.Click -= ewbutton1_Click_1;
            ewlabel2.Click -= ewlabel2_Click;
            ewlabelMostrando.Click -= ewlabelMostrando_Click;
            dataRepeater1.ItemTemplate.Click -= dataRepeater1_ItemTemplate_Click;
            dataRepeater1.DrawItem -= dataRepeater1_DrawItem;
            btImprimir1._Click_Before -= btImprimir1__Click_Before;
            ewbuttonRefrescar.Click -= ewbuttonRefrescar_Click;
            ewbuttonImagen.Click -= ewbuttonImagen_Click;
            FormClosing -= Browser_FormClosing;
            Load -= Browser_Load;
            Shown -= Browser_Shown;
            KeyDown -= Browser_KeyDown;
        }

        private void EwdataGridViewDades_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Si el nombre de la columna acaba en "img" es una columna de imágenes
            string columna = ewdataGridViewDades.Columns[e.ColumnIndex].Name;
            // The suffix test is case-sensitive, and a column named just "img" is skipped by the
            // length check. The column "estadoimg" shows the image for the value found in the
            // "estado" cell.
            if ((columna.Length>3) && (columna.Substring(columna.Length - 3) == "img"))
            {
                //Extraigo el nombre de la columna que hay que mostrar la imagen (columna original)
                if (_ColumnsImageField.ContainsKey(columna.Substring(0, columna.Length - 3)))
                {
                    object nombreCol = ewdataGridViewDades.Rows[e.RowIndex].Cells[columna.Substring(0, columna.Length - 3)].Value;
                    Image img = null;
                    if ((nombreCol != null) && (!(string.IsNullOrEmpty(nombreCol.ToString()))))
                    {
                        // A value with no entry in _ListImagesFields shows no image.
                        if (_ListImagesFields.ContainsKey(nombreCol.ToString()))
                            img = _ListImagesFields[nombreCol.ToString()];
                    }
                    else
                    {
                        // A null or empty source value uses the "Default" image when one is
                        // registered.
                        if (_ListImagesFields.ContainsKey("Default"))
                            img = _ListImagesFields["Default"];
                    }
                    // Apuntamos a la imagen la cual mostrar
                    //en la celda correspondiente
                    if (img != null) 
                        e.Value = img;
                }
            }
        }

        /// <summary>
        /// Mètode que selecciona els codi i tanca el formulari.
        /// </summary>
        private void SelCodigoEnter()
        {
            // In multiple selection with no _CondicionSeleccionar, the current row is marked
            // before accepting, so Enter on an unmarked row selects it. With a condition set, the
            // row is left as it is.
            if (_Seleccion_Multiple)
            {
                if (string.IsNullOrWhiteSpace(_CondicionSeleccionar))
                {
                    if (!Convert.ToBoolean(ewdataGridViewDades.CurrentRow.Cells[0].Value))
                    {
                        ewdataGridViewDades.CurrentRow.Cells[0].Value = true;//Marcamos la casilla de la fila que estamos actualmente
                    }
                }
                btDocAceptar1.PerformClick();//Simula hacer el Click en el botón btDocAceptar
            }
            else
            {
                // Single selection closes with OK, and Browser_FormClosing then builds _Codigo.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// A double click on a data row accepts. In multiple selection a double click on the
        /// "selected" column is left to toggle the mark instead.
        /// </summary>
        private void ewdataGridViewDades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (_Seleccion_Multiple)
                {
                    if (ewdataGridViewDades.Columns[ewdataGridViewDades.CurrentCell.ColumnIndex].Name != "selected")
                    {
                        btDocAceptar1.PerformClick();
                    }
                }
                else
                {
                    btDocAceptar1.PerformClick();
                }
            }
        }

        /// <summary>
        /// Form-level keys: Enter accepts just as in the grid's PreviewKeyDown. Enter on an empty
        /// grid is swallowed. Up and Down without modifiers are passed to the grid from other
        /// controls.
        /// </summary>
        protected internal void Browser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ewdataGridViewDades.Rows.Count > 0)
            {
                if (timerexecutaconsulta.Enabled)
                {
                    timerexecutaconsulta.Enabled = false;
                    Filtrar(timerexecutaconsulta._Selcol, timerexecutaconsulta._Force, true, "");
                }
                if (ewdataGridViewDades.Rows.Count > 0)
                {
                    SelCodigoEnter();
                }
            }
            else if (e.KeyCode == Keys.Return && ewdataGridViewDades.Rows.Count == 0)
            {
                e.Handled = e.SuppressKeyPress = true;
            }
            if (!_NoCapturarUpDown)
            {
                if (e.KeyCode == Keys.Up && e.Modifiers == Keys.None)
                {
                    // _oActiveControl is set and cleared by the grid's Enter and Leave. Arrows
                    // pressed while the grid has focus are left alone so each press moves only one
                    // row. _NoCapturarUpDown turns this forwarding off.
                    if (_oActiveControl == null || !(_oActiveControl.Equals(ewdataGridViewDades)))
                    {
                        ewdataGridViewDades.Focus();
                        SendKeys.Send("{UP}");
                    }
                }
                if (e.KeyCode == Keys.Down && e.Modifiers == Keys.None)
                {
                    if (_oActiveControl == null || !(_oActiveControl.Equals(ewdataGridViewDades)))
                    {
                        ewdataGridViewDades.Focus();
                        SendKeys.Send("{DOWN}");
                    }
                }
            }
        }

        private void ewdataGridViewDades_Enter(object sender, EventArgs e)
        {
            _oActiveControl = ewdataGridViewDades;
        }

        /// <summary>
        /// On leaving the grid, hides the focus mark on the filter whose _Campo matches the current
        /// column.
        /// </summary>
        private void ewdataGridViewDades_Leave(object sender, EventArgs e)
        {
            _oActiveControl = null;
            if (ewdataGridViewDades.CurrentCell != null && splitContainer2.Panel1.Controls.Count > 0)
            {
                foreach (Control loItem in splitContainer2.Panel1.Controls)
                {
                    if (loItem.GetType() == typeof(FrameFilter))
                    {
                        FrameFilter loFrameFilter = (FrameFilter)loItem;
                        if (ewdataGridViewDades.CurrentCell.OwningColumn.DataPropertyName.ToLower() == loFrameFilter._Campo.ToLower())
                        {
                            loFrameFilter._FocoVisible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignored with no current cell, no rows, while _bCarregant is true or while
        /// noCanviarColumnIndex is set, so loading does not overwrite the remembered column.
        /// </summary>
        private void ewdataGridViewDades_CurrentCellChanged(object sender, EventArgs e)
        {
            if (ewdataGridViewDades.CurrentCell == null) { return; }
            if (ewdataGridViewDades.Rows.Count == 0) { return; }
            if (_bCarregant || noCanviarColumnIndex) { return; }

            _nCol = ewdataGridViewDades.CurrentCell.ColumnIndex;
            timerexecutaconsulta._Selcol = _nCol;

            foreach (Control loItem in splitContainer2.Panel1.Controls)
            {
                if (loItem.GetType() == typeof(FrameFilter))
                {
                    FrameFilter loFrameFilter = (FrameFilter)loItem;
                    FrameFilter loFrameFilterHeader = null;
                    if (ewpanelCabecera.Controls.ContainsKey(loFrameFilter.Name))
                    {
                        loFrameFilterHeader = (FrameFilter)ewpanelCabecera.Controls[loFrameFilter.Name];
                    }
                    string lcTag = "";
                    if (ewdataGridViewDades.CurrentCell.OwningColumn.Tag != null)
                    {
                        lcTag = ewdataGridViewDades.CurrentCell.OwningColumn.Tag.ToString();
                    }
                    // A filter matches by the column's DataPropertyName or, for unbound columns,
                    // its Tag, both compared case-insensitively with _Campo. Only the matching
                    // filter's header copy stays visible.
                    if (ewdataGridViewDades.CurrentCell.OwningColumn.DataPropertyName.ToLower() == loFrameFilter._Campo.ToLower() || lcTag.ToLower() == loFrameFilter._Campo.ToLower())
                    {
                        loFrameFilter._FocoVisible = true;
                        if (loFrameFilterHeader != null)
                        {
                            loFrameFilterHeader.Visible = true;
                            loFrameFilterHeader.BringToFront();
                        }
                    }
                    else
                    {
                        loFrameFilter._FocoVisible = false;
                        if (loFrameFilterHeader != null)
                        {
                            loFrameFilterHeader.Visible = false;
                        }
                    }
                }
            }
            // Positions are saved and the extensions refreshed after every real column change.
            _GuardarPosExtensiones();
            _Extensiones_Refresh();
        }

        /// <summary>
        /// Re-runs the query of the browserextpos panel when one exists.
        /// </summary>
        public void _BrowserExtPos_Refresh()
        {
            if (browserextpos != null)
            {
                browserextpos._Requery();
            }
        }
        /// <summary>
        /// Skipped while the filter panel is expanded with ExtensionFilters on. Each extension must
        /// be a BrowserPropiedadesExtendidas, or the cast throws.
        /// </summary>
        public void _Extensiones_Refresh()
        {
            if (buttonPlegar.Visible && ExtensionFilters) { return; }
            if (_Extensiones_Visible)
            {
                foreach (KeyValuePair<string, IBrowserPropiedadesExtendidas> loItemGral in _Extensiones)
                {
                    BrowserPropiedadesExtendidas loItem = (BrowserPropiedadesExtendidas)loItemGral.Value;
                    if (ewdataGridViewDades.CurrentRow != null)
                    {
                        // The grid rows are bound through DataRowView, so the underlying DataRow
                        // is passed on; it is null when there is no current row.
                        loItem._CurrentRow = ((DataRowView)ewdataGridViewDades.CurrentRow.DataBoundItem).Row;
                    }
                    else
                    {
                        loItem._CurrentRow = null;
                    }
                    loItem._Clave = _Clave;
                    loItem._CurrentCellChanged(ewdataGridViewDades, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Switches intermediate search only on filters of _Tipo "String". It re-filters when
        /// automatic filtering is on and _bCarregant is false, and always saves the setting.
        /// </summary>
        private void ewcheckboxBusqInter_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control loItem in splitContainer2.Panel1.Controls)
            {
                if (loItem is FrameFilter && ((FrameFilter)loItem)._Tipo == "String")
                {
                    ((FrameFilter)loItem).BusquedaIntermedia(ewcheckboxBusqInter.Checked);
                }
            }
            if (_bFiltroAutomatico)
            {
                if (!buttonPlegar.Visible || !ExtensionFilters)
                {
                    ewdataGridViewDades.Focus();
                }
                if (!_bCarregant)
                {
                    Filtrar();
                }
            }

            FUNCTIONS._GuardarConfigIni("[BUSQUEDAINTERMEDIA]", ewcheckboxBusqInter.Checked.ToString().ToUpper());
        }

        private void btFiltros_Click(object sender, EventArgs e)
        {
            // A visible fold button means the panel is expanded, so the button collapses it;
            // otherwise it expands it.
            AmagaPanelFiltres(buttonPlegar.Visible);
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (_TipoFormulario == _TiposFormulario.Normal)
            {
                ewdataGridViewDades.Focus();
            }
        }

        /// <summary>
        /// Opens the saved-queries editor on the current query. After it returns, the form reloads
        /// the query list, resets, applies the default query, restarts and expands the filter
        /// panel, in that order.
        /// </summary>
        private void btManteConsultas_Click(object sender, EventArgs e)
        {
            _oConsultasBrowsers._Show(ewcomboboxConsultas.Text);
            CargarObjetoConsultasBrowser();
            _ResetAllBrowser();
            _ConsultaPredeterminada();
            _IniciarBrowser(true);
            AmagaPanelFiltres(false);
        }
        #endregion
    }
}
