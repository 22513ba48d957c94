/*
 * Returns the dates of a fiscal year as an untyped ArrayList.
 */
using System.Collections;

namespace brinoria.cliente.DataAccess.Interfaz;

public interface IPrevisionCobroDA
{
	ArrayList FechasEjercicio(string ejercicio);
}
