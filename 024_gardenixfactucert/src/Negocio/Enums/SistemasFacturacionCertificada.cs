/*
 * Chooses the certified invoicing system: 1 TicketBAI, 2 VERI*FACTU, 3 Requerido labelled NO
 * VERI*FACTU. No member is 0.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum SistemasFacturacionCertificada 
    {
        [Description("TicketBAI")] 
        TicketBai = 1,
        [Description("VERI*FACTU-Fact. Verificables")] 
        VeriFactu = 2,
        [Description("NO VERI*FACTU-Fact. No Verificables")] 
        Requerido = 3
    }
}
