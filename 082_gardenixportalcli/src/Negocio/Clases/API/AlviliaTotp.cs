using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using gardenix.portalcli.Negocio.Interficies;

namespace gardenix.portalcli.Negocio.Clases.API
{
	/// <summary>
	/// One-time code answer, holding the code and the portal URL to open with it. It also acts as
	/// the converter for IAlviliaTotp.
	/// </summary>
	public class AlviliaTotp : JsonConverter, IAlviliaTotp
	{
		#region ## Propiedades

		private string _cTotp = string.Empty;
		private string _cURL = string.Empty;
		/// <summary>
		/// When expires_in is missing, the code is assumed to last 60 seconds.
		/// </summary>
		private int _nExpiresIn = 60;
		private List<AlviliaError> _lstDetalle = new List<AlviliaError>();
		private string _cMensajeError = string.Empty;

		[JsonProperty("totp")]
        public string _Totp { get => _cTotp; set => _cTotp = value; }
        [JsonProperty("consultancy_url")]
        public string _URL { get => _cURL; set => _cURL = value; }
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

		public AlviliaTotp()
		{
		}

		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(IAlviliaTotp);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			// Registers another AlviliaError converter on each read, so the detail list can be
			// filled.
			serializer.Converters.Add(new AlviliaError());

			object oResult = new AlviliaTotp();
			try
			{
				oResult = serializer.Deserialize(reader, typeof(AlviliaTotp));
			}
			catch (Exception loException)
			{
				// On a parse error an empty AlviliaTotp is returned, and the message is kept on the
				// converter.
				_MensajeError = loException.Message;
			}

			return oResult;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
		}

	}

}
