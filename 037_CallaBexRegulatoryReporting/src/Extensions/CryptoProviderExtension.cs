using CallaBex.RegulatoryReporting.Interfaces;
using System;
using System.Text;
using System.Threading.Tasks;

namespace CallaBex.RegulatoryReporting.Extensions
{
    /// <summary>
    /// UTF-8 encodes the text, signs it and returns the signature as Base64.
    /// </summary>
    public static class CryptoProviderExtension
    {
        /// <summary>
        /// This method signs a plain text using the <see cref="Encoding.UTF8"/>
        /// and returns a signed base64 encoded <see cref="String"/>.
        /// </summary>
        /// <param name="data">The <see cref="String"/> to sign.</param>
        public static async Task<String> SignStringAsync(this ICryptoProvider cryptoProvider, String data)
        {
            // Uses the SHA1 signing path.
            return Convert.ToBase64String(await cryptoProvider.SignDataAsync(Encoding.UTF8.GetBytes(data)));
        }

        /// <summary>
        /// Uses the SHA256 signing path; this is the one the V4 request signer calls.
        /// </summary>
        public static async Task<string> SignString256Async(this ICryptoProvider cryptoProvider, string data)
        {
            return Convert.ToBase64String(await cryptoProvider.SignData256Async(Encoding.UTF8.GetBytes(data)));
        }
    }
}
