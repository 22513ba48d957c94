// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to analytic level 1 range filter.
    /// </summary>
    public class txtAnaliticaNivel1DesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtAnaliticaNivel1DesdeHasta() : base()
        {
            _Init();
        }

        public txtAnaliticaNivel1DesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = new txtAnaliticaNivel1();
            _oFiltroHasta = new txtAnaliticaNivel1();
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
            _TituloFiltro = "Nivel analítico 1";
            _VariableFiltro = "AnaliticaNivel1";
            this.Name = "txtAnaliticaNivel1DesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
