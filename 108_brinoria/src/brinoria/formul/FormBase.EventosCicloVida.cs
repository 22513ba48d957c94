/*
 * Runs the lifecycle of the shared base form: setup after construction, wiring and unwiring of
 * events, disposal, and the load, shown, activated and closing handlers. When
 * EW_GLOBAL._EsEjecutable is set, _AfterConstructorBase loads and applies the style, creates any
 * missing global currency, company and terminal, and then calls Constructor_Privado. Each
 * subscription method has a matching cancellation method, and Dispose calls those cancellation
 * methods. On closing, the form is removed from the global EW_GLOBAL._OpenForms stack and the
 * connection of the last remaining form is checked again. On activation outside Sage50 mode, the
 * form either enables the host windows or sends its window handle to the VFP host through NETVFP.
 */
#pragma warning disable 1591

using brinoria.@global;
using brinoria.functions;
using brinoria.formul.Forms;
using CallaBex.Onboarding.Forms;
using sage._50;
using brinoria.usuario;
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul.ButtonTittle;
using brinoria.netvfp;
using brinoria.tpv.Clases;
using System.Linq.Expressions;
using System.Xml;
using brinoria.ewbase;

namespace brinoria.formul
{
    public partial class FormBase : Form, brinoria.interficies.IFormBase
    {
        #region Metodos Privados

        /// <summary>
        /// Runs only when EW_GLOBAL._EsEjecutable is true. Style loading comes before applying
        /// because _AplicarEstilo does nothing while _CargandoEstilo is set. The global objects are
        /// filled before Constructor_Privado, so that call can rely on them.
        /// </summary>
        private void _AfterConstructorBase()
        {
            if (EW_GLOBAL._EsEjecutable)
            {
                _CargarEstilo();
                _AplicarEstilo();
            }

            if (EW_GLOBAL._EsEjecutable)
            {
                // The currency is created only once per process, and its code is taken from the
                // "wc_moneda" variable.
                if (EW_GLOBAL._Moneda == null)
                {
                    EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
                    EW_GLOBAL._Moneda._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                }

                if (EW_GLOBAL._Empresa == null)
                {
                    // LanzarEventoEmpresaAsignada is raised only when the company object is first
                    // created.
                    EW_GLOBAL._Empresa = new brinoria.empresa.Empresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                    main_s50.LanzarEventoEmpresaAsignada();
                }

                // If the company already exists but "wc_empresa" has changed, only its code is
                // updated and no company-assigned event is raised.
                if (EW_GLOBAL._Empresa._Codigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))
                {
                    EW_GLOBAL._Empresa._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                }

                if (EW_GLOBAL._Terminal == null)
                {
                    EW_GLOBAL._Terminal = new Terminal();
                }

                Constructor_Privado();

                //Solución error visualización de pantallas abiertas al arrancar S50 y tener marcada la Posición actual de pantalla
                if (WindowState == FormWindowState.Maximized && _FormSagePanel != null && !_ReusingFormSettings)
                {
                    // Dropping to Normal and then back to Maximized makes the maximized bounds be
                    // recalculated under the new MaximumSize from the panel.
                    WindowState = FormWindowState.Normal;
                    MaximumSize = _FormSagePanel._GetMaximunSize(this);
                    WindowState = FormWindowState.Maximized;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes a repeated Dispose return at once, so the cleanup below and
            // base.Dispose run only once.
            if (disposed)
                return;

            if (disposing)
            {
                // The unsubscribe calls must run first. CancelarSuscripcionEventosVisuales
                // dereferences contextMenuStripPantalla and the menu items without null checks, so
                // it fails once DisposeToolStripMenuItems or the lines below have set them to
                // null.
                CancelarSuscripcionEventosDeEjecutable();
                CancelarSuscripcionEventosVisuales();

                if (_oTimerProperties != null)
                {
                    // The Tick handler is detached before the timer is disposed, so no handler
                    // stays attached to the disposed timer.
                    _oTimerProperties.Tick -= _oTimerProperties_Tick;
                    _oTimerProperties.Dispose();
                    _oTimerProperties = null;
                }

                DisposeToolStripMenuItems();

                lstOpcionesMenuAddon?.Clear();
                lstOpcionesMenuAddon = null;

                _ToolStripMenuItemsBase?.Clear();
                _ToolStripMenuItemsBase = null;

                // This field is used without a null check, so it must still hold its menu when
                // disposing is true.
                _MenuContext_Opciones.Items.Clear();
                _MenuContext_Opciones.Dispose();
                _MenuContext_Opciones = null;

                _AddonsExtVisualCreacionAplazada?.Clear();
                _AddonsExtVisualCreacionAplazada = null;

                ldicBotons?.Clear();
                ldicBotons = null;

                if (menu != null)
                {
                    menu.Items.Clear();
                    menu = null;
                }

                if (contextMenuStripPantalla != null)
                {
                    contextMenuStripPantalla.Items.Clear();
                    contextMenuStripPantalla?.Dispose();
                    contextMenuStripPantalla = null;
                }

                _oToolTip?.Dispose();
                _oToolTip = null;

                _oErrorProvider?.Dispose();

                _oBackgroundWorker?.Dispose();
                _oBackgroundWorker = null;

                if(_oFormAyuda != null)
                {
                    // The help form's refresh event is unhooked before that form is disposed, so
                    // it keeps no reference back to this form.
                    _oFormAyuda._RefreshNoticiasPendientes -= FormAyuda__RefreshNoticiasPendientes;
                }
                
                _oFormAyuda?.Dispose();
                _oFormAyuda = null;

                // The handlers for editing user options are removed only when options are both
                // allowed and currently being edited.
                if (_ConfigUserOptionsAllowed && _ConfigUserOptionsEditing)
                {
                    _SubcripcionEventosEdicionOpcionesUsuario(false);
                }

                DisposeBindFormClass();
            }
            // The flag is set whether or not disposing is true, so a later call made with
            // disposing true will skip the managed cleanup.
            disposed = true;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Declaración de TODOS los eventos exclusivos para Ejecutables
        /// </summary>
        private void SuscripcionEventosDeEjecutable()
        {
            // Activated has two handlers, and they run in subscription order: the connection check
            // in FormBase_Activated runs before Ayuda_Activated.
            Load += FormBase_Load;
            KeyUp += FormBase_KeyUp;
            Activated += FormBase_Activated;
            FormClosed += FormBase_FormClosed;

            FormClosing += FormBase_FormClosing;

            Shown += FormBase_Shown;
            TextChanged += FormBase_TextChanged;

            Activated += Ayuda_Activated;
            Deactivate += Ayuda_Deactivate;
        }

        /// <summary>
        /// Finaliza el evento de todos los controles
        /// </summary>
        private void CancelarSuscripcionEventosDeEjecutable()
        {
            // Mirrors the subscription list. Removing a handler that was never added does nothing,
            // so calling this without a prior subscription is harmless.
            Load -= FormBase_Load;
            KeyUp -= FormBase_KeyUp;
            Activated -= FormBase_Activated;
            FormClosed -= FormBase_FormClosed;
            FormClosing -= FormBase_FormClosing;

            Shown -= FormBase_Shown;
            TextChanged -= FormBase_TextChanged;

            Activated -= Ayuda_Activated;
            Deactivate -= Ayuda_Deactivate;
        }

        /// <summary>
        /// Declaración de TODOS los eventos de eventos de los controles
        /// </summary>
        private void SuscripcionEventosVisuales()
        {
            // Needs every menu item field to be created first, because each one is dereferenced
            // without a null check.
            contextMenuStripPantalla.Opening += contextMenuStripPantalla_Opening;
            nombreFormularioToolStripMenuItem.Click += nombreFormularioToolStripMenuItem_Click;
            gestiónDeFavoritosToolStripMenuItem.Click += gestiónDeFavoritosToolStripMenuItem_Click;
            gestiónDeAccesosToolStripMenuItem.Click += gestiónDeAccesosToolStripMenuItem_Click;
            crearAccesoDirectoToolStripMenuItem.Click += crearAccesoDirectoToolStripMenuItem_Click;
            crearApunteCalendarioItem.Click += crearApunteCalendarioItem_Click;
            listadosPersonalizablesEditarItem.Click += listadosPersonalizablesEditarItem_Click;
            listadosPersonalizablesDuplicarItem.Click += listadosPersonalizablesDuplicarItem_Click;
            ayudaPantallaToolStripMenuItem.Click += ayudaPantallaToolStripMenuItem_Click;            
            crearTareaProgramadaItem.Click += crearTareaProgramadaItem_Click;
            
            toolConfiguracionesToolStripMenuItem.Click += ConfiguracionesUsuarioItem_Click;            
            ShowPropertiesToolStripMenuItem.Click += ShowPropertiesToolStripMenuItem_Click;
        }

        /// <summary>
        /// Finaliza el evento de todos los controles
        /// </summary>
        private void CancelarSuscripcionEventosVisuales()
        {
            contextMenuStripPantalla.Opening -= contextMenuStripPantalla_Opening;
            nombreFormularioToolStripMenuItem.Click -= nombreFormularioToolStripMenuItem_Click;
            gestiónDeFavoritosToolStripMenuItem.Click -= gestiónDeFavoritosToolStripMenuItem_Click;
            gestiónDeAccesosToolStripMenuItem.Click -= gestiónDeAccesosToolStripMenuItem_Click;
            crearAccesoDirectoToolStripMenuItem.Click -= crearAccesoDirectoToolStripMenuItem_Click;
            crearApunteCalendarioItem.Click -= crearApunteCalendarioItem_Click;
            listadosPersonalizablesEditarItem.Click -= listadosPersonalizablesEditarItem_Click;
            listadosPersonalizablesDuplicarItem.Click -= listadosPersonalizablesDuplicarItem_Click;
            ayudaPantallaToolStripMenuItem.Click -= ayudaPantallaToolStripMenuItem_Click;            
            crearTareaProgramadaItem.Click -= crearTareaProgramadaItem_Click;
            
            toolConfiguracionesToolStripMenuItem.Click -= ConfiguracionesUsuarioItem_Click;
        }

        /// <summary>
        /// Liberación de TODOS los controles 
        /// </summary>
        private void DisposeToolStripMenuItems()
        {

            // Each item is disposed and set to null through null-conditional calls, so running
            // this a second time does nothing.
            nombreFormularioToolStripMenuItem?.Dispose();
            nombreFormularioToolStripMenuItem = null;
            gestiónDeFavoritosToolStripMenuItem?.Dispose();
            gestiónDeFavoritosToolStripMenuItem = null;
            gestiónDeAccesosToolStripMenuItem?.Dispose();
            gestiónDeAccesosToolStripMenuItem = null;
            crearAccesoDirectoToolStripMenuItem?.Dispose();
            crearAccesoDirectoToolStripMenuItem = null;
            listadosPersonalizablesEditarItem?.Dispose();
            listadosPersonalizablesEditarItem = null;
            listadosPersonalizablesDuplicarItem?.Dispose();
            listadosPersonalizablesDuplicarItem = null;
            ayudaPantallaToolStripMenuItem?.Dispose();
            ayudaPantallaToolStripMenuItem = null;

            //*********Configuraciones************/
            configuracionesUsuarioItem?.Dispose();
            configuracionesUsuarioItem = null;
            configuracionesUsuarioItemSeparator?.Dispose();
            configuracionesUsuarioItemSeparator = null;
            crearApunteCalendarioItem?.Dispose();
            crearApunteCalendarioItem = null;
            crearTareaProgramadaItem?.Dispose();
            crearTareaProgramadaItem = null;
            crearTareaProgramadaItem?.Dispose();
            crearTareaProgramadaItem = null;
            ShowPropertiesToolStripMenuItem?.Dispose();
            ShowPropertiesToolStripMenuItem = null;
        }


        #endregion

        #region Métodos Eventos

        private void FormBase_TextChanged(object sender, EventArgs e)
        {
            // The title is reworked only when a suffix or an acronym is defined. Otherwise Text is
            // left exactly as it was set.
            if (!String.IsNullOrWhiteSpace(_Sufijo) || !String.IsNullOrWhiteSpace(_Acronimo))
            {
                Revisar_Titulo_Formulario();
            }
        }

        /// <summary>
        /// The base title is taken from Text only when Text has no parentheses and no acronym is
        /// showing in it. Otherwise the stored title is kept, unless it is still "FormFiltro".
        /// Example: _Acronimo "ABC" shown, Text "Clientes", _Sufijo " (SQL_LOG)" shown. The stored
        /// title becomes "Clientes" and Text becomes "ABC Clientes (SQL_LOG)". On the next
        /// TextChanged, the "(" keeps the stored title and both flags come out false, so nothing
        /// changes.
        /// </summary>
        private void Revisar_Titulo_Formulario()
        {
            if (!this.Text.Contains("(") && !this.Text.Contains(")") &&
                (!_MostrarAcronimo || (_MostrarAcronimo && (!String.IsNullOrWhiteSpace(_Acronimo) && !this.Text.Contains(_Acronimo) || String.IsNullOrWhiteSpace(_Acronimo)))))
            {
                _cTituloFormulario = this.Text.Trim();
            } 
            else
            {
                if (_cTituloFormulario.Equals("FormFiltro"))
                    _cTituloFormulario = this.Text.Trim();
            }

            // Each flag is true when what Text shows disagrees with what the matching _Mostrar
            // setting asks for. This also covers removing an acronym or suffix that should no
            // longer appear.
            bool lMostrarAcronimo = (!this.Text.StartsWith(_Acronimo) && _MostrarAcronimo) || (this.Text.StartsWith(_Acronimo) && !_MostrarAcronimo);
            bool lMostrarSufijo = (!this.Text.Contains(_Sufijo) && _MostrarSufijo) || (this.Text.Contains(_Sufijo) && !_MostrarSufijo);

            if (lMostrarAcronimo || lMostrarSufijo)
            {
                // The handler is detached around the assignment; otherwise setting Text would
                // raise TextChanged and call this method again.
                this.TextChanged -= FormBase_TextChanged;
                this.Text = String.Format("{0}{1}{2}", _MostrarAcronimo ? _Acronimo + " " : "", _cTituloFormulario, _MostrarSufijo ? _Sufijo : "");
                this.TextChanged += FormBase_TextChanged;
            }
        }


        private void FormBase_Shown(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(_Pantalla))
            {
                // If a screen name is set and _StateServiceForm("") returns false, every later
                // step of Shown is skipped.
                if (!_StateServiceForm(""))
                {
                    return;
                }
            }

            this.Text = this.Text.Trim();

            // The Contains check means the suffix is appended only once. The variable is compared
            // to "SI" after trimming and upper-casing, so " si " also matches.
            if (!_cSufijo.Contains("(SQL_LOG)") && Convert.ToString(EW_GLOBAL._GetVariable("wc_sql_log")).Trim().ToUpper() == "SI")
            {
                _cSufijo += " (SQL_LOG)";
                Revisar_Titulo_Formulario();
            }

            // Onboarding help is not shown for forms opened with _lAutomatico set.
            if (!_lAutomatico)
            {
                AyudaOnBoarding();
            }

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                // Por algún motivo, si el Sage50x  está inmovilizado el formulario aparecer por detrás..
                TopMost = true;
                this.Focus();
                this.BringToFront();
                TopMost = false;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is disabled, disposed and set to null on its first tick, so the body runs
            // at most once.
            timer.Enabled = false;
            timer.Dispose();
            timer = null;

            // The second if governs the braced block, so the block runs only for the executable
            // and only if the form is not disposed or being disposed. Unlike Shown, this path
            // calls AyudaOnBoarding without checking _lAutomatico.
            if (EW_GLOBAL._EsEjecutable)
                if (!IsDisposed && !Disposing)
            {
                this.SuspendLayout();

                _MostrarMenuOpcionesBoton();

                this.Text = this.Text.Trim();

                if (!_cSufijo.Contains("(SQL_LOG)") && Convert.ToString(EW_GLOBAL._GetVariable("wc_sql_log")).Trim().ToUpper() == "SI")
                {
                    _cSufijo += " (SQL_LOG)";
                    Revisar_Titulo_Formulario();
                }

                AyudaOnBoarding();

                this.ResumeLayout();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, so FormBase_Load runs before the error provider
            // is assigned and before the user options are loaded.
            base.OnLoad(e);

            _Asignar_ErrorProvider();

            // Default user options are refreshed before loading the options for this screen.
            ConfigUserOptionsUpdatePredet();

            ConfigUserOptionsLoad(ConfigUserOptionsGetPantalla());
        }

        private void _Asignar_ErrorProvider()
        {
            // The walk starts from the form's direct children, and the recursion reaches every
            // nested control.
            foreach (Control c in Controls)
            {
                _Asignar_ErrorProvider_Recursivo(c);
            }
        }

        private void _Asignar_ErrorProvider_Recursivo(Control toControl)
        {
            // Only a non-public instance property named _ErrorProvider is found, so a public
            // property of that name is not set. Controls without the property still have their
            // children visited.
            PropertyInfo pi = toControl.GetType().GetProperty("_ErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance);
            if (pi != null)
            {
                pi.SetValue(toControl, _oErrorProvider, null);
            }


            if (toControl.HasChildren)
            {
                foreach (Control c in toControl.Controls)
                {
                    _Asignar_ErrorProvider_Recursivo(c);
                }
            }
        }


        /// <summary>
        /// Reads the appearance XML node for FormBase. A child element is used only if the runtime
        /// type has a public property of the same name, and only "_AplicarEstilos" and "_BackColor"
        /// are handled. If the node is missing, styling is turned off. _CargandoEstilo stays set
        /// during the read, so _AplicarEstilo returns early until loading ends.
        /// </summary>
        public virtual void _CargarEstilo()
        {
            if (!EW_GLOBAL._EsEjecutable)
                return;

            _CargandoEstilo = true;
            XmlNode nodo = FUNCIONESESTILOS._Get_Aparence_Config(typeof(FormBase), "brinoria.formul.FormBase");
            if (nodo != null)
            {
                foreach (XmlElement item in nodo)
                {
                    if (GetType().GetProperty(item.Name) != null)
                    {
                        switch (item.Name)
                        {
                            case ("_AplicarEstilos"):
                                {
                                    // The value counts as true only if its trimmed, lower-cased
                                    // text is exactly "true"; any other text turns styling off.
                                    _AplicarEstilos = item.InnerText.Trim().ToLower() == "true" ? true : false;
                                    break;
                                }
                            case ("_BackColor"):
                                {
                                    string _color = item.InnerText;
                                    Color Color = Name_To_Color(_color);
                                    _BackColor = Color;
                                    break;
                                }

                        }
                    }
                }
            }
            else
            {
                _AplicarEstilos = false;
            }
            _CargandoEstilo = false;
        }

        public virtual void _AplicarEstilo()
        {
            if (!EW_GLOBAL._EsEjecutable)
                return;

            if (_CargandoEstilo)
                return;

            // Uses the loaded _BackColor when styling is on, and otherwise the stored default
            // _eDefaultBackColor.
            if (_AplicarEstilos)
            {
                BackColor = _BackColor;
            }
            else
            {
                BackColor = _eDefaultBackColor;
            }
        }

        private void FormBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The position is saved only when the form allows reusing its settings and the user
            // has enabled form positions. The using block disposes the manager after the save.
            if (_SaveReuseFormSettings && Usuario._This._PosicionFormulario)
            {
                using (FormManagerProperties oFormManager = new FormManagerProperties(this))
                {
                    oFormManager._Save();
                }
            }

            FormBase_FormClosed_MenuItemsClear();

            // During FormClosing this form still counts in Application.OpenForms, so a count of 2
            // means one other form remains. In that case the VFP host window is enabled again.
            if (Application.OpenForms.Count == 2)
                EnableWindow((IntPtr)EW_GLOBAL._nHandleVfp, true);

            if (_ConfigUserOptionsAllowed)
                ConfigUserOptionsUpdateLastValues();

            GC.Collect();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // base.OnFormClosing raises FormClosing first. The form is removed from the open-forms
            // stack only if no handler cancelled the close.
            base.OnFormClosing(e);

            if (!e.Cancel)
            {
                FormBase_FormCling_OpemForms();
            }
        }



        private void FormBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            // General options are saved and memory is collected on every close. Only the listed
            // form names also re-enable the VFP host window.
            SaveOpcionesGenerales();
            FUNCTIONS._GarbageCollect();
             
            if (this.Name == "frmDocVentaTpv" //tpv
             || this.Name == "frmGestionPerfil" //perfiles 
             || this.Name == "frmDocVentaPed" //pedidos rapidos
             || this.Name == "frmPerfilSeleccion" //selecci&oacute;n perfil del usuario
             || this.Name == "frmSincroniza") //sincronizaci&oacute;n en tpv
            {
                EnableWindow((IntPtr)EW_GLOBAL._nHandleVfp, true);
            }
        }

        private void FormBase_FormClosed_MenuItemsClear()
        {
            // frmGestionPerfil keeps its menu items when it closes; every other form clears them.
            if (!(this is brinoria.perfiles.Forms.frmGestionPerfil))
                if (menu != null)
                    menu.Items.Clear();
        }

        private void FormBase_FormCling_OpemForms()
        {
            // Rebuilds the stack without this form while keeping the order of the others. Example:
            // top-to-bottom [C, this, A] reverses to [A, this, C], is filtered to [A, C], and is
            // pushed as A then C, giving [C, A].
            if (EW_GLOBAL._OpenForms.Count > 1)
            {
                var ltmp = EW_GLOBAL._OpenForms.AsEnumerable().Reverse().ToList();
                EW_GLOBAL._OpenForms.Clear();
                ltmp.Where(f => !ReferenceEquals(f, this)).ToList().ForEach(f => EW_GLOBAL._OpenForms.Push(f));

                // When exactly one form remains, its connection is checked again, unless this form
                // had already failed its own check. The product name is used as the message
                // caption.
                if (EW_GLOBAL._OpenForms.Count == 1)
                {
                    if (!_lConnectFallido)
                    {
                        if (!Usuario._This._Revisar_Connect_Formulario((FormBase)EW_GLOBAL._OpenForms.Peek()))
                        {

                            MessageBox.Show(Usuario._This._Error_Message, Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);                            
                        }
                    }
                }
            }
        }

        private void FormBase_Activated(object sender, EventArgs e)
        {
            // After a failure, _lConnectFallido skips the check on later activations. frmPrincipal
            // stays open and goes on with the steps below, while any other form closes.
            if (!_lConnectFallido && !Usuario._This._Revisar_Connect_Formulario(this))
            {
                _lConnectFallido = true;
                MessageBox.Show(Usuario._This._Error_Message, Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (this.Name != "frmPrincipal")
                {
                    this.Close();
                    return;
                }
            }

            // Runs only when the application is not in Sage50 mode.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                Int64 iHandle = Handle.ToInt64();
                if (Name == "frmDocVentaTpv" ||
                    Name == "frmGestionPerfil" ||
                    Name == "frmDocVentaPed" ||
                    Name == "frmPerfilSeleccion" ||
                    Name == "frmSincroniza")
                {
                    if (Name == "frmPerfilSeleccion")
                    {
                        // A value of -1 is the Win32 HWND_TOPMOST marker. With NOSIZE and NOMOVE,
                        // SetWindowPos keeps the window's size and position and only raises it to
                        // topmost.
                        IntPtr HwndTopMost = new IntPtr(-1);
                        SetWindowPos(Handle, HwndTopMost, 0, 0, 0, 0, (UInt32)(SWP.NOSIZE | SWP.NOMOVE | SWP.SHOWWINDOW));
                    }

                    EnableWindow((IntPtr)EW_GLOBAL._nHandleNet, true);
                    EnableWindow((IntPtr)EW_GLOBAL._nHandleVfp, true);
                }
                else
                {
                    // The current parameter dictionary is held so it can be assigned back after
                    // the message is sent.
                    Dictionary<string, object> _Parametros = NETVFP._Parametros;

                    NETVFP._Parametros["responder"] = false;
                    // The "newhandle" message passes this window's handle as a 64-bit value, with
                    // the three paradi fields empty and responder set to false.
                    NETVFP._Parametros["opcion"] = "newhandle";
                    NETVFP._Parametros["tipo"] = "valor";
                    NETVFP._Parametros["valor"] = iHandle;
                    NETVFP._Parametros["paradi1"] = "";
                    NETVFP._Parametros["paradi2"] = "";
                    NETVFP._Parametros["paradi3"] = "";
                    NETVFP._SendMessageToVfp();

                    NETVFP._Parametros.Clear();
                    NETVFP._Parametros = _Parametros;
                }
            }
        }

        #endregion

        #region Funciones Publicas
        #endregion
    }
}

#pragma warning restore 1591
