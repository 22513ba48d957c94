/*
 * Reports whether a size is used by products or by size groups.
 */
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface ITallaDA : IBaseDA
{
	bool EstaAsignadaAArticulos(string tcCodigo);

	bool EstaAsignadaAGruposTallas(string tcCodigo);
}
