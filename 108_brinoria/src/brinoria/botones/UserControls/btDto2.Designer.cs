namespace brinoria.botones.UserControls
{
    partial class btDto2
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
            this.Text = "Dto. 2";
            this.Click += new System.EventHandler(this.btDto2_Click);
            this.ResumeLayout(false);
        }
    }
}
