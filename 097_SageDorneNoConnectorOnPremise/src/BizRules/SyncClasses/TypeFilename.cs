/*
 * Enumerates the CSV files of the sync data set. Each member is mapped to its file name through a
 * Description attribute, which code can read back by reflection.
 */
using System.ComponentModel;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses
{
    public enum TypeFilename
    {
        /// <summary>
        /// Numbering starts at 1, so default(TypeFilename), value 0, matches no member.
        /// </summary>
        [Description("BaseCurrency.csv")]
        BaseCurrency = 1,

        /// <summary>
        /// Later members count up implicitly: Company is 2, Contact 3, and so on through
        /// CustomField at 15.
        /// </summary>
        [Description("Company.csv")]
        Company,

        [Description("Contact.csv")]
        Contact,
        [Description("CreditMemoApplied.csv")]
        CreditMemoApplied,

        [Description("FinancialAccount.csv")]
        FinancialAccount,

        [Description("FinancialAccountBalanceHistory.csv")]
        FinancialAccountBalanceHistory,

        [Description("FinancialYearSetting.csv")]
        FinancialYearSetting,

        [Description("Invoice.csv")]
        Invoice,

        [Description("InvoiceLine.csv")]
        InvoiceLine,

        [Description("Payment.csv")]
        Payment,

        [Description("PaymentApplied.csv")]
        PaymentApplied,

        [Description("Attachment.csv")]
        Attachment,

        [Description("JournalEntry.csv")]
        JournalEntry,

        [Description("JournalEntryLine.csv")]
        JournalEntryLine,

        [Description("CustomField.csv")]
        CustomField,
    }
}
