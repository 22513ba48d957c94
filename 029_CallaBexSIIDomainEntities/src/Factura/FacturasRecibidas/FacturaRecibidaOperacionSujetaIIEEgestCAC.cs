/*
 * Holds four string auto-properties, ClaveImpuestoEspecial, Exenta, RegimenSuspensivo and
 * CuotaIIEECAC, with no validation; FacturaRecibidaDetalle.OperacionSujetaIIEEgestCAC holds an
 * instance.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas
{
    public class FacturaRecibidaOperacionSujetaIIEEgestCAC : IFacturaRecibidaOperacionSujetaIIEEgestCAC
    {
        public string ClaveImpuestoEspecial { get; set; }
        public string Exenta { get; set; }
        public string RegimenSuspensivo { get; set; }
        public string CuotaIIEECAC { get; set; }
    }
}
