namespace gardenix.portalcli.Visual.UserControls
{
    partial class AsistenteConfigProceso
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
            this.txtDetalle = new brinoria.objetos.ewtextbox();
            this.lblTituloDetalle = new brinoria.objetos.ewlabel();
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // txtDetalle
            // 
            this.txtDetalle._CanChangeStyle = false;
            this.txtDetalle._DescripcionError = "";
            this.txtDetalle._DescripcionOpcional = null;
            this.txtDetalle._EditMode = false;
            this.txtDetalle._ErrorValidation = false;
            this.txtDetalle._EsOpcionalConfigUser = false;
            this.txtDetalle._NoMostrarTecladoTactil = false;
            this.txtDetalle._PasswordChar = '\0';
            this.txtDetalle._PermitirConfigUser = true;
            this.txtDetalle._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtDetalle._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDetalle._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDetalle._SoloNumeros = false;
            this.txtDetalle._Tactil_Teclat_Numeric = false;
            this.txtDetalle._Tooltip = "";
            this.txtDetalle._UsuarioPermiteConfigUser = false;
            this.txtDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetalle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDetalle.Location = new System.Drawing.Point(16, 74);
            this.txtDetalle.Multiline = true;
            this.txtDetalle.Name = "txtDetalle";
            this.txtDetalle.ReadOnly = true;
            this.txtDetalle.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetalle.Size = new System.Drawing.Size(729, 365);
            this.txtDetalle.TabIndex = 7;
            this.txtDetalle.Visible = false;
            // 
            // lblTituloDetalle
            // 
            this.lblTituloDetalle._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblTituloDetalle.AutoSize = true;
            this.lblTituloDetalle.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloDetalle.Location = new System.Drawing.Point(12, 45);
            this.lblTituloDetalle.Name = "lblTituloDetalle";
            this.lblTituloDetalle.Size = new System.Drawing.Size(649, 20);
            this.lblTituloDetalle.TabIndex = 6;
            this.lblTituloDetalle.Text = "Pulsa el botón Empezar para iniciar el proceso de configuración de la conexión con tu despacho:";
            // 
            // lblTitulo
            // 
            this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(10, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(83, 25);
            this.lblTitulo.TabIndex = 5;
            this.lblTitulo.Text = "Proceso";
            // 
            // AsistenteConfigProceso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDetalle);
            this.Controls.Add(this.lblTituloDetalle);
            this.Controls.Add(this.lblTitulo);
            this.Font = new System.Drawing.Font("Sage UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteConfigProceso";
            this.Size = new System.Drawing.Size(760, 509);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewtextbox txtDetalle;
        private brinoria.objetos.ewlabel lblTituloDetalle;
        private brinoria.objetos.ewlabel lblTitulo;
    }
}
