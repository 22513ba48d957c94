/*
 * Loads lot stock for the current document line into the caller's table: untransferred LTDEPVE
 * rows for this warehouse, article, size and colour, left-joined to LTPEDVE rows of this document
 * number, letter and line.
 */
using Microsoft.VisualBasic;
using brinoria.db;
using brinoria.global;
using System.Data;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoDepVenta : LoteTraspaso
    {
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {
            // The _Consolida result over a.EMPRESA is used as a condition in both the join and the
            // WHERE clause.
            string text = EW_GLOBAL._Consolida("a.EMPRESA");
            // The zero, blank and false columns are constants that give the result table its extra
            // columns.
            string text2 = "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR,  0.00000000000 AS UNIASIG," + "0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, " + "cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE " + "FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + " a  LEFT JOIN " + DB.SQLDatabase("LOTES", "LTPEDVE") + " b  ON " + text + " AND a.ALMACEN = b.ALMACEN " + " AND a.ARTICULO = b.ARTICULO " + " AND a.LOTE = b.LOTE " + " AND a.UBICA = b.UBICA " + " AND a.TALLA = b.TALLA " + " AND a.COLOR = b.COLOR " + " AND b.NUMERO    = " + DB.SQLString(_oDocLin._Numero) + " AND b.LETRA     = " + DB.SQLString(_oDocLin._Letra) + " AND b.LINIA     = " + DB.SQLString(_oDocLin._LineaReal) + " WHERE " + text + " AND a.TRASPAS = 0 " + " AND a.LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) + " AND a.COLOR = " + DB.SQLString(_oDocLin._Color) + " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) + " AND a.ALMACEN = " + DB.SQLString(_Almacen) + " AND b.LOTE = null " + " AND b.UBICA = null ";
            // The rows come back through the ref table.
            DB.SQLExec(text2, ref tdtStockLote);
        }
    }
}
