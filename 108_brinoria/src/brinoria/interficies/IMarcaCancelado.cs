/*
 * Settable _Cancelado flag.
 */
namespace brinoria.interficies
{
	public interface IMarcaCancelado
	{
		bool _Cancelado { get; set; }
	}
}
