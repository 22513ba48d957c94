/*
 * Lists the template kinds, each tagged by TipoPlantillaInfo with a description and two codes.
 */
using gardenix.rgpd.Negocio;

namespace gardenix.rgpd
{
    internal enum eTipoPlantilla
    {
        /// <summary>
        /// No Indeterminado member exists here, so an unset field of this enum reads as
        /// RecogidaDatos.
        /// </summary>
        [TipoPlantillaInfo("Solicitud de consentimiento","RGPD01","PLDATOS")]
        RecogidaDatos,

        [TipoPlantillaInfo("Notificación de usuario", "RGPD02", "PLACCESO")]
        Acceso,

        [TipoPlantillaInfo("Emisión de fichero de portabilidad", "RGPD03", "PLPORTA")]
        Portabilidad,

        [TipoPlantillaInfo("Confirmación de solicitud de supresión","RGPD04","PLSUPRE")]
        Supresion
    }

}
