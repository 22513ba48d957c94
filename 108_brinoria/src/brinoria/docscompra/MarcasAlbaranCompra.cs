/*
 * Builds the marks a purchase delivery note exposes: a billable mark created from the header and a
 * printed mark created from the whole document. When the billable mark changes, a
 * billable-specific validation is added on top of the base validations.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public class MarcasAlbaranCompra : MarcasDocumentosBase
    {
        protected override List<IDocumentoMarca> _GetMarcasDocumento()
        {
            List<IDocumentoMarca> loRetVal = new List<IDocumentoMarca>();

            loRetVal.Add(new DocumentoMarcaFacturable(_Documento._Cabecera));
            loRetVal.Add(new DocumentoMarcaImpreso(_Documento));

            return loRetVal;
        }

        public override List<IValidacionesCambioMarca> _GetValidaciones(IDocumentoMarca toDocumentoMarca)
        {
            List<IValidacionesCambioMarca> loRetVal = base._GetValidaciones(toDocumentoMarca);

            // Only the billable mark gets the extra check; for any other mark the base list is
            // returned unchanged.
            if (toDocumentoMarca is DocumentoMarcaFacturable)
            {
                loRetVal.Add(new ValidacionesFacturable(toDocumentoMarca._Valor, _Documento));
            }

            return loRetVal;
        }

        public MarcasAlbaranCompra(ewDocCompraALBARAN toDoc)
            : base(toDoc)
        { }
    }
}
