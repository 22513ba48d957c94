/*
 * Reply to an issued-invoice registration: header, submission status, presentation data, a CSV
 * string and one response line per invoice, with nested objects behind COM-hidden Instantiated
 * flags.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.Suministro;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaAltaFacturasEmitidas
    {
        #region attributes

        [ComVisible(false)]
        bool RespuestaFacturaLineaInstantiated { get; set; }
        /// <summary>
        /// Lines are written as repeated RespuestaFacturaLinea elements; the same list type is used
        /// by the cancellation reply.
        /// </summary>
        [System.Xml.Serialization.XmlElement("RespuestaFacturaLinea")]
        IRespuestaFacturaList RespuestaFacturaLinea { get; set; }
        /// <summary>
        /// Plain string; no format is enforced by this interface.
        /// </summary>
        string CSV { get; set; }
        [ComVisible(false)]
        bool DatosPresentacionInstantiated { get; set; }
        IDatosPresentacion DatosPresentacion { get; set; }
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraSii Cabecera { get; set; }
        EstadoEnvioType EstadoEnvio { get; set; }

        #endregion attributes            
    }
}
