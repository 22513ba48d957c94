// Written from its callers; see DatosFacturaContabilizacionImpuestoEspecialAIEM.cs.
namespace brinoria.contabilidad.UserControls
{
    partial class DatosFacturaContabilizacionImpuestoEspecialAIEM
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
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabelCuotaAIEM = new brinoria.objetos.ewlabel();
            this.ewnumericupdownCuotaAIEM = new brinoria.objetos.ewnumericupdown();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownCuotaAIEM)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Titulo = "Impuesto especial AIEM";
            this.ewPanelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(541, 26);
            this.ewPanelTitulo.TabIndex = 0;
            this.ewPanelTitulo.TabStop = false;
            // 
            // ewlabelCuotaAIEM
            // 
            this.ewlabelCuotaAIEM.AutoSize = true;
            this.ewlabelCuotaAIEM.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCuotaAIEM.Location = new System.Drawing.Point(10, 34);
            this.ewlabelCuotaAIEM.Name = "ewlabelCuotaAIEM";
            this.ewlabelCuotaAIEM.TabIndex = 1;
            this.ewlabelCuotaAIEM.Text = "Cuota AIEM";
            // 
            // ewnumericupdownCuotaAIEM
            // 
            this.ewnumericupdownCuotaAIEM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewnumericupdownCuotaAIEM.Location = new System.Drawing.Point(225, 30);
            this.ewnumericupdownCuotaAIEM.Name = "ewnumericupdownCuotaAIEM";
            this.ewnumericupdownCuotaAIEM.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownCuotaAIEM.TabIndex = 2;
            // 
            // DatosFacturaContabilizacionImpuestoEspecialAIEM
            // 
            this.Controls.Add(this.ewnumericupdownCuotaAIEM);
            this.Controls.Add(this.ewlabelCuotaAIEM);
            this.Controls.Add(this.ewPanelTitulo);
            this.Name = "DatosFacturaContabilizacionImpuestoEspecialAIEM";
            this.Size = new System.Drawing.Size(541, 60);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownCuotaAIEM)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
        private brinoria.objetos.ewlabel ewlabelCuotaAIEM;
        private brinoria.objetos.ewnumericupdown ewnumericupdownCuotaAIEM;
    }
}
