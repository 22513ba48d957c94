/*
 * Loads the lot rows recorded for the current document line from the LTREGUL table of the LOTES
 * database into the shared _oDataTable, filtering by the line's company, document, warehouse, date
 * and real line number.
 */
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockInventario : Lote, IStockExt, ILinVenDetOperable
    {
        #region Métodos Protected

        protected override void _Consultar_Lotes_Documento()
        {
            string sSql = string.Empty;

            // Constant columns set every row as selected, with all units and weight assigned
            // (UNIASIG, PESASIG) and zero second quantities and cost.
            sSql = "SELECT EMPRESA,space(2) as LETRA,documento as NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES," +
                    "  YEAR(FECHA) AS PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO," +
                    "  TALLA,COLOR,ASI," +
                    "  UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2," +
                    "  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE" +
                    " FROM " + DB.SQLDatabase("LOTES", "LTREGUL") +
                    "  WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) +
                    " AND DOCUMENTO  = " + DB.SQLString(_oDocLin._Documento) +
                    " AND ALMACEN = " + DB.SQLString(_oDocLin._Almacen) +
                    " AND FECHA = " + DB.SQLString(_oDocLin._Fecha) +
                    " AND LINIA   = " + DB.SQLString(_oDocLin._LineaReal);

            // The table field is passed by reference, so the call can set it directly.
            DB.SQLExec(sSql, ref _oDataTable);


        }

        #endregion Métodos Protected
    }
}
