/*
 * Purchase invoice type. It shares C_ALBCOM and D_ALBCOM with the delivery-note type, but keeps
 * only headers whose FACTURA is not blank, the opposite of that type's filter. Its query returns
 * only headers without lines and has no second part for orphan lines.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.DiagnosticoAutomatico;
using brinoria.ewbase.Clases;
using System;

namespace brinoria.Diagnostico
{
    public class TipoDocumentoFacturaCompra : TipoDocumentoCompra
    {
        public TipoDocumentoFacturaCompra() : base("C_ALBCOM", "D_ALBCOM", EnUso.TiposEnUso.FACTUCOM.ToString(), "factura") 
        {
        }

        #region Métodos
        protected override string _GetSQLByDocument()
        {
            string lcCampos = "c.NUMERO, c.PROVEEDOR";
            // The EN_USO key uses the invoice number FACTURA instead of NUMERO, with the same
            // under-10-characters rule as the delivery-note key.
            string lcClave = "'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))
                + "' + c.EMPRESA +  "
                + DB.SQLIif("LEN(RTRIM(LTRIM(c.FACTURA))) < 10 ", "SUBSTRING(c.FACTURA, LEN(c.FACTURA) - 9, 10)", "RTRIM(LTRIM(c.FACTURA))")
                + " + c.PROVEEDOR";

            // A header is listed when it has no lines, has an invoice number, and its EN_USO entry
            // is missing or older than the two-day cutoff.
            return "SELECT '" + _Tipo + "' as TIPO, '" + _Tabla + "' as TABLA, " + lcCampos
                + ", 0 as LINIA, u.CLAVE FROM " + DB.SQLDatabase("GESTION", _Tabla) + " c " + Environment.NewLine
                + "LEFT JOIN "
                + DB.SQLDatabase("GESTION", _TablaLineas)
                + " l ON c.NUMERO = l.NUMERO AND l.PROVEEDOR = c.PROVEEDOR AND c.EMPRESA = l.EMPRESA " + Environment.NewLine
                + "LEFT JOIN "
                + DB.SQLDatabase("COMUNES", "EN_USO") + " u on u.tipo = '" + _Tipo + "' "
                + "AND u.CLAVE = " + lcClave + " " + Environment.NewLine
                + String.Format("WHERE c.EMPRESA = {0} AND l.NUMERO is null AND RTRIM(LTRIM(c.FACTURA)) <> '' AND ( u.CLAVE is null OR u.CREATED < {1}) {2} ", 
                                    DB.SQLString(EW_GLOBAL._Empresa._Codigo), 
                                    DB.SQLString(DateTime.Now.AddDays(-2), 0), 
                                    Environment.NewLine);
        }
        #endregion
    }
}
