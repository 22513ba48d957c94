/*
 * Maps TipoEventoEnum to and from JSON by the names given in its XmlEnum attributes. Reading walks
 * every defined member and returns the first one whose attribute name equals the token text, or
 * throws. Writing emits that attribute name, or the member name when the member has none.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;

namespace gardenix.factucert.Negocio.Clases
{
    public class TipoEventoEnumConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(TipoEventoEnum);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null leaves Value null, so this line throws before any lookup.
            string value = reader.Value.ToString();

            foreach (var enumValue in Enum.GetValues(typeof(TipoEventoEnum)))
            {
                var xmlEnumAttribute = (XmlEnumAttribute[])enumValue.GetType()
                    .GetField(enumValue.ToString())
                    .GetCustomAttributes(typeof(XmlEnumAttribute), false);

                // The match needs the exact attribute text. Members with no XmlEnum attribute are
                // passed over.
                if (xmlEnumAttribute.Length > 0 && xmlEnumAttribute[0].Name == value)
                {
                    return enumValue;
                }
            }

            // Unmatched text, including a member name used without its attribute name, is rejected
            // here.
            throw new JsonSerializationException($"Unable to convert \"{value}\" to TipoEventoEnum.");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var enumValue = (TipoEventoEnum)value;

            // For a defined member, the field is found by its name and its XmlEnum attribute is
            // read.
            var xmlEnumAttribute = (XmlEnumAttribute[])enumValue.GetType()
                .GetField(enumValue.ToString())
                .GetCustomAttributes(typeof(XmlEnumAttribute), false);

            if (xmlEnumAttribute.Length > 0)
            {
                writer.WriteValue(xmlEnumAttribute[0].Name);
            }
            else
            {
                // This fallback is used only for members without an XmlEnum attribute.
                writer.WriteValue(enumValue.ToString());
            }
        }
    }
}
