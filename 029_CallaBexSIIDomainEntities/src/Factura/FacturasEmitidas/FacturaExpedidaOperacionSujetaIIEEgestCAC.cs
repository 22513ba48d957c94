/*
 * Holds four auto-property strings that read null until assigned. Exenta and RegimenSuspensivo are
 * plain text here, not bool values.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using System;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
	[Serializable()]
	public class FacturaExpedidaOperacionSujetaIIEEgestCAC : IFacturaExpedidaOperacionSujetaIIEEgestCAC
    {
        public string ClaveImpuestoEspecial { get; set; }
        public string Exenta { get; set; }
        public string RegimenSuspensivo { get; set; }
        public string CuotaIIEECAC { get; set; }
    }    
}
