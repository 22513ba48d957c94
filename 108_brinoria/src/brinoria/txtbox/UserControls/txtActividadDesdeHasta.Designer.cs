namespace brinoria.txtbox.UserControls
{
    partial class txtActividadDesdeHasta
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
            // txtActividadDesdeHasta
            // 
            this._TituloFiltro = "Actividades";
            this._VariableFiltro = "Actividad";
            this.Name = "txtActividadDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
