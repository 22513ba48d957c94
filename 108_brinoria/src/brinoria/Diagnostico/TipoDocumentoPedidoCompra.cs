/*
 * Purchase order type over C_PEDICO and D_PEDICO, relying on the inherited incomplete-document
 * query.
 */
using brinoria.ewbase.Clases;

namespace brinoria.Diagnostico
{
    public class TipoDocumentoPedidoCompra : TipoDocumentoCompra
    {
        public TipoDocumentoPedidoCompra() : base("C_PEDICO", "D_PEDICO", EnUso.TiposEnUso.PEDICOM.ToString(), "pedido") 
        {
        }
    }
}
