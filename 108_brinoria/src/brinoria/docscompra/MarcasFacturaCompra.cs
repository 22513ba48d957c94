/*
 * Exposes only the printed mark for a purchase invoice and does not override the validations, so a
 * mark change uses whatever the base class supplies.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public class MarcasFacturaCompra : MarcasDocumentosBase
    {
        protected override List<IDocumentoMarca> _GetMarcasDocumento()
        {
            List<IDocumentoMarca> loRetVal = new List<IDocumentoMarca>();

            loRetVal.Add(new DocumentoMarcaImpreso(_Documento));

            return loRetVal;
        }

        public MarcasFacturaCompra(ewDocCompraFACTURA toDoc)
            : base(toDoc)
        {
        }
    }
}
