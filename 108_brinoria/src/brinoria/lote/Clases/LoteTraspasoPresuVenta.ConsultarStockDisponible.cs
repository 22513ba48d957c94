/*
 * Loads lot stock rows for one document line into a DataTable. It reads STOCKLOTES filtered by the
 * line's article, size and colour and by _Almacen, and left-joins LTPEDVE on matching warehouse,
 * article, lot, location, size and colour plus the line's number, letter and real line.
 */
using System.Data;
using System.Windows.Forms;

using brinoria.db;


using brinoria.lote.Clases;
using static brinoria.db.DB;
using brinoria.@global;

namespace brinoria.lote.Clases
{
	public partial class LoteTraspasoPresuVenta : LoteTraspaso
	{
		/// <summary>
		/// Hands the caller's table by ref to DB.SQLExec, which receives the query result. The
		/// consolidation condition from _Consolida is used twice, in the join and in the WHERE
		/// clause.
		/// </summary>
		protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
		{
			// Join con consolidado.
			string skGPCONSOL = EW_GLOBAL._Consolida("a.EMPRESA", true,false,"");
			
			// Each row also gets zeroed numeric columns, blank text columns (ASI 20 wide, ORIGEN
			// 80 wide) and false bit flags, so the table holds these columns with their types.
			// Every filter value passes through DB.SQLString before it is joined into the SQL
			// text.
			DB.SQLExec((string)("SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR,  "
			            + "0.00000000000 AS UNIASIG,"
			            + "0.00000000000 AS PESASIG, "
			            + "0.00000000000 AS UNI2, "
			            + "0.00000000000 AS PES2, "
			            + "space(20) as ASI,  "
			            + "cast(0 as bit) as SEL, "
			            + "cast(0 as bit) as AJENO, "
			            + "cast(0 as bit) as REGULA, "
			            + "space(80) as ORIGEN, "
			            + "0.00000000000 AS COSTE "
			            + "FROM "+SQLDatabase("LOTES","STOCKLOTES")+" a "
			            + " LEFT JOIN "+SQLDatabase("LOTES","LTPEDVE")+" b "
			            + " ON "+skGPCONSOL
			             + " AND a.ALMACEN = b.ALMACEN " 
			             + " AND a.ARTICULO = b.ARTICULO " 
			             + " AND a.LOTE = b.LOTE "
			             + " AND a.UBICA = b.UBICA "
			             + " AND a.TALLA = b.TALLA "
			             + " AND a.COLOR = b.COLOR "
			             + " AND b.NUMERO    = " +  DB.SQLString(_oDocLin._Numero) + " AND b.LETRA     = " +  DB.SQLString(_oDocLin._Letra) + " AND b.LINIA     = " +  DB.SQLString(_oDocLin._LineaReal) + " WHERE " +  skGPCONSOL
			             + " AND a.TALLA = " +  DB.SQLString(_oDocLin._Talla) + " AND a.COLOR = " +  DB.SQLString(_oDocLin._Color) + " AND a.ARTICULO  = "  +  DB.SQLString(_oDocLin._Articulo) + ""
			             + " AND a.ALMACEN = "  +  DB.SQLString(_Almacen) + ""
			             + " AND b.LOTE = null "
			             + " AND b.UBICA = null "),ref tdtStockLote);
		}
	}
}
