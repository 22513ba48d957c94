using System;
using System.Threading.Tasks;

namespace brinoria.ewbase
{
    /// <summary>
    /// Carries the outcome of an EwAsync run to _ExecuteAsyncCompleted handlers.
    /// </summary>
    public class EwAsyncCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Evento del método ejecutado
        /// </summary>
        /// <param name="toResultado">El valor es el retorno del método (Se debe hacer un cast al tipo de dato)</param>
        /// <param name="toError">El valor es una exception</param>
        /// <param name="tcNombreMetodo">Nombre del método ejecutado</param>
        /// <param name="toTaskStatus">Estado del método</param>
        /// <param name="taParametrosEntrada">Paámetros de entrada utilizados en el método</param>
        public EwAsyncCompletedEventArgs(Object toResultado, System.Exception toError, string tcNombreMetodo, TaskStatus toTaskStatus, object[] taParametrosEntrada)
        {
            // The result is the boxed return value, which is null for void methods, for a
            // cancelled run and for a run that threw.
            this._Resultado = toResultado;
            // The error is set when the method threw, even when the status reads RanToCompletion.
            this._Error = toError;
            this._NombreMetodo = tcNombreMetodo;
            // EwAsync only reports RanToCompletion, Faulted or Canceled here.
            this._TaskStatus = toTaskStatus;
            // These are the same array passed to _ExecuteAsync, so by-reference parameters show
            // their updated values.
            this._ParametrosEntrada = taParametrosEntrada;
        }
        /// <summary>
        ///  Retorno del método asincrono
        /// </summary>
        public Object _Resultado { get; private set; }
        /// <summary>
        /// Exception del método asincrono
        /// </summary>
        public System.Exception _Error { get; private set; }
        /// <summary>
        /// Nombre del método
        /// </summary>
        public string _NombreMetodo { get; private set; }

        public TaskStatus _TaskStatus { get; private set; }
        /// <summary>
        /// Parámetros de entrada del método
        /// </summary>
        public object[] _ParametrosEntrada { get; private set; }
    }
}
