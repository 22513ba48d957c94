/*
 * Reads and deletes rows of the autofactur table in the GESTION database, keyed by company,
 * invoice and supplier. Both methods build the same three Char parameters, with leading blanks
 * stripped from the invoice number, and pass them to DB.SQLExecParams.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.functions;

namespace brinoria.docscompra.DataAccess
{
    public class DocsCompraDA : IDocsCompraDA
    {
        public bool DeleteAutofactura(string empresa, string factura, string proveedor)
        {
            // A null in any of the three keys returns false before any statement runs, so no
            // delete is attempted on a partial key.
            if (empresa == null || factura == null || proveedor == null)
            {
                return false;
            }
            var paramsList = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", empresa, SqlDbType.Char),
                new DB.QueryParams("@factura", factura.TrimStart(), SqlDbType.Char),
                new DB.QueryParams("@proveedor", proveedor, SqlDbType.Char)
            };

            return DB.SQLExecParams("DELETE FROM " + DB.SQLDatabase("GESTION", "autofactur") + @"
                              WHERE empresa = @empresa AND factura = @factura AND proveedor = @proveedor", paramsList);
        }

        public bool FacturaCompraCertificadaTieneAutoFacturaGenerada(string empresa, string factura,
            string proveedor)
        {
            DataTable dtAutofacturas = new DataTable();
            // The TrimStart here matches DeleteAutofactura, so an invoice passed as "  0042" is
            // looked up as "0042" in both methods.
            var parametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", empresa, SqlDbType.Char),
                new DB.QueryParams("@factura", factura.TrimStart(), SqlDbType.Char),
                new DB.QueryParams("@proveedor", proveedor, SqlDbType.Char)
            };
            DB.SQLExecParams(@"SELECT idFcFactu
                              FROM " + DB.SQLDatabase("GESTION", "autofactur") + @"
                              WHERE empresa = @empresa AND factura = @factura AND proveedor = @proveedor", ref dtAutofacturas, parametros);
            // Only the row count is kept, and it is read before the table is disposed. Any match,
            // even a single row, yields true.
            bool existeDatatable = dtAutofacturas.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(dtAutofacturas);
            return existeDatatable;
        }
    }
}
