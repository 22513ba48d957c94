/*
 * AIEM block of a received invoice, referenced from IFacturaRecibidaDetalle. It holds a single
 * string amount, CuotaAIEM.
 */
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas
{
    /// <summary>
    /// FacturaRecibidaOperacionSujetaAIEM
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaRecibidaOperacionSujetaAIEM
    {
    	
        string CuotaAIEM
        {
            get;
            set;
        }

    }
}
