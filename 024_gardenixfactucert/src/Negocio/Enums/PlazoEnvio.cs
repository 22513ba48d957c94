/*
 * Sets the send period: SII (0, the enum default), quarterly (1) or undefined (2).
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum PlazoEnvio
    {
        [Description("SII")]
        SII = 0,

        [Description("Trimestral")]
        Trimestral = 1,

        [Description("SII")]
        SinDefinir = 2
    }



}
