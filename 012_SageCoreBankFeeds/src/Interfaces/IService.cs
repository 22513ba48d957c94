/*
 * Declares the COM entry points of the bank feed service: initialisation, onboarding, bank account
 * setup, reauthorisation, key refresh, deletion, and fetching transactions by an index range.
 */
using Sage.BankingCloud.Client.Interfaces;
using Sage.Core.BankFeeds.Models;
using System.Runtime.InteropServices;

namespace Sage.Core.BankFeeds.Interfaces
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IService
	{
		InitializeResult Initialize(CompanyInfo CompanyInformation, ApplicationInfo AppInformation, string SigningKey, string OrganisationId, string CompanyId, string AdminUserId, string BankAccountId);

		OnboardingResult Onboarding(string AdminEmail);

		BankAccountResult SetupBankingAccount(string TransactionDate);

		BankAccountResult ReauthBankingAccount();

		BankAccountResult KeyRefresh();

		BankAccountResult DeleteBankAccount();

		TransactionsResult GetTransactions(int StartIndex, int EndIndex);

	}
}
