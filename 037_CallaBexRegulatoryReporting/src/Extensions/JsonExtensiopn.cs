/*
 * Serializes data-contract objects to UTF-8 JSON and reads them back, using
 * DataContractJsonSerializer in both directions. Each direction builds the same settings, and
 * DatatimeFormat picks the DateTime pattern from the flag. A value written with one flag should
 * therefore be read with the same flag, or its dates will not parse.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace CallaBex.RegulatoryReporting.Extensions
{
    public static class JsonExtensiopn
    {
        public static string ToJsonString<T>(this T obj, bool tlDatatimeFormatUniversalAPI = false)
        {
            return Encoding.UTF8.GetString(obj.ToJsonBytes(tlDatatimeFormatUniversalAPI));
        }

        public static byte[] ToJsonBytes<T>(this T obj, bool tlDatatimeFormatUniversalAPI)
        {

            var settings = new DataContractJsonSerializerSettings
            {
                DateTimeFormat = new DateTimeFormat(DatatimeFormat(tlDatatimeFormatUniversalAPI))
            };
            using (var stream = new MemoryStream())
            {
                // Uses the runtime type rather than T, so a derived object is written with its own
                // contract. A null object throws here.
                new DataContractJsonSerializer(obj.GetType(), settings).WriteObject(stream, obj);
                return stream.ToArray();
            }
        }

        public static T JsonDeserialize<T>(this string jsonString, bool tlDatatimeFormatUniversalAPI = false)
        {
            return JsonDeserialize<T>(Encoding.UTF8.GetBytes(jsonString), tlDatatimeFormatUniversalAPI);
        }

        public static T JsonDeserialize<T>(this byte[] jsonBytes, bool tlDatatimeFormatUniversalAPI = false)
        {
            var settings = new DataContractJsonSerializerSettings
            {
                DateTimeFormat = new DateTimeFormat(DatatimeFormat(tlDatatimeFormatUniversalAPI))
            };
            using (MemoryStream stream = new MemoryStream(jsonBytes))
            {
                // Reads with typeof(T). JSON keys the contract does not declare are ignored, and
                // declared members absent from the JSON keep their default values.
                return (T)new DataContractJsonSerializer(typeof(T), settings).ReadObject(stream);
            }
        }

        /// <summary>
        /// When true, the pattern is dash-separated year-month-day. When false, the slashes are
        /// quoted so they stay a literal '/' rather than the culture's date separator. Only
        /// DateTime members are affected; dates held in string members are written as given.
        /// </summary>
        private static string DatatimeFormat(bool tlUniversalAPI)
        {
            if (tlUniversalAPI)
            {
                return "yyyy-MM-dd";
            }
            return "yyyy'/'MM'/'dd";
        }
    }
}
