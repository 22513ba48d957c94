/*
 * Runs a public method of a wrapped business object by name on a thread-pool thread and reports
 * the outcome through _ExecuteAsyncCompleted. _ExecuteAsync finds the method by reflection and
 * starts it with delegate BeginInvoke, passing a GenericAsyncState. The completion callback uses
 * that state to fill the event arguments with the result, exception, method name, status and
 * parameters. One CancellationTokenSource is shared by every call on the instance: CancelAsync
 * sets it, the worker skips the call if it is already set, and the callback then reports Canceled.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Threading.Tasks;

namespace brinoria.ewbase
{
    public class EwAsync<T> where T : class
    {
        /// <summary>
        /// This is never replaced, so after CancelAsync every later _ExecuteAsync on this instance
        /// skips the method and reports Canceled.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();
        private CancellationToken token;
        private T _oClaseNegocio;

        public T _Instancia
        {
            get
            {
                return this._oClaseNegocio;
            }
        }
        /// <summary>
        /// Cuando el método haya finalizado
        /// </summary>
        public event EventHandler<EwAsyncCompletedEventArgs> _ExecuteAsyncCompleted;

        /// <summary>
        /// Carried as the async state from _ExecuteAsync to the completion callback.
        /// </summary>
        private class GenericAsyncState
        {
            public TaskStatus _TaskStatus { get; set; }
            public string _NombreMetodo { get; set; }
            public object[] _ParametrosEntrada { get; set; }
        }


        /// <summary>
        /// Clase asincrona
        /// </summary>
        /// <param name="toTipoInstancia">Instancia de la clase de negocio</param>
        public EwAsync(T toTipoInstancia)
        {
            // For a reference type default(T) is null, so this rejects a missing instance.
            if (toTipoInstancia == default(T))
                throw new NullReferenceException("Se debe indicar un tipo");

            this._oClaseNegocio = toTipoInstancia;
        }

        /// <summary>
        /// Ejecuta el método de forma asincrona
        /// </summary>
        /// <param name="tcNombreMetodo">String con el nombre del método</param>
        /// <param name="taParametrosEntrada">Parámetros de entrada del método</param>
        public void _ExecuteAsync(string tcNombreMetodo, params Object[] taParametrosEntrada)
        {
            if (string.IsNullOrEmpty(tcNombreMetodo))
                throw new NullReferenceException("El nombre del método no puede estar vacio");

            // Type.GetMethod with only a name finds public methods only, and it throws
            // AmbiguousMatchException when the name is overloaded.
            MethodInfo methodInfo = _Instancia.GetType().GetMethod(tcNombreMetodo);

            if (methodInfo != null)
            {
                token = cts.Token;
                Func<MethodInfo, object[], CancellationToken, object> ewAsyncDelegate = EwAsyncMethod_ExecuteInvokeAsync;
                GenericAsyncState oAsyncStateObject = new GenericAsyncState() { _NombreMetodo = tcNombreMetodo, _TaskStatus = TaskStatus.Created, _ParametrosEntrada = taParametrosEntrada };
                // BeginInvoke runs the invocation on a thread-pool thread and calls
                // EwAsyncMethod_FuncCallback there when it ends. The completion event is therefore
                // raised off the UI thread, and handlers must marshal before touching controls.
                ewAsyncDelegate.BeginInvoke(methodInfo, taParametrosEntrada, token, new AsyncCallback(EwAsyncMethod_FuncCallback), oAsyncStateObject);
            }
            else
            {
                throw new TargetException(string.Format("El método {0} no se ha encontrado en la clase", tcNombreMetodo));
            }


        }

        /// <summary>
        /// Envía la orden de cancelación
        /// </summary>
        public void CancelAsync()
        {
            this.cts.Cancel();
        }


        [Conditional("DEBUG")]
        static void ClassMethod_WriteTrace(String tcMissatge)
        {
            System.Diagnostics.Trace.WriteLine(tcMissatge);
        }


        /// <summary>
        /// Ejecución asincrona del method
        /// </summary>
        /// <param name="toMethodInfo">Clase del método</param>
        /// <param name="taParametrosEntrada">Parámetros de entrada</param>
        /// <param name="toToken">Token de control</param>
        private object EwAsyncMethod_ExecuteInvokeAsync(MethodInfo toMethodInfo, object[] taParametrosEntrada, CancellationToken toToken)
        {
            // Cancellation is only checked before the call; a method that is already running is
            // not interrupted.
            if (toToken.IsCancellationRequested)
                return null;

            // An exception thrown by the target method comes back wrapped in a
            // TargetInvocationException.
            return toMethodInfo.Invoke(this._Instancia, taParametrosEntrada);
        }


        /// <summary>
        /// Cuando se ha finalizado la ejecución, despachara el evento _ExecuteAsyncCompleted
        /// </summary>
        /// <param name="result">GenericAsyncState</param>
        private void EwAsyncMethod_FuncCallback(IAsyncResult result)
        {
            Func<MethodInfo, object[], CancellationToken, object> F = ((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate as Func<MethodInfo, object[], CancellationToken, object>;
            GenericAsyncState AsyncState = result.AsyncState as GenericAsyncState;

            if (F != null)
            {
                EwAsyncCompletedEventArgs e = null;
                Exception oError = null;
                object oResultado = null;

                try
                {
                    // EndInvoke rethrows the worker's exception here, where it is kept as _Error
                    // instead of propagating.
                    oResultado = F.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    oError = ex;
                }


                if (!token.IsCancellationRequested)
                {

                    TaskStatus taskStatus = TaskStatus.Created;
                    // The status depends only on whether the state object arrived, not on oError.
                    // A method that threw still reports RanToCompletion with _Error set, and
                    // _ExecuteAsync always supplies the state.
                    if (AsyncState != null)
                        taskStatus = TaskStatus.RanToCompletion;
                    else
                        taskStatus = TaskStatus.Faulted;

                    string nowString = AsyncState == null ? null : AsyncState._NombreMetodo;
                    object[] param = AsyncState == null ? null : AsyncState._ParametrosEntrada;

                    e = new EwAsyncCompletedEventArgs(oResultado, oError, nowString, taskStatus, param);

                }
                else
                {
                    TaskStatus taskStatus = TaskStatus.Canceled;
                    string nowString = AsyncState == null ? null : AsyncState._NombreMetodo;
                    object[] param = AsyncState == null ? null : AsyncState._ParametrosEntrada;
                    // When cancellation was requested the result is dropped even if the method
                    // finished, while any exception is still passed on.
                    oResultado = null;
                    e = new EwAsyncCompletedEventArgs(oResultado, oError, nowString, taskStatus, param);

                }

                // With no subscriber the outcome, including any exception, is discarded.
                if (_ExecuteAsyncCompleted != null)
                {
                    _ExecuteAsyncCompleted(this, e);
                }
            }


        }
    }
}
