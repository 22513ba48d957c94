/*
 * Shows a satisfaction poll user control inside a dialog, sends its answers on "Enviar", and
 * reports a cancellation when the dialog is closed any other way. The constructor wires the events
 * and hands the poll a controller that carries the survey user. Two flags decide what closing
 * does: _lCancelFormClosingX chooses whether the poll is told it was cancelled, and
 * _lSendFormClosing marks a failed send whose error must be shown first. The dialog resizes itself
 * to the poll whenever the poll changes size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.Onboarding.UserControls;
using brinoria.functions;
using EW_GLOBAL = brinoria.@global.EW_GLOBAL;

namespace brinoria.formul.Forms
{
    public class frmNPS : FormDialog
    {
        private System.ComponentModel.IContainer components = null;
        private UserNPSPoll userNPSPoll;

        private string _cUsuarioEncuestas
        {
            get
            {
                // The getter has a side effect: when this user differs from the global
                // "wc_usuario", closing with the X stops notifying the poll of a cancellation.
                string cUsuario = FUNCTIONS._UsuarioEncuestasOnBoarding();

                // Por norma general, se le pasa la aplicación y el usuario.
                // No obstante, hay ocasiones en las que el correo del usuario
                // no corresponde con el usuario welcome. Si ese
                // fuera el caso, el usuario no podría encontrar su cohorte:
                // se obtendría por defecto la cohorte del certificado.
                if (cUsuario != Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")))
                {
                    _lCancelFormClosingX = false;
                }

                return cUsuario;
            }
        }

        /// <summary>
        /// Starts true; the _cUsuarioEncuestas getter may clear it, and the cancel button sets it
        /// back before closing.
        /// </summary>
        private bool _lCancelFormClosingX = true;
        /// <summary>
        /// Cleared after a failed send so the next closing attempt shows the controller's error and
        /// stays open.
        /// </summary>
        private bool _lSendFormClosing = true;

        public frmNPS()
        {
            InitializeComponent();

            // Skipped in the designer, where the globals and the controller are not read.
            if (!this.DesignMode)
            {
                this.Text = "Ayúdanos a mejorar " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
                SubscripcionEventos();
                ConfigurarOpciones();
                ConfigurarUserNPSPoll();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Set here rather than in the designer code, then the base handler runs.
            this.btDocAceptar1.Text = "Enviar";
            base.OnHandleCreated(e);
        }

        private void ConfigurarUserNPSPoll()
        {
            // The controller must be assigned first, because the next line sets the user on that
            // same controller.
            this.userNPSPoll._OnBoardingController = FUNCTIONS._OnBoardingController();
            this.userNPSPoll._OnBoardingController._Usuario = _cUsuarioEncuestas;
        }

        private void ConfigurarOpciones()
        {
            this.AcceptButton = null;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;
            this._MostrarGestionAccesos = false;
        }

        private void SubscripcionEventos()
        {
            this.btDocAceptar1.Click += new EventHandler(Aceptar_Click);
            this.btDocCancelar1.Click += new EventHandler(Cancelar_Click);
            this.FormClosing += new FormClosingEventHandler(FrmNPS_FormClosing);
            this.userNPSPoll.SizeChanged += new EventHandler(UserNPSPoll_SizeChanged);
        }

        private void CancelarSubscripcionEventos()
        {
            this.btDocAceptar1.Click -= new EventHandler(Aceptar_Click);
            this.btDocCancelar1.Click -= new EventHandler(Cancelar_Click);
            this.FormClosing -= new FormClosingEventHandler(FrmNPS_FormClosing);
            this.userNPSPoll.SizeChanged -= new EventHandler(UserNPSPoll_SizeChanged);
        }

        private void UserNPSPoll_SizeChanged(object sender, EventArgs e)
        {
            // Adds the button row and margins to the poll height, e.g. a poll 473 high with a
            // 30-high button gives 473 + 30 + 40 + 10 = 553.
            int nHeight = this.userNPSPoll.Size.Height + this.btDocAceptar1.Height + (20 * 2) + 10;
            int nWidth = this.userNPSPoll.Size.Width;
            Size oSize = new System.Drawing.Size(nWidth, nHeight);
            // Comparing first avoids re-centring when the size has not changed.
            if (oSize != this.Size)
            {
                this.Size = oSize;

                if (this.userNPSPoll._CenterToScreen)
                {
                    this.CenterToScreen();
                }
                else
                {
                    this.CalculateLocation();
                }
            }
        }

        private void CalculateLocation()
        {
            // Keeps X and centres vertically on the primary screen, e.g. working area 1040 and
            // height 553 give Y = 243.
            Location = new Point(Location.X, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
        }

        private void FrmNPS_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The error is cleared after it is shown, so the following close attempt is not
            // blocked again.
            if (!_lSendFormClosing && !string.IsNullOrWhiteSpace(this.userNPSPoll._OnBoardingController._Mensaje_Error))
            {
                MessageBox.Show(this.userNPSPoll._OnBoardingController._Mensaje_Error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.userNPSPoll._OnBoardingController._Mensaje_Error = "";
                e.Cancel = true;
                return;
            }

            // Si la X notifica a las clases
            // que el usuario ha "cancelado".
            if (this._lCancelFormClosingX)
            {
                this.userNPSPoll._Cancel();
            }
        }

        private void Cancelar_Click(object sender, EventArgs e)
        {
            // Si el botón cancelar notifica a las clases
            // que el usuario ha "cancelado" y sobreescribe
            // lo que hubiera sucedido en X.
            this._lCancelFormClosingX = true;
            // Goes through FrmNPS_FormClosing, so a pending send error is shown once before the
            // dialog can close.
            this.Close();
        }

        private void Aceptar_Click(object sender, EventArgs e)
        {
            if (this.userNPSPoll._Send())
            {
                this._lSendFormClosing = true;
                // Unhooked before closing so a successful send is not also reported as a
                // cancellation.
                this.FormClosing -= new FormClosingEventHandler(FrmNPS_FormClosing);
                this.Close();
            }
            else
            {
                this._lSendFormClosing = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handlers added in the constructor before the base form is disposed.
                this.CancelarSubscripcionEventos();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the poll at 483 by 473, anchored on every side, with the inherited buttons at Y
        /// 480 below it, and brings the poll to the front.
        /// </summary>
        private void InitializeComponent()
        {
            this.userNPSPoll = new CallaBex.Onboarding.UserControls.UserNPSPoll();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(357, 480);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = null;
            this.btSalir1.Location = new System.Drawing.Point(-136, 298);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(232, 480);
            this.btDocAceptar1.TabIndex = 2;
            // 
            // userNPSPoll
            // 
            this.userNPSPoll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userNPSPoll.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.userNPSPoll.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userNPSPoll.Location = new System.Drawing.Point(-1, 0);
            this.userNPSPoll.Name = "userNPSPoll";
            this.userNPSPoll.Size = new System.Drawing.Size(483, 473);
            this.userNPSPoll.TabIndex = 1;
            // 
            // frmNPS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 528);
            this.Controls.Add(this.userNPSPoll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmNPS";
            this.Text = "Ayúdanos a mejorar";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.userNPSPoll, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
