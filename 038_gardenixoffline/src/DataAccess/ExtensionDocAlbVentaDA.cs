/*
 * Two read-only lookups that each return the LINEA values of the rows matching a document key.
 * GetMovimientosDeCaja searches the ticket table by year, company, number and series, and
 * GetFacturasRectificadas searches the rectified-invoice table by year, company and invoice. Both
 * format the number or invoice with DB.SQLString at length 10. Both return an empty list when the
 * query fails or finds no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;

namespace gardenix.offline.DataAccess {
    public class ExtensionDocAlbVentaDA : BaseDA, IExtensionDocAlbVentaDA {
        public IList<int> GetMovimientosDeCaja(string ejercicio, string empresa, string numero, string letra) {
            List<int> lstLinea = new List<int>();
            DataTable dtInfo = new DataTable();

            // The && stops evaluation when SQLExec fails, so Rows is read only after a successful
            // query.
            if (DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("TPV", "TIKETS") + @"
                             Where ejercicio = " + DB.SQLString(ejercicio) + @"
                                And empresa = " + DB.SQLString(empresa) + @"
                                And numero = " + DB.SQLString(numero, 10) + @"
                                And letra = " + DB.SQLString(letra), out dtInfo)
                && dtInfo.Rows.Count > 0) {

                // Each row must carry a LINEA value that Convert.ToInt32 can convert; a DBNull
                // value throws, and the exception is not caught here.
                foreach (DataRow item in dtInfo.Rows) { lstLinea.Add(Convert.ToInt32(item["LINEA"])); }
            }

            return lstLinea;
        }

        public IList<int> GetFacturasRectificadas(string ejercicio, string empresa, string factura) {
            List<int> lstLinea = new List<int>();
            DataTable dtInfo = new DataTable();

            // Same pattern as the ticket lookup, keyed by the invoice number instead of number and
            // series.
            if (DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("GESTION", "D_FACTURECT") + @"
                              WHERE ejercicio = " + DB.SQLString(ejercicio) + @"
                                AND empresa = " + DB.SQLString(empresa) + @"
                                AND factura = " + DB.SQLString(factura, 10), out dtInfo)
                && dtInfo.Rows.Count > 0) {

                foreach (DataRow item in dtInfo.Rows) { lstLinea.Add(Convert.ToInt32(item["LINEA"])); }
            }

            return lstLinea;
        }
    }
}
