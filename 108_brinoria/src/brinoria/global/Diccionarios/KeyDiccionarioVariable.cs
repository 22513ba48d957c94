// Written from its callers: no file held it. The callers pass its keys where a variable or
// data key name (a string) is expected.
namespace brinoria.@global.Diccionarios
{
    /// <summary>
    /// Names of the global variables read through DatosGlobales._GetVariable.
    /// </summary>
    public static class KeyDiccionarioVariable
    {
        public const string wc_empresa = "wc_empresa";
        public const string wl_normal = "wl_normal";
    }
}
