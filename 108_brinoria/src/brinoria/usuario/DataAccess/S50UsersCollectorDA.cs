// Written from its caller (S50UsersCollector, through IS50UsersCollectorDA): the users of each
// company group as the installation reports them. The columns are those the collector reads per
// row: licencia, grupo, usuario, idusuario, cloudid, sincuenta, email, rol, usuariocreated,
// grupocreated, gruporestaurado and oldlogin. The users are the group's USUARIOS table
// (COMUnnnn), their Sage account the installation's UNIUSERS and the group GRUPOSEMP, as the
// other user queries of this folder read them.
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.ewbase.DataAccess;

namespace brinoria.usuario.DataAccess
{
    internal class S50UsersCollectorDA : BaseDA, IS50UsersCollectorDA
    {
        /// <summary>
        /// One row a visible user of the group codigoGrupo. A restored group (grupoRestaurado)
        /// carries account links made by the installation its copy came from, so its users are
        /// sent without the account's e-mail and role.
        /// </summary>
        public DataTable ObtenerDatosUsuariosGrupo(string licencia, string codigoGrupo, bool grupoRestaurado)
        {
            DataTable ldtUsuarios = new DataTable();
            string lcCuenta = grupoRestaurado ? "'' AS email, 0 AS rol" : "COALESCE(uni.email, '') AS email, COALESCE(uni.rol, 0) AS rol";
            string lcSql = "SELECT @licencia AS licencia, @grupo AS grupo, u.codigo AS usuario, u.idusuario AS idusuario," +
                " COALESCE(u.cloudid, 0) AS cloudid, COALESCE(u.sincuenta, 0) AS sincuenta, " + lcCuenta + "," +
                " u.created AS usuariocreated, COALESCE(g.created, u.created) AS grupocreated, @restaurado AS gruporestaurado," +
                " COALESCE(u.oldlogin, 0) AS oldlogin" +
                " FROM " + DB.SQLDatabaseReal("COMU" + codigoGrupo, "USUARIOS") + " AS u" +
                " LEFT JOIN " + DB.SQLDatabaseReal("ZALLAVIASYS", "UNIUSERS") + " AS uni ON u.idusuario = uni.idusuario" +
                " LEFT JOIN " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " AS g ON g.codigo = @grupo" +
                " WHERE u.visible = 1";
            DB.SQLExecParams(lcSql, ref ldtUsuarios, new List<DB.QueryParams>
            {
                new DB.QueryParams("@licencia", licencia, SqlDbType.VarChar),
                new DB.QueryParams("@grupo", codigoGrupo, SqlDbType.VarChar),
                new DB.QueryParams("@restaurado", grupoRestaurado ? "1" : "0", SqlDbType.Int)
            });
            return ldtUsuarios;
        }

        /// <summary>
        /// True when the group's common database tcComunes was brought from a copy of another
        /// installation: it holds users linked to a Sage account that this installation's UNIUSERS
        /// does not know.
        /// </summary>
        public bool EsGrupoRestaurado(string tcComunes)
        {
            DataTable ldtAjenos = new DataTable();
            DB.SQLExec("SELECT COUNT(*) AS ajenos FROM " + DB.SQLDatabaseReal(tcComunes, "USUARIOS") + " AS u" +
                " LEFT JOIN " + DB.SQLDatabaseReal("ZALLAVIASYS", "UNIUSERS") + " AS uni ON u.idusuario = uni.idusuario" +
                " WHERE u.idusuario <> '' AND uni.idusuario IS NULL", ref ldtAjenos);
            return ldtAjenos.Rows.Count > 0 && System.Convert.ToInt32(ldtAjenos.Rows[0]["ajenos"]) > 0;
        }
    }
}
