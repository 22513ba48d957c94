/*
 * Document kinds 1 and 2; 0 matches no member.
 */
namespace brinoria.docventatpv.Forms
{
    public enum _TipoDocumentoVenta
    {
        Albaranes = 1,
        Pedidos = 2
    }
}
