namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    partial class WizardConfiguration3Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardConfiguration3Form));
            lblTextTitle = new System.Windows.Forms.Label();
            lblTitle = new System.Windows.Forms.Label();
            lblText = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblTextTitle
            // 
            lblTextTitle.Location = new System.Drawing.Point(26, 43);
            lblTextTitle.Name = "lblTextTitle";
            lblTextTitle.Size = new System.Drawing.Size(525, 24);
            lblTextTitle.TabIndex = 0;
            lblTextTitle.Text = "Ha finalizado la configuración del sistema de actualizaciones Live Update.";
            // 
            // lblTitle
            // 
            lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTitle.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            lblTitle.Location = new System.Drawing.Point(12, 9);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(553, 23);
            lblTitle.TabIndex = 23;
            lblTitle.Text = "Asistente de configuración (paso 4 de 4)";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblText
            // 
            lblText.Location = new System.Drawing.Point(26, 81);
            lblText.Name = "lblText";
            lblText.Size = new System.Drawing.Size(525, 136);
            lblText.TabIndex = 24;
            lblText.Text = "Recuerda que puedes cambiar las opciones de configuración siempre que desees desde el Panel de Gestión en la opción “Live Update”.\r\n";
            // 
            // WizardConfiguration3Form
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(577, 300);
            Controls.Add(lblText);
            Controls.Add(lblTitle);
            Controls.Add(lblTextTitle);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WizardConfiguration3Form";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "WizardConfiguration3";
            Load += new System.EventHandler(WizardConfiguration3Form_Load);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblTextTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
    }
}
