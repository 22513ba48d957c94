/*
 * One full IVA line of a received invoice. All ten properties are strings, so rates, bases, quotas
 * and flags are held as text, and this interface applies no numeric type, range or rounding.
 */
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas
{
    /// <summary>
    /// DetalleIvaRecibida
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDetalleIvaRecibida
    {
    	
        /// <summary>
        /// This is the first of the six fields shared with IDetalleIvaRecibida2.
        /// </summary>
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
        /// The REAGYP percentage and amount, CargaImpositivaImplicita and CuotaRecargoMinorista
        /// exist only here, not in IDetalleIvaRecibida2.
        /// </summary>
        string PorcentCompensacionREAGYP
        {
            get;
            set;
        }

        string ImporteCompensacionREAGYP
        {
            get;
            set;
        }

        string BienInversion
        {
            get;
            set;
        }

        string CargaImpositivaImplicita
        {
            get;
            set;
        }
		
        string CuotaRecargoMinorista
        {
            get;
            set;
        }

    }
}
