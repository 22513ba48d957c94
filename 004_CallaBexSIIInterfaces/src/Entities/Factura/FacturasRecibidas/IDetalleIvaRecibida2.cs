/*
 * Shorter IVA line used by the InversionSujetoPasivo list. Its six string properties are a subset
 * of IDetalleIvaRecibida, without the REAGYP compensation, CargaImpositivaImplicita and
 * CuotaRecargoMinorista fields.
 */
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas
{
    /// <summary>
    /// DetalleIvaRecibida2
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDetalleIvaRecibida2
    {
    	
        string TipoImpositivo
        {
            get;
            set;
        }

        string BaseImponible
        {
            get;
            set;
        }

        string CuotaSoportada
        {
            get;
            set;
        }

        string TipoRecargoEquivalencia
        {
            get;
            set;
        }

        string CuotaRecargoEquivalencia
        {
            get;
            set;
        }
		
        /// <summary>
        /// This is the last field shared with IDetalleIvaRecibida.
        /// </summary>
        string BienInversion
        {
            get;
            set;
        }

    }
}
