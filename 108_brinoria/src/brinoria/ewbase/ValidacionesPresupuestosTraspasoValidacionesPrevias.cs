/*
 * Validates transferring a budget to its destination document by passing the accepted and
 * cancelled flags straight to the document's _Traspaso_DocDestino_Validaciones_Previas. Unlike the
 * order validators, it makes no local flag test, so the document decides every case. The
 * document's "mensajeerror" entry becomes _cErrorMessage and its "ok" entry becomes the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


#region ValidacionesPresupuestosTraspaso

namespace brinoria.ewbase
{
    public class ValidacionesPresupuestosTraspasoValidacionesPrevias : ValidacionesCambioMarcaBase
    {
        bool _bEstadoAceptado = false;
        bool _bEstadoCancelado = false;
        brinoria.docsven.obveVanPRESUP _oDocumento = null;

        public override bool _Validar()
        {
            Dictionary<string, object> lResultadoPrevio = new Dictionary<string, object>();
            lResultadoPrevio = this._oDocumento._Traspaso_DocDestino_Validaciones_Previas(this._bEstadoAceptado, this._bEstadoCancelado);
            this._cErrorMessage = Convert.ToString(lResultadoPrevio["mensajeerror"]);

            return Convert.ToBoolean(lResultadoPrevio["ok"]);
        }
        public ValidacionesPresupuestosTraspasoValidacionesPrevias(bool tbEstadoAceptado, bool tbEstadoCancelado, brinoria.docsven.obveVanPRESUP toDocumento)
        {
            this._oDocumento = toDocumento;
            this._bEstadoAceptado = tbEstadoAceptado;
            this._bEstadoCancelado = tbEstadoCancelado;
        }
    }
}
#endregion
