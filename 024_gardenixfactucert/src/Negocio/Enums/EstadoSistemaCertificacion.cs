/*
 * Gives a document's certification state. 0 means not covered. Values 1 to 6 run through not sent,
 * sent, accepted, accepted with warnings, rejected and send incident, lining up in order with
 * values 1 to 6 of EstadoFactuCert.
 */
using System.CodeDom;
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum EstadoSistemaCertificacion
    {
        [Description("No contemplado")]
        NoContemplado = 0,
        [Description("Certificada no enviada")]
        CertificadaNoEnviada = 1,
        [Description("Certificada enviada")]
        CertificadaEnviada = 2,
        [Description("Certificada aceptada")]
        CertificadaAceptada = 3,
        [Description("Certificada aceptada con avisos")]
        CertificadaAceptadaConAvisos = 4,
        [Description("Certificada rechazada")]
        CertificadaRechazada = 5,
        [Description("Certificada incidencia envío")]
        CertificadaIncidenciaEnvio = 6,
    }
}
