/*
 * Links a base document form to its ExtensionDocumentoBase, both read-write.
 */
using brinoria.ewbase;
using brinoria.formul;

namespace brinoria.interficies
{
    public interface IExtensionFormBaseDocumento
    {
        FormBaseDocumento _FormBaseDocumento { get; set; }
        ExtensionDocumentoBase _ExtensionDocumentoBase { get; set; }
    }
}
