/*
 * Holds the send state of a certified document. 0 is pending send and also the enum default, 1 to
 * 4 are accepted, accepted with errors, rejected and incorrect, and 5 is a send incident.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum EstadoEnvioFactuCert
    {
        [Description("Pendiente de envío")]
        PendienteEnvio = 0,
        [Description("Enviado-Aceptado")] 
        EnviadoAceptado = 1,
        [Description("Enviado-Aceptado con errores")] 
        EnviadoAceptadoErrores = 2,
        [Description("Enviado-Rechazado")] 
        EnviadoRechazado = 3,
        [Description("Enviado-Incorrecto")] 
        EnviadoIncorrecto = 4,
        [Description("Incidencia en envío")] 
        IncidenciaEnvio = 5
    }
}
