/*
 * Builds the subtotal rows of a profit-and-loss listing and the SQL pieces the listing needs.
 * TotalizaNA1 closes a level-1 analytic group and adds its sums into the plan sums. TotalizaPlan
 * then writes and clears those plan sums, adding them into account sums. Both share one dictionary
 * of running totals, keyed by a level prefix plus a measure, and insert their rows at a
 * caller-owned index. When both levels close on the same row, TotalizaNA1 must run first, or the
 * open N1 group is left out of the plan row. The rest looks up account names, checks that the
 * pending-invoice accounts exist, and appends WHERE fragments for account and date filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class BalanceDePerdidasYGanancias : Listados
    {
        /// <summary>
        /// Closes the N1 group that ends at lastRow and opens the one that starts at curRow. It may
        /// insert a total row, always adds N1 sums into Plan sums, then reseeds N1 from curRow.
        /// Every key it reads must already be in totales, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        protected void TotalizaNA1(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            decimal num = 0;
            decimal num2 = 0;
            // A total row is written only without grouping, or for level-1 grouping in
            // plan-analitico order; in every other case the sums still roll up below.
            if ((agrupacionAnalitica == TipoAgrupacion.Sin_agrupar) || ((agrupacionAnalitica == TipoAgrupacion.Nivel_1) && (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)))
            {
                DataRow newRow = ldtResult.NewRow();
                newRow["bold"] = true;
                // The level-1 code is padded to 7 characters so that names line up in a column,
                // while the analytic label joins code and name with four spaces.
                newRow["codigona1nombrena1"] = "Total " + Convert.ToString(lastRow["codigona1"]).PadRight(7, ' ') + Convert.ToString(lastRow["nombrena1"]).TrimEnd();
                newRow["nombreanalitico"] = ("Total " + Convert.ToString(lastRow["codigoanalitico"]).TrimEnd() + "    " + Convert.ToString(lastRow["nombreanalitico"]).TrimEnd());
                newRow["debe"] = totales["N1Debe"];
                newRow["haber"] = totales["N1Haber"];
                num = totales["N1SaldoDeudor"];
                num2 = totales["N1SaldoAcreedor"];
                newRow["saldodeudor"] = num;
                newRow["saldoacreedor"] = num2;
                if (_incluiracumulado)
                {
                    newRow["debeacu"] = totales["N1DebeAcu"];
                    newRow["haberacu"] = totales["N1HaberAcu"];
                    num = totales["N1SaldoDeudorAcu"];
                    num2 = totales["N1SaldoAcreedorAcu"];
                    newRow["saldodeudoracu"] = num;
                    newRow["saldoacreedoracu"] = num2;
                }
                // Inside the outer test this is false only for ungrouped rows not in
                // plan-analitico order. Those rows take the plain month keys instead of the N1
                // month keys.
                if (((ordenadoPlanAnalitico == TipoOrden.Plan_analitico) && ((agrupacionAnalitica == TipoAgrupacion.Nivel_1) || (agrupacionAnalitica == TipoAgrupacion.Sin_agrupar))))
                {
                    newRow["enero"] = totales["N1enero"];
                    newRow["febrero"] = totales["N1febrero"];
                    newRow["marzo"] = totales["N1marzo"];
                    newRow["abril"] = totales["N1abril"];
                    newRow["mayo"] = totales["N1mayo"];
                    newRow["junio"] = totales["N1junio"];
                    newRow["julio"] = totales["N1julio"];
                    newRow["agosto"] = totales["N1agosto"];
                    newRow["septiembre"] = totales["N1septiembre"];
                    newRow["octubre"] = totales["N1octubre"];
                    newRow["noviembre"] = totales["N1noviembre"];
                    newRow["diciembre"] = totales["N1diciembre"];
                }
                else
                {
                    newRow["enero"] = totales["enero"];
                    newRow["febrero"] = totales["febrero"];
                    newRow["marzo"] = totales["marzo"];
                    newRow["abril"] = totales["abril"];
                    newRow["mayo"] = totales["mayo"];
                    newRow["junio"] = totales["junio"];
                    newRow["julio"] = totales["julio"];
                    newRow["agosto"] = totales["agosto"];
                    newRow["septiembre"] = totales["septiembre"];
                    newRow["octubre"] = totales["octubre"];
                    newRow["noviembre"] = totales["noviembre"];
                    newRow["diciembre"] = totales["diciembre"];
                }
                // Keeps lastRow's orden and takes ordensec + 1, so the total sorts directly after
                // the group's last detail row; with ordensec 4 the total gets 5.
                newRow["orden"] = Convert.ToInt32(lastRow["orden"]);
                newRow["ordensec"] = (Convert.ToInt32(lastRow["ordensec"]) + 1);
                // Inserting at iRow and then incrementing leaves the caller's index past the new
                // row, so its loop does not visit the total row again.
                ldtResult.Rows.InsertAt(newRow, iRow);
                iRow++;
            }
            // Plan sums grow by the closed N1 group's sums whether or not a total row was printed.
            totales["PlanDebe"] += totales["N1Debe"];
            totales["PlanHaber"] += totales["N1Haber"];
            totales["PlanSaldoDeudor"] += totales["N1SaldoDeudor"];
            totales["PlanSaldoAcreedor"] += totales["N1SaldoAcreedor"];
            // Month sums come from the N1 keys in plan-analitico order and from the plain month
            // keys otherwise, matching the keys the row above printed.
            if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
            {
                totales["Planenero"] += totales["N1enero"];
                totales["Planfebrero"] += totales["N1febrero"];
                totales["Planmarzo"] += totales["N1marzo"];
                totales["Planabril"] += totales["N1abril"];
                totales["Planmayo"] += totales["N1mayo"];
                totales["Planjunio"] += totales["N1junio"];
                totales["Planjulio"] += totales["N1julio"];
                totales["Planagosto"] += totales["N1agosto"];
                totales["Planseptiembre"] += totales["N1septiembre"];
                totales["Planoctubre"] += totales["N1octubre"];
                totales["Plannoviembre"] += totales["N1noviembre"];
                totales["Plandiciembre"] += totales["N1diciembre"];
            }
            else
            {
                totales["Planenero"] += totales["enero"];
                totales["Planfebrero"] += totales["febrero"];
                totales["Planmarzo"] += totales["marzo"];
                totales["Planabril"] += totales["abril"];
                totales["Planmayo"] += totales["mayo"];
                totales["Planjunio"] += totales["junio"];
                totales["Planjulio"] += totales["julio"];
                totales["Planagosto"] += totales["agosto"];
                totales["Planseptiembre"] += totales["septiembre"];
                totales["Planoctubre"] += totales["octubre"];
                totales["Plannoviembre"] += totales["noviembre"];
                totales["Plandiciembre"] += totales["diciembre"];
            }
            if (_incluiracumulado)
            {
                totales["PlanDebeAcu"] += totales["N1DebeAcu"];
                totales["PlanHaberAcu"] += totales["N1HaberAcu"];
                totales["PlanSaldoDeudorAcu"] += totales["N1SaldoDeudorAcu"];
                totales["PlanSaldoAcreedorAcu"] += totales["N1SaldoAcreedorAcu"];
            }
            // The new group starts with curRow's own amounts, not zero. Convert.ToDecimal throws
            // on DBNull, so these columns must be filled, unlike the months below.
            totales["N1Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N1Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N1SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["N1SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
            if (_incluiracumulado)
            {
                totales["N1DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["N1HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["N1SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["N1SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }
            // Every month starts the new group at zero, and a DBNull month in curRow stays at
            // zero.
            totales["enero"] = 0;
            totales["febrero"] = 0;
            totales["marzo"] = 0;
            totales["abril"] = 0;
            totales["mayo"] = 0;
            totales["junio"] = 0;
            totales["julio"] = 0;
            totales["agosto"] = 0;
            totales["septiembre"] = 0;
            totales["octubre"] = 0;
            totales["noviembre"] = 0;
            totales["diciembre"] = 0;
            // Each month is checked on its own; a null month keeps the zero set just above.
            if (curRow["enero"] != DBNull.Value)
            {
                totales["enero"] = Convert.ToDecimal(curRow["enero"]);
            }
            if (curRow["febrero"] != DBNull.Value)
            {
                totales["febrero"] = Convert.ToDecimal(curRow["febrero"]);
            }
            if (curRow["marzo"] != DBNull.Value)
            {
                totales["marzo"] = Convert.ToDecimal(curRow["marzo"]);
            }
            if (curRow["abril"] != DBNull.Value)
            {
                totales["abril"] = Convert.ToDecimal(curRow["abril"]);
            }
            if (curRow["mayo"] != DBNull.Value)
            {
                totales["mayo"] = Convert.ToDecimal(curRow["mayo"]);
            }
            if (curRow["junio"] != DBNull.Value)
            {
                totales["junio"] = Convert.ToDecimal(curRow["junio"]);
            }
            if (curRow["julio"] != DBNull.Value)
            {
                totales["julio"] = Convert.ToDecimal(curRow["julio"]);
            }
            if (curRow["agosto"] != DBNull.Value)
            {
                totales["agosto"] = Convert.ToDecimal(curRow["agosto"]);
            }
            if (curRow["septiembre"] != DBNull.Value)
            {
                totales["septiembre"] = Convert.ToDecimal(curRow["septiembre"]);
            }
            if (curRow["octubre"] != DBNull.Value)
            {
                totales["octubre"] = Convert.ToDecimal(curRow["octubre"]);
            }
            if (curRow["noviembre"] != DBNull.Value)
            {
                totales["noviembre"] = Convert.ToDecimal(curRow["noviembre"]);
            }
            if (curRow["diciembre"] != DBNull.Value)
            {
                totales["diciembre"] = Convert.ToDecimal(curRow["diciembre"]);
            }
            // In plan-analitico order the N1 sums seeded from curRow are overwritten with zero, so
            // the new group starts empty. The N1 month keys are cleared here too, and only in this
            // order.
            if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
            {
                totales["N1Debe"] = 0;
                totales["N1Haber"] = 0;
                totales["N1SaldoDeudor"] = 0;
                totales["N1SaldoAcreedor"] = 0;
                totales["N1enero"] = 0;
                totales["N1febrero"] = 0;
                totales["N1marzo"] = 0;
                totales["N1abril"] = 0;
                totales["N1mayo"] = 0;
                totales["N1junio"] = 0;
                totales["N1julio"] = 0;
                totales["N1agosto"] = 0;
                totales["N1septiembre"] = 0;
                totales["N1octubre"] = 0;
                totales["N1noviembre"] = 0;
                totales["N1diciembre"] = 0;
                if (_incluiracumulado)
                {
                    totales["N1DebeAcu"] = 0;
                    totales["N1HaberAcu"] = 0;
                    totales["N1SaldoDeudorAcu"] = 0;
                    totales["N1SaldoAcreedorAcu"] = 0;
                }
            }
        }
        /// <summary>
        /// Writes the TOTAL row for the plan that ends at lastRow, adds the plan sums into the
        /// account sums, clears the plan sums and reseeds the next level from curRow. Unlike
        /// TotalizaNA1, it always inserts a row.
        /// </summary>
        protected void TotalizaPlan(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            decimal num = 0;
            decimal num2 = 0;

            DataRow newRow = ldtResult.NewRow();

            newRow["bold"] = true;
            // Plan code padded to 5 characters, then the trimmed plan name.
            newRow["codplannomplan"] = "TOTAL " + Convert.ToString(lastRow["codplan"]).PadRight(5, ' ') + Convert.ToString(lastRow["nomplan"]).TrimEnd();
            newRow["debe"] = totales["PlanDebe"];
            newRow["haber"] = totales["PlanHaber"];
            num = totales["PlanSaldoDeudor"];
            num2 = totales["PlanSaldoAcreedor"];
            newRow["saldodeudor"] = num;
            newRow["saldoacreedor"] = num2;
            // Plan month sums are written whatever the ordering, since TotalizaNA1 fills them from
            // whichever month keys apply.
            newRow["enero"] = totales["Planenero"];
            newRow["febrero"] = totales["Planfebrero"];
            newRow["marzo"] = totales["Planmarzo"];
            newRow["abril"] = totales["Planabril"];
            newRow["mayo"] = totales["Planmayo"];
            newRow["junio"] = totales["Planjunio"];
            newRow["julio"] = totales["Planjulio"];
            newRow["agosto"] = totales["Planagosto"];
            newRow["septiembre"] = totales["Planseptiembre"];
            newRow["octubre"] = totales["Planoctubre"];
            newRow["noviembre"] = totales["Plannoviembre"];
            newRow["diciembre"] = totales["Plandiciembre"];
            if (_incluiracumulado)
            {
                newRow["debeacu"] = totales["PlanDebeAcu"];
                newRow["haberacu"] = totales["PlanHaberAcu"];
                num = totales["PlanSaldoDeudorAcu"];
                num2 = totales["PlanSaldoAcreedorAcu"];
                newRow["saldodeudoracu"] = num;
                newRow["saldoacreedoracu"] = num2;
            }
            newRow["orden"] = Convert.ToInt32(lastRow["orden"]);
            newRow["ordensec"] = (Convert.ToInt32(lastRow["ordensec"]) + 1);
            ldtResult.Rows.InsertAt(newRow, iRow);
            iRow++;
            // Only debit, credit and balance sums carry up to the account level; the plan month
            // sums are cleared below without being added anywhere.
            totales["CtaDebe"] += totales["PlanDebe"];
            totales["CtaHaber"] += totales["PlanHaber"];
            totales["CtaSaldoDeudor"] += totales["PlanSaldoDeudor"];
            totales["CtaSaldoAcreedor"] += totales["PlanSaldoAcreedor"];
            if (_incluiracumulado)
            {
                totales["CtaDebeAcu"] += totales["PlanDebeAcu"];
                totales["CtaHaberAcu"] += totales["PlanHaberAcu"];
                totales["CtaSaldoDeudorAcu"] += totales["PlanSaldoDeudorAcu"];
                totales["CtaSaldoAcreedorAcu"] += totales["PlanSaldoAcreedorAcu"];
            }
            // The Cta*Total sums take a plan's sums only while _totalizaPlan is false. The flag is
            // then set, so later calls skip this block as long as it stays true.
            if (!_totalizaPlan)
            {
                totales["CtaDebeTotal"] += totales["PlanDebe"];
                totales["CtaHaberTotal"] += totales["PlanHaber"];
                totales["CtaSaldoDeudorTotal"] += totales["PlanSaldoDeudor"];
                totales["CtaSaldoAcreedorTotal"] += totales["PlanSaldoAcreedor"];
                if (_incluiracumulado)
                {
                    totales["CtaDebeAcuTotal"] += totales["PlanDebeAcu"];
                    totales["CtaHaberAcuTotal"] += totales["PlanHaberAcu"];
                    totales["CtaSaldoDeudorAcuTotal"] += totales["PlanSaldoDeudorAcu"];
                    totales["CtaSaldoAcreedorAcuTotal"] += totales["PlanSaldoAcreedorAcu"];
                }
                _totalizaPlan = true;
            }
            // Plan sums go back to zero so that the next plan starts clean; TotalizaNA1 adds into
            // them again from there.
            totales["PlanDebe"] = 0;
            totales["PlanHaber"] = 0;
            totales["PlanSaldoDeudor"] = 0;
            totales["PlanSaldoAcreedor"] = 0;
            totales["Planenero"] = 0;
            totales["Planfebrero"] = 0;
            totales["Planmarzo"] = 0;
            totales["Planabril"] = 0;
            totales["Planmayo"] = 0;
            totales["Planjunio"] = 0;
            totales["Planjulio"] = 0;
            totales["Planagosto"] = 0;
            totales["Planseptiembre"] = 0;
            totales["Planoctubre"] = 0;
            totales["Plannoviembre"] = 0;
            totales["Plandiciembre"] = 0;
            if (_incluiracumulado)
            {
                totales["PlanDebeAcu"] = 0;
                totales["PlanHaberAcu"] = 0;
                totales["PlanSaldoDeudorAcu"] = 0;
                totales["PlanSaldoAcreedorAcu"] = 0;
            }
            // The next group is seeded from curRow: the N2 sums in plan-analitico order, the N1
            // sums otherwise. Null amounts in curRow make Convert.ToDecimal throw.
            if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
            {
                totales["N2Debe"] = Convert.ToDecimal(curRow["debe"]);
                totales["N2Haber"] = Convert.ToDecimal(curRow["haber"]);
                totales["N2SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
                totales["N2SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
                if (_incluiracumulado)
                {
                    totales["N2DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                    totales["N2HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                    totales["N2SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                    totales["N2SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
                }
            }
            else
            {
                totales["N1Debe"] = Convert.ToDecimal(curRow["debe"]);
                totales["N1Haber"] = Convert.ToDecimal(curRow["haber"]);
                totales["N1SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
                totales["N1SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
                if (_incluiracumulado)
                {
                    totales["N1DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                    totales["N1HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                    totales["N1SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                    totales["N1SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
                }
            }
        }
        /// <summary>
        /// Blanks leading columns of ldr that repeat the previous row, so only the first row of a
        /// run shows them. Comparison goes column by column in listaCampos order.
        /// </summary>
        protected void cleanDuplicates(ref DataRow ldr, ref DataRow lastRow, ref DataRow curRow, List<string> listaCampos, int checkcampos)
        {
            // checkcampos must not exceed listaCampos.Count, or the indexer throws
            // ArgumentOutOfRangeException; zero blanks nothing.
            for (int i = 0; i < checkcampos; i++)
            {
                // Values are compared as strings, so a DBNull and an empty string count as equal.
                if (lastRow[listaCampos[i]].ToString() == curRow[listaCampos[i]].ToString())
                {
                    ldr[listaCampos[i]] = "";
                }
                else
                {
                    // Stops at the first difference. With fields a, b, c, lastRow (1,2,3) and
                    // curRow (1,5,3), only a is blanked and c is kept, even though it repeats.
                    break;
                }
            }
        }

        /// <summary>
        /// Returns false as soon as a requested pending-invoice account is missing, after showing a
        /// message. When both are requested and the purchases check fails, the sales account is
        /// never looked up or filled.
        /// </summary>
        protected bool _PreValidarConsulta(bool albaranesDeCompra, bool albaranesDeVenta, int nivelSeleccionado, ref string codigoCuentaComprasPendientes, ref string nombreCuentaComprasPendientes, ref string codigoCuentaVentasPendientes, ref string nombreCuentaVentasPendientes)
        {
            bool retVal = true;
            if (albaranesDeCompra)
            {
                // On success the code and name are written into the caller's ref strings for later
                // use in the report.
                if (!_ExisteCuentaComprasPendientesDeFacturar(nivelSeleccionado, ref codigoCuentaComprasPendientes, ref nombreCuentaComprasPendientes))
                {
                    FUNCTIONS._MessageBox("¡No se ha creado la cuenta de Compras Pendientes de Facturar!" + Environment.NewLine + "Si quiere efectuar este balance primero cree una cuenta de Compras Pendientes de Facturar."
                                            , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            if (albaranesDeVenta)
            {
                if (!_ExisteCuentaVentasPendientesDeFacturar(nivelSeleccionado, ref codigoCuentaVentasPendientes, ref nombreCuentaVentasPendientes))
                {
                    FUNCTIONS._MessageBox("¡No se ha creado la cuenta de Ventas Pendientes de Facturar/Contabilizar!" + Environment.NewLine + "Si quiere efectuar este balance primero cree una cuenta de Ventas Pendientes por Facturar/Contabilizar."
                                            , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Looks up the purchases pending-invoice account at the working level. It returns true and
        /// fills codigo and nombre only when a row matches, and clears both on a miss.
        /// </summary>
        protected bool _ExisteCuentaComprasPendientesDeFacturar(int nivelSeleccionado, ref string codigo, ref string nombre)
        {
            bool retVal = false;
            DataTable ldtTemp = new DataTable();
            string query = string.Empty;
            // The code column is cut to numDigitosDeTrabajo characters. The name comes from the
            // nivel4 join only when that count lies strictly between 4 and numDigitosCuenta;
            // N.NOMBRE resolves only when the join below is also added.
            query = "SELECT TOP 1 " +
                        String.Format("LEFT(A.CODIGO,{0})", numDigitosDeTrabajo) + " AS CODIGO, " +
                         ((numDigitosDeTrabajo > 4) && (numDigitosDeTrabajo < numDigitosCuenta) ? "N.NOMBRE " : " A.NOMBRE ") +
                        " as NOMBRE " +
                    " FROM " + DB.SQLDatabase("Gestion", _GetTablaDeTrabajo(nivelSeleccionado)) + " A ";
            // This test uses the nivelSeleccionado parameter, while the column choice above uses
            // the numDigitosDeTrabajo member, so both must agree.
            if ((nivelSeleccionado > 4) && (nivelSeleccionado < numDigitosCuenta))
            {
                query += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " N on N.codigo = LEFT(A.CODIGO, 4) ";
            }
            // Matches by prefix: with 3 working digits and a configured account of '40912', any
            // code starting with '409' matches.
            query += " WHERE " +
                        String.Format("LEFT(A.CODIGO,{0}) = LEFT({1},{0})", numDigitosDeTrabajo, _LiteralSql(cuentaComprasPendientesDeFacturar))
                        + " ORDER BY 1 ASC";
            DB.SQLExec(query, ref ldtTemp);
            // TOP 1 caps the result at one row, so a count of 1 means found and 0 means missing.
            if ((ldtTemp != null) && (ldtTemp.Rows != null) && (ldtTemp.Rows.Count == 1))
            {
                codigo = ldtTemp.Rows[0][0].ToString();
                nombre = ldtTemp.Rows[0][1].ToString();
                retVal = true;
            }
            else
            {
                // The outputs are cleared on a miss, so stale values passed in by the caller do
                // not survive.
                codigo = string.Empty;
                nombre = string.Empty;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Same lookup as the purchases version, but matched against the sales pending-invoice
        /// account.
        /// </summary>
        protected bool _ExisteCuentaVentasPendientesDeFacturar(int nivelSeleccionado, ref string codigo, ref string nombre)
        {
            bool retVal = false;
            DataTable ldtTemp = new DataTable();
            string query = string.Empty;
            query = "SELECT TOP 1 " +
                        String.Format("LEFT(A.CODIGO,{0})", numDigitosDeTrabajo) + " AS CODIGO, " +
                        ((numDigitosDeTrabajo > 4) && (numDigitosDeTrabajo < numDigitosCuenta) ? " N.NOMBRE " : " A.NOMBRE ") +
                        " as NOMBRE " +
                    " FROM " + DB.SQLDatabase("Gestion", _GetTablaDeTrabajo(nivelSeleccionado)) + " A ";
            if ((nivelSeleccionado > 4) && (nivelSeleccionado < numDigitosCuenta))
            {
                query += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " N on N.codigo = LEFT(A.CODIGO, 4) ";
            }
            query += " WHERE " +
                        String.Format("LEFT(A.CODIGO,{0}) = LEFT({1},{0})", numDigitosDeTrabajo, _LiteralSql(cuentaVentasPendientesDeFacturar))
                        + " ORDER BY 1 ASC";
            DB.SQLExec(query, ref ldtTemp);
            if ((ldtTemp != null) && (ldtTemp.Rows != null) && (ldtTemp.Rows.Count == 1))
            {
                codigo = ldtTemp.Rows[0][0].ToString();
                nombre = ldtTemp.Rows[0][1].ToString();
                retVal = true;
            }
            else
            {
                codigo = string.Empty;
                nombre = string.Empty;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Looks up the name by exact code in Cuentas. It returns an empty string unless exactly
        /// one row matches.
        /// </summary>
        protected string _GetNombreCuentaPerdidasYGanancias()
        {
            string retVal = string.Empty;
            DataTable ldtTemp = new DataTable();
            DB.SQLExec(String.Format("SELECT NOMBRE FROM " + DB.SQLDatabase("Gestion", "Cuentas") + " WHERE CODIGO={0}", _LiteralSql(cuentaPerdidasYGanancias)), ref ldtTemp);
            if ((ldtTemp != null) && (ldtTemp.Rows != null) && (ldtTemp.Rows.Count == 1))
            {
                retVal = ldtTemp.Rows[0][0].ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Without TOP 1, several matching rows give an empty string, just like no match.
        /// </summary>
        protected string _GetNombreCuentaVariacionExistencias()
        {
            string retVal = string.Empty;
            DataTable ldtTemp = new DataTable();
            string query = string.Empty;
            // Uses the nivelSeleccionado member. Between level 4 and full account length, only the
            // first 4 digits are matched, and the name comes from Nivel4.
            if ((nivelSeleccionado > 4) && (nivelSeleccionado < numDigitosCuenta))
            {
                query = "SELECT NOMBRE FROM " + DB.SQLDatabase("Gestion", "Nivel4") + " WHERE " +
                        String.Format("LEFT(CODIGO,{0}) = LEFT({1},{0})", 4, _LiteralSql(cuentaVariacionExistencias));
            }
            else
            {
                query = "SELECT NOMBRE FROM " + DB.SQLDatabase("Gestion", _GetTablaDeTrabajo(nivelSeleccionado)) + " WHERE " +
                        String.Format("LEFT(CODIGO,{0}) = LEFT({1},{0})", numDigitosDeTrabajo, _LiteralSql(cuentaVariacionExistencias));
            }
            DB.SQLExec(query, ref ldtTemp);
            if ((ldtTemp != null) && (ldtTemp.Rows != null) && (ldtTemp.Rows.Count == 1))
            {
                retVal = ldtTemp.Rows[0][0].ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Returns the name of cuenta at the given level and prefix length, or an empty string
        /// unless exactly one row matches.
        /// </summary>
        protected string _GetNombreCuenta(string cuenta, int nivelCuenta, int digitosDeTrabajo)
        {
            string retVal = string.Empty;
            DataTable ldtTemp = new DataTable();
            string query = string.Empty;
            // This branch tests the nivelSeleccionado member, not nivelCuenta. When it holds,
            // nivelCuenta and digitosDeTrabajo are ignored and Nivel4 is searched by 4 digits.
            if ((nivelSeleccionado > 4) && (nivelSeleccionado < numDigitosCuenta))
            {
                query = "SELECT NOMBRE FROM " + DB.SQLDatabase("Gestion", "Nivel4") + " WHERE " +
                        String.Format("LEFT(CODIGO,{0}) = LEFT({1},{0})", 4, _LiteralSql(cuenta));
            }
            else
            {
                query = "SELECT NOMBRE FROM " + DB.SQLDatabase("Gestion", _GetTablaDeTrabajo(nivelCuenta)) + " WHERE " +
                        String.Format("LEFT(CODIGO,{0}) = LEFT({1},{0})", digitosDeTrabajo, _LiteralSql(cuenta));
            }
            DB.SQLExec(query, ref ldtTemp);
            if ((ldtTemp != null) && (ldtTemp.Rows != null) && (ldtTemp.Rows.Count == 1))
            {
                retVal = ldtTemp.Rows[0][0].ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Wraps the value in single quotes and doubles any inner quote, so O'Neil becomes
        /// 'O''Neil'; a null value becomes ''.
        /// </summary>
        private static string _LiteralSql(string valor)
        {
            return "'" + (valor ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Levels 1 to 4 map to their configured digit counts. Any other value is returned
        /// unchanged, because in both default branches digitos ends up equal to nivelSeleccionado.
        /// </summary>
        protected int _GetNumDigitosDeTrabajo(int nivelSeleccionado)
        {
            int digitos = -1;
            switch (nivelSeleccionado)
            {
                case 1:
                    digitos = numDigitosNivel1;
                    break;
                case 2:
                    digitos = numDigitosNivel2;
                    break;
                case 3:
                    digitos = numDigitosNivel3;
                    break;
                case 4:
                    digitos = numDigitosNivel4;
                    break;
                // For example, 6 gives 6 whether or not it equals numDigitosCuenta; the initial -1
                // is never returned.
                default:
                    if (nivelSeleccionado == numDigitosCuenta)
                    {
                        digitos = numDigitosCuenta;
                    }
                    else
                    {
                        digitos = nivelSeleccionado;
                    }
                    break;
            }
            return digitos;
        }

        /// <summary>
        /// Only 1 to 4 select a level table; any other value, including 0, negatives or a full
        /// account length, selects Cuentas.
        /// </summary>
        protected string _GetTablaDeTrabajo(int nivelSeleccionado)
        {
            string tabla = string.Empty;
            switch (nivelSeleccionado)
            {
                case 1:
                    tabla = "Nivel1";
                    break;
                case 2:
                    tabla = "Nivel2";
                    break;
                case 3:
                    tabla = "Nivel3";
                    break;
                case 4:
                    tabla = "Nivel4";
                    break;
                default:
                    tabla = "Cuentas";
                    break;
            }
            return tabla;
        }

        /// <summary>
        /// Builds the WHERE clause in _cWhere from the company condition plus one fragment for each
        /// account or level filter.
        /// </summary>
        private void BuildFilterExpression()
        {
            string filtro = string.Empty;

            // The company condition opens the clause, so each later fragment can simply be
            // appended.
            filtro += " WHERE " + EW_GLOBAL._Consolida("A.Empresa");
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "A", "cuenta");
            // Level filters compare the leading digits of A.CUENTA, cut to each level's configured
            // length; the alias is already inside the expression, so an empty alias is passed.
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel1, "", string.Format("LEFT(A.CUENTA, {0})", numDigitosNivel1));
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel2, "", string.Format("LEFT(A.CUENTA, {0})", numDigitosNivel2));
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel3, "", string.Format("LEFT(A.CUENTA, {0})", numDigitosNivel3));
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel4, "", string.Format("LEFT(A.CUENTA, {0})", numDigitosNivel4));
            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.NivelVariable, "", string.Format("LEFT(A.CUENTA, {0})", numDigitosNivelVariable));

            _cWhere = filtro;
        }

        /// <summary>
        /// Appends a "date up to" condition to tcFiltroFechaMaxima. The upper date comes from the
        /// first filter key present in this order: FechaHasta, FechaUnico, FechaLista. With none of
        /// them, the period end is used.
        /// </summary>
        private void recuperarFiltroFechaMaxima(ref string tcFiltroFechaMaxima, string tcAliasTabla = "", string tcNombreCampo = "fecha")
        {
            // The dictionary holds a DateTime for FechaHasta or FechaUnico, but a formatted string
            // in the other two cases; _Filtro_Fecha receives either type.
            var ldFechaAFiltrar = new Dictionary<string, object>();
            if (_Filtros.ContainsKey("FechaHasta"))
            {
                // DateTime.Parse uses the current culture, and a malformed value throws
                // FormatException here, which is not caught.
                ldFechaAFiltrar.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaHasta"])));
            }
            else if (_Filtros.ContainsKey("FechaUnico"))
            {
                ldFechaAFiltrar.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaUnico"])));
            }
            else if (_Filtros.ContainsKey("FechaLista"))
            {
                // The latest date in the list is kept. An empty list leaves DateTime.MinValue,
                // which then becomes the upper bound.
                var ldtFechaMax = DateTime.MinValue;
                var loListaFechasFiltradas = (List<string>)_Filtros["FechaLista"];
                foreach (var ldstrFecha in loListaFechasFiltradas)
                {
                    var ldtActual = DateTime.Parse(ldstrFecha);
                    if (ldtActual > ldtFechaMax)
                    {
                        ldtFechaMax = ldtActual;
                    }
                }

                ldFechaAFiltrar.Add("FechaHasta", ldtFechaMax.ToString(EW_GLOBAL._CustomFormatDate));
            }
            else
            {
                // Falls back to the period end held in the global variable wd_periodofin.
                var ldtPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

                if (_Filtros.ContainsKey("EjercicioLista"))
                {
                    var listaEjercicio = (List<string>)_Filtros["EjercicioLista"];
                    // Only a single selected fiscal year moves the period end into that year; zero
                    // or several years keep it unchanged.
                    if (listaEjercicio.Count() == 1)
                    {
                        // Day and month are not zero-padded, which matches the "d/M/yyyy" pattern;
                        // the year text must have four digits.
                        var fechaConEjercicioFiltrado = ldtPeriodoFin.Day.ToString() + "/" + ldtPeriodoFin.Month.ToString() + "/" + listaEjercicio[0];
                        try
                        {
                            ldtPeriodoFin = DateTime.ParseExact(fechaConEjercicioFiltrado, "d/M/yyyy", CultureInfo.InvariantCulture);
                        }
                        catch (System.FormatException)
                        {
                            // An impossible date, such as 29 February in a non-leap year, or a
                            // non-numeric year ends up as DateTime.MinValue rather than an
                            // exception.
                            ldtPeriodoFin = DateTime.MinValue;
                        }
                    }
                }

                ldFechaAFiltrar.Add("FechaHasta", ldtPeriodoFin.ToString(EW_GLOBAL._CustomFormatDate));
            }

            // The condition is appended to the caller's string with no joining operator, so any
            // connector must come from the string that is already there.
            tcFiltroFechaMaxima = tcFiltroFechaMaxima
                                    + _Filtro_Fecha(ldFechaAFiltrar, _Tipo_Filtro_Fecha.Fecha, tcAliasTabla, tcNombreCampo, _Operador_Condicional.None);
        }
    }
}
