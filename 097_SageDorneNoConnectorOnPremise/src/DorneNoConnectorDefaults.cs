/*
 * Connector defaults as const fields, so callers get the values built in when they compile.
 */
namespace Sage.DorneNo.Connector.OnPremise
{
    public static class DorneNoConnectorDefaults
    {
        public const bool KeepSessionOpenedWebView2 = true;

        public const int PostProvisionAccountDelayMilliseconds = 5000;

        public const int PostProvisionForbiddenRetryAttempts = 2;
    }
}
