/*
 * Handles the cost-report form's document lock release, document reload and which detail-grid
 * columns can be edited. _Cargar_Documento is the shared reload path: after unlocking,
 * _Desbloquear_Documento calls it with 0 so no abandon check runs. The reload rebinds, locks
 * controls, refreshes observations and finally sets the grid columns. _Refresh only rebinds.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using brinoria.functions;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using brinoria.objetos;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmPartesCostes : brinoria.formul.FormBaseDocumento
    {
        #region Métodos Sagem

        public void _Desbloquear_Documento()
        {

            //---------------------------------------------------------------------------
            // Verificación que el movimiento actual esté bloqueado //
            //---------------------------------------------------------------------------
            if (this._oDocumento._EnUso && this._MessageBox(this._oDocumento._MensajeEnUso, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                // The lock is cleared first, and passing 0 makes the reload go ahead without
                // asking to abandon the document.
                this._oDocumento._Bloquear_Documento(false);
                this._Cargar_Documento(0);
            }
            else
            {
                // Reached when the document is not in use or the user answered No; only the first
                // case shows a notice.
                if (!this._oDocumento._EnUso)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("El documento actual ya no está \"En uso\"", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                }
            }

            // The label follows the in-use flag as it stands after any unlock.
            this.lbEnUso.Visible = this.lbEnUso.Enabled = this._oDocumento._EnUso;
        }

        /// <summary>
        /// Reads the static non-public field of Control named eventName as the event key, then
        /// removes the delegate stored under that key from the control's non-public Events list.
        /// eventName must match such a field, or GetField returns null and GetValue throws.
        /// </summary>
        public void _RemoveEvent(object obj, string eventName)
        {
            BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic;
            object eventObj = typeof(System.Windows.Forms.Control).GetField(eventName, flags).GetValue(obj);
            PropertyInfo propInfo = obj.GetType().GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic);
            EventHandlerList eventList = (EventHandlerList)propInfo.GetValue(obj, null);
            eventList.RemoveHandler(eventObj, eventList[eventObj]);
        }

        public void _Cargar_Documento(int _abandonar = 1)
        {
            // Goes ahead when _abandonar is not 1, when a document is already loaded, or when
            // _Abandonar_Documento returns true; that call runs only if the first two tests fail.
            if (!(_abandonar == 1 && this._EstadoDocumento != brinoria.formul.EstadosDocumento.HayDocumento && !this._oDocumento._Abandonar_Documento()))
            {
                this._EstadoDocumento = brinoria.formul.EstadosDocumento.HayDocumento;

                // Atualitzam el Binding //
                this._Binding();
                this._Bloquear_Controles();
                this._Refrescar_Observaciones();
                this._ActualizarColumnGrid();
            }
        }

        #endregion

        #region "--------- Lineas --------- "

        public void _Refresh()
        {
            this._Binding();
        }

        public void _ActualizarColumnGrid()
        {
            // Hour columns are editable only when _lbTipoCalculoSaldo is false and units only when
            // it is true, so exactly one input mode is open; _Albaran is never editable.
            if (_oDocumento != null)
            {
                ((PartesCostes.PartesCostesDetalle)(mantegridLinies._ManteTRel))._ListDefCampos["_Hora_Ini"]._Editable = !(partesCostes._lbTipoCalculoSaldo);
                ((PartesCostes.PartesCostesDetalle)(mantegridLinies._ManteTRel))._ListDefCampos["_Hora_Fin"]._Editable = !(partesCostes._lbTipoCalculoSaldo);
                ((PartesCostes.PartesCostesDetalle)(mantegridLinies._ManteTRel))._ListDefCampos["_Horas"]._Editable = !(partesCostes._lbTipoCalculoSaldo);
                ((PartesCostes.PartesCostesDetalle)(mantegridLinies._ManteTRel))._ListDefCampos["_Unidades"]._Editable = (partesCostes._lbTipoCalculoSaldo);
                ((PartesCostes.PartesCostesDetalle)(mantegridLinies._ManteTRel))._ListDefCampos["_Albaran"]._Editable = false;//PARTES COSTES --> SI se empieza a utilizar en VENTAS, hay que mirar de especificar porque sino, esta COLUMNA se deja de editar siempre
            }
        }

        #endregion

    }
}
