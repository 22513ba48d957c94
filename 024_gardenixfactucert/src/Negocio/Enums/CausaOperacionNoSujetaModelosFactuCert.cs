/*
 * Values run 0, 1 and 2, then jump to 4 for NoSujetasTAIDistintoIVASpain, so no member has the
 * value 3; Nada is 0, the default, and has an empty Description.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum CausaOperacionNoSujetaModelosFactuCert
    {
        [Description("")] Nada,
        [Description("No sujeción por artículo 7, 14, otros")] NoSujecionArticulo ,
        [Description("No sujetas en el TAI por reglas de localización")] NoSujetasTAI ,
        [Description("No sujetas TAI por reglas de localización impuesto distinto IVA España")] NoSujetasTAIDistintoIVASpain = 4
    }
}
