using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using gardenix.portalcli.Negocio.Interficies;


namespace gardenix.portalcli.Negocio.Clases.API
{
	/// <summary>
	/// One validation error entry from a detail list: loc is the path of the failing field, msg the
	/// text and type the error kind.
	/// </summary>
	public class AlviliaError : JsonConverter, IAlviliaError
	{
		#region ## Propiedades

		[JsonProperty("loc")]
		public List<string> _Loc { get; set; }
		[JsonProperty("msg")]
		public string _Message { get; set; }
		[JsonProperty("type")]
		public string _Type { get; set; }
		[JsonIgnore]
		public override bool CanRead => base.CanRead;
		[JsonIgnore]
		public override bool CanWrite => base.CanWrite;

		public string _MensajeError { get; set; }

		#endregion

		public AlviliaError()
		{
		}

		public override bool CanConvert(Type objectType)
		{
			// Matches only IAlviliaError, which keeps the inner Deserialize of the concrete class
			// from recursing.
			return objectType == typeof(IAlviliaError);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			object oResult = new AlviliaError();
			try
			{
				oResult = serializer.Deserialize(reader, typeof(AlviliaError));
			}
			catch (Exception loException)
			{
				// The error text stays on the converter instance, and an empty AlviliaError is
				// returned.
				_MensajeError = loException.Message;
			}

			return oResult;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{		
		}
	}
}
