/*
 * Sets up and drives a data browser control: a grid of query results with a search header, a side
 * panel of filters, options and saved queries, and optional extensions. InitializeConstructor
 * builds and wires the controls and registers six handlers. InitializeDataComponent loads
 * configuration, column extensions, sort and saved queries, then builds the grid and filters.
 * BrowserUserControl_Shown finishes the first display. Those two calls share the isLoading and
 * ferShown flags: the loader sets both, and the shown step does its full work only while ferShown
 * is set, then clears both flags. The public members select rows by key, return the selection,
 * debounce filtering through timerExecutaConsulta, refresh while keeping the grid position, and
 * print the current data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;

namespace brinoria.formul
{
    namespace UserControls
    {
        public partial class BrowserUserControl : UserControl, IBrowserUIExtended, IBrowserUI, IBrowserAddons, IBrowserColumnsAddons
        {
            /// <summary>
            /// Places and sizes the controls in fixed pixels, with neighbours abutting or a few
            /// pixels apart. In the header, ewcomboboxSelFiltro spans x 6 to 192 (6 + 186). The
            /// search box starts 4 pixels later at 196 and ends at 802 (196 + 606), and the reset
            /// button sits at 806. The side buttons stack with 6-pixel gaps: 3 + 80 + 6 = 89, then
            /// 89 + 80 + 6 = 175. Moving one control usually means shifting the ones after it.
            /// </summary>
            private void MidesIPosicions()
            {
                ewbuttonRestablecerColumnas.Size = new Size(26, 21);
                ewbuttonKeysInfo.Location = new Point(814, 545);
                ewbuttonKeysInfo.Size = new Size(26, 21);
                ewtextboxStatus.Location = new Point(0, 543);
                ewtextboxStatus.Size = new Size(840, 24);
                ewLineBottom.Location = new Point(0, 567);
                ewLineBottom.Size = new Size(840, 1);
                ewpanelCabecera.Location = new Point(0, 0);
                ewpanelCabecera.Size = new Size(840, 59);
                ewcomboboxSelFiltro.Location = new Point(6, 25);
                ewcomboboxSelFiltro.Size = new Size(186, 24);
                ewtextboxGenericSearch.Location = new Point(196, 25);
                ewtextboxGenericSearch.Size = new Size(606, 24);
                ewlabelTitolSeleccionar.Location = new Point(2, 5);
                ewlabelTitolSeleccionar.Size = new Size(61, 15);
                ewbuttonResetCabecera.Location = new Point(806, 21);
                ewbuttonResetCabecera.Size = new Size(30, 30);
                ewlabel2.Location = new Point(99, 5);
                ewlabel2.Size = new Size(76, 17);
                ewlabelMostrando.Location = new Point(176, 6);
                ewlabelMostrando.Size = new Size(660, 16);
                ewLineSplit.Location = new Point(0, 0);
                ewLineSplit.Size = new Size(840, 1);
                ewTabControlExtensiones.Location = new Point(0, 0);
                ewTabControlExtensiones.Size = new Size(840, 90);
                ewpanelPanels.Location = new Point(31, 0);
                ewpanelPanels.Size = new Size(300, 666);
                ewbuttonAcoplarPanel.Location = new Point(272, 4);
                ewbuttonAcoplarPanel.Size = new Size(19, 18);
                panelSplit.Location = new Point(294, 0);
                panelSplit.Size = new Size(4, 664);
                ewtabcontrolPanels.Location = new Point(0, 0);
                ewtabcontrolPanels.Size = new Size(300, 663);
                tabPageFiltros.Location = new Point(4, 4);
                tabPageFiltros.Size = new Size(292, 634);
                ewPanelTituloFiltros.Location = new Point(0, 19);
                ewPanelTituloFiltros.Size = new Size(292, 615);
                ewpanelFiltros.Location = new Point(0, 28);
                ewpanelFiltros.Size = new Size(292, 543);
                ewpanelFiltrosCabecera.Location = new Point(0, 0);
                ewpanelFiltrosCabecera.Size = new Size(292, 28);
                ewpanelFiltrosPie.Location = new Point(0, 571);
                ewpanelFiltrosPie.Size = new Size(292, 44);
                ewbuttonFiltro.Location = new Point(3, 6);
                ewbuttonFiltro.Size = new Size(97, 34);
                ewbuttonReset.Location = new Point(101, 6);
                ewbuttonReset.Size = new Size(97, 34);
                ewpanelFiltrosCap.Location = new Point(0, 0);
                ewpanelFiltrosCap.Size = new Size(292, 19);
                ewlabel1.Location = new Point(0, 0);
                ewlabel1.Size = new Size(292, 19);
                tabPageOpciones.Location = new Point(4, 4);
                tabPageOpciones.Size = new Size(292, 634);
                ewFlowLayoutPanel1.Location = new Point(3, 19);
                ewFlowLayoutPanel1.Size = new Size(286, 612);
                ewPanelTituloOpciones.Location = new Point(0, 0);
                ewPanelTituloOpciones.Size = new Size(288, 126);
                ewcheckboxMayus.Location = new Point(7, 33);
                ewcheckboxMayus.Size = new Size(236, 21);
                ewcheckboxBusqInter.Location = new Point(7, 56);
                ewcheckboxBusqInter.Size = new Size(150, 21);
                ewcheckboxFiltroAutomatico.Location = new Point(7, 77);
                ewcheckboxFiltroAutomatico.Size = new Size(164, 21);
                ewPanelTituloOpcionesSeleccionMultiple.Location = new Point(0, 126);
                ewPanelTituloOpcionesSeleccionMultiple.Size = new Size(288, 116);
                ewcheckboxSelTodosCap.Location = new Point(7, 32);
                ewcheckboxSelTodosCap.Size = new Size(211, 21);
                ewbuttonDesmarcarTodo.Location = new Point(7, 59);
                ewbuttonDesmarcarTodo.Size = new Size(119, 26);
                ewPanelTituloOpcionesOptimizacion.Location = new Point(0, 242);
                ewPanelTituloOpcionesOptimizacion.Size = new Size(288, 77);
                ewcheckboxMostrarExtensiones.Location = new Point(7, 30);
                ewcheckboxMostrarExtensiones.Size = new Size(211, 21);
                ewcheckboxOcultarRegistrosTotales.Location = new Point(7, 56);
                ewcheckboxOcultarRegistrosTotales.Size = new Size(211, 21);
                ewcheckboxEjecutarFiltroDesdeBoton.Location = new Point(7, 77);
                ewcheckboxEjecutarFiltroDesdeBoton.Size = new Size(211, 21);
                ewPanelTituloConfBrowser.Location = new Point(0, 319);
                ewPanelTituloConfBrowser.Size = new Size(288, 77);
                ewcheckboxPanelFlotante.Location = new Point(7, 31);
                ewcheckboxPanelFlotante.Size = new Size(106, 21);
                ewpanelOpcionesCap.Location = new Point(3, 3);
                ewpanelOpcionesCap.Size = new Size(286, 16);
                ewlabel3.Location = new Point(0, 0);
                ewlabel3.Size = new Size(286, 16);
                tabPagePersonalizadas.Location = new Point(4, 4);
                tabPagePersonalizadas.Size = new Size(292, 634);
                ewPanelTituloConsultasGuardadas.Location = new Point(0, 19);
                ewPanelTituloConsultasGuardadas.Size = new Size(292, 615);
                ewcomboboxConsultas.Location = new Point(64, 230);
                ewcomboboxConsultas.Size = new Size(162, 24);
                ewbuttonRestaurarOriginal.Location = new Point(3, 580);
                ewbuttonRestaurarOriginal.Size = new Size(200, 27);
                ewbuttonAplicarPersonalizada.Location = new Point(3, 550);
                ewbuttonAplicarPersonalizada.Size = new Size(200, 27);
                ewgridPersonalizadas.Location = new Point(0, 28);
                ewgridPersonalizadas.Size = new Size(291, 486);
                btManteConsultas.Location = new Point(3, 520);
                btManteConsultas.Size = new Size(200, 27);
                ewpanelPersonalizadasCap.Location = new Point(0, 0);
                ewpanelPersonalizadasCap.Size = new Size(292, 19);
                ewlabel4.Location = new Point(0, 0);
                ewlabel4.Size = new Size(292, 19);
                ewFlowLayoutPanelButtonsPanels.Location = new Point(0, 0);
                ewFlowLayoutPanelButtonsPanels.Size = new Size(31, 666);
                ewbuttonAvanzadas.Location = new Point(3, 3);
                ewbuttonAvanzadas.Size = new Size(32, 80);
                ewbuttonOpciones.Location = new Point(3, 89);
                ewbuttonOpciones.Size = new Size(32, 80);
                ewbuttonPersonalizadas.Location = new Point(3, 175);
                ewbuttonPersonalizadas.Size = new Size(32, 100);
            }

            /// <summary>
            /// InitializeConstructor
            /// </summary>
            private void InitializeConstructor()
            {
                // The order matters: objects must exist before they are linked, positioned, given
                // initial values and subscribed to events. Subscribing last keeps the setting of
                // initial values from firing handlers.
                InitializeObjects();
                LinkControls();
                Position_ColorsControls();
                ValoresIniciales();
                SuscripcionEventos();

                // Handlers are registered only after the controls they click or toggle have been
                // created and wired.
                CapturarTeclasRapidas();
            }

            /// <summary>
            /// CapturarTeclasRapidas
            /// </summary>
            private void CapturarTeclasRapidas()
            {
                // Each registration builds a new _oManager with the same first and third numbers
                // and a different second number, passes this control, and attaches one handler.
                // The messageManager field is overwritten on each line.
                messageManager = new _oManager(256, 82, 393216, this, true);
                messageManager._ExecuteAction += new _oManager._ExecuteAction_Handler(MessageManager__Borrar_Filtros);
                messageManager = new _oManager(256, 84, 393216, this, true);
                messageManager._ExecuteAction += new _oManager._ExecuteAction_Handler(MessageManager__Búsqueda_Intermedia);
                messageManager = new _oManager(256, 85, 393216, this, true);
                messageManager._ExecuteAction += new _oManager._ExecuteAction_Handler(MessageManager__Filtrar_Automaticamente);
                messageManager = new _oManager(256, 77, 393216, this, true);
                messageManager._ExecuteAction += new _oManager._ExecuteAction_Handler(MessageManager__Desmarcar_Todo);
                messageManager = new _oManager(256, 70, 393216, this, true);
                messageManager._ExecuteAction += new _oManager._ExecuteAction_Handler(MessageManager__Aplicar_Filtros);
                messageManager = new _oManager(256, 73, 393216, this, true);
                messageManager._ExecuteAction += new _oManager._ExecuteAction_Handler(MessageManager__MostrarInfo);
            }

            /// <summary>
            /// Flips the checkbox. Any handlers attached to its Checked change react to the flip as
            /// if the user had clicked it.
            /// </summary>
            private void MessageManager__Búsqueda_Intermedia(int nKey = 0)
            {
                ewcheckboxBusqInter.Checked = !ewcheckboxBusqInter.Checked;
            }

            private void MessageManager__Filtrar_Automaticamente(int nKey = 0)
            {
                ewcheckboxFiltroAutomatico.Checked = !ewcheckboxFiltroAutomatico.Checked;
            }

            /// <summary>
            /// Flips the select-all checkbox rather than only clearing marks, so a second call
            /// selects again.
            /// </summary>
            private void MessageManager__Desmarcar_Todo(int nKey = 0)
            {
                ewcheckboxSelTodosCap.Checked = !ewcheckboxSelTodosCap.Checked;
            }

            /// <summary>
            /// PerformClick runs the same click handlers as a mouse click on the filter button.
            /// </summary>
            private void MessageManager__Aplicar_Filtros(int nKey = 0)
            {
                ewbuttonFiltro.PerformClick();
            }

            private void MessageManager__MostrarInfo(int nKey = 0)
            {
                ewbuttonKeysInfo.PerformClick();
            }

            /// <summary>
            /// Prefers the reset button in the filter panel while it is visible, and falls back to
            /// the header reset button only when that one is enabled. If neither applies, nothing
            /// happens. The header button starts disabled in BrowserUserControl_Shown.
            /// </summary>
            private void MessageManager__Borrar_Filtros(int nKey = 0)
            {
                if (ewbuttonReset.Visible == true)
                {
                    ewbuttonReset.PerformClick();
                }
                else if (ewbuttonResetCabecera.Enabled == true)
                {
                    ewbuttonResetCabecera.PerformClick();
                }
            }

            /// <summary>
            /// InitializeDataComponent
            /// </summary>
            private void InitializeDataComponent()
            {
                // Sets isLoading so that _Extensiones_Refresh returns at once until
                // BrowserUserControl_Shown clears the flag.
                isLoading = true;

                EstablecerTablaConfiguracion();
                // Column extensions are merged before the options and default query are read, so
                // the grid built below already holds the extra fields and titles.
                CargarExtensionesColumnas();

                OpcionesConfiguracion_Leer();
                if (sortColumnDirection != null)
                {
                    // Sort values are upper-cased and trimmed before they reach browserdata, so "
                    // nombre " becomes "NOMBRE".
                    browserdata._SortColumnDirection = sortColumnDirection.ToUpper().Trim();
                }
                if (sortColumn != null)
                {
                    browserdata._SortColumn = sortColumn.ToUpper().Trim();
                }

                CargarObjetoConsultasBrowser();
                ConsultaPredeterminada(true);

                // _Titulos_Campos may by now include titles appended by
                // AplicarExtensionesColumnas.
                MontarGrid(_Titulos_Campos);
                CargarFiltros();
                ExtensionesBrowser();

                // Marks that the one-time part of BrowserUserControl_Shown is still to run.
                ferShown = true;
            }

            private void CargarExtensionesColumnas()
            {
                // Extensions are not loaded when the browser runs on a custom DataTable or a
                // custom query, since its fields and tables are not the configured ones.
                if ((browserdata._DatatablePersonalizado != null) || (string.IsNullOrWhiteSpace(browserdata._ConsultaPersonalizada) == false))
                {
                    return;
                }

                // The addons controller receives this control, the configuration table name and
                // the current SQL. AplicarExtensionesColumnas then reads _ExtensionesColumnas,
                // which is expected to be filled by that call.
                CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensionesColumnasBrowser(this, tablaConf, browserdata._GetSql());
                AplicarExtensionesColumnas();
            }

            /// <summary>
            /// Appends each extension's fields and titles with commas and its table text with
            /// surrounding spaces. A value is skipped when its text already appears anywhere in the
            /// target string, so repeated calls (from CargarExtensionesColumnas and from
            /// _Refrescar) do not add it twice. For example, fields "A,B" plus extension fields "C"
            /// becomes "A,B,C", and a second call leaves it unchanged.
            /// </summary>
            private void AplicarExtensionesColumnas()
            {
                if (_ExtensionesColumnas == null)
                {
                    return;
                }

                foreach (System.Collections.Generic.KeyValuePair<string, IBrowserColumnsExtender> kvp in _ExtensionesColumnas)
                {
                    if (browserdata._Campos.Contains(kvp.Value._Campos) == false)
                    {
                        browserdata._Campos = browserdata._Campos + "," + kvp.Value._Campos;
                    }

                    if (_Titulos_Campos.Contains(kvp.Value._Titulos_Campos) == false)
                    {
                        _Titulos_Campos = _Titulos_Campos + "," + kvp.Value._Titulos_Campos;
                    }

                    if (browserdata._Tabla.Contains(kvp.Value._Tabla) == false)
                    {
                        browserdata._Tabla = browserdata._Tabla + " " + kvp.Value._Tabla + " ";
                    }
                }
            }

            private void BrowserUserControl_Shown()
            {

                // These layout and column steps run on every call, while everything after the
                // ferShown check runs only once after data loading.
                SetFormSize();
                ewbuttonResetCabecera.Enabled = false;

                SetColumnsProperties();

                ReordenarColumnes();

                ewdataGridViewDades.ClearSelection();

                if (!ferShown)
                {
                    return;
                }

                // The saved-queries button appears only when custom queries are enabled and
                // tablaConf is neither blank nor the value "BROWSER".
                ewbuttonPersonalizadas.Visible = MostrarConsultasPersonalizadas && !String.IsNullOrWhiteSpace(tablaConf) && tablaConf != "BROWSER";
                ewbuttonLocalizar.Visible = _EjecutarFiltroDesdeBoton;

                SetBrowserProperties();
                MostrarExtensiones();

                OpcionesSeleccionMultiple();
                // While isLoading is still set, this call returns without doing anything. The call
                // at the end, after isLoading is cleared, is the one that passes the current row
                // to the extensions.
                _Extensiones_Refresh();
                MostrarGlifoColumna("");

                ewtextboxGenericSearch.Focus();
                ewdataGridViewDades.ClearSelection();
                // Runs after the selection is cleared and the search box has focus.
                NuevoRegistroSiNoHayNinguno();
                // Clearing ferShown makes later calls only redo the layout part. Clearing
                // isLoading lets _Extensiones_Refresh work from now on.
                ferShown = false;
                isLoading = false;

                _Extensiones_Refresh();
            }

            protected override void OnVisibleChanged(EventArgs e)
            {
                base.OnVisibleChanged(e);
            }

            // ----------METODES PROVISIONALS PER FER COMPATIBLE AMB VS ANTIGUA--------------------
            public void _Shown()
            {
                // Public entry point that delegates to BrowserUserControl_Shown.
                BrowserUserControl_Shown();
            }


            /// <summary>
            /// Selecciona en el browser la línea que corresponde al código indicado
            /// </summary>
            /// <param name="codigo">cadena de selecció ex: Propietari|gerent</param>
            public void _SeleccionarLinea(string codigo)
            {
                // Blank codes are ignored, and the current selection stays as it is.
                if (string.IsNullOrWhiteSpace(codigo))
                {
                    return;
                }

                // Los valores de una clave compuesta se encuentran separados por "|"
                string[] keyColumnaEspera = _Browser._BrowserData._Clave.Split(',');
                // For a composite key, the key column names come from _Clave split on commas and
                // the values from the code split on "|". They are paired by position up to the
                // shorter list. For example, _Clave "EMP,COD" with code "1|O'K" gives the filter
                // "EMP='1' AND COD='O''K'", with single quotes doubled for DataTable.Select.
                if (keyColumnaEspera.Count() > 1)
                {
                    string[] Codigo = codigo.Split('|');
                    string filter = "";

                    for (int i = 0; i < keyColumnaEspera.Length && i < Codigo.Length; i++)
                    {
                        if (!string.IsNullOrWhiteSpace(filter))
                        {
                            filter += " AND ";
                        }
                        filter = filter + keyColumnaEspera[i] + "='" + Codigo[i].ToString().Replace("'", "''") + "'";
                    }
                    DataRow[] result = _Browser._BrowserData._Resultado.Select(filter);
                    if (result != null && result.Count() > 0)
                    {
                        // The grid row is taken as the DataTable row's index in _Resultado, so
                        // this relies on the grid rows being in the same order as the table rows.
                        // Only the first match is selected.
                        int lineaSeleccionar = _Browser._BrowserData._Resultado.Rows.IndexOf(result[0]);
                        // Keeps the column of the selected cell if there is one, otherwise the
                        // first visible scrolling column, so only the row changes.
                        int columnaSeleccionada = _Browser._Grid.FirstDisplayedScrollingColumnIndex;
                        if (_Browser._Grid.SelectedCells.Count > 0)
                        {
                            columnaSeleccionada = _Browser._Grid.SelectedCells[0].ColumnIndex;
                        }

                        _Browser._Grid.ClearSelection();
                        _Browser._Grid.Rows[lineaSeleccionar].Cells[columnaSeleccionada].Selected = true;
                    }
                    return;
                }

                // noferscroll is set for the duration of the single-key search and selection, and
                // cleared afterwards.
                noferscroll = true;
                // Compares the trimmed text of each row's key cell with the trimmed code, so "
                // 15" matches "15". The cell value is turned into a string, so each row's key cell
                // must hold a value.
                DataGridViewRow selectRow = _Browser._Grid.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[_Browser._BrowserData._Clave].Value.ToString().Trim().Equals(codigo.Trim())).FirstOrDefault();
                if (selectRow != null && selectRow.Index >= 0)
                {
                    int columnaSeleccionada = _Browser._Grid.FirstDisplayedScrollingColumnIndex;
                    if (_Browser._Grid.SelectedCells.Count > 0)
                    {
                        columnaSeleccionada = _Browser._Grid.SelectedCells[0].ColumnIndex;
                    }

                    _Browser._Grid.ClearSelection();
                    _Browser._Grid.Rows[selectRow.Index].Cells[columnaSeleccionada].Selected = true;
                }

                noferscroll = false;
            }


            /// <summary>
            /// Selecciona el elemento actual (o multiples)
            /// </summary>
            /// <returns>Devuelve el/los NotFiled de la/las fila/as  que se estan visualizando en la tabla</returns>
            public Dictionary<string, object> _ObtenerSelection()
            {
                // If a debounced filter is pending, it is stopped and Filtrar runs at once, so the
                // selection reflects the latest filter and not the rows before it.
                if (timerExecutaConsulta.Enabled)
                {
                    timerExecutaConsulta.Stop();
                    Filtrar();
                }


                string[] clave = browserdata._Clave.Split(',');
                if (clave.Length == 0)
                {
                    return null;
                }
                // In multiple-selection mode the marked rows are processed first, and _Codigo_List
                // is returned instead of a new dictionary.
                if (_Seleccion_Multiple)
                {
                    Procesar_Resultados_Seleccion_Multiple();
                    return _Codigo_List;
                }
                else
                {
                    // Single-selection mode returns the key values of the current row. Each key
                    // column is included only if the grid has a column with that trimmed name, and
                    // the untrimmed name is the dictionary key. Without a current row the
                    // dictionary is empty, not null.
                    Dictionary<string, object> Seleccion = new Dictionary<string, object>();
                    DataGridViewRow currentrow = ewdataGridViewDades.CurrentRow;
                    if (currentrow != null)
                    {
                        for (int c = 0; c < clave.Length; c++)
                        {
                            if (ewdataGridViewDades.Columns.Contains(clave[c].Trim()))
                            {
                                Seleccion.Add(clave[c], currentrow.Cells[clave[c].Trim()].Value);
                            }
                        }
                    }

                    return Seleccion;
                }
            }

            public void _Filtrar()
            {
                // Stopping and then starting the timer restarts its countdown, so several calls in
                // quick succession lead to a single tick.
                timerExecutaConsulta.Stop();
                timerExecutaConsulta.Start();
            }

            public void _Filtrar(Control sender, int selectedcolumn = 0)
            {
                // The filter frames are restacked before the delayed filter is scheduled. The
                // sender and column arguments are not used.
                _Reorder_PanelFiltros();
                _Filtrar();
            }

            /// <summary>
            /// Stacks the FrameFilter children in collection order below the first one, which keeps
            /// its own Top, leaving 6 pixels between frames. For example, if the first frame has
            /// Top 10 and Height 40, the next gets Top 56 (10 + 40 + 6), and with Height 30 the one
            /// after gets Top 92. Other child controls are skipped.
            /// </summary>
            public void _Reorder_PanelFiltros()
            {
                int topfill = 0;
                foreach (object control in ewpanelFiltros.Controls)
                {
                    if (!(control is FrameFilter myFrame))
                    {
                        continue;
                    }

                    if (topfill == 0)
                    {
                        topfill = myFrame.Top;
                    }
                    else
                    {
                        myFrame.Top = topfill;
                    }

                    topfill += myFrame.Height + 6;
                }
            }


            /// <summary>
            /// Aquesta funció es posa en marxa quan canvia l'element que s'agafa
            /// </summary>
            public void _Extensiones_Refresh()
            {
                // Extensions are not updated during loading, or when they are hidden.
                if (isLoading)
                {
                    return;
                }
                if (_Extensiones_Visible)
                {
                    if (_Extensiones != null)
                    {
                        foreach (System.Collections.Generic.KeyValuePair<string, IBrowserPropiedadesExtendidas> kvp in _Extensiones)
                        {
                            // Each extension is cast to the concrete BrowserPropiedadesExtendidas
                            // to set its key and current row. The current row comes from the
                            // DataRowView behind the grid row, and _ValidateCurrentCellChanged is
                            // then called with the grid as sender. With no current row the
                            // extension gets a null row and no validation call.
                            BrowserPropiedadesExtendidas _kvpV = (BrowserPropiedadesExtendidas)kvp.Value;
                            _kvpV._Clave = browserdata._Clave;

                            if (ewdataGridViewDades.CurrentRow != null)
                            {
                                _kvpV._CurrentRow = ((DataRowView)ewdataGridViewDades.CurrentRow.DataBoundItem).Row;
                                _kvpV._ValidateCurrentCellChanged(ewdataGridViewDades, new System.EventArgs());
                            }
                            else
                            {
                                _kvpV._CurrentRow = null;
                            }

                        }
                    }
                }
            }
            public void _Imprimir(brinoria.reports.Report.ReportAction reportaction)
            {
                // The report name is the owning form's text, or, when that is blank,
                // NombreMantenimiento in title case, so "CLIENTES" becomes "Clientes".
                string contextkey = "";
                brinoria.botones.Clases.btImprimir myImprimir = null;
                if (myImprimir == null)
                {
                    myImprimir = new brinoria.botones.Clases.btImprimir();
                }
                myImprimir._TipoAccion = reportaction;
                contextkey = (FindForm() as FormBase)._ObtenerText(false);
                if (string.IsNullOrWhiteSpace(contextkey) && string.IsNullOrWhiteSpace(NombreMantenimiento) == false)
                {
                    contextkey = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(NombreMantenimiento.ToLower());
                }
                myImprimir._Report = contextkey;
                myImprimir._FiltrosNormales.Clear();

                // A "Filtrado por" filter description is added only when at least one column
                // filter name exists.
                if (listColumnasFiltroName != null && listColumnasFiltroName.Count > 0)
                {
                    myImprimir._FiltrosNormales.Add("filtro", new brinoria.reports.FilterReport("Filtrado por", GetColumnasFiltro(), brinoria.reports.FilterReport.TypeFilter.Normal));
                }

                myImprimir._TipoReport = brinoria.reports.Report.TipoReport.Dinamico;

                // The report is built from a separate clone of the browser's query result, not
                // from the grid's bound table.
                DataTable dtReport = _Browser._ExecuteClone(false, 100)._Resultado;

                // Removes every column listed in _Campos_No_Visibles. An entry is matched by its
                // exact name, or, if it contains " as ", by the alias after the last " as ". For
                // example, "c.nom as nombre" removes column "nombre". Blank entries and names not
                // found are ignored.
                foreach (string ColumnaNoVisible in _Campos_No_Visibles.Split(',').Select(p => p.Trim()).ToList())
                {
                    if (string.IsNullOrWhiteSpace(ColumnaNoVisible))
                    {
                        continue;
                    }
                    if (dtReport.Columns.Contains((ColumnaNoVisible)))
                    {
                        dtReport.Columns.Remove(ColumnaNoVisible);
                    }
                    else if (ColumnaNoVisible.Contains(" as "))
                    {
                        string key = ColumnaNoVisible.Substring(ColumnaNoVisible.LastIndexOf(" as ") + 4).Trim();
                        if (dtReport.Columns.Contains((key)))
                        {
                            dtReport.Columns.Remove(key);
                        }
                    }
                }

                // Añadimos los titulos y mascaras de las columnas visibles en el datatable
                foreach (DataGridViewColumn col in ewdataGridViewDades.Columns)
                {
                    // Grid header texts become column captions. Any non-empty grid format is
                    // stored under the extended property "Mascara", so the report shows visible
                    // columns with the grid's titles and masks.
                    if (dtReport.Columns.Contains(col.Name))
                    {
                        dtReport.Columns[col.Name].Caption = col.HeaderText;
                    }
                    if (string.IsNullOrWhiteSpace(col.DefaultCellStyle.Format) == false && dtReport.Columns.Contains(col.Name))
                    {
                        dtReport.Columns[col.Name].ExtendedProperties.Add("Mascara", col.DefaultCellStyle.Format);
                    }
                }

                // Columns whose names start with three underscores are stripped before the data
                // goes to the print button, and PerformClick then runs its print action.
                myImprimir._DataTable = RevisarDataTableReport(dtReport);

                myImprimir.PerformClick();
            }


            /// <summary>
            /// Actualiza el contenido del grid
            /// </summary>
            public void _Refrescar()
            {
                // Refreshes without reloading the default saved query.
                _Refrescar(false);
            }

            /// <summary>
            /// Actualiza el contenido del grid
            /// </summary>
            /// <param name="cargarConsultaPredeterminada"></param>
            public void _Refrescar(bool cargarConsultaPredeterminada)
            {
                // esRerescando stays set during the refresh and is cleared on return. A custom
                // DataTable without the refresh flag is left untouched.
                esRerescando = true;
                if (browserdata._DatatablePersonalizadoRefrescar || browserdata._DatatablePersonalizado == null)
                {
                    // The current cell and the first displayed cell are saved so that the same
                    // position and scroll can be restored after the data is reloaded. A value of
                    // -1 means there was no current cell.
                    int indicecelda = -1, indicefila = -1, indicecolumna = 0, indicefilacolumna = 0;
                    if (ewdataGridViewDades.CurrentCell != null)
                    {
                        indicecelda = ewdataGridViewDades.CurrentCell.ColumnIndex;
                        indicefila = ewdataGridViewDades.CurrentCell.RowIndex;
                        indicecolumna = ewdataGridViewDades.FirstDisplayedCell.ColumnIndex;
                        indicefilacolumna = ewdataGridViewDades.FirstDisplayedCell.RowIndex;
                    }

                    AplicarExtensionesColumnas();
                    if (cargarConsultaPredeterminada)
                    {
                        ConsultaPredeterminada(true);
                    }

                    long registrosLeidos = browserdata._RowsRead;

                    browserdata._Execute("");
                    if (browserdata._DatatablePersonalizado == null)
                    {
                        // If the new query read fewer rows than were loaded before, more rows are
                        // read to reach the earlier count. For example, with 300 rows loaded
                        // before and 100 after _Execute, _ReadMore(300) is called, so the saved
                        // row index is likely to exist again.
                        if ((registrosLeidos - browserdata._RowsRead) > 0)
                        {
                            /* Si no se rellenaron todas las pantallas anteriores se volverá a rellenar */
                            browserdata._ReadMore(registrosLeidos);
                        }
                    }

                    AsignarResultadoGrid(browserdata._Resultado);
                    if (indicecelda > -1 && indicefila > -1)
                    {
                        // The position is restored only if the saved row is still within the rows
                        // read. CurrentCell is set to null first, and then to the saved cell.
                        if (indicefila < browserdata._RowsRead)
                        {
                            ewdataGridViewDades.CurrentCell = null;
                            ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[indicefila].Cells[indicecelda];
                            ewdataGridViewDades.FirstDisplayedCell = ewdataGridViewDades.Rows[indicefilacolumna].Cells[indicecolumna];
                        }
                    }
                    ControlSeleccion();
                    _Grid.Focus();
                }
                esRerescando = false;
            }

            public void _SetFocusBusqueda()
            {
                ewtextboxGenericSearch.Focus();
            }


            public void _tabPageFiltros_ActualizarIcono()
            {
                // The icon is shown as soon as any filter frame is permanent, and hidden if none
                // is. With no frames, neither call is made and the icon keeps its state.
                foreach (FrameFilter myFrame in ewpanelFiltros.Controls)
                {
                    if (myFrame._FiltroPermanente)
                    {
                        _tabPageFiltros_MostraIcono(true);
                        break;
                    }
                    else
                    {
                        _tabPageFiltros_MostraIcono(false);
                    }
                }
            }

            public void _tabPageFiltros_MostraIcono(bool mostrar)
            {
                // Does nothing until pictureIconoVerdeGris exists. When shown, the icon goes at x
                // 8, 3 pixels above the bottom of the button but no higher than y 10, and the
                // button text gets extra spaces and a dot to make room for it.
                if (pictureIconoVerdeGris != null)
                {
                    pictureIconoVerdeGris.Visible = mostrar;
                    if (mostrar)
                    {
                        ewbuttonAvanzadas.Text = "Avanzada   .";
                        pictureIconoVerdeGris.Location = new Point(8, Math.Max(10, ewbuttonAvanzadas.ClientSize.Height - pictureIconoVerdeGris.Height - 3));
                        pictureIconoVerdeGris.BringToFront();
                    }
                    else
                    {
                        ewbuttonAvanzadas.Text = "Avanzada";
                    }
                }
            }

            public string _ewcomboboxSelFiltro_SelectedItem()
            {
                // Returns the text of the selected item, so an item must be selected.
                return ewcomboboxSelFiltro.SelectedItem.ToString();
            }

            public string _ewcomboboxSelFiltro_filterfield()
            {
                // Returns an empty string when the combo is missing or nothing valid is selected.
                // Otherwise it returns the item's "filterfield" value, with "" as the default.
                if (ewcomboboxSelFiltro == null)
                {
                    return string.Empty;
                }

                int index = ewcomboboxSelFiltro.SelectedIndex;
                if (index < 0 || index >= ewcomboboxSelFiltro.Items.Count)
                {
                    return string.Empty;
                }

                return ewcomboboxSelFiltro.Items[index].__GetValue("filterfield","").ToString();
            }
            public void _ewcomboboxSelFiltro_SelectedItem(string selectedItem)
            {
                ewcomboboxSelFiltro.SelectedItem = selectedItem;
            }

            private DataTable RevisarDataTableReport(DataTable tdtReport)
            {
                // The query is deferred, so each call to Any and First scans the current columns
                // again after the previous removal. This lets the loop delete every column
                // starting with "___" without changing the collection it enumerates.
                IEnumerable<string> columnasBorrar = tdtReport.Columns.Cast<DataColumn>().Where(x => x.ColumnName.StartsWith("___")).Select(x => x.ColumnName);
                while (columnasBorrar.Any()) { tdtReport.Columns.Remove(columnasBorrar.First()); }
                return tdtReport;
            }


            /// <summary>
            /// Consulta si se puede seleccionar la fila actual
            /// </summary>
            /// <param name="tcCodigo">Clave a consultar</param>
            /// <param name="tlMensaje">Si se quiere mostrar dialeg d'alerta si no es te permes seleccionar l'item actual</param>
            /// <returns>Si se puede seleccionar o no</returns>
            private bool SePuedeSeleccionar(string tcCodigo, bool tlMensaje = true)
            {
                // When _CondicionSeleccionar is set, it is used as a format string whose {0} is
                // replaced by the code quoted with SQLString. The row may be selected if the query
                // returns at least one row. Otherwise the configured message is shown (when
                // tlMensaje is true) and false is returned. An empty condition always allows
                // selection.
                DataTable vfp = new DataTable();
                if (!string.IsNullOrWhiteSpace(_CondicionSeleccionar))
                {
                    brinoria.db.DB.SQLExec(string.Format(_CondicionSeleccionar, brinoria.db.DB.SQLString(tcCodigo)), ref vfp);
                    if (vfp != null && vfp.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        if (tlMensaje)
                        {
                            FUNCTIONS._MessageBox(_CondicionSeleccionarMensaje);
                        }
                        return false;
                    }
                }
                FUNCTIONS._DisposeDatatable(vfp);
                return true;
            }

            /// <summary>
            /// Consulta si se puede desmarcar la fila actual
            /// </summary>
            /// <param name="tcCodigo">Clave a consultar</param>
            /// <param name="tlMensaje">Si se quiere mostrar dialeg d'alerta si no es te permes seleccionar l'item actual</param>
            /// <returns></returns>
            private bool SePuedeDesmarcar(string tcCodigo, bool tlMensaje = true)
            {
                // Same rule as SePuedeSeleccionar, but using _CondicionDesmarcar and its message
                // to decide whether a row may be unmarked. An empty condition always allows it.
                DataTable vfp = new DataTable();
                if (!string.IsNullOrWhiteSpace(_CondicionDesmarcar))
                {
                    brinoria.db.DB.SQLExec(string.Format(_CondicionDesmarcar, brinoria.db.DB.SQLString(tcCodigo)), ref vfp);
                    if (vfp != null && vfp.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        if (tlMensaje)
                        {
                            FUNCTIONS._MessageBox(_CondicionDesmarcarMensaje);
                        }
                        return false;
                    }
                }
                FUNCTIONS._DisposeDatatable(vfp);
                return true;
            }

        }

    }
}
