/*
 * Exposes a task's id, its status and its nested IAlviliaTaskResult.
 */
namespace gardenix.portalcli.Negocio.Interficies
{
	public interface IAlviliaExportTask
	{
		string _TaskId { get; set; }
		string _TaskStatus { get; set; }
		IAlviliaTaskResult _TaskResult { get; set; }
	}
}
