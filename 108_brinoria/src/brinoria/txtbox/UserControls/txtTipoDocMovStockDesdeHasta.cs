// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to stock movement document type range filter.
    /// </summary>
    public class txtTipoDocMovStockDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtTipoDocMovStockDesdeHasta() : base()
        {
            _Init();
        }

        public txtTipoDocMovStockDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtTipoDocMovStock();
            _oFiltroHasta = new txtTipoDocMovStock();
        }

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
            _TituloFiltro = "Tipo de documento";
            _VariableFiltro = "TipoDocumento";
            this.Name = "txtTipoDocMovStockDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
