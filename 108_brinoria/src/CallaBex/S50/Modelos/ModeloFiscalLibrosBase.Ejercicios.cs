// Written from its callers: the books' queries (ModeloFiscalLibrosBase.5/.6/.7) run on every
// fiscal year these name, through DB.SQLExecEjer, which skips the years the session lacks.
using System;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase
    {
        /// <summary>
        /// The fiscal years the filter dates span, from the first date's year to the last one's.
        /// </summary>
        protected string[] _EjerciciosConsulta()
        {
            return EjerciciosEntre(_ConfiguracionFiltros._FechaMin.Year, _ConfiguracionFiltros._FechaMax.Year);
        }

        /// <summary>
        /// As _EjerciciosConsulta, plus the year before: under the cash criterion a collection or
        /// payment of the period can settle an invoice of the previous fiscal year.
        /// </summary>
        protected string[] EjerciciosConsultaRECC()
        {
            return EjerciciosEntre(_ConfiguracionFiltros._FechaMin.Year - 1, _ConfiguracionFiltros._FechaMax.Year);
        }

        private static string[] EjerciciosEntre(int tnDesde, int tnHasta)
        {
            List<string> loEjercicios = new List<string>();
            for (int lnAny = tnDesde; lnAny <= tnHasta; lnAny++)
            {
                loEjercicios.Add(Convert.ToString(lnAny));
            }
            return loEjercicios.ToArray();
        }
    }
}
