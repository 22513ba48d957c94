/*
 * Fills the caller's table with stock-lot rows that match the current document line's article,
 * warehouse, size and colour. It builds one SQL query and runs it through the database helper. Lot
 * stock is left-joined to lot-assignment rows for the same document number and line.
 */
using System.Data;

namespace brinoria.lote.Clases
{
public partial class LoteDocStockRegulari : Lote, brinoria.interficies.IStockExt, ILinVenDetOperable {
    protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote) 
	{
		// Condition text built on column a.EMPRESA; the same text is placed in both the ON clause
		// and the WHERE clause.
		string tstrconsolida = brinoria.@global.EW_GLOBAL._Consolida
			("a.EMPRESA", true, false, "");
		// Besides the stock columns, the query returns fixed zero, blank-string and false-bit
		// columns, so every row already carries those fields with initial values. Document-line
		// values are quoted through SQLString before they are concatenated.
		string tstrTirada =
			"SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR,  " 
			+ "0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, "
			+ "0.00000000000 AS PES2, " + "space(20) as ASI,  " + "cast(0 as bit) as SEL, "
			+ "cast(0 as bit) as AJENO, " + "cast(0 as bit) as REGULA, " + "space(80) as ORIGEN, "
			+ "0.00000000000 AS COSTE " + "FROM " 
			+ brinoria.db.DB.SQLDatabase("LOTES", "STOCKLOTES") + " a "
			+ " LEFT JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBRE") + " b "
			+ " ON " + tstrconsolida + " AND a.ALMACEN = b.ALMACEN "
			+ " AND a.ARTICULO = b.ARTICULO " + " AND a.LOTE = b.LOTE " + " AND a.UBICA = b.UBICA "
			+ " AND a.TALLA = b.TALLA " + " AND a.COLOR = b.COLOR " + " AND b.NUMERO = "
			+ brinoria.db.DB.SQLString(_oDocLin._Numero)
			+ " AND b.LINIA = "
			+ brinoria.db.DB.SQLString(_oDocLin._LineaReal)
			+ " WHERE " + tstrconsolida + " AND a.TALLA = "
			+ brinoria.db.DB.SQLString(_oDocLin._Talla)
			+ " AND a.COLOR = "
			+ brinoria.db.DB.SQLString(_oDocLin._Color)
			+ " AND a.ARTICULO  = "
			+ brinoria.db.DB.SQLString(_oDocLin._Articulo)
			+ " AND a.ALMACEN = "
			+ brinoria.db.DB.SQLString(_oDocLin._Almacen)
			+ " AND b.LOTE = null "
			+ " AND b.UBICA = null "; // solo si no hay asignacion anterior
		// The rows land in tdtStockLote, which the caller passes by reference.
		brinoria.db.DB.SQLExec(tstrTirada, ref tdtStockLote, 0, false);
    }
}
}
