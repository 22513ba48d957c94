/*
 * Reads and updates costing data for a transformation document held in C_TRANS, with its lines in
 * D_TRANS, all in the GESTION database. Reads fill the caller's DataTable through ref and return
 * the success flag of the base query helpers, and values travel as typed parameters. A caller can
 * load the total cost and the component lines grouped by article, size and colour. It can then
 * write a unit cost back to every matching line, and an empty REP_GAS table shape is also
 * provided.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase.DataAccess;

namespace CallaBex.S50.Fabricacion.DataAccess
{
    public class CostesComponentesDA : BaseDA, ICostesComponentesDA
    {
        #region obtener datos

        /// <summary>
        /// Returns totalcoste as importe for the document matching the given company and number.
        /// </summary>
        public bool ObtenerCostesTransformacion(string tcEmpresa, string tcNumero, ref DataTable dt)
        {
            string SQL =
                "SELECT " +
                "g.empresa, " +
                "g.numero, " +
                "g.totalcoste AS importe " +
                "FROM " + SQLDatabase("GESTION", "C_TRANS") + " g " +
                "WHERE g.empresa = @Empresa AND g.numero = @Numero";

            List<IQueryParams> paramsList = new List<IQueryParams>
            {
                new QueryParams("@Empresa", tcEmpresa, SqlDbType.VarChar),
                new QueryParams("@Numero", tcNumero, SqlDbType.VarChar)
            };

            return SQLExecParams(SQL, ref dt, paramsList, 0, false);
        }

        /// <summary>
        /// WHERE 1=2 never matches, so dt receives only the REP_GAS column layout with no rows,
        /// ready to be filled.
        /// </summary>
        public bool ObtenerEstructuraRepGas(ref DataTable dt)
        {
            string SQL =
                "SELECT " +
                "empresa, " +
                "proveedor, " +
                "factura, " +
                "tipo, " +
                "gasto, " +
                "gastodiv, " +
                "articulo, " +
                "talla, " +
                "color " +
                "FROM " + SQLDatabase("GESTION", "REP_GAS") +
                " WHERE 1=2";

            return SQLExec(SQL, ref dt, 0, false);
        }

        #endregion

        #region obtener datos componentes

        /// <summary>
        /// Only lines with a positive entrada are summed, giving one row per article, size and
        /// colour. importe uses the weight when it is non-zero and the units otherwise: entrada 10,
        /// peso 0 and PC 2 give 20, while peso 5 and PC 2 give 10.
        /// </summary>
        public bool ObtenerComponentesTransformacion(string tcEmpresa, string tcNumero, ref DataTable dt)
        {
            string SQL =
                "SELECT " +
                "MAX(d.articulo) AS articulo, " +
                "MAX(d.talla) AS talla, " +
                "MAX(d.color) AS color, " +
                "SUM(d.entrada) AS unidades, " +
                "SUM(d.peso) AS PESO, " +
                "SUM(CASE WHEN d.PESO = 0 THEN d.ENTRADA * d.PC ELSE d.PESO * d.PC END) AS importe, " +
                "MAX(a.nombre) AS nombre " +
                "FROM " + SQLDatabase("GESTION", "C_TRANS") + " c " +
                "INNER JOIN " + SQLDatabase("GESTION", "D_TRANS") + " d " +
                    "ON c.empresa = d.empresa AND c.numero = d.numero " +
                "INNER JOIN " + SQLDatabase("GESTION", "ARTICULO") + " a " +
                    "ON a.codigo = d.articulo " +
                "WHERE c.empresa = @Empresa AND c.numero = @Numero AND d.entrada > 0 " +
                "GROUP BY d.articulo, d.talla, d.color " +
                "ORDER BY d.articulo, d.talla, d.color";

            List<IQueryParams> paramsList = new List<IQueryParams>
            {
                new QueryParams("@Empresa", tcEmpresa, SqlDbType.VarChar),
                new QueryParams("@Numero", tcNumero, SqlDbType.VarChar)
            };

            return SQLExecParams(SQL, ref dt, paramsList, 0, false);
        }

        /// <summary>
        /// Writes pc on every D_TRANS line of the document with that article, size and colour, so
        /// all lines of one group share one cost. The result is the helper's success flag.
        /// </summary>
        public bool ActualizarPrecioCosteComponente(string tcEmpresa, string tcNumero, string tcArticulo, string tcTalla, string tcColor, decimal tnCoste)
        {
            string SQL =
                "UPDATE " + SQLDatabase("GESTION", "D_TRANS") + " SET pc = @Coste " +
                "WHERE empresa = @Empresa AND numero = @Numero AND articulo = @Articulo AND talla = @Talla AND color = @Color";

            List<IQueryParams> paramsList = new List<IQueryParams>
            {
                new QueryParams("@Coste", tnCoste.ToString(), SqlDbType.Decimal),
                new QueryParams("@Empresa", tcEmpresa, SqlDbType.VarChar),
                new QueryParams("@Numero", tcNumero, SqlDbType.VarChar),
                new QueryParams("@Articulo", tcArticulo, SqlDbType.VarChar),
                new QueryParams("@Talla", tcTalla, SqlDbType.VarChar),
                new QueryParams("@Color", tcColor, SqlDbType.VarChar)
            };

            return SQLExecParams(SQL, paramsList);
        }

        #endregion
    }
}
