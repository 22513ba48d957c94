/*
 * Loads, resets and recalculates the EFE rows of a DepositoCuentas record. _LoadDepositoCuentasEFE
 * reads the stored DC_EFE rows for _Codigo. When none exist, it builds zeroed rows from the
 * ANUALES template and saves them. It then loads the template lines into _dtAnuales and the column
 * definitions into _dtColumnas. CalcularFormulaColumnasEFE fills each column row's VALORACT from a
 * comma-separated account formula, using the _dtAnuales row at _nIndice with _dtCuentas and
 * _dtApertura. CalcularFormulasEFE copies the bound list into _dtDades, reloads the template, runs
 * ResolverFormulas and rebuilds the bound list, while ForzarBorradoBalanceEFE deletes stored rows
 * so the next load rebuilds them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using brinoria.ewbase.Clases;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {
        /// <summary>
        /// Always returns true. The first query takes the stored rows for _Codigo, limited to
        /// ANUALES lines of type F in the _Fitxer_EFE file of the current _Tipo_Informe, in
        /// template position order.
        /// </summary>
        public bool _LoadDepositoCuentasEFE()
        {
            _PbColumna = "L";
            bool mlnSaveData = false;
            DataTable dtDades = new DataTable();
            DB.SQLExec(
                    " SELECT a.codigo, a.codigodis, b.definicio AS definicion, a.codigodc, '' as codigois, a.memoria, " +
                    " a.ejercicio, a.ejercicioa, b.fc, b.fet, b.pare, b.ap, b.descripcion, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " +
                    " FROM " + DB.SQLDatabase("GESTION", "DC_EFE") + " a " +
                    " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " b ON a.codigodis = b.clau AND b.pb = 'F' " +
                    " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.fitxer = c.codigo AND c.tipo = 'F' " +
                    " AND c.t_informe = " + DB.SQLString(_Tipo_Informe) +
                    " AND b.fitxer = " + DB.SQLString(_Fitxer_EFE) +
                    " WHERE a.codigo = " + DB.SQLString(_Codigo) +
                    " ORDER BY b.posicion ", ref dtDades);

            // No stored rows means nothing has been saved yet for this record and file. The
            // template itself becomes the data, with _Codigo as codigo, notas as memoria and both
            // exercise amounts at 0.00, and mlnSaveData marks the rows for saving.
            if (dtDades.Rows.Count == 0)
            {
                mlnSaveData = true;
                DB.SQLExec(
                " SELECT " + DB.SQLString(_Codigo) + " AS codigo, a.clau AS codigodis, a.definicio AS definicion, a.codigodc, '' as codigois, a.notas AS memoria, " +
                " 0.00 AS ejercicio, 0.00 AS ejercicioa, a.fc, a.fet, a.pare, a.ap, a.descripcion, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " +
                " FROM " + DB.SQLDatabase("GESTION", "ECPN") + " b " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " a ON b.codigo = a.fitxer AND b.tipo = a.pb AND a.pb = 'F' " +
                " WHERE b.t_informe = " + DB.SQLString(_Tipo_Informe) +
                " AND a.fitxer = " + DB.SQLString(_Fitxer_EFE) +
                " ORDER BY a.posicion ", ref dtDades);
            }

            // Each result row becomes one DepositoCuentas_EFE, kept in query order.
            List<DepositoCuentas_EFE> lista = new List<DepositoCuentas_EFE>();
            foreach (DataRow Dr in dtDades.Rows)
            {
                var depositocuentas = new DepositoCuentas_EFE(Dr);
                lista.Add(depositocuentas);
            }

            // A new BindingList is assigned, so anything still holding the previous list instance
            // keeps the old one.
            _DepositoCuentasEFE = new BindingList<DepositoCuentas_EFE>(lista.ToList());

            // Saving happens only when the rows were built from the template, and only after
            // _DepositoCuentasEFE has been assigned.
            if (mlnSaveData)
            {
                _SaveDepositoCuentasEFE();
            }

            // Indentation and the template load follow every load, whether the rows came from
            // DC_EFE or from the template.
            IndentDescriptionEFE();
            CargarDatosAnualesEFE();

            return true;
        }

        /// <summary>
        /// Removes every stored DC_EFE row for _Codigo and refreshes _Fitxer_EFE from
        /// ComprobarTipoInforme. The next _LoadDepositoCuentasEFE then finds no rows and rebuilds
        /// them from the template of the file now selected.
        /// </summary>
        public void ForzarBorradoBalanceEFE()
        {
            DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("GESTION", "DC_EFE") + " WHERE codigo = " + DB.SQLString(_Codigo));
            _Fitxer_EFE = ComprobarTipoInforme();
        }

        /// <summary>
        /// Refills the two shared tables that CalcularFormulaColumnasEFE reads. _dtAnuales holds
        /// every F line of the file with all ANUALES columns. _dtColumnas holds the L lines with
        /// VALORACT and VALORANT starting at 0.0. Both keep template position order, which the
        /// column loop relies on when it indexes _dtColumnas by counter.
        /// </summary>
        private void CargarDatosAnualesEFE()
        {
            _PbColumna = "L";

            DB.SQLExec(
                "SELECT b.*, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " +
                " FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " b " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.fitxer = c.codigo AND b.pb = c.tipo AND c.tipo = 'F' " +
                " WHERE c.t_informe = " + DB.SQLString(_Tipo_Informe) +
                " AND b.fitxer = " + DB.SQLString(_Fitxer_EFE) +
                " ORDER BY b.posicion ", ref _dtAnuales);

            DB.SQLExec(
                "SELECT b.CLAU, b.DEFINICIO, b.DESCRIPCION, 0.0 AS VALORACT, 0.0 AS VALORANT, b.FC, b.ACTUAL, b.ANTERIOR, b.CONDICION, b.AP, b.GF, b.NOTAS " +
                " FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " b " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.fitxer = c.codigo AND b.pb = 'L' AND c.tipo = 'F' " +
                " WHERE c.t_informe = " + DB.SQLString(_Tipo_Informe) +
                " AND b.fitxer = " + DB.SQLString(_Fitxer_EFE) +
                " ORDER BY b.posicion ", ref _dtColumnas);
        }

        /// <summary>
        /// Computes, for every row of _dtColumnas, what the formula of the _dtAnuales row at
        /// _nIndice contributes to that column. _nIndice must point at an existing _dtAnuales row.
        /// Each formula term is an account prefix, optionally with a minus sign or parentheses.
        /// </summary>
        private void CalcularFormulaColumnasEFE(string tcFormula)
        {
            decimal lnSaldoActual = 0;
            decimal lnSaldoAnterior = 0;
            bool lActivo = false;
            bool lResultado = false;
            bool lActivoCol = false;
            bool lCondicionResultado = false;
            bool lActualDebe = false;
            bool lActualDebeCol = false;
            bool lActualHaber = false;
            bool lActualHaberCol = false;
            bool lAnteriorDebe = false;
            bool lAnteriorDebeCol = false;

            // Line breaks and spaces are removed, so " 430,\n-431 " becomes "430,-431" and splits
            // into the terms 430 and -431.
            tcFormula = tcFormula.Replace("\n", "").Replace("\r", "").Replace(" ", "").Trim();
            String[] laFormula = tcFormula.Split(',');

            if (laFormula.Length == 0)
            {
                foreach (DataRow lrDr in _dtColumnas.Rows)
                {
                    lrDr["VALORACT"] = 0;
                    lrDr["VALORANT"] = 0;
                }
            }
            else
            {
                // lni follows the foreach position, so _dtColumnas.Rows[lni] is always lrDr. It
                // must only advance at the end of the loop body.
                int lni = 0;
                foreach (DataRow lrDr in _dtColumnas.Rows)
                {
                    // Each column restarts from zero on every call, so results do not pile up
                    // across repeated calculations.
                    lrDr["VALORACT"] = decimal.Zero;
                    lrDr["VALORANT"] = decimal.Zero;
                    lnSaldoActual = 0;
                    lnSaldoAnterior = 0;

                    // AP equal to "1" marks a row as active. The flags of the formula row and of
                    // the column row are compared below.
                    lActivo = _dtAnuales.Rows[_nIndice].Field<string>("AP").Trim() == "1";
                    lActivoCol = _dtColumnas.Rows[lni].Field<string>("AP").Trim() == "1";

                    // Bit 8 of the formula row's CONDICION decides whether an active formula row
                    // may feed a non-active column.
                    lCondicionResultado = (_dtAnuales.Rows[_nIndice].Field<Int32>("CONDICION") & 8) != 0;
                    // lResultado allows the calculation. Both non-active gives true. A non-active
                    // row with an active column gives false. An active row with a non-active
                    // column gives true unless bit 8 is set. Both active gives true.
                    if (!lActivo && !lActivoCol)
                    {
                        lResultado = true;
                    }
                    else if (!lActivo & lActivoCol)
                    {
                        lResultado = false;
                    }
                    else if (lActivo && !lActivoCol)
                    {
                        if (lCondicionResultado)
                        {
                            lResultado = false;
                        }
                        else
                        {
                            lResultado = true;
                        }
                    }
                    else if (lActivo & lActivoCol)
                    {
                        lResultado = true;
                    }

                    // FC "C" columns are computed from the formula. "M" columns go to
                    // CalcularManualColumnas with their index. Any other FC leaves the column at
                    // zero.
                    switch (_dtColumnas.Rows[lni].Field<string>("FC").Trim())
                    {
                        case "C":
                            if (lResultado && !string.IsNullOrWhiteSpace(tcFormula))
                            {
                                // Bits 1, 2 and 4 of CONDICION choose the sources: 1 the opening
                                // saldo, 2 the debit sum and 4 the credit sum. They are read from
                                // both rows because the both-active case needs them to agree.
                                lActualDebe = (_dtAnuales.Rows[_nIndice].Field<Int32>("CONDICION") & 1) != 0;
                                lActualDebeCol = (_dtColumnas.Rows[lni].Field<Int32>("CONDICION") & 1) != 0;
                                lActualHaber = (_dtAnuales.Rows[_nIndice].Field<Int32>("CONDICION") & 2) != 0;
                                lActualHaberCol = (_dtColumnas.Rows[lni].Field<Int32>("CONDICION") & 2) != 0;
                                lAnteriorDebe = (_dtAnuales.Rows[_nIndice].Field<Int32>("CONDICION") & 4) != 0;
                                lAnteriorDebeCol = (_dtColumnas.Rows[lni].Field<Int32>("CONDICION") & 4) != 0;


                                foreach (string lcFormula in laFormula)
                                {
                                    if (string.IsNullOrWhiteSpace(lcFormula))
                                    {
                                        continue;
                                    }

                                    // Each term's amount starts at zero and is signed and added to
                                    // lnSaldoActual once it is complete.
                                    decimal lnSaldoCuenta = 0;

                                    //Se eliminan los signos menos y los paréntesis de la cuenta
                                    string cuenta = lcFormula.Replace("-", "").Replace("(", "").Replace(")", "").Trim();

                                    // Every _dtCuentas entry whose account starts with the prefix
                                    // falls into one group, so sumaActual has at most one row with
                                    // the debe and haber totals. For prefix 43, the accounts 430
                                    // and 4310 are summed together.
                                    var sumaActual = _dtCuentas.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, cuenta.Length) == cuenta.Substring(0, cuenta.Length))
                                        .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, cuenta.Length) })
                                        .Select(g => new
                                        {
                                            cuenta = g.Key.cuenta,
                                            sumadebe = g.Sum(x => x.Field<decimal>("debe")),
                                            sumahaber = g.Sum(x => x.Field<decimal>("haber"))
                                        }).OrderBy(c => c.cuenta).__CopyToDataTable();

                                    // Applies the same prefix match to _dtApertura, giving at most
                                    // one row with the total opening saldo.
                                    var sumaAnterior = _dtApertura.AsEnumerable().Where(a => a.Field<string>("cuenta").Substring(0, cuenta.Length) == cuenta.Substring(0, cuenta.Length))
                                        .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, cuenta.Length) })
                                        .Select(g => new
                                        {
                                            cuenta = g.Key.cuenta,
                                            saldo = g.Sum(x => x.Field<decimal>("saldo"))
                                        }).OrderBy(c => c.cuenta).__CopyToDataTable();

                                    // A term that matches no account in either table adds nothing.
                                    if (sumaActual.Rows.Count > 0 || sumaAnterior.Rows.Count > 0)
                                    {
                                        // With both rows non-active, the column's own bits alone
                                        // choose the sources, and a missing table adds zero.
                                        if (!lActivo && !lActivoCol)
                                        {
                                            if (lActualDebeCol)
                                            {
                                                lnSaldoCuenta += sumaAnterior.Rows.Count > 0 ? Convert.ToDecimal(sumaAnterior.Rows[0]["saldo"]) : decimal.Zero;
                                            }
                                            if (lActualHaberCol)
                                            {
                                                lnSaldoCuenta += sumaActual.Rows.Count > 0 ? Convert.ToDecimal(sumaActual.Rows[0]["sumadebe"]) : decimal.Zero;
                                            }
                                            if (lAnteriorDebeCol)
                                            {
                                                lnSaldoCuenta += sumaActual.Rows.Count > 0 ? Convert.ToDecimal(sumaActual.Rows[0]["sumahaber"]) : decimal.Zero;
                                            }
                                        }
                                        else if (lActivo && !lActivoCol)
                                        {
                                            // An active formula row feeds a non-active column only
                                            // when bit 8 is clear, which matches the lResultado
                                            // rule above.
                                            if (!lCondicionResultado)
                                            {
                                                if (lActualDebeCol)
                                                {
                                                    lnSaldoCuenta += sumaAnterior.Rows.Count > 0 ? Convert.ToDecimal(sumaAnterior.Rows[0]["saldo"]) : decimal.Zero;
                                                }
                                                if (lActualHaberCol)
                                                {
                                                    lnSaldoCuenta += sumaActual.Rows.Count > 0 ? Convert.ToDecimal(sumaActual.Rows[0]["sumadebe"]) : decimal.Zero;
                                                }
                                                if (lAnteriorDebeCol)
                                                {
                                                    lnSaldoCuenta += sumaActual.Rows.Count > 0 ? Convert.ToDecimal(sumaActual.Rows[0]["sumahaber"]) : decimal.Zero;
                                                }
                                            }
                                        }
                                        else if (lActivo & lActivoCol)
                                        {
                                            // With both rows active, a source counts only when its
                                            // bit is set on both the formula row and the column.
                                            if (lActualDebe && lActualDebe == lActualDebeCol)
                                            {
                                                lnSaldoCuenta += sumaAnterior.Rows.Count > 0 ? Convert.ToDecimal(sumaAnterior.Rows[0]["saldo"]) : decimal.Zero;
                                            }
                                            if (lActualHaber && lActualHaber == lActualHaberCol)
                                            {
                                                lnSaldoCuenta += sumaActual.Rows.Count > 0 ? Convert.ToDecimal(sumaActual.Rows[0]["sumadebe"]) : decimal.Zero;
                                            }
                                            if (lAnteriorDebe && lAnteriorDebe == lAnteriorDebeCol)
                                            {
                                                lnSaldoCuenta += sumaActual.Rows.Count > 0 ? Convert.ToDecimal(sumaActual.Rows[0]["sumahaber"]) : decimal.Zero;
                                            }
                                        }

                                        // The first character of the raw term sets its sign. A
                                        // leading minus subtracts, so -431 with a balance of 200
                                        // lowers the total by 200.
                                        if (lcFormula.Trim().Substring(0, 1) == "-")
                                        {
                                            lnSaldoActual += lnSaldoCuenta * -1;
                                        }
                                        else if (lcFormula.Trim().Substring(0, 1) == "(" && lcFormula.Trim().Substring(lcFormula.Trim().Length - 1, 1) == ")")
                                        {
                                            // A term wrapped in parentheses first applies an inner
                                            // minus and then adds only when positive. With (-572),
                                            // a balance of 150 gives -150 and adds nothing, while
                                            // a balance of -80 gives 80 and adds 80.
                                            decimal lnValorCondicionAnual = 0;
                                            if (lcFormula.Trim().Substring(1, 1) == "-")
                                            {
                                                lnValorCondicionAnual = lnSaldoCuenta * -1;
                                            }
                                            else
                                            {
                                                lnValorCondicionAnual = lnSaldoCuenta;
                                            }

                                            if (lnValorCondicionAnual > decimal.Zero)
                                            {
                                                lnSaldoActual += lnValorCondicionAnual;
                                            }
                                        }
                                        else
                                        {
                                            // A plain prefix adds its amount unchanged.
                                            lnSaldoActual += lnSaldoCuenta;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A disallowed active/non-active combination or an empty formula
                                // leaves the column at zero.
                                lnSaldoActual = 0;
                                lnSaldoAnterior = 0;
                            }
                            break;

                        case "M":
                            CalcularManualColumnas(lni);
                            break;
                    }

                    // Adding to the row's current value, rather than assigning, keeps whatever an
                    // M column already holds, because lnSaldoActual and lnSaldoAnterior are still
                    // zero on that path.
                    lrDr["VALORACT"] = Convert.ToDecimal(lrDr["VALORACT"]) + lnSaldoActual;
                    lrDr["VALORANT"] = Convert.ToDecimal(lrDr["VALORANT"]) + lnSaldoAnterior;
                    lni += 1;
                }
            }
        }

        /// <summary>
        /// Runs a full recalculation. The bound entries are copied into _dtDades, the template is
        /// reloaded, ResolverFormulas runs, and the bound list is rebuilt from _dtDades.
        /// </summary>
        protected internal void CalcularFormulasEFE()
        {
            ReestablecerDades();

            foreach (DepositoCuentas_EFE mrDepositoEFE in _DepositoCuentasEFE)
            {
                // Each entry maps onto a _dtDades row under ANUALES column names (clau, definicio,
                // actual, anterior, notas), with fet reset to false.
                DataRow row = _dtDades.NewRow();
                row["empresa"] = mrDepositoEFE._Empresa;
                row["clau"] = mrDepositoEFE._CodigoDiseno;
                row["ap"] = mrDepositoEFE._ActivoPasivo;
                row["fet"] = false;
                row["definicio"] = mrDepositoEFE._Definicion;
                row["actual"] = mrDepositoEFE._SaldoActual;
                row["anterior"] = mrDepositoEFE._SaldoAnterior;
                row["notas"] = mrDepositoEFE._Memoria;
                row["codigodc"] = mrDepositoEFE._CodigoDepositoCuentas;
                row["pare"] = mrDepositoEFE._Padre;
                row["fc"] = mrDepositoEFE._FormulaCuenta;
                row["coloractual"] = mrDepositoEFE._ColorActual;
                row["coloranterior"] = mrDepositoEFE._ColorAnterior;
                _dtDades.Rows.Add(row);
            }

            // The template tables are reloaded right before ResolverFormulas, so it works from the
            // current ANUALES lines.
            CargarDatosAnualesEFE();
            ResolverFormulas();

            // With no rows in _dtDades, the bound list is left as it was.
            if (_dtDades.Rows.Count > 0)
            {
                // Results are mapped back to the column names of the load query (codigo,
                // codigodis, ejercicio, ejercicioa and the rest), so DepositoCuentas_EFE is built
                // from the same shape of row as when loading.
                var lista = (from DataRow dr in _dtDades.AsEnumerable()
                             select new
                             {
                                 codigo = dr.Field<string>("empresa"),
                                 codigodis = dr.Field<string>("clau"),
                                 definicion = dr.Field<string>("definicio"),
                                 codigodc = dr.Field<string>("codigodc"),
                                 codigois = dr.Field<string>("codigois"),
                                 memoria = dr.Field<string>("notas"),
                                 ejercicio = dr.Field<decimal>("actual"),
                                 ejercicioa = dr.Field<decimal>("anterior"),
                                 fc = dr.Field<string>("fc"),
                                 fet = dr.Field<Boolean>("fet"),
                                 pare = dr.Field<string>("pare"),
                                 ap = dr.Field<string>("ap"),
                                 coloractual = dr.Field<Boolean>("coloractual"),
                                 coloranterior = dr.Field<Boolean>("coloranterior")
                             }).__CopyToDataTable();


                List<DepositoCuentas_EFE> customers = new List<DepositoCuentas_EFE>();
                foreach (DataRow drTemp in lista.Rows)
                {
                    var depositocuentas = new DepositoCuentas_EFE(drTemp);
                    customers.Add(depositocuentas);
                }

                // The bound list is replaced with the recalculated entries, in _dtDades order.
                _DepositoCuentasEFE = new BindingList<DepositoCuentas_EFE>(customers.ToList());
            }
        }
    }
}
