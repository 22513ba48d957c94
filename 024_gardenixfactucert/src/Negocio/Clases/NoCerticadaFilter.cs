/*
 * Report filter for non-certified invoices. The base always receives NoCertificada, and _Value is
 * 'FACTURA NO CERTIFICADA' only when toTipo is NoCertificada, otherwise empty.
 */
using brinoria.functions;
using brinoria.db;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Negocio.Clases
{
    public class NoCerticadaFilter : ReportVariables.EstadoFacturaFilter
    {
        public NoCerticadaFilter(TipoDocCrearFactura toTipo) : base(TipoDocCrearFactura.NoCertificada)
        {

            _Value = toTipo == (int)TipoDocCrearFactura.NoCertificada ? "FACTURA NO CERTIFICADA" : "";
        }
    }
}
