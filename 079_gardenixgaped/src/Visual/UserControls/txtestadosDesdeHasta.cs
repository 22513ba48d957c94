/*
 * Sets up a txtFiltroBase under filter variable "estados", with a txtestados control for each of
 * _oFiltroDesde and _oFiltroHasta and _Mostrar_Mante turned off on both.
 */
using System.Windows.Forms;

namespace gardenix.gaped.Visual.UserControls {
    using brinoria.txtbox.UserControls;
    using brinoria.txtbox.Clases;

    public class txtestadosDesdeHasta : txtFiltroBase
    {
        public txtestadosDesdeHasta() : base() {_Init();}
        public txtestadosDesdeHasta(bool tlEditando = false) : base(tlEditando) {_Init();}
        public override void _Init() {
            base._Init();
            _VariableFiltro = "estados";
            _oFiltroDesde = new txtestados();     _oFiltroHasta = new txtestados();
            _oFiltroDesde._Mostrar_Mante = false; _oFiltroHasta._Mostrar_Mante = false;
            // Called last, after both controls exist and are configured.
            _Parametrizacion_Demorada();
        }
    }
}
