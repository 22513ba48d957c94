// Written from its callers: the books' queries (ModeloFiscalLibrosBase.5/.6/.7) run on every
// fiscal year these name, through DB.SQLExecEjer, which skips the years the session lacks.
using System;
using System.Linq;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase
    {
        /// <summary>
        /// The fiscal years whose periods overlap the filter dates; a split year is named by its
        /// start year (Periodos), so July 2024 to June 2025 is "2024".
        /// </summary>
        protected string[] _EjerciciosConsulta()
        {
            return EjerciciosEntre(_ConfiguracionFiltros._FechaMin, _ConfiguracionFiltros._FechaMax);
        }

        /// <summary>
        /// As _EjerciciosConsulta, plus the year before: under the cash criterion a collection or
        /// payment of the period can settle an invoice of the previous fiscal year.
        /// </summary>
        protected string[] EjerciciosConsultaRECC()
        {
            return EjerciciosEntre(_ConfiguracionFiltros._FechaMin.AddYears(-1), _ConfiguracionFiltros._FechaMax);
        }

        private static string[] EjerciciosEntre(DateTime tdDesde, DateTime tdHasta)
        {
            return brinoria.ewbase.Periodos.Instancia.GetPeriodos().Where(p => p.PeriodoIni <= tdHasta && p.PeriodoFin >= tdDesde)
                                                  .OrderBy(p => p.PeriodoIni).Select(p => p.Ejercicio).ToArray();
        }
    }
}
