/*
 * Writes the value lcAsi onto a document line's LTALBRE rows, then copies each listed lot's cost
 * into the matching COSTELOT rows, using SQL text built with DB.SQLString. The period, plus
 * company, number, article, size and color from _oDocLin, and the lot list in _oLinVenDetLotes,
 * supply every filter.
 */
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Summary description for LoteDocStockRegulari.
    /// </summary>
    public partial class LoteDocStockRegulari : Lote, brinoria.interficies.IStockExt , ILinVenDetOperable 
	{
        protected override void _Coste_Actualizar_Lote(string lcAsi)
        {
            // Only rows whose Asi is still empty are stamped, so a rerun with another lcAsi leaves
            // rows that already have a value unchanged.
            brinoria.db.DB.SQLExec(" Update " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBRE") + " Set Asi = " + brinoria.db.DB.SQLString(lcAsi) +
                   " WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo) + 
                  "  AND EMPRESA   = " + brinoria.db.DB.SQLString(_oDocLin._Empresa) +
                   " AND NUMERO    = " + brinoria.db.DB.SQLString(_oDocLin._Numero) +
                   " AND LINIA = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal) + " And asi = '' ");

            // Runs one UPDATE per lot code, so an empty _lisCodigos leaves COSTELOT untouched.
            foreach (LinVenDetLotes tCodigo in _oLinVenDetLotes._lisCodigos)
            {
                // Purchase price and cost both receive _Coste, only on type R rows already
                // carrying this same lcAsi.
                brinoria.db.DB.SQLExec(" UPDATE "+brinoria.db.DB.SQLDatabase("LOTES", "COSTELOT") +" SET PCOMPRA = "+brinoria.db.DB.SQLString(tCodigo._Coste)+", COSTE = "+brinoria.db.DB.SQLString(tCodigo._Coste)+" WHERE EJERCICIO = "+brinoria.db.DB.SQLString(_cPeriodo) +
                   "  AND EMPRESA   = " + brinoria.db.DB.SQLString(_oDocLin._Empresa) + "" +
                   " AND NUMERO    = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + "" +
                   " AND ARTICULO = " + brinoria.db.DB.SQLString(_oDocLin._Articulo) + "" +
                   " AND ASI = "+brinoria.db.DB.SQLString(lcAsi) + "" +
                   " AND LOTE = " + brinoria.db.DB.SQLString(tCodigo._Codigo)
                   +" AND TALLA = "+brinoria.db.DB.SQLString(_oDocLin._Talla)+" AND COLOR = "+brinoria.db.DB.SQLString(_oDocLin._Color)+ " AND TIPO     = " + brinoria.db.DB.SQLString("R"));
            }

        }
    }
}
