/*
 * Fills the caller's table with stock lot rows matching the current document line's article,
 * warehouse, size and colour, left-joined to regularisation rows for the same document and line.
 * Zero, blank and false placeholder columns are added for the caller.
 */
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Documentos Stock de Inventario
    /// </summary>
    public partial class LoteDocStockInventario : Lote, brinoria.interficies.IStockExt, ILinVenDetOperable
    {
        /// <summary>
        /// Overrides the base lot query and writes the result into the table passed by reference.
        /// </summary>
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {
            // This company condition is used in both the join and the filter, and refers only to
            // alias a.
            string tsEmpresa = EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");
            // Line values go through DB.SQLString before being concatenated into the query text.
            DB.SQLExec((string)("SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR,  0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " a  LEFT JOIN " + DB.SQLDatabase("LOTES", "LTREGUL") + " b  ON " + tsEmpresa + " AND a.ALMACEN = b.ALMACEN  AND a.ARTICULO = b.ARTICULO  AND a.LOTE = b.LOTE  AND a.UBICA = b.UBICA  AND a.TALLA = b.TALLA  AND a.COLOR = b.COLOR  AND b.DOCUMENTO = " + DB.SQLString(_oDocLin._Documento) + " AND b.LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " WHERE " + tsEmpresa + " AND a.TALLA = " + DB.SQLString(_oDocLin._Talla) + " AND a.COLOR = " + DB.SQLString(_oDocLin._Color) + " AND a.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) + " AND a.ALMACEN = " + DB.SQLString(_oDocLin._Almacen) + " AND b.LOTE = null " + " AND b.UBICA = null "), ref tdtStockLote, 0, false);
        }
    }
}
