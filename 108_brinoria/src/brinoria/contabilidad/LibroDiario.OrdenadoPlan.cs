// Written from its caller, LibroDiario.tratamientoAcumuladosBaseOrdenado (the journal ordered by
// analytic plan): AgruparAnaliticaAcumulado sums the prior-period rows per plan and analytic
// codes into the table that the plan-grouped treatments read (codplan, codigona1, codigona2,
// nomplan and the four *analiticas amounts, as AcumuladosAgrupadoAnaliticaPlan/NA1/NA2 read
// them), and TratarOrdenadoPlanSinAgrupar closes each plan of the ungrouped listing as
// TratarOrdenadoPlanAgrupadoPlan does, after AgruparOrdenacionPlanDatos has merged its rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class LibroDiario : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Sums the prior-period rows that carry a plan by plan, level-1 and level-2 code; grouped
        /// by analytic code, that code (codigoanalitico) stands as the level-1 code, as the grouped
        /// listing keys its own rows.
        /// </summary>
        private void AgruparAnaliticaAcumulado(ref DataTable analitica, ref DataTable ldtAcumuladoAnterior)
        {
            if (!ldtAcumuladoAnterior.Columns.Contains("codplan"))
                return;
            List<DataRow> llFilas = ldtAcumuladoAnterior.AsEnumerable()
                .Where(r => !string.IsNullOrWhiteSpace(Convert.ToString(r["codplan"])))
                .ToList();
            if (llFilas.Count == 0)
                return;

            string lcCodigoNA1 = agrupacionAnalitica == TipoAgrupacion.Codigo_analitico ? "codigoanalitico" : "codigona1";
            analitica = llFilas
                        .GroupBy(c => new { codplan = Convert.ToString(c["codplan"]), codigona1 = Convert.ToString(c[lcCodigoNA1]), codigona2 = Convert.ToString(c["codigona2"]) })
                        .Select(gcs => new
                        {
                            codplan = gcs.Key.codplan,
                            codigona1 = gcs.Key.codigona1,
                            codigona2 = gcs.Key.codigona2,
                            nomplan = gcs.Max(x => Convert.ToString(x["nomplan"])),
                            debeanaliticas = gcs.Sum(x => x["debeanaliticas"] == DBNull.Value ? 0M : Convert.ToDecimal(x["debeanaliticas"])),
                            haberanaliticas = gcs.Sum(x => x["haberanaliticas"] == DBNull.Value ? 0M : Convert.ToDecimal(x["haberanaliticas"])),
                            divisa_debeanaliticas = gcs.Sum(x => x["divisa_debeanaliticas"] == DBNull.Value ? 0M : Convert.ToDecimal(x["divisa_debeanaliticas"])),
                            divisa_haberanaliticas = gcs.Sum(x => x["divisa_haberanaliticas"] == DBNull.Value ? 0M : Convert.ToDecimal(x["divisa_haberanaliticas"]))
                        }).OrderBy(x => x.codplan).ThenBy(x => x.codigona1).ThenBy(x => x.codigona2).__CopyToDataTable();
        }

        /// <summary>
        /// Ungrouped listing ordered by plan: the first row of each plan shows the plan label and
        /// each plan closes with an optional "Acumulado anterior" row and a "TOTAL" row; the report
        /// ends with "TOTAL FINAL" unless it is grouped by exercise.
        /// </summary>
        private void TratarOrdenadoPlanSinAgrupar(ref DataTable ldtResultados, ref DataTable agrupadoAnalitica, bool lbAcum)
        {
            DataRow ldr_n;
            DataRow ldr_o = ldtResultados.NewRow();
            DataRow ldr_c = ldtResultados.NewRow();

            string[] laCampos = { "debena1", "haberna1", "divisa_debena1", "divisa_haberna1", "debe", "haber", "divisa_debe", "divisa_haber" };
            Totalizar tot = new Totalizar();
            Totalizar totacum = new Totalizar();
            foreach (string lcCampo in laCampos)
            {
                tot.Add(lcCampo);
                totacum.Add(lcCampo);
            }

            Dictionary<string, decimal> acumeJERC = new Dictionary<string, decimal>
            {
                { "debe", decimal.Zero }, { "haber", decimal.Zero }, { "divisa_debe", decimal.Zero }, { "divisa_haber", decimal.Zero }
            };

            if (!ldtResultados.Columns.Contains("asientohide"))
                ldtResultados.Columns.Add(new DataColumn("asientohide", typeof(int)));
            if (!ldtResultados.Columns.Contains("bold"))
                ldtResultados.Columns.Add(new DataColumn("bold", typeof(bool)));

            int i = 0;
            int posicionInicial = 0;
            string codplan = "", codpanteplan = "", cuenta = "", ejercicio = "";

            for (; i < ldtResultados.Rows.Count; i++)
            {
                ldr_n = ldtResultados.Rows[i];
                ldr_o.ItemArray = (ldr_n.ItemArray.Clone() as object[]);
                if (ldr_n["asiento"] != DBNull.Value)
                    ldr_n["asientohide"] = Convert.ToInt32(ldr_n["asiento"]);

                codplan = ldr_o["codplan"].ToString();
                cuenta = ldr_o["cuenta"].ToString();

                if (!string.IsNullOrEmpty(codpanteplan) && codplan != codpanteplan)
                {
                    CerrarPlanSinAgrupar(ref ldtResultados, ref posicionInicial, ref i, agrupadoAnalitica, lbAcum, codpanteplan, cuenta, ejercicio, tot, totacum, acumeJERC);
                }

                if (codplan == codpanteplan)
                    ldr_n["plananalitico"] = "";
                else
                    ldr_n["plananalitico"] = Convert.ToString(ldr_n["codplan"]).PadRight(5, ' ') + Convert.ToString(ldr_n["nomplan"]);
                codpanteplan = codplan;
                ejercicio = Convert.ToString(ldr_n["ejercicio"]);

                tot.Sumar(ldr_o);
                ldr_c.ItemArray = (ldr_o.ItemArray.Clone() as object[]);
            }

            if (ldtResultados.Rows.Count == 0)
                return;

            cuenta = Convert.ToString(ldr_c["cuenta"]);
            CerrarPlanSinAgrupar(ref ldtResultados, ref posicionInicial, ref i, agrupadoAnalitica, lbAcum, codpanteplan, cuenta, ejercicio, tot, totacum, acumeJERC);

            if (!_lAgrupadoporejercicio)
                InsertRowTot(ref ldtResultados, ref posicionInicial, ref i, "definicion", acumeJERC);
        }

        /// <summary>
        /// Closes one plan: adds its totals to the report total and inserts its prior-period and
        /// total rows, then clears the plan's running sums.
        /// </summary>
        private void CerrarPlanSinAgrupar(ref DataTable ldtResultados, ref int posicionInicial, ref int i, DataTable agrupadoAnalitica, bool lbAcum,
                                          string codplan, string cuenta, string ejercicio, Totalizar tot, Totalizar totacum, Dictionary<string, decimal> acumeJERC)
        {
            acumeJERC["debe"] += tot.valores["debe"];
            acumeJERC["haber"] += tot.valores["haber"];
            acumeJERC["divisa_debe"] += tot.valores["divisa_debe"];
            acumeJERC["divisa_haber"] += tot.valores["divisa_haber"];

            // As in the plan-grouped listing, the plan rows total only the analytic amounts.
            tot.valores["debe"] = decimal.Zero;
            tot.valores["haber"] = decimal.Zero;
            tot.valores["divisa_debe"] = decimal.Zero;
            tot.valores["divisa_haber"] = decimal.Zero;

            if (lbAcum)
            {
                DataRow[] acModels = agrupadoAnalitica.Select("codplan = " + DB.SQLString(codplan));
                if (acModels.Length > 0)
                {
                    DataTable accum = new DataTable();
                    AcumuladosAgrupadoAnaliticaPlan(ref accum, acModels, totacum, acumeJERC, tot);
                    if (accum != null && accum.Rows.Count > 0)
                        InsertRowEx(ref ldtResultados, ref posicionInicial, ref i, codplan, cuenta, ejercicio, totacum, "plananalitico", "Acumulado anterior");
                }
            }
            InsertRowEx(ref ldtResultados, ref posicionInicial, ref i, codplan, cuenta, ejercicio, tot, "plananalitico", "TOTAL");
            tot.Reset(Totalizar.TipoReset.valores);
            totacum.Reset(Totalizar.TipoReset.valores);
        }
    }
}
