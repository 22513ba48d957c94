using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.DriveManagement.Interfaces;
using System;

namespace Sage.DriveManagement.JsonConverters
{
    public class ItemInterfacesJsonConverter : InterfacesJsonConverter
    {
        private TypeValueInterceptor typeInterceptor;

        public ItemInterfacesJsonConverter()
            : base(typeof(IItem), typeof(Item))
        {
            typeInterceptor = new TypeValueInterceptor();
        }

        /// <summary>
        /// Item itself is read here too, so its Type is filled in from the facet keys. ReadJson
        /// does not call back into this converter.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == _classType || base.CanConvert(objectType);
        }

        /// <summary>
        /// The token is buffered so it can be read twice: once to build the Item and once to
        /// inspect its facet keys.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken jToken = JToken.Load(reader);
            // This uses default global settings, not the calling serializer, so converters on that
            // serializer do not apply inside the item.
            var result = JsonConvert.DeserializeObject(jToken.ToString(), _classType);
            typeInterceptor.Intercept(jToken, result, _classType);
            return result;
        }
    }
}
