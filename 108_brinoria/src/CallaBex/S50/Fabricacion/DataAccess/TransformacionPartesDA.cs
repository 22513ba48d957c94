/*
 * Serves transformation parts, using D_PARTES, C_PARTES, TIPO_COST and OPERACION in GESTION. One
 * update unlinks a delivery note from a part line, and three reads return a calculation flag, a
 * cost type code with its name, and an operation name. All SQL is parameterized and run by the
 * base SQLExecParams. Lookups that fail or find nothing come back as false or empty text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase.DataAccess;

namespace CallaBex.S50.Fabricacion.DataAccess
{
    public class TransformacionPartesDA : BaseDA, ITransformacionPartesDA
    {
        #region obtener datos

        /// <summary>
        /// Clears the delivery-note link of the line matching number, company and line: tipo_alb
        /// becomes '0', and albaran and articulo become empty. The line number is sent as text
        /// typed Int.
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
        /// True only when the query succeeds, a TIPO_COST row with this code exists, and its
        /// CALCULO converts to true; otherwise false.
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
        /// First reads the part's TIPO_COSTE, matching on NUMERO only, then fetches that code's
        /// NOMBRE. The tuple holds (trimmed code, trimmed name). Both stay empty when the part is
        /// absent or its cost type is null, and only the name is empty when that code has no row or
        /// a null name.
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

                // Skips the second lookup for a blank code; "  " trims to "" and gives ("", "").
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
        /// Gives the trimmed NOMBRE of the operation with this code, or empty text if the query
        /// fails, no row matches or the name is null.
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
