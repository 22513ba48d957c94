/*
 * Request to delete received invoices. It is a header plus a RegistroBaja list typed IFacturaList,
 * not the IFacturaRecibidaList of full records that the Alta request carries.
 */
using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja
{
    /// <summary>
    /// BajaFacturasRecibidas
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBajaFacturasRecibidas
    {
    	
        	[ComVisible(false)]
        bool RegistroBajaInstantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// The XmlElement attribute writes each entry as a repeated RegistroBaja element.
		/// </summary>
		[System.Xml.Serialization.XmlElement("RegistroBaja")]
        IFacturaList RegistroBaja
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
