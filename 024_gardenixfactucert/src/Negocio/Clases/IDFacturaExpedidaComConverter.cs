/*
 * Lets Json.NET read a property typed as the IIDFacturaExpedidaCom interface by creating an
 * IDFacturaExpedidaCom and filling it from the JSON object, since an interface cannot be created
 * directly. Only reading is handled; writing throws.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using CallaBex.Verifactu.Entities.ComModel.V1_0;

namespace gardenix.factucert.Negocio.Clases
{
    public class IDFacturaExpedidaComConverter : JsonConverter<IIDFacturaExpedidaCom>
    {
        public override IIDFacturaExpedidaCom ReadJson(JsonReader reader, Type objectType, IIDFacturaExpedidaCom existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A JSON null gives null here, before JObject.Load, which accepts only an object
            // token.
            if (reader.TokenType == JsonToken.Null)
                return null;
            // The whole object is buffered so Populate can get a new reader that starts at that
            // object.
            JObject jsonObject = JObject.Load(reader);
            var myValue = new IDFacturaExpedidaCom();
            // Forzar la deserialización del objeto como la clase concreta
            serializer.Populate(jsonObject.CreateReader(), myValue);
            return myValue;
        }

        public override void WriteJson(JsonWriter writer, IIDFacturaExpedidaCom value, JsonSerializer serializer)
        {
            // Serializing through this converter always fails.
            throw new NotSupportedException();
        }
    }
}
