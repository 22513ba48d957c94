using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Threading;
using brinoria.interficies;
using System.Runtime.InteropServices;
using System.Diagnostics;
using brinoria.functions;
using brinoria.db;
using brinoria.enumerations;
using System.Windows.Forms;
using brinoria.docsven;
using System.Data.SqlClient;

namespace brinoria.docventatpv
{
    /// <summary>
    /// Holds the detail entries (units, weight) of one sales document line, and routes saving,
    /// deleting and showing them. T must have a public parameterless constructor, because _Load
    /// creates a throwaway T only to call its _Load.
    /// </summary>
    public class LinVenDet<T> where T : ILinVenDetalle<T>
    {
        #region Variables y propiedades

        /// <summary>
        /// Nothing shown sets this to false, so _Save always takes the background path unless this
        /// value is changed.
        /// </summary>
        private bool _lOperacionesAsincronas = true;

        public dynamic _Lineas
        {
            get { return _oDocumentoLinea; }
            set { _oDocumentoLinea = value; }
        }

        private dynamic _oDocumentoLinea = null;

        public BindingList<T> _lisCodigos = new BindingList<T>();

        private decimal _nUniAsig = 0;
        public decimal _UniAsig
        {
            get
            {
                // This is recomputed from the list on every read, so the backing field only keeps
                // the last value read. An empty list gives 0.
                _nUniAsig = _lisCodigos.Sum(ele => ele._Unidades);
                return _nUniAsig;
            }
        }

        private decimal _nPesAsig = 0;
        public decimal _PesAsig
        {
            get
            {
                // This is recomputed on every read, like _UniAsig. An empty list gives 0.
                _nPesAsig = _lisCodigos.Sum(ele => ele._Peso);
                return _nPesAsig;
            }
        }

        private bool _lAutomatico = false;
        public bool _Automatico
        {
            get { return _lAutomatico; }
            set { _lAutomatico = value; }
        }

        private bool _lTratarEntradaStock = true;
        public bool _TratarEntradaStock
        {
            get { return _lTratarEntradaStock; }
            set { _lTratarEntradaStock = value; }
        }

        private bool _lTraspaso_Desde_Pedido = false;
        public bool _Traspaso_Desde_Pedido
        {
            get { return _lTraspaso_Desde_Pedido; }
            set { _lTraspaso_Desde_Pedido = value; }
        }

        private string _cNombreArticulo = string.Empty;
        public string _NombreArticulo
        {
            get { return _cNombreArticulo; }
            set { _cNombreArticulo = value; }
        }

        private string _cAlmacenOperaciones = "";
        public string _AlmacenOperaciones
        {
            get { return _cAlmacenOperaciones; }
            set { _cAlmacenOperaciones = value; }
        }

        private DateTime? _dFechaOperaciones = null;
        public DateTime? _FechaOperaciones
        {
            get { return _dFechaOperaciones; }
            set { _dFechaOperaciones = value; }
        }

        private bool? _lAbono = null;

        public bool? _Abono
        {
            get { return _lAbono; }
            set { _lAbono = value; }
        }


        #endregion

        #region Funciones

        public bool _Load()
        {
            // This replaces the list instance rather than filling it, so any binding made to the
            // previous _lisCodigos no longer sees the loaded entries.
            _lisCodigos = ((T)Activator.CreateInstance(typeof(T)))._Load(_Lineas, _Automatico, _Traspaso_Desde_Pedido, _Abono);

            return _lisCodigos.Count > 0;
        }

        public bool _Save()
        {
            bool lDo = true;

            if (_lOperacionesAsincronas)
            {
                string lcClaveOperacion = ObtenerClaveProcesos();
                // The save starts only if no save or delete is registered for this line's key. If
                // one is running, nothing is saved and lDo becomes false.
                if (ProcesosLinVen<T>._NoHayProcesosEnCurso(lcClaveOperacion))
                {
                    // The async object copies the list, so entries added to or removed from
                    // _lisCodigos after this point do not reach the background save.
                    LinVenDet<T>.SaveLinVenDetAsync lSaveLinVenDetAsync = new LinVenDet<T>.SaveLinVenDetAsync(lcClaveOperacion, _lisCodigos);
                    ProcesosLinVen<T>._Iniciar_Proceso_Save(lcClaveOperacion, lSaveLinVenDetAsync);
                }
                else
                    lDo = false;
            }
            else
            {
                #region Operaciones síncronas

                // _Save() is evaluated before && so that every entry is written even after an
                // earlier one fails. The result is false if any entry fails.
                foreach (T lelemento in _lisCodigos)
                    lDo = lelemento._Save() && lDo;

                #endregion
            }

            // Stocks are refreshed through the first entry as soon as the background save is
            // queued, not when it finishes.
            if (_lisCodigos.Count > 0)          
                _lisCodigos[0]._Refrescar_Stocks();

            return lDo;
        }

        public bool _Delete()
        {
            bool lDo = true;

            if (ProcesosLinVen<T>._dicProcesosSave.ContainsKey(ObtenerClaveProcesos()))
                return false;

            // _Delete() is evaluated first so that every entry is deleted whatever earlier results
            // were.
            foreach (T lelemento in _lisCodigos)
                lDo = lelemento._Delete() && lDo;

            if (_lisCodigos.Count > 0)
                _lisCodigos[0]._Refrescar_Stocks();

            // The list is emptied so that a later _Show reloads the entries from storage instead
            // of showing deleted ones.
            _lisCodigos.Clear();
            return lDo;
        }

        public bool _Show()
        {
            string lcClaveOperacion = ObtenerClaveProcesos();
            // Viewing is blocked while a background save or delete for this same key is
            // registered. The entry is removed only when that process completes without being
            // cancelled.
            bool lOperacionDeBorrado = ProcesosLinVen<T>._dicProcesosDelete.ContainsKey(lcClaveOperacion);
            bool lOperacionDeGrabacion = ProcesosLinVen<T>._dicProcesosSave.ContainsKey(lcClaveOperacion);
            if (!lOperacionDeBorrado && !lOperacionDeGrabacion)
            {
                // Entries load lazily on first show. If loading still gives none, nothing is shown
                // and false is returned.
                if (_lisCodigos.Count == 0)
                    _Load();

                if (_lisCodigos.Count > 0)
                    return _lisCodigos[0]._Show(this);
            }
            else
            {
                TratamientoOperacionesEnCurso(lcClaveOperacion, lOperacionDeBorrado);
            }

            return false;
        }

        /// <summary>
        /// This works like _Show(), but passes the read-only flag on to the entry's own view.
        /// </summary>
        public bool _Show(bool tlReadOnly)
        {
            string lcClaveOperacion = ObtenerClaveProcesos();
            bool lOperacionDeBorrado = ProcesosLinVen<T>._dicProcesosDelete.ContainsKey(lcClaveOperacion);
            bool lOperacionDeGrabacion = ProcesosLinVen<T>._dicProcesosSave.ContainsKey(lcClaveOperacion);
            if (!lOperacionDeBorrado && !lOperacionDeGrabacion)
            {
                if (_lisCodigos.Count == 0)
                    _Load();

                if (_lisCodigos.Count > 0)
                    return _lisCodigos[0]._Show(this, tlReadOnly);
            }
            else
            {
                TratamientoOperacionesEnCurso(lcClaveOperacion, lOperacionDeBorrado);
            }

            return false;
        }

        /// <summary>
        /// Obtiene la clave formada por la empresa, número de documento, letra y línea, que permitirá identificar los procesos
        /// en curso según el tipo de operación.
        /// </summary>
        /// <returns></returns>
        protected virtual string ObtenerClaveProcesos()
        {
            // The parts are joined with no separator. For example, company "01", number "123",
            // letter "A" and line 4 give "01123A4". With no line set, the key is "", which every
            // such instance shares.
            string lcClaveOperacion = "";

            if (_Lineas != null)
            {
                lcClaveOperacion += ((IDocumentLinea)_Lineas)._Empresa;
                lcClaveOperacion += ((IDocumentLinea)_Lineas)._Numero;
                lcClaveOperacion += ((IDocumentLinea)_Lineas)._Letra;
                lcClaveOperacion += ((IDocumentLinea)_Lineas)._Linea.ToString();
            }

            return lcClaveOperacion;
        }

        /// <summary>
        /// Informa de que hay un proceso de escritura o borrado de las líneas del documento en curso.
        /// </summary>
        /// <param name="tcClaveOp">La clave que identifica el proceso de escritura o borrado en tratamiento</param>
        /// <param name="tlOperacionDeBorrado">Determina si se trata de un proceso de borrado, true, o de escritura, false</param>
        internal void TratamientoOperacionesEnCurso(string tcClaveOp, bool tlOperacionDeBorrado)
        {
            // Only the message text differs between a delete and a save in progress.
            string lcMensaje = "Se están realizando las operaciones solicitadas, no se pueden consultar los datos de la línea en este momento.";          
            if (tlOperacionDeBorrado) lcMensaje = "Se están realizando las operaciones de borrado solicitadas, no se pueden consultar los datos de la línea en este momento.";

            FUNCTIONS._MessageBox(lcMensaje, "Operaciones en curso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Clase que inicia la operación simulada asíncrona de guardado de líneas de venta.
        /// </summary>
        public class SaveLinVenDetAsync
        {
            private static bool _lOmitirTraza = true;

            private string _cClaveOperacion = string.Empty;
            private BindingList<T> _listaElementos;

            // Variable delegado para pasar el controlador al proceso asincrono.
            private SendOrPostCallback onProgressReportDelegate;

            // Variable delegado para pasar el controlador al proceso asincrono.
            private SendOrPostCallback onCompletedDelegate;

            // Encapsula los delegados por eventos
            private delegate void UpdateWorkerEventHandler(BindingList<T> tlistaElementos, AsyncOperation toAsyncOp);

            // Controla la gestión de las tareas
            private HybridDictionary _EstadoTarea = new HybridDictionary();

            // Variable utilizada para los informes de progreso.
            private int _nNumOp = 0;

            // Argumentos del evento de progreso
            public delegate void _ProgressChangedEventHandler(EwAsyncProgressChangedEventArgs e);

            public event _ProgressChangedEventHandler _ProgressChanged;

            // Devuelve el número actual de la operacion que se está procesando, thread-safe.
            private int _Get_NumOp()
            {
                object lock_ = new object();
                lock (lock_)
                {
                    return ++_nNumOp;
                }
            }

            // Argumentos del evento completado
            public delegate void _CompletedEventHandler(object sender, EwAsyncCompletedEventArgs e);

            public event _CompletedEventHandler _Completed;

            // Inicializa los delegados
            protected virtual void InitializeDelegates()
            {
                onProgressReportDelegate = new SendOrPostCallback(_UpdateProgress);
                onCompletedDelegate = new SendOrPostCallback(_UpdateCompleted);
            }

            // Constructor vacío
            private SaveLinVenDetAsync()
            {
                InitializeDelegates();
            }

            // Constructor
            public SaveLinVenDetAsync(string tcClaveOperacion, BindingList<T> tlistaElementos)
            {
                InitializeDelegates();
                _cClaveOperacion = tcClaveOperacion;
                _listaElementos = new BindingList<T>(tlistaElementos.ToList()); // hace copia del BindingList, no una referencia a la instancia
            }

            // Envia mensaje de actualizado
            private void _UpdateCompleted(object toEstadoOperacion)
            {
                EwAsyncCompletedEventArgs e = toEstadoOperacion as EwAsyncCompletedEventArgs;
                OnUpdateCompleted(e);
            }

            // Envia mensaje de progreso de la actualización
            private void _UpdateProgress(object toEstadoOperacion)
            {
                EwAsyncProgressChangedEventArgs e = toEstadoOperacion as EwAsyncProgressChangedEventArgs;
                OnProgressChanged(e);
            }

            // Evento de actualización completada
            protected void OnUpdateCompleted(EwAsyncCompletedEventArgs e)
            {
                if (_Completed != null)
                    _Completed(this, e);
            }

            // Evento de actualización de progreso en proceso
            protected void OnProgressChanged(EwAsyncProgressChangedEventArgs e)
            {
                if (_ProgressChanged != null)
                    _ProgressChanged(e);
            }

            // Coordina la cancelación y la finalización asincrona
            private void CompletionMethod(string tcMensaje, Exception toExcepcion, bool tlCancelada, AsyncOperation toOperacionAsincrona)
            {
                // Si no se ha cancelado de-registramos la tarea en la lista de tareas cancelables.
                if (!tlCancelada)
                {
                    // Removing the task and the process entry under the same lock lets _Show
                    // unblock this line once the save has finished.
                    lock (_EstadoTarea.SyncRoot)
                    {
                        _EstadoTarea.Remove(toOperacionAsincrona.UserSuppliedState);
                        LinVenDet<T>.SaveLinVenDetAsync lSaveLinVenDetAsync;
                        ProcesosLinVen<T>._dicProcesosSave.TryRemove(tcMensaje, out lSaveLinVenDetAsync);
                    }
                }

                // Finaliza la operación asíncrona
                EwAsyncCompletedEventArgs e = new EwAsyncCompletedEventArgs(tcMensaje, toExcepcion, tlCancelada, toOperacionAsincrona.UserSuppliedState);
                // After PostOperationCompleted, the AsyncOperation can no longer post progress.
                // Completed handlers receive any exception caught in the worker here.
                toOperacionAsincrona.PostOperationCompleted(onCompletedDelegate, e);
            }

            // Determina si una tarea ha sido cancelada
            private bool _TareaCancelada(object toIdTarea)
            {
                // A task counts as cancelled when its id is no longer registered. HybridDictionary
                // returns null for a missing key.
                return _EstadoTarea[toIdTarea] == null;
            }

            // Función para escritura de trazas.
            [Conditional("DEBUG")]
            private static void ClassMethod_WriteTrace(string tcMissatge)
            {
                // Because of [Conditional("DEBUG")], calls to this method are removed from release
                // builds. In debug builds, this flag still suppresses output.
                if (_lOmitirTraza)
                    return;

                tcMissatge = tcMissatge + " por el Thread nº : " + Thread.CurrentThread.ManagedThreadId.ToString() + " ThreadState: " + Thread.CurrentThread.ThreadState.ToString() + " ThreadPool: " + Thread.CurrentThread.IsThreadPoolThread.ToString();
                Trace.WriteLine(tcMissatge);
            }

            // Proceso asíncrono para escritura de líneas de datos.
            private void _UpdateWorker(BindingList<T> tlistaElementos, AsyncOperation toOperacionAsincrona)
            {
                Exception e = null;

                // Comprueba si la operación ha sido cancelada
                if (!_TareaCancelada(toOperacionAsincrona.UserSuppliedState))
                {
                    try
                    {
                        // Escritura de líneas de datos.
                        _SaveLinVenDet(tlistaElementos, toOperacionAsincrona);
                    }
                    catch (Exception ex)
                    {
                        e = ex;
                    }
                }

                // Cancellation is checked again after the writes. A cancel that arrives mid-run
                // therefore keeps the process entry registered and reports the run as cancelled.
                CompletionMethod(_cClaveOperacion, e, _TareaCancelada(toOperacionAsincrona.UserSuppliedState), toOperacionAsincrona);
            }

            // Escritura de líneas de detalle.
            private void _SaveLinVenDet(BindingList<T> tlistaElementos, AsyncOperation toOperacionAsincrona)
            {
                bool lGrabado = true;
                int nNumWrits = 0;
                EwAsyncProgressChangedEventArgs e = null;

                // Aplico modificaciones a las líneas del documento.
                if (tlistaElementos.Count > 0)
                {
                    nNumWrits = tlistaElementos.Count;
                    foreach (T lelemento in tlistaElementos)
                    {                      
                        // Escritura de líneas.
                        string cOp = string.Format("Procesando {0} ", lelemento._Codigo);
                        lGrabado = lelemento._Save() && lGrabado;

                        // The percentage is the running operation count over the list size. For
                        // example, the 3rd of 4 entries gives (3/4)*100 = 75.
                        e = new EwAsyncProgressChangedEventArgs(nNumWrits, cOp, (int)((_Get_NumOp() / (float)nNumWrits) * 100), toOperacionAsincrona.UserSuppliedState);

                        // Informa del progreso
                        toOperacionAsincrona.Post(onProgressReportDelegate, e);
                    }
                }

                if (!lGrabado)
                    throw new InvalidOperationException("No se han podido guardar todas las líneas de detalle.");
            }

            public void _SaveAsync()
            {
                // A new Guid on each call gives an id that passes the uniqueness check below.
                _SaveAsync(_listaElementos, Guid.NewGuid());
            }

            // Inicia la escritura en segundo plano
            public virtual void _SaveAsync(BindingList<T> tlistaElementos, object toIdTarea)
            {
                // Inicia un objeto del AsyncOperation encargado de hacer un seguimiento del tiempo de vida de la operación asíncrona.
                AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(toIdTarea);

                // Bloqueamos y si ya existe, lanza una excepción.
                lock (_EstadoTarea.SyncRoot)
                {
                    // Reusing an id that is still registered throws before any work is queued.
                    if (_EstadoTarea.Contains(toIdTarea))
                    {
                        throw new ArgumentException("El identificador de tarea debe ser único", "toIdTarea");
                    }

                    _EstadoTarea[toIdTarea] = asyncOp;
                }

                // Inicia la operación.
                new UpdateWorkerEventHandler(_UpdateWorker).BeginInvoke(tlistaElementos, asyncOp, null, null);
            }

            //Envia mensaje al proceso de cancelación
            public void CancelAsync(object toIdTarea)
            {
                // Only ids that are currently registered are removed. Unknown ids are ignored.
                if (_EstadoTarea[toIdTarea] is AsyncOperation)
                {
                    lock (_EstadoTarea.SyncRoot)
                    {
                        _EstadoTarea.Remove(toIdTarea);
                    }
                }
            }
        }

        /// <summary>
        /// Clase para las operaciones asíncronas de borrado.
        /// </summary>
        public class DeleteLinVenDetAsync
        {
            private static bool _lOmitirTraza = false;

            private string _cClaveOperacion = string.Empty;
            private BindingList<T> _listaElementos;
            private bool _lAbono;

            // Variable delegado para pasar el controlador al proceso asincrono.
            private SendOrPostCallback onProgressReportDelegate;

            // Variable delegado para pasar el controlador al proceso asincrono.
            private SendOrPostCallback onCompletedDelegate;

            // Encapsula los delegados por eventos
            private delegate void UpdateWorkerEventHandler(BindingList<T> tlistaElementos, AsyncOperation toAsyncOp);

            // Controla la gestión de las tareas
            private HybridDictionary _EstadoTarea = new HybridDictionary();

            // Variable utilizada para los informes de progreso.
            private int _nNumOp = 0;

            // Argumentos del evento de progreso
            public delegate void _ProgressChangedEventHandler(EwAsyncProgressChangedEventArgs e);

            public event _ProgressChangedEventHandler _ProgressChanged;

            // Devuelve el número actual de la operacion que se está procesando, thread-safe.
            private int _Get_NumOp()
            {
                object lock_ = new object();
                lock (lock_)
                {
                    return ++_nNumOp;
                }
            }

            // Argumentos del evento completado
            public delegate void _CompletedEventHandler(object sender, EwAsyncCompletedEventArgs e);

            public event _CompletedEventHandler _Completed;

            // Inicializa los delegados
            protected virtual void InitializeDelegates()
            {
                onProgressReportDelegate = new SendOrPostCallback(_UpdateProgress);
                onCompletedDelegate = new SendOrPostCallback(_UpdateCompleted);
            }

            // Constructor vacío
            private DeleteLinVenDetAsync()
            {
                InitializeDelegates();
            }

            // Constructor
            public DeleteLinVenDetAsync(string tcClaveOperacion, BindingList<T> tlistaElementos, bool tlAbono)
            {
                InitializeDelegates();
                _cClaveOperacion = tcClaveOperacion;
                _listaElementos = new BindingList<T>(tlistaElementos.ToList()); // hace copia del BindingList, no una referencia a la instancia
                _lAbono = tlAbono;
            }

            // Envia mensaje de actualizado
            private void _UpdateCompleted(object toEstadoOperacion)
            {
                EwAsyncCompletedEventArgs e = toEstadoOperacion as EwAsyncCompletedEventArgs;
                OnUpdateCompleted(e);
            }

            // Envia mensaje de progreso de la actualización
            private void _UpdateProgress(object toEstadoOperacion)
            {
                EwAsyncProgressChangedEventArgs e = toEstadoOperacion as EwAsyncProgressChangedEventArgs;
                OnProgressChanged(e);
            }

            // Evento de actualización completada
            protected void OnUpdateCompleted(EwAsyncCompletedEventArgs e)
            {
                if (_Completed != null)
                    _Completed(this, e);
            }

            // Evento de actualización de progreso en proceso
            protected void OnProgressChanged(EwAsyncProgressChangedEventArgs e)
            {
                if (_ProgressChanged != null)
                    _ProgressChanged(e);
            }

            // Coordina la cancelación y la finalización asincrona
            private void CompletionMethod(string tcMensaje, Exception toExcepcion, bool tlCancelada, AsyncOperation toOperacionAsincrona)
            {
                // Si no se ha cancelado de-registramos la tarea en la lista de tareas cancelables.
                if (!tlCancelada)
                {
                    lock (_EstadoTarea.SyncRoot)
                    {
                        _EstadoTarea.Remove(toOperacionAsincrona.UserSuppliedState);
                        LinVenDet<T>.DeleteLinVenDetAsync lDeleteLinVenDetAsync;
                        // This unregisters the line's delete process so that _Show allows viewing
                        // again.
                        ProcesosLinVen<T>._dicProcesosDelete.TryRemove(tcMensaje, out lDeleteLinVenDetAsync);
                    }
                }

                // Finaliza la operación asíncrona
                EwAsyncCompletedEventArgs e = new EwAsyncCompletedEventArgs(tcMensaje, toExcepcion, tlCancelada, toOperacionAsincrona.UserSuppliedState);
                toOperacionAsincrona.PostOperationCompleted(onCompletedDelegate, e);
            }

            // Determina si una tarea ha sido cancelada
            private bool _TareaCancelada(object toIdTarea)
            {
                return _EstadoTarea[toIdTarea] == null;
            }

            // Función para escritura de trazas.
            [Conditional("DEBUG")]
            private static void ClassMethod_WriteTrace(string tcMissatge)
            {
                if (_lOmitirTraza)
                    return;

                tcMissatge = tcMissatge + " por el Thread nº : " + Thread.CurrentThread.ManagedThreadId.ToString() + " ThreadState: " + Thread.CurrentThread.ThreadState.ToString() + " ThreadPool: " + Thread.CurrentThread.IsThreadPoolThread.ToString();
                Trace.WriteLine(tcMissatge);
            }

            // Proceso asíncrono para borrado de líneas de datos.
            private void _UpdateWorker(BindingList<T> tlistaElementos, AsyncOperation toOperacionAsincrona)
            {
                Exception e = null;

                // Comprueba si la operación ha sido cancelada
                if (!_TareaCancelada(toOperacionAsincrona.UserSuppliedState))
                {
                    try
                    {
                        // Borrado de líneas de datos.
                        _DeleteLinVenDet(tlistaElementos, toOperacionAsincrona);
                    }
                    catch (Exception ex)
                    {
                        e = ex;
                    }
                }

                // Cancellation is checked again after the deletes. A cancelled run keeps its
                // process entry and is reported as cancelled.
                CompletionMethod(_cClaveOperacion, e, _TareaCancelada(toOperacionAsincrona.UserSuppliedState), toOperacionAsincrona);
            }

            // Borrado de líneas de detalle.
            private void _DeleteLinVenDet(BindingList<T> tlistaElementos, AsyncOperation toOperacionAsincrona)
            {
                int nNumWrits = 0;
                EwAsyncProgressChangedEventArgs e = null;

                // Aplico modificaciones a las líneas del documento.
                if (tlistaElementos.Count > 0)
                {                  

                    nNumWrits = tlistaElementos.Count;                    
                    foreach (T lelemento in tlistaElementos)
                    {

                        // Borrado de líneas.                        
                        string cOp = string.Format("Procesando {0} ", lelemento._Codigo);

                        // The flag is set on each entry just before deleting it, because _Delete
                        // may depend on it.
                        lelemento._Abono = _lAbono;
                        lelemento._Delete();

                        // The percentage works as in the save: the 2nd of 5 entries gives
                        // (2/5)*100 = 40.
                        e = new EwAsyncProgressChangedEventArgs(nNumWrits, cOp, (int)((_Get_NumOp() / (float)nNumWrits) * 100), toOperacionAsincrona.UserSuppliedState);

                        // Informa del progreso
                        toOperacionAsincrona.Post(onProgressReportDelegate, e);                      
                    }                    
                }               
            }

            public void _DeleteAsync()
            {
                // This always uses the same fixed id. A second call on the same instance while the
                // first is still registered throws ArgumentException.
                _DeleteAsync(_listaElementos, Guid.Empty);
            }

            // Inicia el borrado en segundo plano
            public virtual void _DeleteAsync(BindingList<T> tlistaElementos, object toIdTarea)
            {
                // Inicia un objeto del AsyncOperation encargado de hacer un seguimiento del tiempo de vida de la operación asíncrona.
                AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(toIdTarea);

                // Bloqueamos y si ya existe, lanza una excepción.
                lock (_EstadoTarea.SyncRoot)
                {
                    if (_EstadoTarea.Contains(toIdTarea))
                    {
                        throw new ArgumentException("El identificador de tarea debe ser único", "toIdTarea");
                    }

                    _EstadoTarea[toIdTarea] = asyncOp;
                }

                // Inicia la operación.
                new UpdateWorkerEventHandler(_UpdateWorker).BeginInvoke(tlistaElementos, asyncOp, null, null);
            }

            //Envia mensaje al proceso de cancelación
            public void CancelAsync(object toIdTarea)
            {
                if (_EstadoTarea[toIdTarea] is AsyncOperation)
                {
                    lock (_EstadoTarea.SyncRoot)
                    {
                        _EstadoTarea.Remove(toIdTarea);
                    }
                }
            }
        }
        #endregion
    }

    #region Clases de apoyo para escritura líneas documento de venta en modo asíncrono.

    /// <summary>
    /// Clase de ayuda para recibir los informes de progreso de las operaciones asíncronas simuladas de guardado de líneas de venta.
    /// </summary>
    public class EwAsyncProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// This defaults to 1, but the only constructor shown always overwrites it.
        /// </summary>
        private int _nTotalOperaciones = 1;
        public int _Total_Operaciones
        {
            get { return _nTotalOperaciones; }
        }

        private string _cOperacion = string.Empty;
        public string _Operacion
        {
            get { return _cOperacion; }
        }

        /// <summary>
        /// tnPorcentajeProgreso and toToken go to ProgressChangedEventArgs as ProgressPercentage
        /// and UserState.
        /// </summary>
        public EwAsyncProgressChangedEventArgs(int tnTotalOps, string tcOperacion, int tnPorcentajeProgreso, object toToken) : base(tnPorcentajeProgreso, toToken)
        {
            _nTotalOperaciones = tnTotalOps;
            _cOperacion = tcOperacion;
        }
    }

    /// <summary>
    /// Clase de ayuda para recibir los informes de finalizaciones o cancelación de las operaciones asíncronas simuladas de guardado de líneas de venta.
    /// </summary>
    public class EwAsyncCompletedEventArgs : AsyncCompletedEventArgs
    {
        // Almacenará el valor de la clave formada por: Empresa + Documento + Letra + Línea, que servirá para identificar los procesos 
        // en tratamiento y su naturaleza: Escritura/Borrado.
        private string _cClave = string.Empty;

        /// <summary>
        /// Clave formada por: Empresa + Documento + Letra + Línea, que servirá para identificar los procesos en tratamiento y su naturaleza: Escritura/Borrado.
        /// </summary>
        public string _Clave
        {
            get
            {
                // Reading the key throws if the operation failed or was cancelled. Check Error and
                // Cancelled first.
                RaiseExceptionIfNecessary();
                return _cClave;
            }
        }

        public EwAsyncCompletedEventArgs(string tcClave, Exception toException, bool tlCancelada, object toEstado) : base(toException, tlCancelada, toEstado)
        {
            _cClave = tcClave;
        }
    }

    #endregion Clases de apoyo para escritura líneas documento de venta en modo asíncrono.

    /// <summary>
    /// Proporciona la posibilidad de integrar otras funciones a las operaciones de escritura de líneas, alta de series, lotes por ejemplo.
    /// </summary>
    public class OperacionesExtendidas
    {
        private IOperacionesExtendidas _oInstancia;

        private IOperacionesExtendidas _Extension
        {
            get { return _oInstancia; }
            set { _oInstancia = value; }
        }

        // Constructor
        public OperacionesExtendidas()
        {

        }

        // Constructor
        public OperacionesExtendidas(eTipoExtension teTipo)
        {
            // Any other extension type leaves no handler, so the methods below become no-ops.
            switch (teTipo)
            {
                case eTipoExtension.series:
                    _oInstancia = new brinoria.serie.Serie();
                    break;
                case eTipoExtension.lotes:
                    _oInstancia = new brinoria.lote.Clases.Lote();
                    break;
                default:
                    break;
            }
        }

        // Constructor
        public OperacionesExtendidas(Docsven.IDocVentaLin toLinea)
        {
            // Serial numbers take precedence when a line uses both series and batches.
            if (toLinea._UsaSeries)
            {
                _oInstancia = new brinoria.serie.Serie();
            }
            else if (toLinea._UsaLotes)
            {
                _oInstancia = new brinoria.lote.Clases.Lote();
            }
        }

        // Función para falta de línea.
        public void _Anular_Linea(obveVanLinTPV toLinea, obveVanLinTPV toLineaNueva)
        {
            if (_oInstancia != null)
            {
                _oInstancia._Anular_Linea(toLinea, toLineaNueva);
            }
        }

        public bool _Suscripcion_Valida(ref string toMensajeError)
        {
            if (_oInstancia != null)
            {
                return _oInstancia._Suscripcion_Valida(ref toMensajeError);
            }

            // With no handler there is nothing to validate, so the subscription counts as valid.
            return true;
        }
    }
}
