/*
 * Adds nothing to DocPrintTPV, so all printing comes from the base class unchanged.
 */
namespace brinoria.tpv.Clases
{
    public class DocPrintTPVPrevisionPago : DocPrintTPV
    {
        public DocPrintTPVPrevisionPago(interficies.IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible) { }
    }
}
