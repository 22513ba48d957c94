/*
 * Exposes the autodespro result and status strings of a task.
 */
namespace gardenix.portalcli.Negocio.Interficies
{
	public interface IAlviliaTaskResult
	{
		string _Result { get; set; }
		string _Status { get; set; }
	}
}
