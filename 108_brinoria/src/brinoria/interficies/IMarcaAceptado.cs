/*
 * Settable _Aceptado flag.
 */
namespace brinoria.interficies
{
	public interface IMarcaAceptado
	{
		bool _Aceptado { get; set; }
	}
}
