/*
 * Loads the stock lots for the current document line's item, size, colour and warehouse into a
 * caller-supplied table, left-joined to LTPEDCO rows for that line's number and real line. The
 * query adds zeroed quantity, weight and cost columns, false bit flags, and blank ASI and ORIGEN
 * text columns, so later steps get working columns without altering the table's schema.
 */
using System.CodeDom;
using System.Data;
using System.Windows.Forms;
using CallaBex.S50.ValidationsAttribute;
using brinoria.db;
using brinoria.@global;
using brinoria.lote;
using brinoria.lote.Clases;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPropuCompra : LoteTraspaso
    {
        /// <summary>
        /// Overrides the base stock query; the table is passed by ref straight through to
        /// DB.SQLExec, which receives the result.
        /// </summary>
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {
            // Each value from the document line is passed through DB.SQLString before
            // concatenation, and EW_GLOBAL._Consolida builds the a.EMPRESA condition in both the
            // join and the WHERE clause.
            DB.SQLExec("SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR,  0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a  LEFT JOIN " + DB.SQLDatabase("LOTES", "LTPEDCO") + " b  ON " + EW_GLOBAL._Consolida("a.EMPRESA", true, false) + " AND a.ALMACEN = b.ALMACEN  AND a.ARTICULO = b.ARTICULO  AND a.LOTE = b.LOTE  AND a.UBICA = b.UBICA  AND a.TALLA = b.TALLA  AND a.COLOR = b.COLOR  AND b.NUMERO    = " + DB.SQLString(_oDocLin._Numero) + " AND b.LINIA     = " + DB.SQLString(_oDocLin._LineaReal) + " WHERE " + EW_GLOBAL._Consolida("a.EMPRESA", true, false) + " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) + " AND a.COLOR = " + DB.SQLString(_oDocLin._Color) + " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) + " AND a.ALMACEN = " + DB.SQLString(_Almacen, 0, ' ', false) + " AND b.LOTE = null " + " AND b.UBICA = null ", ref tdtStockLote, 0, false);
        }
    }
}
