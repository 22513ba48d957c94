/*
 * Range filter for rules: _Init creates two txtReglas boxes directly and sets the filter variable
 * to reglas, and both constructors run _Init.
 */
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.txtbox.UserControls
{
    public class txtReglasDesdeHasta : txtFiltroBase
    {

        public txtReglasDesdeHasta()
        {
            this._Init();
        }

        public txtReglasDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            this._Init();
        }

        public override void _Init()
        {
            base._Init();
            _VariableFiltro = "reglas";
            this._oFiltroDesde = new txtReglas();
            this._oFiltroHasta = new txtReglas();
            _Parametrizacion_Demorada();
        }

    }
}
