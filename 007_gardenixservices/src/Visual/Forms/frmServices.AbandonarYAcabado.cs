/*
 * Decides whether the user may leave a service document, and handles the open/close toggle of its
 * finished checkbox. The leave check works on the current document cast to Services. Through a ref
 * flag, it tells the caller when it has deleted an unfinished new service rather than blocking the
 * user. The checkbox handler asks AbrirCerrarServicio to apply the toggle. It then updates the
 * service status from the selected service type, or reverts the checkbox if the toggle is refused.
 * Guard flags stop the handler from re-running when it flips the checkbox itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using brinoria;
using brinoria.functions;
using brinoria.db;
using brinoria.objetos;
using brinoria.formul;
using gardenix.services.Negocio.Documentos;
using gardenix.services.Negocio.Mantes;
using gardenix.services.Visual.UserControls;

namespace gardenix.services.Visual.Forms
{
    /// <summary>
    /// Hereda de la forma base para los documentos (tendrá cabecera + detalle).
    /// </summary>
    public partial class frmServices : FormBaseDocumento
    {
        #region ...Comprobaciones CRUD + add-on header...

        /// <summary>
        /// Returning false keeps the user on the document; returning true lets them leave.
        /// borradoDocumento is only ever set here, never cleared, so the caller should pass it in
        /// as false.
        /// </summary>
        private bool Comprobaciones_Abandonar_Documento(ref bool borradoDocumento)
        {
            bool Resultado = true;
            // The checks apply only when a number is shown and the document is not flagged as in
            // use; otherwise the result is true.
            if (!String.IsNullOrWhiteSpace(ewtextboxNumero.Text) && !_oDocumento._EnUso)
            {
                // A service still being created that lacks its minimal header can be discarded. If
                // the user confirms, it is deleted and leaving is allowed; if they decline, they
                // stay on it. A new service that does have a minimal header falls through to the
                // later checks.
                if (((Services)_oDocumento)._CreandoServicio(((Services)_oDocumento)._Numero))
                {
                    if (!((Services)_oDocumento)._Cabecera_Minima(false))
                    {
                        if (((Services)_oDocumento)._ConsultaBorrado())
                        {
                            ((Services)_oDocumento)._Delete();
                            borradoDocumento = true;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else if (((Services)_oDocumento)._Cabecera_Minima(false) == false)
                {
                    // For a service that is not being created, the minimal header is mandatory, so
                    // leaving is refused with a notice.
                    FUNCTIONS._MessageBox("Es obligatorio informar el texto del problema para continuar.",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1,
                        System.Windows.Forms.DialogResult.OK);

                    return false;
                }

                // Full header validation, called with true, runs for every document that passed
                // the minimal-header checks above.
                if (!((dynamic)Documento)._Cabecera_Plena(true))
                {
                    return false;
                }


                //...Si un técnico no está completo nos conviene informar para no perder líneas.
                foreach (gardenix.services.Negocio.Documentos.Services.ServicesDetalle.Linia lin in ((dynamic)((Services)_oDocumento)._Detalle))
                {
                    // A line is incomplete if its technician or cost type is blank or its units
                    // are zero. The question is asked once per incomplete line, so three such
                    // lines can mean three prompts, and the first No stops the loop. Answering Yes
                    // just moves on; this method removes no lines.
                    if (string.IsNullOrWhiteSpace(lin._Tecnico) ||
                        string.IsNullOrWhiteSpace(lin._Tipogasto) ||
                        lin._Unidades == 0)
                    {
                        if (base._MessageBox(
                        "Hay líneas en el detalle de técnicos que no están completas. Para ser válidas deben tener cumplimentadas "
                        + "" + "las columnas técnico, tipo de coste y unidades." + Environment.NewLine + Environment.NewLine
                        + "¿Desea continuar y borrar estas líneas?", 
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question,
                        System.Windows.Forms.MessageBoxDefaultButton.Button2,
                        System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.No)
                        {
                            return false; //...No llegamos al return Resultado;
                        }
                    }
                }
            }

            // Resultado is never changed, so reaching this point always means true.
            return Resultado;
        }

        #endregion ...Comprobaciones CRUD + add-on header...


        #region ...Evento check box Acabado -> abrir/cerrar...

        private void ewcheckboxAcabado_CheckedChanged(object sender, EventArgs e)
        {
            //...Estos eventos se pueden llamar con datos escritos, con el doc ya guardado y con el doc ya cargado...

            if (_bEwcheckboxAcabado_CheckedChanged_EnProceso)
                return;

            // Set before any work is done, so the programmatic Checked change below, which raises
            // this event again, returns at once.
            _bEwcheckboxAcabado_CheckedChanged_EnProceso = true;

            // Read before AbrirCerrarServicio runs, so it holds the finished state as it was when
            // the event began.
            bool Cerrado = base._Documento._Acabado; //...Nunca son nulos
            if (!_EnDesaciendoCambioEn_ewcheckboxAcabado)
            {
                if (AbrirCerrarServicio())
                {
                    if (_TipoServicioSeleccionado != null)
                    {
                        if (ewcheckboxAcabado.Checked)
                        {
                            // The closing status is applied only if the document was not already
                            // finished; a blank status from the type keeps the current one.
                            if (!Cerrado)
                            {
                                String estadocierre = _TipoServicioSeleccionado._GetEstadoCierre();
                                base._Documento._EstadoServicio = string.IsNullOrWhiteSpace(estadocierre.Trim()) ? base._Documento._EstadoServicio : estadocierre;
                            }
                        }
                        else
                        {
                            // Reopening sets the type's default status, again keeping the current
                            // status when the default is blank.
                            String estadodefecto = _TipoServicioSeleccionado._GetEstadoDefecto();
                            base._Documento._EstadoServicio = string.IsNullOrWhiteSpace(estadodefecto.Trim()) ? base._Documento._EstadoServicio : estadodefecto;
                        }
                        txtEstadoserv._Refresh();
                    }

                }
                else
                {
                    // On a refused toggle, the checkbox is flipped back to its previous value and
                    // its caption and image are redrawn.
                    _EnDesaciendoCambioEn_ewcheckboxAcabado = true;
                    ewcheckboxAcabado.Checked = !ewcheckboxAcabado.Checked;

                    ewcheckboxAcabado_Refresh();

                    _EnDesaciendoCambioEn_ewcheckboxAcabado = false;
                }
            }

            // Runs after both accepted and refused toggles, so control locking and stamps match
            // the final state.
            _Bloquear_Controles();
            _Refrescar_Sellos();

            _bEwcheckboxAcabado_CheckedChanged_EnProceso = false;
        }


        // Evento auxiliar para refrescar la imagen del acabado.
        private void ewcheckboxAcabado_Refresh()
        {
            // The caption names the action the button now offers: a finished service shows "Abrir"
            // with the unblocked image, and an open one shows "Cerrar" with the blocked image.
            if (ewcheckboxAcabado.Checked)
            {
                ewcheckboxAcabado.Text = "Abrir";
                ewcheckboxAcabado.Image = brinoria.images.Properties.Resources._24_unblocked;
            }
            else
            {
                ewcheckboxAcabado.Text = "Cerrar";
                ewcheckboxAcabado.Image = brinoria.images.Properties.Resources._24_blocked;

            }
        }



        #endregion ...Evento check box Acabado -> abrir/cerrar...
    }
}
