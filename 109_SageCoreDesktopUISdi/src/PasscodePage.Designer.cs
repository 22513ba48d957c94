using System;

namespace Sage.Core.Desktop.UI.Sdi
{
    partial class PasscodePage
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasscodePage));
            this.txtDigit = new Sage.Core.Desktop.UI.Sdi.DigitEntryControl();
            this.txtDigit2 = new Sage.Core.Desktop.UI.Sdi.DigitEntryControl();
            this.txtDigit3 = new Sage.Core.Desktop.UI.Sdi.DigitEntryControl();
            this.txtDigit4 = new Sage.Core.Desktop.UI.Sdi.DigitEntryControl();
            this.txtDigit5 = new Sage.Core.Desktop.UI.Sdi.DigitEntryControl();
            this.txtDigit6 = new Sage.Core.Desktop.UI.Sdi.DigitEntryControl();
            this.txtDigit7 = new Sage.Core.Desktop.UI.Sdi.DigitEntryControl();
            this.txtDigit8 = new Sage.Core.Desktop.UI.Sdi.DigitEntryControl();
            this.txtDigit9 = new Sage.Core.Desktop.UI.Sdi.DigitEntryControl();
            this.lblError = new System.Windows.Forms.Label();
            this.centrePanel = new System.Windows.Forms.Panel();
            this.centrePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDigit
            // 
            this.txtDigit.BorderColour = System.Drawing.Color.FromArgb(226, 227, 229);
            this.txtDigit.FocusedBorderColour = System.Drawing.Color.FromArgb(25, 99, 246);
            resources.ApplyResources(this.txtDigit, "txtDigit");
            this.txtDigit.Name = "txtDigit";
            this.txtDigit.TextChanged += new System.EventHandler(this.txtDigit_TextChanged);
            this.txtDigit.Enter += new System.EventHandler(this.txtDigit_Enter);
            this.txtDigit.Leave += new System.EventHandler(this.txtDigit_Leave);
            // 
            // txtDigit2
            // 
            this.txtDigit2.BorderColour = System.Drawing.Color.FromArgb(226, 227, 229);
            this.txtDigit2.FocusedBorderColour = System.Drawing.Color.FromArgb(25, 99, 246);
            resources.ApplyResources(this.txtDigit2, "txtDigit2");
            this.txtDigit2.Name = "txtDigit2";
            this.txtDigit2.TextChanged += new System.EventHandler(this.txtDigit_TextChanged);
            this.txtDigit2.Enter += new System.EventHandler(this.txtDigit_Enter);
            this.txtDigit2.Leave += new System.EventHandler(this.txtDigit_Leave);
            // 
            // txtDigit3
            // 
            this.txtDigit3.BorderColour = System.Drawing.Color.FromArgb(226, 227, 229);
            this.txtDigit3.FocusedBorderColour = System.Drawing.Color.FromArgb(25, 99, 246);
            resources.ApplyResources(this.txtDigit3, "txtDigit3");
            this.txtDigit3.Name = "txtDigit3";
            this.txtDigit3.TextChanged += new System.EventHandler(this.txtDigit_TextChanged);
            this.txtDigit3.Enter += new System.EventHandler(this.txtDigit_Enter);
            this.txtDigit3.Leave += new System.EventHandler(this.txtDigit_Leave);
            // 
            // txtDigit4
            // 
            this.txtDigit4.BorderColour = System.Drawing.Color.FromArgb(226, 227, 229);
            this.txtDigit4.FocusedBorderColour = System.Drawing.Color.FromArgb(25, 99, 246);
            resources.ApplyResources(this.txtDigit4, "txtDigit4");
            this.txtDigit4.Name = "txtDigit4";
            this.txtDigit4.TextChanged += new System.EventHandler(this.txtDigit_TextChanged);
            this.txtDigit4.Enter += new System.EventHandler(this.txtDigit_Enter);
            this.txtDigit4.Leave += new System.EventHandler(this.txtDigit_Leave);
            // 
            // txtDigit5
            // 
            this.txtDigit5.BorderColour = System.Drawing.Color.FromArgb(226, 227, 229);
            this.txtDigit5.FocusedBorderColour = System.Drawing.Color.FromArgb(25, 99, 246);
            resources.ApplyResources(this.txtDigit5, "txtDigit5");
            this.txtDigit5.Name = "txtDigit5";
            this.txtDigit5.TextChanged += new System.EventHandler(this.txtDigit_TextChanged);
            this.txtDigit5.Enter += new System.EventHandler(this.txtDigit_Enter);
            this.txtDigit5.Leave += new System.EventHandler(this.txtDigit_Leave);
            // 
            // txtDigit6
            // 
            this.txtDigit6.BorderColour = System.Drawing.Color.FromArgb(226, 227, 229);
            this.txtDigit6.FocusedBorderColour = System.Drawing.Color.FromArgb(25, 99, 246);
            resources.ApplyResources(this.txtDigit6, "txtDigit6");
            this.txtDigit6.Name = "txtDigit6";
            this.txtDigit6.TextChanged += new System.EventHandler(this.txtDigit_TextChanged);
            this.txtDigit6.Enter += new System.EventHandler(this.txtDigit_Enter);
            this.txtDigit6.Leave += new System.EventHandler(this.txtDigit_Leave);
            // 
            // txtDigit7
            // 
            this.txtDigit7.BorderColour = System.Drawing.Color.FromArgb(226, 227, 229);
            this.txtDigit7.FocusedBorderColour = System.Drawing.Color.FromArgb(25, 99, 246);
            resources.ApplyResources(this.txtDigit7, "txtDigit7");
            this.txtDigit7.Name = "txtDigit7";
            this.txtDigit7.TextChanged += new System.EventHandler(this.txtDigit_TextChanged);
            this.txtDigit7.Enter += new System.EventHandler(this.txtDigit_Enter);
            this.txtDigit7.Leave += new System.EventHandler(this.txtDigit_Leave);
            // 
            // txtDigit8
            // 
            this.txtDigit8.BorderColour = System.Drawing.Color.FromArgb(226, 227, 229);
            this.txtDigit8.FocusedBorderColour = System.Drawing.Color.FromArgb(25, 99, 246);
            resources.ApplyResources(this.txtDigit8, "txtDigit8");
            this.txtDigit8.Name = "txtDigit8";
            this.txtDigit8.TextChanged += new System.EventHandler(this.txtDigit_TextChanged);
            this.txtDigit8.Enter += new System.EventHandler(this.txtDigit_Enter);
            this.txtDigit8.Leave += new System.EventHandler(this.txtDigit_Leave);
            // 
            // txtDigit9
            // 
            this.txtDigit9.BorderColour = System.Drawing.Color.FromArgb(226, 227, 229);
            this.txtDigit9.FocusedBorderColour = System.Drawing.Color.FromArgb(25, 99, 246);
            resources.ApplyResources(this.txtDigit9, "txtDigit9");
            this.txtDigit9.Name = "txtDigit9";
            this.txtDigit9.TextChanged += new System.EventHandler(this.txtDigit_TextChanged);
            this.txtDigit9.Enter += new System.EventHandler(this.txtDigit_Enter);
            this.txtDigit9.Leave += new System.EventHandler(this.txtDigit_Leave);
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Name = "lblError";
            // 
            // centrePanel
            // 
            resources.ApplyResources(this.centrePanel, "centrePanel");
            this.centrePanel.Controls.Add(this.txtDigit);
            this.centrePanel.Controls.Add(this.lblError);
            this.centrePanel.Controls.Add(this.txtDigit2);
            this.centrePanel.Controls.Add(this.txtDigit9);
            this.centrePanel.Controls.Add(this.txtDigit3);
            this.centrePanel.Controls.Add(this.txtDigit8);
            this.centrePanel.Controls.Add(this.txtDigit4);
            this.centrePanel.Controls.Add(this.txtDigit7);
            this.centrePanel.Controls.Add(this.txtDigit5);
            this.centrePanel.Controls.Add(this.txtDigit6);
            this.centrePanel.Name = "centrePanel";
            this.centrePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.centrePanel_Paint);
            // 
            // PasscodePage
            // 
            resources.ApplyResources(this, "$this");
            this.CentreControl = this.centrePanel;
            this.Controls.Add(this.centrePanel);
            this.Name = "PasscodePage";
            this.Controls.SetChildIndex(this.centrePanel, 0);
            this.centrePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DigitEntryControl txtDigit;
        private DigitEntryControl txtDigit2;
        private DigitEntryControl txtDigit3;
        private DigitEntryControl txtDigit4;
        private DigitEntryControl txtDigit5;
        private DigitEntryControl txtDigit6;
        private DigitEntryControl txtDigit7;
        private DigitEntryControl txtDigit8;
        private DigitEntryControl txtDigit9;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Panel centrePanel;
    }
}
