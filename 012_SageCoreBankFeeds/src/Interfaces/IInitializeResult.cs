/*
 * Declares the COM-visible outcome of initialisation: read-only key-refresh and onboarding flags
 * and signing key, plus a settable success flag and three message lists.
 */
using Sage.Core.BankFeeds.Models;
using System.Runtime.InteropServices;

namespace Sage.Core.BankFeeds.Interfaces
{
	[ComVisible(true)]
	public interface IInitializeResult
	{
		bool KeyRefreshed { get; }
		bool OnboardingRequired { get ; }
		string SigningKey { get; }
		bool Result { get; set; }
		StringList Messages { get; set; }
		StringList WarningMessages { get; set; }
		StringList ErrorMessages { get; set; }
		
	}
}
