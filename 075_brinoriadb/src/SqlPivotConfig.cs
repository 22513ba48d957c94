/*
 * Holds the SQL text pieces and per-ejercicio filters for a pivot query as plain settable
 * properties, and no code here builds or runs SQL from them. Callers fill it through the
 * constructor or setters, call IsValid before use, and read Error_Message when it returns false.
 */
namespace brinoria.db
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Parámetros necesarios para aplicar el filtro pivotante de manera agnóstica
    /// </summary>
    public class SqlPivotConfig
    {
        public string ColumnasPivot { get; set; } = String.Empty;
        public string SqlSourcetable { get; set; } = String.Empty;
        public string SqlSourcetableGroupBy { get; set; } = String.Empty;
        public string AgregadoPivot { get; set; } = String.Empty;
        public string InPivot { get; set; } = String.Empty;
        public string QueryGeneracionFilaFicticia { get; set; } = String.Empty;
        /// <summary>
        /// Keys name ejercicios and values are their filter texts; IsValid requires at least one
        /// entry.
        /// </summary>
        public Dictionary<string, string> EjerciciosConSusFiltrosEspecificos { get; set; } = new Dictionary<string, string>();
        public string OrderBy { get; set; } = String.Empty;
        public string Error_Message { get; set; } = String.Empty;


        public SqlPivotConfig()
        {
        }

        public SqlPivotConfig(string tcColumnasPivot, string tcSqlSourcetable, string tcSqlSourcetableGroupBy,
            string tcAgregadoPivot, string tcInPivot, string tcQueryGeneracionFilaFicticia,
            System.Collections.Generic.Dictionary<string, string> tdicEjerciciosFiltros, string tcOrderBy = "")
        {
            this.ColumnasPivot = tcColumnasPivot;
            this.SqlSourcetable = tcSqlSourcetable;
            this.SqlSourcetableGroupBy = tcSqlSourcetableGroupBy;
            this.AgregadoPivot = tcAgregadoPivot;
            this.InPivot = tcInPivot;
            this.QueryGeneracionFilaFicticia = tcQueryGeneracionFilaFicticia;
            // The caller's dictionary is stored by reference, so Reset's Clear also empties the
            // caller's copy. A null argument makes Reset throw.
            this.EjerciciosConSusFiltrosEspecificos = tdicEjerciciosFiltros;
            this.OrderBy = tcOrderBy;
        }

        /// <summary>
        /// Error_Message is not cleared here, so a message from an earlier failed IsValid remains.
        /// </summary>
        public void Reset()
        {
            this.ColumnasPivot = String.Empty;
            this.SqlSourcetable = String.Empty;
            this.SqlSourcetableGroupBy = String.Empty;
            this.AgregadoPivot = String.Empty;
            this.InPivot = String.Empty;
            this.QueryGeneracionFilaFicticia = String.Empty;
            this.EjerciciosConSusFiltrosEspecificos.Clear();
            this.OrderBy = String.Empty;
        }

        /// <summary>
        /// Comprobar coherencia global de la estructura SQL
        /// </summary>
        public bool IsValid()
        {
            // Only the source query and the ejercicio dictionary are checked; the other parts may
            // still be empty.
            if (string.IsNullOrEmpty(this.SqlSourcetable))
            {
                Error_Message = "No se ha indicado la consulta a realizar.";
                return false;
            }
            if (this.EjerciciosConSusFiltrosEspecificos == null || this.EjerciciosConSusFiltrosEspecificos.Keys.Count == 0)
            {
                Error_Message = "No se han indicado los ejercicios.";
                return false;
            }

            // Success does not clear Error_Message.
            return true;
        }

    }
}
