/*
 * Declares the COM-visible result of a bank account operation: a read-only account ID and signing
 * key, plus a settable date, a created flag, three message lists and four untyped object values.
 */
using Sage.Core.BankFeeds.Models;
using System.Runtime.InteropServices;

namespace Sage.Core.BankFeeds.Interfaces
{
	[ComVisible(true)]
	public interface IBankAccountResult
	{
		string BankAccountID { get; }
		string SigningKey { get ; }
		string TransactionDate { get; set; }
		StringList Messages { get; set; }
		StringList WarningMessages { get; set; }
		StringList ErrorMessages { get; set; }
		bool Created { get; set; }
		object OrganizationFieldOrObjectValue { get; set; }
		object BankAccountFieldOrObjectValue { get; set; }
		object BankFieldOrObjectValue { get; set; }
		object CompanyFieldOrObjectValue { get; set; }

	}
}
