/*
 * Links a maintenance form to its _ExtensionMante, both read-write.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;

namespace brinoria.interficies
{
    public interface IExtensionFormMante
    {
        FormMante _FormMante { get; set; }

        _ExtensionMante _ExtensionMante { get; set; }
    }
}
