/*
 * Exposes a one-time code, its accompanying URL and its expiry value.
 */
namespace gardenix.portalcli.Negocio.Interficies
{
	public interface IAlviliaTotp
	{
		string _Totp { get; set; }
		string _URL { get; set; }
		int _ExpiresIn { get; set; }
	}
}
