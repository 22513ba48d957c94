namespace CallaBex.Onboarding.UserControls
{
    partial class TextBoxPlaceHolder
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ResumeLayout(false);
        }
    }
}
