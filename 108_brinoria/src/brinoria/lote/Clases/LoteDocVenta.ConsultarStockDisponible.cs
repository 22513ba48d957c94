/*
 * Fills a table with the lot stock rows for the current sales document line's article, warehouse,
 * size and colour, ready for assigning lots. It builds one SQL query that reads the lots stock
 * table, left-joins it to the lot rows already held for the same document number, letter and line,
 * and runs the query into the caller's table.
 */
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using System.Linq;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVenta : Lote, IVentasExtendidas, ILinVenDetOperable, IAddons
    {
        /// <summary>
        /// The caller's table is filled through the ref parameter rather than a return value.
        /// </summary>
        protected override void _Consultar_Stock_Disponible(ref DataTable tdtStockLote)
        {
            // The condition built on a.EMPRESA goes in both the join's ON clause and the WHERE
            // clause.
            string text2 = EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");
            // Every column after COLOR is a typed placeholder: zero decimals, blank fixed-width
            // text and false bits, so the caller can fill them later.
            string text3 = string.Concat(new string[]
            {
                "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR, "
            ," 0.00000000000 AS UNIASIG,"
            ,"0.00000000000 AS PESASIG, "
            ,"0.00000000000 AS UNI2, "
            ,"0.00000000000 AS PES2, "
            ,"space(20) as ASI, "
            ," cast(0 as bit) as SEL, "
            ,"cast(0 as bit) as AJENO, "
            ,"cast(0 as bit) as REGULA, "
            ,"space(80) as ORIGEN, "
            ,"0.00000000000 AS COSTE "
            ,"FROM "
            , DB.SQLDatabase("LOTES", "STOCKLOTES")
            ," a "
            ," LEFT JOIN "
            ,DB.SQLDatabase("LOTES", "LTALBVE")
            ," b "
            ," ON "
            ,text2
            ," AND a.ALMACEN = b.ALMACEN "
            ," AND a.ARTICULO = b.ARTICULO "
            ," AND a.LOTE = b.LOTE "
            ," AND a.UBICA = b.UBICA "
            ," AND a.TALLA = b.TALLA "
            ," AND a.COLOR = b.COLOR "
            ," AND b.NUMERO = "
            , DB.SQLString(_oDocLin._Numero)
            , " AND b.LETRA = "
            , DB.SQLString(_oDocLin._Letra)
            , " AND b.LINIA = "
            , DB.SQLString(_oDocLin._LineaReal)
            , " WHERE "
            , text2
            ," AND a.TALLA = "
            , DB.SQLString(_oDocLin._Talla)
            , " AND a.COLOR = "
            , DB.SQLString(_oDocLin._Color)
            , " AND a.ARTICULO  = "
            , DB.SQLString(_oDocLin._Articulo)
            , " AND a.ALMACEN = "
            , DB.SQLString(_oDocLin._Almacen)
            , " AND b.LOTE = null "
            ," AND b.UBICA = null "
            });
            // The rows go straight into tdtStockLote.
            DB.SQLExec(text3, ref tdtStockLote, 0, false);
        }

    }
}
