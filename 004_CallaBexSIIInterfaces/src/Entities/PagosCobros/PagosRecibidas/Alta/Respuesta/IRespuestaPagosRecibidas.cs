/*
 * Describes the reply to a payments submission: per-line results in an IRespuestaFacturaList
 * written as RespuestaLinea elements, the CSV text, presentation data, an EstadoEnvio status and
 * the header.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using Enum = CallaBex.SII.Interfaces.Enum;
   
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaPagosRecibidas
    {

        /// <summary>
        /// As with every *Instantiated flag, ComVisible(false) keeps it off the COM surface, so
        /// only managed code sees it; it pairs with the property that follows.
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
