// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to month filter of a split fiscal year, built from two txtMesesPartido controls.
    /// </summary>
    public class txtMesesPartidoDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtMesesPartidoDesdeHasta() : base()
        {
            _Init();
        }

        public txtMesesPartidoDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = new txtMesesPartido();
            _oFiltroHasta = new txtMesesPartido();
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
            _TituloFiltro = "Meses";
            _VariableFiltro = "MesesPartido";
            this.Name = "txtMesesPartidoDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
