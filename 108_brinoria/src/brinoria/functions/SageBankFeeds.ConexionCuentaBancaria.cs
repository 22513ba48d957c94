/*
 * Connects and disconnects bank accounts on a bank-feeds service, using the organization ID,
 * company ID and admin email held on this instance and handing remote work to
 * ManagerSageBankFeeds. ConnectBankAccount chooses its path from which IDs are set: a full setup
 * when both are blank, a new company and then an account when only the organization exists, or
 * just an account when both exist. Failures return false and leave text in Error_Message, often
 * copied from the manager's ErrorMessage. DisconnectBankAccount checks the account ID and all
 * three stored values before asking the manager to delete.
 */
#pragma warning disable 1591
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;


namespace brinoria.functions
{
    #pragma warning disable 1591
    public partial class SageBankFeeds
    {
        [ExcludeFromCodeCoverage]
        public bool ConnectBankAccount(out string tcBankID, out string tcBankAccountID)
        {
            bool lbResult = false;

            // Cleared first so any message present after the call was produced by this call.
            Error_Message = "";

            // Out parameters must be assigned before any return, so early failures hand back empty
            // strings.
            tcBankID = "";
            tcBankAccountID = "";

            string pcOrganizationID = this.OrganizationID;
            string pcCompanyID = this.CompanyID;
            string pcEmailAdmin = this.EmailAdmin;

            // A company with no organization is treated as inconsistent and rejected before any
            // remote call.
            if (string.IsNullOrWhiteSpace(pcOrganizationID) && ! string.IsNullOrWhiteSpace(pcCompanyID))
            {
                Error_Message = "Incoherencia de datos, se ha detectado companyID de "+BANKFEEDS_PRODUCTNAME_SPAIN+" pero no organizationID.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(pcOrganizationID) && string.IsNullOrWhiteSpace(pcCompanyID))
            {
                // This overload creates organization, company and account together and also
                // returns the admin email.
                lbResult = this.ManagerSageBankFeeds.SetupNewBankAccount(out pcOrganizationID, out pcCompanyID, out tcBankAccountID, out pcEmailAdmin);

                // Stored values change only when all three came back non-blank; this runs before
                // lbResult is checked, so IDs returned by a failed setup are still stored.
                if (! string.IsNullOrWhiteSpace(pcOrganizationID) && ! string.IsNullOrWhiteSpace(pcCompanyID) && ! string.IsNullOrWhiteSpace(pcEmailAdmin))
                {
                    this.OrganizationID = pcOrganizationID;
                    this.CompanyID = pcCompanyID;
                    this.EmailAdmin = pcEmailAdmin;

                    string sError = "";
                    // Publishes the new organization and company to the auth service; on failure
                    // the instance properties already hold the new IDs.
                    if (! _SetVariable_OrgCmpInAuthService(out sError))
                    {
                        Error_Message = sError;
                        return false;
                    }
                }
                if (! lbResult)
                {
                    Error_Message = this.ManagerSageBankFeeds.ErrorMessage;
                    return false;
                }
            }
            else
            {
                // Organization known but no company: a company is created in it, after which the
                // check at the next block sees both IDs and sets up the account.
                if (! string.IsNullOrWhiteSpace(pcOrganizationID) && string.IsNullOrWhiteSpace(pcCompanyID))
                {

                    lbResult = CrearNuevaCompaniaEnOrg(out pcCompanyID);

                    if (lbResult)
                    {
                        if (! string.IsNullOrWhiteSpace(pcCompanyID))
                        {
                            this.CompanyID = pcCompanyID;
                            // The manager's settings are updated too, so the one-argument
                            // SetupNewBankAccount below works against the new company.
                            this.ManagerSageBankFeeds.Settings.CompanyID = pcCompanyID;
                        }
                        else
                        {
                            Error_Message = "Error interno, no se pudo obtener el ID de una nueva compañía de "+BANKFEEDS_PRODUCTNAME_SPAIN+" para la organizationID existente.";
                            return false;
                        }
                    }
                    else
                    {
                        Error_Message = this.ManagerSageBankFeeds.ErrorMessage;
                        return false;
                    }
                }
                if (!string.IsNullOrWhiteSpace(pcOrganizationID) && !string.IsNullOrWhiteSpace(pcCompanyID))
                {
                    lbResult = this.ManagerSageBankFeeds.SetupNewBankAccount(out tcBankAccountID);

                    if (! lbResult)
                    {
                        Error_Message = this.ManagerSageBankFeeds.ErrorMessage;
                        return false;
                    }
                }
            }
            // The bank ID is read from the account's "bankId" field afterwards; if that read fails
            // only Error_Message is set and the method still returns true with an empty tcBankID.
            if (! string.IsNullOrWhiteSpace(tcBankAccountID))
            {
                object result;
                if (this.ManagerSageBankFeeds.GetBankAccountField(tcBankAccountID, "bankId", out result))
                {
                    tcBankID = Convert.ToString(result);
                }
                else
                {
                    Error_Message = this.ManagerSageBankFeeds.ErrorMessage;
                }
            }

            return true;
        }

        [ExcludeFromCodeCoverage]
        public bool DisconnectBankAccount(string tcBankAccountID)
        {
            Error_Message = "";
            string pcOrganizationID = this.OrganizationID;
            string pcCompanyID = this.CompanyID;
            string pcEmailAdmin = this.EmailAdmin;

            // Checks run in this order and only the first missing value is reported.
            if (string.IsNullOrWhiteSpace(tcBankAccountID))
            {
                Error_Message = "Para eliminar la conexión de una cuenta a "+BANKFEEDS_PRODUCTNAME_SPAIN+" es necesario declarar el bankAccountID de "+BANKFEEDS_PRODUCTNAME_SPAIN+" a desconectar y no se ha declarado.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(pcOrganizationID))
            {
                Error_Message = "Incoherencia de datos, para poder eliminar la conexión de una cuenta a "+BANKFEEDS_PRODUCTNAME_SPAIN+" es necesario conocer la organizationID asociada y ésta no está declarada.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(pcCompanyID))
            {
                Error_Message = "Incoherencia de datos, para poder eliminar la conexión de una cuenta a "+BANKFEEDS_PRODUCTNAME_SPAIN+" es necesario conocer la companyID a la que pertenece la cuenta de "+BANKFEEDS_PRODUCTNAME_SPAIN+" y ésta no está declarada.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(pcEmailAdmin))
            {
                Error_Message = "Incoherencia de datos, para poder eliminar la conexión de una cuenta a "+BANKFEEDS_PRODUCTNAME_SPAIN+" es necesario conocer la dirección email administrativa de contacto de su organización con la plataforma de "+BANKFEEDS_PRODUCTNAME_SPAIN+" (declarada en el momento de realizar el enlace de la primera cuenta bancaria con "+BANKFEEDS_PRODUCTNAME_SPAIN+").";
                return false;
            }

            // Deletion is attempted only after every check passes; the admin email is required but
            // not passed on.
            if (! this.ManagerSageBankFeeds.DeleteBankAccount(tcBankAccountID))
            {
                Error_Message = this.ManagerSageBankFeeds.ErrorMessage;
                return false;
            }

            return true;
        }

    } //// SageBankFeeds
}
#pragma warning restore 1591
