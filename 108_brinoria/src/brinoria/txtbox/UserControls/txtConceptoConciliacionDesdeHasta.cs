/*
 * Range filter built from two txtConceptoConciliacion controls, titled Conceptos de
 * conciliaciones, with ConceptoConciliacionBancaria as the filter variable.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls {
    public class txtConceptoConciliacionDesDeHasta : txtFiltroBase {

        private IContainer components;

        public txtConceptoConciliacionDesDeHasta() {
            _Init();
        }
        /// <summary>
        /// This overload does not call _Init itself.
        /// </summary>
        public txtConceptoConciliacionDesDeHasta(bool tlEditando = false) : base(tlEditando) { }

        public override void _Init() {
            base._Init();
            InitializeComponent();
            // Runs after InitializeComponent, so _TituloFiltro and _VariableFiltro are already
            // assigned when it is called.
            _Parametrizacion_Demorada();
        }
        public override void _InitFiltrosDesdeHasta() {
            _oFiltroDesde = new txtConceptoConciliacion();
            _oFiltroHasta = new txtConceptoConciliacion();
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
            this._TituloFiltro = "Conceptos de conciliaciones";
            this._VariableFiltro = "ConceptoConciliacionBancaria";
            this.Name = "txtConceptoConciliacionDesDeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
