using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    /// <summary>
    /// VAT line of an issued invoice.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDetalleIvaEmitida
    {
        #region Properties
        string TipoImpositivo { get; set; }
        string BaseImponible { get; set; }
        string CuotaRepercutida { get; set; }
        string TipoRecargoEquivalencia { get; set; }
        string CuotaRecargoEquivalencia { get; set; }
        #endregion
    }
}
