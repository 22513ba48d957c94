/*
 * A class with no members of its own, deriving from BaseDA and implementing IGrupoColorDA.
 */
using brinoria.ewbase.DataAccess;
using brinoria.articulo.DataAccess.Interfaz;

namespace brinoria.articulo.DataAccess.Clases
{
    public class GrupoColorDA : BaseDA, IGrupoColorDA
    {
    }
}
