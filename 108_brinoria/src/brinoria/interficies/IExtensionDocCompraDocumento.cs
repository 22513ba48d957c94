/*
 * Adds purchase specifics to IExtensionDocsDocumento: documents are keyed by company, number and
 * an optional supplier for new, load and SQL text.
 */
using brinoria.docscompra;

namespace brinoria.interficies
{
    public interface IExtensionDocCompraDocumento : IExtensionDocsDocumento
    {
        #region Propiedades

        string _CampoProveedor { get; set; }

        #endregion

        #region Métodos

        bool _New(string tcEmpresa, string tcNumero = "", string tcProveedor = "");

        bool _Load(string tcEmpresa, string tcNumero, string tcProveedor = "");

        /// <summary>
        /// The duplicate is passed by ref, so the implementation can replace the caller's
        /// reference.
        /// </summary>
        bool _Clonar(IDocCompra<IDocCompraCab, IDocCompraLin, IDocCompraPie> toDocumento, ref IDocCompra<IDocCompraCab, IDocCompraLin, IDocCompraPie> toDocumentoDuplicado);

        string _SqlConculta(string tcEmpresa, string tcNumero, string tcProveedor = "");

        #endregion
    }
}
