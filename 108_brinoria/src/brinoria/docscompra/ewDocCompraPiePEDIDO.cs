/*
 * Purchase-order footer type whose only addition is a constructor that stores the parent document.
 */
namespace brinoria.docscompra
{
	public class ewDocCompraPiePEDIDO : DocsCompra.ewDocCompraPie
	{
        #region .: Constructores :.

        public ewDocCompraPiePEDIDO() : base() {}
        public ewDocCompraPiePEDIDO(object toParent)
		{
           this._oDocumentoRef = toParent; 
		}
        #endregion
        
    }
}
