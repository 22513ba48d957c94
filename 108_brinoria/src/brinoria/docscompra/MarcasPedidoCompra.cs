/*
 * Lists the cancelled, transferred and printed marks for a purchase order. When the transferred or
 * cancelled mark changes, one transfer pre-check is added that receives both values together. The
 * value of the mark being changed goes in its own argument position, and the other value is taken
 * from the current marks in _Marcas.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using System.Linq;

namespace brinoria.docscompra
{
    public class MarcasPedidoCompra : MarcasDocumentosBase
    {
        protected override List<IDocumentoMarca> _GetMarcasDocumento()
        {
            List<IDocumentoMarca> loRetVal = new List<IDocumentoMarca>();

            loRetVal.Add(new DocumentoMarcaCancelado(_Documento));
            loRetVal.Add(new DocumentoMarcaTraspasado(_Documento));
            loRetVal.Add(new DocumentoMarcaImpreso(_Documento));

            return loRetVal;
        }

        public override List<IValidacionesCambioMarca> _GetValidaciones(IDocumentoMarca toDocumentoMarca)
        {
            List<IValidacionesCambioMarca> loRetVal = base._GetValidaciones(toDocumentoMarca);

            if (toDocumentoMarca is DocumentoMarcaTraspasado)
            {
                //Devolvemos el valor de cancelado, para estar al día
                IDocumentoMarca loMarcaCancelado = _Marcas.Where(loMarca => loMarca is DocumentoMarcaCancelado).FirstOrDefault();
                // The argument order is fixed: transferred value first, then cancelled value, then
                // the document.
                loRetVal.Add(new ValidacionesPropuestaPedidoTraspasoValidacionesPrevias(toDocumentoMarca._Valor, loMarcaCancelado._Valor, _Documento));
            }
            else if (toDocumentoMarca is DocumentoMarcaCancelado)
            {
                //Devolvemos el valor de traspasado, para estar al día
                IDocumentoMarca loMarcaTraspasado = _Marcas.Where(loMarca => loMarca is DocumentoMarcaTraspasado).FirstOrDefault();
                // Here the roles swap: the looked-up transferred value goes first and the
                // cancelled mark being changed goes second, keeping the same order as the branch
                // above.
                loRetVal.Add(new ValidacionesPropuestaPedidoTraspasoValidacionesPrevias(loMarcaTraspasado._Valor, toDocumentoMarca._Valor, _Documento));
            }

            return loRetVal;
        }

        public MarcasPedidoCompra(ewDocCompraPEDIDO toDoc)
            : base(toDoc)
        { }
    }
}
