/*
 * Builds a query over the GESTION header table for the current company's rows that have a
 * non-blank FACTURA but no line rows, and whose EN_USO key is absent or was created more than two
 * days ago. The key joins wc_any, the company and the invoice number, laid out as the two flags
 * choose.
 */
using brinoria.db;
using brinoria.@global;
using static brinoria.ewbase.Clases.EnUso;
using System;

namespace brinoria.Diagnostico
{
    public class TipoDocumentoFacturaVenta : TipoDocumentoVenta
    {
        /// <summary>
        /// Read once per instance from global variables; the invoice number is reordered in the
        /// EN_USO key only when both flags are true.
        /// </summary>
        protected internal bool _FactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
        protected internal bool _SerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));

        public TipoDocumentoFacturaVenta() : base("C_ALBVEN", "D_ALBVEN", TiposEnUso.FACTUVEN.ToString(), "factura") { }

        protected override string _GetSQLByDocument()
        {
            string _strlecla1 = "c.LETRA, c.NUMERO";
            // With both flags set, characters 3 to 10 of the invoice come before its first two, so
            // FACTURA 'AB12345678' yields '12345678AB' after the prefix; SUBSTRING from 0 with
            // length 3 returns two characters.
            string _strlecla2 = _FactSer && _SerFact
                ? "'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_any")) + "' + c.EMPRESA + SUBSTRING(c.FACTURA, 3, 8) + SUBSTRING(c.FACTURA, 0, 3) "
                : "'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_any")) + "' + c.EMPRESA + c.FACTURA";

            return "SELECT '" + _Tipo + "' as TIPO, '" + _Tabla + "' as TABLA, " + _strlecla1 + ", 0 as LINIA, u.CLAVE FROM " +
                    DB.SQLDatabase("GESTION", _Tabla) + " c " + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("GESTION", _TablaLineas) +
                    " l ON c.NUMERO = l.NUMERO AND c.LETRA = l.LETRA AND c.EMPRESA = l.EMPRESA " + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("COMUNES", "EN_USO") + " u on u.tipo = '" + _Tipo + "' AND u.CLAVE = " +
                    _strlecla2 + " " + Environment.NewLine +
                    string.Format("WHERE c.EMPRESA = {0} AND l.NUMERO is null AND RTRIM(LTRIM(FACTURA)) <> '' AND ( u.CLAVE is null OR u.CREATED < {1}) {2}", DB.SQLString(EW_GLOBAL._Empresa._Codigo), DB.SQLString(DateTime.Now.AddDays(-2)), Environment.NewLine);
        }

        protected override string _GetSQLDeleteLineasByDocument()
        {
            return "";
        }
    }
}
