namespace CallaBex.S50.Modelos.UserControls
{
    partial class ConfiguracionActividadesModelo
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
            this.ManteGridActividades = new brinoria.objetos.UserControls.Mantegrid();
            this.SuspendLayout();
            // 
            // ManteGridActividades
            // 
            this.ManteGridActividades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ManteGridActividades.Location = new System.Drawing.Point(0, 0);
            this.ManteGridActividades.Name = "ManteGridActividades";
            this.ManteGridActividades.Size = new System.Drawing.Size(813, 250);
            this.ManteGridActividades.TabIndex = 0;
            // 
            // ConfiguracionActividadesModelo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ManteGridActividades);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "ConfiguracionActividadesModelo";
            this.Size = new System.Drawing.Size(813, 250);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.Mantegrid ManteGridActividades;
    }
}
