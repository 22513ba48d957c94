/*
 * Asks for a free-form mandate code for a client and validates it before returning it through
 * _Mandato. Leaving the text box replaces Ñ, ñ, Ç and ç with plain letters. Accept then requires
 * non-blank text that passes the SEPA format check, is not already one of this client's mandates
 * and is not used by another client. Each failure shows a message, moves focus back to the box and
 * sets DialogResult to None so the dialog stays open. On success, _Mandato holds the trimmed code
 * padded to 35 characters. Cancel sets it back to empty.
 */
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.cliente.Forms
{
    public class frmMandatosIntroMandatoLibre : FormDialog
    {
        #region Variables
        /// <summary>
        /// Result read by the caller: empty after Cancel, otherwise the 35-character padded code.
        /// </summary>
        public string _Mandato = "";
        /// <summary>
        /// Existing mandates of the client, used for the duplicate check and to supply the client
        /// key for the cross-client check.
        /// </summary>
        private Cliente.MandatosCliente _TRelMandatosCliente;
        #endregion Variables

        #region Constructor
        public frmMandatosIntroMandatoLibre(Cliente.MandatosCliente toMandatosCLiente)
        {
            this.InitializeComponent();
            this._MostrarAccesoFavoritos = false;
            this._MostrarGestionAccesos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarCrearTareaProgramada = false;
            if (!this.DesignMode)
            {
                this.btDocAceptar1.Click += this.btDocAceptar1_Click;
                this.btDocCancelar1.Click += this.btDocCancelar1_Click;
                this.txtMandato.Leave += this.txtMandato_Leave;
            }

            this._TRelMandatosCliente = toMandatosCLiente;
        }
        #endregion Constructor

        #region Eventos
        /// <summary>
        /// Runs when focus leaves the box, for example when clicking Accept, so the replaced text
        /// is what gets validated. Example: "ÑAÇ-1" becomes "NAC-1".
        /// </summary>
        private void txtMandato_Leave(object sender, EventArgs e)
        {
            ewtextbox loTextBox = (ewtextbox)sender;
            loTextBox.Text = loTextBox.Text.Replace("Ñ", "N");
            loTextBox.Text = loTextBox.Text.Replace("ñ", "n");
            loTextBox.Text = loTextBox.Text.Replace("Ç", "C");
            loTextBox.Text = loTextBox.Text.Replace("ç", "c");
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtMandato.Text))
            {
                FUNCTIONS._MessageBox("Debe introducir un nº de mandato.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                // Resetting DialogResult to None cancels the close that the button click would
                // otherwise cause.
                this.DialogResult = DialogResult.None;
                return;
            }
            if (!this.validarMandato(this.txtMandato.Text))
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            // Example: " M-01 " is trimmed to "M-01" and padded with 31 spaces to 35 characters;
            // MaxLength 35 means the padding never has to cut anything.
            this._Mandato = this.txtMandato.Text.Trim().PadRight(35, ' ');
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this._Mandato = "";
        }
        private bool validarMandato(string tcMandato)
        {
            // The format check receives the code in the same 35-character padded form by ref, so
            // it may change the value used by the checks that follow.
            tcMandato = tcMandato.Trim().PadRight(35, ' ');
            if (!contabilidad.SEPA._CodigoMandatoFormatoValido(ref tcMandato))
            {
                FUNCTIONS._MessageBox("El mandato introducido " + tcMandato.Trim() + " tiene carácteres no válidos." + Environment.NewLine + Environment.NewLine
                    + "Se permiten carácteres alfabéticos mayúsculas, minúsculas, dígitos numéricos, espacio, cualquier de los siguientes carácteres individuales: " + Environment.NewLine + Environment.NewLine
                    + "/ - ? : ( ) . , ' +", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
                this.txtMandato.Focus();
                return false;
            }

            // Both sides are trimmed, so a stored code with trailing padding still matches the
            // typed code.
            if (this._TRelMandatosCliente._Items.Where(x => x._Mandato.Trim() == tcMandato.Trim()).FirstOrDefault() != null)
            {
                FUNCTIONS._MessageBox("El mandato introducido ya está declarado en este cliente.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
                this.txtMandato.Focus();
                return false;
            }

            string lcCliente = "";
            // The client key is read from the collection's keys, and lcCliente receives the other
            // client's code so it can be shown in the message.
            if (contabilidad.SEPA._MandatoEnOtroCliente(tcMandato.Trim().PadRight(35, ' '), Convert.ToString(this._TRelMandatosCliente._Claves._Cliente._Valor), out lcCliente))
            {
                FUNCTIONS._MessageBox("El mandato introducido (" + tcMandato.Trim() + ") ya está declarado en otro cliente (" + lcCliente + ").", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
                this.txtMandato.Focus();
                return false;
            }

            return true;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.txtMandato.ReadOnly = false;
            // Matches the width of 35 used for padding in validarMandato and the Accept handler.
            this.txtMandato.MaxLength = 35;
        }

        #endregion Eventos

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private ewtextbox txtMandato;
        private ewlabel ewLblMandato;
        private ewPanelTitulo ewPanelTituloMandato;
        private ewpanel _Panel;

        #region Formulario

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMandatosIntroMandatoLibre));
            this._Panel = new brinoria.objetos.ewpanel();
            this.txtMandato = new brinoria.objetos.ewtextbox();
            this.ewLblMandato = new brinoria.objetos.ewlabel();
            this.ewPanelTituloMandato = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloMandato.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1._Tooltip = "Cancelar los cambios realizados";
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(482, 89);
            this.btDocCancelar1.TabIndex = 5;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(318, 229);
            this.btSalir1.Size = new System.Drawing.Size(99, 18);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1._Tooltip = "Aceptar cambios y guardar datos";
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(357, 89);
            this.btDocAceptar1.TabIndex = 4;
            // 
            // _Panel
            // 
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(200, 106);
            this._Panel.TabIndex = 1;
            // 
            // txtMandato
            // 
            this.txtMandato._CanChangeStyle = false;
            this.txtMandato._ErrorValidation = false;
            this.txtMandato._NoMostrarTecladoTactil = false;
            this.txtMandato._PasswordChar = '\0';
            this.txtMandato._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtMandato._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtMandato._SoloNumeros = false;
            this.txtMandato._Tactil_Teclat_Numeric = false;
            this.txtMandato._Tooltip = "";
            this.txtMandato.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtMandato.Location = new System.Drawing.Point(114, 47);
            this.txtMandato.MaxLength = 35;
            this.txtMandato.Name = "txtMandato";
            this.txtMandato.Size = new System.Drawing.Size(473, 25);
            this.txtMandato.TabIndex = 29;
            // 
            // ewLblMandato
            // 
            this.ewLblMandato.AutoSize = true;
            this.ewLblMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblMandato.Location = new System.Drawing.Point(25, 50);
            this.ewLblMandato.Name = "ewLblMandato";
            this.ewLblMandato.Size = new System.Drawing.Size(83, 17);
            this.ewLblMandato.TabIndex = 28;
            this.ewLblMandato.Text = "Nº mandato:";
            // 
            // ewPanelTituloMandato
            // 
            // 
            // _Panel
            // 
            this.ewPanelTituloMandato._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloMandato._Panel.Name = "_Panel";
            this.ewPanelTituloMandato._Panel.Size = new System.Drawing.Size(599, 42);
            this.ewPanelTituloMandato._Panel.TabIndex = 1;
            this.ewPanelTituloMandato._Titulo = "Mandato libre";
            this.ewPanelTituloMandato.AllowDrop = true;
            this.ewPanelTituloMandato.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloMandato.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloMandato.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloMandato.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTituloMandato.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloMandato.Name = "ewPanelTituloMandato";
            this.ewPanelTituloMandato.Size = new System.Drawing.Size(599, 30);
            this.ewPanelTituloMandato.TabIndex = 30;
            // 
            // frmMandatosIntroMandatoLibre
            // 
            this.AcceptButton = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(612, 141);
            this.Controls.Add(this.ewPanelTituloMandato);
            this.Controls.Add(this.ewLblMandato);
            this.Controls.Add(this.txtMandato);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmMandatosIntroMandatoLibre";
            this.Text = "Introducción de mandato libre";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.txtMandato, 0);
            this.Controls.SetChildIndex(this.ewLblMandato, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloMandato, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloMandato.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Formulario
        #endregion
    }
}
