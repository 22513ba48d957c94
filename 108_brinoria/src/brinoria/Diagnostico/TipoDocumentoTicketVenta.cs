/*
 * Builds a three-part UNION over the TPV tables for the current company and the exercise in
 * wc_any, then turns the returned rows into one DELETE statement per row. The first two parts find
 * headers without lines whose EN_USO entry is missing or over two days old: ordinary tickets keyed
 * by ticket number, and TIPO_DOC 3 tickets keyed as FACTUVEN by their GESTION invoice number. The
 * third part finds line rows that have no header. The delete methods call GetDataByTabla with the
 * same table names the query writes into its TABLA column.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Text;

namespace brinoria.Diagnostico
{
    public class TipoDocumentoTicketVenta : TipoDocumentoVenta
    {
        /// <summary>
        /// Read once per instance; the invoice number is reordered in the FACTUVEN key of
        /// _strlecla2 only when both flags are true.
        /// </summary>
        protected internal bool _FactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
        protected internal bool _SerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));

        public TipoDocumentoTicketVenta() : base("C_ALBVEN", "D_ALBVEN", "C_ALBVEN", "ticket") { }

        protected override string _GetSQLByDocument()
        {
            string _strlecla1 = "c.LETRA, c.NUMERO, c.EJERCICIO";
            string _wc_any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            // Key for ordinary tickets is wc_any, company, number and letter concatenated in that
            // order.
            string _strlecla = "'" + _wc_any + "' + c.EMPRESA + c.NUMERO + c.LETRA ";
            // ISNULL falls back to the ticket number when the GESTION join found no row, so the
            // key still has a value for tickets without a matching invoice.
            string _strlecla2 = _FactSer && _SerFact
                ? "'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_any")) + "' + c.EMPRESA + SUBSTRING(ISNULL(g.FACTURA, c.NUMERO), 3, 8) + SUBSTRING(ISNULL(g.FACTURA, c.NUMERO), 0, 3) "
                : "'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_any")) + "' + c.EMPRESA + ISNULL(g.FACTURA, c.NUMERO) ";

            // Each UNION branch returns the same eight columns (TIPO, TABLA, LETRA, NUMERO,
            // EJERCICIO, LINEA, CLAVE, TIPO_DOC), so adding a column means adding it to all three
            // branches. The second branch reports TIPO_DOC 3 tickets as FACTUVEN and joins GESTION
            // only when the exercise equals wc_any and FACTURA is non-blank. In the third branch
            // the aliases swap: c is the lines table and l the header, so l.NUMERO is null marks
            // orphan lines.
            return "SELECT '" + _Tipo + "' as TIPO, '" + _Tabla + "' as TABLA, " + _strlecla1 + ", 0 as LINEA, u.CLAVE, c.TIPO_DOC FROM " +
                    DB.SQLDatabase("TPV", _Tabla) + " c " + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("TPV", _TablaLineas) + " l ON c.EJERCICIO = l.EJERCICIO AND c.NUMERO = l.NUMERO AND c.LETRA = l.LETRA AND c.EMPRESA = l.EMPRESA " + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("COMUNES", "EN_USO") + " u on u.tipo = '" + _Tipo + "' AND u.CLAVE = " + _strlecla + " " + Environment.NewLine +
                    string.Format("WHERE c.EMPRESA = {0} AND c.TIPO_DOC <> 3 AND l.NUMERO is null AND c.EJERCICIO = {1} AND ( u.CLAVE is null OR u.CREATED < {2}) {3}", DB.SQLString(EW_GLOBAL._Empresa._Codigo), DB.SQLString(_wc_any), DB.SQLString(DateTime.Now.AddDays(-2)), Environment.NewLine) +
                    "UNION " + Environment.NewLine +
                    "SELECT 'FACTUVEN' as TIPO, '" + _Tabla + "' as TABLA, " + _strlecla1 + ", 0 as LINEA, u.CLAVE, c.TIPO_DOC FROM " +
                    DB.SQLDatabase("TPV", _Tabla) + " c " + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " g ON c.EJERCICIO = '" + _wc_any + "' AND c.NUMERO = g.NUMERO AND c.LETRA = g.LETRA AND c.EMPRESA = g.EMPRESA AND RTRIM(LTRIM(g.FACTURA)) <> '' " + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("TPV", _TablaLineas) + " l ON c.EJERCICIO = l.EJERCICIO AND c.NUMERO = l.NUMERO AND c.LETRA = l.LETRA AND c.EMPRESA = l.EMPRESA " + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("COMUNES", "EN_USO") +
                    " u on u.tipo = 'FACTUVEN' AND u.CLAVE = " + _strlecla2 + " " + Environment.NewLine +
                    string.Format("WHERE c.EMPRESA = {0} AND c.TIPO_DOC = 3 AND l.NUMERO is null AND c.EJERCICIO = {1} AND ( u.CLAVE is null OR u.CREATED < {2}) {3}", DB.SQLString(EW_GLOBAL._Empresa._Codigo), DB.SQLString(_wc_any), DB.SQLString(DateTime.Now.AddDays(-2)), Environment.NewLine) +
                    "UNION " + Environment.NewLine +
                    "SELECT '" + _Tipo + "' as TIPO, '" + _TablaLineas + "' as TABLA, " + _strlecla1 + ", LINEA, '' as CLAVE, 0 as TIPO_DOC FROM " +
                    DB.SQLDatabase("TPV", _TablaLineas) + " c " + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("TPV", _Tabla) + " l ON c.EJERCICIO = l.EJERCICIO AND c.NUMERO = l.NUMERO AND c.LETRA = l.LETRA AND c.EMPRESA = l.EMPRESA " + Environment.NewLine +
                    string.Format("WHERE c.EMPRESA = {0} AND l.NUMERO is null AND c.EJERCICIO = {1} ", DB.SQLString(EW_GLOBAL._Empresa._Codigo), DB.SQLString(_wc_any));
        }

        protected override string _GetSQLDeleteCabeceraByDocument()
        {
            StringBuilder loSQL = new StringBuilder();

            // One DELETE per header row, matched on company, number, letter, exercise and
            // TIPO_DOC; with no rows the result is an empty string.
            GetDataByTabla(_Tabla).ForEach(
                f =>
                {
                    loSQL.AppendLine(string.Format("DELETE FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND LETRA = {3} AND EJERCICIO = {4} AND TIPO_DOC = {5}; ",
                            DB.SQLDatabase("TPV", _Tabla),
                            DB.SQLString(EW_GLOBAL._Empresa._Codigo),
                            DB.SQLString(f["NUMERO"]),
                            DB.SQLString(f["LETRA"]),
                            DB.SQLString(f["EJERCICIO"]),
                            DB.SQLString(f["TIPO_DOC"])
                        ));
                }
            );

            return loSQL.ToString();
        }

        protected override string _GetSQLDeleteLineasByDocument()
        {
            StringBuilder loSQL = new StringBuilder();

            // One DELETE per orphan line row, matched on the same key plus LINEA; these rows come
            // from the third UNION branch, the only one whose TABLA is _TablaLineas.
            GetDataByTabla(_TablaLineas).ForEach(
                f =>
                {
                    loSQL.AppendLine(string.Format("DELETE FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND LETRA = {3} AND EJERCICIO = {4} AND LINEA =  {5}; ",
                            DB.SQLDatabase("TPV", _TablaLineas),
                            DB.SQLString(EW_GLOBAL._Empresa._Codigo),
                            DB.SQLString(f["NUMERO"]),
                            DB.SQLString(f["LETRA"]),
                            DB.SQLString(f["EJERCICIO"]),
                            DB.SQLString(f["LINEA"])
                        ));
                }
            );

            return loSQL.ToString();
        }
    }
}
