/*
 * Declares a manager that holds the document, line and grid a button extension works on, plus the
 * Ejecutar entry point that acts on a grid field.
 */
using brinoria.ewbase;
using brinoria.objetos.UserControls;

namespace brinoria.interficies
{
    public interface IBotonExtensionManager
    {
        object _Documento
        {
            get;
            set;
        }

        IDocumentoLineaExtensiones _LineaDocumento
        {
            get;
            set;
        }

        Mantegrid _Grid
        {
            get;
            set;
        }

        void Ejecutar(ewCampo toUnidades, bool tlAutomatico);
    }
}
