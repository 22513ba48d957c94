/*
 * Two models that turn themselves into compact hint strings. ToString serializes the instance to
 * JSON with Json.NET, then encodes that text: base32 for the connect hint and base64 for the SXS
 * hint. Each '=' is then swapped for '~'. Every property is JsonRequired, so a null value fails
 * Json.NET's required check. The connect model starts with an empty role list so there is always a
 * list to write.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ContextHintConnectModel
    {
        private const string Base32Chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
        
        /// <summary>
        /// Writes each char as at least eight binary digits, then reads the digits back five at a
        /// time as indexes into Base32Chars. It appends one '=' per zero bit added to the final
        /// group. For "A", 01000001 splits into 01000 (8, 'I') and 001, which is padded to 00100
        /// (4, 'E'), giving "IE==".
        /// </summary>
        private static string Base32Encode(string value)
        {
            var pad = 0;

            // Empty input throws the same ArgumentNullException as null.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(nameof(value));
            }

            var sb = new StringBuilder();

            foreach (var c in value)
            {
                sb.Append(Convert.ToString(c, 2).PadLeft(8, '0'));
            }

            var encoded = string.Empty;

            for (int i = 0; i < sb.Length; i += 5)
            {
                var sub = sb.ToString().Substring(i, Math.Min(5, sb.Length - i));

                if (sub.Length < 5)
                {
                    pad = 5 - sub.Length;
                    sub += new string('0', pad); // Pad it back out to 5 chars
                }

                encoded += Base32Chars[Convert.ToInt32(sub, 2)]; // Convert each 5 chars into value and get the base32 char;
            }

            if (pad > 0)
            {
                encoded += new string('=', pad); // "=" is used to denote end of array
            }

            return encoded;
        }

        public ContextHintConnectModel()
        {
            RoleIds = new List<string>();
        }
        /// <summary>
        /// The "IE==" result of the encoder becomes "IE~~" here.
        /// </summary>
        public override string ToString()
        {
            return Base32Encode(JsonConvert.SerializeObject(this))?.Replace("=","~") ?? string.Empty;
        }

        [JsonProperty(nameof(BusinessId), NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string BusinessId { get; set; }

        [JsonProperty(nameof(TenantId), NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string TenantId { get; set; }

        [JsonProperty(nameof(RoleIds), NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public List<string> RoleIds { get; set; }

        [JsonProperty(nameof(OwnerEmailHint), NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string OwnerEmailHint { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class ContextHintSXSModel
    {
        private static string Base64Encode(string value)
        {

            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(nameof(value));
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

        /// <summary>
        /// Returns base64 of the UTF-8 JSON with '=' padding turned into '~'. Serialized JSON
        /// always has at least braces, so the empty-input throw is not reached from here.
        /// </summary>
        public override string ToString()
        {
            return Base64Encode(JsonConvert.SerializeObject(this))?.Replace("=", "~") ?? string.Empty;


        }

        [JsonProperty(nameof(BusinessId), NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string BusinessId { get; set; }
    }
}
