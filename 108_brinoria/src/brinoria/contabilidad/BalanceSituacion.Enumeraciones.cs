/*
 * Defines the enumerations for the balance sheet listing class: the side of the balance to report,
 * the sort order and the grouping mode, each scoped to the class as protected or private types.
 */
using brinoria.listados.Clases;
using System.Data.SqlClient;
using static brinoria.contabilidad.BalanceSituacion;
using static brinoria.listados.Clases.Listados;

namespace brinoria.contabilidad
{
    public partial class BalanceSituacion : Listados
    {
        /// <summary>
        /// One member shares the enum's name, so it is written ActivoPasivo.ActivoPasivo.
        /// </summary>
        protected enum ActivoPasivo {
            Activo,
            Pasivo,
            ActivoPasivo
        };
        /// <summary>
        /// Cuenta_contable is 0, so it is the default value of an unset TipoOrden.
        /// </summary>
        private enum TipoOrden { 
            Cuenta_contable = 0, 
            Plan_analitico = 1
        };

        /// <summary>
        /// Numbering starts at 1, so an unset TipoAgrupacion holds 0, which names no member.
        /// </summary>
        private enum TipoAgrupacion { 
            Sin_agrupar = 1, 
            Plan = 2, 
            Nivel_1 = 3, 
            Nivel_2 = 4, 
            Codigo_analitico=5,
            // Members below written from the callers; the grouping filter offers none of them.
            Grupo_analitico = 6,
            Tipo_de_coste = 7,
            Seccion = 8,
            Proyecto = 9
        };
    }
}
