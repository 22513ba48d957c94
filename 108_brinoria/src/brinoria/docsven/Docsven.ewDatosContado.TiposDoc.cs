// Written from its callers (Docsven.90.cs, Docsven.91.cs): the document types the cash-sale data
// reads, as the numbers it keeps in _TipoDoc (the document's _nTipoDoc: 1 for a delivery note,
// 7 for an invoice, as obveVanTPV.2.cs and obveVanFRA.3.cs set them).
namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class ewDatosContado
        {
            private enum TIPODOCUMENTOS
            {
                TIPODOCUMENTOS_ALBARANVENTA = 1,
                TIPODOCUMENTOS_FACTURAVENTA = 7
            }

            private enum ETipoDoc
            {
                Albaran = 1,
                Factura = 7
            }
        }
    }
}
