/*
 * One entry of a received-invoice query result. It pairs the invoice identifier with the returned
 * detail block, presentation data, invoice state, counterpart mismatch data and successor entity.
 * Each of these six objects has an ...Instantiated flag hidden from COM. The detail uses
 * IFacturaRecibidaDetalleConPagos, the query-side variant, not the submission detail type.
 */
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta
{
    /// <summary>
    /// RespuestaConsultaFacturaRecibida
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaFacturaRecibida
    {
    	
        	/// <summary>
        	/// This flag is hidden from COM, so COM callers work only with IDFactura itself.
        	/// </summary>
        	[ComVisible(false)]
        bool IDFacturaInstantiated
        {
            get;
            set;
        }
		
    	
        IIDFactura IDFactura
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool DatosFacturaRecibidaInstantiated
        {
            get;
            set;
        }
		
    	
        /// <summary>
        /// The detail is typed IFacturaRecibidaDetalleConPagos, which includes Pagos but not the
        /// AIEM and IIEE blocks found in the submission detail.
        /// </summary>
        IFacturaRecibidaDetalleConPagos DatosFacturaRecibida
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
        bool EstadoFacturaInstantiated
        {
            get;
            set;
        }
		
    	
        IEstadoFactura EstadoFactura
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool DatosDescuadreContraparteInstantiated
        {
            get;
            set;
        }
		
    	
        /// <summary>
        /// Like EstadoFactura, this is a child object with its own Instantiated flag, not a plain
        /// value.
        /// </summary>
        IDatosDescuadreContraparte DatosDescuadreContraparte
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool EntidadSucedidaInstantiated
        {
            get;
            set;
        }
		
    	
        IPersonaFisicaJuridica EntidadSucedida
        {
            get;
            set;
        }

    }
}
