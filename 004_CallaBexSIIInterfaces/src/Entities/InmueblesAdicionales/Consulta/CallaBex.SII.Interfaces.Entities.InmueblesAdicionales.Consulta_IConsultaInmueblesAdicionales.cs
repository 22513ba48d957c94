/*
 * Query request for additional property records. It pairs a filter object with the query header
 * type, and each has an ...Instantiated flag hidden from COM.
 */
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta
{
    /// <summary>
    /// ConsultaInmueblesAdicionales
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConsultaInmueblesAdicionales
    {
    	
        	[ComVisible(false)]
        bool FiltroInmueblesAdicionalesInstantiated
        {
            get;
            set;
        }
		
    	
        IFiltroInmueblesAdicionales FiltroInmueblesAdicionales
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
        /// This is the query header type ICabeceraConsultaSii, the same one used in
        /// IRespuestaConsultaFacturasRecibidas, not the submission header ICabeceraSii.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Consulta.ICabeceraConsultaSii Cabecera
        {
            get;
            set;
        }

    }
}
