/*
 * Writes lcAsi onto the lot rows of the current purchase document line, choosing the lot table by
 * the line's runtime type; lines of any other type change nothing.
 */
namespace brinoria.lote.Clases
{
    using brinoria.db;

    public partial class LoteTraspasoPedCompra : LoteTraspaso
    {
        protected override void _Coste_Actualizar_Lote(string lcAsi)
        {
            if (this._oDocLin is brinoria.docscompra.ewDocCompraLinALBARAN)
            {
                // The trailing asi = '' condition updates only rows that have no value yet, so
                // rows already set keep theirs.
                DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTALBCO") + " Set Asi = " + DB.SQLString(lcAsi) + " WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + "  AND EMPRESA   = " + DB.SQLString(this._oDocLin._Empresa) + " AND NUMERO    = " + DB.SQLString(this._oDocLin._Numero) + " AND PROVEEDOR = " + DB.SQLString(this._oDocLin._Proveedor) + " AND LINIA     = " + DB.SQLString(this._oDocLin._LineaReal) + " And asi = '' ");
            }
            if (this._oDocLin is brinoria.docscompra.ewDocCompraLinDEPOSITO)
            {
                // Unlike the update above, this match has no supplier condition: rows are found by
                // period, company, number and real line only.
                DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTDEPCO") + " Set Asi = " + DB.SQLString(lcAsi) + " WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + "  AND EMPRESA   = " + DB.SQLString(this._oDocLin._Empresa) + " AND NUMERO    = " + DB.SQLString(this._oDocLin._Numero) + " AND LINIA     = " + DB.SQLString(this._oDocLin._LineaReal) + " And asi = '' ");
            }
        }
    }
}
