/*
 * Minimal invoice reference for COM callers: invoice identity and tax period, each behind a
 * COM-hidden Instantiated flag, plus a free-text external reference.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFactura
    {
        #region Properties

        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        IIDFactura IDFactura { get; set; }
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        IPeriodoImpositivo PeriodoImpositivo { get; set; }
        string RefExterna { get; set; }
        #endregion
    }
}
