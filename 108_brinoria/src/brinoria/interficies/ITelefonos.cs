/*
 * Exposes a single call that returns telephone data as a DataTable.
 */
using System.Data;

namespace brinoria.interficies
{
    public interface ITelefonos
    {
        DataTable _Telefonos();
    }
}
