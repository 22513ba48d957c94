/*
 * Builds the form's screen context menu, its information dialog and the hooks through which add-on
 * controls are placed into a form. Each time the screen menu opens it resets icons and visibility
 * from the form's flags and the global executable flag, then rebuilds the user-configuration
 * submenu; clicking one of those entries loads that configuration. Add-on controls enter through
 * _InsertarObjetoAddon. Menu-button add-ons are hidden off-screen and recorded in
 * lstOpcionesMenuAddon, so that _AddonPrepararMenu can later turn each one into a context menu
 * entry that clicks the hidden button by name.
 */
using log4net;
using Microsoft.Win32.TaskScheduler;
using CallaBex.S50.Addons;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.perfiles.Forms;
using brinoria.formul.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using CallaBex.S50;
using static brinoria.images.Properties.Resources;
using System.Runtime.InteropServices;
using System.Data;

namespace brinoria.formul
{
    public partial class FormBase : global::System.Windows.Forms.Form, brinoria.interficies.IFormBase
    {
        /// <summary>
        /// Fills a frmInfoFormul with the form's identity, then lists the add-ons bound to this
        /// form, and shows it modally.
        /// </summary>
        private void nombreFormularioToolStripMenuItem_Click(global::System.Object sender, global::System.EventArgs e)
        {
            brinoria.formul.Forms.frmInfoFormul oInfo = new brinoria.formul.Forms.frmInfoFormul();

            /*Información*/
            oInfo.AddHeader("Información");
            // The title is shown with the acronym removed, so it reads as the plain screen name.
            oInfo.AddLine("Título", _EliminarAcronimo(this.Text));
            // GetType() returns the concrete derived form, so this is the file of the assembly
            // that defines that subclass, not of the assembly defining FormBase.
            oInfo.AddLine("Librería", System.Reflection.Assembly.GetAssembly(this.GetType()).Location);
            oInfo.AddLine("Clase", this.GetType().Name);
            if (!string.IsNullOrWhiteSpace(_PantallaAyuda))
                oInfo.AddLine("Pantalla", _PantallaAyuda.Trim().ToUpper());
            oInfo.AddLine("Namespace", this.GetType().Namespace);

            // The add-on dictionary is taken from the first source that exists. These are checked
            // in order: a FormMante's maintenance object, a profile form's document, then a
            // listing's own dictionary. Otherwise it is loaded through _LoadAddonsBindForm. A
            // FormMante whose _ewMante is null falls through to the later checks.
            Dictionary<string, object> dicAddon = null;
            if (this is brinoria.formul.Forms.FormMante && (this as brinoria.formul.Forms.FormMante)._ewMante != null && (this as brinoria.formul.Forms.FormMante)._ewMante._Addons != null)
            {
                dicAddon = (this as brinoria.formul.Forms.FormMante)._ewMante._Addons;
            }
            else if (this is brinoria.perfiles.Forms.frmGestionPerfil && (this as brinoria.perfiles.Forms.frmGestionPerfil)._Documento != null && (this as brinoria.perfiles.Forms.frmGestionPerfil)._Documento._Addons != null)
            {
                dicAddon = (this as brinoria.perfiles.Forms.frmGestionPerfil)._Documento._Addons;
            }
            else if (this is brinoria.formul.Forms.FormListado && (this as brinoria.formul.Forms.FormListado)._Addons != null)
            {
                dicAddon = (this as brinoria.formul.Forms.FormListado)._Addons;
            }
            else
            {
                dicAddon = AddonsExtensions._LoadAddonsBindForm(this);
            }

            /*Add-ons*/
            if (dicAddon != null && dicAddon.Count > 0)
            {
                oInfo.AddHeader("Add-ons");
                // sFirma is overwritten for every loaded add-on, so it never carries a value over
                // from one entry to the next.
                string sFirma = "";
                foreach (KeyValuePair<string, object> oAddonItem in dicAddon)
                {
                    try
                    {
                        string cTitulo = "";
                        string cDetalleCompleto = "";
                        // Keys the add-on manager reports as not loaded are skipped without adding
                        // any line.
                        if (AddonsController.Instance.AddonsManager.IsLoaded(oAddonItem.Key)) {
                            // The assignment inside the call sets cDetalleCompleto to the library
                            // name plus ".dll" and passes that same string to GetDllNameInfo. For
                            // example, library "abc" with a signature "X" ends as "abc.dll (X) -
                            // Extensión incluida" when its type is neither extension kind.
                            sFirma = FUNCTIONS.GetDllNameInfo((cDetalleCompleto = (AddonsController.Instance.AddonsManager.GetAddon(oAddonItem.Key) as IModulo)._Libreria + ".dll"));
                            if (!string.IsNullOrWhiteSpace(sFirma))
                                cDetalleCompleto += " (" + sFirma + ")";
                            else
                                cDetalleCompleto += " (Sin firmar)";
                            // Only the two extension kinds get their own label. Any other _Tipo
                            // value, including unknown ones, is labelled as an included extension.
                            switch ((eTipo)(AddonsController.Instance.AddonsManager.GetAddon(oAddonItem.Key) as IModulo)._Tipo)
                            {
                                case eTipo.ModuloExtensionContratable:
                                    cDetalleCompleto += " - Extensión contratable";
                                    break;
                                case eTipo.ModuloExtensionPersonalizada:
                                    cDetalleCompleto += " - Extensión personalizada";
                                    break;
                                default:
                                    cDetalleCompleto += " - Extensión incluida";
                                    break;
                            }
                            /*Título*/
                            cTitulo = (AddonsController.Instance.AddonsManager.GetAddon(oAddonItem.Key) as IModulo)._Nombre2;
                            // If the add-on has no _Nombre2, the dictionary key is used as the
                            // line title.
                            if (string.IsNullOrWhiteSpace(cTitulo))
                                cTitulo = oAddonItem.Key;   //DLL
                            oInfo.AddLine(cTitulo, cDetalleCompleto);
                        }
                    }
                    catch (Exception exRuntimeError)
                    {
                        // Each add-on is wrapped separately, so one failing entry is logged and
                        // the remaining add-ons are still listed. For example, GetAddon returning
                        // something that is not an IModulo makes the as-cast null and the member
                        // access throw.
                        DB.Registrar_Error(exRuntimeError);
                    }
                }
            }
            // The dialog is shown even when no add-on section was added.
            oInfo._ShowDialog();
        }

        /// <summary>
        /// Removes every occurrence of _Acronimo anywhere in the text, not only a leading one, and
        /// then trims leading whitespace only. For example, with acronym "ABC", "ABC Clientes"
        /// becomes " Clientes" and then "Clientes". toText must not be null.
        /// </summary>
        protected string _EliminarAcronimo(string toText)
        {
            string cNewText = toText;

            if (!string.IsNullOrEmpty(_Acronimo))
            {
                cNewText = cNewText.Replace(_Acronimo, "");
            }

            //quitamos los espacios o tabulaciones al principio del texto
            cNewText = cNewText.TrimStart();

            return cNewText;
        }

        private void reordenarPantallasToolStripMenuItem_Click(global::System.Object sender, global::System.EventArgs e)
        {
        }

        /// <summary>
        /// Runs each time the menu opens, so icons and visibility always reflect the form's current
        /// flags. Each item is looked up by its Name key, so renaming a menu item breaks this
        /// lookup.
        /// </summary>
        private void contextMenuStripPantalla_Opening(object sender, CancelEventArgs e)
        {
            contextMenuStripPantalla.Items["gestiónDeFavoritosToolStripMenuItem"].Image = brinoria.images.Properties.Resources.favorite_16;
            contextMenuStripPantalla.Items["gestiónDeAccesosToolStripMenuItem"].Image = brinoria.images.Properties.Resources.access_16;
            contextMenuStripPantalla.Items["crearAccesoDirectoToolStripMenuItem"].Image = brinoria.images.Properties.Resources.link_16;

            //Tareas programadas
            contextMenuStripPantalla.Items["crearTareaProgramadaItem"].Image = brinoria.images.Properties.Resources.TimeProgram;

            //MostrarPropertiesEscritorio
            contextMenuStripPantalla.Items["ShowPropertiesToolStripMenuItem"].Image = (this._oTimerProperties == null) ? brinoria.images.Properties.Resources.led_green_16 : brinoria.images.Properties.Resources.led_red_16;

            //Estas opciones sólo deben mostrarse en el ejecutable, no en Visual Studio
            bool lEjecutable = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

            //Solo mostrar opciones ofimáticas si estamos en el ejecutable
            if (!lEjecutable)
            {
                // Outside the executable the shortcut option is hidden whatever
                // _MostrarCrearAccesoDirecto says. Inside it, that flag alone decides visibility.
                contextMenuStripPantalla.Items["crearAccesoDirectoToolStripMenuItem"].Visible = false;
            }
            else
            {
                contextMenuStripPantalla.Items["crearAccesoDirectoToolStripMenuItem"].Visible = _MostrarCrearAccesoDirecto;
            }

            //Sólo debe mostrarse en el ejecutable, no en Visual Studio
            if (!lEjecutable)
            {
                // Same rule as the shortcut option, using _MostrarCrearTareaProgramada for
                // scheduled tasks.
                contextMenuStripPantalla.Items["crearTareaProgramadaItem"].Visible = false;
            }
            else
            {
                contextMenuStripPantalla.Items["crearTareaProgramadaItem"].Visible = _MostrarCrearTareaProgramada;
            }

            //Agenda Dinámica
            contextMenuStripPantalla.Items["crearApunteCalendarioItem"].Image = brinoria.images.Properties.Resources.calendar_16;

            //Opciones de Listados Personalizados
            contextMenuStripPantalla.Items["listadosPersonalizablesEditarItem"].Image = brinoria.images.Properties.Resources.mant_edit_16;
            contextMenuStripPantalla.Items["listadosPersonalizablesDuplicarItem"].Image = brinoria.images.Properties.Resources.duplicate_16;
            // Only listing forms can show the custom-listing options. For a personalized listing
            // their visibility is not changed here and keeps whatever it was set to before.
            if (this is FormListado)
            {
                if (!((FormListado)this)._Personalizado)
                {
                    //Sólo pueden editar y copiar los que son Personalizados
                    contextMenuStripPantalla.Items["listadosPersonalizablesEditarItem"].Visible = false;
                    // For a non-personalized listing, editing is always hidden. Duplicating is
                    // allowed in the executable when _MostrarDuplicarListado is set.
                    if (!lEjecutable) contextMenuStripPantalla.Items["listadosPersonalizablesDuplicarItem"].Visible = false;
                    else contextMenuStripPantalla.Items["listadosPersonalizablesDuplicarItem"].Visible = _MostrarDuplicarListado;
                }
            }
            else
            {
                // Any form that is not a listing hides both custom-listing options.
                contextMenuStripPantalla.Items["listadosPersonalizablesEditarItem"].Visible = false;
                contextMenuStripPantalla.Items["listadosPersonalizablesDuplicarItem"].Visible = false;
            }

            //Configuraciones Usuario
            ConfigureConfigUserOptions();
        }

        /// <summary>
        /// Gestiona las opciones de Configuración de Usuario que disponemos por programación
        /// </summary>
        private void ConfigureConfigUserOptions()
        {
            //Configuraciones del Usuario [Botón]
            configuracionesUsuarioItem.Image = brinoria.images.Properties.Resources.icon_wrench;

            bool lEjecutable = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
            // The submenu is rebuilt from scratch on every opening. It is cleared, the fixed
            // configuration item is added back, and then three groups follow in this order:
            // private value configurations, public value configurations, then every non-value
            // option.
            if (lEjecutable && this._ConfigUserOptionsAllowed)
            {
                //Mostramos la utilidad
                configuracionesUsuarioItem.Visible = true;
                configuracionesUsuarioItemSeparator.Visible = true;

                //Limpiamos menús
                configuracionesUsuarioItem.DropDownItems.Clear();

                //Opción configuración
                configuracionesUsuarioItem.DropDownItems.Add(this.toolConfiguracionesToolStripMenuItem);

                //Obtenemos la lista de Configuraciones de este formulario (Public/No Público)
                IEnumerable<ConfigUserForm> oListadoConfiguracionesForm = _ConfigUserForm._ListaConfiguraciones().AsEnumerable();

                //Primero añadimos valores
                IEnumerable<ConfigUserForm> oItemsConfigurationsValues = oListadoConfiguracionesForm.Where(f => f._Tipo == ConfigUserForm.ConfigUserType.UserValuesConfig);

                //Añadimos los opciones de configuración que no son valores
                IEnumerable<ConfigUserForm> oItemsConfigurationsOptions = oListadoConfiguracionesForm.Where(f => f._Tipo != ConfigUserForm.ConfigUserType.UserValuesConfig);

                //Private
                _GenerateMenuItemsConfigUser(oItemsConfigurationsValues.Where(f => f._Publico == false));

                //Public
                _GenerateMenuItemsConfigUser(oItemsConfigurationsValues.Where(f => f._Publico == true));

                //Options
                _GenerateMenuItemsConfigUser(oItemsConfigurationsOptions);
            }
            else
            {
                // Without the executable flag or without _ConfigUserOptionsAllowed, the button and
                // its separator are both hidden.
                configuracionesUsuarioItem.Visible = false;
                configuracionesUsuarioItemSeparator.Visible = false;
            }
        }


        /// <summary>
        /// Appends one group of configuration entries. An empty or null group adds nothing, not
        /// even its separator, so separators only appear between groups that have entries.
        /// </summary>
        private void _GenerateMenuItemsConfigUser (IEnumerable<ConfigUserForm> toListConfigUsers)
        {
            // Count() runs the deferred Where query once, and the foreach below runs it again.
            if (toListConfigUsers != null && toListConfigUsers.Count() > 0)
            {
                configuracionesUsuarioItem.DropDownItems.Add(new ToolStripSeparator());

                foreach (var oConfigItem in toListConfigUsers)
                {
                    ToolStripMenuItem oMenuItem = new ToolStripMenuItem();
                    oMenuItem.Text = oConfigItem._Config;
                    oMenuItem.Font = new Font("Segoe UI", 9.00F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    // The ConfigUserForm is kept in Tag so that LoadConfigUserMenuItem_Click can
                    // recover it from the clicked item.
                    oMenuItem.Click += new System.EventHandler(LoadConfigUserMenuItem_Click);
                    oMenuItem.Tag = oConfigItem;

                    //Si está seleccionado ponemos la imagen
                    if (_ConfigUserForm._Config.Trim() == oConfigItem._Config.Trim())
                    {
                        // The check image marks any entry whose trimmed _Config equals the trimmed
                        // name of the current configuration. Two entries with the same name would
                        // both be marked.
                        oMenuItem.Image = brinoria.images.Properties.Resources.icon_right;
                    }

                    configuracionesUsuarioItem.DropDownItems.Add(oMenuItem);
                }
            }

        }


        /// <summary>
        /// Ignores any sender that is not a menu item carrying a ConfigUserForm. Otherwise it makes
        /// that configuration current and then applies its options dictionary.
        /// </summary>
        private void LoadConfigUserMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem && ((ToolStripMenuItem)sender).Tag is ConfigUserForm)
            {
                //Cargamos la configuración seleccionada
                ConfigUserForm oConfigUser = ((ToolStripMenuItem)sender).Tag as ConfigUserForm;

                //Cargamos la configuración seleccionada
                this._ConfigUserForm = oConfigUser;

                //Cargamos las opciones
                this._ConfigUserOptionsLoad(this._oConfigUserForm._dicOpciones);
            }
        }

        /// <summary>
        /// Whether a calendar entry can be made is decided by FUNCTIONS for this form's _Pantalla.
        /// </summary>
        protected Boolean _PresentarApunteCalendario()
        {
            return FUNCTIONS._PermitirApunteCalendario(_Pantalla);
        }

        /// <summary>
        /// base.OnShown runs first so Shown subscribers are raised before the form adjusts itself.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Fonts change only in the executable when _CambiarFuente is set. With the executable
            // flag set, controls get Segoe UI unless estiloRevisado is already true. Without the
            // flag they always get Arial. Only the form's direct controls are passed in.
            if (EW_GLOBAL._EsEjecutable && this._CambiarFuente == true)
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                {
                    if (!this.estiloRevisado)
                    {
                        foreach (object oControl in this.Controls)
                            FUNCTIONS._Cambiar_Font((Control)oControl, "Segoe UI", true);
                    }
                }
                else
                {
                    foreach (object oControl in this.Controls)
                        FUNCTIONS._Cambiar_Font((Control)oControl, "Arial", true);
                }

            // A modal form has its minimize box turned off before the form parameters are applied.
            if (this.Modal) this.MinimizeBox = false;
            this._EstablecerParametrosFormulario();
        }

        /// <summary>
        /// Creates an options entry, registers it in _ToolStripMenuItemsBase and returns it for the
        /// caller to configure. That list is what _GetOpcionesInvoke hands to subscribers.
        /// </summary>
        protected internal ToolStripMenuItemBase _AddToolStripMenuItemBase(string tcNombre, string tcNombre_Objeto, string tcTooltip)
        {
            ToolStripMenuItemBase oToolStripMenuItemBase = new ToolStripMenuItemBase(tcNombre, tcNombre_Objeto, tcTooltip);
            this._ToolStripMenuItemsBase.Add(oToolStripMenuItemBase);
            return oToolStripMenuItemBase;
        }

        protected internal void _GetOpcionesInvoke(object sender)
        {
            // Only profile, journal-entry and preview-list forms, or a form named "frmPrincipal",
            // may raise the options event; any other form throws. With no subscriber attached,
            // nothing happens.
            if (this is frmGestionPerfil || this is frmAsientos || this is frmListasPrevias || this.Name == "frmPrincipal")
            {
                if (_GetOpciones != null) _GetOpciones(new EventArgsOpciones(sender, this._ToolStripMenuItemsBase));
            }
            else
                throw new Exception("Este formulario no tiene ningún botón de Opciones o no está preparado para acceder a él");
        }

        private void GetOpcionesHerramientasInvoke(object sender, List<ToolStripMenuItemBase> tlstToolStripMenuItemsBase)
        {
            // Unlike _GetOpcionesInvoke, this sends a list supplied by the caller and does not
            // check the form type.
            if (this._GetOpcionesHerramientas != null) this._GetOpcionesHerramientas(new EventArgsOpciones(sender, tlstToolStripMenuItemsBase));
        }

        /// <summary>
        /// Comprueba los tipos básicos por si se envia como item de insercion alguno
        /// de los controles más utilizados, en este caso un tabPages que es la insersión
        /// más utilizada.
        /// </summary>
        /// <param name="toControl">El elemento a insertar dentro de un formulario</param>
        /// <returns></returns>
        public virtual bool _InsertarObjetoAddon(Control toControl)
        {
            //definición de variables internas
            bool lInserta = true;
            // The container defaults to the form itself. The tab-document helper receives it by
            // ref and may replace it with a different container.
            Control oContenedor = this;
            string cName = toControl.Name;

            //Si es un modulo tabdoc 
            if(toControl is IAddonTabDoc)
            {
                // The helper's result decides whether the control is added at all.
                lInserta = AddonInsertarTabDocAddon(toControl,ref oContenedor);

            //Si es un boton menu doc
            } else if (toControl is IAddonBotonMenuDoc && toControl is Button)
            {

                // A menu-button add-on must also be a Button. A control implementing the interface
                // that is not a Button takes neither branch and is added as a plain control.
                lInserta = AddonBotonMenuDoc(toControl);
            }
            //siempre que no exista validación negativa del los objetos, se inserta en el control
            if (lInserta)
            {                
                // The control is added to whichever container was chosen, which is the form unless
                // the tab-document helper changed it.
                oContenedor.Controls.Add(toControl);
            }
            return lInserta;
        }

        /// <summary>
        /// The ToolStripItem overload does nothing here and reports success. Derived forms can
        /// override it.
        /// </summary>
        public virtual bool _InsertarObjetoAddon(ToolStripItem toolStripButtonAddonMante)
        {
            return true;
        }

        /// <summary>
        /// Turns each recorded menu-button add-on into a context menu entry. This relies on every
        /// control in lstOpcionesMenuAddon implementing IAddonBotonMenuDoc.
        /// </summary>
        protected internal virtual void _AddonPrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            if (lstOpcionesMenuAddon != null && lstOpcionesMenuAddon.Count > 0)
            {
                string sMenu;
                string sNameControl;
                bool lSepara = true;
                foreach (Control oControl in lstOpcionesMenuAddon)
                {
                    sMenu = ((IAddonBotonMenuDoc)oControl)._TituloMenu.Trim();

                    //el separador ocupará una línea de ToolStrip solo si esta no es la primera
                    if (lSepara && toMenuStrip.Items.Count > 0)
                    {
                        // A "-" item becomes a separator. It is added at most once, before the
                        // first add-on entry, and only when the menu already has items.
                        toMenuStrip.Items.Add("-");
                        lSepara = false;
                    }

                    toMenuStrip.Items.Add(sMenu);

                    sNameControl = oControl.Name;
                    if (string.IsNullOrWhiteSpace(sNameControl))
                    {
                        // An unnamed control gets an upper-case GUID as its name. The menu item
                        // and the hidden button then share a unique name for the later lookup.
                        sNameControl = Convert.ToString(Guid.NewGuid()).ToUpper();
                        oControl.Name = sNameControl;
                    }
                    // The entry just added is the last item, so it takes the control's name and
                    // the shared click handler.
                    toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = sNameControl;
                    toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += FormManteOpcionesAddon_Click;
                }
            }
        }

        /// <summary>
        /// Finds the hidden button by name through all nested controls and clicks it. Any failure,
        /// including no matching control or a match that is not a Button, is caught. A message
        /// appears only when wl_prueva is set or a debugger is attached; otherwise it stays silent.
        /// </summary>
        private void FormManteOpcionesAddon_Click(object sender, EventArgs e)
        {
            string sName = (sender as ToolStripMenuItem).Name;
            // Controls.Find with true also searches nested child controls, so the hidden button is
            // found even inside a sub-container.
            Control[] controls = this.Controls.Find(sName, true);
            if (controls != null)
            {
                try
                {
                    ((Button)controls[0]).Enabled = true;
                    ((Button)controls[0]).PerformClick();
                }
                catch (Exception exErrorRuntime)
                {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || global::System.Diagnostics.Debugger.IsAttached)
                        _MessageBox("Se ha producido la siguiente incidencia en la ejecución de la opción " + (sender as ToolStripMenuItem).Text.Trim() + ": " + global::System.Environment.NewLine + global::System.Environment.NewLine + exErrorRuntime.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }

        /// <summary>
        /// Records the control for _AddonPrepararMenu and fills an empty _TituloMenu from an
        /// ewbutton's text. It then parks the control at -10000,-10000 with size 1x1, so it stays
        /// in the form and can be found by name but is never seen.
        /// </summary>
        private bool AddonBotonMenuDoc(Control toControl)
        {
            IAddonBotonMenuDoc oBoton=(IAddonBotonMenuDoc)toControl;

            // agrega el control a la lista de contenedores (se deben buscar a la hora de aceptar los cambios)
            lstOpcionesMenuAddon.Add(toControl);

            // si el "_TituloMenu" está vacío y el control tiene texto, lo igualamos a este ultimo
            if (string.IsNullOrWhiteSpace(oBoton._TituloMenu) && toControl is ewbutton && !string.IsNullOrWhiteSpace(toControl.Text))
            {
                oBoton._TituloMenu = toControl.Text;
            }
            //configura las dimensiones del boton dentro del formulario
            toControl.Left = -10000;
            toControl.Top = -10000;
            toControl.Width = 1;
            toControl.Height = 1;

            // le envia el documento o mantenimiento al control
            this.AddonBotonMenuDocDocumento(toControl);

            //siempre se inserta
            return true;
        }

        /// <summary>
        /// Passes the form's business object to the add-on: _ewMante for a FormMante, _Documento
        /// for a FormBaseDocumento. For other forms, or when that object is null, the control's
        /// _Documento is left unchanged.
        /// </summary>
        private void AddonBotonMenuDocDocumento(Control toControl)
        {
            object oDocumento=null;
            // actualiza el documento o mantenimiento del control insertado
            if (toControl is IAddonBotonMenuDoc)
            {
                if (this is FormMante)
                {
                    oDocumento = ((FormMante)this)._ewMante;
                }
                else if (this is FormBaseDocumento)
                {
                    oDocumento = ((FormBaseDocumento)this)._Documento;
                }
                if (oDocumento != null)
                {
                    ((IAddonBotonMenuDoc)toControl)._Documento = oDocumento;
                }
            }
        }

        /// <summary>
        /// Calls _ControlRefresh on each direct child, passing tlChild through. A container with no
        /// children returns at once.
        /// </summary>
        private void ControlRefreshRecursive(Control toContenedor, bool tlChild = false)
        {
            if (!toContenedor.HasChildren)
                return;


            foreach (Control oControl in toContenedor.Controls)
            {
                _ControlRefresh(oControl, tlChild);
            }
        }

    }
}
