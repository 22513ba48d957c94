/*
 * Matching rule that allows tracing only when the trace assembly named in TraceVersionValidator
 * passes AssemblyVersionValidator's check. The validator is created and validated on first access
 * and kept in a static field, so the same outcome is shared by every instance and every matched
 * method afterwards.
 */
using System.Reflection;
using Microsoft.Practices.Unity.InterceptionExtension;
using CallaBex.SII.Domain.Services.Validators;

namespace CallaBex.SII.Domain.Services.UnityLocator.MatchingRules
{
    public class VersionTraceMatchingRule : IMatchingRule
    {
        private static IValidator _traceVersionValidator;

        public static IValidator TraceVersionValidator
        {
            get
            {
                if (_traceVersionValidator == null)
                {
                    _traceVersionValidator =
                        new AssemblyVersionValidator
                            ("Sage.Trace, Version=1.0.0.0, Culture=neutral, PublicKeyToken=96ae376547cf7c42");

                    _traceVersionValidator.Validate();
                }
                return _traceVersionValidator;
            }
        }

        #region IMatchingRule Members

        public bool Matches(MethodBase member)
        {
            return TraceVersionValidator.IsValid;
        }

        #endregion
    }
}
