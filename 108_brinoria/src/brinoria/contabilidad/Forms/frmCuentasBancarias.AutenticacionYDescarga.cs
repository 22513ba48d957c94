/*
 * Handles three actions from the bank-account form's bank-feed menu: reauthenticating the linked
 * real bank account, unlinking it from the feed service, and starting a download of pending
 * transactions. Both autenticar and desvincular work on the record loaded in the form, reached by
 * casting _ewMante to CuentaBancaria. Each refuses to act when _EnUso is set, when the account is
 * not marked connected, or when it has no remote bank-account id. Each asks for confirmation with
 * No as the default button, calls the account object to do the remote work, and reads
 * cuenta._Error_Message on failure, clearing it after display. Only after a successful call do
 * they write a log entry and update the form: reauthentication triggers a status refresh, while
 * unlinking resets the feed controls and may recompute the add-on state.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using static brinoria.functions.SageBankFeeds;

using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasBancarias : FormMante
    {
        /// <summary>
        /// Asks the user to re-enter bank credentials for the linked account. The guard checks
        /// below run in order and each one ends the method with a warning, so nothing remote is
        /// called until all of them pass.
        /// </summary>
        private void autenticar()
        {
            // Checked before the record is even cast, so a record in use from another terminal is
            // rejected without reading any of its feed fields.
            if (_EnUso)
            {
                _MessageBox("No se puede ejecutar la acción ya que el mantenimiento está en uso desde otro terminal.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            // The form's current record must be a CuentaBancaria; the cast throws if it is any
            // other type.
            CuentaBancaria cuenta = (CuentaBancaria)_ewMante;

            if (!cuenta._SbfConnected)
            {
                _MessageBox("No se puede ejecutar la acción por que la cuenta no está conectada a una cuenta bancaria real a través de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            // Only these two exact lowercase values are blocked. Any other status, including an
            // empty one, is allowed through to the checks that follow.
            if (cuenta._SbfBankAccountStatus == "pending" || cuenta._SbfBankAccountStatus == "cancelled")
            {
                // Status "pending"==cuando se crea la cuenta al no terminar el proceso de conexión y "cancelled"==cuando se cancela la autenticación
                _MessageBox("No se puede ejecutar la acción por que la cuenta no se encuentra en " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + " en un estado que posibilite la realización de autenticación.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            // The remote id is the argument passed to ReAuthBankAccount below, so an account
            // marked connected but lacking it cannot be reauthenticated.
            if (String.IsNullOrWhiteSpace(cuenta._SbfBankAccountId))
            {
                _MessageBox("Problema interno de datos. La cuenta consta como conectada a " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + " pero no se ha podido averiguar el ID de la cuenta bancaria en " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            string mensaje = "A continuación se le pedirán las credenciales del banco que dan acceso a la cuenta '" + cuenta._Nombre.Trim() + "'. " +
                Environment.NewLine + Environment.NewLine +
                "Asegúrese de que las credenciales que va a introducir den acceso a la cuenta bancaria real con la que tiene enlazada la cuenta bancaria de Sage50." +
                Environment.NewLine + Environment.NewLine +
                "¿Está seguro de continuar?" + Environment.NewLine + Environment.NewLine + "(Si introduce unas credenciales válidas para el banco pero bajo estas credenciales no está accesible la cuenta bancaria que tenía originalmente conectada, no recibirá más movimientos de la cuenta hasta que reautentifique de nuevo utilizando las credenciales correctas)";
            // Button2 makes No the default answer, so pressing Enter cancels the reauthentication.
            if (_MessageBox(mensaje, SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            // Cleared before the call so that any text found afterwards was set by this attempt
            // and not left over from an earlier action.
            cuenta._Error_Message = "";
            if (!cuenta.ReAuthBankAccount(cuenta._SbfBankAccountId))
            {
                // A failure with no message ends silently. A message that is shown is cleared
                // afterwards, so a later action does not display it again.
                if (!String.IsNullOrWhiteSpace(cuenta._Error_Message))
                {
                    _MessageBox(cuenta._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    cuenta._Error_Message = "";
                }
                return;
            }

            // Logged only after a successful reauthentication. The status printed is the one held
            // before the call. The dates and transaction ids go through Convert, so a null
            // connection date would print as 01/01/0001 and a null id as 0, while the
            // last-download date is printed empty when it has no value.
            SageBankFeeds._Loguear("\r\n\r\nREAUTENTIFICACIÓN de cuenta bancaria en BankingCloud: " + Environment.NewLine + Environment.NewLine
                + "Código cuenta bancaria Sage50: " + cuenta._Codigo.Trim() + Environment.NewLine
                + "Nombre cuenta bancaria Sage50: " + cuenta._Nombre.Trim() + Environment.NewLine
                + "Nombre banco: " + cuenta._SbfBankName.Trim() + Environment.NewLine
                + "Fecha conexión: " + Convert.ToDateTime(cuenta._SbfConnectionDate).ToString("dd/MM/yyyy") + Environment.NewLine
                + "Fecha ini req.: " + Convert.ToDateTime(cuenta._SbfRequestedStartDate).ToString("dd/MM/yyyy") + Environment.NewLine
                + "BankAccountId: " + cuenta._SbfBankAccountId.Trim() + Environment.NewLine
                + "Email admin: " + cuenta._SbfEmailAdmin.Trim() + Environment.NewLine
                + "Status previo a la reautentificación: " + cuenta._SbfBankAccountStatus + Environment.NewLine
                + "Fecha última descarga transacciones: " + (cuenta._SbfDateLastDownload.HasValue ? Convert.ToDateTime(cuenta._SbfDateLastDownload).ToString("dd/MM/yyyy") : "") + Environment.NewLine
                + "LastTransactionId en local: " + Convert.ToInt32(cuenta._SbfLastTransactionId).ToString() + Environment.NewLine
                + "LastTransactionId available en bankingcloud: " + Convert.ToInt32(cuenta._SbfLastTrIdAvailable).ToString() + Environment.NewLine
                + "Cuenta tesorería: " + cuenta._Cuenta + Environment.NewLine
                + "Pantalla: frmCuentaBancaria" + Environment.NewLine
                + "Grupo activo en el momento de la reautentificación: " + brinoria.functions.FUNCTIONS._Grupo_Actual() + Environment.NewLine
                + "Empresa activa en el momento de la reautentificación: " + _cEmpresa + Environment.NewLine
                + Environment.NewLine + new string('*', 90) + Environment.NewLine);

            _MessageBox("Proceso de autenticación realizado correctamente.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            // PerformClick runs the button's Click handler only when the button can be selected,
            // that is, when it is visible and enabled, so the status reload depends on that
            // button's state.
            ewbtRefrescarEstado.PerformClick(); // Refrescamos el status de la cuenta bancaria (ahora ya autentificada)
        }

        /// <summary>
        /// Removes the link between this account and its remote bank account. It is restricted to
        /// the SUPERVISOR user and uses the same guards as autenticar, except for the status check,
        /// which is not applied here.
        /// </summary>
        private void desvincular()
        {
            // The user name comes from a global variable and is trimmed and upper-cased, so
            // "supervisor " also passes. A null value converts to an empty string and is rejected.
            if (Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() != "SUPERVISOR")
            {
                _MessageBox("Esta opción solo está disponible para ser ejecutada por el usuario SUPERVISOR.", "Desvincular cuenta",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            if (_EnUso)
            {
                _MessageBox("No se puede ejecutar la acción ya que el mantenimiento está en uso desde otro terminal.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            CuentaBancaria cuenta = (CuentaBancaria)_ewMante;

            if (!cuenta._SbfConnected)
            {
                _MessageBox("No se puede ejecutar la acción por que la cuenta no está conectada a una cuenta bancaria real a través de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            if (String.IsNullOrWhiteSpace(cuenta._SbfBankAccountId))
            {
                _MessageBox("Problema interno de datos. La cuenta consta como conectada a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' pero no se ha podido averiguar el ID de la cuenta bancaria en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            // The two calls differ only in the first flag. The true result is used below as the
            // reconciled count and the false result as the unreconciled count, and the two are
            // added to give the total.
            int numTransaccionesDescargadas = cuenta.GetNumberTransactionsDownloaded(true, true, true);
            int numTransaccionesDescargadasSinConciliar = cuenta.GetNumberTransactionsDownloaded(false, true, true);
            int numTransaccionesTotales = numTransaccionesDescargadasSinConciliar + numTransaccionesDescargadas;

            string mensajeAviso = "";
            // The warning is built only when movements exist. Example: 5 unreconciled and 0
            // reconciled gives the "none reconciled" sentence, while 5 and 3 gives a total of 8,
            // of which 3 are reconciled. With 0 unreconciled and 3 reconciled neither branch
            // matches, so only the paragraph about keeping the movements as history is added.
            if (numTransaccionesTotales != 0)
            {
                if (numTransaccionesDescargadasSinConciliar > 0 && numTransaccionesDescargadas == 0)
                {
                    mensajeAviso += "Se han detectado " + numTransaccionesDescargadasSinConciliar.ToString().Trim() + " movimientos descargados en esta cuenta bancaria en la empresa activa, ninguno de ellos conciliado.";
                }
                else if (numTransaccionesDescargadasSinConciliar > 0 && numTransaccionesDescargadas > 0)
                {
                    mensajeAviso += "Se han detectado " + numTransaccionesTotales.ToString().Trim() + " movimientos descargados en esta cuenta bancaria en la empresa activa de los cuales " + numTransaccionesDescargadas.ToString().Trim() + " están conciliados.";
                }
                mensajeAviso += Environment.NewLine + Environment.NewLine + "No se eliminará ninguno de estos movimientos descargados y permanecerán en la base de datos a modo de histórico pudiendo consultarlos a través de la pantalla de conciliación bancaria con la cuenta de tesorería '" + cuenta._Cuenta + "'." + Environment.NewLine + Environment.NewLine + "No utilice dicha cuenta '" + cuenta._Cuenta + "' para otras cuentas bancarias a partir de ahora.";
            }

            // The blank-line separator is added only when a warning precedes it, so with no
            // movements the text starts directly with the confirmation question.
            if (!String.IsNullOrWhiteSpace(mensajeAviso))
            {
                mensajeAviso += Environment.NewLine + Environment.NewLine;
            }
            mensajeAviso += "Va a desvincular la cuenta de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?";
            if (_MessageBox(mensajeAviso, SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            // A second, separate confirmation that also defaults to No; both prompts must be
            // answered Yes before anything is changed.
            if (_MessageBox("Confirmación de acción." + Environment.NewLine + Environment.NewLine + "¿Está realmente seguro de querer desvincular la cuenta?", SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            // Built from the account's fields and the counts taken before DesconectarSageBankFeeds
            // runs, so the entry records the link as it was. It is written to the log only if that
            // call succeeds.
            string mensajeLog = Environment.NewLine + Environment.NewLine + "DESVINCULACIÓN de cuenta bancaria de BankingCloud: " + Environment.NewLine + Environment.NewLine
                + "Código cuenta bancaria Sage50: " + cuenta._Codigo.Trim() + Environment.NewLine
                + "Nombre cuenta bancaria Sage50: " + cuenta._Nombre.Trim() + Environment.NewLine
                + "Nombre banco: " + cuenta._SbfBankName.Trim() + Environment.NewLine
                + "Fecha conexión: " + Convert.ToDateTime(cuenta._SbfConnectionDate).ToString("dd/MM/yyyy") + Environment.NewLine
                + "Fecha ini req.: " + Convert.ToDateTime(cuenta._SbfRequestedStartDate).ToString("dd/MM/yyyy") + Environment.NewLine
                + "BankAccountId: " + cuenta._SbfBankAccountId.Trim() + Environment.NewLine
                + "Email admin: " + cuenta._SbfEmailAdmin.Trim() + Environment.NewLine
                + "Status: " + cuenta._SbfBankAccountStatus + Environment.NewLine
                + "Fecha última descarga transacciones: " + (cuenta._SbfDateLastDownload.HasValue ? Convert.ToDateTime(cuenta._SbfDateLastDownload).ToString("dd/MM/yyyy") : "") + Environment.NewLine
                + "LastTransactionId en local: " + Convert.ToInt32(cuenta._SbfLastTransactionId).ToString() + Environment.NewLine
                + "LastTransactionId disponible en bankingcloud: " + Convert.ToInt32(cuenta._SbfLastTrIdAvailable).ToString() + Environment.NewLine
                + "Cuenta tesorería: " + cuenta._Cuenta + Environment.NewLine
                + "Pantalla: frmCuentaBancaria" + Environment.NewLine
                + "Grupo activo en el momento de la desvinculación: " + FUNCTIONS._Grupo_Actual() + Environment.NewLine
                + "Empresa activa en el momento de la desvinculación: " + _cEmpresa + Environment.NewLine
                + "Número de transacciones total existentes en el momento de la desvinculación: " + Convert.ToInt32(numTransaccionesTotales).ToString() + Environment.NewLine
                + "Número de transacciones no conciliadas en el momento de la desvinculación: " + Convert.ToInt32(numTransaccionesDescargadasSinConciliar).ToString() + Environment.NewLine
                + "Número de transacciones conciliadas en el momento de la desvinculación: " + Convert.ToInt32(numTransaccionesDescargadas).ToString() + Environment.NewLine;

            mensajeLog += Environment.NewLine + new string('*', 90) + Environment.NewLine;

            // On failure the form's controls stay as they were, and only the account's error text,
            // if any, is shown to the user.
            if (!cuenta.DesconectarSageBankFeeds(true))
            {
                if (!String.IsNullOrWhiteSpace(cuenta._Error_Message))
                {
                    _MessageBox(cuenta._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    cuenta._Error_Message = "";
                }
                return;
            }

            SageBankFeeds._Loguear(mensajeLog);

            // After success the feed panel is hidden, the three feed menu items are disabled and
            // only the connect button is enabled, matching an account with no remote link. The
            // pending-transactions label is hidden and emptied.
            ewpanelDatosSageBankFeeds.Visible = false;
            menuOpcionesSageBankFeeds.Items["Reautenticar"].Enabled = false;
            menuOpcionesSageBankFeeds.Items["Desvincular"].Enabled = false;
            menuOpcionesSageBankFeeds.Items["Descargar"].Enabled = false;
            ewbtConectar.Enabled = true;
            ewbtDesconectar.Enabled = false;
            ewLblNumeroTransaccPendientes.Visible = false;
            ewLblNumeroTransaccPendientes.Text = "";
            // Refreshed before the add-on state is examined below, so the connected-account figure
            // on the form already excludes this account.
            refrescarNumCuentasConectadas();
            _MessageBox("Desvinculación realizada correctamente.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            // Si con esta última operación se desconectaba la última cuenta bancaria que estaba conectada en la empresa
            if (this.estadoAddon == EstadoAddon.InstaladoInactivoConCuentasConectadas)
            {
                int numCuentasBancariasConectadas = 0;
                // Reached only when the add-on was in the inactive-with-connected-accounts state.
                // If no connected accounts remain, the state is fetched again and the info label
                // switches between the normal text in black and the inactive-with-accounts text in
                // red, depending on the new state.
                if (!ExistenCuentasConectadasSageBankFeeds(out numCuentasBancariasConectadas, ""))
                {
                    FUNCTIONS._MessageBox("Se desconectó la última cuenta bancaria que aún estaba conectada a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    this.estadoAddon = SageBankFeeds.ObtenerEstadoAddon();
                    ewlblInfoSageBankFeeds.Text = (estadoAddon != EstadoAddon.InstaladoInactivoConCuentasConectadas ? this.textoInfoSageBankFeeds : this.textoInfoNoActivoCuentasConectadas);
                    ewlblInfoSageBankFeeds._PropiedadesDeEstilos._ColorFuente = (estadoAddon != EstadoAddon.InstaladoInactivoConCuentasConectadas ? Color.Black : Color.Red);
                }
            }
        }

        /// <summary>
        /// Click handler for the download option. It ignores its sender and event data and
        /// delegates all the work to descargarTransaccPendientes.
        /// </summary>
        private void descarga_Click(Object sender, EventArgs e)
        {
            descargarTransaccPendientes();
        }
    }
}
