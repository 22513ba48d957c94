/*
 * Serves a listing's result table to a paged grid. RowCount and Columns read _oListado._Resultados
 * once and cache what they find, and SupplyPageOfData slices the same table by row offset and
 * count into a new table. Because of the caches, rows or columns added to the result table after
 * the first read do not show up in RowCount or Columns.
 */
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using brinoria.listados.Clases;

namespace brinoria.objetos
{
    class DataRetriever : IDataPageRetriever
    {
        readonly IListados _oListado;

        public DataRetriever(IListados toListado)
        {
            _oListado=toListado;
        }
        public int RowCount
        {
            get
            {
                // -1 marks the count as not yet read. A real count is never negative, so an empty
                // table caches 0 and that value stays cached.
                if (rowCountValue != -1)
                {
                    return this.rowCountValue;
                }

                this.rowCountValue = this._oListado._Resultados.Rows.Count;
                return this.rowCountValue;
            }
            
        }

        public DataColumnCollection Columns
        {
            get
            {

                if (columnsValue != null)
                {
                    return this.columnsValue;
                }

                this.columnsValue = this._oListado._Resultados.Columns;
                return this.columnsValue; 
            }
        }



        private string CommaSeparatedListOfColumnNames
        {
            get
            {
                if (this.commaSeparatedListOfColumnNamesValue != null)
                {
                    return this.commaSeparatedListOfColumnNamesValue;
                }

                // Joins the names in column order with ", " and no trailing separator, e.g.
                // columns Id, Nombre, Fecha give "Id, Nombre, Fecha".
                var builder = new StringBuilder();
                var first = true;
                foreach (DataColumn column in this.Columns)
                {
                    if (!first)
                    {
                        builder.Append(", ");
                    }

                    builder.Append(column.ColumnName);
                    first = false;
                }

                this.commaSeparatedListOfColumnNamesValue = builder.ToString();
                return this.commaSeparatedListOfColumnNamesValue;
            }
        }
        private string commaSeparatedListOfColumnNamesValue;
        private DataColumnCollection columnsValue;
        private int rowCountValue = -1;

        public DataTable SupplyPageOfData(int tnRecuperarDesdeElRegistro, int tnNumeroDeFilas)
        {

            Trace.WriteLineIf(Debugger.IsAttached, "Recuperando las " + tnNumeroDeFilas.ToString() + " filas a partir del registro: " + tnRecuperarDesdeElRegistro.ToString());

            // Skip/Take work over the rows in table order. (40, 20) returns rows 40 to 59,
            // counting from zero; near the end Take returns only what remains, e.g. 5 rows from a
            // 45-row table.
            return _oListado._Resultados.AsEnumerable().
                Skip(tnRecuperarDesdeElRegistro).
                Take(tnNumeroDeFilas).__CopyToDataTable();
        }
    }
}
