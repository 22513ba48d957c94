/*
 * One received-invoice record inside a submission. It holds the invoice identifier, the detail
 * block and the tax period. Each of the three child objects pairs with an ...Instantiated flag
 * that is hidden from COM.
 */
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta
{
    /// <summary>
    /// FacturaRecibida
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaRecibida
    {
    	
        	/// <summary>
        	/// ComVisible(false) keeps this flag out of the COM type library, so COM callers see
        	/// only the IDFactura property itself.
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
        bool FacturaRecibidaDetalleInstantiated
        {
            get;
            set;
        }
		
    	
        IFacturaRecibidaDetalle FacturaRecibidaDetalle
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
		
    	
        IPeriodoImpositivo PeriodoImpositivo
        {
            get;
            set;
        }

    }
}
