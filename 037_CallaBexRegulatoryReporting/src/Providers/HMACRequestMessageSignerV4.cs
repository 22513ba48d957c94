/*
 * Signs a request by building a canonical string and attaching its signature as the X-Signature
 * header. The string joins, with '&': the HTTP method; each listed header that is present with a
 * non-empty first value, as a lower-case name and escaped value; the escaped URL without its
 * query; the Base64 UTF-8 body when non-empty; and each query pair. Changing the order or the
 * encoding of any part changes every signature.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CallaBex.RegulatoryReporting.Extensions;
using CallaBex.RegulatoryReporting.Interfaces;

namespace CallaBex.RegulatoryReporting.Providers
{
    public class HMACRequestMessageSignerV4 : IRequestMessageSigner
    {
        private readonly ICryptoProvider _crpytoProvider;
        /// <summary>
        /// Fixed order of the headers in the signed string. Headers not listed are not signed, and
        /// listed ones count only if they are set before SignAsync runs.
        /// </summary>
        private static readonly string[] SignableHeaders = {
            "X-Api-User-ID", 
            "X-Business-ID", 
            "X-Company-ID", 
            "X-Request-ID", 
            "X-Session-ID"
        };

        public HMACRequestMessageSignerV4(ICryptoProvider crpytoProvider)
        {
            _crpytoProvider = crpytoProvider;
        }

        public async Task SignAsync(HttpRequestMessage request)
        {
            var toSign = new StringBuilder(request.Method.Method);
            foreach (var headerName in SignableHeaders)
            {
                if (request.Headers.TryGetValues(headerName, out var values))
                {
                    var value = values.FirstOrDefault();
                    if (value.NotNullNorEmpty())
                    {
                        toSign.Append("&" + headerName.ToLower() + "=" + Uri.EscapeDataString(value));
                    }
                }
            }

            // GetLeftPart(Path) keeps scheme, host, port and path and drops the query, which is
            // appended separately below.
            toSign.Append("&" + Uri.EscapeDataString(request.RequestUri.GetLeftPart(UriPartial.Path)));

            if (request.Content != null)
            {
                var bodyContent = await request.Content.ReadAsStringAsync();
                if (bodyContent.NotNullNorEmpty())
                {
                    var base64Body = Encoding.UTF8.GetBytes(bodyContent).ToBase64String();
                    toSign.Append("&body=" + base64Body);
                }
            }

            if (request.RequestUri.Query.NotNullNorEmpty())
            {
                foreach (var param in request.RequestUri.Query.Split('&'))
                {
                    var components = param.Split('=');
                    // The name is appended as it appears. A pair with no '=' is signed with an
                    // empty value.
                    toSign.Append("&" + components[0] + "=" + Uri.EscapeDataString(components.Length > 1 ? components[1] : string.Empty));
                }
            }

            // Signs through the provider's SHA-256 path and Base64-encodes the result. Headers.Add
            // appends, so signing the same request twice leaves two X-Signature values.
            request.Headers.Add("X-Signature", await _crpytoProvider.SignString256Async(toSign.ToString()));
        }
    }
}
