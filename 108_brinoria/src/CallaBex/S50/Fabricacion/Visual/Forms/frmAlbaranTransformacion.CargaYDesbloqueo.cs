/*
 * Loads the form's document into its controls, lets the user take over a document flagged as in
 * use, strips event handlers from controls by reflection and saves through the document object.
 * _Desbloquear_Documento clears the lock and then calls _Cargar_Documento with 0, which skips the
 * abandon check that the default value of 1 applies. The in-use flag on _oDocumento drives both
 * the unlock prompt and the lbEnUso label.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.formul;
using System.Data.Common;
using CallaBex.ERP.SEPA;
using static brinoria.functions.FUNCTIONS;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {
        #region Métodos Fábrica

        public void _Desbloquear_Documento()
        {
            #region Variables

            Boolean lbCondicion = (Boolean)_oDocumento._EnUso;
            Boolean lbValido;

            #endregion

            if (lbCondicion)
            {
                // No is the default button, so pressing Enter leaves the lock in place.
                Boolean lbAbandonar = (DialogResult)(_MessageBox(_oDocumento._MensajeEnUso, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No)) == DialogResult.Yes;

                lbValido = lbAbandonar == true;
            }
            else
            {
                // This branch runs only when the document is not in use, so lbValido is false and
                // nothing is unlocked.
                lbValido = lbCondicion;
            } 

            if (lbValido)
            {
                _oDocumento._Bloquear_Documento(false);
                // Passing 0 skips the abandon check in _Cargar_Documento.
                _Cargar_Documento(0);
            }
            else
            {
                // The flag is read again. If it is clear, the user is told the document is no
                // longer in use. Declining the prompt while it is still in use shows nothing.
                if ((Boolean)_oDocumento._EnUso == false)
                    _MessageBox("El documento actual ya no está \"En uso\"", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }

            lbEnUso.Visible = lbEnUso.Enabled = (Boolean)_oDocumento._EnUso;
        }

        public void _RemoveEvent(object control, string nombreEvento)
        {
            #region Variables

            Object oEvent;
            EventHandlerList oEventList;

            #endregion
            #region Iniciar Variables

            // nombreEvento must name a non-public static key field on Control. GetField returns
            // null for an unknown name, and the GetValue call then throws NullReferenceException.
            oEvent = typeof(Control).GetField(

                nombreEvento,

                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static

            ).GetValue(control);

            oEventList = (EventHandlerList)
                
                control.GetType().GetProperty(

                "Events",

                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance

            ).GetValue(control, null);

            #endregion

            // Removes the whole delegate stored under that key, so every handler attached to that
            // event is dropped at once.
            oEventList.RemoveHandler(oEvent, oEventList[oEvent]);
        }

        public void _Cargar_Documento(int _abandonar = 1)
        {
            Boolean lbCondicion = _abandonar == 1;
            
            // With _abandonar 1 and a document already loaded, a false result from
            // _Abandonar_Documento cancels the load and keeps the current state.
            if (lbCondicion && _EstadoDocumento != 0 && !(Boolean)_oDocumento._Abandonar_Documento())
                return;
            
            _EstadoDocumento = EstadosDocumento.HayDocumento;
            _Binding();
            _Bloquear_Controles();
            _Refrescar_Observaciones();
        }

        public void _Refresh()
        {
            _Binding();
        }

        public void _SetError_OnControl(String tcBinding, String tcMensaje)
        {

        }

        private Boolean Save()
        {
            bool allowSave = true;
            // With no Documento, saving is allowed and true is returned.
            if (Documento != null)
            {
                allowSave = (Boolean)Documento._Save();
            }

            return allowSave;
        }
        #endregion
    }
}
