/*
 * Reads the postal code table CODPOS in four ways: a browse list joined to municipality names, the
 * lowest line number for a code, the next line number for a code, and the cpostalm value for a
 * code and town. Line numbers come back as zero-padded five-character strings, or "00000" when
 * nothing is found.
 */
using System;
using System.Collections.Generic;
using brinoria.cliente.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using System.Data;
using brinoria.db;
using CallaBex.S50.CloudId;

namespace brinoria.cliente.DataAccess.Clases
{
    public class CPostalDA : BaseDA, ICPostalDA
    {
        /// <summary>
        /// Grouping by code makes each postal code appear once, with the MAX of its joined
        /// municipality names and of its lines. Codes whose poblacerp has no match in MUNICIPIOS
        /// drop out of the inner join.
        /// </summary>
        public DataTable ObtenerBrowserDataTable()
        {
            DataTable oDatos = new DataTable();
            DB.SQLExec("SELECT distinct c.codigo as codigo, MAX(m.nombre) AS poblacion, MAX(c.linea) AS linea " +
                        " from " + SQLDatabase("GESTION", "CODPOS") + " as c" + 
                        " inner join " + SQLDatabase("COMUNES", "MUNICIPIOS") + " as m " +
                        " on c.poblacerp = m.codigo " +
                        " group by c.codigo order by c.codigo", ref oDatos);

            return oDatos;
        }

        public string ObtenerLineaMin(string tcCodigoPostal)
        {
            DataTable oDatos = new DataTable();
            string lcQuery = "SELECT MIN(linea) AS linea FROM " + SQLDatabase("GESTION", "CODPOS") + " WHERE CODIGO = @codigo";

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigoPostal, SqlDbType.VarChar)
            };                                                 

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);

            // MIN over no matching rows still returns one row holding NULL. That converts to an
            // empty string and falls through to "00000"; a minimum of 12 becomes "00012".
            if (oDatos.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(oDatos.Rows[0]["linea"])))
                return Convert.ToString(oDatos.Rows[0]["linea"]).PadLeft(5, '0');
            else
                return "00000";
        }

        public string ObtenerCPostalm(string tcCodigoPostal, string tcPoblacion)
        {
            DataTable jdDatos = new DataTable();
            string lcQuery = "SELECT cpostalm FROM " + SQLDatabase("GESTION", "CODPOS") + " WHERE CODIGO = @codigo AND POBLACION = @poblacion";

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigoPostal, SqlDbType.VarChar),
                new DB.QueryParams("@poblacion", tcPoblacion, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref jdDatos, orParams);
            // Only the first matching row is read; a missing row and a blank cpostalm both give an
            // empty string.
            if (jdDatos.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(jdDatos.Rows[0]["cpostalm"])))
            {
                return Convert.ToString(jdDatos.Rows[0]["cpostalm"]);
            }
            else
            {
                return string.Empty;
            }

        }

        public string ObtenerSiguienteLinea(string tcCodigoPostal)
        {
            DataTable oDatos = new DataTable();
            string lcQuery = "SELECT MAX(linea) + 1 AS linea FROM " + SQLDatabase("GESTION", "CODPOS") + " WHERE CODIGO = @codigo";

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigoPostal, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);
            // For an unknown code, MAX(linea) + 1 is NULL and yields "00000"; a maximum of 41
            // yields "00042". PadLeft never shortens, so a six-digit value stays six digits.
            if (oDatos != null && oDatos.Rows.Count > 0 && !string.IsNullOrWhiteSpace(oDatos.Rows[0]["linea"].ToString()))
                return oDatos.Rows[0]["linea"].ToString().PadLeft(5, '0');
            else
                return "00000";
        }
    }
}
