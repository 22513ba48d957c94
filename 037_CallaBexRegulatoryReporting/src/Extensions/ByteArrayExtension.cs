/*
 * Two byte-array helpers: standard Base64 encoding, and formatting each byte and joining the
 * results.
 */
using System;
using System.Text;

namespace CallaBex.RegulatoryReporting.Extensions
{
    public static class ByteArrayExtension
    {
        public static string ToBase64String(this byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Formats every byte with the given numeric format and joins them with no separator, so
        /// {0x0A, 0xFF} with "x2" gives "0aff". An empty array returns an empty string.
        /// </summary>
        public static string ToString(this byte[] bytes, string format)
        {
            if (bytes.Length == 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();

            foreach (byte b in bytes)
            {
                sb.Append(b.ToString(format));
            }

            return sb.ToString();
        }
    }
}
