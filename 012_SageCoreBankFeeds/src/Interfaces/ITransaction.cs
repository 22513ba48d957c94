/*
 * Declares a COM-visible bank transaction record: dates are carried as strings, the amount as a
 * double and the ID as an int, with several name and narrative text fields.
 */
using System.Runtime.InteropServices;

namespace Sage.Core.BankFeeds.Interfaces
{
  [ComVisible(true)]
  public interface ITransaction
  {
    string TransactionType { get; set; }

    string TransactionStatus { get; set; }

    string DatePosted { get; set; }

    string DateUserInitiated { get; set; }

    string DateFundsAvailable { get; set; }

    /// <summary>
    /// A double, so the amount is binary floating point rather than decimal.
    /// </summary>
    double TransactionAmount { get; set; }

    int TransactionId { get; set; }

    string CheckNum { get; set; }

    string ReferenceNumber { get; set; }

    string Name { get; set; }

    string ExtendedName { get; set; }

    string Narrative1 { get; set; }

    string Narrative2 { get; set; }

    string SubAccount { get; set; }

    string Currency { get; set; }

    string TransactionNarrative { get; set; }
  }
}
