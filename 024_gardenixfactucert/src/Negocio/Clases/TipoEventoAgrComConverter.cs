/*
 * Reads a JSON object bound to ITipoEventoAgrCom into a new TipoEventoAgrCom, filled by the
 * current serializer. Writing is not supported.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using CallaBex.Verifactu.Entities.ComModel.V1_0;

namespace gardenix.factucert.Negocio.Clases
{
    public class TipoEventoAgrComConverter : JsonConverter<ITipoEventoAgrCom>
    {
        public override ITipoEventoAgrCom ReadJson(JsonReader reader, Type objectType, ITipoEventoAgrCom existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A JSON null is not checked first, so JObject.Load throws on it.
            JObject jsonObject = JObject.Load(reader);
            var myValue = new TipoEventoAgrCom();
            // Forzar la deserialización del objeto como la clase concreta
            serializer.Populate(jsonObject.CreateReader(), myValue);
            // The returned object is always the concrete TipoEventoAgrCom, whatever objectType
            // asked for.
            return myValue;
        }

        public override void WriteJson(JsonWriter writer, ITipoEventoAgrCom value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
