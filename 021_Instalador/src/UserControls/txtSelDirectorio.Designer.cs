namespace Instalador.UserControls
{
    partial class txtSelDirectorio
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
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btSel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPath.Location = new System.Drawing.Point(4, 3);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(437, 20);
            this.txtPath.TabIndex = 0;
            this.txtPath.Leave += new System.EventHandler(this.txtPath_Leave);
            // 
            // btSel
            // 
            this.btSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSel.Location = new System.Drawing.Point(447, 3);
            this.btSel.Name = "btSel";
            this.btSel.Size = new System.Drawing.Size(26, 23);
            this.btSel.TabIndex = 42;
            this.btSel.Text = "...";
            this.btSel.UseVisualStyleBackColor = true;
            this.btSel.Click += new System.EventHandler(this.btSel_Click);
            // 
            // txtSelDirectorio
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btSel);
            this.Controls.Add(this.txtPath);
            this.Name = "txtSelDirectorio";
            this.Size = new System.Drawing.Size(477, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btSel;
    }
}
