/*
 * Lists installed certification systems: 1 TicketBAI, 2 VERI*FACTU, and 3, whose label reads NO
 * VERI*FACTU. No member is 0.
 */
using System.CodeDom;
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum SistemasCertificacionInstalados
    {
        [Description("TicketBAI")]
        TicketBai = 1,
        [Description("VERI*FACTU-Fact. Verificables")]
        VeriFactu = 2,
        [Description("NO VERI*FACTU-Fact. No Verificables")]
        TicketBaiYVerifactu = 3
    }
}
