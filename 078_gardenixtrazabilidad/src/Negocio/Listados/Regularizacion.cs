/*
 * Builds a listing of lots to be regularized to zero. The lot inventory is read with the article,
 * brand, family, talla and color filters, then narrowed to the anomalies ticked in the option
 * checkboxes: negative units or weight, weight without units, units without weight, or lots
 * expired by a chosen date. Each row gets its warehouse name, and lots in purchase or sale
 * deposits are either flagged or dropped. The user then picks rows and opens frmRegularizacion on
 * them. _SetDefaultValues must run before _DataTable and _SetColumnCaptions, because it captures
 * the form's option controls into the checkbox fields and builds _cDef. When the results form is
 * shown, its grid handlers stop deposit rows and rows without a warehouse from being selected.
 */
using Microsoft.SqlServer.Server;
using gardenix.trazabilidad.Visual.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.lote.Clases;
using brinoria.objetos;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.trazabilidad.Negocio.Listados
{
    public class Regularizacion : brinoria.listados.Clases.Listados
    {
        private bool _lMarcarDesmarcarDetalle = true;
        private string lcEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Lot configuration: _Definicion gives the user-facing term for a lot, and _Sin_Caducidad
        /// decides whether the expiry options are shown.
        /// </summary>
        private LotesConfig _oLotesConfig = (LotesConfig)brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesconfig");
        /// <summary>
        /// When true, weight-related options are shown and _DataTable prunes rows by weight; when
        /// false, all three weight checkboxes are hidden.
        /// </summary>
        private bool _lTrabajaConPeso = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Peso"));
        /// <summary>
        /// Deposit support flag; both hiding the deposit checkbox and the flag-instead-of-delete
        /// branch in _DataTable depend on it.
        /// </summary>
        private bool _lDepositos = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_depositos"));
        private bool _lTallaColor = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// Lot term with its first letter upper-cased and the rest lower-cased, built in
        /// _SetDefaultValues and used as the caption of the lote column.
        /// </summary>
        private string _cDef = string.Empty;

        /// <summary>
        /// Until _SetDefaultValues replaces these placeholders with the form's own controls, they
        /// are fresh unticked boxes, so _DataTable would see no anomaly selected.
        /// </summary>
        private ewcheckbox loChUnidadesNegativo = new ewcheckbox();
        private ewcheckbox loChUnidades0Peso = new ewcheckbox();
        private ewcheckbox loChLotesCaducados = new ewcheckbox();
        private ewcheckbox loChPesoNegativo = new ewcheckbox();
        private ewcheckbox loChPeso0Unidades = new ewcheckbox();
        private ewcheckbox loChLotesDepositos = new ewcheckbox();
        /// <summary>
        /// Expiry cutoff: lots whose caducidad is on or before this date count as expired. It is
        /// replaced by the form's control in _SetDefaultValues, _RefreshScreen and the checkbox
        /// handler.
        /// </summary>
        private ewdate loFechaCaducidad = new ewdate();


        public Regularizacion()
        {

        }
        #region Visual (Interfaz para informes)
        /// <summary>
        /// Besides the column list, each read rebuilds _dicDefEntidades so that the articulo column
        /// is tied to the CODIGO field of the GESTION ARTICULO table, with _Empresa set to false.
        /// AddColumnsResult creates the same eleven names in the same order.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                return new List<string>()
                {
                    "almacen"
                    ,
                   "nombre_almacen"
                    ,
                   "articulo"
                    ,
                   "nombre_articulo"
                    ,
                   "talla"
                    ,
                   "color"
                    ,
                   "lote"
                    ,
                   "caducidad"
                    ,
                   "unidades"
                    ,
                   "peso",
                   "deposito"
                };
            }
        }

        public override string _ReportFile
        {
            get { return "list_regularizacion.report"; }
        }


        /// <summary>
        /// toControlsOpciones must be passed in despite its null default. The four unit and weight
        /// keys and the deposit key are read without ContainsKey, so each must be present. Example:
        /// _Definicion "LOTE" gives "L" + "ote" = "Lote". An empty _Definicion makes First() throw.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            _cDef = _oLotesConfig._Definicion.First().ToString().ToUpper() + _oLotesConfig._Definicion.Substring(1).ToLower().Trim();
            // The expiry checkbox is optional. The date control is only fetched here when lots
            // have no expiry, and then only to hide it.
            if (toControlsOpciones.ContainsKey("chLotescaducadosafec"))
            {
                loChLotesCaducados = (ewcheckbox)toControlsOpciones["chLotescaducadosafec"];
                if (Convert.ToBoolean(_oLotesConfig._Sin_Caducidad))
                {
                    loChLotesCaducados.Visible = false;
                    loFechaCaducidad = (ewdate)toControlsOpciones["ewdatefecha"];
                    loFechaCaducidad.Visible = false;
                }
            }
            loChUnidadesNegativo = (ewcheckbox)toControlsOpciones["chUnidadesennegativo"];
            loChUnidades0Peso = (ewcheckbox)toControlsOpciones["chUnidadesa0conpeso"];
            loChPesoNegativo = (ewcheckbox)toControlsOpciones["chPesoennegativo"];
            loChPeso0Unidades = (ewcheckbox)toControlsOpciones["chPesoa0conunidades"];
            // Only the weight options are hidden; "units in negative" stays visible even without
            // weight tracking.
            if (!_lTrabajaConPeso)
            {
                loChUnidades0Peso.Visible = false;
                loChPesoNegativo.Visible = false;
                loChPeso0Unidades.Visible = false;
            }
            loChLotesDepositos = (ewcheckbox)toControlsOpciones["chIncluirlotesendepo"];
            if (!_lDepositos)
            {
                loChLotesDepositos.Visible = false;
            }

        }

        /// <summary>
        /// Each call adds another CheckedChanged subscription. The handler only copies Checked into
        /// Enabled, so repeated subscriptions give the same end state. The date starts enabled only
        /// if the expiry box is already ticked.
        /// </summary>
        public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("ewdatefecha"))
            {
                loFechaCaducidad = (ewdate)toControlsOpciones["ewdatefecha"];
                loFechaCaducidad.Width = 110;
                loFechaCaducidad.Enabled = loChLotesCaducados.Checked;
                loChLotesCaducados.CheckedChanged += loChLotesCaducados_CheckedChanged;
            }
        }

        /// <summary>
        /// _cDef must be non-empty here, since First() is called on it. Normalising it again
        /// returns the same value already built in _SetDefaultValues.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ltlTranslate = new Dictionary<string, string>()
            {
                { "nombre_almacen", "Nombre almacén" },
                { "nombre_articulo", "Nombre artículo" },
                { "lote", _cDef }
            };
            _AddFilterReport("DefLote", _cDef.First().ToString().ToUpper() + _cDef.Substring(1).ToLower().Trim(), FilterReportBase.TypeFilter.Especial);
            base._SetColumnCaptions(ltlTranslate);
        }

        /// <summary>
        /// Only these six columns get an explicit width; the others are left to the base class.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ltlTranslate = new Dictionary<string, int>();
            ltlTranslate.Add("nombre_almacen", 250);
            ltlTranslate.Add("nombre_articulo", 250);
            ltlTranslate.Add("lote", 250);
            ltlTranslate.Add("caducidad", 100);
            ltlTranslate.Add("unidades", 100);
            ltlTranslate.Add("peso", 100);
            base._SetColumnWidth(ltlTranslate);
        }

        /// <summary>
        /// The keys "Articulo" and "Lotes" are the values _Navigate switches on; the values are the
        /// button labels.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    {"Articulo","Ver artículo"},
                    {"Lotes","Ver información de lotes"}
                };
            }
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// The key "Regularizar" is the value _NavigateChecks switches on.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    {"Regularizar","Regularizar a 0"}
                };
            }
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// A null row or a blank article code does nothing. Trailing spaces are trimmed from both
        /// codes before they are passed to the target screen.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            string tcArticulo = Convert.ToString(trRow["articulo"]).TrimEnd();
            string lcAlmacen = Convert.ToString(trRow["almacen"]).TrimEnd();

            switch (tcKeyNavigate)
            {
                case "Articulo":
                    if (!string.IsNullOrWhiteSpace(tcArticulo))
                    {
                        base._Navegar(Pantalla.Articulo, new List<string>() { tcArticulo }, null);
                    }
                    break;
                case "Lotes":
                    if (!string.IsNullOrWhiteSpace(tcArticulo))
                    {
                        // The lots screen receives the article and then the warehouse, in that
                        // order.
                        base._Navegar(Pantalla.FrmLotesArticulo, new List<string>() { tcArticulo, lcAlmacen }, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Refuses the whole selection if even one row is in a deposit or has an empty warehouse.
        /// The rows are copied into a DataTable so that these checks can use Select expressions.
        /// </summary>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            if (_ResultadoOriginal.Rows.Count == 0 || trRowList.Length == 0)
            {
                return;
            }
            DataTable ldtLotesSelec = new DataTable();
            ldtLotesSelec = trRowList.CopyToDataTable();
            if (ldtLotesSelec.Select(" deposito = true").Count() > 0)
            {
                FUNCTIONS._MessageBox("No se pueden regularizar lotes incluidos en un depósito de compra o venta.", "Listado de regularización", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (ldtLotesSelec.Select($" almacen = ''").Count() > 0)
            {
                FUNCTIONS._MessageBox("No se pueden regularizar lotes sin asignación de almacén.", "Listado de regularización", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            switch (tcKeyNavigate)
            {
                case "Regularizar":
                    if (trRowList.Length == 0)
                    {
                        return;
                    }
                    else
                    {
                        // The form works on the selected rows themselves, not on the copy made
                        // above. Only an OK result triggers the completion message and the refresh
                        // of the results form.
                        frmRegularizacion frmRegularizacion = new frmRegularizacion(trRowList);
                        if (frmRegularizacion.ShowDialog() == DialogResult.OK)
                        {
                            FUNCTIONS._MessageBox("Proceso finalizado.", "Listado de regularización", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            _FormListadoResultados._ImprimirExportarRefreshListado();
                        }

                    }
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Rows matching the expression "[deposito] = true" are drawn with red text on a white
        /// background; these are the lots kept only when deposits are included.
        /// </summary>
        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            get
            {
                return new Dictionary<string, Dictionary<string, object>>()
                {
                    { "[deposito] = true",new Dictionary<string, object>() {{"forecolor",Color.Red},
                        { "backcolor",  Color.White} }
                    }
                };
            }
            set => base.AnalisisResultados = value;
        }

        /// <summary>
        /// Every assignment of a non-null form adds a Shown subscription. That handler configures
        /// the grid once the results are on screen.
        /// </summary>
        public override FormListadoResultados _FormListadoResultados { get => base._FormListadoResultados; set
            {
                base._FormListadoResultados = value;
                if (_FormListadoResultados != null)
                {
                    this._FormListadoResultados.Shown += _FormListadoResultados_Shown;
                }
            }
        }

        /// <summary>
        /// The argument is ignored: only the deposito column is hidden. It stays in the data
        /// because the grid handlers and the Select checks read it.
        /// </summary>
        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            base._SetVisibilityColumns(new List<string>() { "deposito" });
        }
        #endregion

        #region Datos
        /// <summary>
        /// Steps in order: fetch lot inventory, prune by weight, build the anomaly and
        /// warehouse/lot row filter, read deposit lots, add the warehouse name and deposito
        /// columns, flag or delete deposit rows, then apply the row filter and sort.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtInformacion = new DataTable();
            DataTable ldtLotes = new DataTable();
            DataTable ldtLotesDepo = new DataTable();
            DataTable ldtLotesVenta = new DataTable();
            DataTable ldtLotCompraVenta = new DataTable();

            // SQL conditions for the inventory query, using aliases lt for the lot table and a for
            // the article table. a.BAJA = 0 and a.STOCK = 0 are always appended.
            string lcFiltro = string.Empty +
                base._Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "lt", "articulo") +
                base._Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca") +
                base._Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia") +
                base._Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia") +
                base._Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "lt", "talla") +
                base._Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "lt", "color") +
                " AND a.BAJA = 0 AND a.STOCK = 0 ";

            Lote loLotes = new Lote();
            // Lot dates are limited to the global period from wd_periodoini to wd_periodofin.
            loLotes._FiltroFechaInicial = $" AND lt.fecha >= {DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")), 0, ' ', false)}";
            loLotes._FiltroFechaFinal = $" AND lt.fecha <= {DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")), 0, ' ', false)}";

            DataTable ldtArtPeso = new DataTable();
            // Every article with its PESO, read once and used below to decide which zero-weight
            // lot rows to drop.
            DB.SQLExec($"SELECT codigo, nombre, peso  FROM {DB.SQLDatabase("GESTION", "ARTICULO")}", ref ldtArtPeso);

            // With no anomaly box ticked, the inventory of lots with positive stock is used. Rows that look
            // incomplete for weight-tracked stock are then dropped, so the plain listing shows no
            // weight-only or weightless leftovers.
            if (!loChUnidades0Peso.Checked && !loChPeso0Unidades.Checked && !loChUnidadesNegativo.Checked && !loChPesoNegativo.Checked && !loChLotesCaducados.Checked)
            {
                ldtLotes = loLotes._Inventa_Lotes(lcFiltro, Lote.InventaLotesTipo._Positivo);
                if (_lTrabajaConPeso && ldtLotes != null && ldtLotes.Rows.Count > 0)
                {
                    // Select returns an array, so rows can be deleted while looping. Delete only
                    // marks a row, and later Select calls skip rows marked deleted.
                    foreach (DataRow ldrSelec in ldtLotes.Select("UNIDADES = 0 AND PESO <> 0"))
                    {
                        ldrSelec.Delete();
                    }
                }
                if (_lTrabajaConPeso && ldtLotes != null && ldtLotes.Rows.Count > 0)
                { 
                    if (ldtArtPeso != null && ldtArtPeso.Rows.Count > 0)
                    {
                        // Example: a lot row of article A1 with PESO 0 is deleted when the
                        // ARTICULO row for A1 has a PESO that compares unequal to ''.
                        foreach (DataRow ldrSelec in ldtLotes.Select("PESO = 0"))
                        {
                            if (ldtArtPeso.Select($"CODIGO = {DB.SQLString(ldrSelec["articulo"], 0, ' ', false)} AND PESO <> ''").Count() > 0)
                            {
                                ldrSelec.Delete();
                            }

                        }
                    }
                }
            }
            else
            {
                // Any ticked anomaly box switches to the inventory of every lot instead of the
                // positive one.
                ldtLotes = loLotes._Inventa_Lotes(lcFiltro, brinoria.lote.Clases.Lote.InventaLotesTipo._Todos);
                // Runs only with weight tracking on and "weight at 0 with units" ticked.
                // Zero-weight lots whose article PESO equals '' are dropped.
                if (_lTrabajaConPeso && loChPeso0Unidades.Checked && ldtLotes != null && ldtLotes.Rows.Count > 0)
                {
                    if (ldtArtPeso != null && ldtArtPeso.Rows.Count > 0)
                    {
                        foreach (DataRow ldrSelec in ldtLotes.Select("PESO = 0"))
                        {
                            if (ldtArtPeso.Select($"CODIGO = {DB.SQLString(ldrSelec["articulo"], 0, ' ', false)} AND PESO = ''").Count() > 0)
                            {
                                // With the expiry box also ticked, only rows expiring after the
                                // cutoff are dropped. Example: with cutoff 10th, a lot expiring on
                                // the 12th is deleted, while one expiring on the 8th or with no
                                // caducidad is kept.
                                if (loChLotesCaducados.Checked)
                                {
                                    if (ldrSelec["caducidad"] != DBNull.Value)
                                    {
                                        if (Convert.ToDateTime(ldrSelec["caducidad"]) > loFechaCaducidad.Value.Date)
                                        {
                                            ldrSelec.Delete();
                                        }
                                    }
                                }
                                else
                                {
                                    ldrSelec.Delete();
                                }
                            }

                        }
                    }
                }
            }

            // Ticked boxes are ORed inside one pair of parentheses. Example: negative units and
            // negative weight give "  ((unidades < 0 ) OR (peso < 0 )) " once the closing ") " is
            // added below.
            string lcFilterResultado = string.Empty;
            if (loChUnidades0Peso.Checked)
            {
                lcFilterResultado += $"{(string.IsNullOrEmpty(lcFilterResultado) ? "  (" : " OR ")}(peso <> 0 AND unidades = 0 )";
            }
            if (loChPeso0Unidades.Checked)
            {
                lcFilterResultado += $"{(string.IsNullOrEmpty(lcFilterResultado) ? "  (" : " OR ")}(peso = 0 AND unidades <> 0 )";
            }
            if (loChUnidadesNegativo.Checked)
            {
                lcFilterResultado += $"{(string.IsNullOrEmpty(lcFilterResultado) ? "  (" : " OR ")}(unidades < 0 )";
            }
            if (loChPesoNegativo.Checked)
            {
                lcFilterResultado += $"{(string.IsNullOrEmpty(lcFilterResultado) ? "  (" : " OR ")}(peso < 0 )";
            }
            if (loChLotesCaducados.Checked)
            {
                // The cutoff is turned into text with ToShortDateString before being quoted into
                // the filter expression. Only lots that still have units can count as expired.
                lcFilterResultado += $"{(string.IsNullOrEmpty(lcFilterResultado) ? " (" : " OR ")}" +
                    $"(caducidad <= {DB.SQLString(loFechaCaducidad.Value.ToShortDateString(), 0, ' ', false)} AND unidades <> 0 )";
            }
            lcFilterResultado = string.IsNullOrEmpty(lcFilterResultado) ? "" : $"{lcFilterResultado}) ";

            // The And-operator form of the warehouse filter is used when no anomaly condition
            // exists yet; otherwise the default form is used.
            string lcFilter = string.Empty;
            if (string.IsNullOrEmpty(lcFilterResultado))
            {
                lcFilter += base._Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "", "almacen", _Operador_Condicional.And);
            }
            else
            {
                lcFilter += base._Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "", "almacen");
            }
            lcFilterResultado += lcFilter;

            string lcFilter2 = string.Empty;
            // The same choice is made for the lot filter. The test now sees the warehouse filter
            // too, so a warehouse filter alone is enough to pick the default form.
            if (string.IsNullOrEmpty(lcFilterResultado))
            {
                lcFilter2 += base._Filtro_String(_Filtros, _Tipo_Filtro_String.Lote, "", "lote", _Operador_Condicional.And);
            }
            else
            {
                lcFilter2 += base._Filtro_String(_Filtros, _Tipo_Filtro_String.Lote, "", "lote");
            }
            lcFilterResultado += lcFilter2;

            // Deposit lots from LTDEPCO and LTDEPVE are merged into ldtLotesDepo. Only their five
            // key columns are used later.
            ldtLotesDepo = Consultar_Depositos("LTDEPCO");
            ldtLotesVenta = Consultar_Depositos("LTDEPVE");

            DBfunctions.SQLUnionDatatable(ref ldtLotesDepo, ldtLotesVenta);
            ldtLotCompraVenta = ldtLotesDepo;

            ldtInformacion = ldtLotes;
            // Enrichment needs the deposit table and at least one lot row. The two columns are
            // added only if the inventory did not already supply them.
            if (ldtLotCompraVenta!= null && ldtInformacion != null && ldtInformacion.Rows.Count >0)
            {
                DataTable ldtAlmacenes = new DataTable();
                ldtAlmacenes = Consultar_Almacenes();

                if (!ldtInformacion.Columns.Contains("nombre_almacen"))
                {
                    ldtInformacion.Columns.Add("nombre_almacen", typeof(string)).DefaultValue = string.Empty;
                }
                if (!ldtInformacion.Columns.Contains("deposito"))
                {
                    ldtInformacion.Columns.Add("deposito", typeof(bool)).DefaultValue = false;
                }

                if (ldtAlmacenes != null && ldtAlmacenes != null && ldtAlmacenes.Rows.Count  > 0)
                {
                    Asignar_NombreAlmacen(ref ldtInformacion, ldtAlmacenes);
                }
                // Deposit lots appear only when deposits are enabled and the box is ticked, and
                // then they are flagged. In every other case, matching rows are removed.
                if (_lDepositos && loChLotesDepositos.Checked)
                {
                    RegistrosDepositos(ref ldtInformacion, ldtLotCompraVenta, true);
                }
                else
                { 
                    RegistrosDepositos(ref ldtInformacion, ldtLotCompraVenta);
                }
            }
            
            if (ldtInformacion != null && ldtInformacion.Rows.Count > 0)
            {
                // Without a row filter, the table is returned as it stands and unsorted. With one,
                // the matching rows are ordered by the plain concatenation of almacen, articulo,
                // talla, color and lote, and Field<string> needs those columns to hold strings.
                if (!string.IsNullOrWhiteSpace(lcFilterResultado))
                    ldtInformacion = ldtInformacion.Select(lcFilterResultado).ToList().OrderBy(x => x.Field<string>("almacen") + x.Field<string>("articulo") + x.Field<string>("talla") + x.Field<string>("color") + x.Field<string>("lote")).__CopyToDataTable();
            }
            // A table with no columns at all gets the listing's eleven columns, so the grid still
            // shows its layout.
            if (ldtInformacion.Rows.Count == 0 && ldtInformacion.Columns.Count == 0)
            {
                AddColumnsResult(ldtInformacion);
            }
            return ldtInformacion;
        }
        /// <summary>
        /// Locks the selection cell of every row that is in a deposit or has an empty warehouse;
        /// because &amp;&amp; binds tighter than ||, either condition alone is enough. The running
        /// counter assumes grid row i shows data row i. The grid is then made read-only with
        /// fill-sized columns, and the selection handlers are attached.
        /// </summary>
        private void _FormListadoResultados_Shown(object sender, EventArgs e)
        {
            var grid1 = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            if (grid1 != null)
            {
                int liConta = 0;
                foreach (DataRow ldr in ((DataTable)grid1.DataSource).Rows)
                {
                    if (ldr["deposito"] != DBNull.Value && Convert.ToBoolean(ldr["deposito"]) || string.IsNullOrEmpty(Convert.ToString(ldr["almacen"])))
                    {
                        grid1.Rows[liConta].Cells["CheckSelec"].ReadOnly = true;
                    }
                    liConta++;
                }
            }
            grid1.ColumnHeaderMouseClick += logrid_ColumnHeaderMouseClick;
            grid1._Event_ToggleSeleccionCheck += logrid__Event_ToggleSeleccionCheck;
            grid1.Click += logrid_Click;
            grid1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid1.ReadOnly = true;
        }
        /// <summary>
        /// Columns are added untyped, which makes them string columns, with the same names and
        /// order as _ReportColumns.
        /// </summary>
        private void AddColumnsResult(DataTable dtResult)
        {
            dtResult.Columns.Add("almacen");
            dtResult.Columns.Add("nombre_almacen");
            dtResult.Columns.Add("articulo");
            dtResult.Columns.Add("nombre_articulo");
            dtResult.Columns.Add("talla");
            dtResult.Columns.Add("color");
            dtResult.Columns.Add("lote");
            dtResult.Columns.Add("caducidad");
            dtResult.Columns.Add("unidades");
            dtResult.Columns.Add("peso");
            dtResult.Columns.Add("deposito");
        }
        /// <summary>
        /// Matches each deposit row to result rows by the five-part key almacen, articulo, talla,
        /// color and lote. Matches are flagged when deposito is true, or marked deleted otherwise.
        /// Null key values become empty strings through ToString.
        /// </summary>
        private void RegistrosDepositos (ref DataTable dtResult, DataTable dtDepositos, bool deposito = false)
        {
            foreach(DataRow ldr in dtDepositos.Rows)
            {
                foreach (DataRow dr2 in dtResult.Select( $" almacen = {DB.SQLString(ldr["almacen"].ToString(), 0, ' ', false)} and articulo = {DB.SQLString(ldr["articulo"].ToString(), 0, ' ', false)} and talla = {DB.SQLString(ldr["talla"].ToString(), 0, ' ', false)} and color = {DB.SQLString(ldr["color"].ToString(), 0, ' ', false)} and lote = {DB.SQLString(ldr["lote"].ToString(), 0, ' ', false)}"))
                {
                    if (deposito)
                        dr2["deposito"] = true;
                    else
                        dr2.Delete();
                }
            }
        }
        /// <summary>
        /// Sums units and weight per lot key and warehouse for the companies selected by
        /// _Consolida, and only for records with TRASPAS = 0.
        /// </summary>
        private DataTable Consultar_Depositos(string tabla)
        {
            DataTable dt = new DataTable();
            DB.SQLExec($" SELECT articulo, talla, color, lote, almacen, SUM(unidades) as unidades, SUM(peso) as peso " +
                $" FROM {DB.SQLDatabase("LOTES", tabla)}" +
                $" WHERE {EW_GLOBAL._Consolida("Empresa", false, false, "")}" +
                $" AND TRASPAS = 0 " +
                $" GROUP BY articulo, talla, color, lote, almacen", ref dt);

            return dt;
        }
        /// <summary>
        /// Every warehouse code with its name, used only to fill nombre_almacen.
        /// </summary>
        private DataTable Consultar_Almacenes ()
        {
            DataTable dt = new DataTable();
            DB.SQLExec($"Select codigo, nombre " +
                $"From {DB.SQLDatabase("GESTION", "ALMACEN")}", ref dt);
            return dt;
        }
        /// <summary>
        /// The first row of each warehouse with an empty name triggers one lookup, and the name is
        /// copied to every row of that warehouse, so later rows are skipped. An unknown code leaves
        /// the name empty.
        /// </summary>
        private void Asignar_NombreAlmacen(ref DataTable dtResult, DataTable dtAlmacenes)
        {
            foreach (DataRow dr in dtResult.Rows)
            {
                if(string.IsNullOrEmpty(dr["nombre_almacen"].ToString()))
                {
                    string lcNombreAlmacen = string.Empty;
                    DataRow[] dr2 = dtAlmacenes.Select($"codigo = {DB.SQLString(dr["almacen"], 0, ' ', false)}");
                    if(dr2 != null && dr2.Count() > 0)
                    {
                        lcNombreAlmacen = dr2[0]["nombre"].ToString();
                    }
                    foreach (DataRow ldr in dtResult.Select($"almacen = {DB.SQLString(dr["almacen"], 0, ' ', false)}"))
                    {
                        ldr["nombre_almacen"] = lcNombreAlmacen;
                    }
                }
            }
        }
        /// <summary>
        /// Sets _Error_Message and returns false when the company is not flagged as normal
        /// (wl_normal), which is how consolidated companies are refused.
        /// </summary>
        private bool ComprobacionesPrevias()
        {
            if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_normal")))
            {
                _Error_Message = "Operación no válida para empresas consolidadas.";
                return false;
            }
            return true;
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Fetches the date control again from the current option controls, so the enabled state
        /// always follows the box that raised the event.
        /// </summary>
        private void loChLotesCaducados_CheckedChanged(object sender, EventArgs e)
        {
            ewcheckbox loChckbox = (ewcheckbox)sender;
            Dictionary<string, object> ltlControles = _ObtenerControlesOpciones();
            if (ltlControles.ContainsKey("ewdatefecha"))
            {
                loFechaCaducidad = (ewdate)ltlControles["ewdatefecha"];
                loFechaCaducidad.Enabled = loChckbox.Checked;
            }
        }
        /// <summary>
        /// After a select-all toggle, unticks deposit rows in both the grid and _ResultadoOriginal.
        /// This assumes grid row i is row i of _ResultadoOriginal and that the check column has the
        /// same index in both.
        /// </summary>
        private void logrid__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            var grid1 = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            var liColCheck = grid1.Columns["CheckSelec"].Index;
            for (int i = 0; i < grid1.Rows.Count; i++)
            {
                if (grid1.Rows[i].Cells["deposito"].Value != DBNull.Value && Convert.ToBoolean(grid1.Rows[i].Cells["deposito"].Value))
                {
                    grid1.Rows[i].Cells["CheckSelec"].Value = false;
                    _ResultadoOriginal.Rows[i][liColCheck] = false;
                }
            }
            _lMarcarDesmarcarDetalle = !_lMarcarDesmarcarDetalle;
        }
        /// <summary>
        /// Any header click reruns the untick pass, so sorting or clicking a header cannot leave
        /// deposit rows selected.
        /// </summary>
        private void logrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var grid1 = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            var liColCheck = grid1.Columns["CheckSelec"].Index;

            logrid__Event_ToggleSeleccionCheck(false);
        }
        /// <summary>
        /// Column 0 is taken to be the selection column. Clicking it on a deposit row warns the
        /// user and moves the current cell to the next column of the first row. A row with no
        /// warehouse only gets a warning.
        /// </summary>
        private void logrid_Click(object sender, EventArgs e)
        {
            var grid1 = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            if (grid1 == null || grid1.CurrentRow == null || grid1.CurrentCell == null)
            {
                return;
            }
            int fil = grid1.CurrentRow.Index;
            int col = grid1.CurrentCell.ColumnIndex;
            if (col == 0 && grid1.Rows[fil].Cells["deposito"].Value != DBNull.Value && Convert.ToBoolean(grid1.Rows[fil].Cells["deposito"].Value))
            {
                FUNCTIONS._MessageBox("No se pueden regularizar lotes incluidos en un depósito de compra o venta.", "Listado de regularización", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                grid1.CurrentCell = grid1.Rows[0].Cells[col + 1];
                grid1.Refresh();
                return;
            }
            if (string.IsNullOrEmpty(Convert.ToString(grid1.Rows[fil].Cells["almacen"].Value)))
            {
                FUNCTIONS._MessageBox("No se pueden regularizar lotes sin asignación de almacén.", "Listado de regularización", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
        }
        #endregion

    }
}
