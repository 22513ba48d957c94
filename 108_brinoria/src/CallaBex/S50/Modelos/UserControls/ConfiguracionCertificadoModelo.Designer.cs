namespace CallaBex.S50.Modelos.UserControls
{
    partial class ConfiguracionCertificadoModelo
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.ewcomboCertificados = new brinoria.objetos.ewcomboCertificados();
            this.SuspendLayout();
            // 
            // ewcomboCertificados
            // 
            this.ewcomboCertificados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewcomboCertificados.FormattingEnabled = true;
            this.ewcomboCertificados.Location = new System.Drawing.Point(0, 0);
            this.ewcomboCertificados.Name = "ewcomboCertificados";
            this.ewcomboCertificados.Size = new System.Drawing.Size(689, 25);
            this.ewcomboCertificados.TabIndex = 0;
            // 
            // ConfiguracionCertificadoModelo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewcomboCertificados);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "ConfiguracionCertificadoModelo";
            this.Size = new System.Drawing.Size(689, 25);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewcomboCertificados ewcomboCertificados;
    }
}
