using System;
using brinoria.interficies;
using Newtonsoft.Json;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Written from its callers (DatosAdicionalesFactura._DatosReferenciasCatastrales): reads the
    /// JSON object into a DatosAdicionalesReferenciasCatastrales, since the property is typed by
    /// its interface. Writing keeps the default serialization.
    /// </summary>
    public class DatosAdicionalesReferenciasCatastralesConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IDatosReferenciasCatastrales);
        }

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            return serializer.Deserialize<DatosAdicionalesReferenciasCatastrales>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
