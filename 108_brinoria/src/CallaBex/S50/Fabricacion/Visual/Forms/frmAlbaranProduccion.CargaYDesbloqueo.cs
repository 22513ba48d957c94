/*
 * Loads, unlocks and saves the form's document. Loading can first ask the document to be
 * abandoned, then binds, locks the controls and refreshes the notes. Unlocking a document that is
 * in use asks the user, releases the lock and reloads through the same load path with the abandon
 * step skipped. A reflection helper strips every handler of one event from a control.
 */
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.S50.ValidationsAttribute;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Data;
using brinoria.formul;
using System.ComponentModel;
using CallaBex.ERP.SEPA;
using Microsoft.Win32;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranProduccion : FormBaseDocumento
    {
        public void _Desbloquear_Documento()
        {
            // _EnUso and _MensajeEnUso are resolved at run time through dynamic, and _EnUso is
            // cast to bool for the conditions.
            dynamic COSA = _oDocumento;
            // Button2 (No) is the default, so the lock is released only when the user explicitly
            // picks Yes.
            if ((bool)(COSA._EnUso) && _MessageBox(COSA._MensajeEnUso, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                _oDocumento._Bloquear_Documento(false);
                // Passing 0 skips _Abandonar_Documento, so the reload goes straight to binding.
                _Cargar_Documento(0);
            }
            else
            {
                // Also reached when the user answers No; the notice shows only if the document is
                // no longer in use.
                if ((bool)!COSA._EnUso)
                {
                    FUNCTIONS._MessageBox("El documento actual ya no está \"En uso\"", "Atención!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                }
            }

            // The label is set from the lock state read after any unlock.
            this.lbEnUso.Visible = this.lbEnUso.Enabled = _oDocumento._EnUso;
        }

        #region _RemoveEvent

        public void _RemoveEvent(object b, string nombreEvento)
        {
            // nombreEvento must name a non-public static key field declared on Control; otherwise
            // GetField returns null and GetValue throws.
            object eventValue = typeof(Control).GetField(nombreEvento, BindingFlags.NonPublic | BindingFlags.Static).GetValue(b);
            var events_fieldInfo = b.GetType().GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic);
            EventHandlerList events = (EventHandlerList)events_fieldInfo.GetValue(b, null);
            // The indexer returns the combined delegate for that key, so every subscriber to the
            // event is removed at once.
            events.RemoveHandler(eventValue, events[eventValue]);
        }

        #endregion _RemoveEvent

        #region _Cargar_Documento

        public void _Cargar_Documento(int _abandonar = 1)
        {
            // With the default 1 and a document loaded, a false from _Abandonar_Documento cancels
            // the load and leaves the current state untouched.
            if (_abandonar == 1 && _EstadoDocumento != EstadosDocumento.NoHayDocumento && !_oDocumento._Abandonar_Documento())
            {
                return;
            }
            else
            {
                _EstadoDocumento = EstadosDocumento.HayDocumento;
                _Binding();
                _Bloquear_Controles();
                _Refrescar_Observaciones();
            }
        }

        #endregion _Cargar_Documento

        #region _Refresh

        public void _Refresh()
        {
            _Binding();
        }

        #endregion _Refresh

        #region _SetError_OnControl

        public void _SetError_OnControl(string tcBinding, string tcMensaje)
        {
        }

        #endregion _SetError_OnControl

        #region Save

        private bool Save()
        {
            bool Guardado = true;

            // With no document there is nothing to save, so the method reports success.
            if (Documento != null)
                Guardado = Documento._Save();
            return Guardado;
        }

        #endregion Save
    }
}
