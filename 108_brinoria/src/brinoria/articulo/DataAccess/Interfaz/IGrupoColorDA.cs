// Written from its callers (GrupoColor and GrupoColorDA): the data access of GrupoColor, which needs nothing beyond
// what every IBaseDA gives.
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IGrupoColorDA : IBaseDA
{
}
