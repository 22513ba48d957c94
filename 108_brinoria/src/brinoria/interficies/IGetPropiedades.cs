/*
 * Returns an object's properties as a string-keyed dictionary.
 */
namespace brinoria.interficies
{
    using System.Collections.Generic;

    public interface IGetPropiedades
    {
        Dictionary<string, object> _GetPropiedades();
    }
}
