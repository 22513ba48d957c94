/*
 * Looks up the invoice-header record tied to the referenced document's company, supplier and
 * number, then looks up that record's date in a second table. If either lookup returns no rows,
 * fallbacks apply.
 */
namespace brinoria.docscompra {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Runtime;
    using System.Security;
    using System.Security.Cryptography;
    

    public partial class ewDocCompraCabFACTURA : brinoria.docscompra.ewDocCompraCabALBARAN {

        private void LoadFacturaCEE() {
            DataTable vDataTable = new DataTable();
            DataTable vDataTable1 = new DataTable();

            // Only the first matching row is used. With no row, all three fields keep their
            // previous values.
            if (brinoria.db.DB.SQLExec(("Select numfra, concepto From " + brinoria.db.DB.SQLDatabase("gestion", "fracee") + " where empresa= " + brinoria.db.DB.SQLString(_oDocumentoRef._Empresa) + "  and proveedor= " + brinoria.db.DB.SQLString(_Proveedor, 0, ' ', false) + "  and factura = " + brinoria.db.DB.SQLString(_oDocumentoRef._Numero) + ""), ref vDataTable) && (vDataTable != null && vDataTable.Rows.Count > 0))
            {
                _FacturaCEE = Convert.ToInt32(vDataTable.Rows[0]["numfra"]);
                _ConceptoFacturaCEE = Convert.ToString(vDataTable.Rows[0]["concepto"]);
                // The number is kept as text for the second query's filter.
                string vNumFra = Convert.ToString(vDataTable.Rows[0]["numfra"]);

                // The supplier is matched against the cuenta column here, not proveedor.
                if (brinoria.db.DB.SQLExec(("Select fecha From " + brinoria.db.DB.SQLDatabase("gestion", "ivareper") + " where empresa= " + brinoria.db.DB.SQLString(_oDocumentoRef._Empresa) + "  and cuenta= " + brinoria.db.DB.SQLString(_Proveedor, 0, ' ', false) + "  and numfra = " + brinoria.db.DB.SQLString(vNumFra, 0, ' ', false) + ""), ref vDataTable1) && (vDataTable1 != null && vDataTable1.Rows.Count > 0))
                {
                    _FechaFacturaCEE = Convert.ToDateTime(vDataTable1.Rows[0]["fecha"]);
                }
                else
                {
                    // With no date row, the document's own invoice date is used instead.
                    _FechaFacturaCEE = _FechaFac;
                }
            }
        }




    }
}
