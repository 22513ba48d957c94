using System.Windows.Forms;
using brinoria.objetos;
using brinoria.db;
using brinoria.listados;

namespace brinoria.contabilidad
{
    public partial class BalanceDePerdidasYGanancias : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Values start at 1, not 0, so a zero or default value matches no grouping; keep the
        /// numbers stable if stored or compared elsewhere.
        /// </summary>
        private enum TipoAgrupacion
        {
            Sin_agrupar = 1,
            Plan = 2,
            Nivel_1 = 3,
            Nivel_2 = 4,
            Codigo_analitico = 5
        }

        private enum TipoOrden
        {
            Cuenta_contable = 0,
            Plan_analitico = 1
        }

        /// <summary>
        /// Each step widens the previous: 0 counts only movements, 1 adds opening, 2 adds closing,
        /// 3 includes both.
        /// </summary>
        protected enum eMovimentoAcumu
        {
            Movimientos = 0,//No tiene en cuenta apertura y cierre 
            MovimiAper = 1,//Añadimos la apertura a los movimientos
            MovimiCie = 2,//Incluimos el cierre
            Todo = 3//Incluimos todos 
        }

        protected enum tipoOrdenacion
        {
            ASC = 0,
            DESC = 1
        }
    }
}
