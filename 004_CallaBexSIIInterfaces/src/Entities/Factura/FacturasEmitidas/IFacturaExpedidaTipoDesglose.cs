/*
 * Breakdown of an issued invoice, given either for the invoice as a whole or split by operation
 * type into services and deliveries.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaExpedidaTipoDesglose
    {
        #region attributes

        /// <summary>
        /// Read-only and typed object, so callers must cast it; it has no Instantiated flag.
        /// </summary>
        object Item { get; }
        [ComVisible(false)]
        bool DesgloseFacturaInstantiated { get; set; }
        ITipoSinDesglose DesgloseFactura { get; set; }
        [ComVisible(false)]
        bool DesgloseTipoOperacionInstantiated { get; set; }
        ITipoConDesglose DesgloseTipoOperacion { get; set; }

        #endregion attributes
    }
}
