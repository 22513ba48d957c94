/*
 * Runs follow-up work on a generated document: only sales invoices, and only when
 * _ContabilizarFactura is set, reach contabilizarFactura.
 */
using brinoria.docsven;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : Clases.Procesos
    {
        private void accionesAdicionalesDocumento(object toDocumento, PltPlanifCliGenerar toPltPlanifCli)
        {
            if (_TipoDocumento == eTipoDocumento.FacturaVenta && _ContabilizarFactura)
            {
                // The dynamic cast picks the contabilizarFactura overload at run time from the
                // document's actual type, not its declared object type.
                contabilizarFactura((dynamic)toDocumento, toPltPlanifCli);
            }
        }
    }
}
