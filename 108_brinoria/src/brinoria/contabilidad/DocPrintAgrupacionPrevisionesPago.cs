/*
 * Prints grouped payment forecasts by passing the printable document to
 * DocPrintAgrupacionPrevisiones, then calls a setup method that has no body.
 */
using brinoria.db;

namespace brinoria.contabilidad
{
    public class DocPrintAgrupacionPrevisionesPago : DocPrintAgrupacionPrevisiones
    {
        public DocPrintAgrupacionPrevisionesPago(brinoria.interficies.IDocumentoImprimible loDocumentoImprimible)
            : base(loDocumentoImprimible)
        {
            configuracionInicialImpAgruPrevCobro();
        }

        private void configuracionInicialImpAgruPrevCobro()
        {
        }
    }
}
