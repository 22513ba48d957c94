/*
 * Reads the autodespro result and status strings nested in an export task. CanConvert matches only
 * IAlviliaTaskResult, so AlviliaExportTask registers an instance of this class to fill its
 * interface-typed property.
 */
using System;

using Newtonsoft.Json;

using gardenix.portalcli.Negocio.Interficies;

namespace gardenix.portalcli.Negocio.Clases.API
{
	/// <summary>
	/// The autodespro result and status inside a task. It also acts as the converter for
	/// IAlviliaTaskResult.
	/// </summary>
	public class AlviliaTaskResult : JsonConverter, IAlviliaTaskResult
	{
		#region ## Propiedades

		[JsonProperty("autodespro_result")]
		public string _Result { get; set; }
		[JsonProperty("autodespro_status")]
		public string _Status { get; set; }
		[JsonIgnore]
		public override bool CanRead => base.CanRead;
		[JsonIgnore]
		public override bool CanWrite => base.CanWrite;

		public string _MensajeError { get; set; }

		#endregion

		public AlviliaTaskResult()
		{
		}

		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(IAlviliaTaskResult);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			object oResult = new AlviliaTaskResult();
			try
			{
				// Requests the concrete class, which this converter does not claim, so the call
				// uses default deserialization rather than recursing.
				oResult = serializer.Deserialize(reader, typeof(AlviliaTaskResult));
			}
			catch (Exception loException)
			{
				// A failed parse returns the empty instance created above, with both strings null.
				_MensajeError = loException.Message;
			}

			return oResult;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
		}
	}
}
