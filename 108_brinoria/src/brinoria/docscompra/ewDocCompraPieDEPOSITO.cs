/*
 * Subclasses DocsCompra.ewDocCompraPie and adds only a constructor that records a given parent
 * object.
 */
using System;
using System.Windows.Forms;
using brinoria.docscompra;

namespace brinoria.docscompra
{
    public class ewDocCompraPieDEPOSITO : DocsCompra.ewDocCompraPie
    {
        public ewDocCompraPieDEPOSITO()
        {
        }
        public ewDocCompraPieDEPOSITO(Object toParent)
        {  
            // Kept in the inherited field, which the parameterless constructor does not assign.
            _oDocumentoRef = toParent;
        }
    }
}
