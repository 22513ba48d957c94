/*
 * Carries the outcome of onboarding: whether the organisation and company were created, their
 * identifiers, the signing key and admin user details, plus BaseResult's messages and success
 * flag. All strings start empty, so unset values read as empty, not null.
 */
using System.Runtime.InteropServices;
using Sage.Core.BankFeeds.Interfaces;
namespace Sage.Core.BankFeeds.Models
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IOnboardingResult))]
    public class OnboardingResult : BaseResult, IOnboardingResult
    {
        public bool Created { get; set; }
        public string OrgID { get; set; } = string.Empty;
        public string ExternalID { get; set; } = string.Empty;
        public string CompanyID { get; set; } = string.Empty;
        public string SigningKey { get; set; } = string.Empty;
        public string AdminUserID { get; set; } = string.Empty;
        public string AdminEmail { get; set; } = string.Empty;
        public bool CompanyCreated { get; set; }
    }
}
