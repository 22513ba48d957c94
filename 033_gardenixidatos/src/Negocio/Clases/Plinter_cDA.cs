/*
 * Reads all PLINTER_D rows for one guide code, ordered by linea, from a database named by the
 * caller. Plinter_dDA.LoadPlinter_d always reads from IDATOS instead.
 */
using gardenix.idatos.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using System.Data;

namespace gardenix.idatos.Negocio.Clases
{
    public class Plinter_cDA : BaseDA, IPlinter_cDA
    {
        public DataTable ConsultaPlinter_d(string _DataBase, string _Codigo)
        {
            //Carga de tabla plinter_d
            DataTable poDataTable = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(_DataBase, "PLINTER_D") +
                    " WHERE codigo = " + DB.SQLString(_Codigo) + " ORDER BY linea", ref poDataTable);

            return poDataTable;
        }
    }
}
