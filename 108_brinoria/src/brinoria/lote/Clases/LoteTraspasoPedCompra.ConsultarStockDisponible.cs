/*
 * Loads the available stock lots of one article, size, colour and warehouse for a purchase-order
 * transfer line into the caller's table. One SQL query reads the stock-lots table, left-joined to
 * a table matched on the document line's number and real line. It adds computed columns set to
 * zero, blanks or false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Web;
using System.Data.SqlClient;

using brinoria.lote;
using brinoria.db;
using brinoria.@global;

namespace brinoria.lote.Clases
{
    #region CLASE LoteTraspasoPedCompra
    public partial class LoteTraspasoPedCompra : LoteTraspaso
    {
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {
            String sqlStocksLote = string.Empty;
            // The same condition built on a.EMPRESA is reused in both the join and the WHERE
            // clause.
            String consolidaEmpr = EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");
            
            // Each line value goes through DB.SQLString before being concatenated into the query.
            sqlStocksLote = "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR, " +
             " 0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, " +
             " space(20) as ASI, " +
             " cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE" +
             " FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a " +
             " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTPEDCO") + " b " +
             " ON " + consolidaEmpr + " AND a.ALMACEN = b.ALMACEN " +
             " AND a.ARTICULO = b.ARTICULO " +
             " AND a.LOTE = b.LOTE " +
             " AND a.UBICA = b.UBICA " +
             " AND a.TALLA = b.TALLA " +
             " AND a.COLOR = b.COLOR " +
             " AND b.NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
             " AND b.LINIA     = " + DB.SQLString(_oDocLin._LineaReal) +
             " WHERE " + consolidaEmpr + " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) +
             " AND a.COLOR = " + DB.SQLString(_oDocLin._Color) +
             " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) +
             " AND a.ALMACEN = " + DB.SQLString(_Almacen) +
             " AND b.LOTE = null " +
             " AND b.UBICA = null ";

            // DB.SQLExec fills tdtStockLote through the ref parameter, and a false result is
            // turned into an exception naming STOCKLOTES.
            if (!DB.SQLExec(sqlStocksLote, ref tdtStockLote))
                throw new Exception("Error en la lectura de datos de la tabla STOCKLOTES");
        }
    }
    #endregion
}
