namespace gardenix.offline.Visual.UserControls
{
    partial class AsistenteOneDriveConfig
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
            this.ewpanelOneDrive = new brinoria.objetos.ewpanel();
            this.ewPanelTituloOneDrive = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelOneDrive.SuspendLayout();
            this.ewPanelTituloOneDrive.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelOneDrive
            // 
            this.ewpanelOneDrive.AutoSize = true;
            this.ewpanelOneDrive.Controls.Add(this.ewPanelTituloOneDrive);
            this.ewpanelOneDrive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelOneDrive.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOneDrive.Location = new System.Drawing.Point(0, 0);
            this.ewpanelOneDrive.Name = "ewpanelOneDrive";
            this.ewpanelOneDrive.Size = new System.Drawing.Size(940, 411);
            this.ewpanelOneDrive.TabIndex = 1;
            // 
            // ewPanelTituloOneDrive
            // 
            this.ewPanelTituloOneDrive._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOneDrive._Panel.Name = "_Panel";
            this.ewPanelTituloOneDrive._Panel.Size = new System.Drawing.Size(200, 77);
            this.ewPanelTituloOneDrive._Panel.TabIndex = 1;
            this.ewPanelTituloOneDrive._Titulo = "OneDrive";
            this.ewPanelTituloOneDrive.AllowDrop = true;
            this.ewPanelTituloOneDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloOneDrive.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOneDrive.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOneDrive.Location = new System.Drawing.Point(19, 0);
            this.ewPanelTituloOneDrive.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOneDrive.Name = "ewPanelTituloOneDrive";
            this.ewPanelTituloOneDrive.Size = new System.Drawing.Size(895, 26);
            this.ewPanelTituloOneDrive.TabIndex = 4;
            this.ewPanelTituloOneDrive.Visible = false;
            // 
            // AsistenteOneDriveConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanelOneDrive);
            this.Name = "AsistenteOneDriveConfig";
            this.Size = new System.Drawing.Size(940, 411);
            this.ewpanelOneDrive.ResumeLayout(false);
            this.ewPanelTituloOneDrive.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewpanel ewpanelOneDrive;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOneDrive;
    }
}
