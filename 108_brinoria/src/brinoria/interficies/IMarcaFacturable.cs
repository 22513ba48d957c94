/*
 * Settable _Facturable flag.
 */
namespace brinoria.interficies
{
	public interface IMarcaFacturable
	{
		bool _Facturable { get; set; }
	}
}
