/*
 * Shows one customer's past sales lines for a date range and a fiscal year (or all years), totals
 * their amount and lets the user tick lines to copy into the calling document, either as a normal
 * capture or as a return. When the form is shown, Init lays out the grids, fills the year combo,
 * sets the dates and loads data through _Refrescar_Datos. That method runs the
 * UltimasVentasCliente listing, fills the grids and sets the print button's filters. Clicking or
 * pressing Enter on the selection column ticks rows, and whole kit trees tick together. The
 * Capturar and Devolución buttons validate the ticked rows, load each row's source document, find
 * the matching document line and collect it in _Lineas before closing the form.
 */
using brinoria.articulo;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.listados.Listados;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docventatpv.Forms
{
    /// <summary>
    /// After a capture the matched lines are left in _Lineas and, for a return, _Devolucion is set;
    /// the form then closes itself by clicking btSalir1.
    /// </summary>
    public class frmUltimasVentasCliente : FormSalirClienteArticulo
    {

        #region <Constructor>

        /// <summary>
        /// Constructor
        /// </summary>
        public frmUltimasVentasCliente()
        {
            InitializeComponent();
            // The shortcut and favourites options and currency switching are turned off for this
            // form; the screen key "LIST_ART" is passed to the base form unchanged.
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _Pantalla = "LIST_ART";
            _PermitirCambioDivisa = false;
        }

        #endregion

        #region <Parametros>

        /// <summary>
        /// Backing flag read by ReorderButtonsPie; the public setter repositions the footer
        /// controls each time it changes.
        /// </summary>
        private bool showDevolucionButton = true;
        public bool _ShowDevolucionButton
        {
            get { return showDevolucionButton; }
            set
            {
                showDevolucionButton = value;
                ReorderButtonsPie();
            }
        }

        /// <summary>
        /// Same pattern as the return button: the setter stores the flag and immediately recomputes
        /// the footer positions.
        /// </summary>
        private bool showCapturarButton = true;
        public bool _ShowCapturarButton
        {
            get { return showCapturarButton; }
            set
            {
                showCapturarButton = value;
                ReorderButtonsPie();
            }
        }

        /// <summary>
        /// Target document, read only in Init: its _Solo_Lectura flag disables both capture buttons
        /// and its _TipoDocumento hides the return button for deposit documents. Null skips both
        /// checks.
        /// </summary>
        public dynamic _Documento;
        /// <summary>
        /// Set to true only when a return capture matched at least one line; a normal capture never
        /// changes it.
        /// </summary>
        public bool _Devolucion = false;
        /// <summary>
        /// Scratch slot for the document line found for the current row; it is cleared after being
        /// added to _Lineas.
        /// </summary>
        private dynamic _oLinea;
        /// <summary>
        /// Matched lines are appended here on each capture and never removed by this form.
        /// </summary>
        public List<object> _Lineas = new List<object>();
        /// <summary>
        /// Gets one loaded document per ticked row during a capture, including repeats of the same
        /// document; DisposeDocumentos disposes them and sets the list to null.
        /// </summary>
        private List<obveVanTPV> _lstDocs = new List<obveVanTPV>();

        /// <summary>
        /// Global flags read once when the form is built. _lColor enables the size and colour
        /// columns in line matching, and _lTorbetro switches to the ERP customer code and the
        /// grouping fields.
        /// </summary>
        private bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        private ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        private ewMascara _oMascaraCajas = new ewMascara("999,999");

        /// <summary>
        /// Customer and currency snapshots taken in Init; a capture compares them with the current
        /// filter values to detect that the user changed the customer or currency after opening.
        /// </summary>
        private string _cClienteDoc = string.Empty;
        private string _cDivisaDoc = string.Empty;

        private DataTable _ldtEjers = new DataTable();
        /// <summary>
        /// Name of the boolean tick column; capture code reads it with Field&lt;bool&gt;, so every
        /// row must hold a non-null bool there.
        /// </summary>
        private string _cNomColSeleccionar = "sel";

        private bool visibleColumnaSeleccionar = true;

        public bool _VisibleColumnaSeleccionar
        {
            get { return visibleColumnaSeleccionar; }
            // The column is looked up by name because it only exists after a listing has been
            // bound; before that only the flag is stored.
            set
            {
                visibleColumnaSeleccionar = value;
                if (ewgridViewListDatos.Columns[_cNomColSeleccionar] != null)
                {
                    ewgridViewListDatos.Columns[_cNomColSeleccionar].Visible = visibleColumnaSeleccionar;
                }
            }
        }

        #endregion

        #region <Eventos>
        /// <summary>
        /// Base loading is followed by a refresh so the grid reflects the current filters.
        /// </summary>
        protected override void _Cargar_Datos()
        {
            base._Cargar_Datos();
            _Refrescar_Datos();
        }

        /// <summary>
        /// Init runs only after the base OnShown has finished, so it sees the customer and currency
        /// values set by the caller.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Init();
        }

        #endregion

        #region <Métodos>

        private void Init()
        {
            // The IVA display mode is set before any refresh, because the refresh passes it to the
            // listing and to line matching.
            txtSelIva1._lIvaIncluido = _ConfiguracionIvaIncluido();
            _cClienteDoc = _Cliente;
            _cDivisaDoc = _Divisa;
            _FiltrarArticulo = false;
            // The combo must be filled before a refresh, since _Refrescar_Datos returns early
            // while no year is selected.
            ConfigurarComboEjercicios();

            // The dates start from the global period. The combo handler that would overwrite them
            // is attached only after the initial selection, so it does not fire here.
            dtFechaDesde.Value = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            dtFechaHasta.Value = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            // The designer-built filter panels are moved into the base form's horizontal and
            // vertical filter containers.
            this._oFiltroHorizontal.Controls.Add(panelFiltrosHorizontales);
            this._oFiltroVertical.Controls.Add(panelFiltrosVerticales);
            this._oFiltroVertical.Dock = DockStyle.Fill;
            this._oTablePpal.Width = _CalcularAnchoControlCabecera();

            btRefrescar.Visible = true;

            // Both grids get the same position and size, the full width minus 41 pixels and the
            // height the base form reports as free; both are read-only.
            ewgridViewListDatos.Location = _CalcularLocationDatos();
            ewgridViewListDatos.Size = new Size(Width - 41, _CalcularAlturaDisponible());
            ewgridViewListDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridViewListDatos.ReadOnly = true;

            ewgridDatos.Location = _CalcularLocationDatos();
            ewgridDatos.Size = new Size(Width - 41, _CalcularAlturaDisponible());
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridDatos.ReadOnly = true;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridDatos.RowHeadersWidth = 24;
            ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToDeleteRows = false;

            txtImporte.ReadOnly = true;

            btRefrescar.Image = Resources.refresh;
            btRefrescar.ImageAlign = ContentAlignment.MiddleLeft;

            // Data is loaded at start only when a customer was supplied.
            if (!string.IsNullOrWhiteSpace(_Cliente))
            {
                _Refrescar_Datos();
            }

            if (_Documento != null)
            {
                // A read-only document disables both capture buttons.
                btDevolucion.Enabled = btCapturar.Enabled = !_Documento._Solo_Lectura;
                // Combining with the current visibility keeps the button hidden if
                // _ShowDevolucionButton already hid it.
                btDevolucion.Visible = btDevolucion.Visible && _Documento._TipoDocumento != eTipoDocumento.DepositoVenta;
            }

            // Grid events are wired only at run time, so the designer never runs the selection
            // logic.
            if (!DesignMode)
            {
                ewgridViewListDatos._AfterColumnReorder += EwgridViewListDatos__AfterColumnReorder;
                ewgridViewListDatos.CellClick += Evento_ewgridDetalle_CellClick;
                ewgridViewListDatos.KeyDown += EventoGrid_KeyDown;
            }

            // The selection column may not exist yet when no data has been loaded. The setter
            // applies the value only when the column is present.
            _VisibleColumnaSeleccionar = visibleColumnaSeleccionar;
        }

        /// <summary>
        /// After the user reorders columns the widths, read-only state and hidden kit-key column
        /// are applied again.
        /// </summary>
        private void EwgridViewListDatos__AfterColumnReorder()
        {
            ewgrid ewg = ewgridViewListDatos;
            ConfigurarColumnasEditables(ref ewg);
        }

        private void ConfigurarComboEjercicios()
        {
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI"), ref _ldtEjers);
            int i = 0;
            string[] ldtArr = new string[_ldtEjers.Rows.Count + 1];
            foreach (DataRow dr in _ldtEjers.Rows)
            {
                ldtArr[i] = dr["any"].ToString().Trim();
                i++;
            }
            ldtArr[i] = "TODOS";

            cmbEjercicios.DataSource = ldtArr;
            cmbEjercicios.SelectedItem = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            // Subscribed after the initial selection so that opening the form keeps the global
            // period dates.
            cmbEjercicios.SelectedIndexChanged += CmbEjercicios_SelectedIndexChanged;
        }

        /// <summary>
        /// Reloads the listing for the current customer, years and dates, then recomputes the
        /// total, reconfigures the grids and rebuilds the print filters.
        /// </summary>
        private void _Refrescar_Datos()
        {
            Dictionary<string, object> loColeccion = new Dictionary<string, object>(10);

            // With the Torbetro option on, the query and the report use the ERP-equivalent customer
            // code instead of the internal code.
            if (!string.IsNullOrWhiteSpace(_Cliente) && _lTorbetro)
            {
                // With the Torbetro option on, the ERP customer code is recomputed on each refresh
                // and used both in the query and in the report.
                _ClienteERP = new Cliente(_Cliente)._Codigo_Equivalente_ERP();
            }

            if (cmbEjercicios.SelectedValue == null)
            {
                return;
            }

            if (_lTorbetro)
            {
                loColeccion.Add("ClienteUnico", _ClienteERP);
            }
            else
            {
                loColeccion.Add("ClienteUnico", _Cliente);
            }

            string[] ejercicios;
            if (cmbEjercicios.SelectedValue.ToString().Trim() == "TODOS")
            {
                ejercicios = (string[])cmbEjercicios.DataSource;
                Array.Resize(ref ejercicios, ejercicios.Length - 1);
            }
            else
            {
                ejercicios = new[] { cmbEjercicios.SelectedValue.ToString().Trim() };
            }

            loColeccion.Add("FechaDesde", dtFechaDesde.Value);
            loColeccion.Add("FechaHasta", dtFechaHasta.Value);

            // A new listing object is built on each refresh and carries the IVA mode and the kit
            // field.
            _Listado = new UltimasVentasCliente()
            {
                _AplicarIVAIncluido = txtSelIva1._lIvaIncluido,
                IncluirCampoEscandallo = true
            };

            DataTable ldt = _Listado._Execute(loColeccion, null, ejercicios);

            // The total is left blank when a currency filter covers all currencies; otherwise it
            // is summed.
            if (_FiltrarDivisa && _Listado._DivisaConfig._DivisaTodas)
            {
                txtImporte.Text = "";
            }
            else
            {
                // A specific currency sums "divisa_importe" when that column exists and falls back
                // to "importe". Null cells count as zero, so 10.50, null and 4.25 give 14.75.
                // Field<Decimal> needs the column to be decimal.
                string lcCampo = _Listado._DivisaConfig._DivisaEspecifica ? "divisa_importe" : "importe";

                if (!ldt.Columns.Contains(lcCampo))
                {
                    lcCampo = "importe";
                }

                decimal lnImporte = ldt.AsEnumerable().Select(r => Convert.ToDecimal(r.IsNull(lcCampo) ? decimal.Zero : r.Field<Decimal>(lcCampo))).Sum();
                txtImporte.Text = lnImporte.ToString(_Listado._DivisaConfig._DivisaMascaraImporte);
            }

            // The order matters: bind the data, apply the currency settings to both grids, name
            // the columns, and only then set the column properties so they reach the newly created
            // columns.
            _GridDataSource = _Listado;

            _ConfigurarGridDivisa(_Listado, ref ewgridDatos);
            ewgrid ewg = ewgridViewListDatos;
            _ConfigurarGridDivisa(_Listado, ref ewg);
            _Nombre_Columnas(ref ewg);

            ewgridViewListDatos._Listado = _Listado;

            ConfigurarColumnasEditables(ref ewg);

            // The customer is loaded only to print its name next to the code in the report header.
            Cliente loCliente = new Cliente(_Cliente);
            loCliente._Load();

            //Reporte
            btImprimir1._FieldNameOnAutosizeForze = "definicion";
            btImprimir1._Filtros.Clear();
            btImprimir1._Filtros.Add("Ejercicio", CultureInfo.CurrentCulture.TextInfo.ToTitleCase(cmbEjercicios.SelectedValue.ToString().Trim().ToLower()));
            btImprimir1._Filtros.Add("FechaDesde", dtFechaDesde.Value.ToString("dd/MM/yyyy"));
            btImprimir1._Filtros.Add("FechaHasta", dtFechaHasta.Value.ToString("dd/MM/yyyy"));
            btImprimir1._Filtros.Add("Cliente", string.Format("{0} - {1}",
                _lTorbetro ? _ClienteERP : _Cliente, loCliente._Nombre));
            // The boxes column title switches to the grouping label only when both the Torbetro
            // and boxes options are on; both values are read again from globals here.
            btImprimir1._Filtros.Add("TituloCajas",
               Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº agrup." : "Cajas");
            btImprimir1._Filtros.Add("wc_TotalDocumento", txtImporte.Text);
            _SetFiltrosReportDivisa();

            // The printer gets a copy of the current view with the listing's hidden columns
            // removed, so later grid changes do not affect it.
            btImprimir1._DataTable = _SuprimirColumnas(ldt.DefaultView.ToTable(), _Listado);

        }

        /// <summary>
        /// Works on ewgridViewListDatos whatever grid is passed. It makes the grid and every column
        /// read-only, narrows the tick column to 30 pixels and hides the kit-key column; ticks
        /// change only through MarcarFilaDeDetalle.
        /// </summary>
        private void ConfigurarColumnasEditables(ref ewgrid toGrid)
        {
            ewgridViewListDatos.ReadOnly = true;
            foreach (DataGridViewColumn loColumn in ewgridViewListDatos.Columns)
            {
                ewgridViewListDatos.Columns[loColumn.Name].ReadOnly = true;
                if (loColumn.Name == _cNomColSeleccionar)
                {
                    ewgridViewListDatos.Columns[loColumn.Name].Width = 30;
                }
                if (loColumn.Name == "escandal")
                {
                    ewgridViewListDatos.Columns[loColumn.Name].Visible = false;
                }
            }
        }

        /// <summary>
        /// Runs the checks in order: something ticked, no return of a return, same currency,
        /// articles still present and active, and confirmation if the customer differs. Any failed
        /// check shows a message and leaves without closing the form.
        /// </summary>
        private void _Capturar_Articulo(_enumTipo_Captura teTipoCaptura)
        {
            DataTable ldt = (DataTable)this.ewgridViewListDatos.DataSource;
            if (ldt == null)
                return;

            // The count of ticked rows also chooses singular or plural wording in the customer
            // confirmation below.
            int nSel = (from lin in ldt.AsEnumerable() where lin.Field<bool>(_cNomColSeleccionar) select lin).Count();
            if (nSel == 0)
            {
                _MessageBox("No se ha seleccionado ninguna línea para " + (teTipoCaptura == _enumTipo_Captura.Devolucion ? "la devolución." : "capturar."),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (teTipoCaptura == _enumTipo_Captura.Devolucion)
            {
                // Any ticked row with negative units (for example -2) blocks the whole return.
                if ((from lin in ldt.AsEnumerable() where lin.Field<bool>(_cNomColSeleccionar)
                     where lin.Field<decimal>("unidades") < 0 select lin).Count() > 0)
                {
                    _MessageBox("No se permite realizar la devolución de una devolución.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            // Lines are rejected when the currency filter differs from the value captured at Init.
            if (_cDivisaDoc != _Divisa)
            {
                _MessageBox("La divisa de la línea que desea capturar es distinta a la del documento." + Environment.NewLine,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);

                return;
            }

            //Comprobación de articulos dados de baja
            List<string> arts_baja = new List<string>(), arts_not_found = new List<string>();
            // Rows with an empty article code are skipped. An article that does not load into the
            // display state counts as missing, and a loaded one flagged as withdrawn counts as
            // withdrawn.
            foreach (DataRow lin in (from lin in ldt.AsEnumerable() where lin.Field<bool>(_cNomColSeleccionar) select lin))
            {
                string lcArticulo = lin["Articulo"].ToString().Trim();
                if (string.IsNullOrWhiteSpace(lcArticulo))
                    continue;

                Articulo oArt = new Articulo(lcArticulo, "", "");
                if (oArt._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    arts_not_found.Add(lcArticulo);
                }
                else if (oArt._Baja)
                {
                    arts_baja.Add(lcArticulo);
                }

                oArt = null;
            }

            // Both lists are reported, each in its own message, before the capture is abandoned.
            if (arts_baja.Count > 0 || arts_not_found.Count > 0)
            {
                if (arts_baja.Count > 0)
                {
                    string lcMensaje = "Los siguientes artículos están dados de baja y no se pueden añadir al documento:" +
                        Environment.NewLine + Environment.NewLine;
                    arts_baja.ForEach(x => lcMensaje += x + Environment.NewLine);

                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                if (arts_not_found.Count > 0)
                {
                    string lcMensaje = "Los siguientes artículos ya no existen en el ejercicio actual y no se pueden añadir al documento:" +
                        Environment.NewLine + Environment.NewLine;
                    arts_not_found.ForEach(x => lcMensaje += x + Environment.NewLine);

                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return;
            }
            //Fin Comprobación de articulos dados de baja

            if (_cClienteDoc != _Cliente)
            {
                // A different customer is only a warning: answering Yes, the default, continues
                // with the capture.
                if (_MessageBox("El cliente de " + (nSel == 1 ? "la línea" : "las líneas") + " que desea " + (teTipoCaptura == _enumTipo_Captura.Devolucion ? "realizar la devolución" : "capturar") + " es distinto al del documento." +
                    Environment.NewLine + "¿Desea continuar?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
                {
                    return;
                }
            }

            if (nSel > 0)
            {
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                string lcNumero = string.Empty;
                string lcLetra = string.Empty;
                string lcEjercicio = string.Empty;
                string lcArticulo = string.Empty;
                string lcDefinicion = string.Empty;
                // These values track the previously matched line and the previous row, so several
                // identical rows from one document map to different document lines.
                int lnLineaReal = 0;
                string lcOldArticulo = string.Empty;
                string lcOldDefinicion = string.Empty;
                string lcOldNumero = string.Empty;
                string lcOldLetra = string.Empty;

                foreach (DataRow lin in ldt.AsEnumerable().Where(lin => lin.Field<bool>(_cNomColSeleccionar)))
                {
                    // The previous row's number and series are saved before the current row
                    // overwrites them.
                    lcOldNumero = lcNumero;
                    lcOldLetra = lcLetra;
                    lcNumero = lin["documento"].ToString();
                    lcLetra = lin["serie"].ToString();
                    lcEjercicio = lin["ejercicio"].ToString();

                    // A fresh document object is created for each ticked row and loaded by
                    // company, number, series and year taken from the row.
                    _lstDocs.Add(new obveVanTPV());

                    if (_lstDocs != null && _lstDocs.LastOrDefault() != null)
                    {
                        _lstDocs.LastOrDefault()._Load(lcEmpresa, lcNumero, lcLetra, lcEjercicio);
                        bool llIvaInc = txtSelIva1._lIvaIncluido;
                        lcOldArticulo = lcArticulo;
                        lcOldDefinicion = lcDefinicion;
                        lcArticulo = lin["Articulo"].ToString().Trim();
                        lcDefinicion = lin["definicion"].ToString().Trim();
                        // Optional columns fall back to empty or zero when the grid lacks them.
                        // Size and colour are used only with the colour option, and grouping code
                        // and grouped units only with Torbetro.
                        string lcTalla = _lColor && ewgridViewListDatos.Columns.Contains("talla") ? lin["talla"].ToString() : string.Empty;
                        string lcColor = _lColor && ewgridViewListDatos.Columns.Contains("color") ? lin["color"].ToString() : string.Empty;
                        decimal lnPeso = ewgridViewListDatos.Columns.Contains("peso") ? Convert.ToDecimal(lin["peso"]) : decimal.Zero;
                        string lcCodAgrup = _lTorbetro && ewgridViewListDatos.Columns.Contains("codagrup") ? lin["codagrup"].ToString().Trim() : string.Empty;
                        decimal lnCajas = ewgridViewListDatos.Columns.Contains("cajas") ? Convert.ToDecimal(lin["cajas"]) : decimal.Zero;
                        decimal lnUniAgrup = _lTorbetro && ewgridViewListDatos.Columns.Contains("uniagrup") ? Convert.ToDecimal(lin["uniagrup"]) : decimal.Zero;
                        decimal lnUnidades = Convert.ToDecimal(lin["unidades"]);

                        // Without a "precio" column the currency price is used and
                        // usarCamposDivisa tells the matcher to compare currency fields; the
                        // amount falls back to "divisa_importe" on its own check.
                        bool usarCamposDivisa = false;
                        decimal lnPrecio = 0.0m;
                        if (ewgridViewListDatos.Columns.Contains("precio"))
                        {
                            lnPrecio = Convert.ToDecimal(lin["precio"]);
                        }
                        else
                        {
                            usarCamposDivisa = true;
                            lnPrecio = Convert.ToDecimal(lin["divisa_precio"]);
                        }
                        decimal lnDto1 = ewgridViewListDatos.Columns.Contains("dto1") ? Convert.ToDecimal(lin["dto1"]) : decimal.Zero;
                        decimal lnDto2 = ewgridViewListDatos.Columns.Contains("dto2") ? Convert.ToDecimal(lin["dto2"]) : decimal.Zero;
                        decimal lnImporte = 0.0m;
                        if (ewgridViewListDatos.Columns.Contains("importe"))
                        {
                            lnImporte = Convert.ToDecimal(lin["importe"]);
                        }
                        else
                        {
                            lnImporte = Convert.ToDecimal(lin["divisa_importe"]);
                        }
                        _oLinea = _lstDocs.LastOrDefault()._Lineas.ToList().Find(lnLinea => lnLinea._Articulo == lcArticulo && lnLinea._Definicion.Trim() == lcDefinicion.Trim() &&
                                    (lcArticulo == lcOldArticulo && lcDefinicion == lcOldDefinicion && lcNumero == lcOldNumero && lcLetra == lcOldLetra ? lnLinea._LineaReal > lnLineaReal : true) && lnLinea._Talla.Trim() == lcTalla.Trim() && lnLinea._Color.Trim() == lcColor.Trim() &&
                                    (lnPeso != decimal.Zero ? lnLinea._Peso : lnPeso) == lnPeso && lnLinea._Agrupacion.Trim() == lcCodAgrup.Trim() && (lnCajas != decimal.Zero ? lnLinea._Cajas : lnCajas) == lnCajas &&
                                    (lnUniAgrup != decimal.Zero ? lnLinea._UnidAgrup : lnUniAgrup) == lnUniAgrup && lnLinea._Unidades == lnUnidades &&
                                    (llIvaInc ? (usarCamposDivisa ? lnLinea._PrecioDivisaIva : lnLinea._PrecioIva) : (usarCamposDivisa ? lnLinea._PrecioDivisa : lnLinea._Precio)) == lnPrecio &&
                                    (lnDto1 != decimal.Zero ? lnLinea._Dto1 : lnDto1) == lnDto1 && (lnDto2 != decimal.Zero ? lnLinea._Dto2 : lnDto2) == lnDto2 &&
                                    (llIvaInc ? (usarCamposDivisa ? lnLinea._ImporteDivisaIva : lnLinea._ImporteIva) : (usarCamposDivisa ? lnLinea._ImporteDivisa : lnLinea._Importe)) == lnImporte);

                        // A row with no matching line is skipped without a message.
                        if (_oLinea != null)
                        {
                            // The links to the source document are cleared before the line is
                            // handed over.
                            ForzarBorradoCamposDocumentoOrigenDeLaLinea();

                            if (_Lineas == null) _Lineas = new List<object>();
                            _Lineas.Add(_oLinea);
                            lnLineaReal = _oLinea._LineaReal;
                            _oLinea = null;
                        }
                    }
                }
                // The return flag is raised only if at least one line was actually matched.
                if (_Lineas != null && _Lineas.Count > 0 && teTipoCaptura == _enumTipo_Captura.Devolucion)
                {
                    _Devolucion = true;
                }
            }
            // Once all checks pass the form closes, even if no line matched.
            btSalir1.PerformClick();
        }

        /// <summary>
        /// Disposes every loaded source document and drops the list; Dispose calls it after the
        /// base form has been disposed.
        /// </summary>
        private void DisposeDocumentos()
        {
            if (_lstDocs != null && _lstDocs.Count > 0)
            {
                _lstDocs.ForEach(l => l.Dispose());
            }
            _lstDocs = null;
        }

        /// <summary>
        /// Zeroes the five fields on _oLinea that point back to the source document's line, number,
        /// units and box.
        /// </summary>
        private void ForzarBorradoCamposDocumentoOrigenDeLaLinea()
        {
            //Forzamos el borrade de aquellos campos que no tienen que estar en la nueva linea (referentes a Albaranes vinculados)
            _oLinea._Doc = 0;
            _oLinea._Doc_Caja = 0.0m;
            _oLinea._Doc_Lin = 0;
            _oLinea._Doc_Num = "";
            _oLinea._Doc_Unid = 0.0m;
        }

        #endregion

        #region <Gestión de eventos>

        private void BtDevolucion_Click(object sender, EventArgs e)
        {
            _Capturar_Articulo(_enumTipo_Captura.Devolucion);
        }

        private void BtCapturar_Click(object sender, EventArgs e)
        {
            _Capturar_Articulo(_enumTipo_Captura.Normal);
        }

        /// <summary>
        /// The base refresh button reruns the full load.
        /// </summary>
        protected override void OnRefrescarClick()
        {
            _Refrescar_Datos();
        }

        private void CmbEjercicios_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] ldtArr = new string[_ldtEjers.Rows.Count + 1];

            string wc_grupo = EW_GLOBAL._GetVariable("wc_grupo").ToString();
            if (cmbEjercicios.SelectedValue.ToString().Trim() == "TODOS")
            {
                ldtArr = (String[])cmbEjercicios.DataSource;
                Array.Resize<string>(ref ldtArr, ldtArr.Length - 1);
                Ejercici eje = new Ejercici(ldtArr[0] + "|" + wc_grupo);
                dtFechaDesde.Value = Convert.ToDateTime(eje._Campo("PERIODOINI"));
                eje = new Ejercici(ldtArr[ldtArr.Length - 1] + "|" + wc_grupo);
                dtFechaHasta.Value = Convert.ToDateTime(eje._Campo("PERIODOFIN"));
            }
            else
            {
                ldtArr = new[] { cmbEjercicios.SelectedValue.ToString().Trim() };
                Ejercici eje = new Ejercici(ldtArr[0] + "|" + wc_grupo);
                dtFechaDesde.Value = Convert.ToDateTime(eje._Campo("PERIODOINI"));
                dtFechaHasta.Value = Convert.ToDateTime(eje._Campo("PERIODOFIN"));
            }

        }

        /// <summary>
        /// Clicks and Enter go through EvaluarFilaGrid, so both follow the same rules.
        /// </summary>
        private void Evento_ewgridDetalle_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            EvaluarFilaGrid(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Places the footer controls left to right with a 6-pixel gap, closing up any hidden
        /// button. With the return button at 3 and 90 wide, Capturar goes to 99 and the total panel
        /// to 99+90+6=195, matching the designer layout.
        /// </summary>
        private void ReorderButtonsPie()
        {
            btDevolucion.Visible = showDevolucionButton;
            btCapturar.Visible = showCapturarButton;

            if (!showDevolucionButton)
            {
                btCapturar.Left = btDevolucion.Left;
            }
            else
            {
                btCapturar.Left = btDevolucion.Left + btDevolucion.Width + 6;
            }
            if (!showCapturarButton)
            {
                ewPanelImporteTotal.Left = btCapturar.Left;
            }
            else
            {
                ewPanelImporteTotal.Left = btCapturar.Left + btCapturar.Width + 6;
            }
        }

        /// <summary>
        /// Enter on the current cell acts like a click on it; presses with no current cell are
        /// ignored.
        /// </summary>
        private void EventoGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender == null)
                return;

            if (ewgridViewListDatos.CurrentCell == null)
                return;

            if (e.KeyCode == Keys.Return)
            {
                EvaluarFilaGrid(ewgridViewListDatos.CurrentCell.ColumnIndex, ewgridViewListDatos.CurrentCell.RowIndex);
            }
        }

        /// <summary>
        /// Only clicks on a data row of the tick column count. Kit component rows are refused with
        /// a message; any other row has its tick flipped.
        /// </summary>
        private void EvaluarFilaGrid(int columnIndex, int rowIndex)
        {

            if (rowIndex >= 0 && columnIndex == ewgridViewListDatos.Columns[_cNomColSeleccionar].Index)
            {
                if (IsValidDetalle(rowIndex))
                {
                    bool valor = ((bool)ewgridViewListDatos[columnIndex, rowIndex].Value) ? false : true;
                    MarcarFilaDeDetalle(columnIndex, rowIndex, valor);
                }
                else
                    _MessageBox(MotivoDetalleInvalido, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        /// <summary>
        /// A kit row whose key does not end in "LIN" ticks or unticks every row whose key starts
        /// with its own, matching grid rows to data rows by reference. Kit rows ending in "LIN" are
        /// left unchanged here, and ordinary rows change only their own cell.
        /// </summary>
        private void MarcarFilaDeDetalle(int colIndex, int rowIndex, bool valor)
        {
            if (EsUnEscandallo(ewgridViewListDatos.Rows[rowIndex]))
            {
                string escandal = Convert.ToString(ewgridViewListDatos[ewgridViewListDatos.Columns["escandal"].Index, rowIndex].Value).TrimEnd();
                if (!escandal.EndsWith("LIN"))
                {
                    // Si es un escandallo se evalua todo su árbol y se seleccionan/deseleccionan la cabecera + componentes (pero no los terminales)
                    var lineasEscandallo = ((DataTable)ewgridViewListDatos.DataSource).AsEnumerable().Cast<DataRow>().Where(
                        r => r.Field<string>("escandal").StartsWith(escandal)).ToList();

                    if (lineasEscandallo.Any())
                    {
                        foreach (DataGridViewRow row in ewgridViewListDatos.Rows)
                        {
                            foreach (var linea in lineasEscandallo)
                            {
                                if (((DataRowView)row.DataBoundItem).Row == linea)
                                {
                                    row.Cells[_cNomColSeleccionar].Value = valor;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                ewgridViewListDatos[colIndex, rowIndex].Value = valor;
            }
        }

        /// <summary>
        /// A row counts as a kit when the kit column exists and holds a non-blank key that does not
        /// end in "TYC", compared without case.
        /// </summary>
        private bool EsUnEscandallo(DataGridViewRow row)
        {
            if (ewgridViewListDatos.Columns.Contains("escandal") &&
                !string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["escandal"].Value)))
            {
                if (Convert.ToString(row.Cells["escandal"].Value).TrimEnd().ToUpper().EndsWith("TYC")) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Cleared on each check and filled only when a row is refused, for EvaluarFilaGrid to
        /// show.
        /// </summary>
        private string MotivoDetalleInvalido = string.Empty;
        /// <summary>
        /// Refuses only rows whose kit key ends in "LIN" (case-sensitive); rows with no kit column
        /// or a blank key are always accepted.
        /// </summary>
        private bool IsValidDetalle(int indexRow)
        {
            bool lbValido = true;
            MotivoDetalleInvalido = string.Empty;
            if (ewgridViewListDatos.Columns.Contains("escandal") && !string.IsNullOrWhiteSpace(Convert.ToString(ewgridViewListDatos[ewgridViewListDatos.Columns["escandal"].Index, indexRow].Value)))
            {
                if (Convert.ToString(ewgridViewListDatos[ewgridViewListDatos.Columns["escandal"].Index, indexRow].Value).TrimEnd().EndsWith("LIN"))
                {
                    MotivoDetalleInvalido = "No se pueden seleccionar individualmente líneas de componentes.";
                    lbValido = false;
                }
            }
            return lbValido;
        }
        #endregion

        #region <Código generado por el Diseñador de Windows Forms>
        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released first; the loaded source documents are disposed
            // after the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            DisposeDocumentos();
        }

        /// <summary>
        /// Selects the wording of the messages and whether the return checks apply in
        /// _Capturar_Articulo.
        /// </summary>
        enum _enumTipo_Captura
        {
            Nada,
            Normal,
            Devolucion
        }

        /// <summary>
        /// The footer flow panel holds the return button, the capture button and the total panel in
        /// that order. The two filter panels are created here and moved into the base filter
        /// containers by Init.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUltimasVentasCliente));
            this.btDevolucion = new ewbutton();
            this.btCapturar = new ewbutton();
            this.ewlabel4 = new ewlabel();
            this.lblEjercicios = new ewlabel();
            this.cmbEjercicios = new ewcombobox();
            this.lblHasta = new ewlabel();
            this.dtFechaHasta = new ewdatetime();
            this.lblDesde = new ewlabel();
            this.dtFechaDesde = new ewdatetime();
            this.txtImporte = new ewtextbox();
            this.txtSelIva1 = new txtSelIva();
            this.lblIva = new ewlabel();
            this.ewPanelImporteTotal = new ewpanel();
            this.panelFiltrosHorizontales = new ewpanel();
            this.panelFiltrosVerticales = new ewpanel();
            this.ewFlowLayoutPanel2 = new ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelImporteTotal.SuspendLayout();
            this.panelFiltrosHorizontales.SuspendLayout();
            this.panelFiltrosVerticales.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCliente
            // 
            this.txtCliente.Size = new System.Drawing.Size(311, 25);
            // 
            // btVerPedido
            // 
            this.btVerPedido.Image = (System.Drawing.Image)resources.GetObject("btVerPedido.Image");
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btImprimir1
            // 
            this.btImprimir1._Report = "list_ultimas_ventas_cliente.report";
            this.btImprimir1.Image = (System.Drawing.Image)resources.GetObject("btImprimir1.Image");
            this.btImprimir1.Location = new System.Drawing.Point(804, 510);
            // 
            // txtArticulo
            // 
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtArticulo.Size = new System.Drawing.Size(379, 25);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = (System.Drawing.Image)resources.GetObject("btSalir1.Image");
            this.btSalir1.Location = new System.Drawing.Point(906, 510);
            this.btSalir1.Margin = new System.Windows.Forms.Padding(4);
            this.btSalir1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btSalir1.TabIndex = 1;
            // 
            // btDevolucion
            // 
            this.btDevolucion._Tooltip = "";
            this.btDevolucion.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btDevolucion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDevolucion.Location = new System.Drawing.Point(3, 3);
            this.btDevolucion.Name = "btDevolucion";
            this.btDevolucion.Size = new System.Drawing.Size(90, 40);
            this.btDevolucion.TabIndex = 1;
            this.btDevolucion.Text = "&Devolución";
            this.btDevolucion.UseVisualStyleBackColor = true;
            this.btDevolucion.Click += new System.EventHandler(this.BtDevolucion_Click);
            // 
            // btCapturar
            // 
            this.btCapturar._Tooltip = "";
            this.btCapturar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btCapturar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCapturar.Location = new System.Drawing.Point(99, 3);
            this.btCapturar.Name = "btCapturar";
            this.btCapturar.Size = new System.Drawing.Size(90, 40);
            this.btCapturar.TabIndex = 1;
            this.btCapturar.Text = "&Capturar";
            this.btCapturar.UseVisualStyleBackColor = true;
            this.btCapturar.Click += new System.EventHandler(this.BtCapturar_Click);
            // 
            // ewlabel4
            // 
            this.ewlabel4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(3, 11);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(90, 17);
            this.ewlabel4.TabIndex = 19;
            this.ewlabel4.Text = "Importe Total:";
            // 
            // lblEjercicios
            // 
            this.lblEjercicios.AutoSize = true;
            this.lblEjercicios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblEjercicios.Location = new System.Drawing.Point(12, 41);
            this.lblEjercicios.Name = "lblEjercicios";
            this.lblEjercicios.Size = new System.Drawing.Size(69, 16);
            this.lblEjercicios.TabIndex = 9;
            this.lblEjercicios.Text = "Ejercicios:";
            // 
            // cmbEjercicios
            // 
            this.cmbEjercicios._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbEjercicios._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicios.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEjercicios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEjercicios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbEjercicios.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicios.FormattingEnabled = true;
            this.cmbEjercicios.Location = new System.Drawing.Point(206, 38);
            this.cmbEjercicios.Name = "cmbEjercicios";
            this.cmbEjercicios.Size = new System.Drawing.Size(121, 24);
            this.cmbEjercicios.TabIndex = 10;
            // 
            // lblHasta
            // 
            this.lblHasta.AutoSize = true;
            this.lblHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblHasta.Location = new System.Drawing.Point(250, 6);
            this.lblHasta.Name = "lblHasta";
            this.lblHasta.Size = new System.Drawing.Size(44, 17);
            this.lblHasta.TabIndex = 5;
            this.lblHasta.Text = "Hasta:";
            // 
            // dtFechaHasta
            // 
            this.dtFechaHasta.CustomFormat = "dd/MM/yyyy";
            this.dtFechaHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaHasta.Location = new System.Drawing.Point(330, 3);
            this.dtFechaHasta.Name = "dtFechaHasta";
            this.dtFechaHasta.Size = new System.Drawing.Size(90, 24);
            this.dtFechaHasta.TabIndex = 6;
            // 
            // lblDesde
            // 
            this.lblDesde.AutoSize = true;
            this.lblDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDesde.Location = new System.Drawing.Point(10, 6);
            this.lblDesde.Name = "lblDesde";
            this.lblDesde.Size = new System.Drawing.Size(48, 17);
            this.lblDesde.TabIndex = 2;
            this.lblDesde.Text = "Desde:";
            // 
            // dtFechaDesde
            // 
            this.dtFechaDesde.CustomFormat = "dd/MM/yyyy";
            this.dtFechaDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaDesde.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaDesde.Location = new System.Drawing.Point(95, 3);
            this.dtFechaDesde.Name = "dtFechaDesde";
            this.dtFechaDesde.Size = new System.Drawing.Size(90, 24);
            this.dtFechaDesde.TabIndex = 4;
            // 
            // txtImporte
            // 
            this.txtImporte._CanChangeStyle = false;
            this.txtImporte._NoMostrarTecladoTactil = false;
            this.txtImporte._PasswordChar = '\0';
            this.txtImporte._SoloNumeros = false;
            this.txtImporte._Tactil_Teclat_Numeric = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImporte.Location = new System.Drawing.Point(109, 7);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(132, 24);
            this.txtImporte.TabIndex = 24;
            this.txtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSelIva1
            // 
            this.txtSelIva1._lIvaIncluido = false;
            this.txtSelIva1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.txtSelIva1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.txtSelIva1.BackColor = System.Drawing.SystemColors.Window;
            this.txtSelIva1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtSelIva1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSelIva1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSelIva1.FormattingEnabled = true;
            this.txtSelIva1.Location = new System.Drawing.Point(206, 3);
            this.txtSelIva1.Name = "txtSelIva1";
            this.txtSelIva1.Size = new System.Drawing.Size(121, 24);
            this.txtSelIva1.TabIndex = 8;
            // 
            // lblIva
            // 
            this.lblIva.AutoSize = true;
            this.lblIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblIva.Location = new System.Drawing.Point(12, 6);
            this.lblIva.Name = "lblIva";
            this.lblIva.Size = new System.Drawing.Size(189, 17);
            this.lblIva.TabIndex = 7;
            this.lblIva.Text = "Presentación precios/importes:";
            // 
            // ewPanelImporteTotal
            // 
            this.ewPanelImporteTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewPanelImporteTotal.Controls.Add(this.txtImporte);
            this.ewPanelImporteTotal.Controls.Add(this.ewlabel4);
            this.ewPanelImporteTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelImporteTotal.Location = new System.Drawing.Point(195, 3);
            this.ewPanelImporteTotal.Name = "ewPanelImporteTotal";
            this.ewPanelImporteTotal.Size = new System.Drawing.Size(258, 40);
            this.ewPanelImporteTotal.TabIndex = 29;
            // 
            // panelFiltrosHorizontales
            // 
            this.panelFiltrosHorizontales.AutoSize = true;
            this.panelFiltrosHorizontales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFiltrosHorizontales.Controls.Add(this.lblDesde);
            this.panelFiltrosHorizontales.Controls.Add(this.dtFechaDesde);
            this.panelFiltrosHorizontales.Controls.Add(this.lblHasta);
            this.panelFiltrosHorizontales.Controls.Add(this.dtFechaHasta);
            this.panelFiltrosHorizontales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelFiltrosHorizontales.Location = new System.Drawing.Point(626, 282);
            this.panelFiltrosHorizontales.Name = "panelFiltrosHorizontales";
            this.panelFiltrosHorizontales.Size = new System.Drawing.Size(423, 30);
            this.panelFiltrosHorizontales.TabIndex = 40;
            // 
            // panelFiltrosVerticales
            // 
            this.panelFiltrosVerticales.AutoSize = true;
            this.panelFiltrosVerticales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFiltrosVerticales.Controls.Add(this.lblIva);
            this.panelFiltrosVerticales.Controls.Add(this.txtSelIva1);
            this.panelFiltrosVerticales.Controls.Add(this.lblEjercicios);
            this.panelFiltrosVerticales.Controls.Add(this.cmbEjercicios);
            this.panelFiltrosVerticales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelFiltrosVerticales.Location = new System.Drawing.Point(626, 167);
            this.panelFiltrosVerticales.Name = "panelFiltrosVerticales";
            this.panelFiltrosVerticales.Size = new System.Drawing.Size(330, 65);
            this.panelFiltrosVerticales.TabIndex = 41;
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewFlowLayoutPanel2.Controls.Add(this.btDevolucion);
            this.ewFlowLayoutPanel2.Controls.Add(this.btCapturar);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelImporteTotal);
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(7, 505);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(458, 47);
            this.ewFlowLayoutPanel2.TabIndex = 42;
            // 
            // frmUltimasVentasCliente
            // 
            this._FiltrarArticulo = true;
            this._FiltrarCliente = true;
            this._OcultarPanelFiltros = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 562);
            this.Controls.Add(this.ewFlowLayoutPanel2);
            this.Controls.Add(this.panelFiltrosVerticales);
            this.Controls.Add(this.panelFiltrosHorizontales);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1008, 562);
            this.Name = "frmUltimasVentasCliente";
            this.ShowInTaskbar = false;
            this.Text = "Últimas ventas del cliente";
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.panelFiltrosHorizontales, 0);
            this.Controls.SetChildIndex(this.panelFiltrosVerticales, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel2, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelImporteTotal.ResumeLayout(false);
            this.ewPanelImporteTotal.PerformLayout();
            this.panelFiltrosHorizontales.ResumeLayout(false);
            this.panelFiltrosHorizontales.PerformLayout();
            this.panelFiltrosVerticales.ResumeLayout(false);
            this.panelFiltrosVerticales.PerformLayout();
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private ewdatetime dtFechaDesde;
        private ewlabel lblDesde;
        private ewlabel lblHasta;
        private ewdatetime dtFechaHasta;
        private ewcombobox cmbEjercicios;
        private ewlabel lblEjercicios;
        private ewlabel ewlabel4;
        private ewbutton btCapturar;
        private ewbutton btDevolucion;
        private ewtextbox txtImporte;
        private ewlabel lblIva;
        private txtSelIva txtSelIva1;
        private ewpanel ewPanelImporteTotal;
        private ewpanel panelFiltrosHorizontales;
        private ewpanel panelFiltrosVerticales;
        private ewFlowLayoutPanel ewFlowLayoutPanel2;

        #endregion

    }
}
