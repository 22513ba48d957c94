/*
 * Looks up an invoice's IVA type and surcharge flag in the IVAREPER table on the GESTION
 * connection, caching each result by company and invoice so repeat calls skip the database.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class Retencion : IDisposable
    {
        private Dictionary<string, object> _Informacion_IvareperFact(string tcEmpresa, string tcFactura)
        {
            Dictionary<string, object> loDctIva = new Dictionary<string, object>();

            // Blank company or invoice gets a fresh default result (empty type, no surcharge) that
            // is never cached.
            if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcFactura))
            {
                loDctIva.Add("tipo_iva", "");
                loDctIva.Add("recargo", false);

                return loDctIva;
            }

            // Cache key joins both values with "/", e.g. "01" and "F7" give "01/F7".
            if (!this._DicIvareperFact.ContainsKey(tcEmpresa + "/" + tcFactura))
            {
                string lcTable = "IVAREPER";
                string[] laColumKeys = { "empresa", "numfra" };
                object[] laValuesKeys = { tcEmpresa, tcFactura };
                string[] laColums = { "tipo_iva", "recargo" };

                loDctIva = DB.SQLValor(lcTable, laColumKeys, laValuesKeys, laColums, "GESTION");

                _DicIvareperFact.Add(tcEmpresa + "/" + tcFactura, loDctIva);
            }

            // Later calls for the same key get this same dictionary object.
            return _DicIvareperFact[tcEmpresa + "/" + tcFactura];
        }
    }
}
