using System.ComponentModel;

namespace gardenix.offline.Visual.UserControls
{
    partial class txtTipoDatoDesdeHasta
    {
        private IContainer components = null;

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
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ewtxtcodlabelFiltroDesde
            // 
            this._TituloFiltro = "Tipo dato";
            // 
            // txtTipoDatoDesdeHasta
            // 
            this._VariableFiltro = "TipoDato";
            this.Name = "txtTipoDatoDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
