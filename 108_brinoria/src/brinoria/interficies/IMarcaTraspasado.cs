/*
 * Settable _Traspasado flag.
 */
namespace brinoria.interficies
{
	public interface IMarcaTraspasado
	{
		bool _Traspasado { get; set; }
	}
}
