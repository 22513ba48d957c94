// Stand-in for the bank-feed cloud common library (sage.bankingcloud.common.dll), which these
// machines can't have: the bank-cloud details, the manager the account wizard keeps them through,
// and the check of a web error's status, with only the members 012 and 081 use.
using System;
using System.Net;
using Sage.BankingCloud.Client.Interfaces;

namespace Sage.BankingCloud.Common.BusinessLogic
{
    /// <summary>The addresses, identifiers and key a call to the bank-feed cloud is made with.</summary>
    public class DefaultBankCloudDetails : IBankCloudDetails
    {
        public string ProductID { get; set; }
        public string ProviderHeader { get; set; }
        public string APIEndpoint { get; set; }
        public string APITokenServiceEndpoint { get; set; }
        public string APIAuthEndpoint { get; set; }
        public string APIRegion { get; set; }
        public string OrgID { get; set; }
        public string CompanyID { get; set; }
        public string AdminUserID { get; set; }
        public string CompanyName { get; set; }
        public string BankAccountID { get; set; }
        public string BankName { get; set; }
        public DateTime TransactionStartDate { get; set; }
        public IKeyStorage SigningKey { get; set; }
    }

    /// <summary>Keeps what the account wizard creates in the product's bank-cloud details.</summary>
    public class DefaultBankCloudCrudManager : IBankCloudCrudManager
    {
        private readonly IBankCloudDetails productBankCloudDetails;

        public DefaultBankCloudCrudManager(IBankCloudDetails productBankCloudDetails, bool multipleAccounts = false)
        {
            this.productBankCloudDetails = productBankCloudDetails;
        }

        public bool IsAuthServiceOrg { get; set; }

        /// <summary>An account added or changed by the wizard becomes the details' account.</summary>
        public virtual void MultipleAccountsAddUpdateBankAccount(string id, string status)
        {
            productBankCloudDetails.BankAccountID = id;
        }
    }

    public static class BankAccountModelHelpers
    {
        /// <summary>
        /// True when the exception, or one inside it, is a web error whose response has the given
        /// HTTP status.
        /// </summary>
        public static bool CheckWebException(Exception exception, HttpStatusCode statusCode)
        {
            for (Exception e = exception; e != null; e = e.InnerException)
            {
                if (e is WebException webException
                    && webException.Response is HttpWebResponse response
                    && response.StatusCode == statusCode)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
