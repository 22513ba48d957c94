/*
 * Shows a login notice panel, built on PanelAviso, whose text, link, size and icon come from one
 * of three message kinds chosen through EstablecerAvisoLogin. That call stores the kind in
 * _TipoMensaje, and the overridden _Click reads it later. For the two warning kinds, a click
 * raises LoginAvisoClick so the host decides what happens. For the info kind, a click opens a help
 * page. A click before EstablecerAvisoLogin runs acts on the enum's default value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sage._50.UserControls
{
    public class LoginAviso : PanelAviso
    {
        private System.ComponentModel.IContainer components = null;

        public delegate void LoginAvisoClickEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised only for the two warning kinds; if nothing subscribes, the click does nothing.
        /// </summary>
        public event LoginAvisoClickEventHandler LoginAvisoClick;

        private TipoMensaje _TipoMensaje { get; set; }
        /// <summary>
        /// Help page opened with Process.Start when the kind is InfoInicio.
        /// </summary>
        string cWebMasInfo = "https://ayuda.example/comunicados/producto/faqs-cuenta.html";

        /// <summary>
        /// Starts as an Info notice; EstablecerAvisoLogin may replace that kind later.
        /// </summary>
        public LoginAviso() : base(TipoAviso.Info)       
        {
        }

        /// <summary>
        /// Any other TipoMensaje value is still stored but changes no layout or text, and a later
        /// click on it does nothing.
        /// </summary>
        public void EstablecerAvisoLogin(TipoAviso tipoAviso, TipoMensaje tipoMensaje)
        {
            this._TipoAviso = tipoAviso;
            this._TipoMensaje = tipoMensaje;

            switch (tipoMensaje)
            {
                case TipoMensaje.WarningInicio:
                    // AutoSize is turned off, but no Height is set here, so the panel keeps its
                    // current size for the two-line text.
                    this.AutoSize = false;
                    base._Text = "Si eres un usuario nuevo o no tienes Cuenta Sage, inicia sesión" + Environment.NewLine + "usando el enlace";
                    base._ToolTipText = "";
                    base._linkLabel1.Visible = true;
                    base._linkLabel1_Text = "Iniciar sesión con usuario sin Cuenta Sage";
                    base._ewPanelDerecho.BackgroundImageLayout = ImageLayout.Stretch;
                    base._ewPanelDerecho.Dock = DockStyle.Fill;
                    base._ewPanelDerecho.BackgroundImage = brinoria.images.Properties.Resources.logo_label_aviso2;
                    base._linkLabel1.LinkColor = Color.FromArgb(0, 114, 25);
                    break;

                // This kind does not touch the link's visibility or the right panel's image, so
                // they keep whatever the base or an earlier call set.
                case TipoMensaje.InfoInicio:
                    this.AutoSize = false;
                    this.Height = 40;
                    base._Text = "Nuevo inicio de sesión más seguro con tu Cuenta Sage";
                    base._ToolTipText = "";
                    base._ewPanelDerecho.BackgroundImageLayout = ImageLayout.Stretch;
                    base._ewPanelDerecho.Dock = DockStyle.Fill;
                    base._linkLabel1.LinkColor = Color.FromArgb(0, 114, 25);
                    break;

                case TipoMensaje.WarningFinal:
                    // Replaces the tipoAviso argument, so this kind always shows as Info whatever
                    // the caller passed.
                    base._TipoAviso = TipoAviso.Info;
                    this.AutoSize = false;
                    this.Height = 54;
                    this.Width = 410;
                    base._Text = "Si no recuerdas la contraseña de tu Cuenta Sage o no puedes" + Environment.NewLine + "usar ahora el Doble factor de autenticación usa el enlace";
                    base._ToolTipText = "";
                    base._linkLabel1.Visible = true;
                    base._linkLabel1_Text = "Iniciar sesión con usuario y contraseña";
                    base._ewPanelDerecho.BackgroundImageLayout = ImageLayout.Stretch;
                    base._ewPanelDerecho.Dock = DockStyle.Fill;
                    base._ewPanelDerecho.BackgroundImage = brinoria.images.Properties.Resources.logo_label_informacion2;
                    base._linkLabel1.LinkColor = Color.FromArgb(0, 114, 25);
                    break;
            }
        }

        protected override void _Click(object sender, EventArgs e)
        {
            // Warning kinds hand the click to subscribers and return, so they never reach the help
            // page.
            if (_TipoMensaje == TipoMensaje.WarningFinal || _TipoMensaje == TipoMensaje.WarningInicio)
            {
                if (LoginAvisoClick != null)
                {
                    this.LoginAvisoClick(this, e);
                }
                return;
            }

            if (_TipoMensaje == TipoMensaje.InfoInicio)
            {
                System.Diagnostics.Process.Start(cWebMasInfo);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LoginAviso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.Name = "LoginAviso";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
