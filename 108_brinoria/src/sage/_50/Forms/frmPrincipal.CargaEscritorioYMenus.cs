/*
 * Builds the main form's desktop of widgets and its title menu bar. Desktop layouts arrive as
 * JSON: LoadDesktop reads the element list and takes the welcome-panel settings into form fields,
 * and Deserialize_DeskProp restores the form properties and scale. AddElemento turns each
 * definition into a widget, wraps it in a UserElementoDesktop, adds it to ewpanelContenedorWidgets
 * and records it in _dictElementos under the wrapper's name. In addon mode, LoadDesktopAddonsStart
 * hides the visible wrappers and LoadDesktopAddonsEnd disposes those still hidden, so the two
 * calls must bracket a reload. _ConfigurarMenuUsuario styles the title bar and fills the user,
 * help and notification menus, and the click handlers restart, exit, change the licence or open
 * links.
 */
using System;
using System.Linq;

using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.usuario;
using brinoria.@global;
using System.Collections.Generic;

using brinoria.functions;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos.Widgets;

using System.Diagnostics;

using System.IO;
using System.Web.Script.Serialization;

using System.Data;
using System.Drawing;
using System.Xml.Serialization;

using CallaBex.S50.Addons;
using brinoria.objetos;

using System.Net.Mail;
using System.IO.Compression;

namespace sage._50.Forms
{
    public partial class frmPrincipal : FormBase
    {
        #region Load Desktop
        /// <summary>
        /// An empty or whitespace JSON string returns an empty list and leaves every welcome-panel
        /// field as it was. Otherwise the first onboarding definition becomes the welcome panel,
        /// and its _Personalizado keys "Pantalla", "Anclado", "Movable" and "AnchoExpanded" set the
        /// fields, with defaults "WIDGET_GEST", false, false and 0. With no onboarding definition,
        /// the same defaults are applied and the panel reference is cleared to null.
        /// </summary>
        private List<DefElementoDesktop> LoadDesktop(string lcJSonUsrDesktop)
        {
            List<DefElementoDesktop> loListDefElementoDesktop = new List<DefElementoDesktop>();
            if (!string.IsNullOrWhiteSpace(lcJSonUsrDesktop))
            {
                var loJavaScriptSerializer = new JavaScriptSerializer();
                loListDefElementoDesktop = loJavaScriptSerializer.Deserialize<List<DefElementoDesktop>>(lcJSonUsrDesktop);

                var loListDefElementoDesktopWidgetOnBoarding = loListDefElementoDesktop.AsEnumerable().Where(x => EsWidgetOnBoarding(x._Clase)).ToList();
                if (loListDefElementoDesktopWidgetOnBoarding != null && loListDefElementoDesktopWidgetOnBoarding.Count > 0)
                {
                    _oPanelBienvenidaDefElementoDesktop = loListDefElementoDesktopWidgetOnBoarding.First();
                    // A missing key falls back to its default, but a key that is present is
                    // converted as it stands. For example, a non-boolean "Anclado" string makes
                    // Convert.ToBoolean throw.
                    _cPantallaPanelBienvenida = _oPanelBienvenidaDefElementoDesktop._Personalizado.ContainsKey("Pantalla") ? Convert.ToString(_oPanelBienvenidaDefElementoDesktop._Personalizado["Pantalla"]) : "WIDGET_GEST";
                    _lPanelBienvenidaDockDessign = _oPanelBienvenidaDefElementoDesktop._Personalizado.ContainsKey("Anclado") ? Convert.ToBoolean(_oPanelBienvenidaDefElementoDesktop._Personalizado["Anclado"]) : false;

                    _lPanelBienvenidaMovable = _oPanelBienvenidaDefElementoDesktop._Personalizado.ContainsKey("Movable") ? Convert.ToBoolean(_oPanelBienvenidaDefElementoDesktop._Personalizado["Movable"]) : false;
                    // The panel can only start collapsed when it is movable. With Movable false,
                    // the result is false whatever WidgetOnBoardingCollapsedConfiguracion would
                    // return, and that method is not called because && short-circuits.
                    _lPanelBienvenidaCollapsed = _lPanelBienvenidaMovable && WidgetOnBoardingCollapsedConfiguracion();
                    // Writes the computed state back into the definition as "True" or "False", so
                    // code that later reads the definition's "Collapsed" key sees the value
                    // decided here instead of a stored one.
                    _oPanelBienvenidaDefElementoDesktop._Personalizado["Collapsed"]=Convert.ToString(_lPanelBienvenidaCollapsed);
                    _nAnchoExpandedPanelSage50 = _oPanelBienvenidaDefElementoDesktop._Personalizado.ContainsKey("AnchoExpanded") ? Convert.ToInt32(_oPanelBienvenidaDefElementoDesktop._Personalizado["AnchoExpanded"]) : 0;
                }
                else
                {
                    _lPanelBienvenidaCollapsed = false;
                    _lPanelBienvenidaDockDessign = false;
                    _lPanelBienvenidaMovable = false;
                    _oPanelBienvenidaDefElementoDesktop = null;
                    _nAnchoExpandedPanelSage50 = 0;
                    _cPantallaPanelBienvenida = "WIDGET_GEST";
                }
            }

            return loListDefElementoDesktop;
        }

        /// <summary>
        /// Needs LoadDesktop to have run first, because the null check on
        /// _oPanelBienvenidaDefElementoDesktop decides whether a default welcome widget must be
        /// added. LoadDesktopMenu adds the menu widget only when the desktop is empty and addon
        /// mode is off.
        /// </summary>
        private void LoadDesktopWidgetsObligatorios()
        {
            LoadDesktopMenu();

            if (_oPanelBienvenidaDefElementoDesktop == null)
            {
                AddWidgetOnBoarding(false);
            }
        }

        /// <summary>
        /// Refreshes the controls, then the caption, then the notifier, passing tlOnShown through
        /// to RefreshControls only.
        /// </summary>
        private void RefreshDesktop(bool tlOnShown = false)
        {
            RefreshControls(tlOnShown);
            RefreshCaption();
            _oNotificador._OnRefresh();
        }

        /// <summary>
        /// When any WidgetFormTabs widget is on the desktop, the whole desktop is cleared and
        /// rebuilt. Otherwise the existing widgets are only refreshed in place.
        /// </summary>
        private void ReloadDesktop()
        {
            var lcCount = GetWidgets(new WidgetFormTabs(), false).Count;
            if (lcCount > 0)
            {
                ClearAndLoadDesktop();
            }
            else
            {
                RefreshDesktop();
            }
        }

        private void ClearAndLoadDesktop()
        {
            ClearDesktop(false);
            // Reloads through the four-argument LoadDesktop overload with id 0, empty strings and
            // no reuse.
            LoadDesktop(0, "", "", eReuseDesktop.None);
        }

        /// <summary>
        /// Returns true, keeping the current desktop, only when tnId is nonzero, equals _Id, the
        /// group matches or the current desktop is a base one, and no WidgetFormTabs widgets exist.
        /// Every other case clears the element dictionary, starts addon hiding, clears the desktop
        /// and returns false. For example, tnId 0 always takes the clearing path.
        /// </summary>
        private bool ReuseDesktop(int tnId)
        {
            bool lbMismoGrupo = this._cGrupo == this._cGrupoEmpresaActual;
            if (tnId == this._Id && tnId != 0)
            {

                // The condition reduces to "same group or base desktop", because the !lbMismoGrupo
                // term only matters when the first operand is false.
                if (lbMismoGrupo || !lbMismoGrupo && this._oDesktop._Base)
                {
                    if (!this.DeskTopContainsListasPrevias())
                        return true;
                }
            }
            // On the false path, the caller receives an emptied dictionary and desktop and must
            // load the new layout itself.
            ClearDicElementos();
            LoadDesktopAddonsStart();
            ClearDesktop(false);
            return false;
        }

        private bool DeskTopContainsListasPrevias()
        {
            return GetWidgets(new WidgetFormTabs(), false).Count > 0;
        }

        /// <summary>
        /// Shows a pending desktop error once and then empties the message so the next call does
        /// not show it again. The form properties are reset in both cases.
        /// </summary>
        private void LoadGetDektopError()
        {
            if (!String.IsNullOrWhiteSpace(this._oDesktop._Error_Message))
            {
                this._MessageBox(this._oDesktop._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                this._oDesktop._Error_Message = String.Empty;
            }
            this._FormularioDesktop._ResetProperties();
        }

        /// <summary>
        /// Only acts in addon mode. It locks the screen and hides each visible wrapper, and
        /// wrappers that are not made visible again before LoadDesktopAddonsEnd are removed there.
        /// </summary>
        private void LoadDesktopAddonsStart()
        {
            if (!this._lLoadDesktopAddon)
                return;
            this._LockScreen(true);
            ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>().Where(user => user._Visible == true).ToList().ForEach(user =>
            {
                user._Visible = false;
            });
        }

        private void LoadDesktopAddonsEnd()
        {
            if (!this._lLoadDesktopAddon)
                return;
            this._LockScreen(false);
            // ToList takes a snapshot first, because disposing a control removes it from its
            // parent's Controls collection, and that would change the collection being enumerated.
            ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>().Where(user => user._Visible == false).ToList().ForEach(user =>
            {
                this.RemoveUserElementoDesktop(user);
            });
        }

        /// <summary>
        /// The dictionary entry is removed while the wrapper is still usable, and only then is the
        /// wrapper disposed.
        /// </summary>
        private void RemoveUserElementoDesktop(UserElementoDesktop toUserElementoDesktop)
        {
            DeleteElementDictionary(toUserElementoDesktop);
            toUserElementoDesktop.Dispose();
        }

        /// <summary>
        /// Blank JSON resets the current properties. Otherwise a new FormularioDesktop is built
        /// from the deserialized data. Either way, the design resolution and the current form size
        /// become the baseline for CalcScale.
        /// </summary>
        private void Deserialize_DeskProp(string tcJSonDeskProp)
        {
            if (String.IsNullOrWhiteSpace(tcJSonDeskProp))
                this._FormularioDesktop._ResetProperties();
            else
            {
                JavaScriptSerializer oJavaScriptSerializer = new JavaScriptSerializer();
                FormularioDesktopSerialize oFormularioDesktopSerialize = oJavaScriptSerializer.Deserialize<FormularioDesktopSerialize>(tcJSonDeskProp);
                _FormularioDesktop = new FormularioDesktop(oFormularioDesktopSerialize);
            }

            _sizeScaleDesign = this._FormularioDesktop._Resolucion;
            _sizeBeforeEdit = this.Size;
            CalcScale(true);
        }

        /// <summary>
        /// Creates the notifier only once, shown in the lower panel with automatic "seen" marking
        /// off, so repeated menu setups keep the same instance.
        /// </summary>
        private void AddWidgetNotificador()
        {
            if (_oNotificador==null)
            {
                _oNotificador = new Notificador();
                _oNotificador._PanelInferior = true;
                _oNotificador._VistoAutomaticamente = false;
                _oNotificador._OnShow();
            }
        }

        /// <summary>
        /// Asks every loaded addon that implements IModulo to show its warning banner. Null entries
        /// and other addon types are skipped.
        /// </summary>
        private void CreateBannerWarning()
        {
            foreach (var item in AddonsController.Instance.AddonsManager.GetAddons())
            {
                if (item.Value != null && item.Value is IModulo)
                    ((IModulo) item.Value)._BannerWarning();
            }
        }
        /// <summary>
        /// Mirror of CreateBannerWarning: each IModulo addon clears its banner, and null entries
        /// and other addon types are skipped.
        /// </summary>
        private void ClearBannerWarning()
        {
            foreach (var item in AddonsController.Instance.AddonsManager.GetAddons())
            {
                if (item.Value != null && item.Value is IModulo)
                    ((IModulo) item.Value)._ClearBannerWarning();
            }
        }
        #endregion

        /// <summary>
        /// Does nothing when the logo is already visible. The default logo is set only when no
        /// image is assigned, so an image set elsewhere is kept.
        /// </summary>
        private void ConfigurarImagenSage50()
        {
            if (this.ewImagenSage50.Visible)
            {
                return;
            }

            if (this.ewImagenSage50.Image == null)
            {
                this.ewImagenSage50.Image = brinoria.images.Properties.Resources.logo_verde_asistentes_32;
            }
            this.ewImagenSage50.Visible = true;
            this.ewpanelLinea.Visible = true;
        }

        /// <summary>
        /// Rebuilds the title menu bar for the current user and is written to be called more than
        /// once: the exit handler is unhooked before being rehooked, and the dropdowns are cleared
        /// before refilling. The user, help and notification menus are built only when
        /// _oControladorDesktop exists, but the notifier and addon banners are set up in every
        /// case.
        /// </summary>
        public void _ConfigurarMenuUsuario()
        {
            Usuario oUsuario = new Usuario();
            string lcRutaFoto = Path.Combine(_cRutaFotos, oUsuario._Foto);
            string lcEmailUsuario = ObtenerEmailUsuarioUnificado(oUsuario._IdUsuario);
            // Uses the user's photo, resized to 32×32, when the combined path points to an
            // existing file. Otherwise a stock user icon is used.
            if (!String.IsNullOrWhiteSpace(lcRutaFoto) && File.Exists(lcRutaFoto))
            {

                var loImagenSinRedimensionar = Image.FromFile(lcRutaFoto);
                Image loImagenRedimensionada32 = FUNCTIONS._RedimensionarImagen(loImagenSinRedimensionar, 32, 32);
                this.usuarioMenuItem.Image = loImagenRedimensionada32;
            }
            else
            {
                this.usuarioMenuItem.Image = brinoria.images.Properties.Resources.icon_user_2x;
            }
            this.usuarioMenuItem.TextAlign = ContentAlignment.MiddleLeft;
            this.usuarioMenuItem.Text = oUsuario._Nombre;
            // When a unified email is found, it appears on a second line under the user's name.
            if (!string.IsNullOrWhiteSpace(lcEmailUsuario))
            {
                this.usuarioMenuItem.Text += Environment.NewLine + lcEmailUsuario;
            }
            this.salirMenuItem.Image = brinoria.images.Properties.Resources.salir_sage50;
            // Se desengancha y se engancha por si se llama 2 veces a la carga.
            this.salirMenuItem.Click -= new System.EventHandler(this.salirMenuItem_Click);
            this.salirMenuItem.Click += new System.EventHandler(this.salirMenuItem_Click);
            this.ewmenuTitulo.Renderer = new brinoria.objetos.Menu50.RendererMenu(Color.LightSkyBlue, this.ewmenuTitulo.BackColor);
            DefinirEstiloMenus();

            this.usuarioMenuItem.DropDownItems.Clear();
            this.ewmenuTitulo.Visible = true;
            ConfigurarImagenSage50();
            if (_oControladorDesktop != null)
            {
                Menu50 oMenu50 = SearchMenu50();
                // Takes the selected, background and foreground colours from the Menu50 widget
                // found on the desktop for the user dropdown.
                Menu50.MenuUsuario oMenuUsuario = new Menu50.MenuUsuario(this.usuarioMenuItem, this._oControladorDesktop, oMenu50._BackgroundSelectedMenu, oMenu50._BackColor, oMenu50._ForegroundMenu);
                MontarMenuSoporte();
                MontarMenuAyuda(oMenu50);
                MontarMenuNotificaciones();
                this.ComprarAhora.Font = new Font("Segoe UI", 9.5f);
                this.comprarMenuItem.Font = new Font("Segoe UI", 9.5f);
                this.salirMenuItem.Font = new Font("Segoe UI", 9.5f);

            }

            // Se muestra el widget de notificaciones
            AddWidgetNotificador();
            CreateBannerWarning();
        }

        /// <summary>
        /// Returns the user's unified email, or an empty string when the query fails or finds no
        /// row. The company code is the four characters starting at index 4 of DB.DbComunes; for
        /// example, "abcdWXYZ..." gives "WXYZ", and a name shorter than 8 characters makes
        /// Substring throw. Values go through DB.SQLString, the join compares IDSAGE50
        /// case-sensitively but ignoring accents, and trailing spaces are trimmed from the first
        /// row's EMAIL.
        /// </summary>
        private string ObtenerEmailUsuarioUnificado(string tcIdUsuario)
        {
            string lcEmailUsuarioUnificado = string.Empty;
            string lcCodigoCompania = DB.DbComunes.Substring(4, 4);
            DataTable loTable = new DataTable();
            if (DB.SQLExec("SELECT b.EMAIL " +
                                " FROM " + DB.SQLDatabase("ZALLAVIASYS", "gruposemp") + " a " +
                                " INNER JOIN " + DB.SQLDatabase("ZALLAVIASYS", "uniusers") + " b ON a.IDSAGE50 = b.IDSAGE50 COLLATE Modern_Spanish_CS_AI " +
                                " WHERE a.CODIGO = " + DB.SQLString(lcCodigoCompania) +
                                " and b.IDUSUARIO = " + DB.SQLString(tcIdUsuario)
                                , ref loTable) && loTable.Rows.Count > 0)
            {
                lcEmailUsuarioUnificado = Convert.ToString(loTable.Rows[0][0]).TrimEnd();
            }
            return lcEmailUsuarioUnificado;
        }

        /// <summary>
        /// Returns true only after the new process has started and the current run has been told to
        /// end. It returns false when the user cancels, when a form refuses to close, or when the
        /// executable is missing from the wc_pathinicio folder. With tbPreguntar false, no question
        /// is asked, and an empty tcMensaje is replaced by a default success text.
        /// </summary>
        public bool _Restart(List<Type> toFormsExcluyed, bool tbPreguntar = true, string tcMensaje = "")
        {
            #region mensajes

            if (string.IsNullOrEmpty(tcMensaje))
            {
                tcMensaje = "El proceso de actualización de Sage 50 ha finalizado correctamente.";
            }

            // The "close the open forms and" clause is added only when more than one form is open,
            // such as the main form plus one child.
            var loMensajeRestart = tcMensaje + Environment.NewLine + Environment.NewLine +
                                   "Para aplicar los cambios debes reiniciar " + this._cNameProd +
                                   " en este puesto de trabajo." + Environment.NewLine + Environment.NewLine +
                                   "RECOMENDACIÓN:" + Environment.NewLine + Environment.NewLine +
                                   "Apaga o reinicia habitualmente el ordenador sobre el que ejecuta " +
                                   this._cNameProd +
                                   " para que se completen las actualizaciones de Windows y de otros componentes." +
                                   Environment.NewLine + Environment.NewLine + "¿Deseas " +
                                   ((EW_GLOBAL._OpenForms.Count > 1) ? "cerrar los formularios abiertos y " : "") +
                                   "reiniciar " + this._cNameProd + " ahora?";

            var loTextoABotones = new Dictionary<eBotonesMessagebox, string>
            {
                {eBotonesMessagebox.Yes, "Reiniciar"},
                {eBotonesMessagebox.No, "Cancelar"},
            };

            #endregion

            // SE PREGUNTA SI QUIERES REINICIAR
            if (!tbPreguntar || FUNCTIONS._MessageBox(loMensajeRestart,
                    "Actualización de " + this._cNameProd, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1, loTextoABotones) == DialogResult.Yes)
            {
                // CIERRAS TODOS LOS FORMS ENCIMA
                if (this._CloseOpenForms(toFormsExcluyed))
                {
                    // COMPRUEBAS QUE EXISTA EL EXE
                    var foParentFolder =
                        new FileInfo(Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")),
                            "sage50.exe"));

                    // The file is started by its name, with its folder as the working directory
                    // and "WAIT5" as the argument, before the current run is ended with
                    // _Terminar_Ejecucion(false).
                    if (foParentFolder.Exists)
                    {
                        // GENERA EL PROCESO
                        var loProcess = new Process
                        {
                            StartInfo =
                            {
                                FileName = foParentFolder.Name,
                                WorkingDirectory = foParentFolder.DirectoryName,
                                Arguments = "WAIT5"
                            }
                        };

                        // LO LANZA 
                        loProcess.Start();

                        // CERRAS EL PROCESO ACTUAL
                        _Terminar_Ejecucion(false);

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Closes the open forms one at a time, skipping any whose exact type is in
        /// toFormsExcluyed; a null list excludes nothing. The loop stops at the first form that
        /// stays open, for example when its closing handler cancels, so forms after it are not
        /// touched. Any exception also returns false.
        /// </summary>
        private bool _CloseOpenForms(List<Type> toFormsExcluyed)
        {
            try
            {
                // BUCLE DE FORMULARIOS ABIERTOS
                foreach (var loForm in EW_GLOBAL._OpenForms.Where(x =>
                             toFormsExcluyed == null || toFormsExcluyed.TrueForAll(y => y != x.GetType())).ToArray())
                {
                    // Control_FormClosed sets isFormClosed to true. The flag is cleared just
                    // before each Close, so it reports only on the form being closed now.
                    loForm.FormClosed += Control_FormClosed;

                    this.isFormClosed = false;

                    // SI ESTA MINIMIZADO, LO AMPLIAS
                    if (loForm.WindowState == FormWindowState.Minimized)
                    {
                        loForm.WindowState = FormWindowState.Normal;
                    }

                    // LE DAS FOCO
                    loForm.BringToFront();
                    // LE DAS MANDAS PARA QUE SE CIERRE
                    loForm.Close();

                    // SI NO SE HA CERRADO, ENTONCES PARAS TODO
                    if (!this.isFormClosed)
                    {
                        return false;
                    }
                }

                // SI TODAS SE HAN CERRADO ENTONCES DUELVES TRUE
                return true;
            }
            catch
            {
                // NO SE HACE NADA
            }

            return false;
        }

        private void Control_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.isFormClosed = true;
        }

        /// <summary>
        /// Clears and reloads the help dropdown from the Menu50 widget. The default icon is set
        /// only when none is assigned, and the look is copied from the user menu.
        /// </summary>
        private void MontarMenuAyuda(Menu50 toMenu50)
        {
            this.menuAyuda.DropDownItems.Clear();
            if (this.menuAyuda.Image==null)
            {
                this.menuAyuda.Image = brinoria.images.Properties.Resources.icon_help24x24;
            }
            CopiarPropiedadesMenuUsuario(menuAyuda);
            toMenu50._CargarMenuAyuda(this.menuAyuda);
        }

        /// <summary>
        /// Refreshes the notification items first, then gives the menu the user menu's look.
        /// </summary>
        private void MontarMenuNotificaciones()
        {
            this.RefreshNotificaciones();
            CopiarPropiedadesMenuUsuario(menuNotificaciones);
        }
        /// <summary>
        /// Copies the alignment, colours and display style from usuarioMenuItem, so the user menu
        /// must be configured before this runs. The font is fixed rather than copied.
        /// </summary>
        private void CopiarPropiedadesMenuUsuario(ToolStripMenuItem toToolStripMenuItem)
        {
            toToolStripMenuItem.Alignment = this.usuarioMenuItem.Alignment;
            toToolStripMenuItem.BackColor = this.usuarioMenuItem.BackColor;
            toToolStripMenuItem.DisplayStyle = this.usuarioMenuItem.DisplayStyle;
            toToolStripMenuItem.Font = new Font("Segoe UI", 9.5f);
            toToolStripMenuItem.ForeColor = this.usuarioMenuItem.ForeColor;
        }

        /// <summary>
        /// Sets a black title bar with white text. Both gradient ends use the same green for
        /// selected and pressed items, so the highlight is a solid colour.
        /// </summary>
        private void DefinirEstiloMenus()
        {
            this.ewpanelTitulo.BackColor = System.Drawing.Color.Black;
            this.ewmenuTitulo.BackColor = System.Drawing.Color.Black;
            this.ewmenuTitulo.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);

            this.ewmenuTitulo._StripBase._ColorFondo = Color.Black;
            this.ewmenuTitulo._StripBase._ColorFuente = Color.White;
            this.ewmenuTitulo._StripBase._ColorMenuItemSelectedGradientBegin = Color.FromArgb(0, 126, 69);
            this.ewmenuTitulo._StripBase._ColorMenuItemSelectedGradientEnd = Color.FromArgb(0, 126, 69);
            this.ewmenuTitulo._StripBase._ColorMenuItemPressedGradientBegin = Color.FromArgb(0, 126, 69);
            this.ewmenuTitulo._StripBase._ColorMenuItemPressedGradientEnd = Color.FromArgb(0, 126, 69);
        }

        /// <summary>
        /// Each IModulo addon gets its exit notification before _Terminar_Ejecucion(true) ends the
        /// run.
        /// </summary>
        private void salirMenuItem_Click(object sender, EventArgs e)
        {
            foreach (var item in AddonsController.Instance.AddonsManager.GetAddons())
            {
                if (item.Value != null && item.Value is IModulo)
                    ((IModulo) item.Value)._SalirAplicacion();
            }
            this._Terminar_Ejecucion(true);
        }

        private void comprarMenuItem_Click(object sender, EventArgs e)
        {
            // A non-blank result means the licence number changed. The SQL password change is then
            // tried, and its success only adds a line to the message before the application is
            // closed. A blank result shows LICENCIAS._MensajeError when one is set.
            string tcResultado = LICENCIAS._MostrarFormularioLicencia();
            if (!string.IsNullOrWhiteSpace(tcResultado))
            {
                string lcMensaje = "Cambio de número de licencia realizado correctamente." + Environment.NewLine + Environment.NewLine;
                bool lbResultadoPass = FUNCTIONS._CambiarPasswordSql("");
                if (lbResultadoPass)
                {
                    lcMensaje += "Se ha realizado el cambio de contraseña." + Environment.NewLine + Environment.NewLine;
                }

                lcMensaje += "Es necesario reiniciar la aplicación.";
                this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                LICENCIAS._CerrarAplicacion();
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(LICENCIAS._MensajeError))
                {
                    this._MessageBox(LICENCIAS._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }

        private void llamarMenuItem_Click(object sender, EventArgs e)
        {
            NavigateURL(UrlLlamar);
        }

        private void ComprarAhora_Click(object sender, EventArgs e)
        {
            NavigateURL(UrlComprar);
        }

        /// <summary>
        /// A null or empty URL is ignored. Otherwise Process.Start hands the string to the shell,
        /// which opens it with its default handler.
        /// </summary>
        private void NavigateURL(string tcUrl)
        {
            if (!string.IsNullOrEmpty(tcUrl))
            {
                System.Diagnostics.Process.Start(tcUrl);
            }
        }

        /// <summary>
        /// In addon mode, nothing is added here. Otherwise the "Menu50" widget is added only when
        /// the dictionary holds no elements, so an existing layout is left alone.
        /// </summary>
        private void LoadDesktopMenu()
        {
            if (this._lLoadDesktopAddon)
                return;
            if (_dictElementos.Count == 0)
            {
                this.AddElemento(new DefElementoDesktop("Menu50"), true, false);
            }
        }
        /// <summary>
        /// Gives a new element its size: a zero width or height is taken from the widget control's
        /// size and copied into the definition. Titled widgets get a transparent title with
        /// control-text colour, and outlined widgets get a black outline. In AddElemento,
        /// toIElemento and toWidget are the same object, which is why the interface casts match.
        /// </summary>
        private void AddElementoNew(DefElementoDesktop toDefElementoDesktop, IElemento toIElemento, Control toWidget)
        {
            if (toIElemento._Ancho == 0)
                toIElemento._Ancho = toWidget.Size.Width;
            if (toIElemento._Alto == 0)
                toIElemento._Alto = toWidget.Size.Height;

            toDefElementoDesktop._Alto = toIElemento._Alto;
            toDefElementoDesktop._Ancho = toIElemento._Ancho;

            if (toWidget is IElementoTitulo)
            {
                ((IElementoTitulo)toIElemento)._BackColorTitulo = Color.Transparent;
                ((IElementoTitulo)toIElemento)._ForeColorTitulo = SystemColors.ControlText;
            }
            if (toWidget is IElementoContorno)
            {
                ((IElementoContorno)toIElemento)._ColorContorno = Color.Black;
            }
        }

        /// <summary>
        /// Creates or reuses a widget for one definition. The addon path, used only in addon mode
        /// with a supplied wrapper, reapplies the saved data to that wrapper and stops. The normal
        /// path builds a new wrapper, applies the saved data, adds the wrapper to the panel, hooks
        /// its events and stores the definition under the wrapper's name. Elements marked
        /// NoIncluible stop before being wrapped, added or stored, and the uniqueness and condition
        /// checks can refuse the element in edit mode.
        /// </summary>
        private void AddElemento(DefElementoDesktop toDefElementoDesktop, bool tlPropiedades = true, bool tlDenegado = false, UserElementoDesktop toUserElementoDesktop = null)
        {
            // A blank _NombreID marks a definition that has never been saved, so its size comes
            // from the widget through AddElementoNew.
            bool lbNew = string.IsNullOrWhiteSpace(toDefElementoDesktop._NombreID);
            bool lbLoadDesktopAddon = _lLoadDesktopAddon && toUserElementoDesktop != null;
            Control loWidgetControl = null;
            if (lbLoadDesktopAddon)
            {
                loWidgetControl = toUserElementoDesktop._GetWidget();

            }
            else
            {
                loWidgetControl = this.CreateObjectReflection(toDefElementoDesktop);
            }
            if (loWidgetControl != null)
            {
                if (!this.AddElementoUnico(loWidgetControl))
                    return;
                if (!this.AddElementoCondicional(loWidgetControl))
                    return;

                UserElementoDesktop loUserElementoDesktop = null;

                // Every widget reaching this point is treated as IElemento. A control that does
                // not implement it makes the cast throw InvalidCastException.
                var loIElemento = (IElemento)loWidgetControl;
                // The reused wrapper is already in the panel and the dictionary, so it is only
                // updated and refreshed here.
                if (lbLoadDesktopAddon)
                {
                    loIElemento._NombreID = loWidgetControl.Name;
                    loUserElementoDesktop = toUserElementoDesktop;
                    this.DefElementoDesktopToWidget(toDefElementoDesktop, loWidgetControl, loUserElementoDesktop);
                    loUserElementoDesktop._RefreshWidget(false);
                    return;
                }

                loUserElementoDesktop = new UserElementoDesktop(); // Se crea el User
                if (lbNew)
                {
                    this.AddElementoNew(toDefElementoDesktop, loIElemento, loWidgetControl);
                }

                loUserElementoDesktop.Name = loWidgetControl.Name;
                loIElemento._NombreID = loWidgetControl.Name;
                loIElemento._ControladorDesktop = this._oControladorDesktop;
                this.DefElementoDesktopToWidget(toDefElementoDesktop, loWidgetControl, loUserElementoDesktop);//Pone los datos guardados anteriormente.
                // Es Widget no Incluible? no se añade al diccionario
                if (loWidgetControl is IElementoNoIncluible && ((IElementoNoIncluible)loWidgetControl).NoIncluible)
                    return;

                loUserElementoDesktop._AddWidget(loWidgetControl);

                // A docked welcome panel recomputes its width after the widget is wrapped.
                if (this._lPanelBienvenidaDockDessign && EsWidgetOnBoarding(toDefElementoDesktop._Clase))
                    loUserElementoDesktop._RefreshWidth();

                loUserElementoDesktop._BloqueadoVisible = tlDenegado;

                this.AddElementoEdicionSize(loUserElementoDesktop, loIElemento, loWidgetControl, tlPropiedades);

                loUserElementoDesktop._IElementoMovable = loWidgetControl is IElementoMovable;

                // Se añade el nuevo UserElementoDesktop a la lista de UserElementoDesktops de este formulario
                this.ewpanelContenedorWidgets.Controls.Add(loUserElementoDesktop);
                this.AddElementoEdicionPropiedades(loUserElementoDesktop, loWidgetControl, tlPropiedades);
                LinkEventsControl(loUserElementoDesktop);

                // REPlAZO DE DICIONIARIO
                DeleteElementDictionary(loUserElementoDesktop);
                _dictElementos.Add(loUserElementoDesktop.Name, toDefElementoDesktop);

                // Outside edit mode, only a new onboarding widget on a movable welcome panel is
                // repositioned, through LocationControl at its current location.
                if (this._lEdicion)
                {
                    OnShowWidget(loIElemento);
                }
                else
                {
                    if (lbNew && EsWidgetOnBoarding(toDefElementoDesktop._Clase) && _lPanelBienvenidaMovable)
                    {
                        this.LocationControl(loUserElementoDesktop, loUserElementoDesktop.Location.X, loUserElementoDesktop.Location.Y, 0, 0);
                    }
                }
            }


        }

        /// <summary>
        /// Only acts in edit mode. It marks the wrapper as being edited, matches the wrapper's size
        /// to a Menu50-type widget when they differ, and hides customizable widgets when the
        /// properties dialog will be opened next.
        /// </summary>
        private void AddElementoEdicionSize(UserElementoDesktop toUserElementoDesktop, IElemento toIElemento, Control toWidget, bool tlPropiedades)
        {
            if (this._lEdicion)
            {
                toUserElementoDesktop._Editando = true;
                // Cuando llamas a un formulario y tiene un menu50 hay que poner el widget como estaba dimensionado por última vez.
                if (toUserElementoDesktop.Size != toWidget.Size && this.IsSameClassOrSubclassMenu50(toWidget))
                {
                    toIElemento._Ancho = toWidget.Size.Width;
                    toIElemento._Alto = toWidget.Size.Height;
                    toUserElementoDesktop.Size = toWidget.Size;
                }

                if (tlPropiedades && toWidget is IElementoPersonalizable)
                {
                    toUserElementoDesktop.Visible = false;
                }
            }
        }
        /// <summary>
        /// In edit mode, the wrapper is brought to the front, its properties dialog is opened when
        /// requested, and it is recorded in _dictElementosNuevos under its name.
        /// </summary>
        private void AddElementoEdicionPropiedades(UserElementoDesktop toUserElementoDesktop, Control toWidget, bool tlPropiedades)
        {
            if (this._lEdicion)
            {
                this.UserElementoDesktopBringToFront(toUserElementoDesktop);
                if (toWidget is IElementoPersonalizable && tlPropiedades)
                {
                    this.Propiedades(toUserElementoDesktop);
                }
                this._dictElementosNuevos.Add(toUserElementoDesktop.Name, toUserElementoDesktop);
            }
        }
        /// <summary>
        /// Outside edit mode, this always allows the element. In edit mode, a widget flagged _Unico
        /// is refused, with an error message, when GetWidgets already finds a match for it on the
        /// desktop.
        /// </summary>
        private bool AddElementoUnico(Control toWidget)
        {
            if (!this._lEdicion)
                return true;
            bool lbResultado = true;
            if (toWidget is IElementoUnico && ((IElementoUnico)toWidget)._Unico)
            {
                lbResultado = this.GetWidgets(toWidget, false).Count == 0;
                if (!lbResultado)
                {
                    FUNCTIONS._MessageBox("El diseño actual ya tiene el widget actual. Únicamente se puede añadir un widget de este tipo en un diseño.", "Diseño del escritorio",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                }
            }
            return lbResultado;
        }
        /// <summary>
        /// Outside edit mode, this always allows the element. In edit mode, the widget's
        /// CanAddWidget decides, and its message is shown only when the widget refuses and the
        /// message is not blank.
        /// </summary>
        private bool AddElementoCondicional(Control toWidget)
        {
            if (!this._lEdicion)
                return true;
            bool lbResultado = true;
            if (toWidget is IElementoCondicional)
            {
                string lcMensaje;
                lbResultado = ((IElementoCondicional)toWidget).CanAddWidget(out lcMensaje);
                if (!lbResultado && !String.IsNullOrWhiteSpace(lcMensaje))
                {
                    FUNCTIONS._MessageBox(lcMensaje, "", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                }
            }
            return lbResultado;
        }

        /// <summary>
        /// True for dockable widgets, except onboarding widgets, which return false even when they
        /// implement IElementoDock.
        /// </summary>
        private bool EsDefElementoWidgetOnBoardingDock(DefElementoDesktop toDefElementoDesktop, Control toWidget)
        {
            var lbResultado = toWidget is IElementoDock;
            if (lbResultado && EsWidgetOnBoarding(toDefElementoDesktop._Clase))
            {
                lbResultado = false;
            }

            return lbResultado;
        }
    }
}
