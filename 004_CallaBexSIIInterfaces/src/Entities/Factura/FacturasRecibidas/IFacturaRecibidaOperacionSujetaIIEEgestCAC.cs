/*
 * IIEE block of a received invoice, referenced from IFacturaRecibidaDetalle. It has four string
 * properties, so the key, the exempt and suspensive flags, and the quota all travel as unvalidated
 * text.
 */
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas
{
    /// <summary>
    /// FacturaRecibidaOperacionSujetaIIEEgestCAC
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaRecibidaOperacionSujetaIIEEgestCAC
    {
    	
        string ClaveImpuestoEspecial
        {
            get;
            set;
        }

        string Exenta
        {
            get;
            set;
        }

        string RegimenSuspensivo
        {
            get;
            set;
        }

        string CuotaIIEECAC
        {
            get;
            set;
        }

    }
}
