/*
 * Gives IRegEventoCom a concrete target by building a RegEventoCom and letting the serializer fill
 * it from the buffered JSON object. Writing throws.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using CallaBex.Verifactu.Entities.ComModel.V1_0;

namespace gardenix.factucert.Negocio.Clases
{
    public class RegEventoComConverter : JsonConverter<IRegEventoCom>
    {
        public override IRegEventoCom ReadJson(JsonReader reader, Type objectType, IRegEventoCom existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // There is no null check, so a JSON null reaches JObject.Load, which throws because
            // the token is not an object.
            JObject jsonObject = JObject.Load(reader);
            // Any existingValue is ignored; every read makes a new instance.
            var myValue = new RegEventoCom();
            // Forzar la deserialización del objeto como la clase concreta
            serializer.Populate(jsonObject.CreateReader(), myValue);
            return myValue;
        }

        public override void WriteJson(JsonWriter writer, IRegEventoCom value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
