using System;
using CallaBex.Verifactu.Interfaces.Entities;

namespace CallaBex.Verifactu.Tools
{
    /// <summary>
    /// The error a step leaves: the step it failed in (Categoria) and what happened (Detalle).
    /// </summary>
    public class ErrorInfo : IErrorInfo
    {
        public string Categoria { get; set; }
        public string Detalle { get; set; }
        public string CodigoError { get; set; }
        public string FaultCode { get; set; }
    }

    /// <summary>
    /// Builds the ErrorInfo of each step; an exception given adds its message to the detail.
    /// </summary>
    public static class ErrorManagement
    {
        public static ErrorInfo ErrorDeConfiguracion(string detalle, Exception ex = null) => Crear("Configuración", detalle, ex);
        public static ErrorInfo ErrorDeMapeo(string detalle, Exception ex = null) => Crear("Mapeo", detalle, ex);
        public static ErrorInfo ErrorDeXml(string detalle, Exception ex = null) => Crear("XML", detalle, ex);
        public static ErrorInfo ErrorDeFirma(string detalle, Exception ex = null) => Crear("Firma", detalle, ex);
        public static ErrorInfo ErrorDeEsquema(string detalle, Exception ex = null) => Crear("Esquema", detalle, ex);
        public static ErrorInfo ErrorDeHuella(string detalle, Exception ex = null) => Crear("Huella", detalle, ex);
        public static ErrorInfo ErrorDeQR(string detalle, Exception ex = null) => Crear("QR", detalle, ex);
        public static ErrorInfo ErrorDeEnvio(string detalle, Exception ex = null) => Crear("Envio", detalle, ex);

        private static ErrorInfo Crear(string categoria, string detalle, Exception ex)
        {
            return new ErrorInfo
            {
                Categoria = categoria,
                Detalle = ex == null ? detalle : detalle + Environment.NewLine + "Exception: " + ex.Message
            };
        }
    }
}
