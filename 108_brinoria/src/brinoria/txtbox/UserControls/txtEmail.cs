/*
 * Pairs a text box holding one or more e-mail addresses, separated by ';', with a button that
 * hands them to SendMail to open a mail message. Entering the box stores its text in _cOldValue.
 * Leaving it validates the text only if it changed and _ValidarEmail is on; on failure it warns
 * through the host FormBase and returns focus to the box. Each layout pass runs _Resize, which
 * copies the chosen font to both children and places the button to the right of the box. The
 * public properties forward their values to the two child controls.
 */
using brinoria.db;
using brinoria.ewbase.Clases;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtEmail : System.Windows.Forms.UserControl
    {
        #region definiciones
        /// <summary>
        /// Kept here and copied onto the children only in _Resize, so a new font appears on the
        /// next layout pass.
        /// </summary>
        Font _oFont = new Font("Segoe UI", 9.5f);

        private bool _lAplicarEstilos = true;
        private bool _lValidarEmail = true;
        /// <summary>
        /// Looked up through FindForm each time a message is needed. It stays null when the host is
        /// not a FormBase, and then no message is shown.
        /// </summary>
        private brinoria.formul.FormBase _frmMessagebox;
        /// <summary>
        /// Text at the moment the box gained focus. Leave skips validation when the text is
        /// unchanged.
        /// </summary>
        private string _cOldValue;
        bool _bReadOnly = false;
        bool _lTactil;
        private bool _lForzarEnviarActivado = false;
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewtextbox ewtxtEmail;
        private brinoria.objetos.ewbutton ewbtEmail;
        #endregion definiciones

        #region propiedades

        public int _MaxLength
        {
            get
            {
                return this.ewtxtEmail.MaxLength;
            }
            set
            {
                // Negative lengths are ignored and the previous limit is kept.
                if (value >= 0)
                {
                    this.ewtxtEmail.MaxLength = value;
                }

            }
        }

        [System.ComponentModel.Category("Varios"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("Bloquea/desbloquea todos los controles")]
        public bool _ReadOnly
        {
            get
            {
                return _bReadOnly;
            }
            set
            {
                // Only the text box becomes read-only; the send button stays usable.
                _bReadOnly = value;
                this.ewtxtEmail.ReadOnly = _bReadOnly;
            }

        }

        public string _Web
        {
            get
            {
                return this.ewtxtEmail.Text;
            }
            set
            {
                this.ewtxtEmail.Text = value;
            }
        }

        [System.ComponentModel.Category("Varios"),
        System.ComponentModel.Description("Fuente a utilizar en cualquier texto dentro del txtEmail")]
        public Font _Font
        {
            get
            {
                return _oFont;
            }
            set
            {
                // Null is ignored. The new font reaches the children at the next _Resize.
                if (value != null && value != null && _oFont != value)
                {
                    _oFont = value;
                }
            }
        }

        [System.ComponentModel.DisplayName("Aplicar estilos"),
        System.ComponentModel.Category("Varios_Apariencia"),
        System.ComponentModel.DefaultValue(true),
        System.ComponentModel.Description("Aplicar estilos visuales al control.")]
        public bool _AplicarEstilos
        {
            get { return _lAplicarEstilos; }
            set
            {
                _lAplicarEstilos = value;
                ewbtEmail._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                ewtxtEmail._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }

        /// <summary>
        /// Establece el valor de si el control debe utilizarse de forma táctil
        /// </summary>
        [System.ComponentModel.Category("Varios"),
        System.ComponentModel.DefaultValue(false), System.ComponentModel.Description("Utilizar el control de forma tactil")]
        public bool _Tactil
        {
            get { return _lTactil; }
            set
            {
                _lTactil = value;
                //Si el textbox es táctil establecemos el valor al textbox

                ewtxtEmail._Tactil = value;
                ewbtEmail._Tactil = value;

            }
        }

        /// <summary>
        /// Permite establecer el control como activado porque contiene datos que es necesario enviar.
        /// </summary>
        public bool _ForzarEnviarActivado
        {
            get { return _lForzarEnviarActivado; }
            set
            {

                _lForzarEnviarActivado = value;
                // Setting false changes only the flag. Setting true on a disabled control enables
                // it but keeps the text box disabled, so the stored addresses can be sent but not
                // edited.
                if (_lForzarEnviarActivado)
                {
                    if (!Enabled)
                    {
                        Enabled = true;
                        //Forzamos que el textbox se quede bloqueado.
                        ewtxtEmail.Enabled = false;
                    }

                    //El botón sí se activa.
                    ewbtEmail.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Validar cuenta de email
        /// </summary>
        [System.ComponentModel.Category("Varios"),
        System.ComponentModel.DefaultValue(true), System.ComponentModel.Description("Validar cuenta de email")]
        public bool _ValidarEmail
        {
            get { return _lValidarEmail; }
            set { _lValidarEmail = value; }
        }

        /// <summary>
        /// Obtiene el textbox para maniobrar sobre él
        /// </summary>
        public brinoria.objetos.ewtextbox _GetTxtBox
        {
            get { return ewtxtEmail; }
        }

        #endregion propiedades

        #region constructor
        public txtEmail()
        {
            InitializeComponent();

            // The image is assigned after InitializeComponent because the button exists only once
            // that has run.
            ewbtEmail.Image = global::brinoria.images.Properties.Resources.email_16;

            this.Layout += txtEmail_Layout;
        }
        #endregion constructor

        #region eventos

        private void txtEmail_Layout(object sender, LayoutEventArgs e)
        {
            _Resize();
        }

        private void ewbtEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // IsNullOrEmpty lets whitespace through, so a box holding only spaces still
                // reaches _Enviar_Email.
                if (String.IsNullOrEmpty(this.ewtxtEmail.Text))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Debe haber una dirección email informada para poder enviar el correo electrónico.",
                        "Enviar correo electrónico",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);

                    return;
                }

                _Enviar_Email(this.ewtxtEmail.Text);

            }
            catch (System.Exception)
            {
                // Any failure is reported as a missing mail client. If the host form is not a
                // FormBase, no message is shown.
                _frmMessagebox = this.FindForm() as formul.FormBase;
                if (_frmMessagebox != null) _frmMessagebox._MessageBox("Se ha producido un error al intentar enviar el correo. Revise que tenga un cliente de correo instalado en su terminal.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Empty or whitespace input counts as valid, so a blank box passes. Otherwise each ';'
        /// piece must parse as a MailAddress whose address equals the trimmed piece, and the loop
        /// stops at the first failure.
        /// </summary>
        private bool IsValidEmail(string tcEmail = "")
        {

            bool lbOk = false;

            if (string.IsNullOrEmpty(tcEmail) || string.IsNullOrWhiteSpace(tcEmail))
                return true;


            var emailArr = tcEmail.Split(';');
            if (emailArr.Length == 0)
                emailArr[0] = tcEmail;

            foreach (var item in emailArr)
            {
                try
                {
                    var email = new System.Net.Mail.MailAddress(item);
                    // The equality test rejects input that parses but carries more than a bare
                    // address, such as a display name with the address in angle brackets.
                    lbOk = email.Address.Trim() == item.Trim();
                }
                catch
                {
                    lbOk = false;
                }
                //Si algún email es incorrecto salimos retornando false.
                if (!lbOk)
                    break;
            }

            return lbOk;
        }

        /// <summary>
        /// Envía el email informado
        /// </summary>
        /// <param name="tcEmail"></param>
        public void _Enviar_Email(string tcEmail = "")
        {
            // abrimos el cliente de correo
            SendMail oSendMail = new SendMail();

            // Text containing ';' is split by SendMail itself. A single address is trimmed and
            // added.
            if (tcEmail.Contains(";"))
            {
                oSendMail._StringToEmails(tcEmail, ';');
            }
            else
            {
                oSendMail._AddEmail(tcEmail.Trim());
            }

            bool lbOk = oSendMail._Send("", "", "");

            // A failed send without an error message shows nothing.
            if (!lbOk && !string.IsNullOrWhiteSpace(oSendMail._Error_Message))
            {
                brinoria.functions.FUNCTIONS._MessageBox(oSendMail._Error_Message,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error,
                                                        MessageBoxDefaultButton.Button1,
                                                        DialogResult.OK,
                                                        true, "");
            }
        }

        private void ewtxtEmail_Enter(object sender, EventArgs e)
        {
            _cOldValue = ewtxtEmail.Text;
        }

        private void ewtxtEmail_Leave(object sender, EventArgs e)
        {
            // Validation runs only when the text changed since Enter, so leaving an untouched
            // invalid value does not warn again.
            if (_lValidarEmail && ewtxtEmail.Text != _cOldValue && !IsValidEmail(ewtxtEmail.Text))
            {
                _frmMessagebox = this.FindForm() as formul.FormBase;
                if (_frmMessagebox != null)
                {
                    string mensajeEmailsPersonalizado = "";
                    // A comma suggests an attempt at a comma-separated list, so the warning adds
                    // that ';' is the separator.
                    if (ewtxtEmail.Text.Contains(','))
                        mensajeEmailsPersonalizado = "Si desea introducir más de una dirección email debe separarlas por ;";

                    _frmMessagebox._MessageBox($"La dirección de correo introducida no es correcta.{(!string.IsNullOrWhiteSpace(mensajeEmailsPersonalizado) ? Environment.NewLine + Environment.NewLine + mensajeEmailsPersonalizado : "")}", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                // Focus returns to the box even when no FormBase is found to show the warning.
                ewtxtEmail.Focus();
            }
        }

        /// <summary>
        /// Establece el tooltip del botón de envío de email.
        /// </summary>
        /// <param name="tcTooltip"></param>
        public void _SetToolTipButton(string tcTooltip)
        {
            ewbtEmail._Tooltip = tcTooltip;
        }

        #endregion eventos

        #region métodos
        private void _Resize()
        {
            if (ewtxtEmail.Font != _oFont)
            {
                ewtxtEmail.Font = _oFont;
            }
            if (ewbtEmail.Font != _oFont)
            {
                ewbtEmail.Font = _oFont;
            }

            ewtxtEmail.Top = 0;
            ewtxtEmail.Left = 0;
            // Example with the designer sizes: a 240-pixel control and a 24-pixel button give a
            // box 240 - 24 - 2 - 4 = 210 wide, with the button at left 213.
            ewtxtEmail.Width = Width - ewbtEmail.Width - 2 - 4;
            // The button sits one pixel above the box and is two pixels taller, and the control is
            // one pixel taller than the box. With a 22-pixel box that makes the button 24 and the
            // control 23.
            ewbtEmail.Top = -1;
            ewbtEmail.Left = ewtxtEmail.Left + ewtxtEmail.Width + 3;
            ewbtEmail.Height = ewtxtEmail.Height + 2;
            Height = ewtxtEmail.Height + 1;
        }

        #endregion métodos

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes 
        /// <summary>
        /// Places the box at the left and the send button to its right, outside the tab order, and
        /// wires the Enter, Leave and Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtxtEmail = new brinoria.objetos.ewtextbox();
            this.ewbtEmail = new brinoria.objetos.ewbutton();
            this.SuspendLayout();
            // 
            // ewtxtEmail
            // 
            this.ewtxtEmail._CanChangeStyle = false;
            this.ewtxtEmail._NoMostrarTecladoTactil = false;
            this.ewtxtEmail._PasswordChar = '\0';
            this.ewtxtEmail._SoloNumeros = false;
            this.ewtxtEmail._Tactil_Teclat_Numeric = false;
            this.ewtxtEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtEmail.Location = new System.Drawing.Point(0, 0);
            this.ewtxtEmail.Name = "ewtxtEmail";
            this.ewtxtEmail.Size = new System.Drawing.Size(212, 22);
            this.ewtxtEmail.TabIndex = 3;
            this.ewtxtEmail.Enter += new System.EventHandler(this.ewtxtEmail_Enter);
            this.ewtxtEmail.Leave += new System.EventHandler(this.ewtxtEmail_Leave);
            // 
            // ewbtEmail
            // 
            this.ewbtEmail._Tooltip = "Enviar email";
            this.ewbtEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtEmail.Location = new System.Drawing.Point(214, 0);
            this.ewbtEmail.Name = "ewbtEmail";
            this.ewbtEmail.Size = new System.Drawing.Size(24, 20);
            this.ewbtEmail.TabIndex = 4;
            this.ewbtEmail.TabStop = false;
            this.ewbtEmail.UseVisualStyleBackColor = true;
            this.ewbtEmail.Click += new System.EventHandler(this.ewbtEmail_Click);
            // 
            // txtEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ewtxtEmail);
            this.Controls.Add(this.ewbtEmail);
            this.Name = "txtEmail";
            this.Size = new System.Drawing.Size(240, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Código generado por el Diseñador de componentes
        #endregion
    }
}
