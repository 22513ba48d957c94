/*
 * Send intervals whose numeric value equals the number of days, 4 or 8. No member is 0.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum IntervalosEnvioVizcaya
    {
        [Description("4 días")] 
        dias4 = 4,
        [Description("8 días")]
        dias8 = 8
    }

}
