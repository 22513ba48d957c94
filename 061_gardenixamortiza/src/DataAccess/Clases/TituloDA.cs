using gardenix.amortiza.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System.Collections.Generic;
using System.Data;

namespace gardenix.amortiza.DataAccess.Clases
{
    /// <summary>
    /// Returns the rows of inventory items that use this title; an empty table means no item uses
    /// it.
    /// </summary>
    public class TituloDA : BaseDA, ITituloDA
    {
        /// <summary>
        /// Consulta si existe el título en una partida de inventario y utilización activa.
        /// </summary>
        /// <param name="tcCodigo">Código del Título</param>
        /// <returns>Devuelve el código del título si hay alguna partida de inventario asociada y utilización activa</returns>
        public DataTable ExisteEnInventario(string tcCodigo)
        {
            DataTable tdResultado = new DataTable();
            List<IQueryParams> params1 = new List<IQueryParams>()
            {
                new QueryParams("@codigo", tcCodigo, System.Data.SqlDbType.Char)
            };
            // Only titles with regbase50 = 0 are counted; items linked to other titles are left
            // out.
            string lcSQL = @"SELECT p.titulo
                       FROM " + SQLDatabase("AMORTIZA", "PARTINVE") + @" as p
                       INNER JOIN " + SQLDatabase("AMORTIZA", "TITULOSBIE") + @" as t ON p.titulo = t.CODIGO
                       WHERE p.titulo = @codigo AND t.regbase50 = 0";

            // The success flag is ignored, so a failed query returns the same empty table as "not
            // used".
            SQLExecParams(lcSQL, ref tdResultado, params1);
            return tdResultado;
        }
    }
}
