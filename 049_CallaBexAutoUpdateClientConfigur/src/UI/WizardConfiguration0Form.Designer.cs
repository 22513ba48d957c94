namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    partial class WizardConfiguration0Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardConfiguration0Form));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText2 = new System.Windows.Forms.Label();
            this.lblText4 = new System.Windows.Forms.Label();
            this.lblText5 = new System.Windows.Forms.Label();
            this.pbImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblTitle.Location = new System.Drawing.Point(155, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(410, 23);
            this.lblTitle.TabIndex = 21;
            this.lblTitle.Text = "Asistente de configuración (paso 1 de 4)";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblText2
            // 
            this.lblText2.AutoSize = true;
            this.lblText2.Location = new System.Drawing.Point(164, 48);
            this.lblText2.Name = "lblText2";
            this.lblText2.Size = new System.Drawing.Size(274, 13);
            this.lblText2.TabIndex = 24;
            this.lblText2.Text = "Bienvenido al asistente de configuración de Live Update";
            // 
            // lblText4
            // 
            this.lblText4.AutoSize = true;
            this.lblText4.Location = new System.Drawing.Point(164, 79);
            this.lblText4.Name = "lblText4";
            this.lblText4.Size = new System.Drawing.Size(323, 39);
            this.lblText4.TabIndex = 26;
            this.lblText4.Text = "A partir de ahora, con Live Update tendrás de forma automática tu\r\nsoftware de Sage siempre actualizado a la última versión disponible\r\ny al día en todos los cambios legales.\r\n";
            // 
            // lblText5
            // 
            this.lblText5.AutoSize = true;
            this.lblText5.Location = new System.Drawing.Point(164, 139);
            this.lblText5.Name = "lblText5";
            this.lblText5.Size = new System.Drawing.Size(357, 26);
            this.lblText5.TabIndex = 27;
            this.lblText5.Text = "A continuación podrás configurar cómo y cuándo deseas que se actualice\r\ntu software. Podrás modificar esta configuración siempre que lo desees.\r\n";
            // 
            // pbImage
            // 
            this.pbImage.Image = global::CallaBex.AutoUpdateClient.Configuration.Properties.Resources.Wizard_01;
            this.pbImage.Location = new System.Drawing.Point(4, 9);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(154, 298);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbImage.TabIndex = 23;
            this.pbImage.TabStop = false;
            // 
            // WizardConfiguration0Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(577, 331);
            this.Controls.Add(this.lblText5);
            this.Controls.Add(this.lblText4);
            this.Controls.Add(this.lblText2);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardConfiguration0Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WizardConfiguration0";
            this.Load += new System.EventHandler(this.WizardConfiguration0Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.Label lblText2;
        private System.Windows.Forms.Label lblText4;
        private System.Windows.Forms.Label lblText5;
    }
}
