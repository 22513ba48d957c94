/*
 * Extends the shared Factura IDFactura with an IdentificacionBien string, so a pagination key
 * built from it carries that value too.
 */
using System.Xml.Serialization;
using _Interface = CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using _Domain = CallaBex.SII.Domain.Entities.BienesInversion.Consulta;

namespace CallaBex.SII.Domain.Entities.BienesInversion.Consulta
{
    public class IDFacturaBienInversion : CallaBex.SII.Domain.Entities.Factura.IDFactura, _Interface.IIDFacturaBienInversion
    {
        public string IdentificacionBien { get; set; }
    }
}
