/*
 * Declares the COM-visible outcome of onboarding: read-only identifiers, signing key and admin
 * details, two creation flags, and a settable result flag with three message lists.
 */
using Sage.Core.BankFeeds.Models;
using System.Runtime.InteropServices;

namespace Sage.Core.BankFeeds.Interfaces
{
	[ComVisible(true)]
	public interface IOnboardingResult
	{
		string OrgID { get; }
		string ExternalID { get; }
		string CompanyID { get; }
		string SigningKey { get; }
		string AdminUserID { get; }
		string AdminEmail { get; }
		bool Created { get; }
		bool CompanyCreated { get; }
		bool Result { get; set; }
		StringList Messages { get; set; }
		StringList WarningMessages { get; set; }
		StringList ErrorMessages { get; set; }
	}
}
