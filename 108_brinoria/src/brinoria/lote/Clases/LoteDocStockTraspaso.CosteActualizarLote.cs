using System;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockTraspaso : brinoria.lote.Clases.Lote, brinoria.interficies.IStockExt, ILinVenDetOperable
    {
        // Sobrecargado para distribuir el coste real resultante tras lanzar la asignacion de lotes
        protected override void _Coste_Actualizar_Lote(String lcAsi)
        {
            //1- Actualizamos la entrada de acopios en Transferencia (LTALBTR) del lote principal 
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTALBTR") + " Set Asi = " + DB.SQLString(lcAsi, 0, ' ', false) +
                       " WHERE PERIODO = " + DB.SQLString(_cPeriodo, 0, ' ', false) +
                       "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                       " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                       " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " And asi = '' ");

            //2- Actualizamos los costes de los lotes de Acopios
            //   Con PCOMPRA: si no se traspasa, el trigger pone el coste de entrada a cero
            foreach (LinVenDetLotes poLote in _oLinVenDetLotes._lisCodigos)
            {
                // Each batch in the line's batch list gets its resulting cost written twice, as
                // PCOMPRA and as COSTE, on the 'A' cost row of that batch. The filter needs ASI to
                // equal lcAsi, so it only matches rows already stamped with this posting
                // identifier; rows still carrying another ASI value are left unchanged. Batches
                // whose row does not match are skipped without any error being raised.
                DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "COSTELOT") + " SET PCOMPRA = " + DB.SQLString(poLote._Coste, 0, ' ', false) +
                    ", COSTE = " + DB.SQLString(poLote._Coste, 0, ' ', false) +
                    " WHERE EJERCICIO = " + DB.SQLString(_cPeriodo, 0, ' ', false) +
                    "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                    " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                    " AND ARTICULO = " + DB.SQLString(_oDocLin._Articulo) +
                    " AND ASI = " + DB.SQLString(lcAsi, 0, ' ', false) +
                    " AND LOTE = " + DB.SQLString(poLote._Codigo, 0, ' ', false) +
                    " AND TALLA = " + DB.SQLString(_oDocLin._Talla) +
                    " AND COLOR = " + DB.SQLString(_oDocLin._Color) +
                    " AND TIPO     = " + DB.SQLString("A", 0, ' ', false));
            }
        }
    }
}
