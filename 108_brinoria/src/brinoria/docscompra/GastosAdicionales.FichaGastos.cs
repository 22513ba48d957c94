/*
 * Checks whether an item row already has a saved record in the REP_GAS table of the GESTION
 * database. ExistRep_Gas runs the query, and GetWhere builds its filter from the current company,
 * supplier, invoice number and type plus the row's article, size and colour.
 */
using System;
using System.CodeDom;
using System.Data;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.docscompra
{
	public partial class GastosAdicionales
	{
		#region FichaGastos
        private bool ExistRep_Gas(DataRow tdrArticulo)
        {
            bool result = false;
            DataTable dtb_Exist = new DataTable();

            // Only the number of returned rows is used, so the selected column does not matter.
            DB.SQLExec("Select factura From " + DB.SQLDatabase("GESTION", "REP_GAS") + " Where " + GetWhere(tdrArticulo), ref dtb_Exist, 0, false);

            if ((dtb_Exist != null) && (dtb_Exist.Rows.Count > 0))

            {
                result = true;
            }
            
            return result;
        }
        
	    private string GetWhere(DataRow tdrArticulo)
        {
            string result;
            if (tdrArticulo == null)
            {
                // A null row gets a filter that matches nothing, so ExistRep_Gas returns false.
                result = "1 = 0";
            }
            else
            {
                // All seven conditions must match, and each value is formatted with DB.SQLString
                // before being joined into the clause.
                result = "empresa = " + DB.SQLString(_cEmpresa, 0, ' ', false) +
                " And proveedor = " + DB.SQLString(_cProveedor, 0, ' ', false) +
                " And factura = " + DB.SQLString(GetNumeroFactura(), 0, ' ', false) +
                " And tipo = " + DB.SQLString(_cTipo, 0, ' ', false) +
                "  And articulo = " + DB.SQLString(Convert.ToString(tdrArticulo["articulo"]), 0, ' ', false) +
                " And talla = " + DB.SQLString( Convert.ToString(tdrArticulo["talla"]), 0, ' ', false) +
                " And color = " + DB.SQLString(Convert.ToString(tdrArticulo["color"]), 0, ' ', false);
                
            }
            return result;
		}
 #endregion
	}

}
