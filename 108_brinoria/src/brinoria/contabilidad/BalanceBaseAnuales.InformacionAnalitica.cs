/*
 * Builds the analytic breakdown section of a listing from shared DataTable fields.
 * ObtenerDatosInformacionAnalitica collects the distinct accounts and levels in _dtDesglose, runs
 * one query for secondary data into _dtSecundarias, and on success widens _dtDades with the
 * columns the section needs. TotalizarDesglose takes breakdown rows and returns them regrouped by
 * account and plan, with bold total rows inserted according to agrupacionAnalitica. It also
 * appends a "NO ASIGNADO" row when a plan's summed amounts differ from its balance, unless
 * cfiltroSecundarias is set. The code-and-name label helpers feed the text of those total rows.
 */
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    public partial class BalanceBaseAnuales : Listados
    {
        /// <summary>
        /// Returns a new ordered list made of the input rows plus detached total rows. Every row
        /// must have non-null decimal "actual", "anterior", "saldosactual" and "saldosanterior"
        /// cells, because Field&lt;decimal&gt; throws on DBNull.
        /// </summary>
        private List<DataRow> TotalizarDesglose(List<DataRow> desglose)
        {



            // With no rows there is nothing to group, so the same list instance is handed back.
            if (!desglose.Any())
            {
                return desglose;
            }

            // Groups by account and plan, keeping groups in order of first appearance. Amounts are
            // summed, but each balance is taken once as the largest non-zero value, so a balance
            // repeated on several rows is not added up. For example, saldosactual values 0, -500,
            // -500 give -500, and all zeros give 0.
            var grupos = desglose
            .GroupBy(c => new
            {
                cuenta = c.Field<string>("cuenta"),
                codplan = c.Field<string>("codplan")
            })
            .Select(gcs => new
            {
                cuenta = gcs.Key.cuenta,
                codplan = gcs.Key.codplan,
                actual = gcs.Sum(x => x.Field<decimal>("actual")),
                anterior = gcs.Sum(x => x.Field<decimal>("anterior")),
                saldosactual = gcs.Any(x => x.Field<decimal>("saldosactual") != 0) ? gcs.Where(x => x.Field<decimal>("saldosactual") != 0).Max(x => x.Field<decimal>("saldosactual")) : 0,
                saldosanterior = gcs.Any(x => x.Field<decimal>("saldosanterior") != 0) ? gcs.Where(x => x.Field<decimal>("saldosanterior") != 0).Max(x => x.Field<decimal>("saldosanterior")) : 0,
                rowsPlan = gcs.ToList()
            }).ToList();


            // Holds the output in final display order: detail rows, then their totals.
            List<DataRow> rowsToAdd = new List<DataRow>();

            foreach (var grupo in grupos)
            {



                // Each case writes the plan's detail rows and a "TOTAL" row. If the value matches
                // no case, the group contributes only a possible "NO ASIGNADO" row.
                switch (agrupacionAnalitica)
                {
                    case TipoAgrupacion.Sin_agrupar:

                        // Splits the plan's rows by level-1 code. Here the balance Max includes
                        // zeros, unlike at plan level, so the values 0 and -500 give 0.
                        var nivel = grupo.rowsPlan.GroupBy(c => new
                        {
                            cuenta = c.Field<string>("cuenta"),
                            codplan = c.Field<string>("codplan"),
                            codigona1 = c.Field<string>("codigona1")
                        })
                            .Select(gcs => new
                            {
                                cuenta = gcs.Key.cuenta,
                                codplan = gcs.Key.codplan,
                                codigona1 = gcs.Key.codigona1,
                                actual = gcs.Sum(x => x.Field<decimal>("actual")),
                                anterior = gcs.Sum(x => x.Field<decimal>("anterior")),
                                saldosactual = gcs.Max(x => x.Field<decimal>("saldosactual")),
                                saldosanterior = gcs.Max(x => x.Field<decimal>("saldosanterior")),
                                rowsNivel0 = gcs.ToList()
                            }).ToList();

                        foreach (var item in nivel)
                        {
                            // The level-1 detail rows come first, then their "Total" row, so each
                            // subtotal follows its block.
                            rowsToAdd.AddRange(item.rowsNivel0);
                            // NewRow gives a row with the source table's schema that is not
                            // attached to that table. It exists only in the returned list.
                            DataRow totalN1 = item.rowsNivel0.First().Table.NewRow();
                            totalN1["nombrena1"] = "Total " + ObtenerCodigoNombreN1(item.rowsNivel0.First());
                            totalN1["actual"] = item.actual;
                            totalN1["anterior"] = item.anterior;
                            totalN1["saldosactual"] = item.saldosactual;
                            totalN1["saldosanterior"] = item.saldosanterior;
                            totalN1["bold"] = 1;

                            rowsToAdd.Add(totalN1);
                        }

                        // The plan total comes after all level-1 blocks and reuses the plan-level
                        // sums and balances.
                        DataRow total = grupo.rowsPlan.First().Table.NewRow();
                        total["nomplan"] =  "TOTAL " + ObtenerCodigoNombrePlan(grupo.rowsPlan.First());
                        total["actual"] = grupo.actual;
                        total["anterior"] = grupo.anterior;
                        total["saldosactual"] = grupo.saldosactual;
                        total["saldosanterior"] = grupo.saldosanterior;
                        total["bold"] = 1;

                        rowsToAdd.Add(total);
                        break;

                    case TipoAgrupacion.Plan:
                        // Rows keep their input order, and only a single plan total is added.
                        rowsToAdd.AddRange(grupo.rowsPlan);

                        DataRow totalPlan = grupo.rowsPlan.First().Table.NewRow();
                        totalPlan["nomplan"] =  "TOTAL " + ObtenerCodigoNombrePlan(grupo.rowsPlan.First());
                        totalPlan["actual"] = grupo.actual;
                        totalPlan["anterior"] = grupo.anterior;
                        totalPlan["saldosactual"] = grupo.saldosactual;
                        totalPlan["saldosanterior"] = grupo.saldosanterior;
                        totalPlan["bold"] = 1;

                        rowsToAdd.Add(totalPlan);
                        break;

                    case TipoAgrupacion.Nivel_1:

                        // Grouping here only reorders the rows so that rows with the same level-1
                        // code sit together, in order of each code's first appearance. No level
                        // subtotal row is written.
                        var nivel1 = grupo.rowsPlan.GroupBy(c => new
                        {
                            cuenta = c.Field<string>("cuenta"),
                            codplan = c.Field<string>("codplan"),
                            codigona1 = c.Field<string>("codigona1")
                        })
                            .Select(gcs => new
                            {
                                cuenta = gcs.Key.cuenta,
                                codplan = gcs.Key.codplan,
                                codigona1 = gcs.Key.codigona1,
                                actual = gcs.Sum(x => x.Field<decimal>("actual")),
                                anterior = gcs.Sum(x => x.Field<decimal>("anterior")),
                                saldosactual = gcs.Max(x => x.Field<decimal>("saldosactual")),
                                saldosanterior = gcs.Max(x => x.Field<decimal>("saldosanterior")),
                                rowsNivel1 = gcs.ToList()
                            }).ToList();

                        foreach (var item in nivel1)
                        {
                            rowsToAdd.AddRange(item.rowsNivel1);

                        }

                        DataRow totalPlan1 = grupo.rowsPlan.First().Table.NewRow();
                        totalPlan1["nomplan"] =  "TOTAL " + ObtenerCodigoNombrePlan(grupo.rowsPlan.First());
                        totalPlan1["actual"] = grupo.actual;
                        totalPlan1["anterior"] = grupo.anterior;
                        totalPlan1["saldosactual"] = grupo.saldosactual;
                        totalPlan1["saldosanterior"] = grupo.saldosanterior;
                        totalPlan1["bold"] = 1;

                        rowsToAdd.Add(totalPlan1);

                        break;
                    case TipoAgrupacion.Nivel_2:

                        // Same reordering as the level-1 case, keyed on the level-2 code, with
                        // only the plan total added.
                        var nivel2 = grupo.rowsPlan.GroupBy(c => new
                        {
                            cuenta = c.Field<string>("cuenta"),
                            codplan = c.Field<string>("codplan"),
                            codigona2 = c.Field<string>("codigona2"),
                        })
                            .Select(gcs => new
                            {
                                cuenta = gcs.Key.cuenta,
                                codplan = gcs.Key.codplan,
                                codigona2 = gcs.Key.codigona2,
                                actual = gcs.Sum(x => x.Field<decimal>("actual")),
                                anterior = gcs.Sum(x => x.Field<decimal>("anterior")),
                                saldosactual = gcs.Max(x => x.Field<decimal>("saldosactual")),
                                saldosanterior = gcs.Max(x => x.Field<decimal>("saldosanterior")),
                                rowsNivel2 = gcs.ToList()
                            }).ToList();




                        foreach (var item in nivel2)
                            {
                                rowsToAdd.AddRange(item.rowsNivel2);

                            }

                        DataRow totalPlan2 = grupo.rowsPlan.First().Table.NewRow();
                        totalPlan2["nomplan"] =  "TOTAL " + ObtenerCodigoNombrePlan(grupo.rowsPlan.First());
                        totalPlan2["actual"] = grupo.actual;
                        totalPlan2["anterior"] = grupo.anterior;
                        totalPlan2["saldosactual"] = grupo.saldosactual;
                        totalPlan2["saldosanterior"] = grupo.saldosanterior;
                        totalPlan2["bold"] = 1;

                        rowsToAdd.Add(totalPlan2);


                        break;
                    case TipoAgrupacion.Codigo_analitico:
                        // Reorders the rows by analytic code in order of first appearance. As in
                        // the level cases, only the plan total row is added.
                        var analitico = grupo.rowsPlan.GroupBy(c => new
                        {
                            cuenta = c.Field<string>("cuenta"),
                            codplan = c.Field<string>("codplan"),
                            codigoanalitico = c.Field<string>("codigoanalitico"),
                        })
                            .Select(gcs => new
                            {
                                cuenta = gcs.Key.cuenta,
                                codplan = gcs.Key.codplan,
                                codigoanalitico = gcs.Key.codigoanalitico,
                                nombreanalitico = gcs.Max(x => x.Field<String>("nombreanalitico")),
                                actual = gcs.Sum(x => x.Field<decimal>("actual")),
                                anterior = gcs.Sum(x => x.Field<decimal>("anterior")),
                                saldosactual = gcs.Max(x => x.Field<decimal>("saldosactual")),
                                saldosanterior = gcs.Max(x => x.Field<decimal>("saldosanterior")),
                                rowsAnalitico = gcs.ToList()
                            }).ToList();


                        foreach (var item in analitico)
                        {
                            rowsToAdd.AddRange(item.rowsAnalitico);

                        }

                        DataRow totalPlan3 = grupo.rowsPlan.First().Table.NewRow();
                        totalPlan3["nomplan"] = "TOTAL " + ObtenerCodigoNombrePlan(grupo.rowsPlan.First());
                        totalPlan3["actual"] = grupo.actual;
                        totalPlan3["anterior"] = grupo.anterior;
                        totalPlan3["saldosactual"] = grupo.saldosactual;
                        totalPlan3["saldosanterior"] = grupo.saldosanterior;
                        totalPlan3["bold"] = 1;

                        rowsToAdd.Add(totalPlan3);
                        break;
                }

                // Solo se calculan datos sin asignar si el 'Informe secundarias' no tiene filtro
                if (string.IsNullOrWhiteSpace(cfiltroSecundarias))
                {
                    // Si los datos totalizados no coinciden con los importes Actual o Anterior, se añade fila 'No asignado'
                    if (Math.Abs(grupo.saldosactual) != Math.Abs(grupo.actual) ||
                        (_MostrarEjercioAnterior && Math.Abs(grupo.saldosanterior) != Math.Abs(grupo.anterior)))
                    {
                        // Absolute values are compared, so a balance of -1000 with summed amounts
                        // of 1000 adds no row. The previous year is compared only when it is
                        // shown, yet its difference is always written. For example, saldosactual
                        // 1000 and actual 800 give a row with actual 200.
                        DataRow totalPlan4 = grupo.rowsPlan.First().Table.NewRow();
                        totalPlan4["nomplan"] = "NO ASIGNADO " + ObtenerCodigoNombrePlan(grupo.rowsPlan.First());
                        totalPlan4["actual"] = grupo.saldosactual - grupo.actual;
                        totalPlan4["anterior"] = grupo.saldosanterior - grupo.anterior;
                        totalPlan4["saldosactual"] = grupo.saldosactual;
                        totalPlan4["saldosanterior"] = grupo.saldosanterior;
                        totalPlan4["bold"] = 1;

                        rowsToAdd.Add(totalPlan4);
                    }
                }
            }

            // Rows from different plans appear in the order their account and plan pair first
            // appeared in the input.
            return rowsToAdd;
        }

        /// <summary>
        /// Adds the row's values to the accumulators. The
        /// previous-year value is left untouched when that year is not shown.
        /// </summary>
        void AcumularImportes(DataRow row, ref decimal acumuladoActual, ref decimal acumuladoAnterior)
        {
            // Convert.ToDecimal accepts any IConvertible cell (int, double, numeric string),
            // whereas Field<decimal> needs the exact type. A DBNull cell makes it throw.
            acumuladoActual += Convert.ToDecimal(row["actual"]);

            if (_MostrarEjercioAnterior)
            {
                acumuladoAnterior += Convert.ToDecimal(row["anterior"]);
            }
        }

        private string ObtenerCodigoNombrePlan(DataRow row)
        {
            // The plan code is padded to 5 characters before the name, so "12" and "Ventas" give
            // "12   Ventas". Longer codes are not cut, and Trim removes the trailing padding when
            // the name is empty.
            return (Convert.ToString(row["codplan"]).PadRight(5, ' ') + Convert.ToString(row["nomplan"])).Trim();
        }

        private string ObtenerCodigoNombreN1(DataRow row)
        { 
            // Same layout with a 7-character code column, used for the level-1 "Total" label.
            return (Convert.ToString(row["codigona1"]).PadRight(7, ' ') + Convert.ToString(row["nombrena1"])).Trim();
        }

        private string ObtenerCodigoNombreN2(DataRow row)
        {
            return (Convert.ToString(row["codigona2"]).PadRight(7, ' ') + Convert.ToString(row["nombrena2"])).Trim();
        }

        private void ObtenerDatosInformacionAnalitica()
        {
            // With secondary data excluded, no query runs and _dtDades keeps its columns.
            if (!_IncluirSecundarias)
            {
                return;
            }

            if (_dtDesglose.Rows.Count > 0)
            {
                // Gathers distinct trimmed non-blank account codes for the query. DefaultIfEmpty
                // makes the list hold a single "" when every row's account is blank, so the query
                // builder never gets an empty list.
                var cuentas = _dtDesglose.AsEnumerable()
                    .Cast<DataRow>()
                    .Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("cuenta")))
                    .Select(r => r.Field<string>("cuenta").TrimEnd())
                    .Distinct()
                    .DefaultIfEmpty("")
                    .ToList();

                // Same collection for the "nivel" column, with the same single "" fallback.
                var niveles = _dtDesglose.AsEnumerable()
                    .Cast<DataRow>()
                    .Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("nivel")))
                    .Select(r => r.Field<string>("nivel").TrimEnd())
                    .Distinct()
                    .DefaultIfEmpty("")
                    .ToList();

                // The previous secondary table is dropped before the query, so earlier results do
                // not carry over into this call.
                _dtSecundarias = new DataTable();
                // On a failed query the method stops, and _dtDades is not widened.
                if (DB.SQLExec(ObtenerQueryDatosDeSecundarias(cuentas, niveles), ref _dtSecundarias) == false)
                {
                    return;
                }

                // Columns are added only after secondary data was fetched, and only when
                // _dtDesglose had rows.
                GarantizarColumnasInformacionAnalitica();
            }
           
        }

        private void GarantizarColumnasInformacionAnalitica()
        {
            // Adds each listed column that _dtDades lacks. Columns.Add(name) creates a string
            // column, and the Contains check makes repeated names harmless.
            _listaCamposSecundarias.ForEach((c) =>
            {
                if (!_dtDades.Columns.Contains(c))
                {
                    _dtDades.Columns.Add(c);
                }
            });

            // "bold" is the flag column that the total rows set to 1. Being a string column, it
            // stores the value as text.
            if (!_dtDades.Columns.Contains("bold"))
            {
                _dtDades.Columns.Add("bold");
            }
        }
    }
}
