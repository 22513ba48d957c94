/*
 * Handles the top toolbar, the right-click menu and the closing of opened documents for the
 * document preview list control, and provides static helpers for access checks and document types.
 * Toolbar handlers either call shared methods such as Filtrar, Nuevo, Borrar and ImprimirDoc,
 * which go through EjecutarAccion, or call optional button interfaces that the concrete list class
 * implements. MantesLoadMenu builds the context menu only while _MenuListaPrevia is null and
 * stores it there. The items it adds depend on read-only mode, the document type and the
 * interfaces implemented. The print popups are cached in _MenusStrip by key. When a document form
 * closes, loDoc_OnFormClose re-filters the browser and reselects the code the form last worked on.
 */
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.formul.UserControls
{
    #region Indes

    // Project Namespaces :
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using brinoria.docsven;
    using brinoria.objetos;
    using brinoria.db;
    using brinoria.interficies;
    using brinoria.docventatpv;
    using brinoria.formul.Forms;
    using brinoria.functions;
    using brinoria.@global;

    #endregion

    #region ListasPreviasDocs

    /// <summary>
    /// Summary description for ListasPreviasDocs.
    /// </summary>
    public partial class ListasPreviasDocs : UserControls.ListasPreviasUI, brinoria.interficies.IListasPreviasDocumento, brinoria.interficies.IListasPreviasPage
    {
        #region Control de Eventos

        #region barraSuperiorEdicion1_EventoFiltrar

        /// <summary>
        /// Filtrar calls ShowFiltros, so this button opens the filter UI rather than filtering at
        /// once.
        /// </summary>
        private void barraSuperiorEdicion1_EventoFiltrar(object sender, System.EventArgs e)
        {
            Filtrar();
        }

        #endregion

        #region barraSuperiorEdicion1_EventoNuevo

        /// <summary>
        /// Nuevo runs EjecutarAccion with AccionesBrowserTab.Nuevo, the same action the "Nuevo"
        /// context-menu item triggers through its Tag.
        /// </summary>
        private void barraSuperiorEdicion1_EventoNuevo(object sender, System.EventArgs e)
        {
            Nuevo();
        }

        #endregion

        #region barraSuperiorEdicion1_EventoEditar

        /// <summary>
        /// The toolbar edit button goes straight to Editar; the context-menu "Editar" item may
        /// route elsewhere for agrupación lists (see MantesLoadMenu).
        /// </summary>
        private void barraSuperiorEdicion1_EventoEditar(object sender, System.EventArgs e)
        {
            Editar();
        }

        #endregion

        #region barraSuperiorEdicion1_EventoFacturar

        /// <summary>
        /// The "Facturar" context-menu item that reaches this handler is added only when this
        /// instance implements IListasPreviasBotonFacturar. On that path the `as` cast returns the
        /// object itself rather than null.
        /// </summary>
        private void barraSuperiorEdicion1_EventoFacturar(object sender, System.EventArgs e)
        {
            // Llamamos en el interface
            (this as brinoria.interficies.IListasPreviasBotonFacturar).ListaPrevia_Facturar();
        }

        #endregion
        #region barraSuperiorEdicion1_EventoGrafica

        /// <summary>
        /// The "Gráfica" menu item is added only when this instance implements
        /// IListasPreviasBotonGrafica and the browser's document type is not Autofactura.
        /// </summary>
        private void barraSuperiorEdicion1_EventoGrafica(object sender, System.EventArgs e)
        {
            // Llamamos en el interface
            (this as brinoria.interficies.IListasPreviasBotonGrafica).ListaPrevia_Grafica();
        }

        #endregion

        #region barraSuperiorEdicion1_EventoTraspasar

        /// <summary>
        /// The menu item for this handler is added only when the interface is implemented, the list
        /// is not read-only, the document type is known and asesorcontable is false.
        /// </summary>
        private void barraSuperiorEdicion1_EventoTraspasar(object sender, System.EventArgs e)
        {
            // Llamamos en el interface
            (this as brinoria.interficies.IListasPreviasBotonTraspasar).ListaPrevia_Traspasar();
        }

        #endregion

        #region barraSuperiorEdicion1_EventoDuplicar

        /// <summary>
        /// Added to the menu only when the global flavour is not AsesorContable. This check is
        /// separate from the asesorcontable field used for Traspasar.
        /// </summary>
        private void barraSuperiorEdicion1_EventoDuplicar(object sender, EventArgs e)
        {
            (this as brinoria.interficies.IListasPreviasBotonDuplicar).ListaPrevia_Duplicar();
        }

        #endregion

        #region barraSuperiorEdicion1_EventoAbrirRemesa

        /// <summary>
        /// Opens the selected remesa. This and the next five remesa handlers all call
        /// IListasPreviasBotonRemesa. Their menu items are added together, and only for writable
        /// lists that implement that interface.
        /// </summary>
        private void barraSuperiorEdicion1_EventoAbrirRemesa(object sender, System.EventArgs e)
        {
            // Llamamos en el interface
            (this as brinoria.interficies.IListasPreviasBotonRemesa).ListaPrevia_AbrirRemesa();
        }

        #endregion
        #region barraSuperiorEdicion1_EventoCerrarRemesa

        /// <summary>
        /// Closes the remesa through the same remesa interface.
        /// </summary>
        private void barraSuperiorEdicion1_EventoCerrarRemesa(object sender, System.EventArgs e)
        {
            // Llamamos en el interface
            (this as brinoria.interficies.IListasPreviasBotonRemesa).ListaPrevia_CerrarRemesa();
        }

        #endregion
        #region barraSuperiorEdicion1_EventoContabRemesa

        /// <summary>
        /// Posts the remesa to accounting ("Contabilizar" item).
        /// </summary>
        private void barraSuperiorEdicion1_EventoContabRemesa(object sender, System.EventArgs e)
        {
            // Llamamos en el interface
            (this as brinoria.interficies.IListasPreviasBotonRemesa).ListaPrevia_ContabRemesa();
        }

        #endregion
        #region barraSuperiorEdicion1_EventoDesContabRemesa

        /// <summary>
        /// Reverses the accounting entry of the remesa ("Descontabilizar" item).
        /// </summary>
        private void barraSuperiorEdicion1_EventoDesContabRemesa(object sender, System.EventArgs e)
        {
            // Llamamos en el interface
            (this as brinoria.interficies.IListasPreviasBotonRemesa).ListaPrevia_DesContabRemesa();
        }

        #endregion

        #region barraSuperiorEdicion1_EventoGenerarSepaRemesa

        /// <summary>
        /// Generates the SEPA output for the remesa; its menu item appears after a separator of its
        /// own.
        /// </summary>
        private void barraSuperiorEdicion1_EventoGenerarSepaRemesa(object sender, System.EventArgs e)
        {
            // Llamamos en el interface
            (this as brinoria.interficies.IListasPreviasBotonRemesa).ListaPrevia_GenerarSepaRemesa();
        }

        #endregion

        #region barraSuperiorEdicion1_EventoVisualizarSepaRemesa

        /// <summary>
        /// Shows the SEPA output for the remesa.
        /// </summary>
        private void barraSuperiorEdicion1_EventoVisualizarSepaRemesa(object sender, System.EventArgs e)
        {
            // Llamamos en el interface
            (this as brinoria.interficies.IListasPreviasBotonRemesa).ListaPrevia_VisualizarSepaRemesa();
        }
        #endregion

        #region barraSuperiorEdicion1_EventoBorrar

        /// <summary>
        /// Borrar only runs the delete action when the grid has rows; otherwise it shows a warning.
        /// </summary>
        private void barraSuperiorEdicion1_EventoBorrar(object sender, System.EventArgs e)
        {
            Borrar();
        }

        #endregion

        #region barraSuperiorEdicion1_EventoImprimirDoc

        /// <summary>
        /// For the asesorcontable profile it prints directly, with no choice menu. Everyone else
        /// gets a popup with single and mass printing.
        /// </summary>
        private void barraSuperiorEdicion1_EventoImprimirDoc(object sender, System.EventArgs e)
        {
            if (asesorcontable)
            {
                ImprimirDoc();
                return;
            }

            // The popup is built once and kept in _MenusStrip under "imprimirdocumento", so later
            // clicks reuse the same items and handlers instead of adding new ones.
            brinoria.objetos.ewcontextmenustrip _MenuImprimirDoc;
            if (!_MenusStrip.ContainsKey("imprimirdocumento"))
            {
                //Solo creo el menú si es la primera vez.
                _MenuImprimirDoc = new brinoria.objetos.ewcontextmenustrip();
                _MenusStrip.Add("imprimirdocumento", _MenuImprimirDoc);

                // The item's Tag carries the action. _EjecutarAccionDocs reads it back and passes
                // it to EjecutarAccion, so the Tag must be an AccionesBrowserTab value.
                ToolStripMenuItem itemOp1 = new ToolStripMenuItem("Imprimir documento seleccionado");
                itemOp1.Name = "imprimirdocumento";
                itemOp1.Tag = AccionesBrowserTab.Imprimir;
                itemOp1.Click += new EventHandler(_EjecutarAccionDocs);
                // A double-click on this item also runs the agrupación receipt printing handler,
                // in addition to the Tag-based print action from Click.
                itemOp1.DoubleClick += new EventHandler(barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobroImprimirRecibo);
                itemOp1.Visible = true;
                _MenuImprimirDoc.Items.Add(itemOp1);

                // The second item sends ImpresionMasiva through the same Tag-based dispatch.
                itemOp1 = new ToolStripMenuItem("Impresión masiva de documentos");
                itemOp1.Name = "impresionmasivadocumentos";
                itemOp1.Tag = AccionesBrowserTab.ImpresionMasiva;
                itemOp1.Click += new EventHandler(_EjecutarAccionDocs);
                itemOp1.Visible = true;
                _MenuImprimirDoc.Items.Add(itemOp1);
            }
            else
                _MenuImprimirDoc = _MenusStrip["imprimirdocumento"];

            //Calculo la posición donde salta el submenú(esquina)
            Control sel = (Control)sender;
            // Adds up the Left/Top of the button and of every ancestor to estimate screen
            // coordinates below the button. Example: button at (40,5) with height 24, bar at
            // (0,0), form at (100,200) gives left=140 and top=229.
            Control control = sel.Parent;
            int left = control.Left + sel.Left;
            int top = control.Top + sel.Top + sel.Height;

            // Stops at the top-level control, whose Left/Top are already screen coordinates.
            while (control.Parent != null)
            {
                control = control.Parent;
                left += control.Left;
                top += control.Top;
            }

            // Fixed offsets of 10 and 30 pixels are added. With the example above, the menu opens
            // at screen point (150,259).
            _MenuImprimirDoc.Show(left + 10, top + 30);
        }

        #endregion

        #region barraSuperiorEdicion1_EventoImprimirDocAgrupacionPrevisionesCobro

        /// <summary>
        /// A variant for agrupación lists whose popup offers a receipt and a payment-notice letter.
        /// It is cached under the key "imprimir", separate from "imprimirdocumento" in the same
        /// _MenusStrip dictionary.
        /// </summary>
        private void barraSuperiorEdicion1_EventoImprimirDocAgrupacionPrevisionesCobro(object sender, System.EventArgs e)
        {
            if (asesorcontable)
            {
                ImprimirDoc();
                return;
            }

            brinoria.objetos.ewcontextmenustrip _MenuImprimirDoc;
            if (!_MenusStrip.ContainsKey("imprimir"))
            {
                //Solo creo el menú si es la primera vez.
                _MenuImprimirDoc = new brinoria.objetos.ewcontextmenustrip();
                _MenusStrip.Add("imprimir", _MenuImprimirDoc);

                // Both items call the agrupación print handlers directly through Click; neither
                // has a Tag.
                ToolStripMenuItem itemOp1 = new ToolStripMenuItem("Imprimir recibo");
                itemOp1.Name = "recibo";
                itemOp1.Click += new EventHandler(barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobroImprimirRecibo);
                itemOp1.Visible = true;
                _MenuImprimirDoc.Items.Add(itemOp1);

                // The payment-notice letter item uses the handler that loads the client before
                // printing.
                itemOp1 = new ToolStripMenuItem("Imprimir carta aviso giro");
                itemOp1.Name = "cartaaviso";
                itemOp1.Click += new EventHandler(barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobroImprimirCartaAviso);
                itemOp1.Visible = true;
                _MenuImprimirDoc.Items.Add(itemOp1);

            }
            else
                _MenuImprimirDoc = _MenusStrip["imprimir"];

            //Calculo la posición donde salta el submenú(esquina)
            Control sel = (Control)sender;
            // Same screen-position calculation as the document print popup: ancestor offsets are
            // summed, then 10 and 30 pixels are added.
            Control control = sel.Parent;
            int left = control.Left + sel.Left;
            int top = control.Top + sel.Top + sel.Height;

            while (control.Parent != null)
            {
                control = control.Parent;
                left += control.Left;
                top += control.Top;
            }

            _MenuImprimirDoc.Show(left + 10, top + 30);
        }

        #endregion

        #region barraSuperiorEdicion1_EventoCobrarTicket

        /// <summary>
        /// Routes ticket payment to the IListasPreviasBotonCobrarTicket implementation of the
        /// concrete list.
        /// </summary>
        private void barraSuperiorEdicion1_EventoCobrarTicket(object sender, System.EventArgs e)
        {
            (this as brinoria.interficies.IListasPreviasBotonCobrarTicket).ListaPrevia_CobrarTicket();
        }

        #endregion

        #region barraSuperiorEdicion1_EventoOpciones

        /// <summary>
        /// Options need a selected cell to work on. With an empty selection the user is told to
        /// select a record and press the button again.
        /// </summary>
        private void barraSuperiorEdicion1_EventoOpciones(object sender, System.EventArgs e)
        {
            if (_Browser._Grid.SelectedCells.Count > 0)
                Opciones();
            else
                FUNCTIONS._MessageBox(@"No se ha seleccionado ningún registro de la lista. Seleccione un registro " +
                                       "y vuelva a pulsar el botón de \"Opciones\".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion

        #region barraSuperiorEdicion1_EventoRefrescar

        /// <summary>
        /// Refresco reloads the list.
        /// </summary>
        private void barraSuperiorEdicion1_EventoRefrescar(object sender, System.EventArgs e)
        {
            Refresco();
        }

        #endregion
        #region barraSuperiorEdicion1_EventoImprimir

        /// <summary>
        /// Imprimir prints the list itself, unlike ImprimirDoc, which prints the selected document.
        /// </summary>
        private void barraSuperiorEdicion1_EventoImprimir(object sender, System.EventArgs e)
        {
            Imprimir();
        }
        #endregion
        #region barraSuperiorEdicion1_EventoExportar

        /// <summary>
        /// Exports the list through Exportar.
        /// </summary>
        private void barraSuperiorEdicion1_EventoExportar(object sender, System.EventArgs e)
        {
            Exportar();
        }
        #endregion

        #region barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobro
        /// <summary>
        /// Agrupación del vencimiento seleccionado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barraSuperiorEdicion1_EventoAgrupacionAutomaticaPrevisiones(object sender, EventArgs e)
        {
            // The agrupación form is created only to read the current user's access level for that
            // screen. It is disposed on both the refused and the allowed path before the wizard
            // opens.
            brinoria.contabilidad.Form.frmAgrupacionPrevisionesCobro _NewAgrupacionPrevisionesCobro = new brinoria.contabilidad.Form.frmAgrupacionPrevisionesCobro();
            // Any level other than Completo, such as read-only, blocks the automatic grouping
            // wizard with an error message.
            if (_NewAgrupacionPrevisionesCobro._NivelAcceso != _TiposAccesosPantalla.Completo)
            {
                _NewAgrupacionPrevisionesCobro.Dispose();
                FUNCTIONS._MessageBox("No es posible crear una agrupación de previsiones automática debido a que el usuario activo tiene acceso a esta pantalla sólamente en modo 'Sólo lectura'.",
                                      "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _NewAgrupacionPrevisionesCobro.Dispose();
            // The wizard is shown modally through _ShowDialog, so this handler returns only after
            // the wizard closes.
            brinoria.contabilidad.frmAsistenteAgrupaPrevisiones frmAutomatica = new brinoria.contabilidad.frmAsistenteAgrupaPrevisiones();
            frmAutomatica._ShowDialog();
        }
        #endregion

        #region barraSuperiorEdicion1_EventoAgrupacionPrevisionesPago
        /// <summary>
        /// Agrupación del vencimiento seleccionado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barraSuperiorEdicion1_EventoAgrupacionPrevisionesPagoEditarAgrupacionPrevisionesPago(object sender, System.EventArgs e)
        {
            // Menu route used by agrupación de previsiones de pago lists instead of the generic
            // Tag-based edit action.
            EditarAgrupacionPrevisionesPago();
        }
        #endregion

        #region barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobro
        /// <summary>
        /// Agrupación del vencimiento seleccionado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobroEditarAgrupacionPrevisionesCobro(object sender, System.EventArgs e)
        {
            // Menu route used by agrupación de previsiones de cobro lists for editing.
            EditarAgrupacionPrevisionesCobro();
        }
        #endregion
        #region barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobro
        /// <summary>
        /// Agrupación del vencimiento seleccionado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobroImprimirRecibo(object sender, System.EventArgs e)
        {
            // lcValue is passed by ref, and whatever RecuperarCodigo leaves in it is used as the
            // agrupación number.
            string lcValue = "";
            RecuperarCodigo(ref lcValue, "");

            brinoria.contabilidad.AgrupacionPrevisionesCobro _Agrupacion = new brinoria.contabilidad.AgrupacionPrevisionesCobro();
            _Agrupacion._Numero = lcValue;

            // _PrintRecibos is called with a null list rather than an empty one.
            System.Collections.Generic.List<brinoria.contabilidad.AgrupacionPrevisiones.PrevisionGenerar> Params = null;
            _Agrupacion._PrintRecibos(Params);
            // The document object is abandoned right after printing; the agrupación is used only
            // for this print.
            _Agrupacion._Abandonar_Documento();

        }
        #endregion
        #region barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobro
        /// <summary>
        /// Agrupación del vencimiento seleccionado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobroImprimirCartaAviso(object sender, System.EventArgs e)
        {
            // Same code retrieval as the receipt handler; here the full value is the agrupación
            // number.
            string lcValue = "";
            RecuperarCodigo(ref lcValue, "");

            brinoria.contabilidad.AgrupacionPrevisionesCobro _Agrupacion = new brinoria.contabilidad.AgrupacionPrevisionesCobro();
            _Agrupacion._Numero = lcValue;
            // The client object is built from the agrupación's _Cliente after _Numero has been
            // set, and before _Print is called.
            _Agrupacion._oCliente = new brinoria.cliente.Cliente(_Agrupacion._Cliente);

            _Agrupacion._Print();
            _Agrupacion._Abandonar_Documento();

        }
        #endregion
        #region barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobro
        /// <summary>
        /// Agrupación del vencimiento seleccionado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barraSuperiorEdicion1_EventoAgrupacionPrevisionesPagoImprimirCartaAviso(object sender, System.EventArgs e)
        {
            string lcValue = "";
            // For pago agrupaciones the retrieved code joins number and supplier. The first
            // _LenCod characters, the configured length of the wn_factcompra field, are the
            // number.
            int _LenCod = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            RecuperarCodigo(ref lcValue, "");
            brinoria.contabilidad.AgrupacionPrevisionesPago _Agrupacion = new brinoria.contabilidad.AgrupacionPrevisionesPago();
            // Example: with _LenCod=10 and trimmed code "0000000012PRV001", _Numero is
            // "0000000012" and _Proveedor is "PRV001". After trimming, the code needs at least
            // _LenCod characters, or Substring throws ArgumentOutOfRangeException.
            _Agrupacion._Numero = lcValue.ToString().Trim().Substring(0, _LenCod);
            _Agrupacion._Proveedor = lcValue.ToString().Trim().Substring(_LenCod);

            _Agrupacion._Print();
            _Agrupacion._Abandonar_Documento();

        }
        #endregion

        /// <summary>
        /// Summary description for barraSuperiorEdicion1_EventoAyuda.
        /// </summary>
        #region barraSuperiorEdicion1_EventoAyuda
        private void barraSuperiorEdicion1_EventoAyuda(object sender, System.EventArgs e)
        {
            // Opens the help for the screen stored in _Pantalla.
            FUNCTIONS._MostrarAyudaPantalla(_Pantalla);
        }
        #endregion

        #region BrowserMante_VisibleChanged
        /// <summary>
        /// VisibleChanged also fires when the control is hidden; only the change to visible
        /// triggers a reload.
        /// </summary>
        private void BrowserMante_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                this.Refresco();
        }
        #endregion

        #region ewdataGridViewDades_MouseClick
        /// <summary>
        /// Only the right button opens the menu. HitTest gives -1 for row or column over headers or
        /// empty grid space, and ShowMenu ignores those cases.
        /// </summary>
        private void ewdataGridViewDades_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int rowIndex = this.browserUserControl1._Grid.HitTest(e.X, e.Y).RowIndex;
                int colIndex = this.browserUserControl1._Grid.HitTest(e.X, e.Y).ColumnIndex;

                // Focus moves to the grid first, so the menu acts on the grid rather than the
                // toolbar (ShowMenu checks ActiveControl).
                browserUserControl1._Grid.Focus();
                ShowMenu(rowIndex, colIndex, new Point(e.X, e.Y));
            }
        }
        #endregion
        #region ewdataGridViewDades_CellDoubleClick
        private void ewdataGridViewDades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion

        #region AddToolStripMenuItemBase

        /// <summary>
        /// función que devuelve un toolStripMenuItem con el estilo 50.
        /// </summary>
        /// <param name="tcNombre">valor que se muestra</param>
        /// <param name="tcNombre_Objeto">valor del name del objeto</param>
        /// <param name="tcTooltip">texto que aparece en el tooltip</param>
        /// <returns></returns>
        private brinoria.objetos.ToolStripMenuItemBase AddToolStripMenuItemBase(string tcNombre, string tcNombre_Objeto, string tcTooltip = "")
        {
            // _oFrmFormbase is set in MantesLoadMenu when the host form is a FormBase. Without
            // one, the item is built directly; otherwise the host form builds it.
            if (_oFrmFormbase == null)
                return new brinoria.objetos.ToolStripMenuItemBase(tcNombre, tcNombre_Objeto, tcTooltip);

            return _oFrmFormbase._AddToolStripMenuItemBase(tcNombre, tcNombre_Objeto, tcTooltip);
        }

        #endregion

        #region MantesLoadMenu

        /// <summary>
        /// Función que genera la lista de opciones comunes que aparecen en el contextMenu del Browser.
        /// </summary>
        private void MantesLoadMenu()
        { 
            // The host form is looked up on every call, before the menu-exists check.
            // _oFrmFormbase is only overwritten when the host is a FormBase; otherwise the
            // previous value stays.
            Form mpForm = this.FindForm();
            if (mpForm != null)
                if (mpForm is FormBase)
                    _oFrmFormbase = (FormBase)mpForm;
             
            // The menu is built once. Later changes to SoloLectura, the document type or the host
            // have no effect while _MenuListaPrevia stays set.
            if (_MenuListaPrevia == null)
            {
                brinoria.objetos.ewcontextmenustrip _Menu = new brinoria.objetos.ewcontextmenustrip();
                brinoria.objetos.ToolStripMenuItemBase Opcion;
                ToolStripItem itemSep;
                // Read-only lists get no "Nuevo" item and no separator after it.
                if (!SoloLectura)
                {
                    Opcion = this.AddToolStripMenuItemBase("Nuevo", "mante_nuevoregistro", "");
                    Opcion.Tag = AccionesBrowserTab.Nuevo;
                    Opcion.Click += new EventHandler(_EjecutarAccionDocs);
                    Opcion.Visible = true;
                    _Menu.Items.Add(Opcion);
                    // Separators use a white and a light-grey colour, the same as in the other
                    // menu separators here.
                    itemSep = new brinoria.objetos.Menu50.ExtendedToolStripSeparator(Color.White, Color.FromArgb(0xCB, 0xCB, 0xC9));
                    _Menu.Items.Add(itemSep);
                }
                // In read-only mode the same item reads "Ver" but keeps the Editar action.
                Opcion = this.AddToolStripMenuItemBase(SoloLectura ? "Ver" : "Editar", "mante_editarregistro", "");
                Opcion.Tag = AccionesBrowserTab.Editar;
                // Agrupación lists route editing to their own handlers; all other lists use the
                // Tag dispatch through _EjecutarAccionDocs.
                if (this is ListasPreviasDocsAgrupacionPrevisionesCobro)//Si es Agrupaciones...
                    Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobroEditarAgrupacionPrevisionesCobro);
                else if (this is ListasPreviasDocsAgrupacionPrevisionesPago)//Si es Agrupaciones...
                    Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoAgrupacionPrevisionesPagoEditarAgrupacionPrevisionesPago);
                else
                    Opcion.Click += new EventHandler(_EjecutarAccionDocs);
                Opcion.Visible = true;
                _Menu.Items.Add(Opcion);

                if (!SoloLectura)
                {
                    // Facturar, Traspasar and Duplicar need a known document type. With
                    // Indeterminado none of the three is added.
                    if (_TipoDocumento != brinoria.docsven.eTipoDocumento.Indeterminado)
                    {
                        if (this is brinoria.interficies.IListasPreviasBotonFacturar)
                        {
                            Opcion = this.AddToolStripMenuItemBase("Facturar", "facturarregistro", "");
                            Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoFacturar);
                            Opcion.Visible = true;
                            _Menu.Items.Add(Opcion);
                        }

                        if (this is brinoria.interficies.IListasPreviasBotonTraspasar && !asesorcontable)
                        {
                            Opcion = this.AddToolStripMenuItemBase("Traspasar", "traspasarregistro", "");
                            Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoTraspasar);
                            Opcion.Visible = true;
                            _Menu.Items.Add(Opcion);
                        }

                        // Duplicar checks the global flavour, while Traspasar checks the
                        // instance's asesorcontable field.
                        if (brinoria.@global.EW_GLOBAL._SaborCallevan != EW_GLOBAL.SaboresCallevan.AsesorContable && this is brinoria.interficies.IListasPreviasBotonDuplicar)
                        {
                            Opcion = this.AddToolStripMenuItemBase("Duplicar", "duplicarregistro", "");
                            Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoDuplicar);
                            Opcion.Visible = true;
                            _Menu.Items.Add(Opcion);
                        }
                    }

                    // "Eliminar" is tagged Borrar and goes through EjecutarAccion directly,
                    // skipping the empty-grid warning that Borrar() shows.
                    Opcion = this.AddToolStripMenuItemBase("Eliminar", "mante_eliminarregistro", "");
                    Opcion.Tag = AccionesBrowserTab.Borrar;
                    Opcion.Click += new EventHandler(_EjecutarAccionDocs);
                    Opcion.Visible = true;
                    _Menu.Items.Add(Opcion);

                    // Remesa items are added for writable lists that implement the remesa
                    // interface, whatever the document type.
                    if (this is brinoria.interficies.IListasPreviasBotonRemesa)
                    {
                        ToolStripItem itemSeparator = new brinoria.objetos.Menu50.ExtendedToolStripSeparator(Color.White, Color.FromArgb(0xCB, 0xCB, 0xC9));
                        _Menu.Items.Add(itemSeparator);

                        Opcion = this.AddToolStripMenuItemBase("Abrir", "abrirremesaregistro", "");
                        Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoAbrirRemesa);
                        Opcion.Visible = true;
                        _Menu.Items.Add(Opcion);

                        Opcion = this.AddToolStripMenuItemBase("Cerrar", "cerrarremesaregistro", "");
                        Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoCerrarRemesa);
                        Opcion.Visible = true;
                        _Menu.Items.Add(Opcion);

                        Opcion = this.AddToolStripMenuItemBase("Contabilizar", "asentarremesaregistro", "");
                        Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoContabRemesa);
                        Opcion.Visible = true;
                        _Menu.Items.Add(Opcion);

                        Opcion = this.AddToolStripMenuItemBase("Descontabilizar", "desasentarremesaregistro", "");
                        Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoDesContabRemesa);
                        Opcion.Visible = true;
                        _Menu.Items.Add(Opcion);

                        ToolStripItem itemSeparatorSepa = new brinoria.objetos.Menu50.ExtendedToolStripSeparator(Color.White, Color.FromArgb(0xCB, 0xCB, 0xC9));
                        _Menu.Items.Add(itemSeparatorSepa);

                        Opcion = this.AddToolStripMenuItemBase("Generar SEPA", "generarseparemesaregistro", "");
                        Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoGenerarSepaRemesa);
                        Opcion.Visible = true;
                        _Menu.Items.Add(Opcion);

                        Opcion = this.AddToolStripMenuItemBase("Visualizar SEPA", "visualizarseparemesaregistro", "");
                        Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoVisualizarSepaRemesa);
                        Opcion.Visible = true;
                        _Menu.Items.Add(Opcion);

                    }


                }
                // Shared items are added by _MenuComun. The menu is passed by ref, so that method
                // may change the reference.
                _MenuComun(ref _Menu);

                // The Gráfica item is added even for read-only lists, but not for Autofactura
                // browsers.
                if (_Browser._TipoDocumento != brinoria.docsven.eTipoDocumento.Autofactura)
                    if (this is brinoria.interficies.IListasPreviasBotonGrafica)
                    {

                        Opcion = this.AddToolStripMenuItemBase("Gráfica", "mante_grafica", "");
                        Opcion.Tag = AccionesBrowserTab.Grafica;
                        Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoGrafica);
                        Opcion.Visible = true;
                        _Menu.Items.Add(Opcion);
                    }


                // The agrupación de cobro extras are also added in read-only mode. Their handlers
                // do their own access check (automatic grouping) or only print.
                if (this is ListasPreviasDocsAgrupacionPrevisionesCobro)//Si es Agrupaciones...
                {
                    #region Agrupacion Automática
                    Opcion = this.AddToolStripMenuItemBase("Agrupación automática de previsiones", "agrupauto", "");
                    Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoAgrupacionAutomaticaPrevisiones);
                    Opcion.Visible = true;
                    _Menu.Items.Add(Opcion);
                    #endregion
                    #region Recibo
                    Opcion = this.AddToolStripMenuItemBase("Imprimir recibo", "recibo", "");
                    Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobroImprimirRecibo);
                    Opcion.Visible = true;
                    _Menu.Items.Add(Opcion);
                    #endregion
                    #region Carta Aviso
                    Opcion = this.AddToolStripMenuItemBase("Imprimir carta aviso giro", "cartaaviso", "");
                    Opcion.Click += new EventHandler(barraSuperiorEdicion1_EventoAgrupacionPrevisionesCobroImprimirCartaAviso);
                    Opcion.Visible = true;
                    _Menu.Items.Add(Opcion);
                    #endregion
                }

                // Refresh and add-on items are added last, and only then is the finished menu
                // stored for reuse.
                _MenuRefresh(ref _Menu);
                AddonsMenus(_Menu);
                _MenuListaPrevia = _Menu;
            }
        }
        #endregion

        #region Mostrar_Extensiones
        private void Mostrar_Extensiones(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region EjecutarAccion Menú Lista Previa
        /// <summary>
        /// Every item in this file wired to this handler sets its Tag to an AccionesBrowserTab. An
        /// item with no Tag would fail the unboxing cast.
        /// </summary>
        private void _EjecutarAccionDocs(object sender, EventArgs e)
        {
            ToolStripMenuItem oBoton;
            oBoton = (ToolStripMenuItem)sender;
            AccionesBrowserTab _Accion = (AccionesBrowserTab)oBoton.Tag;
            EjecutarAccion(_Accion, true);
        }
        #endregion

        #region ShowOpciones
        /// <summary>
        /// Opens the context menu for the first selected cell; with no selection nothing happens.
        /// The cursor position is converted to grid client coordinates.
        /// </summary>
        public void ShowOpciones()
        {
            if (_Browser._Grid.SelectedCells.Count > 0)
            {
                Point posRaton = _Browser._Grid.PointToClient(Cursor.Position);
                ShowMenu(_Browser._Grid.SelectedCells[0].RowIndex, _Browser._Grid.SelectedCells[0].ColumnIndex, posRaton);
            }
        }
        #endregion

        #region ShowMenu
        private void ShowMenu(int tnRowIndex, int tnColIndex, Point tpWhere )
        { 

            ewcontextmenustrip _ContextMenu = new ewcontextmenustrip();
            // MantesLoadMenu is called before the index check, so the menu exists even when the
            // click is ignored.
            MantesLoadMenu();//Genera las opciones del menú

            // The menu opens only over a real cell. Clicks on headers or empty space (row or
            // column -1) are ignored.
            if (tnRowIndex >= 0 && tnColIndex >= 0)
            {
                // The grid indexer takes column first, then row.
                DataGridViewCell cell = _Browser._Grid[tnColIndex, tnRowIndex];

                // A right-clicked cell that is not selected replaces the selection and becomes
                // current, so menu actions target the row that was clicked.
                if (!cell.Selected)
                {
                    cell.DataGridView.ClearSelection();
                    cell.DataGridView.CurrentCell = cell;
                    cell.Selected = true;
                }

                // By default the menu opens at the cursor. When the toolbar is active and has a
                // btOpciones button, it opens just below that button instead.
                Point lPoint = Cursor.Position;
                ewbutton btn = barraSuperiorEdicion1.GetButton("btOpciones");
                if (btn != null && this.ActiveControl == barraSuperiorEdicion1)
                {
                    lPoint = btn.PointToScreen(Point.Empty);
                    lPoint.Offset(0, btn.Height);
                }
                // The host form, when present, gets the menu before it is shown; with no FormBase
                // host this step is skipped.
                _oFrmFormbase?._GetOpcionesInvoke(_MenuListaPrevia);
                _MenuListaPrevia.Show(lPoint);
            }
        }
        #endregion

        #region loDoc_OnFormClose

        /// <summary>
        /// The handler unsubscribes itself from the closing form first, so it does not run again
        /// for that same form.
        /// </summary>
        private void loDoc_OnFormClose(object sender, FormClosingEventArgs e)
        {
            if (sender is FormBase)
            {
                FormBase lFrmDoc = (FormBase)sender;
                lFrmDoc.FormClosing -= new FormClosingEventHandler(loDoc_OnFormClose);
            }

            // A disposed list has nothing to refresh.
            if (this.IsDisposed)
            {
                return;
            }

            if (e != null && e.Cancel)
            {
                // si se cancela el cierre del documento o el clientes/proveedores se
                // cancela todo lo demas
                return;
            }

            string dato = "";
            // _ResetFiltros is turned off while re-filtering and back on afterwards, so the
            // refresh keeps the current filters.
            _Browser._BrowserUI._ResetFiltros = false;
            //Hay que refrescar la tab de los eventos en la listaprevia, salvo cuando es el cliente/proveedor
            brinoria.formul.Forms.ListasPreviasTab._This.RefreshTab(_Browser);
            // _EsRerescando is set around Filtrar and around _SeleccionarLinea, marking both calls
            // as part of a refresh.
            _Browser._EsRerescando = true;
            ((BrowserUserControl)_Browser._BrowserUI).Filtrar();
            _Browser._EsRerescando = false;
            _Browser._BrowserUI._ResetFiltros = true;
            // The code to reselect comes from the closing form when it is a profile or document
            // form. For any other form it stays "", and that empty value is what is passed to
            // _SeleccionarLinea.
            if (sender is perfiles.Forms.frmGestionPerfil)
            {
                dato = ((perfiles.Forms.frmGestionPerfil)sender).UltimoCodigoDocumento;
            }
            else if (sender is FormBaseDocumento)
            {
                dato = ((FormBaseDocumento)sender).UltimoCodigoDocumento;
            }
            _Browser._EsRerescando = true;
            _Browser._SeleccionarLinea(dato);
            _Browser._EsRerescando = false;
        }
        #endregion

        /// <summary>
        /// A temporary FormBase is created only to read AccesoListasPrevias for the given screen
        /// name, then disposed before the result is returned.
        /// </summary>
        public static bool CheckAccesoPantalla(string tcPantalla)
        {
            FormBase _Formbase = new FormBase();
            _Formbase._Pantalla = tcPantalla;
            bool lbValue = _Formbase.AccesoListasPrevias;
            _Formbase.Dispose();
            return lbValue;
        }

        /// <summary>
        /// Returns the negation of _ReadOnly: true means the screen can be written to.
        /// </summary>
        public static bool CheckPersmisoEscrituraPantalla(string tcPantalla)
        {
            FormBase _Formbase = new FormBase();
            _Formbase._Pantalla = tcPantalla;
            bool lbValue = _Formbase._ReadOnly;
            _Formbase.Dispose();
            return !lbValue;
        }

        /// <summary>
        /// Maps a form's fully qualified class name to its document type. Matching is exact and
        /// case-sensitive, so "brinoria.docsven.Forms.frmDocVentaFra" gives FacturaVenta, and any
        /// unlisted name gives Indeterminado.
        /// </summary>
        public static brinoria.docsven.eTipoDocumento GetTipoDocumento(string tcClass)
        {
            switch (tcClass)
            {
                case "brinoria.docsven.Forms.frmDocVentaPresupuesto": return brinoria.docsven.eTipoDocumento.PresupuestoVenta;
                case "brinoria.perfiles.Forms.frmDocVentaTpv": return brinoria.docsven.eTipoDocumento.Ticket;
                case "brinoria.docsven.Forms.frmDocVentaAlbaran": return brinoria.docsven.eTipoDocumento.AlbaranVenta;
                case "brinoria.docsven.Forms.frmDocVentaDeposito": return brinoria.docsven.eTipoDocumento.DepositoVenta;
                case "brinoria.docsven.Forms.frmDocVentaPed": return brinoria.docsven.eTipoDocumento.PedidoVenta;
                case "brinoria.docsven.Forms.frmDocVentaFra": return brinoria.docsven.eTipoDocumento.FacturaVenta;

                case "brinoria.docscompra.Forms.frmDocCompraPropuesta": return brinoria.docsven.eTipoDocumento.PropuestaCompra;
                case "brinoria.docscompra.Forms.frmDocCompraDeposito": return brinoria.docsven.eTipoDocumento.DepositoCompra;
                case "brinoria.docscompra.Forms.frmDocCompraAlbaran": return brinoria.docsven.eTipoDocumento.AlbaranCompra;
                case "brinoria.docscompra.Forms.frmDocCompraPedido": return brinoria.docsven.eTipoDocumento.PedidoCompra;
                case "brinoria.docscompra.Forms.frmDocCompraFactura": return brinoria.docsven.eTipoDocumento.FacturaCompra;

                case "brinoria.contabilidad.frmAsientos": return brinoria.docsven.eTipoDocumento.Asientos;

                case "velnetor.Forms.frmAlbaranTraspaso": return brinoria.docsven.eTipoDocumento.AlbaranTraspaso;
                case "velnetor.Forms.frmAlbaranRegularizacion": return brinoria.docsven.eTipoDocumento.AlbaranRegularizacion;
                case "velnetor.Forms.frmStockInventario": return brinoria.docsven.eTipoDocumento.StockInventario;
                case "velnetor.Forms.frmStockIni": return brinoria.docsven.eTipoDocumento.StockInicial;

                case "brinoria.contabilidad.Form.frmRemesaBancariaPago": return brinoria.docsven.eTipoDocumento.RemesaPago;
                case "brinoria.contabilidad.Form.frmRemesaBancariaCobro": return brinoria.docsven.eTipoDocumento.RemesaCobro;


                default: return brinoria.docsven.eTipoDocumento.Indeterminado;
            }
        }

        /// <summary>
        /// Both AlbaranVenta and Ticket get an obveVanTPV. Types listed with a bare break, and any
        /// type not listed at all (such as the remesa types), return null, so callers must handle
        /// null.
        /// </summary>
        public static object GetDocumento(brinoria.docsven.eTipoDocumento _TipoDocumento)
        {
            object oDocumento = null;
            switch (_TipoDocumento)
            {
                case brinoria.docsven.eTipoDocumento.AlbaranVenta:
                case brinoria.docsven.eTipoDocumento.Ticket: oDocumento = new brinoria.docventatpv.obveVanTPV(); break;
                case brinoria.docsven.eTipoDocumento.PedidoVenta: oDocumento = new brinoria.docsven.obveVanPED(); break;
                case brinoria.docsven.eTipoDocumento.PresupuestoVenta: oDocumento = new brinoria.docsven.obveVanPRESUP(); break;
                case brinoria.docsven.eTipoDocumento.DepositoVenta: oDocumento = new brinoria.docsven.obveVanDEPOSITO(); break;
                case brinoria.docsven.eTipoDocumento.FacturaVenta: oDocumento = new brinoria.docsven.obveVanFRA(); break;

                case brinoria.docsven.eTipoDocumento.AlbaranCompra: oDocumento = new brinoria.docscompra.ewDocCompraALBARAN(); break;
                case brinoria.docsven.eTipoDocumento.FacturaCompra: oDocumento = new brinoria.docscompra.ewDocCompraFACTURA(); break;
                case brinoria.docsven.eTipoDocumento.PedidoCompra: oDocumento = new brinoria.docscompra.ewDocCompraPEDIDO(); break;
                case brinoria.docsven.eTipoDocumento.PropuestaCompra: oDocumento = new brinoria.docscompra.ewDocCompraPROPUESTA(); break;
                case brinoria.docsven.eTipoDocumento.DepositoCompra: oDocumento = new brinoria.docscompra.ewDocCompraDEPOSITO(); break;
                case brinoria.docsven.eTipoDocumento.Indeterminado: break;
                case brinoria.docsven.eTipoDocumento.Asientos: break;
                case brinoria.docsven.eTipoDocumento.AlbaranTraspaso: break;
                case brinoria.docsven.eTipoDocumento.AlbaranRegularizacion: break;
                case brinoria.docsven.eTipoDocumento.StockInventario: break;
                case brinoria.docsven.eTipoDocumento.StockInicial: break;
                case brinoria.docsven.eTipoDocumento.AlbaranProduccion: break;
                case brinoria.docsven.eTipoDocumento.AlbaranTransformacion: break;
            }
            return oDocumento;
        }

        /// <summary>
        /// Shows the filters; it does not apply a filter by itself.
        /// </summary>
        public void Filtrar()
        { ShowFiltros(); }

        /// <summary>
        /// The row check prevents running delete on an empty list; the warning uses the control's
        /// Text as its caption.
        /// </summary>
        public void Borrar()
        {
            if (_Browser._Grid.Rows.Count > 0)
                EjecutarAccion(AccionesBrowserTab.Borrar, true);
            else
                FUNCTIONS._MessageBox("No existen registros para este tipo de documento, la acción no se ejecutará.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Same empty-grid guard as Borrar, for the print-document action.
        /// </summary>
        public void ImprimirDoc()
        {
            if (_Browser._Grid.Rows.Count > 0)
                EjecutarAccion(AccionesBrowserTab.Imprimir, true);
            else
                FUNCTIONS._MessageBox("No existen registros para este tipo de documento, la acción no se ejecutará.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Unlike Borrar and ImprimirDoc, Nuevo has no row check, since creating a document works
        /// on an empty list.
        /// </summary>
        public void Nuevo()
        { EjecutarAccion(AccionesBrowserTab.Nuevo, true); }

        #endregion
    }
    #endregion
}
