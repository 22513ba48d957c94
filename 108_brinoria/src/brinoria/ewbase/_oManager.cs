/*
 * Describes one subscription to a window message, usually a key code with modifiers, that
 * ew_MessageFilters matches and runs. Building it with arguments adds it to MESSAGEMANAGER's list
 * at once, and Dispose deregisters it. When run, it can first require the target's form to be the
 * foreground window, then raises _ExecuteAction with its key code.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace brinoria.ewbase
{
    public class _oManager : IDisposable
    {
        #region MEMBERS
        public int _IdMessage;
        /// <summary>
        /// Key code compared with the message WParam; a value of 0 makes _AddManager refuse the
        /// registration.
        /// </summary>
        public int _idWParam;
        public dynamic _ClasseDesti;
        public bool _SoloEnPrimerPlano;
        /// <summary>
        /// Compared as an int with Control.ModifierKeys, so 0 means no Shift, Ctrl or Alt may be
        /// held.
        /// </summary>
        public int _KeysModifier;
        #endregion

        #region METHODS
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr GetWindow(IntPtr hWnd, GetWindow_Cmd uCmd);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
        #endregion

        #region EVENTS
        public event _ExecuteAction_Handler _ExecuteAction;
        #endregion

        #region CONSTRUCTOR
        public _oManager()
        {

        }

        /// <summary>
        /// Registration happens inside the constructor, so an instance built this way is live
        /// before the caller attaches a handler; the parameterless constructor registers nothing.
        /// </summary>
        public _oManager(int tnIdMessage, int tnIdWParam, int tnKeysModifier = 0, object toClasseDesti = null, bool tbSoloEnPrimerPlano = false)
        {
            this._IdMessage = tnIdMessage;
            this._idWParam = tnIdWParam;
            this._ClasseDesti = toClasseDesti;
            this._SoloEnPrimerPlano = tbSoloEnPrimerPlano;
            this._KeysModifier = tnKeysModifier;

            MESSAGEMANAGER._AddManager(this);
        }
        #endregion

        #region PUBLIC
        /// <summary>
        /// Returns true without raising anything when no handler is attached, and the filter still
        /// counts that as handled.
        /// </summary>
        internal bool _Execute()
        {
            bool bRespuesta = true;
            if (_SoloEnPrimerPlano)
            {
                System.Windows.Forms.Form oForm = _ClasseDesti.FindForm();
                if (oForm == null)
                {
                    bRespuesta = false;
                }
                else
                {
                    long idForm = 0;

                    // Forms deriving from frmGestionPerfil are compared through the global
                    // _nHandleVfp handle instead of their own handle.
                    if (oForm.GetType().BaseType.ToString() == "brinoria.perfiles.Forms.frmGestionPerfil")
                    {
                        idForm = (long)brinoria.@global.EW_GLOBAL._nHandleVfp;
                    }
                    else
                    {
                        idForm = (long)oForm.Handle;
                    }

                    // frmBrowser and frmPrincipal skip the foreground test and always pass.
                    if (oForm.Name.ToString() != "frmBrowser" && oForm.Name.ToString() != "frmPrincipal")
                    {
                        //Miramos si la ventana es la de primer plano
                        long idVentanaPrimerPlano = (long)GetTopForm();

                        if (idForm != idVentanaPrimerPlano)
                        {
                            bRespuesta = false;
                        }
                    }
                }
            }

            if (bRespuesta)
            {
                if (_ExecuteAction != null)
                {
                    _ExecuteAction(_idWParam);
                }
            }

            return bRespuesta;
        }
        private IntPtr GetTopForm()
        {
            var sb = new StringBuilder(256);
            return GetForegroundWindow();
        }

        /// <summary>
        /// Removes this manager and the others registered for the same target from the registered
        /// managers; the handlers of other targets stay.
        /// </summary>
        public void Dispose()
        {
            if (MESSAGEMANAGER._ListManagers != null)
            {
                // The target is held as object so the lambda compares identity through
                // ReferenceEquals rather than dynamic binding; with no target, only this instance
                // is removed.
                object loDesti = _ClasseDesti;
                MESSAGEMANAGER._ListManagers.RemoveAll(m => m == this || (loDesti != null && ReferenceEquals((object)m._ClasseDesti, loDesti)));
            }
        }
        #endregion

        #region ENUM
        private enum GetWindow_Cmd : uint
        {
            GW_HWNDFIRST = 0,
            GW_HWNDLAST = 1,
            GW_HWNDNEXT = 2,
            GW_HWNDPREV = 3,
            GW_OWNER = 4,
            GW_CHILD = 5,
            GW_ENABLEDPOPUP = 6
        }
        #endregion

        #region DELEGATE
        public delegate void _ExecuteAction_Handler(int nKey = 0);

        #endregion
    }
}
