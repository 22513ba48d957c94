/*
 * Lists the kinds of file that can be attached for consent, access, portability and deletion
 * records.
 */
namespace gardenix.rgpd.Visual.UserControls
{
    public enum eTipoFichero
    {
        /// <summary>
        /// Being first, this is 0, the default for any unset field of this type.
        /// </summary>
        Indeterminado,
        SolicitudConsentimiento,
        ConcesionConsentimiento,
        SupresionConsentimiento,
        SolicitudPortabilidad,
        DatosPortabilidad,
        SolicitudAcceso,
        DerechoAcceso,
        ComunicadoEmisionProtabilidad,
        ComunicadoRecepcionSolicitudSupresion
    }
}
