/*
 * Result of an additional-property submission. It holds line results, the CSV string, presentation
 * data, the EstadoEnvio status and a header, mirroring the invoice responses. Child objects pair
 * with ...Instantiated flags hidden from COM, and the line list uses its own
 * IRespuestaInmuebleAdicionalList type.
 */
using System;

using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta
{
    /// <summary>
    /// RespuestaAltaInmueblesAdicionales
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaAltaInmueblesAdicionales
    {
    	
        	[ComVisible(false)]
        bool RespuestaLineaInstantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// Lines are written as RespuestaLinea, unlike the invoice responses, which use
		/// RespuestaFacturaLinea or RespuestaBajaFacturaLinea.
		/// </summary>
		[System.Xml.Serialization.XmlElement("RespuestaLinea")]
        CallaBex.SII.Interfaces.Entities.Respuesta.IRespuestaInmuebleAdicionalList RespuestaLinea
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

        /// <summary>
        /// This enum has no Specified flag, so this interface always supplies a value for it.
        /// </summary>
        CallaBex.SII.Interfaces.Enum.EstadoEnvioType EstadoEnvio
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

    }
}
