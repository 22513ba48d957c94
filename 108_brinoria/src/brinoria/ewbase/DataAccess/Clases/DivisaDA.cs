/*
 * Declares a data-access class with no members, deriving from BaseDA and implementing IDivisaDA.
 */
using brinoria.ewbase.DataAccess.Interfaz;

namespace brinoria.ewbase.DataAccess.Clases
{
    public class DivisaDA : BaseDA, IDivisaDA
    {

    }
}
