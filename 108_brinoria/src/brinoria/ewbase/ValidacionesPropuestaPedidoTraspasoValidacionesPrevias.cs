/*
 * Validates the transferred mark for a purchase proposal or purchase order held as a dynamic
 * object, so its members are bound at run time. When the transferred flag is set, it runs the
 * document's own checks. It then refuses a document whose header is already transferred, or one
 * also flagged as cancelled.
 */
using System;
using System.Collections.Generic;

namespace brinoria.ewbase
{
    public class ValidacionesPropuestaPedidoTraspasoValidacionesPrevias : ValidacionesCambioMarcaBase
    {
        bool _bEstadoCancelado = false;
        bool _bEstadoTraspasado = false;
        dynamic _oDocumento = null;

        public override bool _Validar()
        {
            bool lbRetorna = true;
            Dictionary<string, object> lResultadoPrevio = new Dictionary<string, object>();

            if (this._bEstadoTraspasado)
            {
                lResultadoPrevio = this._oDocumento._Validaciones_Previas_Documento();
                this._cErrorMessage = Convert.ToString(lResultadoPrevio["mensajeerror"]);
                lbRetorna = Convert.ToBoolean(lResultadoPrevio["ok"]);

                if (lbRetorna)
                {
                    // Both tests below run in turn, so when both hold, the cancelled message
                    // overwrites the transferred one and the result stays false.
                    if (this._oDocumento._Cabecera._Traspasado  )
                    {
                        // Any document that is not an ewDocCompraPROPUESTA gets the purchase-order
                        // wording.
                        this._cErrorMessage = _oDocumento is brinoria.docscompra.ewDocCompraPROPUESTA ? "La propuesta de compra está marcado como traspasada." :"El pedido de compra está marcado como traspasado.";
                        lbRetorna = false;
                    }


                    if (this._bEstadoCancelado && this._bEstadoTraspasado)
                    {
                        this._cErrorMessage = _oDocumento is brinoria.docscompra.ewDocCompraPROPUESTA ? "La propuesta de compra está marcado como cancelada." : "El pedido de compra está marcado como cancelado.";
                        lbRetorna = false;
                    }
                }
            }

            return lbRetorna;
        }

        public ValidacionesPropuestaPedidoTraspasoValidacionesPrevias(bool tbEstadoTraspasado, bool tbEstadoCancelado, object toDocumento)
        {
            this._oDocumento = toDocumento;
            this._bEstadoTraspasado = tbEstadoTraspasado;
            this._bEstadoCancelado = tbEstadoCancelado;
        }
    }
}
