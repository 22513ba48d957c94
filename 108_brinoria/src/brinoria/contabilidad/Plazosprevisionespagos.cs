/*
 * Builds a report of supplier payment forecasts: it queries forecast rows joined to supplier
 * accounts, and for each row works out the days between two date columns chosen by the user. The
 * data method filters the query by date, supplier and currency, and fills in missing payment dates
 * from accounting entries. It then keeps pending rows, paid rows or all rows, measured against a
 * cut-off date, and appends an average row and a total row. The remaining overrides set
 * navigation, column definitions, captions, widths, masks and default option values for the same
 * column names the data method produces.
 */
namespace brinoria.contabilidad
{
    using brinoria.db;
    using brinoria.interficies;
    using brinoria.listados.Clases;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Report definition derived from Listados; every member overrides a base hook that supplies
    /// the report file, navigation, data or column layout.
    /// </summary>
    public class PlazosPrevisionesPagos : Listados
    {
        public override string _ReportFile
        {
            get
            {
                return "plazosprevisionespago.report";
            }
        }

        /// <summary>
        /// Each call to the getter builds a new dictionary with one button, whose key is
        /// "Previsión".
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>() { { "Previsión", "Ver &previsión" } };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the forecast screen for the clicked row and ignores tcKeyNavigate.
        /// Convert.ToString turns DBNull into an empty string, so the average and total rows added
        /// by _DataTable have no empresa and are skipped by the blank check below.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            String lcEmpresa = Convert.ToString(trRow["empresa"]);
            String lcPeriodo = Convert.ToString(trRow["periodo"]);
            String lcProveedor = Convert.ToString(trRow["proveedor"]);
            String lcFactura = Convert.ToString(trRow["factura"]);
            String lcNumEreb = Convert.ToString(trRow["numereb"]);
            String lcPendiente = Convert.ToString(trRow["pendiente"]);

            if (!String.IsNullOrWhiteSpace(lcEmpresa))
            {
                // The list order is empresa, periodo, proveedor, factura, numereb, pendiente; the
                // target screen receives the keys in this position.
                _Navegar(Pantalla.PrevisionPago, new List<string>() { lcEmpresa, lcPeriodo, lcProveedor, lcFactura, lcNumEreb, lcPendiente }, null);
            }
        }

        /// <summary>
        /// Runs the query, computes days per row, filters by payment state and appends the summary
        /// rows. If no row survives the filter, it returns an empty copy of the result structure
        /// without the bold column or totals.
        /// </summary>
        public override System.Data.DataTable _DataTable()
        {
            DataTable ldtResultados = new DataTable();
            String lcFiltroBase = "";

            // Opciones de arranque.
            Int32 lnFechaEmisionOperacion = _Opcion_Entero("nEmisionOperacionV", 0);
            // nVencimientoOperac and nVencimientoOperac1 index four-element arrays below, so they
            // must be between 0 and 3. dewdate is the cut-off date: it is written into calculo and
            // decides pending versus paid, so it must hold a parsable date.
            Int32 lnPendientesPagadas = _Opcion_Entero("nPendientesPagadas", 0);
            Int32 lnVencimientoOperac = _Opcion_Entero("nVencimientoOperac", 0);
            Int32 lnVencimientoOperac1 = _Opcion_Entero("nVencimientoOperac1", 0);
            DateTime ldFechaHasta = Convert.ToDateTime(_Opcion_String("dewdate", ""));

            #region CONSTRUCCIÓN DE FILTROS.

            // Picks the date column the date filter applies to: 0 emission, 1 operation, 2 due
            // date, 3 payment. Any other value adds no date filter.
            switch (lnFechaEmisionOperacion)
            {
                case 0:
                    lcFiltroBase = lcFiltroBase + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "B", "EMISION");
                    break;
                case 1:
                    lcFiltroBase = lcFiltroBase + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "B", "FEC_OPER");
                    break;
                case 2:
                    lcFiltroBase = lcFiltroBase + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "B", "VENCIM");
                    break;
                case 3:
                    lcFiltroBase = lcFiltroBase + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "B", "PAGO");
                    break;
            }

            // Each filter piece is appended straight after the company condition in the WHERE
            // clause, which is why the currency condition below begins with " AND ".
            lcFiltroBase = lcFiltroBase + _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "B", "proveedor");

            // Aplicar el filtro de divisa.
            if (!_DivisaConfig._DivisaTodas)
            {
                // Single quotes in the currency code are doubled so they stay inside the SQL
                // literal.
                lcFiltroBase = lcFiltroBase + " AND b.DIVISA = '" + Convert.ToString(_DivisaConfig._DivisaCodigo).Replace("'", "''") + "' ";
            }
            #endregion

            // Tipo de vencimiento de las operaciones a consultar.
            string[] lcTipoVencimientos = new string[] { "VENCIM", "FEC_OPER", "PAGO", "CALCULO" };

            // Tipo de vencimiento de las operaciones en DataTable.
            string[] lcNombresCamposTratados = new string[] { "VENCIM", "FEC_OPER", "PAGO", "EMISION" };
            
            // Traer los resultados antes de realizar los cálculos

            if (DB.SQLExec("SELECT  "
                  + "b.empresa , "
                  + "b.NUMEREB as numereb , "
                  + "b.PENDIENTE as pendiente , "
                  + "b.PERIODO as periodo , "
                  + "b.PROVEEDOR as proveedor , "
                  + "a.NOMBRE as nom_pro , "
                  + "b.FACTURA as factura , "
                  + "b.REFERENCIA as referencia , "
                  + "b.numereb as orden , "
                  + "b.FEC_OPER as fec_oper , "
                  + "b.EMISION as emision , "
                  + "b.VENCIM as vencim , "
                  + "b.PAGO as pago , "
                  + "b.IMPORTE as importe , "
                  + "b.divisa as divisa , "
                  + "b.importediv as divisa_importe , "
                  + "0000 as dias , "
                  + "b.fec_oper as calculo , "
                  + "b.BANCO as banco , "
                  + "b.PAGADA as pagada , "
                  + "b.NUM_PAG as num_pag , "
                  + "b.ASI as asi , "
                  + "0000 as dias_por_importe , "
                  + "0000 as ratio_operaciones  "
                  + "FROM " + DB.SQLDatabase("comunes", "previs") + " b  "
                  + "INNER JOIN " + CONTABILIDAD._CuentasProveedores("codigo, nombre") + " a ON b.proveedor = a.codigo  "
                  + "WHERE " + global.EW_GLOBAL._Consolida("b.Empresa") + lcFiltroBase, ref ldtResultados) && ldtResultados.Rows.Count > 0)
            {
                // The query returns dias, dias_por_importe and ratio_operaciones as 0000
                // placeholders, to be filled in below, and returns calculo as a copy of fec_oper
                // so the column exists until the loop overwrites it. This block runs only when the
                // query succeeds and returns rows. The supplier name is right-trimmed first.
                suprimirEspaciosCampo("nom_pro", ref ldtResultados);
                // For each forecast: normalise dates, settle the payment date, then compute dias
                // between the two chosen columns.
                foreach (DataRow ldrPrevision in ldtResultados.Rows)
                {
                    String lcPagada = Convert.ToString(ldrPrevision["pagada"]).Trim();
                    String lcNumPag = Convert.ToString(ldrPrevision["num_pag"]).Trim();
                    String lcAsi = Convert.ToString(ldrPrevision["asi"]).Trim();
                    String lcEmpresa = Convert.ToString(ldrPrevision["empresa"]).Trim();

                    // Convertir las columnas necesarias a DateTime.Date.
                    ldrPrevision["calculo"] = ldFechaHasta.Date;
                    // The row's calculo becomes the cut-off date. Emission, due and cut-off dates
                    // are truncated to the day so that later comparisons and day differences
                    // ignore time.
                    ldrPrevision["emision"] = Convert.ToDateTime(ldrPrevision["emision"]).Date;
                    ldrPrevision["vencim"] = Convert.ToDateTime(ldrPrevision["vencim"]).Date;

                    // Variables de control de fechas.
                    DateTime ldFecha1 = DateTime.MinValue;
                    // DateTime.MinValue marks a date as missing; if either date stays at MinValue,
                    // dias becomes 0.
                    DateTime ldFecha2 = DateTime.MinValue;
                    double lnDiferenciaDias = 0;

                    // Nos aseguramos que el SI de pagada tiene su fecha de pago puesta
                    if (lcPagada.CompareTo("N") == 0)
                    {
                        // An unpaid forecast has its payment date cleared, so only pagada 'S' rows
                        // can carry a pago.
                        ldrPrevision["pago"] = DBNull.Value;
                    }

                    // A paid forecast that has a payment number and an entry number but no payment
                    // date gets the date of that accounting entry. If no entry is found, the
                    // helper returns a default DateTime rather than null.
                    if (lcPagada.CompareTo("S") == 0)
                    {
                        if (lcNumPag.Trim().Length > 0 && lcAsi.Trim().Length > 0)
                        {
                            if (ldrPrevision["pago"] == DBNull.Value)
                            {
                                ldrPrevision["pago"] = Obtener_fecha_pago_pagare(lcEmpresa, lcAsi);
                            }
                        }
                    }

                    // Se comprueba en que columnas hay que realizar el cálculo
                    object fechaInicial = ldrPrevision[lcTipoVencimientos[lnVencimientoOperac]];
                    // The start column comes from VENCIM/FEC_OPER/PAGO/CALCULO and the end column
                    // from VENCIM/FEC_OPER/PAGO/EMISION. Row column lookup ignores case when names
                    // are unique, so "VENCIM" finds "vencim". Example: start 0 and end 2, due 10
                    // Mar and paid 25 Mar, gives dias 15; payment before the due date gives a
                    // negative count.
                    object fechaFinal = ldrPrevision[lcNombresCamposTratados[lnVencimientoOperac1]];

                    // Hay que tratar los nulls como cualquier otra fecha normal, tan solo hay que ver si son nulas o no
                    if (fechaInicial != DBNull.Value)
                        ldFecha1 = Convert.ToDateTime(fechaInicial).Date;
                    // A null column leaves its date at MinValue instead of failing the conversion.
                    if (fechaFinal != DBNull.Value)
                        ldFecha2 = Convert.ToDateTime(fechaFinal).Date;

                    // Si se calcula el vencimiento hasta la operación y no tiene fecha de operación entonces cogemos la de emisión.
                    if (lnVencimientoOperac == 1 && ldFecha1 == DateTime.MinValue)
                        ldFecha1 = Convert.ToDateTime(ldrPrevision["EMISION"]);

                    // When the operation date is chosen but missing, the emission date stands in
                    // for it, as in the start-date case just above.
                    if (lnVencimientoOperac1 == 1 && ldFecha2 == DateTime.MinValue)
                        ldFecha2 = Convert.ToDateTime(ldrPrevision["EMISION"]);

                    if (ldFecha1 == DateTime.MinValue || ldFecha2 == DateTime.MinValue)
                    {
                        lnDiferenciaDias = 0;
                    }
                    else
                    {
                        // Both dates are whole days, so TotalDays is a whole number.
                        TimeSpan ldtDiferencia = ldFecha2 - ldFecha1;
                        lnDiferenciaDias = ldtDiferencia.TotalDays;
                    }

                    if (lnDiferenciaDias == 0)
                    {
                        ldrPrevision["dias"] = 0;
                    }
                    else
                    {
                        ldrPrevision["dias"] = lnDiferenciaDias;
                    }
                }
                // Replaces the currency code in divisa with its symbol, after every row has been
                // processed.
                ldtResultados = ExtensionesListados.__TransformarSimboloDivisa(ldtResultados, "divisa");
            }

            // Filtrar las previsiones según se pidan pendientes, pagadas o todas.
            DataRow[] ldrPlazosPrevisiones = null;
            // Selection against the cut-off date held in calculo. Case 0 keeps rows not marked
            // paid whose payment is missing or later than the cut-off. Case 1 keeps paid rows
            // whose payment falls on or before the cut-off. Any other value keeps every row except
            // paid ones that lack a payment date.
            switch (lnPendientesPagadas)
            {
                case 0:
                    ldrPlazosPrevisiones = ldtResultados.Select("(pago is null or pago > calculo) and pagada <> 'S' ");
                    break;
                case 1:
                    ldrPlazosPrevisiones = ldtResultados.Select("pago is not null and pagada='S' and Pago<=calculo");
                    break;
                default:
                    ldrPlazosPrevisiones = ldtResultados.Select("not (pagada='S' and Pago is null )");
                    break;
            }

            DataTable ldtPlazosPrevisiones = new DataTable();

            // Copiar la estructura de la tabla
            ldtPlazosPrevisiones = ldtResultados.Clone();

            // With no matching rows, the clone is returned: the query's columns, but no rows.
            if (ldrPlazosPrevisiones.Count() > 0)
            {
                ldtPlazosPrevisiones = ldrPlazosPrevisiones.CopyToDataTable();

                // Agregar campo de control de negritas en líneas de totales.
                DataColumn ldcBold = new DataColumn("bold", typeof(bool));
                // bold is true only on the two summary rows; detail rows leave it null.
                ldtPlazosPrevisiones.Columns.Add(ldcBold);

                // Calcular sumas y medias
                decimal lnSumaDias, lnMediaDias, lnSumaImporte, lnSumaImporteEnDivisa = 0;

                // The averages and sums are computed before the summary rows are added, so they
                // cover detail rows only. Adding the rows first would feed their values into AVG
                // and SUM.
                lnMediaDias = Convert.ToDecimal(ldtPlazosPrevisiones.Compute("AVG(DIAS)", null));
                lnSumaDias = Convert.ToDecimal(ldtPlazosPrevisiones.Compute("SUM(DIAS)", null));
                lnSumaImporte = Convert.ToDecimal(ldtPlazosPrevisiones.Compute("SUM(IMPORTE)", null));
                // The currency amount is totalled only when one specific currency other than "000"
                // is selected; otherwise the total stays 0, so amounts in different currencies are
                // not added together.
                if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo.CompareTo("000") != 0)
                {
                    lnSumaImporteEnDivisa = Convert.ToDecimal(ldtPlazosPrevisiones.Compute("SUM(DIVISA_IMPORTE)", null));
                }

                // Calcular días por importe y ratio de cada operación.
                foreach (DataRow ldrPlazo in ldtPlazosPrevisiones.Rows)
                {
                    // ratio = dias × importe ÷ total importe, so the ratios add up to the
                    // amount-weighted mean of days. Example: 10 days on 100 and 30 days on 300
                    // give 1000/400 = 2.5 and 9000/400 = 22.5, which sum to 25.
                    decimal lnDiasPorImporte = Convert.ToDecimal(ldrPlazo["dias"]) * Convert.ToDecimal(ldrPlazo["importe"]);
                    ldrPlazo["dias_por_importe"] = lnDiasPorImporte;

                    // A zero total amount would make the division fail, so the ratio is set to 0
                    // instead.
                    if (lnSumaImporte != 0)
                        ldrPlazo["ratio_operaciones"] = lnDiasPorImporte / lnSumaImporte;
                    else
                        ldrPlazo["ratio_operaciones"] = 0d;
                }

                // Crear la línea de media de días en negrita.
                DataRow ldrTotalMediasDias = ldtPlazosPrevisiones.NewRow();
                // The average row carries only a label and dias; all its other columns stay null.
                ldrTotalMediasDias["bold"] = true;

                // The arrays are reused as labels, with the same positions as the column names, so
                // the caption matches the computed columns. For example, 0 and 2 give "MEDIA DE
                // DÍAS ENTRE EL VENCIMIENTO Y EL PAGO".
                lcTipoVencimientos = new string[] { "EL VENCIMIENTO", "LA OPERACIÓN", "EL PAGO", "EL CÁLCULO" };
                lcNombresCamposTratados = new string[] { "EL VENCIMIENTO", "LA OPERACIÓN", "EL PAGO", "LA EMISIÓN" };

                // Generar los nombres de los campos que van a ser mostrados.
                String lcTextoTotalMediaDias = "MEDIA DE DÍAS ENTRE " + lcTipoVencimientos[lnVencimientoOperac] + " Y " + lcNombresCamposTratados[lnVencimientoOperac1];

                ldrTotalMediasDias["nom_pro"] = lcTextoTotalMediaDias;
                ldrTotalMediasDias["dias"] = lnMediaDias;
                ldtPlazosPrevisiones.Rows.Add(ldrTotalMediasDias);

                // Línea de totales de días e importes.
                DataRow ldrTotal = ldtPlazosPrevisiones.NewRow();
                // The total row holds the sum of days, the sum of amounts and, where computed, the
                // currency-amount sum.
                ldrTotal["bold"] = true;
                ldrTotal["nom_pro"] = "TOTAL";
                ldrTotal["dias"] = lnSumaDias;
                ldrTotal["importe"] = lnSumaImporte;

                // divisa_importe is always selected by the query, so this check holds for tables
                // built here.
                if (ldtPlazosPrevisiones.Columns.Contains("divisa_importe"))
                {
                    ldrTotal["divisa_importe"] = lnSumaImporteEnDivisa;
                }
                ldtPlazosPrevisiones.Rows.Add(ldrTotal);
            }
            // The two summary rows are last, after the detail rows in the order they came from the
            // query.
            return ldtPlazosPrevisiones;
        }

        /// <summary>
        /// Obtener la fecha de pago de los pagarés directamente de los asientos de pago ya que por problemas con los pagarés no siempre se modifica la fecha.
        /// </summary>
        /// <param name="empresa">Empresa</param>
        /// <param name="asi">Número de identificación del asiento.</param>
        private DateTime Obtener_fecha_pago_pagare(String empresa, String asi)
        {
            // The search is restricted by the consolidation condition and the trimmed entry
            // number, with quotes doubled. It returns the fecha of the first row, or
            // default(DateTime) when the query fails or finds nothing.
            DateTime ldValueReturn = new DateTime();
            DataTable ldtAsientos = new DataTable();

            if (DB.SQLExec("SELECT  "
                         + "a.Fecha as fecha "
                         + "FROM " + DB.SQLDatabase("gestion", "asientos") + " a "
                         + "WHERE " + global.EW_GLOBAL._Consolida("a.Empresa") + " AND "
                         + "a.asi = '" + asi.Trim().Replace("'", "''") + "'", ref ldtAsientos) && ldtAsientos.Rows.Count > 0)
            {
                ldValueReturn = Convert.ToDateTime(ldtAsientos.Rows[0]["fecha"]);
            }
            return ldValueReturn;
        }

        /// <summary>
        /// Los valores finales vienen con espacios porque son strings de tamaño fijo y en este informe queda mal, tenemos que suprimir esos espacio tras obtener los datos.
        /// </summary>
        private void suprimirEspaciosCampo(string tcNombreCampo, ref DataTable ldtResultados)
        {
            // Right-trims the column in place; if the column is absent, nothing happens.
            if (ldtResultados.Columns.Contains(tcNombreCampo))
            {
                foreach (DataRow ldrResult in ldtResultados.Rows)
                {
                    ldrResult[tcNombreCampo] = Convert.ToString(ldrResult[tcNombreCampo]).TrimEnd();
                }
            }
        }

        /// <summary>
        /// Besides returning the column names, each read of this getter replaces _dicDefEntidades.
        /// factura maps to PREVIS.FACTURA, orden to PREVIS.NUMEREB related to factura, and
        /// proveedor to a two-step chain: PREVIS.PROVEEDOR, then PROVEED.CODIGO.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> _lisColumnas = new List<string>();
                _dicDefEntidades = new Dictionary<string, IDefEntidad>() {
                    { "factura", new DefEntidad {_DB = "COMUNES", _Tabla = "PREVIS", _Campo = "FACTURA", _Relacion = "" ,_Empresa=true}},
                    { "orden", new DefEntidad {_DB = "COMUNES", _Tabla = "PREVIS", _Campo = "NUMEREB", _Relacion="factura",_Empresa=true}},
                    {"proveedor", new DefEntidad {
                        _lisEntidades = new List< IDefEntidad>() {
                            new DefEntidad {_DB = "COMUNES", _Tabla = "PREVIS", _Campo = "PROVEEDOR", _Relacion="factura",_Empresa=true},
                            new DefEntidad {_DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa=false}
                        }
                    }}
                };

                // These names must match columns produced by _DataTable; empresa, periodo, bold
                // and the other helper columns are left out.
                _lisColumnas.Add("proveedor");
                _lisColumnas.Add("nom_pro");
                _lisColumnas.Add("factura");
                _lisColumnas.Add("referencia");
                _lisColumnas.Add("orden");
                _lisColumnas.Add("fec_oper");
                _lisColumnas.Add("emision");
                _lisColumnas.Add("vencim");
                _lisColumnas.Add("pago");
                _lisColumnas.Add("dias");
                _lisColumnas.Add("divisa");
                _lisColumnas.Add("importe");
                _lisColumnas.Add("divisa_importe");
                _lisColumnas.Add("dias_por_importe");
                _lisColumnas.Add("ratio_operaciones");

                return _lisColumnas;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> _dicCaptions = new Dictionary<string, string>();
            _dicCaptions.Add("proveedor", "Proveedor");
            _dicCaptions.Add("nom_pro", "Nombre del proveedor");
            _dicCaptions.Add("factura", "Factura");
            _dicCaptions.Add("referencia", "Referencia");
            _dicCaptions.Add("orden", "Orden");
            _dicCaptions.Add("fec_oper", "Operación");
            _dicCaptions.Add("emision", "Emisión");
            _dicCaptions.Add("vencim", "Vencim.");
            _dicCaptions.Add("pago", "Pago");
            _dicCaptions.Add("dias", "Días");
            _dicCaptions.Add("divisa", "Divisa");
            _dicCaptions.Add("importe", "Importe");
            // The currency-amount caption carries the symbol of the configured currency.
            _dicCaptions.Add("divisa_importe", "Importe (" + _DivisaConfig.ObtenerSimboloDivisa() + ")");
            _dicCaptions.Add("dias_por_importe", "Dias*importe");
            _dicCaptions.Add("ratio_operaciones", "@Ratio Operaciones");

            base._SetColumnCaptions(_dicCaptions);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Widths are keyed by the same column names as the captions; referencia has no entry
            // here.
            Dictionary<string, int> _dicwidth = new Dictionary<string, int>();
            _dicwidth.Add("proveedor", 60);
            _dicwidth.Add("nom_pro", 140);
            _dicwidth.Add("factura", 60);
            _dicwidth.Add("orden", 35);
            _dicwidth.Add("fec_oper", 60);
            _dicwidth.Add("emision", 60);
            _dicwidth.Add("vencim", 60);
            _dicwidth.Add("pago", 60);
            _dicwidth.Add("dias", 35);
            _dicwidth.Add("divisa", 35);
            _dicwidth.Add("importe", 60);
            _dicwidth.Add("divisa_importe", 60);
            _dicwidth.Add("dias_por_importe", 60);
            _dicwidth.Add("ratio_operaciones", 60);

            base._SetColumnWidth(_dicwidth);
        }

        public override void _SetColumnMasks()
        {
            // Masks are added only when there are result rows; each amount column, the
            // days-by-amount product and the ratio use the amount mask.
            if (_Resultados.Rows.Count > 0)
            {
                _Resultados.Columns["importe"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                _Resultados.Columns["dias_por_importe"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                _Resultados.Columns["ratio_operaciones"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                if (_Resultados.Columns.Contains("divisa_importe"))
                {
                    _Resultados.Columns["divisa_importe"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                }
                base._SetColumnMasks();
            }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base defaults are applied first, then both combos are set to index 2 and the
            // supplier range control is set to show level-3 accounts. Both dictionaries must be
            // non-null, since ContainsKey is called on them.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (toControlsOpciones.ContainsKey("cmbPendientesPagadas"))
                ((objetos.ewcombobox)toControlsOpciones["cmbPendientesPagadas"]).SelectedIndex = 2;

            if (toControlsOpciones.ContainsKey("cmbVencimientoOperac"))
                ((objetos.ewcombobox)toControlsOpciones["cmbVencimientoOperac"]).SelectedIndex = 2;

            if (toControlsFiltros.ContainsKey("txtProveedDesdeHasta"))
            {
                (toControlsFiltros["txtProveedDesdeHasta"] as brinoria.txtbox.UserControls.txtProveedDesdeHasta)._MostrarCuentasNivel3Proveedor = true;
            }
        }
    }
}
