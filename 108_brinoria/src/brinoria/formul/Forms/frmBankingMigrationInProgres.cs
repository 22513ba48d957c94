/*
 * Shows a FormDialog notice, with a warning icon and two labels, saying the banking communication
 * service update is in progress. At runtime the constructor hides the exit and cancel buttons and
 * removes the control box, leaving accept as the only button. Key preview lets the form handle
 * Delete before the focused control. Delete clears a per-group database variable.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.images;
using brinoria.@global;

namespace brinoria.formul.Forms
{
    public class frmBankingMigrationInProgres : brinoria.formul.Forms.FormDialog
    {
        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewpicturebox IconMensaje;

        public frmBankingMigrationInProgres()
        {
            InitializeComponent();
            // Runtime adjustments are skipped when the form is opened in the designer.
            if (!base.DesignMode)
            {
                btSalir1.Visible = false;
                btDocCancelar1.Visible = false;
                // Cancel is hidden, so accept moves into its slot: from X 189 to X 314 with the
                // designer positions.
                btDocAceptar1.Left = btDocCancelar1.Left;
                _Gestionar_permisos = false;
                _MenuOpcionesBoton = false;
                IconMensaje.Image = brinoria.images.Properties.Resources.message_warning_64;
                ControlBox = false;
                KeyPreview = true;
                KeyDown += FrmBankingMigrationInProgres_KeyDown;
            }
        }

        /// <summary>
        /// Delete is consumed, then the current group code is resolved. If it is non-blank, the
        /// group's trimmed _CodPripal is read. If that is also non-blank, the variable "COMU" plus
        /// that code is deleted under "wl_sbfmigratingtoauthservice". For example, a code of "01"
        /// gives "COMU01". A blank value at either step ends the handler with nothing deleted.
        /// </summary>
        private void FrmBankingMigrationInProgres_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Stops the Delete key from also reaching the focused control.
                e.SuppressKeyPress = true;
                string currentGroupCode = GrupoEmpresa._CodigoGrupoActual();
                if (!string.IsNullOrWhiteSpace(currentGroupCode))
                {
                    GrupoEmpresa _GrupoEmpresa = new GrupoEmpresa(currentGroupCode);
                    string codPripal = _GrupoEmpresa._CodPripal.Trim();

                    if (!string.IsNullOrWhiteSpace(codPripal))
                    {
                        string dbVariableName = "COMU" + codPripal;
                        EW_GLOBAL._DeleteDbVariable("wl_sbfmigratingtoauthservice", dbVariableName);
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the base OnShown. It sets accept's font to black and copies cancel's dark and
        /// light background colours, including their hover and pressed variants, onto accept, so
        /// accept takes cancel's look.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btDocAceptar1._PropiedadesDeEstilos._ColorFondoOscuro = this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoOscuro;
            this.btDocAceptar1._PropiedadesDeEstilos._ColorFondoClaro = this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoClaro;
            this.btDocAceptar1._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
            this.btDocAceptar1._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
            this.btDocAceptar1._PropiedadesDeEstilos._ColorFondoClaroMouseDown = this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
            this.btDocAceptar1._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBankingMigrationInProgres));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.IconMensaje = new brinoria.objetos.ewpicturebox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(314, 108);
            this.btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(241, 69);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(189, 108);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(103, 12);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(320, 42);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Actualmente se está llevando a cabo la actualización del servicio de comunicación" +
    " bancaria.";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(103, 64);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(306, 41);
            this.ewlabel2.TabIndex = 5;
            this.ewlabel2.Text = "Por favor, espere a que termine el proceso para realizar la operación.";
            // 
            // IconMensaje
            // 
            this.IconMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
            this.IconMensaje.InitialImage = null;
            this.IconMensaje.Location = new System.Drawing.Point(20, 20);
            this.IconMensaje.Name = "IconMensaje";
            this.IconMensaje.Size = new System.Drawing.Size(64, 64);
            this.IconMensaje.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.IconMensaje.TabIndex = 7;
            this.IconMensaje.TabStop = false;
            // 
            // frmBankingMigrationInProgres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 162);
            this.ControlBox = false;
            this.Controls.Add(this.IconMensaje);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmBankingMigrationInProgres";
            this.Text = "Actualización del servicio de comunicación bancaria";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewlabel2, 0);
            this.Controls.SetChildIndex(this.IconMensaje, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
