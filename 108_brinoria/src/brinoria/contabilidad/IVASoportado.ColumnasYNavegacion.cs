/*
 * Builds the column setup, navigation, default controls and print-time adjustments for a listing
 * of input VAT (IVA soportado) entries. The listing has two modes, an official one and a normal
 * one; DeterminarModoFuncionamientoListado sets `_tipoListadoIva` from the `nEstandarOficialco`
 * option, and the column overrides branch on `TipoDeListadoOficial()`. `_ReportColumns`,
 * `_SetColumnCaptions` and `_SetColumnWidth` each list column keys for the same modes, and each
 * leaves out the activity columns when the global `wl_igic` is true. Keep the three in step when a
 * column is added. Shared state includes `_Resultados`, `_Opciones`,
 * `diccionarioControlesOpciones` and `_dicDefEntidades`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.objetos;
using brinoria.ewbase;
using static brinoria.contabilidad.IVARepercutido;

namespace brinoria.contabilidad
{
    public partial class IVASoportado : IVA
    {
        #region Configuracion de columnas.

        /// <summary>
        /// Masks are stored as a "Mascara" entry in each column's ExtendedProperties. The base
        /// masks are applied first, then these entries add to them or replace them. For example, in
        /// official mode `cuotadeducible` first gets `_Mascara_Importe` and is then overwritten
        /// with "#0.00" by the official block.
        /// </summary>
        public override void _SetColumnMasks()
        {
            base._SetColumnMasks();


            // This Add has no ContainsKey guard. ExtendedProperties is a Hashtable-based
            // collection, so Add throws if `cuotadeducible` already carries a "Mascara" entry.
            if (_Resultados.Columns.Contains("cuotadeducible"))
            {
                _Resultados.Columns["cuotadeducible"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }

            // Only sets a six-digit mask when none exists, so a mask placed earlier on `orden` is
            // kept.
            if (_Resultados.Columns.Contains("orden") && !_Resultados.Columns["orden"].ExtendedProperties.ContainsKey("Mascara"))
            {
                _Resultados.Columns["orden"].ExtendedProperties.Add("Mascara", "######");
            }

            // In official mode, six amount columns end up with "#0.00": the mask is added when the
            // column has none, and replaced when it already has one. `cuotadeducible` always takes
            // the replace branch, because it was given a mask just above.
            if (TipoDeListadoOficial())
            {

                if (_Resultados.Columns.Contains("bimpo") && !_Resultados.Columns["bimpo"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["bimpo"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["bimpo"].ExtendedProperties["Mascara"] = "#0.00";
                }
                if (_Resultados.Columns.Contains("iva") && !_Resultados.Columns["iva"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["iva"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["iva"].ExtendedProperties["Mascara"] = "#0.00";
                }
                if (_Resultados.Columns.Contains("cuotadeducible") && !_Resultados.Columns["cuotadeducible"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["cuotadeducible"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["cuotadeducible"].ExtendedProperties["Mascara"] = "#0.00";
                }
                if (_Resultados.Columns.Contains("recargo") && !_Resultados.Columns["recargo"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["recargo"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["recargo"].ExtendedProperties["Mascara"] = "#0.00";
                }
                if (_Resultados.Columns.Contains("imptotal") && !_Resultados.Columns["imptotal"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["imptotal"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["imptotal"].ExtendedProperties["Mascara"] = "#0.00";
                }
                if (_Resultados.Columns.Contains("imprecc") && !_Resultados.Columns["imprecc"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["imprecc"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["imprecc"].ExtendedProperties["Mascara"] = "#0.00";
                }

                // Unlike the amount columns, `ejerperded` gets a full ewMascara object: zero
                // decimals, a range of 1000 to 9999, and net mask "#0".
                ewMascara oMasc = new ewMascara();

                // Mang#40163 Formatear el campo "Ejercicio (Periodo de Deducción)" sin decimales, entre 1000 y 9999 y de forma natural.
                oMasc._Num_Decimales = 0;
                oMasc._Rango_Min = 1000;
                oMasc._Rango_Max = 9999;
                oMasc._Mascara_Net = "#0";

                // Both the net mask string and the whole mask object are handed over, so the range
                // limits travel with the column's mask.
                AddMascaraColumnaResultados("ejerperded", oMasc._Mascara_Net, oMasc, true);
            }
        }

        /// <summary>
        /// The order of this list is the column order of the report. Each read also rebuilds
        /// `_dicDefEntidades` from scratch, so anything added to it elsewhere is lost on the next
        /// read.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> llReportColumns = new List<string>();

                // Each entry ties a result column to a database, table and field. `fechafact`
                // names `numfra` as its `_Relacion`, while the other entries leave it empty.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>() { {"numfra", new DefEntidad()
                    { _DB = "COMUNES", _Tabla = "PREVIS", _Campo = "FACTURA", _Relacion = "", _Empresa = true } },
                    {"fechafact", new DefEntidad()
                    { _DB = "COMUNES", _Tabla = "PREVIS", _Campo = "EMISION", _Relacion = "numfra", _Empresa = true } },
                    {"cuenta", new DefEntidad()
                    { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false } }
                };

                _dicDefEntidades.Add("asi", new DefEntidad() { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "ASI", _Relacion = "", _Empresa = true });

                _dicDefEntidades.Add("tipo_iva", new DefEntidad() { _DB = "GESTION", _Tabla = "TIPO_IVA", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // The official column sequence is fixed: settlement year and period, activity data
                // (not under `wl_igic`), invoice identification, issuer data, deduction-period
                // fields, amounts and cash-criterion payment, then property data.
                if (TipoDeListadoOficial())
                {
                    List<string> llReportColumnsOficial;

                    llReportColumnsOficial = new List<string>() { "ejercicio_liq", "periodo_liq" };
                    llReportColumns.AddRange(llReportColumnsOficial);
                    // When the global `wl_igic` is true, the three activity columns are skipped.
                    // `_SetColumnCaptions` and `_SetColumnWidth` skip the same three keys.
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
                    {
                        llReportColumnsOficial = new List<string>() { "codigoactividad", "tipoactividad", "epigrafe" };
                        llReportColumns.AddRange(llReportColumnsOficial);
                    }
                    llReportColumnsOficial = new List<string>() { "tipo_factura", "fechafact", "fechaoper", "numfra", "numfinal" };
                    llReportColumns.AddRange(llReportColumnsOficial);
                    llReportColumns.Add("siifregis");
                    llReportColumnsOficial = new List<string>() { "numrec", "numrecfinal", "tipocif", "codpais", "cif", "nombre", "claveop", "bieninversion" };
                    llReportColumns.AddRange(llReportColumnsOficial);
                    llReportColumns.Add("invsujpas");
                    llReportColumns.Add("deducperpos");
                    llReportColumns.Add("ejerperded");
                    llReportColumns.Add("periodoperded");
                    llReportColumnsOficial = new List<string>() { "imptotal", "bimpo", "porcen_iva", "iva", "cuotadeducible", "porcen_rec", "recargo", "fecharecc", "imprecc", "medio", "descripmed" };
                    llReportColumns.AddRange(llReportColumnsOficial);
                    llReportColumns.Add("registroacuerdo");
                    llReportColumnsOficial = new List<string>() { "situacion", "referenciacatastral", "referenciaexterna" };
                    llReportColumns.AddRange(llReportColumnsOficial);
                }
                else
                {
                    // In normal mode, `_lImprimirVertical` drops many columns. With it true, the
                    // list is `numfra`, `siifregis`, `fechaoper`, `fechafact`, `cif`, `tipo_iva`,
                    // `bimpo`, `porcen_iva`, `iva` and `imptotal`, which is ten columns.
                    if (!_lImprimirVertical)
                    {
                        llReportColumns.Add("orden");
                    }
                    llReportColumns.Add("numfra");
                    if (!_lImprimirVertical)
                    {
                        llReportColumns.Add("numero");
                        llReportColumns.Add("fechaasi");
                    }
                    llReportColumns.Add("siifregis");
                    llReportColumns.Add("fechaoper");
                    llReportColumns.Add("fechafact");
                    if (!_lImprimirVertical)
                    {
                        llReportColumns.Add("cuenta");
                        llReportColumns.Add("nombre");
                    }
                    llReportColumns.Add("cif");
                    llReportColumns.Add("tipo_iva");
                    llReportColumns.Add("bimpo");
                    llReportColumns.Add("porcen_iva");
                    llReportColumns.Add("iva");
                    if (!_lImprimirVertical)
                    {
                        // `no_deducible` appears only when the global `wl_prorrata_aplicar` is
                        // true or `lMiAsesoria` is set. `_PrintPersonalize` later derives a SI/NO
                        // text from it.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar")) || lMiAsesoria)
                        {
                            llReportColumns.Add("no_deducible");
                        }
                        llReportColumns.Add("bimporec");
                        llReportColumns.Add("porcen_rec");
                        llReportColumns.Add("recargo");
                    }
                    llReportColumns.Add("imptotal");
                    if (!_lImprimirVertical)
                    {
                        llReportColumns.Add("recc");
                        llReportColumns.Add("fecharecc");
                        llReportColumns.Add("imprecc");
                        llReportColumns.Add("medio");
                        llReportColumns.Add("descripmed");
                        llReportColumns.Add("referencia");
                    }
                }

                return llReportColumns;
            }
        }

        /// <summary>
        /// When `tldTranslate` is given, it is used by reference, so the caller's dictionary
        /// receives these captions. Because Dictionary.Add throws on a duplicate key, that
        /// dictionary must not already hold any key added here. The finished map goes to the base
        /// method last.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> llColumnCaptions = new Dictionary<string, string>();

            if (tldTranslate != null)
            {
                llColumnCaptions = tldTranslate;
            }

            if (TipoDeListadoOficial())
            {
                llColumnCaptions.Add("ejercicio_liq", "@Ejercicio (Autoliquidación)");
                llColumnCaptions.Add("periodo_liq", "@Periodo (Autoliquidación)");
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
                {
                    llColumnCaptions.Add("codigoactividad", "@Código (Actividad)");
                    llColumnCaptions.Add("tipoactividad", "@Tipo (Actividad)");
                    llColumnCaptions.Add("epigrafe", "@Grupo o Epígrafe del IAE (Actividad)");
                }
                llColumnCaptions.Add("tipo_factura", "@Tipo de Factura");
                llColumnCaptions.Add("fechafact", "@Fecha Expedición");
                llColumnCaptions.Add("fechaoper", "@Fecha Operación");
                llColumnCaptions.Add("numfra", "@Serie-Número (Identificación Factura del expedidor)");
                llColumnCaptions.Add("numfinal", "@Número-Final (Identificación Factura del expedidor)");
                llColumnCaptions.Add("siifregis", "@Fecha Recepción");
                llColumnCaptions.Add("invsujpas", "@Inversión del Sujeto Pasivo");
                llColumnCaptions.Add("deducperpos", "@Deducible en Periodo Posterior");
                llColumnCaptions.Add("ejerperded", "@Ejercicio (Periodo Deducción)");
                llColumnCaptions.Add("periodoperded", "@Periodo (Periodo Deducción)");
                llColumnCaptions.Add("registroacuerdo", "@Registro Acuerdo Facturación");
                llColumnCaptions.Add("numrec", "@Número Recepción");
                llColumnCaptions.Add("numrecfinal", "@Número Recepción Final");
                llColumnCaptions.Add("tipocif", "@Tipo (NIF Expedidor)");
                llColumnCaptions.Add("codpais", "@Código País (NIF Expedidor)");
                llColumnCaptions.Add("cif", "@Identificación (NIF Expedidor)");
                llColumnCaptions.Add("nombre", "@Nombre Expedidor");
                llColumnCaptions.Add("frasust", "@Factura Sustitutiva");
                llColumnCaptions.Add("claveop", "@Clave de operación");
                llColumnCaptions.Add("imptotal", "@Total Factura");
                llColumnCaptions.Add("bimpo", "@Base Imponible");
                // The IVA label `_cIVA` is built into the rate and quota captions, so these
                // captions follow whatever tax name that field holds.
                llColumnCaptions.Add("porcen_iva", "@Tipo de " + _cIVA);
                llColumnCaptions.Add("iva", "@Cuota " + _cIVA + " Soportado");
                llColumnCaptions.Add("cuotadeducible", "@Cuota Deducible");
                llColumnCaptions.Add("porcen_rec", "@Tipo Recargo Eq.");
                llColumnCaptions.Add("recargo", "@Cuota Recargo Eq.");
                llColumnCaptions.Add("fecharecc", "@Fecha (Pago operación criterio de caja)");
                llColumnCaptions.Add("imprecc", "@Importe (Pago operación criterio de caja)");
                llColumnCaptions.Add("medio", "@Medio Utilizado (Pago operación criterio de caja)");
                llColumnCaptions.Add("descripmed", "@Identificación Medio Utilizado (Pago operación criterio de caja)");
                llColumnCaptions.Add("bieninversion", "@Bien de inversión");
                llColumnCaptions.Add("situacion", "@Situación (Inmueble)");
                llColumnCaptions.Add("referenciacatastral", "@Referencia Catastral (Inmueble)");
                llColumnCaptions.Add("referenciaexterna", "@Referencia Externa");
            }
            else
            {
                llColumnCaptions.Add("orden", "Orden");
                llColumnCaptions.Add("numfra", "@Factura");
                llColumnCaptions.Add("numero", "@Asiento");
                llColumnCaptions.Add("fechaasi", "@Fecha asiento");
                llColumnCaptions.Add("fechafact", "@Fecha factura");
                llColumnCaptions.Add("fechaoper", "@Fecha operación");
                llColumnCaptions.Add("siifregis", "@Fecha registro");
                llColumnCaptions.Add("cuenta", "Cuenta");
                llColumnCaptions.Add("nombre", "Nombre");
                llColumnCaptions.Add("cif", "@CIF");
                llColumnCaptions.Add("bimpo", "@Base imponible");
                llColumnCaptions.Add("tipo_iva", string.Format("@Tipo {0}", _cIVA));
                llColumnCaptions.Add("porcen_iva", string.Format("@% {0}", _cIVA));
                llColumnCaptions.Add("iva", string.Format("@{0}", _cIVA));
                llColumnCaptions.Add("no_deducible", "@No deducible");
                llColumnCaptions.Add("bimporec", "@Base recargo");
                llColumnCaptions.Add("porcen_rec", "% Recargo");
                llColumnCaptions.Add("recc", "@RECC");
                llColumnCaptions.Add("imptotal", "Total");
                llColumnCaptions.Add("recargo", "Recargo");
                llColumnCaptions.Add("fecharecc", "@Fecha pago");
                llColumnCaptions.Add("imprecc", "@Importe pagado");
                llColumnCaptions.Add("medio", "Medio");
                llColumnCaptions.Add("descripmed", "@Descripción medio");
                llColumnCaptions.Add("referencia", "@Referencia");
            }
            base._SetColumnCaptions(llColumnCaptions);
        }

        /// <summary>
        /// Widths follow the same pattern as the captions: the caller's dictionary is filled in
        /// place, and it must not already contain these keys. Widths for the normal-mode columns
        /// are always added; the official extras are added only in official mode.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> d = new Dictionary<string, int>();
            if (!(tldTranslate is null))
            {
                d = tldTranslate;
            }
            d.Add("orden", 136);
            // The invoice-number width comes from `AnchoTextFacturaCompra()` rather than a fixed
            // number.
            d.Add("numfra", AnchoTextFacturaCompra());
            d.Add("numero", 120);
            d.Add("fechaasi", 120);
            d.Add("fechafact", 120);
            d.Add("fechaoper", 120);
            d.Add("siifregis", 120);
            d.Add("cuenta", 104);
            d.Add("nombre", 320);
            d.Add("cif", 160);
            d.Add("bimpo", 160);
            d.Add("tipo_iva", 56);
            d.Add("porcen_iva", 88);
            d.Add("iva", 160);
            d.Add("no_deducible", 56);
            d.Add("bimporec", 160);
            d.Add("porcen_rec", 88);
            d.Add("recc", 180);
            d.Add("imptotal", 180);
            d.Add("recargo", 68);
            d.Add("fecharecc", 120);
            d.Add("imprecc", 160);
            d.Add("medio", 56);
            d.Add("descripmed", 220);
            d.Add("referencia", 200);
            // The official-only keys add to the common widths above. The activity widths follow
            // the same `wl_igic` rule as the column list.
            if (TipoDeListadoOficial())
            {
                d.Add("tipocif", 56);
                d.Add("codpais", 56);
                d.Add("frasust", 56);
                d.Add("claveop", 56);
                d.Add("numfinal", 120);
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
                {
                    d.Add("codigoactividad", 56);
                    d.Add("tipoactividad", 56);
                    d.Add("epigrafe", 88);
                }
                d.Add("bieninversion", 120);
                d.Add("invsujpas", 120);
                d.Add("deducperpos", 120);
                d.Add("ejerperded", 120);
                d.Add("periodoperded", 120);
                d.Add("registroacuerdo", 160);
                d.Add("situacion", 56);
                d.Add("referenciacatastral", 160);
                d.Add("referenciaexterna", 320);
            }
            base._SetColumnWidth(d);
        }
        #endregion

        #region "Navegacion del registro"

        /// <summary>
        /// Reads always return the same two buttons, built fresh on each call. A value assigned is
        /// passed to the base property and is not read back here.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>() { { "VerAsiento", "Ver asiento" }, { "VerFactura", "Ver factura" } };
            }

            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// The key received is one of the two button keys from `_NavigateButtons`. An unknown key
        /// falls through the switch and does nothing.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // `_NavigateEjercicio` must approve the row first (called with false). If it returns
            // false, no screen is opened.
            if (!_NavigateEjercicio(trRow, tcKeyNavigate, false))
                return;

            switch (tcKeyNavigate)
            {
                case "VerAsiento":
                {
                    // Opens the entry screen with the company and the row's `numero`. Nothing
                    // happens if either is blank, for example on a row without an entry number.
                    string lcFicAsi = Convert.ToString(trRow["numero"]);
                    if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcFicAsi))
                        _Navegar(Listados.Pantalla.Asientos, new List<string> { lcEmpresa, lcFicAsi });
                }
                break;
                case "VerFactura":
                {
                    // Only the company and the invoice number are checked for blanks. `cuenta` is
                    // passed as is, even if empty.
                    string lcFicFra = Convert.ToString(trRow["numfra"]);
                    string lcCuenta = Convert.ToString(trRow["cuenta"]);
                    if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcFicFra))
                        _Navegar(Listados.Pantalla.FactuCom, new List<string> { lcEmpresa, lcFicFra, lcCuenta });
                }
                break;
            }
        }
        #endregion

        /// <summary>
        /// The base defaults are applied first, then these adjustments. Although both dictionaries
        /// default to null, `ContainsKey` is called on each, so callers must pass both, or the call
        /// throws.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // Hides the order-counter range filter unless `lContadoresOrdenSoportado` is true.
            if (toControlsFiltros.ContainsKey("txtContadorOrdenSoportadoDesdeHasta") && lContadoresOrdenSoportado == false)
            {
                _ModificarControlFiltros(toControlsFiltros, "txtContadorOrdenSoportadoDesdeHasta", "Visible", false);
            }
            // Both spellings of the settled/unsettled combo are checked, and whichever exists
            // starts at index 2.
            if (toControlsOpciones.ContainsKey("cmbLiquidadasNoliqui"))
            {
                _ModificarControlOpciones(toControlsOpciones, "cmbLiquidadasNoliqui", "SelectedIndex", 2);
            }

            if (toControlsOpciones.ContainsKey("cmbLiquidadosNoliqui"))
            {
                _ModificarControlOpciones(toControlsOpciones, "cmbLiquidadosNoliqui", "SelectedIndex", 2);
            }

            // Without prorrata, the label and combo for including deductible or non-deductible
            // records are hidden. They live in the options dictionary but are changed through
            // `_ModificarControlFiltros`.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar")) == false)
            {
                if (toControlsOpciones.ContainsKey("ewlabelIncluirregist"))
                {
                    _ModificarControlFiltros(toControlsOpciones, "ewlabelIncluirregist", "Visible", false);
                }

                if (toControlsOpciones.ContainsKey("cmbTodosDeducibleNod"))
                {
                    _ModificarControlFiltros(toControlsOpciones, "cmbTodosDeducibleNod", "Visible", false);
                }

            }


            // Subscribes the mode combo, so that choosing the official mode resets related options
            // through `LoTipo_SelectedIndexChanged`.
            if (toControlsOpciones.ContainsKey("cmbEstandarOficialco"))
            {
                ewcombobox cmbEstandarOficial = ((ewcombobox)toControlsOpciones["cmbEstandarOficialco"]);
                cmbEstandarOficial.SelectedIndexChanged += LoTipo_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Runs only when index 1 is chosen in the mode combo, the value
        /// `DeterminarModoFuncionamientoListado` treats as official. It forces the date-order combo
        /// to index 1 and keeps `_Opciones` in step with it.
        /// </summary>
        private void LoTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (diccionarioControlesOpciones.ContainsKey("cmbOrdenFechacombo") && diccionarioControlesOpciones.ContainsKey("cmbEstandarOficialco") && ((ewcombobox)diccionarioControlesOpciones["cmbEstandarOficialco"]).SelectedIndex == 1)
            {
                ((ewcombobox)diccionarioControlesOpciones["cmbOrdenFechacombo"]).SelectedIndex = 1;
                // Updates the stored option only when it already exists, so no new key is added to
                // `_Opciones`.
                if (_Opciones.TryGetValue("nOrdenFechacombo", out _))
                {
                    _Opciones["nOrdenFechacombo"] = 1;
                }

                // The official mode also clears the group-by-account checkbox.
                var chAgruparporcuenta = (ewcheckbox)diccionarioControlesOpciones["chAgruparporcuenta"];
                if (chAgruparporcuenta != null)
                {
                    _ModificarControlOpciones("chAgruparporcuenta", "Checked", false);
                }
            }
        }

        /// <summary>
        /// Adjusts the table about to be printed or exported, then hands it to the base method. In
        /// official mode, Excel exports lose rows without an invoice number and the `bold` column.
        /// Every output gets SI/NO text columns for `recc` and `no_deducible`.
        /// </summary>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            if (_oTipoExportacion == Listados.ExportType.xls || _oTipoExportacion == Listados.ExportType.xlsx)
            {
                if (TipoDeListadoOficial())
                {
                    // Rows are removed while walking backwards, so each removal only shifts rows
                    // already visited. A forward loop would skip the row after each one removed.
                    for (int i = tdtDataTableListado.Rows.Count - 1; i >= 0; i--)
                    {
                        DataRow oRow = tdtDataTableListado.Rows[i];
                        if (string.IsNullOrWhiteSpace(Convert.ToString(oRow["numfra"])))
                        {
                            tdtDataTableListado.Rows.Remove(oRow);
                        }
                    }
                    // Removes the `bold` column, if present, from the official Excel export.
                    if (tdtDataTableListado.Columns.Contains("bold"))
                    {
                        tdtDataTableListado.Columns.Remove("bold");
                    }
                }
            }

            // Si recc es 0 (campo numero nulo), pondremos vacío al no haber registro, en pantalla y en el exportar, sino al exportar saldrá un NO erróneo.
            if (tdtDataTableListado.Columns.Contains("recc"))
            {
                // `srecc` holds the printed text for `recc`. DBNull gives "", true gives "SI", and
                // false gives "NO" only when the row has a non-blank `numero`. Otherwise it gives
                // "". For example, a false `recc` on a row with no entry number prints empty
                // rather than "NO".
                tdtDataTableListado.Columns.Add("srecc", typeof(string), string.Empty);
                foreach (DataRow oRow in tdtDataTableListado.Rows)
                {
                    if (DBNull.Value.Equals(oRow["recc"]))
                    {
                        oRow["srecc"] = "";
                    }
                    else if (Convert.ToBoolean(oRow["recc"]))
                    {
                        oRow["srecc"] = "SI";
                    }
                    else if (tdtDataTableListado.Columns.Contains("numero"))
                    {
                        if (string.IsNullOrWhiteSpace(Convert.ToString(oRow["numero"])))
                        {
                            oRow["srecc"] = "";
                        }
                        else
                        {
                            oRow["srecc"] = "NO";
                        }
                    }
                    else
                    {
                        oRow["srecc"] = "";
                    }
                }
            }

            if (tdtDataTableListado.Columns.Contains("no_deducible"))
            {
                // The same three-way rule as `srecc`, but the record test uses `numfra`: "SI" when
                // true, "NO" when false on a row with an invoice number, and empty otherwise.
                tdtDataTableListado.Columns.Add("s_no_deducible", typeof(string), string.Empty);
                foreach (DataRow oRow in tdtDataTableListado.Rows)
                {
                    if (DBNull.Value.Equals(oRow["no_deducible"]))
                    {
                        oRow["s_no_deducible"] = "";
                    }
                    else if (Convert.ToBoolean(oRow["no_deducible"]))
                    {
                        oRow["s_no_deducible"] = "SI";
                    }
                    else if (tdtDataTableListado.Columns.Contains("numfra"))
                    {
                        if (string.IsNullOrWhiteSpace(Convert.ToString(oRow["numfra"])))
                        {
                            oRow["s_no_deducible"] = "";
                        }
                        else
                        {
                            oRow["s_no_deducible"] = "NO";
                        }
                    }
                    else
                    {
                        oRow["s_no_deducible"] = "";
                    }
                }
            }


            // Gives the printed table the same six-digit `orden` mask as `_SetColumnMasks`, unless
            // one is already present.
            if (tdtDataTableListado.Columns.Contains("orden") && !tdtDataTableListado.Columns["orden"].ExtendedProperties.ContainsKey("Mascara"))
                tdtDataTableListado.Columns["orden"].ExtendedProperties.Add("Mascara", "######");

            // The base method runs last, so it receives the table with the rows removed and the
            // text columns added.
            return base._PrintPersonalize(tdtDataTableListado);
        }


        /// <summary>
        /// After the base setup, reads this listing's options into fields and then fixes the mode.
        /// For example, `nOrdenFechacombo` = 1 gives `_lOrdenFecha` = true, and any other value
        /// gives false.
        /// </summary>
        protected override void _InicializarPropiedadesFiltros()
        {
            base._InicializarPropiedadesFiltros();
            
            _lOrdenFecha = _Opcion_Entero("nOrdenFechacombo") == 1;
            _lFiltrarPorFecha = _Opcion_Entero("nPeriodosFechascom") == 1;
            // Fixed column names for the entry date, settlement, and settlement year in this
            // listing.
            _cCampoFecha = "fecha_asi";
            _cCampoLiquidacion = "liquidacio";
            _cCampoEjer_Liq = "ejer_liq";
            lIncluirExentos = _Opcion_Logico("lIncluirregistrosde");
            // The ContainsKey check makes a missing `lAgruparporcuenta` option read as false,
            // instead of being passed to `_Opcion_Logico`.
            lAgruparPorCuenta = _Opciones.ContainsKey("lAgruparporcuenta") && _Opcion_Logico("lAgruparporcuenta");
            // The mode is decided last, from the same `_Opciones`.
            DeterminarModoFuncionamientoListado();
        }

        /// <summary>
        /// Official mode is chosen only when `nEstandarOficialco` exists and equals 1. A missing
        /// option or any other value gives the normal mode.
        /// </summary>
        private void DeterminarModoFuncionamientoListado()
        {
            if (_Opciones.ContainsKey("nEstandarOficialco") && _Opcion_Entero("nEstandarOficialco") == 1)
            {
                _tipoListadoIva = eTipoListadoIva.Oficial;
            }
            else
            {
                _tipoListadoIva = eTipoListadoIva.Normal;
            }
        }

        /// <summary>
        /// Supplies "sopor" as the IVA field name for the base IVA class.
        /// </summary>
        protected override string _CampoIVA()
        {
            return "sopor";
        }

        /// <summary>
        /// Returns the clause " AND t.deduce = 1 " only when non-deductibles are excluded and
        /// `tlIVACJ` is false. In every other case it returns an empty string. The alias `t` is
        /// written into the text, whatever `tcAliasIva` holds.
        /// </summary>
        protected override string _FiltroIVANoDeducible(string tcAliasIva, bool tlIVACJ)
        {
            string lcFiltroDevengo = "";

            if (_lIncluirNoDeducibles == false)
            {
                if (tlIVACJ == false)
                {
                    lcFiltroDevengo += " AND t.deduce = 1 ";
                }
            }
            return lcFiltroDevengo;
        }
    }
}
