/*
 * Converts TipoAnomaliaEnum to and from JSON using the text in each member's XmlEnum attribute, so
 * JSON carries the same codes as the XML form. Reading scans all members by reflection for a
 * matching attribute name. Writing looks up the value's own attribute and falls back to the member
 * name.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace gardenix.factucert.Negocio.Clases
{
    using Newtonsoft.Json;
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;

    public class TipoAnomaliaEnumConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(TipoAnomaliaEnum);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The token is taken as text, so a number token 2 is compared as "2" with attribute
            // names, not with member values.
            string value = reader.Value.ToString();

            foreach (var enumValue in Enum.GetValues(typeof(TipoAnomaliaEnum)))
            {
                // GetValues yields only defined members, so GetField finds a field for each one.
                var xmlEnumAttribute = (XmlEnumAttribute[])enumValue.GetType()
                    .GetField(enumValue.ToString())
                    .GetCustomAttributes(typeof(XmlEnumAttribute), false);

                // The comparison is ordinal and case-sensitive. Members without XmlEnum are
                // skipped, so only attribute names match.
                if (xmlEnumAttribute.Length > 0 && xmlEnumAttribute[0].Name == value)
                {
                    return enumValue;
                }
            }

            // Any text that matches no attribute name ends here.
            throw new JsonSerializationException($"Unable to convert \"{value}\" to TipoAnomaliaEnum.");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // CanConvert admits only this enum, so the cast holds for values routed here.
            var enumValue = (TipoAnomaliaEnum)value;

            var xmlEnumAttribute = (XmlEnumAttribute[])enumValue.GetType()
                .GetField(enumValue.ToString())
                .GetCustomAttributes(typeof(XmlEnumAttribute), false);

            if (xmlEnumAttribute.Length > 0)
            {
                writer.WriteValue(xmlEnumAttribute[0].Name);
            }
            else
            {
                // Without an attribute, the C# member name is written.
                writer.WriteValue(enumValue.ToString());
            }
        }
    }
}
