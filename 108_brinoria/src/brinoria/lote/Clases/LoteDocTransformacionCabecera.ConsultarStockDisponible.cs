/*
 * Loads the stock lots available for the current document line's article, warehouse, size and
 * colour into a caller-supplied table, adding blank working columns. It builds a single SQL query
 * from the line's fields and a consolidation filter, then runs it into that table.
 */
using System.Runtime.CompilerServices;
using System.Data;
using Microsoft.CSharp.RuntimeBinder;

namespace brinoria.lote.Clases
{
    public partial class LoteDocTransformacionCabecera : Lote, brinoria.interficies.IFabricacionExtendidas
    {
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {
            string sWhereConsoli;
            string sSql;

            // The same consolidation condition on a.EMPRESA goes into both the join's ON clause
            // and the WHERE clause.
            sWhereConsoli = brinoria.@global.EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");
            // The columns after COLOR are constants (zeros, blank text and false bits), so each
            // returned row carries empty fields for later use. The left join matches LTCTRAN rows
            // of this document number on every lot key.
            sSql = "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR,  0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + brinoria.db.DB.SQLDatabase("LOTES", "STOCKLOTES") + " a  LEFT JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "LTCTRAN") + " b  ON " + sWhereConsoli + " AND a.ALMACEN = b.ALMACEN  AND a.ARTICULO = b.ARTICULO  AND a.LOTE = b.LOTE  AND a.UBICA = b.UBICA  AND a.TALLA = b.TALLA  AND a.COLOR = b.COLOR  AND b.NUMERO = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + " WHERE " + sWhereConsoli + " AND a.TALLA = " + brinoria.db.DB.SQLString(_oDocLin._Talla) + " AND a.COLOR = " + brinoria.db.DB.SQLString(_oDocLin._Color) + " AND a.ARTICULO  = " + brinoria.db.DB.SQLString(_oDocLin._Articulo) + " AND a.ALMACEN = " + brinoria.db.DB.SQLString(_oDocLin._Almacen) + " AND b.LOTE = null " + " AND b.UBICA = null ";
            // The result is written into tdtStockLote, which the caller passes by ref.
            brinoria.db.DB.SQLExec(sSql, ref tdtStockLote, 0, false);
        }
    }
}
