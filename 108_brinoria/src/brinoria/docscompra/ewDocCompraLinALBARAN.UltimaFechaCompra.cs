/*
 * Finds the date of the latest purchase delivery note for an article, counting only lines with a
 * nonzero price. The document's year comes from the reference document, and the previous year's
 * alias picks the query. With no alias, one query runs over the GESTION tables. Otherwise, the top
 * row from each year's tables is joined by union all.
 */
using System;
using System.Data;

namespace brinoria.docscompra
{
    public partial class ewDocCompraLinALBARAN :
        DocsCompra.ewDocCompraLin,
        brinoria.interficies.IDocCompraLin,
        brinoria.interficies.IDocumentLinea
    {
        public DateTime _Ultima_Fecha_Compra(string tcArticulo)
        {
            DataTable loDatos = new DataTable();
            string lcSqlUltimaCompra = string.Empty;
            DateTime ldFechaUltimaCompra = default(DateTime);
            string lcAliasdb = string.Empty;
            int ln_C = 1;
            // The previous year is the document's year minus one, so "2024" gives 2023.
            int lnEjercicioAnterior = Convert.ToInt16(((dynamic)_oDocumentoRef)._lcAny) - ln_C;
            // If no alias is found for that year, lcAliasdb is left null or empty and the
            // single-source query is built.
            brinoria.db.DB._oAliasDB.TryGetValue(lnEjercicioAnterior.ToString(), out lcAliasdb);

            // Multicurrency documents test the currency price column and others the base price.
            string lcSociedad = ((dynamic)_oDocumentoRef)._Multidivisa ? " d.preciodiv!=0 " : " d.precio!=0 ";
            // Doubling single quotes keeps an apostrophe in the article code inside the SQL
            // literal; null becomes an empty code.
            string lcArticulo = (tcArticulo ?? string.Empty).Replace("'", "''");

            if (string.IsNullOrWhiteSpace(lcAliasdb))
            {
                lcSqlUltimaCompra =
                    "SELECT TOP 1 c.fecha FROM " + brinoria.db.DB.SQLDatabase("GESTION", "C_ALBCOM") + " c INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "D_ALBCOM") + " d " +
                        "ON c.empresa = d.empresa AND c.numero= d.numero AND c.proveedor = d.proveedor " +
                        "WHERE d.articulo='" + lcArticulo + "'  " +
                        "AND " + lcSociedad + " ORDER BY c.fecha DESC";
            }


            else
                lcSqlUltimaCompra =
                    "Select fecha From ( " +
                    "SELECT TOP 1 c.fecha " +
                    "FROM " + brinoria.db.DB.SQLDatabase(((dynamic)_oDocumentoRef)._lcAny, "C_ALBCOM") + " c INNER JOIN " + brinoria.db.DB.SQLDatabase(((dynamic)_oDocumentoRef)._lcAny, "D_ALBCOM") + " d " +
                        "ON c.empresa = d.empresa AND c.numero= d.numero AND c.proveedor = d.proveedor " +
                        "WHERE d.articulo='" + lcArticulo + "'  " +
                        "AND " + lcSociedad + " ORDER BY c.fecha DESC ) as a " +

                    " union all " +
                    "Select * From ( " +
                    "SELECT TOP 1 c.fecha " +
                    "FROM " + brinoria.db.DB.SQLDatabase(lnEjercicioAnterior.ToString(), "C_ALBCOM") + " c INNER JOIN " + brinoria.db.DB.SQLDatabase(lnEjercicioAnterior.ToString(), "D_ALBCOM") + " d " +
                        "ON c.empresa = d.empresa AND c.numero= d.numero AND c.proveedor = d.proveedor " +
                        "WHERE d.articulo='" + lcArticulo + "'  " +
                        "AND " + lcSociedad + " ORDER BY c.fecha DESC ) as b ";

            brinoria.db.DB.SQLExec(lcSqlUltimaCompra, ref loDatos, 0, false);

            // The union can return two rows, and only the first row's date is read. With no rows,
            // default(DateTime) is returned.
            if (loDatos != null && loDatos.Rows.Count > 0)
                ldFechaUltimaCompra = Convert.ToDateTime(loDatos.Rows[0]["fecha"]);

            brinoria.functions.FUNCTIONS._DisposeDatatable(ref loDatos);
            return ldFechaUltimaCompra;
        }
    }
}
