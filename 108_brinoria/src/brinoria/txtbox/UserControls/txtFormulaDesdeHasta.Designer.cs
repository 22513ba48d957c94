namespace brinoria.txtbox.UserControls
{
    public class txtFormulaDesdeHasta : txtFiltroBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public txtFormulaDesdeHasta()
        {
            this._Init();
        }

        public txtFormulaDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();

            // Required designer method
            this.InitializeComponent();

            this._Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            this._oFiltroDesde = new brinoria.txtbox.UserControls.txtFormula();
            this._oFiltroHasta = new brinoria.txtbox.UserControls.txtFormula();
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFormulaDesdeHasta
            // 
            this._TituloFiltro = "Formula";
            this._VariableFiltro = "Formula";
            this.Name = "txtFormulaDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
