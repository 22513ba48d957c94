/*
 * Holds the identifying fields of a document as plain settable values, with no behaviour of its
 * own.
 */
using System;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class IdDocumentoToLog
    {
        public DateTime? Fecha { get; set; }
        /// <summary>
        /// Each string starts as an empty string rather than null, so Fecha is the only member that
        /// is null until a caller sets it.
        /// </summary>
        public string TipoDocumento { get; set; } = string.Empty;
        public string Ejercicio { get; set; }= string.Empty;
        public string Empresa { get; set; }= string.Empty;
        public string Numero { get; set; }= string.Empty;
        public string Letra { get; set; }= string.Empty;
        public string Cliente { get; set; }= string.Empty;
        public string GuidId { get; set; }= string.Empty;
    }
}
