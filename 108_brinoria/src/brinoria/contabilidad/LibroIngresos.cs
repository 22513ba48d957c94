/*
 * Builds the income book listing as a DataTable in one of two modes picked by EsUnListadoOficial,
 * ModoOficial or ModoEstandar. Each mode assembles SQL over EOS and ASIENTOS, joined to a union of
 * VAT-record tables, customer data and, with lTPV, grouped ticket data; when _CriterioCaja is set,
 * a second cash-basis query is added. The rows then pass through a fixed chain: IRPF concepts,
 * retentions, base _TratamientoDatos, ticket numbering, collections of out-of-range invoices, REBU
 * merging and column cleanup. The _ReportFile getter sets _lImprimirVertical, which the standard
 * column list and captions read later.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.ewbase;
using brinoria.listados.Clases;
using static System.String;

namespace brinoria.contabilidad
{
    public class LibroIngresos : LibroGastosIngresosBase
    {
        /// <summary>
        /// Picks the report layout and, as a side effect, reloads _lImprimirVertical from the
        /// lImprimirenvertical option (false when unset) on every read. ColumnasReportEstandar and
        /// ModoEstandar_SetColumnCaptions read that field, so they only reflect the option once
        /// this getter has run.
        /// </summary>
        public override String _ReportFile
        {
            get
            {
                // The official layout ignores the vertical option when choosing the file; the
                // option is still loaded so the field stays current for the other members.
                if (EsUnListadoOficial())
                {
                    this._lImprimirVertical = this._Opcion_Logico("lImprimirenvertical", false);
                    return "libro_ingresos_oficial.report";

                }

                else
                {
                    this._lImprimirVertical = this._Opcion_Logico("lImprimirenvertical", false);
                    // Standard mode: false gives libro_ingresos.report, true gives
                    // libro_ingresos_vertical.report.
                    if (!this._lImprimirVertical)
                    {
                        return "libro_ingresos.report";
                    }
                    else
                    {
                        return "libro_ingresos_vertical.report";
                    }
                    
                }
            }
        }

        /// <summary>
        /// Fixed to the Ingresos member of TipoConceptosMostrar; no path in this class returns
        /// another value.
        /// </summary>
        public override brinoria.txtbox.UserControls.txtConceptoGastoIngresoDesdeHasta.TipoConceptosMostrar _TipoGastoIngreso
        {
            get 
            {
                return brinoria.txtbox.UserControls.txtConceptoGastoIngresoDesdeHasta.TipoConceptosMostrar.Ingresos;
            }
        }

        /// <summary>
        /// Passes ListadoDe.Ingresos to the shared base and switches VerImportes0 on for every
        /// instance; nothing in this class turns it off again.
        /// </summary>
        public   LibroIngresos() : base(ListadoDe.Ingresos)
        {
            this.VerImportes0 = true;
        }

        /// <summary>
        /// Extrae los datos de la tabla temporal correspondientes al libro en cuestion.
        /// </summary>
        /// <returns></returns>
        public  override DataTable _DataTable()
        {            
            // Runs before either mode so that any filter state it prepares is in place; both
            // ModoOficial and ModoEstandar build their WHERE text from _WhereFiltros, which reads
            // _Filtros, straight away.
            this._InicializarPropiedadesFiltros();
            
            DataTable dataTable;
            
            // The same EsUnListadoOficial test drives _ReportFile, _SetColumnCaptions and
            // _FormListadoResultados_Shown, so data, layout, captions and combos all follow one
            // mode.
            if (EsUnListadoOficial())
            {
                dataTable = ModoOficial();
            }

            else
            {                
                dataTable = ModoEstandar();
            }
            
            return dataTable;            
        }
        /// <summary>
        /// Ajusta las facturas que tenga el tipo REBU para que lo tenga su factural base correctamente. Reduce filas.
        /// </summary>
        /// <param name="ldtResult"></param>
        /// <param name="oficial">True, en función del modelo oficial, false, con función del modelo estándar</param>
        protected void _RevisarTipologiaREBU(ref DataTable ldtResult, Boolean oficial)
        {
            // First pass: collect REBU rows with a zero VAT rate and no payment key (clavepago
            // null, DBNull or blank), which leaves out rows carrying an IVACJREPER payment key.
            // Each one is folded into the first row of the same invoice that has a non-zero rate
            // and no payment key, and is then removed. Example: partner totaldoc 121 and cuotaiva
            // 21, REBU row totaldoc 50; the partner ends with totaldoc 171 and baseimpde 150. A
            // zero-rate row with no partner stays as it is.
            List<DataRow> lrFilasREBU = ldtResult.AsEnumerable().Cast<DataRow>().Where(row => row["operacion"] != null && row["operacion"] != DBNull.Value && Convert.ToInt32(row["operacion"]) == (int)eOperacionesAsientos.REBU && Convert.ToDecimal(row["tpciva"]) == 0 && (row["clavepago"] == null || row["clavepago"] == DBNull.Value || String.IsNullOrWhiteSpace(Convert.ToString(row["clavepago"])))).ToList();
            if (lrFilasREBU.Any())
            {
                foreach (DataRow currentRow in lrFilasREBU)
                {
                    // The partner key compares ejercicio, empresa and factura as text, plus
                    // seriefactura in official mode only; the standard query selects no
                    // SERIEFACTURA column. Because the partner needs a non-zero tpciva, a
                    // zero-rate row can never pick another zero-rate row.
                    DataRow currentPair = oficial?ldtResult.AsEnumerable().Cast<DataRow>().Where(row => row["ejercicio"].ToString() == currentRow["ejercicio"].ToString() && row["empresa"].ToString() == currentRow["empresa"].ToString() && row["seriefactura"].ToString() == currentRow["seriefactura"].ToString() && row["factura"].ToString() == currentRow["factura"].ToString() && Convert.ToDecimal(row["tpciva"]) != 0 && (row["clavepago"] == null || row["clavepago"] == DBNull.Value || String.IsNullOrWhiteSpace(Convert.ToString(row["clavepago"])))).FirstOrDefault():ldtResult.AsEnumerable().Cast<DataRow>().Where(row => row["ejercicio"].ToString() == currentRow["ejercicio"].ToString() && row["empresa"].ToString() == currentRow["empresa"].ToString() && row["factura"].ToString() == currentRow["factura"].ToString() && Convert.ToDecimal(row["tpciva"]) != 0 && (row["clavepago"] == null || row["clavepago"] == DBNull.Value || String.IsNullOrWhiteSpace(Convert.ToString(row["clavepago"])))).FirstOrDefault();
                    if(currentPair != null) 
                    {
                        // Only the total of the zero-rate row is added; its cuotaiva is not.
                        // baseimpde is then rederived as the partner's new total minus the
                        // partner's own VAT.
                        currentPair["totaldoc"] = Convert.ToDecimal(currentPair["totaldoc"]) +  Convert.ToDecimal(currentRow["totaldoc"]);
                        currentPair["baseimpde"] = Convert.ToDecimal(currentPair["totaldoc"]) - Convert.ToDecimal(currentPair["cuotaiva"]);
						// Removing from the table inside the loop works because the loop walks
						// lrFilasREBU, a list materialised with ToList, not ldtResult.Rows. Later
						// partner searches no longer see the removed row.
						ldtResult.Rows.Remove(currentRow);
                       
                    }
                }
            }

            // Second pass, over the table left by the first. REBU or REAV rows with a positive
            // rate and no payment key are grouped per invoice and rate. The first row of each
            // group is kept and the rest are summed into it. Example: two rows of invoice 15 at
            // rate 21 with baseimp 100 and 50 end as one row with baseimp 150, and the other
            // amounts are summed the same way.
            lrFilasREBU = ldtResult.AsEnumerable().Cast<DataRow>().Where(row => row["operacion"] != null && row["operacion"] != DBNull.Value && (Convert.ToInt32(row["operacion"]) == (int)eOperacionesAsientos.REBU || Convert.ToInt32(row["operacion"]) == (int)eOperacionesAsientos.REAV) && Convert.ToDecimal(row["tpciva"]) > 0 && (row["clavepago"] == null || row["clavepago"] == DBNull.Value || String.IsNullOrWhiteSpace(Convert.ToString(row["clavepago"])))).ToList();
            if (lrFilasREBU.Any())
            {
                // Maps each invoice-and-rate key to the first row seen for it; that row is the one
                // that survives.
                Dictionary<String, DataRow> keyValues = new Dictionary<String, DataRow>();
                foreach (DataRow currentRow in lrFilasREBU)
                {
                    Decimal tipoIva = Convert.ToDecimal(currentRow["tpciva"]);
                    string numFactura;
                    // The key is a plain concatenation with no separator. seriefactura is included
                    // only in official mode, matching the first pass. tipoIva.ToString() follows
                    // the current culture and the decimal's own scale.
                    if (oficial)
                    {
                        numFactura = currentRow["ejercicio"].ToString() + currentRow["empresa"].ToString() + currentRow["seriefactura"].ToString() + currentRow["factura"].ToString() + tipoIva.ToString();
                    }
                    else
                    {
                        numFactura = currentRow["ejercicio"].ToString() + currentRow["empresa"].ToString() + currentRow["factura"].ToString() + tipoIva.ToString();
                    }
                    
                    // A repeated key merges into the stored row: totaldoc, baseimp, cuotaiva,
                    // cuotarec and baseimpde are added, and the repeated row is removed from the
                    // table.
                    if (keyValues.ContainsKey(numFactura))
                    {
                        DataRow currentPair = keyValues[numFactura];
                        if (currentPair != null)
                        {
                            currentPair["totaldoc"] = Convert.ToDecimal(currentPair["totaldoc"]) + Convert.ToDecimal(currentRow["totaldoc"]);
                            currentPair["baseimp"] = Convert.ToDecimal(currentPair["baseimp"]) + Convert.ToDecimal(currentRow["baseimp"]);
                            currentPair["cuotaiva"] = Convert.ToDecimal(currentPair["cuotaiva"]) + Convert.ToDecimal(currentRow["cuotaiva"]);
                            // cuota_deducible is summed only in standard mode.
                            // ModoOficial_TratamietoDeDatos drops the CUOTA_DEDUCIBLE column
                            // before ModoOficial calls this method, and DataTable column lookups
                            // ignore case.
                            if (!oficial)
                            {
                                currentPair["cuota_deducible"] = Convert.ToDecimal(currentPair["cuota_deducible"]) + Convert.ToDecimal(currentRow["cuota_deducible"]);
                            }
                            currentPair["cuotarec"] = Convert.ToDecimal(currentPair["cuotarec"]) + Convert.ToDecimal(currentRow["cuotarec"]);
                            currentPair["baseimpde"] = Convert.ToDecimal(currentPair["baseimpde"]) + Convert.ToDecimal(currentRow["baseimpde"]);
                            ldtResult.Rows.Remove(currentRow);

                        }
                    }
                    else
                    { 
                        // The first row of a key is only recorded; it stays in the table and
                        // receives the later sums.
                        keyValues.Add(numFactura, currentRow);
                    }
                }
            }
        }

        private DataTable ModoOficial()
        {
            // dtDatosCJ stays an empty table with no columns when _CriterioCaja is off; the later
            // steps still receive it.
            DataTable dtDatos = new  DataTable();
            DataTable dtDatosCJ = new DataTable(); // Criterio de caja
            var ldtTiposIvaIgic = this._tiposIvaIgic;
            String lcCondicionesWhere = String.Empty;
            
            // Filtrado por las condiciones
            lcCondicionesWhere = this._WhereFiltros("EOS", true);
            // With a liquidation filter, rows without an invoice (EOS.FACTURA = '') are kept by
            // entry date and rows with an invoice by the liquidation condition on IVAREPER. With
            // none, the entry-date filter covers every row. FiltroFechas output is appended right
            // after a condition, so it is expected to start with its own AND.
            String condicionFiltroLiquidacion = this.FiltroLiquidacion(false, "IVAREPER");
            if (!IsNullOrWhiteSpace(condicionFiltroLiquidacion))
            {
                lcCondicionesWhere += " AND ((EOS.FACTURA = '' " + this.FiltroFechas("ASIENTOS") + ") OR ( " + condicionFiltroLiquidacion + " )) ";
            }
            else
            {
                lcCondicionesWhere += this.FiltroFechas("ASIENTOS");
            }
            
                     
            // The year list _cEjercicios goes with this query, while ModoOficial_TratamietoDeDatos
            // below receives only _cEjercicio.
            DB.SQLExecEjer(this.ModoOficial_ObtenerQuery(lcCondicionesWhere), ref dtDatos, this._cEjercicios);
                            
            // The main rows are filtered by VAT type before the cash-basis rows are read. The
            // per-year rows in IncorporarPagosDeFacturasReccSinFactura get the same filter.
            dtDatos = FiltradoPorTipoDeIva(dtDatos);
            
            // -------------------------------//
            // Criterio de caja
            if (this._CriterioCaja)
            {
                // The WHERE text is rebuilt from _WhereFiltros because lcCondicionesWhere already
                // carries the main query's liquidation and date conditions. The cash-basis variant
                // has no EOS.FACTURA = '' alternative: the liquidation condition on IVACJREPER, or
                // else the entry-date filter, applies to every row.
                lcCondicionesWhere = this._WhereFiltros("EOS", true);
                String condicionFiltroLiquidacionCriterioCaja = this.FiltroLiquidacion(true, "IVACJREPER");
                if (!IsNullOrWhiteSpace(condicionFiltroLiquidacionCriterioCaja))
                {
                    lcCondicionesWhere += " AND (" + condicionFiltroLiquidacionCriterioCaja + ") ";
                }
                else
                {
                    lcCondicionesWhere += this.FiltroFechas("ASIENTOS");
                }

                // ModoOficial_ObtenerQueryCriterioCaja yields one summed row per collection year
                // and ASIRECC.
                DB.SQLExecEjer(ModoOficial_ObtenerQueryCriterioCaja(lcCondicionesWhere), ref dtDatosCJ, this._cEjercicios);
            }
            // Both tables get the four injected columns, and dtDatosCJ gets them even while it is
            // still empty. Each table must pass through ModoOficial_ColumnasInyectadas only once,
            // because adding an existing column name throws.
            ModoOficial_ColumnasInyectadas(ref dtDatos);
            ModoOficial_ColumnasInyectadas(ref dtDatosCJ);
            // Only the current year _cEjercicio is passed here, although the query ran over
            // _cEjercicios. The per-year pass for collections of older invoices calls the same
            // method with its own year.
            dtDatos = ModoOficial_TratamietoDeDatos(dtDatos, dtDatosCJ, new string[] { this._cEjercicio });
            // The order of the remaining steps matters. Collections of out-of-range invoices are
            // merged before the final adjustments, the series split and the column ordering, so
            // they get the same treatment. The temporary-column and concept cleanups follow, then
            // VaciarSiCero with vaciarSiCero1. REBU rows are merged last, over the final row set.
            dtDatos = IncorporarPagosDeFacturasReccSinFactura(dtDatos);
            ModoOficial_OperacionesAjustesFinales(ref dtDatos);
            ModoOficial_BorrarColumnasTemporales(dtDatos);
            ModoOficial_BorrarConceptosSinConcepto(ref dtDatos);
            FUNCTIONS.VaciarSiCero(dtDatos, this.vaciarSiCero1);

            _RevisarTipologiaREBU(ref dtDatos, true);
            
            return dtDatos;
        }

            
        private void ModoOficial_ColumnasInyectadas(ref DataTable datos)
        {

            // Adds four string columns. TratamientoClaveOperacionOficial writes
            // CALIFICACIONOPERACION, OPERACIONEXENTA and REGISTROACUERDO. REFERENCIAEXTERNA is not
            // written by this class; its length is checked in _EditColumnsCellValidating.
            DataColumn CalificacionOperacion = new DataColumn("CALIFICACIONOPERACION", typeof(String));
            DataColumn OperacionExenta = new DataColumn("OPERACIONEXENTA", typeof(String));
            datos.Columns.AddRange(new DataColumn[] { CalificacionOperacion, OperacionExenta });

            // Both columns are moved in front of totaldoc. Setting OPERACIONEXENTA to index i
            // first and then CALIFICACIONOPERACION to i pushes OPERACIONEXENTA to i + 1, giving
            // the order CALIFICACIONOPERACION, OPERACIONEXENTA, totaldoc. When totaldoc is
            // missing, as in an empty dtDatosCJ, IndexOf returns -1 and both columns stay at the
            // end.
            Int32 tiposIvaIGICIndex = datos.Columns.IndexOf("totaldoc");
            if (tiposIvaIGICIndex >= 0)
            {
                datos.Columns[OperacionExenta.ColumnName].SetOrdinal(tiposIvaIGICIndex);
                datos.Columns[CalificacionOperacion.ColumnName].SetOrdinal(tiposIvaIGICIndex);
            }

            DataColumn RegistroAcuerdo = new DataColumn("REGISTROACUERDO", typeof(String));
            datos.Columns.Add(RegistroAcuerdo);
            DataColumn ReferenciaExterna = new DataColumn("REFERENCIAEXTERNA", typeof(String));
            datos.Columns.Add(ReferenciaExterna);

            // Captions are registered only when absent, so running this for both tables does not
            // fail on a duplicate dictionary key.
            if (!this._ListDescripcionColumnas.ContainsKey("OPERACIONEXENTA")) { this._ListDescripcionColumnas.Add("OPERACIONEXENTA", "Operación exenta"); }
            if (!this._ListDescripcionColumnas.ContainsKey("CALIFICACIONOPERACION")) { this._ListDescripcionColumnas.Add("CALIFICACIONOPERACION", "Calificación de la operación"); }
            if (!this._ListDescripcionColumnas.ContainsKey("REGISTROACUERDO")) { this._ListDescripcionColumnas.Add("REGISTROACUERDO", "Registro acuerdo facturación"); }
            if (!this._ListDescripcionColumnas.ContainsKey("REFERENCIAEXTERNA")) { this._ListDescripcionColumnas.Add("REFERENCIAEXTERNA", "Referencia externa"); }
        }

        private DataTable ModoOficial_TratamietoDeDatos(DataTable dtDatos, DataTable dtDatosCJ, String[] ejercicios)
        {
            // IRPF
            dtDatos = this.IncorporarDatosConceptoIrpf(dtDatos, ejercicios);
            // Grouping works on the table in place, after the IRPF concept step and before
            // retentions, period, epigraph and base processing see the rows.
            this.ModoOficial_AgruparDatos(dtDatos);
            dtDatos = this.IncorporarDatosRetenciones(dtDatos, "RETSOPOR", ejercicios);

            dtDatos = this.ModoOficial_InformarPeriodoTipoFactura(dtDatos);
            this.ModoOficial_InformarEpigrafes(ref dtDatos, ejercicios);
            // _TratamientoDatos is the point where the cash-basis rows in dtDatosCJ join the
            // invoice rows.
            dtDatos = this._TratamientoDatos(dtDatos,  dtDatosCJ);

            // Se guardan los identificadores de los modelos.
            this.ObtenerDatosDeModelo(ref dtDatos);

            ModoOficial_TratamientoReferenciasCatastrales(dtDatos);

            // TratamientoClaveOperacionOficial reads tipoOperacionModelosEntero, so it has to run
            // after ObtenerDatosDeModelo. It also clears or recodes SITUACION and
            // REFERENCIACATASTRAL, so it must come after
            // ModoOficial_TratamientoReferenciasCatastrales.
            this.TratamientoClaveOperacionOficial(dtDatos);


            // TPV ticket rows (TIPOREG 'T') can only exist when lTPV added the ticket columns to
            // the query. Each such row gets its ticket range turned into invoice-number fields.
            if (this.lTPV && dtDatos.Columns.Contains("TIPOREG"))
            {
                List<DataRow> rowsTPV = dtDatos.AsEnumerable().Cast<DataRow>().Where(r => Convert.ToString(r["TIPOREG"]).TrimEnd().Equals("T")).ToList();
                if (rowsTPV.Any())
                {
                    foreach (DataRow row in rowsTPV)
                    {
                        this.TratamientoParaRowsDeTickets(row);
                    }
                }
            }

            // Manual ticket ranges are rows whose SIINUMINI and SIINUMFIN are both non-blank.
            // TratamientoParaRowsDeTicketsManuales itself skips the TPV ticket rows and TPV-series
            // invoices among them.
            var ticketsManuales = dtDatos.AsEnumerable().Cast<DataRow>().Where(r => !IsNullOrWhiteSpace(Convert.ToString(r["SIINUMINI"]).TrimEnd()) && !IsNullOrWhiteSpace(Convert.ToString(r["SIINUMFIN"]).TrimEnd()));
            if (ticketsManuales.Any())
            {
                foreach (var row in ticketsManuales)
                {
                    this.TratamientoParaRowsDeTicketsManuales(row);
                }
            }

            // CUOTA_DEDUCIBLE is dropped here, so no later official step, _RevisarTipologiaREBU
            // included, may read it.
            if (dtDatos.Columns.Contains("CUOTA_DEDUCIBLE"))
            {
                dtDatos.Columns.Remove("CUOTA_DEDUCIBLE");
            }

            return dtDatos;
        }
        /// <summary>
        /// Rewrites the invoice-number fields of a manual ticket range row; it returns early for
        /// TPV ticket rows and TPV-series invoices. In official mode the series is cleared, factura
        /// takes the first number and numerofinal the last. In standard mode with lTPV, the range
        /// goes to ticketini and ticketfin. Example: siinumini '0001 ' and siinumfin '0050' give
        /// factura '0001' and numerofinal '0050'. A blank cif also sets the fixed recipient name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void TratamientoParaRowsDeTicketsManuales(DataRow row)
        {
            // With lTPV, tiporeg 'T' marks rows from the TICKETS join, which are left to the TPV
            // ticket handling.
            bool isNominaOrTicket = (this.lTPV && Convert.ToString(row["tiporeg"]).Trim() == "T");
            if (isNominaOrTicket) { return; }

            // EsSerieFacturaTPV is consulted only when TrabajaConSeriesDeFacturas is set; without
            // series, no row is skipped at this step.
            bool esFacturaTPV = this.TrabajaConSeriesDeFacturas && this.EsSerieFacturaTPV(Convert.ToString(row["factura"]).Trim(), this.wcEmpresa);
            if (esFacturaTPV) { return; } //al hacer merge de tickets se comporta como una factura y en esta parte elimina los tickets puros por eso nos quedamos con los que tienen numini y numfin, uno si y otro no

            string numIni = row.Field<string>("siinumini").Trim();
            string numFin = row.Field<string>("siinumfin").Trim();

            // The cleared series survives InformarSerieFactura, which returns early for rows that
            // have factura, siinumini and siinumfin all filled and tiporeg absent or 'N'.
            if (this.EsUnListadoOficial())
            {
                row.SetField<string>("seriefactura", "");
                row.SetField<string>("factura", numIni);
                row.SetField<string>("numerofinal", numFin);
            }
            else if (this.lTPV)
            {
                // When neither official mode nor lTPV applies, the ticketini and ticketfin columns
                // do not exist, and only the recipient name below can change.
                row.SetField<string>("ticketini", numIni);
                row.SetField<string>("ticketfin", numFin);
            }
            //nombre expedidor
            if (IsNullOrWhiteSpace(row.Field<string>("cif")))
            {
                // Rows with no identification get the literal VENTA POR CAJA as recipient name.
                // TratamientoParaRowsDeTickets and ModoEstandar write the same literal for TPV
                // rows.
                row.SetField<string>("nombre_expedidor", "VENTA POR CAJA");
            }
        }
        private void TratamientoParaRowsDeTickets(DataRow row)
        {
            // Both ends are built as the trimmed ticket letter plus the trimmed number. Example:
            // letra 'AB', ticketini '100' and ticketfin '250' give 'AB100' and 'AB250'.
            string numIni = row.Field<string>("ticketletra").TrimEnd() + row.Field<string>("ticketini").TrimEnd();
            string numFin = row.Field<string>("ticketletra").TrimEnd() + row.Field<string>("ticketfin").TrimEnd();

            // Renumbering happens only for a real range. A blank start, or equal ends for a single
            // ticket, leaves factura untouched.
            if (!IsNullOrWhiteSpace(numIni) && numIni != numFin) //TENEMOS LAS FACTURAS TPV
            {
                if (this.TrabajaConSeriesDeFacturas)
                {
                    // With series, the first two characters become the series and are cut from
                    // both ends: 'AB100' and 'AB250' give seriefactura 'AB', factura '100' and
                    // numerofinal '250'. Substring(0, 2) and Substring(2) need both strings to
                    // have at least two characters.
                    string serie = numIni.Substring(0, 2);
                    numIni = numIni.Substring(2);
                    numFin = numFin.Substring(2);
                    row.SetField<string>("seriefactura", serie);
                }
                row.SetField<string>("factura", numIni);
                row.SetField<string>("numerofinal", numFin);
            }

            //nombre expedidor
            if (IsNullOrWhiteSpace(row.Field<string>("cif")))
            {
                row.SetField<string>("nombre_expedidor", "VENTA POR CAJA");
            }
        }
        private String ModoOficial_ObtenerQueryCriterioCaja(String filtroWhere)
        {
            // Builds the official cash-basis query: one row per IVACJREPER.EJERCICIO and ASIRECC,
            // with BIMPO, IVA and RECARGO summed and MAX taken for the other fields. FECHACOBRO
            // fills FECHA, fechafact, siifregis, fechaoper and FECHAPAGOCOBRODATE, while
            // FECHAPAGOCOBRO stays null. The inner joins keep only CRITCAJA = 1 invoices whose VAT
            // code has TIPO tiposIvaIGIC and passes CondicionTipoDeIvaDeduce. filtroWhere sits
            // before GROUP BY with no space added after it, so it must be empty or a WHERE clause
            // ending in whitespace.
            int tiposIvaIGIC = (int)this._tiposIvaIgic;
            //COALESCE(IVAREPER.COMUNITARI, CAST(0 as Bit)) as COMUNITARI Este campo cambia al obtenerlo en las VIEW de IVAEMI. 
            return
                @"SELECT MAX(YEAR(IVACJREPER.FECHACOBRO)) as EJERCICIO_LIQ, 0 as PERIODO_LIQ, MAX(COALESCE(ASIENTOSNAV.NUMERO,Cast(0 as decimal))) as NUMERO, MAX(IVACJREPER.ASI) as ASIIVACJ, IVACJREPER.EJERCICIO AS EJERFRA, MAX(EOS.ASI) as EOSASI, MAX(IVACJREPER.FECHACOBRO) as FECHA, '' as TIPO_IVA, SUM(IVACJREPER.BIMPO) as BIMPO, SUM(IVACJREPER.IVA) AS IVA,SUM(IVACJREPER.RECARGO) AS RECARGO,Cast(0 as decimal) as CUOTA_DEDUCIBLE, MAX(IVACJREPER.FECHACOBRO) as fechafact, MAX(IVACJREPER.FECHACOBRO) as siifregis, MAX(IVACJREPER.FECHACOBRO) as fechaoper, MAX(IVACJREPER.CLAVEPAGO) as CLAVEPAGO, MAX(IVACJREPER.NOMCLAVEPG) as NOMCLAVEPG, Cast(null as Date) as FECHAPAGOCOBRO, MAX(IVACJREPER.FECHACOBRO) as FECHAPAGOCOBRODATE, CAST(0 as Bit) as COMUNITARI, CAST(0 as bit) as PRONODEDUC " + Environment.NewLine +
                @"FROM [multiples_ejercicios].dbo.EOS EOS " + Environment.NewLine +
                @"INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON EOS.ASI = ASIENTOS.ASI AND EOS.EMPRESA = ASIENTOS.EMPRESA " + Environment.NewLine +
                @"INNER JOIN [multiples_ejercicios].dbo.IVAREPER IVAREPER ON IVAREPER.EMPRESA = ASIENTOS.EMPRESA AND " + Environment.NewLine +
                @"                                                           IVAREPER.NUMFRA  = ASIENTOS.FACTURA AND " + Environment.NewLine +
                @"                                                           IVAREPER.TIPO_IVA   = EOS.CODIVA " + Environment.NewLine +
                @"INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJREPER") + " IVACJREPER ON IVAREPER.CRITCAJA = 1 AND IVACJREPER.ASI_IVA = IVAREPER.ASI " + Environment.NewLine +
                @"INNER JOIN [multiples_ejercicios].dbo.tipo_iva   TIPO_IVA ON EOS.CODIVA = TIPO_IVA.CODIGO and TIPO_IVA.TIPO = " + tiposIvaIGIC + " " + CondicionTipoDeIvaDeduce("TIPO_IVA") + " " + Environment.NewLine +
                @"LEFT JOIN[multiples_ejercicios].dbo.CLIENTES PROVEED ON IVAREPER.CUENTA = PROVEED.CODIGO " + Environment.NewLine +
                @"LEFT JOIN [multiples_ejercicios].dbo.CONGASING CONGASING ON CONGASING.CODIGO = EOS.CONCEPTO " + Environment.NewLine +
                @"LEFT JOIN ( " + Environment.NewLine +
                @"SELECT NUMERO, ASI FROM [multiples_ejercicios].dbo.ASIENTOS ) ASIENTOSNAV ON ASIENTOSNAV.ASI = IVACJREPER.ASI " + Environment.NewLine +
                 filtroWhere +
                @"GROUP BY IVACJREPER.EJERCICIO, IVACJREPER.ASIRECC ";
        }

        /// <summary>
        /// Standard column list, chosen by _lImprimirVertical as last set by _ReportFile. The
        /// vertical list is a fixed short set.
        /// </summary>
        protected override List<String> ColumnasReportEstandar()
        {
            if (this._lImprimirVertical)
            {
                return new List<String>() { "FACTURA", "SIIFRAMOD", "FECHA_FAC", "FECHA_OPERACION", "CIF", "CONCEPTO", "BASEIMP", "TPCIVA", "CUOTAIVA", "TPCREC", "CUOTAREC", "TIPO_RET", "IMPORTE_RETENCION", "TOTALDOC" };
            }
            else
            {
                List<String> lcListaColumnas = new List<String>{"EJERCICIO", "NUMERO", "CONT", "AGRUP", "FECHA", "FECHA_FAC", "FECHA_OPERACION",
                                                                "FACTURA"};
                // TICKETINI and TICKETFIN are placed right after FACTURA only with lTPV, the same
                // condition under which the query selects them.
                if (lTPV)
                {
                    lcListaColumnas.AddRange(new string[] { "TICKETINI", "TICKETFIN" });
                }

                lcListaColumnas.AddRange(new string[]{

                                                                "SIIFRAMOD", "PAIS", "ID_FISCAL", "CIF", "NOMBRE_EXPEDIDOR", "TOTALDOC", "CONCEPTO",
                                                                "NOMBRE_CONCEPTO", "CONIRPF",
                                                                "NOMBRE_CONIRPF", "EXCLUIDO", "CUENTA", "NOMBRE_CUENTA",
                                                                "BASEIMP", "CODIVA", "SERVICIO", "TPCIVA", "CUOTAIVA", "TPCREC", "CUOTAREC",
                                                                "BASEIMPDE", "BASEIMPND", "TIPO_RET",
                                                                "IMPORTE_RETENCION", "TIPOOPER", "CLAVE_OPE","FECHAPAGOCOBRO","TOTAL_PAGO","CLAVEPAGO","NOMCLAVEPG"});

                return lcListaColumnas;
            }
        }

        /// <summary>
        /// Official column list in report order; OrdenarColumnas applies it in
        /// ModoOficial_OperacionesAjustesFinales.
        /// </summary>
        protected override List<String> ColumnasReportOficial() 
        {
            List<String> lcListaColumnas = new List<string>{ "EJERCICIO", "NUMERO", "CONT", "AGRUP", "EJERCICIO_LIQ", "PERIODO_LIQ", "CODIGOACTIVIDAD",
                "TIPOACTIVIDAD", "EPIGRAFE", "TIPO_FACTURA",
                "CONIRPF", "BASEIMPDE", "FECHA_FAC", "FECHA_OPERACION", "SERIEFACTURA", "FACTURA",
                "NUMEROFINAL", "NUMERORECEPCION", "NUMERORECEPCIONFINAL", "ID_FISCAL", "PAIS", "CIF", "NOMBRE_EXPEDIDOR",
                "CLAVE_OPE", "CALIFICACIONOPERACION", "OPERACIONEXENTA", "TOTALDOC",
                "BASEIMP", "TPCIVA", "CUOTAIVA", "TPCREC", "CUOTAREC", "FECHAPAGOCOBRO", "TOTAL_PAGO",
                "CLAVEPAGO", "NOMCLAVEPG", "TIPO_RET", "IMPORTE_RETENCION", "REGISTROACUERDO", "SITUACION",
                "REFERENCIACATASTRAL", "REFERENCIAEXTERNA"};

            // With the wl_igic variable true, CODIGOACTIVIDAD and REGISTROACUERDO are dropped;
            // otherwise NUMERORECEPCION and NUMERORECEPCIONFINAL are.
            // ModoOficial_SetColumnCaptions, CrearDefinicionesExportacionOficiales and
            // _FormListadoResultados_Shown branch on the same variable, so a change here has to be
            // mirrored there.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
            {
                lcListaColumnas.Remove("CODIGOACTIVIDAD");
                lcListaColumnas.Remove("REGISTROACUERDO");
            }
            else
            {
                lcListaColumnas.Remove("NUMERORECEPCION");
                lcListaColumnas.Remove("NUMERORECEPCIONFINAL");
            }

            return lcListaColumnas;
        }


        private void ModoOficial_OperacionesAjustesFinales(ref DataTable datos)
        {
            // Runs the shared final adjustments first. When TrabajaConSeriesDeFacturas is set, it
            // then splits the series from each invoice number, and only after that orders the
            // columns.
            this.ModoOficial_OperacionesAjustesFinalesComunes(ref datos);
            if (this.TrabajaConSeriesDeFacturas)
            {
                datos.AsEnumerable().Cast<DataRow>().ToList().ForEach(r => this.InformarSerieFactura(r));
            }
            OrdenarColumnas(datos, this.ColumnasReportOficial());
        }

        /// <summary>
        /// Splits the first two characters of factura into SERIEFACTURA. Rows that look like manual
        /// ticket ranges are skipped: factura, siinumini and siinumfin all non-blank, and tiporeg
        /// either missing or 'N'.
        /// </summary>
        private void InformarSerieFactura(DataRow row)
        {
            string factura = Convert.ToString(row["factura"]);
            if (!IsNullOrWhiteSpace(factura) && !IsNullOrWhiteSpace(Convert.ToString(row["siinumini"])) && !IsNullOrWhiteSpace(Convert.ToString(row["siinumfin"])) && (!row.Table.Columns.Contains("tiporeg") || Convert.ToString(row["tiporeg"]).Trim() == "N"))
            {
                return;
            }
            // Example: 'A1000123' gives SERIEFACTURA 'A1' and FACTURA '000123'. A one-character
            // number such as '7' only gets an empty series, and a blank number is left alone.
            if (!IsNullOrWhiteSpace(factura) && factura.Length >= 2)
            {
                string serie = factura.Substring(0, 2);
                factura = factura.Substring(2);
                row["SERIEFACTURA"] = serie;
                row["FACTURA"] = factura;
            }
            else if (!IsNullOrWhiteSpace(factura))
            {
                row["SERIEFACTURA"] = Empty;
            }

        }

        /// <summary>
        /// Obtiene la query para que me traiga los datos del listado
        /// en sus diferentes formas a mostrar , Modo oficial
        /// </summary>
        /// <returns></returns>
        private string ModoOficial_ObtenerQuery(String filtroWhere)
        {
            // Builds the official main query. The WHERE text is a parameter because
            // IncorporarPagosDeFacturasReccSinFactura reuses the query, in both modes, with a
            // filter on IVAREPER.ASI. Structure: EOS joined to ASIENTOS; a derived IVAREPER table
            // on EOS.ASIIVA; a derived PROVEED table; lookups; with lTPV the grouped TICKETS
            // table; then the filter and ORDER BY.
            String lcQuery;

            var pais = this._GetPaisXDefecto();

            //FACTURA
            Dictionary<String, String> idFiscalDescripcion = this._GetDescripcionesIdentificacionFiscal();
            // The tipo_iva join keeps only codes whose TIPO equals this value. Because it is a
            // LEFT JOIN, rows with other codes stay, with TIPO_IVA null, and are classified by
            // ivaok.
            int tiposIvaIGIC = (int)this._tiposIvaIgic;

            // When internal self-charged invoices are included, FACTURA becomes IVAREPER.IVANUMFRA
            // for rows with COMUNITARI 1; for IVASOPOR rows that value is ORDEN cast to text.
            // Without the option, FACTURA is EOS.FACTURA.
            String IncluirIvaFacturasInternasAutorepercutidas = this._IncluirIvaFacturasInternasAutorepercutidas ? "(CASE IVAREPER.COMUNITARI WHEN 1 THEN IVAREPER.IVANUMFRA ELSE EOS.FACTURA END)" : "EOS.FACTURA";
            // Ticket columns are added only with lTPV. Rows with no TICKETS match get two spaces
            // of letter, ten spaces per number and TIPOREG 'N', so 'T' marks only rows matched to
            // grouped tickets. Code elsewhere checks for the TIPOREG column because it is absent
            // without lTPV.
            string ticketCampos = this.lTPV ? "COALESCE(TICKETS.LETRA,Space(2)) AS TICKETLETRA, COALESCE(TICKETS.NUM_INI,Space(10)) AS TICKETINI, COALESCE(TICKETS.NUM_FIN,Space(10)) AS TICKETFIN, COALESCE(TICKETS.TIPOREG, 'N') as TIPOREG, " : "";

            //COALESCE(IVAREPER.COMUNITARI, CAST(0 as Bit)) as COMUNITARI Este campo cambia al obtenerlo en las VIEW de IVAEMI. 
            lcQuery = "SELECT 0 as CONT, 0 as AGRUP, 0 as ORDENTIPO, EOS.EMPRESA, EOS.ASI, EOS.ASIIVA,  EOS.LINEA, ASIENTOS.NUMERO, " +
            "ASIENTOS.FECHA, COALESCE(IVAREPER.EJERCICIO_LIQ, YEAR(ASIENTOS.FECHA)) as EJERCICIO_LIQ, COALESCE(IVAREPER.PERIODO_LIQ,0) as PERIODO_LIQ, COALESCE(IVAREPER.TIPO_FACTURA,'') as TIPO_FACTURA, COALESCE(IVAREPER.FECHA, ASIENTOS.FECHA) as FECHA_FAC, COALESCE(ISNULL(IVAREPER.FECHAOPER, IVAREPER.FECHA), ASIENTOS.FECHA) as FECHA_OPERACION, " + Environment.NewLine +
            // SERIE, FACTURA, FACTURAFINAL,
            "'' as NUMEROFINAL, '' as NUMERORECEPCION, '' as NUMERORECEPCIONFINAL, '' as SERIEFACTURA, " + Environment.NewLine +
            IncluirIvaFacturasInternasAutorepercutidas + " AS FACTURA, COALESCE(pa.LETRA, " + DB.SQLString(pais) + ") as PAIS, COALESCE(MODIDFIS.ID_FISCAL, 0) as IDFISCALNUM, " + DB.SQLCase("MODIDFIS.ID_FISCAL", idFiscalDescripcion, "''") + " as ID_FISCAL, COALESCE(case when(IVAREPER.CIF is null OR RTRIM(IVAREPER.CIF) = '') then(PROVEED.CIF) else (IVAREPER.CIF) end, '') as CIF, COALESCE(case when(IVAREPER.NOMBRE is null OR RTRIM(IVAREPER.NOMBRE) = '') then(PROVEED.NOMBRE) else (IVAREPER.NOMBRE)end, '') as NOMBRE_EXPEDIDOR, " + Environment.NewLine +
            "PROVEED.contado AS clicontado, ISNULL(IVAREPER.IMPORTE, CASE COALESCE(IVAREPER.COMUNITARI, CAST(0 as Bit))  WHEN 0 THEN COALESCE(EOS.BASEIMP + EOS.CUOTAIVA + EOS.CUOTAREC, 0) ELSE EOS.BASEIMP END ) as TOTALDOC, EOS.CONCEPTO, CONGASING.NOMBRE as NOMBRE_CONCEPTO, '' AS CONIRPF, '' AS NOMBRE_CONIRPF, EOS.EXCLUIR AS EXCLUIDO, EOS.CUENTA, IVAREPER.CUENTA as CUENTA_IVA, EOS.BASEIMP, EOS.CODIVA, " +
            "EOS.TPCIVA, EOS.CUOTAIVA, (EOS.CUOTAIVA + EOS.CUOTAREC) as CUOTA_DEDUCIBLE, EOS.TPCREC, EOS.CUOTAREC, EOS.PRONODEDU, EOS.BASEIMPDE, EOS.BASEIMPND, (CASE COALESCE(IVAREPER.CRITCAJA, CAST(0 as bit)) WHEN 1 THEN '07' ELSE '' END) as CLAVE_OPE,Cast(null as Date) as FECHAPAGOCOBRO, Cast(0 as decimal) as TOTAL_PAGO,'' as CLAVEPAGO,'' as NOMCLAVEPG, CAST(0 AS DECIMAL) AS TIPO_RET, CAST(0 AS DECIMAL) AS IMPORTE_RETENCION, " + ticketCampos +
            "ASIENTOS.OPERACION, COALESCE(IVAREPER.SIIF2, Cast(0 as bit)) as SIIF2, COALESCE(IVAREPER.SIINUMINI,'') as SIINUMINI, COALESCE(IVAREPER.SIINUMFIN,'') as SIINUMFIN, COALESCE(IVAREPER.SIIORITIP, '') as SIIORITIP, COALESCE(IVAREPER.SIIORIFRA, '') as SIIORIFRA, COALESCE(IVAREPER.SIIORIEJE, '') as SIIORIEJE, COALESCE(IVAREPER.COMUNITARI, CAST(0 as Bit)) as COMUNITARI, COALESCE(TIPO_IVA.DEDUCE, CAST(1 as Bit)) as DEDUCE, COALESCE(IVAREPER.siiexenta, '') as siiexenta, COALESCE(IVAREPER.siicasuex,0) as siicasuex, COALESCE(IVAREPER.siicanosu, CAST(0 as int)) as siicanosu, "
            + "Coalesce(retsopor.NUMFRA,'') as retsopornumfra, COALESCE(rc.SITUACION,'') as SITUACION, COALESCE(rc.REFERENCIA,'') as REFERENCIACATASTRAL, COALESCE(rc.CPOSTAL,'') as cpostal, COALESCE(rc.ASIRET, '') as ASIRET, COALESCE(TIPO_IVA.tipo,0) as iva_igic, " + Environment.NewLine +
            "CASE WHEN(TIPO_IVA.CODIGO is null OR RTRIM(TIPO_IVA.CODIGO) = '' ) THEN CASE WHEN EOS.FACTURA = '' THEN 'SinFactura' ELSE CASE WHEN (EOS.ASIIVA != '' AND EOS.CODIVA = '') THEN 'Nomina' ELSE 'Descartar' END END ELSE 'IvaCorrecto' END as ivaok, " + Environment.NewLine +
            "EOS.LIQUIDACIO" + Environment.NewLine +
            "FROM [multiples_ejercicios].dbo.EOS EOS " + Environment.NewLine +
            "INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON EOS.ASI = ASIENTOS.ASI AND EOS.EMPRESA = ASIENTOS.EMPRESA " + Environment.NewLine +
            string.Format("LEFT JOIN [multiples_ejercicios].dbo.tipo_iva   TIPO_IVA ON EOS.CODIVA = TIPO_IVA.CODIGO and TIPO_IVA.TIPO = {0} ", tiposIvaIGIC) + Environment.NewLine +
            "LEFT JOIN [multiples_ejercicios].dbo.C_FACTUVEN fa ON fa.EMPRESA = EOS.EMPRESA AND EOS.FACTURA <> '' AND fa.NUMERO = EOS.FACTURA " + Environment.NewLine +
            "LEFT JOIN [multiples_ejercicios].dbo.CUENTAS cu2 ON cu2.CODIGO = EOS.CUENTA " + Environment.NewLine;


            // Derived IVAREPER table. Every UNION ALL branch must list the same columns in the
            // same order, so a column added to one branch has to be added to the others. The
            // ModoEstandar copy has its own column set.
            lcQuery += "LEFT JOIN " + Environment.NewLine + "( " + Environment.NewLine + "SELECT EMPRESA, ASI, CUENTA, NUMFRA as IVANUMFRA, FECHA, FECHA as FECHA_ASI, Cast(null as decimal(18, 2)) AS IMPORTE, CIF, NOMBRE, LIQUIDACIO, COMUNITARI, CRITCAJA, " + Environment.NewLine +
                       "       EJER_LIQ, EJERLIQ_OP, LIQ_OP, SIIORIMOT AS TIPO_FACTURA, SIIF2, fechaoper as siifregis, SIINUMINI, SIINUMFIN, SIIORITIP, SIIORIFRA, siiorieje, " + Environment.NewLine +
                       "       Cast(IVAREPER.siiexenta as varchar(max)) as siiexenta, siicasuex, COALESCE(siicanosu, CAST(0 as int)) as siicanosu, " + Environment.NewLine +
                       "       year(fechaoper) as EJERCICIO_LIQ, fechaoper, 0 as PERIODO_LIQ " + Environment.NewLine +
                       "FROM [multiples_ejercicios].dbo.IVAREPER " + Environment.NewLine;
            // IVASOPOR rows use ORDEN as their invoice number and have empty SIINUMINI and
            // SIINUMFIN, so they never count as manual ticket ranges.
            if (this._IncluirIvaFacturasInternasAutorepercutidas)
            {
                lcQuery += "UNION ALL " + Environment.NewLine +
                           "SELECT EMPRESA, ASI, CUENTA, CAST(ORDEN as varchar) as IVANUMFRA, FECHA, FECHA as FECHA_ASI, Cast(null as decimal(18, 2)) AS IMPORTE, CIF, NOMBRE, LIQUIDACIO, COMUNITARI, CRITCAJA, " + Environment.NewLine +
                           "       EJER_LIQ, EJERLIQ_OP, LIQ_OP, SIIORIMOT AS TIPO_FACTURA, SIIF2, fechaoper as siifregis, '' as SIINUMINI, '' as SIINUMFIN, SIIORITIP, SIIORIFRA, siiorieje, " + Environment.NewLine +
                           "       Cast(siiexenta as varchar(max)) as siiexenta, siicasuex, COALESCE(siicanosu, CAST(0 as int)) as siicanosu, " + Environment.NewLine +
                           "       year(fechaoper) as EJERCICIO_LIQ, fechaoper, 0 as PERIODO_LIQ " + Environment.NewLine + 
                           "FROM [multiples_ejercicios].dbo.IVASOPOR " + Environment.NewLine;
            }
            // IVA_EXEN rows with TIPO = 2 bring their own IMPORTE, a blank CIF and name, and
            // COMUNITARI and CRITCAJA forced to 0. Their TOTALDOC is therefore IMPORTE, and their
            // CLAVE_OPE starts blank.
            if (this._IncluirOperacionesNoSujetas)
            {
                lcQuery += "UNION ALL " + Environment.NewLine +
                           "SELECT EMPRESA, ASI, CUENTA, FACTURA as IVANUMFRA, FECHA, FECHA_ASI, IMPORTE, '' AS CIF, '' AS NOMBRE, LIQUIDACIO, CAST(0 as Bit) as COMUNITARI, CAST(0 as bit) as CRITCAJA, " + Environment.NewLine +
                           "       EJER_LIQ, EJERLIQ_OP, LIQ_OP, SIIORIMOT AS TIPO_FACTURA, SIIF2, siifregis, SIINUMINI, SIINUMFIN, SIIORITIP, SIIORIFRA, siiorieje, " + Environment.NewLine +
                           "       Cast(siiexenta as varchar(max)) as siiexenta, siicasuex, COALESCE(siicanosu, CAST(0 as int)) as siicanosu, " + Environment.NewLine +
                           "       year(fechaoper) as EJERCICIO_LIQ, fechaoper, 0 as PERIODO_LIQ " + Environment.NewLine +
                           "FROM [multiples_ejercicios].dbo.IVA_EXEN  " + Environment.NewLine +
                           "WHERE IVA_EXEN.TIPO = 2 " + Environment.NewLine;
            }

            // Every source row is matched to its EOS line through EOS.ASIIVA. EOS lines without a
            // match keep null IVAREPER fields and fall back to the ASIENTOS date through the
            // COALESCE calls above.
            lcQuery += ") IVAREPER ON IVAREPER.ASI = EOS.ASIIVA " + Environment.NewLine;

            // PROVEED unions CLIENTES, the PROVEED table (in this branch only) and accounts under
            // nivel3 groups with CIF = 1 that are neither client nor supplier. For those accounts
            // the country is CUENTAS.PAIS, or BANCOS.PAIS when that is blank. COMUNITARI is 1 for
            // an empty country code or '034', 2 when PAISES.CEE is 1, and 3 otherwise. The join
            // uses IVAREPER.CUENTA, or EOS.CUENTA when the VAT record has no account.
            if (this._IncluirIvaFacturasInternasAutorepercutidas)
            {
                
                lcQuery += "LEFT JOIN " + Environment.NewLine + "(" + Environment.NewLine +
                           "   SELECT CODIGO, CIF, NOMBRE, PAIS, COMUNITARI, CONTADO FROM [multiples_ejercicios].dbo.CLIENTES " + Environment.NewLine +
                           "   UNION ALL " + Environment.NewLine +
                           "   SELECT CODIGO, CIF, NOMBRE, PAIS, COMUNITARI, CAST(0 as BIT) AS CONTADO FROM[multiples_ejercicios].dbo.PROVEED " + Environment.NewLine +
                           "   UNION ALL " + Environment.NewLine +
                           @"   SELECT DATOSCUENTAS.CODIGO, DATOSCUENTAS.CIF, DATOSCUENTAS.NOMBRE,DATOSCUENTAS.PAIS,
        CASE COALESCE(PAISES.CODIGO,'') WHEN '' THEN 1 WHEN '034' THEN 1 ELSE(CASE PAISES.CEE WHEN 1 THEN 2 ELSE 3 END) END AS COMUNITARI,
        CAST(0 as BIT) AS CONTADO
    FROM (SELECT CUENTAS.CODIGO, CUENTAS.CIF, CUENTAS.NOMBRE, CASE COALESCE(CUENTAS.PAIS, '') WHEN '' THEN COALESCE(BANCOS.PAIS, '') ELSE CUENTAS.PAIS END AS PAIS
            FROM [multiples_ejercicios].dbo.cuentas
            INNER JOIN[multiples_ejercicios].dbo.nivel3 ON SUBSTRING(CUENTAS.CODIGO, 1, 3) = nivel3.CODIGO AND nivel3.CIF = 1 AND NIVEL3.CLIENTE = 0 AND nivel3.PROVEEDOR = 0
            LEFT JOIN[multiples_ejercicios].dbo.bancos on CUENTAS.CODIGO = bancos.CUENTA ) AS DATOSCUENTAS
       LEFT JOIN " + DB.SQLDatabase("COMUNES", "paises") + " ON paises.CODIGO = DATOSCUENTAS.PAIS " +
                             Environment.NewLine +") PROVEED ON IVAREPER.CUENTA = PROVEED.CODIGO " +
                             " OR (IVAREPER.CUENTA is null AND EOS.CUENTA = PROVEED.CODIGO)" + Environment.NewLine;
            }
            else
            {
                // Same derived table without the PROVEED member. Keep both branches, and the two
                // copies in ModoEstandar, in step.
                lcQuery += "LEFT JOIN " + 
                           Environment.NewLine + "(" + Environment.NewLine +
                           "   SELECT CODIGO, CIF, NOMBRE, PAIS, COMUNITARI, CONTADO FROM [multiples_ejercicios].dbo.CLIENTES " + Environment.NewLine +
                           "   UNION ALL " + Environment.NewLine +
                           @"   SELECT DATOSCUENTAS.CODIGO, DATOSCUENTAS.CIF, DATOSCUENTAS.NOMBRE,DATOSCUENTAS.PAIS,
        CASE COALESCE(PAISES.CODIGO,'') WHEN '' THEN 1 WHEN '034' THEN 1 ELSE(CASE PAISES.CEE WHEN 1 THEN 2 ELSE 3 END) END AS COMUNITARI,
        CAST(0 as BIT) AS CONTADO
    FROM (SELECT CUENTAS.CODIGO, CUENTAS.CIF, CUENTAS.NOMBRE, CASE COALESCE(CUENTAS.PAIS, '') WHEN '' THEN COALESCE(BANCOS.PAIS, '') ELSE CUENTAS.PAIS END AS PAIS
            FROM [multiples_ejercicios].dbo.cuentas
            INNER JOIN[multiples_ejercicios].dbo.nivel3 ON SUBSTRING(CUENTAS.CODIGO, 1, 3) = nivel3.CODIGO AND nivel3.CIF = 1 AND NIVEL3.CLIENTE = 0 AND nivel3.PROVEEDOR = 0
            LEFT JOIN[multiples_ejercicios].dbo.bancos on CUENTAS.CODIGO = bancos.CUENTA ) AS DATOSCUENTAS
       LEFT JOIN " + DB.SQLDatabase("COMUNES", "paises") + " ON paises.CODIGO = DATOSCUENTAS.PAIS " +
                             Environment.NewLine + ") PROVEED ON IVAREPER.CUENTA = PROVEED.CODIGO " +
                             " OR (IVAREPER.CUENTA is null AND EOS.CUENTA = PROVEED.CODIGO)" + Environment.NewLine;
            }
            
        
            // Lookups: the fiscal id type through the VAT record's account and the country letter
            // through PROVEED.PAIS. retsopor is matched by invoice number; its NUMFRA becomes
            // retsopornumfra, which picks key 11 over 12 for leases. The rc subquery, matched on
            // invoice, company and account, feeds SITUACION, REFERENCIACATASTRAL and cpostal.
            lcQuery += "LEFT JOIN [multiples_ejercicios].dbo.CUENTAS CUENTAS ON CUENTAS.CODIGO = IVAREPER.CUENTA " + Environment.NewLine +
            "LEFT JOIN [multiples_ejercicios].dbo.MODIDFIS MODIDFIS ON MODIDFIS.CUENTA = CUENTAS.CODIGO " + Environment.NewLine +
            "LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " pa ON pa.CODIGO = PROVEED.PAIS " + Environment.NewLine +
            "LEFT JOIN [multiples_ejercicios].dbo.CONGASING  CONGASING  ON CONGASING.CODIGO = EOS.CONCEPTO " + Environment.NewLine +
            "LEFT JOIN [multiples_ejercicios].dbo.retsopor retsopor on retsopor.empresa = EOS.empresa and retsopor.NUMFRA = EOS.FACTURA " + Environment.NewLine +
            "LEFT JOIN (" + "   @SEL mod347i.EMPRESA, mod347i.NUMFRA, mod347i.CUENTA, CAST(modrefec.SITUACION as varchar) as SITUACION, modrefec.REFERENCIA, modrefec.CPOSTAL, mod347i.ASIRET " +
                        "   FROM [multiples_ejercicios].dbo.mod347i mod347i " +
                        "   INNER JOIN " + DB.SQLDatabase("COMUNES", "modrefec") + " modrefec on modrefec.CODIGO = mod347i.CODIGO ) as rc on EOS.FACTURA = rc.NUMFRA and EOS.EMPRESA = rc.EMPRESA and IVAREPER.CUENTA = rc.CUENTA ";

            // TICKETS groups C_ALBVEN rows per company and invoice for the current year
            // _cEjercicio and tipo_doc 1. Each row needs a match in the TPV C_ALBVEN table and in
            // ivareper. MIN and MAX of the number give the range, and every row carries tiporeg
            // 'T'. The company condition comes from EW_GLOBAL._Consolida.
            if (this.lTPV)
            {
                lcQuery += "LEFT JOIN (" + Environment.NewLine +
                "SELECT c.empresa, MAX(c.letra) AS letra, MAX(c.numero) AS numero, c.factura, MIN(c.numero) AS num_ini, " + Environment.NewLine +
                "    MAX(c.numero) AS num_fin, " + this._cEjercicio + " AS anio, \'T\' AS tiporeg " + Environment.NewLine +
                "FROM [multiples_ejercicios].dbo.C_ALBVEN c " + Environment.NewLine +
                "INNER JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + "  t_c ON c.empresa = t_c.empresa AND c.numero = t_c.numero AND c.letra = t_c.letra " + Environment.NewLine +
                "INNER JOIN [multiples_ejercicios].dbo.ivareper i ON i.empresa=c.empresa AND i.numfra=c.factura " + Environment.NewLine +
                "WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false, false) + " AND c.factura!='' AND c.asi != '' AND t_c.ejercicio = " + this._cEjercicio + " AND t_c.tipo_doc = 1 " + Environment.NewLine +
                "GROUP BY c.empresa,c.factura " + Environment.NewLine +
                ") TICKETS ON TICKETS.FACTURA = EOS.FACTURA AND TICKETS.EMPRESA = EOS.EMPRESA " + Environment.NewLine;
            }
            // filtroWhere is appended as given, so it must supply its own WHERE or be empty.
            lcQuery += filtroWhere;

            // A nFechaasientoFecha of 0 sorts by entry date; any other value sorts by FECHA_FAC.
            // With lTPV and lSepararFacturasDeTickets, TIPOREG ASC follows the company, placing
            // 'N' rows before 'T' rows.
            int nFechaasiento = this._Opcion_Entero("nFechaasientoFecha", 0);
            string fechaInContQuery = (this.lTPV && this.lSepararFacturasDeTickets) ? " TIPOREG ASC," : "";

            lcQuery += " ORDER BY EOS.EMPRESA, " + fechaInContQuery + " " +(nFechaasiento == 0 ? " ASIENTOS.FECHA":" FECHA_FAC") + " , EOS.ASI, EOS.CODIVA, EOS.LINEA";
            return lcQuery;
        }

        /// <summary>
        /// Para obtener el periodo de cada uno de los rows, el periodo
        /// necesario para el usuario que realiza la expedición de la factura
        /// y no el envio a la agencia tributaria
        /// </summary>
        /// <param name="datos"></param>
        /// <returns></returns>
        private DataTable ModoOficial_InformarPeriodoTipoFactura(DataTable datos)
        {
            // Loads the VAT periods of the current year and, when a previous year exists, merges
            // in that year's periods too, so the lookup by FECHA_OPERACION covers both years.
            DataTable ldtPeriodos = CONTABILIDAD._PeriodosIVA(true);
            if (Periodos.Instancia.ExisteEjercicioAnteriorAl(this._cEjercicio))
            {

                PeriodoItem fiscalYearBefore = Periodos.Instancia.GetPeriodoAnteriorAl(this._cEjercicio);
                brinoria.functions.Clases.CambioEjercicio cambio = new brinoria.functions.Clases.CambioEjercicio();
                // CambioEjercicio switches to the previous year only around the _PeriodosIVA call.
                // _Restablecer has to follow before anything else reads year-dependent data.
                cambio._Cambiar(fiscalYearBefore.Ejercicio);
                DataTable fiscalPeriodsBefore = CONTABILIDAD._PeriodosIVA(true);
                cambio._Restablecer();
                ldtPeriodos.Merge(fiscalPeriodsBefore);
                DataView dataView = ldtPeriodos.DefaultView;
                // After the merge, the rows are sorted by reper ascending and copied into a new
                // table, giving one ordered list across both years.
                dataView.Sort = "reper asc";
                ldtPeriodos = dataView.ToTable();
            }
            // For each row, the period comes from FECHA_OPERACION. The invoice type is then set in
            // this order, and the first match ends the row. A blank factura gives SF, and an
            // existing TIPO_FACTURA is kept. A rectifying series or a leading R gives R0.
            // Different siinumini and siinumfin give F4. Equal non-blank values, or a cash
            // customer without CIF, give F2. FacturaSustitucionSimplificada gives F3,
            // RegimenViajeros gives DV, and anything else gives F1.
            foreach (DataRow registro in datos.Rows)
            {
                this.ModoOficial_InformarPeriodo(ldtPeriodos, registro, "FECHA_OPERACION");

                //Determino el tipo de factura
                if(IsNullOrWhiteSpace(Convert.ToString(registro["factura"])))
                {
                    registro["TIPO_FACTURA"] = "SF";
                    continue;
                }
                else if (IsNullOrWhiteSpace(Convert.ToString(registro["TIPO_FACTURA"])))
                {
                    // With series, the first two characters go to DB.SQLValor together with
                    // LETRAS, CODIGO and FACT_RECT, and a true result gives R0. A non-rectifying
                    // series falls through to the range tests; the leading-R test is never tried
                    // in this case.
                    if (TrabajaConSeriesDeFacturas)
                    {
                        if (Convert.ToString(registro["factura"]).Length >= 2)
                        {
                            string serie = Convert.ToString(registro["factura"]).Substring(0, 2);
                            if (Convert.ToBoolean(DB.SQLValor("LETRAS", "CODIGO", serie, "FACT_RECT", "COMUNES")))
                            {
                                registro["TIPO_FACTURA"] = "R0";
                                continue;
                            }
                        }
                    }
                    else if (Convert.ToString(registro["factura"]).Length >= 1 && Convert.ToString(registro["factura"]).Trim().Substring(0, 1) == "R")
                    {
                        registro["TIPO_FACTURA"] = "R0";
                        continue;
                    }
                    // Unequal ends count as a range even when only one is filled: '10' and '20'
                    // give F4, '10' and '' also give F4, while '' and '' fall through.
                    if(Convert.ToString(registro["siinumini"]) != Convert.ToString(registro["siinumfin"]))
                    {
                        registro["TIPO_FACTURA"] = "F4";
                    }
                    else if ((!IsNullOrWhiteSpace(Convert.ToString(registro["siinumini"])) && Convert.ToString(registro["siinumini"]) == Convert.ToString(registro["siinumfin"])) || (registro["clicontado"] != DBNull.Value && Convert.ToBoolean(registro["clicontado"]) && IsNullOrWhiteSpace(Convert.ToString(registro["CIF"]))))
                    {
                        // F2 needs either a one-ticket range ('10' and '10') or clicontado true
                        // with a blank CIF. A DBNull clicontado, from a row without a PROVEED
                        // match, fails that test.
                        registro["tipo_factura"] = "F2";
                    }
                    else if ((eOperacionesAsientos)registro["operacion"] == eOperacionesAsientos.FacturaSustitucionSimplificada)
                    {
                        registro["TIPO_FACTURA"] = "F3";
                    }					
                    else if ((eOperacionesAsientos)registro["operacion"] == eOperacionesAsientos.RegimenViajeros)
                    {
                        registro["tipo_factura"] = "DV";
                    }
                    else
					{
						registro["TIPO_FACTURA"] = "F1";
					}
                }
            }
            // Rectifying and substitution invoices are handled only after every row has a type.
            this.ModoOficial_IncluirFacturasRectificativasSustitucion(ref datos);

            return datos;
        }

        private DataTable ModoEstandar()
        {
            // Standard counterpart of ModoOficial. Its own query has a different column set:
            // account name, SIIFRAMOD, SERVICIO and an empty TIPOOPER, with no liquidation-period
            // columns. Its post-processing skips periods, epigraphs and operation keys.
            string sQuery;
            DataTable dtDatos = new DataTable();
            DataTable dtDatosCJ = new DataTable(); // Criterio de caja

            var idFiscalDescripcion = this._GetDescripcionesIdentificacionFiscal();
            var pais = this._GetPaisXDefecto();
            int tiposIvaIGIC = (int)this._tiposIvaIgic;

            // Same FACTURA choice as the official query: IVANUMFRA for COMUNITARI 1 rows when
            // internal self-charged invoices are included.
            String IncluirIvaFacturasInternasAutorepercutidas = this._IncluirIvaFacturasInternasAutorepercutidas ? "(CASE IVAREPER.COMUNITARI WHEN 1 THEN IVAREPER.IVANUMFRA ELSE EOS.FACTURA END)" : "EOS.FACTURA";
            string ticketCampos = this.lTPV ? "COALESCE(TICKETS.LETRA,Space(2)) AS TICKETLETRA, COALESCE(TICKETS.NUM_INI, Space(10)) AS TICKETINI, COALESCE(TICKETS.NUM_FIN, Space(10)) AS TICKETFIN, COALESCE(TICKETS.TIPOREG, 'N') as TIPOREG, " : "";

            //COALESCE(IVAREPER.COMUNITARI, CAST(0 as Bit)) as COMUNITARI Este campo cambia al obtenerlo en las VIEW de IVAEMI. 
            sQuery = @"SELECT 0 as CONT, 0 as AGRUP, 0 as ORDENTIPO, EOS.EMPRESA, EOS.ASI,  EOS.LINEA , ASIENTOS.NUMERO, ASIENTOS.FECHA, COALESCE(IVAREPER.FECHA, ASIENTOS.FECHA) as FECHA_FAC, COALESCE(ISNULL(IVAREPER.FECHAOPER, IVAREPER.FECHA), ASIENTOS.FECHA) as FECHA_OPERACION, " +
                           IncluirIvaFacturasInternasAutorepercutidas + @" as FACTURA, COALESCE(pa.LETRA, " + DB.SQLString(pais) + @") as PAIS, " + DB.SQLCase("MODIDFIS.ID_FISCAL", idFiscalDescripcion, "''") + @" as ID_FISCAL, COALESCE(case when(IVAREPER.CIF is null OR RTRIM(IVAREPER.CIF) = '') then(PROVEED.CIF) else (IVAREPER.CIF) end, '') as CIF, COALESCE(case when(IVAREPER.NOMBRE is null OR RTRIM(IVAREPER.NOMBRE) = '') then(PROVEED.NOMBRE) else (IVAREPER.NOMBRE)end, '') as NOMBRE_EXPEDIDOR, " + Environment.NewLine +
                           "PROVEED.contado AS clicontado, ISNULL(IVAREPER.IMPORTE, CASE COALESCE(IVAREPER.COMUNITARI, CAST(0 as Bit)) WHEN 0 THEN COALESCE(EOS.BASEIMP + EOS.CUOTAIVA + EOS.CUOTAREC, 0) ELSE EOS.BASEIMP END ) as TOTALDOC, EOS.CONCEPTO, CONGASING.NOMBRE as NOMBRE_CONCEPTO, '' AS CONIRPF, '' AS NOMBRE_CONIRPF, EOS.EXCLUIR AS EXCLUIDO, EOS.CUENTA, IVAREPER.CUENTA as CUENTA_IVA, cu2.NOMBRE as NOMBRE_CUENTA, EOS.BASEIMP, EOS.CODIVA, " +
                           "EOS.TPCIVA, EOS.CUOTAIVA, (EOS.CUOTAIVA + EOS.CUOTAREC) as CUOTA_DEDUCIBLE, EOS.TPCREC, EOS.CUOTAREC, EOS.PRONODEDU, EOS.BASEIMPDE, EOS.BASEIMPND, CAST(0 AS DECIMAL) AS TIPO_RET, CAST(0 AS DECIMAL) AS IMPORTE_RETENCION, " + ticketCampos +
                           "(CASE COALESCE(IVAREPER.CRITCAJA, CAST(0 as bit)) WHEN 1 THEN '07' ELSE '' END) as CLAVE_OPE," +
                           "COALESCE(ASIENTOS.OPERACION, 0) as operacion, COALESCE(IVAREPER.SIIF2, Cast(0 as bit)) as SIIF2, COALESCE(IVAREPER.SIINUMINI,'') as SIINUMINI, COALESCE(IVAREPER.SIINUMFIN,'') as SIINUMFIN, "
                           + "COALESCE(IVAREPER.SIIORITIP, '') as SIIORITIP, COALESCE(IVAREPER.SIIORIFRA, '') as SIIORIFRA, COALESCE(IVAREPER.SIIORIEJE, '') as SIIORIEJE, COALESCE(IVAREPER.SIIFRAMOD, '') as SIIFRAMOD, COALESCE(IVAREPER.COMUNITARI, CAST(0 as Bit)) as COMUNITARI, COALESCE(TIPO_IVA.DEDUCE, CAST(1 as Bit)) as DEDUCE, COALESCE(TIPO_IVA.INMOVIL, cast(0 as bit)) as SERVICIO,  '' AS TIPOOPER, " + Environment.NewLine +
                           "CASE WHEN(TIPO_IVA.CODIGO is null OR RTRIM(TIPO_IVA.CODIGO) = '' ) THEN CASE WHEN EOS.FACTURA = '' THEN 'SinFactura' ELSE CASE WHEN (EOS.ASIIVA != '' AND EOS.CODIVA = '') THEN 'Nomina' ELSE 'Descartar' END END ELSE 'IvaCorrecto' END as ivaok, " + Environment.NewLine +                           
                           "EOS.LIQUIDACIO" + Environment.NewLine +
                           "FROM [multiples_ejercicios].dbo.EOS EOS " + Environment.NewLine +
                           "INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON EOS.ASI = ASIENTOS.ASI AND EOS.EMPRESA = ASIENTOS.EMPRESA " + Environment.NewLine +
                           string.Format("LEFT JOIN [multiples_ejercicios].dbo.tipo_iva   TIPO_IVA ON EOS.CODIVA = TIPO_IVA.CODIGO and TIPO_IVA.TIPO = {0} ", tiposIvaIGIC ) + Environment.NewLine +
                           "LEFT JOIN [multiples_ejercicios].dbo.C_FACTUVEN fa ON fa.EMPRESA = EOS.EMPRESA AND EOS.FACTURA <> '' AND fa.NUMERO = EOS.FACTURA " + Environment.NewLine +
                           "LEFT JOIN [multiples_ejercicios].dbo.CUENTAS cu2 ON cu2.CODIGO = EOS.CUENTA " + Environment.NewLine +
                           "LEFT JOIN [multiples_ejercicios].dbo.CONGASING CONGASING ON CONGASING.CODIGO = EOS.CONCEPTO " + Environment.NewLine;
            // The standard derived IVAREPER table carries FECHAOPER and SIIFRAMOD but not
            // siiexenta or siicasuex. Its UNION ALL branches must keep the same column order as
            // each other.
            sQuery += "LEFT JOIN " + Environment.NewLine + "( " + Environment.NewLine +
                        "SELECT EMPRESA, ASI, NUMFRA as IVANUMFRA, FECHA, CUENTA, FECHAOPER, Cast(null as decimal(18, 2)) AS IMPORTE, CIF, NOMBRE, LIQUIDACIO, COMUNITARI, CRITCAJA, EJER_LIQ, EJERLIQ_OP, LIQ_OP,  " + Environment.NewLine +
                        "       SIIORIMOT AS TIPO_FACTURA, SIIF2, fechaoper as siifregis, SIINUMINI, SIINUMFIN, SIIORITIP, SIIORIFRA, siiorieje, SIIFRAMOD " + Environment.NewLine +
                        "FROM[multiples_ejercicios].dbo.IVAREPER " + Environment.NewLine;

                        if(this._IncluirIvaFacturasInternasAutorepercutidas) {
            sQuery += "UNION ALL " + Environment.NewLine +
                      "SELECT EMPRESA, ASI, CAST(ORDEN as varchar) as IVANUMFRA, FECHA, CUENTA, FECHAOPER, Cast(null as decimal(18, 2)) AS IMPORTE, CIF, NOMBRE, LIQUIDACIO, COMUNITARI, CRITCAJA, EJER_LIQ, EJERLIQ_OP, LIQ_OP,  " + Environment.NewLine +
                      "       SIIORIMOT AS TIPO_FACTURA, SIIF2, fechaoper as siifregis, '' as SIINUMINI, '' as SIINUMFIN, SIIORITIP, SIIORIFRA, siiorieje, SIIFRAMOD " + Environment.NewLine +
                      "FROM[multiples_ejercicios].dbo.IVASOPOR " + Environment.NewLine;
                        }
                        if(this._IncluirOperacionesNoSujetas){
            sQuery += "UNION ALL " + Environment.NewLine +
                      "SELECT EMPRESA, ASI, FACTURA  as IVANUMFRA, FECHA, CUENTA, FECHAOPER, IMPORTE, '' AS CIF, '' AS NOMBRE, LIQUIDACIO, CAST(0 as bit) as COMUNITARI, CAST(0 as bit) as CRITCAJA, EJER_LIQ, EJERLIQ_OP, LIQ_OP, " + Environment.NewLine +
                      "       SIIORIMOT AS TIPO_FACTURA, SIIF2, siifregis, SIINUMINI, SIINUMFIN, SIIORITIP, SIIORIFRA, siiorieje, SIIFRAMOD " + Environment.NewLine +
                      "FROM [multiples_ejercicios].dbo.IVA_EXEN  " + Environment.NewLine +
                      "WHERE IVA_EXEN.TIPO = 2 " + Environment.NewLine;
                        }
            // Joined on EOS.ASIIVA, as in the official query.
            sQuery += ") IVAREPER ON IVAREPER.ASI = EOS.ASIIVA " + Environment.NewLine;
            // The customer derived table matches the one in ModoOficial_ObtenerQuery, with the
            // PROVEED member only when internal self-charged invoices are included.
            if (this._IncluirIvaFacturasInternasAutorepercutidas)
            {
                sQuery += "LEFT JOIN " + Environment.NewLine +
                          "(" + Environment.NewLine +
                          "   SELECT CODIGO, CIF, NOMBRE, PAIS, COMUNITARI, CONTADO FROM [multiples_ejercicios].dbo.CLIENTES " + Environment.NewLine +
                          "   UNION ALL " + Environment.NewLine +
                          "   SELECT CODIGO, CIF, NOMBRE, PAIS, COMUNITARI, CAST(0 as BIT) AS CONTADO FROM[multiples_ejercicios].dbo.PROVEED " + Environment.NewLine +
                          "   UNION ALL " + Environment.NewLine +
                          @"   SELECT DATOSCUENTAS.CODIGO, DATOSCUENTAS.CIF, DATOSCUENTAS.NOMBRE,DATOSCUENTAS.PAIS,
        CASE COALESCE(PAISES.CODIGO,'') WHEN '' THEN 1 WHEN '034' THEN 1 ELSE(CASE PAISES.CEE WHEN 1 THEN 2 ELSE 3 END) END AS COMUNITARI,
        CAST(0 as BIT) AS CONTADO
    FROM (SELECT CUENTAS.CODIGO, CUENTAS.CIF, CUENTAS.NOMBRE, CASE COALESCE(CUENTAS.PAIS, '') WHEN '' THEN COALESCE(BANCOS.PAIS, '') ELSE CUENTAS.PAIS END AS PAIS
            FROM [multiples_ejercicios].dbo.cuentas
            INNER JOIN [multiples_ejercicios].dbo.nivel3 ON SUBSTRING(CUENTAS.CODIGO, 1, 3) = nivel3.CODIGO AND nivel3.CIF = 1 AND NIVEL3.CLIENTE = 0 AND nivel3.PROVEEDOR = 0
            LEFT JOIN [multiples_ejercicios].dbo.bancos on CUENTAS.CODIGO = bancos.CUENTA ) AS DATOSCUENTAS
       LEFT JOIN " + DB.SQLDatabase("COMUNES", "paises") + " ON paises.CODIGO = DATOSCUENTAS.PAIS " +
                             Environment.NewLine + ") PROVEED ON IVAREPER.CUENTA = PROVEED.CODIGO " +
                             " OR (IVAREPER.CUENTA is null AND EOS.CUENTA = PROVEED.CODIGO)" + Environment.NewLine;
            }
            else {
                sQuery += "LEFT JOIN " +
                          Environment.NewLine + "(" + Environment.NewLine +
                          "   SELECT CODIGO, CIF, NOMBRE, PAIS, COMUNITARI, CONTADO FROM [multiples_ejercicios].dbo.CLIENTES " + Environment.NewLine +
                          "   UNION ALL " + Environment.NewLine +
                          @"   SELECT DATOSCUENTAS.CODIGO, DATOSCUENTAS.CIF, DATOSCUENTAS.NOMBRE,DATOSCUENTAS.PAIS,
        CASE COALESCE(PAISES.CODIGO,'') WHEN '' THEN 1 WHEN '034' THEN 1 ELSE(CASE PAISES.CEE WHEN 1 THEN 2 ELSE 3 END) END AS COMUNITARI,
        CAST(0 as BIT) AS CONTADO
    FROM (SELECT CUENTAS.CODIGO, CUENTAS.CIF, CUENTAS.NOMBRE, CASE COALESCE(CUENTAS.PAIS, '') WHEN '' THEN COALESCE(BANCOS.PAIS, '') ELSE CUENTAS.PAIS END AS PAIS
            FROM [multiples_ejercicios].dbo.cuentas
            INNER JOIN [multiples_ejercicios].dbo.nivel3 ON SUBSTRING(CUENTAS.CODIGO, 1, 3) = nivel3.CODIGO AND nivel3.CIF = 1 AND NIVEL3.CLIENTE = 0 AND nivel3.PROVEEDOR = 0
            LEFT JOIN [multiples_ejercicios].dbo.bancos on CUENTAS.CODIGO = bancos.CUENTA ) AS DATOSCUENTAS
       LEFT JOIN " + DB.SQLDatabase("COMUNES", "paises") + " ON paises.CODIGO = DATOSCUENTAS.PAIS " +
                             Environment.NewLine + ") PROVEED ON IVAREPER.CUENTA = PROVEED.CODIGO " +
                             " OR (IVAREPER.CUENTA is null AND EOS.CUENTA = PROVEED.CODIGO)" + Environment.NewLine;
            }
            // This query has fewer lookups than the official one: CONGASING was joined earlier,
            // and there is no retsopor join and no property subquery.
            sQuery += "LEFT JOIN [multiples_ejercicios].dbo.CUENTAS CUENTAS ON CUENTAS.CODIGO = IVAREPER.CUENTA " + Environment.NewLine +
            "LEFT JOIN [multiples_ejercicios].dbo.MODIDFIS MODIDFIS ON MODIDFIS.CUENTA = CUENTAS.CODIGO " + Environment.NewLine +
            "LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " pa ON pa.CODIGO = PROVEED.PAIS " + Environment.NewLine;
            // Same TICKETS subquery as the official query, restricted to _cEjercicio.
            if(this.lTPV)
            {
                sQuery += "LEFT JOIN (" + Environment.NewLine +
                "SELECT c.empresa, MAX(c.letra) AS letra, MAX(c.numero) AS numero, c.factura, MIN(c.numero) AS num_ini, " + Environment.NewLine +
                "    MAX(c.numero) AS num_fin, " + this._cEjercicio + " AS anio, \'T\' AS tiporeg " + Environment.NewLine +
                "FROM [multiples_ejercicios].dbo.C_ALBVEN c " + Environment.NewLine +
                "INNER JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + "  t_c ON c.empresa = t_c.empresa AND c.numero = t_c.numero AND c.letra = t_c.letra " + Environment.NewLine +
                "INNER JOIN [multiples_ejercicios].dbo.ivareper i ON i.empresa=c.empresa AND i.numfra=c.factura " + Environment.NewLine +
                "WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false, false) + " AND c.factura!='' AND c.asi != '' AND t_c.ejercicio = " + this._cEjercicio + " AND t_c.tipo_doc = 1 " + Environment.NewLine +
                "GROUP BY c.empresa,c.factura " + Environment.NewLine +
                ") TICKETS ON TICKETS.FACTURA = EOS.FACTURA AND TICKETS.EMPRESA = EOS.EMPRESA " + Environment.NewLine;
            }

                // The text from _WhereFiltros is the first thing appended after the joins, so it
                // has to open the WHERE clause.
                sQuery += this._WhereFiltros("EOS", true);
            
            // Same rule as in ModoOficial: with a liquidation filter, rows without an invoice use
            // the entry-date filter and rows with an invoice use the liquidation condition.
            String condicionFiltroLiquidacion = this.FiltroLiquidacion(false, "IVAREPER");

            if (!IsNullOrWhiteSpace(condicionFiltroLiquidacion))
            {
                sQuery += " AND ((EOS.FACTURA = '' " + this.FiltroFechas("ASIENTOS") + ") OR ( " + condicionFiltroLiquidacion + " )) ";
            }
            else
            {
                sQuery += this.FiltroFechas("ASIENTOS");
            }
            //ordenado por empresa-centro de coste, fecha asiento, asiento, codigo de iva
            int nFechaasiento = this._Opcion_Entero("nFechaasientoFecha", 0);
            // Sort keys match ModoOficial_ObtenerQuery, including TIPOREG ASC when tickets are
            // listed separately.
            string fechaInContQuery = (this.lTPV && this.lSepararFacturasDeTickets) ? " TIPOREG ASC," : "";

            sQuery += " ORDER BY EOS.EMPRESA, " + fechaInContQuery + " " + (nFechaasiento == 0 ? " ASIENTOS.FECHA" : " FECHA_FAC") + " , EOS.ASI, EOS.CODIVA, EOS.LINEA";

            DB.SQLExecEjer(sQuery, ref dtDatos, this._cEjercicios);

            // Rows are filtered by VAT type before the cash-basis rows are read.
            dtDatos = FiltradoPorTipoDeIva(dtDatos);

            // -------------------------------//
            // Criterio de caja
            if (this._CriterioCaja)
            {
                // Standard cash-basis query: one row per IVACJREPER record, with no grouping.
                // FECHA is the collection date, and NUMERO is the collection entry's number from
                // ASIENTOSNAV. The inner joins keep only CRITCAJA = 1 invoices whose VAT code has
                // the selected TIPO and passes CondicionTipoDeIvaDeduce.
                sQuery = "SELECT EOS.ASI as EOSASI, ASIENTOSNAV.NUMERO, IVACJREPER.FECHACOBRO as FECHA, IVACJREPER.TIPO_IVA, IVACJREPER.BIMPO, IVACJREPER.IVA, IVACJREPER.RECARGO," + Environment.NewLine +
                    "   IVACJREPER.CLAVEPAGO, IVACJREPER.NOMCLAVEPG," + Environment.NewLine +
                    "   COALESCE(IVAREPER.COMUNITARI, CAST(0 as Bit)) as COMUNITARI, " + DB.SQLFalse() + " as PRONODEDUC " + Environment.NewLine + 
                    "FROM [multiples_ejercicios].dbo.EOS EOS " + Environment.NewLine + 
                    "INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON EOS.ASI = ASIENTOS.ASI AND EOS.EMPRESA = ASIENTOS.EMPRESA " + Environment.NewLine + 
                    "INNER JOIN [multiples_ejercicios].dbo.IVAREPER IVAREPER ON IVAREPER.EMPRESA = ASIENTOS.EMPRESA and " +
                    "                                                            IVAREPER.NUMFRA = ASIENTOS.FACTURA AND " + Environment.NewLine +
                    "                                                           IVAREPER.TIPO_IVA = EOS.CODIVA " + Environment.NewLine +
                    "INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJREPER") + " IVACJREPER ON IVAREPER.CRITCAJA = 1 AND IVACJREPER.ASI_IVA = IVAREPER.ASI " + Environment.NewLine +
                    "INNER JOIN [multiples_ejercicios].dbo.tipo_iva   TIPO_IVA ON EOS.CODIVA = TIPO_IVA.CODIGO and TIPO_IVA.TIPO = " + tiposIvaIGIC +  " " + CondicionTipoDeIvaDeduce("TIPO_IVA") + " " + Environment.NewLine +
                    "LEFT JOIN [multiples_ejercicios].dbo.CLIENTES PROVEED ON IVAREPER.CUENTA = PROVEED.CODIGO " + Environment.NewLine +
                    "LEFT JOIN ( " + Environment.NewLine +
                    "   SELECT NUMERO, ASI FROM [multiples_ejercicios].dbo.ASIENTOS ) ASIENTOSNAV ON ASIENTOSNAV.ASI = IVACJREPER.ASI ";
                // The WHERE is rebuilt from _WhereFiltros. The liquidation condition on
                // IVACJREPER, or else the entry-date filter, applies to every row.
                sQuery += this._WhereFiltros("EOS", true);
                condicionFiltroLiquidacion = this.FiltroLiquidacion(true, "IVACJREPER");

                if (!IsNullOrWhiteSpace(condicionFiltroLiquidacion))
                {
                    sQuery += " AND (" + condicionFiltroLiquidacion + ") ";
                }
                else
                {
                    sQuery += this.FiltroFechas("ASIENTOS");
                }

                DB.SQLExecEjer(sQuery, ref dtDatosCJ, this._cEjercicios);
            }

            // Standard order: retentions first, then IRPF concepts with a null year list, then
            // _TratamientoDatos with the cash rows. The official path runs IRPF before grouping
            // and retentions.
            dtDatos = IncorporarDatosRetenciones(dtDatos, "RETSOPOR", null);
            dtDatos = IncorporarDatosConceptoIrpf(dtDatos, null);
            dtDatos = this._TratamientoDatos(dtDatos, dtDatosCJ);
            
            // In standard mode, TPV ticket rows keep their TICKETINI and TICKETFIN values and only
            // get the fixed recipient name when cif is blank.
            if (this.lTPV && dtDatos.Columns.Contains("TIPOREG"))
            {
                var rowsTPV = dtDatos.AsEnumerable().Cast<DataRow>().Where(r => Convert.ToString(r["TIPOREG"]).TrimEnd().Equals("T")).ToList();
                if (rowsTPV.Any())
                {
                    foreach (var fila in rowsTPV)
                    {
                        if (IsNullOrWhiteSpace(fila.Field<string>("cif")))
                        {
                            fila.SetField<string>("nombre_expedidor", "VENTA POR CAJA");
                        }
                    }
                }
            }

            // For manual ticket ranges, the range goes to ticketini and ticketfin when lTPV is
            // set; without lTPV, only the recipient name can change.
            var ticketsManuales = dtDatos.AsEnumerable().Cast<DataRow>().Where(r => !IsNullOrWhiteSpace(Convert.ToString(r["SIINUMINI"]).TrimEnd()) && !IsNullOrWhiteSpace(Convert.ToString(r["SIINUMFIN"]).TrimEnd()));
            if (ticketsManuales.Any())
            {
                foreach (var row in ticketsManuales)
                {
                    this.TratamientoParaRowsDeTicketsManuales(row);
                }
            }

            // Runs before IncorporarPagosDeFacturasReccSinFactura, so rows merged in by that step
            // get no tipooper literal.
            dtDatos = this.ModoEstandar_ObtenerLiteralTipoOperacion(dtDatos);

            dtDatos = IncorporarPagosDeFacturasReccSinFactura(dtDatos);
            // In standard mode, REBU rows are merged before the final grouping with adjustments,
            // whereas ModoOficial merges them as its last step.
            _RevisarTipologiaREBU(ref dtDatos, false);
            dtDatos = this.ModoEstandar_AgrupacionFinalConAjustes(dtDatos);
            this.ModoEstandar_BorrarColumnasTemporales(dtDatos);
            this.ModoEstandar_BorrarConceptosSinConcepto(ref dtDatos);
            // Uses vaciarSiCero2, while ModoOficial passes vaciarSiCero1.
            FUNCTIONS.VaciarSiCero(dtDatos, vaciarSiCero2);

            return dtDatos;
        }

        private DataTable ModoEstandar_ObtenerLiteralTipoOperacion(DataTable datos)
        {
            // Only rows with a non-blank factura get a literal. A DBNull factura reads as null and
            // is skipped, so rows without an invoice keep the empty TIPOOPER from the query.
            var rowsConFactura = datos.AsEnumerable().Cast<DataRow>().Where(r => !IsNullOrWhiteSpace(r.Field<string>("factura"))).ToList();
            if (rowsConFactura.Any())
            {
                rowsConFactura.ForEach(l =>
                {
                    //Convertimos la operación en su correspondiente literal
                    if (l.Field<int>("operacion") != (int)eOperacionesAsientos.RegIRPFProf)
                    {
                        try
                        {
                            // The operation code becomes its enum description. The read as int
                            // relies on COALESCE(ASIENTOS.OPERACION, 0) in the standard query.
                            l.SetField<string>("tipooper", FUNCTIONS._GetEnumDescription((eOperacionesAsientos)l.Field<int>("operacion")));
                        }
                        catch (Exception)
                        {
                            // Any exception from the description lookup leaves tipooper empty
                            // instead of stopping the listing.
                            l.SetField<string>("tipooper", "");
                        }
                    }
                    else
                    {
                        // RegIRPFProf operations get an empty literal.
                        l.SetField<string>("tipooper", "");
                    }
                }
                );
            }
            return datos;
        }

        /// <summary>
        /// Facturas de sustitución/rectificativas con "criterio de caja" y fecha de pago distinta a la del asiento de la factura original.
        /// </summary>
        /// <param name="dtDatos"></param>
        /// <returns></returns>
        private DataTable IncorporarPagosDeFacturasReccSinFactura(DataTable dtDatos)
        {
            // Adds cash-basis collections whose CRITCAJA invoice VAT record is not within the
            // current date filter, so that collections in the period still appear. Nothing happens
            // without _CriterioCaja.
            if (!this._CriterioCaja) { return dtDatos; }

            int nFechaasiento = this._Opcion_Entero("nFechaasientoFecha", 0);

            // When EJERCICIO exists, the incoming rows are re-sorted first: by company, optional
            // TIPOREG, entry or invoice date per nFechaasientoFecha, entry number, ORDENTIPO
            // descending, VAT code and line.
            if (dtDatos.Columns.Contains("EJERCICIO"))
            {
                DataView dataView = new DataView(dtDatos);
                string fechaInContQuery = (this.lTPV && this.lSepararFacturasDeTickets) ? "TIPOREG, " : "";
                dataView.Sort = "EMPRESA, " + fechaInContQuery + " " + (nFechaasiento == 0 ? " FECHA" : " FECHA_FAC") + ", NUMERO, ORDENTIPO DESC, CODIVA, LINEA";
                dtDatos = dataView.ToTable();
            }

            Dictionary<string, string> idFiscalDescripcion = this._GetDescripcionesIdentificacionFiscal();
            var pais = this._GetPaisXDefecto();
            int tiposIvaIGIC = (int)this._tiposIvaIgic;

            // With lTPV, placeholder ticket columns give the collection rows the main query's
            // ticket columns. TIPOREG 'N' keeps them out of the TPV ticket handling.
            String ticketCampos = this.lTPV ? "Space(2) AS TICKETLETRA, Space(10) AS TICKETINI, Space(10) AS TICKETFIN, 'N' as TIPOREG, " : "";

            // Selects collections as placeholder rows. Every amount is 0, CLAVE_OPE is '07', and
            // TOTAL_PAGO = BIMPO + IVA + RECARGO, for example 100 + 21 + 0 = 121. The IVAREPER
            // join has the IVAREPER date filter in its ON clause, so the condition IVAREPER.ASI is
            // null keeps only collections whose CRITCAJA invoice record is not within those dates.
            string sQuery = "SELECT 0 as CONT, 0 as AGRUP, 0 as ORDENTIPO, IVACJREPER.EMPRESA, ASIENTOS.ASI, IVACJREPER.ASI_IVA, 0 AS LINEA, ";
            if (this.EsUnListadoOficial())
            {
                // Official mode also needs the liquidation year (taken from the collection date),
                // period 0 and blank type and activity columns.
                sQuery += "COALESCE(YEAR(IVACJREPER.FECHACOBRO), 0) as EJERCICIO_LIQ, 0 as PERIODO_LIQ, '' as TIPO_FACTURA, '' as CODIGOACTIVIDAD, '' as TIPOACTIVIDAD, '' as EPIGRAFE, ";
            }
            sQuery +="ASIENTOS.NUMERO, ASIENTOS.FECHA, Cast(null as Date) as FECHA_FAC, Cast(null as Date) as FECHA_OPERACION, IVACJREPER.FACTURA, " +
                           "COALESCE(PAISES.LETRA, " + DB.SQLString(pais) + ") as PAIS, " + Environment.NewLine +
                           "COALESCE(MODIDFIS.ID_FISCAL, 0) as IDFISCALNUM, " + DB.SQLCase("MODIDFIS.ID_FISCAL", idFiscalDescripcion, "''") + " as ID_FISCAL, COALESCE(CLIENTES.CIF, '') as CIF, COALESCE(CLIENTES.NOMBRE, '') as NOMBRE_EXPEDIDOR, COALESCE(CLIENTES.CONTADO, CAST(0 as BIT)) as clicontado, Cast(0 as decimal) as TOTALDOC, '' as CONCEPTO, '' as NOMBRE_CONCEPTO, '' AS CONIRPF, '' AS NOMBRE_CONIRPF, CAST(0 as bit) AS EXCLUIDO, '' as CUENTA, '' as NOMBRE_CUENTA, " +
                           "Cast(0 as decimal) as BASEIMP, '' as CODIVA, " +
                           "Cast(0 as decimal) as TPCIVA, Cast(0 as decimal) as CUOTAIVA, Cast(0 as decimal) as CUOTA_DEDUCIBLE, Cast(0 as decimal) as TPCREC, Cast(0 as decimal) as CUOTAREC, Cast(0 as bit) as PRONODEDU, Cast(0 as decimal) as BASEIMPDE, Cast(0 as decimal) as BASEIMPND, " +
                           "CAST(0 AS DECIMAL) AS TIPO_RET, CAST(0 AS DECIMAL) AS IMPORTE_RETENCION, " + ticketCampos +
                           "'07' as CLAVE_OPE, Cast(null as Date) as FECHAPAGOCOBRO, IVACJREPER.FECHACOBRO as FECHAPAGOCOBRODATE, IVACJREPER.BIMPO + IVACJREPER.IVA + IVACJREPER.RECARGO as TOTAL_PAGO, IVACJREPER.CLAVEPAGO, IVACJREPER.NOMCLAVEPG " + Environment.NewLine +
                    "FROM " + DB.SQLDatabase("COMUNES", "IVACJREPER") + " IVACJREPER " +  Environment.NewLine +
                    "INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON ASIENTOS.ASI = IVACJREPER.ASI " + Environment.NewLine +
                    string.Format("INNER JOIN [multiples_ejercicios].dbo.tipo_iva   TIPO_IVA ON IVACJREPER.TIPO_IVA = TIPO_IVA.CODIGO and TIPO_IVA.TIPO = {0} {1} ", tiposIvaIGIC, this.CondicionTipoDeIvaDeduce("TIPO_IVA")) + Environment.NewLine +
                    "LEFT JOIN [multiples_ejercicios].dbo.CLIENTES CLIENTES ON IVACJREPER.CLIENTE = CLIENTES.CODIGO " + Environment.NewLine +
                    "LEFT JOIN [multiples_ejercicios].dbo.MODIDFIS MODIDFIS   ON MODIDFIS.CUENTA = IVACJREPER.CLIENTE " + Environment.NewLine +
                    "LEFT JOIN [multiples_ejercicios].dbo.IVAREPER IVAREPER ON IVAREPER.CRITCAJA = 1 AND IVACJREPER.ASI_IVA = IVAREPER.ASI " + this.FiltroFechas("IVAREPER") + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " PAISES ON PAISES.CODIGO = CLIENTES.PAIS " + Environment.NewLine +
                    "WHERE IVAREPER.ASI is null ";
            // The collection entry itself must pass the ASIENTOS date filter. FiltroCJAND adds the
            // cash-basis conditions on IVACJREPER.
            sQuery += this.FiltroFechas("ASIENTOS");
            sQuery += this.FiltroCJAND("IVACJREPER", true);

            DataTable ldtCanceladas = new DataTable();
            // Continues only when the call returns true and rows came back. Otherwise dtDatos is
            // only re-sorted at the end.
            if (DB.SQLExecEjer(sQuery, ref ldtCanceladas, this._cEjercicios) && ldtCanceladas.Rows.Count > 0)
            {
                // Payment keys are recoded and the VAT period ranges loaded once, before the
                // per-year loop.
                RecodificarClavesDePago(ldtCanceladas);
                this.ObtenerTramosPeriodosIva();

                // Takes each collection's invoice VAT reference asi_iva, trimmed and passed
                // through DB.SQLString, as input for the per-year filters.
                List<String> asientosIVARefs = ldtCanceladas.AsEnumerable().Cast<DataRow>().Select(r => DB.SQLString(r.Field<string>("asi_iva").TrimEnd())).ToList();

                // Para Navegación entre ejercicios
                foreach (string ejercicio in this.GetEjerciciosFiltradosIvaCj())
                {
                    // The same IVAREPER.ASI filter is built for every year and handed to
                    // ModoOficial_ObtenerQuery, in standard mode as well. The query goes with a
                    // one-year list.
                    string lcWhereSin = GenerarWhereDesdeDatos(asientosIVARefs, "IVAREPER", "ASI");
                    string sQueryFinalSinFactura = ModoOficial_ObtenerQuery(lcWhereSin);
                    DataTable ldtFinalCanceladas = new DataTable();

                    if (DB.SQLExecEjer(sQueryFinalSinFactura, ref ldtFinalCanceladas, new string[] { ejercicio }) && ldtFinalCanceladas.Rows.Count > 0)
                    {
                        // Official mode lists the invoices themselves. They are filtered by VAT
                        // type, given their grouped cash-basis rows for that year, processed by
                        // ModoOficial_TratamietoDeDatos for that year and merged into dtDatos.
                        if (this.EsUnListadoOficial())
                        {
                            ldtFinalCanceladas = FiltradoPorTipoDeIva(ldtFinalCanceladas);
                            

                            DataTable dtDatosCJ = new DataTable();
                            if (this._CriterioCaja)
                            {
                                string lcWhereSinCJ = GenerarWhereDesdeDatos(asientosIVARefs, "IVACJREPER", "ASI_IVA");

                                DB.SQLExecEjer(this.ModoOficial_ObtenerQueryCriterioCaja(lcWhereSinCJ), ref dtDatosCJ, new string[] { ejercicio });

                                foreach (DataRow ingreso in dtDatosCJ.Rows)
                                {
                                    // EJERFRA is read as int, written as text into EJERCICIO and
                                    // then dropped, so these rows carry IVACJREPER.EJERCICIO as
                                    // their EJERCICIO.
                                    ingreso.SetField<string>("EJERCICIO", Convert.ToString(ingreso.Field<int>("ejerfra")));
                                }
                                dtDatosCJ.Columns.Remove("ejerfra");

                                this.RecodificarClavesDePago(dtDatosCJ);

                                // Entry numbers are resolved across years, and
                                // FiltrarRegistrosReccDeFechaFutura then filters the cash rows
                                // before they reach the invoice processing.
                                this.ModoOficial_BuscarNumerosAsientoNavegacionVariosEjercicios(dtDatosCJ);

                                dtDatosCJ = this.FiltrarRegistrosReccDeFechaFutura(dtDatosCJ);
                            }

                            ldtFinalCanceladas = this.ModoOficial_TratamietoDeDatos(ldtFinalCanceladas, dtDatosCJ, new string[] { ejercicio });
                            dtDatos.Merge(ldtFinalCanceladas);
                        }
                        else
                        {
                            // Standard mode lists the collections instead. It takes the rows of
                            // ldtCanceladas whose asi_iva matched an invoice this year, then
                            // widens them to every row of the same collection entries (asi).
                            // Example: entry A holds rows for asi_iva X and Y and only X matched;
                            // the first filter picks X, and the second brings back both rows of A.
                            List<String> refVolversAUnir = ldtFinalCanceladas.AsEnumerable().Cast<DataRow>().Select(r => r.Field<string>("asiiva").TrimEnd()).ToList();
                            string lcFiltroParciales = this._ToRowFilterStringInClause("asi_iva", refVolversAUnir);
                            // When _ToRowFilterStringInClause returns blank, nothing is merged for
                            // this year.
                            if (!IsNullOrWhiteSpace(lcFiltroParciales))
                            {
                                // DefaultView.RowFilter is overwritten on each use, so a filter
                                // from a previous year or step never carries over.
                                ldtCanceladas.DefaultView.RowFilter = lcFiltroParciales;

                                DataTable dtParcialCanceladas = ldtCanceladas.DefaultView.ToTable();

                                List<String> refVolversAUnirPadres = dtParcialCanceladas.AsEnumerable().Cast<DataRow>().Select(r => r.Field<string>("asi").TrimEnd()).ToList();
                                lcFiltroParciales = this._ToRowFilterStringInClause("asi", refVolversAUnirPadres);
                                ldtCanceladas.DefaultView.RowFilter = lcFiltroParciales;

                                dtParcialCanceladas = ldtCanceladas.DefaultView.ToTable();

                                // FiltrarRegistrosReccDeFechaFutura filters the rows and IRPF
                                // concepts are added for this year before the merge.
                                dtParcialCanceladas = this.FiltrarRegistrosReccDeFechaFutura(dtParcialCanceladas);

                                dtParcialCanceladas = IncorporarDatosConceptoIrpf(dtParcialCanceladas, new string[] { ejercicio });
                                
                                dtDatos.Merge(dtParcialCanceladas);
                            }
                        }
                    }


                }
   
            }

            // Final sort for both modes and both paths: company, EJERCICIO, optional TIPOREG,
            // entry or invoice date, then CONT, AGRUP, ORDENTIPO descending, NUMERO, CODIVA and
            // LINEA. The view is copied into a new table.
            string sSort = "EMPRESA, EJERCICIO ASC, " + (this.lTPV && this.lSepararFacturasDeTickets ? "TIPOREG, " : "") + " " + (nFechaasiento == 0 ? " FECHA" : " FECHA_FAC") + ", CONT ASC, AGRUP ASC, ORDENTIPO DESC, NUMERO, CODIVA, LINEA";
            dtDatos.DefaultView.Sort = sSort;
            dtDatos = dtDatos.DefaultView.ToTable();

            return dtDatos;
        }

        protected override String _WhereFiltros(String tcAliasIva, bool tlIVACJ, bool tlIvaExen = false)
        {
            // Extends the base WHERE with an income-concept condition on the trimmed EOS.CONCEPTO.
            // Every query in this class that calls _WhereFiltros gets it.
            String lcWhere = base._WhereFiltros(tcAliasIva, tlIVACJ, tlIvaExen);
            
            String lcFiltroConceptoIngreso = this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.ConceptoGastoIngreso, "", "RTrim(EOS.CONCEPTO)");
            // There are three cases. When both ConceptoGastoIngresoUnico and
            // ConceptoGastoIngreso1Unico are present and blank, only lines without a concept pass.
            // When no concept range filter was built, only lines with a concept pass. Otherwise
            // the range condition applies. Example: no such keys and no range give AND
            // RTrim(EOS.CONCEPTO) <> ''.
            if (this._Filtros.ContainsKey("ConceptoGastoIngresoUnico") && IsNullOrWhiteSpace(this._Filtros["ConceptoGastoIngresoUnico"].ToString().Trim()) && this._Filtros.ContainsKey("ConceptoGastoIngreso1Unico") && IsNullOrWhiteSpace(this._Filtros["ConceptoGastoIngreso1Unico"].ToString().Trim()))
            {                
                lcWhere += " AND RTrim(EOS.CONCEPTO) = '' ";
            }
            else if (IsNullOrEmpty(lcFiltroConceptoIngreso))
            {
                lcWhere += " AND RTrim(EOS.CONCEPTO) <> '' ";
            }
            else
            {
                lcWhere += " AND " + lcFiltroConceptoIngreso;
            }

            return lcWhere;
        }

        /// <summary>
        /// Función que coloca los nombres de las columnas, si es un listado,
        /// se informa usando las propiedades de Secciones, sino,
        /// para los listados que sean prediseñados, se informarán directamente en el código,
        /// pasando como parámetro el datatable final con la información del listado
        /// y las columnas serán reemplazadas para que tengan el mismo nombre de
        /// cara al usuario que se han parametrizado.
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Captions follow the same mode test as the data, so each column set gets its own
            // labels.
            if (this.EsUnListadoOficial())
            {
                this.ModoOficial_SetColumnCaptions();
            }
            else
            {
                this.ModoEstandar_SetColumnCaptions();
            }
            
        }

        /// <summary>
        /// Rellenamosla columna sexcluido si excluido <> 0, ponemos si; sino si bold <> 1, ponemos no
        /// </summary>
        /// <param name="tdtDataTableListado"></param>
        /// <returns></returns>
        public override Boolean _PrintPersonalize(DataTable tdtDataTableListado)
        {
            // When excluido exists, adds a sexcluido text column: SI for excluido above 0, NO when
            // bold is null or false, and empty otherwise. The table then also needs a bold column.
            // Passing Empty as the expression makes sexcluido a plain data column.
            if (tdtDataTableListado.Columns.Contains("excluido"))
            {
                tdtDataTableListado.Columns.Add("sexcluido", typeof(String), Empty);
                foreach (DataRow registro in tdtDataTableListado.Rows)
                {
                    // excluido is converted to decimal, so a bit value of true becomes 1 and
                    // yields SI.
                    if (!DBNull.Value.Equals(registro["excluido"]) && Convert.ToDecimal(registro["excluido"]) > 0)
                    {
                        registro["sexcluido"] = "SI";
                    }
                    else if (DBNull.Value.Equals(registro["bold"]) || Convert.ToBoolean(registro["bold"]) == false)
                    {
                        registro["sexcluido"] = "NO";
                    }
                    else
                    {
                        registro["sexcluido"] = "";
                    }
                }
            }

            return base._PrintPersonalize(tdtDataTableListado);
        }

        private void ModoEstandar_SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Standard captions, keyed by lower-case column name. Dictionary.Add throws on a
            // repeated key, so a dictionary passed in must not already hold any of these names.
            // The labels for concepto, tipo_ret, importe_retencion and cif depend on
            // _lImprimirVertical.
            var dicTranslate = tldTranslate ?? new Dictionary<string, string>();
            dicTranslate.Add("cuotaiva", "@Cuota Repercutida");
            dicTranslate.Add("fechapagocobro", "@Fecha cobro");
            dicTranslate.Add("nombre_expedidor", "@Nombre Destinatario");            
            dicTranslate.Add("concepto", (this._lImprimirVertical) ?  "@Tipo ingreso":"@Código concepto de ingreso");
            dicTranslate.Add("nombre_concepto", "@Descripción concepto de ingreso");
            dicTranslate.Add("conirpf", "@Concepto para libros IRPF");
            dicTranslate.Add("nombre_conirpf", "@Descripción concepto IRPF");
            dicTranslate.Add("excluido", "@Excluido");
            dicTranslate.Add("total_pago", "@Importe cobro");
            dicTranslate.Add("tipo_ret", (this._lImprimirVertical) ? "@% IRPF" : "@% Retención IRPF");
            dicTranslate.Add("importe_retencion", (this._lImprimirVertical) ? "@Importe IRPF" : "@Importe retención IRPF");
            dicTranslate.Add("numero", "@Nº Asiento");
            dicTranslate.Add("fecha", "@Fecha Asiento");
            dicTranslate.Add("fecha_fac", "@Fecha Expedición");
            dicTranslate.Add("fecha_operacion", "@Fecha Operación");
            // Ticket captions are added only with lTPV, matching the columns the query selects.
            if(this.lTPV)
            {
                dicTranslate.Add("ticketini", "@Ticket inicial");
                dicTranslate.Add("ticketfin", "@Ticket final");
            }
            dicTranslate.Add("factura", "@Nº de Factura");
            dicTranslate.Add("id_fiscal", "@Tipo identificación");
            dicTranslate.Add("pais", "@País");
            dicTranslate.Add("cif", (this._lImprimirVertical) ? "@NIF" : "@Identificación");
            dicTranslate.Add("totaldoc", "@Total factura");
            dicTranslate.Add("cuenta", "@Código cuenta contable");
            dicTranslate.Add("nombre_cuenta", "@Descripción cuenta contable");
            dicTranslate.Add("baseimp", "@Base imponible");
            dicTranslate.Add("baseimpde", "@Deducible IRPF");
            dicTranslate.Add("baseimpnd", "@No deducible IRPF");
            // _cIVA is inserted into the VAT code and rate labels here and in the official
            // captions.
            dicTranslate.Add("codiva", "@Código " + this._cIVA);
            dicTranslate.Add("tpciva", "@% " + this._cIVA);
            dicTranslate.Add("tpcrec", "@% Recargo");
            dicTranslate.Add("cuotarec", "@Cuota Recargo");
            dicTranslate.Add("clave_ope", "@Clave de operación");
            dicTranslate.Add("clavepago", "@Medio utilizado");
            dicTranslate.Add("nomclavepg", "@Identificación medio utilizado");
            dicTranslate.Add("siiframod", "@Factura expedición");
            dicTranslate.Add("servicio", "@Servicio");
            dicTranslate.Add("tipooper", "@Tipo operación");
            base._SetColumnCaptions(dicTranslate);
        }

        private void ModoOficial_SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Official captions. wl_igic decides between codigoactividad and registroacuerdo on
            // one side and the reception-number columns on the other, matching
            // ColumnasReportOficial.
            var dicTranslate = tldTranslate ?? new Dictionary<string, string>();
            dicTranslate.Add("ejercicio_liq", "@Ejercicio (Autoliquidación)");
            dicTranslate.Add("periodo_liq", "@Periodo (Autoliquidación)");
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic")))
            {
                dicTranslate.Add("codigoactividad", "@Código (Actividad)");
            }
            dicTranslate.Add("tipoactividad", "@Tipo (Actividad)");
            dicTranslate.Add("epigrafe", "@Grupo o Epígrafe del IAE (Actividad)");

            dicTranslate.Add("tipo_factura", "@Tipo de Factura");
            
            dicTranslate.Add("conirpf", "@Concepto de ingreso");
            dicTranslate.Add("baseimpde", "@Ingreso computable");
            dicTranslate.Add("fecha_fac", "@Fecha Expedición");
            dicTranslate.Add("fecha_operacion", "@Fecha Operación");
            dicTranslate.Add("seriefactura", "@Serie (Identificación de la Factura)");
            dicTranslate.Add("factura", "@Número (Identificación de la Factura)");
            dicTranslate.Add("numerofinal", "@Número-Final (Identificación de la Factura)");
            
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic")))
            {
                dicTranslate.Add("numerorecepcion", "@Número Recepción");
                dicTranslate.Add("numerorecepcionfinal", "@Número Recepción Final");
            }
            
            dicTranslate.Add("id_fiscal", "@Tipo (NIF Destinatario)");
            dicTranslate.Add("pais", "@Código País (NIF Destinatario)");
            dicTranslate.Add("cif", "@Identificación (NIF Destinatario)");
            dicTranslate.Add("nombre_expedidor", "@Nombre Destinatario");
            
            dicTranslate.Add("clave_ope", "@Clave de operación");
            dicTranslate.Add("calificacionoperacion", "@Calificación de operación");
            dicTranslate.Add("operacionexenta", "@Operación exenta");
            dicTranslate.Add("totaldoc", "@Total Factura");
            dicTranslate.Add("baseimp", "@Base Imponible");
            dicTranslate.Add("tpciva", "@Tipo de " + this._cIVA);
            dicTranslate.Add("cuotaiva", "@Cuota " + this._cIVA + " Repercutida");
            dicTranslate.Add("tpcrec", "@Tipo de Recargo Eq.");
            dicTranslate.Add("cuotarec", "@Cuota de Recargo Eq.");
            dicTranslate.Add("fechapagocobro", "@Fecha (Cobro operación criterio de caja)");
            dicTranslate.Add("total_pago", "@Importe (Cobro operación criterio de caja)");
            dicTranslate.Add("clavepago", "@Medio Utilizado (Cobro operación criterio de caja)");
            dicTranslate.Add("nomclavepg", "@Identificación Medio Utilizado (Cobro operación criterio de caja)");
            dicTranslate.Add("tipo_ret", "@Tipo Retención del IRPF");
            dicTranslate.Add("importe_retencion", "@Importe Retenido del IRPF");
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic")))
            {
                dicTranslate.Add("registroacuerdo", "@Registro Acuerdo Facturación");
            }
            dicTranslate.Add("situacion", "@Situación (Inmueble)");
            dicTranslate.Add("referenciacatastral", "@Referencia Catastral (Inmueble)");
            dicTranslate.Add("referenciaexterna", "@Referencia Externa");

            base._SetColumnCaptions(dicTranslate);
        }

        private void TratamientoClaveOperacionOficial(DataTable datos)
        {
           
            // Fills the official operation fields for every row with a non-blank asi: CLAVE_OPE,
            // REGISTROACUERDO, SITUACION and REFERENCIACATASTRAL, and then either OPERACIONEXENTA
            // or CALIFICACIONOPERACION. dtModTipo for model 303 is read once and searched per row
            // for DEV_IS entries.
            DataTable dtModTipo = this.ObtenerModTipo("303");
            
            var asis = datos.AsEnumerable().Cast<DataRow>().Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("asi"))).ToList();

            if (asis.Any())
            {
                asis.ForEach(l =>
                {                    
                    // Rows already marked '07' by the queries keep that key, and only the others
                    // get a computed one. tipoOperacionModelosEntero is read as int, so
                    // ObtenerDatosDeModelo must have run first, as ModoOficial_TratamietoDeDatos
                    // ensures.
                    var lbIsCajaTPV = l.Field<string>("CLAVE_OPE").Trim() == "07";
                        var tipoOperacion = (eTipoOperacionEmitidasSII)l.Field<int>("tipoOperacionModelosEntero");

                        //Primero determinamos la clave de operacion
                        if (!lbIsCajaTPV)
                        {
                            var claveOperacion = "";
                            var cif = l.Field<string>("cif");
                            var tipoIva = l.Field<decimal>("TPCIVA");
                            // argIva is true when the identification starts with N or the VAT rate
                            // is positive; cif is never null here because the queries COALESCE it
                            // to ''. An extra-community invoice without argIva gets 02. Example:
                            // cif X123 at rate 0 gives 02, while the same invoice at rate 21 goes
                            // to the switch.
                            bool argIva = cif.StartsWith("N") || tipoIva > 0;
                            //Primero miramos si tiene o no iva IGIC
                            if (EsUnaFacturaExtracomunitaria(tipoOperacion) && !argIva)
                            {
                                claveOperacion = "02";
                            }
                            else
                            {
                                // Operation mapping: Arrendamientos gives 11 or 12, CobroTerceros
                                // 10, IPSI_IGIC 08 or 02, REBU 03, the two AAPP operations 14,
                                // DUALiquidacionComplementaria 15, RegimenViajeros 02, and RDDA or
                                // any other value 01.
                                switch ((eOperacionesAsientos)l.Field<int>("OPERACION"))
                                {
                                    case eOperacionesAsientos.Arrendamientos:
                                        // A lease whose invoice matched a retsopor record
                                        // (non-blank retsopornumfra) gets 11; one without a match
                                        // gets 12.
                                        if (!IsNullOrWhiteSpace(l.Field<string>("retsopornumfra")))
                                        {
                                            claveOperacion = "11";
                                        }
                                        else
                                        {
                                            claveOperacion = "12";
                                        }
                                        break;
                                    case eOperacionesAsientos.CobroTerceros:
                                        claveOperacion = "10";
                                        break;
                                    case eOperacionesAsientos.IPSI_IGIC:
                                        // IPSI_IGIC gives 08 unless the operation type is
                                        // NacionalSujetaExenta, which gives 02.
                                        if (!tipoOperacion.Equals(eTipoOperacionEmitidasSII.NacionalSujetaExenta))
                                        {
                                            claveOperacion = "08";
                                        }
                                        else
                                        {
                                            claveOperacion = "02";
                                        }
                                        break;
                                    case eOperacionesAsientos.REBU:
                                        claveOperacion = "03";
                                        break;
                                    case eOperacionesAsientos.IVAPendienteAAPP:
                                    case eOperacionesAsientos.ModificacionFraInicialAAPP:
                                        claveOperacion = "14";
                                        break;
                                    case eOperacionesAsientos.DUALiquidacionComplementaria:
                                        claveOperacion = "15";
                                        break;
                                    case eOperacionesAsientos.RegimenViajeros:
                                        claveOperacion = "02";
                                        break;
                                    case eOperacionesAsientos.RDDA:
                                        claveOperacion = "01";
                                        break;
                                    default:
                                        claveOperacion = "01";
                                        break;
                                }
                            }
                            l.SetField<string>("CLAVE_OPE", claveOperacion);
                        }

                        // REGISTROACUERDO exists only where ModoOficial_ColumnasInyectadas added
                        // it, and then each processed row gets the result of
                        // GetCodigoAcuerdoFacturacion.
                        if (l.Table.Columns.Contains("REGISTROACUERDO"))
                        {
                            l.SetField<string>("REGISTROACUERDO", GetCodigoAcuerdoFacturacion());
                        }

                        // Field<object> returns null for DBNull, so a missing key falls to the
                        // else branch. Only keys 11 and 12 keep a property situation, recoded from
                        // SITUACION and CPOSTAL, and situation 4 or 5 also clears
                        // REFERENCIACATASTRAL. Every other key clears both fields.
                        if (l.Field<object>("CLAVE_OPE") != null)
                        {
                            if (l.Field<string>("CLAVE_OPE").Equals("12") || l.Field<string>("CLAVE_OPE").Equals("11"))
                            {
                                String situacion = RecodificarSituacionInmueble(l.Field<string>("SITUACION"), l.Field<string>("CPOSTAL"));
                                l.SetField<string>("SITUACION", situacion);
                                if (situacion.Equals("4") || situacion.Equals("5"))
                                {
                                    l.SetField<string>("REFERENCIACATASTRAL", "");
                                }
                            }
                            else
                            {
                                l.SetField<string>("SITUACION", "");
                                l.SetField<string>("REFERENCIACATASTRAL", "");
                            }
                        }
                        else
                        {
                            l.SetField<string>("SITUACION", "");
                            l.SetField<string>("REFERENCIACATASTRAL", "");
                        }

                        //Determinamos la operación exenta que tiene cada asiento y le asignamos su codificación
                        if (!tipoOperacion.Equals(eTipoOperacionEmitidasSII.Ninguna))
                        {
                            // Rows whose operation type is not Ninguna get one of two fields.
                            // Exempt types get OPERACIONEXENTA and no CALIFICACIONOPERACION here.
                            // EsUnaFacturaSujeta also lists the three exempt types, but those are
                            // caught first, so only NacionalSujetaNoExenta reaches S1 or S2. Every
                            // remaining type gets N2 when siicanosu is 2 and N1 otherwise.
                            if (EsUnaFacturaExenta(tipoOperacion))
                            {
                                eOperacionesAsientos operacion = (eOperacionesAsientos)l.Field<int>("operacion");
                                string siiExenta = l.Field<string>("siiexenta").Trim();
                                int siiCasuEx = l.Field<int>("siicasuex");
                            var operacionExenta = ConsultarOperacionExenta(siiExenta, siiCasuEx, operacion); 
                            l.SetField<string>("operacionexenta", operacionExenta);
                            }
                            else if (EsUnaFacturaSujeta(tipoOperacion))
                            {
                                eOperacionesAsientos operacion = (eOperacionesAsientos)l.Field<int>("operacion");
                                Boolean esOperacioNoHabitual = EsUnaOperacionNoHabitual(operacion);
                                // The model 303 table is searched for a DEV_IS row with the
                                // trimmed VAT code; a match gives S2, and no match gives S1.
                                DataRow[] regModTipo = dtModTipo.Select("tipo_iva = '" + l.Field<string>("CODIVA").Trim() + "' AND tipo = 'DEV_IS'");
                                if (regModTipo.Count() > 0)
                                {
                                    l.SetField<string>("calificacionoperacion", "S2");
                                }
                                else
                                {
                                    l.SetField<string>("calificacionoperacion", "S1");
                                }
                            }
                            else
                            {
                                var siicanosu = l.Field<int>("siicanosu");
                                l.SetField<string>("calificacionoperacion", siicanosu.Equals(2) ? "N2" : "N1");
                            }
                        }                    
                });
            }
        }

        /// <summary>
        /// True for the three non-habitual delivery operations.
        /// </summary>
        private Boolean EsUnaOperacionNoHabitual(eOperacionesAsientos operacion)
        {
            return operacion.Equals(eOperacionesAsientos.EntregasBienesInmueblesNoHabituales)
                    || operacion.Equals(eOperacionesAsientos.EntregasNoHabitualesOroInversion)
                    || operacion.Equals(eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales);
        }

        /// <summary>
        /// True for the four Sujeta types, three of which also pass EsUnaFacturaExenta.
        /// </summary>
        private Boolean EsUnaFacturaSujeta(eTipoOperacionEmitidasSII tipoOperacion)
        {
            return tipoOperacion.Equals(eTipoOperacionEmitidasSII.ComunitariaSujetaExenta)
                    || tipoOperacion.Equals(eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta)
                    || tipoOperacion.Equals(eTipoOperacionEmitidasSII.NacionalSujetaExenta)
                    || tipoOperacion.Equals(eTipoOperacionEmitidasSII.NacionalSujetaNoExenta);
        }

        /// <summary>
        /// True for the three SujetaExenta types.
        /// </summary>
        private Boolean EsUnaFacturaExenta(eTipoOperacionEmitidasSII tipoOperacion)
        {
            return tipoOperacion.Equals(eTipoOperacionEmitidasSII.ComunitariaSujetaExenta)
                    || tipoOperacion.Equals(eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta)
                    || tipoOperacion.Equals(eTipoOperacionEmitidasSII.NacionalSujetaExenta);
        }
        /// <summary>
        /// True for extra-community types, whether not subject or subject and exempt.
        /// </summary>
        private Boolean EsUnaFacturaExtracomunitaria(eTipoOperacionEmitidasSII tipoOperacion)
        {
            return tipoOperacion.Equals(eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta)
                    || tipoOperacion.Equals(eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta);
        }

        private String ConsultarOperacionExenta(String siiexenta, Int32 siicasuex, eOperacionesAsientos operacion)
        {
            // Finds the exemption code from three sources in order: the first causa in the table
            // serialised in siiexenta, then siicasuex, then a fallback by operation. Example: a
            // blank siiexenta with siicasuex 5 gives E4, and siicasuex 0 with
            // EntregasNoHabitualesOroInversion gives E6. With no match, the result is empty.
            string operacionExenta = String.Empty;
            if (!IsNullOrWhiteSpace(siiexenta))
            {
                // The deserialised table is disposed after the read, whether or not it had rows.
                DataTable dtCausasExencion = FUNCTIONS.DeserializeStringToTable(siiexenta);
                if (dtCausasExencion.Rows.Count > 0)
                {
                    // Only the first row's causa is used. It is converted to Int16 and widens to
                    // int for CodificarOperacionExenta.
                    Int16 causa = Convert.ToInt16(dtCausasExencion.Rows[0]["causa"]);
                    operacionExenta = this.CodificarOperacionExenta(causa);
                }
                FUNCTIONS._DisposeDatatable(ref dtCausasExencion);
            }
            
            // An empty code from the serialised causes, including an unmapped causa, lets
            // siicasuex decide.
            if (IsNullOrWhiteSpace(operacionExenta)) 
            {
                operacionExenta = this.CodificarOperacionExenta(siicasuex); 
            }

            if (IsNullOrWhiteSpace(operacionExenta))
            {
                // The last fallback covers only two operations; any other operation keeps the
                // empty code.
                if (operacion.Equals(eOperacionesAsientos.EntregasNoHabitualesOroInversion)) { operacionExenta = "E6"; }
                if (operacion.Equals(eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales)) { operacionExenta = "E1"; }
            }
            return operacionExenta;
        }

        /// <summary>
        /// Maps cause numbers to codes: 1 to E1, 2 to E2, 3 to E3, 4 and 5 both to E4, 6 to E5, and
        /// 7 to E6. Any other number, 0 included, returns an empty string, which lets
        /// ConsultarOperacionExenta try its next source. The codes are the ones offered in the
        /// OPERACIONEXENTA combo.
        /// </summary>
        private String CodificarOperacionExenta(int causa)
        {
            string operacionExenta = "";

            switch (causa)
            {
                case 1:
                    operacionExenta = "E1";
                    break;
                case 2:
                    operacionExenta = "E2";
                    break;
                case 3:
                    operacionExenta = "E3";
                    break;
                case 4:
                case 5:
                    operacionExenta = "E4";
                    break;
                case 6:
                    operacionExenta = "E5";
                    break;
                case 7:
                    operacionExenta = "E6";
                    break;
                default:
                    break;
            }
            return operacionExenta;
        }

        /// <summary>
        /// Export definitions for the official CSV: a column name, header text and formatter for
        /// each field, added in this order. The wl_igic variable switches the same fields as
        /// ColumnasReportOficial. tipoactividad changes its header and its CustomTextCSV argument,
        /// 2 without wl_igic and 1 with it.
        /// </summary>
        protected override List<DefinicionCampoExportable> CrearDefinicionesExportacionOficiales()
        {
            List<DefinicionCampoExportable> definiciones = new List<DefinicionCampoExportable>();
            
            definiciones.Add(new DefinicionCampoExportable("ejercicio_liq", "Ejercicio (Autoliquidación)", new CustomDecimalCSV(4, 0, ",")));
            definiciones.Add(new DefinicionCampoExportable("periodo_liq", "Periodo (Autoliquidación)", new CustomTextCSV(2)));
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic")))
            {
                definiciones.Add(new DefinicionCampoExportable("codigoactividad", "Código", new CustomTextCSV(1)));
                definiciones.Add(new DefinicionCampoExportable("tipoactividad", "Tipo", new CustomTextCSV(2)));
            }
            else
            {
                definiciones.Add(new DefinicionCampoExportable("tipoactividad", "Tipo (Epígrafe IAE)", new CustomTextCSV(1)));
            }
            definiciones.Add(new DefinicionCampoExportable("epigrafe", "Actividad (Epígrafe IAE)", new CustomTextCSV(4)));
            definiciones.Add(new DefinicionCampoExportable("tipo_factura", "Tipo de Factura", new CustomTextCSV(2)));
            definiciones.Add(new DefinicionCampoExportable("conirpf", "Concepto de ingreso", new CustomTextCSV(3)));
            definiciones.Add(new DefinicionCampoExportable("baseimpde", "Ingreso computable", new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("fecha_fac", "Fecha Expedición", new CustomDateCSV("dd-mm-yyyy", "/")));
            definiciones.Add(new DefinicionCampoExportable("fecha_operacion", "Fecha Operación", new CustomDateCSV("dd-mm-yyyy", "/")));
            definiciones.Add(new DefinicionCampoExportable("seriefactura", "Serie (Identificación de la Factura)", new CustomTextCSV(20)));
            definiciones.Add(new DefinicionCampoExportable("factura", "Número (Identificación de la Factura)", new CustomTextCSV(20)));
            definiciones.Add(new DefinicionCampoExportable("numerofinal", "Número-Final (Identificación de la Factura)", new CustomTextCSV(20)));
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic")))
            { 
                definiciones.Add(new DefinicionCampoExportable("numerorecepcion", "Número Recepción", new CustomTextCSV(20)));
                definiciones.Add(new DefinicionCampoExportable("numerorecepcionfinal", "Número Recepción Final", new CustomTextCSV(20)));
            }
            definiciones.Add(new DefinicionCampoExportable("id_fiscal", "Tipo (NIF Destinatario)", new CustomTextCSV(2)));
            definiciones.Add(new DefinicionCampoExportable("pais", "Código País (NIF Destinatario)", new CustomTextCSV(2)));
            definiciones.Add(new DefinicionCampoExportable("cif", "Identificación (NIF Destinatario)", new CustomCifCSV(20)));
            definiciones.Add(new DefinicionCampoExportable("nombre_expedidor", "Nombre Destinatario", new CustomTextCSV(40)));
            definiciones.Add(new DefinicionCampoExportable("clave_ope", "Clave de Operación", new CustomTextCSV(2)));            
            definiciones.Add(new DefinicionCampoExportable("calificacionoperacion", "Calificación de la operación", new CustomTextCSV(2)));
            definiciones.Add(new DefinicionCampoExportable("operacionexenta", "Operación exenta", new CustomTextCSV(2)));
            definiciones.Add(new DefinicionCampoExportable("totaldoc", "Total Factura", new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("baseimp", "Base Imponible", new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("tpciva", "Tipo de IVA", new CustomDecimalCSV(4, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("cuotaiva", "Cuota IVA Repercutida", new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("tpcrec", "Tipo de Recargo Eq.", new CustomDecimalCSV(4, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("cuotarec", "Cuota de Recargo Eq.", new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("fechapagocobro", "Fecha (Cobro operación criterio de caja)", new CustomDateCSV("dd-mm-yyyy", "/")));
            definiciones.Add(new DefinicionCampoExportable("total_pago", "Importe (Cobro operación criterio de caja)", new CustomDecimalCSV(12, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("clavepago", "Medio Utilizado (Cobro operación criterio de caja)", new CustomTextCSV(2)));
            definiciones.Add(new DefinicionCampoExportable("nomclavepg", "Identificación Medio Utilizado (Cobro operación criterio de caja)", new CustomTextCSV(34)));
            definiciones.Add(new DefinicionCampoExportable("tipo_ret", "Tipo Retenido del IRPF", new CustomDecimalCSV(4, 2, ",")));
            definiciones.Add(new DefinicionCampoExportable("importe_retencion", "Importe Retenido del IRPF", new CustomDecimalCSV(12, 2, ",")));
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic")))
            {
                definiciones.Add(new DefinicionCampoExportable("registroacuerdo", "Registro acuerdo facturación", new CustomTextCSV(15)));
            }
            definiciones.Add(new DefinicionCampoExportable("situacion", "Situación Inmueble", new CustomTextCSV(1)));
            definiciones.Add(new DefinicionCampoExportable("referenciacatastral", "Referencia catastral", new CustomTextCSV(20)));
            // The same 40 as the length check in _EditColumnsCellValidating.
            definiciones.Add(new DefinicionCampoExportable("referenciaexterna", "Referencia externa", new CustomTextCSV(40)));

            return definiciones;
        }
        /// <summary>
        /// Montamos la parte del filtro de gastos/ingresos, sólo en el caso de que el tipo de informe
        /// sea de los desarrollados con el fichero tablaTemporalLibroGastosIngresos.
        /// </summary>
        /// <param name="tcAlias"></param>
        /// <returns></returns>
        public override String _ObtenerFiltroGastoIngreso(String tcAlias)
        {

            // Builds an account condition: accounts starting with 7, plus accounts whose first
            // three characters equal _Nivel3EntregasClientes when that is set, plus accounts
            // starting with 6 that have COMUNITARI = 1 in the auxiliary VAT table when internal
            // self-charged invoices are included. With neither option and alias EOS, the result is
            // AND ( LEFT(EOS.CUENTA, 1) = '7').
            String lcFiltroCuenta = " AND (" + " LEFT(" + tcAlias + ".CUENTA, 1) = '7'"; ;

            if (!String.IsNullOrWhiteSpace(this._Nivel3EntregasClientes))
                lcFiltroCuenta += " OR LEFT(" + tcAlias + ".CUENTA, 3) = " + DB.SQLString(this._Nivel3EntregasClientes) + " ";

            // The caller's query must expose the auxiliary VAT table under the alias from
            // GetAliasTablaIvaAuxiliar for this condition to resolve.
            if (this._IncluirIvaFacturasInternasAutorepercutidas)
                lcFiltroCuenta += " OR (LEFT(" + tcAlias + ".CUENTA, 1) = '6' AND " + this.GetAliasTablaIvaAuxiliar() + ".COMUNITARI = 1) ";

            return lcFiltroCuenta + ")";
        }

        /// <summary>
        /// Para que al mostrar el formulario de resultados nos coja los combos necesarios.
        /// </summary>
        protected override void _FormListadoResultados_Shown(Object sender, EventArgs e)
        {
            // Combos are added only for the official listing, whose columns hold the codes that
            // TratamientoClaveOperacionOficial writes. Each dictionary has a two-space entry as
            // its blank choice.
            if (this.EsUnListadoOficial())
            {
                var valoresCalificacionOperacion = new Dictionary<string, string>()
                {
                    {"  ","  "},{"S1", "S1 - Operación Sujeta y No exenta – Sin inversión del sujeto pasivo"},
                    {"S2", "S2 - Operación Sujeta y No exenta – Con inversión del sujeto pasivo"}, {"N1", "N1 - Operación No Sujeta artículo 7, 14, otros"},
                    {"N2", "N2 - Operación No Sujeta por Reglas de localización" }
                };

                this.AddComboColumn("CALIFICACIONOPERACION", valoresCalificacionOperacion);
               

                var valoresOperacionExenta = new Dictionary<string, string>()
                {
                    {"  ","  "},{"E1", "E1 - Exenta por el artículo 20"},
                    {"E2", "E2 - Exenta por el artículo 21"}, {"E3", "E3 - Exenta por el artículo 22"},
                    {"E4", "E4 - Exenta por los artículos 23 y 24" }, {"E5", "E5 - Exenta por el artículo 25" },
                    {"E6", "E6 - Exenta por otros" }
                };

                this.AddComboColumn("OPERACIONEXENTA", valoresOperacionExenta);
                // REGISTROACUERDO is a column only when wl_igic is false, so its combo uses the
                // same test.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
                {
                    this.AddComboColumn("REGISTROACUERDO", this.ValoresParaAcuerdoFacturacion());
                }
            }
        }

        /// <summary>
        /// Comprueba que el datagrid se a llenado correctamente y por tanto no hay que realizar el proceso de impresión.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="editColum"></param>
        public override void _EditColumnsCellValidating(object sender, ref EditColumnEventArgs editColum)
        {
            // Column names are compared in lower case. A referenciaexterna value longer than 40
            // characters shows a warning and cancels the edit. The base validation runs afterwards
            // in every case.
            if (editColum._CampoColumna.ToLower() == "referenciaexterna")
            {
                if (((String)editColum._FormattedValue).Length > 40)
                {
                    FUNCTIONS._MessageBox("Se ha entrado un valor superior al máximo permitido\n (40 caracteres).", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    editColum._Cancel = true;
                }
            }
            base._EditColumnsCellValidating(sender, ref editColum);
        }
    }
}
