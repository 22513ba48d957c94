namespace CallaBex.S50.WebView
{
    partial class WebView
    {
        private bool _disposed;
        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // WebView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "WebView";
            Size = new System.Drawing.Size(168, 164);
            ResumeLayout(false);
        }
    }
}
