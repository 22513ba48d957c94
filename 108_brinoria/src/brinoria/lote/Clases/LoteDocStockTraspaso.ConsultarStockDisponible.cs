/*
 * Loads lot stock rows for the current document line's article, warehouse, size and colour into
 * the caller's table. It joins them to the transfer-line lot table on origin warehouse, origin
 * location, lot, size, colour, document number and real line.
 */
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
	public partial class LoteDocStockTraspaso : Lote, IStockExt, ILinVenDetOperable
	{
		protected override void _Consultar_Stock_Disponible(ref System.Data.DataTable tdtStockLote)
		{
			// The same company consolidation condition is built once and used in both the join and
			// the WHERE clause.
			string text2 = EW_GLOBAL._Consolida("a.EMPRESA", true, false);
			// The assigned, secondary, flag, origin and cost columns start as zeros or blanks, so
			// the returned table already has them for later filling.
			string text = "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR,  0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a  LEFT JOIN " + DB.SQLDatabase("LOTES", "LTALBTR") + " b  ON " + text2 + " AND a.ALMACEN = b.ALMORIG  AND a.ARTICULO = b.ARTICULO  AND a.LOTE = b.LOTE  AND a.UBICA = b.UBIORIG  AND a.TALLA = b.TALLA  AND a.COLOR = b.COLOR  AND b.NUMERO = " + DB.SQLString(_oDocLin._Numero) + " AND b.LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " WHERE " + text2 + " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) + " AND a.COLOR = " + DB.SQLString(_oDocLin._Color) + " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) + " AND a.ALMACEN = " + DB.SQLString(_oDocLin._Almacen) + " AND b.LOTE = null " + " AND b.UBIDEST = null ";
			// The table is passed by reference so that SQLExec fills the caller's table.
			DB.SQLExec(text, ref tdtStockLote, 0, false);
		}
	}
}
