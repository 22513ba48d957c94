#define TRACE

using System.Windows.Forms;



using brinoria.db;

using Sage.ConnectedServicesHub.Control.WinForm;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompraDeposito : Lote, brinoria.interficies.IComprasExtendidas, ILinVenDetOperable
    {
        protected override decimal _Get_Peso_Linea()
        {
            // Prorates the weight to the pending units, checking the units to avoid dividing by
            // zero; e.g. weight 100, units 10, served 6 gives 100 * 4 / 10 = 40.
            if (_oDocLin._Servidas != 0 && (_oDocLin._Unidades - _oDocLin._Servidas) != 0 && _oDocLin._Unidades != 0)
                return _oDocLin._Peso * (_oDocLin._Unidades - _oDocLin._Servidas) / _oDocLin._Unidades;

            // Used when nothing is served or all units are served.
            return _oDocLin._Peso;
        }
    }
}
