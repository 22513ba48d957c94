/*
 * Declares the progress dialog's controls and builds their layout; the bar starts as a marquee,
 * which the code in the other half stops once the check and the install finish.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    partial class FrmInfoManualInstall : Form
    {
        #region "Windows Forms Designer generated code "
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private PictureBox pbMain;
        private ProgressBar pbDownload;
        /// <summary>
        /// Public, unlike the other controls, so code holding the form can read or set the heading
        /// text.
        /// </summary>
        public Label lblText1;
        private Button btnExit;
        private TextBox txtVersionAvailable;
        private Button btnHelp;

        /// <summary>
        /// Designer generated code. Do not change.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInfoManualInstall));
            this.pbMain = new System.Windows.Forms.PictureBox();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.lblText1 = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.txtVersionAvailable = new System.Windows.Forms.TextBox();
            this.btnHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
            this.SuspendLayout();

            this.pbMain.Image = CallaBex.AutoUpdateClient.Configuration.Properties.Resources.Icono5;
            this.pbMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbMain.Location = new System.Drawing.Point(16, 12);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new System.Drawing.Size(32, 32);
            this.pbMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbMain.TabIndex = 12;
            this.pbMain.TabStop = false;
            
            this.pbDownload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbDownload.Location = new System.Drawing.Point(16, 50);
            this.pbDownload.MarqueeAnimationSpeed = 50;
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(493, 23);
            this.pbDownload.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbDownload.TabIndex = 13;

            this.lblText1.AutoSize = true;
            this.lblText1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblText1.Location = new System.Drawing.Point(54, 31);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new System.Drawing.Size(59, 13);
            this.lblText1.TabIndex = 14;
            this.lblText1.Text = "Instalando:";

            this.btnExit.Location = new System.Drawing.Point(434, 225);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 16;
            this.btnExit.Text = "&Salir";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);

            this.txtVersionAvailable.Location = new System.Drawing.Point(16, 79);
            this.txtVersionAvailable.Multiline = true;
            this.txtVersionAvailable.Name = "txtVersionAvailable";
            this.txtVersionAvailable.ReadOnly = true;
            this.txtVersionAvailable.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtVersionAvailable.Size = new System.Drawing.Size(493, 140);
            this.txtVersionAvailable.TabIndex = 17;

            this.btnHelp.Location = new System.Drawing.Point(16, 225);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 18;
            this.btnHelp.Text = "A&yuda";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 260);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.txtVersionAvailable);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblText1);
            this.Controls.Add(this.pbDownload);
            this.Controls.Add(this.pbMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInfoManualInstall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Live Update";
            this.Load += new System.EventHandler(this.FrmInfoManualInstall_Load);
            this.Shown += new System.EventHandler(this.FrmInfoManualInstall_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmInfoManualInstall_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
