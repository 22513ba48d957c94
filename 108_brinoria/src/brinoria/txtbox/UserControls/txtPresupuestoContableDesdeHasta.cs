// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to accounting budget range filter, built from two txtPresupuestoContable controls.
    /// </summary>
    public class txtPresupuestoContableDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtPresupuestoContableDesdeHasta() : base()
        {
            _Init();
        }

        public txtPresupuestoContableDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = new txtPresupuestoContable();
            _oFiltroHasta = new txtPresupuestoContable();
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
            _TituloFiltro = "Presupuesto contable";
            _VariableFiltro = "PresupuestoContable";
            this.Name = "txtPresupuestoContableDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
