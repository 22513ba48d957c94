/*
 * Lets the user switch on a shared calendar and associate or release the email account behind it,
 * keeping all state in one CalendarClass instance. Each time the control becomes visible, it binds
 * the read-only email box to the calendar's registered email, copies the registered flag into the
 * check box and enables the email panel and buttons to match. Ticking the box writes the flag back
 * to the calendar and may show an informative dialog. The two buttons register or unregister
 * through the calendar and then refresh the binding and button states. The hosting form calls
 * _Accept and _Cancel to settle or roll back the configuration.
 */
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.o365.UserControls
{
    public partial class RecorderSharedCalendar : UserControl, IRecorderSharedCalendarUC
    {
        public string _WebInfo { get; set; }
        public string _WebActivar { get; set; }

        /// <summary>
        /// Holds the state the whole control shows: the email box is data-bound to its
        /// _RegisteredSharedEmail, and the check box mirrors its _RegisteredShareCalendar.
        /// </summary>
        private CalendarClass _oCalendar = new CalendarClass(true);
        private bool _InitChecked;
        private string _InitMail = "";

        public RecorderSharedCalendar()
        {
            InitializeComponent();
            // Convert.ToString turns a null global value into an empty string, so the text still
            // builds when the product name is unset.
            _oChkCalCompartido.Text = "Activar calendario compartido " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
            FUNCTIONS._Cambiar_AutoScaleMode(this, AutoScaleMode.None, true);
            _oCalendar._Name = "Calendario " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
            this._obtInfo.Image = brinoria.images.Properties.Resources.info_16;
            this.PaddingChanged += new EventHandler(RecorderSharedCalendar_PaddingChanged);
        }
        public void _SetInitState()
        {
            _InitChecked = _oCalendar._RegisteredShareCalendar;
            _InitMail = _oCalendar._RegisteredSharedEmail;
        }

        /// <summary>
        /// Acts only when the flag is on but no email is associated. With a form, answering No sets
        /// the form's DialogResult to None and returns false. Any other answer, or having no form,
        /// clears the flag and returns true. Every other case returns true unchanged.
        /// </summary>
        public bool _Accept(brinoria.formul.FormBase toForm = null)
        {
            bool accept = true;
            if (_oCalendar._RegisteredShareCalendar && String.IsNullOrWhiteSpace(_oCalendar._RegisteredSharedEmail))
            {
                if (toForm != null)
                {
                    if (toForm._MessageBox("No se ha completado la configuración del apartado 'Outlook' para Microsoft 365 teniendo activada la opción de 'Activar calendario compartido " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + "'. " + Environment.NewLine +
                                            "Debe asociar una cuenta de correo electrónico para finalizar el proceso, en caso de no informar la cuenta de correo se deshabilitará la opción de calendario compartido " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + "." + Environment.NewLine + Environment.NewLine + "¿ Desea continuar ?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button1, DialogResult.Cancel) == DialogResult.No)
                    {
                        toForm.DialogResult = DialogResult.None;
                        accept = false;
                    }
                    else
                    {
                        _oCalendar._RegisteredShareCalendar = false;
                        accept = true;
                    }
                }
                else
                {
                    _oCalendar._RegisteredShareCalendar = false;
                    accept = true;
                }

            }
            return accept;
        }
        public void _Cancel()
        {
            _oCalendar._RestoreSharedBackupData();
        }
        public void _DiscardChanges()
        { }

        public void _SetDockStyle(DockStyle estilo)
        {            
            _oFlowPpal.Dock = estilo;
        }

        /// <summary>
        /// Keeps the control from shrinking below its content plus padding; with a preferred size
        /// of 515x150 and padding 10 on each side, the minimum becomes 535x170.
        /// </summary>
        private void RecorderSharedCalendar_PaddingChanged(object sender, EventArgs e)
        {
            this.MinimumSize = new Size(this.PreferredSize.Width + this.Padding.Left + this.Padding.Right, 
                                        this.PreferredSize.Height + this.Padding.Top + this.Padding.Bottom);
        }

        /// <summary>
        /// Runs on every visibility change, hiding included, so bindings and enabled states are
        /// refreshed each time.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (!DesignMode)
            {
                Crear_bindings();

                // Passing false skips the informative dialog, since the checked state here comes
                // from the calendar and not from the user.
                _Bloquear_Controles(false);

                // Removing before adding leaves a single subscription however often visibility
                // changes. On the first call the handler is not yet attached when Crear_bindings
                // sets Checked.
                _oChkCalCompartido.CheckedChanged -= _oChkCalCompartido_CheckedChanged;
                _oChkCalCompartido.CheckedChanged += _oChkCalCompartido_CheckedChanged;
            }

        }

        /// <summary>
        /// The first call creates the binding and later calls re-read it. This makes the text
        /// reflect a register or unregister that changed the calendar's email.
        /// </summary>
        private void Crear_bindings()
        {
            if (txtboxEmail.DataBindings["Text"] != null)
            {
                var _Binding = txtboxEmail.DataBindings["Text"];
                _Binding.ReadValue();
            }
            else
            {
                txtboxEmail.DataBindings.Add("Text", _oCalendar, "_RegisteredSharedEmail", true);
            }
            

            _oChkCalCompartido.Checked = _oCalendar._RegisteredShareCalendar;
        }

        private void btAcceder_Click(object sender, EventArgs e)
        {
            if (FUNCTIONS.InternetOk())
            {
                // The login notice is shown only when no account is associated yet.
                if (String.IsNullOrWhiteSpace(_oCalendar._RegisteredSharedEmail))
                {
                    FUNCTIONS._MessageBox("Se procederá al login en Outlook, recuerde que se deben conceder los permisos solicitados para poder operar correctamente", "Aviso importante", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                _oCalendar._RegisterSharedCalendar();
                Crear_bindings();

                Check_register_buttons();
            }
            else
                FUNCTIONS._MessageBox("No hay conexión a internet", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Abort, true, "");
        }

        private void btReset_Click(object sender, EventArgs e)
        {
            _oCalendar._UnregisterSharedCalendar();
            Crear_bindings();

            Check_register_buttons();
        }


        private void _oChkCalCompartido_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null)
                _Bloquear_Controles();
        }

        /// <summary>
        /// If the user cancels the dialog, the box is unchecked. That raises CheckedChanged again
        /// and reruns this method, which clears the calendar flag and disables the panels.
        /// </summary>
        private void _Bloquear_Controles(bool tlUserChoice = true)
        {
            var _Activado = _oChkCalCompartido.Checked;

            _oPanelEmail.Enabled = _Activado;
            _oFlowBotones.Enabled = _Activado;

            if (_Activado)
                Check_register_buttons();

            // The flag is written before the dialog, so the re-entrant call from a cancel can
            // overwrite it with false.
            _oCalendar._RegisteredShareCalendar = _Activado;
            if (_Activado && tlUserChoice)
            {
                var toMessage = new frmInformativo(false);
                toMessage._Web = _WebActivar;
                if (toMessage.ShowDialog() == DialogResult.Cancel)
                {
                    _oChkCalCompartido.Checked = false;
                }
            }
        }

        /// <summary>
        /// Exactly one button is enabled: Asociar when no email is registered, Liberar when one is.
        /// </summary>
        private void Check_register_buttons()
        {
            btAcceder.Enabled = String.IsNullOrWhiteSpace(_oCalendar._RegisteredSharedEmail);
            btReset.Enabled = !String.IsNullOrWhiteSpace(_oCalendar._RegisteredSharedEmail);
        }

        private void _obtInfo_Click(object sender, EventArgs e)
        {
            var toMessage = new frmInformativo(true);
            toMessage._Web = _WebInfo;
            toMessage.ShowDialog();


        }
    }
}
