/*
 * Exposes a task's id, URL and expiry read from the portal's reply.
 */
namespace gardenix.portalcli.Negocio.Interficies
{
	public interface IAlviliaCreateExportTask
	{
		string _TaskId { get; set; }
		string _URL { get; set; }
		int _ExpiresIn { get; set; }
	}
}
