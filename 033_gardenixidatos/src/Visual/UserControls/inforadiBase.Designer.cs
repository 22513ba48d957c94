namespace gardenix.idatos.Visual.UserControls
{
    partial class inforadiBase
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // inforadiBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "inforadiBase";
            this.Size = new System.Drawing.Size(990, 90);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
