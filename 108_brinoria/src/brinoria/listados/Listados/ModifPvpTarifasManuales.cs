/*
 * Lists articles next to one editable price column per manual sale tariff, with one row per size
 * and colour for colour-managed articles. The user can change prices in the grid, in bulk, or by
 * swapping two tariffs, then apply them at once or store them as a pending set for a later date.
 * _Valid loads up to ten manual tariffs into _ldtTarifas, whose row order fixes the pvp_01, pvp_02
 * ... names that _DataTable and the report, caption, width and mask overrides each rebuild. Each
 * price column comes with a pvp_NN_orig copy of the stored price and a pvp_NN_modifensesion flag,
 * and rows are reached through their _ids50 value, used as a row index into the grid and
 * _ResultadoOriginal. Price actions run only while the current fiscal year equals the default one,
 * and closing asks for confirmation while any tariff has unsaved edits.
 */
using brinoria.formul;
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.listados.Listados {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Marshal = System.Runtime.InteropServices.Marshal;
    using brinoria.@global;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.db;
    using formul.Forms;
    using reports;
    using objetos;
    using botones;
    using interficies;
    using Clases;
    using articulo;

    public class ModifPvpTarifasManuales : brinoria.listados.Clases.Listados {

        /// <summary>
        /// Last percentage pushed to the progress form. notificarEstadoProceso steps the bar only
        /// when a new value differs from this one, and progressBarInicializar resets it to 0 for
        /// each new phase.
        /// </summary>
        protected int _nValorPrcProgressBar;
        /// <summary>
        /// Progress form for the current phase, replaced by every progressBarInicializar call.
        /// notificarEstadoProceso reads it without a null check, so a phase must be initialised
        /// before any progress is reported.
        /// </summary>
        protected frmProgreso _oFrmProgreso;

        /// <summary>
        /// Fiscal year the session is working in. Compared with _lcAnyPredet to decide whether
        /// price columns are editable and whether the navigate-check actions may run.
        /// </summary>
        protected string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Default fiscal year, filled by getEjerPredet at the end of _Valid. It stays empty when
        /// no year is flagged as default, and then any non-empty current year blocks price actions.
        /// </summary>
        protected string _lcAnyPredet = "";

        /// <summary>
        /// Set from the options in _DataTable. When true, _ReportColumns adds the coste column
        /// after color.
        /// </summary>
        protected bool _lIncluirCosteArticulo;
        /// <summary>
        /// Set from the options in _DataTable. When false, both WHERE clauses of the base query
        /// gain a baja=false condition. When true, the Shown handler adds the colour legend for
        /// withdrawn articles.
        /// </summary>
        protected bool _lIncluirArticulosBaja;
        /// <summary>
        /// Price held by a pvp_ cell when the user entered it. _EditColumnsCellValidating compares
        /// the typed value against it to tell whether the price really changed.
        /// </summary>
        protected decimal _nValorActualCelda;

        /// <summary>
        /// One-shot timer started by the Shown handler. Its first tick runs
        /// activarCheckSelecRegModif, which stops and disposes it, so the marking of modified rows
        /// happens once, after the Shown handler has returned.
        /// </summary>
        protected Timer _oTimerMarcarSelAuto = new Timer();
        /// <summary>
        /// Trimmed tariff codes with in-session price edits that were neither applied nor stored as
        /// pending. Entries are added and removed only through anadirColTarifaModificada and
        /// quitarColTarifaModificada, so there are no duplicates. The list is cleared on every
        /// _DataTable run and checked in FormClosing.
        /// </summary>
        protected List<string> _lstTarifasPendientesGuardar = new List<string>();

        /// <summary>
        /// Background used both for rows whose baja column is true (see AnalisisResultados) and for
        /// the small legend square beside the buttons, so the legend matches the rows.
        /// </summary>
        protected Color _colorLeyendaBaja = Color.FromArgb(255, 185, 185);

        /// <summary>
        /// Whether articles are managed by size and colour. It drives the colour filter in the base
        /// query and whether the second size/colour query runs at all.
        /// </summary>
        protected bool _lColor = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// Field widths of size and colour. Articles without colour get talla and color literals of
        /// exactly this many spaces, so their rows carry blank values of the same width as the
        /// size/colour rows merged in later.
        /// </summary>
        protected int _nAnchoTalla = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla));
        protected int _nAnchoColor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color));

        /// <summary>
        /// Company currency code. A tariff header only shows a currency marker when the tariff's
        /// currency differs from this, unless all currencies are being shown.
        /// </summary>
        protected string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

        /// <summary>
        /// Manual tariffs loaded by _Valid, ordered by code. Row n of this table always corresponds
        /// to column pvp_0n (pvp_10 for the tenth), and every method that builds pvp_ names walks
        /// these rows in the same order.
        /// </summary>
        protected DataTable _ldtTarifas = new DataTable();

        /// <summary>
        /// Maps pvp_NN to a list of five values: [0] tariff code as stored, [1] currency code, [2]
        /// ewMascara for sale prices, [3] currency symbol, [4] abbreviation. Callers read these by
        /// position, so the order inside construirDiccionariosInternosTarifas must not change.
        /// </summary>
        protected Dictionary<string, List<object>> _dicTrColPvpTarifa = new Dictionary<string, List<object>>();
        /// <summary>
        /// Reverse map from trimmed tariff code to its pvp_NN column name. Lookups must pass a
        /// trimmed code, which is why most callers trim before TryGetValue.
        /// </summary>
        protected Dictionary<string, string> _dicTrTarifaColPvp = new Dictionary<string, string>();

        /// <summary>
        /// Price columns the grid lets the user edit, rebuilt by _SetColumnCaptions. It is left
        /// empty when the current fiscal year is not the default one, which makes the grid
        /// read-only.
        /// </summary>
        protected Dictionary<string, string> _dictColumnasEditables = new Dictionary<string, string>();
        /// <summary>
        /// Columns kept frozen on the left. CheckSelec comes first because
        /// activarCheckSelecRegModif inserts that column at ordinal 0.
        /// </summary>
        protected List<string> _lstColumnasFijas = new List<string>() { "CheckSelec", "articulo", "nombre", "coste", "talla", "color" };

        public ModifPvpTarifasManuales() {

            _ListadoOperativo = true;

        }

        /// <summary>
        /// Each time a non-null results form is assigned, its Shown and FormClosing events are
        /// wired to this listing, which is how the extra buttons and the unsaved-changes prompt
        /// reach the form.
        /// </summary>
        public override FormListadoResultados _FormListadoResultados {
            get { return base._FormListadoResultados; }
            set {
                base._FormListadoResultados = value;
                if (_FormListadoResultados != null) {
                    _FormListadoResultados.Shown += new EventHandler(formListadoResultados_Shown);
                    _FormListadoResultados.FormClosing += new FormClosingEventHandler(formListadoResultados_FormClosing);
                }
            }
        }

        /// <summary>
        /// Keys of the actions run on checked rows. _NavigateChecks switches on exactly these three
        /// strings.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck {
            get {

                Dictionary<string, string> ldtNavegarClaveDesc = new Dictionary<string, string>() {

                        { "ModifMasivPvp", "Modificación masiva de precios" },
                        { "ActPvpArt", "Actualizar precios de los artículos" },
                        { "ImpEtiqPvpModif", "Imprimir etiquetas de precios modificados" },
                };

                return ldtNavegarClaveDesc;

            }
        }

        /// <summary>
        /// The list is rebuilt on every read: articulo, nombre, talla, color, then coste when
        /// enabled, then one pvp_NN per tariff, then baja. With three tariffs and no cost it is
        /// articulo, nombre, talla, color, pvp_01, pvp_02, pvp_03, baja. numColTarifa depends on
        /// this order.
        /// </summary>
        public override List<string> _ReportColumns {
            get {

                List<string> ltColumnas = new List<string>();
                int lnContadorPvp = 0;
                string lcColumnaPvp = "";

                // The entity definitions for articulo, talla and color are recreated on each read,
                // so the base listing always finds them, even if _ReportColumns is the first
                // member it touches.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("articulo", new Clases.DefEntidad() {
                    _DB = "GESTION",
                    _Tabla = "ARTICULO",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                _dicDefEntidades.Add("talla", new Clases.DefEntidad() {
                    _DB = "COMUNES",
                    _Tabla = "TALLAS",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                _dicDefEntidades.Add("color", new Clases.DefEntidad() {
                    _DB = "COMUNES",
                    _Tabla = "COLORES",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                ltColumnas.AddRange(new List<string>() { "articulo", "nombre", "talla", "color" });
                if (_lIncluirCosteArticulo) ltColumnas.Add("coste");

                lnContadorPvp = 0;
                lcColumnaPvp = "";
                // One column per tariff row, numbered from 1 in table order, matching the aliases
                // and column names produced by _DataTable.
                foreach (DataRow loDataRow in _ldtTarifas.Rows) {
                    lnContadorPvp++;
                    // Two-digit padding: counter 7 gives pvp_07 and counter 10 gives pvp_10.
                    // _Valid rejects more than ten tariffs, so the name never needs a third digit.
                    lcColumnaPvp = "pvp_" + lnContadorPvp.ToString().Trim().PadLeft(2, '0');
                    ltColumnas.Add(lcColumnaPvp);
                }

                // baja stays last. _SetVisibilityColumns hides it, but it must remain in the data
                // because AnalisisResultados colours rows by its value.
                ltColumnas.Add("baja");

                return ltColumnas;

            }
        }

        public override string _ReportFile {
            get {

                string lcReport = "list_modif_tarifas_manuales.report";
                return lcReport;

            }
        }

        /// <summary>
        /// Single navigation button; its key "Articulo" is the one _Navigate reacts to. The setter
        /// forwards to the base, but the getter always builds this fixed dictionary.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons {
            get {

                Dictionary<string, string> ldtNavegarClaveDesc = new Dictionary<string, string>() {
                        { "Articulo", "Ver artículo" }
                    };

                return ldtNavegarClaveDesc;

            }
            set {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// One rule: rows where [baja] is true get the withdrawn-article background with black
        /// text. The setter stores into the base, while the getter keeps returning this rule.
        /// </summary>
        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados {
            get {

                Dictionary<string, Dictionary<string, object>> ldiAnalisisResultados = new Dictionary<string, Dictionary<string, object>>() {
                    { 
                        "[baja] = true", 
                        new Dictionary<string, object>() { { "backcolor", _colorLeyendaBaja }, { "forecolor", Color.Black 
                        } } 
                    }
                };

                return ldiAnalisisResultados;

            }
            set {
                base.AnalisisResultados = value;
            }
        }

        /// <summary>
        /// The getter returns the dictionary rebuilt by _SetColumnCaptions. The setter hands values
        /// to the base and leaves that dictionary unchanged.
        /// </summary>
        public override Dictionary<string, string> _EditableColumns {
            get { return _dictColumnasEditables; }
            set { base._EditableColumns = value; }
        }

        /// <summary>
        /// The getter returns the fixed list of frozen columns; the setter only forwards to the
        /// base.
        /// </summary>
        public override List<string> _FrozenColumns {
            get { return _lstColumnasFijas; }
            set { base._FrozenColumns = value; }
        }

        /// <summary>
        /// The screen stays locked while extra controls are added. The pending-changes button is
        /// always added when the exit button and button panel exist. The legend is added only when
        /// withdrawn articles are included, and it is moved right when pending changes exist. Row
        /// marking is deferred to the timer.
        /// </summary>
        private void formListadoResultados_Shown(object sender, EventArgs e) {

            FormBase loFormListadoResultado = (FormBase) sender;

            loFormListadoResultado._LockScreen(true);

            List<string> laTarifas = _dicTrTarifaColPvp.Select((x) => x.Key).ToList();
            // Only the true/false answer is used here, to shift the legend so it does not collide
            // with the pending-changes button. The empty DataTable passed in is discarded.
            bool lHayModifPvpPendientes = FUNCTIONS.existenModifPvpPendientes(new DataTable(), laTarifas, "");

            mostrarBotonModifPvpPendiEnResultado(laTarifas);

            if (_lIncluirArticulosBaja) mostrarLeyendaEnResultado(lHayModifPvpPendientes);

            _oTimerMarcarSelAuto.Enabled = true;
            // Interval and handler are set before Start. The tick handler disposes the timer on
            // its first run.
            _oTimerMarcarSelAuto.Tick += new EventHandler(_oTimerMarcarSelAuto_Tick);
            _oTimerMarcarSelAuto.Interval = 100;
            _oTimerMarcarSelAuto.Start();

            loFormListadoResultado._LockScreen(false);

        }

        /// <summary>
        /// Runs only when tariffs are still registered as having unsaved edits. The question lists
        /// the codes and uses the singular or plural phrasing for one or several tariffs. Answering
        /// No sets e.Cancel and keeps the form open; any other answer lets it close.
        /// </summary>
        private void formListadoResultados_FormClosing(object sender, FormClosingEventArgs e) {

            if (_lstTarifasPendientesGuardar.Count > 0) {

                string lcTarifasPendien = "";
                // Each code is quoted through DB.SQLString and followed by a comma, so two codes
                // give quoted-a, quoted-b plus a trailing comma, removed below.
                foreach (string i in _lstTarifasPendientesGuardar) lcTarifasPendien += DB.SQLString(i) + ",";
                // Drops the final comma. The guard only matters when the loop added nothing, which
                // cannot happen here because Count is above zero.
                if (!string.IsNullOrWhiteSpace(lcTarifasPendien)) lcTarifasPendien = lcTarifasPendien.Substring(0, lcTarifasPendien.Length - 1);

                string lcPluralMasculino = "";
                lcPluralMasculino = (_lstTarifasPendientesGuardar.Count > 1 ? "en las tarifas" : "en la tarifa") + " " + lcTarifasPendien;

                if (FUNCTIONS._MessageBox("Atención, hay cambios de precios realizados " + lcPluralMasculino + " que no han sido actualizados, ni guardados como cambios pendientes para aplicar en una fecha futura." + Environment.NewLine +
                                          Environment.NewLine + "Si cierra la pantalla, los cambios de precios realizados en las tarifas indicadas se perderán." + Environment.NewLine + Environment.NewLine + 
                                          "¿Está seguro de abandonar la pantalla actual?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "") == DialogResult.No) {

                    e.Cancel = true;
                    return;

                }

            }

        }

        private void _oTimerMarcarSelAuto_Tick(object sender, EventArgs e) {

            activarCheckSelecRegModif();

        }

        /// <summary>
        /// Reacts to the pending-changes selector on the options page. Characters 8 and 9 of the
        /// selected text are taken as the tariff code, so any non-blank item must be at least ten
        /// characters long. A blank selection widens the tariff filter back to all tariffs;
        /// otherwise the filter is set to that single tariff.
        /// </summary>
        private void ewcbModifPvpPendi_SelectedIndexChanged_After(object sender, System.EventArgs e) {

            ewcombobox ewcbModifPvpPendienteAplicar = (ewcombobox) sender;
            string lcTarifa = "";
            string lcTextoCombo = System.Convert.ToString(ewcbModifPvpPendienteAplicar.SelectedItem);
            
            if (!string.IsNullOrWhiteSpace(lcTextoCombo)) lcTarifa = (lcTextoCombo).Substring(8, 2);

            Dictionary<string, object> ldicControlesFiltros = _ObtenerControlesFiltros();
            if (ldicControlesFiltros.ContainsKey("txtTarifaDesdeHasta")) {

                brinoria.txtbox.UserControls.txtTarifaDesdeHasta loTxtTarifaDesdeHasta = (brinoria.txtbox.UserControls.txtTarifaDesdeHasta) ldicControlesFiltros["txtTarifaDesdeHasta"];

                if (string.IsNullOrWhiteSpace(lcTarifa)) {
                    loTxtTarifaDesdeHasta._Todos = true;
                } else {

                    Clases.ConfiguradorFiltroVisual loConfiguradorFiltroVisual = new Clases.ConfiguradorFiltroVisual();
                    loConfiguradorFiltroVisual._Unico = lcTarifa;
                    loTxtTarifaDesdeHasta._SetValuesFrom_ConfiguradorFiltroVisual(loConfiguradorFiltroVisual);

                }

            }

        }

        /// <summary>
        /// Returns the 1-based position of the tariff's price column within _ReportColumns, or -1
        /// when the code is not mapped. With coste off and the tariff on pvp_02, IndexOf gives 5
        /// and the result is 6. A mapped code whose column is missing yields 0.
        /// </summary>
        int numColTarifa(string tcTarifa) {

            string lcColTarifa = "";
            int lnColum = -1;
            if (_dicTrTarifaColPvp.TryGetValue(tcTarifa, out lcColTarifa)) {
                lnColum = _ReportColumns.IndexOf(lcColTarifa) + 1;
            }

            return lnColum;

        }

        /// <summary>
        /// Rebuilds both tariff maps from _ldtTarifas. It runs at the end of _DataTable, so
        /// captions, masks and the cell evaluator, which read the maps, must run after it. Two
        /// tariff rows with the same trimmed code would make Add throw.
        /// </summary>
        void construirDiccionariosInternosTarifas() {

            int lnContadorPvp = 0;
            string lcColumPvpN = "";

            _dicTrColPvpTarifa.Clear();
            _dicTrTarifaColPvp.Clear();

            foreach (DataRow loDataRow in _ldtTarifas.Rows) {

                lnContadorPvp++;
                lcColumPvpN = "pvp_" + lnContadorPvp.ToString().Trim().PadLeft(2, '0');
                // A Divisa set to the tariff's currency supplies the price mask, symbol and
                // abbreviation stored in the list for masks and headers.
                Divisa loDivisaTarifa = new Divisa();
                loDivisaTarifa._Codigo = Convert.ToString(loDataRow["moneda"]);

                List<object> ldtTarifa = new List<object>() {

                        Convert.ToString(loDataRow["codigo"]),
                        Convert.ToString(loDataRow["moneda"]),
                        loDivisaTarifa._MascaraPrecioVenta,
                        loDivisaTarifa._Simbolo,
                        loDivisaTarifa._Abrev
                     
                    };

                _dicTrColPvpTarifa.Add(lcColumPvpN, ldtTarifa);
                // The key is trimmed here while element [0] above keeps the code as loaded. Code
                // that goes from the column to the tariff and back must trim again.
                _dicTrTarifaColPvp.Add(Convert.ToString(loDataRow["codigo"]).Trim(), lcColumPvpN);

            }

        }

        /// <summary>
        /// Entry point for bulk changes on the checked rows. An empty selection shows a message and
        /// returns true. Cancelling the dialog returns false. Otherwise the dialog chooses either
        /// an increment (percentage or amount) on one tariff or a swap between two tariffs, and the
        /// result of that step is returned.
        /// </summary>
        private bool modifMasivaPreciosEnResultados(System.Data.DataRow[] trRowList) {

            string lcTarifa = "";
            string lcTarifa1 = "";
            string lcTarifa2 = "";
            decimal lnIncremento = 0;
            bool lcIncPorcen = false;
            bool lIntercambiarTarifas = false;
            bool lbOk = true;
            List<string> llstTarifas = new List<string>();

            if (trRowList.Count() == 0) {

                FUNCTIONS._MessageBox("No ha seleccionado ningún registro en el resultado del listado.",
                             "Modificación de precios tarifas manuales",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Hand
                          );

                return true;

            }

            foreach (KeyValuePair<string, List<object>> item in _dicTrColPvpTarifa) {
                // Element [0] is the untrimmed code, which the dialog offers as its choice list.
                // The helpers below trim it again before looking up the column.
                llstTarifas.Add(Convert.ToString(item.Value[0]));
            }

            frmModifMasivaPvp loModifMasivaPvp = new frmModifMasivaPvp(llstTarifas, trRowList.Count());
            loModifMasivaPvp._ShowDialog();
            if (loModifMasivaPvp.DialogResult != DialogResult.OK) return false;

            lIntercambiarTarifas = loModifMasivaPvp._IntercambiarTarifas;

            if (!lIntercambiarTarifas) {
                lcTarifa = loModifMasivaPvp._Tarifa;
                lcIncPorcen = loModifMasivaPvp._IncPorcen;
                lnIncremento = loModifMasivaPvp._Incremento;
            } else {

                lcTarifa1 = loModifMasivaPvp._Tarifa1Inter;
                lcTarifa2 = loModifMasivaPvp._Tarifa2Inter;

            }

            if (!lIntercambiarTarifas) {
                // The dialog's percentage flag picks TipoIncremento.PorCiento, otherwise
                // TipoIncremento.Importe, so the same amount means 10 percent or 10 currency units
                // depending on that flag.
                lbOk = incrementarTarifaEnPantalla(trRowList, lcTarifa, lnIncremento, lcIncPorcen ? TipoIncremento.PorCiento : TipoIncremento.Importe);
            } else {
                lbOk = intercambiarTarifasEnPantalla(trRowList, lcTarifa1, lcTarifa2);
            }

            return lbOk;

        }

        /// <summary>
        /// Works in two phases. First a Tarifa object computes the new prices from the on-screen
        /// prices of the selected rows, with progress coming back through _EstadoProceso. Then each
        /// output price is written into the grid and the result table with
        /// actualizarPrecioEnListado. That call recomputes the edit flags and registers the tariff
        /// as having unsaved edits.
        /// </summary>
        private bool incrementarTarifaEnPantalla(System.Data.DataRow[] trRowList, string tcTarifa, decimal tnIncremento, TipoIncremento teTipoIncremento) {

            int lnIds50 = 0;
            int lnColumnaTarifa = 0;
            string lcColumnaTarifa = "";
            decimal lnPrecioArt = 0;
            bool lbOk = true;

            try {

                objetos.gridViewList loDataGridViewResultado = (gridViewList) _FormListadoResultados._FindControl("gridViewList1");
                if (loDataGridViewResultado == null) return false;

                Cursor.Current = Cursors.WaitCursor;

                // The tariff is looked up by trimmed code. An unmapped tariff leaves the column
                // name null, the Columns lookup fails, and the catch block turns that into false
                // with the exception message.
                _dicTrTarifaColPvp.TryGetValue(tcTarifa.Trim(), out lcColumnaTarifa);
                lnColumnaTarifa = loDataGridViewResultado.Columns[lcColumnaTarifa].Index;

                articulo.Tarifa loTarifa = new articulo.Tarifa();
                loTarifa._Codigo = tcTarifa;

                // Each selected row becomes one article/size/colour entry whose input price is
                // what the grid currently shows, including edits not yet saved.
                loTarifa._PVPs._Articulos = new List<brinoria.interficies.IArticuloPrecio>(
                    trRowList.AsEnumerable()
                               .Select(row => new brinoria.articulo.Tarifa.Recalcular.ArticuloPrecio {
                                    _Articulo = Convert.ToString(row["articulo"]),
                                    _PrecioIN = Convert.ToDecimal(row[lcColumnaTarifa]),
                                    _Talla = Convert.ToString(row["talla"]),
                                    _Color = Convert.ToString(row["color"])
                               })).ToList();

                progressBarInicializar("Incrementando precios tarifa '" + tcTarifa + "' (Paso 1)", 100);
                ((brinoria.articulo.Tarifa.Recalcular) loTarifa._PVPs)._EstadoProceso += new brinoria.articulo.Tarifa.Recalcular._EstadoProceso_Handler(notificarEstadoProceso);
                lbOk = loTarifa._PVPs._IncrementarEnBase(tnIncremento, teTipoIncremento);
                progressBarCerrar();
                Cursor.Current = Cursors.Default;

                // On failure the object's own error text is preferred and a generic message is the
                // fallback. The progress form was already closed above, so the early return leaves
                // nothing open.
                if (!lbOk) {

                    if (!string.IsNullOrWhiteSpace(loTarifa._PVPs._Mensaje_Error)) {
                        _Error_Message = loTarifa._PVPs._Mensaje_Error;
                    } else {
                        _Error_Message = "No se han podido incrementar correctamente los precios.";
                    }

                    return false;

                } else {

                    Cursor.Current = Cursors.WaitCursor;
                    progressBarInicializar("Incrementando precios tarifa '" + tcTarifa + "' (Paso 2)", 100);
                    int lnIncremPorCien = 0; int lnContProgressBar = 0;
                    int lnRegistrosTotales = loTarifa._PVPs._Articulos.Count();

                    foreach (brinoria.interficies.IArticuloPrecio loArtPrecio in loTarifa._PVPs._Articulos) {

                        // A missing output price is written as 0, not skipped.
                        lnPrecioArt = (loArtPrecio._PrecioOUT != null ? Convert.ToDecimal(loArtPrecio._PrecioOUT) : 0.0M);
                        // getIdS50 returns -1 when the article/size/colour combination is not in
                        // the result table, and such entries are skipped without error.
                        lnIds50 = getIdS50(loArtPrecio._Articulo, loArtPrecio._Talla, loArtPrecio._Color);
                        if (lnIds50 >= 0) {

                            actualizarPrecioEnListado(loDataGridViewResultado, tcTarifa, lnIds50, lcColumnaTarifa, lnPrecioArt,
                                                      false, 0, true);

                        }

                        lnContProgressBar++;
                        // Integer percentage: with 3 articles the values are 33, 66 and 100. The
                        // count cannot be zero here, because empty selections are stopped in
                        // modifMasivaPreciosEnResultados.
                        lnIncremPorCien = (100 * lnContProgressBar) / lnRegistrosTotales;
                        notificarEstadoProceso(ref lnIncremPorCien);

                    }


                }

            } catch (Exception ex) {

                // Any exception is logged, its message is kept for the caller, and the method
                // falls through to close the progress form and restore the cursor.
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbOk = false;

            }

            progressBarCerrar();
            Cursor.Current = Cursors.Default;

            return lbOk;

        }

        /// <summary>
        /// Ignores 0 and repeated values, so the bar moves once per distinct percentage whatever
        /// the jump. With three records it gets three steps and progressBarCerrar then fills it to
        /// the maximum. The form is shown only on the first real step, and a 20 ms pause gives the
        /// bar time to repaint.
        /// </summary>
        private void notificarEstadoProceso(ref int tnTantoPorCiento) {

            if (tnTantoPorCiento > 0 && tnTantoPorCiento != _nValorPrcProgressBar) {

                if (!_oFrmProgreso.Visible) {

                    _oFrmProgreso.WindowState = FormWindowState.Normal;
                    _oFrmProgreso._Show();
                    _oFrmProgreso.BringToFront();

                }

                System.Threading.Thread.Sleep(20);
                // Si el valor de incremento del porcentaje es distinto al que tenía la barra de progreso actualizo la barra
                _nValorPrcProgressBar = tnTantoPorCiento;
                _oFrmProgreso._PerformStep();

            }

        }

        /// <summary>
        /// Swaps two tariffs for the selected rows. Tariff 1 is fed tariff 2's on-screen prices and
        /// tariff 2 is fed tariff 1's, both read before anything is written back. Tariff 2 is
        /// processed first and tariff 1 only if that succeeds. A third phase writes both sets of
        /// results into the listing.
        /// </summary>
        private bool intercambiarTarifasEnPantalla(System.Data.DataRow[] trRowList, string tcTarifa1, string tcTarifa2) {

            int lnIds50 = 0;
            string lcColumnaTarifa1 = "";
            string lcColumnaTarifa2 = "";
            decimal lnPrecioArt = 0;
            bool lbOk = true;

            try {

                objetos.gridViewList loDataGridViewResultado = (gridViewList) _FormListadoResultados._FindControl("gridViewList1");
                if (loDataGridViewResultado == null) return false;

                Cursor.Current = Cursors.WaitCursor;

                // Both lookups use trimmed codes. If either tariff is not mapped, its column name
                // stays null and reading the row fails into the catch block.
                _dicTrTarifaColPvp.TryGetValue(tcTarifa1.Trim(), out lcColumnaTarifa1);
                _dicTrTarifaColPvp.TryGetValue(tcTarifa2.Trim(), out lcColumnaTarifa2);

                articulo.Tarifa loTarifa1 = new articulo.Tarifa();
                loTarifa1._Codigo = tcTarifa1;

                articulo.Tarifa loTarifa2 = new articulo.Tarifa();
                loTarifa2._Codigo = tcTarifa2;

                loTarifa1._PVPs._Articulos = new List<brinoria.interficies.IArticuloPrecio>(
                    trRowList.AsEnumerable()
                               .Select(row => new brinoria.articulo.Tarifa.Recalcular.ArticuloPrecio {
                                    _Articulo = Convert.ToString(row["articulo"]),
                                    _PrecioIN = Convert.ToDecimal(row[lcColumnaTarifa2]),
                                    _Talla = Convert.ToString(row["talla"]),
                                    _Color = Convert.ToString(row["color"])
                               })).ToList();

                loTarifa2._PVPs._Articulos = new List<brinoria.interficies.IArticuloPrecio>(
                    trRowList.AsEnumerable()
                               .Select(row => new brinoria.articulo.Tarifa.Recalcular.ArticuloPrecio {
                                    _Articulo = Convert.ToString(row["articulo"]),
                                    _PrecioIN = Convert.ToDecimal(row[lcColumnaTarifa1]),
                                    _Talla = Convert.ToString(row["talla"]),
                                    _Color = Convert.ToString(row["color"])
                               })).ToList();

                progressBarInicializar("Intercambiando precios tarifa '" + tcTarifa1 + "' y '" + tcTarifa2 + "' (Paso 1)", 100);
                ((brinoria.articulo.Tarifa.Recalcular) loTarifa2._PVPs)._EstadoProceso += new brinoria.articulo.Tarifa.Recalcular._EstadoProceso_Handler(notificarEstadoProceso);
                // Phase 1: tariff 2 is computed against tariff 1. If it fails, tariff 1 is never
                // processed and nothing has been written to the grid yet.
                lbOk = loTarifa2._PVPs._IntercambiarEnBase(tcTarifa1);
                progressBarCerrar();
                Cursor.Current = Cursors.Default;
                if (!lbOk) {

                    if (!string.IsNullOrWhiteSpace(loTarifa2._PVPs._Mensaje_Error)) {
                        _Error_Message = loTarifa2._PVPs._Mensaje_Error;
                    } else {
                        _Error_Message = "No se han podido intercambiar correctamente las tarifas.";
                    }

                    return false;

                } else {

                    Cursor.Current = Cursors.WaitCursor;
                    progressBarInicializar("Intercambiando precios tarifa '" + tcTarifa1 + "' y '" + tcTarifa2 + "' (Paso 2)", 100);
                    ((brinoria.articulo.Tarifa.Recalcular) loTarifa1._PVPs)._EstadoProceso += new brinoria.articulo.Tarifa.Recalcular._EstadoProceso_Handler(notificarEstadoProceso);
                    // Phase 2 runs only after phase 1 succeeded, with a fresh progress form and
                    // the handler attached to tariff 1's object.
                    lbOk = loTarifa1._PVPs._IntercambiarEnBase(tcTarifa2);
                    Cursor.Current = Cursors.Default;
                    progressBarCerrar();

                    if (!lbOk) {

                        if (!string.IsNullOrWhiteSpace(loTarifa1._PVPs._Mensaje_Error)) {
                            _Error_Message = loTarifa1._PVPs._Mensaje_Error;
                        } else {
                            _Error_Message = "No se han podido intercambiar correctamente las tarifas.";
                        }

                        return false;

                    } else {

                        progressBarInicializar("Intercambiando precios tarifa '" + tcTarifa1 + "' y '" + tcTarifa2 + "' (Paso 3)", 100);
                        int lnIncremPorCien = 0; int lnContProgressBar = 0;
                        // Both result lists count toward one progress scale. With 4 selected rows
                        // the total is 8, so the bar reaches 50 after tariff 2's rows and 100
                        // after tariff 1's.
                        int lnRegistrosTotales = loTarifa1._PVPs._Articulos.Count() + loTarifa2._PVPs._Articulos.Count();

                        foreach (brinoria.interficies.IArticuloPrecio loArtPrecio in loTarifa2._PVPs._Articulos) {

                            lnPrecioArt = (loArtPrecio._PrecioOUT != null ? Convert.ToDecimal(loArtPrecio._PrecioOUT) : 0.0M);
                            lnIds50 = getIdS50(loArtPrecio._Articulo, loArtPrecio._Talla, loArtPrecio._Color);
                            if (lnIds50 >= 0) {

                                actualizarPrecioEnListado(loDataGridViewResultado, tcTarifa2, lnIds50, lcColumnaTarifa2, lnPrecioArt,
                                                          false, 0, true);

                            }

                            lnContProgressBar++;
                            lnIncremPorCien = (100 * lnContProgressBar) / lnRegistrosTotales;
                            notificarEstadoProceso(ref lnIncremPorCien);

                        }

                        foreach (brinoria.interficies.IArticuloPrecio loArtPrecio in loTarifa1._PVPs._Articulos) {

                            lnPrecioArt = (loArtPrecio._PrecioOUT != null ? Convert.ToDecimal(loArtPrecio._PrecioOUT) : 0.0M);
                            lnIds50 = getIdS50(loArtPrecio._Articulo, loArtPrecio._Talla, loArtPrecio._Color);
                            if (lnIds50 >= 0) {

                                actualizarPrecioEnListado(loDataGridViewResultado, tcTarifa1, lnIds50, lcColumnaTarifa1, lnPrecioArt,
                                                          false, 0, true);

                            }

                            lnContProgressBar++;
                            lnIncremPorCien = (100 * lnContProgressBar) / lnRegistrosTotales;
                            notificarEstadoProceso(ref lnIncremPorCien);

                        }


                    }

                }

            } catch (Exception ex) {

                // Any exception in the three phases is logged and reported through _Error_Message.
                // There is no rollback, so a failure in phase 3 leaves part of the grid updated.
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbOk = false;

            }

            progressBarCerrar();
            Cursor.Current = Cursors.Default;

            return lbOk;

        }

        /// <summary>
        /// Creates a new, still hidden progress form for one phase and resets the last reported
        /// percentage. notificarEstadoProceso shows the form when the first non-zero percentage
        /// arrives.
        /// </summary>
        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100) {

            _oFrmProgreso = new frmProgreso();
            _oFrmProgreso._ValorMaximo = tnValorMaximo;
            _oFrmProgreso._CaptionProgreso = tcCaption;

            _nValorPrcProgressBar = 0;

        }

        /// <summary>
        /// Renames the current phase without restarting the count, for follow-up work that shares
        /// one bar.
        /// </summary>
        private void progressBarCambiarCaption(string tcCaption) {

            if (_oFrmProgreso != null) {
                _oFrmProgreso._CaptionProgreso = tcCaption;
            }

        }

        /// <summary>
        /// Before closing, the bar is forced to its maximum and repainted, then held for half a
        /// second so the user sees it complete. The form reference is kept after Close.
        /// </summary>
        private void progressBarCerrar() {

            if (_oFrmProgreso != null) {

                objetos.ewprogressbar loProgressBar = _oFrmProgreso._ewprogressbar;

                // Aseguro que la barra está al 100%
                if (loProgressBar.Value != loProgressBar.Maximum) {
                    loProgressBar.Value = loProgressBar.Maximum;
                }
                loProgressBar.Refresh();

                System.Threading.Thread.Sleep(500);

                _oFrmProgreso.Close();

            }

        }

        /// <summary>
        /// Reads the year flagged as default from the common fiscal-year table and keeps the first
        /// row's value trimmed. If no row is flagged, _lcAnyPredet keeps its previous value.
        /// </summary>
        private void getEjerPredet() {

            DataTable ldtComunesEjeCurso = new DataTable();
            DB.SQLExec("select [any] as ejerpred from " + DB.SQLDatabase("comunes", "ejercici") +
                       " where predet=" + DB.SQLTrue(), ref ldtComunesEjeCurso);

            if (ldtComunesEjeCurso.Rows.Count > 0) {
                _lcAnyPredet = Convert.ToString(ldtComunesEjeCurso.Rows[0]["ejerpred"]).Trim();
            }

        }

        /// <summary>
        /// Entry point for applying edits to the checked rows. Only tariffs where at least one
        /// checked row's price differs from its _orig copy are offered. The dialog then picks
        /// immediate update, a scheduled update on a date, or a notification on a date, and each
        /// runs for the single tariff chosen there.
        /// </summary>
        private bool actualizacionPrecios(System.Data.DataRow[] trRowList) {

            string lcColNameTarifa = "";
            string lcColNomTarifa_Orig = "";
            List<string> llstTarifas = new List<string>();
            bool lbOk = true;

            if (trRowList.Count() == 0) {

                FUNCTIONS._MessageBox("No ha seleccionado ningún registro en el resultado del listado.",
                             "Modificación de precios tarifas manuales",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Hand
                          );

                return true;

            }

            // Calculo el nº de tarifas a las que le han realizado cambios de precios
            foreach (KeyValuePair<string, string> item in _dicTrTarifaColPvp) {

                lcColNameTarifa = item.Value;
                lcColNomTarifa_Orig = item.Value + "_orig";
                // A tariff qualifies when any checked row has, for example, pvp_02 at 12.50 and
                // pvp_02_orig at 10.00. The key added is the trimmed code.
                if (trRowList.Where(x => x.Field<decimal>(lcColNameTarifa) != x.Field<decimal>(lcColNomTarifa_Orig)).Count() > 0) {
                    llstTarifas.Add(item.Key);
                }

            }

            if (llstTarifas.Count == 0) {

                FUNCTIONS._MessageBox("No se ha detectado ningúna tarifa en la que se hayan realizado cambios de precios.",
                             "Modificación de precios tarifas manuales",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Exclamation
                          );

                // Returning true after the warning means nothing failed; there was simply nothing
                // to apply.
                return true;

            }

            frmAcualizacionPvp loAcualizacionPvp = new frmAcualizacionPvp(llstTarifas, trRowList.Count());
            loAcualizacionPvp._ShowDialog();
            if (loAcualizacionPvp.DialogResult != DialogResult.OK) return false;

            TipoActualicionPrecios leTipoActualizacionPrecios = loAcualizacionPvp._eTipoActualizacionPrecios;

            // Only the two dated branches show an error box here. A failure in immediate mode is
            // only returned, with its text left in _Error_Message.
            switch (leTipoActualizacionPrecios) {

                case TipoActualicionPrecios.ActualizacionInmediata:

                    lbOk = actualizacionPreciosInmediata(trRowList, loAcualizacionPvp._TarifaActualizar, loAcualizacionPvp._ActuaInmediataActuTariRela);
                    break;

                case TipoActualicionPrecios.ActualizacionEnFecha:

                    lbOk = actualizacionPreciosEnFecha(trRowList, loAcualizacionPvp._TarifaActualizar, loAcualizacionPvp._ActuaEnFechaFecha, loAcualizacionPvp._ActuaEnFechaActuTariRela);
                    if (!lbOk) {
                        FUNCTIONS._MessageBox("No se han podido guardar correctmente los cambios de precios." + Environment.NewLine + Environment.NewLine + _Error_Message,
                                              MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.No, true, "");
                    }

                    break;

                case TipoActualicionPrecios.GenerarNotificacionEnFecha:

                    lbOk = avisarPreciosEnFecha(trRowList, loAcualizacionPvp._TarifaActualizar, loAcualizacionPvp._AvisoEnFecha);
                    if (!lbOk) {
                        FUNCTIONS._MessageBox("No se han podido guardar correctmente los cambios de precios." + Environment.NewLine + Environment.NewLine + _Error_Message,
                                              MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.No, true, "");
                    }
                    break;

            }

            return lbOk;

        }

        /// <summary>
        /// Saves the current on-screen prices of every selected row to the tariff, optionally
        /// recalculating related tariffs. It then makes those prices the new baseline and clears
        /// matching lines from any pending set for the tariff. Finally it offers labels and, when
        /// no rows remain edited, takes the tariff off the unsaved list. A blank tariff returns
        /// true without doing anything.
        /// </summary>
        bool actualizacionPreciosInmediata(System.Data.DataRow[] trRowList, string tcTarifaActualizar, bool tlActualizarTarifasHijas) {

            int lnColumna = -1;

            bool lbOk = true;
            string lcColumnaTarifa = "";
            string lcColumnaTarifaPvpAnterior = "";

            _Error_Message = "";

            if (string.IsNullOrWhiteSpace(tcTarifaActualizar)) return true;

            try {

                articulo.Tarifa loTarifaActualizar = new articulo.Tarifa();
                loTarifaActualizar._Codigo = tcTarifaActualizar;

                // The column name and its _orig partner come from the trimmed code, and the
                // baseline update below depends on both.
                _dicTrTarifaColPvp.TryGetValue(tcTarifaActualizar.Trim(), out lcColumnaTarifa);
                lcColumnaTarifaPvpAnterior = lcColumnaTarifa + "_orig";

                loTarifaActualizar._PVPs._Articulos = new List<brinoria.interficies.IArticuloPrecio>(
                                trRowList.AsEnumerable()
                                            .Select(row => new brinoria.articulo.Tarifa.Recalcular.ArticuloPrecio {
                                                _Articulo = Convert.ToString(row["articulo"]),
                                                _PrecioIN = Convert.ToDecimal(row[lcColumnaTarifa]),
                                                _Talla = Convert.ToString(row["talla"]),
                                                _Color = Convert.ToString(row["color"])
                                            }).ToList());

                // The dialog's related-tariffs choice is passed to the save as-is.
                loTarifaActualizar._PVPs._RecalcularTarifasRelacionadas = tlActualizarTarifasHijas;

                Cursor.Current = Cursors.WaitCursor;
                progressBarInicializar("Actualizando precios tarifa '" + tcTarifaActualizar + "'", 100);
                ((brinoria.articulo.Tarifa.Recalcular) loTarifaActualizar._PVPs)._EstadoProceso += new brinoria.articulo.Tarifa.Recalcular._EstadoProceso_Handler(notificarEstadoProceso);
                lbOk = loTarifaActualizar._PVPs._Save();
                progressBarCerrar();
                Cursor.Current = Cursors.Default;

                if (!lbOk) {

                    _Error_Message = "Atención, no se han podido actualizar los precios correctamente." + Environment.NewLine + Environment.NewLine +
                                     loTarifaActualizar._PVPs._Mensaje_Error;
                    // On a failed save nothing in the listing is changed, so rows still show as
                    // edited and the tariff stays registered as unsaved.
                    return lbOk;

                }

                Cursor.Current = Cursors.WaitCursor;
                //Actualizo el pvp anterior en la colección _ResultadoOriginal
                lnColumna = numColTarifa(tcTarifaActualizar);
                // After a successful save, each selected row copies its price into _orig and
                // clears its edit flag, so later comparisons treat the saved price as the starting
                // point.
                trRowList.ToList().ForEach(toRow => {
                    toRow[lcColumnaTarifaPvpAnterior] = toRow[lcColumnaTarifa];
                    toRow[lcColumnaTarifa + "_modifensesion"] = false;

                    //Nuevo precio--> columna nº, fila idS50 y valor PVP
                    int lnIds50 = Convert.ToInt32(toRow["_ids50"]);

                    if (lnColumna >= 0 && lnIds50 >= 0) {

                        // The key is the column number and the row index, each padded to ten
                        // characters. Column 6 and row 12 give "6" plus nine spaces followed by
                        // "12" plus eight spaces. This replaces the grid's remembered initial
                        // value so a later restore goes back to the saved price.
                        string lcClaveValorCelda = lnColumna.ToString().PadRight(10) + lnIds50.ToString().PadRight(10);
                        _FormListadoResultados._SetValueDicValIniTo(lcClaveValorCelda, toRow[lcColumnaTarifa]);

                    }

                });

                // Si tenía guardado un cambio de precio en esta misma tarifa en espera para hacer en fecha posterior,
                // lo tengo que eliminar de la lista.
                string lcCodConjuntoCambiosPvp = FUNCTIONS._GetCodConjuntoCambiosPvp(tcTarifaActualizar);
                // A non-blank code means a pending set already exists for this tariff. Lines for
                // articles just saved are removed from it so a later scheduled run does not
                // overwrite them.
                if (!string.IsNullOrWhiteSpace(lcCodConjuntoCambiosPvp)) {

                    CambiosPvpPendientes loConjuntoCambiosPvp = new CambiosPvpPendientes(lcCodConjuntoCambiosPvp);
                    if (loConjuntoCambiosPvp._Lineas._Items.Count > 0) {

                        CambiosPvpPendientes.LineasCambiosPvpPendientes.LineaCambiosPvpPendientes loLineaCambiosPvpAEliminar = null;

                        progressBarInicializar("Comprobando registros de cambios PVP tarifa '" + tcTarifaActualizar + "'", 101);
                        int lnIncremPorCien = 0; int lnContProgressBar = 0;
                        int lnRegistrosTotales = loTarifaActualizar._PVPs._Articulos.Count();

                        foreach (brinoria.interficies.IArticuloPrecio loArticuloPrecio in loTarifaActualizar._PVPs._Articulos) {

                            // Lines are matched on exact article, size and colour strings, and
                            // only the first matching line is removed per saved article.
                            List<CambiosPvpPendientes.LineasCambiosPvpPendientes.LineaCambiosPvpPendientes> llstLineas =
                               loConjuntoCambiosPvp._Lineas._Items.Where(l => l._Articulo == loArticuloPrecio._Articulo &&
                                                                          l._Talla == loArticuloPrecio._Talla &&
                                                                          l._Color == loArticuloPrecio._Color).ToList();

                            if (llstLineas.Count > 0) {

                                loLineaCambiosPvpAEliminar = llstLineas[0];
                                lbOk = loConjuntoCambiosPvp._Lineas._DeleteItem(loLineaCambiosPvpAEliminar);

                            }

                            lnContProgressBar++;
                            lnIncremPorCien = (100 * lnContProgressBar) / lnRegistrosTotales;
                            notificarEstadoProceso(ref lnIncremPorCien);

                        }

                        // An emptied set is deleted as a whole; otherwise the remaining lines are
                        // saved. Either failure is reported as prices updated but pending set not
                        // cleaned up, and the method returns false.
                        if (loConjuntoCambiosPvp._Lineas._Items.Count == 0) {

                            progressBarCambiarCaption("Eliminando conjunto cambios PVP tarifa '" + tcTarifaActualizar + "'");
                            lbOk = loConjuntoCambiosPvp._Delete();

                            if (!lbOk) {
                                _Error_Message = "Atención, los precios fueron actualizados correctamente, sin embargo, no se ha podido eliminar el conjunto de cambios de precios pendientes de aplicar correspondiente." + Environment.NewLine + Environment.NewLine +
                                                    " " + loConjuntoCambiosPvp._Error_Message;
                            }

                        } else {

                            progressBarCambiarCaption("Actualizando conjunto cambios PVP tarifa '" + tcTarifaActualizar + "'");
                            lbOk = loConjuntoCambiosPvp._Save();

                            if (!lbOk) {
                                _Error_Message = "Atención, los precios fueron actualizados correctamente, sin embargo, no se ha podido eliminar los registros correspondientes de cambios de PVP pendientes de aplicar." + Environment.NewLine + Environment.NewLine +
                                                    " " + loConjuntoCambiosPvp._Error_Message;
                            }

                        }

                        progressBarCerrar();

                    }

                }

                // The default button is No. Labels are offered for this tariff only and for the
                // same selected rows.
                if (FUNCTIONS._MessageBox("¿Desea imprimir las etiquetas de los artículos cuyo precio ha sido modificado?",
                                          "Actualización de precios", MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                    DialogResult.Yes) {

                    imprimirEtiquetas(trRowList, new List<string>() { tcTarifaActualizar });

                }

                //comprobar si hay algún artículo por todas las tarifas editadas. Si no queda ninguno con PVP editable quitar la columna del listado
                if (_ResultadoOriginal.AsEnumerable().Where(x => x.Field<bool>(lcColumnaTarifa + "_modifensesion")).Count() == 0) {
                    quitarColTarifaModificada(tcTarifaActualizar);
                }

                // A final refresh repaints the grid so the cleared edit flags are reflected in the
                // cells.
                objetos.gridViewList goGridResultado = (gridViewList) _FormListadoResultados._FindControl("gridViewList1");
                if (goGridResultado != null) goGridResultado.Refresh();

            } catch (Exception ex) {

                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbOk = false;

            }

            progressBarCerrar();
            Cursor.Current = Cursors.Default;

            return lbOk;

        }

        /// <summary>
        /// Stores the edits as a scheduled update for the given date, passing on whether related
        /// tariffs should be recalculated when it runs.
        /// </summary>
        bool actualizacionPreciosEnFecha(System.Data.DataRow[] trRowList, string tcTarifaActualizar, DateTime tdFechaActualizacion, bool tlActualizarTarifasHijas) {

            _Error_Message = "";
            bool lbOk = guardarCambiosPvp(trRowList, tcTarifaActualizar, TipoActualicionPrecios.ActualizacionEnFecha, tdFechaActualizacion, tlActualizarTarifasHijas);

            return lbOk;

        }

        /// <summary>
        /// Stores the edits as a dated notification. The related-tariffs argument is left at its
        /// default, but guardarCambiosPvp forces it to false for notifications.
        /// </summary>
        bool avisarPreciosEnFecha(System.Data.DataRow[] trRowList, string tcTarifaActualizar, DateTime tdFechaAviso) {

            _Error_Message = "";
            bool lbOk = guardarCambiosPvp(trRowList, tcTarifaActualizar, TipoActualicionPrecios.GenerarNotificacionEnFecha, tdFechaAviso);

            return lbOk;

        }

        /// <summary>
        /// Writes the rows edited this session for one tariff into that tariff's pending set. An
        /// existing set is reused, or a new one is numbered and created. The set's date and mode
        /// are overwritten and each line is updated or added. The tariff always leaves the unsaved
        /// list at the end, even when the save fails.
        /// </summary>
        bool guardarCambiosPvp(System.Data.DataRow[] trRowList, string tcTarifaActualizar, TipoActualicionPrecios teTipoActualizacionPrecios, DateTime tdFecha, bool tlActualizarTariRela = true) {

            bool lbOk = true;
            string lcArticulo = "";
            string lcTalla = "";
            string lcColor = "";
            string lcCambiosPvpCodigo = "";
            string lcTarifa = "";
            string lcColNameTarifa = "";
            decimal lnPrecio;

            try {

                lcTarifa = tcTarifaActualizar;
                // Unlike the other lookups, the code is not trimmed, so it must already match the
                // trimmed key. Otherwise the column name stays null and the filter below fails
                // into the catch block.
                _dicTrTarifaColPvp.TryGetValue(lcTarifa, out lcColNameTarifa);

                // Filtro el conjunto de datos para comprobar los cambios de precios en esta tarifa.
                List<DataRow> ltCambiosPreciosTarifa =
                     trRowList.AsEnumerable().Where(l => l.Field<bool>(lcColNameTarifa + "_modifensesion")).ToList();

                Cursor.Current = Cursors.WaitCursor;

                //Comprobar si ya existe ejecución o notificación guardada para esta tarifa que estén en espera.
                lcCambiosPvpCodigo = FUNCTIONS._GetCodConjuntoCambiosPvp(lcTarifa);
                CambiosPvpPendientes loCambiosPvp;

                if (!string.IsNullOrWhiteSpace(lcCambiosPvpCodigo)) {

                    loCambiosPvp = new CambiosPvpPendientes(lcCambiosPvpCodigo);

                } else {

                    loCambiosPvp = new CambiosPvpPendientes();
                    loCambiosPvp._Suma_Numero();
                    loCambiosPvp._Tarifa = lcTarifa;

                }

                // Name, date and mode are written whether the set is new or reused, so saving
                // again replaces an earlier schedule for the same tariff.
                loCambiosPvp._Nombre = "Cambios PVP tarifa " + lcTarifa;
                loCambiosPvp._Fecha = tdFecha;
                // Mode 1 is a scheduled update and mode 2 a notification. Notifications also
                // record the current user and never recalculate related tariffs.
                loCambiosPvp._Programacion = (teTipoActualizacionPrecios == TipoActualicionPrecios.ActualizacionEnFecha ? 1 : 2);

                if (teTipoActualizacionPrecios == TipoActualicionPrecios.GenerarNotificacionEnFecha) {
                    loCambiosPvp._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                    loCambiosPvp._ActualizarTarifasRelacionadas = false;
                } else {
                    loCambiosPvp._Usuario = "";
                    loCambiosPvp._ActualizarTarifasRelacionadas = tlActualizarTariRela;
                }

                progressBarInicializar("Comprobando registros de cambios precios tarifa '" + lcTarifa + "'", 101);
                int lnIncremPorCien = 0; int lnContProgressBar = 0;
                // With no edited rows the loop does not run, so the division below is never
                // reached and the set is saved with its existing lines only.
                int lnRegistrosTotales = ltCambiosPreciosTarifa.Count();

                foreach (DataRow toRow in ltCambiosPreciosTarifa) {

                    lcArticulo = Convert.ToString(toRow["articulo"]);
                    lcTalla = Convert.ToString(toRow["talla"]);
                    lcColor = Convert.ToString(toRow["color"]);
                    lnPrecio = Convert.ToDecimal(toRow[lcColNameTarifa]);

                    CambiosPvpPendientes.LineasCambiosPvpPendientes.LineaCambiosPvpPendientes loLineaCambiosPvp = null;

                    if (loCambiosPvp._Lineas._Items.Count > 0) {
                        List<CambiosPvpPendientes.LineasCambiosPvpPendientes.LineaCambiosPvpPendientes> llstLineas =
                            loCambiosPvp._Lineas._Items.Where(l => l._Articulo == lcArticulo &&
                                                                   l._Talla == lcTalla &&
                                                                   l._Color == lcColor).ToList();
                        if (llstLineas.Count > 0) {

                            loLineaCambiosPvp = llstLineas[0];

                        }

                    }

                    // A line already present for the same article, size and colour gets the new
                    // price; otherwise a new line is created. Each combination therefore appears
                    // at most once per set.
                    if (loLineaCambiosPvp != null) {

                        loLineaCambiosPvp._Precio = lnPrecio;

                    } else {

                        loLineaCambiosPvp = loCambiosPvp._Lineas._NewItem();
                        loLineaCambiosPvp._Articulo = lcArticulo;
                        loLineaCambiosPvp._Talla = lcTalla;
                        loLineaCambiosPvp._Color = lcColor;
                        loLineaCambiosPvp._Precio = lnPrecio;

                    }

                    lnContProgressBar++;
                    lnIncremPorCien = (100 * lnContProgressBar) / lnRegistrosTotales;
                    notificarEstadoProceso(ref lnIncremPorCien);

                }

                progressBarCambiarCaption("Guardando conjunto de cambios para tarifa '" + lcTarifa + "'");
                lbOk = loCambiosPvp._Save();

                // The set's own error text is kept for the message box shown by
                // actualizacionPrecios.
                if (!lbOk) _Error_Message = loCambiosPvp._Error_Message;

                progressBarCerrar();

            } catch (Exception ex) {

                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbOk = false;
                // The progress form is closed here as well because the normal close above is
                // skipped when an exception occurs mid-loop.
                progressBarCerrar();

            }

            Cursor.Current = Cursors.Default;
            quitarColTarifaModificada(tcTarifaActualizar);

            return lbOk;

        }

        /// <summary>
        /// Lets the user pick a label format and one tariff, then prints one label per selected row
        /// with that tariff's current on-screen price and the row's barcode. With no tariff list
        /// passed in, every listed tariff is offered. A missing format or tariff returns without
        /// printing.
        /// </summary>
        private void imprimirEtiquetas(System.Data.DataRow[] trRowList, List<string> tlstTarifas = null) {

            ImprimirEtiquetas loImprimirEtiquetas = new ImprimirEtiquetas();

            if (tlstTarifas == null) {
                loImprimirEtiquetas.Tarifas = new List<string>(_dicTrTarifaColPvp.Keys);
            } else {
                loImprimirEtiquetas.Tarifas = tlstTarifas;
            }

            loImprimirEtiquetas.PresentarTarifas = true;
            loImprimirEtiquetas.PresentarAsignacionSeleccionFormato = false;

            if (loImprimirEtiquetas._ShowDialog() == DialogResult.OK) {

                if (string.IsNullOrWhiteSpace(loImprimirEtiquetas.etiquetaSeleccionada) || string.IsNullOrWhiteSpace(loImprimirEtiquetas.Tarifa)) return;

                DataTable TemporalEtiquetas = new DataTable();
                string lcTarifa = string.Empty;
                string lcColumnaPVp = string.Empty;

                lcTarifa = loImprimirEtiquetas.Tarifa;
                // The indexer throws KeyNotFoundException if the chosen code is not a trimmed key
                // of the map, so the dialog has to return codes in that form.
                lcColumnaPVp = _dicTrTarifaColPvp[lcTarifa];

                var res = from articulos in trRowList.AsEnumerable()
                           select new {
                               // Labels use the price now in the grid, which may be an unsaved
                               // edit. Quantity is set to 0 on every row.
                               articulo = articulos.Field<String>("articulo"),
                               nombre = articulos.Field<String>("nombre"),
                               talla = articulos.Field<String>("talla"),
                               color = articulos.Field<String>("color"),
                               tarifa = lcTarifa,
                               PVP = articulos.Field<Decimal>(lcColumnaPVp),
                               formato = loImprimirEtiquetas.etiquetaSeleccionada,
                               barras = articulos.Field<String>("barras"),
                               cantidad = 0
                           };

                // Anonymous types go through the project's __CopyToDataTable, since
                // DataTableExtensions only accepts DataRow.
                if (res != null && res.Count() > 0) {
                    TemporalEtiquetas = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(res);
                    loImprimirEtiquetas.ImprimirFormato(TemporalEtiquetas.Select());
                }

            }

        }

        /// <summary>
        /// Registers a tariff as having unsaved edits at most once, so the closing prompt lists
        /// each tariff once.
        /// </summary>
        private void anadirColTarifaModificada(string tcTarifa) {

            if (!_lstTarifasPendientesGuardar.Contains(tcTarifa)) {
                _lstTarifasPendientesGuardar.Add(tcTarifa);
            }

        }

        /// <summary>
        /// Removes the tariff from the unsaved list; the Contains check means unknown codes are
        /// ignored.
        /// </summary>
        private void quitarColTarifaModificada(string tcTarifa) {

            if (_lstTarifasPendientesGuardar.Contains(tcTarifa)) {
                _lstTarifasPendientesGuardar.Remove(tcTarifa);
            }


        }

        /// <summary>
        /// Runs once after the form is shown and checks every row whose price differs from its
        /// _orig copy in any tariff. Right after loading, such rows are the ones where _DataTable
        /// filled the price from a pending change instead of the stored price.
        /// </summary>
        private void activarCheckSelecRegModif() {

            string lcPvpTarifa = "";
            string lcPvpTarifaOri = "";
            string lcFiltroPreciosDistintos = "";

            if (_FormListadoResultados == null) return;

            objetos.gridViewList loDataGridViewResultado = (gridViewList) _FormListadoResultados._FindControl("gridViewList1");
            if (loDataGridViewResultado == null) return;

            // Stopping, disabling and disposing the timer on the first tick makes this marking run
            // a single time.
            _oTimerMarcarSelAuto.Stop();
            _oTimerMarcarSelAuto.Enabled = false;
            _oTimerMarcarSelAuto.Dispose();

            foreach (KeyValuePair<string, List<object>> item in _dicTrColPvpTarifa) {

                lcPvpTarifa = item.Key;
                lcPvpTarifaOri = item.Key.Trim() + "_orig";
                lcFiltroPreciosDistintos += lcPvpTarifa + " <> " + lcPvpTarifaOri + " or ";

            }

            // Removes the trailing " or " (four characters). With two tariffs the filter becomes
            // "pvp_01 <> pvp_01_orig or pvp_02 <> pvp_02_orig". _Valid guarantees at least one
            // tariff, so the string is never empty here.
            lcFiltroPreciosDistintos = lcFiltroPreciosDistintos.Substring(0, lcFiltroPreciosDistintos.Length - 4);

            // DataTable.Select evaluates the filter expression, and the _ids50 of each matching
            // row is used below as a row index into both the grid and the table.
            List<int> lstIndexMarcarSelecc = _ResultadoOriginal.Select(lcFiltroPreciosDistintos).Select(x => x.Field<int>("_ids50")).ToList();

            // Añado la columna al datatable del resultado (_ResultadoOriginal) que será la que se tendrá en cuenta a la hora de presentar el report.
            if (!_ResultadoOriginal.Columns.Contains("CheckSelec")) {
                // SetOrdinal(0) places the column first, matching its position at the head of the
                // frozen columns.
                _ResultadoOriginal.Columns.Add("CheckSelec", typeof(bool)).SetOrdinal(0);
            }

            // Relies on the grid already having a CheckSelec column; otherwise Columns returns
            // null here.
            int lnNºColCheckSelec = loDataGridViewResultado.Columns["CheckSelec"].Index;
            foreach (int lnIds50 in lstIndexMarcarSelecc) {

                // Actualiza en la datasource del datagrid
                loDataGridViewResultado.Rows[lnIds50].Cells[lnNºColCheckSelec].Value = true;
                // Actualiza en el datatable
                _ResultadoOriginal.Rows[lnIds50]["CheckSelec"] = true;

            }

            //si la 1ª en la tabla está marcada presentarla en el formulario para que no se pueda desmarcar
            if (loDataGridViewResultado.Rows.Count > 0) {
                if (Convert.ToBoolean((loDataGridViewResultado.Rows[0].Cells[lnNºColCheckSelec]).Value)) {
                    // Focus goes to column 1 of the first row, next to its check box.
                    loDataGridViewResultado.CurrentCell = loDataGridViewResultado.Rows[0].Cells[1];
                }
            }
        }

        /// <summary>
        /// Returns the _ids50 of the first result row with exactly this article, size and colour,
        /// or -1 when none matches, since First throws on an empty sequence and the catch maps that
        /// to -1. Articles without colour carry space-filled size and colour values, so callers
        /// must pass the values read from the rows.
        /// </summary>
        private int getIdS50(string tcArticulo, string tcTalla = "", string tcColor = "") {

            int lnIds50 = 0;

            try {

                lnIds50 = _ResultadoOriginal.AsEnumerable().Where(x => x.Field<string>("articulo") == tcArticulo &&
                                                                       x.Field<string>("talla") == tcTalla &&
                                                                       x.Field<string>("color") == tcColor).Select(x => x.Field<int>("_ids50")).First();

            } catch {

                lnIds50 = -1;

            }

            return lnIds50;

        }

        /// <summary>
        /// Writes a price into result row tnIds50 and sets its edit flag by comparing it with the
        /// _orig copy. It adds the tariff to the unsaved list, or removes it once no row remains
        /// edited. Example: orig 10.00, new 12.00 sets the flag and adds the tariff; setting 10.00
        /// again clears the flag.
        /// </summary>
        private void actualizarPrecioEnListado(objetos.ewgrid toGrid, string tcTarifa, int tnIds50, string tcColumnaPrecio, decimal tnPrecio,
                                               bool tlActivarSel = false, int tnRowIndexGrid = 0, bool tlPintarCeldaPrecio = false) {

            string lcColumnaPvpOri = tcColumnaPrecio + "_orig";
            bool lcPvpEditado = false;

            // Painting is optional because during cell validation the grid already holds the typed
            // value. When it is done, tnIds50 is also used as the grid row index.
            if (tlPintarCeldaPrecio) toGrid.Rows[tnIds50].Cells[toGrid.Columns[tcColumnaPrecio].Index].Value = tnPrecio;

            //actualizo el valor del pvp en la tabla del resultado del listado
            _ResultadoOriginal.Rows[tnIds50][tcColumnaPrecio] = tnPrecio;

            // marco la fila como que registro editado
            lcPvpEditado = Convert.ToDecimal(_ResultadoOriginal.Rows[tnIds50][tcColumnaPrecio]) != Convert.ToDecimal(_ResultadoOriginal.Rows[tnIds50][lcColumnaPvpOri]);
            _ResultadoOriginal.Rows[tnIds50][tcColumnaPrecio + "_modifensesion"] = lcPvpEditado;

            //comprobar si hay algún artículo por todas las tarifas editadas. Si no queda ninguno con PVP editable quitar la columna del listado
            if (lcPvpEditado) {
                anadirColTarifaModificada(tcTarifa);
            } else if (_ResultadoOriginal.AsEnumerable().Where(x => x.Field<bool>(tcColumnaPrecio + "_modifensesion")).Count() == 0) {
                quitarColTarifaModificada(tcTarifa);
            }

            //marcar en checkselec todos aquellos cuyo PVP de la tarifa modificados es distinto al nuevo (no comparar con el original, lo que se ve en pantalla
            if (tlActivarSel) {
                // Here the grid row comes from tnRowIndexGrid and the table row from tnIds50, so
                // the check box is set on the edited grid row and on its matching data row.
                toGrid.Rows[tnRowIndexGrid].Cells[toGrid.Columns["CheckSelec"].Index].Value = true;
                activarSelEnResultadoOriginal(tnIds50);
            }

        }

        /// <summary>
        /// Checks one result row, creating the CheckSelec column first when it is missing so this
        /// works even before the timer has run.
        /// </summary>
        private void activarSelEnResultadoOriginal(int tnIndice) {
            if (!_ResultadoOriginal.Columns.Contains("CheckSelec")) {
                _ResultadoOriginal.Columns.Add("CheckSelec", typeof(bool)).SetOrdinal(0);
            }

            _ResultadoOriginal.Rows[tnIndice]["CheckSelec"] = true;
        }

        /// <summary>
        /// Adds a 15x15 square in the withdrawn-row colour and a caption to the button panel,
        /// roughly level with the middle of the exit button. An exit button with Top 10 and Height
        /// 30 places the square at y=20. Both move 230 pixels right when pending changes exist.
        /// </summary>
        private void mostrarLeyendaEnResultado(bool tlHayModifPvpPendientes) {

            ewbutton cmdBtSalir = (ewbutton) _FormListadoResultados._FindControl("btSalir");
            if (cmdBtSalir != null) {

                ewpanel loPanBotonera = (ewpanel) _FormListadoResultados._FindControl("ewpanelBotonera");
                if (loPanBotonera != null) {

                    int lnAlturaTopY = cmdBtSalir.Top + (cmdBtSalir.Height / 2) - (5);

                    ewpanel nuevoPanel = new ewpanel();
                    nuevoPanel.Visible = true;
                    nuevoPanel.Size = new Size(15, 15);
                    nuevoPanel.BackColor = _colorLeyendaBaja;
                    nuevoPanel.BorderStyle = BorderStyle.FixedSingle;
                    // x is 280 without pending changes and 510 with them; the caption starts 20
                    // pixels further right and 2 pixels higher.
                    nuevoPanel.Location = new Point(280 + (tlHayModifPvpPendientes ? 230 : 0), lnAlturaTopY);
                    nuevoPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    loPanBotonera.Controls.Add(nuevoPanel);

                    ewlabel nuevaLeyenda = new ewlabel();
                    nuevaLeyenda.Visible = true;
                    nuevaLeyenda.Font = new Font("Segoe UI", 9.5F);
                    nuevaLeyenda.AutoSize = true;
                    nuevaLeyenda.Text = "Artículos de baja";
                    nuevaLeyenda.Location = new Point(300 + (tlHayModifPvpPendientes ? 230 : 0), lnAlturaTopY - 2);
                    nuevaLeyenda.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
                    loPanBotonera.Controls.Add(nuevaLeyenda);

                }

            }

        }

        /// <summary>
        /// Places the pending-changes button at x=240 with the exit button's top and height and a
        /// width of 228. All background states use the same green and the text is white, and it
        /// receives the tariffs shown in the listing. Nothing is added if the exit button or the
        /// panel cannot be found.
        /// </summary>
        private void mostrarBotonModifPvpPendiEnResultado(List<string> lstTarifasEnListado) {

            ewbutton cmdBtSalir = (ewbutton) _FormListadoResultados._FindControl("btSalir");
            if (cmdBtSalir != null) {

                ewpanel loPanBotonera = (ewpanel) _FormListadoResultados._FindControl("ewpanelBotonera");
                if (loPanBotonera != null) {

                    botones.btModifPvpPendientes nuevoBoton = new botones.btModifPvpPendientes(lstTarifasEnListado);

                    nuevoBoton.Visible = true;
                    nuevoBoton.Location = new Point(240, cmdBtSalir.Top);
                    nuevoBoton.Size = new Size(228, cmdBtSalir.Height);
                    nuevoBoton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);

                    Color loColor = Color.FromArgb(65, 169, 64);

                    nuevoBoton._PropiedadesDeEstilos._AplicarEstilos = true;
                    nuevoBoton._PropiedadesDeEstilos._ColorFondoClaro = loColor;
                    nuevoBoton._PropiedadesDeEstilos._ColorFondoOscuro = loColor;
                    nuevoBoton._PropiedadesDeEstilos._ColorFondoClaroMouseMove = loColor;
                    nuevoBoton._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = loColor;
                    nuevoBoton._PropiedadesDeEstilos._ColorFondoClaroMouseDown = loColor;
                    nuevoBoton._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = loColor;
                    nuevoBoton._PropiedadesDeEstilos._ColorFuente = Color.White;

                    loPanBotonera.Controls.Add(nuevoBoton);

                }

            }

        }

        /// <summary>
        /// Builds the result table. One query returns articles without colour management, with
        /// space-filled size and colour. A second query, run only when colour is enabled, adds a
        /// row per size and colour combination. Per tariff it yields pvp_NN (pending price, else
        /// stored price, else zero), pvp_NN_orig (stored price or zero) and a false edit flag. The
        /// union is sorted and the tariff maps are rebuilt.
        /// </summary>
        public override DataTable _DataTable() {

            string lcFiltro = "";
            string lcFiltroTalla = "";
            string lcFiltroColor = "";
            string lcColNameTarifaGest = "";
            string lcFiltrosColor = "";

            DataTable ldtDatosBase = new DataTable();
            DataTable ldtDatosCol = new DataTable();
            DataTable ldtFinal;

            // A new load starts with no unsaved tariffs, since every edit flag comes back false
            // from the query.
            _lstTarifasPendientesGuardar.Clear();

            //Asignaciones para opciones
            _lIncluirCosteArticulo = _Opcion_Logico("lIncluircostedelart", false);
            _lIncluirArticulosBaja = _Opcion_Logico("lIncluirarticulosde", false);

            lcFiltro = "";
            lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.None);
            lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "codigo", _Operador_Condicional.And);

            if (_lColor) {
                // With colour enabled, the base query keeps only articles without colour or with
                // actua_colo below 2. Articles with actua_colo = 2 come from the second query
                // instead, so they are not listed twice.
                lcFiltrosColor = " (a.lcolor = " + DB.SQLFalse() + " or a.actua_colo<2) ";
            } else {
                lcFiltrosColor = "";
            }

            // Accedo a todas las tarifas de comunes.c_act_pvp que existen en la tabla tarifas.codigo
            List<string> ltTarifasGest = _ldtTarifas.AsEnumerable().Select((x) => x.Field<string>("codigo")).ToList();
            DataTable ldtTarifasCambiosPvp = new DataTable();
            // Fills the table with the tariffs that have a pending set, so the joins below are
            // added only for those tariffs.
            FUNCTIONS.existenModifPvpPendientes(ldtTarifasCambiosPvp, ltTarifasGest);
            List<string> ltTarifasCambiosPvp = ldtTarifasCambiosPvp.AsEnumerable().Select((x) => x.Field<string>("tarifa")).ToList();

            // Construccion de la sentencia de las tarifas
            int lnContPvpTarifa = 0; string lcAliasTablaTarifaGest = ""; string lcAliasCambiosPvp_Cabe = ""; string lcAliasCambiosPvp_Deta = "";
            string lcTablaPvpJoin = ""; string lcSelectTarifa = "";
            string lcTablaPvpJoin_Color = ""; bool lbAlgunaTarPenModif = false;

            foreach (DataRow loTarifa in _ldtTarifas.Rows) {

                lcColNameTarifaGest = Convert.ToString(loTarifa["codigo"]).Trim();
                lbAlgunaTarPenModif = ltTarifasCambiosPvp.Contains(lcColNameTarifaGest);

                lnContPvpTarifa++;
                // Per-tariff aliases: tariff 3 uses p3 for stored prices and ca3/da3 for the
                // pending set header and lines. The numbers keep up to ten sets of joins apart in
                // one statement.
                lcAliasTablaTarifaGest = "p" + lnContPvpTarifa.ToString().Trim();
                lcAliasCambiosPvp_Cabe = "ca" + lnContPvpTarifa.ToString().Trim();
                lcAliasCambiosPvp_Deta = "da" + lnContPvpTarifa.ToString().Trim();

                //Asigno las tablas de las tarifas (tarifa normal y color) y si existe cambio pendiente también los aplico 
                lcTablaPvpJoin += " left join " + DB.SQLDatabase("gestion", "pvp") +
                                  " " + lcAliasTablaTarifaGest + " on " + lcAliasTablaTarifaGest + ".articulo=a.codigo and " + lcAliasTablaTarifaGest + ".tarifa=" + DB.SQLString(lcColNameTarifaGest) + " ";
                // The pending header is joined on tariff code and its lines on set code plus
                // article, so a pending price appears only for articles that have a line in that
                // tariff's set.
                if (lbAlgunaTarPenModif) {
                    lcTablaPvpJoin += " left join " + DB.SQLDatabase("comunes", "c_act_pvp") +
                                    " " + lcAliasCambiosPvp_Cabe + " on " + lcAliasCambiosPvp_Cabe + ".tarifa=" + DB.SQLString(lcColNameTarifaGest) + " ";
                    lcTablaPvpJoin += "left join " + DB.SQLDatabase("comunes", "d_act_pvp") +
                                    " " + lcAliasCambiosPvp_Deta + " on " + lcAliasCambiosPvp_Deta + ".codigo=" + lcAliasCambiosPvp_Cabe + ".codigo " +
                                        " and " + lcAliasCambiosPvp_Deta + ".articulo=a.codigo ";
                }

                if (lbAlgunaTarPenModif) {
                    // Pending price first, then the stored price, then a zero literal. A row with
                    // a pending line therefore starts with pvp_NN different from pvp_NN_orig,
                    // which is what activarCheckSelecRegModif later checks.
                    lcSelectTarifa += ", " + DB.SQLNvl(lcAliasCambiosPvp_Deta + ".precio",
                                             DB.SQLNvl(lcAliasTablaTarifaGest + ".pvp", "000000000000.00000")) +
                                      " as pvp_" + lnContPvpTarifa.ToString().Trim().PadLeft(2, '0') + ", ";
                } else {
                    lcSelectTarifa += ", " + DB.SQLNvl(lcAliasTablaTarifaGest + ".pvp",  "000000000000.00000") +
                                      " as pvp_" + lnContPvpTarifa.ToString().Trim().PadLeft(2, '0') + ", ";
                }

                // Every fragment begins with a comma so it can follow coste directly. The _orig
                // copy never includes pending prices, and the edit flag always starts false.
                lcSelectTarifa += DB.SQLNvl(lcAliasTablaTarifaGest + ".pvp", "000000000000.00000") + " as pvp_" + lnContPvpTarifa.ToString().Trim().PadLeft(2, '0') + "_orig, " + 
                                  DB.SQLFalse() + " as pvp_" + lnContPvpTarifa.ToString().Trim().PadLeft(2, '0') + "_modifensesion";
                // For the size/colour query the same aliases point to pvpcol, and both the stored
                // price and the pending line are also matched on talla and color.
                if ( _lColor ) {
                    // Artículos con color
                    lcTablaPvpJoin_Color += " left join " + DB.SQLDatabase("gestion", "pvpcol");
                    lcTablaPvpJoin_Color += " " + lcAliasTablaTarifaGest + " on " + lcAliasTablaTarifaGest + ".articulo=a.codigo ";
                    lcTablaPvpJoin_Color += " and " + lcAliasTablaTarifaGest + ".tarifa = " + DB.SQLString(lcColNameTarifaGest) + " ";
                    lcTablaPvpJoin_Color += " and " + lcAliasTablaTarifaGest + ".talla=t.talla and " + lcAliasTablaTarifaGest + ".color=c.color ";
                    if (lbAlgunaTarPenModif) {
                        lcTablaPvpJoin_Color += " left join " + DB.SQLDatabase("comunes", "c_act_pvp");
                        lcTablaPvpJoin_Color += " " + lcAliasCambiosPvp_Cabe + " on " + lcAliasCambiosPvp_Cabe + ".tarifa=" + DB.SQLString(lcColNameTarifaGest) + " ";
                        lcTablaPvpJoin_Color += " left join " + DB.SQLDatabase("comunes", "d_act_pvp");
                        lcTablaPvpJoin_Color += " " + lcAliasCambiosPvp_Deta + " on " + lcAliasCambiosPvp_Deta + ".codigo=" + lcAliasCambiosPvp_Cabe + ".codigo " +
                                                    " and " + lcAliasCambiosPvp_Deta + ".articulo=a.codigo and " + lcAliasCambiosPvp_Deta + ".talla=t.talla and " + lcAliasCambiosPvp_Deta + ".color=c.color ";
                    }
                }

            }

            lcFiltro = lcFiltro.Trim();
            // Strips a leading "AND " when the first non-empty fragment came from a call made with
            // the And operator, so the text can be joined after the fixed WHERE conditions with
            // its own connector.
            if (!string.IsNullOrWhiteSpace(lcFiltro) && lcFiltro.Length > 5) {
                if (lcFiltro.Substring(0, 4).ToUpper() == "AND ") {
                    lcFiltro = lcFiltro.Substring(4);
                }
            }

            //artículos sin color
            string lcJuntura = (!string.IsNullOrWhiteSpace(lcFiltro) || !string.IsNullOrWhiteSpace(lcFiltrosColor) || !_lIncluirArticulosBaja ? " and " : "");

            // The per-tariff price fragment goes right after coste. The barcode subquery keeps the
            // highest barcode among entries with an empty size, and coalesce turns a missing
            // barcode into an empty string.
            DB.SQLExec("select a.codigo as articulo, a.nombre,  '" + new string(' ', _nAnchoTalla)  + "' as talla, " +
                    "'" + new string(' ', _nAnchoColor) + "' as color, a.cost_ult1 as coste " + lcSelectTarifa + 
                               ", a.baja, coalesce(b.barras,'') AS barras" +
                     " from " + DB.SQLDatabase("gestion", "articulo") + " a " + lcTablaPvpJoin +
                        " LEFT JOIN " +
                               " ( SELECT articulo, MAX(barras) AS barras " +
                                 " FROM " + DB.SQLDatabase("gestion", "BARRAS") +
                                " WHERE tallaERP = '' " +
                                " GROUP BY articulo " +
                               " ) b ON a.codigo = b.articulo " +
                    "   	WHERE a.familia!=' ' and a.tipo_iva!=' ' " + lcJuntura + " " + lcFiltro + " " + 
                    (!string.IsNullOrWhiteSpace(lcFiltro) && !string.IsNullOrWhiteSpace(lcFiltrosColor) ? " and " : " ") + lcFiltrosColor + " " +
                    (!_lIncluirArticulosBaja ? (!string.IsNullOrWhiteSpace(lcFiltro) || !string.IsNullOrWhiteSpace(lcFiltrosColor) ? " and " : " ") + "a.baja=" + DB.SQLFalse() : " ") +
                    " order by a.codigo",
                    ref ldtDatosBase);

            if (_lColor) {

                lcFiltroTalla = "";
                lcFiltroColor = "";

                // The size filter is built with alias t for the second query. When present, it is
                // also applied in memory to the base rows after dropping the "t." prefix, and then
                // prefixed with " and " for the SQL.
                lcFiltroTalla = _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "t", "talla", _Operador_Condicional.None);
                if (!string.IsNullOrWhiteSpace(lcFiltroTalla)) {

                    // si hay filtro de talla a tener en cuenta lo aplico a los articulos sin color
                    DataView ldvDatosBase = new DataView(ldtDatosBase);
                    ldvDatosBase.RowFilter = lcFiltroTalla.Replace("t.", "");
                    ldtDatosBase = ldvDatosBase.ToTable();
                    lcFiltroTalla = " and " + lcFiltroTalla + " ";

                }

                // Colour filter: same handling as the size filter, using alias c and the "c."
                // prefix.
                lcFiltroColor = _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "c", "color", _Operador_Condicional.None);
                if (!string.IsNullOrWhiteSpace(lcFiltroColor)) {

                    // si hay filtro de color a tener en cuenta lo aplico a los articulos sin color
                    DataView ldvDatosBase = new DataView(ldtDatosBase);
                    ldvDatosBase.RowFilter = lcFiltroColor.Replace("c.", "");
                    ldtDatosBase = ldvDatosBase.ToTable();
                    lcFiltroColor = " and " + lcFiltroColor + " ";

                }

                // Only articles with lcolor true and actua_colo = 2 are expanded per size and
                // colour. Barcodes are matched per article, size and colour, taking the highest
                // when several exist.
                DB.SQLExec("select a.codigo as articulo, a.nombre,  t.talla, c.color, a.cost_ult1 as coste " +
                            lcSelectTarifa + ", a.baja, coalesce(b.barras,'') AS barras" +
                              " from " + DB.SQLDatabase("gestion", "articulo") + " a inner join " +
                                          DB.SQLDatabase("comunes", "art_tall") + " t on a.codigo = t.articulo inner join " +
                                          DB.SQLDatabase("comunes", "art_colo") + " c on a.codigo = c.articulo " +
                                           lcTablaPvpJoin_Color + 
                               " LEFT JOIN " +
                                      " ( SELECT articulo, tallaERP, colorERP, MAX(barras) AS barras " +
                                        " FROM " + DB.SQLDatabase("gestion", "BARRAS") +
                                       " WHERE tallaERP != '' " +
                                       " GROUP BY articulo, tallaERP, colorERP " +
                                      " ) b ON a.codigo = b.articulo " +
                                       " AND t.talla = b.tallaERP " +
                                       " AND c.color = b.colorERP " +
                                    " where a.familia != ' ' and a.tipo_iva!=' ' and a.lcolor=" + DB.SQLTrue() + " and a.actua_colo=2 " +
                                    (!string.IsNullOrWhiteSpace(lcFiltro) ? " and " : " ") + lcFiltro + " " + lcFiltroTalla + " " + lcFiltroColor + " order by 1,2,3",
                                    ref ldtDatosCol);

                // The size/colour rows are merged into the base table, which then holds both kinds
                // of row.
                DBfunctions.SQLUnionDatatable(ref ldtDatosBase, ldtDatosCol);

            }

            ldtFinal = new DataTable();
            ldtFinal = ldtDatosBase;

            // Ordenar tabla (para mostrar)
            ldtFinal.DefaultView.Sort = " articulo ASC, talla ASC, color ASC ";
            ldtFinal = ldtFinal.DefaultView.ToTable();

            //marca para poner a negrita las filas que tengan algún registro en el conjunto de pvp pendientes en espera
            if (!ldtFinal.Columns.Contains("bold")) {
                ldtFinal.Columns.Add(new DataColumn("bold", typeof(bool)));
            }

            construirDiccionariosInternosTarifas();

            return ldtFinal;

        }

        /// <summary>
        /// Loads the manual tariffs (tipocalc=0) allowed by the tariff and currency filters,
        /// ordered by code. It fails with a message when there are none or more than ten, for
        /// example "(11 tarifas manuales)". It then registers the report titles and reads the
        /// default fiscal year.
        /// </summary>
        public override bool _Valid() {

            string lcCondInSQL_Tarifa = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Tarifa, "t", "codigo");

            brinoria.db.DB.SQLExec("select * from " + DB.SQLDatabase("gestion", "tarifas") + " t where t.tipocalc=0 " +
                                    lcCondInSQL_Tarifa + " " + (_DivisaConfig._DivisaTodas ? "" : _DivisaConfig.ObtenerFiltroDivisa("moneda", "t")) +
                                    " order by t.codigo",
                                    ref _ldtTarifas);

            if (_ldtTarifas.Rows.Count == 0) {

                _Error_Message = "Con los filtros especificados no se han encontrado tarifas de venta manuales a incorporar al listado.";
                return false;

            }

            if (_ldtTarifas.Rows.Count > 10) {

                _Error_Message = "El nº de tarifas manuales que se pretende incorporar al listado supera el máximo permitido que es 10 (" +
                                  _ldtTarifas.Rows.Count.ToString().Trim() + " tarifas manuales).";
                return false;

            }

            // Four empty title entries are registered first so the report has values for slots 01
            // to 04 even with fewer tariffs. The loop then adds each tariff's code under its
            // numbered slot, which can go up to 10.
            _AddFilterReport("TituloTarifa_t01", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloTarifa_t02", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloTarifa_t03", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloTarifa_t04", "", FilterReportBase.TypeFilter.Especial);
            int lnContadorTarifa = 1;
            foreach (DataRow loTarifa in _ldtTarifas.Rows) {
                _AddFilterReport("TituloTarifa_t" + lnContadorTarifa.ToString().Trim().PadLeft(2, '0'), Convert.ToString(loTarifa["codigo"]).Trim(), FilterReportBase.TypeFilter.Especial);
                lnContadorTarifa++;
            }

            getEjerPredet();

            return true;

        }

        /// <summary>
        /// Only warns: with more than four tariffs the fixed report layout shows the first four,
        /// and the message is skipped when a configurable report is running.
        /// </summary>
        public override bool _PrintPersonalize(System.Data.DataTable tdtDataTableListado) {

            //Si hay mas de cuatro tarifas informar de esto al usuario
            if (_ldtTarifas.Rows.Count > 4 && !_EjecucionInformeConfigurable) {

                brinoria.functions.FUNCTIONS._MessageBox("Hay más de cuatro tarifas en el resultado del listado. El report de este listado sólo muestra las cuatro primeras tarifas",
                                                        "Tarifas", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }

            return base._PrintPersonalize(tdtDataTableListado);

        }

        /// <summary>
        /// All three actions are refused when the current year is not the default one. The early
        /// return then also skips the base call. Dispatch is on the exact keys from
        /// _NavigateButtonsCheck, and the boolean results of the actions are not used here.
        /// </summary>
        public override void _NavigateChecks(string tcKeyNavigate, System.Data.DataRow[] trRowList) {

            if (_lcAny != _lcAnyPredet) {

                brinoria.functions.FUNCTIONS._MessageBox("Las opciones de modificación de precios estan solo disponibles en el ejercicio predeterminado (" + _lcAnyPredet + ") y Vd. está situado en el ejercicio " + _lcAny + "." + Environment.NewLine + Environment.NewLine +
                             "Debe situarse en el ejercicio predeterminado para poder realizar cambios de precios.", "Modificación de precios tarifas manuales",
                             MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return;

            }

            switch (tcKeyNavigate) {

                case "ModifMasivPvp":

                    modifMasivaPreciosEnResultados(trRowList);
                    break;

                case "ActPvpArt":

                    actualizacionPrecios(trRowList);
                    break;

                case "ImpEtiqPvpModif":

                    imprimirEtiquetas(trRowList);
                    break;

            }

            base._NavigateChecks(tcKeyNavigate, trRowList);

        }

        /// <summary>
        /// Ignores any incoming captions. Each price column is titled "*" plus the trimmed code.
        /// The currency symbol, or the abbreviation when the symbol is blank, is appended in
        /// parentheses when all currencies are shown or when the tariff's currency differs from the
        /// company's, e.g. "*03 ($)".
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) {

            tldTranslate = new Dictionary<string, string>();

            _dictColumnasEditables.Clear();

            int lnContadorPvp = 0;
            string lcColumPvpN = "";
            string lcCabeceraPvp = "";
            string lcDivisa;

            foreach (DataRow loTarifas in _ldtTarifas.Rows) {

                lnContadorPvp++;
                lcColumPvpN = "pvp_" + lnContadorPvp.ToString().Trim().PadLeft(2, '0');
                lcCabeceraPvp = "*" + Convert.ToString(loTarifas["codigo"]).Trim();

                List<object> llstTarifa;
                // Depends on the maps built at the end of _DataTable; an unmapped column would
                // leave the list null and fail on the next line.
                _dicTrColPvpTarifa.TryGetValue(lcColumPvpN, out llstTarifa);
                lcDivisa = !string.IsNullOrWhiteSpace(Convert.ToString(llstTarifa[3])) ? Convert.ToString(llstTarifa[3]) : Convert.ToString(llstTarifa[4]);

                if (_DivisaConfig._DivisaTodas) {
                    lcCabeceraPvp += " (" + lcDivisa + ")";
                } else if ((Convert.ToString(llstTarifa[1])) != _cMonedaEmpresa) {
                    lcCabeceraPvp += " (" + lcDivisa + ")";
                }


                tldTranslate.Add(lcColumPvpN, lcCabeceraPvp);

                // Columns become editable only in the default fiscal year, which matches the check
                // in _NavigateChecks.
                if (_lcAny == _lcAnyPredet) {
                    _dictColumnasEditables.Add(lcColumPvpN, lcCabeceraPvp);
                }

            }

            base._SetColumnCaptions(tldTranslate);

        }

        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null) {

            // baja is always hidden whatever the caller passes; it is still needed in the data for
            // the row colouring.
            base._SetVisibilityColumns(new List<string>() { "baja" });

        }

        public override brinoria.interficies.IEvaluadorCelda _GetEvaluadorCeldaPersonalizado() {

            List<string> ltColumnasPersonalizar = new List<string>();

            foreach (KeyValuePair<string, List<object>> item in _dicTrColPvpTarifa) {
                ltColumnasPersonalizar.Add(Convert.ToString(item.Key));
            }

            // The evaluator receives the pvp_NN names and the full map, so it can reach each
            // column's tariff data by name.
            return new EvalCeldaPersModifPvpTarManu(this, ltColumnasPersonalizar, _dicTrColPvpTarifa);

        }

        /// <summary>
        /// Ignores the incoming widths: fixed widths for article, name and cost, and 90 for each
        /// price column, numbered as in the other overrides.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null) {

            Dictionary<string, int> ltColWidthTraslate = new Dictionary<string, int>() {
                { "articulo", 100 },
                { "nombre", 400 },
                { "coste", 90 }
            };

            int lnContadorPvp = 0;
            string lcColumPvpN = "";
            foreach (DataRow loDataRow in _ldtTarifas.Rows) {
                lnContadorPvp++;
                lcColumPvpN = "pvp_" + lnContadorPvp.ToString().Trim().PadLeft(2, '0');
                ltColWidthTraslate.Add(lcColumPvpN, 90);
            }

            base._SetColumnWidth(ltColWidthTraslate);
        }

        public override void _SetColumnMasks() {

            if (this._Resultados == null) return;

            // Every column whose name starts with pvp_ must have an entry in _dicTrColPvpTarifa,
            // because the mask is read from position [2] of that entry. It is attached both as the
            // .NET mask string and as the mask object.
            foreach (DataColumn loColumn in this._Resultados.Columns) {
                if (loColumn.ColumnName.ToString().Trim().Substring(0, 4) == "pvp_") {

                    string lcColumName = loColumn.ColumnName.ToString().Trim();
                    List<object> llstTarifa;
                    _dicTrColPvpTarifa.TryGetValue(lcColumName, out llstTarifa);

                    loColumn.ExtendedProperties.Add("Mascara", ((brinoria.ewbase.ewMascara) llstTarifa[2])._Mascara_Net);
                    loColumn.ExtendedProperties.Add("_oMascara", (ewMascara) llstTarifa[2]);

                }
            }

            base._SetColumnMasks();

        }

        /// <summary>
        /// Runs the base defaults first, then limits both ends of the tariff range picker to manual
        /// tariffs. Both dictionaries are dereferenced, so neither may be null, and the options
        /// must contain ctModifPvpPendientes.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null) {

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtTarifaDesdeHasta")) {
                brinoria.txtbox.UserControls.txtTarifaDesdeHasta loTxtTarifaDesdeHasta = (brinoria.txtbox.UserControls.txtTarifaDesdeHasta) toControlsFiltros["txtTarifaDesdeHasta"];
                loTxtTarifaDesdeHasta._oFiltroDesde._Browser_Condicion = "tipocalc=0";
                loTxtTarifaDesdeHasta._oFiltroHasta._Browser_Condicion = "tipocalc=0";
            }

            // Eventos
            brinoria.objetos.UserControls.ctModifPvpPendientes loctModifPvpPendientes = (brinoria.objetos.UserControls.ctModifPvpPendientes) toControlsOpciones["ctModifPvpPendientes"];
            // Hooks the pending-changes selector so choosing a set narrows the tariff filter to
            // its tariff.
            loctModifPvpPendientes._SelectedIndexChanged_After += new brinoria.objetos.UserControls.ctModifPvpPendientes._SelectedIndexChanged_After_Handler(ewcbModifPvpPendi_SelectedIndexChanged_After);

        }

        public override void _Navigate(string tcKeyNavigate, System.Data.DataRow trRow) {

            // No row selected means nothing to open; a blank article code is also ignored.
            if (trRow == null) return;

            if (tcKeyNavigate == "Articulo") {

                string lcCodigoArticulo = Convert.ToString(trRow["articulo"]);
                if (!string.IsNullOrWhiteSpace(lcCodigoArticulo)) {
                    _Navegar(Listados.Pantalla.Articulo, new List<string>() { lcCodigoArticulo }, null);
                }

            }

        }

        /// <summary>
        /// Remembers the price shown when a pvp_ cell is entered, or 0 for a null value. Column
        /// names shorter than four characters would make Substring throw.
        /// </summary>
        public override void _EditColumnsCellEnter(object sender, ref EditColumnEventArgs editColum) {

            if (editColum._CampoColumna.ToLower().Trim().Substring(0, 4) == "pvp_") {
                if (editColum._OriginalValue != null) {
                    _nValorActualCelda = Convert.ToDecimal(editColum._OriginalValue);
                } else {
                    _nValorActualCelda = 0;
                }
            }

        }

        /// <summary>
        /// After the base validation, the typed value (0 when blank) is compared with the value
        /// captured on entry. When it differs on a tariff column with a bound row, the price is
        /// stored with selection on. Example: entered at 10.00, typed 12 stores 12, checks the row
        /// and registers the tariff.
        /// </summary>
        public override void _EditColumnsCellValidating(object sender, ref EditColumnEventArgs editColum) {

            base._EditColumnsCellValidating(sender, ref editColum);

            objetos.gridViewList loGridResultado = (objetos.gridViewList) sender;

            decimal lnValorAnterior = Convert.ToDecimal(_nValorActualCelda);
            decimal lnValorActual = 0.0M;

            if (editColum._FormattedValue != null && !string.IsNullOrWhiteSpace(Convert.ToString(editColum._FormattedValue))) {
                lnValorActual = Convert.ToDecimal(editColum._FormattedValue);
            }

            if (lnValorActual != lnValorAnterior) {

                List<object> lcValoresTarifa;
                if (!_dicTrColPvpTarifa.TryGetValue(editColum._CampoColumna, out lcValoresTarifa)) return;

                if (((DataRowView) loGridResultado.Rows[editColum._RowIndex].DataBoundItem) != null) {

                    // The cell is not painted because the grid already shows the typed value.
                    // _RowId addresses the result row and _RowIndex the grid row.
                    actualizarPrecioEnListado(loGridResultado, Convert.ToString(lcValoresTarifa[0]), editColum._RowId, editColum._CampoColumna, lnValorActual,
                                              true, editColum._RowIndex);

                }

            }

        }

        /// <summary>
        /// Called after a cell is reset to its initial value. It re-runs actualizarPrecioEnListado
        /// with the cell's current value, without painting or selecting, so the edit flag and
        /// unsaved list follow the restored price.
        /// </summary>
        public override void _EditColumnsReestablecerValorOriginal(object sender) {

            if (sender == null || !(sender is System.Windows.Forms.DataGridViewCell)) return;

            DataGridViewCell loColumna = (DataGridViewCell) sender;
            objetos.ewgrid loGrid = (objetos.ewgrid) loColumna.DataGridView;
            DataGridViewColumn loColumnaSelect = loColumna.OwningColumn;

            // Starts from characters 4 and 5 of the column name ("pvp_03" gives "03") and replaces
            // that with the real tariff code when the column is mapped, since the column number is
            // not the tariff code.
            string lcTarifa = loColumnaSelect.Name.Trim().Substring(4, 2);
            List<object> llstTarifa;
            if (_dicTrColPvpTarifa.TryGetValue(loColumnaSelect.Name.Trim(), out llstTarifa)) lcTarifa = Convert.ToString(llstTarifa[0]);
            // The bound row's _ids50 gives the result row to update, independent of the grid's
            // display order.
            int lnIds50 = Convert.ToInt32(((DataRowView) loGrid.Rows[loColumna.RowIndex].DataBoundItem)["_ids50"]);

            actualizarPrecioEnListado(loGrid, lcTarifa, lnIds50, loColumnaSelect.Name, Convert.ToDecimal(loColumna.Value), false, loColumna.RowIndex);

        }

    }
}
