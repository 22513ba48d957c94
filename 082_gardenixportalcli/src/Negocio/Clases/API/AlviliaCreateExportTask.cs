using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using gardenix.portalcli.Negocio.Interficies;

namespace gardenix.portalcli.Negocio.Clases.API
{
	/// <summary>
	/// Answer to the create-export-task call. It also acts as the converter for
	/// IAlviliaCreateExportTask, so an interface-typed target can be deserialized into this class.
	/// </summary>
	public class AlviliaCreateExportTask : JsonConverter, IAlviliaCreateExportTask
	{
		#region ## Propiedades

		private string _cTaskId = string.Empty;
		private string _cURL = string.Empty;
		/// <summary>
		/// 3600 is kept when the response carries no expires_in value.
		/// </summary>
		private int _nExpiresIn = 3600;
		private List<AlviliaError> _lstDetalle = new List<AlviliaError>();
		private string _cMensajeError = string.Empty;

        [JsonProperty("task_id")]
        public string _TaskId { get => _cTaskId; set => _cTaskId = value; }
        [JsonProperty("upload_url")]
        public string _URL { get => _cURL; set => _cURL = value; }
        [JsonProperty("expires_in")]
        public int _ExpiresIn { get => _nExpiresIn; set => _nExpiresIn = value; }
		[JsonProperty("detail")]
		public List<AlviliaError> _Detalle { get => _lstDetalle; set => _lstDetalle = value; }
		[JsonIgnore]
        public override bool CanRead => base.CanRead;
        [JsonIgnore]
        public override bool CanWrite => base.CanWrite;

		/// <summary>
		/// Has no JsonProperty, so it is filled only by ReadJson when deserialization throws.
		/// </summary>
		public string _MensajeError { get => _cMensajeError; set => _cMensajeError = value; }

		#endregion

		public AlviliaCreateExportTask()
		{
		}

		public override bool CanConvert(Type objectType)
		{
			// Matches only the interface type, not the concrete class, so the inner Deserialize
			// call does not loop back into this converter.
			return objectType == typeof(IAlviliaCreateExportTask);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			// Adds a new AlviliaError converter to the shared serializer on every read, so the
			// Converters list grows by one each call.
			serializer.Converters.Add(new AlviliaError());

			object oResult = new AlviliaCreateExportTask();
			try
			{
				oResult = serializer.Deserialize(reader, typeof(AlviliaCreateExportTask));
			}
			catch (Exception loException)
			{
				// The message goes on this converter instance, not on the returned object; the
				// caller then gets an empty default task.
				_MensajeError = loException.Message;
			}

			return oResult;
		}

		/// <summary>
		/// Writing is a no-op, so these objects cannot be serialized back through this converter.
		/// </summary>
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{		
		}


	}
}
