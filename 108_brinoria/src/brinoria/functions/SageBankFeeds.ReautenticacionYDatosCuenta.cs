/*
 * Checks the identifiers this object must already hold and then passes four bank feed operations
 * to ManagerSageBankFeeds: a signing key refresh, a bank account re-authentication, and reads of a
 * bank account object and of a bank field. Each method stops at its first failed check, puts a
 * Spanish message in Error_Message and returns false without calling the manager. The manager is
 * reached through dynamic, so its methods are bound at run time. When the manager returns false,
 * its ErrorMessage is copied into Error_Message. On success the two read methods hand the
 * manager's out value straight to the caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using brinoria.functions;

namespace brinoria.functions
{
    public partial class SageBankFeeds
    {
        /// <summary>
        /// Needs only OrganizationID; no company or account is checked before the manager is asked
        /// for a new signing key. The attribute keeps this method, like the other three, out of
        /// code coverage figures.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        public bool ManualSigningKeyRefresh()
        {
            // Limpiar propiedades
            Error_Message = "";

            // Comprobar valores necesarios
            if (string.IsNullOrWhiteSpace(OrganizationID))
            {
                Error_Message = "Incoherencia de datos, para poder obtener un nuevo código de acceso es necesario " +
                    "conocer la organizationID asociada y ésta no está declarada.";
                return false;
            }

            // Activar proceso
            if (((dynamic)ManagerSageBankFeeds).ManualSigningKeyRefresh() == false)
            {
                // The manager's own message replaces the cleared Error_Message, so the caller
                // always reads the failure text from one property, whichever side failed.
                Error_Message = ((dynamic)ManagerSageBankFeeds).ErrorMessage;
                return false;
            }

            // Fin del proceso
            return true;
        }


        /// <summary>
        /// Checks the account ID first, then OrganizationID, then CompanyID, and does not check
        /// EmailAdmin, unlike the two read methods. With both the account ID and OrganizationID
        /// empty, only the account ID message is set, because the first failed check returns at
        /// once.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        public bool ReAuthBankAccount(string tcBankAccountID)
        {
            // Limpiar propiedades
            Error_Message = "";

            // Comprobar valores necesarios
            if (string.IsNullOrWhiteSpace(tcBankAccountID))
            {
                Error_Message = "Para poder identificar el banco en el que autenticarse es necesario declarar el bankAccountID de " + BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            if (string.IsNullOrWhiteSpace(OrganizationID))
            {
                Error_Message = "Incoherencia de datos, para realizar el proceso de autenticación en la web del banco es necesario " +
                    "que esté declarada la organizationID a la que pertenece la cuenta bancaria.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(CompanyID))
            {
                Error_Message = "Incoherencia de datos, para realizar el proceso de autenticación en la web del banco es necesario " +
                    "que esté declarada la companyID a la que pertenece la cuenta bancaria.";
                return false;
            }

            // Activar proceso
            if (((dynamic)ManagerSageBankFeeds).ReAuthBankAccount(tcBankAccountID) == false)
            {
                Error_Message = ((dynamic)ManagerSageBankFeeds).ErrorMessage;
                return false;
            }

            // Fin del proceso
            return true;
        }


        /// <summary>
        /// Resets only the out value, not Error_Message, so a successful call leaves Error_Message
        /// holding whatever text an earlier call put there.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        public bool GetBankAccountObject(string tcBankAccountID, out Object toObjetoBcEsBankAccount)
        {
            string lcOrganizationID;
            string lcCompanyID;
            string lcEmailAdmin;

            // The three properties are read once into locals, and the checks below test these
            // copies. The manager call itself receives only the account ID.
            lcOrganizationID = OrganizationID;
            lcCompanyID = CompanyID;
            lcEmailAdmin = EmailAdmin;

            // Limpiar propiedades
            toObjetoBcEsBankAccount = null;

            // Comprobar valores necesarios
            if (string.IsNullOrWhiteSpace(tcBankAccountID))
            {
                Error_Message = "Para obtener en " + BANKFEEDS_PRODUCTNAME_SPAIN + " los datos de una cuenta bancaria conectada " +
                    "es necesario declarar el bankAccountID de la cuenta bancaria en " + BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            if (string.IsNullOrWhiteSpace(lcOrganizationID))
            {
                Error_Message = "Incoherencia de datos, para obtener de " + BANKFEEDS_PRODUCTNAME_SPAIN + " los datos de una cuenta bancaria conectada es necesario " +
                    "conocer la organizationID asociada.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(lcCompanyID))
            {
                Error_Message = "Incoherencia de datos, para obtener de " + BANKFEEDS_PRODUCTNAME_SPAIN + " los datos de una cuenta bancaria conectada es necesario " +
                    "conocer la companyID a la que pertenece la cuenta de " + BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            // EmailAdmin is required for both read methods. Its message says the address is the
            // one given when the first bank account was linked.
            if (string.IsNullOrWhiteSpace(lcEmailAdmin))
            {
                Error_Message = "Incoherencia de datos, para obtener de " + BANKFEEDS_PRODUCTNAME_SPAIN + " los datos de una cuenta bancaria conectada es necesario " +
                    "conocer la dirección email administrativa de contacto de su organización con la plataforma de " + BANKFEEDS_PRODUCTNAME_SPAIN + " " +
                    "(declarada en el momento de realizar el enlace de la primera cuenta bancaria con " + BANKFEEDS_PRODUCTNAME_SPAIN + ").";
                return false;
            }

            // Activar proceso
            if (((dynamic)ManagerSageBankFeeds).GetBankAccountObject(tcBankAccountID, out toObjetoBcEsBankAccount) == false)
            {
                // On a failed check the out value stays null from the reset above. After a manager
                // failure it holds whatever the manager assigned, so callers should look at it
                // only when true is returned.
                Error_Message = ((dynamic)ManagerSageBankFeeds).ErrorMessage;
                return false;
            }

            // Fin del proceso
            return true;
        }


        /// <summary>
        /// Checks tcBankID, OrganizationID, CompanyID and EmailAdmin in that order, but not
        /// tcFieldName. A null or empty field name is therefore passed to the manager unchanged. As
        /// in GetBankAccountObject, Error_Message is not cleared on entry.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        public bool GetBankField(string tcBankID, string tcFieldName, out Object tcFieldValue)
        {
            // Limpiar propiedades
            tcFieldValue = null;

            // Comprobar valores necesarios
            if (string.IsNullOrWhiteSpace(tcBankID))
            {
                Error_Message = "Para obtener en " + BANKFEEDS_PRODUCTNAME_SPAIN + " el valor de un campo de la ficha de un banco " +
                    "es necesario declarar el bankID del banco en " + BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            if (string.IsNullOrWhiteSpace(OrganizationID))
            {
                Error_Message = "Incoherencia de datos, para obtener de " + BANKFEEDS_PRODUCTNAME_SPAIN + " el valor de un campo de la ficha de un banco " +
                    "es necesario conocer la organizationID asociada.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(CompanyID))
            {
                Error_Message = "Incoherencia de datos, para obtener de " + BANKFEEDS_PRODUCTNAME_SPAIN + " el valor de un campo de la ficha de un banco " +
                    "es necesario conocer la companyID a la que pertenece la cuenta de " + BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            if (string.IsNullOrWhiteSpace(EmailAdmin))
            {
                Error_Message = "Incoherencia de datos, para obtener de " + BANKFEEDS_PRODUCTNAME_SPAIN + " el valor de un campo de la ficha de un banco " +
                    "es necesario conocer la dirección email administrativa de contacto de su organización con la plataforma de " + BANKFEEDS_PRODUCTNAME_SPAIN + " " +
                    "(declarada en el momento de realizar el enlace de la primera cuenta bancaria con " + BANKFEEDS_PRODUCTNAME_SPAIN + ").";
                return false;
            }

            // Activar proceso
            if (((dynamic)ManagerSageBankFeeds).GetBankField(tcBankID, tcFieldName, out tcFieldValue) == false)
            {
                Error_Message = ((dynamic)ManagerSageBankFeeds).ErrorMessage;
                return false;
            }

            // Fin del proceso
            return true;
        }

    }
}
