// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to withholding period range filter, built from two txtPeriodo controls.
    /// </summary>
    public class txtPeriodoRetencionDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtPeriodoRetencionDesdeHasta() : base()
        {
            _Init();
        }

        public txtPeriodoRetencionDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = new txtPeriodo();
            _oFiltroHasta = new txtPeriodo();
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
            _TituloFiltro = "Periodo";
            _VariableFiltro = "PeriodoRetencion";
            this.Name = "txtPeriodoRetencionDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
