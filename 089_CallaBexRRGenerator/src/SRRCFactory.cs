/*
 * Builds an RRClient whose endpoint, signatory and signing key come from an ApiInfoProvider for
 * the given report type and environment.
 */
using CallaBex.RegulatoryReporting;
using CallaBex.RegulatoryReporting.Enums;

namespace CallaBex.RRGenerator
{
    public class SRRCFactory
    {
        public RRClient CreateSRRCClient(string appName, string appVersion, string submissionReportType, RegulatoryReportingEnvironment mode)
        {
            return new RRClient(appName, appVersion, new ApiInfoProvider(submissionReportType, mode));
        }
    }
}
