/*
 * Classifies an asset entry as registration (1), regularisation (2) or removal (3). No member is
 * 0.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum SubcapituloBien
    {
        [Description("Alta")] 
        Alta = 1,
        [Description("Regularización")] 
        Regularizacion = 2,
        [Description("Baja")] 
        Baja = 3
    }

}
