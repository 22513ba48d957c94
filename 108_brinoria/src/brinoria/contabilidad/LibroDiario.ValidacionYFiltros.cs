/*
 * Sets up and checks the option controls of a journal-book listing before it runs, choosing which
 * options are shown by the book type in tipoLibro. _Valid reads the options, shows, hides, enables
 * or clears controls through _ModificarControlOpciones and the activarOpciones/desactivarOpciones
 * helpers, reads the options again and then rejects incompatible combinations. When analytic
 * filters are active it requires a single analytic plan and may store that plan in _Filtros under
 * "PlanAnaliticoUnico". The navigation members open an entry or account screen from a result row,
 * except in the monthly official book. The private helpers narrow a DataTable through
 * DefaultView.RowFilter and hand the filtered copy back through their ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;

namespace brinoria.contabilidad {
    
    
    public partial class LibroDiario : brinoria.listados.Clases.Listados {

        /// <summary>
        /// Returns false at the first rule that fails, with the reason in _Error_Message, so only
        /// one conflict is reported per call even if several apply. Besides validating, it changes
        /// option controls and may add a key to _Filtros, so calling it has side effects.
        /// </summary>
        public override bool _Valid() {
            // Options are read before the controls are changed and read again after the switch, so
            // the checks below use the values the switch leaves on the controls.
            recuperarOpcionesListado();
            // There is no default branch, so any other tipoLibro value leaves the controls as they
            // were before the checks run.
            switch (this.tipoLibro) {
                case LibroDiario.eTipoLibro.Borrador:
                    // The draft book fixes the account-level combo at "Cuentas" and hides it, so
                    // this listing is always produced at account level.
                    this._ModificarControlOpciones("cmbCuentasNivel1Nive", "SelectedItem", "Cuentas");
                    this._ModificarControlOpciones("ewlabelNiveldecuenta", "Visible", false);
                    this._ModificarControlOpciones("cmbCuentasNivel1Nive", "Enabled", false);
                    this._ModificarControlOpciones("cmbCuentasNivel1Nive", "Visible", false);
                    // In the draft book every one of these options can be used; only the
                    // opening/regularization/closing breakdown is unchecked and hidden below.
                    List<string> itemsAActivar = new List<string>()
                    {
                        "chDatoscontrapartida",
                        "chAcumuladoanterior",
                        "chExcluirasientodeap",
                        "chExcluirasientodeci",
                        "chExcluirimportesace",
                        "chIncluirobservacion",
                        "chLineadeseparaciond",
                        "chImprimirenvertical",
                        "chExcluirsubtotalesd",
                    };
                    activarOpciones(itemsAActivar);
                    List<string> itemsADesactivar = new List<string>()
                    {
                        "chDesglosaraperturar",
                    };
                    desactivarOpciones(itemsADesactivar);
                    _ModificarControlOpciones("ewlabelOrdenadopor", "Visible", true);
                    _ModificarControlOpciones("cmbNumerodeasientoFe", "Enabled", true);
                    _ModificarControlOpciones("cmbNumerodeasientoFe", "Visible", true);
                    // The analytic options follow _lUsarSecundariasFlag and the currency controls
                    // follow _usarDivisa; unlike the official branches, their Checked state and
                    // currency code are not reset here when they are hidden.
                    _ModificarControlOpciones("chIncluirdetalleanal", "Enabled", _lUsarSecundariasFlag);
                    _ModificarControlOpciones("chIncluirdetalleanal", "Visible", _lUsarSecundariasFlag);
                    _ModificarControlOpciones("chOrdenadoporplanana", "Enabled", _lUsarSecundariasFlag);
                    _ModificarControlOpciones("chOrdenadoporplanana", "Visible", _lUsarSecundariasFlag);
                    _ModificarControlOpciones("ewlabelAgrupadopor", "Visible", _lUsarSecundariasFlag);
                    _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Enabled", _lUsarSecundariasFlag);
                    _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Visible", _lUsarSecundariasFlag);
                    _ModificarControlOpciones("ewlabelDivisa", "Visible", _usarDivisa);
                    _ModificarControlOpciones("cmbdivisa", "Enabled", _usarDivisa);
                    _ModificarControlOpciones("cmbdivisa", "Visible", _usarDivisa);
                    break;
                case LibroDiario.eTipoLibro.Oficial:
                    this._ModificarControlOpciones("ewlabelNiveldecuenta", "Visible", false);
                    this._ModificarControlOpciones("cmbCuentasNivel1Nive", "SelectedItem", "Cuentas");
                    this._ModificarControlOpciones("cmbCuentasNivel1Nive", "Enabled", false);
                    this._ModificarControlOpciones("cmbCuentasNivel1Nive", "Visible", false);
                    // The official book keeps only vertical printing and subtotal exclusion; every
                    // other option is unchecked as well as hidden, so it cannot reach the checks
                    // below.
                    List<string> itemsAActivar_2 = new List<string>()
                    {
                        "chImprimirenvertical",
                        "chExcluirsubtotalesd",
                    };
                    activarOpciones(itemsAActivar_2);
                    List<string> itemsADesactivar_2 = new List<string>()
                    {
                        "chDatoscontrapartida",
                        "chAcumuladoanterior",
                        "chExcluirasientodeap",
                        "chExcluirasientodeci",
                        "chExcluirimportesace",
                        "chIncluirobservacion",
                        "chLineadeseparaciond",
                        "chDesglosaraperturar",
                    };
                    desactivarOpciones(itemsADesactivar_2);
                    _ModificarControlOpciones("ewlabelOrdenadopor", "Visible", true);
                    _ModificarControlOpciones("cmbNumerodeasientoFe", "Enabled", true);
                    _ModificarControlOpciones("cmbNumerodeasientoFe", "Visible", true);
                    // Clearing Checked as well as hiding matters: the checks after the switch read
                    // the values left on the controls, so a hidden but checked analytic option
                    // could still make validation fail.
                    _ModificarControlOpciones("chIncluirdetalleanal", "Enabled", false);
                    _ModificarControlOpciones("chIncluirdetalleanal", "Visible", false);
                    _ModificarControlOpciones("chIncluirdetalleanal", "Checked", false);
                    _ModificarControlOpciones("chOrdenadoporplanana", "Enabled", false);
                    _ModificarControlOpciones("chOrdenadoporplanana", "Visible", false);
                    _ModificarControlOpciones("chOrdenadoporplanana", "Checked", false);
                    _ModificarControlOpciones("ewlabelAgrupadopor", "Visible", false);
                    _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Enabled", false);
                    _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Visible", false);
                    _ModificarControlOpciones("ewlabelDivisa", "Visible", false);
                    // The currency is reset to the global variable wc_moneda before being hidden,
                    // so the official book never keeps a currency the user picked earlier.
                    _ModificarControlOpciones("cmbdivisa", "_Codigo", EW_GLOBAL._GetVariable("wc_moneda").ToString());
                    _ModificarControlOpciones("cmbdivisa", "Enabled", false);
                    _ModificarControlOpciones("cmbdivisa", "Visible", false);
                    break;
                case LibroDiario.eTipoLibro.OficialMensual:
                    // Only the monthly official book shows and enables the account-level combo;
                    // the other two types hide it and fix it at "Cuentas".
                    this._ModificarControlOpciones("ewlabelNiveldecuenta", "Visible", true);
                    this._ModificarControlOpciones("cmbCuentasNivel1Nive", "Visible", true);
                    this._ModificarControlOpciones("cmbCuentasNivel1Nive", "Enabled", true);
                    List<string> itemsAActivar_3 = new List<string>()
                    {
                        "chAcumuladoanterior",
                        "chExcluirasientodeap",
                        "chExcluirasientodeci",
                        "chDesglosaraperturar",
                    };
                    activarOpciones(itemsAActivar_3);
                    List<string> itemsADesactivar_3 = new List<string>()
                    {
                        "chDatoscontrapartida",
                        "chExcluirimportesace",
                        "chIncluirobservacion",
                        "chLineadeseparaciond",
                        "chIncluirdetalleanal",
                        "chExcluirsubtotalesd",
                    };
                    desactivarOpciones(itemsADesactivar_3);
                    // Ordering by entry number does not apply to the monthly book, so its label
                    // and combo are hidden.
                    _ModificarControlOpciones("ewlabelOrdenadopor", "Visible", false);
                    _ModificarControlOpciones("cmbNumerodeasientoFe", "Enabled", false);
                    _ModificarControlOpciones("cmbNumerodeasientoFe", "Visible", false);
                    _ModificarControlOpciones("chIncluirdetalleanal", "Enabled", false);
                    _ModificarControlOpciones("chIncluirdetalleanal", "Visible", false);
                    _ModificarControlOpciones("chIncluirdetalleanal", "Checked", false);
                    _ModificarControlOpciones("chOrdenadoporplanana", "Enabled", false);
                    _ModificarControlOpciones("chOrdenadoporplanana", "Visible", false);
                    _ModificarControlOpciones("chOrdenadoporplanana", "Checked", false);
                    _ModificarControlOpciones("ewlabelAgrupadopor", "Visible", false);
                    _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Enabled", false);
                    _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Visible", false);
                    _ModificarControlOpciones("ewlabelDivisa", "Visible", false);
                    _ModificarControlOpciones("cmbdivisa", "_Codigo", Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")));
                    _ModificarControlOpciones("cmbdivisa", "Enabled", false);
                    _ModificarControlOpciones("cmbdivisa", "Visible", false);
                    // Each lookup is guarded because the indexer would throw KeyNotFoundException
                    // for a control that was not registered in diccionarioControlesOpciones; the
                    // calls raise these controls to the front of the z-order.
                    if (this.diccionarioControlesOpciones.Keys.Contains("cmbCuentasNivel1Nive")) { ((Control)this.diccionarioControlesOpciones["cmbCuentasNivel1Nive"]).BringToFront(); }
                    if (this.diccionarioControlesOpciones.Keys.Contains("ewlabelNiveldecuenta")) { ((Control)this.diccionarioControlesOpciones["ewlabelNiveldecuenta"]).BringToFront(); }
                    if (this.diccionarioControlesOpciones.Keys.Contains("cmbBorradorOficialOf")) { ((Control)this.diccionarioControlesOpciones["cmbBorradorOficialOf"]).BringToFront(); }
                    if (this.diccionarioControlesOpciones.Keys.Contains("ewlabelTiposdeDiario")) { ((Control)this.diccionarioControlesOpciones["ewlabelTiposdeDiario"]).BringToFront(); }
                    break;
            }
            // Read again so the checks see the values the switch wrote, for example Checked =
            // false on options the book type just removed.
            recuperarOpcionesListado();
            // Excluding entry subtotals conflicts with both grouping by fiscal year and ordering
            // by analytic plan, so each pair is rejected on its own.
            if (excluirSubtotales && _lAgrupadoporejercicio) {
                this._Error_Message = "Las opciones de \'Excluir subtotales de asientos\' y \'Agrupar por ejercicio\' son incompatibles. ";
                return false;
            }
            if (excluirSubtotales && ordenadoPlanAnalitico) {
                this._Error_Message = "Las opciones de \'Excluir subtotales de asientos\' y \'Ordenado por plan analítico\' son incompatibles. ";
                return false;
            }
            // Only both exclusions together block the breakdown; excluding just the opening or
            // just the closing entry still allows it.
            if (desglosarAperturaRegularizacionCierre && excluirAsientoApertura && excluirAsientoCierre) {
                this._Error_Message = "La opción: Desglosar apertura, regularización y cierre no se puede seleccionar si están seleccionadas las opciones: Excluir asiento de apertura y Excluir asiento de cierre a la vez." + System.Environment.NewLine + System.Environment.NewLine + "Si desea desglosar los asientos de apertura, regularización y cierre, tendrá que desmarcar: Excluir asiento de apertura o Excluir asiento de cierre.";
                return false;
            }
            // Vertical printing needs a single currency equal to the company one: the "all
            // currencies" setting or any other currency code fails here.
            if (imprimirVertical && (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)) {
                _Error_Message = "No es posible seleccionar 'Imprimir en vertical' con una divisa diferente a la de la empresa.";
                return false;
            }
            if (imprimirVertical && incluirDatosIva) {
                this._Error_Message = "Las opciones de \'Imprimir en vertical\' y \'Datos contrapartida\' son incompatibles. ";
                return false;
            }
            // Ordering by analytic plan depends on the analytic detail being included.
            if ((incluirSecundarias == false) && ordenadoPlanAnalitico) {
                this._Error_Message = "La opción \'Ordenado por plan analítico\' no puede mostrarse si no selecciona previamente la opción \'Incluir detalle analítico\'.";
                return false;
            }
            if (ordenadoPlanAnalitico && usarLineasSeparacion) {
                this._Error_Message = "Las opciones de \'Ordenado por plan\' y \'Línea de sepación de asientos\' son incompatibles. ";
                return false;
            }
            // A grouping other than Sin_agrupar also needs analytic detail; the control is read
            // only to get the grouping's description for the message, and if it is not registered
            // the whole check is skipped.
            if ((incluirSecundarias == false) && agrupacionAnalitica != LibroDiario.TipoAgrupacion.Sin_agrupar && diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica")) {
                string lcDescripcionAgrupacion = string.Empty;
                ((brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica) diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"])._Refrescar_Descripcion_Datatable_Personalizado(out lcDescripcionAgrupacion);
                this._Error_Message = $"La opción agrupado por \'{lcDescripcionAgrupacion}\' no puede mostrarse si no selecciona previamente la opción \'Incluir detalle analítico\'.";
                return false;
            }
          
            // The four analytic filter fragments are joined; if the result is not blank, at least
            // one analytic filter is active and the listing needs exactly one plan.
            if (!string.IsNullOrWhiteSpace(this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", brinoria.listados.Clases.Listados._Operador_Condicional.And) +
                    this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", brinoria.listados.Clases.Listados._Operador_Condicional.And) +
                    this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", brinoria.listados.Clases.Listados._Operador_Condicional.And) +
                    this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", brinoria.listados.Clases.Listados._Operador_Condicional.And))) {
                // With an explicit plan list, more than one entry fails; a list with zero or one
                // entry passes this check.
                if (this._Filtros.ContainsKey("PlanAnaliticoLista")) {
                    if (((List<string>) this._Filtros["PlanAnaliticoLista"]).Count>1) {
                        this._Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                } else if (!this._Filtros.ContainsKey("PlanAnaliticoUnico")) {
                    string planAnalitico;
                    if (ObtencionPlanAnaliticoUnico(out planAnalitico)) {
                        this._Filtros.Add("PlanAnaliticoUnico", planAnalitico);
                    } else {
                        this._Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Unchecks, disables and hides each named control, so a removed option cannot keep
        /// affecting the listing through a stale Checked value.
        /// </summary>
        private void desactivarOpciones(List<string> tlisNombreOpciones) {
            foreach (string nombreCtl in tlisNombreOpciones) {
                this._ModificarControlOpciones(nombreCtl, "Checked", false);
                this._ModificarControlOpciones(nombreCtl, "Enabled", false);
                this._ModificarControlOpciones(nombreCtl, "Visible", false);
            }
        }

        /// <summary>
        /// Enables and shows each named control but leaves its Checked state as it was.
        /// </summary>
        private void activarOpciones(List<String> tlisNombreOpciones) {
            foreach (string nombreCtl in tlisNombreOpciones) {
                this._ModificarControlOpciones(nombreCtl, "Enabled", true);
                this._ModificarControlOpciones(nombreCtl, "Visible", true);
            }
        }
        
        /// <summary>
        /// The monthly official book gets an empty dictionary and so no navigation buttons;
        /// otherwise the keys "Asiento" and "Cuenta" match the cases handled in _Navigate.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> _NavigateButtons {
            // A new dictionary is built on every read, so whatever the setter stores in the base
            // does not change what this getter returns.
            get {
                if (this.tipoLibro == eTipoLibro.OficialMensual){
                    return new Dictionary<string, string>();
                }
                else {
                    return new System.Collections.Generic.Dictionary<string, string> { { "Asiento", "Ver asiento" }, { "Cuenta", "Ver cuenta" } };
                }
            }
            set {
                base._NavigateButtons = value;
            }
        }
        
        public override void _Navigate(string tcKeyNavigate, System.Data.DataRow trRow) {
            string lcDatoNavegacion;
            string lcDatoEmpresa;
            string lcDatoEjercicio ;

            // Nothing to navigate from without a selected row.
            if (trRow == null) {
                return;
            }
            switch (tcKeyNavigate) {
                case "Asiento":
                    // When ordered by analytic plan the entry number comes from the "asiento"
                    // column, otherwise from "asientonav"; the screen opens only if the entry
                    // number and fiscal year are not blank, while the company may be blank. The
                    // list order is company, entry, year.
                    lcDatoNavegacion     = ordenadoPlanAnalitico? Convert.ToString(trRow["asiento"]): Convert.ToString(trRow["asientonav"]);
                    lcDatoEmpresa        = Convert.ToString(trRow["empresa"]);
                    lcDatoEjercicio      = Convert.ToString(trRow["ejercicio"]);
                    if (!(string.IsNullOrWhiteSpace(lcDatoNavegacion) || string.IsNullOrWhiteSpace(lcDatoEjercicio))) {
                         this._Navegar(brinoria.listados.Clases.Listados.Pantalla.Asientos, new List<string>() { lcDatoEmpresa, lcDatoNavegacion, lcDatoEjercicio}, null);
                    }
                    break;
                case "Cuenta":
                    // The account code is trimmed at the end and opened only when its length
                    // equals _lnLenCuenta; for example, with _lnLenCuenta = 8, "43000001" opens
                    // the account screen but "4300" does nothing.
                    lcDatoNavegacion = Convert.ToString(trRow["cuenta"]).TrimEnd();
                    if (!string.IsNullOrWhiteSpace(lcDatoNavegacion) && _lnLenCuenta == lcDatoNavegacion.Length) {
                        this._Navegar(brinoria.listados.Clases.Listados.Pantalla.Cuentas, new List<string>() {lcDatoNavegacion} , null);
                    }
                    break;
                // Unknown navigation keys are ignored.
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Adds a string column "nivelanalitico2" when the table lacks it, so the base printing
        /// always receives a table that has it; an existing column is left untouched.
        /// </summary>
        public override bool _PrintPersonalize(System.Data.DataTable tdtDataTableListado) {
            if (!tdtDataTableListado.Columns.Contains("nivelanalitico2")) {
                System.Data.DataColumn ldcNivelAnalitico = new System.Data.DataColumn("nivelanalitico2");
                ldcNivelAnalitico.DataType = typeof(string);
                tdtDataTableListado.Columns.Add(ldcNivelAnalitico);
            }
            return base._PrintPersonalize(tdtDataTableListado);
        }
        
        /// <summary>
        /// Stores the AutoSizeMode as an extended property of the column, only if the column
        /// exists; ExtendedProperties.Add throws if the same column already has this key, so call
        /// it at most once per column.
        /// </summary>
        private void setAutoSizeModeDataTableColumns(string tcNombreColumna, System.Windows.Forms.DataGridViewAutoSizeColumnMode teModo, ref System.Data.DataTable tdtDatos) {
            if (tdtDatos.Columns.Contains(tcNombreColumna)) {
                tdtDatos.Columns[tcNombreColumna].ExtendedProperties.Add("AutoSizeMode", teModo);
            }
        }
        
        /// <summary>
        /// Keeps whole journal entries: the expression picks matching rows, and then every row of
        /// each matched (EJERCICIO, asiento) pair is kept, not only the rows that matched.
        /// </summary>
        private void aplicarFiltrosInclusion(string tcExpresionFiltro, ref System.Data.DataTable tdtDatos) {
            // A null or empty table is returned unchanged.
            if (tdtDatos == null || tdtDatos.Rows.Count == 0) {
                return;
            }
            DataRow[] drSelect = tdtDatos.Select(tcExpresionFiltro);
            if ((drSelect.Count() > 0)) {
                // Field<string>("EJERCICIO") and Field<int>("asiento") require those column types;
                // a null asiento would throw when converted to int.
                List<ejerNumero> lListEjerAsiento = drSelect.Select(dr => new ejerNumero(
                        dr.Field<string>("EJERCICIO"),
                        dr.Field<int>("asiento")
                    )
                ).Distinct().ToList();
                string lcFormatoFiltroAsientos=string.Empty;
                string lcUnionQuery ="";
                // Entry numbers are grouped by fiscal year to build one clause per year.
                var lDictEjerAsientos = new Dictionary<string, List<int>>();
                string lcListaAsientos=string.Empty;
                foreach (ejerNumero item in lListEjerAsiento) {
                    if (!lDictEjerAsientos.ContainsKey(item.ejercicio)) {
                        lDictEjerAsientos.Add(item.ejercicio, new List<int>());
                    }
                    lDictEjerAsientos[item.ejercicio].Add(item.asiento);
                }
                // Example: matches in entries 5 and 7 of year A and entry 5 of year B give "
                // (EJERCICIO = A AND asiento IN( 5,7 )) OR (EJERCICIO = B AND asiento IN( 5 )) ",
                // with each year passed through DB.SQLString.
                foreach (KeyValuePair<string, List<int>> item in lDictEjerAsientos) {
                    lcListaAsientos = string.Join(",",item.Value.Select(n => n.ToString()).ToArray());
                    lcFormatoFiltroAsientos = lcFormatoFiltroAsientos + lcUnionQuery +" (EJERCICIO = "+ DB.SQLString(item.Key) +" AND " + " asiento IN( " + lcListaAsientos + " )) ";
                    // The separator is set only after the first clause, so " OR " goes between
                    // clauses and never before the first.
                    lcUnionQuery=" OR ";
                }
                tdtDatos.DefaultView.RowFilter = lcFormatoFiltroAsientos;
            }
            else {
                tdtDatos.DefaultView.RowFilter = " 1 = 2 "; // no deberá de llegar nunca aquí, pero por si caso....  así no dará error una query con datos inválidos.
            }
            // ToTable copies only the rows the view shows into a new table with the same columns,
            // and the ref parameter gives that copy to the caller; the old table keeps its
            // RowFilter.
            tdtDatos = tdtDatos.DefaultView.ToTable();
        }

        /// <summary>
        /// Builds one expression from the four analytic filters, joined with And after the first
        /// (which uses None), on unprefixed column names; with no analytic filter the table is left
        /// as it is.
        /// </summary>
        private void aplicarFiltrosAnalitica(ref System.Data.DataTable tdtDatos) {
            if (tdtDatos == null || tdtDatos.Rows.Count == 0) {
                return;
            }
            string FiltroSinLike =
                this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.PlanAnalitico, "", "codplan",
                    brinoria.listados.Clases.Listados._Operador_Condicional.None, false) +
            this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.AnaliticaNivel1, "", "codigona1",
                brinoria.listados.Clases.Listados._Operador_Condicional.And, false) +
            this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.AnaliticaNivel2, "", "codigona2",
                brinoria.listados.Clases.Listados._Operador_Condicional.And, false) +
            this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.CodigoAnalitico, "", "CodigoAnalitico",
                brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            if (!String.IsNullOrEmpty(FiltroSinLike)) {
                string lcFormatoFiltroAsientos = FiltroSinLike;
                // The expression is tested once with Select; if it matches rows it becomes the
                // RowFilter, otherwise " 1 = 2 " leaves an empty table with the same columns.
                if ((tdtDatos.Select(lcFormatoFiltroAsientos).Count() > 0)) {
                    tdtDatos.DefaultView.RowFilter = lcFormatoFiltroAsientos;
                }
                else {
                    tdtDatos.DefaultView.RowFilter = " 1 = 2 ";
                }
                tdtDatos = tdtDatos.DefaultView.ToTable();
            }
        }
    }
}
