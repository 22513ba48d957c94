/*
 * Edits the client-portal email and password tied to a Sage 50 user, and checks them.
 * _ModoAsistente makes the control read and write the CfgPortalCli held by its parent
 * FormAsistentePortal. Outside that mode, _Load builds a separate CfgUser. _ModoRestablecer locks
 * the email field and leaves the password empty. Both flags should be set before _Load, because
 * _Load and _ReadOnly read them. In assistant mode, leaving a changed email field checks whether
 * another user already has that name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using gardenix.portalcli.Visual.Forms;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using gardenix.portalcli.Negocio.Clases;


namespace gardenix.portalcli.Visual.UserControls
{
    public class UserUsuarioPortal : UserControl
    {
        private IContainer components = null;
        private ewtextbox txtPasswordUsuarioPortal;
        private ewlabel lblPasswordUsuarioPortal;
        private ewtextbox txtUsuarioPortal;
        private ewlabel lblUsuarioPortal;

        private void InitializeComponent()
        {
            txtPasswordUsuarioPortal = new ewtextbox();
            lblPasswordUsuarioPortal = new ewlabel();
            txtUsuarioPortal = new ewtextbox();
            lblUsuarioPortal = new ewlabel();
            SuspendLayout();
            // 
            // txtPasswordUsuarioPortal
            // 
            txtPasswordUsuarioPortal._CanChangeStyle = false;
            txtPasswordUsuarioPortal._DescripcionError = "";
            txtPasswordUsuarioPortal._DescripcionOpcional = null;
            txtPasswordUsuarioPortal._EditMode = false;
            txtPasswordUsuarioPortal._ErrorValidation = false;
            txtPasswordUsuarioPortal._EsOpcionalConfigUser = false;
            txtPasswordUsuarioPortal._NoMostrarTecladoTactil = false;
            txtPasswordUsuarioPortal._PasswordChar = '.';
            txtPasswordUsuarioPortal._PermitirConfigUser = true;
            txtPasswordUsuarioPortal._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            txtPasswordUsuarioPortal._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtPasswordUsuarioPortal._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txtPasswordUsuarioPortal._SoloNumeros = false;
            txtPasswordUsuarioPortal._Tactil_Teclat_Numeric = false;
            txtPasswordUsuarioPortal._Tooltip = "";
            txtPasswordUsuarioPortal._UsuarioPermiteConfigUser = false;
            txtPasswordUsuarioPortal.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtPasswordUsuarioPortal.Font = new Font("Segoe UI", 9.5F);
            txtPasswordUsuarioPortal.Location = new Point(181, 43);
            txtPasswordUsuarioPortal.Name = "txtPasswordUsuarioPortal";
            txtPasswordUsuarioPortal.PasswordChar = '.';
            txtPasswordUsuarioPortal.Size = new Size(300, 24);
            txtPasswordUsuarioPortal.TabIndex = 28;
            // 
            // lblPasswordUsuarioPortal
            // 
            lblPasswordUsuarioPortal._Localizacion = LocalizacionOpcion.SinLocalizacion;
            lblPasswordUsuarioPortal._PropiedadesDeEstilos._AplicarEstilos = false;
            lblPasswordUsuarioPortal.AutoSize = true;
            lblPasswordUsuarioPortal.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPasswordUsuarioPortal.Location = new Point(4, 46);
            lblPasswordUsuarioPortal.Name = "lblPasswordUsuarioPortal";
            lblPasswordUsuarioPortal.Size = new Size(77, 17);
            lblPasswordUsuarioPortal.TabIndex = 30;
            lblPasswordUsuarioPortal.Text = "Contraseña:";
            // 
            // txtUsuarioPortal
            // 
            txtUsuarioPortal._CanChangeStyle = false;
            txtUsuarioPortal._DescripcionError = "";
            txtUsuarioPortal._DescripcionOpcional = null;
            txtUsuarioPortal._EditMode = false;
            txtUsuarioPortal._ErrorValidation = false;
            txtUsuarioPortal._EsOpcionalConfigUser = false;
            txtUsuarioPortal._NoMostrarTecladoTactil = false;
            txtUsuarioPortal._PasswordChar = '\0';
            txtUsuarioPortal._PermitirConfigUser = true;
            txtUsuarioPortal._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            txtUsuarioPortal._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtUsuarioPortal._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txtUsuarioPortal._SoloNumeros = false;
            txtUsuarioPortal._Tactil_Teclat_Numeric = false;
            txtUsuarioPortal._Tooltip = "";
            txtUsuarioPortal._UsuarioPermiteConfigUser = false;
            txtUsuarioPortal.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtUsuarioPortal.Font = new Font("Segoe UI", 9.5F);
            txtUsuarioPortal.Location = new Point(181, 6);
            txtUsuarioPortal.MaxLength = 150;
            txtUsuarioPortal.Name = "txtUsuarioPortal";
            txtUsuarioPortal.Size = new Size(300, 24);
            txtUsuarioPortal.TabIndex = 27;
            // 
            // lblUsuarioPortal
            // 
            lblUsuarioPortal._Localizacion = LocalizacionOpcion.SinLocalizacion;
            lblUsuarioPortal._PropiedadesDeEstilos._AplicarEstilos = false;
            lblUsuarioPortal.AutoSize = true;
            lblUsuarioPortal.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblUsuarioPortal.Location = new Point(4, 9);
            lblUsuarioPortal.Name = "lblUsuarioPortal";
            lblUsuarioPortal.Size = new Size(169, 17);
            lblUsuarioPortal.TabIndex = 29;
            lblUsuarioPortal.Text = "Email usuario portal cliente:";
            // 
            // UserUsuarioPortal
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(txtPasswordUsuarioPortal);
            Controls.Add(lblPasswordUsuarioPortal);
            Controls.Add(txtUsuarioPortal);
            Controls.Add(lblUsuarioPortal);
            Font = new Font("Sage UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "UserUsuarioPortal";
            Size = new Size(488, 75);
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Outside assistant mode this is null. In assistant mode the control must sit on a
        /// FormAsistentePortal, or the cast fails.
        /// </summary>
        private CfgPortalCli _oPortalCli => !_lModoAsistente ? null : ((FormAsistentePortal)FindForm())._PortalCli;

        private bool _lModoRestablecer;
        public bool _ModoRestablecer
        {
            get { return _lModoRestablecer; }
            set { _lModoRestablecer = value; }
        }
        private bool _lModoAsistente;
        public bool _ModoAsistente
        {
            get { return _lModoAsistente; }
            set { _lModoAsistente = value; }
        }

        /// <summary>
        /// Setting either label re-aligns both text boxes to the wider label.
        /// </summary>
        public string _LabelUsuario { set { lblUsuarioPortal.Text = value; RevisarVisual(); } }
        public string _LabelPassword { set { lblPasswordUsuarioPortal.Text = value; RevisarVisual(); } }

        /// <summary>
        /// Both values are trimmed, so text made only of spaces reads as empty.
        /// </summary>
        public string _UsuarioPortal => txtUsuarioPortal.Text.Trim();
        public string _PasswordUsuarioPortal => txtPasswordUsuarioPortal.Text.Trim();

        public UserUsuarioPortal()
        {
            InitializeComponent();
            if(!DesignMode) { Constructor(); }
        }

        private void Constructor()
        {
            // Replaces the designer's '.' mask; skipped at design time.
            txtPasswordUsuarioPortal.PasswordChar = '●';
            SuscripcionEventos();
        }

        /// <summary>
        /// With no user given, the current PORTALCLI._Usuario is used. Assistant mode loads into
        /// the shared _oPortalCli._CfgUser; otherwise a local CfgUser is created and then
        /// discarded.
        /// </summary>
        public void _Load(string tcUsuarioSage50 = "")
        {
            CfgUser oCfgUser = null;

            if(string.IsNullOrWhiteSpace(tcUsuarioSage50))
            {
                tcUsuarioSage50 = PORTALCLI._Usuario.Trim();
            }

            if (_lModoAsistente)
            {
                _oPortalCli._CfgUser._Load(tcUsuarioSage50);
            }
            else
            {
                oCfgUser = new CfgUser(tcUsuarioSage50);
            }

            txtUsuarioPortal.Text = _lModoAsistente ? _oPortalCli._CfgUser._UsuarioPortal.Trim() : oCfgUser._UsuarioPortal.Trim();
            // If an email is stored, the password box gets the placeholder "XXXXXXXX". The real
            // password is never loaded. In reset mode the box stays empty so a new password must
            // be typed.
            txtPasswordUsuarioPortal.Text = !string.IsNullOrWhiteSpace(txtUsuarioPortal.Text) && !_lModoRestablecer ? "XXXXXXXX" : "";

            _ReadOnly(false);
        }

        public void _ReadOnly(bool tlReadOnly)
        {
            // Reset mode keeps the email read-only whatever argument is passed.
            txtUsuarioPortal.ReadOnly = tlReadOnly || _lModoRestablecer;
            txtPasswordUsuarioPortal.ReadOnly = tlReadOnly;
        }

        public bool _Valid()
        {
            // The "XXXXXXXX" placeholder is not blank, so it passes this check.
            if (string.IsNullOrWhiteSpace(_UsuarioPortal) || string.IsNullOrWhiteSpace(_PasswordUsuarioPortal))
            {
                FUNCTIONS._MessageBox("Para poder seguir con el asistente debe indicar el Usuario del portal del cliente y/o contraseña.", "Asistente de configuración", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                return false;
            }

            return true;
        }

        private void RevisarVisual()
        {
            // Example: with label widths 169 and 77, the offset is 189. Both boxes then start at 4
            // + 189 = 193.
            int lnTxtLeft = Math.Max(lblUsuarioPortal.Width, lblPasswordUsuarioPortal.Width) + 20;

            txtUsuarioPortal.Left = (lblUsuarioPortal.Left + lnTxtLeft);
            txtPasswordUsuarioPortal.Left = (lblUsuarioPortal.Left + lnTxtLeft);
        }

        #region Eventos

        private void SuscripcionEventos()
        {
            // This runs from the constructor, before any caller can set _ModoRestablecer. At that
            // point the flag is false, so the focus handlers are attached.
            if(!_lModoRestablecer)
            {
                txtUsuarioPortal.GotFocus += TxtUsuarioPortal_GotFocus;
                txtUsuarioPortal.LostFocus += TxtUsuarioPortal_LostFocus;
            }
        }

        //Método que cancela la suscripción de los eventos
        private void CancelarSuscripcionEventos()
        {
            if (!_lModoRestablecer)
            {
                txtUsuarioPortal.GotFocus -= TxtUsuarioPortal_GotFocus;
                txtUsuarioPortal.LostFocus -= TxtUsuarioPortal_LostFocus;
            }
        }

        private void TxtUsuarioPortal_GotFocus(object sender, EventArgs e)
        {
            // Stores the text on entry so that leaving the field can tell whether it changed.
            txtUsuarioPortal.Tag = txtUsuarioPortal.Text;
        }

        private void TxtUsuarioPortal_LostFocus(object sender, EventArgs e)
        {
            if (!_lModoAsistente)
            {
                return;
            }

            // A read-only field, or text that is unchanged after trimming, skips the duplicate
            // check.
            if(txtUsuarioPortal.ReadOnly || Convert.ToString(txtUsuarioPortal.Tag).Trim() == txtUsuarioPortal.Text.Trim())
            {
                return;
            }

            // Blank text is not checked. A name that is already in use is cleared and focus
            // returns to the field.
            if(!string.IsNullOrWhiteSpace(txtUsuarioPortal.Text) && _oPortalCli._CfgUser._UsuarioPortalUsado(txtUsuarioPortal.Text))
            {
                FUNCTIONS._MessageBox("El nombre de usuario del portal del cliente que has introducido ya está asignado a otro usuario de Sage 50, introduce "
                    + "otro nombre de usuario o contacta con tu despacho para que te proporcione unas credenciales nuevas para el usuario de Sage 50.", "Asistente de configuración", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                txtUsuarioPortal.Text = "";
                txtUsuarioPortal.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                CancelarSuscripcionEventos();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
