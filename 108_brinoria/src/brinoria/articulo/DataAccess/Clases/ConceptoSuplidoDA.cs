using brinoria.ewbase.DataAccess;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.db;
using System.Data;
using System;
using System.Collections.Generic;

namespace brinoria.articulo.DataAccess.Clases
{
    public class ConceptoSuplidoDA : BaseDA, IConceptoSuplidoDA
    {
        /// <summary>
        /// Verifica si un concepto-suplido está asignado a algún artículo en la columna CSUPLIDO de ARTICULO
        /// </summary>
        /// <param name="tcCodigo">Código del concepto-suplido a verificar</param>
        /// <returns>True si está asignado a al menos un artículo, False en caso contrario</returns>
        public bool EstaAsignadoAArticulos(string tcCodigo)
        {
            DataTable ldtsql = new DataTable();
            // The code is passed as a parameter. A null code matches no rows because of SQL NULL
            // comparison.
            string tcSQL = $"SELECT COUNT(*) FROM {DB.SQLDatabase("GESTION", "ARTICULO")} WHERE CSUPLIDO = @codigo";
            var parameters = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar)
            };

            DB.SQLExecParams(tcSQL, ref ldtsql, parameters);

            // A failed query or an empty result reads as not assigned.
            return ldtsql != null && ldtsql.Rows.Count > 0 && Convert.ToInt32(ldtsql.Rows[0][0]) > 0;
        }
    }
}
