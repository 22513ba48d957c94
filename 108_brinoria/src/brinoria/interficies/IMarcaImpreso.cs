/*
 * Bool-returning _Printed and _UnPrinted calls.
 */
namespace brinoria.interficies
{
	public interface IMarcaImpreso
	{
		bool _Printed();
		bool _UnPrinted();
	}
}
