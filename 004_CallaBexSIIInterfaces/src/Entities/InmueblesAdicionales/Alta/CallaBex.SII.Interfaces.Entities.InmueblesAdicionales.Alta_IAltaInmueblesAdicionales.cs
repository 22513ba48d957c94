/*
 * Submission of additional property records, exposed to COM as a dual interface. It is a header
 * plus a list of IInmuebleAdicional entries, and each child object pairs with an ...Instantiated
 * flag hidden from COM.
 */
using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta
{
    /// <summary>
    /// AltaInmueblesAdicionales
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAltaInmueblesAdicionales
    {
    	
        	[ComVisible(false)]
        bool RegistroInmueblesAdicionalesInstantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// The property is named RegistroInmueblesAdicionales, but XmlElement writes each entry as
		/// RegistroLRInmueblesAdicionales.
		/// </summary>
		[System.Xml.Serialization.XmlElement("RegistroLRInmueblesAdicionales")]
        IInmuebleAdicionalList RegistroInmueblesAdicionales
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
