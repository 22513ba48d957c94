/*
 * Decides whether the supplier field of a purchase document can be edited and stores the answer in
 * _ReadOnly; nothing changes while the control has no parent form.
 */
using System.Windows.Forms;
using brinoria.docsven;

namespace brinoria.docscompra.UserControls
{
    public partial class txtProveedorDocCompra : UserControl, brinoria.interficies.IObjetoDocumento
    {
        private void RefreshReadOnly()
        {
            if (ParentForm != null)
            {
                bool read;

                // Purchase orders decide locally, locking once numbered without a supplier code or
                // when the document is read-only; other types ask the parent form through a
                // dynamic call.
                if (_Documento._TipoDocumento == eTipoDocumento.PedidoCompra)
                    read = !string.IsNullOrWhiteSpace(_Documento._Numero) && string.IsNullOrWhiteSpace(_oProveedor._Codigo) ||
                            _Documento._Solo_Lectura;
                else
                    read = ((dynamic)ParentForm)._Controles_En_Formulario_De_Solo_Lectura();

                // A numbered purchase order that already has a supplier code ends up locked as
                // well.
                if (!read && !string.IsNullOrWhiteSpace(_oProveedor._Codigo) &&
                        !string.IsNullOrWhiteSpace(_Documento._Numero))
                {
                    if (_Documento._TipoDocumento == eTipoDocumento.PedidoCompra &&
                            !string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
                        read = true;

                    if (_Documento._TipoDocumento == eTipoDocumento.PedidoCompra)
                        read = true;
                }

                _ReadOnly = read;
            }
        }
    }

}
