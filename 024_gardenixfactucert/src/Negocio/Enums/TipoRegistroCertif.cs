/*
 * Codes the events and outcomes logged for a certification document, each with a Description
 * message for display. They cover validation, certification and consolidation errors, send
 * results, annulment results, draft activity and failed send attempts. Every value is explicit, so
 * a new member must take an unused number rather than rely on its position in the list.
 */
using System.CodeDom;
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum TipoRegistroCertif
    {
        /// <summary>
        /// 0 is the enum default for an uninitialised value rather than a logged outcome.
        /// </summary>
        [Description("Valor por defecto")]
        Defecto = 0,
        [Description("Error en validación de datos")]
        ErrorValidacion = 1,
        [Description("Error en proceso de certificación")]
        ErrorCertificacion = 2,
        [Description("Error en consolidación de documento certificado")]
        ErrorConsolidacion = 3,
        [Description("Documento certificado")]
        CertificacionOk = 4,
        [Description("No se ha podido enviar. Existen documentos anteriores pendientes de envío")]
        PendienteEnvioAnteriores = 5,
        /// <summary>
        /// 6 to 8 record the answer to a send: rejected, accepted, or accepted with warnings.
        /// </summary>
        [Description("Documento enviado y rechazado")]
        EnviadoRechazado = 6,
        [Description("Documento enviado y aceptado ")]
        EnviadoAceptado = 7,
        [Description("Documento enviado y aceptado con avisos")]
        EnviadoAceptadoAvisos = 8,
        /// <summary>
        /// 9 to 12 cover documents that were never sent. 10 and 11 share the same message text, so
        /// only the numeric value tells an unavailable service from a wrong sender certificate.
        /// </summary>
        [Description("Documento no enviado. Revise información adicional")]
        NoConexionInternetOServicio = 9,
        [Description("El servicio de recepción no está disponible o el certificado del remitente es incorrecto")]
        ServicioNoDisponible = 10,
        [Description("El servicio de recepción no está disponible o el certificado del remitente es incorrecto")]
        CertificadoRemitenteIncorrecto = 11,
        [Description("Documento no enviado: fichero de certificación no encontrado")]
        CertificadoFicheroNoEncontrado = 12,
        /// <summary>
        /// 13 to 21 follow the same pattern for annulments: processing errors, the annulment itself
        /// at 15, its send results at 16 to 18, and reasons it was not sent at 19 to 21.
        /// </summary>
        [Description("Error en proceso de anulación de documento")]
        ErroProcesoAnulacionDocumento = 13,
        [Description("Error en proceso de consolidación de anulación")]
        ErroProcesoConsolidacionAnulacion = 14,
        [Description("Documento anulado")]
        DocumentoAnulado = 15,
        [Description("Anulación enviada y rechazada")]
        AnulacionEnviadaRechazada = 16,
        [Description("Anulación enviada y aceptada")]
        AnulacionEnviadaAceptada = 17,
        [Description("Anulación enviada y aceptada con avisos")]
        AnulacionEnviadaAceptadaConAvisos = 18,
        [Description("Anulación no enviada, problemas con conexión a internet")]
        AnulacionNoEnviadaProblemaConexionInternet = 19,
        [Description("Anulación no enviada, problema con servicio de recepción de anulaciones")]
        AnulacionNoEnviadaProblemaServicioRecepcionAnulaciones = 20,
        [Description("Anulación no enviada, fichero de anulación no encontrado")]
        AnulacionNoEnviadaFicheroAnulacionNoEncontrado = 21,
        /// <summary>
        /// 22 marks a document imported as already certified by third parties. The numbering then
        /// skips 23 and resumes at 24.
        /// </summary>
        [Description("Documento importado certificado por terceros")]
        DocumentoImportadoCertificadoPorTerceros = 22,
        [Description("Alta de documento con estado borrador ")]
        AltaDocumentoBorrador = 24,
        [Description("Ultima modificación documento con estado borrador")]
        UltimaModificacionBorrador = 25,
        [Description("Documento consolidado")]
        ConsolidacionOk = 26,
        [Description("Error en generación de asiento contable factura")]
        ErrorGenerarAsientoFactura = 27,
        /// <summary>
        /// 28 to 31 log failed send attempts by cause: no internet, a technical problem, no answer,
        /// or XML that could not be generated.
        /// </summary>
        [Description("Intento de envío fallido, sin internet")]
        NoEnviadoFaltaAccesoInternet = 28,
        [Description("Intento de envío fallido, problema técnico")]
        NoEnviadoProblemaTecnico = 29,
        [Description("Intento de envío fallido, sin respuesta")]
        NoEnviadoServicioNoResponde = 30,
        [Description("No se ha podido generar el XML")]
        NoEnviadoErrorGeneracion = 31,
        /// <summary>
        /// 32 and 34 record a whole send rejected by the AEAT. 32 is for a SOAP fault, and 34
        /// points the user to the response file.
        /// </summary>
        [Description("Rechazo del envío completo por la AEAT (SOAPFault)")]
        EnviadoFicheroInvalido = 32,
        [Description("Documento certificado modificado")]
        DocumentoCertificadoModificado = 33,
        [Description("Rechazo del envío completo por la AEAT, revise fichero respuesta")]
        EnviadoErrorServidorVarios = 34,
    }
}
