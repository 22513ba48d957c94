/*
 * Checks whether a named table exists on a given connection by passing both names to
 * DB.SQLExisteTabla.
 */
using brinoria.db;

namespace CallaBex.S50.Addons
{
    public class AddDataBaseReportCommandDA : IAddDataBaseReportCommandDA
    {
        public bool ExisteTabla(string tableName, string connectionName) => DB.SQLExisteTabla(tableName,connectionName);

    }
}
