/*
 * Builds cliente risk listings from SQL run through the DB helper. _PrevisionesImpagadas reads
 * previsiones with Impagado > 0 and Impago='S', records their count in _NumImpagos, then regroups
 * them in memory and swaps the caller's table for the result. _RiesgoBancario reads previsiones
 * with Impagado = 0, passes them through _HomegenizarFechaLimite and _PrevisionesEnRiesgo, and
 * keeps only rows whose enRiesgo is true. It then matches pagarés against a second query on
 * Pagare_C to fill the table from _CrearDTRiegoBancario. _Values and _Sumar set and add to the
 * _iTotalEmpresa/_iTotalDivisa pair, and _getDiasRiesgo builds the dias_riesgo column from
 * _iDiasRiesgo and _lFPagDias.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.functions;
using brinoria.images;
using System.Windows.Forms;


namespace brinoria.cliente.Clases
{
    public partial class clsLimiteCredito : IDisposable
    {
        /// <summary>
        /// Replaces curPrevisiones with unpaid previsiones regrouped in memory. Format "A" gives
        /// one row per cliente and divisa with Importe, ImporteDiv, Total and TotalDiv filled. Any
        /// other format gives one row per detail key. Because the table is passed by ref, the
        /// caller's reference points to a new table afterwards, and the table it held before the
        /// query is disposed.
        /// </summary>
        public void _PrevisionesImpagadas
            (ref DataTable curPrevisiones,
            string cCliente,
            String cDivisa,
            string cFormatoDatos,
            string cClienteIni,
            string cClienteFinal,
            bool lActivadoMultiDivisa
            )
        {
            System.Data.DataTable curPrevisionesARetornar = new System.Data.DataTable();
            // cCliente is overwritten with the SQL fragment built for alias "a" and the client
            // range. The Where clause splices it in right after the empresa consolidation clause.
            cCliente = CrearFiltroCliente("a", cCliente, cClienteIni, cClienteFinal);
            // A null or empty format falls back to "A", so only a non-empty value other than "A"
            // selects the detailed branch.
            if (string.IsNullOrEmpty(cFormatoDatos))
                cFormatoDatos = "A";
            cDivisa = this.CrearFiltroDivisa("a", cDivisa, lActivadoMultiDivisa);

            string cSql1 = "Select a.Cliente, a.Divisa, a.Empresa, a.emision as fecha, a.factura, a.orden, a.vencim, a.periodo, a.Impagado,  a.banco, b.nombre as nombanc, ";
            // Importe is divided by 166.386 only when Periodo <= 2001 and Divisa is '034'. For
            // example, a row with Importe 1663.86 and Periodo 2001 contributes 10.00, while the
            // same row with Periodo 2002 contributes 1663.86.
            cSql1 += "SUM(" + DB.SQLIif("a.Periodo<=2001 AND a.Divisa='034'", "a.Importe/166.386", "a.Importe") + ") as Importe, ";
            cSql1 += "SUM(a.ImporteDiv) as ImporteDiv";
            // The left join keeps previsiones whose banco has no Cuentas entry, so nombanc can
            // come back null.
            string cSql2 = string.Format("From ({0} a Left Join {1} b ON a.banco=b.codigo)", DB.SQLDatabase("Comunes", "Previ_cl"), DB.SQLDatabase("Gestion", "Cuentas"));
            // Only previsiones with a positive Impagado that are also marked Impago='S' are read.
            string cSql3 = string.Format(" Where {0} {1} {2} And a.Impagado > 0 And a.Impago='S' ", _Empresa._Consolida("a.Empresa"), cCliente, cDivisa);
            string cSql4;
            // Every selected column that is not summed is listed here, so the SQL sums merge only
            // rows that match on all of them, Impagado included.
            string cSqlGroup1 = "Group By a.Cliente, a.Divisa, a.Empresa, a.emision, a.factura, a.orden, a.vencim, a.periodo, a.Impagado,  a.banco, b.nombre ";

            //La agrupación (GROUP BY) debe realizarse antes de la ordenación (ORDER BY), por lo que en las consultas con GROUP BY
            //no se utiliza la propiedad de ordenación del Query.
            cSql4 = "";
            // Everything below runs only if SQLExec reports success. Otherwise this method leaves
            // _NumImpagos unchanged.
            if (DB.SQLExec(cSql1 + " " + cSql2 + " " + cSql3 + " " + cSqlGroup1 + " " + cSql4, ref curPrevisiones))
            {
                // The count is taken from the SQL result before any regrouping, so in format "A"
                // it can exceed the number of rows returned.
                _NumImpagos = curPrevisiones.Rows.Count;

                if (cFormatoDatos == "A")
                {
                    //Rellenar la datatable con el sumatorio de Importe e Importe Divisa por Cliente y Divisa

                    curPrevisiones.Columns.Add(new DataColumn("Total", typeof(decimal)));
                    // Total and TotalDiv are added to the source table so that Clone copies them
                    // into the returned schema. Only format "A" gets these columns.
                    curPrevisiones.Columns.Add(new DataColumn("TotalDiv", typeof(decimal)));

                    // The chained selects only carry the row along with its cliente and divisa,
                    // and the group key is that pair. For example, three rows for one cliente and
                    // divisa with Importe 10, 20 and 5 become a single row with Importe 35.
                    var query = from rRow in curPrevisiones.AsEnumerable()
                                select new
                                {
                                    lorow = rRow,
                                    cliente = rRow.Field<string>("cliente")
                                }
                                into a
                                select new
                                {
                                    nlf = a,
                                    divisa = a.lorow.Field<string>("divisa")
                                }
                                into a
                                group a.nlf.lorow by new
                                {
                                    lrCliente = a.nlf.cliente,
                                    lrDivisa = a.divisa
                                } into logrp
                                select new
                                {
                                    logrp.Key.lrCliente,
                                    logrp.Key.lrDivisa,
                                    Importe = logrp.Sum(rImp => rImp.Field<Decimal>("Importe")),
                                    ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<Decimal>("ImporteDiv")),
                                };

                    // Clone copies the schema but no rows. Every column except cliente, divisa and
                    // the four amounts stays DBNull in the rows added below.
                    curPrevisionesARetornar = curPrevisiones.Clone();

                    foreach (var v in query)
                    {
                        DataRow row = curPrevisionesARetornar.NewRow();
                        row["cliente"] = v.lrCliente;
                        row["divisa"] = v.lrDivisa;
                        row["Importe"] = v.Importe;
                        row["ImporteDiv"] = v.ImporteDiv;
                        // Total and TotalDiv repeat the grouped Importe and ImporteDiv.
                        row["Total"] = v.Importe;
                        row["TotalDiv"] = v.ImporteDiv;

                        curPrevisionesARetornar.Rows.Add(row);
                    }
                    //Si todo correcto es necesario, liberar datatable origen para recolección de basura
                    FUNCTIONS._DisposeDatatable(curPrevisiones);
                    // The caller's reference is switched to the regrouped table only after the
                    // original has been disposed.
                    curPrevisiones = curPrevisionesARetornar;
                }
                else
                {
                    // Each select wraps the previous anonymous object in nlf and adds one more
                    // column. The result is a group key of cliente, divisa, empresa, fecha,
                    // factura, orden, periodo, vencim, banco and nombanc. Impagado is not in this
                    // key, unlike the SQL Group By, so rows that differ only in Impagado are
                    // summed together here.
                    var query = from rRow in curPrevisiones.AsEnumerable()
                                select new
                                {
                                    lorow = rRow,
                                    cliente = rRow.Field<string>("cliente")
                                }
                                into a
                                select new
                                {
                                    nlf = a,
                                    divisa = a.lorow.Field<string>("divisa")
                                }
                                into a
                                select new
                                {
                                    nlf = a,
                                    empresa = a.nlf.lorow.Field<string>("empresa")
                                }
                                into a
                                select new
                                {
                                    nlf = a,
                                    fecha = a.nlf.nlf.lorow.Field<DateTime>("fecha")
                                }
                                into a
                                select new
                                {
                                    nlf = a,
                                    factura = a.nlf.nlf.nlf.lorow.Field<string>("factura")
                                }
                                into a
                                select new
                                {
                                    nlf = a,
                                    orden = a.nlf.nlf.nlf.nlf.lorow.Field<int>("orden")
                                }
                                into a
                                select new
                                {
                                    nlf = a,
                                    periodo = a.nlf.nlf.nlf.nlf.nlf.lorow.Field<int>("periodo")
                                }
                                into a
                                select new
                                {
                                    nlf = a,
                                    vencim = a.nlf.nlf.nlf.nlf.nlf.nlf.lorow.Field<DateTime>("vencim")
                                }
                                into a
                                select new
                                {
                                    nlf = a,
                                    banco = a.nlf.nlf.nlf.nlf.nlf.nlf.nlf.lorow.Field<string>("banco")
                                }
                                into a
                                select new
                                {
                                    nlf = a,
                                    nomBanco = a.nlf.nlf.nlf.nlf.nlf.nlf.nlf.nlf.lorow.Field<string>("nombanc")
                                }
                                into a
                                group a.nlf.nlf.nlf.nlf.nlf.nlf.nlf.nlf.nlf.lorow by new
                                {
                                    lrCliente = a.nlf.nlf.nlf.nlf.nlf.nlf.nlf.nlf.nlf.cliente,
                                    lrDivisa = a.nlf.nlf.nlf.nlf.nlf.nlf.nlf.nlf.divisa,
                                    lrEmpresa = a.nlf.nlf.nlf.nlf.nlf.nlf.nlf.empresa,
                                    lrFecha = a.nlf.nlf.nlf.nlf.nlf.nlf.fecha,
                                    lrFactura = a.nlf.nlf.nlf.nlf.nlf.factura,
                                    lrOrden = a.nlf.nlf.nlf.nlf.orden,
                                    lrPeriodo = a.nlf.nlf.nlf.periodo,
                                    lrVencim = a.nlf.nlf.vencim,
                                    lrBanco = a.nlf.banco,
                                    lrNomBanco = a.nomBanco
                                } into logrp
                                select new
                                {
                                    logrp.Key.lrCliente,
                                    logrp.Key.lrDivisa,
                                    logrp.Key.lrEmpresa,
                                    logrp.Key.lrFactura,
                                    logrp.Key.lrFecha,
                                    logrp.Key.lrOrden,
                                    logrp.Key.lrPeriodo,
                                    logrp.Key.lrVencim,
                                    logrp.Key.lrBanco,
                                    logrp.Key.lrNomBanco,
                                    Importe = logrp.Sum(rImp => rImp.Field<Decimal>("Importe")),
                                    ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<Decimal>("ImporteDiv")),
                                };
                    // This branch does not add Total or TotalDiv, so the cloned schema has only
                    // the query's columns.
                    curPrevisionesARetornar = curPrevisiones.Clone();

                    foreach (var v in query)
                    {
                        DataRow row = curPrevisionesARetornar.NewRow();
                        row["cliente"] = v.lrCliente;
                        row["divisa"] = v.lrDivisa;
                        row["empresa"] = v.lrEmpresa;
                        row["factura"] = v.lrFactura;
                        row["fecha"] = v.lrFecha;
                        row["orden"] = v.lrOrden;
                        row["periodo"] = v.lrPeriodo;
                        row["vencim"] = v.lrVencim;
                        row["banco"] = v.lrBanco;
                        // DataTable column lookups ignore case when the name is unique, so
                        // "nomBanc" resolves to the nombanc column from the query.
                        row["nomBanc"] = v.lrNomBanco;
                        row["Importe"] = v.Importe;
                        row["ImporteDiv"] = v.ImporteDiv;

                        curPrevisionesARetornar.Rows.Add(row);

                    }

                    //Si todo correcto es necesario, liberar datatable origen para recolección de basura
                    FUNCTIONS._DisposeDatatable(curPrevisiones);
                    curPrevisiones = curPrevisionesARetornar;
                }
            }
        }

        /// <summary>
        /// Overwrites both running totals. _Sumar adds to the same pair, so whatever is set here is
        /// the base that later sums build on.
        /// </summary>
        protected void _Values(decimal iTotalEmpresa, decimal iTotalDivisa)
        {
            _iTotalEmpresa = iTotalEmpresa;
            _iTotalDivisa = iTotalDivisa;
        }

        /// <summary>
        /// Adds one empresa amount and one divisa amount to the totals that _Values last set.
        /// </summary>
        protected void _Sumar(decimal iEmpresa, decimal iDivisa)
        {
            _iTotalEmpresa += iEmpresa;
            _iTotalDivisa += iDivisa;
        }

        /// <summary>
        /// Obtiene una cadena con los días del plazo de riesgo (SELECT) ajustado a la BD
        /// </summary>
        /// <returns></returns>
        private String _getDiasRiesgo(string tcAlias = "a")
        {
            // The default risk days from _iDiasRiesgo are written into the SQL as a literal. For
            // example, 30 produces ", 30 as dias_riesgo ".
            string lcDiasImpagado = this._iDiasRiesgo.ToString();

            string lcDiasRiesgo = $", {lcDiasImpagado} as dias_riesgo ";

            if (_lFPagDias)
            {
                // When _lFPagDias is set, the days are chosen per row. An empty F_Pago uses the
                // default. Otherwise b.dias_riesgo is used, falling back to the default when it is
                // null. Only F_Pago takes tcAlias, so the calling query must alias its FPag join
                // as b.
                lcDiasRiesgo = "," + DB.SQLIif($" {tcAlias}.F_Pago='' ", lcDiasImpagado, DB.SQLNvl("b.dias_riesgo", lcDiasImpagado)) + " as dias_riesgo";
            }

            return lcDiasRiesgo;
        }

        /// <summary>
        /// Devuelve los efectos que están pendientes de pagar del cliente o clientes indicados, ordenados por Vencimiento
        /// </summary>
        /// <param name="dFechaIni">Fecha inicio</param>
        /// <param name="dFechaFin">Fecha fin</param>
        /// <param name="cClienteIni">Cliente inicial</param>
        /// <param name="cClienteFinal">Cliente final</param>
        /// <param name="cBancoIni">Banco inicial</param>
        /// <param name="cBancFin">Banco final</param>
        /// <param name="lRemesados">Indica si se deben el tipo de efectos</param>
        /// <param name="tcFiltroDivisa">Filtro para los registros de multi-divisas</param>
        /// <returns></returns>
        public DataTable _RiesgoBancario(DateTime dFechaIni, DateTime dFechaFin, string cClienteIni, string cClienteFinal, string cBancoIni, string cBancFin, bool lRemesados, bool lPagares, string tcFiltroDivisa = "")
        {
            // curCargos holds the pending previsiones, curPagareEfe the Pagare_C rows, and
            // curCargosARetornar the filtered copy of curCargos.
            DataTable curCargos = new DataTable();
            DataTable curCargosARetornar = new DataTable();
            System.Data.DataTable curPagareEfe = new System.Data.DataTable();
            string cSql1, cSql3, cSql4, cPagare, cOrderByFinal;
            bool lremesa, lpagare;

            DataRow[] rowDRs;
            // "p" matches the alias given to Previ_Cl below, and the FPag join below is aliased b,
            // as _getDiasRiesgo expects.
            string lcDiasRiesgo = this._getDiasRiesgo("p");

            // A null impagado or pendiente is read as the database's false value.
            cSql1 = "Select " + DB.SQLNvl("p.Impagado", DB.SQLFalse()) + " as impagado, " + DB.SQLNvl("p.Pendiente", DB.SQLFalse()) + " as pendiente, ";
            cSql1 += "p.Periodo, p.Empresa, p.Cliente, p.Orden, p.Factura, p.siiframod as fraexped, p.referencia as referencia, ";
            cSql1 += "p.Pagare, p.Emision, p.Vencim, p.Vencim2, p.Cobro, p.Fechades, ";
            cSql1 += "p.Remesa, p.Fecreme, p.asiento, p.banco, p.f_pago, ";
            // Applies the same periodo 2001 / divisa '034' division by 166.386 as the unpaid
            // query, but per row without summing.
            cSql1 += DB.SQLIif("p.Periodo <= 2001 AND p.Divisa= '034'", "p.Importe/166.386", "p.Importe") + "  as Importe,  ";
            cSql1 += " p.ImporteDiv AS divisa_importe, p.Cambio, ";
            cSql1 += " " + Divisa._ObtenerSqlDivisa("m", "divisa") + ", ";
            // origen is 'No' when impago is 'N' and 'Sí' otherwise.
            cSql1 = cSql1 + DB.SQLIif("p.impago ='N' ", "'No'", "'Sí'") + " as origen,";
            cSql1 = cSql1 + DB.SQLNvl("cu.nombre", "space(50)") + " AS nombanc, ";
            cSql1 = cSql1 + "pc.f_ingreso as f_ingreso, ";
            // enRiesgo is seeded here as the literal 'false'. The filter below keeps only rows
            // whose enRiesgo is true once _PrevisionesEnRiesgo has processed the table.
            cSql1 = cSql1 + $"c.nombre AS nomcli {lcDiasRiesgo} , 'false' as enRiesgo";

            // The inner joins to Clientes and Cuentas drop previsiones without a matching cliente
            // or banco. The left joins to Pagare_c, FPag and moneda keep rows that have no match.
            string cSql2 = $"From (((( {DB.SQLDatabase("Comunes", "Previ_Cl")} p Inner Join {DB.SQLDatabase("Gestion", "Clientes")} c ON p.Cliente=c.Codigo ) ";
            cSql2 = cSql2 + $"Inner Join {DB.SQLDatabase("Gestion", "Cuentas")} cu ON p.banco=cu.codigo) ";
            cSql2 = cSql2 + $"Left Join {DB.SQLDatabase("Gestion", "Pagare_c")}  pc ON p.Empresa=pc.Empresa And p.Cliente=pc.Cliente And p.Pagare = pc.Pagare) ";
            cSql2 = cSql2 + $"Left Join {DB.SQLDatabase("Gestion", "FPag")} b ON p.F_Pago=b.Codigo) ";
            cSql2 = cSql2 + $" left join {DB.SQLDatabase("GESTION", "moneda")} m ON p.divisa = m.codigo ";
            // Impagado = 0 selects pending effects, the opposite of the Impagado > 0 rows that
            // _PrevisionesImpagadas reads.
            string cSql3obligatorio = $" Where p.Impagado = 0 AND {_Empresa._Consolida("p.Empresa")} ";

            cSql3 = cSql3obligatorio;
            // The client range applies only when both ends are non-blank. For example, an initial
            // client of "0001" with a blank final client applies no client filter at all.
            if (!(String.IsNullOrWhiteSpace(cClienteIni)) && !(String.IsNullOrWhiteSpace(cClienteFinal)))
            {
                cSql3 = cSql3 + $" And p.Cliente >= {DB.SQLString(cClienteIni)} AND p.Cliente <= {DB.SQLString(cClienteFinal)} ";
            }
            if (!(String.IsNullOrWhiteSpace(cBancoIni)) && !(String.IsNullOrWhiteSpace(cBancFin)))
            {
                cSql3 = cSql3 + $" And p.Banco >= {DB.SQLString(cBancoIni)} AND p.Banco <= {DB.SQLString(cBancFin)} ";
            }

            // Payment forms flagged as Efectivo are excluded. Rows with no FPag match have a null
            // Efectivo and are kept.
            cSql3 = cSql3 + " AND (b.Efectivo is null OR b.Efectivo = 0  ) ";
            // The currency filter is appended as given, so it must be empty or begin with its own
            // AND.
            cSql3 += tcFiltroDivisa;

            cOrderByFinal = "Order By p.Vencim";
            // When both flags are set, the remesados condition and its Vencim2 ordering take
            // precedence over pagarés.
            if (lRemesados)
            {
                cSql3 = cSql3 + " AND p.Remesa <> 0 And not p.FechaDes  is null ";
                cOrderByFinal = "Order By p.Vencim2";
            }
            else if (lPagares)
            {
                cSql3 = cSql3 + " AND p.Pagare <> '' And not p.FechaDes is null "; // Si se seleccionan los pagarés solo aparecerán los pagarés no los remesados
                cOrderByFinal = "Order By p.Pagare";
            }

            cSql4 = "";

            // The enRiesgo filtering and in-memory ordering happen only when this query succeeds.
            if (DB.SQLExec(cSql1 + " " + cSql2 + " " + cSql3 + " " + cSql4 + " " + cOrderByFinal, ref curCargos))
            {
                // The returned table replaces curCargos before it is passed to
                // _PrevisionesEnRiesgo together with the date range, the client range and true.
                curCargos = _HomegenizarFechaLimite(curCargos);
                _PrevisionesEnRiesgo(ref curCargos, dFechaIni, dFechaFin, cClienteIni, cClienteFinal, true);

                string lOrderBy;
                // The sort column mirrors the SQL Order By, because DataTable.Select returns the
                // matched rows in the order given here, not in table order.
                if (lRemesados)
                {
                    lOrderBy = "Vencim2 ";
                }
                else if (lPagares)
                {
                    lOrderBy = "Pagare ";
                }
                else
                {
                    lOrderBy = "Vencim ";
                }

                curCargosARetornar = curCargos.Clone();
                // Only rows flagged enRiesgo are copied, via ImportRow, into the clone, which then
                // replaces curCargos once the original is disposed.
                rowDRs = curCargos.Select("enRiesgo = true ", lOrderBy);



                for (int i = 0; i < rowDRs.Length; i++)
                    curCargosARetornar.ImportRow(rowDRs[i]);
                FUNCTIONS._DisposeDatatable(curCargos);
                curCargos = curCargosARetornar;
            }

            // The second query lists pagarés from Pagare_C that have a non-empty banco, restricted
            // by the same client and bank ranges but not by date or currency. f_vto and f_recep
            // are aliased to vencim and emision.
            cSql1 = $"Select p.Empresa, p.Cliente, p.pagare, p.f_vto as vencim, p.f_recep as emision, p.importe, p.banco, ";
            cSql1 = cSql1 + DB.SQLNvl("cu.nombre", "space(50)") + " AS nombanc, ";
            cSql1 = cSql1 + "c.nombre AS nomcli, 0 as RegLeido ";
            cSql2 = $" FROM (({DB.SQLDatabase("Gestion", "Pagare_C")} p Inner Join {DB.SQLDatabase("Gestion", "Clientes")} c ON p.Cliente=c.Codigo) ";
            cSql2 = cSql2 + $"Inner Join {DB.SQLDatabase("Gestion", "Cuentas")} cu ON p.Banco=cu.Codigo) ";
            cSql3 = $" Where p.Banco <> '' AND {_Empresa._Consolida("p.Empresa")} ";
            if (!(String.IsNullOrWhiteSpace(cClienteIni)) && !(String.IsNullOrWhiteSpace(cClienteFinal)))
                cSql3 = cSql3 + $" AND p.Cliente >= {DB.SQLString(cClienteIni)} AND p.Cliente <= {DB.SQLString(cClienteFinal)} ";
            if (!(String.IsNullOrWhiteSpace(cBancoIni)) && !(String.IsNullOrWhiteSpace(cBancFin)))
                cSql3 = cSql3 + $" AND p.Banco >= {DB.SQLString(cBancoIni)} AND p.Banco <= {DB.SQLString(cBancFin)} ";
            cOrderByFinal = "Order By p.Pagare";
            DB.SQLExec(cSql1 + " " + cSql2 + " " + cSql3 + " " + cSql4 + " " + cOrderByFinal, ref curPagareEfe);

            // The rows built below are added to this table.
            System.Data.DataTable dtRiesgoBancario = _CrearDTRiegoBancario();

            bool lPagareEnCursor = false;
            // Each row is classified as a pagaré row or a remesa row. The block below is entered
            // only when Pagare is blank or Remesa is null or 0. As a result, a row with both a
            // pagaré and a non-zero remesa sets neither flag and adds nothing to the result.
            foreach (System.Data.DataRow rRow in curCargos.Rows)
            {
                lremesa = false;
                lPagareEnCursor = false;
                if (rRow.IsNull("Pagare") || string.IsNullOrEmpty(rRow["Pagare"].ToString().Trim()) ||
                    rRow.IsNull("remesa") || Convert.ToInt32(rRow["Remesa"]) == 0)
                {
                    // A non-zero remesa combined with a blank pagaré marks a remesa row. Any other
                    // row reaching this test has a non-null Pagare and becomes a pagaré candidate,
                    // even when that Pagare is an empty string.
                    if (!rRow.IsNull("remesa") && Convert.ToInt32(rRow["Remesa"]) != 0)
                        lremesa = true;
                    else if (!rRow.IsNull("Pagare") || !string.IsNullOrEmpty(rRow["Pagare"].ToString().Trim()))
                        lPagareEnCursor = true;
                    // In pagaré-only mode the remesa flag is cleared here, but a failed pagaré
                    // lookup below can still set it again.
                    if (!lRemesados & lPagares)
                    {
                        lremesa = false;
                    }
                }

                if (lPagareEnCursor)
                {
                    // The pagaré is matched in the Pagare_C rows by pagare, cliente and empresa. A
                    // match supplies emision, banco and nombanc from the first found row instead
                    // of from the prevision.
                    DataRow[] rowPagaresEncontrados = curPagareEfe.Select($"Pagare = {DB.SQLString(rRow["pagare"])} AND Cliente = {DB.SQLString(rRow["cliente"])} AND Empresa = {DB.SQLString(rRow["empresa"])}");
                    if (rowPagaresEncontrados.Count() > 0)
                    {
                        // The "P:" prefix is added only when neither remesados nor pagarés mode is
                        // active. For example, pagaré PG7 is shown as "P:PG7" in general mode and
                        // as "PG7" otherwise.
                        cPagare = $"{(lRemesados == false && lPagares == false ? "P:" : "")}{rRow["pagare"]}";
                        DataRow row = dtRiesgoBancario.NewRow();
                        row["empresa"] = rRow["empresa"];
                        row["impagado"] = rRow["impagado"];
                        row["pendiente"] = rRow["pendiente"];
                        row["periodo"] = rRow["periodo"];
                        row["remesa"] = rRow["remesa"];
                        row["vencim"] = rRow["vencim"];
                        row["cliente"] = rRow["cliente"];
                        row["nomcli"] = rRow["nomcli"];
                        row["orden"] = rRow["orden"];
                        row["pagare"] = cPagare;
                        row["importe"] = rRow["importe"];
                        row["factura"] = rRow["factura"];
                        row["fraexped"] = rRow["fraexped"];
                        row["referencia"] = rRow["referencia"];
                        row["emision"] = rowPagaresEncontrados[0]["emision"];
                        row["cobro"] = rRow["cobro"];
                        row["fechades"] = rRow["fechades"];
                        row["DiasRiesgo"] = rRow["dias_riesgo"];
                        row["banco"] = rowPagaresEncontrados[0]["banco"];
                        row["nombanc"] = rowPagaresEncontrados[0]["nombanc"];
                        row["Origen"] = rRow["Origen"];
                        row["divisa"] = rRow["divisa"];
                        dtRiesgoBancario.Rows.Add(row);
                    }
                    else
                    {
                        // A pagaré with no Pagare_C match is written out as a remesa row instead.
                        lremesa = true;
                    }
                }
                if (lremesa)
                {
                    // The text shows the remesa number, prefixed with "R:" only in general mode.
                    // For example, remesa 12 gives "R:12" in general mode and "12" in the other
                    // modes, and a null or 0 remesa gives an empty string.
                    cPagare = $"{(lRemesados == false && lPagares == false && !rRow.IsNull("remesa") && Convert.ToInt32(rRow["remesa"]) > 0 ? "R:" : "")}{(!rRow.IsNull("remesa") && Convert.ToInt32(rRow["remesa"]) > 0 ? rRow["remesa"] : "")}";
                    DataRow row = dtRiesgoBancario.NewRow();
                    row["empresa"] = rRow["empresa"];
                    row["impagado"] = rRow["impagado"];
                    row["pendiente"] = rRow["pendiente"];
                    row["periodo"] = rRow["periodo"];
                    row["remesa"] = rRow["remesa"];
                    row["vencim"] = rRow["vencim"];
                    row["cliente"] = rRow["cliente"];
                    row["nomcli"] = rRow["nomcli"];
                    row["orden"] = rRow["Orden"];
                    row["importe"] = rRow["importe"];
                    // divisa_importe is filled only for remesa rows. Pagaré rows leave it DBNull.
                    row["divisa_importe"] = rRow["divisa_importe"];
                    row["divisa"] = rRow["divisa"];
                    row["factura"] = rRow["factura"];
                    row["fraexped"] = rRow["fraexped"];
                    row["referencia"] = rRow["referencia"];
                    row["pagare"] = cPagare;
                    row["emision"] = rRow["emision"];
                    row["cobro"] = rRow["cobro"];
                    row["fechades"] = rRow["fechades"];
                    row["DiasRiesgo"] = rRow["dias_riesgo"];
                    row["banco"] = rRow["banco"];
                    row["nombanc"] = rRow["nombanc"];
                    row["Origen"] = rRow["Origen"];
                    dtRiesgoBancario.Rows.Add(row);
                }
            }

            //Si todo correcto es necesario, liberar datatable origen para recolección de basura
            FUNCTIONS._DisposeDatatable(curPagareEfe);
            // Both source tables are disposed. Only dtRiesgoBancario, built fresh in this method,
            // is returned.
            FUNCTIONS._DisposeDatatable(curCargos);
            return dtRiesgoBancario;
        }

    }
}
