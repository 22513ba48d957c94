/*
 * Combines the base document and maintenance extensions for stock documents. These are created or
 * loaded by a key dictionary, with line add and delete.
 */
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IExtensionDocsStock : IExtensionDocumentoBase, IExtensionMante
    {
        bool _New(Dictionary<string, object> toKey);

        bool _Load(Dictionary<string, object> toKey);

        IExtensionDocsDocumentoLinea _AddLinea(IDocumentLinea toLineaDocumento);

        bool _Delete_Linea(IDocumentLinea toLineaDocumento);
    }
}
