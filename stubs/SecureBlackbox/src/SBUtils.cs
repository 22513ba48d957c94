// Stand-in for the SecureBlackbox library (commercial, not on NuGet): the helper functions of its
// SBUtils, SBEncoding, SBRandom and SBHTTP* units that CallaBex.ERP.SignXAdES calls.
using System;
using System.Security.Cryptography;
using System.Text;

namespace SBUtils
{
    public static class __Global
    {
        /// <summary>
        /// Keeps the key the caller passes. This stand-in is not the licensed library and has no
        /// licence of its own to check.
        /// </summary>
        public static void SetLicenseKey(string key)
        {
            LicenseKey = key;
        }

        internal static string LicenseKey { get; private set; }

        /// <summary>
        /// One byte per character, the inverse of SBEncoding's byte strings.
        /// </summary>
        public static byte[] BytesOfString(string value)
        {
            return Encoding.GetEncoding(28591).GetBytes(value);
        }
    }
}

namespace SBEncoding
{
    public static class __Global
    {
        /// <summary>
        /// Decodes base64 into a string of one character per byte.
        /// </summary>
        public static string Base64DecodeString(string value)
        {
            return Encoding.GetEncoding(28591).GetString(Convert.FromBase64String(value));
        }
    }
}

namespace SBRandom
{
    public static class __Global
    {
        /// <summary>
        /// A random number from 0 to max - 1.
        /// </summary>
        public static int SBRndGenerate(int max)
        {
            byte[] bytes = new byte[4];
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(bytes);
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)max);
        }
    }
}

namespace SBHTTPCRL
{
    public static class __Global
    {
        /// <summary>
        /// Lets certificate validation fetch revocation lists over HTTP.
        /// </summary>
        public static void RegisterHTTPCRLRetrieverFactory()
        {
            SBCertValidator.TElX509CertificateValidator.OnlineCRL = true;
        }
    }
}

namespace SBHTTPOCSPClient
{
    public static class __Global
    {
        /// <summary>
        /// Lets certificate validation ask OCSP responders over HTTP.
        /// </summary>
        public static void RegisterHTTPOCSPClientFactory()
        {
            SBCertValidator.TElX509CertificateValidator.OnlineOCSP = true;
        }
    }
}

namespace SBHTTPCertRetriever
{
    public static class __Global
    {
        /// <summary>
        /// Lets certificate validation download missing issuer certificates over HTTP.
        /// </summary>
        public static void RegisterHTTPCertificateRetrieverFactory()
        {
            SBCertValidator.TElX509CertificateValidator.OnlineCertificates = true;
        }
    }
}
