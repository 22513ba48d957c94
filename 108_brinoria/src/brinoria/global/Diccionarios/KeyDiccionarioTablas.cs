// Written from its callers: no file held it. The callers pass its keys where a variable or
// data key name (a string) is expected.
namespace brinoria.@global.Diccionarios
{
    /// <summary>
    /// Names of the table settings held in the global variables.
    /// </summary>
    public static class KeyDiccionarioTablas
    {
        public const string wc_iva = "wc_iva";
    }
}
