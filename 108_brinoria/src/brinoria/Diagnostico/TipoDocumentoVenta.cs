/*
 * Builds SQL that finds orphaned sales documents for the current company and SQL that deletes
 * them. The search query returns headers that have no lines and are either not in EN_USO or were
 * marked there more than two days ago, plus lines whose header is missing. The delete builders
 * turn the rows GetDataByTabla returns for each table into one DELETE per row.
 */
using brinoria.db;
using brinoria.global;
using System;
using System.Text;
using System.Windows.Forms;

namespace brinoria.Diagnostico
{
    public abstract class TipoDocumentoVenta : TipoDocumento
    {
        public TipoDocumentoVenta(string tcTabla, string tcTablaLin, string tcTipo, string tcNombre) : base(tcTabla, tcTablaLin, tcTipo, tcNombre)
        {
        }

        protected override string _GetSQLByDocument()
        {
            var lcNumeroConcat = "c.LETRA, c.NUMERO";
            // The EN_USO key is the global wc_any value followed by the header's EMPRESA, NUMERO
            // and LETRA.
            var lcClaveWC = "'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_any")) + "' + c.EMPRESA + c.NUMERO + c.LETRA ";

            // LEFT JOIN plus "l.NUMERO is null" keeps only rows with no match on the other table.
            // Headers report LINIA 0 and their EN_USO key; lines report an empty CLAVE, so both
            // branches share one column shape for the UNION.
            string sql = $"SELECT '{_Tipo}' as TIPO, '{_Tabla}' as TABLA, {lcNumeroConcat}, 0 as LINIA, u.CLAVE FROM {DB.SQLDatabase("GESTION", _Tabla)} c {Environment.NewLine}" +
                      $"LEFT JOIN {DB.SQLDatabase("GESTION", _TablaLineas)} l ON c.NUMERO = l.NUMERO AND c.LETRA = l.LETRA AND c.EMPRESA = l.EMPRESA {Environment.NewLine}" +
                      $"LEFT JOIN {DB.SQLDatabase("COMUNES", "EN_USO")} u on u.tipo = '{_Tipo}' AND u.CLAVE = {lcClaveWC} {Environment.NewLine}" +
                      $"WHERE c.EMPRESA = {DB.SQLString(EW_GLOBAL._Empresa._Codigo)} AND l.NUMERO is null AND ( u.CLAVE is null OR u.CREATED < {DB.SQLString(DateTime.Now.AddDays(-2), 0)}) {Environment.NewLine}" +
                      $"UNION {Environment.NewLine}" +
                      $"SELECT '{_Tipo}' as TIPO, '{_TablaLineas}' as TABLA, {lcNumeroConcat}, LINIA, '' as CLAVE FROM {DB.SQLDatabase("GESTION", _TablaLineas)} c {Environment.NewLine}" +
                      $"LEFT JOIN {DB.SQLDatabase("GESTION", _Tabla)} l ON c.NUMERO = l.NUMERO AND c.LETRA = l.LETRA AND c.EMPRESA = l.EMPRESA {Environment.NewLine}" +
                      $"WHERE c.EMPRESA = {DB.SQLString(EW_GLOBAL._Empresa._Codigo)} AND l.NUMERO is null ";

            return sql;
        }

        protected override string _GetSQLDeleteCabeceraByDocument()
        {
            var loSQL = new StringBuilder();
            // Each header row yields one semicolon-terminated DELETE on its own line; with no rows
            // the result is an empty string.
            this.GetDataByTabla(_Tabla).ForEach(v =>
            {
                loSQL.AppendLine(string.Format("DELETE FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND LETRA = {3}; ",
                                                       DB.SQLDatabase("GESTION", _Tabla), DB.SQLString(EW_GLOBAL._Empresa._Codigo), DB.SQLString(v["NUMERO"]), DB.SQLString(v["LETRA"])));
            });
            return loSQL.ToString();
        }

        protected override string _GetSQLDeleteLineasByDocument()
        {
            var loSQL = new StringBuilder();
            // Line rows are matched by LINIA as well, so only that single line is deleted.
            this.GetDataByTabla(_TablaLineas).ForEach(v =>
            {
                loSQL.AppendLine(string.Format("DELETE FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND LETRA = {3} AND LINIA = {4} ; ",
                                                       DB.SQLDatabase("GESTION", _TablaLineas), DB.SQLString(EW_GLOBAL._Empresa._Codigo), DB.SQLString(v["NUMERO"]), DB.SQLString(v["LETRA"]), DB.SQLString(v["LINIA"])));
            });
            return loSQL.ToString();
        }
    }
}
