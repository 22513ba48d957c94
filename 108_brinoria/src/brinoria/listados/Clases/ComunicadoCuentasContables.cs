/*
 * Describes ledger accounts as a recipient kind, with the listing query over the accounts table
 * and visibility for that recipient type. It also has its own random code pick. That pick starts
 * from the accounts table and left-joins customers and suppliers on the same code. Each join
 * carries the e-mail or letter conditions chosen by tbMail.
 */
namespace brinoria.listados.Clases
{
    using System;
    using System.Data;

    using brinoria.db;
    using brinoria.enumerations;
    using brinoria.interficies;

    public class ComunicadoCuentasContables : ListadoComunicadoBase
    {
        public override string GetSQL()
        {
            return $"SELECT CODIGO, NOMBRE, CIF, EMAIL FROM {DB.SQLDatabase("GESTION", "CUENTAS")} ";
        }

        protected override bool IsVisibleFor(TipoDestinatarios toTipo)
        {
            return toTipo == TipoDestinatarios.CuentasContables;
        }

        /// <summary>
        /// Returns the first account code of the rows shuffled by NEWID(), or an empty string when
        /// the query fails or yields nothing. It always selects cu.CODIGO, not the entity field
        /// that the base version selects.
        /// </summary>
        public override string _GetCodigoAleatorio(bool tbMail)
        {
            string lcEMailBloqueado;
            string lcSQL;
            string lcWhere = "";
            DataTable loTb_Datos = new DataTable();

            lcSQL  = $"SELECT TOP 1 cu.CODIGO FROM {DB.SQLDatabase(_DefinicionEntidad._DB, _DefinicionEntidad._Tabla)} cu ";

            lcEMailBloqueado = tbMail
                ? $"c.NOCOMUEMA = {DB.SQLFalse()} OR (c.NOCOMUEMA = {DB.SQLTrue()} AND not c.FBLOQNOEMA is null AND c.FBLOQNOEMA >= CURRENT_TIMESTAMP )"
                : $"c.NOCOMUCAR = {DB.SQLFalse()} OR (c.NOCOMUCAR = {DB.SQLTrue()} AND not c.FBLOQNOEMA is null AND c.FBLOQNOCAR >= CURRENT_TIMESTAMP )";
            // The customer join also requires no leaving date; the supplier join below has no such
            // condition.
            lcSQL += $"LEFT JOIN {DB.SQLDatabase(_DefinicionEntidad._DB, "CLIENTES")} c ON cu.CODIGO = c.CODIGO AND c.FECHA_BAJ is null AND {lcEMailBloqueado} ";

            lcEMailBloqueado = tbMail
                ? $"p.NOCOMUEMA = {DB.SQLFalse()} OR (p.NOCOMUEMA = {DB.SQLTrue()} AND not p.FBLOQNOEMA is null AND p.FBLOQNOEMA >= CURRENT_TIMESTAMP )"
                : $"p.NOCOMUCAR = {DB.SQLFalse()} OR (p.NOCOMUCAR = {DB.SQLTrue()} AND not p.FBLOQNOEMA is null AND p.FBLOQNOCAR >= CURRENT_TIMESTAMP )";
            lcSQL += $"LEFT JOIN {DB.SQLDatabase(_DefinicionEntidad._DB, "PROVEED")} p ON cu.CODIGO = p.CODIGO  AND {lcEMailBloqueado} ";

            lcSQL += "ORDER BY NEWID() ";

            if (DB.SQLExec(lcSQL, ref loTb_Datos) && (loTb_Datos.Rows.Count > 0))
            {
                lcWhere = Convert.ToString(loTb_Datos.Rows[0][0]);
            }

            return lcWhere;
        }

        public ComunicadoCuentasContables() : base("Cuentas contables", "GESTION", "CUENTAS", "CODIGO", false)
        {
        }

        public ComunicadoCuentasContables(string tcKeyCampoListado) : this()
        {
            _KeyCampoListado = tcKeyCampoListado;
        }
    }
}
