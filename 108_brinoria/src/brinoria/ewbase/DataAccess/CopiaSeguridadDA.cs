/*
 * Reads and updates group, company and sxpadmin user data through BaseDA's helpers. Read methods
 * fill a new DataTable and return it typed as ISerializable, so callers must cast it back to
 * DataTable. Group-wide operations first read the group codes in ZALLAVIASYS GRUPOSEMP that share
 * a codpripal. They then address each group's own database, named COMU plus the trimmed code,
 * through SQLDatabaseReal. User details come from USUARIOS left-joined to ZALLAVIASYS UNIUSERS on
 * idusuario, so email is null when no UNIUSERS row matches.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace brinoria.ewbase.DataAccess
{
    public class CopiaSeguridadDA : BaseDA, ICopiaSeguridadDA
    {
        public void GetConfigBackup(ref string tcConfigBackup)
        {
        }

        /// <summary>
        /// The table is returned whatever SQLExecParams reports, so callers detect an unknown group
        /// by an empty row set.
        /// </summary>
        public ISerializable ObtenerDatosGrupoEmp(string grupo)
        {
            DataTable tcDatos = new DataTable();

            List<IQueryParams> parameters = new List<IQueryParams>()
            {
                new QueryParams("@grupo", grupo, SqlDbType.NVarChar),
            };

            SQLExecParams("SELECT codigo, idsage50, guid_id FROM " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " WHERE CODIGO = @grupo", ref tcDatos, parameters);

            return tcDatos;
        }

        /// <summary>
        /// Reads every column of every row of SN_EMPRESA in the logical GESTION database.
        /// </summary>
        public ISerializable ObtenerDatosSnEmpresa()
        {
            DataTable tcDatos = new DataTable();
            SQLExec("SELECT * FROM " + SQLDatabase("GESTION", "SN_EMPRESA"), ref tcDatos);

            return tcDatos;
        }

        public void ResetSxpLoginGruposemp(string grupo)
        {
            List<IQueryParams> parameters = new List<IQueryParams>()
            {
                new QueryParams("@grupo", grupo, SqlDbType.NVarChar),
            };

            // Only rows with sxplogin = 1 change, so repeating the call has no further effect.
            SQLExecParams("UPDATE " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " SET sxplogin = 0 WHERE codigo = @grupo AND sxplogin = 1", parameters);
        }
        /// <summary>
        /// Reads from the logical COMUNES database, whereas ObtenerSxpAdminGrupoActual names the
        /// group's database explicitly; TOP 1 limits the result to at most one row.
        /// </summary>
        public ISerializable ObtenerUsuarioSxpAdmin()
        {
            DataTable tcDatos = new DataTable();
            SQLExec("SELECT TOP 1 u.codigo, uni.email FROM " + SQLDatabase("COMUNES", "USUARIOS") + " u LEFT JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.idusuario = uni.idusuario WHERE u.sxpadmin = " + SQLTrue(), ref tcDatos);

            return tcDatos;
        }

        public ISerializable ObtenerSxpAdminOtrosGrupos(string grupoExcluir, string grupoPrincipal)
        {
            DataTable dtGrupos = new DataTable();

            List<IQueryParams> parametros = new List<IQueryParams>()
            {
                new QueryParams("@grupoExcluir", grupoExcluir, SqlDbType.NVarChar),
                new QueryParams("@grupoPrincipal", grupoPrincipal, SqlDbType.NVarChar),
            };

            // Lists the other groups under the same principal group, leaving out grupoExcluir
            // itself.
            SQLExecParams("SELECT codigo FROM " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " WHERE codigo <> @grupoExcluir AND codpripal = @grupoPrincipal", ref dtGrupos, parametros);

            DataTable tcDatos = new DataTable();
            // With no sibling groups the method returns an empty table without a second query,
            // since joining zero SELECTs would leave no SQL to run.
            if (dtGrupos.Rows.Count == 0)
            {
                return tcDatos;
            }

            List<string> partes = new List<string>();
            foreach (DataRow oRowGrupo in dtGrupos.Rows)
            {
                string grupo = Convert.ToString(oRowGrupo["codigo"]).Trim();
                // One TOP 1 query per group against that group's COMU database; example: groups
                // AB12 and CD34 give two SELECTs joined by UNION ALL, so the result holds at most
                // one row per group, and duplicate rows are kept.
                partes.Add("SELECT TOP 1 u.codigo, uni.email FROM " + SQLDatabaseReal("COMU" + grupo, "USUARIOS") + " u LEFT JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.idusuario = uni.idusuario WHERE u.sxpadmin = " + SQLTrue());
            }

            SQLExec(String.Join(" UNION ALL ", partes), ref tcDatos);

            return tcDatos;
        }

        public ISerializable ObtenerSxpAdminGrupoActual(string grupo)
        {
            DataTable tcDatos = new DataTable();

            // Same query shape as each part of ObtenerSxpAdminOtrosGrupos, for a single group
            // given by the caller.
            SQLExec("SELECT TOP 1 u.codigo, uni.email FROM " + SQLDatabaseReal("COMU" + grupo, "USUARIOS") + " u LEFT JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.idusuario = uni.idusuario WHERE u.sxpadmin = " + SQLTrue(), ref tcDatos);

            return tcDatos;
        }

        public ISerializable ObtenerNombreEmpresa(string codigoEmpresa)
        {
            DataTable tcDatos = new DataTable();

            List<IQueryParams> parameters = new List<IQueryParams>()
            {
                new QueryParams("@codigo", codigoEmpresa, SqlDbType.NVarChar),
            };

            SQLExecParams("SELECT nombre FROM " + SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo = @codigo", ref tcDatos, parameters);

            return tcDatos;
        }

        public void EliminarDatosSnEmpresa()
        {
            List<IQueryParams> parameters = new List<IQueryParams>();

            // Deletes every row of SN_EMPRESA; the empty parameter list stands in for null because
            // the conversion step iterates it.
            SQLExecParams("DELETE FROM " + SQLDatabase("GESTION", "SN_EMPRESA"), parameters);
        }

        /// <summary>
        /// Clears sxpadmin for every user in each group whose codpripal is grupoPrincipal, with one
        /// UPDATE per group database; groups not listed in GRUPOSEMP are untouched.
        /// </summary>
        public void DesconfigurarSxpAdmin(string grupoPrincipal)
        {
            DataTable dtGrupos = new DataTable();

            List<IQueryParams> parametros = new List<IQueryParams>()
            {
                new QueryParams("@grupoPrincipal", grupoPrincipal, SqlDbType.NVarChar),
            };

            SQLExecParams("SELECT codigo FROM " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " WHERE codpripal = @grupoPrincipal", ref dtGrupos, parametros);

            foreach (DataRow oRowGrupo in dtGrupos.Rows)
            {
                string grupo = Convert.ToString(oRowGrupo["codigo"]).Trim();

                List<IQueryParams> empty = new List<IQueryParams>();
                SQLExecParams("UPDATE " + SQLDatabaseReal("COMU" + grupo, "USUARIOS") + " SET sxpadmin = 0", empty);
            }
        }

        /// <summary>
        /// Sets sxpadmin only for the user whose codigo matches in each group under grupoPrincipal
        /// and leaves other users' flags as they are, so calling DesconfigurarSxpAdmin first leaves
        /// that user as the only one flagged.
        /// </summary>
        public void ConfigurarSxpAdmin(string grupoPrincipal, string codigo)
        {
            DataTable dtGrupos = new DataTable();

            List<IQueryParams> parametros = new List<IQueryParams>()
            {
                new QueryParams("@grupoPrincipal", grupoPrincipal, SqlDbType.NVarChar),
            };

            SQLExecParams("SELECT codigo FROM " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " WHERE codpripal = @grupoPrincipal", ref dtGrupos, parametros);

            foreach (DataRow oRowGrupo in dtGrupos.Rows)
            {
                string grupo = Convert.ToString(oRowGrupo["codigo"]).Trim();

                List<IQueryParams> partialParams = new List<IQueryParams>()
                {
                    new QueryParams("@codigo", codigo, SqlDbType.NVarChar),
                };

                SQLExecParams("UPDATE " + SQLDatabaseReal("COMU" + grupo, "USUARIOS") + " SET sxpadmin = 1 WHERE codigo = @codigo", partialParams);
            }
        }
    }
}
