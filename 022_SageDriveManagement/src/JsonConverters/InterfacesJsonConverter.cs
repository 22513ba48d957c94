/*
 * Maps an interface to one concrete class when Json.NET reads JSON, so members typed as the
 * interface can be filled. Writing passes the value straight to the serializer.
 */
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Sage.DriveManagement.JsonConverters
{
    public class InterfacesJsonConverter : JsonConverter
    {
        protected Type _interfaceType;
        protected Type _classType;

        public InterfacesJsonConverter(Type interfaceType, Type classType)
        {
            _interfaceType = interfaceType;
            _classType = classType;
        }

        public override bool CanConvert(Type objectType)
        {
            bool result = false;

            // Matches the interface itself and any type implementing it, except the mapped class.
            if (objectType == _interfaceType)
                result = true;
            else if (objectType != _classType && objectType.GetInterfaces().Contains(_interfaceType))
                result = true;

            return result;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Leaving the mapped class out of CanConvert is what stops this call, made with the
            // same serializer, from being routed back here without end.
            return serializer.Deserialize(reader, _classType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }

    }
}
