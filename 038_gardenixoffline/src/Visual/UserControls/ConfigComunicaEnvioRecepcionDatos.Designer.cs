namespace gardenix.offline.Visual.UserControls
{
    partial class ConfigComunicaEnvioRecepcionDatos
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                ((System.IDisposable)this._offlineUnitOfWork).Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(6);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(700, 300);
            this.flowLayoutPanel.TabIndex = 8;
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 14);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(631, 24);
            this.ewLabelTitulo.TabIndex = 9;
            this.ewLabelTitulo.Text = "Seleccione los datos que desea enviar a las sucursales:";
            // 
            // ConfigComunicaEnvioRecepcionDatos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewLabelTitulo);
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "ConfigComunicaEnvioRecepcionDatos";
            this.Size = new System.Drawing.Size(700, 300);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private brinoria.objetos.ewlabel ewLabelTitulo;
    }
}
