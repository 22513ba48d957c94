/*
 * Edits the terminal settings of a ConfTerminal record inside a FormMante maintenance form: the
 * ticket, normal and kitchen printers, the drawer and display connections, the smart cash drawer
 * and the scale. The host first assigns _ewMante, which stores the terminal and fills the
 * cash-drawer combo, then calls _Binding to tie the controls to the terminal's properties, so that
 * order is required. _Save checks the mandatory printers only when inheriting from the active till
 * is off. _BloquearControles switches editing on or off, and the button handlers read and write
 * the same Terminal field.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using S50 = brinoria.@global.EW_GLOBAL;

namespace brinoria.tpv.UserControls
{
    public partial class tabTerminal_TPV : UserControl, ITabMante
    {
        /// <summary>
        /// Set only by the _ewMante setter; _Binding, _Save and every button handler read it, so it
        /// must be assigned before any of them runs.
        /// </summary>
        ConfTerminal Terminal;                      // Objeto que representa el Terminal que se está editando.
        /// <summary>
        /// Lazily filled cache of the hosting form, used through the FormMante property.
        /// </summary>
        FormMante formmante;                        // Variable que representa el formulario al que pertenece este control.

        /// <summary>
        /// Constructor.
        /// </summary>
        public tabTerminal_TPV()
        {
            InitializeComponent();

            if (S50._EsEjecutable)
            {
                // Kitchen-printer row follows the wl_Restau variable only when S50._EsEjecutable
                // is true; otherwise it stays visible. The textbox copies the label's visibility
                // so both stay in step.
                ewlabelImp_Coci.Visible = Convert.ToBoolean(S50._GetVariable("wl_Restau"));
                txtImp_Coci.Visible = ewlabelImp_Coci.Visible;
            }
            // _Click_Before runs first and can cancel through its ref flag; Click then refreshes
            // Cashxml.
            btCashConfig1._Click_Before += new btCashConfig._Click_Before_Handler(BtCashConfig1__Click_Before);
            btCashConfig1.Click += new EventHandler(BtCashConfig1_Click);
        }

        /// <summary>
        /// Código de la terminal a la que pertenecen estos controles.
        /// </summary>        
        public ewMante _ewMante
        {
            set
            {
                // Null values are ignored, and nothing is stored unless S50._EsEjecutable is true,
                // so Terminal stays as it was. A value that is not a ConfTerminal makes the cast
                // throw.
                if ((S50._EsEjecutable) && !(value == null))
                {
                    Terminal = (ConfTerminal)value;
                    // Reloaded on every assignment so the combo lists the _Cash entries of the
                    // terminal just set.
                    ConfigurarComboCash();
                }
            }

            get
            {
                return Terminal;
            }
        }

        /// <summary>
        /// Obtiene el formulario al que pertenece este control.
        /// </summary>
        FormMante FormMante
        {
            get
            {

                // FindForm returns null while the control has no form; formmante then stays null
                // and the next read retries. A form of another type makes the cast throw.
                if (formmante == null)
                    formmante = (FormMante)FindForm();
                return formmante;
            }
        }

        #region -------------------------Métodos necesarios para interfaz ITabMante ----------------------------------
        /// <summary>
        /// Función con la que se asigna el control desde el que se gestiona el binding y con el que se lee el campo de diseño "binding_control".
        /// </summary>
        public void _Binding()
        {
            // Vinculamos los campos de la tabla TERMINAL con los controles en los que mostrarlos.

            #region Binding checkbox Heredar configuración de la caja activa
            if (ewcheckboxHerconftpv.DataBindings["Checked"] != null)
            {
                // On the first call the binding is added; on later calls the existing one is
                // re-read from the current data source. Index 0 is the Checked binding because it
                // is the only one added to this control.
                ewcheckboxHerconftpv.DataBindings[0].ReadValue();
            }
            else
            {
                ewcheckboxHerconftpv.DataBindings.Add("Checked", _ewMante, "_Herconftpv", true);
            }
            #endregion

            #region Binding txtImptick
            if (txtImptick.DataBindings["_Codigo"] != null)
            {
                txtImptick.DataBindings[0].ReadValue();
            }
            else
            {
                txtImptick.DataBindings.Add("_Codigo", _ewMante, "_Imptick", true); //No se puede habilitar OnValidation
            }
            // Moves the binding into the form's BindingContext so this textbox shares its currency
            // manager with the rest of the form.
            BindingContext.UpdateBinding(FormMante.BindingContext, txtImptick.DataBindings["_Codigo"]);
            #endregion

            #region Binding txtImpnorm
            if (txtImpnorm.DataBindings["_Codigo"] != null)
            {
                txtImpnorm.DataBindings[0].ReadValue();
            }
            else
            {
                txtImpnorm.DataBindings.Add("_Codigo", _ewMante, "_Impnorm", true); //No se puede habilitar OnValidation
            }
            BindingContext.UpdateBinding(FormMante.BindingContext, txtImpnorm.DataBindings["_Codigo"]);

            #endregion

            #region Binding txtImp_Coci
            if (txtImp_Coci.DataBindings["_Codigo"] != null)
            {
                txtImp_Coci.DataBindings[0].ReadValue();
            }
            else
            {
                txtImp_Coci.DataBindings.Add("_Codigo", _ewMante, "_Imp_Coci", true); //No se puede habilitar OnValidation
            }
            BindingContext.UpdateBinding(FormMante.BindingContext, txtImp_Coci.DataBindings["_Codigo"]);

            #endregion

            #region Binding ListBox combocash

            // SelectedValue maps to _Idncash through ValueMember "codigo", which
            // ConfigurarComboCash sets when _ewMante is assigned.
            if (ewcomboboxCash.DataBindings["SelectedValue"] != null)
                ewcomboboxCash.DataBindings[0].ReadValue();
            else
                ewcomboboxCash.DataBindings.Add("SelectedValue", _ewMante, "_Idncash", true);

            #endregion

            #region Binding combobox impresora cajon y display
            // Each connection control gets two bindings at once, so any count above zero means
            // both already exist.
            if (cmbConexionCajon.DataBindings.Count > 0)
            {
                cmbConexionCajon.DataBindings["_NombreImpresora"].ReadValue();
                cmbConexionCajon.DataBindings["_TipoConexion"].ReadValue();
            }
            else
            {
                cmbConexionCajon.DataBindings.Add("_NombreImpresora", _ewMante, "_NomPCaja", true);
                // With ControlUpdateMode.Never, data-source changes are not pushed into the
                // control, which is why the values are copied in by hand below.
                cmbConexionCajon.DataBindings["_NombreImpresora"].ControlUpdateMode = ControlUpdateMode.Never;
                cmbConexionCajon.DataBindings.Add("_TipoConexion", _ewMante, "_PCaja", true);
                cmbConexionCajon.DataBindings["_TipoConexion"].ControlUpdateMode = ControlUpdateMode.Never;
            }

            if (cmbConexionDisplay.DataBindings.Count > 0)
            {
                cmbConexionDisplay.DataBindings["_NombreImpresora"].ReadValue();
                cmbConexionDisplay.DataBindings["_TipoConexion"].ReadValue();
            }
            else
            {
                cmbConexionDisplay.DataBindings.Add("_NombreImpresora", _ewMante, "_NomPDisp", true);
                cmbConexionDisplay.DataBindings["_NombreImpresora"].ControlUpdateMode = ControlUpdateMode.Never;
                cmbConexionDisplay.DataBindings.Add("_TipoConexion", _ewMante, "_PDisplay", true);
                cmbConexionDisplay.DataBindings["_TipoConexion"].ControlUpdateMode = ControlUpdateMode.Never;
            }
            // Copies the terminal's current values in on every call, since the bindings above
            // never update these controls themselves.
            cmbConexionCajon._NombreImpresora = Terminal._NomPCaja;
            cmbConexionCajon._TipoConexion = Terminal._PCaja;
            cmbConexionDisplay._NombreImpresora = Terminal._NomPDisp;
            cmbConexionDisplay._TipoConexion = Terminal._PDisplay;
            #endregion
        }


        /// <summary>
        /// Función que sobrecarga la que se ejecuta cuando se pulsa el botón guardar.
        /// </summary>
        public bool _Save()
        {
                // Stays true unless the mandatory printers are missing; a false result tells the
                // caller the save failed.
                bool tlCorrecto = true;

                // When the terminal inherits the active till's configuration, no printer is
                // required and true is returned.
                if (!((ConfTerminal)_ewMante)._Herconftpv)
                {
                    string lcmensaje = "";
                    string lcSaltoLinea = "";
                    string lcempezar_campo = "el campo:";

                // Without a hosting form, validation is skipped and the save is allowed.
                if (FormMante == null)
                {
                    return true;
                }

                // lcSaltoLinea is empty until a field is added, so the first line has no leading
                // newline. Example: with normal and ticket printers empty, the list gets two lines
                // and lcempezar_campo becomes "los campos:".
                if (String.IsNullOrWhiteSpace(((ConfTerminal)_ewMante)._Impnorm))
                    {
                        lcmensaje = lcmensaje + lcSaltoLinea + "  - Impresora normal";
                        lcSaltoLinea = Environment.NewLine;
                    }

                    if (String.IsNullOrWhiteSpace(((ConfTerminal)_ewMante)._Imptick))
                    {
                        lcmensaje = lcmensaje + lcSaltoLinea + "  - Impresora de tickets";

                        if (lcSaltoLinea != "")
                        {
                            lcempezar_campo = "los campos:";
                        }

                        lcSaltoLinea = Environment.NewLine;
                    }

                // The kitchen printer is required only when the restaurant variable is set, which
                // the constructor also uses for its label's visibility.
                if ( Convert.ToBoolean(S50._GetVariable("wl_Restau")) && (String.IsNullOrWhiteSpace(((ConfTerminal)_ewMante)._Imp_Coci)))
                    {
                        lcmensaje = lcmensaje + lcSaltoLinea + "  - Impresora cocina";

                        if (lcSaltoLinea != "")
                        {
                            lcempezar_campo = "los campos:";
                        }

                        lcSaltoLinea = Environment.NewLine;
                    }

                    // A non-empty list means at least one required printer is missing.
                    if (!string.IsNullOrWhiteSpace(lcmensaje))
                    {
                        lcmensaje = "No tiene activada la opción 'Heredar la configuración de la caja activa'. Debe cumplimentar " + lcempezar_campo + Environment.NewLine + Environment.NewLine + lcmensaje;

                    FUNCTIONS._MessageBox(lcmensaje, "Guardar terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Climbs ewTabPage, ewtabcontrol, TabPage and TabControl and selects both tab
                    // levels so the user sees this tab. Any other parent chain makes a cast throw.
                    ewTabPage ltp = (ewTabPage)Parent;
                    ewtabcontrol le_tc = (ewtabcontrol)ltp.Parent;
                    TabPage tp = (TabPage)le_tc.Parent;
                    ((TabControl)tp.Parent).SelectedTab = tp;
                    le_tc.SelectedTab = ltp;

                    // These checks read each textbox's _Codigo rather than the terminal property.
                    // Focus goes to the first empty field in the order normal, ticket, kitchen,
                    // because each later field is focused only when the earlier ones hold a value.
                    if (String.IsNullOrWhiteSpace(txtImpnorm._Codigo))
                    {
                        BindingContext.UpdateBinding(FormMante.BindingContext, txtImpnorm.DataBindings["_Codigo"]);  
                        txtImpnorm.Focus();
                        FormMante._SetError_OnControl("_Impnorm", "Debe cumplimentar el campo impresora normal.");
                    }

                    if (String.IsNullOrWhiteSpace(txtImptick._Codigo))
                    {
                        BindingContext.UpdateBinding(FormMante.BindingContext, txtImptick.DataBindings["_Codigo"]); 
                        if (!String.IsNullOrWhiteSpace(txtImpnorm._Codigo))
                        {
                            txtImptick.Focus();
                        }
                        FormMante._SetError_OnControl("_Imptick", "Debe cumplimentar el campo impresora de tickets.");
                    }

                    // Kitchen printer: re-bind, focus only if both earlier printers are filled,
                    // then flag the error.
                    if (Convert.ToBoolean(S50._GetVariable("wl_Restau")) && (String.IsNullOrWhiteSpace(txtImp_Coci._Codigo)))
                    {
                        BindingContext.UpdateBinding(FormMante.BindingContext, txtImp_Coci.DataBindings["_Codigo"]);
                        if (!String.IsNullOrWhiteSpace(txtImpnorm._Codigo) && !String.IsNullOrWhiteSpace(txtImptick._Codigo) )
                        {
                            txtImp_Coci.Focus();
                        }
                        FormMante._SetError_OnControl("_Imp_Coci", "Debe cumplimentar el campo impresora cocina.");
                    }

                    tlCorrecto = false;
                    }
                }

                return tlCorrecto;
        }

        /// <summary>
        /// /Función con la que se bloquean o desbloquean los controles.
        /// </summary>
        /// <param name="tlReadOnly">Propiedad ReadOnly. Establece si el control es modificable o no. True -> NO es modificable. False-> SI es modificable.</param>
        public void _BloquearControles(bool tlReadOnly)
        {
            // Plain controls use Enabled; the printer and connection controls expose their own
            // _ReadOnly, which takes the inverse value.
            ewcheckboxHerconftpv.Enabled = !tlReadOnly;
            txtImptick._ReadOnly = tlReadOnly;
            txtImpnorm._ReadOnly = tlReadOnly;
            txtImp_Coci._ReadOnly = tlReadOnly;
            ewcomboboxCash.Enabled = !tlReadOnly;
            cmbConexionCajon._ReadOnly = tlReadOnly;
            cmbConexionDisplay._ReadOnly = tlReadOnly;
            btCashConfig1.Enabled = !tlReadOnly;
            ewbuttonBascula.Enabled = !tlReadOnly;
        }

        #endregion
        #region Eventos de los controles

        private void ewcheckboxHerconftpv_CheckedChanged(object sender, EventArgs e)
        {
            // Printer and connection fields are hidden while the configuration is inherited.
            ewpanelConf.Visible = !((ewcheckbox)sender).Checked;
        }

        #endregion
        #region Funciones Privadas
        private void ConfigurarComboCash()
        {
            // DataSource is set first; "nombre" is shown and "codigo" is the value bound to
            // _Idncash.
            ewcomboboxCash.DataSource = Terminal._Cash;
            ewcomboboxCash.DisplayMember = "nombre";
            ewcomboboxCash.ValueMember = "codigo";
        }
        #endregion

        #region Eventos del btCashConfig

        private void BtCashConfig1__Click_Before(ref bool tlOk)
        {
            // Cancels when the IDNCASH stored for this terminal in the COMUNES database is 0 or
            // the combo's value is 0, so a drawer chosen but not yet saved still blocks access. A
            // null SelectedValue converts to 0.
            if (Convert.ToInt32(DB.SQLValor("TERMINAL", "CODIGO", _ewMante._Codigo, "IDNCASH", "COMUNES")) == 0 ||
                Convert.ToInt16(ewcomboboxCash.SelectedValue) == 0)
            {
                string lcMensaje = "";
                // Viewing a record only reports that no drawer is set; in other states the user is
                // told to select one and accept the terminal first.
                if (Terminal._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    lcMensaje = "No se ha seleccionado ningún cajón inteligente.";
                }
                else
                {
                    lcMensaje = "Debe seleccionar un cajón inteligente en el desplegable y aceptar la creación del terminal actual para poder acceder a su configuración.";
                }
                FUNCTIONS._MessageBox(lcMensaje, "Configuración cajón", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clearing the flag stops the button's Click from going ahead.
                tlOk = false;
            }
        }

        private void BtCashConfig1_Click(object sender, EventArgs e)
        {
            // While editing, Cashxml is re-read from the database so Terminal holds the value
            // stored there.
            if (Terminal._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                Terminal._Cashxml = DB.SQLValor("Terminal", "Codigo", Terminal._Codigo, "Cashxml", "COMUNES").ToString();
            }
        }

        #endregion

        /// <summary>
        /// Opens the scale settings for a saved terminal; new records are rejected because the
        /// dialog needs the terminal's code.
        /// </summary>
        private void ewbuttonBascula_Click(object sender, EventArgs e)
        {
            // Registro en EntrandoNuevo
            if (Terminal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                FUNCTIONS._MessageBox("Debe guardar el registro antes de configurar la báscula.", "Configuración báscula", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            frmBasculaConfig lfrmBasculaConfig = new frmBasculaConfig(Convert.ToString(Terminal._Codigo));
            // The dialog is shown only when the form reports _showDialog as true.
            if (lfrmBasculaConfig._showDialog)
            {
                lfrmBasculaConfig._ShowDialog();

                if (lfrmBasculaConfig.DialogResult == DialogResult.OK)
                {
                    // The scale XML is copied into Terminal only in edit mode, after the dialog
                    // returned OK.
                    if (Terminal._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                    {
                        Terminal._Bascula = lfrmBasculaConfig._Bascula._Xml;
                    }
                }
            }
        }
    }
}
