/*
 * Checks whether a sales order may take the transferred mark, and runs only when the transferred
 * flag is set. The document's state picks which check to run: a fully transferred order goes
 * through _Validaciones_Previas_Documento, any other through _TraspasoValidacionesPreviasBase. The
 * returned "mensajeerror" and "ok" entries become the error text and the result. An order also
 * flagged as cancelled is then refused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


#region ValidacionesPedidoTraspaso

namespace brinoria.ewbase
{
    public class ValidacionesPedidoTraspasoValidacionesPrevias : ValidacionesCambioMarcaBase
    {
        bool _bEstadoCancelado = false;
        bool _bEstadoTraspasado = false;
        brinoria.docsven.obveVanPED _oDocumento = null;

        public override bool _Validar()
        {
            bool lbRetorna = true;
            Dictionary<string, object> lResultadoPrevio = new Dictionary<string, object>();

            if (this._bEstadoTraspasado)
            {
                // Both branches return the same dictionary shape, so the reads below need the
                // "mensajeerror" and "ok" keys whichever check ran.
                if (_oDocumento._Documento_Traspasado_Totalmente())
                {
                    lResultadoPrevio = this._oDocumento._Validaciones_Previas_Documento();
                }
                else
                {
                    lResultadoPrevio = this._oDocumento._TraspasoValidacionesPreviasBase();
                }
                this._cErrorMessage = Convert.ToString(lResultadoPrevio["mensajeerror"]);
                lbRetorna = Convert.ToBoolean(lResultadoPrevio["ok"]);

                //si el pedido esta marcado como cancelado no se puede anyadir la marca de traspasado
                if (lbRetorna && this._bEstadoCancelado && this._bEstadoTraspasado)
                {
                    // Example: with both flags set and the document check passing, the result is
                    // false and the document's message is replaced by this cancelled text.
                    this._cErrorMessage = "El pedido de venta está marcado como cancelado.";
                    lbRetorna = false;
                }
            }

            return lbRetorna;
        }

        public ValidacionesPedidoTraspasoValidacionesPrevias(bool tbEstadoTraspasado, bool tbEstadoCancelado, brinoria.docsven.obveVanPED toDocumento)
        {
            this._oDocumento = toDocumento;
            this._bEstadoTraspasado = tbEstadoTraspasado;
            this._bEstadoCancelado = tbEstadoCancelado;
        }
    }
}
#endregion
