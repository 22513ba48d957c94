/*
 * A small fixed-size dialog, centred on screen and kept out of the taskbar, that shows a status
 * label above a progress bar. Its write-only Title, StatusText and ProcessMax properties map
 * straight onto the caption, the label and the bar maximum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.WizardBase.Forms
{
    /// <summary>
    /// Progress dialog with a status text and a progress bar.
    /// </summary>
    public class frmProcessBar : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar processBar;
        private Label lblText;

        public frmProcessBar()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        public string Title
        {
            set { Text = value; }
        }
        public string StatusText
        {
            set { lblText.Text = value; }
        }

        public int ProcessMax
        {
            set { processBar.Maximum = value; }
        }
        public int ProcessValue
        {
            set { 
                // Values above the current maximum are clamped, so with Maximum 10 a value of 12
                // shows 10. Values below the bar's minimum are not clamped, and ProgressBar
                // rejects them with ArgumentOutOfRangeException.
                if (value > processBar.Maximum)
                    value = processBar.Maximum;
                processBar.Value = value;
            }
            // Reading comes from the bar itself, which lets callers such as Step increment the
            // value in place.
            get { return processBar.Value; }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.processBar = new System.Windows.Forms.ProgressBar();
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // processBar
            // 
            this.processBar.Location = new System.Drawing.Point(18, 42);
            this.processBar.Name = "processBar";
            this.processBar.Size = new System.Drawing.Size(441, 23);
            this.processBar.Step = 1;
            this.processBar.TabIndex = 0;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblText.Location = new System.Drawing.Point(18, 17);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(43, 17);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "label1";
            // 
            // frmProcessBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(476, 77);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.processBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProcessBar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusText = "Splash";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
