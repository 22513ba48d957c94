namespace Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls
{
    partial class ConnectionStep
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
            this.txtConnectionResults = new System.Windows.Forms.TextBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblConnectionIntroText = new System.Windows.Forms.RichTextBox();
            this.btnOpenEndServiceWeb = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // txtConnectionResults
            // 
            this.txtConnectionResults.Enabled = false;
            this.txtConnectionResults.Location = new System.Drawing.Point(42, 172);
            this.txtConnectionResults.Multiline = true;
            this.txtConnectionResults.Name = "txtConnectionResults";
            this.txtConnectionResults.ReadOnly = true;
            this.txtConnectionResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtConnectionResults.Size = new System.Drawing.Size(689, 327);
            this.txtConnectionResults.TabIndex = 102;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(42, 547);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(158, 60);
            this.btnConnect.TabIndex = 103;
            this.btnConnect.Text = "Conectar";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblConnectionIntroText
            // 
            this.lblConnectionIntroText.BackColor = System.Drawing.SystemColors.Window;
            this.lblConnectionIntroText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblConnectionIntroText.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblConnectionIntroText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblConnectionIntroText.Location = new System.Drawing.Point(40, 77);
            this.lblConnectionIntroText.Name = "lblConnectionIntroText";
            this.lblConnectionIntroText.ReadOnly = true;
            this.lblConnectionIntroText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblConnectionIntroText.Size = new System.Drawing.Size(691, 89);
            this.lblConnectionIntroText.TabIndex = 104;
            this.lblConnectionIntroText.Text = "<Load by code>";
            // 
            // btnOpenEndServiceWeb
            // 
            this.btnOpenEndServiceWeb.Location = new System.Drawing.Point(206, 547);
            this.btnOpenEndServiceWeb.Name = "btnOpenEndServiceWeb";
            this.btnOpenEndServiceWeb.Size = new System.Drawing.Size(158, 60);
            this.btnOpenEndServiceWeb.TabIndex = 105;
            this.btnOpenEndServiceWeb.Text = "Conectar";
            this.btnOpenEndServiceWeb.UseVisualStyleBackColor = true;
            this.btnOpenEndServiceWeb.Visible = false;
            this.btnOpenEndServiceWeb.Click += new System.EventHandler(this.btnOpenEndServiceWeb_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(40, 505);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(691, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 106;
            // 
            // ConnectionStep
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnOpenEndServiceWeb);
            this.Controls.Add(this.lblConnectionIntroText);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.txtConnectionResults);
            this.Name = "ConnectionStep";
            this.Size = new System.Drawing.Size(898, 666);
            this.Load += new System.EventHandler(this.WelcomeStep_Load);
            this.Controls.SetChildIndex(this.txtConnectionResults, 0);
            this.Controls.SetChildIndex(this.btnConnect, 0);
            this.Controls.SetChildIndex(this.lblConnectionIntroText, 0);
            this.Controls.SetChildIndex(this.btnOpenEndServiceWeb, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtConnectionResults;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.RichTextBox lblConnectionIntroText;
        private System.Windows.Forms.Button btnOpenEndServiceWeb;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
