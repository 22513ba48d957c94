namespace gardenix.offline.Visual.Forms
{
    partial class frmDetalleComunicacion
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDetalleComunicacion));
            this.ewtextboxDetalle = new brinoria.objetos.ewtextbox();
            this.ewlabelTitulo = new brinoria.objetos.ewlabel();
            this.ewlabelDetalle = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(611, 300);
            // 
            // ewtextboxDetalle
            // 
            this.ewtextboxDetalle._CanChangeStyle = false;
            this.ewtextboxDetalle._DescripcionError = "";
            this.ewtextboxDetalle._DescripcionOpcional = null;
            this.ewtextboxDetalle._EditMode = false;
            this.ewtextboxDetalle._ErrorValidation = false;
            this.ewtextboxDetalle._EsOpcionalConfigUser = false;
            this.ewtextboxDetalle._NoMostrarTecladoTactil = false;
            this.ewtextboxDetalle._PasswordChar = '\0';
            this.ewtextboxDetalle._PermitirConfigUser = true;
            this.ewtextboxDetalle._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxDetalle._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxDetalle._SoloNumeros = false;
            this.ewtextboxDetalle._Tactil_Teclat_Numeric = false;
            this.ewtextboxDetalle._Tooltip = "";
            this.ewtextboxDetalle._UsuarioPermiteConfigUser = false;
            this.ewtextboxDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxDetalle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ewtextboxDetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxDetalle.Location = new System.Drawing.Point(12, 41);
            this.ewtextboxDetalle.Multiline = true;
            this.ewtextboxDetalle.Name = "ewtextboxDetalle";
            this.ewtextboxDetalle.ReadOnly = true;
            this.ewtextboxDetalle.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxDetalle.Size = new System.Drawing.Size(689, 250);
            this.ewtextboxDetalle.TabIndex = 6;
            // 
            // ewlabelTitulo
            // 
            this.ewlabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelTitulo.AutoSize = true;
            this.ewlabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTitulo.Location = new System.Drawing.Point(13, 13);
            this.ewlabelTitulo.Name = "ewlabelTitulo";
            this.ewlabelTitulo.Size = new System.Drawing.Size(87, 17);
            this.ewlabelTitulo.TabIndex = 7;
            this.ewlabelTitulo.Text = "Tipo de dato:";
            // 
            // ewlabelDetalle
            // 
            this.ewlabelDetalle._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelDetalle.AutoSize = true;
            this.ewlabelDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDetalle.Location = new System.Drawing.Point(106, 13);
            this.ewlabelDetalle.Name = "ewlabelDetalle";
            this.ewlabelDetalle.Size = new System.Drawing.Size(11, 17);
            this.ewlabelDetalle.TabIndex = 8;
            this.ewlabelDetalle.Text = ".";
            // 
            // frmDetalleComunicacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 352);
            this.Controls.Add(this.ewlabelDetalle);
            this.Controls.Add(this.ewlabelTitulo);
            this.Controls.Add(this.ewtextboxDetalle);
            this.Name = "frmDetalleComunicacion";
            this.Text = "Detalle de comunicación";
            this.Load += new System.EventHandler(this.frmDetalleComunicacion_Load);
            this.Controls.SetChildIndex(this.ewtextboxDetalle, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewlabelTitulo, 0);
            this.Controls.SetChildIndex(this.ewlabelDetalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewtextbox ewtextboxDetalle;
        private brinoria.objetos.ewlabel ewlabelTitulo;
        private brinoria.objetos.ewlabel ewlabelDetalle;
    }
}
