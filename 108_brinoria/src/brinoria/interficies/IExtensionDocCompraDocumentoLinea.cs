// Written from its callers (_ExtensionDocCompraDocumentoLinea), as IExtensionDocVentaDocumentoLinea
// is for the sales lines: no file held it.
namespace brinoria.interficies
{
    /// <summary>
    /// Purchase line hook that checks the credit limit.
    /// </summary>
    public interface IExtensionDocCompraDocumentoLinea : IExtensionDocsDocumentoLinea
    {
        bool _Validar_Limite_Credito();
    }
}
