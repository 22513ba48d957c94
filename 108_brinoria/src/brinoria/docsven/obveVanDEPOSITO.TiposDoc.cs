// Written from its callers (obveVanDEPOSITO.ImpresionSeriesYLotes.cs): the document type codes the deposit's
// transfer reads under Factura.TipoDoc. They are the codes of column TIPO_DOC of C_ALBVEN
// (1 ticket, 2 delivery note) that obveVanTPV sets and the transfer screen passes (frmTraspaso:
// 2 for a delivery note, 1 for a ticket, the till's invoice that Factura names); a delivery-note
// source is the 2 that To_Documento_Cabecera_Destino (obveVanDEPOSITO.ToDocumentoCabeceraDestino.cs) checks.
namespace brinoria.docsven
{
    public partial class obveVanDEPOSITO
    {
        private static class Factura
        {
            public enum TipoDoc
            {
                Ticket = 1,
                Albaran = 2,
                Factura = 1
            }
        }
    }
}
