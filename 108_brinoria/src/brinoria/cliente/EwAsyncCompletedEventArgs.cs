/*
 * Carries the _Clave string and the _NumeroOperaciones count of a finished asynchronous operation,
 * on top of the standard error, cancellation and user-state values; both getters call
 * RaiseExceptionIfNecessary first, so reading them throws when the operation failed or was
 * cancelled.
 */
using System;
using System.ComponentModel;

namespace brinoria.cliente
{
    public class EwAsyncCompletedEventArgs : AsyncCompletedEventArgs
    {
        private int _nNumeroOperaciones;
        private string _cClave = string.Empty;

        public EwAsyncCompletedEventArgs(string tcClave, int tnNumeroOperaciones, Exception toException, bool tlCancelada, object toEstado)
            : base(toException, tlCancelada, toEstado)
        {
            _cClave = tcClave;
            _nNumeroOperaciones = tnNumeroOperaciones;
        }

        public string _Clave
        {
            get
            {
                RaiseExceptionIfNecessary();
                return _cClave;
            }
        }

        public int _NumeroOperaciones
        {
            get
            {
                RaiseExceptionIfNecessary();
                return _nNumeroOperaciones;
            }
        }
    }
}
