/*
 * Register kind for a certified document: invoice 0, modified 1, annulled 2, ticket 4, modified
 * ticket 5. Value 3 is unused.
 */
using System.CodeDom;
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum TipoRegistroFactuCert
    {
        [Description("Factura")]
        Factura = 0,
 
        [Description("Factura modificada")]
        FacturaModificada = 1,

        [Description("Factura anulada")]
        FacturaAnulada = 2,

        [Description("Ticket")]
        Ticket = 4,

        [Description("Ticket modificado")]
        TicketModificado = 5
    }
}
