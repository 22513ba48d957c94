/*
 * Range filter whose from and to controls are txtConceptosComunes instances created directly in
 * _Init, with concepcomu as the filter variable. Both constructors call _Init.
 */
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls {
    public class txtConceptosComunesDesdeHasta : txtFiltroBase {

        public txtConceptosComunesDesdeHasta() {
            _Init();
        }
        public txtConceptosComunesDesdeHasta(bool tlEditando = false) : base(tlEditando) {
            _Init();
        }

        public override void _Init() {
            base._Init();
            _VariableFiltro = "concepcomu";
            _oFiltroDesde = new txtConceptosComunes();
            _oFiltroHasta = new txtConceptosComunes();
            _Parametrizacion_Demorada();
        }
    }
}
