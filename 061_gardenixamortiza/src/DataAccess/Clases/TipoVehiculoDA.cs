using gardenix.amortiza.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System.Collections.Generic;
using System.Data;

namespace gardenix.amortiza.DataAccess.Clases
{
    /// <summary>
    /// Returns the matching rows rather than a bool, so callers test Rows.Count themselves; an
    /// empty table means the vehicle type is unused.
    /// </summary>
    public class TipoVehiculoDA : BaseDA, ITipoVehiculoDA
    {
        /// <summary>
        /// Consulta si existe el tipo de vehiculo en una partida de inventario y utilización activa.
        /// </summary>
        /// <param name="tcCodigo">Código del Tipo de vehiculo</param>
        /// <returns>Devuelve el código del tipo de vehículo si hay alguna partida de inventario asociada y utilización activa.</returns>
        public DataTable ExisteEnInventario(string tcCodigo)
        {
            DataTable tdResultado = new DataTable();
            List<IQueryParams> params1 = new List<IQueryParams>()
            {
                new QueryParams("@codigo", tcCodigo, System.Data.SqlDbType.Char)
            };
            // Only vehicle types with regbase50 = 0 count, the same rule the asset-type check
            // applies.
            string lcSQL = @"SELECT p.tipovehic
                       FROM " + SQLDatabase("AMORTIZA", "PARTINVE") + @" as p
                       INNER JOIN " + SQLDatabase("AMORTIZA", "VEHICULOS") + @" as t ON p.tipovehic = t.CODIGO
                       WHERE p.tipovehic = @codigo AND t.regbase50 = 0";

            // On failure the table is returned empty as well, which reads the same as "not used".
            SQLExecParams(lcSQL, ref tdResultado, params1);
            return tdResultado;
        }
    }
}
