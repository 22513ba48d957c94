/*
 * Holds one string amount, CuotaAIEM, for the OperacionSujetaAIEM block of the registration
 * invoice detail.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaExpedidaOperacionSujetaAIEM
    {
        #region Atributtes

        string CuotaAIEM { get; set; }

        #endregion Atributes

    }
}
