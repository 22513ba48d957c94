/*
 * Checks whether a postal code and town pair exists in the CODPOS table of the GESTION database.
 * It returns the matching code, town and province rows, and an empty table means the pair is not
 * present. Both values are bound as VarChar parameters rather than concatenated into the SQL.
 */
using gardenix.idatos.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace gardenix.idatos.Negocio.Clases
{
    public class ImportacionBaseDA : BaseDA, IImportacionBaseDA
    {
        public DataTable ConsultarExisteCodigoPostal(string valorCodPostal, string valorPob)
        {
            DataTable poDataTable = new DataTable();
            List<DB.QueryParams> paramsList = new List<DB.QueryParams>();
            paramsList.Add(new DB.QueryParams("@CodPostal", valorCodPostal, System.Data.SqlDbType.VarChar));
            paramsList.Add(new DB.QueryParams("@Poblacion", valorPob, System.Data.SqlDbType.VarChar));
            // Both columns must match exactly, so the same postal code with a differently spelled
            // town returns no rows.
            DB.SQLExecParams("SELECT CODIGO, POBLACION, PROVINCIA " +
                "FROM " + DB.SQLDatabase("GESTION", "CODPOS") +
                " WHERE CODIGO = @CodPostal AND " +
                " POBLACION = @Poblacion", ref poDataTable, paramsList);

            return poDataTable;
        }
    }
}
