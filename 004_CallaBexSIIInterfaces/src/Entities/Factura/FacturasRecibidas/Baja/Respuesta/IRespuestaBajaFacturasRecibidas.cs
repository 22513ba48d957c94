/*
 * Result of a received-invoice deletion, built the same way as the Alta response. It carries the
 * line results, CSV, presentation data, a header and the EstadoEnvio enum. Every child object has
 * an ...Instantiated flag hidden from COM. The only difference is the element name used for each
 * line.
 */
using System;

using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta
{
    /// <summary>
    /// RespuestaBajaFacturasRecibidas
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaBajaFacturasRecibidas
    {
    	
        	[ComVisible(false)]
        bool RespuestaLineaInstantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// Entries are written as RespuestaBajaFacturaLinea. The list type is shared with the Alta
		/// response, so the element name alone tells the two apart in XML.
		/// </summary>
		[System.Xml.Serialization.XmlElement("RespuestaBajaFacturaLinea")]
        CallaBex.SII.Interfaces.Entities.Respuesta.IRespuestaFacturaList RespuestaLinea
        {
            get;
            set;
        }

        string CSV
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool DatosPresentacionInstantiated
        {
            get;
            set;
        }
		
    	
        IDatosPresentacion DatosPresentacion
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool CabeceraInstantiated
        {
            get;
            set;
        }
		
    	
        CallaBex.SII.Interfaces.Entities.Suministro.ICabeceraSii Cabecera
        {
            get;
            set;
        }

        /// <summary>
        /// This enum has no Specified flag, so this interface always provides a value for it.
        /// </summary>
        CallaBex.SII.Interfaces.Enum.EstadoEnvioType EstadoEnvio
        {
            get;
            set;
        }

    }
}
