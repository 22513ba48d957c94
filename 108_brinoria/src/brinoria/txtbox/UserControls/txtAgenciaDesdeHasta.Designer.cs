namespace brinoria.txtbox.UserControls
{
    partial class txtAgenciaDesdeHasta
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
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAgenciaDesdeHasta
            // 
            this._TituloFiltro = "Agencias";
            this._VariableFiltro = "Agencia";
            this.Name = "txtAgenciaDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
