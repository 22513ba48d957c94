/*
 * Fills _dtDades, a DataTable of report lines, by walking the rows of _dtAnuales from the shared
 * index _nIndice in parent-then-children order. ReestablecerDades must run first to build the
 * column layout. NuevoHijo then has tratamientoDatos turn the current row into one or more output
 * rows, advances _nIndice, recurses into following rows whose PARE equals the current CLAU, and
 * passes rows with the same PARE to NuevoHermano. Lines with FC "C" get their amounts from
 * CalcularFormula. When lDesglosar is set, they are followed by level subtotals, account rows and
 * analytic rows from _dtSecundarias, whose amounts ForzarSignoImporteSecundarias re-signs.
 */
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class BalanceBaseAnuales : Listados
    {
        /// <summary>
        /// Rebuilds the _dtDades schema from scratch. Rows are cleared before columns, so any
        /// earlier output is lost. The COL columns always match the current row count of
        /// _dtColumnas.
        /// </summary>
        private void ReestablecerDades()
        {
            _dtDades.Clear();
            _dtDades.Columns.Clear();

            _dtDades.Columns.Add(new DataColumn("empresa", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("clau", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("ap", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("fet", typeof(bool)));
            _dtDades.Columns.Add(new DataColumn("definicio", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("actual", typeof(decimal)));
            _dtDades.Columns.Add(new DataColumn("anterior", typeof(decimal)));
            _dtDades.Columns.Add(new DataColumn("notas", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("codigodc", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("codigois", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("pare", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("fc", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("descripcion", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("coloractual", typeof(bool)));
            _dtDades.Columns.Add(new DataColumn("coloranterior", typeof(bool)));
            _dtDades.Columns.Add(new DataColumn("imprimible", typeof(int)));
            _dtDades.Columns.Add(new DataColumn("desglose", typeof(bool)));
            // The adjustment flags and the per-column amounts exist only when _PbColumna is not
            // blank. Only the number of _dtColumnas rows matters: with 3 rows the columns are
            // COL1, COL2 and COL3.
            if (!string.IsNullOrWhiteSpace(_PbColumna))
            {
                _dtDades.Columns.Add(new DataColumn("ajuste", typeof(bool)));
                _dtDades.Columns.Add(new DataColumn("soloajuste", typeof(bool)));

                int i = 1;
                foreach (DataRow liRow in _dtColumnas.Rows)
                {
                    _dtDades.Columns.Add(new DataColumn("COL" + i.ToString(), typeof(decimal)));
                    i++;
                }
            }
        }

        /// <summary>
        /// Emits the row at _nIndice and then everything that depends on it. It relies on
        /// _dtAnuales being ordered so that each row's children come directly after it, with its
        /// siblings after those children.
        /// </summary>
        private void NuevoHijo()
        {
            decimal lnActual;
            decimal lnAnterior;
            string lcClau;
            string lcPare;

            tratamientoDatos(out lnActual, out lnAnterior, out lcClau, out lcPare);

            // _nIndice is shared with the recursive calls. When a call returns, the index already
            // points past the whole subtree it handled.
            _nIndice++;
            if (_nIndice < _dtAnuales.Rows.Count)
            {
                // The next row is a child when its PARE equals this row's CLAU. For example, CLAU
                // "A1" followed by a row with PARE "A1" recurses one level deeper.
                if (lcClau == _dtAnuales.Rows[_nIndice].Field<string>("PARE"))
                {
                    NuevoHijo();
                }
                // The check is repeated because the recursion above may have used up the remaining
                // rows.
                if (_nIndice < _dtAnuales.Rows.Count)
                {
                    // The next row is a sibling when it shares this row's PARE. A blank,
                    // whitespace or null PARE on both rows also counts as a match, so top-level
                    // rows chain together.
                    if (lcPare == _dtAnuales.Rows[_nIndice].Field<string>("PARE") ||
                        ((string.IsNullOrWhiteSpace(lcPare) && string.IsNullOrWhiteSpace(_dtAnuales.Rows[_nIndice].Field<string>("PARE")))))
                    {
                        NuevoHermano();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the current _dtAnuales row, and for formula lines its breakdown, into _dtDades.
        /// CLAU and PARE are returned even when nothing is written, so NuevoHijo can keep walking.
        /// </summary>
        private void tratamientoDatos(out decimal lnActual, out decimal lnAnterior, out string lcClau, out string lcPare)
        {
            string lcAp = string.Empty;
            // Sentinel value, so the first breakdown row always counts as a change of level.
            string lcOldNivel = "@#~~€";
            lnActual = default(decimal);
            lnAnterior = default(decimal);
            DataRow liRow;

            lcClau = _dtAnuales.Rows[_nIndice].Field<string>(("CLAU"));
            lcPare = _dtAnuales.Rows[_nIndice].Field<string>(("PARE"));

            // Rows with a blank DEFINICIO produce no output at all. Their amounts stay zero.
            if (!string.IsNullOrWhiteSpace(_dtAnuales.Rows[_nIndice].Field<string>("DEFINICIO")))
            {
                if (_dtAnuales.Rows[_nIndice].Field<bool>("FET"))
                {
                    lcAp = _dtAnuales.Rows[_nIndice].Field<string>("DEFINICIO");
                }
                // When _PbColumna is "C", AP replaces whatever came from DEFINICIO, whatever the
                // value of FET.
                if (_PbColumna == "C")
                {
                    lcAp = _dtAnuales.Rows[_nIndice].Field<string>("AP");
                }
                // Only FC "C" lines get computed amounts. Every other line is written with actual
                // and anterior equal to zero.
                if (!string.IsNullOrWhiteSpace(_dtAnuales.Rows[_nIndice].Field<string>("FC")) && _dtAnuales.Rows[_nIndice].Field<string>("FC") == "C")
                    CalcularFormula(_dtAnuales.Rows[_nIndice].Field<string>("DESCRIPCION"), _dtAnuales.Rows[_nIndice].Field<int>("CONDICION"), ref lnActual, ref lnAnterior);

                liRow = _dtDades.NewRow();
                liRow["empresa"] = _cEmpresa;
                liRow["clau"] = _dtAnuales.Rows[_nIndice].Field<string>("CLAU");
                liRow["ap"] = lcAp;
                liRow["fet"] = _dtAnuales.Rows[_nIndice].Field<bool>("FET");
                liRow["definicio"] = _dtAnuales.Rows[_nIndice].Field<string>("DEFINICIO");
                liRow["actual"] = lnActual;
                liRow["anterior"] = lnAnterior;
                liRow["notas"] = _dtAnuales.Rows[_nIndice].Field<string>("NOTAS");
                liRow["codigodc"] = _dtAnuales.Rows[_nIndice].Field<string>("CODIGODC");
                liRow["codigois"] = _dtAnuales.Rows[_nIndice].Field<string>("CODIGOIS");
                liRow["pare"] = _dtAnuales.Rows[_nIndice].Field<string>("PARE");
                liRow["fc"] = _dtAnuales.Rows[_nIndice].Field<string>("FC");
                liRow["coloractual"] = _dtAnuales.Rows[_nIndice].Field<bool>("COLORACTUAL");
                liRow["coloranterior"] = _dtAnuales.Rows[_nIndice].Field<bool>("COLORANTERIOR");
                liRow["imprimible"] = _dtAnuales.Rows[_nIndice].Field<int>("GF");
                // This flag is evaluated before ObtenerDatosInformacionAnalitica runs below, so it
                // reflects what _dtDesglose holds at this point.
                liRow["desglose"] = (lDesglosar && ((_dtDesglose != null) && (_dtDesglose.Rows.Count > 0)));

                if (!string.IsNullOrWhiteSpace(_PbColumna))
                {
                    // The COLn values are filled in before the row is added, so the row enters the
                    // table complete.
                    tratamientoColumnas(liRow);
                }
                _dtDades.Rows.Add(liRow);

                // The breakdown rows are added after the line itself, so they follow it in
                // _dtDades.
                if (_dtAnuales.Rows[_nIndice].Field<string>("FC") == "C" && lDesglosar)
                {
                    ObtenerDatosInformacionAnalitica();
                    foreach (DataRow lioRow in _dtDesglose.Rows)
                    {
                        // A subtotal row is written each time the trimmed nivel differs from that
                        // of the previous breakdown row.
                        if (lcOldNivel != lioRow.Field<string>("nivel").Trim())
                        {
                            lcOldNivel = lioRow.Field<string>("nivel").Trim();
                            // The filter covers every _dtDesglose row with this nivel, not only
                            // the current run, and sums actual and anterior into a single grouped
                            // row.
                            DataTable loTemporal = _dtDesglose.AsEnumerable().Where(a => a.Field<string>("nivel").Trim() == lcOldNivel)
                                                            .GroupBy(a => new { nivel = a.Field<string>("nivel") })
                                                            .Select(g => new
                                                            {
                                                                g.Key.nivel,
                                                                actual = g.Sum(x => x.Field<decimal>("actual")),
                                                                anterior = g.Sum(x => x.Field<decimal>("anterior"))
                                                            }
                                                            ).__CopyToDataTable();

                            if (loTemporal.Rows.Count > 0)
                            {
                                liRow = _dtDades.NewRow();
                                liRow["empresa"] = _cEmpresa;
                                liRow["clau"] = _dtAnuales.Rows[_nIndice].Field<string>("CLAU");
                                liRow["ap"] = lcAp;
                                liRow["fet"] = _dtAnuales.Rows[_nIndice].Field<bool>("FET");
                                // The lookup arguments depend on the code length. "43000" uses
                                // "NIVEL4" with "4300", while "43" uses "NIVEL2" with "43".
                                if (lcOldNivel.Length > 4)
                                    liRow["definicio"] = lcOldNivel + " - " + DB.SQLValor("NIVEL4", "CODIGO", lcOldNivel.Substring(0, 4), "NOMBRE", "GESTION");
                                else
                                    liRow["definicio"] = lcOldNivel + " - " + DB.SQLValor("NIVEL" + lcOldNivel.Length.ToString(), "CODIGO", lcOldNivel, "NOMBRE", "GESTION");
                                liRow["actual"] = loTemporal.Rows[0].Field<decimal>("ACTUAL");
                                liRow["anterior"] = loTemporal.Rows[0].Field<decimal>("ANTERIOR");
                                liRow["pare"] = _dtAnuales.Rows[_nIndice].Field<string>("PARE");
                                liRow["coloractual"] = _dtAnuales.Rows[_nIndice].Field<bool>("COLORACTUAL");
                                liRow["coloranterior"] = _dtAnuales.Rows[_nIndice].Field<bool>("COLORANTERIOR");
                                _dtDades.Rows.Add(liRow);

                                // && binds tighter than ||, so the test is actual != 0 ||
                                // (_MostrarEjercioAnterior && anterior != 0). A row with actual 0
                                // and anterior 5 only qualifies when the previous year is shown.
                                if (Convert.ToDecimal(liRow["actual"]) != 0 || _MostrarEjercioAnterior && Convert.ToDecimal(liRow["anterior"]) != 0)
                                {
                                    // Zero counts as positive here.
                                    var lbImporteActualEnPositivo = Convert.ToDecimal(liRow["actual"]).CompareTo(0) >= 0;
                                    var lbImporteAnteriorEnPositivo = Convert.ToDecimal(liRow["anterior"]).CompareTo(0) >= 0;

                                    // With nCuentasNiveles set, analytic rows are looked up by the
                                    // level code instead of by individual accounts.
                                    if (nCuentasNiveles != 0)
                                    {
                                        string loCuenta = lioRow.Field<string>("NIVEL").Trim();
                                        InyectarRegistrosInformacionAnalitica(lcAp, loCuenta, lbImporteActualEnPositivo, lbImporteAnteriorEnPositivo);
                                    }
                                }
                            }
                        }
                        // Without levels, every breakdown row also gets its own account line after
                        // the level subtotal.
                        if (nCuentasNiveles == 0)
                        {
                            liRow = _dtDades.NewRow();
                            liRow["empresa"] = _cEmpresa;
                            liRow["clau"] = _dtAnuales.Rows[_nIndice].Field<string>("CLAU");
                            liRow["ap"] = lcAp;
                            liRow["fet"] = _dtAnuales.Rows[_nIndice].Field<bool>("FET");
                            liRow["definicio"] = lioRow.Field<string>("CUENTA") + " - " + lioRow.Field<string>("NOMBRE");
                            liRow["actual"] = lioRow.Field<decimal>("ACTUAL");
                            liRow["anterior"] = lioRow.Field<decimal>("ANTERIOR");
                            liRow["pare"] = _dtAnuales.Rows[_nIndice].Field<string>("PARE");
                            // "D" marks account detail lines, unlike "S" for analytic lines and
                            // the blank FC of subtotal rows.
                            liRow["fc"] = "D";
                            liRow["coloractual"] = _dtAnuales.Rows[_nIndice].Field<bool>("COLORACTUAL");
                            liRow["coloranterior"] = _dtAnuales.Rows[_nIndice].Field<bool>("COLORANTERIOR");
                            _dtDades.Rows.Add(liRow);

                            if (Convert.ToDecimal(liRow["actual"]) != 0 || _MostrarEjercioAnterior && Convert.ToDecimal(liRow["anterior"]) != 0)
                            {
                                var lbImporteActualEnPositivo = Convert.ToDecimal(liRow["actual"]).CompareTo(0) >= 0;
                                var lbImporteAnteriorEnPositivo = Convert.ToDecimal(liRow["anterior"]).CompareTo(0) >= 0;
                                string loCuenta = lioRow.Field<string>("CUENTA");

                                InyectarRegistrosInformacionAnalitica(lcAp, loCuenta, lbImporteActualEnPositivo, lbImporteAnteriorEnPositivo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends the analytic rows of one account under the current _dtAnuales line. It does
        /// nothing when _IncluirSecundarias is false or when no row matches.
        /// </summary>
        private void InyectarRegistrosInformacionAnalitica(string lcAp, string cuenta, bool importeActualEnPositivo, bool importeAnteriorEnPositivo)
        {
            if (!_IncluirSecundarias)
                return;

            var lcCuenta = cuenta;
            var loFrom = _dtSecundarias.AsEnumerable().Cast<DataRow>();
            // Only the stored cuenta has its trailing spaces trimmed. The argument is compared
            // exactly as passed in.
            List<DataRow> laRegistrosInformacionAnalitica = loFrom.Where(r => r.Field<string>("cuenta").TrimEnd() == lcCuenta).ToList();
            if (laRegistrosInformacionAnalitica.Any())
            {
                // These hold the last header written and restart empty on each call. Headers
                // therefore repeat once per account.
                string lcCodigoNombrePlan = "";
                string lcCodigoNombreN1 = "";
                string lcCodigoNombreN2 = "";
                laRegistrosInformacionAnalitica = TotalizarDesglose(laRegistrosInformacionAnalitica);

                foreach (DataRow loRegistroInformacionAnalitica in laRegistrosInformacionAnalitica)
                {
                    var lioRow = _dtDades.NewRow();
                    lioRow["empresa"] = _cEmpresa;
                    lioRow["clau"] = _dtAnuales.Rows[_nIndice].Field<string>("CLAU");
                    lioRow["ap"] = lcAp;
                    lioRow["fet"] = _dtAnuales.Rows[_nIndice].Field<bool>("FET");
                    lioRow["definicio"] = "";

                    string codigoNombrePlan = ObtenerCodigoNombrePlan(loRegistroInformacionAnalitica);

                    // The plan, N1 and N2 headers are filled only when they change from the
                    // previous analytic row, so runs of the same value leave the cell empty. If
                    // the first value is "", nothing is written.
                    if (!codigoNombrePlan.Equals(lcCodigoNombrePlan))
                    {
                        lioRow["codplannomplan"] = codigoNombrePlan;
                        lcCodigoNombrePlan = codigoNombrePlan;
                    }

                    string codigoNombreN1 = ObtenerCodigoNombreN1(loRegistroInformacionAnalitica);

                    if (!codigoNombreN1.Equals(lcCodigoNombreN1))
                    {
                        lioRow["codigona1nombrena1"] = codigoNombreN1;
                        lcCodigoNombreN1 = codigoNombreN1;
                    }

                    string codigoNombreN2 = ObtenerCodigoNombreN2(loRegistroInformacionAnalitica);

                    if (!codigoNombreN2.Equals(lcCodigoNombreN2))
                    {
                        lioRow["codigona2nombrena2"] = codigoNombreN2;
                        lcCodigoNombreN2 = codigoNombreN2;
                    }

                    lioRow["codigoanalitico"] = Convert.ToString(loRegistroInformacionAnalitica["codigoanalitico"]);
                    lioRow["nombreanalitico"] = Convert.ToString(loRegistroInformacionAnalitica["nombreanalitico"]);

                    // Missing amounts are replaced with 0 inside the analytic row itself, not only
                    // in the copy used for output.
                    if (loRegistroInformacionAnalitica["actual"] == DBNull.Value)
                        loRegistroInformacionAnalitica["actual"] = 0m;

                    if (loRegistroInformacionAnalitica["saldosactual"] == DBNull.Value)
                        loRegistroInformacionAnalitica["saldosactual"] = 0m;

                    if (loRegistroInformacionAnalitica["anterior"] == DBNull.Value)
                        loRegistroInformacionAnalitica["anterior"] = 0m;

                    if (loRegistroInformacionAnalitica["saldosanterior"] == DBNull.Value)
                        loRegistroInformacionAnalitica["saldosanterior"] = 0m;

                    // Each amount is re-signed against its own balance column and the sign of the
                    // line the row sits under.
                    lioRow["actual"] = ForzarSignoImporteSecundarias(Convert.ToDecimal(loRegistroInformacionAnalitica["actual"]), Convert.ToDecimal(loRegistroInformacionAnalitica["saldosactual"]), importeActualEnPositivo);
                    lioRow["anterior"] = ForzarSignoImporteSecundarias(Convert.ToDecimal(loRegistroInformacionAnalitica["anterior"]), Convert.ToDecimal(loRegistroInformacionAnalitica["saldosanterior"]), importeAnteriorEnPositivo);
                    lioRow["pare"] = _dtAnuales.Rows[_nIndice].Field<string>("PARE");
                    lioRow["fc"] = "S";
                    lioRow["bold"] = loRegistroInformacionAnalitica["bold"];

                    _dtDades.Rows.Add(lioRow);
                }
            }
        }

        /// <summary>
        /// Returns the absolute value of importe. It is positive when importe and
        /// importeSaldoAsientos have the same sign and signoPositivo is true, or differ and it is
        /// false; otherwise it is negative. For example, importe -50 with balance -200 and
        /// signoPositivo true gives 50, while importe 30 with the same balance gives -30.
        /// </summary>
        private decimal ForzarSignoImporteSecundarias(decimal importe, decimal importeSaldoAsientos, bool signoPositivo)
        {
            // Unlike the caller's >= test, > treats zero as non-positive. An importe of 0
            // therefore only matches a balance that is zero or negative.
            bool signoCuentaAsientos = importeSaldoAsientos.CompareTo(0) > 0;
            bool signoSecundarias = importe.CompareTo(0) > 0;
            bool igualSigno = signoCuentaAsientos == signoSecundarias;
            importe = Math.Abs(importe);

            if (igualSigno)
            {
                if (!signoPositivo)
                    importe = -1 * importe;
            }
            else
            {
                if (signoPositivo)
                    importe = -1 * importe;
            }

            return importe;
        }
    }
}
