// Written from its callers (Geolocalize.FromJson): no file held it.
using Newtonsoft.Json;

namespace brinoria.functions
{
    /// <summary>
    /// JSON settings of the geolocation answers: metadata properties and date strings are read as
    /// plain values.
    /// </summary>
    internal static class Converter
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
        };
    }
}
