/*
 * Exposes the access and refresh tokens, the token type and the expiry value.
 */
namespace gardenix.portalcli.Negocio.Interficies
{
	public interface IAlviliaToken
	{
		string _Access { get; set; }
		string _Refresh { get; set; }
		string _Type { get; set; }
		int _ExpiresIn { get; set; }
	}
}
