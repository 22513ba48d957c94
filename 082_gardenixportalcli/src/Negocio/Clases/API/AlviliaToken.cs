/*
 * Reads the portal's login token answer from JSON. When a target is typed as IAlviliaToken,
 * CanConvert picks this class and ReadJson deserializes into the concrete type. Fields start with
 * defaults, so keys missing from the reply keep them, and a failed parse returns an empty token
 * while the error text stays on the converter.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using gardenix.portalcli.Negocio.Interficies;

namespace gardenix.portalcli.Negocio.Clases.API
{
	/// <summary>
	/// Login token answer from the portal. It also acts as the converter for IAlviliaToken.
	/// </summary>
	public class AlviliaToken : JsonConverter, IAlviliaToken
	{
		#region ## Propiedades

		private string _cAcces = string.Empty;
		private string _cRefresh = string.Empty;
		/// <summary>
		/// Bearer and 7200 are kept whenever token_type or expires_in is absent from the reply.
		/// </summary>
		private string _cType = "Bearer";
		private int _nExpiresIn = 7200;
		/// <summary>
		/// Empty by default, so callers can read the detail entries without a null check when the
		/// key is missing.
		/// </summary>
		private List<AlviliaError> _lstDetalle = new List<AlviliaError>();
		private string _cMensajeError = string.Empty;

		[JsonProperty("access_token")]
        public string _Access { get => _cAcces; set => _cAcces = value; }
        [JsonProperty("refresh_token")]
        public string _Refresh { get => _cRefresh; set => _cRefresh = value; }
        [JsonProperty("token_type")]
        public string _Type { get => _cType; set => _cType = value; }
        [JsonProperty("expires_in")]
        public int _ExpiresIn { get => _nExpiresIn; set => _nExpiresIn = value; }
		[JsonProperty("detail")]
		public List<AlviliaError> _Detalle { get => _lstDetalle; set => _lstDetalle = value; }
		[JsonIgnore]
        public override bool CanRead => base.CanRead;
        [JsonIgnore]
        public override bool CanWrite => base.CanWrite;

		public string _MensajeError { get => _cMensajeError; set => _cMensajeError = value; }

		#endregion

		public AlviliaToken()
		{
		}

		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(IAlviliaToken);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			// Every read registers one more AlviliaError converter on the shared serializer.
			serializer.Converters.Add(new AlviliaError());
			
			object oResult = new AlviliaToken();
			try
			{
				// CanConvert does not match the concrete type, so this call does not re-enter
				// ReadJson.
				oResult = serializer.Deserialize(reader, typeof(AlviliaToken));
			}
			catch (Exception loException)
			{
				_MensajeError = loException.Message;
			}

			return oResult;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
		}
	}
}
