/*
 * Applies the orphan checks to purchase documents, where a document is identified by company,
 * NUMERO and PROVEEDOR. The query joins headers and lines on those three columns. It lists headers
 * that have no lines and lines that have no header, and skips headers that have an in-use entry
 * created less than two days ago. The delete scripts then build one DELETE statement per selected
 * row for the current company.
 */
using brinoria.DiagnosticoAutomatico;
using brinoria.db;
using brinoria.@global;
using System;
using System.Text;

namespace brinoria.Diagnostico
{
    public abstract class TipoDocumentoCompra : TipoDocumento
    {

        public TipoDocumentoCompra(string tcTabla, string tcTablaLin, string tcTipo, string tcNombre):
            base(tcTabla, tcTablaLin, tcTipo, tcNombre)
        {


        }
        /// <summary>
        /// When no header rows are selected the result is an empty string, which makes the base
        /// class return null instead of a result.
        /// </summary>
        protected override string _GetSQLDeleteCabeceraByDocument()
        {
            StringBuilder loSQL = new StringBuilder();
            GetDataByTabla(_Tabla).ForEach(f =>
            {
                loSQL.AppendLine(string.Format("DELETE FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND PROVEEDOR = {3}; ",
                    DB.SQLDatabase("GESTION", _Tabla),
                    DB.SQLString(DB._Codigo(EW_GLOBAL._Empresa)),
                    DB.SQLString(f["NUMERO"]), DB.SQLString(f["PROVEEDOR"])));

            });
            return loSQL.ToString();
        }

        /// <summary>
        /// Each line row adds one statement that deletes every line of that NUMERO and PROVEEDOR,
        /// so several rows of the same document give repeated statements.
        /// </summary>
        protected override string _GetSQLDeleteLineasByDocument()
        {
            StringBuilder loSQL = new StringBuilder();
            GetDataByTabla(_TablaLineas).ForEach(f =>
            {
                loSQL.AppendLine(string.Format("DELETE FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND PROVEEDOR = {3};", DB.SQLDatabase("GESTION", _TablaLineas),
                    DB.SQLString(DB._Codigo(EW_GLOBAL._Empresa)), DB.SQLString(f["NUMERO"]), DB.SQLString(f["PROVEEDOR"])));
            });
            return loSQL.ToString();
        }

        protected override string _GetSQLByDocument()
        {
            // Number and supplier are selected in both halves of the UNION so that the delete
            // scripts can read them from either kind of row.
            string lcNumero = "c.NUMERO, c.PROVEEDOR";
            // The in-use key joins the wc_any variable, the company and the number. DB.SQLIif
            // picks between a ten-character substring and the trimmed number, based on whether the
            // trimmed number is shorter than ten characters.
            string lcClave = "'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_any")) + "' + c.EMPRESA + " +
                DB.SQLIif("LEN(RTRIM(LTRIM(c.NUMERO))) < 10 ", "SUBSTRING(c.NUMERO, LEN(c.NUMERO) - 9, 10)", "RTRIM(LTRIM(c.NUMERO))");
            
            // The first SELECT gives orphaned headers with LINIA 0 and the matched in-use key, and
            // the second gives orphaned lines with an empty key. TABLA tells the two kinds apart.
            return "SELECT '" + _Tipo + "' as TIPO, '" + _Tabla + "' as TABLA, " + lcNumero + ", 0 as LINIA, u.CLAVE FROM " +
                DB.SQLDatabase("GESTION", _Tabla) + " c " + Environment.NewLine + "LEFT JOIN " +
                DB.SQLDatabase("GESTION", _TablaLineas) + " l ON c.NUMERO = l.NUMERO AND l.PROVEEDOR = c.PROVEEDOR AND c.EMPRESA = l.EMPRESA " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("COMUNES", "EN_USO") + " u on u.tipo = '" + _Tipo + "' AND u.CLAVE = " + lcClave + " " + Environment.NewLine + "WHERE c.EMPRESA = " +
                DB.SQLString(DB._Codigo(EW_GLOBAL._Empresa)) + " AND l.NUMERO is null AND ( u.CLAVE is null OR u.CREATED < " + DB.SQLString(DateTime.Now.AddDays(-2)) + ") " + Environment.NewLine +
                "UNION " + Environment.NewLine + "SELECT '" + _Tipo + "' as TIPO, '" + _TablaLineas + "' as TABLA, " + lcNumero + ", LINIA, '' as CLAVE FROM " +
                DB.SQLDatabase("GESTION", _TablaLineas) + " c " + Environment.NewLine + "LEFT JOIN " +
                DB.SQLDatabase("GESTION", _Tabla) + " l ON c.NUMERO = l.NUMERO AND l.PROVEEDOR = c.PROVEEDOR AND c.EMPRESA = l.EMPRESA " + Environment.NewLine +
                "WHERE c.EMPRESA = " + DB.SQLString(DB._Codigo(EW_GLOBAL._Empresa)) + " AND l.NUMERO is null ";


        }
    }
}
