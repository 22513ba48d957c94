/*
 * Answers whether a language code is referenced elsewhere, and reads language-related data. Six
 * checks each run a parameterized COUNT(*) on the IDIOMA column of one table (PAISES, IMP_REPS,
 * PROVEED, CLIENTES, PRCLIENT, IDI_ART) and return true when any row matches. A caller that needs
 * to know whether the code is used anywhere must call every check. Two readers return companies
 * joined to FACTUCNF and rows from the IDIOMA table.
 */
using System;
using System.Collections.Generic;
using brinoria.ewbase.DataAccess;
using brinoria.db;
using brinoria.cliente.DataAccess.Interfaz;
using System.Data;

namespace brinoria.cliente.DataAccess.Clases
{
    public class IdiomasDA : BaseDA, IIdiomasDA
    {
        public bool EstaAsignadoAPaises(string tcCodigoIdioma)
        {
            DataTable oDatos = new DataTable();
            string lcQuery = string.Format("SELECT COUNT(*) FROM {0} WHERE IDIOMA = @codigo", DB.SQLDatabase("COMUNES", "PAISES"));
            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigoIdioma, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);
            // A successful COUNT(*) returns one row, so the answer rests on its value: 0 gives
            // false and any positive count gives true. An empty or null table also gives false.
            return oDatos != null && oDatos.Rows.Count > 0 && Convert.ToInt32(oDatos.Rows[0][0]) > 0;
        }

        public bool EstaAsignadoAImpReps(string tcCodigoIdioma)
        {
            DataTable oDatos = new DataTable();
            // IMP_REPS is read from the COMUNES database, as PAISES is, while the other four
            // checks use GESTION.
            string lcQuery = string.Format("SELECT COUNT(*) FROM {0} WHERE IDIOMA = @codigo", DB.SQLDatabase("COMUNES", "IMP_REPS"));

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigoIdioma, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);
            return oDatos != null && oDatos.Rows.Count > 0 && Convert.ToInt32(oDatos.Rows[0][0]) > 0;
        }

        public bool EstaAsignadoAProveedores(string tcCodigoIdioma)
        {
            DataTable oDatos = new DataTable();
            string lcQuery = string.Format("SELECT COUNT(*) FROM {0} WHERE IDIOMA = @codigo", DB.SQLDatabase("GESTION", "PROVEED"));

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigoIdioma, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);
            return oDatos != null && oDatos.Rows.Count > 0 && Convert.ToInt32(oDatos.Rows[0][0]) > 0;
        }

        public bool EstaAsignadoAClientes(string tcCodigoIdioma)
        {
            DataTable oDatos = new DataTable();
            string lcQuery = string.Format("SELECT COUNT(*) FROM {0} WHERE IDIOMA = @codigo", DB.SQLDatabase("GESTION", "CLIENTES"));

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigoIdioma, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);
            return oDatos != null && oDatos.Rows.Count > 0 && Convert.ToInt32(oDatos.Rows[0][0]) > 0;
        }

        public bool EstaAsignadoAPrclient(string tcCodigoIdioma)
        {
            DataTable oDatos = new DataTable();
            string lcQuery = string.Format("SELECT COUNT(*) FROM {0} WHERE IDIOMA = @codigo", DB.SQLDatabase("GESTION", "PRCLIENT"));

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigoIdioma, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);
            return oDatos != null && oDatos.Rows.Count > 0 && Convert.ToInt32(oDatos.Rows[0][0]) > 0;
        }

        public bool EstaAsignadoAIdiArt(string tcCodigoIdioma)
        {
            DataTable oDatos = new DataTable();
            string lcQuery = string.Format("SELECT COUNT(*) FROM {0} WHERE IDIOMA = @codigo", DB.SQLDatabase("GESTION", "IDI_ART"));

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigoIdioma, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);
            return oDatos != null && oDatos.Rows.Count > 0 && Convert.ToInt32(oDatos.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Because this is an inner join, a company with no FACTUCNF row is absent, and a company
        /// with several FACTUCNF rows appears once per row. Each result row holds e.CODIGO followed
        /// by every FACTUCNF column. The company passed in is left out.
        /// </summary>
        public DataTable ObtenerEmpresasConFactucnf(string tcEmpresaExcluir)
        {
            DataTable oDatos = new DataTable();
            string lcQuery = string.Format("SELECT e.CODIGO, f.* FROM {0} e INNER JOIN {1} f ON e.CODIGO = f.EMPRESA WHERE e.CODIGO <> @empresa", 
                DB.SQLDatabase("GESTION", "EMPRESA"), DB.SQLDatabase("GESTION", "FACTUCNF"));

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", tcEmpresaExcluir, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);            
            return oDatos;
        }

        /// <summary>
        /// With both defaults the query is SELECT * over the whole IDIOMA table; tcCampos is placed
        /// into the select list exactly as given.
        /// </summary>
        public DataTable ObtenerIdiomas(string tcFiltro = "", string tcCampos = "*")
        {
            DataTable oDatos = new DataTable();            
            string lcQuery = string.Format("SELECT {1} FROM {0}", DB.SQLDatabase("GESTION", "IDIOMA"), tcCampos);

            // A non-empty tcFiltro is appended after WHERE verbatim, not as a parameter, so it
            // must be a complete SQL condition with its own quoting. A null or empty filter adds
            // no WHERE clause.
            if (!string.IsNullOrEmpty(tcFiltro))
                lcQuery = string.Format("{0} WHERE {1}", lcQuery, tcFiltro);

            DB.SQLExec(lcQuery, ref oDatos);
            return oDatos;
        }
    }
}
