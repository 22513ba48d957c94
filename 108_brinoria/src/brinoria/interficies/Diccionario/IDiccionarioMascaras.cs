/*
 * Dictionary from KeyDiccionarioMascara to string, loadable by company, with a GetValueNet lookup
 * on the same key.
 */
using brinoria.@global.Diccionarios;

namespace brinoria.interficies.Diccionario
{
    public interface IDiccionarioMascaras : IDiccionario<KeyDiccionarioMascara, string>, IDiccionarioLoadByCompany
    {
        string GetValueNet(KeyDiccionarioMascara keyMascara);
    }
}
