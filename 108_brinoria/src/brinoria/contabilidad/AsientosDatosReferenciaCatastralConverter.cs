using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.interficies;
using Newtonsoft.Json;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Written from its callers (DatosAdicionalesReferenciasCatastrales._Referencias): reads the
    /// JSON list of cadastral references into AsientosDatosReferenciaCatastral items, since the
    /// list is typed by its interface. Writing keeps the default serialization.
    /// </summary>
    public class AsientosDatosReferenciaCatastralConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(BindingList<IAsientosDatosReferenciaCatastral>);
        }

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            List<AsientosDatosReferenciaCatastral> loLista = serializer.Deserialize<List<AsientosDatosReferenciaCatastral>>(reader);
            return new BindingList<IAsientosDatosReferenciaCatastral>(loLista.Cast<IAsientosDatosReferenciaCatastral>().ToList());
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
