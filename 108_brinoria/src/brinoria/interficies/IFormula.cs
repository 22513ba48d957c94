/*
 * Formula record: company and item keys, untyped Lineas, its ewMante state, and database and table
 * names.
 */
namespace brinoria.interficies
{
	using brinoria.ewbase;

	public interface IFormula
	{
		string _Empresa { get; set; }
		string _Articulo { get; set; }
		object Lineas { get; }
		ewMante._EstadosMantenimiento _Estado { get; }
		string _DataBase { get; }
		string _Tabla { get; }
	}
}
