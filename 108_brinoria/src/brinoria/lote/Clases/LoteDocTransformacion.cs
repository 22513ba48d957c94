/*
 * Fills a caller's DataTable with stock-lot rows for one document line. The override reads the
 * line's article, warehouse, size, color, number and line from _oDocLin, builds a single query and
 * runs it through DB.SQLExec. The query left-joins STOCKLOTES to LTDTRAN rows of the same document
 * number and line.
 */
using EW_GLOBAL = brinoria.@global.EW_GLOBAL;
using brinoria.db;

namespace brinoria.lote.Clases
{

    public partial class LoteDocTransformacion : Lote, brinoria.interficies.IFabricacionExtendidas
    {
        //' -------------------------------------------------
        //' Devuelve en el datatable el stok disponible para esa linea de documento
        //' -------------------------------------------------
        protected override void _Consultar_Stock_Disponible(ref System.Data.DataTable tdtStockLote)
        {
            string _SQL;

            string _Signoconsolida;

            int _LineaReal;

            // The condition returned here goes into both the ON clause and the WHERE clause, so
            // both the join and the filter use it.
            _Signoconsolida = EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");

            // The stored line number may be negative. Its absolute value is used for the join, so
            // -5 and 5 both match LINIA 5.
            if (_oDocLin._LineaReal < 0)
            {
                _LineaReal = (int)(_oDocLin._LineaReal * (-1));
            }
            else
            {
                _LineaReal = (int)(_oDocLin._LineaReal);
            }

            // Besides the real stock columns, each row gets constant columns (zero amounts, blank
            // text, false flags), so the returned table has that shape. The join matches on
            // warehouse, article, lot, location, size and color.
            _SQL = "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR"
                + ",  0.00000000000 AS UNIASIG"
                + ",0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI"
                + ",  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a "
                + " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTDTRAN") + " b "
                + " ON " + _Signoconsolida
                + " AND a.ALMACEN = b.ALMACEN "
                + " AND a.ARTICULO = b.ARTICULO "
                + " AND a.LOTE = b.LOTE "
                + " AND a.UBICA = b.UBICA "
                + " AND a.TALLA = b.TALLA "
                + " AND a.COLOR = b.COLOR "
                + " AND b.NUMERO = " + DB.SQLString(_oDocLin._Numero) + " AND b.LINIA = " + DB.SQLString(_LineaReal, 0, ' ', false) + " WHERE " + _Signoconsolida
                + " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) + " AND a.COLOR = " + DB.SQLString(_oDocLin._Color) + " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo)
                + " AND a.ALMACEN = " + DB.SQLString(_oDocLin._Almacen)
                + " AND b.LOTE = null "
                + " AND b.UBICA = null ";

            // The query results are written into tdtStockLote, which is passed by reference.
            DB.SQLExec(_SQL, ref tdtStockLote, 0, false);
        }
    }

}
