/*
 * Loads the stock lots of the current document line's article, warehouse, size and colour into the
 * caller's table, with zeroed working columns added to each row. Rows are left-joined to the
 * lot-production table, matched on the same keys and on the line's document number.
 */
using System.Data;
using brinoria.db;
using brinoria.global;

namespace brinoria.lote.Clases
{
	public partial class LoteDocProduccionCabecera : Lote, brinoria.interficies.IFabricacionExtendidas
	{
		protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
		{
			string tsFiltro = string.Empty;
			// The same company condition is used in both the join and the WHERE clause, on column
			// a.EMPRESA.
			string tsEmpresa = EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");
			// The constant columns give each row zero amounts with eleven decimals, blank
			// fixed-width text and false bit flags.
			DB.SQLExec("SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR, " +
				" 0.00000000000 AS UNIASIG," +
				" 0.00000000000 AS PESASIG," +
				" 0.00000000000 AS UNI2," +
				" 0.00000000000 AS PES2," +
				" space(20) as ASI, " +
				" cast(0 as bit) as SEL, " +
				" cast(0 as bit) as AJENO," +
				" cast(0 as bit) as REGULA," +
				" space(80) as ORIGEN," +
				" 0.00000000000 AS COSTE" +
				" FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a " +
				" LEFT JOIN " + DB.SQLDatabase("LOTES", "LTCPROD") + " b " +
				" ON " + tsEmpresa +
				" AND a.ALMACEN = b.ALMACEN " +
				" AND a.ARTICULO = b.ARTICULO " +
				" AND a.LOTE = b.LOTE " +
				" AND a.UBICA = b.UBICA " +
				" AND a.TALLA = b.TALLA " +
				" AND a.COLOR = b.COLOR " +
				" AND b.NUMERO = " + DB.SQLString(_oDocLin._Numero) +
				" WHERE " + tsEmpresa +
				" AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) +
				" AND a.COLOR = " + DB.SQLString(_oDocLin._Color) +
				" AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) +
				" AND a.ALMACEN = " + DB.SQLString(_oDocLin._Almacen) +
				" AND b.LOTE = null " +
				" AND b.UBICA = null ", ref tdtStockLote, 0, false);
		}
	}
}
