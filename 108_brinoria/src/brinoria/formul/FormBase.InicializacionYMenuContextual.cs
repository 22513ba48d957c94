/*
 * Builds the base form's context menu and error provider, and supplies the start-up, display and
 * menu-command helpers that derived screens share. Start-up arguments arrive through _Init and
 * _InitAccesoDirecto; the latter fills _ValoresAccesoDirecto, which
 * _EstablecerParametrosFormulario then reads to find controls by name and set their properties by
 * reflection. _Show and _ShowDialog both go through CanShow, which blocks screens with denied
 * access and may apply stored form properties. The menu handlers pass the work to the user,
 * shortcut, calendar, scheduled-task and custom-listing services. A timer that can only be
 * switched on under a debugger shows the names of bound controls as tooltips.
 */
using Microsoft.VisualBasic.PowerPacks;
using CallaBex.S50.Addons;
using brinoria.@global;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static brinoria.functions.FUNCTIONS;
using brinoria.ewbase;

namespace brinoria.formul
{
    /// <summary>
    /// Formulario base
    /// </summary>
    public partial class FormBase : Form, brinoria.interficies.IFormBase 
    {
        /// <summary>
        /// Creates the error provider, the screen context menu with its items and the options menu,
        /// with layout suspended while they are configured. No Click handlers are attached in this
        /// method. KeyPreview makes the form receive key events before its child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBase));
            this._oErrorProvider = new brinoria.objetos.ewErrorProvider();
            this.contextMenuStripPantalla = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.configuracionesUsuarioItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolConfiguracionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuracionesUsuarioItemSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.nombreFormularioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gestiónDeFavoritosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gestiónDeAccesosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crearAccesoDirectoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crearTareaProgramadaItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crearApunteCalendarioItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listadosPersonalizablesEditarItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listadosPersonalizablesDuplicarItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ayudaPantallaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._MenuContext_Opciones = new brinoria.objetos.ewcontextmenustrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.contextMenuStripPantalla.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oErrorProvider
            // 
            this._oErrorProvider._ErrorToolTipActive = true;
            this._oErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this._oErrorProvider.ContainerControl = this;
            this._oErrorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("_oErrorProvider.Icon")));
            // 
            // contextMenuStripPantalla
            // 
            this.contextMenuStripPantalla.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuracionesUsuarioItem,
            this.configuracionesUsuarioItemSeparator,
            this.nombreFormularioToolStripMenuItem,
            this.gestiónDeFavoritosToolStripMenuItem,
            this.gestiónDeAccesosToolStripMenuItem,
            this.crearAccesoDirectoToolStripMenuItem,
            this.crearTareaProgramadaItem,
            this.crearApunteCalendarioItem,
            this.listadosPersonalizablesEditarItem,
            this.listadosPersonalizablesDuplicarItem,
            this.ayudaPantallaToolStripMenuItem,
            this.ShowPropertiesToolStripMenuItem});
            this.contextMenuStripPantalla.Name = "contextMenuStripPantalla";
            this.contextMenuStripPantalla.Size = new System.Drawing.Size(289, 230);
            // 
            // configuracionesUsuarioItem
            // 
            this.configuracionesUsuarioItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolConfiguracionesToolStripMenuItem});
            this.configuracionesUsuarioItem.Name = "configuracionesUsuarioItem";
            this.configuracionesUsuarioItem.Size = new System.Drawing.Size(288, 22);
            this.configuracionesUsuarioItem.Text = "Configuraciones de usuario";
            // 
            // toolConfiguracionesToolStripMenuItem
            // 
            this.toolConfiguracionesToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolConfiguracionesToolStripMenuItem.Name = "toolConfiguracionesToolStripMenuItem";
            this.toolConfiguracionesToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.toolConfiguracionesToolStripMenuItem.Text = "Diseñador configuraciones";
            // 
            // configuracionesUsuarioItemSeparator
            // 
            this.configuracionesUsuarioItemSeparator.Name = "configuracionesUsuarioItemSeparator";
            this.configuracionesUsuarioItemSeparator.Size = new System.Drawing.Size(285, 6);
            // 
            // nombreFormularioToolStripMenuItem
            // 
            this.nombreFormularioToolStripMenuItem.Name = "nombreFormularioToolStripMenuItem";
            this.nombreFormularioToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.nombreFormularioToolStripMenuItem.Text = "Nombre del formulario";
            // 
            // ShowPropertiesToolStripMenuItem
            // 
            this.ShowPropertiesToolStripMenuItem.Name = "ShowPropertiesToolStripMenuItem";
            this.ShowPropertiesToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.ShowPropertiesToolStripMenuItem.Text = "Mostrar propiedades controles";
            // 
            // gestiónDeFavoritosToolStripMenuItem
            // 
            this.gestiónDeFavoritosToolStripMenuItem.Name = "gestiónDeFavoritosToolStripMenuItem";
            this.gestiónDeFavoritosToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.gestiónDeFavoritosToolStripMenuItem.Text = "Gestión de favoritos";
            // 
            // gestiónDeAccesosToolStripMenuItem
            // 
            this.gestiónDeAccesosToolStripMenuItem.Name = "gestiónDeAccesosToolStripMenuItem";
            this.gestiónDeAccesosToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.gestiónDeAccesosToolStripMenuItem.Text = "Gestión de accesos";
            // 
            // crearAccesoDirectoToolStripMenuItem
            // 
            this.crearAccesoDirectoToolStripMenuItem.Name = "crearAccesoDirectoToolStripMenuItem";
            this.crearAccesoDirectoToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.crearAccesoDirectoToolStripMenuItem.Text = "Crear acceso directo";
            // 
            // crearTareaProgramadaItem
            // 
            this.crearTareaProgramadaItem.Name = "crearTareaProgramadaItem";
            this.crearTareaProgramadaItem.Size = new System.Drawing.Size(288, 22);
            this.crearTareaProgramadaItem.Text = "Crear tarea programada";
            // 
            // crearApunteCalendarioItem
            // 
            this.crearApunteCalendarioItem.Name = "crearApunteCalendarioItem";
            this.crearApunteCalendarioItem.Size = new System.Drawing.Size(288, 22);
            this.crearApunteCalendarioItem.Text = "Nue&vo apunte calendario";
            // 
            // listadosPersonalizablesEditarItem
            // 
            this.listadosPersonalizablesEditarItem.Name = "listadosPersonalizablesEditarItem";
            this.listadosPersonalizablesEditarItem.Size = new System.Drawing.Size(288, 22);
            this.listadosPersonalizablesEditarItem.Text = "Editar el listado personalizable";
            // 
            // listadosPersonalizablesDuplicarItem
            // 
            this.listadosPersonalizablesDuplicarItem.Name = "listadosPersonalizablesDuplicarItem";
            this.listadosPersonalizablesDuplicarItem.Size = new System.Drawing.Size(288, 22);
            this.listadosPersonalizablesDuplicarItem.Text = "Duplicar y editar el listado personalizable";
            // 
            // ayudaPantallaToolStripMenuItem
            // 
            this.ayudaPantallaToolStripMenuItem.Name = "ayudaPantallaToolStripMenuItem";
            this.ayudaPantallaToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.ayudaPantallaToolStripMenuItem.Text = "Ayuda";
            // 
            // _MenuContext_Opciones
            // 
            this._MenuContext_Opciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._MenuContext_Opciones.Name = "ewcontextmenustripOpcProc";
            this._MenuContext_Opciones.Size = new System.Drawing.Size(61, 4);
            // 
            // FormBase
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.KeyPreview = true;
            this.Name = "FormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.contextMenuStripPantalla.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Devuelve todos los controles del tipo indicado contenidos en el control (por defecto el formulario)
        /// </summary>
        public List<T> _FindControl<T>(Control toControl = null)
        {
            // With no container given, the search covers the whole form.
            if (toControl == null)
            {
                toControl = this;
            }

            // ToList makes the lazy recursive walk run to completion before the caller gets the
            // result. The list keeps the walk's order, with each parent before its children.
            return AllControls(toControl).OfType<T>().ToList();
        }

        /// <summary>
        /// Recorre recursivamente todos los controles contenidos
        /// </summary>
        private IEnumerable<Control> AllControls(Control container)
        {
            // Depth-first pre-order walk: each control is yielded before its descendants, so a
            // panel holding a textbox yields the panel and then the textbox.
            foreach (Control loControl in container.Controls)
            {
                yield return loControl;

                foreach (Control loHijo in AllControls(loControl))
                {
                    yield return loHijo;
                }
            }
        }

        /// <summary>
        /// Tratamiento de los mensajes de Windows
        /// </summary>
        protected override void WndProc(ref Message msgEW)
        {
            // System commands such as minimize or close are first offered to
            // _ExecuteCommandBefore. If it returns false, the message is swallowed and default
            // handling is skipped. Other messages, or no handler at all, pass straight through.
            if (msgEW.Msg != WM_SYSCOMMAND || _ExecuteCommandBefore == null || _ExecuteCommandBefore.Invoke(this, msgEW.WParam))
            {
                base.WndProc(ref msgEW);

                // After normal processing, the message is also forwarded to the VFP bridge, but
                // only when running as the executable without a debugger attached.
                if (EW_GLOBAL._EsEjecutable && !System.Diagnostics.Debugger.IsAttached)
                {
                    NETVFP._ReceiveMessageFromVfp(ref msgEW);
                }
            }
        }

        /// <summary>
        /// Inicialización del formulario con parámetros
        /// </summary>
        public virtual bool _Init(object[] taParams)
        {
            // Any parameter at all marks the form as automatic. taParams must not be null here.
            if (taParams.Count() > 0)
            {
                _lAutomatico = true;
            }

            // The base version always succeeds; overrides can return false to stop initialisation.
            return true;
        }

        /// <summary>
        /// Recupera los parámetros del acceso directo si se han recibido
        /// </summary>
        public virtual bool _InitAccesoDirecto(object[] taParams)
        {
            // A null or empty array returns false without touching _ValoresAccesoDirecto.
            if (taParams != null && taParams.Length != 0)
            {
                foreach (object loParam in taParams)
                {
                    // Only the first argument whose text starts with the shortcut marker is
                    // parsed; later ones are ignored. The parse fills _ValoresAccesoDirecto by
                    // reference, and its result is returned.
                    if (loParam.ToString().StartsWith(_AccesoDirectoParametro))
                    {
                        return _RecuperarParametrosAccesoDirecto(loParam.ToString(), ref _ValoresAccesoDirecto);
                    }
                }
            }

            return false;
        }

		/// <summary>
		/// Establece los parametros del formulario, en función de si está configurado el acceso directo
		/// </summary>
		public virtual bool _EstablecerParametrosFormulario()
		{
			// In the designer this reports success without touching any controls.
			if (DesignMode == true)
			{
				return true;
			}

			bool lReturn = false;

			// Keys take the form "control:property"; "txtCliente:Text" targets property Text of
			// control txtCliente. Keys without a colon are skipped. The split is at the first
			// colon, so "a:b:c" gives control "a" and property "b:c".
			if (this._ValoresAccesoDirecto.Count > 0)
			{
				string lcControl = "";
				string lcPropiedad = "";
				object loValorPropiedad = "";

				foreach (var item in _ValoresAccesoDirecto)
				{
					if (item.Key.Contains(":"))
                    {
						lcControl = item.Key.Substring(0, item.Key.IndexOf(":"));
						lcPropiedad = item.Key.Substring(item.Key.IndexOf(":") + 1);
						loValorPropiedad = item.Value;

						var loControl = this.__FindControlRecursive(lcControl);

						if (loControl != null)
						{
							// The property name must match exactly, case included. An unknown
							// control or property skips the entry silently.
							var loProperty = loControl.GetType().GetProperty(lcPropiedad);

							if (loProperty != null)
							{
								// Filter controls are set through their own members rather than by
								// reflection: _Desde and _Hasta set the inner range codes, _Todos
								// a boolean, and _Lista a comma split, so "1,5,9" becomes
								// ["1","5","9"]. Any existing property on a filter counts as
								// success, even one that is none of these four.
								if (loControl is txtFiltroBase)
								{
									lReturn = true;

									if (lcPropiedad == "_Desde")
										((txtFiltroBase)loControl)._oFiltroDesde._Codigo = Convert.ToString(loValorPropiedad);

									if (lcPropiedad == "_Hasta")
										((txtFiltroBase)loControl)._oFiltroHasta._Codigo = Convert.ToString(loValorPropiedad);

									if (lcPropiedad == "_Todos")
										((txtFiltroBase)loControl)._Todos = Convert.ToBoolean(loValorPropiedad);

									if (lcPropiedad == "_Lista")
										((txtFiltroBase)loControl)._Lista = new List<string>(loValorPropiedad.ToString().Split(','));
								}
								else
								{
									var loValor = loValorPropiedad;

									// Stored values are plain objects, so typed properties are
									// converted first: SelectedIndex to int, and Checked to bool
									// on check and radio buttons. These names are compared
									// ignoring case.
									if (loControl is ewcombobox && lcPropiedad.ToLower() == "selectedindex")
                                    {
										loValor = Convert.ToInt32(loValor);
									}
									else if (loControl is ewcheckbox || loControl is ewradiobutton)
									{
										if (lcPropiedad.ToLower() == "checked")
                                        {
											loValor = Convert.ToBoolean(loValor);
										}
									}

									// A setter that throws is skipped. The method still returns
									// true if any other entry was applied.
									try
									{
										loProperty.SetValue(loControl, loValor, null);
										lReturn = true;
									}
									catch(Exception)
                                    {
										// Continuo.
                                    }
								}
							}
						}
					}
				}

			}

			return lReturn;
		}

        /// <summary>
        /// Libera el contenedor de formas y todas las formas que contiene
        /// </summary>
        protected void _DisposeShapeContainer(ShapeContainer toShapeContainer)
        {
            // A null or already disposed container is ignored.
            if (toShapeContainer != null && !toShapeContainer.IsDisposed)
            {
                if (toShapeContainer.Shapes != null)
                {
                    // The shapes are copied out first, so the collection can be cleared and
                    // disposed before each shape is disposed without enumerating a collection that
                    // is changing.
                    List<Shape> loShapes = new List<Shape>();

                    foreach (Shape loShape in toShapeContainer.Shapes)
                    {
                        loShapes.Add(loShape);
                    }

                    toShapeContainer.Shapes.Clear();
                    toShapeContainer.Shapes.Dispose();

                    foreach (Shape loShape in loShapes)
                    {
                        loShape.Dispose();
                    }
                }

                toShapeContainer.Dispose();
            }
        }

        /// <summary>
        /// Muestra el icono de error junto al control con el mensaje indicado
        /// </summary>
        public virtual void _ControlError(Control toControl, string tcMensaje, ErrorIconAlignment toAlineamiento = ErrorIconAlignment.MiddleLeft)
        {
            // Blinking is forced off on every call. Passing an empty message clears the icon for
            // that control.
            _oErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            _oErrorProvider.SetIconAlignment(toControl, toAlineamiento);
            _oErrorProvider.SetError(toControl, tcMensaje);
        }

        /// <summary>
        /// Muestra el formulario de forma modal si el usuario tiene acceso
        /// </summary>
        public virtual void _ShowDialog()
        {
            // When access is denied, nothing is shown and no message is given.
            if (CanShow())
            {
                ShowDialog();
            }
        }

        /// <summary>
        /// Muestra el formulario si el usuario tiene acceso
        /// </summary>
        public virtual void _Show()
        {
            if (CanShow())
            {
                base.Show();
            }
        }

        private bool CanShow()
        {
            // A disposed form is never shown. When the form opts in to reusing settings and the
            // user has form positioning enabled, the stored properties are applied, and the result
            // is kept in _ReusingFormSettings.
            if (_NivelAcceso != _TiposAccesosPantalla.Denegado && !this.IsDisposed)
            {
                if (_SaveReuseFormSettings && brinoria.usuario.Usuario._This._PosicionFormulario)
                {
                    using (FormManagerProperties loFormManager = new FormManagerProperties(this))
                    {
                        _ReusingFormSettings = loFormManager._SetProperties();
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Botones del panel de herramientas del formulario
        /// </summary>
        internal List<IButtonBarraHerram> _ButtonsSagePanel
        {
            get
            {
                // Built once and cached, so later changes to _messageBoxAutomatic or to add-on
                // buttons are not picked up. Order: help news (only when help is active and has
                // content), help, options, usability settings, then add-on buttons bound to
                // _Pantalla.
                if (_oListButtonsSagePanel == null)
                {
                    _oListButtonsSagePanel = new List<IButtonBarraHerram>();

                    if (AyudaActiva() && _oResultadoAyuda._Ayuda)
                    {
                        _oListButtonsSagePanel.Add(new ButtonsPanelSage.AyudaNoticiasPantalla(this, _oResultadoAyuda));
                    }

                    _oListButtonsSagePanel.Add(new ButtonsPanelSage.AyudaPantalla(this));
                    _oListButtonsSagePanel.Add(new ButtonsPanelSage.OpcionesPantalla(this));

                    if (_messageBoxAutomatic)
                    {
                        _oListButtonsSagePanel.Add(new ButtonsPanelSage.CfgUsabilidad(this));
                    }

                    List<IButtonBarraHerram> loButtonsAddons = AddonsController.Instance.Methods.BindFormBarraHerram(_Pantalla);

                    // A null or empty add-on result adds nothing.
                    if (loButtonsAddons != null && loButtonsAddons.Count > 0)
                    {
                        _oListButtonsSagePanel.AddRange(loButtonsAddons);
                    }
                }

                return _oListButtonsSagePanel;
            }
        }

        /// <summary>
        /// Muestra la gestión de accesos de la pantalla
        /// </summary>
        protected virtual void _Show_Accesos()
        {
            _Show_Accesos(_Pantalla);
        }

        /// <summary>
        /// Muestra la gestión de accesos de la pantalla indicada
        /// </summary>
        protected void _Show_Accesos(string lcPantalla)
        {
            // The form title is passed with its acronym removed. A false result means the user may
            // not manage access, and an error box is shown.
            if (!brinoria.usuario.Usuario._This._Show_Gestion_Accesos(lcPantalla, _EliminarAcronimo(this.Text)))
            {
                _MessageBox("El usuario activo no tiene permisos para gestionar accesos a pantallas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Muestra la gestión de favoritos de la pantalla
        /// </summary>
        protected void _Show_Favoritos()
        {
            brinoria.usuario.Usuario._This._Show_Favoritos(_Pantalla, _EliminarAcronimo(this.Text));
        }

		#region Metodos privados para no tener problemas de merge

		/// <summary>
		/// Gestión de favoritos del menú contextual.
		/// </summary>
		private void gestiónDeFavoritosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Show_Favoritos();
        }
        /// <summary>
        /// Gestión de accesos del menú contextual.
        /// </summary>
        private void gestiónDeAccesosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Show_Accesos();
        }
        /// <summary>
        /// Crear acceso directo con parámetros.
        /// </summary>
        private void crearAccesoDirectoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Derived forms override _AsignarValoresAccesoDirecto to fill _ValoresAccesoDirecto
            // before the shortcut is created. Its return value is ignored here. The screen id is
            // trimmed of padding.
            this._AsignarValoresAccesoDirecto();
            _CrearAccesoDirecto(this._EliminarAcronimo(this.Text), _Pantalla.Trim(), this._ValoresAccesoDirecto);
        }
        /// <summary>
        /// Permite asignar los valores predefinidos que tendran cada una de las propiedad de los controles del formulario
        /// </summary>
        public virtual bool _AsignarValoresAccesoDirecto()
		{
            // The base version assigns nothing, so the shortcut carries whatever values
            // _ValoresAccesoDirecto already holds.
            return false;
        }

        private void crearApunteCalendarioItem_Click(object sender, EventArgs e)
        {
            _CrearNuevoApunteCalendario(this, _Pantalla);
        }

        private void ayudaPantallaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _MostrarAyudaPantalla();
        }

        /// <summary>
        /// Muestra la ayuda de pantalla
        /// </summary>	08/04/19
        public void _MostrarAyudaPantalla()
        {
            // Setting _MostrarAyudaF1 to false suppresses help. The lookup uses _PantallaAyuda,
            // not _Pantalla.
            if (this._MostrarAyudaF1 == true)
            {	//Se comprueba la propiedad para que en caso de querer bloquear la ayuda de pantalla se pueda		08/04/19
                brinoria.functions.FUNCTIONS._MostrarAyudaPantalla(_PantallaAyuda);
            }
        }

        private void crearTareaProgramadaItem_Click(object sender, EventArgs e)
        {
            _CrearTareaProgramada(_Pantalla);
        }

        private void ConfiguracionesUsuarioItem_Click(object sender, EventArgs e)
        {
            // A clone is edited in the designer so this live form is not altered. Only a returned
            // configuration is applied back through _ConfigUserOptionsLoad, and the clone is
            // closed and disposed whether or not one is returned.
            var frm = Clone();
            frm._ConfigUserForm = _ConfigUserForm;
            frm._ConfigUserOptionsEditing = true;
            brinoria.ewbase.Clases.ConfigUserForm cfgForm = Clases.ConfigurationDesignManager.ShowInDesign(frm, _ConfigUserForm);
            if (cfgForm != null)
            {
                _ConfigUserForm = cfgForm;
                this._ConfigUserOptionsLoad(_ConfigUserForm._dicOpciones);
            }

            frm.Close();
            frm.Dispose();
        }

        /// <summary>
        /// Lanza el proceso de creación de una tarea programada para la pantalla indicada a
        /// través de la TCPantalla.  Cada pantalla tiene su propia implementación en la que
        /// redefine la lógica de creación de la tarea.
        /// </summary>
        /// <param name="tcPantalla">Identificador de la pantalla para la cual se
        ///     desea lanzar un proceso para la creación de una tarea programada.</param>
        protected virtual void _CrearTareaProgramada(string tcPantalla)
        {
        }

        private void listadosPersonalizablesDuplicarItem_Click(object sender, EventArgs e)
        {
            // This form closes before the listing is duplicated. Its Text still serves as the
            // caption of any error box.
            this.Close();

            brinoria.listados.Clases.ListadosPersonalizables oListadosPersonalizables = new brinoria.listados.Clases.ListadosPersonalizables();

            if (!oListadosPersonalizables._DuplicarListado(this._Pantalla))
            {
                brinoria.functions.FUNCTIONS._MessageBox(oListadosPersonalizables._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
            }
        }

        private void listadosPersonalizablesEditarItem_Click(object sender, EventArgs e)
        {
            // As with duplication, this form closes first and then the listing for this screen is
            // loaded for editing.
            this.Close();

            brinoria.listados.Clases.ListadosPersonalizables oListadosPersonalizables = new brinoria.listados.Clases.ListadosPersonalizables();

            if (!oListadosPersonalizables._CargarListado(this._Pantalla))
            {
                brinoria.functions.FUNCTIONS._MessageBox(oListadosPersonalizables._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
            }
        }

        private void ShowPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Outside a debugger this menu item does nothing.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                //-  utilizado para mostrar la descripción de los componentes en formularios.

                if (_oTimerProperties != null)
                {
                    // Switching off stops, unhooks and disposes the timer. Nulling it lets the
                    // next click create a fresh one.
                    ShowPropertiesToolStripMenuItem.Text = "Mostrar propiedades controles";
                    _InfoToolTip.Active = false;
                    _oTimerProperties.Stop();
                    _oTimerProperties.Tick -= new System.EventHandler(_oTimerProperties_Tick);
                    _oTimerProperties.Dispose();
                    _oTimerProperties = null;
                }
                else
                {
                    ShowPropertiesToolStripMenuItem.Text = "Ocultar propiedades controles";
                    _InfoToolTip.Active = true;
                    // Once switched on, the control under the cursor is polled every 500 ms.
                    _oTimerProperties = new Timer();
                    _oTimerProperties.Tick += new EventHandler(_oTimerProperties_Tick);
                    _oTimerProperties.Interval = 500;
                    _oTimerProperties.Start();
                }
            }

        }

        private void _oTimerProperties_Tick(object sender, EventArgs e)
        {
            Control lControl;
            Point loPoint;

            loPoint = Cursor.Position;

            // Bounds and Cursor.Position are both in screen coordinates, so this tests whether the
            // cursor is over the form.
            if (this.Bounds.Contains(loPoint))
            {
                lControl = this._GetChild(loPoint, this);

                // Tooltips are rebuilt only when the control under the cursor differs from the one
                // last shown, not on every tick.
                if ((lControl != null && String.IsNullOrEmpty(this._ControlNameShowing) == true) || (lControl != null && (lControl.Name != this._ControlNameShowing)))
                {
                    _ControlNameShowing = _InfoToolTip._GetControl(lControl).Name;
                    _CreateTooltipInfo(lControl, lControl.DataBindings.Count > 0 ? lControl.Name : "");

                    // Tooltips on disabled controls do not appear on hover, so the name is shown
                    // directly at the cursor, converted to client coordinates.
                    if (!lControl.Enabled)
                    {
                        _InfoToolTip.Show(lControl.Name, this, this.PointToClient(loPoint));
                    }
                }
                else if (lControl == null && !string.IsNullOrEmpty(_ControlNameShowing))
                {
                    // When the cursor leaves every child, the tooltip is hidden and the remembered
                    // name is reset.
                    _InfoToolTip.Hide(this);
                    _ControlNameShowing = string.Empty;
                }
            }
            else
            {
                // Outside the form the name is only forgotten, so the next entry shows the tooltip
                // again; the tooltip itself is not hidden here.
                _ControlNameShowing = string.Empty;
            }
        }

        private void _CreateTooltipInfo(Control toControl, string tcText = "")
        {
            // Uses the given text, or else the control's own name if it has data bindings.
            // Children inherit a non-empty text, so a textbox inside a bound panel "pnlDatos" is
            // also labelled "pnlDatos".
            string lcNombreControl = string.IsNullOrEmpty(tcText) ? toControl.DataBindings.Count > 0 ? toControl.Name : "" : tcText;

            if (!string.IsNullOrEmpty(lcNombreControl))
            {
                _InfoToolTip._ControlToolTip(toControl, lcNombreControl);
            }

            if (toControl.Controls.Count > 0)
            {
                foreach (Control loControl in toControl.Controls)
                {

                    lcNombreControl = string.IsNullOrEmpty(tcText) ? loControl.DataBindings.Count > 0 ? loControl.Name : "" : tcText;

                    if (!string.IsNullOrEmpty(lcNombreControl))
                    {
                        _InfoToolTip._ControlToolTip(loControl, lcNombreControl);
                    }

                    if (loControl.Controls.Count > 0)
                    {
                        _CreateTooltipInfo(loControl, lcNombreControl);
                    }
                }
            }
        }

        /// <summary>
        /// Devuelve el Control dado una o varias coordenadas
        /// </summary>
        public Control _GetChild(Point toPoint, Control toBase)
        {
            Control loReturn = null;

            if (toBase != null)
            {
                // Invisible and transparent children are skipped. The screen point is converted to
                // toBase's client coordinates first.
                loReturn = toBase.GetChildAtPoint(toBase.PointToClient(toPoint), GetChildAtPointSkip.Invisible | GetChildAtPointSkip.Transparent);
            }

            // The walk descends only into containers without bindings, so a bound container is
            // returned as a whole. When no child lies at the point, null is returned rather than
            // toBase.
            if (loReturn?.Controls.Count > 0 && loReturn?.DataBindings.Count == 0)
            {
                return _GetChild(toPoint, loReturn);
            }

            return loReturn;
        }

        #endregion
    }
}
