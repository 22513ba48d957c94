/*
 * Computes the parts of a customer's credit risk. It builds SQL filter fragments for client and
 * currency, queries pending, unposted and bank-negotiated invoices through DB.SQLExec, and checks
 * each row's date windows to decide whether a document still counts as risk. Client filters come
 * from CrearFiltroCliente, which falls back to _AcotacionCliente for ranges, and currency filters
 * come from CrearFiltroDivisa; any non-empty fragment starts with AND and is appended to a WHERE
 * clause. The three invoice queries share one last step: with format "A", which is the default
 * when empty, rows are summed per client and currency into a table that also carries Total and
 * TotalDiv.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.empresa;
using brinoria.functions;

namespace brinoria.cliente.Clases
{
    public partial class clsLimiteCredito : IDisposable
    {
        /// <summary>
        /// Returns an AND fragment on a.Cliente, or an empty string when both bounds are blank. The
        /// fragment names alias a whatever alias the caller uses. Both bounds give an inclusive
        /// range. Only one bound gives an equality, so Ini "C1" with a blank Final gives " AND
        /// a.Cliente = 'C1' ". A null argument throws on Trim.
        /// </summary>
        public string _AcotacionCliente(string cClienteIni, string cClienteFinal)
        {
            string cCliente = string.Empty;
            // Single quotes are doubled before the values are put inside the quoted SQL literals.
            cClienteIni = cClienteIni.Trim().Replace("'", "''");
            cClienteFinal = cClienteFinal.Trim().Replace("'", "''");

            if (!string.IsNullOrEmpty(cClienteIni))
            {
                if (!string.IsNullOrEmpty(cClienteFinal))
                {
                    cCliente = " AND a.Cliente >= '" + cClienteIni + "' AND a.Cliente <= '" + cClienteFinal + "' ";
                }
                else
                {
                    cCliente = " AND a.Cliente = '" + cClienteIni + "' ";
                }
            }
            else if (!string.IsNullOrEmpty(cClienteFinal))
            {
                cCliente = " AND a.Cliente = '" + cClienteFinal + "' ";
            }
            return cCliente;
        }
        //metodo de calculo de riesgo por fechas
        protected bool _EvaluarRiesgoFecha(DataRow dRow, DateTime dFechaIni, DateTime dFechaFin)
        {
            bool lRetorno = false;

            if (dRow != null)
            {
                // The test window runs from the due date, or from the collection date, to that
                // date plus dias_riesgo. A null cobro falls back to Vencim.
                var vencim = Convert.ToDateTime(dRow["Vencim"]);
                DateTime cobro;
                if (dRow["cobro"] == DBNull.Value)
                {
                    cobro = Convert.ToDateTime(dRow["Vencim"]);
                }
                else
                {
                    cobro = Convert.ToDateTime(dRow["cobro"]);
                }
                // Both window ends are computed from the dates before any fechades adjustment
                // below, so moving the start does not move the end. Convert.ToInt16 throws if
                // dias_riesgo exceeds 32767.
                var fechaFinEfecto = cobro.AddDays(Convert.ToInt16(dRow["dias_riesgo"]));
                var fechaFinVencim = vencim.AddDays(Convert.ToInt16(dRow["dias_riesgo"]));
                DateTime fechades;
                // A null or MinValue fechades is treated as absent. Otherwise the window starts
                // are replaced by _MinDate of fechades and each date.
                if (dRow.IsNull("fechades") || Convert.ToDateTime(dRow["fechades"]) == DateTime.MinValue)
                {
                    fechades = DateTime.MinValue;
                }
                else
                {
                    fechades = Convert.ToDateTime(dRow["fechades"]);
                    cobro = _MinDate(fechades, cobro);
                    vencim = _MinDate(fechades, vencim);
                }
                // With zero risk days the row stays active only while Asiento is false. Any other
                // day count keeps it active.
                var lControlActivo = Convert.ToInt32(dRow["dias_riesgo"]) == 0 ? !Convert.ToBoolean(dRow["Asiento"]) : true;

                // Each document kind is tested in two directions: either end of the query range
                // falls inside the window, or either end of the window falls inside the query
                // range. Together the two tests detect an overlap. For example, a range of 1–31
                // March and vencim 20 Feb with 15 days gives a window ending 7 March, which
                // contains 1 March, so the row is at risk. The first match returns true.
                if (Convert.ToInt32(dRow["Remesa"]) != 0)
                {
                    if (_between(dFechaIni, vencim, fechaFinVencim) || _between(dFechaFin, vencim, fechaFinVencim))
                    {
                        lRetorno = true;
                        return lRetorno;
                    }
                }
                if (Convert.ToInt32(dRow["Remesa"]) != 0)
                {
                    if (_between(vencim, dFechaIni, dFechaFin) || _between(fechaFinVencim, dFechaIni, dFechaFin))
                    {
                        lRetorno = true;
                        return lRetorno;
                    }
                }
                // A non-empty Pagare means the window is tested from cobro rather than from the
                // due date.
                if (!string.IsNullOrEmpty(dRow["Pagare"].ToString()))
                {
                    if (_between(dFechaIni, cobro, fechaFinEfecto) || _between(dFechaFin, cobro, fechaFinEfecto))
                    {
                        lRetorno = true;
                        return lRetorno;
                    }
                }
                if (!string.IsNullOrEmpty(dRow["Pagare"].ToString()))
                {
                    if (_between(cobro, dFechaIni, dFechaFin) || _between(fechaFinEfecto, dFechaIni, dFechaFin))
                    {
                        lRetorno = true;
                        return lRetorno;
                    }
                }
                // Any row not already matched still counts when lControlActivo holds and its cobro
                // window overlaps the range.
                if (lControlActivo)
                {
                    if (_between(dFechaIni, cobro, fechaFinEfecto) || _between(dFechaFin, cobro, fechaFinEfecto))
                    {
                        lRetorno = true;
                        return lRetorno;
                    }
                }
                if (lControlActivo)
                {
                    if (_between(cobro, dFechaIni, dFechaFin) || _between(fechaFinEfecto, dFechaIni, dFechaFin))
                    {
                        lRetorno = true;
                    }
                }
            }
            return lRetorno;
        }
        //Efectos impagados
        public DataTable _EfectosImpagados(string cCliente, string cDivisa, string cClienteIni, string cClienteFinal, bool lActivadoMultiDivisa)
        {
            // The client code keeps everything after its first four characters, and "4315"
            // replaces those four. So "43000123" becomes "43150123", whose ledger balance is
            // returned. A code shorter than four characters makes Substring throw.
            string cCuentaCliente = "4315";
            cCliente = cCliente.Trim();
            decimal nSaldoCta = 0.0M;
            DataTable dtDevuelve = _CrearDTEfectosImpagados();

            if (!string.IsNullOrEmpty(cCliente))
            {
                cCliente = cCuentaCliente + cCliente.Substring(4);
                nSaldoCta = brinoria.contabilidad.Cuenta.GetSaldoCuenta(cCliente);
            }
            // Exactly one row is always returned. Its total is 0 when no client is given.
            DataRow dRow = dtDevuelve.NewRow();
            dRow["total"] = nSaldoCta;
            dtDevuelve.Rows.Add(dRow);

            return dtDevuelve;
        }
        private string CrearFiltroDivisa(string alias, string divisa, bool lActivadoMultiDivisa)
        {
            // The caller's flag is passed through _VerificarActivadoMultidiva, and the result
            // decides the blank-currency case.
            lActivadoMultiDivisa = _VerificarActivadoMultidiva(lActivadoMultiDivisa);

            // A blank currency filters on _lcMoneda only when multi-currency is active; otherwise
            // it adds no filter. A given currency is always filtered, with its quotes doubled.
            if (string.IsNullOrEmpty(divisa.Trim()))
            {
                divisa = " AND " + alias + ".Divisa= '" + _lcMoneda + "' ";
                divisa = lActivadoMultiDivisa ? divisa : string.Empty;
            }
            else
            {
                divisa = " AND " + alias + ".Divisa= '" + divisa.Replace("'", "''") + "' ";
            }
            return divisa;
        }
        private string CrearFiltroCliente(string alias, string cliente, string clienteIni, string clienteFinal)
        {
            // A specific client uses the given alias. A blank one falls back to the range built by
            // _AcotacionCliente.
            if (string.IsNullOrEmpty(cliente.Trim()))
            {
                cliente = _AcotacionCliente(clienteIni, clienteFinal);
            }
            else
            {
                cliente = " AND " + alias + ".Cliente = '" + cliente.Replace("'", "''") + "' ";
            }
            return cliente;
        }
        //metodo de calculo de riesgo por fechas en servidor
        protected bool _EvaluarRiesgoFechaServidor(DataRow row)
        {
            // Each check compares against _dFechaSistema rather than a caller range, and the first
            // branch that applies decides the result.
            bool lRetorno = false;

            if (row != null)
            {
                DateTime cobro;
                DateTime vencim;
               
                string pagare = row["Pagare"].ToString().Trim();
                int dias = Convert.ToInt32(row["dias_riesgo"]);

                // For a remitted document with both cobro and fechades filled, the window is
                // [vencim, vencim + dias]. For example, vencim 10 June with 5 days is still at
                // risk on 12 June.
                if (Convert.ToInt32(row["Remesa"]) != 0 && !row.IsNull("cobro") && !string.IsNullOrEmpty(row["cobro"].ToString()) && !row.IsNull("fechades") && !string.IsNullOrEmpty(row["fechades"].ToString()))
                {
                    vencim = Convert.ToDateTime(row["vencim"]);
                    lRetorno = _between(_dFechaSistema, vencim, vencim.AddDays(dias));
                    return lRetorno;
                }
                // For a remitted document with cobro but no fechades, the window starts at cobro
                // instead.
                if (Convert.ToInt32(row["Remesa"]) != 0 && !row.IsNull("cobro") && !string.IsNullOrEmpty(row["cobro"].ToString()))
                {
                    if (row.IsNull("fechades") || string.IsNullOrEmpty(row["fechades"].ToString()))
                    {
                        cobro = Convert.ToDateTime(row["cobro"]);
                        lRetorno = _between(_dFechaSistema, cobro, cobro.AddDays(dias));
                        return lRetorno;
                    }

                }
                // A promissory note whose cobro value equals fechades while f_ingreso is MinValue
                // is not counted as risk.
                if (!string.IsNullOrEmpty(pagare) && !row.IsNull("cobro") && !string.IsNullOrEmpty(row["cobro"].ToString()) && !row.IsNull("fechades") && !string.IsNullOrEmpty(row["fechades"].ToString())
                    && row["cobro"].Equals(row["fechades"]) && DateTime.MinValue == Convert.ToDateTime(row["f_ingreso"]))
                {
                    lRetorno = false;
                    return lRetorno;
                }
                if (!string.IsNullOrEmpty(pagare) && !row.IsNull("cobro") && !string.IsNullOrEmpty(row["cobro"].ToString()) && !row.IsNull("fechades") && !string.IsNullOrEmpty(row["fechades"].ToString())
                    && (row["cobro"] == row["fechades"]) && DateTime.MinValue == Convert.ToDateTime(row["f_ingreso"]) && (row["f_ingreso"] == row["fechades"]))
                {
                    cobro = Convert.ToDateTime(row["cobro"]);
                    vencim = Convert.ToDateTime(row["vencim"]);
                    lRetorno = _between(_dFechaSistema, cobro, vencim.AddDays(Convert.ToInt32(row["dias_riesgo"])));
                    return lRetorno;
                }
                // A promissory note with cobro and no fechades is at risk from cobro until cobro +
                // dias.
                if (!string.IsNullOrEmpty(pagare) && !row.IsNull("cobro") && !string.IsNullOrEmpty(row["cobro"].ToString()))
                {
                    if (row.IsNull("fechades") || string.IsNullOrEmpty(row["fechades"].ToString()) || (!row.IsNull("fechades") && !string.IsNullOrEmpty(row["fechades"].ToString()) && row["cobro"] != row["fechades"]))
                    {
                        cobro = Convert.ToDateTime(row["cobro"]);
                        lRetorno = _between(_dFechaSistema, cobro, cobro.AddDays(dias));
                        return lRetorno;
                    }
                }

                // The fallback applies the same Asiento rule as lControlActivo and requires the
                // end of the window not to have passed. A null cobro here makes Convert.ToDateTime
                // fail.
                cobro = Convert.ToDateTime(row["cobro"]);
                lRetorno = (dias == 0 ? !Convert.ToBoolean(row["Asiento"]) : true) && cobro.AddDays(dias) >= _dFechaSistema;
            }
            return lRetorno;
        }
        //Facturas pendientes de cobros
        public DataTable _FacturasPendientesCobros(
                            string tcCliente, 
                            string tcDivisa, 
                            string tcFormatoDatos,
                            string tcClienteIni,
                            string tcClienteFinal,
                            bool tlActivadoMultiDivisa)
        {
            DataTable dtDevuelve = new DataTable();

            // Both filters use alias a, matching the Previ_cl table in the FROM clause below.
            tcCliente = CrearFiltroCliente("a", tcCliente, tcClienteIni, tcClienteFinal);
            if (string.IsNullOrEmpty(tcFormatoDatos))
            {
                tcFormatoDatos = "A";
            }
            tcDivisa = CrearFiltroDivisa("a", tcDivisa, tlActivadoMultiDivisa);

            string cSQL = "Select a.Cliente, a.Divisa, a.Empresa, a.Factura, a.Factura as Numero, a.vencim, a.vencim2, a.cobro, a.asiento, a.emision as fecha, ";
            // For rows with Periodo up to 2001 and Divisa '034', Importe is divided by 166.386 in
            // SQL. All other rows keep the stored amount.
            cSQL += DB.SQLIif("a.Periodo<=2001 AND a.Divisa='034'", "a.Importe/166.386", "a.Importe") + " as Importe, ";
            cSQL += "a.ImporteDiv, a.Orden, a.Periodo, a.fechades ";
            string cFrom = "From " + DB.SQLDatabase("Comunes", "Previ_cl") + " a ";

            string cWhere = " Where " + _Empresa._Consolida("a.Empresa",false,false,"") + " ";
                // Only invoices with no bank, remittance or promissory note, not unpaid and not
                // yet posted are kept.
                cWhere += "And a.Banco='' And a.Remesa='' And a.Pagare='' And a.Impagado=0 And a.Asiento='false' ";
                cWhere += tcCliente + tcDivisa;

            DB.SQLExec(cSQL + " " + cFrom + " " + cWhere, ref dtDevuelve);

            // Grouping by client and currency sums the amounts. For example, two C1 rows of 100
            // and 50 become one row with Importe and Total of 150. Field<decimal> throws if any
            // amount is null. The result keeps the query's schema, but only cliente, divisa and
            // the amounts are filled.
            if (tcFormatoDatos == "A")
            {
                var result = dtDevuelve.AsEnumerable()
                            .Select(lorow => new { lorow, cliente = lorow.Field<string>("cliente") })
                            .Select(a => new { a, divisa = a.lorow.Field<string>("divisa") })
                            .GroupBy(a => new { lrCliente = a.a.cliente, lrDivisa = a.divisa }, a => a.a.lorow)
                            .Select(logrp => new
                            {
                                cliente = logrp.Key.lrCliente,
                                divisa = logrp.Key.lrDivisa,
                                Importe = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
                            });

                
                var tempTotales = new DataTable();
                tempTotales = dtDevuelve.Clone();
                tempTotales.Columns.Add(new DataColumn("Total", typeof(decimal)));
                tempTotales.Columns.Add(new DataColumn("TotalDiv", typeof(decimal)));


                foreach (var tot in result)
                {
                    var row = tempTotales.NewRow();
                    row["cliente"] = tot.cliente;
                    row["divisa"] = tot.divisa;
                    row["Importe"] = tot.Importe;
                    row["Total"] = row["Importe"];
                    row["ImporteDiv"] = tot.ImporteDiv;
                    row["TotalDiv"] = row["ImporteDiv"];
                    tempTotales.Rows.Add(row);
                }
                // The raw query table is disposed and replaced. Other format codes return the raw
                // rows without totals.
                FUNCTIONS._DisposeDatatable(dtDevuelve);
                dtDevuelve = tempTotales;
            }
            return dtDevuelve;
        }
        //Facturas pendientes de contabilizar
        public DataTable _FacturasPendientesContabilizar(
                                string tcCliente,
                                string tcDivisa, 
                                string tcFormatoDatos,
                                string tcClienteIni,
                                string tcClienteFinal,
                                bool tlActivadoMultiDivisa)
        {
            DataTable dtDevuelve = new DataTable();

            // Client and currency are filtered on alias b, the delivery note table. The invoice
            // itself is only required to have a number.
            tcCliente = CrearFiltroCliente("b", tcCliente, tcClienteIni, tcClienteFinal);
            if (string.IsNullOrEmpty(tcFormatoDatos))
            {
                tcFormatoDatos = "A";
            }
            // This currency filter is appended to the query on the delivery note alias.
            tcDivisa = CrearFiltroDivisa("b", tcDivisa, tlActivadoMultiDivisa);

            // Each invoice joins to every delivery note it covers. So the query groups by invoice
            // number and takes MAX of the per-invoice totals and date, which keeps those totals
            // from being multiplied by the note count. serie is the first two characters of the
            // number, and numero is the next eight.
            string cSQL = "select b.Cliente, b.Divisa, b.Empresa, substring(a.Numero, 1, 2) AS serie, substring(a.Numero, 3, 8) AS numero, a.numero as Factura, max(b.FECHA_FAC) as FECHA, MAX(a.TOTALDOC) as Importe, max(a.TOTALDIV) as ImporteDiv from " +
                    " " + DB.SQLDatabase("GESTION", "C_FACTUVEN") + " a inner join " +
                    " " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " b on a.EMPRESA = b.EMPRESA and a.NUMERO = b.FACTURA where " +
                    " " + _Empresa._Consolida("a.Empresa", false, false, "") + " and a.numero != ''  and b.ASI = '' " + tcCliente + tcDivisa +
                    " group by a.numero, b.empresa, b.cliente, b.divisa  order by a.numero ";

            DB.SQLExec(cSQL, ref dtDevuelve);

            // The same client and currency totalling as for pending collections is used.
            if (tcFormatoDatos == "A")
            {
                var result = dtDevuelve.AsEnumerable()
                            .Select(lorow => new { lorow, cliente = lorow.Field<string>("cliente") })
                            .Select(a => new { a, divisa = a.lorow.Field<string>("divisa") })
                            .GroupBy(a => new { lrCliente = a.a.cliente, lrDivisa = a.divisa }, a => a.a.lorow)
                            .Select(logrp => new
                            {
                                cliente = logrp.Key.lrCliente,
                                divisa = logrp.Key.lrDivisa,
                                Importe = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
                            });

                var tempTotales = new DataTable();
                tempTotales = dtDevuelve.Clone();
                tempTotales.Columns.Add(new DataColumn("Total", typeof(decimal)));
                tempTotales.Columns.Add(new DataColumn("TotalDiv", typeof(decimal)));


                foreach (var tot in result)
                {
                    var row = tempTotales.NewRow();
                    row["cliente"] = tot.cliente;
                    row["divisa"] = tot.divisa;
                    row["Importe"] = tot.Importe;
                    row["Total"] = row["Importe"];
                    row["ImporteDiv"] = tot.ImporteDiv;
                    row["TotalDiv"] = row["ImporteDiv"];
                    tempTotales.Rows.Add(row);
                }
                FUNCTIONS._DisposeDatatable(dtDevuelve);
                dtDevuelve = tempTotales;
            }
            return dtDevuelve;
        }
        //Facturas en negociación cobros
        public DataTable _FacturasNegociacionCobros(string cCliente, 
                                            string cDivisa, 
                                            string cFormatoDatos,
                                            string cClienteIni,
                                            string cClienteFinal,
                                            bool lActivadoMultiDivisa)
        {
            // Runs before the rows are checked against _dFechaSistema.
            ActualizarFechaSistema();
            cCliente = CrearFiltroCliente("a", cCliente, cClienteIni, cClienteFinal);
                if(string.IsNullOrEmpty(cFormatoDatos)) {
                    cFormatoDatos = "A";
            }
            cDivisa = CrearFiltroDivisa("a", cDivisa, lActivadoMultiDivisa);

            DataTable dtDevuelve, dt;
            // The fragment from _getDiasRiesgo is appended with no separator after pc.asiefedesc.
            // _EvaluarRiesgoFechaServidor later reads a dias_riesgo column that none of the listed
            // columns supplies.
            string cDiasRiesgo = _getDiasRiesgo("a");
            #region "SQL"
            string cSQL = "Select  a.Periodo, a.Cliente, a.Divisa, a.Empresa, a.Factura, a.siiframod as fraexped, a.referencia as referencia, ";
            cSQL += "a.Factura as Numero, a.vencim, a.vencim2, a.cobro, a.asiento, a.f_pago, ";
            cSQL += DB.SQLIif("a.Periodo <= 2001 AND a.Divisa= '034'", "a.Importe/166.386", "a.Importe") + "  as Importe,  ";
            cSQL += "a.ImporteDiv as ImporteDiv, a.Orden, a.Emision, a.Impagado, a.Pendiente, a.emision as fecha, a.Periodo, ";
            cSQL += "a.Remesa, a.Pagare, a.fechades, a.Banco, c.nombre as nombanc, ";
            cSQL += "pc.f_ingreso as f_ingreso, ";
            cSQL += "pc.asiento as asipagare, pc.asiefecob, pc.asiefedesc ";
            cSQL += cDiasRiesgo;
            string cFROM = " FROM (( " + DB.SQLDatabase("Comunes", "Previ_cl") + " a Left Join " + DB.SQLDatabase("Gestion", "Cuentas") + " c ON a.banco = c.codigo) ";
            cFROM += " Left Join " + DB.SQLDatabase("Gestion", "Pagare_c") + " pc ON a.Empresa=pc.Empresa And a.Cliente = pc.Cliente And a.pagare = pc.Pagare) ";

            // The FPag join, under alias b, is added only when _lFPagDias is set.
            if (_lFPagDias)
            {
                cFROM += " Left Join " + DB.SQLDatabase("Gestion", "FPag") + " b ON a.F_Pago = b.Codigo ";
            }

            string cWHERE = " Where " + _Empresa._Consolida("a.Empresa",false,false,"") + " ";
            cWHERE += " AND a.Banco <>'' ";
            // Banks whose first three characters match _lcCaja are excluded. _lcCaja needs at
            // least three characters or Substring throws.
            cWHERE += " AND LEFT(a.Banco, 3) <> '" + _lcCaja.Substring(0, 3) + "' ";
            cWHERE += " AND a.Refundir = '' ";
            cWHERE += " AND a.Impagado = 0 ";
            cWHERE += " AND not a.cobro is null and not a.cobro is null ";
            cWHERE += cCliente + cDivisa;

            string cORDER = "";
            string cGROUP = "";
            #endregion
            cSQL = cSQL + " " + cFROM + " " + cWHERE + " " + cORDER + " " + cGROUP;
            dtDevuelve = new DataTable();
            dt = new DataTable();

            if (DB.SQLExec(cSQL, ref dt))
            {
                // The tipo column is added before Clone, so the filtered table carries it too.
                dt.Columns.Add("tipo");
                dtDevuelve = dt.Clone();
                foreach (DataRow row in dt.Rows)
                {
                    // A filled Vencim2 overrides Vencim on the row before the limit date is
                    // homogenised and the risk is checked.
                    if (!row.IsNull("Vencim2") && !string.IsNullOrEmpty(row["Vencim2"].ToString()))
                    {
                        row["Vencim"] = row["Vencim2"];
                    }
                    _HomegenizarFechaLimite(row);

                    if (_EvaluarRiesgoFechaServidor(row))
                    {
                        // Every row kept here is marked tipo 4. Rows that fail the date check are
                        // dropped.
                        row["tipo"] = 4;
                        dtDevuelve.ImportRow(row);
                    }
                }
            }

            // If the query failed, dtDevuelve stays a table with no columns. The grouped result is
            // then empty and holds only Total and TotalDiv.
            if (cFormatoDatos == "A")
            {
                var result = dtDevuelve.AsEnumerable()
                            .Select(lorow => new { lorow, cliente = lorow.Field<string>("cliente") })
                            .Select(a => new { a, divisa = a.lorow.Field<string>("divisa") })
                            .GroupBy(a => new { lrCliente = a.a.cliente, lrDivisa = a.divisa }, a => a.a.lorow)
                            .Select(logrp => new
                            {
                                cliente = logrp.Key.lrCliente,
                                divisa = logrp.Key.lrDivisa,
                                Importe = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
                            });


                var tempTotales = new DataTable();
                tempTotales = dtDevuelve.Clone();
                tempTotales.Columns.Add(new DataColumn("Total", typeof(decimal)));
                tempTotales.Columns.Add(new DataColumn("TotalDiv", typeof(decimal)));


                foreach (var tot in result)
                {
                    var row = tempTotales.NewRow();
                    row["cliente"] = tot.cliente;
                    row["divisa"] = tot.divisa;
                    row["Importe"] = tot.Importe;
                    row["Total"] = row["Importe"];
                    row["ImporteDiv"] = tot.ImporteDiv;
                    row["TotalDiv"] = row["ImporteDiv"];
                    tempTotales.Rows.Add(row);
                }
                FUNCTIONS._DisposeDatatable(dtDevuelve);
                dtDevuelve = tempTotales;
            }
            // The intermediate query table is always disposed; dtDevuelve is returned to the
            // caller.
            FUNCTIONS._DisposeDatatable(dt);
            return dtDevuelve;
        }
    }
}
