/*
 * String keys naming three kinds of report URL: navigation, polling and token.
 */
namespace CallaBex.RegulatoryReporting.Constants
{
    public static class ReportUrlTypes
    {
        public const string NAVIGATE_TO_URL = "NAVIGATE-TO-URL";
        public const string POLLING_URL = "POLLING-URL";
        public const string TOKEN_URL = "TOKEN-URL";
    }
}
