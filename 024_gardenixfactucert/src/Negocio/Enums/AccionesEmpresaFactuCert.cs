/*
 * Choices labelled TicketBai, VERI*FACTU, Requerido and Cancelar; TicketBai is 0 and therefore the
 * default.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum AccionesEmpresaFactuCert
    {
        [Description("TicketBai")] TicketBai,
        [Description("VERI*FACTU")] Verifactu,
        [Description("Requerido")] Requerido,
        [Description("Cancelar")] Cancelar
    }
}
