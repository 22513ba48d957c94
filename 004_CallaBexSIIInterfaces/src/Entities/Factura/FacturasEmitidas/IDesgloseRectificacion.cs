using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    /// <summary>
    /// Amounts a corrective invoice corrects.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDesgloseRectificacion
    {
        #region Properties
        string BaseRectificada { get; set; }
        string CuotaRectificada { get; set; }
        string CuotaRecargoRectificado { get; set; }
        string CargaImpositivaImplicitaRectificada { get; set; }
        #endregion
    }
}
