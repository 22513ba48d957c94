/*
 * Range filter over tipoamor codes. _Init runs from both constructors. It names the filter
 * variable, builds a txttipoamor for each end, then calls _Parametrizacion_Demorada once both ends
 * exist.
 */
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using gardenix.amortiza.Visual.UserControls;

namespace gardenix.amortiza.Visual.UserControls
{
    public partial class txttipoamorDesdeHasta : txtFiltroBase
    {
        public txttipoamorDesdeHasta() : base() { _Init(); }
        public txttipoamorDesdeHasta(bool tlEditando = false) : base(tlEditando) { _Init(); }
        public override void _Init()
        {
            base._Init();
            _VariableFiltro = "tipoamor";
            _oFiltroDesde = new txttipoamor();
            _oFiltroHasta = new txttipoamor();
            _Parametrizacion_Demorada();            
        }
    }
}
