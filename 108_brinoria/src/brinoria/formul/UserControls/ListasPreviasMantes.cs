/*
 * Provides a list-preview page for one kind of maintenance entity: a toolbar and a right-click
 * menu over a browser grid, each routing to EjecutarAccion with a browser-tab action.
 * EjecutarAccion builds a fresh entity of the same type as Mante and gives it the code of the
 * selected row. It then shows that entity, opens it in new or edit mode, deletes it, or runs its
 * graph; the last two go through the shared FormMante, which is created lazily from the entity's
 * form type. When an opened window closes, or after a delete, the grid tab is refreshed and the
 * row with the resulting code is selected again. For bank-account lists with the bank-feeds add-on
 * active, an extra button runs a chain of checks before connecting the selected account to a real
 * bank account.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.botones;
using brinoria.functions;
using brinoria.images;
using brinoria.contabilidad;
using brinoria.empresa;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
using System.Xml.Serialization;
namespace brinoria.formul.UserControls
{
    /// <summary>
    /// Holds one prototype entity (Mante) and one shared maintenance form (FormMante). The
    /// prototype supplies the entity type, the screen name and, during context-menu and bank-feeds
    /// handling, the current code. Windows opened from the toolbar or menu are shown on new
    /// instances created by EjecutarAccion.
    /// </summary>
    public class ListasPreviasMantes : ListasPreviasUI, IListasPreviasMante, IListasPreviasPage
    {

        #region VARIABLES
        #region PROPIEDADES        
        /// <summary>
        /// Backing field for Mante. OnLoad and CargarFormMante dereference it without a null check,
        /// so it must be assigned before the control loads or before FormMante is first read.
        /// </summary>
        ewMante _Mante;
        /// <summary>
        /// Read from the global add-on variable once, when the instance is constructed;
        /// Convert.ToBoolean turns a null value into false. OnLoad reads it again after the
        /// subscription check.
        /// </summary>
        private bool SageBankFeedsActivado = Convert.ToBoolean(EW_GLOBAL._GetVariable(SageBankFeeds.ADDON_VARNAME));

        /// <summary>
        /// Screen name taken from the current Mante, or an empty string when there is none. The
        /// setter discards assignments, so the value always follows whichever Mante is set.
        /// </summary>
        public string Pantalla
        {
            get
            {
                if (this.Mante != null)
                    return this.Mante._Pantalla;
                else
                    return "";
            }
            set { }
        }

        public ewMante Mante
        {
            get { return _Mante; }
            set { _Mante = value; }
        }
        FormMante _FormMante;
        /// <summary>
        /// Lazily creates the shared maintenance form. If the cached form has been disposed, a new
        /// instance of the same runtime type is made through its parameterless constructor and the
        /// context menu is rebuilt on it. If there is no form yet, CargarFormMante builds one, so
        /// readers of this property get a form object in both cases.
        /// </summary>
        public FormMante FormMante
        {
            get
            {
                if (_FormMante != null)
                {
                    if (this._FormMante.IsDisposed == true)
                    {
                        _FormMante = (FormMante)System.Activator.CreateInstance(_FormMante.GetType());
                        // MantesLoadMenu reads FormMante again, which now returns the new,
                        // undisposed instance, so this does not recurse into the replacement
                        // branch.
                        MantesLoadMenu();
                    }
                }
                else
                    CargarFormMante();

                return _FormMante;
            }
            set
            {
                this._FormMante = value;
            }
        }
        #endregion PROPIEDADES
        #region OTROS        
        protected internal ToolStripMenuItem tsmiMostrarExtensiones;
        #endregion OTROS
        #endregion VARIABLES

        public ListasPreviasMantes()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hooks the grid's accept, mouse-click and double-click events after the base class has
        /// configured the browser; Dispose detaches these same three handlers, so any handler added
        /// here must also be removed there.
        /// </summary>
        protected internal override void _SetBrowserProperties()
        {
            base._SetBrowserProperties();

            this.browserUserControl1._Aceptar += new BrowserUserControl.AceptarEventHandler(this.BrowserUserControl1__Aceptar);
            this.browserUserControl1._Grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ewdataGridViewDades_MouseClick);
            this.browserUserControl1._Grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewdataGridViewDades_CellDoubleClick);
        }

        /// <summary>
        /// Accepting a row in the browser opens the selected record in view mode through the same
        /// path as the Ver button.
        /// </summary>
        private void BrowserUserControl1__Aceptar(object sender)
        {
            this.EjecutarAccion(AccionesBrowserTab.Ver, true);
        }

        /// <summary>
        /// Builds the toolbar in a fixed order after the base load. New and Delete are added only
        /// when BotonNuevoVisible is set. New, Edit and Delete pass SoloLectura as their last
        /// argument, while view, print, export, graph, refresh, options and help pass false.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.BotonNuevoVisible)
            {
                this.barraSuperiorEdicion1.AddButton("btNuevo", "Nuevo", brinoria.images.Properties.Resources.doc_new, new EventHandler(this.barraSuperiorEdicion1_EventoNuevo), this.SoloLectura);
                this.barraSuperiorEdicion1.AddSeparador();
            }

            this.barraSuperiorEdicion1.AddButton("btVer", "Ver", brinoria.images.Properties.Resources.zoom, new EventHandler(this.barraSuperiorEdicion1_EventoVer), false);
            this.barraSuperiorEdicion1.AddButton("btEditar", "Editar", brinoria.images.Properties.Resources.mant_edit, new EventHandler(this.barraSuperiorEdicion1_EventoEditar), this.SoloLectura);
            if (this.BotonNuevoVisible)
                this.barraSuperiorEdicion1.AddButton("btEliminar", "Eliminar", brinoria.images.Properties.Resources.doc_delete, new EventHandler(this.barraSuperiorEdicion1_EventoBorrar), this.SoloLectura);
            this.barraSuperiorEdicion1.AddSeparador();
            this.barraSuperiorEdicion1.AddButton("btImprimir", "Imprimir", brinoria.images.Properties.Resources.doc_print, new EventHandler(this.barraSuperiorEdicion1_EventoImprimir), false);
            this.barraSuperiorEdicion1.AddButton("btExportar", "Exportar", brinoria.images.Properties.Resources.export, new EventHandler(this.barraSuperiorEdicion1_EventoExportar), false);

            // Reading FormMante here creates the form on first load via CargarFormMante; its
            // RemoveByKey on a button that has not been added yet does nothing. The graph
            // properties are then fetched for the form's screen, and the Gráfica button is added
            // only when _Grafica is non-blank.
            _Mante._Obtener_Propiedades_Grafica(FormMante._Pantalla);
            if (!string.IsNullOrWhiteSpace(_Mante._Grafica))
                this.barraSuperiorEdicion1.AddButton("btGrafica", "Gráfica", brinoria.images.Properties.Resources.mant_graph, new EventHandler(this.barraSuperiorEdicion1_EventoGrafica), false);
            
            this.barraSuperiorEdicion1.AddSeparador();
            this.barraSuperiorEdicion1.AddButton("btRefrescar", "Refrescar", brinoria.images.Properties.Resources.refresh, new EventHandler(this.barraSuperiorEdicion1_EventoRefrescar), false);
            this.barraSuperiorEdicion1.AddButton("btOpciones", "Opciones", brinoria.images.Properties.Resources.settings, new EventHandler(this.barraSuperiorEdicion1_EventoOpciones), false);
            //Solamente se muestran botones BankingCloud a la empresa logada tiene activo dicho
            //service (control en el menú de Sage50)
            if (this._Mante is CuentaBancaria && SageBankFeedsActivado)
            {
                SageBankFeeds._ComprobarModuloSuscripcion();
                this.SageBankFeedsActivado = Convert.ToBoolean(EW_GLOBAL._GetVariable(SageBankFeeds.ADDON_VARNAME));
                if (this.SageBankFeedsActivado)
                {
                    this.barraSuperiorEdicion1.AddSeparador();
                    // Built by hand so it can carry a tooltip. Dispose finds it by the name
                    // "btBankingCloud" to detach its Click handler, so the name must stay the same
                    // in both places.
                    ewbutton btAccionBankingCloud = new ewbutton
                    {
                        Name = "btBankingCloud",
                        TabIndex = 1,
                        Text = "C.Bancaria",
                        Image = brinoria.images.Properties.Resources.BankFeeds_32x32,
                        Enabled = true
                    };
                    btAccionBankingCloud.Click += new System.EventHandler(barraSuperiorBankingCloud_EventoOpciones);
                    btAccionBankingCloud._Tooltip = "Conectar a cuenta bancaria real en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                    this.barraSuperiorEdicion1.AddButton(btAccionBankingCloud);
                }
            }
            this.barraSuperiorEdicion1.AddSeparador();
            this.barraSuperiorEdicion1.AddButton("btAyuda", "Ayuda", brinoria.images.Properties.Resources.help_24, new EventHandler(this.barraSuperiorEdicion1_EventoAyuda), false);
        }

        private void barraSuperiorEdicion1_EventoFiltrar(object sender, EventArgs e)
        {
            this.Filtrar();
        }
        private void barraSuperiorEdicion1_EventoVer(object sender, EventArgs e)
        {
            this.Ver();
        }
        private void barraSuperiorEdicion1_EventoNuevo(object sender, EventArgs e)
        {
            this.Nuevo();
        }
        private void barraSuperiorEdicion1_EventoEditar(object sender, EventArgs e)
        {
            this.Editar();
        }
        private void barraSuperiorEdicion1_EventoBorrar(object sender, EventArgs e)
        {
            this.Borrar();
        }
        private void barraSuperiorEdicion1_EventoOpciones(object sender, EventArgs e)
        {
            // ShowOpciones reads SelectedCells[0], so the options menu is opened only when at
            // least one cell is selected; otherwise the user is warned and nothing else happens.
            if (this._Browser._Grid.SelectedCells.Count > 0)
                this.Opciones();
            else
                FUNCTIONS._MessageBox("No se ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a pulsar el botón de \"Opciones\".", this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
        }
        //Evento botón BankingCloud en mantenimiento de Cuentas Bancarias para
        //conectar cuenta local y cuenta bancaria real a través del servicio
        private void barraSuperiorBankingCloud_EventoOpciones(object sender, EventArgs e)
        {
            // The selected row's code is read with "|" as the separator argument. The checks below
            // run in order: selection, read-only, already connected, currency, add-on status,
            // account quota, IBAN, and user confirmation. Each failure shows its own message and
            // returns before any connection is attempted.
            string strCodigo = "";
            this.RecuperarCodigo(ref strCodigo, "|");
            if (string.IsNullOrWhiteSpace(strCodigo))
            {
                FUNCTIONS._MessageBox("No ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a pulsar el botón de Conectar.",
                    "Conectar con " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //Cuenta bancaria que se está seleccionando
            CuentaBancaria oCuentaBancaria = (CuentaBancaria)this._Mante;
            oCuentaBancaria._Codigo = "";
            oCuentaBancaria._Codigo = strCodigo;
            //Control para saber si la cuenta bancaria actual es ReadOnly
            //porque está siendo utilizada por otro usuario de Sage50.
            //La propiedad ReadOnly del mantenimiento controla si están varios
            //usuarios trabajando con la misma empresa a la vez. En ese caso, no
            //dejamos conectar la cuenta ya que la única forma de bloquear la cuenta
            //es que esta esté siendo usada por otro usuario.
            if (oCuentaBancaria._ReadOnly)
            {
                FUNCTIONS._MessageBox("No se puede ejecutar la acción ya que el mantenimiento es de \"Solo lectura\".",
                    "Conectar con " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //Si la cuenta bancaria ya está conectada mostramos mensaje informando de ello y desactivamos la
            //posibilidad de conectarla de nuevo.
            if (oCuentaBancaria._SbfConnected)
            {
                FUNCTIONS._MessageBox("No se puede ejecutar la acción por que la cuenta ya está enlazada a una cuenta bancaria real a través de '" 
                    + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.",
                    "Conectar con " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //Comprobaciones anteriores al enlace de la cuenta

            //Si el campo divisa de la empresa está informado, obligatoriamente es una empresa con divisas así
            //que nos conformamos con ver si el código de divisa coincide, cualquier otra comprobación extra
            //no tendría sentido.
            string codDivisaEmpresa = EW_GLOBAL._Empresa._Moneda;
            //Comprobar antes de todo si la cuenta actual a conectar no tiene la misma moneda que la que estamos conectando
            //En ese caso informamos del fallo al usuario y no se realizan más validaciones
            if (!(string.IsNullOrWhiteSpace(codDivisaEmpresa)) && !(string.IsNullOrWhiteSpace(oCuentaBancaria._DivisaCuenta)) 
                && oCuentaBancaria._DivisaCuenta != codDivisaEmpresa)
            {
                Divisa divisa = new Divisa(codDivisaEmpresa);
                string nombreDivisa = divisa._Nombre.Trim();
                // The displayed currency name falls back from _Nombre to _NombreMoneda to _Abrev,
                // each trimmed. If all three are blank, the message shows an empty name.
                nombreDivisa = !string.IsNullOrWhiteSpace(nombreDivisa) ? nombreDivisa : divisa._NombreMoneda.Trim();
                nombreDivisa = !string.IsNullOrWhiteSpace(nombreDivisa) ? nombreDivisa : divisa._Abrev.Trim();
                FUNCTIONS._MessageBox("No se puede enlazar la cuenta bancaria porque su divisa no es " + nombreDivisa + ".", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            //Validar que el addon esté al corriente de pago
            if (SageBankFeeds.ObtenerEstadoAddon() != SageBankFeeds.EstadoAddon.InstaladoActivo)
            {
                FUNCTIONS._MessageBox("No se puede realizar la conexión, el Addon de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' no está al corriente de suscripción.",
                    "Cuenta bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            //Verificar si se pueden enlazar más cuentas
            int cntMaxCuentas = 0;
            int cntActuales = 0;
            //Comprobamos si se puede enlacar alguna cuenta bancaria más
            if (!SageBankFeeds.EstadoCuentasConectadasBcOk(out cntMaxCuentas, out cntActuales, true))
            {
                FUNCTIONS._MessageBox("Atención, actualmente tiene conectadas " + Convert.ToString(cntActuales).Trim() + " cuentas a '"
                    + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." + Environment.NewLine + Environment.NewLine +
                    "El máximo número de cuentas conectadas que permite la licencia contratatada es " + Convert.ToString(cntMaxCuentas).Trim() + "." + Environment.NewLine + Environment.NewLine +
                    "Imposible realizar nueva conexión. Si desea conectar más cuentas, pulse el botón 'Ampliar cuentas', o desconecte alguna cuenta.",
                    "Cuenta bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            //Requisito para poder realizar el enlace de la cuenta local con la cuenta bancaria real: Tener el campo Iban
            //informado en la cuenta bancaria Sage50
            if (string.IsNullOrWhiteSpace(oCuentaBancaria._Iban) ||
                string.IsNullOrWhiteSpace(oCuentaBancaria._CuentaIban))
            {
                FUNCTIONS._MessageBox("Antes de realizar el enlace de esta cuenta con una cuenta bancaria real a través de '"
                + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' , debe declarar el número de cuenta bancaria.",
                    "Conectar con Sage Bank Feeds", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //Mostrar mensaje para empezar la conexión o no
            if (FUNCTIONS._MessageBox("Va a iniciar el asistente para enlazar esta cuenta con una cuenta bancaria real a través de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN
                + "'." + Environment.NewLine + Environment.NewLine + "¿Está seguro de continuar?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, null) == DialogResult.No)
                return;
            //Limpiar mensaje de error
            oCuentaBancaria._Error_Message = "";
            //Conectar cuenta
            if (!oCuentaBancaria.ConectarSageBankFeeds())
            {
                //Si se ha producido algún error dar información al usuario de lo ocurrido
                if (!string.IsNullOrWhiteSpace(oCuentaBancaria._Error_Message))
                    FUNCTIONS._MessageBox(oCuentaBancaria._Error_Message, "Conectar con " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            //Conectada correctamente
            else
            {
                //Recargar mantenimiento para que aparezcan los campos de conexiones bancarias
                oCuentaBancaria._Load();
                //Guardar log de cuenta conectada
                string strEmrpesaActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                // The entry starts with two blank lines and a header, lists one field per line
                // with dates formatted as dd/MM/yyyy, and ends with a line of 90 asterisks that
                // separates it from the next entry.
                SageBankFeeds._Loguear(
                                        Environment.NewLine + Environment.NewLine +
                                        "NUEVA CONEXIÓN de cuenta bancaria a BankingCloud: " + Environment.NewLine + Environment.NewLine +
                                        "Código cuenta bancaria Sage50: " + oCuentaBancaria._Codigo.Trim() + Environment.NewLine +
                                        "Nombre cuenta bancaria Sage50: " + oCuentaBancaria._Nombre.Trim() + Environment.NewLine +
                                        "Nombre banco: " + oCuentaBancaria._SbfBankName.Trim() + Environment.NewLine +
                                        "Fecha conexión: " + Convert.ToDateTime(oCuentaBancaria._SbfConnectionDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                                        "Fecha ini req.: " + Convert.ToDateTime(oCuentaBancaria._SbfRequestedStartDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                                        "BankAccountId: " + oCuentaBancaria._SbfBankAccountId.Trim() + Environment.NewLine +
                                        "Email admin: " + oCuentaBancaria._SbfEmailAdmin.Trim() + Environment.NewLine +
                                        "Cuenta tesorería: " + oCuentaBancaria._Cuenta + Environment.NewLine +
                                        "Pantalla: " + "listas previas cuentas bancarias" + Environment.NewLine +
                                        "Grupo activo en el momento de la conexión: " + FUNCTIONS._Grupo_Actual() + Environment.NewLine +
                                        "Empresa activa en el momento de la conexión: " + strEmrpesaActiva +
                                        Environment.NewLine + Environment.NewLine + (new string('*', 90)) + Environment.NewLine
                                        );
                //Mensaje final informando que todo ha ido según lo esperado
                FUNCTIONS._MessageBox("Conexión realizada correctamente.", SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void barraSuperiorEdicion1_EventoRefrescar(object sender, EventArgs e)
        {
            this.Refresco();
        }
        private void barraSuperiorEdicion1_EventoImprimir(object sender, EventArgs e)
        {
            this.Imprimir();
        }
        private void barraSuperiorEdicion1_EventoExportar(object sender, EventArgs e)
        {
            this.Exportar();
        }
        private void barraSuperiorEdicion1_EventoGrafica(object sender, EventArgs e)
        {
            this.EjecutarAccion(AccionesBrowserTab.Grafica, true);
        }
        private void barraSuperiorEdicion1_EventoAyuda(object sender, EventArgs e)
        {
            // Help is looked up by the screen name of this list.
            FUNCTIONS._MostrarAyudaPantalla(this._Pantalla);
        }

        /// <summary>
        /// Does nothing if the form already exists. Otherwise it creates the form type declared by
        /// the prototype and copies the screen name only when that name is non-blank. It then binds
        /// the prototype and the form's add-ons, and removes the graph button when the screen has
        /// no graph configured.
        /// </summary>
        private void CargarFormMante()
        {
            if (_FormMante != null)
                return;

            this._FormMante = (FormMante)System.Activator.CreateInstance(_Mante._FormManteBaseType);
            if (!string.IsNullOrWhiteSpace(_Pantalla))
                this._FormMante._Pantalla = this._Pantalla;

            this._FormMante._ewMante = this._Mante;
            this.FormMante = this._FormMante;
            this.FormMante._Addons_BindForms();

            _Mante._Obtener_Propiedades_Grafica(this._Pantalla);

            if (string.IsNullOrWhiteSpace(_Mante._Grafica))
                this.barraSuperiorEdicion1.Controls.RemoveByKey("btGrafica");
        }

        private void BrowserMante_VisibleChanged(object sender, EventArgs e)
        {
            // Reloads the grid every time the control becomes visible, so changes made while it
            // was hidden are shown.
            if (this.Visible)
            {
                this.Refresco();
            }
        }

        #region CONTEXTMENU
        private void ewdataGridViewDades_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // HitTest returns -1 for the row or column when the click falls outside the cells,
                // for example on a header or empty space; MantesShowMenu ignores negative indexes,
                // so no menu appears there.
                int rowInx = this.browserUserControl1._Grid.HitTest(e.X, e.Y).RowIndex;
                int colInx = this.browserUserControl1._Grid.HitTest(e.X, e.Y).ColumnIndex;


                // The grid gets focus before the menu opens, so ActiveControl is no longer the
                // toolbar and the menu is placed at the cursor instead of under the Opciones
                // button.
                this.browserUserControl1._Grid.Focus();
                this.MantesShowMenu(rowInx, colInx, new System.Drawing.Point(e.X, e.Y));
            }
        }

        private void ewdataGridViewDades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        #region MENU FUNCIONES
        /// <summary>
        /// Builds the standard actions in a temporary strip and copies them to the top of the
        /// form's options menu. The copy happens only once per form: if the menu's first item name
        /// already contains "mante", addMenu is false, and the call only re-hooks the refresh
        /// handler on the existing items.
        /// </summary>
        private void MantesLoadMenu()
        {
            bool addMenu = true;
            if (this.FormMante._MenuContext_OpcProc.Items.Count > 0 && this.FormMante._MenuContext_OpcProc.Items[0].Name.IndexOf("mante") >= 0)
                addMenu = false;

            ewcontextmenustrip strip = new ewcontextmenustrip();
            ToolStripMenuItem addMenuItem;
            ToolStripItem addSep;

            if (addMenu == true)
            {
                // Read-only lists get no New, Edit or Delete entries; View, the common items,
                // graph and refresh are still added.
                if (SoloLectura == false)
                {
                    addMenuItem = new ToolStripMenuItem("Nuevo");
                    addMenuItem.Name = "mante_nuevoregistro";
                    addMenuItem.Tag = AccionesBrowserTab.Nuevo;
                    addMenuItem.Click += new EventHandler(_EjecutarAccionMante);
                    addMenuItem.Visible = true;
                    strip.Items.Add(addMenuItem);

                    addSep = new brinoria.objetos.Menu50.ExtendedToolStripSeparator(
                      Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));

                    strip.Items.Add(addSep);
                }

                addMenuItem = new ToolStripMenuItem("Ver");
                addMenuItem.Name = "mante_verregistro";
                addMenuItem.Tag = AccionesBrowserTab.Ver;
                addMenuItem.Click += new EventHandler(_EjecutarAccionMante);
                addMenuItem.Visible = true;
                strip.Items.Add(addMenuItem);

                if (SoloLectura == false)
                {
                    addMenuItem = new ToolStripMenuItem("Editar");
                    addMenuItem.Name = "mante_editarregistro";
                    addMenuItem.Tag = AccionesBrowserTab.Editar;
                    addMenuItem.Click += new EventHandler(_EjecutarAccionMante);
                    addMenuItem.Visible = true;
                    strip.Items.Add(addMenuItem);

                    addMenuItem = new ToolStripMenuItem("Eliminar");
                    addMenuItem.Name = "mante_eliminarregistro";
                    addMenuItem.Tag = AccionesBrowserTab.Borrar;
                    addMenuItem.Click += new EventHandler(_EjecutarAccionMante);
                    addMenuItem.Visible = true;
                    strip.Items.Add(addMenuItem);
                }

                // The base helpers append the shared items to the same strip through the ref
                // parameter, placing them between the record actions and the graph entry.
                _MenuComun(ref strip);

                _Mante._Obtener_Propiedades_Grafica(this.FormMante._Pantalla);
                if (!string.IsNullOrWhiteSpace(_Mante._Grafica))
                {
                    addMenuItem = new ToolStripMenuItem("Gráfica");
                    addMenuItem.Name = "mante_grafica";
                    addMenuItem.Tag = AccionesBrowserTab.Grafica;
                    addMenuItem.Click += new EventHandler(_EjecutarAccionMante);
                    addMenuItem.Visible = true;
                    strip.Items.Add(addMenuItem);
                }

                _MenuRefresh(ref strip);
            }
            // This runs on every right click, so the handler is removed before it is added to keep
            // exactly one subscription per item. Any click on a form menu item therefore refreshes
            // the grid. The standard items are inserted after this loop, so they are hooked on a
            // later call.
            if (this.FormMante._MenuContext_OpcProc != null && this.FormMante._MenuContext_OpcProc.Items.Count > 0)
            {
                foreach (ToolStripItem adds in this.FormMante._MenuContext_OpcProc.Items)
                {
                    adds.Click -= new System.EventHandler(FormManteMenuOpciones_Click);
                    adds.Click += new System.EventHandler(FormManteMenuOpciones_Click);
                }

                addSep = new brinoria.objetos.Menu50.ExtendedToolStripSeparator(
                      Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));

                strip.Items.Add(addSep);
            }

            //Afegir menú funciones per mantenimient si no existeix
            if (addMenu == true)
            {
                // Inserting a ToolStripItem into another collection removes it from its previous
                // owner, so strip.Items[0] is always the next unmoved item. Counting down from the
                // starting count keeps the loop bounded while the strip shrinks. For example,
                // three items are placed at positions 0, 1 and 2 in their original order.
                int i = 0;
                for (int c = strip.Items.Count; c > 0; c--)
                {
                    this.FormMante._MenuContext_OpcProc.Items.Insert(i, strip.Items[0]);
                    i++;
                }
            }
        }

        private void Mostrar_Extensiones(object sender, EventArgs e)
        {
        }

        private void FormManteMenuOpciones_Click(object sender, EventArgs e)
        {
            this.Refresco();
        }

        private void _EjecutarAccionMante(object sender, EventArgs e)
        {
            // The menu item's Tag holds the browser-tab action; only the items built in
            // MantesLoadMenu use this handler, and each gets an action as its Tag.
            this.EjecutarAccion((AccionesBrowserTab)((ToolStripMenuItem)sender).Tag, true);
        }

        public void ShowOpciones()
        {
            // Opens the same menu as a right click, for the first selected cell.
            if (this._Browser._Grid.SelectedCells.Count > 0)
            {
                Point srceenLcation = this._Browser._Grid.PointToClient(Cursor.Position);
                this.MantesShowMenu(this._Browser._Grid.SelectedCells[0].RowIndex, this._Browser._Grid.SelectedCells[0].ColumnIndex, srceenLcation);
            }
        }

        /// <summary>
        /// Works only for a real cell. It selects that cell if it was not selected, so
        /// RecuperarCodigo reads the clicked row. It points the form at the prototype with that
        /// code, refreshes the form, rebuilds the menu, and shows it.
        /// </summary>
        private void MantesShowMenu(int tnRowIndex, int tnColIndex, System.Drawing.Point tpWhere)
        {
            ewcontextmenustrip strip = new ewcontextmenustrip();

            if (tnRowIndex >= 0 && tnColIndex >= 0)
            {
                //Seleccionamos la línea en caso de que no hubiera ninguna seleccionada.
                DataGridViewCell TheCell = this.browserUserControl1._Grid[tnColIndex, tnRowIndex];

                if (!TheCell.Selected)
                {
                    TheCell.DataGridView.ClearSelection();
                    TheCell.DataGridView.CurrentCell = TheCell;
                    TheCell.Selected = true;
                }

                // If the form has no entity yet, the prototype is bound in a waiting-for-code
                // state with an empty code before a code is looked up.
                if (this.FormMante._ewMante == null && this.Mante != null)
                {
                    this.Mante._Codigo = "";
                    this.Mante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                    this.FormMante._ewMante = this.Mante;
                }

                string strCodigo = "";
                // When a code is found, the form is re-bound and refreshed for that record, so
                // menu actions supplied by the form and its add-ons act on the clicked row.
                if (this.FormMante._ewMante != null && this.RecuperarCodigo(ref strCodigo, "|"))
                {
                    this.Mante._Codigo = "";
                    this.Mante._Codigo = strCodigo;
                    this.FormMante._ewMante = this.Mante;
                    this.FormMante._Addons_BindForms();
                    this.FormMante._Refresh();
                }

                this.MantesLoadMenu();

                System.Drawing.Point loc = System.Windows.Forms.Cursor.Position;

                ewbutton btButton = this.barraSuperiorEdicion1.GetButton("btOpciones");
                if (btButton != null)
                {
                    // When the toolbar is the active control, the menu was opened from the
                    // Opciones button. PointToScreen(Empty) gives the button's top-left corner in
                    // screen coordinates, and the offset moves the menu down by the button's
                    // height. For example, a button at (200, 50) that is 40 high opens the menu at
                    // (200, 90).
                    if (this.ActiveControl == this.barraSuperiorEdicion1)
                    {
                        loc = btButton.PointToScreen(System.Drawing.Point.Empty);
                        loc.Offset(0, btButton.Height);
                    }
                }

                this.FormMante._MenuContext_OpcProc.Show(loc);
            }
        }

        private bool _CanDeleteMante(ewMante toMante)
        {
            // Companies, company groups and budget accounting refuse deletion from the list: the
            // user is warned and false is returned, so EjecutarAccion skips the delete.
            if (toMante is Empresa || toMante is GrupoEmpresa || toMante is ContabilidadPresupuestaria)
            {
                FUNCTIONS._MessageBox("Este mantenimiento no permite borrar registros desde su \"Lista previa\"." + Environment.NewLine + Environment.NewLine +
                    "Entre y ejecute la acción de borrar desde el mantenimiento asociado al registro.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                return false;
            }

            return true;
        }

        #endregion MENU FUNCIONES

        #endregion CONTEXTMENU

        /// <summary>
        /// Runs when a window opened by EjecutarAccion closes, and directly with null arguments
        /// after a successful delete. The code to reselect comes first from the closing form's
        /// entity, then from the prototype, then from a wizard's created code; it stays empty if
        /// none of these gives one.
        /// </summary>
        private void loMante_OnFormClose(object sender, FormClosingEventArgs e)
        {
            //Ojo, en caso de que la pantalla se haya cargado desde una TAB ocurría fallo diciendo que el tab estaba disposed
            //y se producía un error de ejecución.
            if (this.IsDisposed)
                return;

            string strCodigo = "";
            //"sender" trae el FormMante
            if (sender != null && sender is FormMante && ((FormMante)sender)._ewMante != null && !string.IsNullOrWhiteSpace(((FormMante)sender)._ewMante._Codigo))
                strCodigo = ((FormMante)sender)._ewMante._Codigo;
            else if (this.Mante != null && !string.IsNullOrWhiteSpace(this.Mante._Codigo))
                strCodigo = this.Mante._Codigo;
            else if (sender is IAsistenteCodigoCreado)
                strCodigo = ((IAsistenteCodigoCreado)sender)._CodigoCreado;

            // _ResetFiltros is false only while the tab is refreshed and Filtrar runs, and is set
            // to true once Filtrar returns, whatever value it had before.
            this._Browser._BrowserUI._ResetFiltros = false;
            ListasPreviasTab._This.RefreshTab(this._Browser);
            ((BrowserUserControl)this._Browser._BrowserUI).Filtrar();
            this._Browser._BrowserUI._ResetFiltros = true;

            // Reselects the row with the chosen code; the code can be empty when no source
            // provided one.
            this._Browser._SeleccionarLinea(strCodigo);
        }

        public void Filtrar()
        {
            this.ShowFiltros();
        }

        public void Borrar()
        {
            // Only checks that the grid has rows; EjecutarAccion still warns when no row is
            // selected.
            if (this.browserUserControl1._Grid.Rows.Count > 0)
                this.EjecutarAccion(AccionesBrowserTab.Borrar, true);
            else
                FUNCTIONS._MessageBox("No existen registros para este mantenimiento, la acción no se ejecutará.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
        }

        /// <summary>
        /// DoEvents first lets pending window messages run. Every call creates a new entity of the
        /// prototype's runtime type, so each window it opens has its own entity; delete and graph
        /// instead load that entity into the shared FormMante.
        /// </summary>
        public override void EjecutarAccion(AccionesBrowserTab toAccion = AccionesBrowserTab.Ver, bool tlClose = false)
        {
            Application.DoEvents();

            ewMante addMantenimiento = (ewMante)System.Activator.CreateInstance(this.Mante.GetType());
            // The prototype's screen name is copied only when the new instance does not set its
            // own, so a type that sets its own screen name keeps it.
            if (string.IsNullOrWhiteSpace(addMantenimiento._Pantalla) && !string.IsNullOrWhiteSpace(this.Mante._Pantalla))
            {
                addMantenimiento._Pantalla = this.Mante._Pantalla;
            }

            string strCodigo = "";
            addMantenimiento._Codigo = "";
            // New needs no selection and keeps an empty code. Every other action needs a selected
            // row's code, and without one the user is warned and nothing opens.
            if (toAccion != AccionesBrowserTab.Nuevo && this.RecuperarCodigo(ref strCodigo, "|"))
            {
                addMantenimiento._Codigo = strCodigo;
            }
            else if (toAccion != AccionesBrowserTab.Nuevo)
            {
                FUNCTIONS._MessageBox("No se ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a ejecutar la acción", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                return;
            }

            if (toAccion == AccionesBrowserTab.Borrar)
            {
                // For deletion, the form takes the list's caption and the new entity, and _Refresh
                // loads the record. Eliminar(true) runs, and on success the close handler
                // refreshes the grid and reselects a row. Exceptions are logged, not rethrown, and
                // the tab is refreshed afterwards whether or not the delete succeeded.
                if (this._CanDeleteMante(addMantenimiento))
                {
                    this.FormMante.Text = this.Text;
                    this.FormMante._ewMante = addMantenimiento;
                    try
                    {
                        this.FormMante._Refresh();
                        if (this.FormMante.Eliminar(true) == true)
                            this.loMante_OnFormClose(null, null);
                    }
                    catch (System.Exception ex)
                    {
                        brinoria.db.DB.Registrar_Error(ex);
                    }

                    ListasPreviasTab._This.RefreshTab(this._Browser);
                }
            }
            else if (toAccion == AccionesBrowserTab.Grafica)
            {
                // Graph properties are loaded for the new entity's own screen before the form is
                // refreshed and its graph is run; any exception is logged and swallowed.
                addMantenimiento._Obtener_Propiedades_Grafica(addMantenimiento._Pantalla);
                this.FormMante.Text = this.Text;
                this.FormMante._ewMante = addMantenimiento;

                try
                {
                    this.FormMante._Refresh();
                    this.FormMante.Grafica();
                }
                catch (System.Exception ex)
                {
                    brinoria.db.DB.Registrar_Error(ex);
                }
            }
            else
            {
                // The close handler is attached before the window is shown, so closing it
                // refreshes this list and reselects the record.
                addMantenimiento.OnFormClose += new ewMante._OnFormClose(this.loMante_OnFormClose);

                switch (toAccion)
                {
                    case AccionesBrowserTab.Nuevo:
                        // New opens the entity's wizard when it implements IManteAsistente and
                        // asks for it; otherwise it shows the maintenance window and switches it
                        // to new-record mode. The close handler can take the code from
                        // IAsistenteCodigoCreado when the sender implements it.
                        if (addMantenimiento is IManteAsistente && ((IManteAsistente)addMantenimiento)._UtilizarAsistenteListasPrevias == true)
                            ((IManteAsistente)addMantenimiento)._ShowAsistente("");
                        else
                        {
                            addMantenimiento._Show();
                            addMantenimiento.NuevoForm();
                        }
                        break;
                    case AccionesBrowserTab.Editar:
                        // Edit always shows the window, but it switches to edit mode only when the
                        // entity is not read-only and _Validar_Solo_Lectura returns false;
                        // otherwise the record stays open for viewing.
                        addMantenimiento._Show();
                        if (addMantenimiento._ReadOnly == false && addMantenimiento._Validar_Solo_Lectura() == false)
                            addMantenimiento.EditarForm();
                        break;
                    default:
                        // View, and any other action value, just shows the record.
                        addMantenimiento._Show();
                        break;
                }
            }
        }

        /// <summary>
        /// Detaches the handlers wired in _SetBrowserProperties, the close handler on the form's
        /// current entity, the bank-feeds button's handler, and the menu item handlers. FormMante
        /// is read through its property here, so a form is created if none existed, or recreated if
        /// it had been disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.browserUserControl1._Aceptar -= new BrowserUserControl.AceptarEventHandler(this.BrowserUserControl1__Aceptar);
            this.browserUserControl1._Grid.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.ewdataGridViewDades_MouseClick);
            this.browserUserControl1._Grid.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.ewdataGridViewDades_CellDoubleClick);

            if (this.FormMante._ewMante != null)
            {
                this.FormMante._ewMante.OnFormClose -= new brinoria.ewbase.ewMante._OnFormClose(this.loMante_OnFormClose);
            }

            if (this.barraSuperiorEdicion1.GetButton("btBankingCloud") != null)
                this.barraSuperiorEdicion1.GetButton("btBankingCloud").Click -= barraSuperiorBankingCloud_EventoOpciones;

            foreach (ToolStripItem adds in this.FormMante._MenuContext_OpcProc.Items)
            {
                adds.Click -= new System.EventHandler(FormManteMenuOpciones_Click);
                adds.Click -= new System.EventHandler(_EjecutarAccionMante);

                adds.Click -= delegate (object sender, EventArgs e) { Imprimir(); };
                adds.Click -= delegate (object sender, EventArgs e) { Exportar(); };
                adds.Click -= delegate (object sender, EventArgs e) { Refresco(); };
            }

            base.Dispose(disposing);
        }

        public void Nuevo()
        {
            // New needs no rows or selection, so it runs straight through EjecutarAccion.
            EjecutarAccion(AccionesBrowserTab.Nuevo, true);
        }

        public void Editar()
        {
            // Edit requires at least one row in the grid; with an empty grid the user is warned
            // instead.
            if (browserUserControl1._Grid.Rows.Count > 0)
                EjecutarAccion(AccionesBrowserTab.Editar, true);
            else
                FUNCTIONS._MessageBox("No existen registros para este mantenimiento, la acción no se ejecutará.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
        }

        public void Ver()
        {
            // View requires at least one row in the grid; with an empty grid the user is warned
            // instead.
            if (browserUserControl1._Grid.Rows.Count > 0)
                this.EjecutarAccion(AccionesBrowserTab.Ver, true);
            else
                FUNCTIONS._MessageBox("No existen registros para este mantenimiento, la acción no se ejecutará.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
        }

        public void Opciones()
        {
            this.ShowOpciones();
        }

        #region FUNCIONES CAMBIO MODO
        /// <summary>
        /// Opens a maintenance screen through a btMante button click, passing the current row's key
        /// for edit and view, and setting the global edit flag for edit. On the ARTICULO screen, a
        /// row whose "tipo" column is "Concepto facturable" opens CONCEPTOSFACTURABLES instead.
        /// </summary>
        private void MostrarMantenimiento(AccionesBrowserTab accio)
        {
            DataRow fila = null;
            string codigo = "";
            if (accio == AccionesBrowserTab.Editar || accio == AccionesBrowserTab.Ver)
                codigo = this.browserUserControl1._ObtenerClaveCurrentRow();
            if (accio == AccionesBrowserTab.Editar)
                EW_GLOBAL.ValorEnClave_VarGlob("SetEstadoEditando", true);
            string nombreMante = this.Mante._Pantalla;
            if (nombreMante == "ARTICULO")
            {
                fila = ((DataRowView)this.browserUserControl1._Grid.CurrentRow.DataBoundItem).Row;
                if (fila != null && fila.Table.Columns.Contains("tipo"))
                {
                    if (fila["tipo"].ToString() == "Concepto facturable")
                    {
                        nombreMante = "CONCEPTOSFACTURABLES";
                    }
                }
            }
            btMante mante = new btMante();
            mante._NombreManteNet = nombreMante;
            mante._Codigo = codigo;
            mante.PerformClick();
        }
        #endregion FUNCIONES CAMBIO MODO
        private void BrowserTabMante_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// Sets margins and sizes for the toolbar, the browser and the control. The
        /// AutoScaleDimensions of 7 x 17 match the Segoe UI 9.5 font used for scaling, and
        /// ResumeLayout(false) resumes layout without forcing an immediate pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // barraSuperiorEdicion1
            // 
            this.barraSuperiorEdicion1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barraSuperiorEdicion1.Size = new System.Drawing.Size(1081, 68);
            // 
            // browserUserControl1
            // 
            this.browserUserControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.browserUserControl1.Size = new System.Drawing.Size(1081, 674);
            // 
            // ListasPreviasMantes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ListasPreviasMantes";
            this.Size = new System.Drawing.Size(1081, 734);
            this.ResumeLayout(false);
        }
    }
}
