/*
 * Checks whether a sales order may take the cancelled mark. Only when the cancelled flag is set
 * does it ask the document for its base transfer checks. It then copies the returned error text
 * into _cErrorMessage and takes the ok value as the result. After that, an order also flagged as
 * transferred is refused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


#region ValidacionesPedidoCancelado

namespace brinoria.ewbase
{
    public class ValidacionesPedidoCanceladoValidacionesPrevias : ValidacionesCambioMarcaBase
    {
        bool _bEstadoCancelado = false;
        bool _bEstadoTraspasado = false;
        brinoria.docsven.obveVanPED _oDocumento = null;

        public override bool _Validar()
        {
            bool lbRetorna = true;
            Dictionary<string, object> lResultadoPrevio = new Dictionary<string, object>();

            if (this._bEstadoCancelado)
            {
                // The returned dictionary must hold both "mensajeerror" and "ok", since the
                // dictionary indexer throws on a missing key.
                lResultadoPrevio = this._oDocumento._TraspasoValidacionesPreviasBase();
                this._cErrorMessage = Convert.ToString(lResultadoPrevio["mensajeerror"]);
                lbRetorna = Convert.ToBoolean(lResultadoPrevio["ok"]);

                //si el pedido esta marcado como traspasado no se puede anyadir la marca de cancelado
                if (lbRetorna && this._bEstadoCancelado && this._bEstadoTraspasado)
                {
                    // Reached only after the document checks pass; this fixed text replaces
                    // whatever message the document returned.
                    this._cErrorMessage = "El pedido de venta está marcado como traspasado.";
                    lbRetorna = false;
                }
            }

            return lbRetorna;
        }

        public ValidacionesPedidoCanceladoValidacionesPrevias(bool tbEstadoTraspasado, bool tbEstadoCancelado, brinoria.docsven.obveVanPED toDocumento)
        {
            this._oDocumento = toDocumento;
            this._bEstadoTraspasado = tbEstadoTraspasado;
            this._bEstadoCancelado = tbEstadoCancelado;
        }
    }
}
#endregion
