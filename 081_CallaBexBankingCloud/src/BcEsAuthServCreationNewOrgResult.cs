/*
 * Flattens an onboarding result into a creation flag, organization id, signing key and single
 * error message, with all strings defaulting to empty.
 */
using Sage.Core.BankFeeds.Models;

namespace CallaBex.BankingCloud
{
    public class BcEsAuthServCreationNewOrgResult
    {
        public bool Created { get; set; }

        public string OrganizationId { get; set; } = string.Empty;

        public string SigningKey { get; set; } = string.Empty;

        public string ErrorMessage { get; set; } = string.Empty;

        public BcEsAuthServCreationNewOrgResult()
        {
        }

        public BcEsAuthServCreationNewOrgResult(OnboardingResult onboardingResult)
        {
            // A null source keeps those defaults, so Created stays false.
            if (onboardingResult == null) {
                return;
            }

            Created = onboardingResult.Created;
            OrganizationId = onboardingResult.OrgID;
            SigningKey = onboardingResult.SigningKey;
            // Only the first error message is kept.
            if (onboardingResult.ErrorMessages.Count > 0) {
                ErrorMessage = onboardingResult.ErrorMessages[0].ToString();
            }
        }
    }
}
