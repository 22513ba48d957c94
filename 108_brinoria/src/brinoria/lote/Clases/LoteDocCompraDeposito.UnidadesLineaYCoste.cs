/*
 * Gives this purchase-deposit lot its pending line units and writes an entry reference onto its
 * matching deposit lot rows.
 */
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompraDeposito : brinoria.lote.Clases.Lote,
                                      brinoria.interficies.IComprasExtendidas,
                                      ILinVenDetOperable
    {


        protected override decimal _Get_Unidades_Linea()
        {

            // Pending units are ordered minus served, so 10 units with 4 served gives 6; the
            // result is not held at zero.
            return _oDocLin._Unidades - _oDocLin._Servidas;

        }



        protected override void _Coste_Actualizar_Lote(string lcAsi)
        {
            // Matches by period, company, number and real line, and updates only rows whose Asi is
            // still empty, so an entry already recorded is kept.
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                               " Set Asi = " + DB.SQLString(lcAsi, 0, ' ', false) +
                               " WHERE PERIODO = " + DB.SQLString(_cPeriodo, 0, ' ', false) +
                               "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                               " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                               " AND LINIA     = " + DB.SQLString(_oDocLin._LineaReal) + " And asi = '' ");
        }






    }
}
