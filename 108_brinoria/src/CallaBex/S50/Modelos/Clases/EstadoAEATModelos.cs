/*
 * Lists the AEAT states used by the models, each with a display text. Pendiente is 0 and so is the
 * default.
 */
using System.ComponentModel;

namespace CallaBex.S50.Modelos.Clases
{
    public enum EstadoAEATModelos
    {
        [Description("Pendiente")]
        Pendiente,
        [Description("Aceptada")]
        Aceptada,
        [Description("Aceptada con errores")]
        AceptadaConErrores,
        [Description("Rechazada")]
        Rechazada,
        [Description("Enviada por terceros")]
        EnviadaTerceros,
        /// <summary>
        /// The explicit 6 leaves 5 unused, and counting continues from it: Nada is 7, Generada 8,
        /// Anulada 9 and NoProcesado 14.
        /// </summary>
        [Description("No encuentra fichero certificación")]
        NoEncuentraFicheroCertificacion = 6,
        [Description("")]
        Nada,
        /// <summary>
        /// Display texts do not always match member names: Generada shows Generado, and Modificadas
        /// shows Modificada.
        /// </summary>
        [Description("Generado")]
        Generada,
        // Written from their callers in 024 (CallaBex/S50/Modelos/_240/LibroEmitidasCertificadas.cs, Visual/Forms/frmAsientosFatuCert.cs)
        [Description("Anulada")]
        Anulada,
        [Description("Enviando")]
        Enviando,
        [Description("Enviar modificación")]
        EnviarModificacion,
        [Description("Modificada")]
        Modificadas,
        [Description("Modificando")]
        Modificando,
        [Description("No procesado")]
        NoProcesado
    }
}
