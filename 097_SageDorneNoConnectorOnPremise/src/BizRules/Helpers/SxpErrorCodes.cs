/*
 * Error codes as compile-time string constants: one generic HTTP 403 code and two 403-10 variants.
 */
namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    public static class SxpErrorCodes
    {
        public const string GenericHttpForbidden = "HTTP-403";
        public const string NonAdminUserConnection = "403-10-3";
        public const string CallingPrincipalDoesNotExist = "403-10-2";
    }
}
