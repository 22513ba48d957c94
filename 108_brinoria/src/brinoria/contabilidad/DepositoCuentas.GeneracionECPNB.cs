/*
 * Computes the column amounts of the ECPNB statement and turns the computed rows into the bound
 * list of DepositoCuentas_ECPNB items. _GenerarECPNB is the entry point: it asks the addon
 * controller whether modification is allowed, runs the three per-year calculations and the annual
 * load, and resolves formulas when annual rows exist. It then projects _dtDades into items and
 * indents each definition by its depth in the parent hierarchy. CalcularFormulaColumnasECPNB fills
 * VALORACT in _dtColumnas for the annual row selected by _nIndice, summing account balances chosen
 * by a comma-separated formula. The methods share their data through class fields, not through
 * parameters or return values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.ewbase.Clases;
using System.Data.OleDb;
using System.Windows.Forms;
using CallaBex.S50.Addons;
using brinoria.listados.Clases;
using brinoria.contabilidad.Clases;
using System.Xml.Serialization;
using brinoria.listados;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {
        /// <summary>
        /// Fills VALORACT of every _dtColumnas row for the annual row at _nIndice and leaves
        /// VALORANT at 0. AP picks the tables: 1 uses _dtCuentas, _dtApertura and _dtCierre, 2 the
        /// Ant tables and 3 the Ant2 tables. Any other AP value leaves all three result tables
        /// empty, so computed columns get 0.
        /// </summary>
        private void CalcularFormulaColumnasECPNB(string tcFormula)
        {
            decimal lnValor = 0;
            string lcDescripcion = "";
            bool llDebe = false;
            bool llHaber = false;
            bool llSaldo = false;
            Int32 lnApartado = 1;

            tcFormula = tcFormula.Replace("\n", "").Replace("\r", "").Replace(" ", "").Trim();

            string[] laFormula;

            laFormula = tcFormula.Split(',');

            if (laFormula.Length == 0)
            {
                foreach (DataRow dr in _dtColumnas.Rows)
                {
                    dr["VALORACT"] = 0;
                    dr["VALORANT"] = 0;
                }
            }
            else
            {
                Decimal lj;
                Decimal lnSaldo;
                Int32 lnLong;
                DataTable dtResults;
                DataTable dtResultsAP;
                DataTable dtResultsCP;
                string[] laCuentas;
                string lcCuenta;
                Int32 lnCont = 0;

                // lnCont advances in step with this loop, so _dtColumnas.Rows[lnCont] is always
                // the same row as dr.
                foreach (DataRow dr in _dtColumnas.Rows)
                {
                    dr["VALORACT"] = 0;
                    dr["VALORANT"] = 0;
                    lnValor = 0;

                    // AP must hold a numeric string, otherwise Convert.ToInt32 throws. The same
                    // annual row is read again for every column.
                    lnApartado = Convert.ToInt32(_dtAnuales.Rows[_nIndice].Field<string>("AP").Trim());
                    // CONDICION is a bit mask. Bit 1 adds the _dtApertura-side sum, bit 2 the
                    // _dtCierre-side sum and bit 4 the _dtCuentas-side sum. For example, 5 adds
                    // the first and third, and 0 makes every computed column 0.
                    llDebe = ((_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 1) != 0);
                    llHaber = ((_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 2) != 0);
                    llSaldo = ((_dtAnuales.Rows[_nIndice].Field<int>("CONDICION") & 4) != 0);

                    // "C" and a blank code both mean a computed column, and "M" hands the column
                    // to the manual routine. Any other code leaves lnValor at 0, so VALORACT ends
                    // at 0.
                    switch (_dtColumnas.Rows[lnCont].Field<string>("FC").Trim())
                    {
                        case "C":
                        case "":
                            lcDescripcion = _dtColumnas.Rows[lnCont].Field<String>("DESCRIPCION").Replace("\n", "").Replace("\r", "").Replace(" ", "").Trim();
                            laCuentas = lcDescripcion.Split(',');
                            // A blank description gives 0. This break leaves the switch case, not
                            // a loop, because the foreach has not started yet.
                            if (string.IsNullOrWhiteSpace(lcDescripcion))
                            {
                                lnValor = 0;
                                break;
                            }
                            foreach (var item in laCuentas)
                            {
                                // A term counts only if it is textually identical to a formula
                                // term, sign and parentheses included. For example, "-130" in the
                                // description does not match "130" in the formula.
                                if (laFormula.Contains(item))
                                {
                                    lnSaldo = 0;
                                    // Removing the sign and parenthesis markers leaves the account
                                    // prefix, and lnLong is the number of leading characters
                                    // compared. For example, "(-129)" gives "129" with lnLong 3,
                                    // so accounts "1290000" and "1291000" both match.
                                    lcCuenta = item.Replace("-", "").Replace("(", "").Replace(")", "").Trim();
                                    lnLong = lcCuenta.Length;
                                    dtResults = new DataTable();
                                    dtResultsAP = new DataTable();
                                    dtResultsCP = new DataTable();
                                    switch (lnApartado)
                                    {
                                        case 1:
                                            // Every kept row shares the same prefix, so grouping
                                            // by it yields at most one row, and the sums below
                                            // read it as Rows[0]. Substring(0, lnLong) throws for
                                            // any cuenta shorter than the prefix, so every account
                                            // in the table must be at least that long.
                                            dtResults = _dtCuentas.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                .Select(g => new { cuenta = g.Key.cuenta, debe = g.Sum(x => x.Field<decimal>("debe")), haber = g.Sum(x => x.Field<decimal>("haber")), saldo = g.Sum(x => x.Field<decimal>("saldo")) })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                                            // The opening and closing tables contribute only a
                                            // summed saldo, with no debe or haber.
                                            dtResultsAP = _dtApertura.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                .Select(g => new { cuenta = g.Key.cuenta, saldo = g.Sum(x => x.Field<decimal>("saldo")) })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                                            dtResultsCP = _dtCierre.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                .Select(g => new { cuenta = g.Key.cuenta, saldo = g.Sum(x => x.Field<decimal>("saldo")) })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                                            break;
                                        case 2:
                                            dtResults = _dtCuentasAnt.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                .Select(g => new { cuenta = g.Key.cuenta, debe = g.Sum(x => x.Field<decimal>("debe")), haber = g.Sum(x => x.Field<decimal>("haber")), saldo = g.Sum(x => x.Field<decimal>("saldo")) })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                                            dtResultsAP = _dtAperturaAnt.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                .Select(g => new { cuenta = g.Key.cuenta, saldo = g.Sum(x => x.Field<decimal>("saldo")) })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                                            dtResultsCP = _dtCierreAnt.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                .Select(g => new { cuenta = g.Key.cuenta, saldo = g.Sum(x => x.Field<decimal>("saldo")) })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                                            break;
                                        case 3:
                                            dtResults = _dtCuentasAnt2.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                .Select(g => new { cuenta = g.Key.cuenta, debe = g.Sum(x => x.Field<decimal>("debe")), haber = g.Sum(x => x.Field<decimal>("haber")), saldo = g.Sum(x => x.Field<decimal>("saldo")) })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                                            dtResultsAP = _dtAperturaAnt2.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                .Select(g => new { cuenta = g.Key.cuenta, saldo = g.Sum(x => x.Field<decimal>("saldo")) })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                                            dtResultsCP = _dtCierreAnt2.AsEnumerable()
                                                .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong))
                                                .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                .Select(g => new { cuenta = g.Key.cuenta, saldo = g.Sum(x => x.Field<decimal>("saldo")) })
                                                .OrderBy(c => c.cuenta)
                                                .__CopyToDataTable();
                                            break;
                                    }
                                    // When none of the three tables matched, the term adds
                                    // nothing. When some matched, each flagged table with no match
                                    // adds 0.
                                    if ((dtResults.Rows.Count > 0) || ((dtResultsAP.Rows.Count > 0) || (dtResultsCP.Rows.Count > 0)))
                                    {
                                        if (llDebe)
                                        {
                                            lnSaldo += dtResultsAP.Rows.Count > 0 ? Convert.ToDecimal(dtResultsAP.Rows[0]["saldo"]) : 0;
                                        }
                                        if (llHaber)
                                        {
                                            lnSaldo += dtResultsCP.Rows.Count > 0 ? Convert.ToDecimal(dtResultsCP.Rows[0]["saldo"]) : 0;
                                        }
                                        if (llSaldo)
                                        {
                                            lnSaldo += dtResults.Rows.Count > 0 ? Convert.ToDecimal(dtResults.Rows[0]["saldo"]) : 0;
                                        }
                                        // A leading "-" subtracts the term. For example, a saldo
                                        // of 200 for "-129" lowers lnValor by 200.
                                        if (item.Trim().Substring(0, 1) == "-")
                                        {
                                            lnValor += lnSaldo * -1;
                                        }
                                        else if ((item.Trim().Substring(0, 1) == "(") && (item.Trim().Substring((item.Trim().Length - 1), 1) == ")"))
                                        {
                                            // A parenthesised term is added only when its result
                                            // is positive. For example, "(129)" with a saldo of
                                            // -50 adds nothing, while "(-129)" with the same saldo
                                            // gives lj 50 and adds 50.
                                            lj = 0;
                                            if (item.Trim().Substring(1, 1) == "-")
                                            {
                                                lj = lnSaldo * -1;
                                            }
                                            else
                                            {
                                                lj = lnSaldo;
                                            }
                                            if (lj > 0)
                                            {
                                                lnValor += lj;
                                            }
                                        }
                                        else
                                        {
                                            // A plain term adds its balance with its own sign.
                                            lnValor += lnSaldo;
                                        }
                                    }
                                }
                            }
                            break;
                        case "M":
                            CalcularManualColumnas(lnCont);
                            break;
                    }
                    // VALORACT was zeroed at the top of the loop, so for computed columns it ends
                    // equal to lnValor.
                    dr["VALORACT"] = Convert.ToDecimal(dr["VALORACT"]) + lnValor;
                    dr["VALORANT"] = 0;
                    lnCont++;
                }
            }
        }

        /// <summary>
        /// Prefixes each definition with five spaces per hierarchy level. Depth is taken from the
        /// parent's depth recorded earlier in the same pass, so parents must come before their
        /// children in _DepositoCuentasECPNB.
        /// </summary>
        private void IndentDescriptionECPNB()
        {
            Dictionary<string, int> dictCuentasIndentadas = new Dictionary<string, int>();
            foreach (DepositoCuentas_ECPNB item in _DepositoCuentasECPNB)
            {
                // A parent not yet recorded, whether absent or listed later, makes the item a root
                // at depth 0. A null _Padre makes ContainsKey throw ArgumentNullException.
                if (!dictCuentasIndentadas.ContainsKey(item._Padre))
                {
                    // Dictionary.Add throws ArgumentException if a _CodigoDiseno value appears
                    // twice in the list.
                    dictCuentasIndentadas.Add(item._CodigoDiseno,0);
                }
                else
                {
                    dictCuentasIndentadas.Add(item._CodigoDiseno, dictCuentasIndentadas[item._Padre] + 1);
                }
                
                // For example, a child of a root gets depth 1 and 5 spaces, and a grandchild gets
                // depth 2 and 10 spaces.
                item._Definicion = new string(' ', dictCuentasIndentadas[item._CodigoDiseno] * 5) + item._Definicion;
            }
        }

        /// <summary>
        /// Returns true at the first item with a non-zero _SaldoTotal. An empty list, or one where
        /// every total is zero, gives false.
        /// </summary>
        protected internal bool ExistenDatosECPNB()
        {
            foreach (DepositoCuentas_ECPNB item in _DepositoCuentasECPNB)
            {
                if (item._SaldoTotal != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false only when the addon refuses modification, and true otherwise, even when no
        /// annual rows or output rows were produced.
        /// </summary>
        public bool _GenerarECPNB()
        {
            // _PbColumna is set to "C" before the permission check, so it changes even when the
            // method returns false.
            _PbColumna = "C";
            if (!SePuedeModificarECPNB())
            {
                return false;
            }

            // The three year calculations run first, and the annual data load follows them.
            CalcularEjercicioActualECPNB();
            CalcularEjercicioAnteriorECPNB();
            CalcularEjercicioDosAnteriorECPNB();
            CargarDatosAnualesECPNB();

            if (_dtAnuales.Rows.Count > 0)
            {
                // ReestablecerDades runs first and _nIndice is set to 0 before NuevoHijo. Both
                // formula passes run after that, with the column formulas resolved before the
                // horizontal ones.
                ReestablecerDades();
                _nIndice = 0;
                NuevoHijo();

                ResolverFormulasConColumnas();
                ResolverFormulasColumnasHorizontal();

            }

            // When _dtDades is empty, _DepositoCuentasECPNB is not replaced and keeps its previous
            // contents.
            if (_dtDades.Rows.Count > 0)
            {
                // In PYME reports the twelfth column is forced to 0, false and an empty string for
                // its balance, color, code and IS code.
                var reducido = this._TipoInforme == TipoInforme.PYME;
                
                // The projection renames columns and shifts their numbering down by one, so col1
                // becomes saldocolumna0 and col12 becomes saldocolumna11. Field<decimal> and
                // Field<bool> throw on DBNull, so those source columns must be filled in every
                // row.
                DataTable dt = _dtDades.AsEnumerable()
                    .Select(a => new
                        {
                            codigo = a.Field<string>("empresa"),
                            codigodis = a.Field<string>("clau"),
                            definicion = a.Field<string>("definicio"),
                            codigodc = a.Field<string>("codigodc"),
                            codigois = a.Field<string>("codigois"),
                            memoria = a.Field<string>("notas"),
                            actual = a.Field<decimal>("actual"),
                            anterior = a.Field<decimal>("anterior"),
                            fc = a.Field<string>("fc"),
                            fet = a.Field<bool>("fet"),
                            pare = a.Field<string>("pare"),
                            ap = a.Field<string>("ap"),
                            saldocolumna0 = a.Field<decimal>("col1"),
                            saldocolumna1 = a.Field<decimal>("col2"),
                            saldocolumna2 = a.Field<decimal>("col3"),
                            saldocolumna3 = a.Field<decimal>("col4"),
                            saldocolumna4 = a.Field<decimal>("col5"),
                            saldocolumna5 = a.Field<decimal>("col6"),
                            saldocolumna6 = a.Field<decimal>("col7"),
                            saldocolumna7 = a.Field<decimal>("col8"),
                            saldocolumna8 = a.Field<decimal>("col9"),
                            saldocolumna9 = a.Field<decimal>("col10"),
                            saldocolumna10 = a.Field<decimal>("col11"),
                            saldocolumna11 = reducido ? 0 : a.Field<decimal>("col12"),
                            ColorColumna0 = a.Field<bool>("color1"),
                            ColorColumna1 = a.Field<bool>("color2"),
                            ColorColumna2 = a.Field<bool>("color3"),
                            ColorColumna3 = a.Field<bool>("color4"),
                            ColorColumna4 = a.Field<bool>("color5"),
                            ColorColumna5 = a.Field<bool>("color6"),
                            ColorColumna6 = a.Field<bool>("color7"),
                            ColorColumna7 = a.Field<bool>("color8"),
                            ColorColumna8 = a.Field<bool>("color9"),
                            ColorColumna9 = a.Field<bool>("color10"),
                            ColorColumna10 = a.Field<bool>("color11"),
                            ColorColumna11 = reducido ? false : a.Field<bool>("color12"),
                            Columna0 = a.Field<string>("codcol1"),
                            Columna1 = a.Field<string>("codcol2"),
                            Columna2 = a.Field<string>("codcol3"),
                            Columna3 = a.Field<string>("codcol4"),
                            Columna4 = a.Field<string>("codcol5"),
                            Columna5 = a.Field<string>("codcol6"),
                            Columna6 = a.Field<string>("codcol7"),
                            Columna7 = a.Field<string>("codcol8"),
                            Columna8 = a.Field<string>("codcol9"),
                            Columna9 = a.Field<string>("codcol10"),
                            Columna10 = a.Field<string>("codcol11"),
                            Columna11 = reducido ? string.Empty : a.Field<string>("codcol12"),
                            ISColumna0 = a.Field<string>("IScol1"),
                            ISColumna1 = a.Field<string>("IScol2"),
                            ISColumna2 = a.Field<string>("IScol3"),
                            ISColumna3 = a.Field<string>("IScol4"),
                            ISColumna4 = a.Field<string>("IScol5"),
                            ISColumna5 = a.Field<string>("IScol6"),
                            ISColumna6 = a.Field<string>("IScol7"),
                            ISColumna7 = a.Field<string>("IScol8"),
                            ISColumna8 = a.Field<string>("IScol9"),
                            ISColumna9 = a.Field<string>("IScol10"),
                            ISColumna10 = a.Field<string>("IScol11"),
                            ISColumna11 = reducido ? string.Empty : a.Field<string>("IScol12")
                        }
                    )
                    .__CopyToDataTable();

                List<DepositoCuentas_ECPNB> list = new List<DepositoCuentas_ECPNB>();

                foreach (DataRow row in dt.Rows)
                {
                    // One item is built per row, and the order of _dtDades is kept, which the
                    // indentation step depends on.
                    DepositoCuentas_ECPNB lnuevo = new DepositoCuentas_ECPNB(row, true);
                    list.Add(lnuevo);
                }

                // The field is replaced with a new BindingList rather than having the existing one
                // cleared and refilled.
                _DepositoCuentasECPNB = new BindingList<DepositoCuentas_ECPNB>(list.ToList());

                // Indentation runs once, on the items just built from dt.
                IndentDescriptionECPNB();
            }

            return true;
        }

        /// <summary>
        /// Delegates the permission decision to the addon controller singleton, and _GenerarECPNB
        /// stops when it returns false.
        /// </summary>
        protected internal bool SePuedeModificarECPNB()
        {
            return AddonsController.Instance.Methods.DepositoCuentasECPNBSePuedeModificar();
        }
    }
}
