// Written from its callers (DiccionarioFactory and the classes that implement it): no file held it.
using brinoria.@global.Diccionarios;

namespace brinoria.interficies.Diccionario
{
    /// <summary>
    /// Configured field lengths keyed by KeyDiccionarioLenCampos.
    /// </summary>
    public interface IDiccionarioLenCampos : IDiccionario<KeyDiccionarioLenCampos, int>, IDiccionarioLoad
    {
    }
}
