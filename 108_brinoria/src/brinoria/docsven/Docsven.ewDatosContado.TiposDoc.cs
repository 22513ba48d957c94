// Written from its callers (Docsven.DatosContadoLoad.cs, Docsven.DatosContadoSave.cs): the document types the cash-sale data
// reads, as the numbers it keeps in _TipoDoc (the document's _nTipoDoc: 1 for a delivery note,
// 7 for an invoice, as obveVanTPV.ConsultaClonarYBloqueo.cs and obveVanFRA.InicializacionYNumeracion.cs set them).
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
