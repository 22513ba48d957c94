/*
 * Delivery-note type for purchases, reading C_ALBCOM and D_ALBCOM. It overrides the query that
 * finds incomplete documents for the current company. The query unions two sets: headers with no
 * lines, and lines whose header no longer exists. Header rows carry LINIA 0 and the matching
 * EN_USO key, if there is one. Line rows carry their own LINIA and an empty CLAVE.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.DiagnosticoAutomatico;
using brinoria.ewbase.Clases;
using System;

namespace brinoria.Diagnostico
{
    public class TipoDocumentoAlbaranCompra : TipoDocumentoCompra
    {
        #region Contructor
        public TipoDocumentoAlbaranCompra() : base("C_ALBCOM", "D_ALBCOM", EnUso.TiposEnUso.ALBCOM.ToString(), "albaran") 
        {
        }
        #endregion

        #region Métodos
        protected override string _GetSQLByDocument()
        {
            string lcCampos = "c.NUMERO, c.PROVEEDOR";
            // The EN_USO key is concatenated in SQL from the wc_any variable, the company, the
            // number and the supplier. When the trimmed number is shorter than 10 characters the
            // SUBSTRING branch is used; otherwise the trimmed number is used.
            string lcClave = "'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))
                + "' + c.EMPRESA + "
                + DB.SQLIif("LEN(RTRIM(LTRIM(c.NUMERO))) < 10 ", "SUBSTRING(c.NUMERO, LEN(c.NUMERO) - 9, 10)", "RTRIM(LTRIM(c.NUMERO))")
                + " + c.PROVEEDOR";

            // A header qualifies only if no line matches it on number, supplier and company,
            // FACTURA is blank, and its EN_USO entry is either absent or created before a cutoff
            // two days back from now. UNION also removes duplicate rows from the combined result.
            return "SELECT '" + _Tipo + "' as TIPO, '" + _Tabla + "' as TABLA, " + lcCampos
                + ", 0 as LINIA, u.CLAVE FROM " + DB.SQLDatabase("GESTION", _Tabla) + " c " + Environment.NewLine 
                + "LEFT JOIN " 
                + DB.SQLDatabase("GESTION", _TablaLineas) 
                + " l ON c.NUMERO = l.NUMERO AND l.PROVEEDOR = c.PROVEEDOR AND c.EMPRESA = l.EMPRESA " + Environment.NewLine
                + "LEFT JOIN " 
                + DB.SQLDatabase("COMUNES", "EN_USO") + " u on u.tipo = '" + _Tipo + "' "
                + "AND u.CLAVE = " + lcClave + " " + Environment.NewLine
                + String.Format("WHERE c.EMPRESA = {0} AND l.NUMERO is null AND RTRIM(LTRIM(FACTURA)) = '' AND ( u.CLAVE is null OR u.CREATED < {1}) {2} ", 
                                    DB.SQLString(EW_GLOBAL._Empresa._Codigo), 
                                    DB.SQLString(DateTime.Now.AddDays(-2), 0), 
                                    Environment.NewLine)
                + "UNION " + Environment.NewLine
                + "SELECT '" + _Tipo + "' as TIPO, '" + _TablaLineas + "' as TABLA, " + lcCampos
                + ", LINIA, '' as CLAVE FROM " + DB.SQLDatabase("GESTION", _TablaLineas) + " c " + Environment.NewLine 
                + "LEFT JOIN " 
                + DB.SQLDatabase("GESTION", _Tabla) 
                + " l ON c.NUMERO = l.NUMERO AND l.PROVEEDOR = c.PROVEEDOR AND c.EMPRESA = l.EMPRESA " + Environment.NewLine
                + String.Format("WHERE c.EMPRESA = {0} AND l.NUMERO is null ", DB.SQLString(EW_GLOBAL._Empresa._Codigo));
        }
        #endregion
    }
}
