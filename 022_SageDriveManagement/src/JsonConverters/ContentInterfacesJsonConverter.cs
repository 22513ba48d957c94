/*
 * Reads either a drive listing or a single item response into OneDriveContent, so callers always
 * get a list of IItem. A response with a "value" key is deserialized as a whole. Any other object
 * is read as one Item and wrapped in a one-element list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.DriveManagement.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sage.DriveManagement.JsonConverters
{
    public class ContentInterfacesJsonConverter : JsonConverter
    {
        private JsonSerializerSettings _settings = null;

        public ContentInterfacesJsonConverter()
        {
            // These private settings carry the IItem and IFrom converters, so members typed as
            // interfaces can be built. TypeNameHandling.None keeps type names in the JSON from
            // choosing classes.
            _settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None };
            _settings.Converters.Add(new ItemInterfacesJsonConverter());
            _settings.Converters.Add(new InterfacesJsonConverter(typeof(IFrom), typeof(From)));
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(OneDriveContent);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken jToken = JToken.Load(reader);

            object result = null;
            if (jToken["value"] != null)
                return Newtonsoft.Json.JsonConvert.DeserializeObject<OneDriveContent>(jToken.ToString(), _settings);

            result = new OneDriveContent();
            (result as OneDriveContent).Data = new List<IItem>();
            (((result as OneDriveContent).Data) as List<IItem>).Add(JsonConvert.DeserializeObject<Item>(jToken.ToString(), _settings));
            var content = result as OneDriveContent;
            if (content != null)
            {
                content.Data.Where(d => d.Type == "folder" || d.Type == "file" || d.Type == "album");
            }
            return content;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
