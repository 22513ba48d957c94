/*
 * Full reply to a received-invoice query. It holds the list of result entries, the tax period, a
 * paging indicator, an overall result enum and a query header. The header uses the query type
 * ICabeceraConsultaSii, not the ICabeceraSii used by submissions. Child objects pair with
 * ...Instantiated flags hidden from COM.
 */
using System;

using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta
{
    /// <summary>
    /// RespuestaConsultaFacturasRecibidas
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaFacturasRecibidas
    {
    	
        	[ComVisible(false)]
        bool RespuestaConsultaLrFacturasRecibidasInstantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// Each result entry is written as a repeated RespuestaConsultaLrFacturasRecibidas element.
		/// </summary>
		[System.Xml.Serialization.XmlElement("RespuestaConsultaLrFacturasRecibidas")]
        IRespuestaConsultaFacturaRecibidaList RespuestaConsultaLrFacturasRecibidas
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool PeriodoImpositivoInstantiated
        {
            get;
            set;
        }
		
    	
        CallaBex.SII.Interfaces.Entities.Respuesta.IRespuestaConsultaPeriodoImpositivo PeriodoImpositivo
        {
            get;
            set;
        }

        /// <summary>
        /// IndicadorPaginacion and ResultadoConsulta are enums with no Specified flags, so this
        /// interface always supplies values for both.
        /// </summary>
        CallaBex.SII.Interfaces.Enum.IndicadorPaginacionType IndicadorPaginacion
        {
            get;
            set;
        }

        CallaBex.SII.Interfaces.Enum.ResultadoConsultaType ResultadoConsulta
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
		
    	
        /// <summary>
        /// This is the query header type, shared with IConsultaInmueblesAdicionales.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Consulta.ICabeceraConsultaSii Cabecera
        {
            get;
            set;
        }

    }
}
