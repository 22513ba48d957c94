/*
 * Declares a data-access contract that returns a DataTable for a database name and a code.
 */
using System.Data;

namespace gardenix.idatos.DataAccess.Interfaz
{
    public interface IPlinter_cDA : ew.interficies.IBaseDA
    {
        DataTable ConsultaPlinter_d(string _DataBase, string _Codigo);
    }
}
