/*
 * Reads the lot rows of the current inventory document line from the LTREGUL table in the LOTES
 * database and returns them as a DataTable with ARTICULO, LOTE and any extra columns the caller
 * asks for.
 */
using System.Data;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockInventario : Lote, brinoria.interficies.IStockExt, ILinVenDetOperable
    {

        /// <summary>
        /// lcConsulta is inserted right after LOTE in the select list, so it must be empty or start
        /// with a comma.
        /// </summary>
        protected override DataTable _Coste_Obtener_Datos(string lcConsulta)
        {
            DataTable loDatos = new DataTable();
            // Rows must match the line's company, warehouse, document, date and line number, and
            // rows with an empty LOTE are left out.
            DB.SQLExec("SELECT ARTICULO,LOTE" +

                        lcConsulta +

                        " FROM " + DB.SQLDatabase("LOTES", "LTREGUL") +
                        " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " +
                        " AND ALMACEN = " + DB.SQLString(_oDocLin._Almacen) + " " +
                        " AND DOCUMENTO = " + DB.SQLString(_oDocLin._Documento) + " " +
                        " AND FECHA = " + DB.SQLString(_oDocLin._Fecha) +
                        " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) +
                        " AND LOTE!='' ", ref loDatos);

            return loDatos;
        }
    }
}
