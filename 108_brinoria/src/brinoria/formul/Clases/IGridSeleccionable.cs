/*
 * Declares a data source that returns a DataTable filtered by a where string.
 */
using System.Data;

namespace brinoria.formul.Clases
{
    public interface IGridSeleccionable
    {
        DataTable GetData(string where);
    }
}
