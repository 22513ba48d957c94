using Microsoft.OData.Edm;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Sage.O365Management.Classes.APIOperations.JsonConverters
{
    /// <summary>
    /// Implementation of a Converter of date (EdmDate) for Json.Net
    /// </summary>
    public class EdmDateConverter : DateTimeConverterBase
    {
        /// <summary>
        /// Determines whether this instance can convert the specified object type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>true if the type in question can be converted.</returns>
        public override bool CanConvert(Type objectType)
        {
            // Accepts both Date and Date?, so nullable properties use this converter too.
            return (Nullable.GetUnderlyingType(objectType) ?? objectType) == typeof(Date);
        }

        /// <summary>
        /// Reads the json with date.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value.</param>
        /// <param name="serializer">The serializer.</param>
        /// <returns></returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Comment tokens before the value are skipped first, and a JSON null yields null.
            if (reader.SkipComments().TokenType == JsonToken.Null)
                return null;

            // Expects text that Date.Parse accepts, such as "2019-03-07". Unparsable text makes
            // Date.Parse throw.
            string certainDate = reader.Value.ToString();
            return Date.Parse(certainDate);
        }

        /// <summary>
        /// Writes the json with date.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Built by hand as zero-padded yyyy-MM-dd, so the output never depends on culture.
            // Year 7, month 3, day 9 gives "0007-03-09".
            string date = ((Date)value).Year.ToString("D4");
            date += "-";
            date += ((Date)value).Month.ToString("D2");
            date += "-";
            date += ((Date)value).Day.ToString("D2");
            writer.WriteValue(date);
        }
    }
}
