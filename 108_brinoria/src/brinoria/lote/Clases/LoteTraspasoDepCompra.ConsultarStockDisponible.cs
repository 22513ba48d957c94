/*
 * Fills a caller's table with the stock lots available for a transfer from deposit to purchase. It
 * builds one SQL query and runs it through DB.SQLExec: lot rows from LTDEPCO are left joined to
 * LTPEDCO rows for the same document number and line, and zeroed working columns are added.
 */
using System.Data;
using System.Data.SqlClient;
using brinoria.db;
using brinoria.@global;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Traspaso desde Deposito a Compra. Solo consume de Lotes con ALMACEN del deposito
    /// intermedio.
    /// </summary>
    public partial class LoteTraspasoDepCompra : LoteTraspaso
    {
        /// <summary>
        /// tdtStockLote is passed by ref so DB.SQLExec can fill it with the query result.
        /// </summary>
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {
            // The consolidation filter on a.EMPRESA, built next, is used in both the join
            // condition and the WHERE clause.
            string sCmd = "";
            //consolida
            string sConsolida = EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");
            // Rows are limited to untransferred lots (TRASPAS = 0) for this line's real line,
            // size, colour and article, in this transfer's warehouse. Assignment, selection and
            // cost columns start at zero, blank or false.
            sCmd = "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR,  "
                 + "0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE"
                 + " FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + " a "
                 + " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTPEDCO") + " b "
                 + " ON " + sConsolida
                 + " AND a.ALMACEN = b.ALMACEN "
                 + " AND a.ARTICULO = b.ARTICULO "
                 + " AND a.LOTE = b.LOTE "
                 + " AND a.UBICA = b.UBICA "
                 + " AND a.TALLA = b.TALLA "
                 + " AND a.COLOR = b.COLOR "
                 + " AND b.NUMERO    = " + DB.SQLString(_oDocLin._Numero)
                + " AND b.LINIA     = " + DB.SQLString(_oDocLin._LineaReal)
                + " WHERE " + sConsolida
                + " AND a.TRASPAS = 0 "
                + " AND a.LINIA = " + DB.SQLString(_oDocLin._LineaReal)
                + " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla)
                + " AND a.COLOR = " + DB.SQLString(_oDocLin._Color)
                + " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo)
                // traspaso interno a la misma Compra en el Deposito Intermedio
                + " AND a.ALMACEN = " + DB.SQLString(_Almacen)
               + " AND b.LOTE = null "
               + " AND b.UBICA = null ";
            // The result lands in tdtStockLote.
            DB.SQLExec(sCmd, ref tdtStockLote);
        }
    }
}
