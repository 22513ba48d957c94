using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.interficies;
using Newtonsoft.Json;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Written from its callers (DatosAdicionalesFacturaExenta._SIIDesgloseExenciones): reads the
    /// JSON list of exemptions into ExencionesSII items, since the list is typed by its interface.
    /// Writing keeps the default serialization.
    /// </summary>
    public class ExencionesSIIConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(BindingList<IExencionesSII>);
        }

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            List<ExencionesSII> loLista = serializer.Deserialize<List<ExencionesSII>>(reader);
            return new BindingList<IExencionesSII>(loLista.Cast<IExencionesSII>().ToList());
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
