// Stand-in for the bank-feed cloud client library (sage.bankingcloud.client.dll), which these
// machines can't have: the interfaces its callers (012, 081) use, with only the members they call.
using System;

namespace Sage.BankingCloud.Client.Interfaces
{
    /// <summary>Log target of the banking components.</summary>
    public interface ILogger
    {
        void Debug(string msg);
        void Error(string msg);
        void Info(string msg);
        void Warning(string msg);
    }

    /// <summary>Where the organisation's signing key is kept.</summary>
    public interface IKeyStorage
    {
        string ReadKey();
        void WriteKey(string key);
    }

    /// <summary>The addresses, identifiers and key a call to the bank-feed cloud is made with.</summary>
    public interface IBankCloudDetails
    {
        string ProductID { get; set; }
        string ProviderHeader { get; set; }
        string APIEndpoint { get; set; }
        string APITokenServiceEndpoint { get; set; }
        string APIAuthEndpoint { get; set; }
        string APIRegion { get; set; }
        string OrgID { get; set; }
        string CompanyID { get; set; }
        string AdminUserID { get; set; }
        string CompanyName { get; set; }
        string BankAccountID { get; set; }
        string BankName { get; set; }
        DateTime TransactionStartDate { get; set; }
        IKeyStorage SigningKey { get; set; }
    }

    /// <summary>Keeps what the account wizard creates or changes in the product's details.</summary>
    public interface IBankCloudCrudManager
    {
        bool IsAuthServiceOrg { get; set; }
        void MultipleAccountsAddUpdateBankAccount(string id, string status);
    }
}
