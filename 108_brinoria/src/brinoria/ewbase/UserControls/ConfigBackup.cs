/*
 * Edits a company group's backup settings: the backup type, local folder, fiscal year, extra
 * content to include, how many copies to keep, schedule hour and weekdays, and email notifications
 * with their SMTP settings. _PrepararControl fills the backup type list and hides or removes
 * controls and tabs when _Configuracion is false. _Binding then ties each control to a
 * GrupoEmpresa, reusing existing bindings on later calls. The check-box handlers keep "schedule
 * this group" and "schedule all groups" from both being checked, apply the supervisor and
 * principal-group rules, and switch the General, Advanced and notification panels on or off.
 * _ComprobacionesGuardar checks the hour and addresses before saving, and it reads the group
 * stored by _Binding.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos.UserControls;

namespace brinoria.ewbase.UserControls
{
    /// <summary>
    /// Control para la pantalla para configuración Copia de Seguridad
    /// </summary>
    public partial class ConfigBackup : UserControl
    {
        /// <summary>
        /// Group being edited, stored by _Binding. _ComprobacionesGuardar, _BloquearControles and
        /// the check-box handlers read its members, so _Binding must run before any of them.
        /// </summary>
        private GrupoEmpresa _oGrupoActual;
        /// <summary>
        /// List of every group under the principal group. It is loaded the first time
        /// chkGenerarTodos is checked and is never reloaded. Only its row count is used, in the
        /// warning shown by that handler.
        /// </summary>
        private DataTable _GruposEmp;

        /// <summary>
        /// Consultar si el usuario es el SUPERVISOR
        /// </summary>
        readonly private bool _lIsSuperUser = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_usuario")) == "SUPERVISOR";

        /// <summary>
        /// True by default, which gives the full scheduling screen. When false, _PrepararControl
        /// hides the schedule and notification controls and removes the Advanced and notifications
        /// tabs. It must therefore be set before _PrepararControl is called.
        /// CmbTipoCopia_SelectedIndexChanged also reads it.
        /// </summary>
        public bool _Configuracion = true;
        /// <summary>
        /// True only while _Binding loads values. This lets chkCopiaTodosGrupos_CheckedChanged skip
        /// its permission prompts when the box changes because of loaded data rather than a click.
        /// </summary>
        private bool _lIsBinding;

        /// <summary>
        /// Para ocultar la checkbox de programar copias en Azure, pero seguir copiando legacy
        /// </summary>
        public bool _EsconderCheckBoxProgramarCopias;

        /// <summary>
        /// These accessors return the inner controls themselves, so callers can read or change them
        /// directly. _ComprobacionesGuardar reads the notification addresses through _CopiaPara and
        /// _CopiaCC.
        /// </summary>
        public ewtextbox _CopiaPara
        {
            get { return this.txtCopiaPara; }
        }

        public ewtextbox _CopiaCC
        {
            get { return this.txtCopiaCC; }
        }

        public ewcombobox _Ejercicios
        {
            get { return this.cmbEjercicios; }
        }

        public ewcombobox _TipoCopia
        {
            get { return this.cmbTipoCopia; }
        }

        public txtbox.UserControls.txtSelDirectorio _RutaLocal
        {
            get { return this.txtRutaLocal; }
        }

        public ewcheckbox _Reports
        {
            get { return this.chkCopiaReports; }
        }

        public ewcheckbox _Imagenes
        {
            get { return this.chkCopiaImagenes; }
        }

        public ewcheckbox _DocumentosExportados
        {
            get { return this.chkCopiaExportados; }
        }

        public ewcheckbox _FacturasElectronicas
        {
            get { return this.chkCopiaFacturasElec; }
        }

        /// <summary>
        /// InitializeComponent limits this control to the range 1 to 10, starting at 1.
        /// </summary>
        public ewnumericupdown _NumCopias
        {
            get { return this.numCopias; }
        }

        /// <summary>
        /// This box is visible only when _Configuracion is false, because _PrepararControl hides it
        /// in configuration mode.
        /// </summary>
        public ewcheckbox _ChkGenerarTodosGrupos
        {
            get { return this.chkGenerarTodos; }
        }

        public ConfigBackup()
        {
            // Must run first, because every following line uses controls that it creates.
            InitializeComponent();
            // Sets the option key and the signature subfolder on the email settings control before
            // asking it to configure its signature selector.
            _oEmailConfig._Opcion = "CopiaSeg";
            _oEmailConfig._SubRutaFirmas = "copias\\";
            _oEmailConfig._Configurar_Selector_Firma();
            btnInfo.Image = brinoria.images.Properties.Resources.info_16;
            // These two handlers are attached here rather than in InitializeComponent. As a
            // result, the first DataSource assignment in _PrepararControl already raises the type
            // combo's SelectedIndexChanged.
            ewtabcontrol1.SelectedIndexChanged += Ewtabcontrol1_SelectedIndexChanged;
            cmbTipoCopia.SelectedIndexChanged += CmbTipoCopia_SelectedIndexChanged;
            // Reads a global environment flag and converts it to bool. Convert.ToBoolean turns a
            // null variable into false.
            _EsconderCheckBoxProgramarCopias = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Azure_Environment"));
        }

        //No se pilla export por el test.
        [ExcludeFromCodeCoverage]
        private void CmbTipoCopia_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only in configuration mode, only while the General panel is enabled, and only
            // when the new value is LocalCloud on a machine that is not the server terminal. The
            // null check matters because casting a null SelectedValue to the enum would throw, and
            // the value can be null while the list is being filled.
            if (_Configuracion && panelGeneral.Enabled && cmbTipoCopia.SelectedValue != null
                && ((BackupConfig.TipoCloud)cmbTipoCopia.SelectedValue) == BackupConfig.TipoCloud.LocalCloud
                && !FUNCTIONS._EsTerminalDelServidor())
            {
                // The link is passed to the message box as extra content. Each _forzar flag makes
                // the box use the position, colour or size that is set next to it.
                Clases.Link link = new Clases.Link();
                link._TextoEnlace = "Consulte aquí cómo revisar el fichero terminal.xml";
                link._Enlace = "https://kb.example/portal/app/portlets/results/viewsolution.jsp?solutionid=251027152237677";
                link._Posicion = new System.Drawing.Point(100, 125);
                link._forzarPosicion = true;
                link._ForeColor = System.Drawing.Color.Green;
                link._forzarForeColor = true;
                link._Size = new System.Drawing.Size(300, 20);
                link._forzarSize = true;

                FUNCTIONS._MessageBox("La ruta del terminal en el servidor no es válida para ejecutar la tarea programada de la copia de seguridad con el formato Local+Cloud. Por favor, revise el fichero terminal.xml.", "Copia en Local + Cloud", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, link);
                // Setting the value back to Local raises this handler again. This time the
                // LocalCloud test is false, so the handler does not loop.
                cmbTipoCopia.SelectedValue = BackupConfig.TipoCloud.Local;
            }
        }

        private void Ewtabcontrol1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 is the notifications tab, which exists only when _Configuracion is true.
            // Each time that tab is opened, the email control checks its authentication state
            // again.
            if (ewtabcontrol1.SelectedIndex == 2)
            {
                _oEmailConfig.Comprobar_Autentificacion(true);
            }
        }

        /// <summary>
        /// Call this before _Binding. The SelectedValue binding on cmbTipoCopia can only match a
        /// stored enum once the list below has been filled.
        /// </summary>
        public void _PrepararControl(ewMante _ewMante)
        {
            Dictionary<string, BackupConfig.TipoCloud> TipoCopia = new Dictionary<string, BackupConfig.TipoCloud>();

            // Builds one entry per enum member, keyed by its description. If two members share a
            // description, Add throws ArgumentException.
            foreach (BackupConfig.TipoCloud rTipoCopia in Enum.GetValues(typeof(BackupConfig.TipoCloud)))
            {
                TipoCopia.Add(rTipoCopia.__GetDescription(), rTipoCopia);
            }
            cmbTipoCopia.DisplayMember = "Key";
            cmbTipoCopia.ValueMember = "Value";
            // The list holds KeyValuePair items. DisplayMember "Key" therefore shows the
            // description, and ValueMember "Value" gives the enum as SelectedValue.
            cmbTipoCopia.DataSource = TipoCopia.ToList();

            if (!_Configuracion)
            {
                // A chained assignment that sets Visible to false on every control listed.
                lblCopias.Visible =
                numCopias.Visible =
                lblHora.Visible =
                txtCopiaHora.Visible =
                lblDias.Visible =
                chkLunes.Visible =
                chkMartes.Visible =
                chkMiercoles.Visible =
                chkJueves.Visible =
                chkViernes.Visible =
                chkSabado.Visible =
                chkDomingo.Visible =
                lblCopiaPara.Visible =
                txtCopiaPara.Visible =
                lblCopiaCC.Visible =
                txtCopiaCC.Visible =
                chkCopiaTodosGrupos.Visible =
                    false;

                // Tab 2 is removed before tab 1 on purpose. If tab 1 (Advanced) were removed
                // first, the notifications tab would move to index 1, and RemoveAt(2) would fail
                // on a control that only has two tabs left.
                ewtabcontrol1.TabPages[0].Text = "Opciones";
                ewtabcontrol1.TabPages.RemoveAt(2);
                ewtabcontrol1.TabPages.RemoveAt(1);
            }
            else
            {
                chkGenerarTodos.Visible = false;
            }
            // When this global counter is above zero, the exported documents and electronic
            // invoices options are unchecked and hidden.
            if (Convert.ToInt32(global.EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0)
            {
                chkCopiaExportados.Checked = false;
                chkCopiaExportados.Visible = false;

                chkCopiaFacturasElec.Checked = false;
                chkCopiaFacturasElec.Visible = false;
            }

            // Makes the notification address panel and the email settings control match the
            // current state of chkEnvioNotificaciones.
            if (_Configuracion)
            {
                panelEmailNotif.Enabled = chkEnvioNotificaciones.Checked;
                _oEmailConfig.Enabled = chkEnvioNotificaciones.Checked;
            }
        }

        /// <summary>
        /// Each block follows the same pattern. If the control already has a binding for the
        /// property, ReadValue copies the current value from that binding's data source into the
        /// control. Otherwise a two-way binding to the named property of _ewMante is added. An
        /// existing binding keeps the data source it was created with.
        /// </summary>
        public void _Binding(ewMante _ewMante)
        {
            // While this is true, CheckedChanged events raised by loading values skip the
            // supervisor and principal-group prompts.
            _lIsBinding = true;
            // The cast throws InvalidCastException if _ewMante is not a GrupoEmpresa.
            _oGrupoActual = (GrupoEmpresa)_ewMante;

            if (chkProgramarCopias.DataBindings["Checked"] != null)
            {
                chkProgramarCopias.DataBindings[0].ReadValue();
            }
            else
            {
                chkProgramarCopias.DataBindings.Add("Checked", _ewMante, "_Copia", true);
            }

            if (chkCopiaTodosGrupos.DataBindings["Checked"] != null)
            {
                chkCopiaTodosGrupos.DataBindings[0].ReadValue();
            }
            else
            {
                chkCopiaTodosGrupos.DataBindings.Add("Checked", _ewMante, "_CopiaTodos", true);
            }
            // Setting Checked explicitly raises chkCopiaTodosGrupos_CheckedChanged if the value
            // changes. Because _lIsBinding is true, that handler skips its prompts but still
            // updates the fiscal year combo and the panels.
            chkCopiaTodosGrupos.Checked = ((GrupoEmpresa)_ewMante)._CopiaTodos;

            // SelectedValue is matched against the enum values that _PrepararControl put in
            // ValueMember.
            if (cmbTipoCopia.DataBindings["SelectedValue"] != null)
            {
                cmbTipoCopia.DataBindings[0].ReadValue();
            }
            else
            {
                cmbTipoCopia.DataBindings.Add("SelectedValue", _ewMante, "_TipoCopia", true);
            }

            if (cmbTipoCopia.DataBindings["SelectedValue"] != null)
            {
                cmbTipoCopia.DataBindings[0].ReadValue();
            }
            else
            {
                cmbTipoCopia.DataBindings.Add("SelectedValue", _ewMante, "_TipoCopia", true);
            }

            // Binds the directory selector's _Text property, not the standard Text property.
            if (txtRutaLocal.DataBindings["_Text"] != null)
            {
                txtRutaLocal.DataBindings[0].ReadValue();
            }
            else
            {
                txtRutaLocal.DataBindings.Add("_Text", _ewMante, "_RutaLocalCopia", true);
            }

            // The fiscal years are cleared and added again on every call, before the SelectedItem
            // binding is read. This lets the stored _EjercicioCopia match one of this group's
            // items and keeps earlier calls from leaving duplicates.
            cmbEjercicios.Items.Clear();
            foreach (string _ejercicio in ((GrupoEmpresa)_ewMante)._Ejercicios)
            {
                cmbEjercicios.Items.Add(_ejercicio);
            }
            if (cmbEjercicios.DataBindings["SelectedItem"] != null)
            {
                cmbEjercicios.DataBindings[0].ReadValue();
            }
            else
            {
                cmbEjercicios.DataBindings.Add("SelectedItem", _ewMante, "_EjercicioCopia", true);
            }

            if (chkCopiaReports.DataBindings["Checked"] != null)
            {
                chkCopiaReports.DataBindings[0].ReadValue();
            }
            else
            {
                chkCopiaReports.DataBindings.Add("Checked", _ewMante, "_CopiaReports", true);
            }

            if (chkCopiaImagenes.DataBindings["Checked"] != null)
            {
                chkCopiaImagenes.DataBindings[0].ReadValue();
            }
            else
            {
                chkCopiaImagenes.DataBindings.Add("Checked", _ewMante, "_CopiaImagenes", true);
            }

            if (chkCopiaExportados.DataBindings["Checked"] != null)
            {
                chkCopiaExportados.DataBindings[0].ReadValue();
            }
            else
            {
                chkCopiaExportados.DataBindings.Add("Checked", _ewMante, "_CopiaDocumentos", true);
            }

            if (chkCopiaFacturasElec.DataBindings["Checked"] != null)
            {
                chkCopiaFacturasElec.DataBindings[0].ReadValue();
            }
            else
            {
                chkCopiaFacturasElec.DataBindings.Add("Checked", _ewMante, "_CopiaFacturasElec", true);
            }

            if (numCopias.DataBindings["Value"] != null)
            {
                numCopias.DataBindings[0].ReadValue();
            }
            else
            {
                numCopias.DataBindings.Add("Value", _ewMante, "_CopiaNumCopias", true);
            }

            // Unlike the other controls, this binding is always removed and recreated, so it
            // follows the _ewMante passed in this call. The text is then assigned directly from
            // _CopiaHora, under the "00:00" mask.
            txtCopiaHora.DataBindings.Clear();
            txtCopiaHora.DataBindings.Add("Text", _ewMante, "_CopiaHora", true);
            txtCopiaHora.Text = ((GrupoEmpresa)_ewMante)._CopiaHora;

            if (chkLunes.DataBindings["Checked"] != null)
            {
                chkLunes.DataBindings[0].ReadValue();
            }
            else
            {
                chkLunes.DataBindings.Add("Checked", _ewMante, "_CopiaLunes", true);
            }

            if (chkMartes.DataBindings["Checked"] != null)
            {
                chkMartes.DataBindings[0].ReadValue();
            }
            else
            {
                chkMartes.DataBindings.Add("Checked", _ewMante, "_CopiaMartes", true);
            }

            if (chkMiercoles.DataBindings["Checked"] != null)
            {
                chkMiercoles.DataBindings[0].ReadValue();
            }
            else
            {
                chkMiercoles.DataBindings.Add("Checked", _ewMante, "_CopiaMiercoles", true);
            }

            if (chkJueves.DataBindings["Checked"] != null)
            {
                chkJueves.DataBindings[0].ReadValue();
            }
            else
            {
                chkJueves.DataBindings.Add("Checked", _ewMante, "_CopiaJueves", true);
            }

            if (chkViernes.DataBindings["Checked"] != null)
            {
                chkViernes.DataBindings[0].ReadValue();
            }
            else
            {
                chkViernes.DataBindings.Add("Checked", _ewMante, "_CopiaViernes", true);
            }

            if (chkSabado.DataBindings["Checked"] != null)
            {
                chkSabado.DataBindings[0].ReadValue();
            }
            else
            {
                chkSabado.DataBindings.Add("Checked", _ewMante, "_CopiaSabado", true);
            }

            if (chkDomingo.DataBindings["Checked"] != null)
            {
                chkDomingo.DataBindings[0].ReadValue();
            }
            else
            {
                chkDomingo.DataBindings.Add("Checked", _ewMante, "_CopiaDomingo", true);
            }

            if (txtCopiaPara.DataBindings["Text"] != null)
            {
                txtCopiaPara.DataBindings[0].ReadValue();
            }
            else
            {
                txtCopiaPara.DataBindings.Add("Text", _ewMante, "_CopiaPara", true);
            }

            if (txtCopiaCC.DataBindings["Text"] != null)
            {
                txtCopiaCC.DataBindings[0].ReadValue();
            }
            else
            {
                txtCopiaCC.DataBindings.Add("Text", _ewMante, "_CopiaCC", true);
            }

            if (chkEnvioNotificaciones.DataBindings["Checked"] != null)
            {
                chkEnvioNotificaciones.DataBindings[0].ReadValue();
            }
            else
            {
                chkEnvioNotificaciones.DataBindings.Add("Checked", _ewMante, "_EnvioNotificaciones", true);
            }

            // The SMTP fields are bound last, while _lIsBinding is still true.
            BindingSmtp(_oGrupoActual);

            _lIsBinding = false;
        }

        /// <summary>
        /// Sets the group code on the email settings control first, then binds its properties to
        /// fields of the group whose names differ (for example _Email to _EmailFrom, _ServerPort to
        /// _Port). With OnPropertyChanged, each edit reaches the group as soon as the property
        /// changes. Bindings are looked up by property name because this control holds several
        /// bindings.
        /// </summary>
        private void BindingSmtp(GrupoEmpresa _oGrupoActual)
        {
            _oEmailConfig._Grupo = _oGrupoActual._Codigo;

            if (_oEmailConfig.DataBindings["_TipoConexion"] != null)
            {
                _oEmailConfig.DataBindings["_TipoConexion"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_TipoConexion", _oGrupoActual, "_TipoConexion", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Email"] != null)
            {
                _oEmailConfig.DataBindings["_Email"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Email", _oGrupoActual, "_EmailFrom", true, DataSourceUpdateMode.OnPropertyChanged);
            }

        // Removing the handler before adding it means repeated _Binding calls attach it only once.
        // Removing a handler that is not attached does nothing.
        _oEmailConfig._Error_Validar_Email -= new EmailConfig._Error_Validar_Email_Handler(_oEmailConfig__Error_Validar_Email);
        _oEmailConfig._Error_Validar_Email += new EmailConfig._Error_Validar_Email_Handler(_oEmailConfig__Error_Validar_Email);

            if (_oEmailConfig.DataBindings["_Nombre"] != null)
            {
                _oEmailConfig.DataBindings["_Nombre"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Nombre", _oGrupoActual, "_NombreMail", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Servidor_SMTP"] != null)
            {
                _oEmailConfig.DataBindings["_Servidor_SMTP"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Servidor_SMTP", _oGrupoActual, "_Smtp", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_ServerPort"] != null)
            {
                _oEmailConfig.DataBindings["_ServerPort"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_ServerPort", _oGrupoActual, "_Port", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Usuario"] != null)
            {
                _oEmailConfig.DataBindings["_Usuario"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Usuario", _oGrupoActual, "_UserMail", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Password"] != null)
            {
                _oEmailConfig.DataBindings["_Password"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Password", _oGrupoActual, "_ClaveMail", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Firma"] != null)
            {
                _oEmailConfig.DataBindings["_Firma"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Firma", _oGrupoActual, "_Firma", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Requiere_Autentificacion"] != null)
            {
                _oEmailConfig.DataBindings["_Requiere_Autentificacion"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Requiere_Autentificacion", _oGrupoActual, "_RequiereAutenticacion", true, DataSourceUpdateMode.OnPropertyChanged);
            }
            // Runs after _Requiere_Autentificacion has been loaded, so the authentication check
            // sees the group's stored flag.
            _oEmailConfig.Comprobar_Autentificacion(true);
            if (_oEmailConfig.DataBindings["_Usar_Cifrado"] != null)
            {
                _oEmailConfig.DataBindings["_Usar_Cifrado"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Usar_Cifrado", _oGrupoActual, "_CifradoSSL", true, DataSourceUpdateMode.OnPropertyChanged);
            }

        }

        /// <summary>
        /// Shows the message that EmailConfig reports when an email address fails its validation.
        /// </summary>
        private void _oEmailConfig__Error_Validar_Email(object sender, System.EventArgs e, string tcErrorMessage)
        {
            FUNCTIONS._MessageBox(tcErrorMessage, "Validar email", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Reads the masked text as hours and minutes. For example, "07:30" gives 7 and 30, which
        /// is valid, while "24:00" is rejected because the hour is above 23. The "00:00" mask
        /// allows digits only, so negative values cannot be typed. A blank part or a missing colon
        /// makes int.Parse or the array index throw, and the catch turns that into false.
        /// </summary>
        public bool _ValidarHoraCopia()
        {
            try
            {
                string[] arrayHora = txtCopiaHora.Text.Split(':');
                int lnHora = int.Parse(arrayHora[0].Trim());
                int lnMinutos = int.Parse(arrayHora[1].Trim());
                if (lnHora > 23 || lnMinutos > 59)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reseteamos el TabPage al inicio para que se muestre la pestaña general y no salga seleccionada otra por erro y no se ejecuten
        /// las rutinas de comprobaciones antes de grabar. Ej: LEGACY_5672
        /// </summary>
        public void _ResetearTabPage()
        {
            // Index 0 is the General tab, which _PrepararControl renames to "Opciones" when
            // _Configuracion is false.
            ewtabcontrol1.SelectTab(0);
        }
        
        /// <summary>
        /// Validates only when this group is scheduled, or when it is the principal group and
        /// all-groups scheduling is checked. If chkProgramarCopias is checked, _Pripal is not read
        /// at all. The order is the hour first, then the To address, then the CC address. The first
        /// failure shows a message and returns false. Empty addresses are accepted.
        /// </summary>
        public bool _ComprobacionesGuardar()
        {
            if (chkProgramarCopias.Checked || (_oGrupoActual._Pripal && chkCopiaTodosGrupos.Checked))
            {
                if (!_ValidarHoraCopia())
                {
                    FUNCTIONS._MessageBox("La hora entrada no es correcta", "Validación hora");
                    return false;
                }

                if (!string.IsNullOrWhiteSpace(_CopiaPara.Text) && !FUNCTIONS._Validar_Email(_CopiaPara.Text, true))
                {
                    FUNCTIONS._MessageBox("Validación incorrecta del campo notificación Para", "Validación Email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (!string.IsNullOrWhiteSpace(_CopiaCC.Text) && !FUNCTIONS._Validar_Email(_CopiaCC.Text, true))
                {
                    FUNCTIONS._MessageBox("Validación incorrecta del campo notificación Copia", "Validación Email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            return true;
        }

        public void _BloquearControlesExeptoCheckCopias(bool tlBloquear)
        {
            // The check boxes themselves are left as they are. The panels are enabled only when
            // not locked and this group's own scheduling box is checked. The all-groups box plays
            // no part here.
            bool lbol = (!tlBloquear && chkProgramarCopias.Checked);
            panelGeneral.Enabled = lbol;
            panelAvanzadas.Enabled = lbol;
            BloquearPanelNotificaciones(lbol);
        }

        public void _BloquearControles(bool tlBloquear)
        {
            // The condition P || (!P && !T) reduces to P || !T, where P is _Pripal and T is the
            // all-groups box. For example, on a non-principal group with all-groups checked, the
            // scheduling box is disabled because that schedule belongs to the principal group.
            chkProgramarCopias.Enabled = (!tlBloquear) && (_oGrupoActual._Pripal || (!_oGrupoActual._Pripal && !chkCopiaTodosGrupos.Checked));
            chkCopiaTodosGrupos.Enabled = (!tlBloquear);
            // Panels are enabled when not locked, when either scheduling box is checked, and under
            // the same principal-group rule as above. For example, a non-principal group with only
            // its own box checked gets P=false and T=false, so its panels are enabled.
            bool lbol = (!tlBloquear && (chkProgramarCopias.Checked || chkCopiaTodosGrupos.Checked) && (_oGrupoActual._Pripal || (!_oGrupoActual._Pripal && !chkCopiaTodosGrupos.Checked)));
            panelGeneral.Enabled = lbol;
            panelAvanzadas.Enabled = lbol;
            BloquearPanelNotificaciones(lbol);
        }

        /// <summary>
        /// When tbEnable is true, the address panel and the email settings control are enabled even
        /// if chkEnvioNotificaciones is unchecked. chkEnvioNotificaciones_CheckedChanged narrows
        /// them again only when that box itself changes.
        /// </summary>
        private void BloquearPanelNotificaciones(bool tbEnable)
        {
            panelEmailNotif.Enabled = tbEnable;
            chkEnvioNotificaciones.Enabled = tbEnable;
            _oEmailConfig.Enabled = tbEnable;

        }

        private void chkProgramarCopias_CheckedChanged(object sender, EventArgs e)
        {
            // Does nothing while the box is disabled, so changes made in that state do not touch
            // the panels or the all-groups box.
            if (!chkProgramarCopias.Enabled)
                return;

            if (chkProgramarCopias.Checked || chkCopiaTodosGrupos.Checked)
            {
                panelGeneral.Enabled = true;
                panelAvanzadas.Enabled = true;
                BloquearPanelNotificaciones(true);
            }
            else
            {
                panelGeneral.Enabled = false;
                panelAvanzadas.Enabled = false;
                BloquearPanelNotificaciones(false);
                _ResetearTabPage();
            }
            // Checking this box clears the all-groups option. The exception is a non-supervisor
            // facing a checked all-groups box: their tick is undone instead.
            if (chkProgramarCopias.Checked)
            {
                if (!_lIsSuperUser && chkCopiaTodosGrupos.Checked)
                {
                    FUNCTIONS._MessageBox(
                        "Debe entrar a " + Convert.ToString(global.EW_GLOBAL._GetVariable("wc_nameproducto")) +
                        " como usuario SUPERVISOR para marcar/desmarcar la opción de copia de todos los grupos",
                        "Copia todos grupos");
                    // The handler is detached while the box is reset, so the reset does not run
                    // this logic again.
                    chkProgramarCopias.CheckedChanged -= chkProgramarCopias_CheckedChanged;
                    chkProgramarCopias.Checked = false;
                    chkProgramarCopias.CheckedChanged += chkProgramarCopias_CheckedChanged;
                }
                else
                {
                    // Clearing the box raises chkCopiaTodosGrupos_CheckedChanged, which applies
                    // its own principal-group checks. The group's _CopiaTodos property is also
                    // written directly.
                    chkCopiaTodosGrupos.Checked = false;
                    _oGrupoActual._CopiaTodos = false;
                }
            }
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            // Opens a modal informative form with a help page. Its address is built from a global
            // downloads base variable plus a fixed relative path.
            brinoria.formul.Forms.frmInformativo frm = new brinoria.formul.Forms.frmInformativo(true);
            frm._Web = global.EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/copiaseg_configurar_carpetas.html";
            frm.ShowDialog();
        }

        private void chkCopiaTodosGrupos_CheckedChanged(object sender, EventArgs e)
        {
            // Does nothing while the box is disabled, for example after _BloquearControles(true).
            if (!chkCopiaTodosGrupos.Enabled)
                return;

            // Outside binding, each rejected change puts the box back with this handler detached,
            // so no second prompt appears. A supervisor on a non-principal group can neither check
            // nor uncheck it.
            if (!_lIsBinding)
            {
                if (!_lIsSuperUser)
                {
                    FUNCTIONS._MessageBox("Debe entrar a " + Convert.ToString(global.EW_GLOBAL._GetVariable("wc_nameproducto")) + " como usuario SUPERVISOR para marcar/desmarcar la opción de copia de todos los grupos", "Copia todos grupos");
                    chkCopiaTodosGrupos.CheckedChanged -= chkCopiaTodosGrupos_CheckedChanged;
                    // The event fires after the change, so negating Checked restores whatever
                    // state the user tried to leave.
                    chkCopiaTodosGrupos.Checked = !chkCopiaTodosGrupos.Checked;
                    chkCopiaTodosGrupos.CheckedChanged += chkCopiaTodosGrupos_CheckedChanged;
                    return;
                }
                else if (chkCopiaTodosGrupos.Checked && !_oGrupoActual._Pripal)
                {
                    FUNCTIONS._MessageBox("Sólo se puede marcar copia de todos los grupos desde el grupo principal", "Copia todos grupos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    chkCopiaTodosGrupos.CheckedChanged -= chkCopiaTodosGrupos_CheckedChanged;
                    chkCopiaTodosGrupos.Checked = false;
                    chkCopiaTodosGrupos.CheckedChanged += chkCopiaTodosGrupos_CheckedChanged;
                    return;
                }
                else if (!chkCopiaTodosGrupos.Checked && !_oGrupoActual._Pripal)
                {
                    FUNCTIONS._MessageBox("Sólo se puede desmarcar copia de todos los grupos desde el grupo principal", "Copia todos grupos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    chkCopiaTodosGrupos.CheckedChanged -= chkCopiaTodosGrupos_CheckedChanged;
                    chkCopiaTodosGrupos.Checked = true;
                    chkCopiaTodosGrupos.CheckedChanged += chkCopiaTodosGrupos_CheckedChanged;
                    return;
                }
            }

            if (chkCopiaTodosGrupos.Checked)
            {
                if (cmbEjercicios.Items.Count > 0)
                {
                    cmbEjercicios.SelectedIndex = 0;
                    cmbEjercicios.Enabled = false;
                    _oGrupoActual._EjercicioCopia = "Todos";
                }
            }
            else
            {
                cmbEjercicios.Enabled = true;
            }

            // The panels stay enabled while either scheduling box is checked. When both are
            // cleared, the tabs go back to General.
            if (chkProgramarCopias.Checked || chkCopiaTodosGrupos.Checked)
            {
                panelGeneral.Enabled = true;
                panelAvanzadas.Enabled = true;
                BloquearPanelNotificaciones(true);
            }
            else
            {
                panelGeneral.Enabled = false;
                panelAvanzadas.Enabled = false;
                BloquearPanelNotificaciones(false);

                _ResetearTabPage();
            }
            if (chkCopiaTodosGrupos.Checked)
            {
                // Clearing chkProgramarCopias raises its handler. Because the all-groups box is
                // checked, that handler keeps the panels enabled. The group's _Copia property is
                // also written directly.
                chkProgramarCopias.Checked = false;
                _oGrupoActual._Copia = false;
            }
        }

        private void chkGenerarTodos_CheckedChanged(object sender, EventArgs e)
        {
            // The checks run in order: supervisor first, then principal group. A rejected tick is
            // cleared, which raises this handler again with Checked false. That call reaches the
            // last branch and re-enables the fiscal year combo.
            if (chkGenerarTodos.Checked && !_lIsSuperUser)
            {
                FUNCTIONS._MessageBox("Debe entrar a " + Convert.ToString(global.EW_GLOBAL._GetVariable("wc_nameproducto")) + " como usuario SUPERVISOR para marcar la opción de copia de todos los grupos", "Copia todos grupos");
                chkGenerarTodos.Checked = false;
            }
            else if (chkGenerarTodos.Checked && !_oGrupoActual._Pripal)
            {
                FUNCTIONS._MessageBox("Sólo se puede generar una copia de todos los grupos desde el grupo principal", "Copia todos grupos");
                chkGenerarTodos.Checked = false;
            }
            else if (chkGenerarTodos.Checked)
            {
                cmbEjercicios.SelectedIndex = 0;
                cmbEjercicios.Enabled = false;
                // The group list is loaded once. Its row count is added to the message, so 3 rows
                // produce " (3)". If nothing is loaded, the count is left out.
                if (_oGrupoActual != null && _GruposEmp == null)
                {
                    _GruposEmp = GrupoempTools.ObtenerTodosLosGrupos(_oGrupoActual._CodPripal);
                }
                FUNCTIONS._MessageBox("El proceso de copia de seguridad de varios grupos" + (_GruposEmp != null ? " (" + _GruposEmp.Rows.Count.ToString() + ")" : "") + " puede tardar varios minutos, espere hasta que el proceso haya finalizado. Puede planificar la copia para realizarla en otro momento.", "Copia todos grupos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                cmbEjercicios.Enabled = true;
            }
        }

        private void chkEnvioNotificaciones_CheckedChanged(object sender, EventArgs e)
        {
            // Reacts only while the box is enabled. When BloquearPanelNotificaciones has disabled
            // it, a change of value leaves the panel states alone.
            if (chkEnvioNotificaciones.Enabled)
            {
                panelEmailNotif.Enabled = chkEnvioNotificaciones.Checked;
                _oEmailConfig.Enabled = chkEnvioNotificaciones.Checked;
            }
        }
    }
}
