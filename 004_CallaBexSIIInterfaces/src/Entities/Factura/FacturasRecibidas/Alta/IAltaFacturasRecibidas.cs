/*
 * Describes one submission of received invoices, exposed to COM as a dual interface so clients can
 * bind through the vtable or through IDispatch. A submission is a single header plus a list of
 * IFacturaRecibida records. Each child object has a matching bool flag that COM clients cannot
 * see.
 */
using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta
{
    /// <summary>
    /// AltaFacturasRecibidas
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAltaFacturasRecibidas
    {
    	
        	[ComVisible(false)]
        bool FacturasRecibidasInstantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// The XmlElement attribute names each list entry FacturasRecibidas.
		/// </summary>
		[System.Xml.Serialization.XmlElement("FacturasRecibidas")]
        IFacturaRecibidaList FacturasRecibidas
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
