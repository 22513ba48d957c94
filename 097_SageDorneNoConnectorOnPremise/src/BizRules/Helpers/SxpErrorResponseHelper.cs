using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.Exceptions;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    /// <summary>
    /// Detects known SXP error codes inside non-success HTTP responses and throws a typed
    /// <see cref="SxpApiException"/> so that callers can act on specific outcomes.
    /// </summary>
    /// <remarks>
    /// Designed to be placed before <c>EnsureSuccessStatusCode()</c> on the relevant endpoints.
    /// It reads the response content non-destructively and tolerates non-JSON responses by falling
    /// back to a no-op so existing error handling continues to work for HTML bodies (e.g. 502 gateway
    /// errors), throttling responses, etc.
    /// </remarks>
    public static class SxpErrorResponseHelper
    {
        /// <summary>
        /// If <paramref name="response"/> contains a known SXP <c>code</c> in its JSON body, throws
        /// <see cref="SxpApiException"/>. Otherwise returns silently, letting the caller continue
        /// with its existing flow (typically <c>response.EnsureSuccessStatusCode()</c>).
        /// </summary>
        public static async Task ThrowIfKnownSxpError(HttpResponseMessage response)
        {
            // A missing response or missing content means there is nothing to inspect, so the
            // caller's normal handling continues.
            if (response?.Content == null)
            {
                return;
            }

            string body;
            try
            {
                // Reading the body may consume it for later readers unless the content is
                // buffered.
                body = await response.Content.ReadAsStringAsync();
            }
            catch
            {
                // Any read failure is swallowed so this check can never replace the caller's own
                // error path.
                return;
            }

            if (string.IsNullOrWhiteSpace(body))
            {
                return;
            }

            SxpErrorResponse parsed;
            try
            {
                parsed = JsonConvert.DeserializeObject<SxpErrorResponse>(body);
            }
            catch
            {
                return; // not a JSON body we can parse; let caller's existing handling kick in
            }

            // A JSON body without a code, such as an unrelated error shape, is treated as unknown.
            if (parsed == null || string.IsNullOrWhiteSpace(parsed.Code))
            {
                return;
            }

            if (!IsKnownErrorCode(parsed.Code))
            {
                return; // unknown code → leave behaviour unchanged
            }

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(ThrowIfKnownSxpError)), $"Recognized SXP error code: {parsed.Code}. Body: {body}");

            // Owner details are optional and pass through as null when the body omits them.
            throw new SxpApiException(
                parsed.Code,
                response.StatusCode,
                $"SXP API error: {parsed.Code}",
                parsed.OwnerDetails?.FirstName,
                parsed.OwnerDetails?.LastName,
                parsed.OwnerDetails?.Email);
        }

        /// <summary>
        /// Central registry of SXP error codes the connector currently understands. When a new
        /// flow needs to recognise another code, add it here so all endpoints benefit uniformly.
        /// </summary>
        private static bool IsKnownErrorCode(string errorCode)
        {
            // Matching is exact and case-sensitive, so a code with extra whitespace is not
            // recognised.
            return errorCode == "403-10-3"
                || errorCode == "403-10-2";
        }
    }
}
