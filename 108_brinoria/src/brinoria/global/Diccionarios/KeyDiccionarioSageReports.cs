// Written from its callers: no file held it. The callers pass its keys where a variable or
// data key name (a string) is expected.
namespace brinoria.@global.Diccionarios
{
    /// <summary>
    /// Keys of the totals a document footer hands to its printed report.
    /// </summary>
    public static class KeyDiccionarioSageReports
    {
        public const string wc_Entrega = "wc_Entrega";
        public const string wc_EntregaBaseIva = "wc_EntregaBaseIva";
        public const string wc_TotalBase = "wc_TotalBase";
        public const string wc_TotalDocumento = "wc_TotalDocumento";
        public const string wc_TotalDocumentoDivisa = "wc_TotalDocumentoDivisa";
        public const string wc_BaseIva = "wc_BaseIva";
        public const string wc_IvaPercent = "wc_IvaPercent";
        public const string wc_Iva = "wc_Iva";
        public const string wc_IvaRecPercent = "wc_IvaRecPercent";
        public const string wc_IvaRec = "wc_IvaRec";
        public const string wc_Impuesto = "wc_Impuesto";
        public const string wc_ProntoPago = "wc_ProntoPago";
        public const string wc_ProntoPagoPercent = "wc_ProntoPagoPercent";
        public const string wc_RetenPercent = "wc_RetenPercent";
        public const string wc_RetenNombre = "wc_RetenNombre";
        public const string wc_Reten = "wc_Reten";
        public const string wc_TotalDocSinRetNoFisc = "wc_TotalDocSinRetNoFisc";
        public const string wc_RetNoFisc = "wc_RetNoFisc";
        public const string wc_RetNoFiscNombre = "wc_RetNoFiscNombre";
        public const string wl_Valorado = "wl_Valorado";
        public const string wc_Portes = "wc_Portes";
        public const string wc_PortesImport = "wc_PortesImport";
        public const string wc_PortesImportDivisa = "wc_PortesImportDivisa";
        public const string wc_Pais = "wc_Pais";
        public const string wc_KmFrontera = "wc_KmFrontera";
        public const string wc_KmDestino = "wc_KmDestino";
        public const string wc_CondEnt = "wc_CondEnt";
        public const string wc_GastosNF = "wc_GastosNF";
    }
}
