/*
 * Fills the caller's stock table with STOCKLOTES lot rows for the current document line's article,
 * warehouse, size and colour, left-joined to LTSTINI rows for that same line. The query text is
 * built by concatenation, with line values passed through DB.SQLString, and DB.SQLExec runs it
 * into tdtStockLote.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.lote.Clases;
using brinoria.interficies;
using brinoria.db;
using brinoria.@global;
namespace brinoria.lote.Clases
{
    public partial class LoteDocStockINI : Lote, IStockExt, ILinVenDetOperable
    {
        #region "Metodos"
        /// <summary>
        /// Reads article, warehouse, size, colour and real line from _oDocLin, so that line must be
        /// set before the call.
        /// </summary>
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {
            string _Sql_Stock = string.Empty;


            // The same condition text is used in both the join and the WHERE clause.
            String sEmpresa = EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");
            _Sql_Stock = "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR, "; //0,1,2,3,4,5,6
            // Columns 7 to 16 hold fixed zeroes, blanks and false bits, so code reading the table
            // by index depends on this column order.
            _Sql_Stock = _Sql_Stock + " 0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI, "; //7,8,9,10,11

            _Sql_Stock = _Sql_Stock + " cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE"; //12,13,14,15, 16
            _Sql_Stock = _Sql_Stock + " FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a ";
            _Sql_Stock = _Sql_Stock + " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTSTINI") + " b ";
            _Sql_Stock = _Sql_Stock + " ON " + sEmpresa;
            _Sql_Stock = _Sql_Stock + " AND a.ALMACEN = b.ALMACEN ";
            _Sql_Stock = _Sql_Stock + " AND a.ARTICULO = b.ARTICULO ";
            _Sql_Stock = _Sql_Stock + " AND a.LOTE = b.LOTE ";
            _Sql_Stock = _Sql_Stock + " AND a.UBICA = b.UBICA ";
            _Sql_Stock = _Sql_Stock + " AND a.TALLA = b.TALLA ";
            _Sql_Stock = _Sql_Stock + " AND a.COLOR = b.COLOR ";
            // Ties joined LTSTINI rows to this document line alone.
            _Sql_Stock = _Sql_Stock + " AND b.LINIA = " + DB.SQLString(_oDocLin._LineaReal);

            _Sql_Stock = _Sql_Stock + " WHERE " + sEmpresa;
            _Sql_Stock = _Sql_Stock + " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla);
            _Sql_Stock = _Sql_Stock + " AND a.COLOR = " + DB.SQLString(_oDocLin._Color);
            _Sql_Stock = _Sql_Stock + " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo);
            _Sql_Stock = _Sql_Stock + " AND a.ALMACEN = " + DB.SQLString(_oDocLin._Almacen);
            _Sql_Stock = _Sql_Stock + " AND b.LOTE = null ";
            _Sql_Stock = _Sql_Stock + " AND b.UBICA = null ";
            DB.SQLExec(_Sql_Stock, ref tdtStockLote, 0);
        }
        #endregion
    }
}
