/*
 * Reply to an issued-invoice cancellation, with the same shape as the registration reply: header,
 * status, presentation data, CSV and per-invoice response lines.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaBajaFacturasEmitidas
    {
        #region attributes

        [ComVisible(false)]
        bool RespuestaLineaInstantiated { get; set; }
        /// <summary>
        /// The property is named RespuestaLinea but is written as RespuestaFacturaLinea elements,
        /// so its XML matches the registration reply's line elements whatever the property is
        /// called.
        /// </summary>
        [System.Xml.Serialization.XmlElement("RespuestaFacturaLinea")]
        IRespuestaFacturaList RespuestaLinea { get; set; }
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
