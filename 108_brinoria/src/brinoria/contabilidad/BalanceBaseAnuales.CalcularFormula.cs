/*
 * Evaluates a comma-separated formula of account prefixes against the balance tables and returns
 * the current and prior-year totals through the two ref parameters. Each item is reduced to a
 * prefix, and the saldo of every row in _dtCuentas (and in _dtCuentasAnt when _lAnterior is set)
 * whose cuenta starts with it is summed. A leading "-" negates the sum, and parentheses admit a
 * sum only when it has the sign the item asks for. A single-row _dtPerGan or _dtPerGanAnt whose
 * cuenta matches the prefix replaces the summed value for that year. When lDesglosar is set,
 * _dtDesglose is rebuilt with one row per underlying account, holding both years side by side;
 * tnCondicion then decides whether the accumulated totals are kept.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.db;
using CallaBex.SII.Interfaces;

namespace brinoria.contabilidad
{
    public partial class BalanceBaseAnuales : brinoria.listados.Clases.Listados
    {
        #region calcularFormula

        /// <summary>
        /// Both ref results are overwritten, not added to: they are zeroed first and end up either
        /// equal to the accumulated totals or left at zero, depending on tnCondicion. Items such as
        /// "57", "-58", "(43)" or "(-43)" are combined into a single total per year.
        /// </summary>
        private void CalcularFormula(string tcFormula, int tnCondicion, ref decimal lnSuma, ref decimal lnSumaAnterior)
        {
            // Running totals across all formula items for the current and prior year; the
            // tnCondicion filter is applied once, to these totals, not to each item.
            decimal lnSaldos = 0;
            decimal lnSaldosAnt = 0;
            decimal lnValor = 0;

            int lnNumCuentas = 0;
            // Becomes true when the item's value came from the _dtPerGan or _dtPerGanAnt row;
            // while true, the item's per-account breakdown is not merged into _dtDesglose.
            bool lnSalir = false;
            // Per-account detail rows for the current item: dt1 holds the current year and dt2 the
            // prior year. Both are cleared at each pass so that rows from an earlier item are not
            // carried forward.
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();

            // The breakdown is reset on every call, even when the formula is blank and the method
            // returns straight away.
            _dtDesglose = new DataTable();

            lnSuma = 0;
            lnSumaAnterior = 0;

            if (string.IsNullOrWhiteSpace(tcFormula))
                return;

            // Line breaks are removed so that a formula split over several lines still splits
            // cleanly on commas; for example, "57,\r\n-58" becomes "57,-58".
            tcFormula = tcFormula.Replace("\r\n", "").Replace("\n", "").Replace("\r", "");
            // The item count includes empty items, which the loop skips.
            string[] formulas = tcFormula.Split(',');
            lnNumCuentas = formulas.Length;

            for (int ii = 0; ii < lnNumCuentas; ii++)
            {

                // The bare prefix used for matching has every hyphen and parenthesis removed; for
                // example, " (-4300) " gives "4300", so lnLong is 4.
                string lcCuenta = formulas[ii].Replace("-", "").Replace("(", "").Replace(")", "").Trim();
                int lnLong = lcCuenta.Length;
                // Empty items, as produced by "57,,58" or a trailing comma, add nothing.
                if (lnLong == 0)
                    continue;
                DataTable dt = new DataTable();

                // The item's sign and bracket form are read from its trimmed text, not from
                // lcCuenta, which has already lost them.
                if (formulas[ii].Trim().Substring(0, 1) == "-")
                {
                    // Grouping on the first lnLong characters of cuenta gives at most one group,
                    // because every row that passes the filter has the same prefix. So dt has
                    // either no row or one row whose total is the whole prefix sum, which is why
                    // only Rows[0] is read below.
                    dt = _dtCuentas.AsEnumerable()
                                    .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                    .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                    .Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) })
                                    .OrderBy(c => c.cuenta)
                                    .__CopyToDataTable();
                }
                else if (formulas[ii].Trim().Substring(0, 1) == "(" && formulas[ii].Trim().Substring(formulas[ii].Trim().Length - 1, 1) == ")")
                {
                    // This reads the second character of the trimmed item, so it picks out the
                    // "-" that follows the opening parenthesis.
                    if (formulas[ii].Trim().Substring(1, 1) == "-")
                    {
                        // For "(-x)" the prefix is kept only when its total is negative. For
                        // example, a total of -300 is kept and later negated to +300, while a
                        // total of 200 leaves dt empty and the item adds nothing.
                        dt = _dtCuentas.AsEnumerable()
                                        .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                        .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                        .Where(g => g.Sum(x => x.Field<decimal>("saldo")) < 0)
                                        .Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) })
                                        .OrderBy(c => c.cuenta)
                                        .__CopyToDataTable();
                    }
                    else
                    {
                        // For "(x)" the prefix is kept only when its total is positive; a zero or
                        // negative total leaves dt empty.
                        dt = _dtCuentas.AsEnumerable()
                                        .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                        .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                        .Where(g => g.Sum(x => x.Field<decimal>("saldo")) > 0)
                                        .Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) })
                                        .OrderBy(c => c.cuenta)
                                        .__CopyToDataTable();
                    }
                }
                else
                {
                    // A plain item keeps the prefix total whatever its sign.
                    dt = _dtCuentas.AsEnumerable()
                                    .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                    .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                    .Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) })
                                    .OrderBy(c => c.cuenta)
                                    .__CopyToDataTable();
                }

                // Clearing dt1 keeps its columns but drops the previous item's rows, so an item
                // that builds no breakdown merges nothing stale.
                dt1.Rows.Clear();

                // The breakdown is built only when the prefix total survived the filters above.
                // For a bracketed item it then lists every account under the prefix, including
                // accounts whose own balance has the opposite sign, as long as the aggregate
                // passed.
                if (lDesglosar && dt.Rows.Count > 0)
                {
                    if (formulas[ii].Trim().Substring(0, 1) == "-")
                    {
                        // Rows are grouped by full account number, and nivel carries the formula
                        // prefix. actual is negated exactly as the total is, and anterior is fixed
                        // at 0 so these rows can later be summed with the prior-year rows from
                        // dt2.
                        dt1 = _dtCuentas.AsEnumerable()
                                        .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                        .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                        .Select(g => new { nivel = lcCuenta.Substring(0, lnLong), cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), actual = g.Sum(x => x.Field<decimal>("saldo")) * -1, anterior = (decimal)0 })
                                        .OrderBy(c => c.cuenta)
                                        .__CopyToDataTable();
                    }
                    else if (formulas[ii].Trim().Substring(0, 1) == "(" && formulas[ii].Trim().Substring(formulas[ii].Trim().Length - 1, 1) == ")")
                    {
                        if (formulas[ii].Trim().Substring(1, 1) == "-")
                        {
                            dt1 = _dtCuentas.AsEnumerable()
                                            .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                            .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                            .Select(g => new { nivel = lcCuenta.Substring(0, lnLong), cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), actual = g.Sum(x => x.Field<decimal>("saldo")) * -1, anterior = (decimal)0 })
                                            .OrderBy(c => c.cuenta)
                                            .__CopyToDataTable();
                        }
                        else
                        {
                            // For "(x)", the per-account values keep their stored sign, matching
                            // the unnegated total.
                            dt1 = _dtCuentas.AsEnumerable()
                                            .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                            .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                            .Select(g => new { nivel = lcCuenta.Substring(0, lnLong), cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), actual = g.Sum(x => x.Field<decimal>("saldo")), anterior = (decimal)0 })
                                            .OrderBy(c => c.cuenta)
                                            .__CopyToDataTable();
                        }

                    }
                    else
                    {
                        dt1 = _dtCuentas.AsEnumerable()
                                        .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                        .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                        .Select(g => new { nivel = lcCuenta.Substring(0, lnLong), cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), actual = g.Sum(x => x.Field<decimal>("saldo")), anterior = (decimal)0 })
                                        .OrderBy(c => c.cuenta)
                                        .__CopyToDataTable();
                    }
                } 

                // The _dtPerGan override applies only when that table has exactly one row and the
                // first lnLong characters of its cuenta equal the item's prefix; for example,
                // prefix "129" matches cuenta "12900000". The pergan value is added as stored, and
                // the item's "-" or brackets do not change it.
                if (_dtPerGan.Rows.Count == 1 && formulas[ii].Replace("-", "").Replace("(", "").Replace(")", "").Trim().Substring(0, lnLong) == _dtPerGan.Rows[0]["cuenta"].ToString().Substring(0, lnLong))
                {
                    lnSaldos = lnSaldos + Convert.ToDecimal(_dtPerGan.Rows[0]["pergan"]);
                    // Setting the flag here keeps the breakdown of this item out of _dtDesglose,
                    // unless the prior-year check below resets it.
                    lnSalir = true;
                }
                else
                {
                    lnSalir = false;

                    // With no matching rows, or a bracketed total that failed its sign test, the
                    // item adds nothing for the current year.
                    if (dt.Rows.Count > 0)
                    {
                        if (formulas[ii].Trim().Substring(0, 1) == "-")
                        {
                            lnSaldos = lnSaldos + Convert.ToDecimal(dt.Rows[0]["total"]) * -1;
                        }
                        else if (formulas[ii].Trim().Substring(0, 1) == "(" && formulas[ii].Trim().Substring(formulas[ii].Trim().Length - 1, 1) == ")")
                        {
                            // lnValor is shared with the prior-year block, so it is reset before
                            // each bracketed item. Because of the sign filters above, it is
                            // positive whenever dt has a row.
                            lnValor = 0;
                            if (formulas[ii].Trim().Substring(1, 1) == "-")
                            {
                                lnValor = Convert.ToDecimal(dt.Rows[0]["total"]) * -1;
                            }
                            else
                            {
                                lnValor = Convert.ToDecimal(dt.Rows[0]["total"]);
                            }

                            if (lnValor > 0)
                            {
                                lnSaldos = lnSaldos + lnValor;
                            }
                        }
                        else
                        {
                            lnSaldos = lnSaldos + Convert.ToDecimal(dt.Rows[0]["total"]);
                        }
                    }
                }

                #region Año anterior
                // The prior-year block repeats the current-year logic on _dtCuentasAnt and
                // _dtPerGanAnt, accumulating into lnSaldosAnt.
                if (_lAnterior)
                {
                    DataTable dt2antiguo = new DataTable();

                    if (formulas[ii].Trim().Substring(0, 1) == "-")
                    {
                        dt2antiguo = _dtCuentasAnt.AsEnumerable()
                                        .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                        .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                        .Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) })
                                        .OrderBy(c => c.cuenta)
                                        .__CopyToDataTable();
                    }
                    else if (formulas[ii].Trim().Substring(0, 1) == "(" && formulas[ii].Trim().Substring(formulas[ii].Trim().Length - 1, 1) == ")")
                    {
                        if (formulas[ii].Trim().Substring(1, 1) == "-")
                        {
                            dt2antiguo = _dtCuentasAnt.AsEnumerable()
                                            .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                            .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                            .Where(g => g.Sum(x => x.Field<decimal>("saldo")) < 0)
                                            .Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) })
                                            .OrderBy(c => c.cuenta)
                                            .__CopyToDataTable();
                        }
                        else
                        {
                            dt2antiguo = _dtCuentasAnt.AsEnumerable()
                                            .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                            .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                            .Where(g => g.Sum(x => x.Field<decimal>("saldo")) > 0)
                                            .Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) })
                                            .OrderBy(c => c.cuenta)
                                            .__CopyToDataTable();
                        }
                    }
                    else
                    {
                        dt2antiguo = _dtCuentasAnt.AsEnumerable()
                                        .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                        .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                        .Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) })
                                        .OrderBy(c => c.cuenta)
                                        .__CopyToDataTable();
                    }

                    // dt2 is emptied for each item, so the merge below only adds prior-year rows
                    // for the current prefix.
                    dt2.Rows.Clear();

                    // At this point lnSalir still holds the current-year result, because the
                    // prior-year override check that reassigns it runs after this block.
                    if (lDesglosar && dt2antiguo.Rows.Count > 0 && !lnSalir)
                    {
                        if (formulas[ii].Trim().Substring(0, 1) == "-")
                        {
                            // Prior-year detail rows put the balance in anterior and 0 in actual,
                            // the mirror image of dt1, so that grouping by account can combine
                            // both years into one row.
                            dt2 = _dtCuentasAnt.AsEnumerable()
                                            .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                            .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                            .Select(g => new { nivel = lcCuenta.Substring(0, lnLong), cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), actual = (decimal)0, anterior = g.Sum(x => x.Field<decimal>("saldo")) * -1 })
                                            .OrderBy(c => c.cuenta)
                                            .__CopyToDataTable();
                        }
                        else if (formulas[ii].Trim().Substring(0, 1) == "(" && formulas[ii].Trim().Substring(formulas[ii].Trim().Length - 1, 1) == ")")
                        {
                            if (formulas[ii].Trim().Substring(1, 1) == "-")
                            {
                                dt2 = _dtCuentasAnt.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                                .Select(g => new { nivel = lcCuenta.Substring(0, lnLong), cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), actual = (decimal)0, anterior = g.Sum(x => x.Field<decimal>("saldo")) * -1 })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                            }
                            else
                            {
                                dt2 = _dtCuentasAnt.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                                .Select(g => new { nivel = lcCuenta.Substring(0, lnLong), cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), actual = (decimal)0, anterior = g.Sum(x => x.Field<decimal>("saldo")) })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                            }
                        }
                        else
                        {
                            dt2 = _dtCuentasAnt.AsEnumerable()
                                            .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                            .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                                            .Select(g => new { nivel = lcCuenta.Substring(0, lnLong), cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), actual = (decimal)0, anterior = g.Sum(x => x.Field<decimal>("saldo")) })
                                            .OrderBy(c => c.cuenta)
                                            .__CopyToDataTable();
                        }
                    }

                    // The same exactly-one-row and prefix test is made against _dtPerGanAnt.
                    // Because lnSalir is reassigned here, when _lAnterior is set the merge step
                    // below follows the prior-year match rather than the current-year one.
                    if (_dtPerGanAnt.Rows.Count == 1 && formulas[ii].Replace("-", "").Replace("(", "").Replace(")", "").Trim().Substring(0, lnLong) == _dtPerGanAnt.Rows[0]["cuenta"].ToString().Substring(0, lnLong))
                    {
                        lnSaldosAnt = lnSaldosAnt + Convert.ToDecimal(_dtPerGanAnt.Rows[0]["pergan"]);
                        lnSalir = true;
                    }
                    else
                    {
                        lnSalir = false;

                        // An empty dt2antiguo means no prior-year rows matched, or the bracketed
                        // total failed its sign test; either way lnSaldosAnt is unchanged.
                        if (dt2antiguo.Rows.Count > 0)
                        {
                            if (formulas[ii].Trim().Substring(0, 1) == "-")
                            {
                                lnSaldosAnt = lnSaldosAnt + Convert.ToDecimal(dt2antiguo.Rows[0]["total"]) * -1;
                            }
                            else if (formulas[ii].Trim().Substring(0, 1) == "(" && formulas[ii].Trim().Substring(formulas[ii].Trim().Length - 1, 1) == ")")
                            {
                                lnValor = 0;
                                if (formulas[ii].Trim().Substring(1, 1) == "-")
                                {
                                    lnValor = Convert.ToDecimal(dt2antiguo.Rows[0]["total"]) * -1;
                                }
                                else
                                {
                                    lnValor = Convert.ToDecimal(dt2antiguo.Rows[0]["total"]);
                                }

                                // This mirrors the current-year bracketed case: only a positive
                                // lnValor is added to the prior-year total.
                                if (lnValor > 0)
                                {
                                    lnSaldosAnt = lnSaldosAnt + lnValor;
                                }
                            }
                            else
                            {
                                lnSaldosAnt = lnSaldosAnt + Convert.ToDecimal(dt2antiguo.Rows[0]["total"]);
                            }
                        }
                    }
                }
                #endregion
                

                // The breakdown is merged only when lDesglosar is set and the item was not taken
                // from a pergan row.
                if (lDesglosar)
                {
                    if (!lnSalir)
                    {
                        if (_lAnterior)
                        {
                            // dt1 still has no columns when it remains the empty table created at
                            // the start, because no breakdown has been built yet. CrearCampos
                            // gives it the layout needed before dt2 is merged in through
                            // DBfunctions.SQLUnionDatatable.
                            if (dt1 != null && dt1.Columns.Count == 0) { CrearCampos(ref dt1); };
                            // After this merge, an account present in both years sits in two rows,
                            // for example actual 120 and anterior 0, plus actual 0 and anterior
                            // 80. The grouping below sums these into a single row with actual 120
                            // and anterior 80.
                            brinoria.db.DBfunctions.SQLUnionDatatable(ref dt1, dt2);
                        }

                        //Agrupo y hago la suma de registros iguales
                        dt1 = dt1.AsEnumerable()
                               .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                               .Select(g => new { nivel = g.Max(x => x.Field<string>("nivel")), cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), actual = g.Sum(x => x.Field<decimal>("actual")), anterior = g.Sum(x => x.Field<decimal>("anterior")) })
                               .OrderBy(c => c.cuenta)
                               .__CopyToDataTable();

                        // The result of the grouping is checked for null before it is used in
                        // _dtDesglose.
                        if (dt1 != null)
                        {
                            //Agrupo en la tabla _dtDesglose que será la que guardará la apertura de cuentas
                            if (_dtDesglose.Rows.Count == 0)
                            {
                                // The first breakdown is copied whole, which also replaces the
                                // column-less table set at the start of the call, even if dt1 has
                                // no rows.
                                _dtDesglose = dt1.Copy();
                            }
                            else if (dt1.Rows.Count > 0)
                            {
                                // Later items are merged in without regrouping, so an account that
                                // falls under two formula prefixes can appear once for each of
                                // them.
                                brinoria.db.DBfunctions.SQLUnionDatatable(ref _dtDesglose, dt1);
                            }
                        }
                    }
                }

            }

            // The condition is applied to the totals of the whole formula. Since lnSuma and
            // lnSumaAnterior are 0 here, each ends either equal to its total or at 0. For example,
            // with lnSaldos = 500, condition 2 gives 500 and condition 3 gives 0. Any value not
            // listed leaves both results at 0.
            switch(tnCondicion)
            {
                // Conditions 0 and 1 keep both totals whatever their sign.
                case 0:
                case 1:
                    lnSuma = lnSuma + lnSaldos;
                    lnSumaAnterior = lnSumaAnterior + lnSaldosAnt;
                    break;

                // Condition 2 keeps a total only if it is strictly positive, and the two years are
                // tested independently.
                case 2:
                    lnSuma = ((lnSaldos > 0) ? lnSuma + lnSaldos : lnSuma);
                    lnSumaAnterior = ((lnSaldosAnt > 0) ? lnSumaAnterior + lnSaldosAnt : lnSumaAnterior);
                    break;

                // Condition 3 keeps a total only if it is strictly negative, and a zero total is
                // discarded as well.
                case 3:
                    lnSuma = ((lnSaldos < 0) ? lnSuma + lnSaldos : lnSuma);
                    lnSumaAnterior = ((lnSaldosAnt < 0) ? lnSumaAnterior + lnSaldosAnt : lnSumaAnterior);
                    break;
            }

        }

        #endregion

    }
}
