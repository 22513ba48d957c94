/*
 * Event handlers and helpers for a data browser control. They cover unmarking rows, a side panel
 * with three tabs that can be pinned to the left or float over the filters, a drag splitter that
 * sets the panel's width, and loading, applying and restoring saved custom queries. The handlers
 * share state through fields such as paneldocked, mouseonbuttonpanel, movesplitpanels, isLoading,
 * browserdata and the consultasBrowsers object. CargarObjetoConsultasBrowser has to run before the
 * query methods, because they all read consultasBrowsers and the restore path reads the
 * browserDataPersonalizadas snapshot it takes. Applying a query follows a fixed order: reset
 * filters, load the query into browserdata, then MontarGrid, CargarFiltros and
 * SetColumnsProperties, with isLoading forced to true and then put back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.db;
namespace brinoria.formul.UserControls
{
    public partial class BrowserUserControl : UserControl, IBrowserUIExtended
    {
        #region Eventos
        /// <summary>
        /// Replaces both code dictionaries with new empty instances instead of clearing them, then
        /// unchecks the "selected" cell of each grid row and the select-all header checkbox.
        /// </summary>
        private void ewbuttonDesmarcarTodo_Click(object sender, EventArgs e)
        {
            _Codigo_List = new Dictionary<string, object>();
            _Codigo_List_Desmarcado = new Dictionary<string, object>();
            foreach (DataGridViewRow dgvr in ewdataGridViewDades.Rows)
            {
                // Rows whose Index is -1 are skipped; only rows with a real index get their cell
                // written.
                if (dgvr.Index > -1)
                    dgvr.Cells["selected"].Value = false;
            }
            ewcheckboxSelTodosCap.Checked = false;
        }

        /// <summary>
        /// Builds the shortcut help text line by line and shows it in an information box.
        /// </summary>
        private void ewbuttonKeysInfo_Click(object sender, EventArgs e)
        {
            StringBuilder msg = new StringBuilder();

            msg.AppendLine("Teclas rápidas aplicables a los filtros.");
            msg.AppendLine("");

            // The Ctrl+digit and Shift+Ctrl+digit lines appear only when browserProperties exists
            // and MostrarNumeroFiltro is true; with null properties they are left out.
            if (browserProperties != null && browserProperties.MostrarNumeroFiltro)
            {
                msg.AppendLine("Ctrl+1, 2, ..., 9 -> Pasa el foco al correspondiente filtro anterior al 10º.");
                msg.AppendLine("Shift+Ctrl+1, 2, ..., 9 -> Pasa el foco al correspondiente filtro a partir del 11º hasta el 20º.");
            }

            msg.AppendLine("Ctrl+Alt+T -> Búsqueda por contiene.");
            msg.AppendLine("Ctrl+Alt+U -> Filtrar automáticamente.");
            msg.AppendLine("Ctrl+Alt+M -> Marcar/Desmarcar todo.");
            msg.AppendLine("Ctrl+Alt+F -> Aplicar filtros.");
            msg.AppendLine("Ctrl+Alt+R -> Borrar filtros.");
            msg.AppendLine("Ctrl+Alt+I -> Muestra este mensaje.");

            FUNCTIONS._MessageBox(msg.ToString(), "Información sobre teclas rápidas", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Each tab button opens the side panel at a fixed tab index: 0 for advanced, 1 for options
        /// and 2 for custom queries. SetButtonColor relies on the same numbering.
        /// </summary>
        private void ewbuttonAvanzadas_Click(object sender, EventArgs e)
        {
            MostrarPanelPanels(0);
        }

        /// <summary>
        /// Tab index 1, the options page.
        /// </summary>
        private void ewbuttonOpciones_Click(object sender, EventArgs e)
        {
            MostrarPanelPanels(1);
        }
        /// <summary>
        /// Tab index 2, the custom queries page.
        /// </summary>
        private void ewbuttonPersonalizadas_Click(object sender, EventArgs e)
        {
            MostrarPanelPanels(2);
        }

        /// <summary>
        /// Pressing on the splitter starts a drag: movesplitpanels turns on and the splitter
        /// darkens until MouseUp clears both.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            panelSplit.BackColor = Color.Silver;
            movesplitpanels = true;
        }

        /// <summary>
        /// Ends the drag begun in panel1_MouseDown and restores the idle splitter colour.
        /// </summary>
        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            panelSplit.BackColor = Color.LightGray;
            movesplitpanels = false;
        }

        private void panelSplit_MouseMove(object sender, MouseEventArgs e)
        {
            if (movesplitpanels)
            {
                // e.X is relative to the splitter, so panelSplit.Left + e.X is the cursor's
                // position in the splitter's parent. For example, Left 200, X 10 and Width 6 give
                // a panel width of 200 + 10 + 6 - 4 = 212.
                ewpanelPanels.Width = panelSplit.Left + e.X + panelSplit.Width - 4;
            }
        }


        /// <summary>
        /// Auto-hide for the floating panel. It hides only when the panel is not pinned and the
        /// mouse is not over the tab buttons, which buttonpanel_MouseEnter/Leave track. Losing
        /// focus to one of those buttons therefore leaves the panel to the button's own handler.
        /// </summary>
        private void ewpanelPanels_Leave(object sender, EventArgs e)
        {
            if (!paneldocked && !mouseonbuttonpanel)
            {
                ewpanelPanels.Visible = false;
                SetButtonColor(false);
            }
        }

        /// <summary>
        /// tabindex 0 to 2 selects a tab; -1 only re-applies the docked or floating layout without
        /// changing the tab. In floating mode, clicking the button of the tab that is already
        /// showing hides the panel and returns, so the same button toggles the panel.
        /// </summary>
        private void MostrarPanelPanels(int tabindex)
        {
            // si el panel flotante esta activo y esta visible y ademas estamos sobre la misma pestaña
            // al hacer clic en el boton se oculta (cerrar el panel flotante)
            if (tabindex!=-1 && !paneldocked && ewpanelPanels.Visible && ewtabcontrolPanels.SelectedTab == ewtabcontrolPanels.TabPages[tabindex])
            {
                SetButtonColor(false);
                ewpanelPanels.Visible = false;
                return;
            }

            // Layout on the filters panel is suspended while dock style and z-order change, and
            // resumed at the end.
            ewpanelFiltros.SuspendLayout();
            if (!paneldocked)
            {
                // When not pinned, the floating checkbox decides the style: unchecked docks the
                // panel at the left beside the filters, checked sets DockStyle.None so it overlays
                // them.
                if (ewcheckboxPanelFlotante.Checked == false)
                {
                    if (ewpanelPanels.Dock != DockStyle.Left)
                    {
                        ewpanelPanels.Dock = DockStyle.Left;
                        // WinForms docks controls in reverse z-order. Sending the button strip to
                        // the back after the panel places it behind the panel in that order.
                        ewpanelPanels.SendToBack();
                        ewFlowLayoutPanelButtonsPanels.SendToBack();
                    }
                }
                else
                    ewpanelPanels.Dock = DockStyle.None;
            }

            // A floating panel is brought to the front so it draws over the filters, and its tab
            // control is re-fitted.
            if (ewpanelPanels.Dock == DockStyle.None)
            {
                ewpanelPanels.BringToFront();
                Resize_ewpanelPanels();
            }

            // With -1 the selected tab and button colours are left unchanged.
            if (tabindex != -1)
            {
                SetButtonColor(true, tabindex);
                ewtabcontrolPanels.SelectedTab = ewtabcontrolPanels.TabPages[tabindex];
            }

            // A call with -1 during loading does not make the panel visible; every other call
            // does.
            if (tabindex != -1 || !isLoading)
                ewpanelPanels.Visible = true;

            // Focusing the tab control puts focus inside the panel, so a later focus change raises
            // ewpanelPanels_Leave.
            ewtabcontrolPanels.Focus();
            ewpanelFiltros.ResumeLayout();
        }

        /// <summary>
        /// Flips the pinned state and persists it straight away through
        /// OpcionesConfiguracion_Guardar.
        /// </summary>
        private void ewbuttonAcoplarPanel_Click(object sender, EventArgs e)
        {
            Dock_ewpanelPanels(!paneldocked);
            OpcionesConfiguracion_Guardar();
        }
        /// <summary>
        /// Sets paneldocked and switches the pin button between two looks. Unpinned shows a pushpin
        /// icon and a hidden floating panel. Pinned shows a red "X" and a panel docked at the left.
        /// </summary>
        private void Dock_ewpanelPanels(Boolean dock)
        {
            paneldocked = dock;
            if (dock == false)
            {
                // SetButtonColor writes straight into the buttons' style objects, so it is skipped
                // while ewbuttonAvanzadas has none yet.
                if (ewbuttonAvanzadas._PropiedadesDeEstilos != null)
                    SetButtonColor(false);

                ewpanelPanels.Dock = DockStyle.None;

                // When unpinned, the panel starts hidden and the button strip stays visible as the
                // only way to open it.
                ewFlowLayoutPanelButtonsPanels.Visible = true;
                ewpanelPanels.Visible = false;


                ewbuttonAcoplarPanel.Image = global::brinoria.images.Properties.Resources.icon_pushpin_16;
                ewbuttonAcoplarPanel.BackColor = SystemColors.Control;
                ewbuttonAcoplarPanel.Text = "";
                ewbuttonAcoplarPanel._ToolTip.SetToolTip(ewbuttonAcoplarPanel, "Acoplar panel");
            }
            else
            {
                // Docking uses the same SendToBack order as MostrarPanelPanels so that the strip
                // and the panel end up in matching positions.
                ewpanelPanels.Visible = true;

                ewpanelPanels.Dock = DockStyle.Left;
                ewpanelPanels.SendToBack();
                ewFlowLayoutPanelButtonsPanels.SendToBack();

                ewbuttonAcoplarPanel.Image = null;
                ewbuttonAcoplarPanel.BackColor = System.Drawing.Color.Red;
                ewbuttonAcoplarPanel.Text = "X";
                ewbuttonAcoplarPanel.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                ewbuttonAcoplarPanel._ToolTip.SetToolTip(ewbuttonAcoplarPanel, "Desacoplar panel");
            }

            Resize_ewpanelPanels();
        }

        /// <summary>
        /// Re-fits the tab control height, then sets its width to the panel width minus the
        /// splitter width minus 2. A 300 px panel with a 6 px splitter gives 292.
        /// </summary>
        private void ewpanelPanels_Resize(object sender, EventArgs e)
        {
            Resize_ewpanelPanels();

            ewtabcontrolPanels.Width = ewpanelPanels.Width - panelSplit.Width - 2;
        }
        /// <summary>
        /// The side panel's height follows the control's height on each resize, before the
        /// extensions are refreshed.
        /// </summary>
        private void BrowserUserControl_Resize(object sender, EventArgs e)
        {
            ewpanelPanels.Height = Height;

            _Extensiones_Refresh();
        }

        /// <summary>
        /// Sets the tab control to the panel's height plus 21. A 400 px panel gives 421, so the tab
        /// control extends 21 px past the panel's bottom edge.
        /// </summary>
        private void Resize_ewpanelPanels()
        {
            // Se tiene margen sobre el tabcontrol y esto lo ajustamos
            // para que se pegue arriba y no quede el margen de empresa
            ewtabcontrolPanels.Top = 0;
            ewtabcontrolPanels.Left = 0;

            // 20 por el label del titulo + 1 por el refector
            ewtabcontrolPanels.Height = ewpanelPanels.Height + 21;
        }

        /// <summary>
        /// First resets all three tab buttons to ewbuttonKeysInfo's colours and sets the green pin
        /// image. Then, when selected is true, it highlights one button.
        /// </summary>
        private void SetButtonColor(bool selected, int tabindex = -1)
        {
            // Restablecemos los colores de las pesatañas
            ewbuttonAvanzadas._PropiedadesDeEstilos._ColorFondoClaro = ewbuttonKeysInfo._PropiedadesDeEstilos._ColorFondoClaro;
            ewbuttonAvanzadas._PropiedadesDeEstilos._ColorFondoOscuro = ewbuttonKeysInfo._PropiedadesDeEstilos._ColorFondoOscuro;
            ewbuttonAvanzadas._PropiedadesDeEstilos._ColorFuente = ewbuttonKeysInfo._PropiedadesDeEstilos._ColorFuente;

            ewbuttonOpciones._PropiedadesDeEstilos._ColorFondoClaro = ewbuttonKeysInfo._PropiedadesDeEstilos._ColorFondoClaro;
            ewbuttonOpciones._PropiedadesDeEstilos._ColorFondoOscuro = ewbuttonKeysInfo._PropiedadesDeEstilos._ColorFondoOscuro;
            ewbuttonOpciones._PropiedadesDeEstilos._ColorFuente = ewbuttonKeysInfo._PropiedadesDeEstilos._ColorFuente;

            ewbuttonPersonalizadas._PropiedadesDeEstilos._ColorFondoClaro = ewbuttonKeysInfo._PropiedadesDeEstilos._ColorFondoClaro;
            ewbuttonPersonalizadas._PropiedadesDeEstilos._ColorFondoOscuro = ewbuttonKeysInfo._PropiedadesDeEstilos._ColorFondoOscuro;
            ewbuttonPersonalizadas._PropiedadesDeEstilos._ColorFuente = ewbuttonKeysInfo._PropiedadesDeEstilos._ColorFuente;

            pictureIconoVerdeGris.Image = global::brinoria.images.Properties.Resources.chincheta_verde;
            pictureIconoVerdeGris.BringToFront();

            // tabindex 0 picks Avanzadas and switches the pin to grey, 1 picks Opciones, and any
            // other value, including the default -1, picks Personalizadas.
            if (selected)
            {
                // Una vez restablecidos seleccionamos la que esta activa
                ewbutton button = null;

                if (tabindex == 0)
                {
                    button = ewbuttonAvanzadas;

                    pictureIconoVerdeGris.Image = global::brinoria.images.Properties.Resources.chincheta_gris;
                    pictureIconoVerdeGris.BringToFront();
                }
                else if (tabindex == 1)
                    button = ewbuttonOpciones;
                else
                    button = ewbuttonPersonalizadas;

                // The highlight uses the tab control's mouse-down light colour for both gradient
                // ends with white text.
                if (button != null)
                {
                    button._PropiedadesDeEstilos._ColorFondoClaro = ewtabcontrolPanels._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    button._PropiedadesDeEstilos._ColorFondoOscuro = ewtabcontrolPanels._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    button._PropiedadesDeEstilos._ColorFuente = Color.White;
                }
            }
        }

        private void ewbuttonOpciones_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void ewbuttonOpciones_Enter(object sender, EventArgs e)
        {
        }

        private void panelSplit_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// mouseonbuttonpanel is read only by ewpanelPanels_Leave to decide whether to hide the
        /// floating panel.
        /// </summary>
        private void buttonpanel_MouseEnter(object sender, EventArgs e)
        {
            mouseonbuttonpanel = true;
        }

        private void buttonpanel_MouseLeave(object sender, EventArgs e)
        {
            mouseonbuttonpanel = false;
        }

        /// <summary>
        /// Re-lays out the panel with -1 so the current tab stays selected, then saves the options.
        /// </summary>
        private void ewcheckboxPanelFlotante_CheckedChanged(object sender, EventArgs e)
        {
            MostrarPanelPanels(-1);

            OpcionesConfiguracion_Guardar();
        }
        /// <summary>
        /// Adds or removes the "  &amp;N.- " prefix on each FrameFilter title, numbering the
        /// filters in the order they sit in ewpanelFiltros.Controls.
        /// </summary>
        private void ewcheckboxNumeroFiltro_CheckedChanged(object sender, EventArgs e)
        {
            int nfiltro = 0;
            // Returns during loading, so setting the checkbox while isLoading is true neither
            // renumbers the titles nor saves.
            if (isLoading == true)
                return;

            foreach (var item in ewpanelFiltros.Controls)
            {
                if (item is FrameFilter)
                {
                    FrameFilter ff = (FrameFilter)item;
                    nfiltro++;

                    // The choice reads browserProperties.MostrarNumeroFiltro, not the checkbox's
                    // Checked value. When browserProperties is null, the else branch strips the
                    // prefixes.
                    if (browserProperties != null && browserProperties.MostrarNumeroFiltro == false)
                        ff._Titulo = "  &" + nfiltro.ToString() + ".- " + ff._Titulo;
                    else
                    {
                        // Skips the three characters ".- ". For "  &3.- Cliente", pos is 4 and
                        // Substring(7) gives "Cliente"; for "  &12.- X", pos is 5 and the result
                        // is "X".
                        int pos = ff._Titulo.IndexOf(".-");
                        if (pos > -1)
                            ff._Titulo = ff._Titulo.Substring(pos + 3);
                    }
                }
            }
            OpcionesConfiguracion_Guardar();
        }

        /// <summary>
        /// Opens the query maintenance dialog on the code of the current row, or on "" when no row
        /// is current. Afterwards it reloads the query list and default query and updates the tab
        /// icon.
        /// </summary>
        private void btManteConsultas_Click(object sender, EventArgs e)
        {
            string codigoConsulta = "";
            DataGridViewRow currentrow = ewgridPersonalizadas.CurrentRow;
            if(currentrow!=null)
                codigoConsulta = currentrow.Cells["codigo"].Value.ToString();

            consultasBrowsers._Show(codigoConsulta);


            // Called with the default lResetFilter = true, so the list is rebound and the default
            // query is applied again after the dialog closes.
            ConsultaPredeterminada();

            _tabPageFiltros_ActualizarIcono();
        }

        /// <summary>
        /// Prepares consultasBrowsers, which every query method in this class uses, so it has to
        /// run first.
        /// </summary>
        private void CargarObjetoConsultasBrowser()
        {
            // The snapshot of the browser data is taken only once, when the field is still null.
            // ewbuttonRestaurarOriginal_Click later copies it back as the original query.
            if (browserDataPersonalizadas == null)
            {
                browserDataPersonalizadas = _BrowserData._Clone();
            }

            // A new ConsultasBrowsers is created on each call and filled with the database, table,
            // title, browser code and key of the current browserdata.
            consultasBrowsers = new ConsultasBrowsers();

            consultasBrowsers._DataBaseConsulta = browserdata._DataBase;
            consultasBrowsers._TablaConsulta = tablaConf;
            consultasBrowsers._TituloBrowser = _Titulo;
            consultasBrowsers._Codigo = codibrowser;
            consultasBrowsers._ForzarShowDialog = true;
            consultasBrowsers._BrowserClave = browserdata._Clave;
        }

        /// <summary>
        /// Fills the custom query grid and applies a query. With lResetFilter true it applies the
        /// default query and resets the filters. With false it keeps the selected query and the
        /// existing data source, and filters again at the end.
        /// </summary>
        private void ConsultaPredeterminada(bool lResetFilter = true)
        {
            string selectedCodConsulta= "";
            // The null-conditional chain gives null when the grid, its current row or the cell
            // value is missing.
            selectedCodConsulta = ewgridPersonalizadas?.CurrentRow?.Cells["codigo"]?.Value?.ToString();

            String tablaParaConsulta = tablaConf;
            if (!String.IsNullOrWhiteSpace(tablaParaConsulta))
            {
                // Keeps only the first word of tablaConf when it has several. For example,
                // "clientes c" becomes "clientes".
                String[] tablassplit = tablaParaConsulta.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (tablassplit.GetLength(0) > 1)
                    tablaParaConsulta = tablassplit[0];
            }

            consultasBrowsers._TablaConsulta = tablaParaConsulta;
            DataTable dtres = consultasBrowsers._GetDataTableConsultasByTabla();

            // The grid is rebound when resetting or when it has no source yet; otherwise the old
            // binding, including its current row, stays.
            if (lResetFilter || ewgridPersonalizadas.DataSource == null)
                ewgridPersonalizadas.DataSource = dtres;

            ewgridPersonalizadas.AllowUserToAddRows = false;
            ewgridPersonalizadas.AllowUserToDeleteRows = false;
            ewgridPersonalizadas.AllowUserToOrderColumns = false;
            ewgridPersonalizadas.AllowUserToResizeRows = false;
            ewgridPersonalizadas.ReadOnly = true;
            ewgridPersonalizadas.RowHeadersVisible = false;
            DataGridViewColumn dgvc;

            dgvc = ewgridPersonalizadas.Columns["codigo"];
            if (dgvc != null)
            {
                dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                dgvc.HeaderText = "Código";
            }

            dgvc = ewgridPersonalizadas.Columns["nombre"];
            if (dgvc != null)
            {
                dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvc.HeaderText = "Nombre";
            }
            dgvc = ewgridPersonalizadas.Columns["predet"];
            if (dgvc != null)
            {
                dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                dgvc.HeaderText = "Predet.";
            }

            // Resetting, or having nothing selected, uses the default query's code. For example,
            // lResetFilter false with "Q2" selected keeps "Q2", while true always looks up the
            // default.
            string codigoConsulta = lResetFilter || String.IsNullOrWhiteSpace(selectedCodConsulta) ? consultasBrowsers._GetConsultaPredeterminadaCodigo() : selectedCodConsulta;

            if (!String.IsNullOrWhiteSpace(codigoConsulta))
            {
                // Single quotes are doubled for DataTable.Select. The query is applied only when
                // its code is in the list just loaded.
                if (dtres.Select(String.Format("codigo='{0}'", codigoConsulta.Replace("'", "''"))).Count() > 0)
                {
                    if (lResetFilter)
                    {
                        ResetFiltros(false, false);
                    }

                    CargarConsultaPersonalizadaCodigo(codigoConsulta);

                    // estabaCargando is always false inside this block. isLoading is forced to
                    // true while the grid and filters are rebuilt, then set back to false.
                    if (!isLoading)
                    {
                        bool estabaCargando = isLoading;

                        isLoading = true;
                        MontarGrid("");

                        // resetFiltros temporarily takes lResetFilter for CargarFiltros and is
                        // restored afterwards.
                        bool resetfiltros_anterior = resetFiltros;
                        resetFiltros = lResetFilter;
                        CargarFiltros();
                        resetFiltros = resetfiltros_anterior;

                        SetColumnsProperties();

                        isLoading = estabaCargando;
                    }

                    // With lResetFilter false the filters were not cleared, so Filtrar runs them
                    // again on the rebuilt grid.
                    if (!lResetFilter)
                    {
                        Filtrar();
                    }
                }
            }
        }

        private void ewcomboboxConsultas_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the entries into a new dictionary, so later Clear calls on either dictionary do
        /// not affect the other.
        /// </summary>
        Dictionary<string, string> ColumnsImageFieldCopy(Dictionary<string, string> origen)
        {
            Dictionary<string, string> copia = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> kvp in origen)
            {
                copia.Add(kvp.Key, kvp.Value);
            }

            return copia;
        }
        /// <summary>
        /// The copy holds references to the same Image instances as the source; the images
        /// themselves are not duplicated.
        /// </summary>
        Dictionary<string, System.Drawing.Image> ListImagesFieldsCopy(Dictionary<string, System.Drawing.Image> origen)
        {
            Dictionary<string, System.Drawing.Image> copia = new Dictionary<string, System.Drawing.Image>();

            foreach (KeyValuePair<string, System.Drawing.Image> kvp in origen)
            {
                copia.Add(kvp.Key, kvp.Value);
            }
            return copia;
        }
        /// <summary>
        /// Applies the query in the current row of the custom query grid. It does nothing when that
        /// grid has no rows.
        /// </summary>
        private void ewbuttonAplicarPersonalizada_Click(object sender, EventArgs e)
        {
            if (ewgridPersonalizadas.Rows.Count == 0)
                return;

            ResetFiltros(false, false);
            bool estabacargando = isLoading;

            isLoading = true;
            // The image column settings are backed up only when they are non-empty, so an earlier
            // backup survives an empty state. ewbuttonRestaurarOriginal_Click copies these backups
            // back.
            if (_ColumnsImageField.Count > 0)
            {
                columnsImageField = ColumnsImageFieldCopy(_ColumnsImageField);
            }
            if (_ListImagesFields.Count > 0)
            {
                listImagesFields = ListImagesFieldsCopy(_ListImagesFields);
            }
            // The live image settings are cleared before the custom query loads.
            _ColumnsImageField.Clear();
            _ListImagesFields.Clear();

            // Reads the code from the current row of the query grid.
            string codigoConsulta = ewgridPersonalizadas.CurrentRow.Cells["codigo"].Value.ToString();
            CargarConsultaPersonalizadaCodigo(codigoConsulta);

            MontarGrid("");
            CargarFiltros();

            SetColumnsProperties();

            // Only the first extension is checked against the columns of the rebuilt grid. A
            // missing field shows a warning but does not stop the process.
            if (_Extensiones.Count > 0)
            {
                if (!_Extensiones.First().Value._ValidateRequiredFields(ewdataGridViewDades.Columns))
                {
                    // Si no contiene los campos que indico el usuario para mostrar las extensiones informamos
                    FUNCTIONS._MessageBox("El resultado de la consulta no contine todos los campos necesarios para mostrar la informacion adicional." + Environment.NewLine + Environment.NewLine + "No se mostrarán datos en la información adicional.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                }
            }

            _tabPageFiltros_ActualizarIcono();

            isLoading = estabacargando;
        }

        /// <summary>
        /// Loads a saved query by code into browserdata. Nothing changes when the query has text
        /// but consultasBrowsers._Claves is empty. When the query text is empty or whitespace, that
        /// value is stored and the key falls back to "CODIGO".
        /// </summary>
        void CargarConsultaPersonalizadaCodigo(string codigoConsulta)
        {
            // The query text is read here only to decide the branch; it is read again after
            // browserdata._Reset.
            string consultaLeida = consultasBrowsers._GetConsultaByCodigo(codigoConsulta, true);

            if (!String.IsNullOrWhiteSpace(consultaLeida))
            {
                // _Claves is read from consultasBrowsers after the lookup above, which is what
                // fills it for this code.
                if (String.IsNullOrWhiteSpace(consultasBrowsers._Claves) == false)
                {

                    nombreConsulta = consultasBrowsers._Nombre;

                    bool estabacargando = isLoading;

                    isLoading = true;

                    // Borra modificaciones de conf (Campo clave y columnos imagenes)
                    // Por si la consulta seleccionada no tiene campo 'clave'
                    browserdata._Reset();

                    // The reset clears the query as well, so the text is fetched again and stored
                    // along with the key and column configuration.
                    browserdata._ConsultaPersonalizada = consultasBrowsers._GetConsultaByCodigo(codigoConsulta, true);

                    browserdata._Clave = consultasBrowsers._Claves;

                    browserdata._ColumnsConfig = consultasBrowsers._ColumnsConfig;

                    isLoading = estabacargando;

                    // otherConf keeps the loaded query's code;
                    // SeleccionarConsultaPersonalizadaCodigo uses it for highlighting, and
                    // CargarVistaConf takes it as an argument.
                    otherConf = consultasBrowsers._Codigo;

                    CargarVistaConf(otherConf);

                    // isLoading has already been restored here. If it was false and the value
                    // changes, setting Checked runs ewcheckboxNumeroFiltro_CheckedChanged, which
                    // renumbers the titles and saves.
                    if (browserProperties != null)
                    {
                        ewcheckboxNumeroFiltro.Checked = browserProperties.MostrarNumeroFiltro;
                        ewcheckboxEjecutarFiltroDesdeBoton.Checked = browserProperties.EjecutarFiltroDesdeBoton;
                        ewcheckboxOcultarRegistrosTotales.Checked = browserProperties.OcultarRegistrosTotales;
                    }

                    browserdata._SortColumn = sortColumn;
                    browserdata._SortColumnDirection = sortColumnDirection;

                    // Selecciona la consulta en el grid pra identificar cual es
                    SeleccionarConsultaPersonalizadaCodigo();
                }
            }
            else
            {
                // consultaLeida is null, empty or whitespace on this branch.
                browserdata._ConsultaPersonalizada = consultaLeida;
                browserdata._Clave = "CODIGO";
            }
        }

        /// <summary>
        /// Same steps as CargarConsultaPersonalizadaCodigo but looked up by name. It does not copy
        /// _ColumnsConfig, and it highlights rows by name instead of by code.
        /// </summary>
        void CargarConsultaPersonalizada(string nombreconsulta)
        {
            browserdata._ConsultaPersonalizada = consultasBrowsers._GetConsultaByName(nombreconsulta, true);

            // browserdata._ConsultaPersonalizada is assigned before the check, so an empty result
            // stays stored on the else branch.
            if (!String.IsNullOrWhiteSpace(browserdata._ConsultaPersonalizada))
            {
                if (String.IsNullOrWhiteSpace(consultasBrowsers._Claves) == false)
                {

                    nombreConsulta = nombreconsulta;

                    bool estabacargando = isLoading;

                    isLoading = true;

                    // Borra modificaciones de conf (Campo clave y columnos imagenes)
                    // Por si la consulta seleccionada no tiene campo 'clave'
                    browserdata._Reset();

                    // Read again because browserdata._Reset above clears it.
                    browserdata._ConsultaPersonalizada = consultasBrowsers._GetConsultaByName(nombreconsulta, true);
                    browserdata._Clave = consultasBrowsers._Claves;

                    isLoading = estabacargando;

                    otherConf = consultasBrowsers._Codigo;

                    CargarVistaConf(otherConf);

                    if (browserProperties != null)
                    {
                        ewcheckboxNumeroFiltro.Checked = browserProperties.MostrarNumeroFiltro;
                        ewcheckboxEjecutarFiltroDesdeBoton.Checked = browserProperties.EjecutarFiltroDesdeBoton;
                        ewcheckboxOcultarRegistrosTotales.Checked = browserProperties.OcultarRegistrosTotales;
                    }

                    browserdata._SortColumn = sortColumn;
                    browserdata._SortColumnDirection = sortColumnDirection;

                    // Selecciona la consulta en el grid pra identificar cual es
                    SeleccionarConsultaPersonalizada();
                }
            }
            else
            {
                // Only the key falls back; the empty query text assigned at the start is kept.
                browserdata._Clave = "CODIGO";
            }
        }

        /// <summary>
        /// Colours light green each row whose trimmed "codigo" equals the trimmed otherConf, and
        /// gives every other row the grid's background colour.
        /// </summary>
        private void SeleccionarConsultaPersonalizadaCodigo()
        {
            foreach (DataGridViewRow dgvr in ewgridPersonalizadas.Rows)
            {
                if (dgvr.Cells["codigo"].Value.ToString().Trim() == otherConf.Trim())
                    dgvr.DefaultCellStyle.BackColor = Color.LightGreen;
                else
                {
                    dgvr.DefaultCellStyle.BackColor = ewgridPersonalizadas.BackgroundColor;
                }
            }
        }

        /// <summary>
        /// Matches on the trimmed "nombre" instead. With nombreConsulta set to "", as the restore
        /// button does, only rows with a blank name turn green, which in effect clears the
        /// highlight.
        /// </summary>
        private void SeleccionarConsultaPersonalizada()
        {
            foreach (DataGridViewRow dgvr in ewgridPersonalizadas.Rows)
            {
                if (dgvr.Cells["nombre"].Value.ToString().Trim() == nombreConsulta.Trim())
                    dgvr.DefaultCellStyle.BackColor = Color.LightGreen;
                else
                {
                    dgvr.DefaultCellStyle.BackColor = ewgridPersonalizadas.BackgroundColor;
                }
            }
        }

        /// <summary>
        /// Returns to the query captured in browserDataPersonalizadas, which
        /// CargarObjetoConsultasBrowser must already have set. The comparison is a plain string
        /// equality on the query text.
        /// </summary>
        private void ewbuttonRestaurarOriginal_Click(object sender, EventArgs e)
        {
            // Si ya estamos en modo original, no se recarga todo el gris
            if (browserdata._ConsultaPersonalizada == browserDataPersonalizadas._ConsultaPersonalizada)
            {
                return;
            }

            // isLoading stays true for the whole rebuild and is restored at the end.
            bool estabacargando = isLoading;

            isLoading = true;
            // La consulta pasa a ser la original
            // La consulta personalizada seleccionada ya no se muestra
            nombreConsulta = "";
            // Runs with nombreConsulta empty so that the previous custom query loses its
            // highlight.
            SeleccionarConsultaPersonalizada();

            // Se restaura el valor original de la consulta
            browserdata._Reset();

            // The snapshot is copied into _BrowserData after browserdata is reset.
            browserDataPersonalizadas._CopyTo(_BrowserData);

            // Restores the image column backups made when a custom query was applied; when a
            // backup is null the live settings are left unchanged.
            if (columnsImageField != null)
            {
                _ColumnsImageField = ColumnsImageFieldCopy(columnsImageField);
            }

            if (listImagesFields != null)
            {
                _ListImagesFields = ListImagesFieldsCopy(listImagesFields);
            }

            // The configuration table is set again and the locally saved options are re-read
            // before the checkboxes and sort fields are synced from them.
            EstablecerTablaConfiguracion();

            // Recupera la configuración que se guardo localmente
            // los cambios no guardados se perderán
            OpcionesConfiguracion_Leer();

            if (browserProperties != null)
            {
                ewcheckboxNumeroFiltro.Checked = browserProperties.MostrarNumeroFiltro;
                ewcheckboxEjecutarFiltroDesdeBoton.Checked = browserProperties.EjecutarFiltroDesdeBoton;
                ewcheckboxOcultarRegistrosTotales.Checked = browserProperties.OcultarRegistrosTotales;
            }

            browserdata._SortColumn = sortColumn;
            browserdata._SortColumnDirection = sortColumnDirection;

            // The original grid is rebuilt with _Titulos_Campos, while the custom query paths pass
            // "" to MontarGrid.
            MontarGrid(_Titulos_Campos);
            CargarFiltros();
            SetColumnsProperties();

            _tabPageFiltros_ActualizarIcono();

            isLoading = estabacargando;
        }
        #endregion

        private void ewpanelFiltros_Paint(object sender, PaintEventArgs e)
        {

        }
        #region Dispose
        /// <summary>
        /// Event handlers are passed to FUNCTIONS._DisposeEvents for the whole control tree before
        /// components and the base control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _DisposeEventsAllControl(this);

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        //clean all events
        private System.Windows.Forms.Control _DisposeEventsAllControl(System.Windows.Forms.Control _Control)
        {
            // Depth-first: each child's subtree is handled by the recursive call, and that child
            // is then passed to _DisposeEvents. The control itself goes last, and returning it
            // lets the call nest inside _DisposeEvents.
            foreach (System.Windows.Forms.Control c in _Control.Controls)
            {
                FUNCTIONS._DisposeEvents(_DisposeEventsAllControl(c));
            }

            FUNCTIONS._DisposeEvents(_Control);

            return _Control;
        }
        #endregion

    }
}
