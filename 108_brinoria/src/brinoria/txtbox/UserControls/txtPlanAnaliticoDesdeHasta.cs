// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to analytic plan range filter.
    /// </summary>
    public class txtPlanAnaliticoDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        /// <summary>
        /// While true, a change of the plan range clears the analytic level filters of the same
        /// form, because the levels offered depend on the plans. Callers turn it off while they
        /// write a plan in themselves.
        /// </summary>
        public bool ResetearFiltrosNivelesAnaliticos { get; set; } = true;

        public txtPlanAnaliticoDesdeHasta() : base()
        {
            _Init();
        }

        public txtPlanAnaliticoDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
            _oFiltroDesde._Codigo_Cambiado += ResetearNivelesAnaliticos;
            _oFiltroHasta._Codigo_Cambiado += ResetearNivelesAnaliticos;
        }

        private void ResetearNivelesAnaliticos()
        {
            Form loForm = this.FindForm();
            if (!ResetearFiltrosNivelesAnaliticos || loForm == null)
                return;

            foreach (string lcFiltro in new[] { "txtAnaliticaNivel1DesdeHasta", "txtAnaliticaNivel2DesdeHasta" })
            {
                foreach (Control loControl in loForm.Controls.Find(lcFiltro, true))
                {
                    ((txtFiltroBase)loControl)._Reset_values();
                }
            }
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtPlanAnalitico();
            _oFiltroHasta = new txtPlanAnalitico();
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
            _TituloFiltro = "Plan analítico";
            _VariableFiltro = "PlanAnalitico";
            this.Name = "txtPlanAnaliticoDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
