// Written from its callers: no file held it. The callers pass its keys where a variable or
// data key name (a string) is expected.
namespace brinoria.@global.Diccionarios
{
    /// <summary>
    /// Names of the global variables read through EW_GLOBAL._GetVariable.
    /// </summary>
    public static class KeyDiccionarioGlobal
    {
        public const string wc_iva = "wc_iva";
        public const string wc_usuario = "wc_usuario";
        public const string wc_empresa = "wc_empresa";
        public const string wc_any = "wc_any";
        public const string wd_periodoini = "wd_periodoini";
        public const string wd_periodofin = "wd_periodofin";
    }
}
