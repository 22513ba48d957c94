/*
 * Holds one string, CuotaAIEM, with no validation; FacturaRecibidaDetalle.OperacionSujetaAIEM
 * stores it.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas
{
    public class FacturaRecibidaOperacionSujetaAIEM : IFacturaRecibidaOperacionSujetaAIEM
    {
        public string CuotaAIEM { get; set; }
    }
}
