/*
 * Filters documents as certified (2) or draft (1). No member is 0.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
   
    public enum TiposDocFactuCert
    {
        [Description("Facturas Certificadas")] Certificadas = 2 ,
        [Description("Facturas Borrador")] Borrador  =1
    }
}
