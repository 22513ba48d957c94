/*
 * Names a certification system: 0 empty, then TicketBAI, VERI*FACTU, Requerido (labelled NO
 * VERI*FACTU), not obliged, and SII at 5.
 */
using System.CodeDom;
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum NuevoSistema_Baja
    {
        [Description("")]
        Vacio = 0,
        [Description("TicketBAI")]
        TicketBai = 1,
        [Description("VERI*FACTU")]
        VeriFactu = 2,
        [Description("NO VERI*FACTU")]
        Requerido = 3,
        [Description("No obligado")]
        NoObligado = 4,
        [Description("SII")]
        SII = 5
    }
}
