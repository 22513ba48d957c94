// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to complete analytic code range filter, built from two txtCodAnalitico controls.
    /// </summary>
    public class txtCodAnaliticoDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtCodAnaliticoDesdeHasta() : base()
        {
            _Init();
        }

        public txtCodAnaliticoDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = new txtCodAnalitico();
            _oFiltroHasta = new txtCodAnalitico();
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
            _TituloFiltro = "Código analítico";
            _VariableFiltro = "CodigoAnalitico";
            this.Name = "txtCodAnaliticoDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
