/*
 * Block of four string fields reached through OperacionSujetaIIEEgestCAC of the registration
 * invoice detail; Exenta and RegimenSuspensivo are strings too, so no type restricts their values
 * here.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaExpedidaOperacionSujetaIIEEgestCAC
    {
        #region attributes

        string ClaveImpuestoEspecial { get; set; }
        string Exenta { get; set; }
        string RegimenSuspensivo { get; set; }
        string CuotaIIEECAC { get; set; }

        #endregion attributes

    }
}
