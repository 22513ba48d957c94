/*
 * Stamps a posting code onto the document line's lot stock row, then writes each lot's cost into
 * its cost record; both statements are built as SQL strings and run through DB.SQLExec.
 */
using brinoria.db;
using brinoria.lote.Clases;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockINI : Lote, brinoria.interficies.IStockExt, ILinVenDetOperable
    {

        protected override void _Coste_Actualizar_Lote(string lcAsi)
        {
            // Only a row whose Asi is still empty gets lcAsi, so a row already linked to a posting
            // keeps its code.
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTSTINI") + " Set Asi = " + DB.SQLString(lcAsi) + " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " + " AND ALMACEN = " + DB.SQLString(_oDocLin._Almacen) + " " + " AND FECHA = " + DB.SQLString(_oDocLin._Fecha) + " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " And asi = '' ");

            foreach (LinVenDetLotes loLote in _oLinVenDetLotes._lisCodigos)
            {
                // The cost row is matched on the same lcAsi and on type "S", and PCOMPRA and COSTE
                // both get the lot's cost.
                DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "COSTELOT") + " SET PCOMPRA = " + DB.SQLString(loLote._Coste) + ", COSTE = " + DB.SQLString(loLote._Coste) + " WHERE EJERCICIO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) + " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) + " AND ARTICULO = " + DB.SQLString(_oDocLin._Articulo) + " AND ASI = " + DB.SQLString(lcAsi) + " AND LOTE = " + DB.SQLString(loLote._Codigo) + " AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " AND COLOR = " + DB.SQLString(_oDocLin._Color) + " AND TIPO     = " + DB.SQLString("S"));
            }
        }

    }

}
