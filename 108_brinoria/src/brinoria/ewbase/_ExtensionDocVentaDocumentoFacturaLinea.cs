/*
 * Builds the SELECT for one sales invoice line's extension row. It filters by company, number,
 * letter and real line number from the line document, then appends the parent's _Condicion in
 * parentheses when it is not blank.
 */
using brinoria.db;

namespace brinoria.ewbase
{
    public class _ExtensionDocVentaDocumentoFacturaLinea: _ExtensionDocVentaDocumentoLinea
    {
        protected internal override string _SqlConculta(string tcListaCampos = "*")
        {
            string lcEmpresa = _LineaDocumento._Empresa;
            string lcNumero = _LineaDocumento._Numero;
            string lcLetra = _LineaDocumento._Letra;
            string lcSql = "";

            lcSql = "Select " + tcListaCampos + "  From " + DB.SQLDatabase(_Parent._DataBase, _Parent._Tabla) + " Where Empresa = " + DB.SQLString(lcEmpresa) + " And Numero = " + DB.SQLString(lcNumero);
            lcSql += " And Letra = " + DB.SQLString(lcLetra);
            lcSql += " And Linea = " + DB.SQLString(_LineaDocumento._LineaReal);
            string lcCondicion = this._Parent._Condicion;
            if(!string.IsNullOrWhiteSpace(lcCondicion))
            {
                lcSql += " And (" + lcCondicion + ")";
            }

            return lcSql;
        }
 		
    }
}
