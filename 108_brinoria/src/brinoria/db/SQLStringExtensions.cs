// Written from its callers (the queries built with value.SQLString()): no file held it.
namespace brinoria.db
{
    public static class SQLStringExtensions
    {
        /// <summary>
        /// The value quoted for SQL, as DB.SQLString gives it.
        /// </summary>
        public static string SQLString(this object txValor)
        {
            return DB.SQLString(txValor);
        }
    }
}
