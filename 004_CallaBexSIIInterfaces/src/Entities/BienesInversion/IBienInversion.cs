/*
 * Describes one BienesInversion record as three child objects, IIDFactura, IDetalleBienInversion
 * and IPeriodoImpositivo, exposed to COM as a dual interface. Each child has a bool companion
 * ending in Instantiated that is hidden from COM.
 */
namespace CallaBex.SII.Interfaces.Entities.BienesInversion
{
    using System.Runtime.InteropServices;
    using Factura;
    using Alta;
    using CallaBex.SII.Interfaces.Entities;

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBienInversion
    {
        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        IIDFactura IDFactura { get; set; }

        [ComVisible(false)]
        bool DetalleBienInversionInstantiated { get; set; }
        IDetalleBienInversion DetalleBienInversion { get; set; }
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        IPeriodoImpositivo PeriodoImpositivo { get; set; }
    }
}
