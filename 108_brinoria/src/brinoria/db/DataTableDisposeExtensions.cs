// Written from its callers (datatable._DisposeDatatable()): no file held it.
using System.Data;

namespace brinoria.db
{
    public static class DataTableDisposeExtensions
    {
        /// <summary>
        /// Empties and disposes the table, as DBfunctions._DisposeDatatable does.
        /// </summary>
        public static void _DisposeDatatable(this DataTable tdtDatatable)
        {
            DBfunctions._DisposeDatatable(tdtDatatable);
        }
    }
}
