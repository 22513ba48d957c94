using Newtonsoft.Json;

namespace gardenix.portalcli.Negocio.Clases.API
{
	/// <summary>
	/// Petición del token a la API de Alvilia
	/// </summary>
	public class AlviliaTokenRequestBody
	{
		/// <summary>
		/// Serialized as user_name and password by _RequestBody.
		/// </summary>
		[JsonProperty("user_name")]
		public string _User { get; set; }
		[JsonProperty("password")]
		public string _Password { get; set; }

		public AlviliaTokenRequestBody(string tcUser, string tcPassword)
		{
			_User = tcUser;
			_Password = tcPassword;
		}

		public string _RequestBody()
		{
			return JsonConvert.SerializeObject(this);
		}
	}

	/// <summary>
	/// Petición de refresh del token a la API de AlviLia
	/// </summary>
	public class AlviliaRefreshTokenRequestBody
	{
		[JsonProperty("grant_type")]
		public string _GrantType { get; set; }
		[JsonProperty("refresh_token")]
		public string _RefreshToken { get; set; }

		/// <summary>
		/// The grant type defaults to "refresh_token"; pass another value only if the server
		/// expects it.
		/// </summary>
		public AlviliaRefreshTokenRequestBody(string tcRefreshToken, string tcGrantType = "refresh_token")
		{
			_GrantType = tcGrantType;
			_RefreshToken = tcRefreshToken;
		}

		public string _RequestBody()
		{
			return JsonConvert.SerializeObject(this);
		}
	}
}
