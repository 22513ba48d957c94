using Newtonsoft.Json;

namespace Sage.O365Management.Classes.APIOperations.JsonConverters
{
    /// <summary>
    /// Extensions to manipulation of Json
    /// </summary>
    public static class JsonExtensions
    {
        /// <summary>
        /// Skips the Comments of a Json
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        public static JsonReader SkipComments(this JsonReader reader)
        {
            // Advances past consecutive comment tokens and stops on the first other token or when
            // the reader runs out. The same reader is returned.
            do
            {
            }
            while (reader.TokenType == JsonToken.Comment && reader.Read());
            return reader;
        }
    }
}
