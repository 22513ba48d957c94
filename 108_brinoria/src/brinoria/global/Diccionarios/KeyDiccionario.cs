// Written from its callers in 074 (TratamientoTipoBase): no file held it. The callers read the
// global variable named as the key ($"{KeyDiccionario.wc_IvaRep}", KeyDiccionario.wc_IvaRep.ToString()),
// so each member is spelt as the variable it names (see eCuentasEstandar for most of them).
namespace brinoria.@global.Diccionarios
{
    /// <summary>
    /// Names of the company's standard VAT and withholding account variables.
    /// </summary>
    public enum KeyDiccionario
    {
        wc_IvaRep,
        wc_IvaSop,
        wc_recsop,
        wc_recrep,
        wc_pendedsop,
        wc_recsopcdev,
        wc_pendevrep,
        wc_recrepcdev,
        wc_prtivsopnd,
        wc_prtivsndpd,
        wc_retreper,
        wc_retsopor
    }
}
