using System.Data;

namespace brinoria.db.interficies
{
    /// <summary>
    /// Interfaz ITableInformationSchema
    /// </summary>
    public interface ITableInformationSchema
    {
        /// <summary>
        /// Gets the information schema.
        /// </summary>
        /// <returns>DataTable.</returns>
        DataTable GetInformationSchema();
    }
}
