namespace Sage.visorSEPA 
{
    partial class ucPage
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
            this.wbPage = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // wbPage
            // 
            this.wbPage.AllowNavigation = false;
            this.wbPage.AllowWebBrowserDrop = false;
            this.wbPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPage.IsWebBrowserContextMenuEnabled = false;
            this.wbPage.Location = new System.Drawing.Point(0, 0);
            this.wbPage.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbPage.Name = "wbPage";
            this.wbPage.Size = new System.Drawing.Size(428, 374);
            this.wbPage.TabIndex = 1;
            this.wbPage.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.wbPage_PreviewKeyDown);
            // 
            // ucPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wbPage);
            this.Name = "ucPage";
            this.Size = new System.Drawing.Size(428, 374);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser wbPage;
    }
}
