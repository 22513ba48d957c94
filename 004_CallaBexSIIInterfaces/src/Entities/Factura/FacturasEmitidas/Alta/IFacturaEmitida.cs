/*
 * One issued invoice in a registration batch: its identifier, tax period and invoice detail, each
 * object property paired with a bool Instantiated flag that COM clients cannot see.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaEmitida
    {
        #region Attributes

        [ComVisible(false)]
        bool FacturaEmitidaDetalleInstantiated { get; set; }
        IFacturaEmitidaDetalle FacturaEmitidaDetalle { get; set; }
        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        IIDFactura IDFactura { get; set; }
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        IPeriodoImpositivo PeriodoImpositivo { get; set; }

        #endregion Attributes
    }
}
