using gardenix.amortiza.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System.Collections.Generic;
using System.Data;

namespace gardenix.amortiza.DataAccess.Clases
{
    /// <summary>
    /// Checks whether an asset type is still used by inventory items, counting only types whose
    /// regbase50 flag is false.
    /// </summary>
    public class TipoBienDA : BaseDA, ITipoBienDA
    {
        /// <summary>
        /// Consulta si existe el tipo de bien en inventario.
        /// </summary>
        /// <param name="codigo">Código del Tipo de bien</param>
        /// <returns>True si existe el tipo de bien en inventario, False si no existe.</returns>
        public bool ExisteEnInventario(string codigo)
        {
            DataTable tdResultado = new DataTable();
            string lcSQL = string.Empty;
            List<IQueryParams> params1 = new List<IQueryParams>()
            {
                new QueryParams("@codigo", codigo, System.Data.SqlDbType.Char)
            };
            
            // The join keeps only items whose asset type has regbase50 false; items of regbase50
            // types never count as usage.
            lcSQL = @"SELECT p.tipobien
                       FROM " + SQLDatabase("AMORTIZA", "PARTINVE") + @" as p
                       INNER JOIN " + SQLDatabase("AMORTIZA", "TIPOSBIEN") + @" as t ON p.tipobien = t.CODIGO
                       WHERE p.tipobien = @codigo AND t.regbase50 = " + SQLFalse();

            // The success result is ignored, so a failed query gives an empty table and the method
            // returns false.
            SQLExecParams(lcSQL, ref tdResultado, params1);

            return tdResultado != null && tdResultado.Rows.Count > 0;
        }
    }
}
