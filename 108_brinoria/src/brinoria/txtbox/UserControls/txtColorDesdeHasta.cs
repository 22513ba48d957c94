// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to colour range filter.
    /// </summary>
    public class txtColorDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtColorDesdeHasta() : base()
        {
            _Init();
        }

        public txtColorDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = new txtColor();
            _oFiltroHasta = new txtColor();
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
            _TituloFiltro = "Color";
            _VariableFiltro = "Color";
            this.Name = "txtColorDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
