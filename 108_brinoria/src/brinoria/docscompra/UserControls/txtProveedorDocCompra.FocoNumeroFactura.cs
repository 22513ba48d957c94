/*
 * When the document is a purchase invoice whose number is still blank, unlocks the number box and
 * moves focus there so the user can type it.
 */
using System.Windows.Forms;
using brinoria.docsven;

namespace brinoria.docscompra.UserControls
{
    public partial class txtProveedorDocCompra : UserControl, brinoria.interficies.IObjetoDocumento
    {
        #region focus
        private void PasarFocoNumeroFacturaCompra()
        {
            if (_Documento._TipoDocumento == eTipoDocumento.FacturaCompra && _Documento != null && _txtNumero != null &&
                string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                // Cleared before focusing so the box that receives focus can be typed into.
                _txtNumero._ReadOnly = false;
                _txtNumero.Focus();
            }
        }
        #endregion
    }
}
