using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
    /// <summary>
    /// Identifies an invoice: its issuer, its number and series, and its issue date.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIDFactura
    {
        #region Properties
        [ComVisible(false)]
        bool IDEmisorFacturaInstantiated { get; set; }
        IIDEmisorFactura IDEmisorFactura { get; set; }
        string NumSerieFacturaEmisor { get; set; }
        string NumSerieFacturaEmisorResumenFin { get; set; }
        string FechaExpedicionFacturaEmisor { get; set; }
        #endregion
    }
}
