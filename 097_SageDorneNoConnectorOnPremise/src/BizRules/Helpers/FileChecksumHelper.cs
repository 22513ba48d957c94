/*
 * Streams a file through SHA-256 and returns 64 lowercase hex characters. The file stream and the
 * hasher are disposed on exit, and errors from opening the file reach the caller unchanged.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
 

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    public static class FileChecksumHelper
    {
        public static string CalculateSHA256(string filePath)
        {
            using (var stream = System.IO.File.OpenRead(filePath))
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(stream);
                var sb = new StringBuilder();

                foreach (var b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }

                return sb.ToString();
            }
        }
    }
}
