/*
 * Reads and updates production part data in the GESTION database. It clears the delivery-note link
 * of a part line, reads whether a cost type uses calculation, and resolves the cost type and
 * operation names. Each method builds parameterized SQL and runs it through the base
 * SQLExecParams. A failed query or an empty result gives false or empty strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase.DataAccess;

namespace CallaBex.S50.Fabricacion.DataAccess
{
    public class ProduccionPartesDA : BaseDA, IProduccionPartesDA
    {
        #region obtener datos

        /// <summary>
        /// Resets one D_PARTES line, found by number, company and line, to tipo_alb '0' with empty
        /// albaran and articulo. Returns whether the update ran.
        /// </summary>
        public bool DesasociarAlbaranDeParte(string tcNumero, string tcEmpresa, int tnLinea)
        {
            string SQL = " UPDATE " + base.SQLDatabase("GESTION", "D_PARTES") +
                         " SET tipo_alb = @TipoAlb, albaran = @Albaran, articulo = @Articulo " +
                         " WHERE numero = @Numero AND empresa = @Empresa AND linea = @Linea";

            List<IQueryParams> paramsList = new List<IQueryParams>
            {
                new QueryParams("@TipoAlb", "0", SqlDbType.VarChar),
                new QueryParams("@Albaran", "", SqlDbType.VarChar),
                new QueryParams("@Articulo", "", SqlDbType.VarChar),
                new QueryParams("@Numero", tcNumero, SqlDbType.VarChar),
                new QueryParams("@Empresa", tcEmpresa, SqlDbType.VarChar),
                new QueryParams("@Linea", tnLinea.ToString(), SqlDbType.Int)
            };

            return SQLExecParams(SQL, paramsList);
        }

        /// <summary>
        /// Reads CALCULO from the first TIPO_COST row with that code as a boolean; returns false
        /// when the query fails or finds no row.
        /// </summary>
        public bool ObtenerTipoCalculoCoste(string tcCodigo)
        {
            string SQL = "SELECT CALCULO FROM " + base.SQLDatabase("GESTION", "TIPO_COST") + " WHERE CODIGO = @Codigo";
            
            List<IQueryParams> paramsList = new List<IQueryParams>
            {
                new QueryParams("@Codigo", tcCodigo, SqlDbType.VarChar)
            };

            DataTable dt = new DataTable();
            if (SQLExecParams(SQL, ref dt, paramsList) && dt.Rows.Count > 0)
            {
                return Convert.ToBoolean(dt.Rows[0]["CALCULO"]);
            }

            return false;
        }

        /// <summary>
        /// Looks up a part's cost type in two steps: first TIPO_COSTE from C_PARTES by number
        /// alone, then its NOMBRE from TIPO_COST. Returns (code, name). Both are empty if the part
        /// is missing or has a null cost type, and the name stays empty if TIPO_COST has no usable
        /// row.
        /// </summary>
        public Tuple<string, string> ObtenerTipoCosteParte(string tcNumero)
        {
            string tcCodigoTipoCoste = string.Empty;
            string tcNombreTipoCoste = string.Empty;

            string SQL = "SELECT TIPO_COSTE FROM " + base.SQLDatabase("GESTION", "C_PARTES") + " WHERE NUMERO = @Numero";
            List<IQueryParams> paramsList = new List<IQueryParams> { new QueryParams("@Numero", tcNumero, SqlDbType.VarChar) };
            DataTable dt = new DataTable();

            if (SQLExecParams(SQL, ref dt, paramsList) && dt.Rows.Count > 0 && dt.Rows[0]["TIPO_COSTE"] != DBNull.Value)
            {
                tcCodigoTipoCoste = Convert.ToString(dt.Rows[0]["TIPO_COSTE"]).Trim();

                // A code that trims to empty, such as all spaces, skips the name query.
                if (!string.IsNullOrEmpty(tcCodigoTipoCoste))
                {
                    SQL = "SELECT NOMBRE FROM " + base.SQLDatabase("GESTION", "TIPO_COST") + " WHERE CODIGO = @Codigo";
                    paramsList = new List<IQueryParams> { new QueryParams("@Codigo", tcCodigoTipoCoste, SqlDbType.VarChar) };
                    dt = new DataTable();
                    if (SQLExecParams(SQL, ref dt, paramsList) && dt.Rows.Count > 0 && dt.Rows[0]["NOMBRE"] != DBNull.Value)
                    {
                        tcNombreTipoCoste = Convert.ToString(dt.Rows[0]["NOMBRE"]).Trim();
                    }
                }
            }
            return new Tuple<string, string>(tcCodigoTipoCoste, tcNombreTipoCoste);
        }

        /// <summary>
        /// Returns the trimmed operation name, or an empty string when there is no row, the name is
        /// null or the query fails.
        /// </summary>
        public string ObtenerNombreOperacion(string tcOperacion)
        {
            string SQL = "SELECT NOMBRE FROM " + base.SQLDatabase("GESTION", "OPERACION") + " WHERE CODIGO = @Codigo";
            List<IQueryParams> paramsList = new List<IQueryParams> { new QueryParams("@Codigo", tcOperacion, SqlDbType.VarChar) };
            DataTable dt = new DataTable();

            if (SQLExecParams(SQL, ref dt, paramsList) && dt.Rows.Count > 0 && dt.Rows[0]["NOMBRE"] != DBNull.Value)
            {
                return Convert.ToString(dt.Rows[0]["NOMBRE"]).Trim();
            }

            return string.Empty;
        }

        #endregion obtener datos
    }
}
