/*
 * Kinds of document to certify: Factura 1, Ticket 2, Autofactura 3. No member is 0.
 */
namespace gardenix.factucert.Negocio.Enums
{
    public enum TipoDocumentoCertificar
    {
        Factura = 1,
        Ticket = 2,
        Autofactura = 3,
    }
}
