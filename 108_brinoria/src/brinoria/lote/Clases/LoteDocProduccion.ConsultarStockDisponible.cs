/*
 * Queries lot stock for the article, warehouse, size and colour of the current production document
 * line, and loads the rows into the caller's table. Stock rows are left-joined to production lot
 * records with the same document number and line, and the query adds constant columns set to zero,
 * blank or false.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
	public partial class LoteDocProduccion : Lote, IFabricacionExtendidas
	{
		protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
		{
			string empty = string.Empty;
			// The same company filter is used both in the join condition and in the WHERE clause.
			string lcFiltroEmpresa = EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");
			// Negative line numbers are made positive first, so both -3 and 3 match LINIA 3.
			int lnLinea = _oDocLin._LineaReal < 0 ? _oDocLin._LineaReal * -1 : _oDocLin._LineaReal;
			empty = "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR,  0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a  LEFT JOIN " + DB.SQLDatabase("LOTES", "LTDPROD") + " b  ON " + lcFiltroEmpresa + " AND a.ALMACEN = b.ALMACEN  AND a.ARTICULO = b.ARTICULO  AND a.LOTE = b.LOTE  AND a.UBICA = b.UBICA  AND a.TALLA = b.TALLA  AND a.COLOR = b.COLOR  AND b.NUMERO = " + DB.SQLString(_oDocLin._Numero) + " AND b.LINIA = " + DB.SQLString(lnLinea, 0, ' ', false) + " WHERE " + lcFiltroEmpresa + " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) + " AND a.COLOR = " + DB.SQLString(_oDocLin._Color) + " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) + " AND a.ALMACEN = " + DB.SQLString(_oDocLin._Almacen) + " AND b.LOTE = null " + " AND b.UBICA = null ";
			DB.SQLExec(empty, ref tdtStockLote);
		}
	}
}
