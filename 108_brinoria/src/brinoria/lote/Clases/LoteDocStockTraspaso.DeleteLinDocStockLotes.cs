/*
 * Deletes a transfer document line's lot rows from LTALBTR in the LOTES database, first keeping
 * the CREATED value in _dOldCreated.
 */
using System;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockTraspaso : Lote, brinoria.interficies.IStockExt, ILinVenDetOperable
    {
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // The filter keys on period, company, number and real line, plus the lot's code,
            // origin location, size and colour. Every value is passed through SQLString.
            string cFiltro = " AND PERIODO = " + brinoria.db.DB.SQLString(this._cPeriodo) + "  AND EMPRESA = " + brinoria.db.DB.SQLString(this._oDocLin._Empresa) + " ";
            cFiltro = cFiltro + " AND NUMERO = " + brinoria.db.DB.SQLString(this._oDocLin._Numero) + " ";
            cFiltro = cFiltro + " AND LINIA = " + brinoria.db.DB.SQLString(this._oDocLin._LineaReal) + " ";
            cFiltro = cFiltro + " AND LOTE = " + brinoria.db.DB.SQLString(toDetCodigo._Codigo) + " " + " AND UBIORIG = " + brinoria.db.DB.SQLString(toDetCodigo._Ubicacion) + " ";
            cFiltro = cFiltro + " AND TALLA = " + brinoria.db.DB.SQLString(toDetCodigo._Talla) + " " + " AND COLOR = " + brinoria.db.DB.SQLString(toDetCodigo._Color) + " ";
            // This read has to run before the DELETE below, while the row still exists.
            this._dOldCreated = new DateTime?(Convert.ToDateTime(brinoria.db.DB.SQLValor("LTALBTR", "1=1 " + cFiltro + " AND '' ", "", "CREATED", "LOTES")));

            // Because of "1=1", the filter can start with AND. Every row matching all eight
            // columns is removed.
            string toSQL = "DELETE FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBTR") + " WHERE 1=1 " + cFiltro;
            brinoria.db.DB.SQLExec(toSQL);
        }
    }
}
