/*
 * One additional-property record. It ties an invoice identifier from the Factura namespace to a
 * list of property details. The detail list type is borrowed from FacturasEmitidas, and both
 * children pair with flags hidden from COM.
 */
using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta
{
    /// <summary>
    /// InmuebleAdicional
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IInmuebleAdicional
    {
    	
        	[ComVisible(false)]
        bool IdFacturaInstantiated
        {
            get;
            set;
        }
		
    	
        /// <summary>
        /// The identifier is typed from the Factura namespace, not the InmueblesAdicionales
        /// namespace.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Factura.IIDFactura IdFactura
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool DatosInmuebleInstantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// Each property entry is written as DetalleInmueble, and IsNullable=false skips null
		/// entries.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("DetalleInmueble",IsNullable=false)]
        CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.IDatosInmuebleList DatosInmueble
        {
            get;
            set;
        }

    }
}
