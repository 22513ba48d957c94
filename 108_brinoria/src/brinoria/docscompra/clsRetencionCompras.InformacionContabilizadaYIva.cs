/*
 * Reads retention and VAT data for purchase documents. One method copies the retention percentage
 * and mode from a posted invoice's first delivery note into a one-row table. The other reads an
 * invoice's VAT type and surcharge flag from IVASOPOR through DB.SQLValor. It caches each result
 * in _DicIvasoporFact by company, supplier and invoice, so repeated calls skip the query.
 */
namespace brinoria.docscompra
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using brinoria.db;

    public partial class clsRetencionCompras
    {
        /// <summary>
        /// Returns true only for an invoice whose trimmed status is "CONTABILIZADA" and which holds
        /// at least one delivery note; otherwise the table is untouched and false is returned.
        /// </summary>
        private bool _Informacion_RetReperFactContabilizada(object toDocumento, ref DataTable tdtDataTable)
        {
            if (toDocumento is ewDocCompraFACTURA && (((dynamic)toDocumento)._Asi.Trim() == "CONTABILIZADA"))
            {
                Dictionary<string, brinoria.docscompra.ewDocCompraALBARAN> tdicAlbaranes = ((dynamic)toDocumento)._dicAlbaranes;
                if (tdicAlbaranes != null && tdicAlbaranes.Count != 0)
                {
                    // The table passed in must not already contain these column names, since
                    // adding a duplicate column name throws.
                    tdtDataTable.Columns.Add("tipo_ret", System.Type.GetType("System.Decimal"));
                    tdtDataTable.Columns.Add("modo_ret", System.Type.GetType("System.Int32"));
                    DataRow ldrFila = tdtDataTable.NewRow();
                    // Only the first dictionary entry's footer is used, as ordered by the
                    // dictionary's enumeration.
                    ldrFila["tipo_ret"] = tdicAlbaranes.First<KeyValuePair<string, brinoria.docscompra.ewDocCompraALBARAN>>().Value._Pie._RetencionPorcen;
                    ldrFila["modo_ret"] = tdicAlbaranes.First<KeyValuePair<string, brinoria.docscompra.ewDocCompraALBARAN>>().Value._Pie._RetencionModo;
                    tdtDataTable.Rows.Add(ldrFila);
                    return true;
                }
            }
            return false;
        }

        private Dictionary<string, object> _Informacion_IvasoporFact(string tcEmpresa, string tcProveedor, string tcFactura)
        {
            Dictionary<string, object> ldicResultado = new Dictionary<string, object>();

            // A blank part returns an empty VAT type and no surcharge, without querying or
            // caching.
            if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcProveedor) || string.IsNullOrWhiteSpace(tcFactura))
            {
                ldicResultado.Add("tipo_iva", "");
                ldicResultado.Add("recargo", false);
                return ldicResultado;
            }

            // Parts are joined with "/", so company 01, supplier 400, invoice 7 give the key
            // "01/400/7".
            if (!_DicIvasoporFact.ContainsKey(tcEmpresa + "/" + tcProveedor + "/" + tcFactura))
            {
                ldicResultado = DB.SQLValor("IVASOPOR", new string[] { "empresa", "cuenta", "numfra" }, new string[] { tcEmpresa, tcProveedor, tcFactura }, new string[] { "tipo_iva", "recargo" }, "GESTION");
                _DicIvasoporFact.Add(tcEmpresa + "/" + tcProveedor + "/" + tcFactura, ldicResultado);
            }

            // Returns the cached dictionary itself, so every caller shares that instance.
            return _DicIvasoporFact[tcEmpresa + "/" + tcProveedor + "/" + tcFactura];
        }
    }
}
