/*
 * Collects the HTTP header names the client uses, so each header has one spelling. Locale maps to
 * the standard Accept-Language header, and every header apart from Accept and Locale is a custom
 * X- header.
 */
namespace CallaBex.RegulatoryReporting.Constants
{
    public static class RequestHeaders
    {
        public const string Accept = "Accept";

        public const string Locale = "Accept-Language";

        public const string Signatory = "X-Signatory";

        public const string ApiUserId = "X-Api-User-ID";

        public const string BusinessId = "X-Business-ID";

        public const string CompanyId = "X-Company-ID";

        public const string Application = "X-Application";

        public const string ApplicationVersion = "X-Application-Version";

        public const string UserIp = "X-User-IP";

        public const string RequestId = "X-Request-ID";

        public const string ExecutionId = "X-Execution-ID";

        public const string SessionId = "X-Session-ID";

        /// <summary>
        /// HMACRequestMessageSignerV4 writes this header by its literal name, and its list of
        /// signed headers spells five of the names above literally, so a rename here does not reach
        /// it.
        /// </summary>
        public const string Signature = "X-Signature";

        public const string APIKey = "X-API-Key";
    }
}
