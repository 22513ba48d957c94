/*
 * Adds a credit limit check to the document line extension.
 */
namespace brinoria.interficies
{
    public interface IExtensionDocVentaDocumentoLinea : IExtensionDocsDocumentoLinea
    {
        bool _Validar_Limite_Credito();
    }
}
