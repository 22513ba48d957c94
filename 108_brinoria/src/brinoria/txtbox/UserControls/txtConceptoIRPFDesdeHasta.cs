/*
 * Range filter over two txtConceptoIRPF controls whose browse key is switched to CONIRPF at the
 * end of _Init. _ToRowFilterString turns the current selection into a filter expression on a
 * chosen column. An explicit list takes priority over the from and to bounds.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls {
    public class txtConceptoIRPFDesdeHasta : txtFiltroBase {

        private IContainer components;

        public txtConceptoIRPFDesdeHasta() {
            _Init();
        }

        public txtConceptoIRPFDesdeHasta(bool tlEditando = false) : base(tlEditando) {
            _Init();
        }

        public override void _Init() {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
            // Assigned after InitializeComponent and _Parametrizacion_Demorada, so this key
            // replaces any browse key set by them.
            _oFiltroDesde._Browser_Clave = "CONIRPF";
            _oFiltroHasta._Browser_Clave = "CONIRPF";
        }

        public override void _InitFiltrosDesdeHasta() {
            _oFiltroDesde = new txtConceptoIRPF();
            _oFiltroHasta = new txtConceptoIRPF();
        }

        /// <summary>
        /// Returns an empty string when _Todos is set. A non-empty _Lista gives an IN list: the
        /// codes A and B' become " codigotipo IN ('A', 'B''' ) ". Otherwise the result joins &gt;=
        /// _Desde and &lt;= _Hasta with and, skipping each bound that is empty, so having no bounds
        /// also returns an empty string.
        /// </summary>
        public string _ToRowFilterString(string tcNombreCampo = "codigotipo") {

            string lcTexto = "";

            if (_Todos) {
                return "";
            }

            if (_Lista != null && _Lista.Count > 0) {
                lcTexto = " " + tcNombreCampo + " IN (";

                string lcPrefijo = "";
                foreach (string tcZona in _Lista) {
                    lcTexto = lcTexto + lcPrefijo + "'" + (tcZona ?? "").Replace("'", "''") + "'";
                    lcPrefijo = ", ";
                }

                lcTexto = lcTexto + " ) ";
                return lcTexto;
            } else {
                string lcAnd = "";
                if (!string.IsNullOrEmpty(_Desde)) {
                    lcTexto = lcTexto + lcAnd + " " + tcNombreCampo + " >= '" + _Desde.Replace("'", "''") + "'";
                    lcAnd = " and ";
                }
                if (!string.IsNullOrEmpty(_Hasta)) {
                    lcTexto = lcTexto + lcAnd + " " + tcNombreCampo + " <= '" + _Hasta.Replace("'", "''") + "'";
                    lcAnd = " and ";
                }
                return lcTexto;
            }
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
            this._TituloFiltro = "Conceptos de libro IRPF";
            this._VariableFiltro = "ConceptoIrpf";
            this.Name = "txtConceptoIRPFDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
