/*
 * A diagnostic test returns a sequence of results when run and describes itself by name and
 * category. It can also hold a corrective action, set and read back through a matching pair of
 * methods.
 */
using System.Collections.Generic;

namespace brinoria.DiagnosticoAutomatico;

public interface IPruebaDiagnostica
{
	IEnumerable<IResultadoPruebaDiagnostica> Ejecutar();

	string GetNombre();

	string GetDescripcion();

	string GetCategoria();

	string GetDescripcionCategoria();

	void SetAccionCorrectora(IAccionCorrectora accion);

	IAccionCorrectora GetAccionCorrectora();
}
