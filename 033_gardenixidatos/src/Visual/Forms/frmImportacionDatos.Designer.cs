// Written from its caller (MapeoGuia); see frmImportacionDatos.cs.
namespace gardenix.idatos.Visual.Forms
{
    partial class frmImportacionDatos
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView ewgridDatos;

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
            this.ewgridDatos = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // ewgridDatos
            // 
            this.ewgridDatos.AllowUserToAddRows = false;
            this.ewgridDatos.AllowUserToDeleteRows = false;
            this.ewgridDatos.ReadOnly = true;
            this.ewgridDatos.Location = new System.Drawing.Point(12, 12);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.Size = new System.Drawing.Size(760, 380);
            this.ewgridDatos.TabIndex = 0;
            // 
            // frmImportacionDatos
            // 
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.ewgridDatos);
            this.Name = "frmImportacionDatos";
            this.Text = "Validar fichero de muestra";
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
