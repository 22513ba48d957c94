/*
 * Looks up the ivasopor row matching the referenced document's company and number and the supplier
 * account, and copies its orden and fecha_asi into _Orden and _Fecha_Asi.
 */
namespace brinoria.docscompra
{
    public partial class ewDocCompraCabFACTURA : ewDocCompraCabALBARAN
    {
        private void LoadIvasopor()
        {
            System.Data.DataTable oTb = new System.Data.DataTable();
            string sSQL = "Select orden,fecha_asi  From "+ brinoria.db.DB.SQLDatabase("gestion","ivasopor")+" c " +
            " where empresa= " + brinoria.db.DB.SQLString(_oDocumentoRef._Empresa) + 
            "  and cuenta= " + brinoria.db.DB.SQLString(_Proveedor) + "  and numfra = " + brinoria.db.DB.SQLString(_oDocumentoRef._Numero);
             
            // If the query fails or finds no row, both fields keep their earlier values; with
            // several matches, only the first row is used.
            if (brinoria.db.DB.SQLExec(sSQL, ref oTb) && oTb != null && oTb.Rows.Count > 0)
            {
                _Orden = System.Convert.ToInt32(oTb.Rows[0]["orden"]);
                _Fecha_Asi = System.Convert.ToDateTime(oTb.Rows[0]["fecha_asi"]);
            }
        }
    }
}
