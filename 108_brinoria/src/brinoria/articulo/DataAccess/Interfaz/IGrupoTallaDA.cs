/*
 * Reports whether a size group has sizes assigned.
 */
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IGrupoTallaDA : IBaseDA
{
	bool TieneTallasAsignadas(string tcCodigo);
}
