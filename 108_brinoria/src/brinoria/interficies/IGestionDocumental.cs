/*
 * Document management target: database, table, year flag, string key dictionary, and _Show.
 */
namespace brinoria.interficies
{
	using System.Collections.Generic;

	public interface IGestionDocumental
	{
		string _DataBase { get; }
		string _Tabla { get; }
        bool _GestEjercicio { get; }
        Dictionary<string, string> _Keys { get; }

        void _Show();
	}
}
