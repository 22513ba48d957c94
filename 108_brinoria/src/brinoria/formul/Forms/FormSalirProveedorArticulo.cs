/*
 * Shows filter controls for _Proveedor, _Articulo and _Divisa above two alternative grids, and
 * hands data loading to subclasses through the empty virtual _Cargar_Datos. Each filter control's
 * change handler stores the new code, resets _lLastSelectedIndex and decides whether to call
 * _Cargar_Datos. _GridDataSource decides which grid is shown: an IListados goes to
 * ewgridViewListDatos, anything else uses ewgridDatos. The Shown handler seeds the controls from
 * the properties and only then attaches the currency and refresh handlers. The currency helpers
 * drop or reorder currency columns in grids and DataTables and fill btImprimir1._Filtros for
 * reports.
 */
using System;
using System.Windows.Forms;
using System.Data;

using brinoria.ewbase;
using brinoria.@global;

using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.reports;
using System.Drawing;
using brinoria.listados.Clases;
using brinoria.docscompra;
using System.ComponentModel;
using System.Collections.Generic;
using Microsoft.CSharp.RuntimeBinder;
using System.Linq;
using brinoria.docscompra.Forms;
using Control = System.Windows.Forms.Control;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Clase,general,clase derivada formsalir
    /// </summary>
    public partial class FormSalirProveedorArticulo : FormSalir
    {
        #region Variables privadas

        /// <summary>
        /// Backing store for _GridDataSource; _Check_GridDataSource reads its runtime type to pick
        /// the visible grid.
        /// </summary>
        private object _oGridDataSource;
        private Listados _oListado;
        private Listados _oListadoDetalle;
        /// <summary>
        /// Reset to 0 by every filter change handler; this class only writes it, so any use of the
        /// stored index lives in derived forms.
        /// </summary>
        protected internal int _lLastSelectedIndex;
        private string _cProveedor = string.Empty;
        private string _cArticulo = string.Empty;
        private string _cCodigoDivisa = string.Empty;
        /// <summary>
        /// When true, a change of supplier or article reloads data without requiring the other
        /// filters to be filled in.
        /// </summary>
        private bool _lCargarSinFiltros = true;
        private string _lArticuloSeleccionado = string.Empty;
        private bool _lPermitirCambioDivisa = true;
        /// <summary>
        /// Gap in pixels between the header table and the grid, used twice in
        /// _CalcularAlturaDisponible and once in _CalcularLocationDatos.
        /// </summary>
        private int _nSeparacionControles = 6;
        /// <summary>
        /// Subtracted from the form's outer Width to get the grid width in
        /// _CalcularAnchoControlCabecera.
        /// </summary>
        private int _nMargenesGenerales = 41;
        /// <summary>
        /// Extra pixels taken off the available grid height in _CalcularAlturaDisponible.
        /// </summary>
        private int _nFactorDeCorreccion = 10;

        [DefaultValue(""), Description("Código de proveedor")]
        public string _Proveedor
        {
            get { return _cProveedor; }
            set
            {
                // The change is detected before assignment so OnProveedorChanged runs only when
                // the code really differs; assigning the same code twice does nothing.
                bool _lCambio = false;
                if (_cProveedor != value)
                {
                    _lCambio = true;
                }
                _cProveedor = value;
                // OnProveedorChanged runs after the field is stored, because it reads _Proveedor
                // to look up the supplier's currencies.
                if (_lCambio) { OnProveedorChanged(); }
            }
        }

        [DefaultValue(""), Description("Código de artículo")]
        public string _Articulo
        {
            get { return _cArticulo; }
            // Unlike _Proveedor and _Divisa, this setter raises no change hook; reloads on article
            // change come only from txtArticulo__Codigo_Cambiado.
            set { _cArticulo = value; }
        }

        [DefaultValue(""), Description("Código de divisa")]
        public virtual string _Divisa
        {
            get { return _cCodigoDivisa; }
            set
            {
                bool _lCambio = false;
                if (_cCodigoDivisa != value)
                {
                    _lCambio = true;
                }
                _cCodigoDivisa = value;
                // OnDivisaChanged is an empty virtual hook here and fires only when the stored
                // code actually changes.
                if (_lCambio) { OnDivisaChanged(); }
            }
        }

        [DefaultValue(false), Description("Filtrar artículo")]
        public bool _FiltrarArticulo
        {
            // WinForms Visible reports effective visibility, so this reads false while the form
            // itself is not shown, even if the panel was set visible.
            get { return _oPanelArticulo.Visible; }
            set { _oPanelArticulo.Visible = value; }
        }

        [DefaultValue(false), Description("Filtrar proveedor")]
        public bool _FiltrarProveedor
        {
            get { return _oPanelProveedor.Visible; }
            set { _oPanelProveedor.Visible = value; }
        }

        [DefaultValue(true), Description("Carga datos sin esperar a tener todos los filtros informados ")]
        public bool _CargarSinFiltros
        {
            get { return _lCargarSinFiltros; }
            set { _lCargarSinFiltros = value; }
        }

        [DefaultValue(false), Description("Articulo seleccionado")]
        public string _ArticuloSeleccionado
        {
            get { return _lArticuloSeleccionado; }
            set { _lArticuloSeleccionado = value; }
        }

        [DefaultValue(false), Description("Ocultar panel filtros")]
        public bool _OcultarPanelFiltros
        {
            // Inverted mapping: hiding filters means hiding _oFiltroHorizontal, the full-width row
            // of _oTablePpal.
            get { return !_oFiltroHorizontal.Visible; }
            set
            {
                _oFiltroHorizontal.Visible = !value;
            }
        }

        [DefaultValue(false), Description("Filtrar divisa")]
        public bool _FiltrarDivisa
        {
            get { return _oPanelDivisa.Visible; }
            set { _oPanelDivisa.Visible = value; }
        }

        [DefaultValue(true), Description("Permitir cambio de divisa")]
        public bool _PermitirCambioDivisa
        {
            get
            {
                return _lPermitirCambioDivisa;
            }
            set
            {
                // _lCambio is true when the value is unchanged, so evaluarReadOnlyDivisa runs only
                // on a real change.
                bool _lCambio = (_lPermitirCambioDivisa == value);
                _lPermitirCambioDivisa = value;
                if (!_lCambio)
                {
                    evaluarReadOnlyDivisa();
                }
            }
        }

        public object _GridDataSource
        {
            get { return _oGridDataSource; }
            set
            {
                _oGridDataSource = value;
                // Every assignment re-evaluates which grid is visible and rebinds it.
                _Check_GridDataSource();
            }
        }

        protected Listados _Listado
        {
            get { return _oListado; }
            set
            {
                _oListado = value;
                // The listado gets the currency combo's settings only at runtime and only when the
                // currency filter is active; a null value is stored without touching cmbDivisa.
                if (_FiltrarDivisa && value != null && !DesignMode) { _oListado._ActualizarPropiedadesDivisa(cmbDivisa); }
            }
        }

        protected Listados _ListadoDetalle
        {
            get { return _oListadoDetalle; }
            set
            {
                _oListadoDetalle = value;
                if (_FiltrarDivisa && value != null && !DesignMode) { _oListadoDetalle._ActualizarPropiedadesDivisa(cmbDivisa); }
            }
        }




        #endregion

        public FormSalirProveedorArticulo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clase,general,Se invoca este metodo en el formulario donde quiere que se cargen los datos
        /// </summary>
        [Description("Al cambiar de proveedor o artículo se disparará automáticamente el código de este procedimiento.")]
        protected virtual void _Cargar_Datos()
        { }

        private void txtProveedor__Codigo_Cambiado()
        {
            // The guard skips reloads when the control reports the code already stored.
            if (_Proveedor != txtProveedor._Codigo)
            {
                _lLastSelectedIndex = 0;
                _Proveedor = txtProveedor._Codigo;

                // Unlike the article handler, this respects _Control_Carga_Datos, so with
                // _CargarSinFiltros off and the article filter shown, no load happens until an
                // article is entered.
                if (_Control_Carga_Datos())
                {
                    _Cargar_Datos();
                }
            }
        }

        private void txtArticulo__Codigo_Cambiado()
        {
            if (_Articulo != txtArticulo._Codigo)
            {
                _lLastSelectedIndex = 0;
                _Articulo = txtArticulo._Codigo;

                // With _CargarSinFiltros false, a load needs both the article filter shown and a
                // non-blank supplier; otherwise the new article is stored but nothing reloads.
                if (_CargarSinFiltros)
                {
                    _Cargar_Datos();
                }
                else if (_FiltrarArticulo && !string.IsNullOrWhiteSpace(_Proveedor))
                {
                    _Cargar_Datos();
                }
            }
        }

        private void cmbDivisa__Codigo_Cambiado()
        {
            // The index is reset and data reloaded on every notification, even when the code
            // equals _Divisa; only the property assignment is skipped in that case.
            _lLastSelectedIndex = 0;

            if (_Divisa != cmbDivisa._Codigo)
            {
                _Divisa = cmbDivisa._Codigo;
            }

            _Cargar_Datos();
        }

        /// <summary>
        /// descrip,general,Primer procedimiento invocado al mostrar el formulario
        /// </summary>
        private void FormSalirProveedorArticulo_Shown(object sender, EventArgs e)
        {
            // Seeds the supplier control from the property set by the caller before showing the
            // form.
            txtProveedor._Codigo = _Proveedor;
            // _FiltrarDivisa is set from the global wl_divisacompra before evaluarReadOnlyDivisa
            // runs, because that method reads it to enable or disable cmbDivisa.
            _FiltrarDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra", false));

            if (_FiltrarDivisa && !string.IsNullOrWhiteSpace(_Divisa))
            {
                // This runs before the cmbDivisa change handler is attached below, so seeding the
                // combo here does not trigger an extra load.
                cmbDivisa._Codigo = _Divisa;
            }

            evaluarReadOnlyDivisa();

            // Initial load, gated by the same rule the supplier handler uses.
            if (_Control_Carga_Datos()) { _Cargar_Datos(); }

            if (_FiltrarArticulo)
                txtArticulo._Codigo = _Articulo;   // ojo con en change

            btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            btRefrescar.ImageAlign = ContentAlignment.MiddleLeft;

            btVerPedido.Image = brinoria.images.Properties.Resources.doc_navigate;
            btVerPedido.ImageAlign = ContentAlignment.MiddleLeft;

            // Places the print button on the exit button's row, 3 pixels to its left.
            this.btImprimir1.Top = this.btSalir1.Top;
            this.btImprimir1.Left = this.btSalir1.Left - (this.btImprimir1.Width + 3);
            this.btImprimir1.Image = brinoria.images.Properties.Resources.doc_print;
            // Run again so a _GridDataSource assigned before showing takes effect on the visible
            // grid.
            _Check_GridDataSource();

            if (!this.DesignMode)
            {
                this.cmbDivisa._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.cmbDivisa__Codigo_Cambiado);       // atacheamos el evento de cambio aquí porque solo tiene sentido en runtime
                this.btRefrescar.Click += btRefrescar_Click;    // atacheamos el evento aquí porque solo tiene sentido en runtime
            }
        }

        private void btRefrescar_Click(object sender, EventArgs e)
        {
            OnRefrescarClick();
        }

        protected virtual void OnRefrescarClick()
        { }

        protected virtual void OnDivisaChanged()
        { }

        private void _Check_GridDataSource()
        {
            // The null test comes first so GetType is never called on null; a null or
            // non-IListados source shows ewgridDatos.
            if (_oGridDataSource == null || !typeof(IListados).IsAssignableFrom(_GridDataSource.GetType()))
            {
                ewgridViewListDatos.Visible = false;
                ewgridDatos.Visible = true;

                // Only a DataTable is bound; any other non-IListados object leaves ewgridDatos
                // with its previous DataSource.
                if (_oGridDataSource != null && typeof(DataTable).IsAssignableFrom(_GridDataSource.GetType()))
                {
                    ewgridDatos.DataSource = (DataTable)_oGridDataSource;
                }
            }
            else
            {
                ewgridViewListDatos.Visible = true;
                ewgridDatos.Visible = false;
                ewgridViewListDatos._Listado = ((IListados)_oGridDataSource);
                ewgridViewListDatos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
        }

        /// <summary>
        /// descrip,general,Valida si esta todo informado para cargar los datos
        /// Controla si se debe cargar los datos iniciales
        /// </summary>
        /// <returns></returns>
        private bool _Control_Carga_Datos()
        {
            // Returns true when loading without filters, when the article filter is hidden, or
            // when it is shown and an article code is non-blank; false only with _CargarSinFiltros
            // off, the article panel shown and no article.
            if (_CargarSinFiltros || !_FiltrarArticulo || _FiltrarArticulo && (!string.IsNullOrWhiteSpace(_Articulo) || !string.IsNullOrWhiteSpace(_cArticulo)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clase,general,Método lanzado ante la señalización de la propiedad _Proveedor
        /// </summary>
        internal virtual void OnProveedorChanged()
        {
            // Re-evaluated first so the combo's enabled state follows the new supplier even when
            // currency changes are not allowed.
            evaluarReadOnlyDivisa();
            if (!_PermitirCambioDivisa) { return; }

            List<string> lMonedasCompra = Divisa._GetMonedasComprasProveedor(_Proveedor);
            string lMonedas = "";
            string lSeparador = "";
            foreach (string lMoneda in lMonedasCompra)
            {
                // Each code is quoted with embedded quotes doubled, giving for codes A and B the
                // list 'A', 'B'.
                lMonedas += lSeparador + "'" + (lMoneda ?? "").Replace("'", "''") + "'";
                lSeparador = ", ";
            }

            // Limits the currency browser to the supplier's purchase currencies.
            cmbDivisa._Browser_Condicion = " CODIGO IN ( " + lMonedas + " ) ";
            string CodDivisaProveedor = new Proveedor(_Proveedor)._Moneda;

            if (string.IsNullOrWhiteSpace(CodDivisaProveedor))
            {
                // A supplier with no currency of its own falls back to the global wc_moneda.
                CodDivisaProveedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            }


            // Once the Shown handler has attached cmbDivisa__Codigo_Cambiado, a change reported by
            // the combo here sets _Divisa and reloads data.
            cmbDivisa._Codigo = CodDivisaProveedor;
        }

        private void evaluarReadOnlyDivisa()
        {
            // The combo is disabled when there is no supplier, the currency filter is off, or
            // changes are disallowed; otherwise it is enabled.
            if (string.IsNullOrWhiteSpace(_Proveedor) || !_FiltrarDivisa || !_PermitirCambioDivisa)
            {
                cmbDivisa.Enabled = false;
            }
            else
            {
                if (!cmbDivisa.Enabled) { cmbDivisa.Enabled = true; }
            }
        }

        private void btCapturar_Click(object sender, EventArgs e)
        {
            if (ewgridDatos.SelectedRows.Count > 0)
            {
                // Takes the first cell of the first selected row, trimmed, and stores it before
                // clicking the exit button, so it is already set when btSalir1's handler runs.
                _ArticuloSeleccionado = ewgridDatos.SelectedRows[0].Cells[0].Value.ToString().Trim();
                this.btSalir1.PerformClick();
            }
        }

        protected virtual void btVerPedido_Click(object sender, EventArgs e)
        {
            string empresa, documento;
            // ewgridDatos is checked first, so if both grids have a selection the DataTable grid
            // wins; either grid must have a column named Documento.
            if (ewgridDatos.SelectedRows.Count > 0)
            {
                empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                documento = ewgridDatos.SelectedRows[0].Cells["Documento"].Value.ToString().Trim();
            }
            else if (ewgridViewListDatos.SelectedRows.Count > 0)
            {
                empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                documento = ewgridViewListDatos.SelectedRows[0].Cells["Documento"].Value.ToString().Trim();
            }
            else
            {
                _MessageBox("Debe seleccionar un documento para poder mostrarlo ",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1,
                                DialogResult.OK);
                return;
            }

            // Opens the document modally with the current global wc_empresa and the selected
            // document number.
            frmDocCompraPedido ifrm = new frmDocCompraPedido();
            ifrm._Mantener_Ejecucion = true;
            ifrm._Load(ifrm._Documento, empresa, documento);
            ifrm._ShowDialog();
        }

        #region Métiodos métodos auxiliares y que se deben llevar al módulo base

        protected virtual int _CalcularAlturaDisponible()
        {
            // Height between the header table and the exit button; with btSalir1.Top 532 and
            // _oTablePpal.Bottom 196 (10 + 186) it is 532 - 196 - 6 - 6 - 10 = 314.
            return btSalir1.Top - _oTablePpal.Bottom - _nSeparacionControles - _nSeparacionControles - _nFactorDeCorreccion;
        }

        protected virtual int _CalcularAnchoControlCabecera()
        {
            // Uses the outer form Width, so a form 750 wide gives 709 for the grid.
            return this.Width - _nMargenesGenerales;
        }

        protected virtual Point _CalcularLocationDatos()
        {
            // The grid starts at the table's left edge, one gap below it; with the designer layout
            // that is (12, 202).
            return new Point(_oTablePpal.Location.X, _oTablePpal.Bottom + _nSeparacionControles);
        }

        #endregion

        #region Métodos para la configuración de la divisa

        protected txtDivisaBase _ObtenerControlDivisa()
        {
            return cmbDivisa;
        }

        protected void _AplicarConfiguracionDivisa(brinoria.listados.Clases.Listados toListado)
        {
            if (toListado != null) { toListado._ActualizarPropiedadesDivisa(cmbDivisa); }
        }

        protected string _ObtenerNombreDivisa()
        {
            // A blank code is reported as Todas for report headers.
            if (string.IsNullOrWhiteSpace(cmbDivisa._Codigo)) { return "Todas"; }

            return cmbDivisa._DescripcionCodigo.TrimEnd();
        }

        protected string _ObtenerSimboloDivisa()
        {
            string lSimbolo = Divisa._ObtenerSimboloDivisa(cmbDivisa._Codigo);
            // Wraps the symbol in parentheses; an empty symbol yields an empty string rather than
            // ().
            if (!string.IsNullOrWhiteSpace(lSimbolo)) { return "(" + lSimbolo + ")"; }

            return "";
        }

        protected string _ObtenerSimboloDivisaEmpresa()
        {
            // Returns nothing when no currency is chosen, otherwise the company currency symbol
            // from EW_GLOBAL._Moneda in parentheses.
            if (string.IsNullOrWhiteSpace(cmbDivisa._Codigo)) { return ""; }

            return "(" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
        }

        protected virtual void _InicializarGrids()
        {
            // Both grids get the same size and position, since only one of them is visible at a
            // time.
            ewgridViewListDatos.Size = new Size(_CalcularAnchoControlCabecera(), _CalcularAlturaDisponible());
            ewgridViewListDatos.Location = _CalcularLocationDatos();
            ewgridViewListDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridViewListDatos.ReadOnly = true;

            ewgridDatos.Size = new Size(_CalcularAnchoControlCabecera(), _CalcularAlturaDisponible());
            ewgridDatos.Location = _CalcularLocationDatos();
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridDatos.ReadOnly = true;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridDatos.RowHeadersWidth = 24;
            ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToDeleteRows = false;
        }

        protected void _ConfigurarGridDivisa(Listados toListado, ref ewgrid toGrid)
        {
            // When the listado uses no currency or only the company's own, the currency columns
            // are dropped and the plain precio and importe stay.
            if (_NoUtilizaDivisa(toListado) || _UsaLaMismaDivisaQueLaEmpresa(toListado))
            {
                if (toGrid.Columns.Contains("divisa_precio")) { toGrid.Columns.Remove("divisa_precio"); }
                if (toGrid.Columns.Contains("divisa_importe")) { toGrid.Columns.Remove("divisa_importe"); }
                if (toGrid.Columns.Contains("divisa")) { toGrid.Columns.Remove("divisa"); }
            }
            else
            {
                // For a DataTable source, columns are reordered in the table and it is rebound
                // before the grid columns are touched.
                if (toGrid.DataSource is DataTable)
                {
                    DataTable lDataTable = (DataTable)toGrid.DataSource;
                    _CorreccionesDesordenColumnas(ref lDataTable);
                    toGrid.DataSource = lDataTable;
                }
                // In foreign-currency mode the plain columns go, leaving the divisa_ ones, which
                // then get the listado's decimal masks.
                if (toGrid.Columns.Contains("precio")) { toGrid.Columns.Remove("precio"); }
                if (toGrid.Columns.Contains("importe")) { toGrid.Columns.Remove("importe"); }
                correccionesDesordenColumnas(ref toGrid);
                _ConfigurarColumnaNumerica("divisa_precio", toListado._DivisaConfig._DivisaMascaraPrecio, ref toGrid, "", true);
                _ConfigurarColumnaNumerica("divisa_importe", toListado._DivisaConfig._DivisaMascaraImporte, ref toGrid, "", true);
            }
        }

        private void correccionesDesordenColumnas(ref ewgrid toDatos)
        {
            // Each of these moves a column to the last display position; importe goes last after
            // divisa_importe, so when both exist importe ends up at the end.
            if (toDatos.Columns.Contains("divisa_importe")) { toDatos.Columns["divisa_importe"].DisplayIndex = toDatos.Columns.Count - 1; }
            if (toDatos.Columns.Contains("importe")) { toDatos.Columns["importe"].DisplayIndex = toDatos.Columns.Count - 1; }
            // Reads _Listado, not the toListado passed to _ConfigurarGridDivisa, so _Listado must
            // be set before this runs.
            if (!_Listado._DivisaConfig._DivisaTodas && toDatos.Columns.Contains("divisa"))
            {
                toDatos.Columns.Remove("divisa");
            }
            else
            {
                if (toDatos.Columns.Contains("divisa"))
                {
                    int lPrecio = toDatos.Columns.Contains("precio") ? toDatos.Columns["precio"].DisplayIndex : 1000;
                    int lDivisaPrecio = toDatos.Columns.Contains("divissa_precio") ? toDatos.Columns["divissa_precio"].DisplayIndex : 1000;
                    int lImporte = toDatos.Columns.Contains("importe") ? toDatos.Columns["importe"].DisplayIndex : 1000;
                    int lDivisaImporte = toDatos.Columns.Contains("divisa_importe") ? toDatos.Columns["divisa_importe"].DisplayIndex : 1000;
                    // 1000 marks an absent column; the divisa column goes just before the earliest
                    // price or amount column, e.g. precio at 3 and importe at 5 give lMenor 3 and
                    // divisa at index 2.
                    int lMenor = Math.Min(Math.Min(lPrecio, lDivisaPrecio), Math.Min(lImporte, lDivisaImporte));

                    if (lMenor < 1000) { toDatos.Columns["divisa"].DisplayIndex = lMenor - 1; }
                }
            }
        }

        protected void _CorreccionesDesordenColumnas(ref DataTable toDatos)
        {
            // Same reordering as correccionesDesordenColumnas, but it changes the DataTable's
            // column ordinals instead of grid display indexes.
            if (toDatos.Columns.Contains("divisa_importe")) { toDatos.Columns["divisa_importe"].SetOrdinal(toDatos.Columns.Count - 1); }
            if (toDatos.Columns.Contains("importe")) { toDatos.Columns["importe"].SetOrdinal(toDatos.Columns.Count - 1); }
            // Also depends on _Listado being set.
            if (!_Listado._DivisaConfig._DivisaTodas && toDatos.Columns.Contains("divisa"))
            {
                toDatos.Columns.Remove("divisa");
            }
            else
            {
                if (toDatos.Columns.Contains("divisa"))
                {
                    int lPrecio = toDatos.Columns.Contains("precio") ? toDatos.Columns["precio"].Ordinal : 1000;
                    int lDivisaPrecio = toDatos.Columns.Contains("divissa_precio") ? toDatos.Columns["divissa_precio"].Ordinal : 1000;
                    int lImporte = toDatos.Columns.Contains("importe") ? toDatos.Columns["importe"].Ordinal : 1000;
                    int lDivisaImporte = toDatos.Columns.Contains("divisa_importe") ? toDatos.Columns["divisa_importe"].Ordinal : 1000;
                    int lMenor = Math.Min(Math.Min(lPrecio, lDivisaPrecio), Math.Min(lImporte, lDivisaImporte));

                    if (lMenor < 1000) { toDatos.Columns["divisa"].SetOrdinal(lMenor - 1); }
                }
            }
        }

        private bool _UsaLaMismaDivisaQueLaEmpresa(Listados toListado)
        {
            bool lUsaDivisa = !toListado._DivisaConfig._DivisaTodas;
            bool lDivisaEspecifica = toListado._DivisaConfig._DivisaEspecifica;
            // wc_moneda is trimmed before comparison, while _DivisaCodigo is compared as stored.
            bool lMismaDivisaQueEmpresa = toListado._DivisaConfig._DivisaCodigo == Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim();

            // True only for a single specific currency that equals the company currency.
            return lUsaDivisa && lDivisaEspecifica && lMismaDivisaQueEmpresa;
        }

        private bool _NoUtilizaDivisa(Listados toListado)
        {
            // True when the listado neither targets one specific currency nor shows all of them.
            return !toListado._DivisaConfig._DivisaEspecifica && !toListado._DivisaConfig._DivisaTodas;
        }

        /// <summary>
        /// Modifies and returns the same DataTable instance passed in.
        /// </summary>
        protected DataTable _SuprimirColumnas(DataTable tdtDatos, Listados toListado)
        {
            if (_NoUtilizaDivisa(toListado) || _UsaLaMismaDivisaQueLaEmpresa(toListado))
            {
                if (tdtDatos.Columns.Contains("divisa_precio")) { tdtDatos.Columns.Remove("divisa_precio"); }
                if (tdtDatos.Columns.Contains("divisa_importe")) { tdtDatos.Columns.Remove("divisa_importe"); }
                if (tdtDatos.Columns.Contains("divisa")) { tdtDatos.Columns.Remove("divisa"); }
                if (tdtDatos.Columns.Contains("divisa_total")) { tdtDatos.Columns.Remove("divisa_total"); }
            }
            else
            {
                if (tdtDatos.Columns.Contains("precio")) { tdtDatos.Columns.Remove("precio"); }
                if (tdtDatos.Columns.Contains("importe")) { tdtDatos.Columns.Remove("importe"); }
                if (tdtDatos.Columns.Contains("total")) { tdtDatos.Columns.Remove("total"); }
                // After the plain columns are removed, the divisa_ columns take their names, so
                // the output has Precio, Importe, Simbolo and total either way.
                if (tdtDatos.Columns.Contains("divisa_precio")) { tdtDatos.Columns["divisa_precio"].ColumnName = "Precio"; }
                if (tdtDatos.Columns.Contains("divisa_importe")) { tdtDatos.Columns["divisa_importe"].ColumnName = "Importe"; }
                if (tdtDatos.Columns.Contains("divisa")) { tdtDatos.Columns["divisa"].ColumnName = "Simbolo"; }
                if (tdtDatos.Columns.Contains("divisa_total")) { tdtDatos.Columns["divisa_total"].ColumnName = "total"; }
            }

            return tdtDatos;
        }

        protected void _ConfigurarColumnaNumerica(string tcNombreColumna, string tcMascara, ref ewgrid toGrid, string tcHeaderText = "", bool tlIsDecimal = true)
        {
            if (toGrid.Columns.Contains(tcNombreColumna))
            {
                // The value type is switched to decimal by default so the mask is applied as a
                // number format; a missing column is ignored.
                if (tlIsDecimal) { toGrid.Columns[tcNombreColumna].ValueType = typeof(decimal); }
                toGrid.Columns[tcNombreColumna].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                toGrid.Columns[tcNombreColumna].DefaultCellStyle.Format = tcMascara;
                if (!string.IsNullOrWhiteSpace(tcHeaderText)) { toGrid.Columns[tcNombreColumna].HeaderText = tcHeaderText; }
            }
        }


        protected virtual void _SetFiltrosReportDivisa()
        {
            // Dictionary.Add throws on an existing key, so none of these filter keys may already
            // be in _Filtros when this runs.
            this.btImprimir1._Filtros.Add("Divisa", _FiltrarDivisa ? _ObtenerNombreDivisa() : "");
            string lSimboloDivisa = _FiltrarDivisa ? _ObtenerSimboloDivisa() : "";
            this.btImprimir1._Filtros.Add("SimboloDivisa", lSimboloDivisa);
            this.btImprimir1._Filtros.Add("TituloPrecio", "Precio " + lSimboloDivisa);
            this.btImprimir1._Filtros.Add("TituloImporte", "Importe " + lSimboloDivisa);
            this.btImprimir1._Filtros.Add("SimboloDivisaEmpresa", _FiltrarDivisa ? _ObtenerSimboloDivisaEmpresa() : "");
            this.btImprimir1._Filtros.Add("NumeroPagina", 1);

            Divisa lDivisa = new Divisa(_Divisa);
            // A _PosicionSimbolo of 0 is passed as D, any other value as I.
            btImprimir1._Filtros.Add("wc_DivisaPosicionSimbolo", lDivisa._PosicionSimbolo == 0 ? "D" : "I");
            btImprimir1._Filtros.Add("wc_DivisaSimbolo", lDivisa._Simbolo.Trim());
            btImprimir1._Filtros.Add("wc_DivisaAbrev", lDivisa._Abrev);
            btImprimir1._Filtros.Add("wl_DivisaActiva", _FiltrarDivisa ? "1" : "0");

            // With no currency chosen, the masks come from _Listado's currency settings, so
            // _Listado must be set; otherwise they come from the chosen Divisa record.
            if (string.IsNullOrWhiteSpace(_Divisa))
            {
                btImprimir1._Filtros.Add("MascaraImporteNET", _Listado._DivisaConfig._DivisaMascaraImporte);
                btImprimir1._Filtros.Add("MascaraPrecioNET", _Listado._DivisaConfig._DivisaMascaraPrecio);
                // The wc_ masks wrap the .NET format in a composite pattern, e.g. mask N2 becomes
                // {0:N2}.
                btImprimir1._Filtros.Add("wc_MascaraImporte", "{0:" + _Listado._DivisaConfig._DivisaMascaraImporte + "}");
                btImprimir1._Filtros.Add("wc_MascaraPrecio", "{0:" + _Listado._DivisaConfig._DivisaMascaraPrecio + "}");
            }
            else
            {
                btImprimir1._Filtros.Add("MascaraImporteNET", lDivisa._MascaraImporte._Mascara_Net);
                btImprimir1._Filtros.Add("MascaraPrecioNET", lDivisa._MascaraPrecioVenta._Mascara_Net);
                btImprimir1._Filtros.Add("wc_MascaraImporte", "{0:" + lDivisa._MascaraImporte._Mascara_Net + "}");
                btImprimir1._Filtros.Add("wc_MascaraPrecio", "{0:" + lDivisa._MascaraPrecioVenta._Mascara_Net + "}");
            }
        }

        #endregion

        
    }
}
