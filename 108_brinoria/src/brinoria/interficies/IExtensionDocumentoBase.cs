/*
 * Adds to IExtensionMante an untyped document, an abandon step with two optional flags, and Show
 * and ShowDialog methods.
 */
namespace brinoria.interficies
{
    public interface IExtensionDocumentoBase : IExtensionMante
    {
        #region Propiedades

        object _Documento { get; set; }

        #endregion

        #region Métodos

        bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false);

        void _Show();
        void _ShowDialog();
        #endregion
    }
}
