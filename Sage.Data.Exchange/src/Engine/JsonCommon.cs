using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Sage.Data.Exchange.Engine
{
	public static class JsonCommon
	{
		/// <summary>
		/// The connector sends object and array properties flattened to JSON text; this turns the
		/// named ones back into objects and arrays. Other properties, and text that is no JSON
		/// object or array, stay as they are.
		/// </summary>
		public static string UnflattenJson(string json, IEnumerable<string> propertiesToUnflatten)
		{
			JObject data = JObject.Parse(json);
			foreach (string name in propertiesToUnflatten)
			{
				JToken value = data[name];
				if (value == null || value.Type != JTokenType.String)
					continue;
				string text = value.Value<string>().Trim();
				if (text.StartsWith("{") || text.StartsWith("["))
					data[name] = JToken.Parse(text);
			}
			return data.ToString();
		}
	}
}
