/*
 * Evaluates the formula rows and columns of an annual-accounts statement held in `_dtDades`, and
 * loads and saves the balance-sheet rows (`DC_BS`) of the current deposit. For formula columns,
 * `ResolverFormulasColumnasHorizontal` replaces each column key in a row with that row's value and
 * evaluates the text with `DataTable.Compute`. For the other columns,
 * `ResolverFormulasConColumnas` builds `_dtFormulas` from `_dtAnuales` and resolves row formulas
 * by repeated passes until every reference has a value. It then writes results into the `COLn` and
 * `COLANTn` columns. `_LoadDepositoCuentasSituacion` reads the stored rows or seeds them from
 * `ANUALES` design rows, indents them by parent depth and refills `_dtAnuales`. The remaining
 * members are lazily created, cached related maintenance objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.ewbase.Clases;
using brinoria.db;
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;
using brinoria.listados.Clases;
using static brinoria.contabilidad.DepositoCuentas_BS;
using Newtonsoft.Json;


namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {

        /// <summary>
        /// Procedimiento que comprueba si las columnas están calculadas con fórmula horizontal o con columnas
        /// Si están calculadas con horizontal, lo hacemos en este momento, no antes de llamar a la función ResolverFormulas
        /// para no perder tiempo en las líneas que no se usan.
        /// </summary>
        private void ResolverFormulasColumnasHorizontal()
        {
            Decimal lnValor;
            lnValor = 0;
            string cDescPanel = "";


            // Each row of `_dtDades` is processed independently; results are written back into the
            // same table's `COLn` cells, so a later formula column in the same row sees values
            // already computed for earlier ones.
            foreach (DataRow lrwDades in _dtDades.Rows)
            {

                if (Convert.ToString(lrwDades["FC"]).Trim() != " ")
                {
                    // 1-based position of the current column in `_dtColumnas`, matching the `COLn`
                    // naming; it advances for every column (see the increment at the end of the
                    // loop), not only formula columns.
                    int col = 1;

                    foreach (DataRow lrwColu in _dtColumnas.Rows)
                    {
                        cDescPanel = Convert.ToString(lrwColu["DESCRIPCION"]).Trim();


                        // Only columns flagged `F` with a non-blank `DESCRIPCION` are evaluated;
                        // `DESCRIPCION` holds an expression whose letter tokens are `CLAU` keys of
                        // other columns.
                        if (Convert.ToString(lrwColu["FC"]).Trim() == "F"
                            && !string.IsNullOrWhiteSpace(cDescPanel))
                        {

                            /*Evaluar todas las variables*/
                            bool existeEnTablaCol = false;

                            // Stage one replaces every letter token with a number. Example: with
                            // columns `A`, `B` at positions 0 and 1 and a row holding `COL1` = 10
                            // and `COL2` = 4, the text `A-B` becomes `10-B`, then `10-4`, and the
                            // loop ends when no letters remain.
                            while (!existeEnTablaCol)
                            {
                                // Matches the first maximal run of ASCII letters; digits,
                                // operators and the decimal point of substituted values never
                                // match, so each substitution shrinks the set of letter tokens.
                                Regex regex = new Regex("[a-zA-Z]+");
                                Match mt = regex.Match(cDescPanel.ToString());
                                /* Evaluar var */

                                if (mt.Success)
                                {
                                    for (int i = 0; i < _dtColumnas.Rows.Count; i++)
                                    {
                                        // Column at index `i` of `_dtColumnas` maps to data column
                                        // `COL(i+1)`; a `DBNull` cell counts as 0.
                                        if (Convert.ToString(_dtColumnas.Rows[i]["CLAU"]).Trim() == mt.Value)
                                        {
                                            //Convertimos el columna 1, 2, 3 o 4, algunas listas solo tienen 1 o 2 columnas 
                                            if (lrwDades["COL" + (i + 1)] != System.DBNull.Value)
                                            {
                                                lnValor = Convert.ToDecimal(lrwDades["COL" + (i + 1)]);
                                            }
                                            else
                                            {
                                                lnValor = 0;
                                            }
                                            break;
                                        }
                                    }

                                    // `String.Replace` swaps every occurrence of the token at
                                    // once; the invariant culture writes the decimal separator as
                                    // a point, which is how `DataTable.Compute` reads numeric
                                    // literals.
                                    cDescPanel = cDescPanel.Replace(mt.Value, Convert.ToString(lnValor, CultureInfo.InvariantCulture).Trim());
                                }
                                else
                                {
                                    existeEnTablaCol = true;
                                }

                            }

                            /* Evalúa las operaciones dentro de paréntesis*/
                            existeEnTablaCol = false;
                            // Stage two evaluates parenthesised groups one at a time and splices
                            // each result back into the text, repeating until no group is left.
                            while (!existeEnTablaCol)
                            {
                                // Matches from an opening parenthesis up to the first closing one
                                // that follows it.
                                Regex regex = new Regex(@"\([^\)]*\)");
                                Match mt = regex.Match(cDescPanel.ToString());
                                if (mt.Success)
                                {
                                    Decimal lnParentesis = 0;

                                    try
                                    {
                                        System.Data.DataTable dt = new System.Data.DataTable();
                                        // Evaluates the group text, parentheses included, as a
                                        // `DataTable` expression; the empty filter argument means
                                        // no row filter is applied.
                                        lnParentesis = Convert.ToDecimal(dt.Compute(mt.Value, ""));
                                        // A negative group result is clamped to 0. Example:
                                        // `(5-8)` gives -3 and is stored as 0.
                                        if (lnParentesis < 0)
                                        {
                                            lnParentesis = 0;
                                        }

                                        // When the group contains a double minus the clamped
                                        // result is negated. Example: `(2--3)` evaluates to 5,
                                        // stays 5 after clamping, then becomes -5.
                                        if (mt.Value.Contains("--"))
                                        {
                                            lnParentesis = -lnParentesis;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Any evaluation error (bad syntax, conversion failure)
                                        // turns the group into 0 rather than aborting the whole
                                        // formula.
                                        lnParentesis = 0;
                                    }

                                    cDescPanel = cDescPanel.Replace(mt.Value, Convert.ToString(lnParentesis, CultureInfo.InvariantCulture).Trim());
                                }
                                else
                                {
                                    existeEnTablaCol = true;
                                }
                            }

                            /*Evaluar la formula total*/
                            Decimal lnTotal = 0;

                            try
                            {
                                System.Data.DataTable dt = new System.Data.DataTable();
                                // Evaluates what remains after both substitution stages; an error
                                // here sets the cell to 0.
                                lnTotal = Convert.ToDecimal(dt.Compute(cDescPanel, ""));

                            }
                            catch (Exception)
                            {
                                lnTotal = 0;
                            }


                            // Looks up the row by `CLAU` and writes into the first match; with
                            // unique keys that is the row currently being processed.
                            DataRow[] dtrows1 = _dtDades.Select("CLAU = '" + lrwDades["CLAU"]?.ToString() + "'");

                            if (dtrows1.Length != 0)
                            {
                                dtrows1[0]["COL" + col.ToString()] = lnTotal;
                            }
                        }

                        // Advanced for every column so `col` keeps pointing at the column's own
                        // `COLn` cell.
                        col = col + 1;
                    }
                }
            }
        }
        /// <summary>
        /// Función que resuelve los valores de las filas de fórmula con columnas.
        /// </summary>
        private void ResolverFormulasConColumnas()
        {
            int lnLong;
            lnLong = 0;
            int lnPosi;
            lnPosi = 0;
            int lnPos2;
            lnPos2 = 0;
            int lnPosi3;
            lnPosi3 = 0;
            bool lhEnd;
            lhEnd = false;
            bool lhSion;
            lhSion = false;
            bool lhMal;
            lhMal = false;
            Decimal lnValor;
            lnValor = 0;
            Decimal lnvalor1;
            lnvalor1 = 0;
            Decimal lnValor2;
            lnValor2 = 0;
            string lcSigno = string.Empty;
            string lcdescri = string.Empty;
            string lcCuenta = string.Empty;
            int col = 1;

            string cActual;
            string cAnterior;
            // Columns flagged `F` are left to the horizontal method; every other column is
            // resolved here by row formulas, once per column, into `COL<col>` (current year) and
            // `COLANT<col>` (previous year).
            foreach (DataRow lrwColu in _dtColumnas.Rows)
            {
                if (Convert.ToString(lrwColu["FC"]) != "F")
                {
                    // Names of the `_dtDades` cells read and written for this column.
                    cActual = "COL" + col.ToString();
                    cAnterior = "COLANT" + col.ToString();

                    /* moficado 28/03/2007 */

                    _dtFormulas = _dtAnuales.AsEnumerable().
                        Select(a => new
                        {
                            CLAU = a.Field<string>("CLAU"),
                            DESCRIPCION = a.Field<string>("DESCRIPCION"),
                            FC = a.Field<string>("FC"),
                            CONDICION = a.Field<int>("CONDICION"),
                            ACTUAL = decimal.Zero,
                            ANTERIOR = decimal.Zero,
                            FET = false
                        }).

                            __CopyToDataTable();

                    // `_dtFormulas` has just been rebuilt from `_dtAnuales` for this column, so
                    // every row starts unresolved (`FET` false) with zero amounts.
                    foreach (DataRow lrwFormu in _dtFormulas.Rows)
                    {
                        // Line breaks are stripped so the formula tokenizer below sees one
                        // continuous expression.
                        lrwFormu["DESCRIPCION"] = lrwFormu["DESCRIPCION"].ToString().Replace("\r\n", "").Replace("\n", "").Replace("\r", "");
                        // Rows flagged `C` take their values straight from the matching `_dtDades`
                        // row for this column and are marked resolved; a `C` row with no data row
                        // stays unresolved and is zeroed in the first pass.
                        if (!Convert.ToBoolean(lrwFormu["FET"]) && Convert.ToString(lrwFormu["FC"]) == "C")
                        {
                            DataRow[] dtrows2 = _dtDades.Select("clau = '" + lrwFormu["CLAU"]?.ToString() + "'");

                            if (dtrows2.Length != 0)
                            {
                                lrwFormu["ACTUAL"] = dtrows2[0][cActual];
                                lrwFormu["ANTERIOR"] = dtrows2[0][cAnterior];
                                lrwFormu["FET"] = true;


                            }
                        }
                    }
                    // Counts passes; combined with the check at the end of each pass it caps the
                    // loop at 401 passes, which ends it when formulas refer to each other in a
                    // cycle.
                    int lnWhile = 0;
                    lhMal = false;
                    // `lhMal` true means "no further pass needed"; a pass sets it true and only a
                    // formula blocked by an unresolved reference sets it back to false.
                    while (!lhMal)
                    {
                        lhMal = true;
                        foreach (DataRow lrwFuro in _dtFormulas.Rows)
                        {
                            if (!Convert.ToBoolean(lrwFuro["FET"]))
                            {
                                if (Convert.ToString(lrwFuro["FC"]) != "C" || Convert.ToString(lrwFuro["FC"]) != "M")
                                {
                                    // Unresolved `F` rows are parsed; any other unresolved row is
                                    // set to 0 and marked resolved (the `else` branch below).
                                    if (Convert.ToString(lrwFuro["FC"]) == "F")
                                    {
                                        lhSion = false;
                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(lrwFuro["DESCRIPCION"])))
                                        {

                                            /*A nivel de pool DESCRIPCION equivale a cuenta y memoria no se utiliza*/
                                            lcdescri = Convert.ToString(lrwFuro["DESCRIPCION"]).Trim();

                                            // Accumulators for current (`lnValor`) and previous
                                            // (`lnvalor1`) year start at 0 and are combined
                                            // strictly left to right, with no operator precedence.
                                            lnValor = 0;
                                            lnvalor1 = 0;

                                            lhEnd = false;
                                            // Tokenizer loop. Example `A1+B2-C3`: first token `A1`
                                            // with implicit `+`, rest `+B2-C3`; then `+` and `B2`,
                                            // rest `-C3`; then `-` and `C3`, no operator left, so
                                            // the loop ends. Result: 0+A1+B2-C3.
                                            while (!lhEnd)
                                            {
                                                // A leading character that is not an operator is
                                                // kept as part of the token and counts as `+`; an
                                                // operator is consumed and becomes the sign for this
                                                // token.
                                                lcSigno = lcdescri.Substring(0, 1);
                                                if (lcSigno != "+" && lcSigno != "-" & lcSigno != "*" && lcSigno != "/")
                                                {
                                                    lcSigno = "+";

                                                }
                                                else
                                                {
                                                    lcdescri = lcdescri.Substring(1);
                                                }
                                                // These lines compute the 1-based position of the
                                                // earliest operator in the remaining text, or 0 if
                                                // none. `IndexOf+1` turns "not found" into 0; each
                                                // min/max step keeps the smaller non-zero position
                                                // of `-`, `*` and `/`.
                                                lnPosi = lcdescri.IndexOf("+") + 1;
                                                lnPos2 = lcdescri.IndexOf("-") + 1;
                                                lnPosi3 = lcdescri.IndexOf("*") + 1;
                                                lnPos2 = lnPos2 > 0 && lnPosi3 > 0 ? Math.Min(lnPos2, lnPosi3) : Math.Max(lnPos2, lnPosi3);
                                                lnPosi3 = lcdescri.IndexOf("/") + 1;
                                                lnPos2 = lnPos2 > 0 && lnPosi3 > 0 ? Math.Min(lnPos2, lnPosi3) : Math.Max(lnPos2, lnPosi3);

                                                // Chooses the earlier of the `+` position and the
                                                // other-operator position, ignoring whichever is 0.
                                                if (lnPosi > lnPos2 && lnPos2 != 0 || (lnPosi == 0 && lnPos2 > 0))
                                                {
                                                    lnPosi = lnPos2;
                                                }
                                                // The token is the text before the operator; the
                                                // operator stays at the front of `lcdescri` to
                                                // become the next token's sign.
                                                if (lnPosi != 0)
                                                {
                                                    lcCuenta = lcdescri.Substring(0, lnPosi - 1);
                                                    lcdescri = lcdescri.Substring(lnPosi - 1);
                                                }
                                                else
                                                {
                                                    lcCuenta = lcdescri;
                                                    lhEnd = true;
                                                }

                                                // A token is first looked up as a `CLAU` in
                                                // `_dtFormulas`.
                                                DataRow[] dtrows2 = _dtFormulas.Select("clau = '" + lcCuenta + "'");

                                                // An unknown token in square brackets is an account
                                                // prefix. Example: `[57]` gives prefix `57` (length
                                                // 2), and the value is the sum of `saldo` over every
                                                // `_dtCuentas` row whose `cuenta` starts with `57`,
                                                // or 0 when none do. Grouping by that same prefix
                                                // yields a single group, so row 0 holds the total.
                                                if (dtrows2.Length == 0 && lcCuenta.Substring(0, 1) == "[")
                                                {
                                                    lcCuenta = lcCuenta.Substring(1, lcCuenta.Length - 2);
                                                    lnLong = lcCuenta.Length;

                                                    /* Esta función SQLsum no existe en C# */

                                                    /* Operaciones con las cuentas afectadas más los delta*/
                                                    lnValor2 = !_dtCuentas.AsEnumerable().Any(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta) ? 0 : Convert.ToDecimal(_dtCuentas.AsEnumerable()
                                                            .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta)
                                                            .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                            .Select(g => new
                                                            {
                                                                g.Key.cuenta,
                                                                total = g.Sum(x => x.Field<decimal>("saldo"))
                                                            }).OrderBy(c => c.cuenta)
                                                            .__CopyToDataTable().Rows[0]["total"]);


                                                    // The same account sum is applied to both the
                                                    // current and previous accumulators.
                                                    switch (lcSigno)
                                                    {
                                                        case "+":
                                                            lnValor += lnValor2;
                                                            lnvalor1 += lnValor2;
                                                            break;
                                                        case "-":
                                                            lnValor -= lnValor2;
                                                            lnvalor1 -= lnValor2;
                                                            break;
                                                        case "*":
                                                            lnValor *= lnValor2;
                                                            lnvalor1 *= lnValor2;
                                                            break;
                                                        case "/":
                                                            lnValor /= lnValor2;
                                                            lnvalor1 /= lnValor2;
                                                            break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (dtrows2.Length != 0)
                                                    {



                                                        // Only resolved references contribute; division by a
                                                        // zero reference value yields 0 instead of throwing.
                                                        if (Convert.ToBoolean(dtrows2[0]["FET"]))
                                                        {
                                                            switch (lcSigno)
                                                            {
                                                                case "+":
                                                                    lnValor += Convert.ToDecimal(dtrows2[0]["actual"]);
                                                                    lnvalor1 += Convert.ToDecimal(dtrows2[0]["anterior"]);
                                                                    break;
                                                                case "-":
                                                                    lnValor -= Convert.ToDecimal(dtrows2[0]["actual"]);
                                                                    lnvalor1 -= Convert.ToDecimal(dtrows2[0]["anterior"]);
                                                                    break;
                                                                case "*":
                                                                    lnValor *= Convert.ToDecimal(dtrows2[0]["actual"]);
                                                                    lnvalor1 *= Convert.ToDecimal(dtrows2[0]["anterior"]);
                                                                    break;
                                                                case "/":
                                                                    lnValor = Convert.ToDecimal(dtrows2[0]["actual"]) != 0 ? lnValor / Convert.ToDecimal(dtrows2[0]["actual"]) : 0;
                                                                    lnvalor1 = Convert.ToDecimal(dtrows2[0]["anterior"]) != 0 ? lnvalor1 / Convert.ToDecimal(dtrows2[0]["anterior"]) : 0;
                                                                    break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Referenced row not resolved yet: stop parsing this
                                                            // formula, leave the row unresolved (`lhSion`) and
                                                            // request another pass so it is retried once its
                                                            // dependency is computed.
                                                            lhEnd = true;
                                                            lhMal = false;
                                                            lhSion = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Unknown key that is not a bracketed prefix: the
                                                        // row is left unresolved, but no extra pass is
                                                        // requested for it.
                                                        lhSion = true;
                                                    }
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // A formula row with a blank description resolves to
                                            // 0.
                                            lnValor = 0;
                                            lnvalor1 = 0;
                                        }
                                        // Values are stored and the row marked resolved only if no
                                        // token blocked or failed.
                                        if (!lhSion)
                                        {
                                            lrwFuro["actual"] = lnValor;
                                            lrwFuro["anterior"] = lnvalor1;
                                            lrwFuro["fet"] = true;
                                        }
                                    }
                                    else
                                    {
                                        // Non-formula rows still unresolved (for example `C` rows
                                        // with no data row) resolve to 0.
                                        lrwFuro["actual"] = 0;
                                        lrwFuro["anterior"] = 0;
                                        lrwFuro["fet"] = true;
                                    }
                                }
                            }
                        }

                        lnWhile = lnWhile + 1;
                        // After 401 passes the loop stops even if rows remain unresolved; those
                        // rows keep their old values in `_dtDades`.
                        if (lnWhile > 400)
                        {
                            lhMal = true;
                        }
                    }

                    //Añadir a _dtDades los nuevos valores
                    foreach (DataRow lrwDatos in _dtDades.Rows)
                    {
                        // Copies results back by `CLAU`; only resolved rows not flagged `C` or `M`
                        // overwrite the cells, so data-sourced rows keep their loaded values.
                        DataRow[] dtrows3 = _dtFormulas.Select("clau = '" + lrwDatos.Field<string>("CLAU").ToString() + "'");

                        if (dtrows3.Length != 0)
                        {
                            if (Convert.ToBoolean(dtrows3[0]["FET"]))
                            {
                                if (Convert.ToString(dtrows3[0]["FC"]) != "C" && Convert.ToString(dtrows3[0]["FC"]) != "M")
                                {
                                    lrwDatos[cActual] = Convert.ToDecimal(dtrows3[0]["ACTUAL"]);
                                    lrwDatos[cAnterior] = Convert.ToDecimal(dtrows3[0]["ANTERIOR"]);
                                }
                            }
                        }
                    }

                }
                // Advanced for every column, including `F` ones, so `COL<col>` stays aligned with
                // the column position.
                col = col + 1;
            }
        }

        #region _DepositoCuentasA1

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasA1 _DepositoCuentasA1
        {
            get
            {
                // The first read constructs the object for the current `_Codigo` and loads it;
                // later reads return the cached instance. Unlike most related objects below, this
                // one is not linked through `_ewMantePrincipal` or `_AddManteTRel`.
                if (_oDepositoCuentasA1 == null)
                {
                    _oDepositoCuentasA1 = new DepositoCuentasA1(this._Codigo);
                    _oDepositoCuentasA1._Load();
                }
                return _oDepositoCuentasA1;
            }
        }

        /// <summary>
        /// Procedimiento privado que realiza el guardado automático del objeto relacionado
        /// </summary> 
        private void _SaveDepositoCuentasA1()
        {
            // Saves only if the related object was ever read; otherwise nothing was loaded and
            // nothing is written.
            if (_oDepositoCuentasA1 != null)
            {
                _oDepositoCuentasA1._Save();
            }
        }

        #endregion

       

        /// <summary>
        /// Returns a new list on each call with 11 entries in `code|label` form, where both halves
        /// are the same code.
        /// </summary>
        public static List<object> _ListConceptos()
        {
            List<object> listConceptos = new List<object>();

            #region CONCEPT_ITEMS
            listConceptos.Add("AO|AO");
            listConceptos.Add("AD|AD");
            listConceptos.Add("AI|AI");
            listConceptos.Add("AL|AL");
            listConceptos.Add("ED|ED");
            listConceptos.Add("EL|EL");
            listConceptos.Add("RD|RD");
            listConceptos.Add("RL|RL");
            listConceptos.Add("AG|AG");
            listConceptos.Add("AF|AF");
            listConceptos.Add("PR|PR");
            #endregion

            return listConceptos;
        }

        #region _DepositoCuentasA1D

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasA1D _DepositoCuentasA1D
        {
            get
            {
                if (_oDepositoCuentasA1D == null)
                {
                    // Built for the current `_Codigo`, linked back to this object and registered
                    // with `_AddManteTRel` before loading; the same pattern is used by the
                    // properties that follow.
                    _oDepositoCuentasA1D = new DepositoCuentasA1D(this._Codigo);
                    _oDepositoCuentasA1D._ewMantePrincipal = this;
                    this._AddManteTRel(_oDepositoCuentasA1D);
                    _oDepositoCuentasA1D._Load();
                }
                return _oDepositoCuentasA1D;
            }
        }
        #endregion

        #region _DepositoCuentasA2

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasA2 _DepositoCuentasA2
        {
            get
            {
                if (_oDepositoCuentasA2 == null)
                {
                    _oDepositoCuentasA2 = new DepositoCuentasA2(this._Codigo);
                    _oDepositoCuentasA2._ewMantePrincipal = this;
                    this._AddManteTRel(_oDepositoCuentasA2);
                    _oDepositoCuentasA2._Load();
                }
                return _oDepositoCuentasA2;
            }
        }
        #endregion

        #region _DepositoCuentasA3

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasA3 _DepositoCuentasA3
        {
            get
            {
                if (_oDepositoCuentasA3 == null)
                {
                    _oDepositoCuentasA3 = new DepositoCuentasA3(this._Codigo);
                    _oDepositoCuentasA3._ewMantePrincipal = this;
                    this._AddManteTRel(_oDepositoCuentasA3);
                    _oDepositoCuentasA3._Load();
                }
                return _oDepositoCuentasA3;
            }
        }

        #endregion

        #region _DepositoCuentasA4

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasA4 _DepositoCuentasA4
        {
            get
            {
                if (_oDepositoCuentasA4 == null)
                {
                    _oDepositoCuentasA4 = new DepositoCuentasA4(this._Codigo);
                    _oDepositoCuentasA4._ewMantePrincipal = this;
                    this._AddManteTRel(_oDepositoCuentasA4);
                    _oDepositoCuentasA4._Load();
                }
                return _oDepositoCuentasA4;
            }
        }

        #endregion

        #region _DepositoCuentasA5

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasA5 _DepositoCuentasA5
        {
            get
            {
                if (_oDepositoCuentasA5 == null)
                {
                    _oDepositoCuentasA5 = new DepositoCuentasA5(this._Codigo);
                    _oDepositoCuentasA5._ewMantePrincipal = this;
                    this._AddManteTRel(_oDepositoCuentasA5);
                    _oDepositoCuentasA5._Load();
                }
                return _oDepositoCuentasA5;
            }
        }

        #endregion

        #region _DepositoCuentasA6

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasA6 _DepositoCuentasA6
        {
            get
            {
                if (_oDepositoCuentasA6 == null)
                {
                    _oDepositoCuentasA6 = new DepositoCuentasA6(this._Codigo);
                    _oDepositoCuentasA6._ewMantePrincipal = this;
                    this._AddManteTRel(_oDepositoCuentasA6);
                    _oDepositoCuentasA6._Load();
                }
                return _oDepositoCuentasA6;
            }
        }
        #endregion

        #region _DepositoCuentasA7

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasA7 _DepositoCuentasA7
        {
            get
            {
                if (_oDepositoCuentasA7 == null)
                {
                    _oDepositoCuentasA7 = new DepositoCuentasA7(this._Codigo);
                    _oDepositoCuentasA7._ewMantePrincipal = this;
                    this._AddManteTRel(_oDepositoCuentasA7);
                    _oDepositoCuentasA7._Load();
                }
                return _oDepositoCuentasA7;
            }
        }

        #endregion


        #region _DepositoCuentasPF25

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasPF25 _DepositoCuentasPF25
        {
            get
            {
                if (_oDepositoCuentasPF25 == null)
                {
                    // The second constructor argument is 0 here and 1 in
                    // `_DepositoCuentasPF25Voto`, so both properties cache separate instances of
                    // the same type.
                    _oDepositoCuentasPF25 = new DepositoCuentasPF25(this._Codigo, 0);
                    _oDepositoCuentasPF25._ewMantePrincipal = this;
                    _AddManteTRel(_oDepositoCuentasPF25);
                    _oDepositoCuentasPF25._Load();
                }
                return _oDepositoCuentasPF25;
            }
        }
        #endregion

        #region _DepositoCuentasPF25Voto

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasPF25 _DepositoCuentasPF25Voto
        {
            get
            {
                if (_oDepositoCuentasPF25Voto == null)
                {
                    _oDepositoCuentasPF25Voto = new DepositoCuentasPF25(this._Codigo, 1);
                    _oDepositoCuentasPF25Voto._ewMantePrincipal = this;
                    _AddManteTRel(_oDepositoCuentasPF25Voto);
                    _oDepositoCuentasPF25Voto._Load();
                }
                return _oDepositoCuentasPF25Voto;
            }
        }

        #endregion

        #region _DepositoCuentasPFInd

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasPFInd _DepositoCuentasPFInd
        {
            get
            {
                if (_oDepositoCuentasPFInd == null)
                {
                    // The argument 0 distinguishes this instance from `_DepositoCuentasPFIndVoto`,
                    // which passes 1.
                    _oDepositoCuentasPFInd = new DepositoCuentasPFInd(this._Codigo, 0);
                    _oDepositoCuentasPFInd._ewMantePrincipal = this;
                    _AddManteTRel(_oDepositoCuentasPFInd);
                    _oDepositoCuentasPFInd._Load();
                }
                return _oDepositoCuentasPFInd;
            }
        }
        #endregion

        #region _DepositoCuentasPFIndVoto

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasPFInd _DepositoCuentasPFIndVoto
        {
            get
            {
                if (_oDepositoCuentasPFIndVoto == null)
                {
                    _oDepositoCuentasPFIndVoto = new DepositoCuentasPFInd(this._Codigo, 1);
                    _oDepositoCuentasPFIndVoto._ewMantePrincipal = this;
                    _AddManteTRel(_oDepositoCuentasPFIndVoto);
                    _oDepositoCuentasPFIndVoto._Load();
                }
                return _oDepositoCuentasPFIndVoto;
            }
        }
        #endregion



        private void LimpiezaDatos()
        {
        }

        #region SaveTitularReal
        public void _SaveTitularReal()
        {
        }

        #endregion SaveTitularReal

        #region CancelTitularReal

        public void _CancelTitularReal()
        {
        }
        #endregion CancelTitularReal

        #region _DepositoCuentasPFAS

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasPFAS _DepositoCuentasPFAS
        {
            get
            {
                if (_oDepositoCuentasPFAS == null)
                {
                    // The same lazy pattern as the others, with no second constructor argument.
                    _oDepositoCuentasPFAS = new DepositoCuentasPFAS(this._Codigo);
                    _oDepositoCuentasPFAS._ewMantePrincipal = this;
                    _AddManteTRel(_oDepositoCuentasPFAS);
                    _oDepositoCuentasPFAS._Load();
                }
                return _oDepositoCuentasPFAS;
            }
        }


        #endregion

        #region _DepositoCuentasPFIndDe

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasPFIndDe _DepositoCuentasPFIndDe
        {
            get
            {
                if (_oDepositoCuentasPFIndDe == null)
                {
                    // The argument 0 distinguishes this instance from
                    // `_DepositoCuentasPFIndDeVoto`, which passes 1.
                    _oDepositoCuentasPFIndDe = new DepositoCuentasPFIndDe(this._Codigo, 0);
                    _oDepositoCuentasPFIndDe._ewMantePrincipal = this;
                    _AddManteTRel(_oDepositoCuentasPFIndDe);
                    _oDepositoCuentasPFIndDe._Load();
                }
                return _oDepositoCuentasPFIndDe;
            }
        }
        #endregion

        #region _DepositoCuentasPFIndDeVoto

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentasPFIndDe _DepositoCuentasPFIndDeVoto
        {
            get
            {
                if (_oDepositoCuentasPFIndDeVoto == null)
                {
                    _oDepositoCuentasPFIndDeVoto = new DepositoCuentasPFIndDe(this._Codigo, 1);
                    _oDepositoCuentasPFIndDeVoto._ewMantePrincipal = this;
                    _AddManteTRel(_oDepositoCuentasPFIndDeVoto);
                    _oDepositoCuentasPFIndDeVoto._Load();
                }
                return _oDepositoCuentasPFIndDeVoto;
            }
        }
        #endregion




        #region DepositoCuentas_Administradores

        /// <summary>
        /// Propiedad que crea automáticamente el objeto relacionado si no existe y realiza su posterior carga automáticamente
        /// </summary>
        public DepositoCuentas_Administradores _DepositoCuentas_Administradores
        {
            get
            {
                // Created without a code and loaded before `_parent_Biz_Rule` is set, so the
                // parent link is not available while `_Load` runs.
                if (__DepositoCuentas_Administradores == null)
                {
                    __DepositoCuentas_Administradores = new DepositoCuentas_Administradores();
                    __DepositoCuentas_Administradores._Load();
                    __DepositoCuentas_Administradores._parent_Biz_Rule = this;
                }
                return __DepositoCuentas_Administradores;
            }
        }



        /// <summary>
        /// Procedimiento privado que realiza el guardado automático del objeto relacionado
        /// </summary> 
        private void _SaveDepositoCuentasAdministradores()
        {
            // Saves only if the administrators object was created through its property.
            if (__DepositoCuentas_Administradores != null)
            {
                __DepositoCuentas_Administradores._Save();
            }

        }

        #endregion


        public bool _SaveDepositoCuentasSituacion()
        {
            // The stored set is rewritten. All `DC_BS` rows for this code are deleted, then each
            // element of the list is saved again. A null list leaves the table untouched.
            if (_DepositoCuentasSituacion != null)
            {


                DB.SQLExec(" DELETE " +
                               " FROM " + DB.SQLDatabase("GESTION", "DC_BS") +
                               " WHERE codigo = " + DB.SQLString(_Codigo));

                foreach (DepositoCuentas_BS sRow in _DepositoCuentasSituacion)
                {

                    // Color flags are cleared on every element before it is saved.
                    sRow._ColorActual = false;
                    sRow._ColorAnterior = false;
                    sRow._Save();
                }
            }

            // Always returns true; errors surface only as exceptions from the calls above.
            return true;
        }
        public bool _LoadDepositoCuentasSituacion()
        {
            // `_PbColumna` is cleared at the start of every load.
            _PbColumna = "";
            bool lhFaltan = false;

            DataTable sTable = new DataTable();

            // Cargar datos del B.Situacion
            DB.SQLExec(" SELECT a.codigo, a.codigodis, b.definicio AS definicion, a.codigodc, a.codigois, a.memoria, " +
                          " a.ejercicio, a.ejercicioa, b.fc, b.fet, b.pare, b.ap, b.descripcion, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " +
                          " FROM " + DB.SQLDatabase("GESTION", "DC_BS") + " a " +
                          " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " b ON a.codigodis = b.clau " +
                          " INNER JOIN " + DB.SQLDatabase("GESTION", "CTAANUAL") + " c ON b.fitxer = c.codigo AND b.pb = 'B' " +
                          " AND c.t_informe = " + DB.SQLString(_Tipo_Informe) + "  AND b.fitxer = " + DB.SQLString(_Fitxer_BS) +
                          " WHERE a.codigo = " + DB.SQLString(_Codigo) +
                          " ORDER BY b.posicion ", ref sTable);

            // No existen registros, cargarlos desde B.Situación de ANUALES.
            if (sTable.Rows.Count == 0)
            {
                // No stored rows for this code: they are seeded from the `ANUALES` balance design,
                // with both year amounts at 0.00 and the design notes as memoria, and saved right
                // after the list is built.
                lhFaltan = true;
                DB.SQLExec(" SELECT " + DB.SQLString(_Codigo) + " AS codigo, a.clau AS codigodis, a.definicio AS definicion, a.codigodc, a.codigois, a.notas AS memoria, " +
                         "  0.00 AS ejercicio, 0.00 AS ejercicioa, a.fc, a.fet, a.pare, a.ap, a.descripcion, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior  " +
                         "  FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " a" +
                         "  INNER JOIN " + DB.SQLDatabase("GESTION", "CTAANUAL") + " b ON a.fitxer = b.codigo AND a.pb = 'B' " +
                         " WHERE b.t_informe = " + DB.SQLString(_Tipo_Informe) + " AND a.fitxer = " + DB.SQLString(_Fitxer_BS) +
                         " ORDER BY a.posicion ", ref sTable);
            }

            // Prepara la lista con los datos del B.Situación.
            List<DepositoCuentas_BS> sLista = new List<DepositoCuentas_BS>();
            // Each result row is wrapped in a `DepositoCuentas_BS`; the list is rebuilt from
            // scratch on every load.
            foreach (DataRow sRow in sTable.Rows)
            {
                DepositoCuentas_BS oLL = new DepositoCuentas_BS(sRow);
                sLista.Add(oLL);
            }
            _DepositoCuentasSituacion = new BindingList<DepositoCuentas_BS>(sLista.ToList());

            // Guardar los datos obtenidos por si no existen
            if (lhFaltan) _SaveDepositoCuentasSituacion();

            // Indentation runs after the seeding save and on a freshly built list, so each
            // definition is padded exactly once per load.
            IndentDescriptionSituacion();
            // Carga de Ejercicio y Ejercicio Anterior
            CargarDatosAnualesSituacion();

            return true;
        }

        public void ForzarBorradoBalanceSituacion()
        {
            // Removes every stored balance row for this code, so the next
            // `_LoadDepositoCuentasSituacion` seeds them again from `ANUALES`. `_Fitxer_BS` is
            // then recomputed.
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "DC_BS") + " WHERE codigo = " + DB.SQLString(_Codigo));
            _Fitxer_BS = ComprobarTipoInforme();
        }

        private void CargarDatosAnualesSituacion()
        {
            // Refills `_dtAnuales` with every column of the balance design rows for the current
            // report type and file, in position order. `ResolverFormulasConColumnas` projects this
            // table into `_dtFormulas`.
            _PbColumna = "";
            // Visión de todos los campos obtenidos de ANUALES para acceso a saldo al cargar los controles de BS.
            DB.SQLExec("SELECT b.*, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " +
                             " FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " b " +
                             " INNER JOIN " + DB.SQLDatabase("GESTION", "CTAANUAL") + " c ON b.fitxer = c.codigo AND b.pb = 'B' " +
                             " AND c.t_informe = " + DB.SQLString(_Tipo_Informe) + "  AND b.fitxer = " + DB.SQLString(_Fitxer_BS) +
                             " ORDER BY b.posicion ", ref _dtAnuales);
        }

        private void IndentDescriptionSituacion()
        {
            // Maps each design code to its depth. A parent must appear earlier in the list to be
            // found, which the position ordering of the load queries provides.
            Dictionary<string, int> sPadres = new Dictionary<string, int>();

            foreach (DepositoCuentas_BS sDbl in _DepositoCuentasSituacion)
            {
                // A row whose parent has not been seen is treated as top level with depth 0;
                // otherwise its depth is one more than its parent's. `Dictionary.Add` throws on a
                // repeated design code, so codes must be unique within the list.
                if (!sPadres.ContainsKey(sDbl._Padre))
                {
                    sPadres.Add(sDbl._CodigoDiseno, 0);
                }
                else
                {
                    sPadres.Add(sDbl._CodigoDiseno, sPadres[sDbl._Padre] + 1);
                }

                // Prefixes five spaces per level. Example: a row at depth 2 gets 10 leading spaces
                // before its definition.
                sDbl._Definicion = new string(' ', sPadres[sDbl._CodigoDiseno] * 5) + sDbl._Definicion;
            }
        }

        protected internal bool ExistenDatosSituacion()
        {
            foreach (DepositoCuentas_BS sDbl in _DepositoCuentasSituacion)
            {
                // Returns true at the first row with a non-zero current or previous balance.
                if (sDbl._SaldoActual != 0 || sDbl._SaldoAnterior != 0)
                {

                    return true;
                }
            }

            // Reached when every row has zero balances, including when the list is empty.
            return false;
        }
    }

}
