namespace Instalador.UserControls
{
    partial class PasoWizard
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
            this.ewPanelPaso = new System.Windows.Forms.Panel();
            this.ewLabelDescripcion = new System.Windows.Forms.Label();
            this.ewpbBarra = new System.Windows.Forms.PictureBox();
            this.ewpbEstado = new System.Windows.Forms.PictureBox();
            this.ewPanelPaso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpbBarra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewpbEstado)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelPaso
            // 
            this.ewPanelPaso.Controls.Add(this.ewLabelDescripcion);
            this.ewPanelPaso.Controls.Add(this.ewpbBarra);
            this.ewPanelPaso.Controls.Add(this.ewpbEstado);
            this.ewPanelPaso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPaso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPaso.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPaso.Name = "ewPanelPaso";
            this.ewPanelPaso.Size = new System.Drawing.Size(230, 60);
            this.ewPanelPaso.TabIndex = 0;
            // 
            // ewLabelDescripcion
            // 
            this.ewLabelDescripcion.AutoSize = true;
            this.ewLabelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelDescripcion.Location = new System.Drawing.Point(46, 31);
            this.ewLabelDescripcion.Name = "ewLabelDescripcion";
            this.ewLabelDescripcion.Size = new System.Drawing.Size(109, 17);
            this.ewLabelDescripcion.TabIndex = 2;
            this.ewLabelDescripcion.Text = "Descripción paso";
            this.ewLabelDescripcion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewpbBarra
            // 
            this.ewpbBarra.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpbBarra.Location = new System.Drawing.Point(23, 2);
            this.ewpbBarra.Name = "ewpbBarra";
            this.ewpbBarra.Size = new System.Drawing.Size(4, 18);
            this.ewpbBarra.TabIndex = 1;
            this.ewpbBarra.TabStop = false;
            // 
            // ewpbEstado
            // 
            this.ewpbEstado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpbEstado.Location = new System.Drawing.Point(9, 23);
            this.ewpbEstado.Name = "ewpbEstado";
            this.ewpbEstado.Size = new System.Drawing.Size(32, 32);
            this.ewpbEstado.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ewpbEstado.TabIndex = 0;
            this.ewpbEstado.TabStop = false;
            // 
            // PasoWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelPaso);
            this.Name = "PasoWizard";
            this.Size = new System.Drawing.Size(230, 60);
            this.ewPanelPaso.ResumeLayout(false);
            this.ewPanelPaso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpbBarra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewpbEstado)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel ewPanelPaso;
        private System.Windows.Forms.Label ewLabelDescripcion;
        private System.Windows.Forms.PictureBox ewpbBarra;
        private System.Windows.Forms.PictureBox ewpbEstado;
    }
}
