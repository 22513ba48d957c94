namespace brinoria.txtbox.UserControls
{
    public class txtFormaCobroDesdeHasta : txtFiltroBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public txtFormaCobroDesdeHasta()
        {
            this._Init();
        }

        public txtFormaCobroDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            this._oFiltroDesde = new brinoria.txtbox.UserControls.txtFormaCobro();
            this._oFiltroHasta = new brinoria.txtbox.UserControls.txtFormaCobro();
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
            // _TituloFiltro
            // 
            this._TituloFiltro = "Formas de cobro";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "FCobro";
            // 
            // txtFormaCobroDesdeHasta
            // 
            this.Name = "txtFormaCobroDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
