/*
 * Range filter built from two txtConceptoSuplidos controls, titled Conceptos de suplidos, with
 * ConceptoSuplidos as the filter variable.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls {
    public class txtConceptoSuplidosDesdeHasta : txtFiltroBase {

        private IContainer components;

        public txtConceptoSuplidosDesdeHasta() {
            _Init();
        }
        /// <summary>
        /// This overload does not call _Init.
        /// </summary>
        public txtConceptoSuplidosDesdeHasta(bool tlEditando = false) : base(tlEditando) { }

        public override void _Init() {
            base._Init();
            InitializeComponent();
            // Runs after InitializeComponent, so it sees the title and filter variable already
            // assigned.
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta() {
            _oFiltroDesde = new txtConceptoSuplidos();
            _oFiltroHasta = new txtConceptoSuplidos();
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
            this._TituloFiltro = "Conceptos de suplidos";
            this._VariableFiltro = "ConceptoSuplidos";
            this.Name = "txtConceptoSuplidosDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
