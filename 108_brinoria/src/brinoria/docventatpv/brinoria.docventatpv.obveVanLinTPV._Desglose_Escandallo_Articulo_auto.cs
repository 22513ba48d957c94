/*
 * Lists stock rows tied to this sales line's article within its parent document, joined to the
 * article table for each row's name, and returns them as a DataTable.
 */
namespace brinoria.docventatpv
{
    public partial class obveVanLinTPV : brinoria.docsven.Docsven.obveVanLin
    {
        public System.Data.DataTable _Desglose_Escandallo_Articulo()
        {
            string sql = string.Empty;
            System.Data.DataTable oRecord = new System.Data.DataTable();
            // Document keys come from the parent document, the warehouse from its header, and
            // ORIGEN matches this line's article; each value passes through SQLString before
            // concatenation.
            sql = "SELECT s.articulo,a.nombre,s.talla,s.color,s.unidades,s.importe FROM " + brinoria.db.DB.SQLDatabase("gestion", "stock_es") + " s INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "articulo") + " a ON s.articulo=a.codigo WHERE s.EMPRESA=" + brinoria.db.DB.SQLString(this._oDocVentaRef._Empresa) + " " + "AND s.NUMERO=" + brinoria.db.DB.SQLString(this._oDocVentaRef._Numero) + " " + "AND s.ALMACEN=" + brinoria.db.DB.SQLString(this._oDocVentaRef._Cabecera._Almacen) + " " + "AND s.LETRA=" + brinoria.db.DB.SQLString(this._oDocVentaRef._Letra) + " " + "AND s.TIPO=" + brinoria.db.DB.SQLString("AV") + " " + "AND s.ORIGEN=" + brinoria.db.DB.SQLString(this._Articulo);
            // The query result is written into oRecord through the ref argument.
            brinoria.db.DB.SQLExec(sql, ref oRecord);
            return oRecord;
        }
    }
}
