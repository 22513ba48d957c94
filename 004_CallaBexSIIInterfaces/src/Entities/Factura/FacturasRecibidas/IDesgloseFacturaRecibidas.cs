/*
 * IVA breakdown of a received invoice, used by both detail interfaces. It has two lists:
 * InversionSujetoPasivo holds the shorter IDetalleIvaRecibida2 lines, and DesgloseIVA holds full
 * IDetalleIvaRecibida lines.
 */
using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas
{
    /// <summary>
    /// DesgloseFacturaRecibidas
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDesgloseFacturaRecibidas
    {
    	
		[ComVisible(false)]
        bool InversionSujetoPasivoInstantiated
        {
            get;
            set;
        }
		
		/// <summary>
		/// Both lists name their items DetalleIVA. The item types differ, so the same element name
		/// carries different field sets depending on the parent list.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("DetalleIVA",IsNullable=false)]
        IDetalleIvaRecibida2List InversionSujetoPasivo
        {
            get;
            set;
        }

		[ComVisible(false)]
        bool DesgloseIVAInstantiated
        {
            get;
            set;
        }
		
		/// <summary>
		/// IsNullable=false skips null entries in the output.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("DetalleIVA",IsNullable=false)]
        IDetalleIvaRecibidaList DesgloseIVA
        {
            get;
            set;
        }

    }
}
