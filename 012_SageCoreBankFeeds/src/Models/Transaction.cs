/*
 * Describes one bank transaction for a COM caller through ITransaction: type, status, three dates
 * kept as strings, an amount as a double, an integer id, references, names, narratives,
 * sub-account and currency. There is no constructor logic and there are no defaults, so strings
 * start null and numbers start at zero. TransactionsResult.Transactions holds these through the
 * interface type.
 */
using System.Runtime.InteropServices;
using Sage.Core.BankFeeds.Interfaces;

namespace Sage.Core.BankFeeds.Models
{

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ITransaction))]
    public class Transaction : ITransaction
    {
        public string TransactionType { get; set; }
        public string TransactionStatus { get; set; }
        public string DatePosted { get; set; }
        public string DateUserInitiated { get; set; }
        public string DateFundsAvailable { get; set; }
        public double TransactionAmount { get; set; }
        public int TransactionId { get; set; }
        public string CheckNum { get; set; }
        public string ReferenceNumber { get; set; }
        public string Name { get; set; }
        public string ExtendedName { get; set; }
        public string Narrative1 { get; set; }
        public string Narrative2 { get; set; }
        public string SubAccount { get; set; }
        public string Currency { get; set; }
        public string TransactionNarrative { get; set; }

    }
}
