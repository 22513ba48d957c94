/*
 * Downloads the pending bank transactions of the account being edited from the bank-feed service
 * and stores them. The download runs only after checks on connection, treasury account and status,
 * and a Yes/No confirmation. The account object does the fetch and the save, while this method
 * drives the form around them: a working indicator during the fetch, messages for empty or failed
 * results, a rebind of the last-download date, and a log entry on success. When the fetch fails
 * with an error mentioning 401, the account's code-request routine runs instead of an error box.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Microsoft.Win32;

using CallaBex.Controls;

using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasBancarias : FormMante
    {
        private void descargarTransaccPendientes()
        {
            // _ewMante holds the record edited by the form; the cast assumes it is a
            // CuentaBancaria and throws InvalidCastException otherwise.
            CuentaBancaria objCuenta = (CuentaBancaria)_ewMante;

            // The three checks run in order and stop at the first failure, so an unconnected
            // account is reported even if it also lacks a treasury account.
            if (!objCuenta._SbfConnected)
            {
                FUNCTIONS._MessageBox("La cuenta bancaria no está conectada a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (String.IsNullOrWhiteSpace(objCuenta._Cuenta))
            {
                FUNCTIONS._MessageBox("La cuenta bancaria no tiene declarada la cuenta contable de tesoreria respectiva, no se puede actualizar los datos de transacciones en la tabla GESTION!CONCILIA.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (objCuenta._SbfBankAccountStatus.Trim().ToLower() == "cancelled".Trim().ToLower())
            {
                // Only the stored status is trimmed and lowered, so values such as "Cancelled" or
                // " CANCELLED " both match and block the download.
                FUNCTIONS._MessageBox("La cuenta se encuentra en estado Cancelado en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." + Environment.NewLine + Environment.NewLine + "Si desea reconectar esta cuenta a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' debe desconectar y volver a conectar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // Company code and name come from global session variables and are used only in the
            // confirmation text.
            string strEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string strEmpNombre = Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre1"));

            // The default button is No (Button2), so pressing Enter cancels; any answer other than
            // Yes returns before anything is fetched.
            if (MessageBox.Show("Las transacciones se descargarán en la empresa " + strEmpresa + " - " + strEmpNombre.Trim() + " y cuenta de tesorería " + objCuenta._Cuenta + "." + Environment.NewLine + Environment.NewLine + "¿Está seguro de realizar la descarga de transacciones de la cuenta bancaria?", SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            ewpicWorking.Visible = true;

            dynamic data;
            // On success, data holds the response as a dynamic object, so its members are resolved
            // at run time and a missing member throws RuntimeBinderException rather than failing
            // to compile.
            if (objCuenta.ObtenerTransacPendiSageBankFeeds(out data))
            {
                ewpicWorking.Visible = false;

                // A reported total of zero ends the download with an information message; when
                // bankTransactionList is null this check and the next are both skipped.
                if (data.bankTransactionList != null && data.bankTransactionList.total == 0)
                {
                    FUNCTIONS._MessageBox("No hay transacciones pendientes a recuperar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    ewprogressbar1.Visible = false;
                    return;
                }

                // A second stop for the case where the total is nonzero but the transactions array
                // is empty.
                if (data.bankTransactionList != null && data.bankTransactionList.transactions != null && data.bankTransactionList.transactions.Length == 0)
                {
                    FUNCTIONS._MessageBox("No hay transacciones pendientes a recuperar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    ewprogressbar1.Visible = false;
                    return;
                }

                DataTable dt;
                // When saving fails, dt is passed to MostrarIncidenciasDescarga so the user can
                // see what went wrong.
                if (!objCuenta.GuardarTransacSageBankFeeds(data, out dt))
                {
                    ewpicWorking.Visible = false;
                    ewprogressbar1.Visible = false;

                    FUNCTIONS._MessageBox("Hubo alguna incidencia al guardar las transacciones en las tablas.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                    MostrarIncidenciasDescarga(dt);
                }
                else
                {
                    ewpicWorking.Visible = false;
                    ewprogressbar1.Visible = false;
                    ewLblNumeroTransaccPendientes.Text = "";

                    // Rebinding the date control to _SbfDateLastDownload and calling ReadValue
                    // pulls the new last-download date from the data source at once, without
                    // reloading the form.
                    ewdateSbfFechaUltDescargaEjecutada.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                    BindearControlPropiedadMante(ewdateSbfFechaUltDescargaEjecutada, "Value", "_SbfDateLastDownload");
                    if (ewdateSbfFechaUltDescargaEjecutada.DataBindings.Count > 0)
                    {
                        ewdateSbfFechaUltDescargaEjecutada.DataBindings[0].ReadValue();
                    }

                    // The count shown here and written to the log is the length of the
                    // transactions array; for example, 12 rows give "Se descargaron 12
                    // transacciones pendientes...".
                    FUNCTIONS._MessageBox("Se descargaron " + data.bankTransactionList.transactions.Length.ToString() + " transacciones pendientes y se almacenaron correctamente.",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Ponemos el LOG
                    SageBankFeeds._Loguear(
                        Environment.NewLine + Environment.NewLine +
                        "DESCARGA TRANSACCIONES de cuenta bancaria a BankingCloud: " + Environment.NewLine + Environment.NewLine +
                        "Código cuenta bancaria Sage50: " + objCuenta._Codigo.Trim() + Environment.NewLine +
                        "Nombre cuenta bancaria Sage50: " + objCuenta._Nombre.Trim() + Environment.NewLine +
                        "Nombre banco: " + objCuenta._SbfBankName.Trim() + Environment.NewLine +
                        "Fecha conexión: " + Convert.ToDateTime(objCuenta._SbfConnectionDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                        "Fecha ini req.: " + Convert.ToDateTime(objCuenta._SbfRequestedStartDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                        "BankAccountId: " + objCuenta._SbfBankAccountId.Trim() + Environment.NewLine +
                        "Email admin: " + (objCuenta._SbfEmailAdmin.Trim()) + Environment.NewLine +
                        "Cuenta tesorería: " + objCuenta._Cuenta + Environment.NewLine +
                        "Pantalla: frmCuentaBancaria" + Environment.NewLine +
                        "Grupo activo en el momento de la descarga: " + FUNCTIONS._Grupo_Actual() + Environment.NewLine +
                        "Empresa activa en el momento de la descarga: " + _cEmpresa + Environment.NewLine +
                        "Número de transacciones nuevas descargadas: " + data.bankTransactionList.transactions.Length.ToString() +
                        Environment.NewLine + Environment.NewLine +
                        new string('*', 90) + Environment.NewLine);
                }
                // Returning here keeps the code below for a failed fetch only.
                return;
            }

            // Both indicators are hidden before any message, so the form does not look busy behind
            // the dialog.
            ewpicWorking.Visible = false;
            ewprogressbar1.Visible = false;
            // If the fetch failed without an error message, the method ends with nothing shown.
            if (!String.IsNullOrWhiteSpace(objCuenta._Error_Message))
            {
                // An error text that contains "401" skips the error box and goes to
                // _SolicitaCodigoSiError401; every other error is shown as is.
                if (!objCuenta._Error_Message.Contains("401"))
                {
                    FUNCTIONS._MessageBox(objCuenta._Error_Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // This text tells the user that the download can be run again once the code
                    // request has finished.
                    string strMensajeSiFinaliza401 = "Finalizado el procedimiento, podrá ejecutar de nuevo la opción de descarga de transacciones.";
                    objCuenta._SolicitaCodigoSiError401(objCuenta._Error_Message, false, strMensajeSiFinaliza401);
                }
            }
        }
    }
}
