/*
 * Describes the reply to a collections submission: per-line results in an IRespuestaFacturaList
 * written as RespuestaLinea elements, the CSV text, presentation data, an EstadoEnvio status and
 * the header.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using Enum = CallaBex.SII.Interfaces.Enum;
   
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaCobrosEmitidas
    {

        /// <summary>
        /// Each *Instantiated flag is hidden from COM by ComVisible(false), so only managed callers
        /// read or set it, and it pairs with the property after it.
        /// </summary>
        [ComVisible(false)]
        bool RespuestaLineaInstantiated { get; set; }
        [XmlElement("RespuestaLinea")]
        IRespuestaFacturaList RespuestaLinea { get; set; }

        string CSV { get; set; }

        [ComVisible(false)]
        bool DatosPresentacionInstantiated { get; set; }
        IDatosPresentacion DatosPresentacion { get; set; }
        Enum.EstadoEnvioType EstadoEnvio { get; set; }
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraSii Cabecera { get; set; }
    }
}
