/*
 * Implements IPasswordSql by counting gruposemp rows whose pripal column is true, and passes the
 * connected-users check on to FUNCTIONS.
 */
using System.Data;

namespace brinoria.formul.DataAccess
{
    public class PasswordSqlDA : IPasswordSql
    {
        public bool _MultiplesGruposEmpresa()
        {
            DataTable dt = new DataTable();
            brinoria.db.DB.SQLExec("Select codigo From [ZALLAVIASYS].[dbo].[gruposemp] where pripal = " + brinoria.db.DB.SQLTrue(), ref dt, 0, false);
            // A null table counts as zero rows, so the method returns false.
            int nDatosseleccionados = dt != null ? dt.Rows.Count : 0;
            brinoria.functions.FUNCTIONS._DisposeDatatable(dt);
            // Needs at least two matches: 2 rows gives true, 1 gives false.
            return nDatosseleccionados > 1;
        }

        public bool _UsuariosConectados()
        {
            return brinoria.functions.FUNCTIONS._UsuariosConectados();
        }
    }
}
