namespace Instalador.UserControls
{
    partial class PanelTitulo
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
            this.lblTitulo = new System.Windows.Forms.Label();
            this.panelSuperior = new System.Windows.Forms.Panel();
            this.Line1 = new Instalador.Clases.ewLine();
            this.panelSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(5, 0);
            this.lblTitulo.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(40, 17);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Título";
            // 
            // panelSuperior
            // 
            this.panelSuperior.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSuperior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSuperior.Controls.Add(this.Line1);
            this.panelSuperior.Controls.Add(this.lblTitulo);
            this.panelSuperior.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelSuperior.Location = new System.Drawing.Point(-1, -1);
            this.panelSuperior.Margin = new System.Windows.Forms.Padding(4);
            this.panelSuperior.Name = "panelSuperior";
            this.panelSuperior.Size = new System.Drawing.Size(256, 26);
            this.panelSuperior.TabIndex = 2;
            this.panelSuperior.Resize += new System.EventHandler(this.panelSuperior_Resize);
            // 
            // Line1
            // 
            this.Line1.BackColor = System.Drawing.Color.Gainsboro;
            this.Line1.Location = new System.Drawing.Point(48, 10);
            this.Line1.Name = "Line1";
            this.Line1.Size = new System.Drawing.Size(201, 1);
            this.Line1.TabIndex = 6;
            this.Line1.Visible = false;
            // 
            // PanelTitulo
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelSuperior);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PanelTitulo";
            this.Size = new System.Drawing.Size(255, 21);
            this.panelSuperior.ResumeLayout(false);
            this.panelSuperior.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Panel panelSuperior;
        private Instalador.Clases.ewLine Line1;
    }
}
