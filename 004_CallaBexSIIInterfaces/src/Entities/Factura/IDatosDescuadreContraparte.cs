using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
    /// <summary>
    /// Sums the counterpart declared for an invoice that does not match, as a query gives them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDatosDescuadreContraparte
    {
        #region Properties
        string SumBaseImponibleISP { get; set; }
        string SumBaseImponible { get; set; }
        string SumCuota { get; set; }
        string SumCuotaRecargoEquivalencia { get; set; }
        string ImporteTotal { get; set; }
        #endregion
    }
}
