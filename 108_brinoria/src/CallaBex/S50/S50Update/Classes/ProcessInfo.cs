// Written from its callers (S50UpdateLibrary.ValidaProcesos): the state of a running process of
// the program, used to decide whether the libraries of a terminal can be replaced.
using System;
using System.Diagnostics;

namespace CallaBex.S50.S50Update.Classes
{
    /// <summary>
    /// Datos de un proceso en ejecución: ruta del ejecutable, si tiene ventana principal, si se
    /// tiene acceso a él y finalización forzada.
    /// </summary>
    class ProcessInfo
    {
        private readonly Process _oProcess;

        /// <summary>
        /// Ruta completa del ejecutable; vacía si no se puede leer.
        /// </summary>
        public string ExecutablePath { get; private set; } = "";

        /// <summary>
        /// El proceso no tiene ventana principal visible.
        /// </summary>
        public bool NoMainWindow { get; private set; }

        /// <summary>
        /// Se tiene permiso sobre el proceso (se puede finalizar).
        /// </summary>
        public bool CanAccess { get; private set; }

        /// <summary>
        /// Mensaje del último error al finalizar el proceso.
        /// </summary>
        public string ErrorMessage { get; private set; } = "";

        public ProcessInfo(Process toProcess)
        {
            _oProcess = toProcess;
            try
            {
                ExecutablePath = toProcess.MainModule.FileName;
            }
            catch (Exception)
            {
                ExecutablePath = "";
            }
            try
            {
                IntPtr loHandle = toProcess.Handle;
                CanAccess = true;
            }
            catch (Exception)
            {
                CanAccess = false;
            }
            try
            {
                NoMainWindow = toProcess.MainWindowHandle == IntPtr.Zero;
            }
            catch (Exception)
            {
                NoMainWindow = true;
            }
        }

        /// <summary>
        /// Finaliza el proceso. Devuelve false y deja el motivo en ErrorMessage si no se puede.
        /// </summary>
        public bool Kill()
        {
            try
            {
                _oProcess.Kill();
                _oProcess.WaitForExit();
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
        }
    }
}
