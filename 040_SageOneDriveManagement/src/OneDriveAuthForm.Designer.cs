namespace Sage.OneDriveManagement
{
  partial class OneDriveAuthForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OneDriveAuthForm));
      this.panelCaption = new System.Windows.Forms.Panel();
      this.pictureBoxCloseButton = new System.Windows.Forms.PictureBox();
      this.labelStatus = new System.Windows.Forms.Label();
      this.panelMessage = new System.Windows.Forms.Panel();
      this.textBoxMessage = new System.Windows.Forms.Label();
      this.pictureMessage = new System.Windows.Forms.PictureBox();
      this.webViewNavigator = new Microsoft.Web.WebView2.WinForms.WebView2();
      this.panelCaption.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCloseButton)).BeginInit();
      this.panelMessage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.webViewNavigator)).BeginInit();
      this.SuspendLayout();
      // 
      // panelCaption
      // 
      this.panelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panelCaption.Controls.Add(this.pictureBoxCloseButton);
      this.panelCaption.Controls.Add(this.labelStatus);
      this.panelCaption.Location = new System.Drawing.Point(0, -1);
      this.panelCaption.Name = "panelCaption";
      this.panelCaption.Size = new System.Drawing.Size(1053, 35);
      this.panelCaption.TabIndex = 5;
      // 
      // pictureBoxCloseButton
      // 
      this.pictureBoxCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureBoxCloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pictureBoxCloseButton.Image = global::Sage.OneDriveManagement.Properties.Resources.icon_close;
      this.pictureBoxCloseButton.Location = new System.Drawing.Point(1029, 9);
      this.pictureBoxCloseButton.Name = "pictureBoxCloseButton";
      this.pictureBoxCloseButton.Size = new System.Drawing.Size(16, 16);
      this.pictureBoxCloseButton.TabIndex = 4;
      this.pictureBoxCloseButton.TabStop = false;
      // 
      // labelStatus
      // 
      this.labelStatus.AutoSize = true;
      this.labelStatus.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      this.labelStatus.Location = new System.Drawing.Point(12, 12);
      this.labelStatus.Name = "labelStatus";
      this.labelStatus.Size = new System.Drawing.Size(38, 13);
      this.labelStatus.TabIndex = 5;
      this.labelStatus.Text = "label1";
      // 
      // panelMessage
      // 
      this.panelMessage.BackColor = System.Drawing.Color.Transparent;
      this.panelMessage.Controls.Add(this.textBoxMessage);
      this.panelMessage.Controls.Add(this.pictureMessage);
      this.panelMessage.Location = new System.Drawing.Point(345, 301);
      this.panelMessage.Name = "panelMessage";
      this.panelMessage.Size = new System.Drawing.Size(378, 153);
      this.panelMessage.TabIndex = 6;
      this.panelMessage.Visible = false;
      // 
      // textBoxMessage
      // 
      this.textBoxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxMessage.BackColor = System.Drawing.Color.Transparent;
      this.textBoxMessage.CausesValidation = false;
      this.textBoxMessage.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxMessage.Location = new System.Drawing.Point(0, 62);
      this.textBoxMessage.Margin = new System.Windows.Forms.Padding(10);
      this.textBoxMessage.Name = "textBoxMessage";
      this.textBoxMessage.Size = new System.Drawing.Size(378, 91);
      this.textBoxMessage.TabIndex = 4;
      this.textBoxMessage.Text = "Autorizando credenciales de OneDrive...";
      this.textBoxMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // pictureMessage
      // 
      this.pictureMessage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureMessage.BackgroundImage")));
      this.pictureMessage.Location = new System.Drawing.Point(170, 17);
      this.pictureMessage.Name = "pictureMessage";
      this.pictureMessage.Size = new System.Drawing.Size(32, 32);
      this.pictureMessage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pictureMessage.TabIndex = 2;
      this.pictureMessage.TabStop = false;
      // 
      // webViewNavigator
      // 
      this.webViewNavigator.AllowExternalDrop = true;
      this.webViewNavigator.CreationProperties = null;
      this.webViewNavigator.DefaultBackgroundColor = System.Drawing.Color.White;
      this.webViewNavigator.Location = new System.Drawing.Point(0, 41);
      this.webViewNavigator.MinimumSize = new System.Drawing.Size(20, 20);
      this.webViewNavigator.Name = "webViewNavigator";
      this.webViewNavigator.Size = new System.Drawing.Size(1053, 633);
      this.webViewNavigator.TabIndex = 7;
      this.webViewNavigator.ZoomFactor = 1D;
      // 
      // OneDriveAuthForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.ClientSize = new System.Drawing.Size(1053, 673);
      this.Controls.Add(this.panelMessage);
      this.Controls.Add(this.panelCaption);
      this.Controls.Add(this.webViewNavigator);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Location = new System.Drawing.Point(40, 1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OneDriveAuthForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Login OneDrive";
      this.Load += new System.EventHandler(this.OneDriveAuthForm_Load);
      this.panelCaption.ResumeLayout(false);
      this.panelCaption.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCloseButton)).EndInit();
      this.panelMessage.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.webViewNavigator)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel panelCaption;
    private System.Windows.Forms.PictureBox pictureBoxCloseButton;
    private System.Windows.Forms.Label labelStatus;
    private System.Windows.Forms.Panel panelMessage;
    private System.Windows.Forms.Label textBoxMessage;
    private System.Windows.Forms.PictureBox pictureMessage;
    private Microsoft.Web.WebView2.WinForms.WebView2 webViewNavigator;
  }
}
