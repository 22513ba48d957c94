/*
 * Range filter built from two txtConceptoCuota controls, titled Conceptos de cuota, with
 * ConceptoCuota as the filter variable.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls {
    public class txtConceptoCuotaDesdeHasta : txtFiltroBase {

        private IContainer components;

        public txtConceptoCuotaDesdeHasta() {
            _Init();
        }
        /// <summary>
        /// This overload does not call _Init.
        /// </summary>
        public txtConceptoCuotaDesdeHasta(bool tlEditando = false) : base(tlEditando) { }

        public override void _Init() {
            base._Init();
            InitializeComponent();
            // Called after InitializeComponent, so the title and filter variable are already in
            // place.
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta() {
            _oFiltroDesde = new txtConceptoCuota();
            _oFiltroHasta = new txtConceptoCuota();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            this._TituloFiltro = "Conceptos de cuota";
            this._VariableFiltro = "ConceptoCuota";
            this.Name = "txtConceptoCuotaDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
