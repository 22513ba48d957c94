/*
 * Writes the costs of an inventory lot document line: it first stamps the posting value on this
 * line's LTREGUL rows, then copies each listed lot's cost into the matching COSTELOT rows for that
 * posting and the period in _cPeriodo.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.lote;

namespace brinoria.lote.Clases;

public partial class LoteDocStockInventario : Lote, IStockExt, ILinVenDetOperable
{
    protected override void _Coste_Actualizar_Lote(string lcAsi)
    {
        // Only rows whose Asi is still empty are stamped, so rows that already have a posting
        // value keep it.
        DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTREGUL") + " Set Asi = " + DB.SQLString(lcAsi) + " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " + " AND ALMACEN = " + DB.SQLString(_oDocLin._Almacen) + " " + " AND DOCUMENTO = " + DB.SQLString(_oDocLin._Documento) + " " + " AND FECHA = " + DB.SQLString(_oDocLin._Fecha) + " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " And asi = '' ");

        foreach (LinVenDetLotes item in _oLinVenDetLotes._lisCodigos)
        {
            // The same lot cost goes into both PCOMPRA and COSTE, and only type "I" rows match.
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "COSTELOT") + " SET PCOMPRA = " + DB.SQLString(item._Coste) + ", COSTE = " + DB.SQLString(item._Coste) + " WHERE EJERCICIO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) + " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) + " AND ARTICULO = " + DB.SQLString(_oDocLin._Articulo) + " AND ASI = " + DB.SQLString(lcAsi) + " AND LOTE = " + DB.SQLString(item._Codigo) + " AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " AND COLOR = " + DB.SQLString(_oDocLin._Color) + " AND TIPO     = " + DB.SQLString("I"));
        }
    }
}
