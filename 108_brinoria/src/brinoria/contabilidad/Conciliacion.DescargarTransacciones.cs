/*
 * Downloads the pending transactions of one bank account through the account object, saves them,
 * writes a summary to the log and reports how it went. The flag _EjecucionTareaProgramada picks
 * the channel for every message: a scheduled run stores the text in _Error_Message, while an
 * interactive run shows a dialog. The method returns true only when the download succeeds, the
 * list is not empty and the save succeeds. Every other path returns false.
 */
#region

using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.formul.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace brinoria.contabilidad

{
    public partial class Conciliacion : brinoria.listados.Clases.Procesos, INotifyPropertyChanged
    {

        #region Private Functions

        /// <summary>
        /// Descargar transacciones desde SageBankFeeds
        /// </summary>
        /// <param name="toCuenta">Cuenta bancaria</param>
        /// <returns></returns>
        private bool DescargarTransacciones(CuentaBancaria toCuenta)
        {
            // Declared dynamic, so members such as bankTransactionList and total are resolved at
            // run time, and a missing member throws at run time rather than failing to compile.
            dynamic oResult;
            string sMensaje = string.Empty;

            // Filled by GuardarTransacSageBankFeeds through its out parameter. It is only
            // displayed when the save fails during an interactive run.
            DataTable oTablaIncidencias = null;


            // The scheduled-run flag is passed on to the account. A false result skips the empty
            // checks and the save, and goes straight to the error branch at the end.
            if (toCuenta.ObtenerTransacPendiSageBankFeeds(out oResult, _EjecucionTareaProgramada))
            {

                /*Validar el resultado*/
                if (oResult.bankTransactionList != null && oResult.bankTransactionList.total == 0)
                {
                    // A reported total of 0 means there is nothing to save, so the method stops
                    // here with false instead of calling the save step.
                    sMensaje = "No hay transacciones pendientes a recuperar.";

                    if (_EjecucionTareaProgramada)
                    {
                        _Error_Message = sMensaje;
                    }
                    else
                    {
                        FUNCTIONS._MessageBox(sMensaje, "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    return false;
                }

                // This second check catches a list whose transactions array is empty even though
                // total was not 0. Both checks only apply when bankTransactionList is not null.
                if (oResult.bankTransactionList != null && oResult.bankTransactionList.transactions != null && oResult.bankTransactionList.transactions.Length == 0)
                {
                    sMensaje = "No hay transacciones pendientes a recuperar.";

                    if (_EjecucionTareaProgramada)
                    {
                        _Error_Message = sMensaje;
                    }
                    else
                    {
                        FUNCTIONS._MessageBox(sMensaje, "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    return false;
                }




                /*Guardar las transacciones en Sage 50*/
                if (!toCuenta.GuardarTransacSageBankFeeds(oResult, out oTablaIncidencias))
                {

                    // The save failed. Nothing is written to the change log, so the download
                    // leaves no history entry.
                    sMensaje = "No se pudieron guardar las transacciones correctamente.";

                    if (!_EjecucionTareaProgramada)
                    {
                        FUNCTIONS._MessageBox(sMensaje, "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Builds a read-only, resizable grid of the incidents with no accept
                        // button, so the only action left to the user is the button labelled
                        // Cerrar.
                        Seleccionar frmSeleccionarTransac = new Seleccionar
                        {
                            _Titulo = "Incidencias al guardar las transacciones.",
                            _Boto_Aceptar = false,
                            _Width = 945,
                            _Height = 400,
                            _Texto_Cancelar = "Cerrar",
                            _ReadOnly = true,
                            _Solo_lectura = true,
                            _Redimensionable = true,
                            _DataTable = oTablaIncidencias,
                            _MultipleSeleccion = true,
                            StartPosition = FormStartPosition.CenterScreen
                        };

                        // Shown modally, so the method does not return false until the user closes
                        // the incident list.
                        frmSeleccionarTransac.ShowDialog();
                    }
                    else
                    {
                        _Error_Message = sMensaje;
                    }

                    return false;
                }

                /*MOSTRAR EN HISTÓRICO CAMBIOS*/

                string sMensajeGuardar = Environment.NewLine + Environment.NewLine + "DESCARGA TRANSACCIONES a cuenta bancaria desde BankingCloud: " + Environment.NewLine + Environment.NewLine
                                         + "Código cuenta bancaria Sage50: " + toCuenta._Codigo.Trim() + Environment.NewLine
                                         + "Nombre cuenta bancaria Sage50: " + toCuenta._Nombre.Trim() + Environment.NewLine
                                         + "Nombre banco: " + toCuenta._SbfBankName.Trim() + Environment.NewLine
                                         + "Fecha conexión: " + Convert.ToDateTime(toCuenta._SbfConnectionDate).ToString("dd/MM/yyyy") + Environment.NewLine
                                         + "Fecha ini req.: " + Convert.ToDateTime(toCuenta._SbfRequestedStartDate).ToString("dd/MM/yyyy") + Environment.NewLine
                                         + "BankAccountId: " + toCuenta._SbfBankAccountId.Trim() + Environment.NewLine
                                         + "Email admin: " + toCuenta._SbfEmailAdmin.Trim() + Environment.NewLine
                                         + "Cuenta tesorería: " + toCuenta._Cuenta + Environment.NewLine +
                                        "Pantalla: frmConciliacion" + Environment.NewLine +
                                        "Grupo activo en el momento de la descarga: " + FUNCTIONS._Grupo_Actual() + Environment.NewLine
                                         + "Empresa activa en el momento de la descarga: " + _cEmpresa + Environment.NewLine
                                         + "Número de transacciones nuevas descargadas: " + oResult.bankTransactionList.transactions.Length.ToString()
                                         + Environment.NewLine + string.Concat(Enumerable.Repeat("*", 90))
                                         + Environment.NewLine;




                // Logs the account, bank, connection details, active group and company, and the
                // number of downloaded transactions. The entry closes with a row of 90 asterisks
                // that separates it from the next one.
                SageBankFeeds._Loguear(sMensajeGuardar);



                // A successful scheduled run shows nothing and leaves _Error_Message as it was.
                if (!_EjecucionTareaProgramada)
                {
                    FUNCTIONS._MessageBox("Transacciones recuperadas correctamente.", "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return true;

            }
            else
            {
                // Se ha producido algún error en la descarga de las transacciones

                if (!string.IsNullOrWhiteSpace(toCuenta._Error_Message))
                {
                    // The error branch only acts when the account has set a non-blank
                    // _Error_Message. Otherwise the method returns false without any message.
                    if (_EjecucionTareaProgramada)
                    {
                        _Error_Message = toCuenta._Error_Message;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(toCuenta._Error_Message))
                        {
                            // Messages containing 401 are not shown as a plain warning. When
                            // _LinkForm is set, they are passed to _SolicitaCodigoSiError401
                            // together with the closing text. When _LinkForm is false, no message
                            // is shown at all.
                            if (!toCuenta._Error_Message.Contains("401"))
                            {
                                FUNCTIONS._MessageBox(toCuenta._Error_Message, "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else if (_LinkForm)
                            {
                                string sMensajeFinalizar = "Finalizado el procedimiento, podrá ejecutar de nuevo la opción de descarga de transacciones.";

                                toCuenta._SolicitaCodigoSiError401(toCuenta._Error_Message, false, sMensajeFinalizar);
                            }
                        }
                    }
                }

                // Every failure in the download step ends here with false, whatever message, if
                // any, was shown or stored above.
                return false;
            }
        }

        #endregion Private Functions
    }
}
