/*
 * Names the tax territory. 1 to 3 are the three Basque provinces with Basque-language labels, 4 is
 * the common territory, and 0 is empty.
 */
using System.CodeDom;
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum TerritoriosFactuCert
    {
        [Description("")]
        Vacio = 0,
        [Description("Araba")]
        Alava = 1,
        [Description("Gipuzkoa")]
        Guipuzcoa = 2,
        [Description("Bizkaia")]
        Vizcaya = 3,
        [Description("Territorio común")]
        Comun = 4,
    }
}
