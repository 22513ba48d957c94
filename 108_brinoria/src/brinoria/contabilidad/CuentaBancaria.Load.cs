using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;

namespace brinoria.contabilidad
{
    public partial class CuentaBancaria : brinoria.ewbase.ewMante, brinoria.interficies.IDatosContacto
    {

        /// <summary>
        /// Loads the record, then fills the bank-feed fields from the online service when the
        /// add-on is installed and connected; on any failure those fields are cleared or left
        /// empty.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            // Si no está Sage Bank Feeds no hay nada que recuperar
            if (!_lSageBankFeedsInstalado)
            {
                return;
            }

            // Si no hay código de cuenta no hay nada que cargar todavía
            if (_Estado == ewMante._EstadosMantenimiento.MostrandoRegistro && string.IsNullOrWhiteSpace(_Codigo))
            {
                return;
            }

            if (!_SbfConnected)
            {
                // Si no estamos conectados no podemos recuperar datos
                ResetearCamposVirtualesSageBankFeeds();
                return;
            }

            // Si estamos conectados tenemos que recuperar la información del sitio web
            dynamic lResponseObject;
            SageBankFeeds lSBF = new SageBankFeeds();

            // Tenemos que recuperar todo el objeto que devolvería la llamada API de "GetBankAccountObject"
            if (lSBF.GetBankAccountObject(_SbfBankAccountId, out lResponseObject))
            {
                // Datos de la cuenta
                _SbfBankIdentifier = string.IsNullOrWhiteSpace(lResponseObject.bankIdentifier) ? "" : lResponseObject.bankIdentifier;
                _SbfBankId = string.IsNullOrWhiteSpace(lResponseObject.bankId) ? "" : lResponseObject.bankId;
                _SbfBankAccountType = string.IsNullOrWhiteSpace(lResponseObject.accountType) ? "" : lResponseObject.accountType;
                _SbfBankAccountName = string.IsNullOrWhiteSpace(lResponseObject.accountName) ? "" : lResponseObject.accountName;
                _SbfBankAccountIdentifier = string.IsNullOrWhiteSpace(lResponseObject.accountIdentifier) ? "" : lResponseObject.accountIdentifier;
                _SbfDataProvider = string.IsNullOrWhiteSpace(lResponseObject.dataProvider) ? "" : lResponseObject.dataProvider;
                // Assigned straight from the dynamic response with no empty check, unlike the
                // string fields above; the type comes from whatever the service returns.
                _SbfAuthAlwaysRequired = lResponseObject.authAlwaysRequired;
                _SbfEmailAdmin = lSBF.EmailAdmin;
                _SbfBankAccountStatus = string.IsNullOrWhiteSpace(lResponseObject.status) ? "" : lResponseObject.status;
                _SbfLastTrIdAvailable = lResponseObject.lastTransactionId;
                _SbfStatusModifiedDate = lResponseObject.statusModifiedDate;
                // Convert.ToDateTime turns a null requestedStartDate into DateTime.MinValue rather
                // than throwing.
                _SbfRequestedStartDate = Convert.ToDateTime(lResponseObject.requestedStartDate);

                // Datos del banco de la cuenta
                object lResponseBankObject;

                // Needs _SbfBankId from the account response, so this lookup must come after it is
                // assigned.
                if (lSBF.GetBankField(_SbfBankId, "name", out lResponseBankObject))
                {
                    _SbfBankName = lResponseBankObject != null ? Convert.ToString(lResponseBankObject) : "";
                }
                else
                {
                    // Only the bank name is cleared here; the account fields already loaded are
                    // kept.
                    _SbfBankName = "";
                    _Error_Message = lSBF.Error_Message;
                }
            }
            else
            {
                // Si no hemos podido recuperar la información de la web, avisamos y limpiamos los campos virtuales
                _Error_Message = lSBF.Error_Message;
                ResetearCamposVirtualesSageBankFeeds();

                // Without a maintenance form nothing is shown; the error stays in _Error_Message
                // only.
                if (_FormMante != null)
                {
                    // El siguiente mensaje solo se muestra cuando estamos en la pantalla  de mantenimiento
                    // Porque hasta que no salvemos los cambios en la cuenta, en este if no se mete nunca.
                    String lsMessageError = "Error, no se han podido descargar los datos de la cuenta bancaria " + _Codigo +
                        " en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." + Environment.NewLine + Environment.NewLine +
                        "Mensaje de error: " + lSBF.Error_Message;

                    if (!String.IsNullOrWhiteSpace(lsMessageError))
                    {
                        // A "401" anywhere in the text, including the account code or the service
                        // message, sends the user to re-authorisation instead of the plain error
                        // box.
                        if ((_lSageBankFeedsInstalado && _SbfConnected) &&
                            (lsMessageError.Contains("401")))
                        {
                            _SolicitaCodigoSiError401(lsMessageError, true, "");
                        }
                        else
                        {
                            FUNCTIONS._MessageBox(lsMessageError, "Cuenta bancaria",
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1, _FormMante);
                        }
                    }
                }
            }

            // Drops the local reference; nothing else here keeps the service object.
            lSBF = null;
        }
    }
}
