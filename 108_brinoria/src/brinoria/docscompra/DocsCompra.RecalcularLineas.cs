#region "Propiedades"
using System.Windows.Forms;
using brinoria.docscompra;

using System.Diagnostics.CodeAnalysis;
using CallaBex.S50.ValidationsAttribute;

#endregion
namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
            #region "Funciones y métodos"


            
            public virtual void _Recalcular_Lineas(bool tlModifUnid = false)
            {
                // A line that already carries a document number or has any quantity served keeps
                // its price; this flag blocks price recalculation and forces an amount
                // recalculation instead.
                bool tlOKsrv =!string.IsNullOrWhiteSpace(_Doc_Num) || _Servidas != 0;   
                // Stock is recalculated first in every case, before any price or amount work.
                _Recalcular_Stock();
                // Price is recalculated only for a line that is not a return, not being carried
                // over and not linked or served.
                if (_Abonando == false && _Traspasando == false && !tlOKsrv)
                {
                    _Recalcular_Precio(tlModifUnid);
                }

                // Actualizado: Realizar siempre llamada a Calcular_Importe en Traspaso en Pedido NO informado
                // Dado que al traspasar desde Pedido NO informado a Albarán, el Precio se FORZAba en el paso anterior
                // al estar el pedido NO informado
                if ((_Abonando || (tlModifUnid && 
                                   string.IsNullOrWhiteSpace(_oArticulo._Codigo) && 
                                   !string.IsNullOrWhiteSpace(_TipoIva))|| 
                     _Traspasando) || tlOKsrv)
                {
                    // Runs even when the price was just recalculated, for a unit change on an
                    // item-less line with a tax type.
                    _Recalcular_Importe(false);
                }
            }

            #endregion
        }
    }
}
