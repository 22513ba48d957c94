/*
 * Private enumerations nested in the partial LibroMayor class; they hold only named values for
 * break kinds, grouping, ordering and totalisation, with no logic of their own.
 */
using System.Windows.Forms;
using brinoria.listados;
using brinoria.listados.Clases;


namespace brinoria.contabilidad
{
    public partial class LibroMayor : Listados
    {
        #region ENUMS
        /// <summary>
        /// No explicit values are set, so the members take 0 to 5 in declaration order, and
        /// Sin_Cambio is 5.
        /// </summary>
        private enum TipoRuptura
        {
            Plan,
            NA1,
            NA2,
            Cuenta,
            Codigo,
            Sin_Cambio
        }
        /// <summary>
        /// Numbering starts at 1 here, while TipoOrden and TipoTotalizacion start at 0.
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
        private enum TipoTotalizacion
        {
            valores = 0,
            subtotales = 1,
            totales = 2
        }
        #endregion
    }
}
