/*
 * Computes current-year and prior-year amounts for report lines from account balances held in the
 * class's tables. CalcularFormula reads a comma-separated list of account prefixes and sums the
 * saldo of matching accounts in _dtCuentas, and in _dtCuentasAnt when _lAnterior is set. It
 * applies sign and positive-only or negative-only rules and returns both totals through ref
 * parameters. ResolverFormulas copies the line definitions from _dtAnuales into _dtFormulas and
 * takes 'C' lines' values from _dtDades. It then evaluates 'F' lines, which are expressions over
 * other line keys and bracketed prefixes, in repeated passes, and writes the results back to
 * _dtDades.
 */
using brinoria.ewbase.Clases;
using brinoria.listados.Clases;
using System;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Resources;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {

        /// <summary>
        /// Each term is a prefix, '-prefix' to subtract, '(prefix)' to add the group only when its
        /// balance is positive, or '(-prefix)' to add the absolute value only when its balance is
        /// negative. tnCondicion then keeps the whole total (1), only a negative total (2) or only
        /// a positive total (3). Any other value leaves both outputs at zero.
        /// </summary>
        private void CalcularFormula(string tcFormula,int tnCondicion, ref decimal lnSuma, ref decimal lnSumaAnterior)
        {
            // Running totals for the current and prior period; lnSumaaux holds one parenthesised
            // term before its positive-only test.
            decimal lnSumaf = 0;
            decimal lnSumaAnteriorf = 0;
            decimal lnSumaaux = 0;

            int i;
            int lnLong;
            string[] laArray;
            string lcCuenta;
            // The outputs are reset before anything else, so incoming ref values are discarded and
            // a blank formula yields zero for both.
            lnSuma = 0;
            lnSumaAnterior = 0;

            if (String.IsNullOrWhiteSpace(tcFormula)) { return; }

            // Line breaks are removed so that a formula stored over several lines splits the same
            // way. Spaces are kept here and trimmed per term.
            tcFormula = tcFormula.Replace("\r\n", "").Replace("\n", "").Replace("\r", ""); ;
            laArray = tcFormula.Split(',');
            i = laArray.Length;
            for (var j = 0; j < i; j++)
            {
                // The prefix is the term with every '-', '(' and ')' removed, so ' (-572) ' gives
                // '572' and lnLong 3. Terms that end up empty, such as after a trailing comma, are
                // skipped.
                lcCuenta = laArray[j].Replace("-", "").Replace("(", "").Replace(")", "").Trim();
                lnLong = lcCuenta.Length;
                if (lnLong == 0)
                    continue;

                DataTable dtCuentas = new DataTable();

                // A leading '-' subtracts the prefix group's balance; this test and the
                // parenthesis test below read the first character of the trimmed term.
                if (laArray[j].Trim().Substring(0, 1) == "-")
                {
                    // Keeps accounts whose first lnLong characters equal the prefix and groups
                    // them on that prefix, so the result has at most one row holding the summed
                    // saldo.
                    dtCuentas = (_dtCuentas.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong)).GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) }).Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) }).OrderBy(c => c.cuenta)).__CopyToDataTable();
                }
                else if (laArray[j].Trim().Substring(0, 1) == "(" && laArray[j].Trim().Substring(laArray[j].Trim().Length - 1, 1) == ")")
                {
                    // This check reads the trimmed term, so a space before '(' does not shift
                    // which character is read.
                    if (laArray[j].Trim().Substring(1, 1) == "-")
                    {
                        // For '(-prefix)' the group survives only when its summed saldo is
                        // negative. Otherwise dtCuentas has no rows and the term adds nothing.
                        dtCuentas = (_dtCuentas.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong)).GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) }).Where(g => g.Sum(x => x.Field<decimal>("saldo")) < 0).Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) }).OrderBy(c => c.cuenta)).__CopyToDataTable();
                    }
                    else
                    {
                        // For '(prefix)' the group survives only when its summed saldo is
                        // positive.
                        dtCuentas = (_dtCuentas.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong)).GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) }).Where(g => g.Sum(x => x.Field<decimal>("saldo")) > 0).Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) }).OrderBy(c => c.cuenta)).__CopyToDataTable();
                    }
                }
                else
                {
                    // A plain term takes the whole group's sum, added with whatever sign that sum
                    // has.
                    dtCuentas = (_dtCuentas.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong)).GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) }).Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) }).OrderBy(c => c.cuenta)).__CopyToDataTable();
                }
                // When _dtPerGan holds exactly one row and the term's prefix matches the start of
                // its cuenta, its pergan amount is added whatever sign or parentheses the term
                // carries. This happens even when no ledger account matches the prefix.
                if (_dtPerGan.Rows.Count == 1 && laArray[j].Replace("-", "").Replace("(", "").Replace(")", "").Trim().Substring(0, lnLong) == _dtPerGan.Rows[0]["cuenta"].ToString().Substring(0, lnLong))
                {
                    lnSumaf = lnSumaf + Convert.ToDecimal(_dtPerGan.Rows[0]["pergan"]);
                }

                // Only the first row is read; grouping on one prefix makes it the only row.
                if (dtCuentas.Rows.Count > 0)
                {
                    if (laArray[j].Trim().Substring(0, 1) == "-")
                    {
                        lnSumaf = lnSumaf + Convert.ToDecimal(dtCuentas.Rows[0]["total"]) * -1;
                    }
                    else if (laArray[j].Trim().Substring(0, 1) == "(" && laArray[j].Trim().Substring(laArray[j].Trim().Length - 1, 1) == ")")
                    {
                        // Example: '(-572)' with accounts under 572 summing to -150 passes the
                        // negative filter, is negated to 150 and added. '(572)' with accounts
                        // summing to +80 adds 80.
                        lnSumaaux = 0;
                        if (laArray[j].Trim().Substring(1, 1) == "-")
                        {
                            lnSumaaux = Convert.ToDecimal(dtCuentas.Rows[0]["total"]) * -1;
                        }
                        else
                        {
                            lnSumaaux = Convert.ToDecimal(dtCuentas.Rows[0]["total"]);
                        }
                        if (lnSumaaux > 0)
                        {
                            lnSumaf += lnSumaaux;
                        }
                    }
                    else
                    {
                        lnSumaf = lnSumaf + Convert.ToDecimal(dtCuentas.Rows[0]["total"]);
                    }
                }

                // The prior-year block repeats the same term rules against _dtCuentasAnt and
                // _dtPerGanAnt, adding into lnSumaAnteriorf. When _lAnterior is false, the prior
                // total stays zero.
                if (_lAnterior)
                {
                    DataTable dtCuentasAnt = new DataTable();
                    if (laArray[j].Trim().Substring(0, 1) == "-")
                    {
                        dtCuentasAnt = (_dtCuentasAnt.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong)).GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) }).Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) }).OrderBy(c => c.cuenta)).__CopyToDataTable();
                    }
                    else if (laArray[j].Trim().Substring(0, 1) == "(" && laArray[j].Trim().Substring(laArray[j].Trim().Length - 1, 1) == ")")
                    {
                        if (laArray[j].Trim().Substring(1, 1) == "-")
                        {
                            dtCuentasAnt = (_dtCuentasAnt.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong)).GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) }).Where(g => g.Sum(x => x.Field<decimal>("saldo")) < 0).Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) }).OrderBy(c => c.cuenta)).__CopyToDataTable();
                        }
                        else
                        {
                            dtCuentasAnt = (_dtCuentasAnt.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong)).GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) }).Where(g => g.Sum(x => x.Field<decimal>("saldo")) > 0).Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) }).OrderBy(c => c.cuenta)).__CopyToDataTable();
                        }
                    }
                    else
                    {
                        dtCuentasAnt = (_dtCuentasAnt.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong)).GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) }).Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) }).OrderBy(c => c.cuenta)).__CopyToDataTable();
                    }

                    // Same pergan adjustment as for the current year, read from _dtPerGanAnt.
                    if (_dtPerGanAnt.Rows.Count == 1 && laArray[j].Replace("-", "").Replace("(", "").Replace(")", "").Trim().Substring(0, lnLong) == _dtPerGanAnt.Rows[0]["cuenta"].ToString().Substring(0, lnLong))
                    {
                        lnSumaAnteriorf = lnSumaAnteriorf + Convert.ToDecimal(_dtPerGanAnt.Rows[0]["pergan"]);
                    }


                    if (dtCuentasAnt.Rows.Count > 0)
                    {
                        if (laArray[j].Trim().Substring(0, 1) == "-")
                        {
                            lnSumaAnteriorf = lnSumaAnteriorf + Convert.ToDecimal(dtCuentasAnt.Rows[0]["total"]) * -1;
                        }
                        else if (laArray[j].Trim().Substring(0, 1) == "(" && laArray[j].Trim().Substring(laArray[j].Trim().Length - 1, 1) == ")")
                        {
                            // lnSumaaux is shared with the current-year branch, so it is reset
                            // here to keep that value from carrying over.
                            lnSumaaux = 0;
                            if (laArray[j].Trim().Substring(1, 1) == "-")
                            {
                                lnSumaaux = Convert.ToDecimal(dtCuentasAnt.Rows[0]["total"]) * -1;
                            }
                            else
                            {
                                lnSumaaux = Convert.ToDecimal(dtCuentasAnt.Rows[0]["total"]);
                            }
                            if (lnSumaaux > 0)
                            {
                                lnSumaAnteriorf += lnSumaaux;
                            }
                        }
                        else
                        {
                            lnSumaAnteriorf = lnSumaAnteriorf + Convert.ToDecimal(dtCuentasAnt.Rows[0]["total"]);
                        }
                    }
                }

            }

            // Each period is tested on its own. Example with tnCondicion 2: a current total of
            // -300 gives lnSuma -300, while +300 leaves lnSuma at 0, whatever the prior total
            // does.
            switch(tnCondicion)
            {
                case 1:
                    lnSuma = lnSuma + lnSumaf;
                    lnSumaAnterior = lnSumaAnterior + lnSumaAnteriorf;
                    break;
                case 2:
                    lnSuma = lnSumaf < 0 ? lnSuma + lnSumaf : lnSuma;
                    lnSumaAnterior = lnSumaAnteriorf < 0 ? lnSumaAnterior + lnSumaAnteriorf : lnSumaAnterior;
                    break;
                case 3:
                    lnSuma = lnSumaf > 0 ? lnSuma + lnSumaf : lnSuma;
                    lnSumaAnterior = lnSumaAnteriorf > 0 ? lnSumaAnterior + lnSumaAnteriorf : lnSumaAnterior;
                    break;
            }
        }

        /// <summary>
        /// Fills the ACTUAL and ANTERIOR columns of _dtDades for formula lines. Each _dtAnuales row
        /// becomes a _dtFormulas row whose FET flag marks it resolved. 'C' rows take their values
        /// from _dtDades, 'F' rows are evaluated from DESCRIPCION, and rows of any other type
        /// resolve to zero.
        /// </summary>
        private void ResolverFormulas()
        {
            int lnLong = 0;
            int lni = 0;
            int lnj = 0;
            int lnk = 0;
            int lnVueltas = 0;
            bool llTodoResuelto = false;
            bool llOut = false;
            bool llError = false;
            decimal lnSumaf = 0;
            decimal lnSumaAnteriorf = 0;
            decimal lnSumaaux = 0;
            decimal lnSumaauxAnt = 0;
            string lcSigno = string.Empty;
            string lcFormula = string.Empty;
            string lcCuenta = string.Empty;


            // Every line starts at zero and unresolved. The columns are also accessed below as
            // ACTUAL, ANTERIOR and fet, which works because DataTable column lookup by name falls
            // back to a case-insensitive match.
            _dtFormulas = _dtAnuales.AsEnumerable().Select(a => new
            {
                CLAU = a.Field<string>("CLAU"),
                DESCRIPCION = a.Field<string>("DESCRIPCION"),
                FC = a.Field<string>("FC"),
                CONDICION = a.Field<int>("CONDICION"),
                actual = 0.0M,
                anterior = 0.0M,
                FET = false
            }).__CopyToDataTable();


            foreach (DataRow k in _dtFormulas.Rows)
            {
                // Line breaks are removed from the formula text so the tokenizer below sees it as
                // one line.
                k["DESCRIPCION"] = k["DESCRIPCION"].ToString().Replace("\r\n", "").Replace("\n", "").Replace("\r", "");
                // 'C' lines take their values from the first _dtDades row with the same key. A 'C'
                // line with no such row stays unresolved, and any formula that uses it keeps
                // failing until the pass limit ends the loop.
                if (!Convert.ToBoolean(k["FET"]) && Convert.ToString(k["FC"]) == "C")
                {
                    DataRow[] rows;
                    rows = _dtDades.Select("clau = '" + k["CLAU"]?.ToString() + "'");
                    if (rows.Length > 0)
                    {
                        k["ACTUAL"] = rows[0]["ACTUAL"];
                        k["ANTERIOR"] = rows[0]["ANTERIOR"];
                        k["FET"] = true;
                    }
                }
            }

            lnVueltas = 0;
            llTodoResuelto = false;

            // Each pass walks the table in order and evaluates every unresolved formula whose
            // references are all resolved. A line resolved earlier in a pass is already usable by
            // later lines in it, so lines listed after their dependencies finish in one pass. A
            // pass in which no formula meets an unresolved reference ends the loop.
            while (!llTodoResuelto)
            {
                llTodoResuelto = true;
                foreach (DataRow k in _dtFormulas.Rows)
                {
                    if (!Convert.ToBoolean(k["FET"]) && Convert.ToString(k["FC"]) != "C")
                    {
                        if (Convert.ToString(k["FC"]) == "F")
                        {
                            llError = false;
                            DataRow[] rows;

                            if (!String.IsNullOrWhiteSpace(Convert.ToString(k["DESCRIPCION"])))
                            {

                                // The expression is read left to right with no operator
                                // precedence. Each step takes an optional leading operator and the
                                // text up to the next operator as one term, so 'A+B*C' gives
                                // (A+B)*C.
                                lcFormula = Convert.ToString(k["DESCRIPCION"]).Trim();
                                lnSumaf = 0;
                                lnSumaAnteriorf = 0;
                                llOut = false;



                                while (!llOut)
                                {
                                    // A term without a leading operator, as at the start of the
                                    // expression, is added.
                                    lcSigno = lcFormula.Substring(0, 1);
                                    if (lcSigno != "+" && lcSigno != "-" & lcSigno != "*" && lcSigno != "/")
                                    {
                                        lcSigno = "+";
                                    }
                                    else
                                    {
                                        lcFormula = lcFormula.Substring(1);
                                    }
                                    // Positions are 1-based, with 0 meaning not found. lnj ends as
                                    // the earliest of '-', '*' and '/' that occur, and lni as the
                                    // earliest of that and '+'.
                                    lni = lcFormula.IndexOf("+") + 1;
                                    lnj = lcFormula.IndexOf("-") + 1;
                                    lnk = lcFormula.IndexOf("*") + 1;
                                    // Math.Min is used only when both were found; otherwise
                                    // Math.Max picks the one found, or 0 if neither was.
                                    lnj = lnj > 0 && lnk > 0 ? Math.Min(lnj, lnk) : Math.Max(lnj, lnk);
                                    lnk = lcFormula.IndexOf("/") + 1;
                                    lnj = lnj > 0 && lnk > 0 ? Math.Min(lnj, lnk) : Math.Max(lnj, lnk);


                                    // Example: 'A1+[43]-B2' gives lni 3, so the term is 'A1' and
                                    // the rest is '+[43]-B2'. Next, '[43]-B2' gives lni 0 and lnj
                                    // 5, so lni takes 5, the term is '[43]' and the rest is '-B2'.
                                    // Finally 'B2' has no operator and ends the expression.
                                    if ((lni > lnj && lnj != 0) || (lni == 0 && lnj > 0))
                                    {
                                        lni = lnj;
                                    }
                                    if (lni != 0)
                                    {
                                        lcCuenta = lcFormula.Substring(0, lni - 1);
                                        // The rest keeps its operator, which the next iteration
                                        // reads as lcSigno.
                                        lcFormula = lcFormula.Substring(lni - 1);
                                    }
                                    else
                                    {
                                        lcCuenta = lcFormula;
                                        llOut = true;
                                    }

                                    // A term is first looked up as the key of another line; only
                                    // when no line has that key is it treated as a prefix.
                                    rows = _dtFormulas.Select("clau = '" + lcCuenta + "'");

                                    if (rows.Length == 0)
                                    {
                                        // "[prefix]" sums the current-year ledger balances of that
                                        // prefix, and the prior-year balances when _lAnterior is
                                        // set; a prefix with no accounts adds zero.
                                        lnSumaaux = 0;
                                        lnSumaauxAnt = 0;
                                        if (lcCuenta.Substring(0, 1) == "[")
                                        {
                                            // '[43]' becomes prefix '43' with lnLong 2, since the
                                            // first and last characters are dropped.
                                            lcCuenta = lcCuenta.Substring(1, lcCuenta.Length - 2);
                                            lnLong = lcCuenta.Length;
                                            var queryCuentas = (from a in _dtCuentas.AsEnumerable()
                                                                where a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta
                                                                group a by new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) } into g
                                                                let total = g.Sum(x => x.Field<decimal>("saldo"))
                                                                orderby g.Key.cuenta
                                                                select new { cuenta = g.Key.cuenta, total = total });
                                            // Grouping on the one prefix leaves at most one row,
                                            // whose total is the summed saldo of all accounts
                                            // starting with it.
                                            DataTable dtQuery = queryCuentas.__CopyToDataTable();
                                            lnSumaaux = dtQuery.Rows.Count > 0 ? Convert.ToDecimal(dtQuery.Rows[0]["total"]) : 0;
                                            if (_lAnterior)
                                            {
                                                var queryCuentasAnt = (from a in _dtCuentasAnt.AsEnumerable()
                                                                       where a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta
                                                                       group a by new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) } into g
                                                                       let total = g.Sum(x => x.Field<decimal>("saldo"))
                                                                       orderby g.Key.cuenta
                                                                       select new { cuenta = g.Key.cuenta, total = total });
                                                DataTable dtQueryAnt = queryCuentasAnt.__CopyToDataTable();
                                                lnSumaauxAnt = dtQueryAnt.Rows.Count > 0 ? Convert.ToDecimal(dtQueryAnt.Rows[0]["total"]) : 0;
                                            }
                                        }

                                        // A term that is neither a line key nor bracketed counts
                                        // as zero.
                                        switch (lcSigno)
                                        {
                                            case "+":
                                                lnSumaf += lnSumaaux;
                                                lnSumaAnteriorf += lnSumaauxAnt;
                                                break;
                                            case "-":
                                                lnSumaf = lnSumaf - lnSumaaux;
                                                lnSumaAnteriorf = lnSumaAnteriorf - lnSumaauxAnt;
                                                break;
                                            case "*":
                                                lnSumaf *= lnSumaaux;
                                                lnSumaAnteriorf *= lnSumaauxAnt;
                                                break;
                                            case "/":
                                                // A zero divisor gives zero, as for a line key
                                                // below; decimal division would throw.
                                                lnSumaf = lnSumaaux != 0 ? lnSumaf / lnSumaaux : 0;
                                                lnSumaAnteriorf = lnSumaauxAnt != 0 ? lnSumaAnteriorf / lnSumaauxAnt : 0;
                                                break;
                                        }

                                        // Goes back to the tokenizer loop, which stops once llOut
                                        // was set for the last term.
                                        continue;
                                    }
                                    else
                                    {
                                        // A referenced line that is already resolved contributes
                                        // its stored values, with the same operators and
                                        // zero-divisor rule as a prefix.
                                        if (Convert.ToBoolean(rows[0]["FET"]))
                                        {
                                            switch (lcSigno)
                                            {
                                                case "+":
                                                    lnSumaf = lnSumaf + Convert.ToDecimal(rows[0]["actual"]);
                                                    lnSumaAnteriorf = lnSumaAnteriorf + Convert.ToDecimal(rows[0]["anterior"]);
                                                    break;
                                                case "-":
                                                    lnSumaf = lnSumaf - Convert.ToDecimal(rows[0]["actual"]);
                                                    lnSumaAnteriorf = lnSumaAnteriorf - Convert.ToDecimal(rows[0]["anterior"]);
                                                    break;
                                                case "*":
                                                    lnSumaf = lnSumaf * Convert.ToDecimal(rows[0]["actual"]);
                                                    lnSumaAnteriorf = lnSumaAnteriorf * Convert.ToDecimal(rows[0]["anterior"]);
                                                    break;
                                                case "/":
                                                    lnSumaf = Convert.ToDecimal(rows[0]["actual"]) != 0 ? lnSumaf / Convert.ToDecimal(rows[0]["actual"]) : 0;
                                                    lnSumaAnteriorf = Convert.ToDecimal(rows[0]["anterior"]) != 0 ? lnSumaAnteriorf / Convert.ToDecimal(rows[0]["anterior"]) : 0;
                                                    break;
                                            }
                                            continue;
                                        }
                                        else
                                        {
                                            // The referenced line is not resolved yet. This
                                            // formula is abandoned for the pass, keeps FET false
                                            // and is evaluated again from the start next pass, and
                                            // the pass is marked incomplete. Lines that reference
                                            // each other in a cycle never resolve this way.
                                            llOut = true;
                                            llTodoResuelto = false;
                                            llError = true;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // An empty formula resolves to zero.
                                lnSumaf = 0;
                                lnSumaAnteriorf = 0;
                            }

                            if (!llError)
                            {
                                // CONDICION 2 keeps only a negative result and 3 only a positive
                                // one, otherwise storing 0; 1 and any other value store the result
                                // as is. Example: -25 under 3 stores 0.
                                switch (Convert.ToInt32(k["CONDICION"]))
                                {
                                    case 1:
                                        k["actual"] = lnSumaf;
                                        k["anterior"] = lnSumaAnteriorf;
                                        break;
                                    case 2:
                                        k["actual"] = lnSumaf < 0 ? lnSumaf : 0;
                                        k["anterior"] = lnSumaAnteriorf < 0 ? lnSumaAnteriorf : 0;
                                        break;
                                    case 3:
                                        k["actual"] = lnSumaf > 0 ? lnSumaf : 0;
                                        k["anterior"] = lnSumaAnteriorf > 0 ? lnSumaAnteriorf : 0;
                                        break;
                                    default:
                                        k["actual"] = lnSumaf;
                                        k["anterior"] = lnSumaAnteriorf;
                                        break;
                                }
                                k["fet"] = true;
                            
                            }
                        }
                        else 
                        {
                            // Lines whose type is neither 'C' nor 'F' resolve to zero.
                            k["actual"] = 0;
                            k["anterior"] = 0;
                            k["fet"] = true;
                        }
                        
                    }
                }
                // The counter caps the loop at 401 passes, so unresolvable references cannot loop
                // forever. Lines still unresolved then keep FET false and zero values.
                lnVueltas += 1;
                if (lnVueltas > 400)
                {
                    llTodoResuelto = true;
                }
            }


            // Only resolved non-'C' lines are written back, so 'C' rows in _dtDades keep their own
            // values and unresolved lines leave the target row unchanged.
            foreach (DataRow dr in _dtDades.Rows)
            {
                DataRow[] rows;
                rows = _dtFormulas.Select("clau = '" + dr.Field<string>("CLAU").ToString() + "'");
                if (rows.Length > 0 && Convert.ToBoolean(rows[0]["FET"]))
                {
                    if (Convert.ToString(rows[0]["FC"]) != "C")
                    {
                        dr["ACTUAL"] = Convert.ToDecimal(rows[0]["ACTUAL"]);
                        dr["ANTERIOR"] = Convert.ToDecimal(rows[0]["ANTERIOR"]);
                    }
                }
            }

        }
    }
}
