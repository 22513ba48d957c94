/*
 * Loads and guards the lots of one stock document line: the class reports itself as a stock
 * document, becomes read-only when the line's stock record is read-only, and reads that line's
 * lots from LTALBRE in the LOTES database into the inherited _oDataTable, filtered by period,
 * company, document number and real line.
 */
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockRegulari : Lote, IStockExt, ILinVenDetOperable
    {
        public LoteDocStockRegulari()
        {
        }
        public LoteDocStockRegulari(string tcLote, IDocumentLinea toLinea = null)
        {
        }
        protected override bool _Es_Documento_Stock()
        {
            return true;
        }

        protected override void _ComprobarBloqueos()
        {
            // Read-only can only widen here: an earlier lock stays set, and the stock record's
            // flag can add one but never clear it.
            _ReadOnly = _ReadOnly || _oDocLin._StockAlbRe._Solo_Lectura;
        }
        protected override void _Consultar_Lotes_Documento()
        {
            string lcSelect = string.Empty;

            // Constant columns give each row defaults: LETRA blank, SEL true, AJENO and REGULA
            // false, and UNI2, PES2 and COSTE zero; UNIASIG and PESASIG start equal to the stored
            // units and weight.
            lcSelect = "SELECT " +
                "EMPRESA," +
                "space(2) as LETRA," +
                "NUMERO," +
                "FECHA," +
                "ARTICULO," +
                "LINIA," +
                "LOTE," +
                "UNIDADES,  " +
                "PERIODO," +
                "ALMACEN," +
                "CADUCIDAD," +
                "UBICA," +
                "FECHA2," +
                "PESO,  " +
                "TALLA,COLOR,ASI,  " +
                "UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, " +
                "PESO AS PESASIG, 0.00000000000 AS PES2,  " +
                "cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE" +
                " FROM " + DB.SQLDatabase("LOTES", "LTALBRE") +
                "  WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) +
                " AND NUMERO  = " + DB.SQLString(_oDocLin._Numero) +
                " AND LINIA   = " + DB.SQLString(_oDocLin._LineaReal);

            // The selected rows reach _oDataTable through the ref argument.
            DB.SQLExec(lcSelect, ref _oDataTable);
        }

    }
}
