/*
 * Matching rule that accepts every method, so a policy using it matches wherever its other rules
 * match.
 */
using System.Reflection;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace CallaBex.SII.Domain.Services.UnityLocator.MatchingRules
{
    public class AnyMatchingRule : IMatchingRule
    {
        #region IMatchingRule Members

        public bool Matches(MethodBase member)
        {
            return true;
        }

        #endregion
    }
}
