// Written from its callers (CONTABILIDAD._Suma_Numero_Factura_Venta and the invoice generators,
// which pass 0 for a normal invoice, 1 for a rectifying one, 2 for a ticket and 3 for a fee).
namespace brinoria.contabilidad
{
    /// <summary>
    /// Contador de facturas de venta que se incrementa: normal, rectificativa, ticket o cuota.
    /// </summary>
    public enum eTipoContador
    {
        Normal = 0,
        Rectificativa = 1,
        Ticket = 2,
        Cuota = 3
    }
}
