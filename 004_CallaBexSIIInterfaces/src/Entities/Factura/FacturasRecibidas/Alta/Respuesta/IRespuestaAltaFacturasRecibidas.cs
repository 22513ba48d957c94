/*
 * Result of submitting received invoices. It holds per-line results, the CSV string, presentation
 * data, a header and the overall EstadoEnvio status. Child objects pair with ...Instantiated flags
 * hidden from COM. The line list type is shared with the Baja response, which gives its entries a
 * different element name.
 */
using System;

using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta
{
    /// <summary>
    /// RespuestaAltaFacturasRecibidas
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaAltaFacturasRecibidas
    {
    	
        	[ComVisible(false)]
        bool RespuestaLineaInstantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// Each line result is written as a RespuestaFacturaLinea element.
		/// IRespuestaBajaFacturasRecibidas uses the same list type under the name
		/// RespuestaBajaFacturaLinea.
		/// </summary>
		[System.Xml.Serialization.XmlElement("RespuestaFacturaLinea")]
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
        /// EstadoEnvio is an enum and has no Specified companion here, so it always holds a value,
        /// and nothing in this interface lets it be left out.
        /// </summary>
        CallaBex.SII.Interfaces.Enum.EstadoEnvioType EstadoEnvio
        {
            get;
            set;
        }

    }
}
