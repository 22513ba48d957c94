/*
 * Declares a browser add-on: a settable document and a read-only dictionary of extensions keyed by
 * string.
 */
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IBrowserAddons
    {

        object _Documento { get; set; }

        Dictionary<string, IBrowserPropiedadesExtendidas> _Extensiones { get; }

    }
}
