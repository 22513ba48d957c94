/*
 * Drives a book legalization document form: it attaches the form's event handlers, loads or
 * rebinds the `_oLegalizacionLibros` document, and replaces the tab headers with a row of page
 * buttons. It keeps the city and province of the empresario and presentador in step with their
 * postal code boxes, and asks for confirmation before a grid line is deleted.
 * `_SubscripcionEventos` must run first, and it attaches the grid handlers last through
 * `_SubscripcionEventosMantegrid`. Several handlers share form state: they check `_isBinding` and
 * `_noActCiudadProvincia` before writing to the document. Loading sets `_CargandoDocumento` while
 * binding is in progress.
 */
using System;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.formul;

using brinoria.cliente;
using brinoria.objetos.UserControls;
using brinoria.@global;
using brinoria.objetos;
using System.Drawing;

namespace brinoria.contabilidad.Form
{
    public partial class frmLegalizacionLibros : FormBaseDocumento
    {

        #region  "VARIABLES"

        #endregion

        #region  "PUBLIC FUNCTIONS"
        #endregion

        #region  "PROTECTED FUNCTIONS"
        /// <summary>
        /// Calls the base subscription first, then the header handlers. The grid handlers come
        /// last, through the explicit call at the end. Both postal code boxes share one Enter
        /// handler, and the twelve name and address boxes share one Leave handler.
        /// </summary>
        protected override void _SubscripcionEventos()
        {
            // Realizar la suscripción de eventos de mantenimiento del componente Mantegrid.
            base._SubscripcionEventos();

            // The checkbox writes its Checked state straight into the document's
            // `_SolicitaRetencion`, with no data binding in between.
            ewchkSolicitarRetencion.Click += ewchkSolicitarRetencion_Click;
            // Entering either postal code box clears `_noActCiudadProvincia`, which lets the
            // `_Codigo_Cambiado` handlers look up city and province again.
            txtCodPosEmpresario.Enter += txtCodPos_Enter;
            txtCodPosPresentador.Enter += txtCodPos_Enter;
            // Each postal code box has three hooks: accepting the browser, changing the code, and
            // setting the lookup dictionary. Every one of them writes city and province into the
            // document and then refreshes the bound text boxes.
            txtCodPosEmpresario._Browser_Click_After += txtCodPosEmpresario__Browser_Click_After;
            txtCodPosEmpresario._Codigo_Cambiado += txtCodPosEmpresario__Codigo_Cambiado;
            txtCodPosEmpresario._CodigoDiccionario_Establecido += txtCodPosEmpresario__CodigoDiccionario_Establecido;
            txtCodPosPresentador._Browser_Click_After += txtCodPosPresentador__Browser_Click_After;
            txtCodPosPresentador._Codigo_Cambiado += txtCodPosPresentador__Codigo_Cambiado;
            txtCodPosPresentador._CodigoDiccionario_Establecido += txtCodPosPresentador__CodigoDiccionario_Establecido;
            // All six empresario fields and all six presentador fields are turned to upper case
            // when focus leaves them.
            ewtxtNombreEmpresario.Leave += txtDatosEmprePresen_Leave;
            ewtxtApellido1Empresario.Leave += txtDatosEmprePresen_Leave;
            ewtxtApellido2Empresario.Leave += txtDatosEmprePresen_Leave;
            ewtxtDireccionEmpresario.Leave += txtDatosEmprePresen_Leave;
            ewtxtCiudadEmpresario.Leave += txtDatosEmprePresen_Leave;
            ewtxtProvinciaEmpresario.Leave += txtDatosEmprePresen_Leave;
            ewtxtNombrePresentador.Leave += txtDatosEmprePresen_Leave;
            ewtxtApellido1Presentador.Leave += txtDatosEmprePresen_Leave;
            ewtxtApellido2Presentador.Leave += txtDatosEmprePresen_Leave;
            ewtxtDireccionPresentador.Leave += txtDatosEmprePresen_Leave;
            ewtxtCiudadPresentador.Leave += txtDatosEmprePresen_Leave;
            ewtxtProvinciaPresentador.Leave += txtDatosEmprePresen_Leave;
            ((LegalizacionLibros)Documento)._Error_Message_Linea_After += legalizacionLibros_Error_Message_Linea_After;
            ewbtCargarDatos.Click += ewbtCargarDatos_Click;
            ewbtImportarFichero.Click += ewbtImportarFichero_Click;
            ewbtCrearFicheros.Click += ewbtCrearFicheros_Click;
            // The grid handlers are attached through the overridable method, so a derived form can
            // replace that part alone.
            _SubscripcionEventosMantegrid();
        }

        /// <summary>
        /// Wrapper events such as `_Row_Delete_Before`, `_Row_New_After` and `_RowChange` go on
        /// `mtgLibros` itself. Standard DataGridView events go on its inner `_Grid`.
        /// </summary>
        protected override void _SubscripcionEventosMantegrid()
        {
            // Suscripción de eventos del Mantegrid de las líneas de legalizacion de libros.
            mtgLibros._Row_Delete_Before += mtgLibros__Row_Delete_Before;
            mtgLibros._Row_Delete_After += mtgLibros__Row_Delete_After;
            mtgLibros._Row_New_After += mtgLibros__Row_New_After;
            // Standard grid events are hooked on `_Grid`, the DataGridView the Mantegrid wraps.
            mtgLibros._Grid.DataBindingComplete += mtgLibros_DataBindingComplete;
            mtgLibros._Grid.CellContentClick += mtgLibros_CellContentClick;
            mtgLibros._Grid.CellContentDoubleClick += mtgLibros_CellContentDoubleClick;
            mtgLibros._Grid.DataError += mtgLibros__Grid_DataError;
            mtgLibros._Grid.CellMouseEnter += mtgLibros_CellMouseEnter;
            mtgLibros._Grid.CellMouseLeave += mtgLibros_CellMouseLeave;
            mtgLibros._Grid.EditingControlShowing += mtgLibros_Grid_EditingControlShowing;
            mtgLibros._RowChange += mtgLibros__RowChange;
            mtgLibros._Grid.CellEnter += mtgLibros_Grid_CellEnter;
            mtgLibros._Grid.CellEndEdit += mtgLibros_Grid_CellEndEdit;
        }


        /// <summary>
        /// Loads a document into the form. When a document is open and `_Abandonar_Documento`
        /// returns false, it returns without changing anything. Otherwise it sets
        /// `_CargandoDocumento` for the whole load and bind, then clears it.
        /// </summary>
        protected override void _Cargar_Documento(bool tlNavegacion = false)
        {
            // The number is read first so it can be written back onto the new document after
            // `_New()`.
            string lcNumero = _oLegalizacionLibros._Numero;

            // The abandon check runs only when a document is already open. With `NoHayDocumento`
            // the load goes ahead without asking.
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento
                && !_oDocumento._Abandonar_Documento())
            {
                return;
            }

            _CargandoDocumento = true;
            _EstadoDocumento = EstadosDocumento.HayDocumento;

            // Without navigation, a new document is created with the date from `txtFecha` and the
            // previous number. With navigation, the current document is loaded as it is.
            if (!tlNavegacion)
            {
                _oDocumento._New();
                _oDocumento._Fecha = txtFecha.Value;
                _oLegalizacionLibros._Numero = lcNumero;
            }

            // The order matters: `_Load` fills the document, `_Binding` ties the controls to it,
            // and `_Bloquear_Controles` then applies locking to the bound controls.
            _oDocumento._Load();
            _Binding();
            _Bloquear_Controles();
            _CargandoDocumento = false;
        }

        /// <summary>
        /// Runs the base property load, then takes the document number from `ewtextboxNumero`.
        /// </summary>
        protected override void _Cargar_Propiedades_Documento()
        {
            base._Cargar_Propiedades_Documento();

            _oLegalizacionLibros._Numero = ewtextboxNumero.Text;
        }
        /// <summary>
        /// Método que se ejecuta después de que se genera el evento "Load" del formulario
        /// hijo.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The page buttons are built during Load, before the form is shown, so the tab headers
            // never appear.
            adaptarTabControlABotones();

            // At run time the form starts fully transparent, and a timer is created disabled;
            // `OnShown` switches it on later. In design mode none of this happens.
            if (!this.DesignMode)
            {
                // Mostrar el formulario
                this.Opacity = 0;
                _oTimerCargaPantalla = new Timer();
                _oTimerCargaPantalla.Enabled = false;
            }
        }


        /// <summary>
        /// Método que se ejecuta cuando se muestra el formulario hijo por el usuario.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Only runs when not in the designer and `EW_GLOBAL._EsEjecutable` is true. When
            // `_lEmpresaNormal` is false, a stop message is shown and the form closes with
            // `DialogResult.Cancel`, so the timer never starts.
            if (!this.DesignMode && EW_GLOBAL._EsEjecutable)
            {
                if (!_lEmpresaNormal)
                {
                    FUNCTIONS._MessageBox("No se puede acceder al formulario de legalización de libros en una empresa consolidada.", "Legalización de libros"
                                            , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop
                                            , System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // A 1 ms timer hands the rest of the loading to `timerCargaPantalla_Tick`. The
                // handler is attached after enabling, but WinForms timer ticks arrive through the
                // message loop, so the first tick comes after this method returns.
                _oTimerCargaPantalla.Enabled = true;
                _oTimerCargaPantalla.Interval = 1;
                _oTimerCargaPantalla.Tick += new EventHandler(timerCargaPantalla_Tick);
            }
        }

        /// <summary>
        /// Locks the form while closing. When `comprobacionesAbandonarDocumento` fails, the close
        /// is cancelled. Otherwise the document is saved, its lines are grouped, and the base
        /// closing runs.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            FUNCTIONS._BloquearFormulario(this, true);

            if (!comprobacionesAbandonarDocumento())
            {
                e.Cancel = true;
            }
            else
            {
                // Ocultar el formulario antes de guardar, ya que es el visible cuando sé
                //  ejecuta. Además es donde pueden salir mensajes de error y si no queda colgado.
                this.Left = -3400;

                // The document is saved before `_AgruparLineasPorTipoLibro` runs.
                // `base.OnFormClosing` is reached only on this path.
                _Documento._Save();
                _Documento._AgruparLineasPorTipoLibro();

                base.OnFormClosing(e);
            }

            // The form is unlocked on both paths, whether the close was cancelled or went ahead.
            FUNCTIONS._BloquearFormulario(this, false);
        }
        #endregion

        #region PUBLIC 'NEW' FUNCTIONS

        /// <summary>
        /// Creamos este método solo para poder tener acceso a la carga del documento
        /// desde los buscadores en los formularios de la cartera.
        /// </summary>
        public void _Cargar_Documento()
        {
            // Always passes false, so the caller gets the path that creates a new document with
            // the current number and date.
            _Cargar_Documento(false);
        }

        /// <summary>
        /// Creamos este método solo para poder tener acceso a la carga del documento
        /// desde los buscadores en los formularios de la cartera.
        /// </summary>
        public void _CargarDocumento()
        {
            // Unlike `_Cargar_Documento`, this binds whatever document is already set. It does not
            // check for abandoning, and it does not call `_New` or `_Load`.
            _CargandoDocumento = true;
            _EstadoDocumento = EstadosDocumento.HayDocumento;
            _Binding();
            _Bloquear_Controles();
            _CargandoDocumento = false;
        }

        /// <summary>
        /// Método para forzar el refresco de las cargas realizadas.
        /// </summary>
        public void _Refresh()
        {
            // Only re-reads the header data, through `refrescarDatosCabecera`.
            refrescarDatosCabecera();
        }

        #endregion
        #region "PRIVATE FUNCTIONS"
        /// <summary>
        /// Se ajusta el formulario. El Tabcontrol que se tenía para pasar de una pestaña
        /// a otra, se le ponen ahora unos botones.
        /// </summary>
        private void adaptarTabControlABotones()
        {
            // An item size of (0, 1) shrinks the tab headers to nothing, so pages can only be
            // changed with the generated buttons.
            ewtabcontrol1.ItemSize = new Size(0, 1);

            // The layout gets one row at 100% height, and its column styles are cleared.
            // `agregarBotonPagina` adds one style and one column per page.
            ewtablelayoutpanelPaginas.RowCount = 1;
            ewtablelayoutpanelPaginas.RowStyles.Clear();
            ewtablelayoutpanelPaginas.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            ewtablelayoutpanelPaginas.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            // ColumnCount starts at 1, and each page button adds one more. With two tab pages, the
            // panel ends with three columns, of which two have styles.
            ewtablelayoutpanelPaginas.ColumnCount = 1;
            ewtablelayoutpanelPaginas.ColumnStyles.Clear();
            ewtablelayoutpanelPaginas.TabIndex = 0;

            int lnPagina = 0;
            // The button index follows the TabPages order, and that index is what the click
            // handler passes to `SelectTab`.
            foreach (TabPage tabPage in ewtabcontrol1.TabPages)
            {
                ewradiobutton l_oButtonPagina = agregarBotonPagina(tabPage.Text.Trim(), tabPage.Name.Trim(), lnPagina);
                // The first page's button starts checked, matching the page the tab control opens
                // on.
                if (lnPagina == 0)
                {
                    l_oButtonPagina.Checked = true;
                    l_oButtonPagina.TabStop = false;
                }

                lnPagina++;
            }
        }

        /// <summary>
        /// Método para añadir un boton en los Tabpages del formulario.
        /// </summary>
        /// <param name="tcTextTabPage">El texto del boton en el que se basará el nombre del boton.</param>
        /// <param name="tcNameTabPage">El nombre del Tabpage al que añadirá el boton.</param>
        /// <returns></returns>
        private ewradiobutton agregarBotonPagina(string tcTextTabPage, string tcNameTabPage, int tnPagina = 0)
        {
            // Variables locales
            Bitmap lBitmap = null;

            // The 120 px width is only a placeholder. It is overwritten further down with the
            // measured width.
            ewtablelayoutpanelPaginas.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120f));

            // Crear el botón con el que cambiar su TabPage y añadirlo al formulario.
            ewradiobuttonTabMante l_oButtonPagina = new ewradiobuttonTabMante();
            l_oButtonPagina.Appearance = Appearance.Button;
            l_oButtonPagina.FlatStyle = FlatStyle.Flat;
            l_oButtonPagina.FlatAppearance.BorderSize = 0;
            l_oButtonPagina.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            l_oButtonPagina.Location = new System.Drawing.Point(0, 0);
            // The button name embeds the page index. The Tag set below holds the same index for
            // the click handler.
            l_oButtonPagina.Name = "ewButtonPaginas" + tnPagina.ToString();
            l_oButtonPagina.Text = tcTextTabPage;
            l_oButtonPagina.Margin = new Padding(2, 4, 2, 4);
            l_oButtonPagina.Dock = DockStyle.Fill;
            l_oButtonPagina.UseVisualStyleBackColor = true;
            l_oButtonPagina.Click += ewbuttonTabControl_Click;

            // The first page gets the list icon; every other page gets the books icon.
            if (tnPagina == 0)
            {
                lBitmap = brinoria.images.Properties.Resources.mant_list;
            }
            else
            {
                lBitmap = brinoria.images.Properties.Resources.icon_books_24;
            }

            l_oButtonPagina.ImageAlign = ContentAlignment.MiddleLeft;
            l_oButtonPagina.Image = lBitmap;
            l_oButtonPagina.TextAlign = ContentAlignment.MiddleRight;
            l_oButtonPagina.Padding = new Padding(8, 0, 0, 0);

            ewtablelayoutpanelPaginas.ColumnCount++;
            // Each button goes in row 0, in the column equal to its page index, so the buttons
            // appear in page order.
            ewtablelayoutpanelPaginas.Controls.Add(l_oButtonPagina, tnPagina, 0);
            l_oButtonPagina.Tag = tnPagina;
            // The column width is replaced by the measured width. For example, a button with an
            // icon and text measuring 60 px gets 32 + 60 + 15 = 107.
            ewtablelayoutpanelPaginas.ColumnStyles[tnPagina].Width = anchoBotonPagina(l_oButtonPagina);

            return l_oButtonPagina;
        }

        /// <summary>
        /// Converts the Tag back to the page index and selects that page. `TabStop` is switched off
        /// on the clicked button.
        /// </summary>
        private void ewbuttonTabControl_Click(object sender, EventArgs e)
        {
            // Cambiarle al tabcontrol el tabpage y desactivar el tabstop del botón.
            Control lccontrol = (Control)sender;
            int lnPagina = Convert.ToInt32(lccontrol.Tag);
            ewtabcontrol1.SelectTab(lnPagina);
            lccontrol.TabStop = false;
        }

        /// <summary>
        /// Metodo para obtener cuanto debe medir el ancho del boton teniendo en cuenta su
        /// texto y el posible icono que pueda tener. Se medirá tanto el boton si tiene
        /// imágen o no, ya que según tenga o no, tendremos que sumar el espacio que ocupa
        /// ésta.
        /// </summary>
        /// <param name="toewButton">El boton a medir</param>
        /// <returns>El ancho que debe tener el boton</returns>
        private int anchoBotonPagina(ewradiobutton toewButton)
        {
            // Adds 32 px when the button has an image. For non-blank text it adds the trimmed
            // text's rendered width plus 15 px. A button with no image and blank text measures 0.
            int lnAnchoButton = 0;
            if (toewButton.Image != null)
            {
                lnAnchoButton = lnAnchoButton + 32;
            }

            if (!string.IsNullOrWhiteSpace(toewButton.Text))
            {
                lnAnchoButton += TextRenderer.MeasureText(toewButton.Text.Trim(), toewButton.Font).Width;
                lnAnchoButton += 15;
            }

            return lnAnchoButton;
        }


        /// <summary>
        /// Copies the checkbox state into the document on every click.
        /// </summary>
        private void ewchkSolicitarRetencion_Click(object sender, EventArgs e)
        {
            ewcheckbox tewcheckbox = (ewcheckbox)sender;

            _oLegalizacionLibros._SolicitaRetencion = tewcheckbox.Checked;
        }

        #region Funciones de los controles de datos del empresario/presentador
        /// <summary>
        /// Runs only when the browser was accepted. It reads the CODIGO, POBLACION and PROVINCIA
        /// entries of `_CodigosDiccionario` without checking that they are present.
        /// </summary>
        private void txtCodPosEmpresario__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                txtCodPosEmpresario._Codigo = txtCodPosEmpresario._CodigosDiccionario["CODIGO"].ToString();
                _oLegalizacionLibros._CiudadEmpresario = txtCodPosEmpresario._CodigosDiccionario["POBLACION"].ToString();
                _oLegalizacionLibros._ProvinciaEmpresario = txtCodPosEmpresario._CodigosDiccionario["PROVINCIA"].ToString();

                // City and province were written into the document, not into the controls.
                // `ReadValue` pulls the new values into the text boxes, but only when a binding
                // exists.
                if (ewtxtCiudadEmpresario.DataBindings.Count > 0)
                {
                    ewtxtCiudadEmpresario.DataBindings[0].ReadValue();                    
                }

                if (ewtxtProvinciaEmpresario.DataBindings.Count > 0)
                {
                    ewtxtProvinciaEmpresario.DataBindings[0].ReadValue();                    
                }
            }
        }

        /// <summary>
        /// Skipped while `_isBinding` is set, so binding does not overwrite stored values. Each of
        /// POBLACION and PROVINCIA is copied only when the dictionary has that key.
        /// </summary>
        private void txtCodPosEmpresario__CodigoDiccionario_Establecido()
        {
            if (_isBinding)
            {
                return;
            }

            if (txtCodPosEmpresario._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                _oLegalizacionLibros._CiudadEmpresario = txtCodPosEmpresario._CodigosDiccionario["POBLACION"].ToString();
                if (ewtxtCiudadEmpresario.DataBindings.Count > 0)
                {
                    ewtxtCiudadEmpresario.DataBindings[0].ReadValue();
                }
            }

            if (txtCodPosEmpresario._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                _oLegalizacionLibros._ProvinciaEmpresario = txtCodPosEmpresario._CodigosDiccionario["PROVINCIA"].ToString();
                if (ewtxtProvinciaEmpresario.DataBindings.Count > 0)
                {
                    ewtxtProvinciaEmpresario.DataBindings[0].ReadValue();
                }
            }
        }

        /// <summary>
        /// Skipped while binding, or while `_noActCiudadProvincia` is set. Otherwise `CPostal`
        /// looks up the typed code, and city and province are overwritten with its `_Poblacion` and
        /// `_Provincia`.
        /// </summary>
        private void txtCodPosEmpresario__Codigo_Cambiado()
        {
            if (_isBinding || _noActCiudadProvincia)
            {
                return;
            }

            CPostal l_cCPostal = new CPostal(txtCodPosEmpresario._Codigo, "00000");
            _oLegalizacionLibros._CiudadEmpresario = l_cCPostal._Poblacion;
            _oLegalizacionLibros._ProvinciaEmpresario = l_cCPostal._Provincia;
            if (ewtxtCiudadEmpresario.DataBindings.Count > 0)
            {
                ewtxtCiudadEmpresario.DataBindings[0].ReadValue();
            }
            if (ewtxtProvinciaEmpresario.DataBindings.Count > 0)
            {
                ewtxtProvinciaEmpresario.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// Same steps as the empresario browser handler, applied to the presentador code, city and
        /// province.
        /// </summary>
        private void txtCodPosPresentador__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                txtCodPosPresentador._Codigo = txtCodPosPresentador._CodigosDiccionario["CODIGO"].ToString();
                _oLegalizacionLibros._CiudadPresentador = txtCodPosPresentador._CodigosDiccionario["POBLACION"].ToString();
                _oLegalizacionLibros._ProvinciaPresentador = txtCodPosPresentador._CodigosDiccionario["PROVINCIA"].ToString();

                if (ewtxtCiudadPresentador.DataBindings.Count > 0)
                {
                    ewtxtCiudadPresentador.DataBindings[0].ReadValue();
                }

                if (ewtxtProvinciaPresentador.DataBindings.Count > 0)
                {
                    ewtxtProvinciaPresentador.DataBindings[0].ReadValue();
                }
            }
        }

        /// <summary>
        /// Same lookup as for the empresario, writing into the presentador city and province.
        /// </summary>
        private void txtCodPosPresentador__Codigo_Cambiado()
        {
            if (_isBinding || _noActCiudadProvincia)
            {
                return;
            }

            CPostal l_cCPostal = new CPostal(txtCodPosPresentador._Codigo, "00000");
            _oLegalizacionLibros._CiudadPresentador = l_cCPostal._Poblacion;
            _oLegalizacionLibros._ProvinciaPresentador = l_cCPostal._Provincia;
            if (ewtxtCiudadPresentador.DataBindings.Count > 0)
            {
                ewtxtCiudadPresentador.DataBindings[0].ReadValue();
            }
            if (ewtxtProvinciaPresentador.DataBindings.Count > 0)
            {
                ewtxtProvinciaPresentador.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// Same as the empresario dictionary handler, but for the presentador fields. It also does
        /// nothing during binding.
        /// </summary>
        private void txtCodPosPresentador__CodigoDiccionario_Establecido()
        {
            if (_isBinding)
            {
                return;
            }

            if (txtCodPosPresentador._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                _oLegalizacionLibros._CiudadPresentador = txtCodPosPresentador._CodigosDiccionario["POBLACION"].ToString();
                if (ewtxtCiudadPresentador.DataBindings.Count > 0)
                {
                    ewtxtCiudadPresentador.DataBindings[0].ReadValue();
                }
            }

            if (txtCodPosPresentador._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                _oLegalizacionLibros._ProvinciaPresentador = txtCodPosPresentador._CodigosDiccionario["PROVINCIA"].ToString();
                if (ewtxtProvinciaPresentador.DataBindings.Count > 0)
                {
                    ewtxtProvinciaPresentador.DataBindings[0].ReadValue();
                }
            }
        }

        private void txtCodPos_Enter(object sender, EventArgs e)
        {
            // Clearing the flag re-enables the lookup in both `_Codigo_Cambiado` handlers.
            _noActCiudadProvincia = false;
        }
        #endregion
       
        #region  Eventos del empresario o presentador
        // Uno de los datos del representante o presentador.
        private void txtDatosEmprePresen_Leave(object sender, EventArgs e)
        {
            // The sender is assumed to be an `ewtextbox`, since all twelve subscribed controls
            // are. Its text is replaced by the upper-case version.
            ewtextbox ltxtEmpreSelec = (ewtextbox)sender;
            ltxtEmpreSelec.Text = ltxtEmpreSelec.Text.ToUpper();
        }
        #endregion

        #region  Eventos del Mantegrid de las líneas.
        /// <summary>
        /// Decides through `tlOk` whether a grid row may be deleted. A null row returns at once and
        /// leaves `tlOk` as the caller passed it.
        /// </summary>
        private void mtgLibros__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            // Comprobar si es un elemento vacío, se dará como borrado.
            if (tdgvRowDelete == null)
            {
                return;
            }

            // Obtener los datos de la línea actual.
            LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros l_oLinea = (LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)tdgvRowDelete.DataBoundItem;

            // A line is asked about only when both the book type and the file path are non-blank.
            // If either is blank, it is deleted without a question.
            if (!string.IsNullOrWhiteSpace(l_oLinea._TipoLibro)
                && !string.IsNullOrWhiteSpace(l_oLinea._RutaArchivo))
            {
                // Línea con datos.
                string l_cMensajePregunta = "";

                // `_HayMasLibrosTipo` receives the type and number of the line being deleted. When
                // other books of that type remain, the message adds a reminder to update their
                // start, end and previous-close dates.
                if (!_oLegalizacionLibros._HayMasLibrosTipo(l_oLinea._TipoLibro, l_oLinea._NumLibro))
                {
                    // No queda ningún otro libros del mismo tipo.
                    l_cMensajePregunta = "¿Seguro que desea eliminar el libro seleccionado de la legalización?";
                }
                else
                {
                    // Quedan otros libros del mismo tipo.
                    l_cMensajePregunta = "¿Seguro que desea eliminar el libro seleccionado de la legalización?" + Environment.NewLine
                                            + Environment.NewLine + "Si lo hace recuerde actualizar las fechas de inicio, fin y cierre anterior "
                                            + "de los libros restantes que hay declarados del mismo tipo de libro '" + l_oLinea._TipoLibroVisual.Trim() + "'.";
                }

                // The No button is the default, so pressing Enter keeps the line.
                DialogResult l_dResultado = _MessageBox(l_cMensajePregunta, MessageBoxButtons.YesNo, MessageBoxIcon.Question
                                                            , MessageBoxDefaultButton.Button2, DialogResult.No);
                // The deletion goes ahead only on an explicit Yes.
                tlOk = (l_dResultado == DialogResult.Yes);
            }
            else
            {
                // Línea vacía, se borra sin preguntar.
                tlOk = true;
            }

            // For any approved deletion, with or without a question, the book type is kept in
            // `_cRegTipoLibroBorrado` for use after the row is removed.
            if (tlOk)
            {
                _cRegTipoLibroBorrado = l_oLinea._TipoLibro;
            }
        }
        #endregion
        #endregion

    }
}
