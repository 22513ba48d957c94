/*
 * Builds the SELECT for one purchase invoice line's extension row. It filters by company, number,
 * supplier and real line number taken from the line document, then appends the parent's _Condicion
 * in parentheses when it is not blank.
 */
using brinoria.db;

namespace brinoria.ewbase
{
    public class _ExtensionDocCompraDocumentoFacturaLinea: _ExtensionDocCompraDocumentoLinea
    {
        protected internal override string _SqlConculta(string tcListaCampos = "*")
        {
            string lcEmpresa = _LineaDocumento._Empresa;
            string lcNumero = _LineaDocumento._Numero;
            // The dynamic cast resolves _Proveedor at run time, so a line document without that
            // member fails only when this line runs.
            string lcProveedor = ((dynamic)_LineaDocumento)._Proveedor;
            string lcSql = "";

            lcSql = "Select " + tcListaCampos + "  From " + DB.SQLDatabase(_Parent._DataBase,_Parent._Tabla) + " Where Empresa = " + DB.SQLString(lcEmpresa) + " And Numero = " + DB.SQLString(lcNumero);
            lcSql += " And Proveedor = " + DB.SQLString(lcProveedor);
            lcSql += " And Linea = " + DB.SQLString(_LineaDocumento._LineaReal);
            string lcCondicion = this._Parent._Condicion;
            if (!string.IsNullOrWhiteSpace(lcCondicion))
            {
                lcSql += " And (" + lcCondicion + ")";
            }
            return lcSql;
        }
    }
}
