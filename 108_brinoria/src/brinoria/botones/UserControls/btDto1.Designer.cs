namespace brinoria.botones.UserControls
{
    partial class btDto1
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
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(50, 50);
            this.Text = "Dto. 1";
            this.Click += new System.EventHandler(this.btDto_Click);
            this.ResumeLayout(false);
        }
    }
}
