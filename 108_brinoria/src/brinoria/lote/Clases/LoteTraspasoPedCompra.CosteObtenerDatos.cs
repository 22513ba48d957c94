/*
 * Reads the lots linked to a purchase document line for a cost transfer, picking the lots table by
 * the line's type. Delivery-note lines and deposit lines each query their own table, while any
 * other line type returns an empty table.
 */
using brinoria.db;
using System.Data;
using brinoria.lote;
using brinoria.docscompra;


namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPedCompra : LoteTraspaso
    {
        /// <summary>
        /// lcConsulta is glued straight after LOTE, so it must begin with a comma (",PRECIO" gives
        /// "SELECT ARTICULO,LOTE,PRECIO"). Rows are matched on period, company, number and line,
        /// and only delivery-note lines also match the supplier. Rows with an empty lot are
        /// skipped.
        /// </summary>
        protected override DataTable _Coste_Obtener_Datos(string lcConsulta)
        {
            // Starting with an empty table means a line of any other type comes back with no rows.
            DataTable ldtDatos = new DataTable();

            //ABL
            if (_oDocLin is ewDocCompraLinALBARAN)
                DB.SQLExec("SELECT ARTICULO,LOTE" + lcConsulta + " FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA   = " + DB.SQLString(((ewDocCompraLinALBARAN)_oDocLin)._Empresa) + " AND NUMERO    = " + DB.SQLString(((ewDocCompraLinALBARAN)_oDocLin)._Numero) + " AND PROVEEDOR = " + DB.SQLString(((ewDocCompraLinALBARAN)_oDocLin)._Proveedor) + " AND LINIA     = " + DB.SQLString(((ewDocCompraLinALBARAN)_oDocLin)._LineaReal) + " AND LOTE!='' ", ref ldtDatos);

            //DEPOSITO
            if (_oDocLin is ewDocCompraLinDEPOSITO)
                DB.SQLExec("SELECT ARTICULO,LOTE" + lcConsulta + " FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA   = " + DB.SQLString(((ewDocCompraLinDEPOSITO)_oDocLin)._Empresa) + " AND NUMERO    = " + DB.SQLString(((ewDocCompraLinDEPOSITO)_oDocLin)._Numero) + " AND LINIA     = " + DB.SQLString(((ewDocCompraLinDEPOSITO)_oDocLin)._LineaReal) + " AND LOTE!='' ", ref ldtDatos);

           return ldtDatos;
        }
    }
}
