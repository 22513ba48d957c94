/*
 * Reads stock lots for the current sale document line into the caller's table. It filters
 * STOCKLOTES by the line's article, warehouse, size and colour, and left-joins the LTDEPVE rows of
 * that same line, matched by number, letter and line.
 */
namespace brinoria.lote.Clases
{
	using System.Data;
	using brinoria.db;
	using brinoria.@global;
	using brinoria.interficies;

	public partial class LoteDocVentaDeposito : Lote, IVentasExtendidas, ILinVenDetOperable
	{
		protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
		{
			string ls = "";
			// The same company condition goes into both the join and the WHERE clause.
			string ls_empresa = EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");

			// The zero, blank and false columns give the result table its assignment, selection
			// and cost fields with fixed types and widths, such as 20 characters for ASI and 80
			// for ORIGEN.
			ls = " SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR,  0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE" +
				" FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a " +
				" LEFT JOIN " + DB.SQLDatabase("LOTES", "LTDEPVE") + " b " +
				" ON " + ls_empresa +
				" AND a.ALMACEN = b.ALMACEN " +
				" AND a.ARTICULO = b.ARTICULO " +
				" AND a.LOTE = b.LOTE " +
				" AND a.UBICA = b.UBICA " +
				" AND a.TALLA = b.TALLA " +
				" AND a.COLOR = b.COLOR " +
				" AND b.NUMERO = " + DB.SQLString(_oDocLin._Numero) + " " +
				" AND b.LETRA = " + DB.SQLString(_oDocLin._Letra) + " " +
				" AND b.LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " " +
				" WHERE " + ls_empresa +
				" AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) + " " +
				" AND a.COLOR = " + DB.SQLString(_oDocLin._Color) + " " +
				" AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) + " " +
				" AND a.ALMACEN = " + DB.SQLString(_oDocLin._Almacen) + " " +
				" AND b.LOTE = null " +
				" AND b.UBICA = null";

			// The query result is loaded into the table passed by reference.
			DB.SQLExec(ls, ref tdtStockLote,0,false);
		}
	}
}
