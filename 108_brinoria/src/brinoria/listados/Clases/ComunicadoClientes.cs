/*
 * Describes customers as a recipient kind. It supplies the listing query over the customer table,
 * visibility for the customer recipient type only, and a random pick of one customer code. The
 * pick differs from the base class version only by also skipping customers that have a leaving
 * date.
 */
namespace brinoria.listados.Clases
{
    using System;
    using System.Data;

    using brinoria.db;
    using brinoria.enumerations;
    using brinoria.@global;
    using brinoria.interficies;

    public class ComunicadoClientes : ListadoComunicadoBase
    {
        public override string GetSQL()
        {
            return $"SELECT CODIGO, NOMBRE, CIF, EMAIL FROM {DB.SQLDatabase("GESTION", "CLIENTES")} ";
        }

        protected override bool IsVisibleFor(TipoDestinatarios toTipo)
        {
            return toTipo == TipoDestinatarios.Clientes;
        }

        public ComunicadoClientes() : base("Clientes", "GESTION", "CLIENTES", "CODIGO", false)
        {
        }

        public ComunicadoClientes(string tcKeyCampoListado) : this()
        {
            _KeyCampoListado = tcKeyCampoListado;
        }

        /// <summary>
        /// Returns one customer code taken from rows shuffled by ORDER BY NEWID(), or an empty
        /// string when the query fails or finds no row. A true tbMail selects the e-mail flag and
        /// date columns; false selects the letter ones.
        /// </summary>
        public override string _GetCodigoAleatorio(bool tbMail)
        {
            string lcEMailBloqueado;
            string lcWhere = "";

            DataTable loTb_Datos = new DataTable();

            lcEMailBloqueado = tbMail
                ? $"NOCOMUEMA = {DB.SQLFalse()} OR (NOCOMUEMA = {DB.SQLTrue()} AND not FBLOQNOEMA is null AND FBLOQNOEMA >= CURRENT_TIMESTAMP )"
                : $"NOCOMUCAR = {DB.SQLFalse()} OR (NOCOMUCAR = {DB.SQLTrue()} AND not FBLOQNOEMA is null AND FBLOQNOCAR >= CURRENT_TIMESTAMP )";

            string lcEmpresa;
            // The company filter is off for these constructors, since they pass false. When it is
            // on, quotes in the company value are doubled, so O'Neil becomes O''Neil.
            lcEmpresa = (_DefinicionEntidad._Empresa ? $"AND EMPRESA = '{Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Replace("'", "''")}'" : "");

            string lcSQL;
            lcSQL = $"SELECT TOP 1 {_DefinicionEntidad._Campo} FROM {DB.SQLDatabase(_DefinicionEntidad._DB, _DefinicionEntidad._Tabla)} " +
                $"WHERE FECHA_BAJ is null AND ({lcEMailBloqueado}) {lcEmpresa} ORDER BY NEWID() ";

            if (DB.SQLExec(lcSQL, ref loTb_Datos) && (loTb_Datos.Rows.Count > 0))
            {
                lcWhere = Convert.ToString(loTb_Datos.Rows[0][0]);
            }

            return lcWhere;
        }
    }
}
