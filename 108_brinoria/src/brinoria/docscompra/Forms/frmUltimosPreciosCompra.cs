/*
 * Shows, for one article and one supplier, the rows returned by the UltimosPreciosCompra listing:
 * document, date, warehouse, cost, quantities, price, discounts and amount. When the form is
 * shown, the preset article code is copied into the article box and the data is loaded before the
 * grid columns are built, because `ConfigurarGrid` chooses its columns from the loaded table and
 * from `_Listado`. `_Refrescar_Datos` runs the listing, stores the table as the grid source, and
 * writes the sum of the amount column into the read-only total box. It also hands the same table,
 * plus title, supplier, article and currency texts, to the print button. The refresh button
 * repeats the load and then the column rebuild, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.global;
using brinoria.images.Properties;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.docscompra.Forms
    {
    /// <summary>
    /// Builds on the supplier/article filter form, whose `_Proveedor`, `_Articulo`, `txtArticulo`,
    /// `txtProveedor`, grids and buttons this class uses.
    /// </summary>
    public class frmUltimosPreciosCompra : FormSalirProveedorArticulo
        {
        /// <summary>
        /// Designer container, released in `Dispose` when disposing is true.
        /// </summary>
        private IContainer                        components;
        private ewtextbox                         txtImporte;
        private ewlabel                           ewlabel4;

        
        private readonly Boolean    _lColor              = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private readonly Boolean    _lPeso               = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private readonly Boolean    _lCajas              = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        /// <summary>
        /// These masks give the .NET format strings (`_Mascara_Net`) used by the numeric grid
        /// columns. All of them except boxes come from dictionary keys; boxes use a fixed pattern.
        /// </summary>
        ewMascara _oMascaraUnidades = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_unidades);
        ewMascara _oMascaraImport = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_total);
        ewMascara _oMascaraPrecio = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
        ewMascara _oMascaraPorcent = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_tpc);
        ewMascara _oMascaraPeso = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso);
        ewMascara _oMascaraCajas = new ewMascara("999,999");

        /// <summary>
        /// The descriptions are read once per form instance and become the header and tooltip of
        /// the units and boxes columns. A missing variable gives an empty header, since
        /// `Convert.ToString(null)` returns an empty string.
        /// </summary>
        private readonly String _cDesUnidades        = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();
        private readonly String _cDesCajas           = Convert.ToString(EW_GLOBAL._GetVariable("wc_DesCajas")).Trim();
        private readonly Boolean _lTorbetro              = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));


        public frmUltimosPreciosCompra()
            {
            InitializeComponent();

            // The screen key and the shortcut option are only set when not running in the
            // designer.
            if (!DesignMode)
                {
                _Pantalla = "ULT_COM";
                _MostrarCrearAccesoDirecto = false;
                }

            // The header table gets the same computed width that `_InicializarGrids` gives both
            // grids, so all three line up.
            _oTablePpal.Width = _CalcularAnchoControlCabecera();
            btRefrescar.Visible = true;
            }

        /// <summary>
        /// The base setup runs first, and then both grids are resized to the header width with a
        /// fixed height of 225.
        /// </summary>
        protected override void _InicializarGrids()
            {
            base._InicializarGrids();
            ewgridViewListDatos.Size = new Size(_CalcularAnchoControlCabecera(), 225);
            ewgridDatos.Size = new Size(_CalcularAnchoControlCabecera(), 225);
            }

        /// <summary>
        /// Needs both an article code in `txtArticulo` and a supplier. With both present it loads
        /// data, the total and the print settings, then returns. Otherwise it only shows a message
        /// and moves focus.
        /// </summary>
        private void _Refrescar_Datos()
            {
            
            ewgridDatos.AutoGenerateColumns = false;
            // A new listing is created on each call. `ConfigurarGrid` later reads this instance's
            // `_DivisaConfig`, so it must run after this method.
            _Listado = new brinoria.listados.Listados.UltimosPreciosCompra
                {
                };

            Dictionary<String, Object> oHashTable = new Dictionary<string, object>();

            String lcMensaje;
            String lcArticulo = txtArticulo._Codigo.Trim();

            // The check uses the trimmed code, but the filter at the next line passes the
            // untrimmed `txtArticulo._Codigo`.
            if (!string.IsNullOrEmpty(lcArticulo) && !string.IsNullOrEmpty(_Proveedor))
                {
                oHashTable.Add("ArticuloUnico", txtArticulo._Codigo);
                oHashTable.Add("ProveedorUnico", _Proveedor);
                
                
                System.Data.DataTable loTableDatos = _Listado._Execute(oHashTable);
                _GridDataSource = loTableDatos;

                // Both grids get the listing's currency setup. The second grid goes through a
                // local because the call takes a ref argument; any reassignment of that argument
                // inside the call changes only the local.
                _ConfigurarGridDivisa(_Listado, ref ewgridDatos);
                ewgrid grid = ewgridViewListDatos;
                _ConfigurarGridDivisa(_Listado, ref grid);

                // When all currencies are shown at once there is no single-currency total, so the
                // box is emptied instead of summed.
                if (_FiltrarDivisa && _Listado._DivisaConfig._DivisaTodas)
                    {
                    txtImporte.Text = "";
                    }
                else
                    {
                    // Uses the currency amount when a specific currency is configured and the
                    // table has that column; otherwise it falls back to "importe". Null cells
                    // count as 0. For example, 10.50, null and 4.25 sum to 14.75.
                    string cCampo = _Listado._DivisaConfig._DivisaEspecifica ? "divisa_importe" : "importe";
                    if (!loTableDatos.Columns.Contains(cCampo))
                        cCampo = "importe";
                    // `Field<decimal>` expects the chosen column to hold decimal values.
                    decimal nTotal = loTableDatos.AsEnumerable().Select(r => Convert.ToDecimal(!r.IsNull(cCampo) ? r.Field<decimal>(cCampo) : 0)).Sum();
                    // The total is formatted with the amount mask of the listing's currency
                    // config.
                    txtImporte.Text = nTotal.ToString(_Listado._DivisaConfig._DivisaMascaraImporte);
                    }

                // The supplier and article are loaded only to get their names for the print
                // headers.
                var oProveedor = new Proveedor(_Proveedor);
                oProveedor._Load();

                var oArticulo = new Articulo(_Articulo, "", "");
                oArticulo._Load();

                // The article text comes from `_Articulo`, not from the text box. If `_Articulo`
                // is empty, the print header shows no article even when a code was typed.
                string cArticuloDescripcion = string.IsNullOrEmpty(_Articulo) ? string.Empty : $"{_Articulo} - {oArticulo._Nombre}";

                // The filters are cleared first, so each refresh adds the keys to an empty set.
                btImprimir1._Filtros.Clear();
                btImprimir1._Filtros.Add("Titulo", Text.ToUpper());
                btImprimir1._Filtros.Add("Proveedor", $"{_Proveedor} - {oProveedor._Nombre}");
                btImprimir1._Filtros.Add("Articulo", cArticuloDescripcion);
                // The currency name and symbols are filled only when filtering by currency. The
                // company symbol is wrapped in parentheses, for example "(€)" for a company symbol
                // of €.
                btImprimir1._Filtros.Add("Divisa", _FiltrarDivisa ? _ObtenerNombreDivisa() : "");
                btImprimir1._Filtros.Add("SimboloDivisa", _FiltrarDivisa ? _ObtenerSimboloDivisa() : "");
                btImprimir1._Filtros.Add("SimboloDivisaEmpresa", _FiltrarDivisa ? "(" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")" : "");
                btImprimir1._Filtros.Add("TituloCajas", "Cajas");
                // The print table is a copy of the default view, so its current filter and sort
                // apply. `_SuprimirColumnas` then removes columns according to the listing.
                btImprimir1._DataTable = _SuprimirColumnas(loTableDatos.DefaultView.ToTable(), _Listado);

                return;
                }

            // Both missing gives "Debe informar un proveedor y un artículo ". Only the supplier
            // missing gives "Debe informar un proveedor ". Only the article missing gives "Debe
            // informar un artículo ".
            lcMensaje = $"Debe informar {(string.IsNullOrEmpty(_Proveedor) ? "un proveedor" : "")}{(string.IsNullOrEmpty(lcArticulo) && string.IsNullOrEmpty(_Proveedor) ? " y un artículo" : string.IsNullOrEmpty(lcArticulo) ? "un artículo" : "")} ";
            _MessageBox(lcMensaje);

            // Focus goes to the article box whenever the article is missing, including when both
            // are missing; otherwise it goes to the supplier box.
            if (string.IsNullOrEmpty(lcArticulo))
                {
                txtArticulo._Focus();
                }
            else
                {
                txtProveedor._Focus();
                }
            }

        
        /// <summary>
        /// Sets up the form on first display. With a supplier present, the data loads before
        /// `ConfigurarGrid`, because column choice depends on the returned table, and loads again
        /// after the layout changes.
        /// </summary>
        private void frmUltimosPreciosCompra_Shown(Object sender, EventArgs e)
            {
            _FiltrarArticulo = true;
            // The preset article is copied into the text box before loading, because
            // `_Refrescar_Datos` reads the code from the box.
            txtArticulo._Codigo = _Articulo;
            _InicializarGrids();

            // This check uses `IsNullOrWhiteSpace`, while `_Refrescar_Datos` tests with
            // `IsNullOrEmpty`.
            if (!string.IsNullOrWhiteSpace(_Proveedor))
                {
                _Refrescar_Datos();
                }

            ConfigurarGrid();

            ewgridDatos._FiltrarPorColumna = true;
            ewgridViewListDatos._FiltrarPorColumna = true;

            txtImporte.ReadOnly = true;

            btRefrescar.Image = Resources.refresh;
            btRefrescar.ImageAlign = ContentAlignment.MiddleLeft;

            // Widens both the article panel and its text box by 370 pixels, so the field grows
            // together with its container.
            _oPanelArticulo.Width = _oPanelArticulo.Width + 370;
            txtArticulo.Width = txtArticulo.Width + 370;

            if (!string.IsNullOrWhiteSpace(_Proveedor))
                {
                _Refrescar_Datos();
                }
            }
        

        /// <summary>
        /// Rebuilds the columns of `ewgridDatos` only. Optional columns appear only when
        /// `_GridDataSource`, cast to a DataTable, contains them. Because the columns are cleared
        /// first, repeated calls don't duplicate them.
        /// </summary>
        private void ConfigurarGrid()
            {
            #region DATAGRID CONFIGURATION

            ewgrid GridConsulta = ewgridDatos;
            GridConsulta.Columns.Clear();
            GridConsulta.Refresh();

            #region Configurar Grid
            GridConsulta.AutoGenerateColumns = false;
            GridConsulta.RowHeadersVisible = false;
            GridConsulta.AllowUserToAddRows = false;
            GridConsulta.AllowUserToDeleteRows = false;
            GridConsulta.AllowUserToResizeRows = false;
            GridConsulta.AllowUserToResizeColumns = false;
            GridConsulta.AllowUserToOrderColumns = false;
            GridConsulta._FiltrarPorColumna = true;
            GridConsulta.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridConsulta.ScrollBars = ScrollBars.Vertical;
            GridConsulta.MultiSelect = false;
            GridConsulta.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            GridConsulta.SelectionMode = DataGridViewSelectionMode.CellSelect;
            #endregion

            #region Columnas

            ewDataGridViewTextBoxColumn columna;

            columna = new ewDataGridViewTextBoxColumn();
            columna.Name = "documento";
            columna.DataPropertyName = "documento";
            columna.HeaderText = "Albarán";
            columna.ValueType = typeof(String);
            columna.Visible = true;
            columna._NoParar = false;
            columna.ReadOnly = true;
            columna.Width = 250;
            columna.MinimumWidth = 80;
            columna.ToolTipText = "Albarán";
            GridConsulta.Columns.Add(columna);

            columna = new ewDataGridViewTextBoxColumn();
            columna.Name = "fecha";
            columna.DataPropertyName = "fecha";
            columna.HeaderText = "Fecha";
            columna.ValueType = typeof(String);
            columna.Visible = true;
            columna._NoParar = false;
            columna.ReadOnly = true;
            columna.Width = 250;
            columna.MinimumWidth = 80;
            columna.ToolTipText = "Fecha";
            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridConsulta.Columns.Add(columna);

            columna = new ewDataGridViewTextBoxColumn();
            columna.Name = "almacen";
            columna.DataPropertyName = "almacen";
            columna.HeaderText = "Almacén";
            columna.ValueType = typeof(String);
            columna.Visible = true;
            columna._NoParar = false;
            columna.ReadOnly = true;
            columna.Width = 250;
            columna.MinimumWidth = 80;
            columna.ToolTipText = "Almacén";
            GridConsulta.Columns.Add(columna);

            // The presence of "talla" alone adds both the size and the colour columns; "color" is
            // not checked separately.
            if (((DataTable)_GridDataSource).Columns.Contains("talla"))
                {

                columna = new ewDataGridViewTextBoxColumn();
                columna.Name = "talla";
                columna.DataPropertyName = "talla";
                columna.HeaderText = "Talla";
                columna.ValueType = typeof(String);
                columna.Visible = true;
                columna._NoParar = false;
                columna.ReadOnly = true;
                columna.Width = 250;
                columna.ToolTipText = "Talla";
                GridConsulta.Columns.Add(columna);

                columna = new ewDataGridViewTextBoxColumn();
                columna.Name = "color";
                columna.DataPropertyName = "color";
                columna.HeaderText = "Color";
                columna.ValueType = typeof(String);
                columna.Visible = true;
                columna._NoParar = false;
                columna.ReadOnly = true;
                columna.Width = 250;
                columna.ToolTipText = "Color";
                GridConsulta.Columns.Add(columna);

                }

            //EW_Coste
            columna = new ewDataGridViewTextBoxColumn();
            // Cost uses the purchase price mask, the same one as the plain price column.
            columna.Name = "coste";
            columna.DataPropertyName = "coste";
            columna.HeaderText = "Coste";
            columna.ValueType = typeof(decimal);
            columna.Visible = true;
            columna._NoParar = false;
            columna.ReadOnly = true;
            columna.Width = 250;
            columna.MinimumWidth = 80;
            columna.ToolTipText = "Coste";
            columna.DefaultCellStyle.Format = _oMascaraPrecio._Mascara_Net;
            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridConsulta.Columns.Add(columna);

            //EW_Peso
            if (((DataTable)_GridDataSource).Columns.Contains("peso"))
                {

                // Weight is shown only when the listing returned a "peso" column, formatted with
                // the weight mask.
                columna = new ewDataGridViewTextBoxColumn();
                columna.Name = "peso";
                columna.DataPropertyName = "peso";
                columna.HeaderText = "Peso";
                columna.ValueType = typeof(decimal); //DecimalType
                columna.Visible = true;
                columna._NoParar = false;
                columna.ReadOnly = true;
                columna.Width = 250;
                columna.ToolTipText = "Peso";
                columna.DefaultCellStyle.Format = _oMascaraPeso._Mascara_Net;
                columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                GridConsulta.Columns.Add(columna);
                }

            if (((DataTable)_GridDataSource).Columns.Contains("cajas"))
                {

                columna = new ewDataGridViewTextBoxColumn();
                columna.Name = "cajas";
                columna.DataPropertyName = "cajas";
                // Header and tooltip come from the global boxes description read at construction.
                columna.HeaderText = _cDesCajas;
                columna.ValueType = typeof(decimal); //DecimalType
                columna.Visible = true;
                columna._NoParar = false;
                columna.ReadOnly = true;
                columna.Width = 250;
                columna.ToolTipText = _cDesCajas;
                columna.DefaultCellStyle.Format = _oMascaraCajas._Mascara_Net;
                columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                GridConsulta.Columns.Add(columna);
                }

            columna = new ewDataGridViewTextBoxColumn();
            columna.Name = "unidades";
            columna.DataPropertyName = "unidades";
            // The units header and tooltip use the global units description.
            columna.HeaderText = _cDesUnidades;
            columna.ValueType = typeof(decimal); //DecimalType
            columna.Visible = true;
            columna._NoParar = false;
            columna.ReadOnly = true;
            columna.Width = 250;
            columna.ToolTipText = _cDesUnidades;
            columna.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridConsulta.Columns.Add(columna);

            // Exactly one price column is added: the plain price when "divisa_precio" is absent,
            // and the currency price otherwise.
            if (!((DataTable)_GridDataSource).Columns.Contains("divisa_precio"))
                {
                //EW_Precio
                columna = new ewDataGridViewTextBoxColumn();
                columna.Name = "precio";
                columna.DataPropertyName = "precio";
                columna.HeaderText = "Precio";
                columna.ValueType = typeof(decimal); //DecimalType
                columna.Visible = true;
                columna._NoParar = false;
                columna.ReadOnly = true;
                columna.Width = 250;
                columna.MinimumWidth = 80;
                columna.ToolTipText = "Precio";
                columna.DefaultCellStyle.Format = _oMascaraPrecio._Mascara_Net;
                columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                GridConsulta.Columns.Add(columna);
                }
            if (((DataTable)_GridDataSource).Columns.Contains("divisa_precio"))
                {
                //EW_Precio
                columna = new ewDataGridViewTextBoxColumn();
                columna.Name = "divisa_precio";
                columna.DataPropertyName = "divisa_precio";
                columna.HeaderText = "Precio (Divisa)";
                columna.ValueType = typeof(decimal); //DecimalType
                columna.Visible = true;
                columna._NoParar = false;
                columna.ReadOnly = true;
                columna.Width = 250;
                columna.MinimumWidth = 80;
                columna.ToolTipText = "Precio (Divisa)";
                // The currency price uses the total mask, not the price mask.
                columna.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                GridConsulta.Columns.Add(columna);
                }

            //EW_Dto_1
            columna = new ewDataGridViewTextBoxColumn();
            columna.Name = "dto1";
            columna.DataPropertyName = "dto1";
            columna.HeaderText = "Dto. 1";
            columna.ValueType = typeof(decimal); //DecimalType
            columna.Visible = true;
            columna._NoParar = false;
            columna.ReadOnly = true;
            columna.Width = 250;
            columna.ToolTipText = "Dto. 1";
            // Both discount columns use the percentage mask.
            columna.DefaultCellStyle.Format = _oMascaraPorcent._Mascara_Net;
            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridConsulta.Columns.Add(columna);

            //EW_Dto_2
            columna = new ewDataGridViewTextBoxColumn();
            columna.Name = "dto2";
            columna.DataPropertyName = "dto2";
            columna.HeaderText = "Dto. 2";
            columna.ValueType = typeof(decimal); //DecimalType
            columna.Visible = true;
            columna._NoParar = false;
            columna.ReadOnly = true;
            columna.Width = 250;
            columna.ToolTipText = "Dto. 2";
            columna.DefaultCellStyle.Format = _oMascaraPorcent._Mascara_Net;
            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridConsulta.Columns.Add(columna);

            // As with price, the plain amount shows only when no currency amount column exists.
            // This matches the column the total falls back to.
            if (!((DataTable)_GridDataSource).Columns.Contains("divisa_importe"))
                {
                columna = new ewDataGridViewTextBoxColumn();
                columna.Name = "importe";
                columna.DataPropertyName = "importe";
                columna.HeaderText = "Importe";
                columna.ValueType = typeof(decimal); //DecimalType
                columna.Visible = true;
                columna._NoParar = false;
                columna.ReadOnly = true;
                columna.Width = 250;
                columna.MinimumWidth = 80;
                columna.ToolTipText = "Importe";
                columna.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                GridConsulta.Columns.Add(columna);
                }

            // The currency code column is added under the same condition that leaves the total box
            // empty, so each row shows its own currency.
            if (_FiltrarDivisa && _Listado._DivisaConfig._DivisaTodas)
                {
                columna = new ewDataGridViewTextBoxColumn();
                columna.Name = "divisa";
                columna.DataPropertyName = "divisa";
                columna.HeaderText = "Divisa";
                columna.ValueType = typeof(String);
                columna.Visible = true;
                columna._NoParar = false;
                columna.ReadOnly = true;
                columna.Width = 250;
                columna.ToolTipText = "Divisa";
                columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                GridConsulta.Columns.Add(columna);
                }
            // The currency amount column uses the same total mask as the plain amount.
            if (((DataTable)_GridDataSource).Columns.Contains("divisa_importe"))
                {
                columna = new ewDataGridViewTextBoxColumn();
                columna.Name = "divisa_importe";
                columna.DataPropertyName = "divisa_importe";
                columna.HeaderText = "Importe (Divisa)";
                columna.ValueType = typeof(decimal); //DecimalType
                columna.Visible = true;
                columna._NoParar = false;
                columna.ReadOnly = true;
                columna.Width = 250;
                columna.MinimumWidth = 80;
                columna.ToolTipText = "Importe (Divisa)";
                columna.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                GridConsulta.Columns.Add(columna);
                }

            #endregion
            #endregion
            }

        /// <summary>
        /// After the base handling, reloads data and then rebuilds the columns. The order matters
        /// because column choice reads the newly loaded table.
        /// </summary>
        protected override void OnRefrescarClick()
            {
            base.OnRefrescarClick();
            _Refrescar_Datos();
            ConfigurarGrid();
            }

        /// <summary>
        /// Releases the designer components, then lets the base form dispose its own resources.
        /// </summary>
        protected override void Dispose(Boolean disposing)
            {
            if (disposing && components != null)
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// Designer layout. It places the "Importe total:" label and the right-aligned total box at
        /// the bottom, sets the print report name, enables both the supplier and article filters,
        /// and wires the Shown handler.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUltimosPreciosCompra));
            this.txtImporte = new brinoria.objetos.ewtextbox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // txtProveedor
            // 
            this.txtProveedor._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // txtArticulo
            // 
            this.txtArticulo._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // btCapturarArt
            // 
            this.btCapturarArt._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCapturarArt._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCapturarArt.Location = new System.Drawing.Point(12, 463);
            // 
            // btVerPedido
            // 
            this.btVerPedido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerPedido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btVerPedido.Location = new System.Drawing.Point(108, 463);
            // 
            // btImprimir1
            // 
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir1._Report = "list_ultimos_precios_compra.report";
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(790, 463);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(892, 463);
            // 
            // txtImporte
            // 
            this.txtImporte._CanChangeStyle = false;
            this.txtImporte._DescripcionError = "";
            this.txtImporte._DescripcionOpcional = null;
            this.txtImporte._EditMode = false;
            this.txtImporte._ErrorValidation = false;
            this.txtImporte._EsOpcionalConfigUser = false;
            this.txtImporte._NoMostrarTecladoTactil = false;
            this.txtImporte._PasswordChar = '\0';
            this.txtImporte._PermitirConfigUser = true;
            this.txtImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporte._SoloNumeros = false;
            this.txtImporte._Tactil_Teclat_Numeric = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte._UsuarioPermiteConfigUser = false;
            this.txtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImporte.Location = new System.Drawing.Point(846, 434);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(135, 24);
            this.txtImporte.TabIndex = 33;
            this.txtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.Location = new System.Drawing.Point(749, 437);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(87, 17);
            this.ewlabel4.TabIndex = 32;
            this.ewlabel4.Text = "Importe total:";
            // 
            // frmUltimosPreciosCompra
            // 
            this._FiltrarArticulo = true;
            this._FiltrarProveedor = true;
            this._OcultarPanelFiltros = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 512);
            this.Controls.Add(this.txtImporte);
            this.Controls.Add(this.ewlabel4);
            this.MinimumSize = new System.Drawing.Size(1010, 550);
            this.Name = "frmUltimosPreciosCompra";
            this.Text = "Últimos precios de compra";
            this.Shown += new System.EventHandler(this.frmUltimosPreciosCompra_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.ewlabel4, 0);
            this.Controls.SetChildIndex(this.txtImporte, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        }
    }
