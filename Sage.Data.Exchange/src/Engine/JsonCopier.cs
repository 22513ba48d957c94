using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Sage.Data.Exchange
{
	public static class JsonCopier
	{
		/// <summary>
		/// Copies the elements of the JSON array the reader stands before (or in) to the writer, one
		/// after the other, without the array's own brackets, so that several arrays merge into the
		/// one the writer has open. With a filter, only the elements it accepts are copied.
		/// </summary>
		public static void CopyArrayElements(JsonReader reader, JsonWriter writer, Func<JToken, bool> filter)
		{
			if (reader.TokenType == JsonToken.None)
				reader.Read();
			if (reader.TokenType != JsonToken.StartArray)
				throw new JsonReaderException("A JSON array was expected.");
			while (reader.Read() && reader.TokenType != JsonToken.EndArray)
			{
				JToken element = JToken.ReadFrom(reader);
				if (filter == null || filter(element))
					element.WriteTo(writer);
			}
		}
	}
}
