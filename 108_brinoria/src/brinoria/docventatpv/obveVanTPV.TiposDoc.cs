// Written from its callers (obveVanTPV_Albaran_to_albaran.cs, obveVanTPV.CobrosAbonoYSageReports.cs): the codes the
// point-of-sale document reads under these names. Header TIPO_DOC of C_ALBVEN is 1 for a ticket
// and 2 for a delivery note (obveVanTPV.cs, obveVanTPV.GuardarCobrarYFacturar.cs); a line's _Doc is 1 when it comes
// from an order (obveVanPED.ToDocumentoLineasDestino.cs).
namespace brinoria.docventatpv
{
    public partial class obveVanTPV
    {
        private static class ewTIPODOCVENTA
        {
            public const int ewAlbaranDocVenta = 2;
        }

        private static class ewDocigo
        {
            public enum eTIPODOC
            {
                tk = 1,
                pd = 1
            }
        }
    }
}
