/*
 * Builds a sales-by-hour report for the configured company and year. _DataTable runs one grouped
 * SQL query over sales delivery notes joined to their till headers, and creates an empty result
 * table with one row per hour slot (and per currency when all currencies are shown). It then folds
 * each query bucket into the matching slot by document type: tickets, delivery notes or invoices.
 * Office sales get a separate second query. _totalizarListado can drop idle hours, then appends
 * TOTAL, COSTE and BENEFICIO rows. _ReportColumns, _SetColumnCaptions, _SetGraficasConfig and
 * _ReportFile read the same option flags and currency setting to shape the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.ewbase;
using static brinoria.listados.Clases.Listados._Operacion_Calculo;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Report class that plugs into the Listados base through overrides. The base reads filters and
    /// options through _Filtros, _Opcion_Logico and _DivisaConfig, which every method here depends
    /// on.
    /// </summary>
    public class VentasPorHora : Clases.Listados
    {
        /// <summary>
        /// Prepares the filter and option controls before the report is shown. The office-sales
        /// checkbox is unchecked and hidden when the wl_torbetro global is true. The date range
        /// defaults to today for both ends.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Unchecking as well as hiding the checkbox keeps lIncluirventasofici false, so
            // _crearDataTableResultados adds no " Oficina" rows.
            if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                objetos.ewcheckbox loCheckbox = (objetos.ewcheckbox)toControlsOpciones["chIncluirventasofici"];
                loCheckbox.Checked = false;
                loCheckbox.Visible = false;
            }

            // Both ends get the same formatted date, so by default the report covers a single day.
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                txtbox.UserControls.txtFechaDesdeHasta loControl = (txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                loControl._Desde = DateTime.Now.ToString(global.EW_GLOBAL._CustomFormatDate);
                loControl._Hasta = DateTime.Now.ToString(global.EW_GLOBAL._CustomFormatDate);
            }
        }

        /// <summary>
        /// Maps result column names to display captions before handing them to the base. The
        /// currency-amount captions get the symbol of the configured currency in parentheses, for
        /// example "Tickets (€)".
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>()
            {
                { "horas", "Hora" },
                { "num_docu", "Nº" },
                { "total_albaranes", "Albaranes" },
                { "divisa_total_albaranes", "@" + functions.Translate._This._Get("divisa_total_albaranes","Albaranes") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
                { "total_facturas", "Facturas"},
                { "divisa_total_facturas", "@" + functions.Translate._This._Get("divisa_total_facturas","Facturas") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
                { "total_tickets", "Tickets"},
                { "divisa_total_tickets", "@" + functions.Translate._This._Get("divisa_total_tickets","Tickets") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },

            };

            base._SetColumnCaptions(ldTranslate);
        }

        /// <summary>
        /// Column order shown in the report. Only the document types selected in the options add
        /// their pair of local and currency amount columns. The "divisa" column is always included,
        /// because result rows carry a currency symbol.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> llstColumns = new List<string>();

                llstColumns = new List<string>() {
                    "horas",
                    "num_docu"
                };

                // Holds the currency symbol that _crearDataTableResultados writes into each row.
                llstColumns.Add("divisa");

                if (_Opcion_Logico("lAlbaran", false))
                {
                    llstColumns.Add("total_albaranes");
                    llstColumns.Add("divisa_total_albaranes");
                }

                if (_Opcion_Logico("lFactura", false))
                {
                    llstColumns.Add("total_facturas");
                    llstColumns.Add("divisa_total_facturas");
                }

                if (_Opcion_Logico("lTicket", false))
                {
                    llstColumns.Add("total_tickets");
                    llstColumns.Add("divisa_total_tickets");
                }

                // When all currencies are shown, the currency amount comes first. The
                // local-currency total columns are removed in _totalizarListado in that mode.
                if (_DivisaConfig._DivisaTodas == true)
                {
                    llstColumns.Add("divisa_total");
                    llstColumns.Add("total");
                }
                else
                {
                    llstColumns.Add("total");
                    llstColumns.Add("divisa_total");
                }


                return llstColumns;
            }
        }

        /// <summary>
        /// Rejects the run unless at least one of tickets, delivery notes or invoices is selected.
        /// With none selected, every result column would stay at zero. It also sets the chart
        /// X-axis label used by the base.
        /// </summary>
        public override bool _Valid()
        {
            _Eje_X_Graficos = "Hora";
            if (!_Opcion_Logico("lTicket", false) && !_Opcion_Logico("lAlbaran", false) && !_Opcion_Logico("lFactura", false))
            {
                _Error_Message = "Para mostrar el listado debe seleccionar al menos un tipo de documento";
                return false;
            }

            return true;
        }

        public override void _SetGraficasConfig()
        {
            // Both collections are cleared before the base fills them, so repeated calls do not
            // stack charts or buttons.
            _Graficas.Clear();
            _NavigateButtonsGraficas.Clear();

            base._SetGraficasConfig();

            // One chart is only built when a single currency is in use and there are result rows.
            // In all-currencies mode the slots repeat per currency, and the local total columns
            // are dropped.
            if (!_DivisaConfig._DivisaTodas && _Resultados.Rows.Count > 0)
            {
                string lcNombreDivisa = string.Empty;

                Grafica loGraficaEur = new Grafica();
                // The chart is fed from the finished result table, after _totalizarListado has
                // added its summary rows.
                var loListadoGrafica = _Resultados.__ToListado(true);

                loGraficaEur._Listado = loListadoGrafica;
                loGraficaEur._Titulo = "Ventas por hora";
                loGraficaEur._X = new Grafica.GraficaEje("Hora", "horas", "Horas");

                // The currency symbol is only appended to the series captions when a specific
                // currency is chosen and it differs from the company currency in wc_moneda.
                if (_DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                {
                    lcNombreDivisa = " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")";
                }

                // Each selected document type adds one Y series over its local-currency total
                // column, matching the columns that _ReportColumns exposes.
                if (_Opcion_Logico("lAlbaran", false))
                {
                    loGraficaEur._Y.Add(new Grafica.GraficaEje("Importe albaranes", "total_albaranes", "Albaranes" + lcNombreDivisa));
                }

                if (_Opcion_Logico("lFactura", false))
                {
                    loGraficaEur._Y.Add(new Grafica.GraficaEje("Importe facturas", "total_facturas", "Facturas" + lcNombreDivisa));
                }

                if (_Opcion_Logico("lTicket", false))
                {
                    loGraficaEur._Y.Add(new Grafica.GraficaEje("Importe tickets", "total_tickets", "Tickets" + lcNombreDivisa));
                }

                // The "Hora" key is shared by the chart and its navigation button, so both must
                // use the same key.
                _Graficas.Add("Hora", loGraficaEur);

                _NavigateButtonsGraficas.Add("Hora", "Ventas por hora");
            }
        }

        /// <summary>
        /// Backing store for the overridden navigation-button property. _SetGraficasConfig clears
        /// and refills it on each call.
        /// </summary>
        Dictionary<string, string> _dicNavigateButtonsGraficas = new Dictionary<string, string>();

        public override Dictionary<string, string> _NavigateButtonsGraficas
        {
            get
            {
                return _dicNavigateButtonsGraficas;
            }
            set
            {
                _dicNavigateButtonsGraficas = value;
            }
        }

        /// <summary>
        /// Produces the report table. It reads the till opening and closing hours and builds empty
        /// hour slots. One grouped query returns buckets per hour, document type, office flag and
        /// currency. Each slot then scans every bucket and adds the matching amounts, and the
        /// totals rows are appended at the end. Cost is gathered in local decimals rather than
        /// columns, because it is only shown in the COSTE and BENEFICIO rows.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtTabla = new DataTable();
            DataTable ldtTemp = new DataTable();
            string lcWhere = string.Empty;
            string lcQuery = string.Empty;
            bool lbDatosInsertado = false;

            // Fallback slot bounds, used when the till configuration has no parseable HORA_INI or
            // HORA_FIN.
            int lnMinHoraInicio = 9;
            int lnMaxHoraInicio = 20;

            int lnIndex = 0;

            // Running cost sums over all slots, overall and per document type. _totalizarListado
            // subtracts them from the totals row to get the profit.
            decimal ldTotalCoste = 0;
            decimal ldTotalCostealb = 0;
            decimal ldTotalCostefac = 0;
            decimal ldTotalCostetic = 0;

            #region Inicializamos los valores por defecto
            // Reads the till opening and closing times for the current company from the CONFTPV
            // table. A missing value becomes an empty string after Convert.ToString and Trim, so
            // Hora keeps the default.
            string tdHoraInicio = Convert.ToString(DB.SQLValor("CONFTPV", "EMPRESA", (string)global.EW_GLOBAL._GetVariable("wc_empresa"), "HORA_INI", "TPV")).Trim();
            string tdHoraFin = Convert.ToString(DB.SQLValor("CONFTPV", "EMPRESA", (string)global.EW_GLOBAL._GetVariable("wc_empresa"), "HORA_FIN", "TPV")).Trim();

            // For example, "08:30" and "21:00" give slots from 8 to 21, while an empty HORA_INI
            // keeps 9.
            lnMinHoraInicio = Hora(tdHoraInicio, lnMinHoraInicio);
            lnMaxHoraInicio = Hora(tdHoraFin, lnMaxHoraInicio);

            // When VAT-included amounts are requested, total and divisa_total sum the VAT columns.
            // total_siva and divisa_total_siva always sum gd.importe and gd.importediv.
            string lcNetImporte = _AplicarIVAIncluido ? "gd.importeiva" : "gd.importe";
            string lcNetDivisa = _AplicarIVAIncluido ? "gd.impdiviva" : "gd.importediv";

            // The configured year, already rendered as a SQL literal, so it can be pasted into the
            // query text.
            string tcAnyoConfiguracionListado = DB.SQLString(global.EW_GLOBAL._GetVariable("wc_any"));

            #endregion

            // The slots are created before the query runs. Each bucket is later matched against
            // these rows by hour and currency symbol.
            ldtTabla = _crearDataTableResultados(lnMinHoraInicio, lnMaxHoraInicio);

            #region Query principal
            // Delivery note headers and lines from the management database are left-joined to the
            // till header with the same company, number and series, and a non-empty till. Notes
            // with no till header therefore get tipo_doc 0 and hour 0 through COALESCE. The
            // coalesce on ejercicio keeps those notes, along with till notes from the configured
            // year. Cost is the line cost times units.
            lcQuery = @"SELECT COALESCE(tc.tipo_doc,0) as tipo_doc, 
(CASE WHEN [master].dbo.empty(tc.hora)=1 THEN cast(1 as bit) ELSE cast(0 as bit) END) AS oficina,  
MAX(" + ewbase.Divisa._ObtenerSqlDivisa("m", "") + @") as divisa,  
count(distinct gc.numero) as num_regs,  
sum(" + lcNetImporte + @") as total, 
sum(" + lcNetDivisa + @") as divisa_total,  
SUM(gd.importe) as total_siva, 
SUM(gd.importediv) as divisa_total_siva,  
DATEPART(hh, COALESCE(tc.HORA,0)) as hora, 
sum(gd.COSTE * gd.UNIDADES) as coste  
FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + @" gc  
INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + @" gd ON gc.empresa= gd.empresa AND gc.numero=gd.numero  AND gc.letra=gd.letra  
LEFT JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + @" tc ON tc.empresa=gc.empresa AND tc.numero=gc.numero AND tc.letra=gc.letra and tc.caja != '' " + @"
LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + @" m ON m.codigo = Gc.divisa
 " + @"
WHERE " + brinoria.global.EW_GLOBAL._Consolida("gc.Empresa", false, false, "") + @"
AND coalesce(tc.ejercicio," + tcAnyoConfiguracionListado + @") = " + tcAnyoConfiguracionListado + @"";

            // Every filter fragment starts with AND, so they can be appended straight after the
            // fixed WHERE clause. The office query below reuses this same text.
            lcWhere = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "gc", "fecha", _Operador_Condicional.And);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Caja, "tc", "caja", _Operador_Condicional.And, true);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "gc", "letra", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Operario, "gc", "operario", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "gc", "cliente", _Operador_Condicional.And, false);

            // The currency filter is applied to the header's divisa column. With all currencies it
            // may add nothing, and each currency then forms its own bucket through the GROUP BY.
            lcWhere += _DivisaConfig.ObtenerFiltroDivisa("divisa", "Gc");

            // Grouping by hour, document type, office flag and currency gives one row per
            // combination. The result rows are then matched against these buckets rather than
            // against single documents.
            DB.SQLExec(lcQuery + lcWhere + " GROUP BY DATEPART(hh, COALESCE(tc.HORA,0)), COALESCE(tc.tipo_doc,0), (CASE WHEN [master].dbo.empty(tc.hora)=1 THEN cast(1 as bit) ELSE cast(0 as bit) END), gc.divisa " + " order by DATEPART(hh, COALESCE(tc.HORA,0)), COALESCE(tc.tipo_doc,0), (CASE WHEN [master].dbo.empty(tc.hora)=1 THEN cast(1 as bit) ELSE cast(0 as bit) END), gc.divisa ", ref ldtTemp);
            #endregion

            // Each slot scans all buckets. The cost is slots × buckets, which stays small because
            // there are at most 24 hours per currency.
            foreach (DataRow ldrResult in ldtTabla.Rows)
            {
                // New numeric cells start as DBNull because the columns were added after the rows.
                // They are set to zero here so that the Convert.ToDecimal additions below have a
                // value to start from.
                _definirValores(ldrResult);

                #region Rellenamos los datos de los documentos correspondientes a la hora
                foreach (DataRow ldrTemp in ldtTemp.Rows)
                {
                    // A result row with an empty hour only takes query rows with an empty hour,
                    // and vice versa. Otherwise the hours must match, or both fall before the
                    // first slot, or both at or after the last slot, so early and late sales fold
                    // into the edge rows. The currency symbol must also match, which splits rows
                    // per currency when all currencies are shown. The office row only takes rows
                    // flagged as office sales.
                    if ((!string.IsNullOrWhiteSpace(ldrResult["hora"].ToString()) || string.IsNullOrWhiteSpace(ldrTemp["hora"].ToString()))
                        && (string.IsNullOrWhiteSpace(ldrResult["hora"].ToString()) || !string.IsNullOrWhiteSpace(ldrTemp["hora"].ToString()))
                        && ((string.IsNullOrWhiteSpace(ldrResult["hora"].ToString()) && string.IsNullOrWhiteSpace(ldrTemp["hora"].ToString()))
                            || ((Convert.ToInt32(ldrResult["hora"]) == Convert.ToInt32(ldrTemp["hora"])
                            || (Convert.ToInt32(ldrResult["hora"]) < lnMinHoraInicio && Convert.ToInt32(ldrTemp["hora"]) < lnMinHoraInicio)
                            || (Convert.ToInt32(ldrResult["hora"]) >= lnMaxHoraInicio && Convert.ToInt32(ldrTemp["hora"]) >= lnMaxHoraInicio))
                        && Convert.ToString(ldrResult["divisa"]).Trim() == Convert.ToString(ldrTemp["divisa"]).Trim()))
                        && (ldrResult["horas"].ToString() != " Oficina" || Convert.ToBoolean(ldrTemp["oficina"])))
                    {
                        // Reset for each bucket. Only the ticket, delivery note and invoice
                        // branches set it, so office amounts never go through the shared total
                        // block after the switch.
                        lbDatosInsertado = false;

                        // tipo_doc is the till document type, with 0 when there is no till header.
                        // Types 1, 2 and 3 add straight from the bucket. Type 0 runs the office
                        // sub-query instead.
                        switch (Convert.ToInt32(ldrTemp["tipo_doc"]))
                        {
                            case 0: // Tipo doc de oficina
                                // The hour must match exactly, not just fall in the same edge
                                // range. This keeps the early-hours slot from running the office
                                // query, because its hora is the start hour minus one while office
                                // buckets have hour 0. Only the " Oficina" row, with hora 0, gets
                                // through.
                                if (Convert.ToBoolean(ldrTemp["oficina"]) && (Convert.ToInt32(ldrResult["hora"]) == Convert.ToInt32(ldrTemp["hora"])))
                                {
                                    DataTable ldtVentaOficina = new DataTable();
                                    // Splits office notes into those with an invoice number
                                    // (factura = 1) and those without (0). This is how they are
                                    // counted as invoices or as delivery notes.
                                    string lcOfi_Fact = DB.SQLIif("gc.factura <> '' ", "1", "0");
                                    string lcTipoDoc = DB.SQLNvl("tc.tipo_doc", "0");
                                    // Same joins and year rule as the main query, but without hour
                                    // grouping. It returns the office totals for the whole
                                    // filtered period, one row per currency and invoice flag.
                                    lcQuery = @"SELECT " + lcTipoDoc + @" as tipo_doc,"
                                    + lcOfi_Fact + @" as factura,"
                                    + @"count(distinct gc.numero) as num_regs, 
MAX(" + ewbase.Divisa._ObtenerSqlDivisa("m", "") + @") as divisa,  
sum(" + lcNetImporte + @") as total, 
sum(" + lcNetDivisa + @") as divisa_total, 
SUM(gd.importe) as total_siva, 
SUM(gd.importediv) as divisa_total_siva,  
sum(gd.COSTE * gd.UNIDADES) as coste  
FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + @" gc  
INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + @" gd ON gc.empresa= gd.empresa AND gc.numero=gd.numero  AND gc.letra=gd.letra  
LEFT JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + @" tc ON tc.empresa=gc.empresa AND tc.numero=gc.numero  AND tc.letra=gc.letra AND tc.caja != '' 
LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + @" m ON m.codigo = Gc.divisa
 " + @"
WHERE " + brinoria.global.EW_GLOBAL._Consolida("gc.Empresa", false, false, "") + @"
AND coalesce(tc.ejercicio," + tcAnyoConfiguracionListado + @") = " + tcAnyoConfiguracionListado + @"";

                                    // The office query reuses the main filter text, so date, till,
                                    // series, operator, client and currency filters apply to it
                                    // too. Only type 0 rows are kept, and they are split by
                                    // currency and by whether the note has an invoice number.
                                    lcQuery += lcWhere + " and Coalesce(tc.tipo_doc,0) = 0 "; // Ventas del ticket 0, que son albaranes
                                    lcQuery += " GROUP BY " + lcTipoDoc + "," + lcOfi_Fact + ", gc.divisa";
                                    lcQuery += " ORDER BY " + lcTipoDoc + "," + lcOfi_Fact;
                                    DB.SQLExec(lcQuery, ref ldtVentaOficina);

                                    // Each office row is added to the slot only when its currency
                                    // symbol matches the slot's. This way, in all-currencies mode,
                                    // each per-currency " Oficina" row gets only its own currency.
                                    foreach (DataRow ldrOficina in ldtVentaOficina.Rows)
                                    {
                                        if (Convert.ToString(ldrOficina["divisa"]).Trim() != Convert.ToString(ldrResult["divisa"]).Trim())
                                            continue;

                                        // Office notes without an invoice count as delivery notes.
                                        // The type total, the overall total, both cost sums and
                                        // the document count are all updated inside this branch,
                                        // because lbDatosInsertado stays false for type 0.
                                        if (_Opcion_Logico("lAlbaran", false) && (ldrOficina["factura"].ToString() == "0")) // Albaranes 
                                        {
                                            ldrResult["total_albaranes"] = Convert.ToDecimal(ldrResult["total_albaranes"]) + Convert.ToDecimal(ldrOficina["total"]);
                                            ldrResult["divisa_total_albaranes"] = Convert.ToDecimal(ldrResult["divisa_total_albaranes"]) + Convert.ToDecimal(ldrOficina["divisa_total"]);

                                            ldrResult["total_albaranes_siva"] = Convert.ToDecimal(ldrResult["total_albaranes_siva"]) + Convert.ToDecimal(ldrOficina["total_siva"]);
                                            ldrResult["divisa_total_albaranes_siva"] = Convert.ToDecimal(ldrResult["divisa_total_albaranes_siva"]) + Convert.ToDecimal(ldrOficina["divisa_total_siva"]);
                                            ldTotalCostealb = ldTotalCostealb + Convert.ToDecimal(ldrOficina["coste"]);

                                            ldrResult["total"] = Convert.ToDecimal(ldrResult["total"]) + Convert.ToDecimal(ldrOficina["total"]);
                                            ldrResult["divisa_total"] = Convert.ToDecimal(ldrResult["divisa_total"]) + Convert.ToDecimal(ldrOficina["divisa_total"]);

                                            ldrResult["total_siva"] = Convert.ToDecimal(ldrResult["total_siva"]) + Convert.ToDecimal(ldrOficina["total_siva"]);
                                            ldrResult["divisa_total_siva"] = Convert.ToDecimal(ldrResult["divisa_total_siva"]) + Convert.ToDecimal(ldrOficina["divisa_total_siva"]);
                                            ldTotalCoste = ldTotalCoste + Convert.ToDecimal(ldrOficina["coste"]);

                                            // num_regs is the count of distinct note numbers in
                                            // the office bucket, so the office row's document
                                            // count includes these notes.
                                            ldrResult["num_docu"] = Convert.ToInt32(ldrResult["num_docu"]) + Convert.ToInt32(ldrOficina["num_regs"]);
                                        }
                                        else if (_Opcion_Logico("lFactura", false) && (ldrOficina["factura"].ToString() == "1")) // Facturas
                                        {
                                            ldrResult["total_facturas"] = Convert.ToDecimal(ldrResult["total_facturas"]) + Convert.ToDecimal(ldrOficina["total"]);
                                            ldrResult["divisa_total_facturas"] = Convert.ToDecimal(ldrResult["divisa_total_facturas"]) + Convert.ToDecimal(ldrOficina["divisa_total"]);

                                            ldrResult["total_facturas_siva"] = Convert.ToDecimal(ldrResult["total_facturas_siva"]) + Convert.ToDecimal(ldrOficina["total_siva"]);
                                            ldrResult["divisa_total_facturas_siva"] = Convert.ToDecimal(ldrResult["divisa_total_facturas_siva"]) + Convert.ToDecimal(ldrOficina["divisa_total_siva"]);
                                            ldTotalCostefac = ldTotalCostefac + Convert.ToDecimal(ldrOficina["coste"]);

                                            ldrResult["total"] = Convert.ToDecimal(ldrResult["total"]) + Convert.ToDecimal(ldrOficina["total"]);
                                            ldrResult["divisa_total"] = Convert.ToDecimal(ldrResult["divisa_total"]) + Convert.ToDecimal(ldrOficina["divisa_total"]);

                                            ldrResult["total_siva"] = Convert.ToDecimal(ldrResult["total_siva"]) + Convert.ToDecimal(ldrOficina["total_siva"]);
                                            ldrResult["divisa_total_siva"] = Convert.ToDecimal(ldrResult["divisa_total_siva"]) + Convert.ToDecimal(ldrOficina["divisa_total_siva"]);
                                            ldTotalCoste = ldTotalCoste + Convert.ToDecimal(ldrOficina["coste"]);

                                            ldrResult["num_docu"] = Convert.ToInt32(ldrResult["num_docu"]) + Convert.ToInt32(ldrOficina["num_regs"]);
                                        }
                                    }
                                }
                                // Keeps the shared block below from adding the main-query type 0
                                // bucket on top of the office query amounts already added.
                                lbDatosInsertado = false;
                                break;
                            case 1: // Tipo doc de tickets
                                // Office-flagged buckets are left out of the hour slots. Office
                                // sales only appear through the type 0 branch above.
                                if (_Opcion_Logico("lTicket", false) && !Convert.ToBoolean(ldrTemp["oficina"]))
                                {
                                    ldrResult["total_tickets"] = Convert.ToDecimal(ldrResult["total_tickets"]) + Convert.ToDecimal(ldrTemp["total"]);
                                    ldrResult["divisa_total_tickets"] = Convert.ToDecimal(ldrResult["divisa_total_tickets"]) + Convert.ToDecimal(ldrTemp["divisa_total"]);
                                    ldrResult["total_tickets_siva"] = Convert.ToDecimal(ldrResult["total_tickets_siva"]) + Convert.ToDecimal(ldrTemp["total_siva"]);
                                    ldrResult["divisa_total_tickets_siva"] = Convert.ToDecimal(ldrResult["divisa_total_tickets_siva"]) + Convert.ToDecimal(ldrTemp["divisa_total_siva"]);
                                    ldTotalCostetic = ldTotalCostetic + Convert.ToDecimal(ldrTemp["coste"]);
                                    lbDatosInsertado = true;
                                }
                                break;
                            case 2: // Tipo doc de albaranes
                                if (_Opcion_Logico("lAlbaran", false) && !Convert.ToBoolean(ldrTemp["oficina"]))
                                {
                                    ldrResult["total_albaranes"] = Convert.ToDecimal(ldrResult["total_albaranes"]) + Convert.ToDecimal(ldrTemp["total"]);
                                    ldrResult["divisa_total_albaranes"] = Convert.ToDecimal(ldrResult["divisa_total_albaranes"]) + Convert.ToDecimal(ldrTemp["divisa_total"]);

                                    ldrResult["total_albaranes_siva"] = Convert.ToDecimal(ldrResult["total_albaranes_siva"]) + Convert.ToDecimal(ldrTemp["total_siva"]);
                                    ldrResult["divisa_total_albaranes_siva"] = Convert.ToDecimal(ldrResult["divisa_total_albaranes_siva"]) + Convert.ToDecimal(ldrTemp["divisa_total_siva"]);
                                    ldTotalCostealb = ldTotalCostealb + Convert.ToDecimal(ldrTemp["coste"]);
                                    lbDatosInsertado = true;
                                }
                                break;
                            case 3: // Tipo doc de facturas
                                if (_Opcion_Logico("lFactura", false) && !Convert.ToBoolean(ldrTemp["oficina"]))
                                {

                                    ldrResult["total_facturas"] = Convert.ToDecimal(ldrResult["total_facturas"]) + Convert.ToDecimal(ldrTemp["total"]);
                                    ldrResult["divisa_total_facturas"] = Convert.ToDecimal(ldrResult["divisa_total_facturas"]) + Convert.ToDecimal(ldrTemp["divisa_total"]);

                                    ldrResult["total_facturas_siva"] = Convert.ToDecimal(ldrResult["total_facturas_siva"]) + Convert.ToDecimal(ldrTemp["total_siva"]);
                                    ldrResult["divisa_total_facturas_siva"] = Convert.ToDecimal(ldrResult["divisa_total_facturas_siva"]) + Convert.ToDecimal(ldrTemp["divisa_total_siva"]);
                                    ldTotalCostefac = ldTotalCostefac + Convert.ToDecimal(ldrTemp["coste"]);
                                    lbDatosInsertado = true;
                                }
                                break;
                        }

                        // Adds the bucket to the slot's overall totals, overall cost and document
                        // count. This runs only when one of the ticket, delivery note or invoice
                        // branches accepted it and the matching document type is selected.
                        if (lbDatosInsertado)
                        {
                            ldrResult["total"] = Convert.ToDecimal(ldrResult["total"]) + Convert.ToDecimal(ldrTemp["total"]);
                            ldrResult["divisa_total"] = Convert.ToDecimal(ldrResult["divisa_total"]) + Convert.ToDecimal(ldrTemp["divisa_total"]);
                            ldrResult["total_siva"] = Convert.ToDecimal(ldrResult["total_siva"]) + Convert.ToDecimal(ldrTemp["total_siva"]);
                            ldrResult["divisa_total_siva"] = Convert.ToDecimal(ldrResult["divisa_total_siva"]) + Convert.ToDecimal(ldrTemp["divisa_total_siva"]);
                            ldTotalCoste = ldTotalCoste + Convert.ToDecimal(ldrTemp["coste"]);
                            ldrResult["num_docu"] = Convert.ToInt32(ldrResult["num_docu"]) + Convert.ToInt32(ldrTemp["num_regs"]);
                        }

                    }
                }
                #endregion

                lnIndex++;
            }

            // Cost totals are passed in separately, because no per-slot cost column exists.
            ldtTabla = _totalizarListado(ldtTabla, ldTotalCoste, ldTotalCostealb, ldTotalCostefac, ldTotalCostetic);

            return ldtTabla;
        }



        /// <summary>
        /// Obtiene la hora de una cadena con formato hh:mm; si no se puede obtener devuelve la hora por defecto
        /// </summary>
        /// <param name="tcHora"></param>
        /// <param name="tnHora"></param>
        private int Hora(string tcHora, int tnHora)
        {
            // Parses the hour part of an "hh:mm" string, falling back to tnHora. For example,
            // "09:30" gives 9 and "7:15" gives 7. "0930" has no colon and ":30" has its colon at
            // index 0, so both keep the default. "ab:cd" fails conversion and also keeps it.
            int lnHora = tnHora;

            if (tcHora.Length >= 2)
            {
                int lnPunto = tcHora.IndexOf(":");
                if (lnPunto > 0)
                {
                    try
                    {
                        lnHora = Convert.ToInt32(tcHora.Substring(0, lnPunto));
                    }
                    catch (Exception)
                    {
                        lnHora = tnHora;
                    }
                }
            }

            return lnHora;
        }

        /// <summary>
        /// Replaces empty or DBNull cells in a result row with zero, so the accumulation in
        /// _DataTable and the totals in _totalizarListado can convert every cell with
        /// Convert.ToDecimal or Convert.ToInt32. The string "0" is converted to the column's int or
        /// decimal type on assignment.
        /// </summary>
        private static void _definirValores(DataRow ldr)
        {
            if (string.IsNullOrWhiteSpace(ldr["num_docu"].ToString()))
                ldr["num_docu"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["total"].ToString()))
                ldr["total"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["divisa_total"].ToString()))
                ldr["divisa_total"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["total_tickets"].ToString()))
                ldr["total_tickets"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["divisa_total_tickets"].ToString()))
                ldr["divisa_total_tickets"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["total_albaranes"].ToString()))
                ldr["total_albaranes"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["divisa_total_albaranes"].ToString()))
                ldr["divisa_total_albaranes"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["total_facturas"].ToString()))
                ldr["total_facturas"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["divisa_total_facturas"].ToString()))
                ldr["divisa_total_facturas"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["total_siva"].ToString()))
                ldr["total_siva"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["divisa_total_siva"].ToString()))
                ldr["divisa_total_siva"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["total_tickets_siva"].ToString()))
                ldr["total_tickets_siva"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["divisa_total_tickets_siva"].ToString()))
                ldr["divisa_total_tickets_siva"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["total_albaranes_siva"].ToString()))
                ldr["total_albaranes_siva"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["divisa_total_albaranes_siva"].ToString()))
                ldr["divisa_total_albaranes_siva"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["total_facturas_siva"].ToString()))
                ldr["total_facturas_siva"] = "0";

            if (string.IsNullOrWhiteSpace(ldr["divisa_total_facturas_siva"].ToString()))
                ldr["divisa_total_facturas_siva"] = "0";

        }

        /// <summary>
        /// Finishes the table. It can drop slots that had no documents, removes the helper hora
        /// column, and appends the TOTAL, COSTE and BENEFICIO rows. In all-currencies mode it then
        /// drops the local-currency columns.
        /// </summary>
        private DataTable _totalizarListado(DataTable tdtResult, decimal tdCoste, decimal tdCosteAlbaranes, decimal tdCosteFacturas, decimal tdCosteTickets)
        {
            if (_Opcion_Logico("lExcluirhorassinven", false))
            {
                // Keeps only slots with at least one document, ordered by the numeric hour. The
                // office row's hora 0 sorts it first.
                DataRow[] ldrRows = tdtResult.Select("num_docu <> 0", "hora");

                if (ldrRows.Length > 0)
                {
                    // CopyToDataTable throws when given no rows, which is why the empty case
                    // clears the existing table instead.
                    tdtResult = ldrRows.CopyToDataTable();
                }
                else
                    tdtResult.Clear();

            }

            // hora was only needed for matching and sorting, so it is removed before the table is
            // shown.
            tdtResult.Columns.Remove("hora");

            decimal ldCosteFinal = default(decimal);
            decimal ldCosteAlb = default(decimal);
            decimal ldCosteFac = default(decimal);
            decimal ldCosteTic = default(decimal);

            // The summary rows are only added when at least one slot remains, so an empty result
            // stays empty.
            if (tdtResult.Rows.Count > 0)
            {
                List<string> llsColumnas = new List<string>();
                llsColumnas.Add("num_docu");
                llsColumnas.Add("total_albaranes");
                llsColumnas.Add("total_facturas");
                llsColumnas.Add("total_tickets");
                llsColumnas.Add("total");

                llsColumnas.Add("total_albaranes_siva");
                llsColumnas.Add("total_facturas_siva");
                llsColumnas.Add("total_tickets_siva");
                llsColumnas.Add("total_siva");

                // The currency-amount columns are only totalled when a specific currency other
                // than the company currency is selected. In all-currencies mode, rows in different
                // currencies are not summed together in those columns.
                if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != global.EW_GLOBAL._Moneda._Codigo)
                {
                    llsColumnas.Add("divisa_total_albaranes");
                    llsColumnas.Add("divisa_total_facturas");
                    llsColumnas.Add("divisa_total_tickets");
                    llsColumnas.Add("divisa_total");
                    llsColumnas.Add("divisa_total_albaranes_siva");
                    llsColumnas.Add("divisa_total_facturas_siva");
                    llsColumnas.Add("divisa_total_tickets_siva");
                    llsColumnas.Add("divisa_total_siva");
                }

                // Totals the listed columns with the Suma operation under the label "TOTAL".
                tdtResult.__Totalizar(llsColumnas, 0, "TOTAL", Suma);

                // Profit is the totals row's total_siva (or its per-type equivalent) minus the
                // gathered cost. For example, total_siva 1000 with cost 600 gives BENEFICIO 400.
                // The last row is read as the totals row.
                ldCosteFinal = Convert.ToDecimal(tdtResult.Rows[tdtResult.Rows.Count - 1]["total_siva"]) - tdCoste;
                ldCosteAlb = Convert.ToDecimal(tdtResult.Rows[tdtResult.Rows.Count - 1]["total_albaranes_siva"]) - tdCosteAlbaranes;
                ldCosteFac = Convert.ToDecimal(tdtResult.Rows[tdtResult.Rows.Count - 1]["total_facturas_siva"]) - tdCosteFacturas;
                ldCosteTic = Convert.ToDecimal(tdtResult.Rows[tdtResult.Rows.Count - 1]["total_tickets_siva"]) - tdCosteTickets;
                // Values are assigned by column position, so changing the column order in
                // _crearDataTableResultados shifts them. Here the currency-amount columns get
                // null, while the local-currency positions get the cost figures.
                tdtResult.Rows.Add("COSTE", string.Empty, 0, tdCosteAlbaranes, null, tdCosteFacturas, null, tdCosteTickets, null, tdCoste, null, true);
                tdtResult.Rows.Add("BENEFICIO", string.Empty, 0, ldCosteAlb, null, ldCosteFac, null, ldCosteTic, null, ldCosteFinal, null, true);
            }

            // In all-currencies mode only the currency-amount columns stay, matching the columns
            // _ReportColumns lists for that mode.
            if (_DivisaConfig._DivisaTodas == true)
            {
                tdtResult.Columns.Remove("total_albaranes");
                tdtResult.Columns.Remove("total_facturas");
                tdtResult.Columns.Remove("total_tickets");

                tdtResult.Columns.Remove("total_albaranes_siva");
                tdtResult.Columns.Remove("total_facturas_siva");
                tdtResult.Columns.Remove("total_tickets_siva");
            }

            return tdtResult;
        }

        /// <summary>
        /// Builds the empty slot table. There is an optional " Oficina" row, an early row " &lt; -
        /// start" with hora start − 1, one row per hour up to the end, and a late row " end - &gt;"
        /// with hora end. For example, 9 and 20 give " &lt; - 9" (8), " 9 - 10" (9) through " 19 -
        /// 20" (19), and " 20 - &gt;" (20), which is 13 rows per currency. The three key columns
        /// are added before the rows, and the numeric columns after.
        /// </summary>
        protected DataTable _crearDataTableResultados(int tnHoraIni, int tnHoraFin)
        {
            DataTable ldtResult = new DataTable();

            // In all-currencies mode, every slot is repeated once per currency in this table, each
            // copy tagged with its own symbol.
            DataTable ldtDivisa = ewbase.Divisa._Monedas();
            string lcSimboloDivisa = ewbase.Divisa._ObtenerSimboloDivisa(_DivisaConfig._DivisaCodigo);

            // horas is the display label, and hora is the numeric key that _DataTable matches on.
            // The leading space in the labels is part of the " Oficina" value that _DataTable
            // compares against.
            ldtResult.Columns.Add("horas", typeof(string));
            ldtResult.Columns.Add("hora", typeof(int));
            ldtResult.Columns.Add("divisa", typeof(string));

            // Office rows use hora 0, which is also the hour every note without a till header gets
            // in the main query.
            if (_Opcion_Logico("lIncluirventasofici", false))
            {
                if (_DivisaConfig._DivisaTodas)
                {
                    foreach (DataRow ldrDivisa in ldtDivisa.Rows)
                    {
                        lcSimboloDivisa = ewbase.Divisa._ObtenerSimboloDivisa(Convert.ToString(ldrDivisa["codigo"]));
                        ldtResult.Rows.Add(new object[] { " Oficina", 0, lcSimboloDivisa });
                    }
                }
                else
                {
                    ldtResult.Rows.Add(new object[] { " Oficina", 0, lcSimboloDivisa });
                }
            }

            // Primera fila
            if (_DivisaConfig._DivisaTodas)
            {
                foreach (DataRow ldrDivisa in ldtDivisa.Rows)
                {
                    lcSimboloDivisa = ewbase.Divisa._ObtenerSimboloDivisa(Convert.ToString(ldrDivisa["codigo"]));
                    // The early slot's hora is below the start hour, so every bucket before
                    // opening time matches it through the edge-range rule in _DataTable.
                    ldtResult.Rows.Add(new object[] { " < - " + (tnHoraIni).ToString(), tnHoraIni - 1, lcSimboloDivisa });
                }
            }
            else
            {
                ldtResult.Rows.Add(new object[] { " < - " + (tnHoraIni).ToString(), tnHoraIni - 1, lcSimboloDivisa });
            }

            // Starts one past the start hour and labels each row with the previous hour. The slot
            // for hour h thus reads " h - h+1" and stores h as its key.
            for (int lnI = tnHoraIni + 1; lnI <= tnHoraFin; lnI++)
            {
                if (_DivisaConfig._DivisaTodas)
                {
                    foreach (DataRow ldrDivisa in ldtDivisa.Rows)
                    {
                        lcSimboloDivisa = ewbase.Divisa._ObtenerSimboloDivisa(Convert.ToString(ldrDivisa["codigo"]));
                        ldtResult.Rows.Add(new object[] { " " + (lnI - 1).ToString() + " - " + (lnI).ToString(), lnI - 1, lcSimboloDivisa });
                    }
                }
                else
                {
                    ldtResult.Rows.Add(new object[] { " " + (lnI - 1).ToString() + " - " + (lnI).ToString(), lnI - 1, lcSimboloDivisa });
                }
            }

            if (_DivisaConfig._DivisaTodas)
            {
                foreach (DataRow ldrDivisa in ldtDivisa.Rows)
                {
                    lcSimboloDivisa = ewbase.Divisa._ObtenerSimboloDivisa(Convert.ToString(ldrDivisa["codigo"]));
                    // The late slot's hora equals the end hour, so every bucket at or after
                    // closing time falls into it.
                    ldtResult.Rows.Add(new object[] { " " + (tnHoraFin).ToString() + " - >", tnHoraFin, lcSimboloDivisa });
                }
            }
            else
            {
                ldtResult.Rows.Add(new object[] { " " + (tnHoraFin).ToString() + " - >", tnHoraFin, lcSimboloDivisa });
            }

            // These columns are added after the rows exist, so every numeric cell starts as DBNull
            // until _definirValores sets it to zero.
            ldtResult.Columns.Add("num_docu", typeof(int));

            ldtResult.Columns.Add("total_albaranes", typeof(decimal));
            ldtResult.Columns.Add("divisa_total_albaranes", typeof(decimal));

            ldtResult.Columns.Add("total_facturas", typeof(decimal));
            ldtResult.Columns.Add("divisa_total_facturas", typeof(decimal));

            ldtResult.Columns.Add("total_tickets", typeof(decimal));
            ldtResult.Columns.Add("divisa_total_tickets", typeof(decimal));

            ldtResult.Columns.Add("total", typeof(decimal));
            ldtResult.Columns.Add("divisa_total", typeof(decimal));


            ldtResult.Columns.Add("total_albaranes_siva", typeof(decimal));
            ldtResult.Columns.Add("divisa_total_albaranes_siva", typeof(decimal));

            ldtResult.Columns.Add("total_facturas_siva", typeof(decimal));
            ldtResult.Columns.Add("divisa_total_facturas_siva", typeof(decimal));

            ldtResult.Columns.Add("total_tickets_siva", typeof(decimal));
            ldtResult.Columns.Add("divisa_total_tickets_siva", typeof(decimal));

            ldtResult.Columns.Add("total_siva", typeof(decimal));
            ldtResult.Columns.Add("divisa_total_siva", typeof(decimal));

            return ldtResult;
        }

        /// <summary>
        /// Chooses the report template by currency mode. The all-currencies template goes with the
        /// column layout that has the local totals removed.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                if (_DivisaConfig._DivisaTodas)
                    return "list_ventas_hora.opc2.report";
                else
                    return "list_ventas_hora.opc1.report";
            }
        }
    }
}
