/*
 * Checks, only when a previous exercise exists, whether C_ALBCOM in the GESTION-1 database has a
 * TRASPEJER = 1 row for the line's company, number and supplier.
 */
using System.Data;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
    {
        /**
        * Retorna verdad si el documento ha sido copiado en otro ejercicio (anterior) de la empresa.
        * @param toDocumentoLinea Documento a buscar
        */
        protected override bool _Viene_Ejercicio_Anterior(dynamic toDocumentoLinea)
        {
            System.Data.DataTable toAlbaranCompra = new System.Data.DataTable();
            string toSQL = string.Empty;

            if (this._Existe_Ejercicio_Anterior())
            {
                // Each key value goes through DB.SQLString before being joined into the query
                // text.
                toSQL = " SELECT * FROM " + DB.SQLDatabase("GESTION-1", "C_ALBCOM") + " WHERE TRASPEJER = 1 " +
                        " AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) +
                        " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) +
                        " AND PROVEEDOR = " + DB.SQLString(toDocumentoLinea._Proveedor);
                DB.SQLExec(toSQL, ref toAlbaranCompra);

                // One matching row or several gives true; an empty result gives false.
                if (toAlbaranCompra.Rows.Count > 0) { return true; }
                else { return false; }
            }

            // Without a previous exercise, no query runs.
            return false;
        }
    }
}
