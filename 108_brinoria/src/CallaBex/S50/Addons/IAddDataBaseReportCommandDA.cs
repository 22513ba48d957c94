/*
 * Lets callers check whether a named table exists on a named connection.
 */
namespace CallaBex.S50.Addons
{
    public interface IAddDataBaseReportCommandDA
    {
        bool ExisteTabla(string tableName, string connectionName);
    }
}
