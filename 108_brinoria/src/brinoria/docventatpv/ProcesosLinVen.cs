/*
 * Tracks asynchronous delete and save processes for sale-document lines and relays their progress
 * to a progress window. Each process is stored under a string key in one of two concurrent
 * dictionaries, and an entry's presence means "in progress". _Iniciar_Proceso_Delete or
 * _Iniciar_Proceso_Save registers a process, hooks its progress and completion events, and then
 * starts it. The completion handlers unhook the events and remove the entry. _Show opens the
 * window and publishes it as the current notifier until the window closes. All state is static, so
 * every caller of the same T shares it.
 */
using brinoria.formul.Forms;
using brinoria.interficies;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
namespace brinoria.docventatpv
{
    /// <summary>
    /// Static fields of a generic class are separate for each closed type, so processes registered
    /// under one T are not visible through another T.
    /// </summary>
    public static class ProcesosLinVen<T> where T : ILinVenDetalle<T>
    {
        /// <summary>
        /// Keyed by process key; an entry is added by _Iniciar_Proceso_* and removed only in the
        /// matching completion handler.
        /// </summary>
        public static ConcurrentDictionary<string, LinVenDet<T>.DeleteLinVenDetAsync> _dicProcesosDelete = new ConcurrentDictionary<string, LinVenDet<T>.DeleteLinVenDetAsync>();
        public static ConcurrentDictionary<string, LinVenDet<T>.SaveLinVenDetAsync> _dicProcesosSave = new ConcurrentDictionary<string, LinVenDet<T>.SaveLinVenDetAsync>();
        /// <summary>
        /// Last process started or subscribed; the parameterless Cancelar_Suscripcion_Progreso_*
        /// uses it to unhook a process that may differ from the dictionary entry.
        /// </summary>
        private static LinVenDet<T>.DeleteLinVenDetAsync _oProcesoDeleteActual = null;
        private static LinVenDet<T>.SaveLinVenDetAsync _oProcesoSaveActual = null;
        /// <summary>
        /// Set only while a window opened by _Show is up and null otherwise, so the progress
        /// helpers below then do nothing.
        /// </summary>
        public static INotificadorProgreso _oNotificadorDelete = null;
        public static INotificadorProgreso _oNotificadorSave = null;
        /// <summary>
        /// Key of the last started process; completion handlers touch the window only when the
        /// finishing key equals it.
        /// </summary>
        private static string _cClaveProcesoDeleteActual = "";
        private static string _cClaveProcesoSaveActual = "";
        /// <summary>
        /// True when the key is in neither dictionary, meaning no delete or save is running under
        /// it.
        /// </summary>
        public static bool _NoHayProcesosEnCurso(string tcClaveProceso)
        {
            return !_dicProcesosDelete.ContainsKey(tcClaveProceso)
                && !_dicProcesosSave.ContainsKey(tcClaveProceso);
        }
        /// <summary>
        /// A null line counts as having nothing running. The key concatenates empresa, numero,
        /// letra and line number with no separator: for example "01", "123", "A", 5 gives
        /// "01123A5".
        /// </summary>
        public static bool _NoHayProcesosEnCurso(IDocumentLinea toLinea)
        {
            if (toLinea == null)
                return true;
            string clau = "";
            clau += toLinea._Empresa;
            clau += toLinea._Numero;
            clau += toLinea._Letra;
            clau += toLinea._Linea.ToString();
            return !_dicProcesosDelete.ContainsKey(clau)
                && !_dicProcesosSave.ContainsKey(clau);
        }
        /// <summary>
        /// Ventana de progreso modal
        /// </summary>
        public static void _Show(string tcClaveProceso, string tcMensaje, bool tlProcesoDelete)
        {
            // The same window goes to the delete or the save notifier, depending on the flag.
            var formOculuto = new frmNotificadorProgreso(tcMensaje);
            if (tlProcesoDelete)
            {
                _oNotificadorDelete = formOculuto;
            }
            else
            {
                _oNotificadorSave = formOculuto;
            }
            // Both notifiers are cleared once _ShowDialog returns, so later progress events no
            // longer reach the closed window.
            formOculuto._ShowDialog();
            _oNotificadorSave = null;
            _oNotificadorDelete = null;
        }
        /// <summary>
        /// Ventana de progreso modal
        /// </summary>
        public static void _Show(IDocumentLinea linea, string titulo)
        {
            if (linea == null)
                return;
            string clau = "";
            clau += linea._Empresa;
            clau += linea._Numero;
            clau += linea._Letra;
            clau += linea._Linea.ToString();

            // When no process is registered for the line, no window is shown at all.
            if (!_dicProcesosDelete.ContainsKey(clau)
                && !_dicProcesosSave.ContainsKey(clau))
                return;

            frmNotificadorProgreso ofrmProgreso = new frmNotificadorProgreso(titulo);
            ofrmProgreso._EstadoVisible = false;
            // If both a delete and a save exist for the key, the window serves both, and the save
            // title wins because it is set last.
            if (_dicProcesosDelete.ContainsKey(clau))
            {
                ofrmProgreso.Text = "Operación de borrado en curso";
                _oNotificadorDelete = ofrmProgreso;
            }
            if (_dicProcesosSave.ContainsKey(clau))
            {
                ofrmProgreso.Text = "Operación de guardado en curso";
                _oNotificadorSave = ofrmProgreso;
            }
            ofrmProgreso._ShowDialog();
            _oNotificadorSave = null;
            _oNotificadorDelete = null;
        }
        /// <summary>
        /// The current fields are set first, then any existing entry's handlers are removed, the
        /// entry is replaced, and the new process is subscribed. _DeleteAsync runs last, so events
        /// raised right after start already have handlers.
        /// </summary>
        public static void _Iniciar_Proceso_Delete(string tcClaveProceso, LinVenDet<T>.DeleteLinVenDetAsync toProcesoDelete)
        {
            _oProcesoDeleteActual = toProcesoDelete;
            _cClaveProcesoDeleteActual = tcClaveProceso;
            // An existing entry for the same key is detached and replaced, so the new process is
            // the one started and subscribed.
            Cancelar_Suscripcion_Progreso_Delete(tcClaveProceso);
            Cancelar_Suscripcion_Delete_Completo(tcClaveProceso);
            _dicProcesosDelete[tcClaveProceso] = _oProcesoDeleteActual;
            Suscripcion_Progreso_Delete(tcClaveProceso);
            _oProcesoDeleteActual._DeleteAsync();
        }
        /// <summary>
        /// Same sequence as _Iniciar_Proceso_Delete, applied to the save dictionary and the save
        /// notifier.
        /// </summary>
        public static void _Iniciar_Proceso_Save(string tcClaveProceso, LinVenDet<T>.SaveLinVenDetAsync toProcesoSave)
        {
            _oProcesoSaveActual = toProcesoSave;
            _cClaveProcesoSaveActual = tcClaveProceso;
            Cancelar_Suscripcion_Progreso_Save(tcClaveProceso);
            Cancelar_Suscripcion_Save_Completo(tcClaveProceso);
            _dicProcesosSave[tcClaveProceso] = _oProcesoSaveActual;
            Suscripcion_Progreso_Save(tcClaveProceso);
            _oProcesoSaveActual._SaveAsync();
        }
        /// <summary>
        /// Resets the window and removes the progress handler from both the current process and the
        /// key's entry, so the += below cannot add it twice. The completed handler is removed
        /// earlier, in _Iniciar_Proceso_Delete.
        /// </summary>
        private static void Suscripcion_Progreso_Delete(string tcCodigo)
        {
            _Restablecer_Progreso_Delete();
            Cancelar_Suscripcion_Progreso_Delete();
            Cancelar_Suscripcion_Progreso_Delete(tcCodigo);
            if (_dicProcesosDelete.ContainsKey(tcCodigo))
            {
                _Iniciar_Progreso_Delete("Preparando proceso ", true, false);
                // Reads the entry back from the dictionary, which holds the process just
                // registered for this key.
                _oProcesoDeleteActual = _dicProcesosDelete[tcCodigo];
                _oProcesoDeleteActual._ProgressChanged += _Evento_DeleteProgressChanged;
                _oProcesoDeleteActual._Completed += _Evento_DeleteUpdateCompleted;
            }
        }
        /// <summary>
        /// Mirror of Suscripcion_Progreso_Delete for save processes.
        /// </summary>
        private static void Suscripcion_Progreso_Save(string tcCodigo)
        {
            _Restablecer_Progreso_Save();
            Cancelar_Suscripcion_Progreso_Save();
            Cancelar_Suscripcion_Progreso_Save(tcCodigo);
            if (_dicProcesosSave.ContainsKey(tcCodigo))
            {
                _Iniciar_Progreso_Save("Preparando proceso ", true, false);
                _oProcesoSaveActual = _dicProcesosSave[tcCodigo];
                _oProcesoSaveActual._ProgressChanged += _Evento_SaveProgressChanged;
                _oProcesoSaveActual._Completed += _Evento_SaveUpdateCompleted;
            }
        }
        /// <summary>
        /// Removes only the progress handler of the current process; a null current process is
        /// skipped.
        /// </summary>
        private static void Cancelar_Suscripcion_Progreso_Delete()
        {
            if (_oProcesoDeleteActual != null)
            {
                _oProcesoDeleteActual._ProgressChanged -= _Evento_DeleteProgressChanged;
            }
        }
        /// <summary>
        /// The keyed variants act on whatever the dictionary holds under the key, and do nothing
        /// when the key is absent.
        /// </summary>
        private static void Cancelar_Suscripcion_Progreso_Delete(string tcCodigo)
        {
            if (_dicProcesosDelete.ContainsKey(tcCodigo))
            {
                _dicProcesosDelete[tcCodigo]._ProgressChanged -= _Evento_DeleteProgressChanged;
            }
        }
        private static void Cancelar_Suscripcion_Delete_Completo(string tcCodigo)
        {
            if (_dicProcesosDelete.ContainsKey(tcCodigo))
            {
                _dicProcesosDelete[tcCodigo]._Completed -= _Evento_DeleteUpdateCompleted;
            }
        }
        private static void Cancelar_Suscripcion_Progreso_Save()
        {
            if (_oProcesoSaveActual != null)
            {
                _oProcesoSaveActual._ProgressChanged -= _Evento_SaveProgressChanged;
            }
        }
        private static void Cancelar_Suscripcion_Progreso_Save(string tcCodigo)
        {
            if (_dicProcesosSave.ContainsKey(tcCodigo))
            {
                _dicProcesosSave[tcCodigo]._ProgressChanged -= _Evento_SaveProgressChanged;
            }
        }
        private static void Cancelar_Suscripcion_Save_Completo(string tcCodigo)
        {
            if (_dicProcesosSave.ContainsKey(tcCodigo))
            {
                _dicProcesosSave[tcCodigo]._Completed -= _Evento_SaveUpdateCompleted;
            }
        }

        /// <summary>
        /// Runs when a delete finishes. It first unhooks that process's handlers using the key
        /// carried by the event.
        /// </summary>
        private static void _Evento_DeleteUpdateCompleted(object sender, EwAsyncCompletedEventArgs e)
        {
            Cancelar_Suscripcion_Progreso_Delete(e._Clave);
            Cancelar_Suscripcion_Delete_Completo(e._Clave);

            // Finishing an older process whose key is no longer current leaves the window alone.
            if (e._Clave == _cClaveProcesoDeleteActual)
            {
                _Restablecer_Progreso_Delete();
                _Completar_Progreso_Delete();
            }
            LinVenDet<T>.DeleteLinVenDetAsync ofrm;
            // Removing the entry makes _NoHayProcesosEnCurso true for this key; TryRemove simply
            // returns false if the key is already gone.
            _dicProcesosDelete.TryRemove(e._Clave, out ofrm);
        }

        private static void _Evento_DeleteProgressChanged(EwAsyncProgressChangedEventArgs e)
        {
            // Passes the percentage and operation text through to the delete window, prefixed by
            // "Procesando ".
            _Establecer_Progeso_Delete("Procesando ", e.ProgressPercentage, e._Operacion);
        }
        /// <summary>
        /// Mirror of the delete completion handler for save processes.
        /// </summary>
        private static void _Evento_SaveUpdateCompleted(object sender, EwAsyncCompletedEventArgs e)
        {
            Cancelar_Suscripcion_Progreso_Save(e._Clave);
            Cancelar_Suscripcion_Save_Completo(e._Clave);

            if (e._Clave == _cClaveProcesoSaveActual)
            {
                _Restablecer_Progreso_Save();
                _Completar_Progreso_Save();
            }
            LinVenDet<T>.SaveLinVenDetAsync ofrm;
            _dicProcesosSave.TryRemove(e._Clave, out ofrm);
        }

        private static void _Evento_SaveProgressChanged(EwAsyncProgressChangedEventArgs e)
        {
            _Establecer_Progeso_Save("Procesando ", e.ProgressPercentage, e._Operacion);
        }

        /// <summary>
        /// These helpers forward to the open window and do nothing while no window is registered.
        /// </summary>
        public static void _Restablecer_Progreso_Delete()
        {
            _oNotificadorDelete?._Restablecer_Progreso();
        }
        public static void _Completar_Progreso_Delete()
        {
            _oNotificadorDelete?._Completar_Progreso();
        }
        public static void _Establecer_Progeso_Delete(string tcEstado, int tnProgreso, string tcOperacion = "")
        {
            _oNotificadorDelete?._Establecer_Progeso(tcEstado, tnProgreso, tcOperacion);
        }
        public static void _Iniciar_Progreso_Delete(string tcEstado, bool tlProgreso = true, bool tlOperacion = false)
        {
            _oNotificadorDelete?._Iniciar_Progreso(tcEstado, tlProgreso, tlOperacion);
        }

        public static void _Restablecer_Progreso_Save()
        {
            _oNotificadorSave?._Restablecer_Progreso();
        }
        public static void _Completar_Progreso_Save()
        {
            _oNotificadorSave?._Completar_Progreso();
        }
        public static void _Establecer_Progeso_Save(string tcEstado, int tnProgreso, string tcOperacion = "")
        {
            _oNotificadorSave?._Establecer_Progeso(tcEstado, tnProgreso, tcOperacion);
        }
        /// <summary>
        /// Behaves the same as the other helpers, using an explicit null check instead of ?.
        /// </summary>
        public static void _Iniciar_Progreso_Save(string tcEstado, bool tlProgreso = true, bool tlOperacion = false)
        {
            if (_oNotificadorSave != null)
            {
                _oNotificadorSave._Iniciar_Progreso(tcEstado, tlProgreso, tlOperacion);
            }
        }

    }//Fin de la clase.
}
