// Written from its callers (Canal and CanalDA): the data access of Canal, which needs nothing beyond
// what every IBaseDA gives.
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface ICanalDA : IBaseDA
{
}
