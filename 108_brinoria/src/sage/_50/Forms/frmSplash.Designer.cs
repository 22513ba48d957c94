namespace sage._50.Forms
{
    partial class frmSplash
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label ewlblProducto;
        private System.Windows.Forms.Label ewlblPaso;
        private System.Windows.Forms.ProgressBar ewprogressbar;
        private System.Windows.Forms.TextBox ewtxtInfo;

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
            this.ewlblProducto = new System.Windows.Forms.Label();
            this.ewlblPaso = new System.Windows.Forms.Label();
            this.ewprogressbar = new System.Windows.Forms.ProgressBar();
            this.ewtxtInfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // ewlblProducto
            // 
            this.ewlblProducto.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.ewlblProducto.ForeColor = System.Drawing.Color.White;
            this.ewlblProducto.Location = new System.Drawing.Point(20, 20);
            this.ewlblProducto.Name = "ewlblProducto";
            this.ewlblProducto.Size = new System.Drawing.Size(440, 40);
            // 
            // ewlblPaso
            // 
            this.ewlblPaso.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ewlblPaso.ForeColor = System.Drawing.Color.White;
            this.ewlblPaso.Location = new System.Drawing.Point(20, 70);
            this.ewlblPaso.Name = "ewlblPaso";
            this.ewlblPaso.Size = new System.Drawing.Size(440, 20);
            this.ewlblPaso.Text = "Cargando ...";
            // 
            // ewprogressbar
            // 
            this.ewprogressbar.Location = new System.Drawing.Point(20, 95);
            this.ewprogressbar.Name = "ewprogressbar";
            this.ewprogressbar.Size = new System.Drawing.Size(440, 12);
            this.ewprogressbar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // ewtxtInfo
            // 
            this.ewtxtInfo.Location = new System.Drawing.Point(20, 115);
            this.ewtxtInfo.Multiline = true;
            this.ewtxtInfo.Name = "ewtxtInfo";
            this.ewtxtInfo.ReadOnly = true;
            this.ewtxtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtInfo.Size = new System.Drawing.Size(440, 150);
            // 
            // frmSplash
            // 
            this.BackColor = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ClientSize = new System.Drawing.Size(480, 280);
            this.Controls.Add(this.ewlblProducto);
            this.Controls.Add(this.ewlblPaso);
            this.Controls.Add(this.ewprogressbar);
            this.Controls.Add(this.ewtxtInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSplash";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
