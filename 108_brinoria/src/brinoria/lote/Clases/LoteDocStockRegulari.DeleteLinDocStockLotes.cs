/*
 * Removes one lot's allocation from a stock document line, first saving the creation timestamp of
 * the row it removes into _dOldCreated.
 */
using brinoria.db;

namespace brinoria.lote.Clases {
    public partial class LoteDocStockRegulari : Lote, brinoria.interficies.IStockExt, ILinVenDetOperable {

        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo) {
            // This must run before the delete, because the CREATED value is read from the same
            // row. The matching columns are the period, the company, the document number and its
            // real line, plus the lot code, location, size and colour from toDetCodigo.
            _dOldCreated = System.Convert.ToDateTime(DB.SQLValor("LTALBRE", "1=1 " + " AND PERIODO = " + DB.SQLString(this._cPeriodo) + "  AND EMPRESA = " + DB.SQLString(this._oDocLin._Empresa) + " AND NUMERO = " + DB.SQLString(this._oDocLin._Numero) + " AND LINIA = " + DB.SQLString(this._oDocLin._LineaReal) + " " + " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " " + " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " " + " AND TALLA = " + DB.SQLString(toDetCodigo._Talla) + " " + " AND COLOR = " + DB.SQLString(toDetCodigo._Color) + " " + " AND '' ", "", "CREATED", "LOTES"));
            // Uses the same key columns as the lookup above, so every LTALBRE row in the LOTES
            // database matching this lot detail is deleted.
            string sql = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBRE") + " WHERE 1=1 " + " AND PERIODO = " + DB.SQLString(this._cPeriodo) + "  AND EMPRESA = " + DB.SQLString(this._oDocLin._Empresa) + " AND NUMERO = " + DB.SQLString(this._oDocLin._Numero) + " AND LINIA = " + DB.SQLString(this._oDocLin._LineaReal) + " " + " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " " + " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " " + " AND TALLA = " + DB.SQLString(toDetCodigo._Talla) + " " + " AND COLOR = " + DB.SQLString(toDetCodigo._Color) + " ";
            DB.SQLExec(sql);
        }
    }
}
