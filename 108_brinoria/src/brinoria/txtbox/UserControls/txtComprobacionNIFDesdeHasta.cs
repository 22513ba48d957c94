/*
 * Range filter whose from and to fields are both txtComprobacionNIF controls, titled Tipos
 * comprobación NIF, with TipoComprobacionNIF as the filter variable.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls {
    public class txtComprobacionNIFDesdeHasta : txtFiltroBase {

        private IContainer components;

        public txtComprobacionNIFDesdeHasta() {
            // Only this parameterless constructor calls _Init. The tlEditando overload relies on
            // the base constructor alone.
            _Init();
        }

        public txtComprobacionNIFDesdeHasta(bool tlEditando = false) : base(tlEditando) { }

        public override void _Init() {
            base._Init();
            InitializeComponent();
        }

        public override void _InitFiltrosDesdeHasta() {
            _oFiltroDesde = new txtComprobacionNIF();
            _oFiltroHasta = new txtComprobacionNIF();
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
            this._TituloFiltro = "Tipos comprobación NIF";
            this._VariableFiltro = "TipoComprobacionNIF";
            this.Name = "txtComprobacionNIFDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
