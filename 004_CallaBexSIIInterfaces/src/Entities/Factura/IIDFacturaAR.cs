using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
    /// <summary>
    /// Number/series and issue date of a grouped or corrected invoice.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIDFacturaAR
    {
        #region Properties
        string NumSerieFacturaEmisor { get; set; }
        string FechaExpedicionFacturaEmisor { get; set; }
        #endregion
    }
}
