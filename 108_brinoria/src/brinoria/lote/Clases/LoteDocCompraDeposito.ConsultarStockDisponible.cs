/*
 * Lists the stock lots that a purchase deposit document line can still use. It reads STOCKLOTES
 * rows that match the line's article, warehouse, size and color, and drops any lot already
 * recorded in LTDEPCO for the same document number, supplier and line. The rows go into the
 * DataTable that the caller passes by reference, with extra zeroed and blank columns added for
 * later assignment.
 */
using System.Data;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Clase Lote.  Existe una clase Lote por cada tipo de documento que genera lotes.
    /// En este caso Depósito de compras.
    /// </summary>
    public partial class LoteDocCompraDeposito : Lote, brinoria.interficies.IComprasExtendidas, ILinVenDetOperable
    {
        /// <summary>
        /// Overrides the base Lote hook, and SQLExec loads the result through the same tdtStockLote
        /// reference the caller supplied.
        /// </summary>
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {
            string lsMensajeTrace = string.Empty;

            // The condition built from a.EMPRESA is used in both the ON and the WHERE clauses, so
            // the join and the filter apply the same company rule.
            string lsConsolida = brinoria.global.EW_GLOBAL._Consolida("a.EMPRESA");

            // The LEFT JOIN with the b.LOTE IS NULL and b.UBICA IS NULL tests keeps only stock
            // rows that have no matching LTDEPCO record for this line. For example, a lot already
            // deposited on this document's line is left out. UNIASIG, PESASIG, SEL, AJENO, REGULA,
            // ORIGEN, COSTE and the other constant columns start at zero, false or spaces, ready
            // to be filled later.
            brinoria.db.DB.SQLExec("SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR, "
                                            + " 0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI, "
                                            + " cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE"
                                            + " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "STOCKLOTES") + " a "
                                            + " LEFT JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPCO") + " b " + 
                                     " ON " + lsConsolida +
                                     " AND a.ALMACEN = b.ALMACEN " +
                                     " AND a.ARTICULO = b.ARTICULO " +
                                     " AND a.LOTE = b.LOTE " +
                                     " AND a.UBICA = b.UBICA " +
                                     " AND a.TALLA = b.TALLA " +
                                     " AND a.COLOR = b.COLOR " +
                                     " AND b.NUMERO    = " + brinoria.db.DB.SQLString(_oDocLin._Numero) +
                                     " AND b.PROVEEDOR = " + brinoria.db.DB.SQLString(_oDocLin._Proveedor) +
                                     " AND b.LINIA     = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal) +
                                     " WHERE " + lsConsolida  + 
                                     " AND a.TALLA = " + brinoria.db.DB.SQLString(_oDocLin._Talla) +
                                     " AND a.COLOR = " + brinoria.db.DB.SQLString(_oDocLin._Color) +
                                     " AND a.ARTICULO  = " + brinoria.db.DB.SQLString(_oDocLin._Articulo) +
                                     " AND a.ALMACEN = " + brinoria.db.DB.SQLString(_oDocLin._Almacen) +
                                     " AND b.LOTE IS NULL " +
                                     " AND b.UBICA IS NULL " 
                                     
                         , ref tdtStockLote);
        }                 
    }
}
