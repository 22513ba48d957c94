/*
 * Turns a JSON object bound to IIDFacturaExpedidaHuellaCom into a new IDFacturaExpedidaHuellaCom,
 * using the same serializer to copy the properties so that its settings and other converters still
 * apply. Writing is not handled and throws.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using  CallaBex.Verifactu.Entities.ComModel.V1_0;


namespace gardenix.factucert.Negocio.Clases
{
    public class IDFacturaExpedidaHuellaComConverter : JsonConverter<IIDFacturaExpedidaHuellaCom>
    {
        public override IIDFacturaExpedidaHuellaCom ReadJson(JsonReader reader, Type objectType, IIDFacturaExpedidaHuellaCom existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Returning null for a JSON null keeps JObject.Load from being called on a token that
            // is not an object.
            if (reader.TokenType == JsonToken.Null) return null;
            JObject jsonObject = JObject.Load(reader);
            var myValue = new IDFacturaExpedidaHuellaCom();
            // Forzar la deserialización del objeto como la clase concreta
            serializer.Populate(jsonObject.CreateReader(), myValue);
            return myValue;
        }

        public override void WriteJson(JsonWriter writer, IIDFacturaExpedidaHuellaCom value, JsonSerializer serializer)
        {
            // Only reading is handled.
            throw new NotSupportedException();
        }
    }
}
