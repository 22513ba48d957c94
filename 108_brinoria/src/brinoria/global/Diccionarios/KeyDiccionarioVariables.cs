// Written from its callers: no file held it. The callers pass its keys where a variable or
// data key name (a string) is expected.
namespace brinoria.@global.Diccionarios
{
    /// <summary>
    /// Names of the global variables read through EW_GLOBAL._GetVariable.
    /// </summary>
    public static class KeyDiccionarioVariables
    {
        public const string wc_any = "wc_any";
        public const string wc_acreed = "wc_acreed";
        public const string wc_banco = "wc_banco";
        public const string wc_cliente = "wc_cliente";
        public const string wc_empresa = "wc_empresa";
        public const string wc_proveed = "wc_proveed";
        public const string wd_periodoini = "wd_periodoini";
        public const string wd_periodofin = "wd_periodofin";
        public const string wl_Contaplus = "wl_Contaplus";
        public const string wl_ConceptosFacturables = "wl_ConceptosFacturables";
        public const string wl_divisacompra = "wl_divisacompra";
        public const string wl_normal = "wl_normal";
        public const string wl_serfact = "wl_serfact";
        public const string WL_DIAVENCIM = "WL_DIAVENCIM";
    }
}
