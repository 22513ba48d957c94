// Written from its callers: frmCuentasContables shows the contacts, other data and files tabs of
// the customer or the supplier that shares the account's code in ewTabGeneral (at positions 2, 3
// and 4) and takes away the other party's tabs, or both for accounts of neither kind.
using System.Windows.Forms;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables
    {
        /// <summary>Quita de la ficha general las pestañas del cliente.</summary>
        private void EliminarPestanyasCliente()
        {
            QuitarPestanya(tpGeneralContactosCliente);
            QuitarPestanya(tpGeneralOtrosDatosCliente);
            QuitarPestanya(tpGeneralFicherosCliente);
        }

        /// <summary>Quita de la ficha general las pestañas del proveedor.</summary>
        private void EliminarPestanyasProveedor()
        {
            QuitarPestanya(tpGeneralContactosProveedor);
            QuitarPestanya(tpGeneralOtrosDatosProveedor);
            QuitarPestanya(tpGeneralFicherosProveedor);
        }

        private void QuitarPestanya(TabPage toPestanya)
        {
            if (toPestanya != null && ewTabGeneral.TabPages.Contains(toPestanya))
                ewTabGeneral.TabPages.Remove(toPestanya);
        }
    }
}
