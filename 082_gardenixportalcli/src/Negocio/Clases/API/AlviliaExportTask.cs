/*
 * Reads the status answer of an export task from JSON, including its nested autodespro result.
 * When Json.NET meets a target typed as IAlviliaExportTask, CanConvert selects this class, and
 * ReadJson registers the converters for the nested types before deserializing into the concrete
 * class. Fields hold defaults, so they keep them for any key the reply leaves out.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using gardenix.portalcli.Negocio.Interficies;

namespace gardenix.portalcli.Negocio.Clases.API
{
	/// <summary>
	/// Status of an export task, with its nested result. It also serves as the converter for
	/// IAlviliaExportTask.
	/// </summary>
	public class AlviliaExportTask : JsonConverter, IAlviliaExportTask
	{
		#region ## Propiedades

		private string _cTaskId = string.Empty;
		private string _cTaskStatus = string.Empty;
		/// <summary>
		/// Starts as an empty result, so a reply without task_result still leaves a non-null value.
		/// </summary>
		private IAlviliaTaskResult _oTaskResult = new AlviliaTaskResult();
		private List<AlviliaError> _lstDetalle = new List<AlviliaError>();
		private string _cMensajeError = string.Empty;

		[JsonProperty("task_id")]
        public string _TaskId { get => _cTaskId; set => _cTaskId = value; }
        [JsonProperty("task_status")]
        public string _TaskStatus { get => _cTaskStatus; set => _cTaskStatus = value; }
        /// <summary>
        /// Typed as the interface, so it needs the AlviliaTaskResult converter that ReadJson
        /// registers, because Json.NET cannot create an interface by itself.
        /// </summary>
        [JsonProperty("task_result")]
        public IAlviliaTaskResult _TaskResult { get => _oTaskResult; set => _oTaskResult = value; }
        [JsonProperty("detail")]
		public List<AlviliaError> _Detalle { get => _lstDetalle; set => _lstDetalle = value; }
		[JsonIgnore]
        public override bool CanRead => base.CanRead;
        [JsonIgnore]
        public override bool CanWrite => base.CanWrite;
		public string _MensajeError { get => _cMensajeError; set => _cMensajeError = value; }

		#endregion

		public AlviliaExportTask()
		{
		}

		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(IAlviliaExportTask);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			serializer.Converters.Add(new AlviliaError());
			serializer.Converters.Add(new AlviliaTaskResult());

			object oResult = new AlviliaExportTask();
			try
			{
				// Asks for the concrete type, which CanConvert rejects, so the default contract
				// runs instead of this converter again.
				oResult = serializer.Deserialize(reader, typeof(AlviliaExportTask));
			}
			catch (Exception loException)
			{
				// On failure the caller gets an empty AlviliaExportTask, and the message stays on
				// this converter.
				_MensajeError = loException.Message;
			}

			return oResult;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{			
		}

	}


}
