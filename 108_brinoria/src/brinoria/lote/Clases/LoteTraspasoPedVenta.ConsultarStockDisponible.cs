/*
 * Loads the stock lots for a sales order line: one query reads STOCKLOTES for the line's article,
 * size and colour in the current warehouse, left-joined to LTPEDVE rows with the same order
 * number, letter and line, and DB.SQLExec writes the result into the caller's table.
 */
using System.Data;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPedVenta : LoteTraspaso
    {
        /// <summary>
        /// The table arrives by reference and DB.SQLExec fills it; besides the lot data, each row
        /// carries numeric columns fixed at zero, text columns of 20 and 80 spaces, and three bit
        /// flags set to 0.
        /// </summary>
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {

            string lsSQL = string.Empty;
            // The same company condition on a.EMPRESA goes into both the join's ON clause and the
            // WHERE clause.
            string lsWhereEmpresa = brinoria.global.EW_GLOBAL._Consolida("a.EMPRESA", true);

            // PEDIDOS DE VENTA
            lsSQL = "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR, " +
                "        0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, " +
                "        0.00000000000 AS UNI2, " +
                "        0.00000000000 AS PES2, " +
                "        space(20) as ASI, " +
                "        cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE " +
                "FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a " +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTPEDVE") + " b " +
                " ON " + lsWhereEmpresa + " AND a.ALMACEN = b.ALMACEN " +
                " AND a.ARTICULO = b.ARTICULO " +
                " AND a.LOTE = b.LOTE " +
                " AND a.UBICA = b.UBICA " +
                " AND a.TALLA = b.TALLA " +
                " AND a.COLOR = b.COLOR " +
                " AND b.NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                " AND b.LETRA     = " + DB.SQLString(_oDocLin._Letra) +
                " AND b.LINIA     = " + DB.SQLString(_oDocLin._LineaReal) +
                " WHERE " + lsWhereEmpresa +
                " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) +
                " AND a.COLOR = " + DB.SQLString(_oDocLin._Color) +
                " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) +
                " AND a.ALMACEN = " + DB.SQLString(_Almacen) +
                " AND b.LOTE = null " +
                " AND b.UBICA = null ";
            // Fin
            DB.SQLExec(lsSQL, ref tdtStockLote);
        }
    }
}
