namespace Instalador.UserControls
{
    partial class txtHoras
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
            this.cmbHoras = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cmbHoras
            // 
            this.cmbHoras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHoras.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cmbHoras.FormattingEnabled = true;
            this.cmbHoras.Location = new System.Drawing.Point(0, 3);
            this.cmbHoras.Name = "cmbHoras";
            this.cmbHoras.Size = new System.Drawing.Size(111, 25);
            this.cmbHoras.TabIndex = 44;
            this.cmbHoras.SelectedIndexChanged += new System.EventHandler(this.cmbHoras_SelectedIndexChanged);
            // 
            // txtHoras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbHoras);
            this.Name = "txtHoras";
            this.Size = new System.Drawing.Size(116, 29);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cmbHoras;
    }
}
