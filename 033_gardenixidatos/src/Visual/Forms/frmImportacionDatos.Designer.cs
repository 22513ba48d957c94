// Written from its caller (MapeoGuia); see frmImportacionDatos.cs.
namespace gardenix.idatos.Visual.Forms
{
    partial class frmImportacionDatos
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView ewgridDatos;
        private brinoria.objetos.ewprogressbar ewprogressbarImportacion;
        private System.Windows.Forms.StatusStrip statusStripImportacion;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelImportacion;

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
            this.ewprogressbarImportacion = new brinoria.objetos.ewprogressbar();
            this.statusStripImportacion = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelImportacion = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.statusStripImportacion.SuspendLayout();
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
            // ewprogressbarImportacion
            // 
            this.ewprogressbarImportacion.Location = new System.Drawing.Point(12, 398);
            this.ewprogressbarImportacion.Name = "ewprogressbarImportacion";
            this.ewprogressbarImportacion.Size = new System.Drawing.Size(500, 20);
            this.ewprogressbarImportacion.Step = 1;
            this.ewprogressbarImportacion.TabIndex = 1;
            // 
            // statusStripImportacion
            // 
            this.statusStripImportacion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabelImportacion });
            this.statusStripImportacion.Name = "statusStripImportacion";
            this.statusStripImportacion.TabIndex = 2;
            // 
            // toolStripStatusLabelImportacion
            // 
            this.toolStripStatusLabelImportacion.Name = "toolStripStatusLabelImportacion";
            // 
            // frmImportacionDatos
            // 
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this.ewprogressbarImportacion);
            this.Controls.Add(this.statusStripImportacion);
            this.Name = "frmImportacionDatos";
            this.Text = "Validar fichero de muestra";
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.statusStripImportacion.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
