using System.Collections.Generic;

namespace brinoria.interficies
{
    /// <summary>
    /// A document (DocumentoBase, DocumentStock) whose add-on extensions are loaded into _Addons,
    /// keyed by module name.
    /// </summary>
    public interface IDocumentoBase
    {
        Dictionary<string, object> _Addons { get; }
    }
}
