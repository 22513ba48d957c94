/*
 * Provides a base lookup form that filters by client, article and currency, and shows the results
 * in one of two grids. Each filter box raises a code-changed event. Its handler copies the code
 * into _Cliente, _Articulo or _Divisa and, subject to the load rules, calls the empty virtual
 * _Cargar_Datos, which subclasses fill by assigning _GridDataSource. That assignment picks the
 * grid to show. A client change also limits the currency combo to that client's currencies and
 * picks a default one. The Shown handler seeds the boxes from the properties, runs the first load
 * and only then hooks the currency and refresh handlers. The remaining helpers drop, rename or
 * reorder currency columns and fill the print button's report filters.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Subclasses extend it through the virtual hooks: _Cargar_Datos, OnRefrescarClick,
    /// OnDivisaChanged, _Capturar, _Nombre_Columnas and the layout calculators.
    /// </summary>
    public class FormSalirClienteArticulo : FormSalir
    {
        /// <summary>
        /// Cached article returned by getInstanciaArticulo; it is reloaded in place or replaced,
        /// depending on _articuloHeredado.
        /// </summary>
        private articulo.Articulo _oArticulo = null;
        /// <summary>
        /// True while _oArticulo is the object passed to the constructor. The first code change
        /// then builds a new article, so the caller's object is never reloaded with another code.
        /// </summary>
        private bool _articuloHeredado = false;
        private cliente.Cliente _oCliente = null;
        private bool _clienteHeredado = false;
        /// <summary>
        /// Whatever was last assigned to _GridDataSource: null, an IListados, a DataTable or any
        /// other object.
        /// </summary>
        private object _oGridDataSource = null;
        private brinoria.listados.Clases.Listados _oListado = null;
        private brinoria.listados.Clases.Listados _oListadoDetalle = null;
        /// <summary>
        /// Each filter-change handler here resets this to 0 before reloading.
        /// </summary>
        protected internal int _lLastSelectedIndex;

        /// <summary>
        /// Trims trailing spaces, so "A01  " becomes "A01", and compares that with the cached
        /// article's code. An equal code returns the cached object without reloading. A different
        /// code either replaces an inherited article or reloads the owned one.
        /// </summary>
        protected articulo.Articulo getInstanciaArticulo(string tcCodigo)
        {
            tcCodigo = tcCodigo.TrimEnd();

            if (this._oArticulo == null)
            {
                this._oArticulo = new articulo.Articulo(tcCodigo, "", "");
            }
            else if (String.Compare(tcCodigo, this._oArticulo._Codigo) != 0)
            {
                if (this._articuloHeredado)
                {
                    this._oArticulo = new articulo.Articulo(tcCodigo, "", "");
                    this._articuloHeredado = false;
                }
                else
                {
                    // The owned instance is reused: the new code is set first, then _Load
                    // refreshes its data for that code.
                    this._oArticulo._Codigo = tcCodigo;
                    this._oArticulo._Load();
                }
            }
            return this._oArticulo;
        }

        /// <summary>
        /// Same caching rule as getInstanciaArticulo, but the code is not trimmed. "C1 " and "C1"
        /// therefore count as different and cause a reload or a new instance.
        /// </summary>
        protected cliente.Cliente getInstanciaCliente(string tcCodigo)
        {
            if (this._oCliente == null)
            {
                this._oCliente = new cliente.Cliente(tcCodigo);
            }
            else if (String.Compare(tcCodigo, this._oCliente._Codigo) != 0)
            {
                if (this._clienteHeredado)
                {
                    this._oCliente = new cliente.Cliente(tcCodigo);
                    this._clienteHeredado = false;
                }
                else
                {
                    this._oCliente._Codigo = tcCodigo;
                    this._oCliente._Load();
                }
            }
            return this._oCliente;
        }

        public FormSalirClienteArticulo()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting _Articulo raises no event; the Shown handler later copies this trimmed code into
        /// txtArticulo when the article filter is visible.
        /// </summary>
        public FormSalirClienteArticulo(articulo.Articulo toArticulo)
        {
            this.InitializeComponent();
            this._oArticulo = toArticulo;
            this._articuloHeredado = true;
            this._Articulo = this._oArticulo._Codigo.TrimEnd();
        }

        /// <summary>
        /// The _Cliente setter runs OnClienteChanged here. Its getInstanciaCliente call compares
        /// the trimmed code with the inherited object's code. If they differ, because of trailing
        /// spaces, a new Cliente replaces the inherited one and the flag is cleared.
        /// </summary>
        public FormSalirClienteArticulo(cliente.Cliente toCliente)
        {
            this.InitializeComponent();
            this._oCliente = toCliente;
            this._clienteHeredado = true;
            this._Cliente = this._oCliente._Codigo.TrimEnd();
            this._ClienteERP = this._oCliente._ClienteERP.TrimEnd();
        }

        protected txtbox.UserControls.txtCliente txtCliente;
        protected objetos.ewgrid ewgridDatos;

        /// <summary>
        /// Field initializers run once per instance before any constructor body. Convert.ToBoolean
        /// turns a null setting into false.
        /// </summary>
        private bool _lCajas = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Cajas"));
        private bool _lTorbetro = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));
        private string _cCliente = string.Empty;
        private string _cClienteERP = string.Empty;
        private string _cArticulo = string.Empty;
        private string _cCodigoDivisa = string.Empty;

        /// <summary>
        /// The change test uses string inequality. Assigning the same code again does not run
        /// OnClienteChanged, so the currency list is not rebuilt.
        /// </summary>
        [Description("Código de cliente"), DefaultValue("")]
        public virtual string _Cliente
        {
            get
            {
                return _cCliente;
            }

            set
            {
                var lCambiado = _cCliente != value;
                _cCliente = value;
                if (lCambiado)
                    OnClienteChanged();
            }
        }

        /// <summary>
        /// Plain storage with no notification; it is filled from the client lookup only when the
        /// wl_torbetro setting is on.
        /// </summary>
        [Description("Código de cliente"), DefaultValue("")]
        public virtual string _ClienteERP
        {
            get
            {
                return _cClienteERP;
            }
            set
            {
                _cClienteERP = value;
            }
        }


        /// <summary>
        /// Assigning this never reloads data; reloads come from the txtArticulo handler.
        /// </summary>
        [Description("Código de artículo"), DefaultValue("")]
        public virtual string _Articulo
        {
            get
            {
                return _cArticulo;
            }
            set
            {
                _cArticulo = value;
            }
        }

        /// <summary>
        /// OnDivisaChanged runs only when the code actually changes; it is an empty hook here.
        /// </summary>
        [Description("Código de divisa"), DefaultValue("")]
        public virtual string _Divisa
        {
            get
            {
                return _cCodigoDivisa;
            }
            set
            {
                var lCambiado = _cCodigoDivisa != value;
                _cCodigoDivisa = value;
                if (lCambiado)
                    OnDivisaChanged();
            }
        }
        #region Propiedades envueltas

        protected objetos.ewbutton btCapturarArt;
        protected objetos.ewbutton btVerPedido;
        protected brinoria.botones.Clases.btImprimir btImprimir1;

        #endregion

        /// <summary>
        /// With the default true, every filter change loads data; false makes loads wait for the
        /// conditions in _Control_Carga_Datos.
        /// </summary>
        private bool _lCargarSinFiltros = true;
        /// <summary>
        /// Filled by _Capturar with the first cell of the chosen row, right before the form closes.
        /// </summary>
        private string _lArticuloSeleccionado = string.Empty;
        private bool _lPermitirCambioDivisa = true;
        protected objetos.gridViewList ewgridViewListDatos;
        /// <summary>
        /// Vertical gap in pixels used twice by _CalcularAlturaDisponible and once by
        /// _CalcularLocationDatos.
        /// </summary>
        private int _nSeparacionControles = 6;
        private int _nMargenesGenerales = 41;
        private int _nFactorDeCorreccion = 10;
        protected objetos.ewtablelayoutpanel _oTablePpal;
        public objetos.ewFlowLayoutPanel _oFiltroHorizontal;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloDetalle;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloGeneral;
        protected objetos.ewbutton btRefrescar;
        public objetos.ewFlowLayoutPanel _oFiltroVertical;

        /// <summary>
        /// Reads back the panel's Visible, which in WinForms is also false while the form itself is
        /// not showing. Before Shown this can read false even after being set to true.
        /// </summary>
        [Description("Filtrar artículo"), DefaultValue(false)]
        public bool _FiltrarArticulo
        {
            get
            {
                return _oPanelArticulo.Visible;
            }
            set
            {
                _oPanelArticulo.Visible = value;
            }
        }

        [Description("Filtrar cliente"), DefaultValue(false)]
        public bool _FiltrarCliente
        {
            get
            {
                return _oPanelCliente.Visible;
            }
            set
            {
                _oPanelCliente.Visible = value;
            }
        }

        [Description("Carga datos sin esperar a tener todos los filtros informados "), DefaultValue(true)]
        public bool _CargarSinFiltros
        {
            get
            {
                return _lCargarSinFiltros;
            }

            set
            {
                _lCargarSinFiltros = value;
            }
        }

        [Description("Articulo seleccionado"), DefaultValue(false)]
        public string _ArticuloSeleccionado
        {
            get
            {
                return _lArticuloSeleccionado;
            }

            set
            {
                _lArticuloSeleccionado = value;
            }
        }

        /// <summary>
        /// Inverted flag: true hides the horizontal filter strip.
        /// </summary>
        [Description("Ocultar panel filtros"), DefaultValue(false)]
        public bool _OcultarPanelFiltros
        {
            get
            {
                return !_oFiltroHorizontal.Visible;
            }

            set
            {
                _oFiltroHorizontal.Visible = !value;
            }
        }

        /// <summary>
        /// The Shown handler overwrites this from the wl_divisaventa setting, so a value set before
        /// showing does not last.
        /// </summary>
        [Description("Filtrar divisa"), DefaultValue(true)]
        public bool _FiltrarDivisa
        {
            get { return _oPanelDivisa.Visible; }
            set
            {
                _oPanelDivisa.Visible = value;
            }
        }

        /// <summary>
        /// Only a real change re-evaluates whether the currency combo is enabled.
        /// </summary>
        [Description("Permitir cambio de divisa"), DefaultValue(true)]
        public bool _PermitirCambioDivisa
        {
            get { return _lPermitirCambioDivisa; }
            set
            {
                var lCambiado = _lPermitirCambioDivisa != value;
                _lPermitirCambioDivisa = value;
                if (lCambiado)
                {
                    evaluarReadOnlyDivisa();
                }
            }
        }

        /// <summary>
        /// The setter switches the visible grid at once through _Check_GridDataSource.
        /// </summary>
        public object _GridDataSource
        {
            get
            {
                return _oGridDataSource;
            }

            set
            {
                _oGridDataSource = value;
                _Check_GridDataSource();
            }
        }


        /// <summary>
        /// Copies the combo's currency settings into the listing when the currency filter is shown.
        /// The designer and null values are skipped.
        /// </summary>
        protected brinoria.listados.Clases.Listados _Listado
        {
            get
            {
                return _oListado;
            }

            set
            {
                _oListado = value;

                if (_FiltrarDivisa && value != null && !this.DesignMode)
                    _oListado._ActualizarPropiedadesDivisa(this.cmbDivisa);
            }
        }

        protected brinoria.listados.Clases.Listados _ListadoDetalle
        {
            get
            {
                return _oListadoDetalle;
            }

            set
            {
                _oListadoDetalle = value;

                if (_FiltrarDivisa && value != null && !this.DesignMode)
                    _oListadoDetalle._ActualizarPropiedadesDivisa(this.cmbDivisa);
            }
        }

        /// <summary>
        /// Empty by default; it is called after filter changes that pass the load rules, on Shown,
        /// and on every currency change.
        /// </summary>
        [Description("Al cambiar de cliente o artículo se disparará automáticamente el código de este procedimiento.")]
        protected virtual void _Cargar_Datos()
        {
        }

        /// <summary>
        /// This compares the box's internal code (_ClienteEW), not the displayed one, which can be
        /// the ERP code. Assigning _Cliente runs OnClienteChanged before the load below.
        /// </summary>
        protected internal void txtCliente__Codigo_Cambiado()
        {
            if (this._Cliente != this.txtCliente._ClienteEW)
            {
                _lLastSelectedIndex = 0;
                this._Cliente = this.txtCliente._ClienteEW;

                // With the wl_torbetro setting on, the equivalent ERP client code is kept alongside
                // the internal code.
                if (this._lTorbetro)
                    this._ClienteERP = this.ClienteToClienteERP(this._Cliente);

                // The load is gated by the same rule used on Shown, not by the article handler's
                // own rule.
                if (_Control_Carga_Datos())
                    this._Cargar_Datos();
            }
        }

        /// <summary>
        /// This uses its own gate. With _CargarSinFiltros false, an article change loads only when
        /// the article filter is shown and a client is set. With a blank client, nothing loads.
        /// </summary>
        private void txtArticulo__Codigo_Cambiado()
        {
            if (this._Articulo != this.txtArticulo._Codigo)
            {
                _lLastSelectedIndex = 0;
                this._Articulo = this.txtArticulo._Codigo;

                if (_CargarSinFiltros || (_FiltrarArticulo && !string.IsNullOrWhiteSpace(this._Cliente)))
                    this._Cargar_Datos();
            }
        }

        /// <summary>
        /// This always reloads, even when the combo's code matches _Divisa, and it resets the
        /// selection index.
        /// </summary>
        private void cmbDivisa__Codigo_Cambiado()
        {
            _lLastSelectedIndex = 0;

            if (this._Divisa != this.cmbDivisa._Codigo)
                this._Divisa = this.cmbDivisa._Codigo;

            this._Cargar_Datos();
        }

        /// <summary>
        /// Order matters: client box setup, client code, currency filter and enabled state, first
        /// load, article code, button layout, grid choice, then the event hooks.
        /// </summary>
        private void FormSalirClienteArticulo_Shown(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                // The client box is switched to search and show CLIENTEERP, with the code length
                // taken from the ERP setting longclipro.
                this.txtCliente._LongCliPro = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetConfigERP("longclipro"));
                this.txtCliente._Len = txtCliente._LongCliPro;
                this.txtCliente._Clave = "CLIENTEERP";
                this.txtCliente._Browser_Clave = "CLIENTEERP";
                this.txtCliente._Browser_Campos = "CLIENTEERP,NOMBRE";
            }

            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                // The box now holds ERP codes, so the internal _Cliente is converted before it is
                // shown.
                this._ClienteERP = this.ClienteToClienteERP(this._Cliente);
                this.txtCliente._Codigo = this._ClienteERP;
            }
            else
                this.txtCliente._Codigo = this._Cliente;

            // If the setting is missing, the currency filter is hidden.
            this._FiltrarDivisa = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_divisaventa", false));

            if (this._FiltrarDivisa && !string.IsNullOrWhiteSpace(this._Divisa))
                this.cmbDivisa._Codigo = this._Divisa;

            // This runs after _FiltrarDivisa is set, because hiding the currency filter must
            // disable the combo.
            evaluarReadOnlyDivisa();

            if (_Control_Carga_Datos())
                _Cargar_Datos();

            // This is set after the first load. If the box then reports the same code as
            // _Articulo, its handler sees no change and does not load again.
            if (this._FiltrarArticulo)
                this.txtArticulo._Codigo = this._Articulo;

            btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            btRefrescar.ImageAlign = ContentAlignment.MiddleLeft;

            btVerPedido.Image = brinoria.images.Properties.Resources.doc_navigate;
            btVerPedido.ImageAlign = ContentAlignment.MiddleLeft;
            
            // Puts the print button just left of the exit button with a 3-pixel gap. For example,
            // Left 682 and Width 99 give 682 − 102 = 580.
            btImprimir1.Top = btSalir1.Top;
            btImprimir1.Left = btSalir1.Left - (btImprimir1.Width + 3);

            btImprimir1.Image = brinoria.images.Properties.Resources.doc_print;

            // Runs again so that a data source assigned during the first load shows in the right
            // grid.
            _Check_GridDataSource();

            // Hooks are attached last, so the currency code set above does not trigger a reload.
            // They are never attached in the designer.
            if (!this.DesignMode)
            {
                this.cmbDivisa._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.cmbDivisa__Codigo_Cambiado);
                btRefrescar.Click += new System.EventHandler(this.btRefrescar_Click);
            }

        }

        private void btRefrescar_Click(object sender, EventArgs e)
        {
            this.OnRefrescarClick();
        }

        protected virtual void OnRefrescarClick()
        { }

        protected virtual void OnDivisaChanged()
        { }

        /// <summary>
        /// A null or non-IListados source shows ewgridDatos. Only a DataTable is bound; other
        /// objects leave the previous binding in place. An IListados source shows
        /// ewgridViewListDatos with full-row selection.
        /// </summary>
        private void _Check_GridDataSource()
        {
            if (_oGridDataSource == null || !(typeof(brinoria.listados.Clases.IListados)).IsAssignableFrom(this._GridDataSource.GetType()))
            {
                this.ewgridViewListDatos.Visible = false;
                this.ewgridDatos.Visible = true;

                if (_oGridDataSource != null && (typeof(DataTable)).IsAssignableFrom(this._GridDataSource.GetType()))
                {
                    ewgridDatos.DataSource = (DataTable)this._oGridDataSource;
                }
            }
            else
            {
                this.ewgridViewListDatos.Visible = true;
                this.ewgridDatos.Visible = false;

                this.ewgridViewListDatos._Listado = (brinoria.listados.Clases.IListados)this._oGridDataSource;
                this.ewgridViewListDatos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
        }

        /// <summary>
        /// Returns false only when _CargarSinFiltros is false, the article filter is shown, and
        /// both the article property and its backing field are blank. For example, with filtering
        /// off, an article filter shown and no article, it returns false.
        /// </summary>
        private bool _Control_Carga_Datos()
        {
            if (this._CargarSinFiltros || !this._FiltrarArticulo || (this._FiltrarArticulo && (!string.IsNullOrWhiteSpace(this._Articulo) || !string.IsNullOrWhiteSpace(this._cArticulo))))
                return true;

            return false;
        }

        /// <summary>
        /// Goes through the cached client from getInstanciaCliente, so asking for the current
        /// client's ERP code does not reload it.
        /// </summary>
        private string ClienteToClienteERP(string tcClienteEW)
        {
            return this.getInstanciaCliente(tcClienteEW)._Codigo_Equivalente_ERP();
        }

        private void btCapturar_Click(object sender, EventArgs e)
        {
            this._Capturar();
        }

        /// <summary>
        /// Reads only ewgridDatos. With no selected row, nothing happens and the form stays open.
        /// Otherwise it keeps the trimmed first cell and closes through the exit button.
        /// </summary>
        protected virtual void _Capturar()
        {
            if (this.ewgridDatos.SelectedRows.Count > 0)
            {
                this._ArticuloSeleccionado = this.ewgridDatos.SelectedRows[0].Cells[0].Value.ToString().Trim(); ;
                this.btSalir1.PerformClick();
            }
        }

        /// <summary>
        /// The data grid's selection wins over the list grid's. Both grids need a "Documento"
        /// column. "Serie" is required in the data grid but optional in the list grid, where it
        /// defaults to empty.
        /// </summary>
        private void btVerPedido_Click(object sender, EventArgs e)
        {
            string lcEmpresa = "", lcAlbNum = "", lcAlbSerie = "";
            if (ewgridDatos.SelectedRows.Count > 0)
            {
                lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                lcAlbNum = ewgridDatos.SelectedRows[0].Cells["Documento"].Value.ToString().Trim();
                lcAlbSerie = ewgridDatos.SelectedRows[0].Cells["Serie"].Value.ToString().Trim();
            }
            else if (ewgridViewListDatos.SelectedRows.Count > 0)
            {
                lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                lcAlbNum = ewgridViewListDatos.SelectedRows[0].Cells["Documento"].Value.ToString().Trim();
                if (ewgridViewListDatos.Columns.Contains("Serie"))
                {
                    lcAlbSerie = ewgridViewListDatos.SelectedRows[0].Cells["Serie"].Value.ToString().Trim();
                }
                else
                    lcAlbSerie = "";
            }
            else
            {
                this._MessageBox("Debe seleccionar un documento para poder mostrarlo "
                               , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1
                               , DialogResult.OK);

                return;
            }

            // Opens the order document as a modal dialog for the current company, document number
            // and series.
            brinoria.docsven.Forms.frmDocVentaPed loForm = new brinoria.docsven.Forms.frmDocVentaPed();
            loForm._Mantener_Ejecucion = true;
            loForm._Load(loForm._Documento, lcEmpresa, lcAlbNum, lcAlbSerie);
            loForm._ShowDialog();
        }

        protected virtual int _CalcularAlturaDisponible()
        {
            // Space left between the header table and the exit button. With the designer values,
            // Top 459, table Bottom 12 + 186 = 198, gives 459 − 198 − 6 − 6 − 10 = 239.
            return btSalir1.Top - _oTablePpal.Bottom - _nSeparacionControles - _nSeparacionControles - _nFactorDeCorreccion;
        }

        protected virtual int _CalcularAnchoControlCabecera()
        {
            return this.Width - _nMargenesGenerales;
        }

        protected virtual Point _CalcularLocationDatos()
        {
            // Just under the header table. With the designer values this is X 12, Y 198 + 6 = 204.
            return new Point(this._oTablePpal.Location.X, this._oTablePpal.Bottom + _nSeparacionControles);
        }

        public txtbox.txtDivisaBase _ObtenerControlDivisa()
        {
            return this.cmbDivisa;
        }

        protected void _AplicarConfiguracionDivisa(brinoria.listados.Clases.Listados toListado)
        {
            if (toListado != null)
                toListado._ActualizarPropiedadesDivisa(this.cmbDivisa);
        }

        /// <summary>
        /// A blank code means no currency filter, reported as "Todas".
        /// </summary>
        protected string _ObtenerNombreDivisa()
        {
            if (string.IsNullOrWhiteSpace(cmbDivisa._Codigo))
                return "Todas";

            return cmbDivisa._DescripcionCodigo.TrimEnd();
        }

        /// <summary>
        /// Wraps a non-blank symbol in parentheses, for example "(X)". A blank symbol gives an
        /// empty string.
        /// </summary>
        protected string _ObtenerSimboloDivisa()
        {
            string lcSimbolo = brinoria.ewbase.Divisa._ObtenerSimboloDivisa(cmbDivisa._Codigo);

            if (!string.IsNullOrWhiteSpace(lcSimbolo))
                return string.Format("({0})", lcSimbolo);

            return "";
        }

        /// <summary>
        /// Empty when no currency is chosen; otherwise the global company currency's symbol in
        /// parentheses.
        /// </summary>
        protected string _ObtenerSimboloDivisaEmpresa()
        {
            if (string.IsNullOrWhiteSpace(cmbDivisa._Codigo))
                return "";

            return "(" + ((brinoria.ewbase.Divisa)brinoria.global.EW_GLOBAL._Moneda)._ObtenerSimboloDivisa() + ")";
        }

        /// <summary>
        /// The enabled state is always re-evaluated, but the combo's list and value change only
        /// when currency changes are allowed.
        /// </summary>
        internal virtual void OnClienteChanged()
        {
            evaluarReadOnlyDivisa();

            if (!_PermitirCambioDivisa)
                return;

            var laMonedas = brinoria.ewbase.Divisa._GetMonedasVentasCliente(this._Cliente);

            string lcMonedas = "";
            string lcCaracterSeparador = "";
            foreach (string element in laMonedas)
            {
                // Each code is quoted with embedded quotes doubled, and null becomes ''. For
                // example, EUR and USD give " CODIGO IN ( 'EUR', 'USD' ) ".
                lcMonedas += lcCaracterSeparador + "'" + (element ?? "").Replace("'", "''") + "'";
                lcCaracterSeparador = ", ";
            }

            this.cmbDivisa._Browser_Condicion = " CODIGO IN ( " + lcMonedas + " ) ";

            string lcDivisa = getInstanciaCliente(this._Cliente)._Moneda;

            // Falls back to the global wc_moneda when the client has no currency of its own.
            if (string.IsNullOrWhiteSpace(lcDivisa))
                lcDivisa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));

            this.cmbDivisa._Codigo = lcDivisa;
        }

        /// <summary>
        /// Disabled when the client filter is shown with no client, when the currency filter is
        /// hidden, or when changes are not allowed. It is enabled in every other case.
        /// </summary>
        private void evaluarReadOnlyDivisa()
        {
            if ((_FiltrarCliente && string.IsNullOrWhiteSpace(this._Cliente)) || (!this._FiltrarDivisa || !this._PermitirCambioDivisa))
                this.cmbDivisa.Enabled = false;
            else
                if (!this.cmbDivisa.Enabled)
                this.cmbDivisa.Enabled = true;
        }

        /// <summary>
        /// Both grids get the same size and position because _Check_GridDataSource keeps only one
        /// of them visible.
        /// </summary>
        protected virtual void _InicializarGrids()
        {
            this.ewgridViewListDatos.Size = new Size(this._CalcularAnchoControlCabecera(), this._CalcularAlturaDisponible());
            this.ewgridViewListDatos.Location = this._CalcularLocationDatos();
            this.ewgridViewListDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridViewListDatos.ReadOnly = true;
            
            this.ewgridDatos.Size = new Size(this._CalcularAnchoControlCabecera(), this._CalcularAlturaDisponible());
            this.ewgridDatos.Location = this._CalcularLocationDatos();
            this.ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridDatos.ReadOnly = true;
            this.ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.ewgridDatos.RowHeadersWidth = 24;
            this.ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.ewgridDatos.AllowUserToAddRows = false;
            this.ewgridDatos.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// When the listing uses no currency, or uses the company's own, the currency columns are
        /// dropped. Otherwise the base price and amount columns are dropped, the currency columns
        /// are reordered and formatted with the listing's masks.
        /// </summary>
        protected void _ConfigurarGridDivisa(brinoria.listados.Clases.Listados toListado, ref objetos.ewgrid toGrid)
        {
            if (this._NoUtilizaDivisa(toListado) || this._UsaLaMismaDivisaQueLaEmpresa(toListado))
            {
                if (toGrid.Columns.Contains("divisa_precio"))
                    toGrid.Columns.Remove("divisa_precio");

                if (toGrid.Columns.Contains("divisa_importe"))
                    toGrid.Columns.Remove("divisa_importe");

                if (toGrid.Columns.Contains("divisa"))
                    toGrid.Columns.Remove("divisa");
            }
            else
            {
                // A DataTable source is reordered and rebound before columns are removed, so the
                // grid's columns follow the new table order.
                if (toGrid.DataSource is DataTable)
                {
                    DataTable loDattable = (DataTable)toGrid.DataSource;
                    _CorreccionesDesordenColumnas(ref loDattable);
                    toGrid.DataSource = loDattable;
                }

                if (toGrid.Columns.Contains("precio"))
                    toGrid.Columns.Remove("precio");

                if (toGrid.Columns.Contains("importe"))
                    toGrid.Columns.Remove("importe");

                correccionesDesordenColumnas(ref toGrid);

                this._ConfigurarColumnaNumerica("divisa_precio", toListado._DivisaConfig._DivisaMascaraPrecio, ref toGrid, "", true);
                this._ConfigurarColumnaNumerica("divisa_importe", toListado._DivisaConfig._DivisaMascaraImporte, ref toGrid, "", true);
            }
        }

        /// <summary>
        /// Moves divisa_importe, then importe, to the last display position. Unless the form's
        /// _Listado is set to all currencies, the "divisa" column is removed. Otherwise it goes
        /// just before the first amount column found. 1000 marks a missing column, and it moves
        /// only when at least one amount column was found.
        /// </summary>
        private void correccionesDesordenColumnas(ref objetos.ewgrid toDatos)
        {
            if (toDatos.Columns.Contains("divisa_importe"))
                toDatos.Columns["divisa_importe"].DisplayIndex = toDatos.Columns.Count - 1;

            if (toDatos.Columns.Contains("importe"))
                toDatos.Columns["importe"].DisplayIndex = toDatos.Columns.Count - 1;

            if (!this._Listado._DivisaConfig._DivisaTodas)
            {
                if (toDatos.Columns.Contains("divisa"))
                    toDatos.Columns.Remove("divisa");
            }
            else
            {
                if (toDatos.Columns.Contains("divisa"))
                {
                    int loColumn1 = toDatos.Columns.Contains("precio") ? toDatos.Columns["precio"].DisplayIndex : 1000;
                    int loColumn2 = toDatos.Columns.Contains("divissa_precio") ? toDatos.Columns["divissa_precio"].DisplayIndex : 1000;
                    int loColumn3 = toDatos.Columns.Contains("importe") ? toDatos.Columns["importe"].DisplayIndex : 1000;
                    int loColumn4 = toDatos.Columns.Contains("divisa_importe") ? toDatos.Columns["divisa_importe"].DisplayIndex : 1000;

                    int nIndice = Math.Min(Math.Min(loColumn1, loColumn2), Math.Min(loColumn3, loColumn4));
                    if (nIndice < 1000)
                        toDatos.Columns["divisa"].DisplayIndex = nIndice - 1;
                }
            }
        }

        /// <summary>
        /// Same rule as the grid version, using DataTable ordinals. For example, [divisa, codigo,
        /// precio, importe]: precio has ordinal 2, so divisa gets ordinal 1, giving [codigo,
        /// divisa, precio, importe].
        /// </summary>
        protected void _CorreccionesDesordenColumnas(ref DataTable toDatos)
        {
            if (toDatos.Columns.Contains("divisa_importe"))
                toDatos.Columns["divisa_importe"].SetOrdinal(toDatos.Columns.Count - 1);

            if (toDatos.Columns.Contains("importe"))
                toDatos.Columns["importe"].SetOrdinal(toDatos.Columns.Count - 1);

            if (!this._Listado._DivisaConfig._DivisaTodas)
            {
                if (toDatos.Columns.Contains("divisa"))
                    toDatos.Columns.Remove("divisa");
            }
            else
            {
                if (toDatos.Columns.Contains("divisa"))
                {
                    int loColumn1 = toDatos.Columns.Contains("precio") ? toDatos.Columns["precio"].Ordinal : 1000;
                    int loColumn2 = toDatos.Columns.Contains("divissa_precio") ? toDatos.Columns["divissa_precio"].Ordinal : 1000;
                    int loColumn3 = toDatos.Columns.Contains("importe") ? toDatos.Columns["importe"].Ordinal : 1000;
                    int loColumn4 = toDatos.Columns.Contains("divisa_importe") ? toDatos.Columns["divisa_importe"].Ordinal : 1000;
                    int nIndice = Math.Min(Math.Min(loColumn1, loColumn2), Math.Min(loColumn3, loColumn4));
                    if (nIndice < 1000)
                        toDatos.Columns["divisa"].SetOrdinal(nIndice - 1);
                }
            }
        }

        /// <summary>
        /// True only when the listing is not set to all currencies, is set to a specific currency,
        /// and that code equals the trimmed wc_moneda setting.
        /// </summary>
        private bool _UsaLaMismaDivisaQueLaEmpresa(brinoria.listados.Clases.Listados toListado)
        {
            bool llCambioDivisa = !toListado._DivisaConfig._DivisaTodas;
            bool llCambio2 = toListado._DivisaConfig._DivisaEspecifica;
            bool llCambio3 = toListado._DivisaConfig._DivisaCodigo == Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim();

            return llCambioDivisa && llCambio2 && llCambio3;
        }

        /// <summary>
        /// True when the listing is set neither to a specific currency nor to all currencies.
        /// </summary>
        private bool _NoUtilizaDivisa(brinoria.listados.Clases.Listados toListado)
        {
            return !toListado._DivisaConfig._DivisaEspecifica && !toListado._DivisaConfig._DivisaTodas;
        }

        /// <summary>
        /// Changes the given table in place and returns it. In the currency branch the base columns
        /// are removed before renaming, so the renamed currency columns can take over those display
        /// names.
        /// </summary>
        protected DataTable _SuprimirColumnas(DataTable tdtDatos, brinoria.listados.Clases.Listados toListado)
        {
            if (this._NoUtilizaDivisa(toListado) || this._UsaLaMismaDivisaQueLaEmpresa(toListado))
            {
                if (tdtDatos.Columns.Contains("divisa_precio"))
                    tdtDatos.Columns.Remove("divisa_precio");

                if (tdtDatos.Columns.Contains("divisa_importe"))
                    tdtDatos.Columns.Remove("divisa_importe");

                if (tdtDatos.Columns.Contains("divisa"))
                    tdtDatos.Columns.Remove("divisa");

                if (tdtDatos.Columns.Contains("divisa_total"))
                    tdtDatos.Columns.Remove("divisa_total");
            }
            else
            {
                if (tdtDatos.Columns.Contains("precio"))
                    tdtDatos.Columns.Remove("precio");

                if (tdtDatos.Columns.Contains("importe"))
                    tdtDatos.Columns.Remove("importe");

                if (tdtDatos.Columns.Contains("total"))
                    tdtDatos.Columns.Remove("total");

                if (tdtDatos.Columns.Contains("divisa_precio"))
                    tdtDatos.Columns["divisa_precio"].ColumnName = "Precio";

                if (tdtDatos.Columns.Contains("divisa_importe"))
                    tdtDatos.Columns["divisa_importe"].ColumnName = "Importe";

                if (tdtDatos.Columns.Contains("divisa"))
                    tdtDatos.Columns["divisa"].ColumnName = "Simbolo";

                if (tdtDatos.Columns.Contains("divisa_total"))
                    tdtDatos.Columns["divisa_total"].ColumnName = "total";
            }

            return tdtDatos;
        }

        /// <summary>
        /// A missing column is ignored. The column is right-aligned and given the format mask, and
        /// its value type is Decimal when tlIsDecimal is set.
        /// </summary>
        protected void _ConfigurarColumnaNumerica(string tcNombreColumna, string tcMascara, ref objetos.ewgrid toGrid, string tcHeaderText = "", bool tlIsDecimal = true)
        {
            if (toGrid.Columns.Contains(tcNombreColumna))
            {
                if (tlIsDecimal)
                    toGrid.Columns[tcNombreColumna].ValueType = typeof(System.Decimal);

                toGrid.Columns[tcNombreColumna].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                toGrid.Columns[tcNombreColumna].DefaultCellStyle.Format = tcMascara;

                if (!string.IsNullOrWhiteSpace(tcHeaderText))
                    toGrid.Columns[tcNombreColumna].HeaderText = tcHeaderText;
            }
        }

        /// <summary>
        /// First translates every header, then applies fixed overrides, and finally reformats them
        /// all. For example, a header reaching the last loop as "num_albaran" becomes "Num
        /// Albarán". Overrides are title-cased too, so "Nombre cliente / contado" shows as "Nombre
        /// Cliente / Contado".
        /// </summary>
        protected virtual void _Nombre_Columnas(ref objetos.ewgrid toGrid)
        {
            foreach (DataGridViewColumn lodColumn in toGrid.Columns)
                toGrid.Columns[lodColumn.Name].HeaderText = functions.Translate._This._Get(lodColumn.Name, "");

            if (toGrid.Columns.Contains("nomcontado"))
            {
                toGrid.Columns["nomcontado"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                toGrid.Columns["nomcontado"].MinimumWidth = 100;
                toGrid.Columns["nomcontado"].HeaderText = "Nombre cliente / contado";
            }

            if (toGrid.Columns.Contains("nombre_cliente"))
            {
                toGrid.Columns["nombre_cliente"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                toGrid.Columns["nombre_cliente"].MinimumWidth = 100;
                toGrid.Columns["nombre_cliente"].HeaderText = "Nombre cliente / contado";
            }

            if (toGrid.Columns.Contains("letra"))
                toGrid.Columns["letra"].HeaderText = "Serie";

            if (toGrid.Columns.Contains("f_entreg"))
                toGrid.Columns["f_entreg"].HeaderText = "Entrega";

            // Currency headers show the symbol from the form's _Listado and are skipped while it
            // is null.
            if (toGrid.Columns.Contains("divisa_precio") && _Listado != null)
            {
                toGrid.Columns["divisa_precio"].HeaderText = "Precio (" + this._Listado._DivisaConfig.ObtenerSimboloDivisa() + ")";
                toGrid.Columns["divisa_precio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            
            if (toGrid.Columns.Contains("divisa_importe") && _Listado != null)
            {
                toGrid.Columns["divisa_importe"].HeaderText = "Importe (" + this._Listado._DivisaConfig.ObtenerSimboloDivisa() + ")";
                toGrid.Columns["divisa_importe"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            if (toGrid.Columns.Contains("divisa_total") && _Listado != null)
            {
                toGrid.Columns["divisa_total"].HeaderText = "Total (" + this._Listado._DivisaConfig.ObtenerSimboloDivisa() + ")";
                toGrid.Columns["divisa_total"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }


            // These grouping headers apply only when the wl_torbetro and wl_Cajas settings are
            // both on.
            if (this._lTorbetro && this._lCajas)
            {
                if (toGrid.Columns.Contains("codagrup"))
                    toGrid.Columns["codagrup"].HeaderText = "Agrup.";

                if (toGrid.Columns.Contains("cajas"))
                    toGrid.Columns["cajas"].HeaderText = "Nº agrup.";

                if (toGrid.Columns.Contains("uniagrup"))
                    toGrid.Columns["uniagrup"].HeaderText = "Uds. agrup.";
            }

            foreach (DataGridViewColumn loCol in toGrid.Columns)
            {
                loCol.HeaderText = loCol.HeaderText.Replace('_', ' ');

                loCol.HeaderText = loCol.HeaderText.Replace("albaran", "albarán");
                loCol.HeaderText = loCol.HeaderText.Replace("definicion", "definición");
                loCol.HeaderText = loCol.HeaderText.Replace("articulo", "artículo");
                loCol.HeaderText = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(loCol.HeaderText).Trim();
            }
        }

        /// <summary>
        /// Uses Dictionary.Add, so none of these keys may already be in _Filtros. Masks come from
        /// the listing when no currency is chosen, and from that currency otherwise. Symbol
        /// position 0 maps to "D"; any other value maps to "I".
        /// </summary>
        protected virtual void _SetFiltrosReportDivisa()
        {
            btImprimir1._Filtros.Add("Divisa", this._FiltrarDivisa ? this._ObtenerNombreDivisa() : "");

            var lcSimboloDivisa = this._FiltrarDivisa ? this._ObtenerSimboloDivisa() : "";

            btImprimir1._Filtros.Add("SimboloDivisa", lcSimboloDivisa);
            btImprimir1._Filtros.Add("TituloPrecio", string.Format("Precio {0}", lcSimboloDivisa));
            btImprimir1._Filtros.Add("TituloImporte", string.Format("Importe {0}", lcSimboloDivisa));
            btImprimir1._Filtros.Add("SimboloDivisaEmpresa",  this._FiltrarDivisa ? this._ObtenerSimboloDivisaEmpresa() : "");
            btImprimir1._Filtros.Add("NumeroPagina", 1);

            brinoria.ewbase.Divisa loDivisa = new brinoria.ewbase.Divisa(_Divisa);
            btImprimir1._Filtros.Add("wc_DivisaPosicionSimbolo", loDivisa._PosicionSimbolo == 0 ? "D" : "I");
            btImprimir1._Filtros.Add("wc_DivisaSimbolo", loDivisa._Simbolo.Trim());
            btImprimir1._Filtros.Add("wc_DivisaAbrev", loDivisa._Abrev);

            btImprimir1._Filtros.Add("wl_DivisaActiva", _FiltrarDivisa ? "1" : "0");

            if (string.IsNullOrWhiteSpace(this._Divisa))
            {
                btImprimir1._Filtros.Add("MascaraImporteNET", this._Listado._DivisaConfig._DivisaMascaraImporte);
                btImprimir1._Filtros.Add("MascaraPrecioNET", this._Listado._DivisaConfig._DivisaMascaraPrecio);

                btImprimir1._Filtros.Add("wc_MascaraImporte", "{0:" + this._Listado._DivisaConfig._DivisaMascaraImporte + "}");
                btImprimir1._Filtros.Add("wc_MascaraPrecio", "{0:" + this._Listado._DivisaConfig._DivisaMascaraPrecio + "}");
            }
            else
            {
                btImprimir1._Filtros.Add("MascaraImporteNET", loDivisa._MascaraImporte._Mascara_Net);
                btImprimir1._Filtros.Add("MascaraPrecioNET", loDivisa._MascaraPrecioVenta._Mascara_Net);

                btImprimir1._Filtros.Add("wc_MascaraImporte", "{0:" + loDivisa._MascaraImporte._Mascara_Net + "}");
                btImprimir1._Filtros.Add("wc_MascaraPrecio", "{0:" + loDivisa._MascaraPrecioVenta._Mascara_Net + "}");
            }
        }

        /// <summary>
        /// After the base handling, the grid bindings are released, and the print table is cleared
        /// and dropped when present.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            this.ewgridDatos.DataSource = null;
            ewgridViewListDatos._Listado = null;

            if (this.btImprimir1 != null && this.btImprimir1._DataTable != null)
            {
                this.btImprimir1._DataTable.Clear();
                this.btImprimir1._DataTable = null;
                this.btImprimir1 = null;
            }
        }

        /// <summary>
        /// True only when wl_ListIVAInc is on and the wc_cajatpv setting is not blank.
        /// </summary>
        protected virtual bool _ConfiguracionIvaIncluido()
        {
            bool llListIvaInc = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_ListIVAInc"));

            if (llListIvaInc)
                return !string.IsNullOrWhiteSpace(global::brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv").ToString());

            return llListIvaInc;
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalirClienteArticulo));
            brinoria.objetos.ewlabel lblCliente;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.btCapturarArt = new brinoria.objetos.ewbutton();
            this.btVerPedido = new brinoria.objetos.ewbutton();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            this.ewgridViewListDatos = new brinoria.objetos.gridViewList();
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oFiltroHorizontal = new brinoria.objetos.ewFlowLayoutPanel();
            this.TituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.TituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this._oFiltroVertical = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this._oPanelCliente = new brinoria.objetos.ewpanel();
            this._oPanelArticulo = new brinoria.objetos.ewpanel();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            this.lblArticulo = new brinoria.objetos.ewlabel();
            this._oPanelDivisa = new brinoria.objetos.ewpanel();
            this.cmbDivisa = new brinoria.txtbox.UserControls.cmbDivisa();
            this.lblDivisa = new brinoria.objetos.ewlabel();
            this._Panel = new brinoria.objetos.ewpanel();
            lblCliente = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridViewListDatos)).BeginInit();
            this._oTablePpal.SuspendLayout();
            this.TituloDetalle.SuspendLayout();
            this.TituloGeneral.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this._oPanelCliente.SuspendLayout();
            this._oPanelArticulo.SuspendLayout();
            this._oPanelDivisa.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(682, 459);
            this.btSalir1.TabIndex = 2;
            // 
            // lblCliente
            // 
            lblCliente.AutoSize = true;
            lblCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblCliente.Location = new System.Drawing.Point(10, 6);
            lblCliente.Name = "lblCliente";
            lblCliente.Size = new System.Drawing.Size(50, 17);
            lblCliente.TabIndex = 0;
            lblCliente.Text = "Cliente:";
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(12, 208);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridDatos.Size = new System.Drawing.Size(760, 245);
            this.ewgridDatos.TabIndex = 1;
            // 
            // txtCliente
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            this.txtCliente._Ancho_Despleg_Combo = 197;
            this.txtCliente._Autoload_Mante_FirstValue = false;
            this.txtCliente._Browser_Campo_Predet = "NOMBRE";
            this.txtCliente._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCliente._Browser_Clave = "CODIGO";
            this.txtCliente._Browser_Database = "GESTION";
            this.txtCliente._Browser_Tabla = "CLIENTES";
            this.txtCliente._Browser_Titulo = "Listado de clientes";
            this.txtCliente._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCliente._CaracterAncho = ' ';
            this.txtCliente._Clave = "CODIGO";
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente._Database = "GESTION";
            this.txtCliente._Documento = null;
            this.txtCliente._Expandir = true;
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
            this.txtCliente._Mante = "CLIENTES";
            this.txtCliente._Mensaje_No_Existe = "El código del cliente no existe";
            this.txtCliente._Mostrar_Mensaje = true;
            this.txtCliente._Nombre = "NOMBRE";
            this.txtCliente._Relleno = '0';
            this.txtCliente._Tabla = "CLIENTES";
            this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente._Valor_Vacio = true;
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(95, 3);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(380, 25);
            this.txtCliente.TabIndex = 1;
            this.txtCliente._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCliente__Codigo_Cambiado);
            // 
            // btCapturarArt
            // 
            this.btCapturarArt._Tooltip = "";
            this.btCapturarArt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCapturarArt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCapturarArt.Location = new System.Drawing.Point(12, 459);
            this.btCapturarArt.Name = "btCapturarArt";
            this.btCapturarArt.Size = new System.Drawing.Size(90, 40);
            this.btCapturarArt.TabIndex = 3;
            this.btCapturarArt.Text = "&Capturar";
            this.btCapturarArt.UseVisualStyleBackColor = true;
            this.btCapturarArt.Visible = false;
            this.btCapturarArt.Click += new System.EventHandler(this.btCapturar_Click);
            // 
            // btVerPedido
            // 
            this.btVerPedido._Tooltip = "";
            this.btVerPedido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerPedido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerPedido.Location = new System.Drawing.Point(108, 459);
            this.btVerPedido.Name = "btVerPedido";
            this.btVerPedido.Size = new System.Drawing.Size(152, 40);
            this.btVerPedido.TabIndex = 23;
            this.btVerPedido.Text = "&Ir al documento";
            this.btVerPedido.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btVerPedido.UseVisualStyleBackColor = true;
            this.btVerPedido.Visible = false;
            this.btVerPedido.Click += new System.EventHandler(this.btVerPedido_Click);
            // 
            // btImprimir1
            // 
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._Filtros")));
            this.btImprimir1._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._FiltrosNormales")));
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Printer = "";
            this.btImprimir1._Report = "";
            this.btImprimir1._ReportName = "";
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoAccion = null;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.Informe;
            this.btImprimir1._Title = "INFORME";
            this.btImprimir1._TitlePreview = "";
            this.btImprimir1._Tooltip = "";
            this.btImprimir1._WorksWithDivisa = false;
            this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new System.Drawing.Point(577, 459);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(99, 44);
            this.btImprimir1.TabIndex = 24;
            this.btImprimir1.Text = "&Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.UseVisualStyleBackColor = true;
            // 
            // ewgridViewListDatos
            // 
            this.ewgridViewListDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridViewListDatos._Listado = null;
            this.ewgridViewListDatos._NavegacionDirecta = false;
            this.ewgridViewListDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridViewListDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridViewListDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.ewgridViewListDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridViewListDatos.DefaultCellStyle = dataGridViewCellStyle4;
            this.ewgridViewListDatos.EnableHeadersVisualStyles = false;
            this.ewgridViewListDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridViewListDatos.Location = new System.Drawing.Point(12, 208);
            this.ewgridViewListDatos.Name = "ewgridViewListDatos";
            this.ewgridViewListDatos.RowHeadersVisible = false;
            this.ewgridViewListDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridViewListDatos.Size = new System.Drawing.Size(760, 245);
            this.ewgridViewListDatos.TabIndex = 25;
            // 
            // _oTablePpal
            // 
            this._oTablePpal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oTablePpal.AutoSize = true;
            this._oTablePpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTablePpal.ColumnCount = 3;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTablePpal.Controls.Add(this._oFiltroHorizontal, 0, 2);
            this._oTablePpal.Controls.Add(this.TituloDetalle, 0, 3);
            this._oTablePpal.Controls.Add(this.TituloGeneral, 0, 0);
            this._oTablePpal.Controls.Add(this.btRefrescar, 2, 1);
            this._oTablePpal.Controls.Add(this._oFiltroVertical, 1, 1);
            this._oTablePpal.Controls.Add(this.ewFlowLayoutPanel1, 0, 1);
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(12, 12);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 4;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.Size = new System.Drawing.Size(710, 186);
            this._oTablePpal.TabIndex = 39;
            // 
            // _oFiltroHorizontal
            // 
            this._oFiltroHorizontal.AutoSize = true;
            this._oFiltroHorizontal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTablePpal.SetColumnSpan(this._oFiltroHorizontal, 3);
            this._oFiltroHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFiltroHorizontal.Location = new System.Drawing.Point(3, 145);
            this._oFiltroHorizontal.MinimumSize = new System.Drawing.Size(0, 10);
            this._oFiltroHorizontal.Name = "_oFiltroHorizontal";
            this._oFiltroHorizontal.Size = new System.Drawing.Size(704, 10);
            this._oFiltroHorizontal.TabIndex = 4;
            // 
            // TituloDetalle
            // 
            this.TituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDetalle._Panel.Name = "_Panel";
            this.TituloDetalle._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloDetalle._Panel.TabIndex = 1;
            this.TituloDetalle._Titulo = "Detalle";
            this.TituloDetalle.AllowDrop = true;
            this.TituloDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this._oTablePpal.SetColumnSpan(this.TituloDetalle, 3);
            this.TituloDetalle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDetalle.Location = new System.Drawing.Point(0, 158);
            this.TituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDetalle.Name = "TituloDetalle";
            this.TituloDetalle.Size = new System.Drawing.Size(710, 28);
            this.TituloDetalle.TabIndex = 5;
            // 
            // TituloGeneral
            // 
            this.TituloGeneral._Panel.AllowDrop = true;
            this.TituloGeneral._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloGeneral._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.TituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloGeneral._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloGeneral._Panel.Name = "_Panel";
            this.TituloGeneral._Panel.Size = new System.Drawing.Size(710, 28);
            this.TituloGeneral._Panel.TabIndex = 1;
            this.TituloGeneral._Titulo = "General";
            this.TituloGeneral.AllowDrop = true;
            this.TituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this._oTablePpal.SetColumnSpan(this.TituloGeneral, 3);
            this.TituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGeneral.Location = new System.Drawing.Point(0, 0);
            this.TituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.TituloGeneral.Name = "TituloGeneral";
            this.TituloGeneral.Size = new System.Drawing.Size(710, 28);
            this.TituloGeneral.TabIndex = 0;
            // 
            // btRefrescar
            // 
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefrescar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btRefrescar.Location = new System.Drawing.Point(605, 31);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(100, 44);
            this.btRefrescar.TabIndex = 3;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Visible = false;
            // 
            // _oFiltroVertical
            // 
            this._oFiltroVertical.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._oFiltroVertical.AutoSize = true;
            this._oFiltroVertical.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFiltroVertical.Location = new System.Drawing.Point(545, 85);
            this._oFiltroVertical.Name = "_oFiltroVertical";
            this._oFiltroVertical.Size = new System.Drawing.Size(0, 0);
            this._oFiltroVertical.TabIndex = 2;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this._oPanelCliente);
            this.ewFlowLayoutPanel1.Controls.Add(this._oPanelArticulo);
            this.ewFlowLayoutPanel1.Controls.Add(this._oPanelDivisa);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(3, 31);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(483, 108);
            this.ewFlowLayoutPanel1.TabIndex = 1;
            // 
            // _oPanelCliente
            // 
            this._oPanelCliente.Controls.Add(lblCliente);
            this._oPanelCliente.Controls.Add(this.txtCliente);
            this._oPanelCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelCliente.Location = new System.Drawing.Point(3, 3);
            this._oPanelCliente.Name = "_oPanelCliente";
            this._oPanelCliente.Size = new System.Drawing.Size(477, 30);
            this._oPanelCliente.TabIndex = 0;
            // 
            // _oPanelArticulo
            // 
            this._oPanelArticulo.Controls.Add(this.txtArticulo);
            this._oPanelArticulo.Controls.Add(this.lblArticulo);
            this._oPanelArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelArticulo.Location = new System.Drawing.Point(3, 39);
            this._oPanelArticulo.Name = "_oPanelArticulo";
            this._oPanelArticulo.Size = new System.Drawing.Size(477, 29);
            this._oPanelArticulo.TabIndex = 1;
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._Autoload_Mante_FirstValue = false;
            this.txtArticulo._CaracterAncho = ' ';
            this.txtArticulo._Clave = "CODIGO";
            this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo._Database = "GESTION";
            this.txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo._Imagen = "IMAGEN";
            this.txtArticulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo._ListaTodosCodigos")));
            this.txtArticulo._Mante = "ARTICULO";
            this.txtArticulo._Mensaje_No_Existe = "El código de artículo no existe";
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._Nombre = "NOMBRE";
            this.txtArticulo._Tabla = "ARTICULO";
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo.Location = new System.Drawing.Point(95, 2);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(380, 25);
            this.txtArticulo.TabIndex = 1;
            this.txtArticulo._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtArticulo__Codigo_Cambiado);
            // 
            // lblArticulo
            // 
            this.lblArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblArticulo.Location = new System.Drawing.Point(10, 6);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new System.Drawing.Size(55, 17);
            this.lblArticulo.TabIndex = 0;
            this.lblArticulo.Text = "Artículo:";
            // 
            // _oPanelDivisa
            // 
            this._oPanelDivisa.Controls.Add(this.cmbDivisa);
            this._oPanelDivisa.Controls.Add(this.lblDivisa);
            this._oPanelDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelDivisa.Location = new System.Drawing.Point(3, 74);
            this._oPanelDivisa.Name = "_oPanelDivisa";
            this._oPanelDivisa.Size = new System.Drawing.Size(287, 31);
            this._oPanelDivisa.TabIndex = 2;
            // 
            // cmbDivisa
            // 
            this.cmbDivisa._Alto_Despleg_Combo = 106;
            this.cmbDivisa._Ancho_Despleg_Combo = 162;
            this.cmbDivisa._Autoload_Mante_FirstValue = false;
            this.cmbDivisa._CaracterAncho = ' ';
            this.cmbDivisa._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa._ListaTodosCodigos")));
            this.cmbDivisa._Mostrar_Mensaje = true;
            this.cmbDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisa._Valor_Vacio = true;
            this.cmbDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa.Location = new System.Drawing.Point(95, 3);
            this.cmbDivisa.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa.Name = "cmbDivisa";
            this.cmbDivisa.Size = new System.Drawing.Size(190, 26);
            this.cmbDivisa.TabIndex = 0;
            // 
            // lblDivisa
            // 
            this.lblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDivisa.Location = new System.Drawing.Point(10, 6);
            this.lblDivisa.Name = "lblDivisa";
            this.lblDivisa.Size = new System.Drawing.Size(45, 17);
            this.lblDivisa.TabIndex = 1;
            this.lblDivisa.Text = "Divisa:";
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(248, 82);
            this._Panel.TabIndex = 1;
            // 
            // FormSalirClienteArticulo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 508);
            this.Controls.Add(this.ewgridViewListDatos);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this._oTablePpal);
            this.Controls.Add(this.btImprimir1);
            this.Controls.Add(this.btVerPedido);
            this.Controls.Add(this.btCapturarArt);
            this.Name = "FormSalirClienteArticulo";
            this.Text = "Cliente";
            this.Shown += new System.EventHandler(this.FormSalirClienteArticulo_Shown);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this._oTablePpal, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewgridDatos, 0);
            this.Controls.SetChildIndex(this.ewgridViewListDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridViewListDatos)).EndInit();
            this._oTablePpal.ResumeLayout(false);
            this._oTablePpal.PerformLayout();
            this.TituloDetalle.ResumeLayout(false);
            this.TituloGeneral.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this._oPanelCliente.ResumeLayout(false);
            this._oPanelCliente.PerformLayout();
            this._oPanelArticulo.ResumeLayout(false);
            this._oPanelDivisa.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewpanel _oPanelCliente;
        private brinoria.objetos.ewpanel _oPanelArticulo;
        protected txtbox.UserControls.txtArticulo txtArticulo;
        private brinoria.objetos.ewlabel lblArticulo;
        private brinoria.objetos.ewpanel _oPanelDivisa;
        /// <summary>
        /// The combo's code feeds _Divisa. Its change handler is attached in the Shown handler, not
        /// by the designer.
        /// </summary>
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa;
        private brinoria.objetos.ewlabel lblDivisa;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel _Panel;
    }
}
