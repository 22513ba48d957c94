using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Sage.Data.Exchange.Model
{
	/// <summary>
	/// The shape of an object: its properties and the one that is its key. Unless the schema names
	/// its own id, the key goes out as "id".
	/// </summary>
	public class ObjectSchema
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("properties")]
		public PropertySchema[] Properties { get; set; } = new PropertySchema[0];

		/// <summary>Raw name of the key property.</summary>
		[JsonProperty("key")]
		public string KeyName { get; set; }

		/// <summary>Name under which the key goes out, when not "id".</summary>
		[JsonProperty("idName")]
		public string IdName { get; set; }

		[JsonIgnore]
		public PropertySchema Key
		{
			get { return Properties.FirstOrDefault(p => p.RawName == KeyName); }
		}

		[JsonIgnore]
		public bool HasCustomIdName
		{
			get { return !string.IsNullOrEmpty(IdName); }
		}

		public object Clone()
		{
			var clone = (ObjectSchema)MemberwiseClone();
			clone.Properties = (PropertySchema[])Properties.Clone();
			return clone;
		}
	}

	/// <summary>
	/// A property of an object. A property with an Array is a field of the child rows of that array;
	/// the one marked IsArrayResult receives the whole array.
	/// </summary>
	public class PropertySchema
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>Column the value comes from; the name when not given.</summary>
		[JsonProperty("rawName")]
		public string RawName
		{
			get { return _rawName ?? Name; }
			set { _rawName = value; }
		}
		private string _rawName;

		[JsonProperty("array")]
		public string Array { get; set; }

		[JsonProperty("isArrayResult")]
		public bool IsArrayResult { get; set; }
	}

	public static class QueryPropertyHelper
	{
		/// <summary>
		/// Adds a property to the properties of a result row, and its output name (the key as "id"
		/// unless the schema names its own id) with its position to the index.
		/// </summary>
		public static void AddProperty(ObjectSchema schema, Dictionary<string, int> nameToIndex, ref int index, List<PropertySchema> properties, PropertySchema property, PropertySchema key)
		{
			properties.Add(property);
			string name = (ReferenceEquals(property, key) && !schema.HasCustomIdName) ? "id" : property.Name;
			nameToIndex[name] = index;
			index++;
		}
	}

	public static class JsonSerializerHelper
	{
		public static string Serialize(object value)
		{
			return JsonConvert.SerializeObject(value);
		}

		public static T Deserialize<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json);
		}
	}
}
