/*
 * Tasks run after login. Two modes process scheduled sales price change sets dated today or
 * earlier. Mode 1 applies them directly. Mode 2 asks the current user about each of their own
 * sets, and lets them postpone a set or drop it. Another method shows the release-notes carousel
 * through Pendo unless the config disables it.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo;


namespace brinoria.usuario
{
    public class ProcesosAfterLogin
    {
        #region Variables
        /// <summary>
        /// Read once when the object is created. In notification mode, only change sets created by
        /// this user are returned.
        /// </summary>
        private string _cUsuario = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario"));

        /// <summary>
        /// Holds the message of the last exception caught while processing price changes.
        /// </summary>
        public string _Error_Message = "";

        #endregion

        #region Métodos

        #region métodos públicos

        /// <summary>
        /// Applies every set scheduled with programado=1 without asking anything.
        /// </summary>
        public bool _ActualizarTarifasVentaProgramadasFechaActual()
        {
            return tarifasVentaProgramadasFechaActual(brinoria.formul.Forms.TipoActualicionPrecios.ActualizacionEnFecha);
        }

        /// <summary>
        /// Prompts for each set scheduled with programado=2 that belongs to the current user.
        /// </summary>
        public bool _NotificarTarifasVentaProgramadasFechaActual()
        {
            return tarifasVentaProgramadasFechaActual(brinoria.formul.Forms.TipoActualicionPrecios.GenerarNotificacionEnFecha);
        }

        public void _ShowCarrusel(Form toForm)
        {
            // A blank value passes the first test and any value other than "1" passes the second,
            // so only the exact value "1" turns the carousel off.
            if (string.IsNullOrWhiteSpace(FUNCTIONS.LeerConfigIni("[DISABLE_PENDO]", "", "")) || FUNCTIONS.LeerConfigIni("[DISABLE_PENDO]", "", "") != "1")
            {
                // The carousel work's Key comes from the version number; toForm becomes the owner
                // of the guide dialog.
                Usuario._This._Pendo.Run(new S50PendoWorkCarrusel(toForm));
            }
        }
        #endregion

        #region metodos privados

        /// <summary>
        /// Returns the result of the last set actually processed, not of all of them. If set A
        /// fails and set B then succeeds, the method returns true. No rows, or every set cancelled,
        /// leaves the initial false. An exception stops the loop and also returns false.
        /// </summary>
        private bool tarifasVentaProgramadasFechaActual(brinoria.formul.Forms.TipoActualicionPrecios teTipoActualizacion) 
        {
            bool llRetorno = false;

            DataTable loDataTable = new DataTable();

            // The query returns one row per change set code, using the header table inner-joined
            // to its detail lines and to an existing tariff, so sets with no detail lines or an
            // unknown tariff are skipped. Rows come from programado 1 or 2 by mode, dated today or
            // earlier so that overdue sets are included, and are ordered by tariff.
            try
            {
                // 09/01/2025  Verificar si hoy se debe actualizar alguna tarifa porque estaba programado y actualizamos los PVPS de venta de la de tarifa de venta
                DB.SQLExec("select c.codigo, max(c.tarifa) as tarifa, max(cast(c.act_rela as int)) as actutarirela, max(c.fecha) as fecha " +
                           $"from {DB.SQLDatabase("comunes", "c_act_pvp")} c inner join {DB.SQLDatabase("comunes", "d_act_pvp")} d on c.codigo = d.codigo " +
                           $"inner join {DB.SQLDatabase("gestion", "tarifas")} t on c.tarifa = t.codigo " +
                           $"where c.codigo!=' ' and c.tarifa!=' ' and c.programado={((teTipoActualizacion == brinoria.formul.Forms.TipoActualicionPrecios.ActualizacionEnFecha) ? "1" : "2")}" +
                           $"{((teTipoActualizacion == brinoria.formul.Forms.TipoActualicionPrecios.GenerarNotificacionEnFecha) ? $" and usuario={DB.SQLString(_cUsuario)} " : " ") }" + // Se muestra la información solo a quien creo la actualización programada si la notificación es 
                           $" and cast(fecha as date)<={DB.SQLString(DateTime.Today)} group by c.codigo order by max(c.tarifa) ", ref loDataTable);

                String lcTarifa = "";
                String lcCodigoConjuntoCambios = "";
                bool llTarifasRelacionadas = false;
                DateTime ldFechaActualizacion = DateTime.Today;

                DialogResult loResult;

                foreach (DataRow loRow in loDataTable.Rows)
                {
                    lcTarifa = Convert.ToString(loRow["tarifa"]);
                    lcCodigoConjuntoCambios = Convert.ToString(loRow["codigo"]);
                    // act_rela is cast to int in SQL; any nonzero value means that related tariffs
                    // are updated too.
                    llTarifasRelacionadas = Convert.ToBoolean(loRow["actutarirela"]);
                    ldFechaActualizacion = Convert.ToDateTime(loRow["fecha"]);

                    if (teTipoActualizacion == brinoria.formul.Forms.TipoActualicionPrecios.GenerarNotificacionEnFecha) 
                    {
                        // YES updates the related tariffs, NO updates only this tariff, and CANCEL
                        // (the default button) postpones the set or drops it.
                        loResult = FUNCTIONS._MessageBox($"Hay prevista una actualización de precios de la tarifa '{lcTarifa}' para el día {ldFechaActualizacion.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate)}." + Environment.NewLine+Environment.NewLine +
                                                            $"¿Desea actualizar también las tarifas relacionadas?" + Environment.NewLine + Environment.NewLine +
                                                            $"Pulse SÍ, si desea actualizar los precios modificados y las tarifas relacionadas." + Environment.NewLine +
                                                            $"Pulse NO, si solo desea actualizar los precios modificados." + Environment.NewLine +
                                                            $"Pulse CANCELAR, si no desea realizar ninguna actualización.",
                                                            "Actualización de tarifas de venta", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);

                        if (loResult==DialogResult.Cancel) 
                        { 
                            // Si no se quiere actualizar el proceso programado tarifas de venta, se genera una nueva programación de la fecha de notificación para este día o en el futuro
                            // y se recogera en el siguiente caso de uso
                            accionesCancelarNotificacion(lcCodigoConjuntoCambios,lcTarifa);
                            // A cancelled set skips the update, and llRetorno keeps the value from
                            // the previous set.
                            continue;
                        }

                        // The user's answer replaces the act_rela flag stored in the set.
                        llTarifasRelacionadas = (loResult == DialogResult.Yes);
                    }

                    bool llDelete = false;
                    String lcErrorMessage = "";

                    if (teTipoActualizacion == brinoria.formul.Forms.TipoActualicionPrecios.GenerarNotificacionEnFecha)
                    {
                        // The wait cursor is shown only in interactive mode, where the user is
                        // watching the update.
                        Cursor.Current = Cursors.WaitCursor;
                    }

                    // llDelete comes back true when the set was removed after being applied. The
                    // last argument tells the update whether it runs in notification mode.
                    llRetorno = FUNCTIONS._ActualizarConjuntoCambiosPvpABd(lcCodigoConjuntoCambios, llTarifasRelacionadas, ref llDelete, ref lcErrorMessage, teTipoActualizacion == brinoria.formul.Forms.TipoActualicionPrecios.GenerarNotificacionEnFecha);
                    
                    if (teTipoActualizacion == brinoria.formul.Forms.TipoActualicionPrecios.GenerarNotificacionEnFecha)
                    {
                        Cursor.Current = Cursors.Default;
                    }

                    // A failure and an undeleted set give different messages; a fully successful
                    // update shows nothing.
                    if (!llRetorno)
                    {
                        FUNCTIONS._MessageBox($"No se ha podido actualizar correctamente el conjunto de cambios de PVP programado para hoy {DateTime.Today.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate)} para la tarifa '{lcTarifa}'." + Environment.NewLine + Environment.NewLine + lcErrorMessage,
                                         "Actualización de tarifas de venta", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    else if (!llDelete)
                    {
                        FUNCTIONS._MessageBox($"Se ha podido actualizar correctamente el conjunto de cambios de PVP programado para hoy {DateTime.Today.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate)} para la tarifa '{lcTarifa}', " +
                                              $"sin embargo no se ha podido eliminar correctamente dicho conjunto de cambios en la parte final del proceso." + Environment.NewLine + Environment.NewLine + lcErrorMessage,
                                              "Actualización de tarifas de venta", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the error and keeps its message. Sets after the failing row are not
                // processed in this run.
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                llRetorno = false;
            }

            return llRetorno;
        }

        /// <summary>
        /// Asks for a new notification date until the user gives one or confirms giving up; giving
        /// up deletes the whole change set. If the user enters yesterday, an error is shown and the
        /// form opens again. If the user enters today or later, the date is saved.
        /// </summary>
        private void accionesCancelarNotificacion(String tcCodigoConjuntoCambios,String tcTarifa) 
        {
            /* Abrimos el formulario para introducir la nueva fecha mientras NO le de a Cancelar */
            while (true)
            {
                frmFecha loFrmFecha = new frmFecha($"Introduzca nueva fecha de notificación para la tarifa '{tcTarifa}':");
                loFrmFecha._ShowDialog();

                // Any other dialog result reopens the form, because neither branch exits the loop.
                if (loFrmFecha.DialogResult == DialogResult.OK) 
                {
                    DateTime ldFecha = Convert.ToDateTime(loFrmFecha._Fecha);

                    /* Si la fecha es inferior a la actual, mostramos un mensaje indicando que la fecha debe ser como minimo la fecha actual */
                    if (ldFecha < DateTime.Today)
                    {
                        FUNCTIONS._MessageBox("La fecha introducida (" + ldFecha.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate) + ") debe ser superior o igual a la fecha actual (" + DateTime.Today.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate) + ").",
                                             "Actualización de tarifas de venta",
                                             MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    else 
                    {
                        // Loads the set by its code, moves only its date, and saves it.
                        CambiosPvpPendientes fo = new CambiosPvpPendientes(tcCodigoConjuntoCambios);

                        fo._Fecha = ldFecha;

                        if (!fo._Save())
                        {
                            FUNCTIONS._MessageBox("No se ha podido actualizar la nueva fecha de notificación en el conjunto de cambios de PVP pendientes para la tarifa '" + tcTarifa + "'" + Environment.NewLine + Environment.NewLine +
                                                   fo._Error_Message, "Actualización de tarifas de venta",
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }

                        // The method returns even when the save fails, so a set is never deleted
                        // once the user has chosen a date.
                        return;
                    }
                }
                else if (loFrmFecha.DialogResult==DialogResult.Cancel)
                {
                    // Answering YES reopens the date form; any other answer leaves the loop and
                    // deletes the set.
                    if (FUNCTIONS._MessageBox("Está a punto de cancelar la nueva fecha para notificación de actualización de precios en la tarifa '" + tcTarifa + "'." + Environment.NewLine + Environment.NewLine +
                                              "Si no indica una nueva fecha se perderán los precios modificados de la tarifa que estan pendientes de actualizar." + Environment.NewLine + Environment.NewLine +
                                              "¿Desea indicar una nueva fecha de notificación para los cambios en la tarifa '" + tcTarifa + "'?", "Actualización de tarifas de venta",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        break;
                    }
                }
            }

            /* Eliminamos el conjunto de cambios de pvp */
            CambiosPvpPendientes fo1 = new CambiosPvpPendientes(tcCodigoConjuntoCambios);

            // If the delete fails, the method shows the error and returns without the confirmation
            // message.
            if (!fo1._Delete())
            {
                FUNCTIONS._MessageBox("No se ha podido eliminar el conjunto de cambios de PVP pendientes para la tarifa '" + tcTarifa + "'" + Environment.NewLine + Environment.NewLine +
                                       fo1._Error_Delete, "Actualización de tarifas de venta",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                return;
            }

            FUNCTIONS._MessageBox("Se ha eliminado el conjunto de cambios de PVP pendientes para la tarifa '" + tcTarifa + "'.", "Actualización de tarifas de venta",
                                   MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
        #endregion
        #endregion
    }
}
