// Written from its callers (obveVanFRA.FacturacionNormalYTorbetro.cs, obveVanFRA.FacturacionDTS.cs, obveVanCabFRA.ClonarYSellos.cs): the codes
// the sales invoice reads under these names. The operation of the invoice's additional data is 0
// for a normal one (DatosAdicionalesFactura.GrabacionFactura.cs); a corrective invoice corrects one invoice
// when _SIIRectificar is 1 and several when it is 2 (txtSIIRectificativaARectificar); the issued
// invoice number (SIIFRAMOD) is blank for an invoice issued under its own number.
namespace brinoria.docsven
{
    public partial class obveVanFRA
    {
        private static class ETipoOperacionFactura
        {
            public const int Normal = 0;
        }

        private static class ewAsiCabSII
        {
            public enum EnumRectificarFra
            {
                poFacturaCompleta = 1,
                poVariasFacturas = 2
            }
        }
    }

    public partial class obveVanCabFRA
    {
        private static class TiposSIIFra
        {
            public const string Original = "";
        }
    }
}
