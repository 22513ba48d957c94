namespace CallaBex.LiveUpdate.Helper
{
    partial class FrmUpdatePendingNotifications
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdatePendingNotifications));
            this.btnAccept = new System.Windows.Forms.Button();
            this.lblText1 = new System.Windows.Forms.Label();
            this.lblText2 = new System.Windows.Forms.Label();
            this.lblText3 = new System.Windows.Forms.Label();
            this.txtPendingNotifications = new System.Windows.Forms.TextBox();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(470, 216);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 1;
            this.btnAccept.Text = "&Aceptar";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // lblText1
            // 
            this.lblText1.AutoSize = true;
            this.lblText1.Location = new System.Drawing.Point(50, 12);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new System.Drawing.Size(391, 13);
            this.lblText1.TabIndex = 1;
            this.lblText1.Text = "Las siguientes actualizaciones se instalarán según la hora programada. Recuerda";
            // 
            // lblText2
            // 
            this.lblText2.AutoSize = true;
            this.lblText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText2.Location = new System.Drawing.Point(50, 25);
            this.lblText2.Name = "lblText2";
            this.lblText2.Size = new System.Drawing.Size(479, 13);
            this.lblText2.TabIndex = 2;
            this.lblText2.Text = "dejar el equipo (123456789012345) donde está instalada la aplicación encendido";
            // 
            // lblText3
            // 
            this.lblText3.AutoSize = true;
            this.lblText3.Location = new System.Drawing.Point(50, 38);
            this.lblText3.Name = "lblText3";
            this.lblText3.Size = new System.Drawing.Size(141, 13);
            this.lblText3.TabIndex = 3;
            this.lblText3.Text = "para que se puedan realizar.";
            // 
            // txtPendingNotifications
            // 
            this.txtPendingNotifications.Location = new System.Drawing.Point(53, 54);
            this.txtPendingNotifications.Multiline = true;
            this.txtPendingNotifications.Name = "txtPendingNotifications";
            this.txtPendingNotifications.ReadOnly = true;
            this.txtPendingNotifications.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtPendingNotifications.Size = new System.Drawing.Size(492, 156);
            this.txtPendingNotifications.TabIndex = 0;
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(12, 12);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(32, 32);
            this.pbIcon.TabIndex = 6;
            this.pbIcon.TabStop = false;
            // 
            // FrmUpdatePendingNotifications
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 244);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.txtPendingNotifications);
            this.Controls.Add(this.lblText3);
            this.Controls.Add(this.lblText2);
            this.Controls.Add(this.lblText1);
            this.Controls.Add(this.btnAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdatePendingNotifications";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Información";
            this.Load += new System.EventHandler(this.FrmUpdatePendingNotifications_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Label lblText1;
        private System.Windows.Forms.Label lblText2;
        private System.Windows.Forms.Label lblText3;
        private System.Windows.Forms.TextBox txtPendingNotifications;
        private System.Windows.Forms.PictureBox pbIcon;
    }
}
