// Written from its callers (frmDisenoBalances and frmDisenoBalancesColumnas, "Comprobar diseño"):
// lists the incidents that DisenoBalances.ComprobarDiseno finds in the balance design; the row
// the user picks comes back in _DataRowSelect, whose "Item" is the node to show.
using brinoria.formul.Forms;

namespace brinoria.contabilidad
{
    public class frmDisenoBalancesComprobar : Seleccionar
    {
        private DisenoBalances _oDisenoBalance;

        public DisenoBalances _CodigoDisenoBalance
        {
            get { return _oDisenoBalance; }
            set
            {
                _oDisenoBalance = value;
                _Titulo = "Comprobar diseño";
                _DataTable = value?.ComprobarDiseno();
            }
        }
    }
}
