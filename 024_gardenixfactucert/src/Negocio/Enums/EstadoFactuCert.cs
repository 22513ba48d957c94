/*
 * Tracks a document's certification state from 0 (not certified) through pending, sent, accepted,
 * accepted with warnings and rejected. Value 6, FicheroNoEncontrado, carries the send-incident
 * label.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum EstadoFactuCert
    {
        [Description("No certificada")] NoCertificada = 0,
        [Description("Pendiente de envío")] PendienteEnvio = 1,
        [Description("Enviada")] Enviada = 2,
        [Description("Aceptada")] Aceptada = 3,
        [Description("Aceptada con avisos")] AceptadaAvisos = 4,
        [Description("Rechazada")] Rechazada = 5,
        [Description("Incidencia en el envío")] FicheroNoEncontrado = 6,
    }
}
