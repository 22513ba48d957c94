/*
 * Holds a single string amount as an auto-property, with no logic, validation or Instantiated
 * flag.
 */
using System;
using System.Xml.Serialization;

using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
    [Serializable()]
    public class FacturaExpedidaOperacionSujetaAIEM : IFacturaExpedidaOperacionSujetaAIEM
	{	
        public string CuotaAIEM { get; set; }        
	}
}
