/*
 * Builds the equity-change statement (ECPNB) data for the deposit-of-accounts screen and saves the
 * cash-flow (EFE) entries. CalcularEjercicioDosAnteriorECPNB follows the fiscal-year "anterior"
 * link twice from the current year. Unless the user keeps stored data, it loads per-account ledger
 * totals for that year into the _dtCuentasAnt2, _dtAperturaAnt2, _dtCierreAnt2 and _dtPerGanAnt2
 * fields and sets _lAnterior. CalcularFormulasECPNB copies each _DepositoCuentasECPNB entry into
 * _dtDades, runs CargarDatosAnualesECPNB and then ResolverFormulas, and rebuilds the list from the
 * computed rows. _SaveDepositoCuentasEFE replaces the stored EFE rows for _Codigo with the current
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.db;
using brinoria.contabilidad.Clases;
using Microsoft.VisualBasic;
using brinoria.formul;
using brinoria.functions;
using brinoria.listados.Clases;
using System.Management;
using brinoria.contabilidad;
using System.Data.SqlClient;
using System.Windows;
using brinoria.listados;


namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {

        /// <summary>
        /// Finds the year two back by reading the "anterior" column of EJERCICI twice, starting
        /// from wc_any. If both hops resolve and the user does not keep stored data, it fills the
        /// *Ant2 tables with account totals for that year and leaves _lAnterior true.
        /// </summary>
        private void CalcularEjercicioDosAnteriorECPNB()
        {
            DataTable dttemp = new DataTable();
            string lEjercicioAnterior = string.Empty;
            string lqry = string.Empty;
            string lqry1 = string.Empty;
            string lqry2 = string.Empty;
            string temp = string.Empty;
            // Starts false, so any early exit (missing year link, user keeps stored data) reports
            // that no two-years-back data was loaded.
            _lAnterior = false;


            DB.SQLExec("SELECT [any] AS ejer, anterior " +
                        "FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " " +
                        "WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")), ref dttemp);
            // With no row for the current year, lEjercicioAnterior stays empty and the second hop
            // is skipped.
            if (dttemp.Rows.Count > 0)
                lEjercicioAnterior = Convert.ToString(dttemp.Rows[0]["anterior"]).Trim();
            if (!string.IsNullOrWhiteSpace(lEjercicioAnterior))
            {
                DB.SQLExec("SELECT [any] AS ejer, anterior " +
                            "FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " " +
                            "WHERE [any] = " + DB.SQLString(lEjercicioAnterior), ref dttemp);
                // Cleared before reading the second result, so a missing row for the previous year
                // leaves it empty and nothing is loaded.
                lEjercicioAnterior = string.Empty;
                if (dttemp.Rows.Count > 0)
                    lEjercicioAnterior = Convert.ToString(dttemp.Rows[0]["anterior"]).Trim();
            }
            // Reached with a value only when both hops found a non-blank "anterior".
            if (!string.IsNullOrWhiteSpace(lEjercicioAnterior))
            {
                _lAnterior = true;
                // Checks whether DC_PYG already holds rows for this company and report type; only
                // then is the user asked whether to keep them.
                lqry = "SELECT a.codigodis, a.codigodc, a.codigois, a.ejercicio " +
                     " FROM " + DB.SQLDatabase("GESTION-2", "DC_PYG") + "  a" +
                     " INNER JOIN " + DB.SQLDatabase("GESTION-2", "DC_EMPRE") + "  b ON a.codigo = b.codigo " +
                     " WHERE a.CODIGO = " + DB.SQLString(_lcEmpresa) + " AND b.t_informe = " + DB.SQLString(_Tipo_Informe);
                DB.SQLExec(lqry, ref _dtDC_PYG);
                // The default button is No. With no stored rows the question is skipped and the
                // ledger is always read; answering Yes clears _lAnterior and skips every query
                // below.
                if (_dtDC_PYG.Rows.Count > 0 && FUNCTIONS._MessageBox("¿Desea mantener los datos de memoria del ejercicio anterior-1 ?",
                                                                "Estado total de cambios",
                                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    _lAnterior = false;
                if (_lAnterior)
                {
                    // Both period bounds move back two years, e.g. 2024-01-01..2024-12-31 becomes
                    // 2022-01-01..2022-12-31; AddYears maps 29 February to 28 February.
                    DateTime lFecIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).AddYears(-2);
                    DateTime lFecFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).AddYears(-2);


                    // Shared base query: per-account sums of debe and haber and pergan = debe -
                    // haber. The INNER JOIN to NIVEL4 on the first _numDigitosNivel4 digits drops
                    // accounts with no level-4 match. The LEFT JOIN to INVENTAR yields acpas ' '
                    // when there is no match.
                    lqry = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                           " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                           " FROM " + DB.SQLDatabase("GESTION-2", "ASIENTOS") + "  INNER JOIN " + DB.SQLDatabase("GESTION-2", "CUENTAS") + "  ON ASIENTOS.cuenta = CUENTAS.codigo " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION-2", "NIVEL4") + "  " +
                           string.Format(" ON LEFT(ASIENTOS.cuenta, {0}) = NIVEL4.codigo ", _numDigitosNivel4) +
                           " LEFT JOIN " + DB.SQLDatabase("GESTION-2", "INVENTAR") + "  " +
                           " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                           " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa");

                    // Copied before any filter is appended, so the three variants share the same
                    // select, joins and company filter and differ only in the conditions added
                    // next.
                    lqry1 = lqry;
                    lqry2 = lqry;

                    //Año anterior
                    lqry += " AND ( ";
                    // Only this variant is bounded by the shifted dates; the opening and closing
                    // variants rely solely on their BalancesAnuales condition.
                    lqry += " ((" + AsientoTipo.BalancesAnuales(true) + ") AND asientos.fecha >= " + DB.SQLString(lFecIni) + " AND asientos.fecha <= " + DB.SQLString(lFecFin) + ") ";
                    lqry += " ) ";
                    //Asientos apertura
                    lqry1 += " AND ( ";
                    lqry1 += AsientoTipo.BalancesAnuales(false, true);
                    lqry1 += " ) ";
                    //Asientos cierre
                    lqry2 += " AND ( ";
                    lqry2 += AsientoTipo.BalancesAnuales(false, false, true);
                    lqry2 += " ) ";

                    // All three variants keep only accounts whose code starts with 1 or 5.
                    lqry += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
                    lqry1 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";
                    lqry2 += " AND (LEFT(ASIENTOS.CUENTA, 1) = '1'  OR LEFT(ASIENTOS.CUENTA, 1) = '5')";

                    lqry += " GROUP BY ASIENTOS.cuenta ";
                    lqry1 += " GROUP BY ASIENTOS.cuenta ";
                    lqry2 += " GROUP BY ASIENTOS.cuenta ";

                    // Each result replaces the matching field's table, so the three variants must
                    // run in this order before the regrouping below reads them.
                    DB.SQLExec(lqry, ref _dtCuentasAnt2);
                    DB.SQLExec(lqry1, ref _dtAperturaAnt2);
                    DB.SQLExec(lqry2, ref _dtCierreAnt2);
                    // Sums pergan over rows whose account does not start with 6–9 into a single
                    // pair keyed by the wc_perdi variable. An empty result forms no group, so
                    // nothing is summed.
                    _dtPerGanAnt2 = _dtCuentasAnt2.AsEnumerable().Where(a => a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6" &&
                                                                             a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7" &&
                                                                             a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8" &&
                                                                             a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9")
                                                                   .GroupBy(a => 1).Select(g => new KeyValuePair<string, decimal>(Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")), g.Sum(x => x.Field<decimal>("pergan")))).__CopyToDataTable();

                    //Filtrado de las consultas, solamente se pintaran las cuentas validas.
                    _dtCuentasAnt2 = _dtCuentasAnt2.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") }).Where(g => g.Sum(x => x.Field<decimal>("pergan")) != decimal.Zero).
                             Select(g => new { cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), debe = g.Sum(x => x.Field<decimal>("tdebe")), haber = g.Sum(x => x.Field<decimal>("thaber")),
                                             saldo = g.Sum(x => ((x.Field<string>("acpas") == "A") || (x.Field<string>("cuenta").Substring(0, 1) == "6") ?
                                                                   x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") :
                                                                   x.Field<decimal>("thaber") - x.Field<decimal>("tdebe")))
                                             }).OrderBy(c => c.cuenta).__CopyToDataTable();

                    // Same regrouping, zero filter and saldo sign rule applied to the
                    // opening-entry totals.
                    _dtAperturaAnt2 = _dtAperturaAnt2.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") }).Where(g => g.Sum(x => x.Field<decimal>("pergan")) != decimal.Zero).
                             Select(g => new { cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), debe = g.Sum(x => x.Field<decimal>("tdebe")), haber = g.Sum(x => x.Field<decimal>("thaber")),
                                             saldo = g.Sum(x => ((x.Field<string>("acpas") == "A") || (x.Field<string>("cuenta").Substring(0, 1) == "6") ?
                                                                     x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") :
                                                                     x.Field<decimal>("thaber") - x.Field<decimal>("tdebe")))
                                             }).OrderBy(c => c.cuenta).__CopyToDataTable();

                    // Same regrouping, zero filter and saldo sign rule applied to the
                    // closing-entry totals.
                    _dtCierreAnt2 = _dtCierreAnt2.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") }).Where(g => g.Sum(x => x.Field<decimal>("pergan")) != decimal.Zero).
                             Select(g => new { cuenta = g.Key.cuenta, nombre = g.Max(x => x.Field<string>("nombre")), debe = g.Sum(x => x.Field<decimal>("tdebe")), haber = g.Sum(x => x.Field<decimal>("thaber")),
                                             saldo = g.Sum(x => ((x.Field<string>("acpas") == "A") || (x.Field<string>("cuenta").Substring(0, 1) == "6") ?
                                                                    x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") :
                                                                    x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))) }).OrderBy(c => c.cuenta).__CopyToDataTable();
                }
            }
        }

        /// <summary>
        /// Rebuilds the ECPNB figures: one _dtDades row per list entry, then the annual data load
        /// and formula resolution, then a fresh list made from the resulting rows.
        /// </summary>
        protected internal void CalcularFormulasECPNB()
        {
            // Runs before any row is added, so the loop below works on the table as this call
            // leaves it.
            ReestablecerDades();
            // PYME reports use 11 columns; the twelfth saldo, code, color and IS value is neither
            // written nor read for them.
            Boolean llReducido = _TipoInforme == TipoInforme.PYME;

            foreach (var dcECPNB in _DepositoCuentasECPNB)
            {
                // Each row starts with actual and anterior at zero and fet false; the values are
                // produced later by CargarDatosAnualesECPNB and ResolverFormulas.
                DataRow newRow = _dtDades.NewRow();
                newRow["empresa"] = dcECPNB._Empresa;
                newRow["clau"] = dcECPNB._CodigoDiseno;
                newRow["ap"] = dcECPNB._ActivoPasivo;
                newRow["fet"] = false;
                newRow["definicio"] = dcECPNB._Definicion;
                newRow["actual"] = decimal.Zero;
                newRow["anterior"] = decimal.Zero;
                newRow["notas"] = dcECPNB._Memoria;
                newRow["codigodc"] = dcECPNB._CodigoDepositoCuentas;
                newRow["pare"] = dcECPNB._Padre;
                newRow["fc"] = dcECPNB._FormulaCuenta;

                // Table columns are numbered from 1 while the entry properties are numbered from
                // 0, so COL1 holds _SaldoColumna0 and COL11 holds _SaldoColumna10.
                newRow["COL1"] = dcECPNB._SaldoColumna0;
                newRow["COL2"] = dcECPNB._SaldoColumna1;
                newRow["COL3"] = dcECPNB._SaldoColumna2;
                newRow["COL4"] = dcECPNB._SaldoColumna3;
                newRow["COL5"] = dcECPNB._SaldoColumna4;
                newRow["COL6"] = dcECPNB._SaldoColumna5;
                newRow["COL7"] = dcECPNB._SaldoColumna6;
                newRow["COL8"] = dcECPNB._SaldoColumna7;
                newRow["COL9"] = dcECPNB._SaldoColumna8;
                newRow["COL10"] = dcECPNB._SaldoColumna9;
                newRow["COL11"] = dcECPNB._SaldoColumna10;
                // Skipped for PYME, so the column keeps the default the table gives it.
                if (!llReducido)
                    newRow["COL12"] = dcECPNB._SaldoColumna11;

                newRow["CODCOL1"] = dcECPNB._CodigoColumna0;
                newRow["CODCOL2"] = dcECPNB._CodigoColumna1;
                newRow["CODCOL3"] = dcECPNB._CodigoColumna2;
                newRow["CODCOL4"] = dcECPNB._CodigoColumna3;
                newRow["CODCOL5"] = dcECPNB._CodigoColumna4;
                newRow["CODCOL6"] = dcECPNB._CodigoColumna5;
                newRow["CODCOL7"] = dcECPNB._CodigoColumna6;
                newRow["CODCOL8"] = dcECPNB._CodigoColumna7;
                newRow["CODCOL9"] = dcECPNB._CodigoColumna8;
                newRow["CODCOL10"] = dcECPNB._CodigoColumna9;
                newRow["CODCOL11"] = dcECPNB._CodigoColumna10;
                if (!llReducido)
                    newRow["CODCOL12"] = dcECPNB._CodigoColumna11;

                newRow["color1"] = dcECPNB._ColorColumna0;
                newRow["color2"] = dcECPNB._ColorColumna1;
                newRow["color3"] = dcECPNB._ColorColumna2;
                newRow["color4"] = dcECPNB._ColorColumna3;
                newRow["color5"] = dcECPNB._ColorColumna4;
                newRow["color6"] = dcECPNB._ColorColumna5;
                newRow["color7"] = dcECPNB._ColorColumna6;
                newRow["color8"] = dcECPNB._ColorColumna7;
                newRow["color9"] = dcECPNB._ColorColumna8;
                newRow["color10"] = dcECPNB._ColorColumna9;
                newRow["color11"] = dcECPNB._ColorColumna10;
                if (!llReducido)
                    newRow["color12"] = dcECPNB._ColorColumna11;

                newRow["ISCOL1"] = dcECPNB._CodigoImpuestoSociedades0;
                newRow["ISCOL2"] = dcECPNB._CodigoImpuestoSociedades1;
                newRow["ISCOL3"] = dcECPNB._CodigoImpuestoSociedades2;
                newRow["ISCOL4"] = dcECPNB._CodigoImpuestoSociedades3;
                newRow["ISCOL5"] = dcECPNB._CodigoImpuestoSociedades4;
                newRow["ISCOL6"] = dcECPNB._CodigoImpuestoSociedades5;
                newRow["ISCOL7"] = dcECPNB._CodigoImpuestoSociedades6;
                newRow["ISCOL8"] = dcECPNB._CodigoImpuestoSociedades7;
                newRow["ISCOL9"] = dcECPNB._CodigoImpuestoSociedades8;
                newRow["ISCOL10"] = dcECPNB._CodigoImpuestoSociedades9;
                newRow["ISCOL11"] = dcECPNB._CodigoImpuestoSociedades10;
                if (!llReducido)
                    newRow["ISCOL12"] = dcECPNB._CodigoImpuestoSociedades11;

                _dtDades.Rows.Add(newRow);
            }

            // Must follow the loop: both calls work on the complete set of rows just added, and
            // the data load must precede formula resolution.
            CargarDatosAnualesECPNB();
            ResolverFormulas();

            // With no rows the existing _DepositoCuentasECPNB list is kept unchanged.
            if (_dtDades.Rows.Count > 0)
            {

                // Projects each computed row back into entry-shaped fields. For PYME the twelfth
                // column is set to 0, false or empty rather than read, matching the values left
                // unwritten above.
                var lqEcpnb = _dtDades.AsEnumerable().Select(a => new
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
                    saldocolumna11 = llReducido ? 0 : a.Field<decimal>("col12"),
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
                    ColorColumna11 = llReducido ? false : a.Field<bool>("color12"),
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
                    Columna11 = llReducido ? string.Empty : a.Field<string>("codcol12"),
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
                    ISColumna11 = llReducido ? string.Empty : a.Field<string>("IScol12")
                });
                // Materialized as a table because DepositoCuentas_ECPNB is built from a DataRow.
                var dtNew = lqEcpnb.__CopyToDataTable();

                List<DepositoCuentas_ECPNB> lListDepositoCuentasECPNB = new List<DepositoCuentas_ECPNB>();

                foreach (DataRow row in dtNew.Rows)
                {
                    DepositoCuentas_ECPNB newDCECPNB = new DepositoCuentas_ECPNB(row, true);
                    lListDepositoCuentasECPNB.Add(newDCECPNB);
                }

                // Assigns a new BindingList rather than editing the existing one, so the entries
                // now reflect the computed actual, anterior and column values.
                _DepositoCuentasECPNB = new BindingList<DepositoCuentas_ECPNB>(lListDepositoCuentasECPNB.ToList()); ;
            }
        }

        /// <summary>
        /// Replaces the DC_EFE rows stored for _Codigo with the current EFE entries. A null list
        /// deletes and saves nothing; the method returns true in every case.
        /// </summary>
        public bool _SaveDepositoCuentasEFE()
        {
            if (_DepositoCuentasEFE != null)
            {
                // Deletes every stored row for the company first, so entries removed from the list
                // do not remain. An empty list leaves the company with no EFE rows.
                DB.SQLExec(" DELETE " +
                        " FROM " + DB.SQLDatabase("GESTION", "DC_EFE") + " " +
                        " WHERE codigo = " + DB.SQLString(_Codigo));

                foreach (var dcEFE in _DepositoCuentasEFE)
                {
                    // Both color flags are cleared on each entry before it is saved, so they are
                    // stored as false.
                    dcEFE._ColorActual = false;
                    dcEFE._ColorAnterior = false;
                    dcEFE._Save();
                }
            }
            return true;
        }

    }
}
