/*
 * Fills a stock table with per-lot stock for one purchase document line. Rows of STOCKLOTES
 * matching the line's article, warehouse, size and colour are left-joined to LTALBCO rows for the
 * same document number, supplier and line. Extra columns are appended with zero, blank or false
 * defaults.
 */
using System.Data;
using System.Runtime.CompilerServices;
using brinoria.db;
using brinoria.global;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
    {
        /// <summary>
        /// Overrides the Lote hook. The query result comes back through the ref table, which is
        /// handed straight to DB.SQLExec.
        /// </summary>
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {
            // The same company condition, built on a.EMPRESA, is used in both the join's ON clause
            // and the WHERE clause.
            string empresaFiltro = EW_GLOBAL._Consolida("a.EMPRESA", true, false);
            // Each _oDocLin value is quoted with DB.SQLString before concatenation. The long
            // decimal literals and space() calls fix the added columns' types and widths, so ASI
            // is 20 characters and ORIGEN 80.
            DB.SQLExec((string)(
                "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR, " +
                " 0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, " +
                " space(20) as ASI, " +
                " cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE " +
                "FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a " +
                "LEFT JOIN " + DB.SQLDatabase("LOTES", "LTALBCO") + " b " +
                "ON " + empresaFiltro +
                " AND a.ALMACEN = b.ALMACEN " +
                "AND a.ARTICULO = b.ARTICULO " +
                "AND a.LOTE = b.LOTE " +
                "AND a.UBICA = b.UBICA " +
                "AND a.TALLA = b.TALLA " +
                "AND a.COLOR = b.COLOR " +
                "AND b.NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                " AND b.PROVEEDOR = " + DB.SQLString(_oDocLin._Proveedor) +
                " AND b.LINIA     = " + DB.SQLString(_oDocLin._LineaReal) +
                " WHERE " + empresaFiltro +
                " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) +
                " AND a.COLOR = " + DB.SQLString(_oDocLin._Color) +
                " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) +
                " AND a.ALMACEN = " + DB.SQLString(_oDocLin._Almacen) +
                " AND b.LOTE = null " +
                " AND b.UBICA = null ")
                , ref tdtStockLote);
        }
    }
}
