namespace brinoria.docsven.UserControls
{
    partial class ewTotalSuplidos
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
            this.ewLBLImporte = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewLBLImporte
            // 
            this.ewLBLImporte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewLBLImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLBLImporte.Location = new System.Drawing.Point(0, 0);
            this.ewLBLImporte.Name = "ewLBLImporte";
            this.ewLBLImporte.Size = new System.Drawing.Size(156, 22);
            this.ewLBLImporte.TabIndex = 1;
            this.ewLBLImporte.Text = "ewTotalSuplidos";
            this.ewLBLImporte.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewTotalSuplidos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewLBLImporte);
            this.Name = "ewTotalSuplidos";
            this.Size = new System.Drawing.Size(156, 22);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewlabel ewLBLImporte;
    }
}
