/*
 * Lets the user review, for each data type set up for transfer, the documents that can be carried
 * into another fiscal year, and tick the ones to transfer. The upper grid is bound to _TipoDatos,
 * one row per type with its total and selected counts. Selecting a row loads that type's documents
 * into the lower grid through CargarDetalle. The date, company and "facturable" filters rebuild
 * the shown list from the full list. Every tick passes through several selection rules, and
 * RefrescarRegistros then writes the new selected count back to the upper grid. The constructor
 * must create the table before Load builds both grids, and the type grid is built before the
 * detail grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.@global;

using CallaBex.S50.NuevoEjercicio.Interficies;
using CallaBex.S50.NuevoEjercicio.Clases;

using brinoria.usuario;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public partial class AsistenteDatosDetalle : UserControl
    {
        /// <summary>
        /// Numeric mask taken from the global mask dictionary; its .NET format string is used for
        /// every amount and unit column in the detail grid.
        /// </summary>
        readonly ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
        DataTable ldtFilas = new DataTable();
        /// <summary>
        /// One row per data type with columns clave, addon, nombre, total and sel. It is the data
        /// source of ewgridTipoDato and is refilled by CargarDatosTraspasar.
        /// </summary>
        DataTable _TipoDatos = new DataTable();

        /// <summary>
        /// Type of the row currently selected in the upper grid. It is set on every selection
        /// change and drives CargarDetalle, the button captions and the orange row colouring.
        /// </summary>
        Config.eTipoDato _claveTipoDato;
        /// <summary>
        /// Handler object for the current type, from Config.GetClaseDatos. It stays null until a
        /// type with a handler has been loaded, and the two button handlers do nothing while it is
        /// null.
        /// </summary>
        Interficies.IDatos _loDatos;

        /// <summary>
        /// Key read from the current upper-grid row; _claveSel holds the key whose detail was last
        /// loaded, so a repeated selection of the same type can be skipped.
        /// </summary>
        string _clave = string.Empty;
        string _claveSel = string.Empty;

        /// <summary>
        /// Set while RefrescarRegistros rewrites the sel cell and reselects the row, so the
        /// selection handler ignores the events that this raises.
        /// </summary>
        bool _Updatesel;
        /// <summary>
        /// False only while _Refrescar runs, which turns off the "same type already loaded"
        /// shortcut in the selection handler.
        /// </summary>
        bool _RefrescarFin;

        /// <summary>
        /// _listDetalle is the filtered list bound to the detail grid. _listDetalleBase is the full
        /// list for the type, and every filter is built from it. Both lists hold the same document
        /// objects, so a tick made on a filtered row is counted from the base list.
        /// </summary>
        List<IDocDetalle> _listDetalle = new List<IDocDetalle>();
        List<IDocDetalle> _listDetalleBase = new List<IDocDetalle>();
        /// <summary>
        /// Header, order and width of every detail column as set up in ConfigurarGridDetalle.
        /// CargarDetalle reapplies it before each type's overrides, so one type's layout does not
        /// carry over to the next.
        /// </summary>
        List<ColumnDetalle> _listColumnDetalleBase = new List<ColumnDetalle>();

        /// <summary>
        /// Text colour for purchase invoices dated within the origin year. It is the same colour as
        /// the designer's panelFacturasEjer legend square.
        /// </summary>
        Color _ColorNaranja = Color.FromArgb(239, 103, 0);
        /// <summary>
        /// Per-document selection restrictions built by Functions._CargarDatosTraspasarAddonsLista.
        /// PermitirDocSeleccion checks ticks against them, and they are rebuilt one type at a time
        /// after a refresh.
        /// </summary>
        List<brinoria.interficies.IAperturaDocSeleccionar> _lstDocSeleccionar = new List<brinoria.interficies.IAperturaDocSeleccionar>();
        /// <summary>
        /// Detail documents of all listed types, gathered by CargarDatosTraspasar. It is the input
        /// used to build _lstDocSeleccionar when the grid is first set up.
        /// </summary>
        List<IDocDetalle> _lstDocDetalle = new List<IDocDetalle>();
        /// <summary>
        /// Log list passed by reference to the add-on loaders, which may append messages to it.
        /// </summary>
        List<string> _lstMsgLog = new List<string>();

        /// <summary>
        /// InitializeComponent must run first so the controls exist. The data table is then created
        /// here, before Load binds it to the grid.
        /// </summary>
        public AsistenteDatosDetalle()
        {
            InitializeComponent();
            lblNavegaSoloLectura.Visible = false;
            lblNavegaSoloLectura.ForeColor = Color.FromArgb(0, 127, 100);

            ConstructorPrivado();

            // Any change of company in the company selector re-runs the detail filter.
            if (txtEmpresaEjer != null)
            {
                txtEmpresaEjer._Codigo_Empresa_Cambiado += TxtEmpresaEjer__Codigo_Empresa_Cambiado;
            }
        }

        /// <summary>
        /// Public reload of the whole step. It empties the detail grid, selects the first type row,
        /// and rebuilds the type table from configuration. _RefrescarFin stays false throughout, so
        /// any selection change raised meanwhile reloads the detail even when it is the same type
        /// as before.
        /// </summary>
        public void _Refrescar()
        {
            _RefrescarFin = false;
            _listDetalle = new List<IDocDetalle>();
            ewGridDetalle.DataSource = null;

            if (ewgridTipoDato.Rows.Count > 0)
            {
                ewgridTipoDato.Rows[0].Selected = true;
            }

            CargarDatosTraspasar();

            _RefrescarFin = true;
        }

        /// <summary>
        /// Returns true when the wizard may continue. It lists the types that have documents (total
        /// &gt; 0) but none ticked (sel == 0) and asks the user; with no such type it returns true
        /// without asking. Example: only one type qualifies, so a single lower-cased sentence names
        /// it; with two types, each is put on its own line prefixed with " - ".
        /// </summary>
        public bool _ControlDoc()
        {
            // With no type table there is nothing to check, so the wizard may continue.
            if (_TipoDatos == null) { return true; }

            List<DataRow> lstTipoDatosListado = _TipoDatos.AsEnumerable().Where(r => r.Field<int>("total") > 0).Where(r => r.Field<int>("sel") == 0).ToList();
            if (lstTipoDatosListado == null || lstTipoDatosListado.Count() == 0) { return true; }

            int lnTotListado = lstTipoDatosListado.Count();
            string mostrarListado = ""; 
            foreach (DataRow loRow in lstTipoDatosListado)
            {
                if (!string.IsNullOrWhiteSpace(mostrarListado)) { mostrarListado += Environment.NewLine; }
                 mostrarListado += (lnTotListado> 1 ? " - " : "") + Convert.ToString(loRow["nombre"]).Trim();
            }
            // The singular and plural wordings differ, so the list built above is wrapped in one
            // of two sentences.
            if (lnTotListado == 1)
            {
                mostrarListado = "No se ha seleccionado ningún documento para el tipo de dato " + mostrarListado.ToLower() + ".";
            }
            else
            {
                mostrarListado = "No se ha seleccionado ningún documento para los siguientes tipos: " + Environment.NewLine + Environment.NewLine + mostrarListado;
            }
            mostrarListado += Environment.NewLine + Environment.NewLine + "¿Desea continuar?";
            // No is the default button, so pressing Enter keeps the user on this step; only an
            // explicit Yes returns true.
            if (Functions._MessageBox(mostrarListado, "Selección documentos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) { return true; }

            return false;
        }

        void ConstructorPrivado()
        {
            CrearDatatable();
        }

        /// <summary>
        /// The type grid is built first because ConfigurarGridTipo loads the data and subscribes
        /// the selection handler; the detail grid is configured after it.
        /// </summary>
        private void AsistenteDatosDetalle_Load(object sender, System.EventArgs e)
        {
            ConfigurarGridTipo();
            ConfigurarGridDetalle();
        }

        /// <summary>
        /// total and sel are typed int so the grid sorts them as numbers and _ControlDoc can read
        /// them with Field&lt;int&gt;.
        /// </summary>
        void CrearDatatable()
        {
            _TipoDatos = new DataTable();
            _TipoDatos.Columns.Add("clave");
            _TipoDatos.Columns.Add("addon");
            _TipoDatos.Columns.Add("nombre");
            _TipoDatos.Columns.Add("total", typeof(int));
            _TipoDatos.Columns.Add("sel", typeof(int));
        }

        /// <summary>
        /// Builds the upper grid's columns, each bound by DataPropertyName to a column of
        /// _TipoDatos. The hidden clave column is what the selection handler reads to find the
        /// type.
        /// </summary>
        void ConfigurarGridTipo()
        {
            DataGridViewTextBoxColumn loColumnClave = new DataGridViewTextBoxColumn();
            loColumnClave.Name = "clave";
            loColumnClave.HeaderText = @"";
            loColumnClave.DataPropertyName = @"clave";
            loColumnClave.Visible = false;
            ewgridTipoDato.Columns.Add(loColumnClave);

            DataGridViewTextBoxColumn loColumnAddon = new DataGridViewTextBoxColumn();
            loColumnAddon.Name = "addon";
            loColumnAddon.HeaderText = @"Origen del dato";
            loColumnAddon.DataPropertyName = @"addon";
            ewgridTipoDato.Columns.Add(loColumnAddon);

            DataGridViewTextBoxColumn loColumnNombre = new DataGridViewTextBoxColumn();
            loColumnNombre.Name = "nombre";
            loColumnNombre.HeaderText = @"Tipo de dato a traspasar";
            loColumnNombre.DataPropertyName = @"nombre";
            loColumnNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewgridTipoDato.Columns.Add(loColumnNombre);

            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn loColumntotal = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            loColumntotal.Name = "total";
            loColumntotal.HeaderText = @"Total registros detalle";
            loColumntotal.DataPropertyName = @"total";
            loColumntotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            loColumntotal._Filtrar = false;
            ewgridTipoDato.Columns.Add(loColumntotal);

            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn loColumnsel = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            loColumnsel.Name = "sel";
            loColumnsel.HeaderText = @"Registros a traspasar";
            loColumnsel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            loColumnsel.DataPropertyName = @"sel";
            loColumnsel._Filtrar = false;
            ewgridTipoDato.Columns.Add(loColumnsel);

            ewgridTipoDato.AutoGenerateColumns = false;
            ewgridTipoDato.AllowUserToAddRows = false;
            ewgridTipoDato.AllowUserToDeleteRows = false;
            ewgridTipoDato.AllowUserToResizeColumns = false;
            ewgridTipoDato.ReadOnly = true;
            ewgridTipoDato.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ewgridTipoDato.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // The data is loaded before SelectionChanged is subscribed at the end of this method,
            // so binding the table here does not yet load any detail.
            CargarDatosTraspasar();
            // Builds the restriction list for every type from _lstDocDetalle, so it must follow
            // CargarDatosTraspasar, which fills that list.
            Functions._CargarDatosTraspasarAddonsLista(_lstDocDetalle, false, ref _lstDocSeleccionar, ref _lstMsgLog);

            ewgridTipoDato.Columns["addon"].Width = 130;
            ewgridTipoDato.Columns["total"].Width = 160;
            ewgridTipoDato.Columns["sel"].Width = 160;

            // Display order is set explicitly, so the hidden clave column, though added first,
            // does not affect what the user sees.
            ewgridTipoDato.Columns["addon"].DisplayIndex = 0;
            ewgridTipoDato.Columns["nombre"].DisplayIndex = 1;
            ewgridTipoDato.Columns["total"].DisplayIndex = 2;
            ewgridTipoDato.Columns["sel"].DisplayIndex = 3;

            // The grid is read-only and so is each of its columns, so the count cells cannot be
            // typed into.
            foreach (DataGridViewColumn loColumn in ewgridTipoDato.Columns)
            {
                loColumn.ReadOnly = true;
            }

            ewgridTipoDato.SelectionChanged += EwgridTipoDato_SelectionChanged;
            ewgridTipoDato._FiltrarPorColumna = true;
        }

        /// <summary>
        /// Builds every column that any data type may need; CargarDetalle later hides those not
        /// listed by the current type. Each column binds by DataPropertyName to a property of the
        /// detail objects. The hidden "clave" column binds to _clave, which the selection checks
        /// compare with "FacturaVenta".
        /// </summary>
        void ConfigurarGridDetalle()
        {
            DataGridViewTextBoxColumn loColumnClave = new DataGridViewTextBoxColumn();
            loColumnClave.Name = "clave";
            loColumnClave.HeaderText = @"";
            loColumnClave.DataPropertyName = @"_clave";
            loColumnClave.Visible = false;
            ewGridDetalle.Columns.Add(loColumnClave);

            // Selection checkbox column. It is the only editable column, its header image is
            // switched by ControlSeleccion, and its bulk toggle arrives through
            // _Event_ToggleSeleccionCheck.
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn loColumnsel = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            loColumnsel._ColumnHeaderImageAlign = HorizontalAlignment.Center;
            loColumnsel._SelectionColumn = true;
            loColumnsel.Name = "_sel";
            loColumnsel.HeaderText = @" ";
            loColumnsel.ValueType = typeof(bool);
            loColumnsel.Visible = true;
            loColumnsel.ReadOnly = false;
            loColumnsel.Width = 50;
            loColumnsel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            loColumnsel.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            loColumnsel.SortMode = DataGridViewColumnSortMode.Automatic;
            loColumnsel.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            loColumnsel.DataPropertyName = @"_sel";
            ewGridDetalle.Columns.Add(loColumnsel);

            DataGridViewTextBoxColumn loColumnempresa = new DataGridViewTextBoxColumn();
            loColumnempresa.Name = "_empresa";
            loColumnempresa.HeaderText = @"Empresa";
            loColumnempresa.DataPropertyName = @"_empresa";
            ewGridDetalle.Columns.Add(loColumnempresa);

            DataGridViewTextBoxColumn loColumnseriealb = new DataGridViewTextBoxColumn();
            loColumnseriealb.Name = "_serie";
            loColumnseriealb.HeaderText = @"Serie";
            loColumnseriealb.DataPropertyName = @"_serie";
            ewGridDetalle.Columns.Add(loColumnseriealb);

            DataGridViewTextBoxColumn loColumnseriefac = new DataGridViewTextBoxColumn();
            loColumnseriefac.Name = "_seriefac";
            loColumnseriefac.HeaderText = @"Serie";
            loColumnseriefac.DataPropertyName = @"_seriefac";
            ewGridDetalle.Columns.Add(loColumnseriefac);

            DataGridViewTextBoxColumn loColumnalbaran = new DataGridViewTextBoxColumn();
            loColumnalbaran.Name = "_documento";
            loColumnalbaran.HeaderText = @"Número";
            loColumnalbaran.DataPropertyName = @"_documento";
            ewGridDetalle.Columns.Add(loColumnalbaran);

            DataGridViewTextBoxColumn loColumnfactura = new DataGridViewTextBoxColumn();
            loColumnfactura.Name = "_factura";
            loColumnfactura.HeaderText = @"Número";
            loColumnfactura.DataPropertyName = @"_factura";
            ewGridDetalle.Columns.Add(loColumnfactura);

            DataGridViewTextBoxColumn loColumnpagare = new DataGridViewTextBoxColumn();
            loColumnpagare.Name = "_pagare";
            loColumnpagare.HeaderText = @"Número";
            loColumnpagare.DataPropertyName = @"_pagare";
            ewGridDetalle.Columns.Add(loColumnpagare);

            DataGridViewTextBoxColumn loColumnfecha = new DataGridViewTextBoxColumn();
            loColumnfecha.Name = "_fecha";
            loColumnfecha.HeaderText = @"Fecha";
            loColumnfecha.DataPropertyName = @"_fecha";
            loColumnfecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewGridDetalle.Columns.Add(loColumnfecha);

            DataGridViewTextBoxColumn loColumncliente = new DataGridViewTextBoxColumn();
            loColumncliente.Name = "_cliente";
            loColumncliente.HeaderText = @"Cliente";
            loColumncliente.DataPropertyName = @"_cliente";
            ewGridDetalle.Columns.Add(loColumncliente);

            DataGridViewTextBoxColumn loColumnproveedor = new DataGridViewTextBoxColumn();
            loColumnproveedor.Name = "_proveedor";
            loColumnproveedor.HeaderText = @"Proveedor";
            loColumnproveedor.DataPropertyName = @"_proveedor";
            ewGridDetalle.Columns.Add(loColumnproveedor);

            DataGridViewTextBoxColumn loColumntipocoste = new DataGridViewTextBoxColumn();
            loColumntipocoste.Name = "_tipocoste";
            loColumntipocoste.HeaderText = @"Tipo coste";
            loColumntipocoste.DataPropertyName = @"_tipocoste";
            ewGridDetalle.Columns.Add(loColumntipocoste);

            DataGridViewTextBoxColumn loColumnnombre = new DataGridViewTextBoxColumn();
            loColumnnombre.Name = "_nombre";
            loColumnnombre.HeaderText = @"Nombre";
            loColumnnombre.DataPropertyName = @"_nombre";
            loColumnnombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewGridDetalle.Columns.Add(loColumnnombre);

            DataGridViewTextBoxColumn loColumnsepatipo = new DataGridViewTextBoxColumn();
            loColumnsepatipo.Name = "_tiposepa";
            loColumnsepatipo.HeaderText = @"Tipo esquema SEPA";
            loColumnsepatipo.DataPropertyName = @"_tiposepa";
            ewGridDetalle.Columns.Add(loColumnsepatipo);

            DataGridViewTextBoxColumn loColumnbanco = new DataGridViewTextBoxColumn();
            loColumnbanco.Name = "_banco";
            loColumnbanco.HeaderText = @"Cuenta bancaria";
            loColumnbanco.DataPropertyName = @"_banco";
            loColumnbanco.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewGridDetalle.Columns.Add(loColumnbanco);

            DataGridViewTextBoxColumn loColumndivisa = new DataGridViewTextBoxColumn();
            loColumndivisa.Name = "_divisa";
            loColumndivisa.HeaderText = @"Div.";
            loColumndivisa.DataPropertyName = @"_divisa";
            ewGridDetalle.Columns.Add(loColumndivisa);

            DataGridViewTextBoxColumn loColumnimporte = new DataGridViewTextBoxColumn();
            loColumnimporte.Name = "_importe";
            loColumnimporte.HeaderText = @"Importe";
            loColumnimporte.DataPropertyName = @"_importe";
            // Amounts are typed decimal so the mask format applies and sorting is numeric; the
            // debe, haber and unidades columns do the same.
            loColumnimporte.ValueType = typeof(decimal);
            loColumnimporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            loColumnimporte.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
            ewGridDetalle.Columns.Add(loColumnimporte);

            DataGridViewTextBoxColumn loColumndebe = new DataGridViewTextBoxColumn();
            loColumndebe.Name = "_debe";
            loColumndebe.HeaderText = @"Importe debe";
            loColumndebe.DataPropertyName = @"_debe";
            loColumndebe.ValueType = typeof(decimal);
            loColumndebe.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            loColumndebe.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
            ewGridDetalle.Columns.Add(loColumndebe);

            DataGridViewTextBoxColumn loColumnhaber = new DataGridViewTextBoxColumn();
            loColumnhaber.Name = "_haber";
            loColumnhaber.HeaderText = @"Importe haber";
            loColumnhaber.DataPropertyName = @"_haber";
            loColumnhaber.ValueType = typeof(decimal);
            loColumnhaber.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            loColumnhaber.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
            ewGridDetalle.Columns.Add(loColumnhaber);

            DataGridViewTextBoxColumn loColumnreferencia = new DataGridViewTextBoxColumn();
            loColumnreferencia.Name = "_referencia";
            loColumnreferencia.HeaderText = @"Referencia";
            loColumnreferencia.DataPropertyName = @"_referencia";
            loColumnreferencia.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewGridDetalle.Columns.Add(loColumnreferencia);

            DataGridViewTextBoxColumn loColumnarticulo = new DataGridViewTextBoxColumn();
            loColumnarticulo.Name = "_articulo";
            loColumnarticulo.HeaderText = @"Artículo";
            loColumnarticulo.DataPropertyName = @"_articulo";
            ewGridDetalle.Columns.Add(loColumnarticulo);

            DataGridViewTextBoxColumn loColumndescripcion = new DataGridViewTextBoxColumn();
            loColumndescripcion.Name = "_descripcion";
            loColumndescripcion.HeaderText = @"Definición";
            loColumndescripcion.DataPropertyName = @"_descripcion";
            loColumndescripcion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewGridDetalle.Columns.Add(loColumndescripcion);

            DataGridViewTextBoxColumn loColumnunidades = new DataGridViewTextBoxColumn();
            loColumnunidades.Name = "_unidades";
            loColumnunidades.HeaderText = @"Unidades";
            loColumnunidades.DataPropertyName = @"_unidades";
            loColumnunidades.ValueType = typeof(decimal);
            loColumnunidades.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            loColumnunidades.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
            ewGridDetalle.Columns.Add(loColumnunidades);

            // Read-only flag for documents in use. It turns the row red and blocks ticking it,
            // both one at a time and in bulk.
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn loColumnEnUso = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            loColumnEnUso.Name = "_enuso";
            loColumnEnUso.HeaderText = "En uso";
            loColumnEnUso.ValueType = typeof(bool);
            loColumnEnUso.Visible = true;
            loColumnEnUso.ReadOnly = true;
            loColumnEnUso.Width = 60;
            loColumnEnUso.DataPropertyName = @"_enuso";
            ewGridDetalle.Columns.Add(loColumnEnUso);

            ewGridDetalle.AutoGenerateColumns = false;
            ewGridDetalle.AllowUserToAddRows = false;
            ewGridDetalle.AllowUserToDeleteRows = false;
            ewGridDetalle.AllowUserToResizeColumns = false;
            ewGridDetalle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // Fixed default widths. A type's own column list may override them in
            // ConfigurarColumnas when it gives a width above zero.
            ewGridDetalle.Columns["_empresa"].Width = 60;
            ewGridDetalle.Columns["_serie"].Width = 50;
            ewGridDetalle.Columns["_seriefac"].Width = 50;
            ewGridDetalle.Columns["_documento"].Width = 80;
            ewGridDetalle.Columns["_factura"].Width = 80;
            ewGridDetalle.Columns["_pagare"].Width = 80;
            ewGridDetalle.Columns["_fecha"].Width = 80;
            ewGridDetalle.Columns["_cliente"].Width = 90;
            ewGridDetalle.Columns["_tiposepa"].Width = 150;
            ewGridDetalle.Columns["_importe"].Width = 90;
            ewGridDetalle.Columns["_debe"].Width = 130;
            ewGridDetalle.Columns["_haber"].Width = 130;
            ewGridDetalle.Columns["_proveedor"].Width = 90;
            ewGridDetalle.Columns["_divisa"].Width = 50;
            ewGridDetalle.Columns["_articulo"].Width = 100;
            ewGridDetalle.Columns["_unidades"].Width = 90;

            ewGridDetalle.Columns["_nombre"].MinimumWidth = 100;
            ewGridDetalle.Columns["_descripcion"].MinimumWidth = 100;
            ewGridDetalle.Columns["_banco"].MinimumWidth = 150;

            // The layout snapshot is taken after the widths are set, so the base layout restores
            // these values. Every column is locked here, and only _sel is reopened for editing.
            _listColumnDetalleBase = new List<ColumnDetalle>();
            foreach (DataGridViewColumn loColumn in ewGridDetalle.Columns)
            {
                loColumn.ReadOnly = true;
                _listColumnDetalleBase.Add(new ColumnDetalle(loColumn.Name, loColumn.HeaderText, loColumn.DisplayIndex, loColumn.Width));
            }
            ewGridDetalle.Columns["_sel"].ReadOnly = false;

            // Bound at first to the empty list; the real documents arrive when a type is selected.
            ewGridDetalle.DataSource = _listDetalle;
            ewLabelConf.Location = new Point(15, 18);

            ewGridDetalle.CellContentClick += ewGridDetalle_CellContentClick;
            ewGridDetalle.CellContentDoubleClick += ewGridDetalle_CellContentDoubleClick;
            // Commits a checkbox change at once, so the bound _sel value is already updated when
            // CellContentClick reads it.
            ewGridDetalle.CurrentCellDirtyStateChanged += EwGridDetalle_CurrentCellDirtyStateChanged;
            ewGridDetalle._Event_ToggleSeleccionCheck += EwgridDetalle__Event_ToggleSeleccionCheck;
            // Row colouring is done while each row is painted, so it follows the current data
            // without a separate pass.
            ewGridDetalle.RowPrePaint += ewGridDetalle_RowPrePaint;
            ewGridDetalle._FiltrarPorColumna = true;
        }

        /// <summary>
        /// Rebuilds the type table from the transfer configuration. A type is listed only when its
        /// _PresentarDetalle, _Traspasar and _PresentarDetalleDoc flags are all 1 and it has at
        /// least one document. Example: 12 documents, 5 of them already flagged _sel, give total 12
        /// and sel 5. The table is then rebound to the upper grid.
        /// </summary>
        void CargarDatosTraspasar()
        {
            _lstDocDetalle = new List<IDocDetalle>();
            _TipoDatos.Rows.Clear();

            foreach (GrupoEmpConfig.TraspasoDatos.Dato loTipo in Config._GrupoEmpConfig._TraspasoDatos._Items)
            {
                if (loTipo._PresentarDetalle == 1 && loTipo._Traspasar == 1 && loTipo._PresentarDetalleDoc == 1)
                {
                    List<IDocDetalle> lstDetalle = Config._ObtenerDocumentosDetalle(loTipo._Clave);
                    int numOrigen = 0;
                    int numDest = 0;

                    // A null document list counts as zero documents, so that type gets no row.
                    if (lstDetalle != null)
                    {
                        _lstDocDetalle.AddRange(lstDetalle);
                        numOrigen = lstDetalle.Count();

                        numDest = (new List<IDocDetalle>(lstDetalle.AsEnumerable().Where(linia => linia._sel))).Count();
                    }

                    if (numOrigen >0)
                    {
                        DataRow dr = _TipoDatos.NewRow();
                        dr["clave"] = loTipo._Clave;
                        dr["addon"] = loTipo._TipoDato;
                        dr["nombre"] = loTipo._Nombre;
                        dr["sel"] = numDest;
                        dr["total"] = numOrigen;
                        _TipoDatos.Rows.Add(dr);
                    }
                }
            }
            ewgridTipoDato.DataSource = _TipoDatos;
        }

        /// <summary>
        /// Refreshes the restrictions of one type only: the old entries with that key are removed,
        /// and the freshly loaded ones are added in their place.
        /// </summary>
        void CargarDatosTraspasarAddonsTipo(List<IDocDetalle> listaDocs, Config.eTipoDato loTipo)
        {
            List<brinoria.interficies.IAperturaDocSeleccionar> lstDocSel = new List<brinoria.interficies.IAperturaDocSeleccionar>();
            Functions._CargarDatosTraspasarAddonsLista(listaDocs, false, ref lstDocSel, ref _lstMsgLog);

            _lstDocSeleccionar.RemoveAll(x => x._clave == loTipo);
            if (lstDocSel != null && lstDocSel.Count > 0)
            {
                _lstDocSeleccionar.AddRange(lstDocSel);
            }
        }

        /// <summary>
        /// Loads the detail of the type in _claveTipoDato. It needs a current row in the upper
        /// grid, since it writes the new total there. The filter checkbox and the in-use legend are
        /// reset first and shown again only if this type uses them.
        /// </summary>
        void CargarDetalle()
        {
            bool loUseFechaIniOr = false;

            _loDatos = null;
            // gestion Panel "Solo documentos facturables"
            ewchkFacturable.Visible = ewchkFacturable.Checked =  false;
            ewlblEnUso.Visible = panelEnUso.Visible = false;

            // The full and the shown list start as the same list; FiltrarDetalle later replaces
            // only _listDetalle.
            _listDetalleBase = Config._ObtenerDocumentosDetalle(_claveTipoDato);
            _listDetalle = _listDetalleBase;
            ewgridTipoDato.CurrentRow.Cells["total"].Value = _listDetalle.Count;

            _loDatos = Config.GetClaseDatos(_claveTipoDato);
            // Without a handler class the method stops before rebinding the detail grid or
            // changing any column.
            if (_loDatos == null)
            {
                return;
            }

            ewGridDetalle.DataSource = _listDetalle;
            ewchkFacturable.Visible = _loDatos._FiltroFacturable;

            // Date filter controls are hidden for PartesCoste.
            ewlabel8.Visible = _loDatos._clave != Config.eTipoDato.PartesCoste;
            ewdate1.Visible = _loDatos._clave != Config.eTipoDato.PartesCoste;
            loUseFechaIniOr = VisibilidadLeyendaFacturas();

            // "Ver" is shown when the origin year is the current one and the handler allows
            // navigation, or when the year differs and the handler allows navigation into a
            // previous year.
            ewbtNavegar.Visible = Config._oDatos._EjerOrigen == Config._EjerActual && _loDatos._NavegarPantalla ||
                                  (Config._oDatos._EjerOrigen != Config._EjerActual && _loDatos._NavegarPantallaEjerAnt);

            // The read-only note appears only for navigation into a different year, and not while
            // the purchase-invoice legend is shown.
            lblNavegaSoloLectura.Visible = Config._oDatos._EjerOrigen != Config._EjerActual && _loDatos._NavegarPantallaEjerAnt && !loUseFechaIniOr;

            List<ColumnDetalle> lstColumnDetalle = new List<ColumnDetalle>();
            _loDatos._ColumnasGrid(ref lstColumnDetalle);

            // The checkbox column always stays visible; any other column shows only if the type's
            // column list names it.
            foreach (DataGridViewColumn loColumn in ewGridDetalle.Columns)
            {
                loColumn.Visible = loColumn.Name == "_sel" ||
                                    lstColumnDetalle.Exists(x => x._nombre == loColumn.Name);
            }

            // The base layout is applied first, then the type's overrides, which change only a
            // non-blank caption, a display index of zero or more, or a width above zero.
            ConfigurarColumnas(_listColumnDetalleBase);
            ConfigurarColumnas(lstColumnDetalle);

            // Default "Desde" date is the earliest real date among the documents, ignoring
            // DateTime.MinValue, or the origin start date when no document has one. Example: dates
            // 15 Jan, 3 Feb and MinValue give 15 Jan. Setting the picker to a new value raises
            // ValueChanged, which filters and rebinds the grid.
            DateTime ldtFecha = Config._oDatos._FechaIniOrigen;
            if (_listDetalle.Count > 0)
            {
                if (_listDetalle.Where(x => x._fecha != DateTime.MinValue).Count() > 0)
                {
                    ldtFecha = _listDetalle.Where(x => x._fecha != DateTime.MinValue).ToList().Min(r => r._fecha);
                }
            }
            ewdate1.Value = ldtFecha;

            ewbtNavegar.Text = _claveTipoDato == Config.eTipoDato.EntregasCliente ? @"Ver cliente" :
                               _claveTipoDato == Config.eTipoDato.EntregasProveedor ? @"Ver proveedor" :
                                                                                      @"Ver documento";

            ewlblEnUso.Text = _claveTipoDato == Config.eTipoDato.EntregasCliente ? @"Cliente en uso" :
                             _claveTipoDato == Config.eTipoDato.EntregasProveedor ? @"Proveedor en uso" :
                                                                                    @"Documento en uso";

            ControlSeleccion();

            ewGridDetalle.Refresh();
            RefrescarRegistros();
            // The company selector offers the companies found in the documents just loaded.
            txtEmpresaEjer._CargarEmpresas(_listDetalle);
            // The in-use legend follows the _enuso column's visibility for this type.
            ewlblEnUso.Visible = ewGridDetalle.Columns.Contains("_enuso") && ewGridDetalle.Columns["_enuso"].Visible;
            panelEnUso.Visible = ewGridDetalle.Columns.Contains("_enuso") && ewGridDetalle.Columns["_enuso"].Visible;
        }

        /// <summary>
        /// Applies caption, order and width overrides to the detail columns. Names not present in
        /// the grid are ignored, and an empty or null list changes nothing.
        /// </summary>
        void ConfigurarColumnas(List<ColumnDetalle> lstColumnas)
        {
            if (lstColumnas == null || lstColumnas.Count == 0) { return; }

            foreach (ColumnDetalle loColumn in lstColumnas)
            {
                if (ewGridDetalle.Columns.Contains(loColumn._nombre))
                {
                    if (!string.IsNullOrWhiteSpace(loColumn._caption))
                    {
                        ewGridDetalle.Columns[loColumn._nombre].HeaderText = loColumn._caption;
                    }
                    if (loColumn._display >= 0)
                    {
                        ewGridDetalle.Columns[loColumn._nombre].DisplayIndex = loColumn._display;
                    }
                    if (loColumn._width > 0)
                    {
                        ewGridDetalle.Columns[loColumn._nombre].Width = loColumn._width;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the checkbox column's header image from the current type's counts: checked when
        /// every document is ticked, otherwise unchecked. Example: total 8 and sel 8 give
        /// "checked"; 8 and 7 give "unchecked". The Tag records which image is showing.
        /// </summary>
        void ControlSeleccion()
        {
            int lntot = Convert.ToInt32(ewgridTipoDato.CurrentRow.Cells["total"].Value);
            int lnsel = Convert.ToInt32(ewgridTipoDato.CurrentRow.Cells["sel"].Value);

            Image loImagen;
            string lcImagen = string.Empty;
            DataGridViewColumn loColum = ewGridDetalle.Columns["_sel"];
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn loColSel = null;
            if (loColum is brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn) { loColSel = (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn)loColum; }
            // Stops without changing anything if the _sel column is not the library's checkbox
            // column type.
            if (loColSel == null) { return; }

            if (lntot != lnsel)
            {
                loImagen = brinoria.images.Properties.Resources._unchecked;
                lcImagen = "unchecked";
            }
            else
            {
                loImagen = brinoria.images.Properties.Resources._checked;
                lcImagen = "checked";
            }

            loColSel._ColumnHeaderImage = loImagen;
            loColSel.Tag = lcImagen;
        }

        /// <summary>
        /// Writes the number of ticked documents into the current type row. It counts from the full
        /// base list, so ticked documents hidden by a filter still count.
        /// </summary>
        void RefrescarRegistros()
        {
            if (ewgridTipoDato.CurrentRow == null) { return; }

            int lntot = (new List<IDocDetalle>(_listDetalleBase.AsEnumerable().Where(linia => linia._sel))).Count();
            // Rewriting the cell and reselecting the row raise selection events, which _Updatesel
            // tells the selection handler to ignore.
            _Updatesel = true;

            int idxrow = ewgridTipoDato.CurrentRow.Index;
            ewgridTipoDato.CurrentRow.Cells["sel"].Value = lntot;
            // Clears and reselects so the current type row stays highlighted after its cell
            // changes.
            ewgridTipoDato.ClearSelection();
            ewgridTipoDato.Rows[idxrow].Selected = true;

            _Updatesel = false;
        }

        /// <summary>
        /// Opens the item behind the current detail row through the type's handler. If the row
        /// names a non-blank company other than the active one, the active company is switched
        /// first.
        /// </summary>
        private void ewbtNavegar_Click(object sender, EventArgs e)
        {
            if (_loDatos == null || ewGridDetalle.CurrentRow == null) { return; }

            IDocDetalle loDocDetalle = (IDocDetalle)ewGridDetalle.CurrentRow.DataBoundItem;
            if ((Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim() != loDocDetalle._empresa) && !string.IsNullOrWhiteSpace(loDocDetalle._empresa))
            {
                Usuario._This._Cambiar_Empresa(loDocDetalle._empresa);
            }

            _loDatos._NavegarDocumento(loDocDetalle);
        }

        /// <summary>
        /// Reloads the current type from source. The key comes from the current detail row, or from
        /// the handler when no row is current. After Config refreshes that key, the detail and that
        /// type's restrictions are rebuilt.
        /// </summary>
        private void ewbtRefrescar_Click(object sender, EventArgs e)
        {
            if (_loDatos == null) { return; }

            Config.eTipoDato loClave = Config.eTipoDato.AlbaranCompra;

            if (ewGridDetalle.CurrentRow == null)   { loClave = _loDatos._clave; }
            else                                    { loClave = ((IDocDetalle)ewGridDetalle.CurrentRow.DataBoundItem)._clave; }

            Config._RefrescarDocumentosClave(loClave);

            // CargarDetalle unchecks and hides the facturable box, so its state is saved first and
            // restored after the reload.
            bool lcAux = ewchkFacturable.Checked && ewchkFacturable.Visible;
            CargarDetalle();
            CargarDatosTraspasarAddonsTipo(_listDetalle, loClave);

            if (lcAux)
            {
                // Checking the box already filters through its CheckedChanged handler when the box
                // is visible; the explicit call below filters again in any case.
                ewchkFacturable.Checked = true;
                FiltrarDetalle();
            }
        }

        /// <summary>
        /// Commits a pending checkbox edit right away, but only for the _sel column; other columns
        /// are read-only.
        /// </summary>
        private void EwGridDetalle_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (ewGridDetalle.Columns[ewGridDetalle.CurrentCell.ColumnIndex].Name == "_sel")
            {
                ewGridDetalle.EndEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Row colours: red when the document is in use, orange for a purchase invoice dated within
        /// the origin year, black otherwise. The _enuso column always exists in the grid, visible
        /// or not, so this test passes once the detail grid is built.
        /// </summary>
        void ewGridDetalle_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataGridViewRow dr = ewGridDetalle.Rows[e.RowIndex];

            if (ewGridDetalle.Columns.Contains("_enuso"))
            {
                if (Convert.ToBoolean(dr.Cells["_enuso"].Value))
                {
                    ewGridDetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
                }
                else
                {
                    if (FacturaCompraFecha(dr))
                    {
                        ewGridDetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = _ColorNaranja;
                    }
                    else
                    {
                        ewGridDetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
                    }
                }
            }
        }

        private void EwgridTipoDato_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Loads the detail of the newly selected type. Calls without event arguments, calls during
        /// RefrescarRegistros, and calls with no current row are ignored. The type key is stored
        /// before the same-type check, so _claveTipoDato always matches the current row.
        /// </summary>
        void EwgridTipoDato_SelectionChanged(object sender, EventArgs e)
        {
            if (e == null) { return; }
            if (_Updatesel || ewgridTipoDato.CurrentRow == null) { return; }

            _clave = Convert.ToString(ewgridTipoDato.CurrentRow.Cells["clave"].Value);
            _claveTipoDato = Config.GetTipoDato(_clave);

            // The same type is not loaded again unless _Refrescar is running.
            if (_claveSel == _clave && _RefrescarFin) { return; }
            _claveSel = _clave;

            string lcTexto = Convert.ToString(ewgridTipoDato.CurrentRow.Cells["nombre"].Value);
            // The detail panel title names the selected type.
            ewPanelTituloDetalle._Titulo = @"Detalle de " + lcTexto.Trim() + @" a traspasar";

            CargarDetalle();
        }

        /// <summary>
        /// Double clicks on data rows go through the same selection checks as single clicks; header
        /// clicks (row -1) are ignored.
        /// </summary>
        private void ewGridDetalle_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) { return; }
            ewGridDetalle_CellContentClick(sender, e);
        }

        /// <summary>
        /// Checks a tick in the _sel column and clears it when a rule forbids it. The checks run in
        /// order: document in use; sales invoice whose number is exactly 9 characters once trimmed,
        /// e.g. "123456789" is refused and "12345678" is not; budget with certifications; then the
        /// add-on restriction for documents still ticked. The upper-grid count is refreshed
        /// afterwards.
        /// </summary>
        private void ewGridDetalle_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || ewGridDetalle.Rows[e.RowIndex] == null) { return; }

            if (ewGridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower() == "_sel")
            {
                if (ewGridDetalle.CurrentRow != null)
                {
                    DataGridViewRow loDr = ewGridDetalle.CurrentRow;
                    // This is null when the bound item is not a Clases.DocDetalle;
                    // PermitirDocSeleccionBase allows a null document.
                    Clases.DocDetalle loRow = ewGridDetalle.CurrentRow.DataBoundItem as Clases.DocDetalle;

                    if (ewGridDetalle.Columns.Contains("_enuso") && Convert.ToBoolean(loDr.Cells["_enuso"].Value))
                    {
                        ewGridDetalle.EndEdit();
                        Functions._MessageBox("Los documentos en uso no se pueden seleccionar.", "Selección documentos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        ewGridDetalle.CurrentCell.Value = false;
                    }

                    if (ewGridDetalle.Columns.Contains("clave") && Convert.ToString(loDr.Cells["clave"].Value) == "FacturaVenta" && Convert.ToBoolean(loDr.Cells["_sel"].Value)
                        && ewGridDetalle.Columns.Contains("_factura") && Convert.ToString(loDr.Cells["_factura"].Value).Trim().Length == 9)
                    {
                        Functions._MessageBox("Imposible traspasar la factura. " + Environment.NewLine + Environment.NewLine +
                                            "La factura seleccionada tiene como número de factura 9 dígitos.", "Selección documentos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        ewGridDetalle.CurrentCell.Value = false;
                    }

                    string loMsg = string.Empty;
                    // Mode 0 gives the wording for a single document.
                    if (!PermitirDocSeleccionBase(loRow, 0, ref loMsg))
                    {
                        Functions._MessageBox(loMsg, "Selección documentos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        ewGridDetalle.CurrentCell.Value = false;
                    }

                    // The add-on restriction is checked only while the document is still ticked,
                    // and shows its own message.
                    if (loRow._sel)
                    {
                        if (!PermitirDocSeleccion(loRow))
                        {
                            ewGridDetalle.CurrentCell.Value = false;
                        }
                    }
                }
                RefrescarRegistros();
            }
        }

        /// <summary>
        /// Handles the header's select-all or clear-all toggle; tlEstado is true when selecting.
        /// Refused rows are cleared and a flag is set for each reason, so every kind of warning is
        /// shown once after all rows are processed rather than once per row.
        /// </summary>
        void EwgridDetalle__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            bool lcReadOnly = false;
            bool lcFacturaEspecial = false;
            bool lcPermitirSeleccionBase = false;
            bool lcPermitirSelecion = false;

            string loMsgBase = string.Empty;

            // Focus moves to the title label before the rows' values are rewritten.
            ewLabelConf.Focus();

            if (ewGridDetalle.Rows.Count > 0)
            {
                for (int i = 0; i < ewGridDetalle.Rows.Count; i++)
                {
                    // First pass: when selecting, every in-use row is cleared.
                    if (tlEstado && ewGridDetalle.Columns.Contains("_enuso") && Convert.ToBoolean(ewGridDetalle.Rows[i].Cells["_enuso"].Value))
                    {
                        ewGridDetalle.Rows[i].Cells["_sel"].Value = false;
                        lcReadOnly = true;
                    }
                }

                for (int i = 0; i < ewGridDetalle.Rows.Count; i++)
                {
                    Clases.DocDetalle loRow = ewGridDetalle.Rows[i].DataBoundItem as Clases.DocDetalle;
                    string loMsgAux = string.Empty;

                    // Second pass: for each row, only the first matching rule applies, either the
                    // 9-character sales invoice number, the budget rule or the add-on restriction.
                    // The add-on check runs without its own message.
                    if (tlEstado && ewGridDetalle.Columns.Contains("clave") && Convert.ToString(ewGridDetalle.Rows[i].Cells["clave"].Value) == "FacturaVenta"
                    && ewGridDetalle.Columns.Contains("_factura") && Convert.ToString(ewGridDetalle.Rows[i].Cells["_factura"].Value).Trim().Length == 9)
                    {
                        ewGridDetalle.Rows[i].Cells["_sel"].Value = false;
                        lcFacturaEspecial = true;
                    }
                    else if (!PermitirDocSeleccionBase(loRow, 1, ref loMsgAux))
                    {
                        ewGridDetalle.Rows[i].Cells["_sel"].Value = false;
                        // Only the first non-blank message from the budget rule is kept for the
                        // summary box.
                        loMsgBase = string.IsNullOrWhiteSpace(loMsgBase) && !string.IsNullOrWhiteSpace(loMsgAux) ? loMsgAux : loMsgBase;
                        lcPermitirSeleccionBase = true;
                    }
                    else if (tlEstado && loRow._sel)
                    {   
                        if (!PermitirDocSeleccion(loRow, false))
                        {
                            ewGridDetalle.Rows[i].Cells["_sel"].Value = false;
                            lcPermitirSelecion = true;
                        }
                    }
                }
            }

            // The count is refreshed before the warnings, so the upper grid is already correct
            // while they are shown.
            RefrescarRegistros();

            if (lcReadOnly)
            {
                Functions._MessageBox("Algunos documentos no se han seleccionado ya que están en uso.", "Selección documentos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            if (lcFacturaEspecial)
            {
                Functions._MessageBox("Algunas facturas no se han seleccionado. " + Environment.NewLine + Environment.NewLine + 
                                      "No es posible traspasar facturas de venta con número de factura de 9 dígitos.", "Selección documentos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
           
            if (lcPermitirSeleccionBase)
            {
                Functions._MessageBox(loMsgBase, "Selección documentos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

            if (lcPermitirSelecion)
            {
                Functions._MessageBox(@"Algunos documentos no se han seleccionado. ", "Selección documentos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void ewdate1_ValueChanged(object sender, EventArgs e)
        {
            FiltrarDetalle();
        }

        /// <summary>
        /// Only reacts while the box is visible, because CargarDetalle unchecks it while hiding it.
        /// </summary>
        private void ewchkFacturable_CheckedChanged(object sender, EventArgs e)
        {
            if (ewchkFacturable.Visible)
            {
                FiltrarDetalle();
            }
        }

        private void TxtEmpresaEjer__Codigo_Empresa_Cambiado(string empresa)
        {
            FiltrarDetalle();
        }

        /// <summary>
        /// Rebuilds the shown list from the full list. It keeps documents dated on or after the
        /// "Desde" date, and always those without a date (DateTime.MinValue). It then keeps only
        /// facturable ones when the box is visible and checked, and only the chosen company when
        /// the selector is not empty. Example: with "Desde" 1 Mar, a document dated 28 Feb is
        /// dropped and an undated one is kept.
        /// </summary>
        void FiltrarDetalle()
        {
            if (ewchkFacturable.Visible && ewchkFacturable.Checked)
            {
                if (txtEmpresaEjer._Empresa == "")
                {
                    _listDetalle = _listDetalleBase.Where(x => x._fecha >= ewdate1.Value || x._fecha == DateTime.MinValue).Where(y => y._facturable).ToList();
                }
                else
                {
                    _listDetalle = _listDetalleBase.Where(x => x._fecha >= ewdate1.Value || x._fecha == DateTime.MinValue).Where(y => y._facturable).Where(z => z._empresa == txtEmpresaEjer._Empresa).ToList();
                }
            }
            else
            {
                if (txtEmpresaEjer._Empresa == "")
                {
                    _listDetalle = _listDetalleBase.Where(x => x._fecha >= ewdate1.Value || x._fecha == DateTime.MinValue).ToList();
                }
                else
                {
                    _listDetalle = _listDetalleBase.Where(x => x._fecha >= ewdate1.Value || x._fecha == DateTime.MinValue).Where(z => z._empresa == txtEmpresaEjer._Empresa).ToList();
                }
            }
            // Rebinding to a new list resets the grid rows; the document objects, and their ticks,
            // are shared with the base list.
            ewGridDetalle.DataSource = _listDetalle;
        }

        /// <summary>
        /// True only for purchase invoices whose date is on or before the origin end date, e.g. 20
        /// Dec against an end of 31 Dec. A missing date or one that cannot be converted counts as
        /// MinValue and gives false.
        /// </summary>
        bool FacturaCompraFecha(DataGridViewRow loRow)
        {
            if (_claveTipoDato != Config.eTipoDato.FacturaCompra)
            {
                return false;
            }
            DateTime ldtFecha = DateTime.MinValue;
            try
            {
                ldtFecha = Convert.ToDateTime(loRow.Cells["_fecha"].Value);
            }
            catch
            {
                ldtFecha = DateTime.MinValue;
            }
            if (ldtFecha == DateTime.MinValue)
            {
                return false;
            }
            return ldtFecha <= Config._oDatos._FechaFinOrigen;
        }

        /// <summary>
        /// Shows the orange invoice legend only for purchase invoices and returns whether it is
        /// shown, so CargarDetalle can hide the read-only note.
        /// </summary>
        bool VisibilidadLeyendaFacturas()
        {
            bool ldbSeleccionados = (_claveTipoDato == Config.eTipoDato.FacturaCompra);

            panelFacturasEjer.Visible = ldbSeleccionados;
            ewlblFacturasEjer.Visible = ldbSeleccionados;

            return ldbSeleccionados;

        }

        /// <summary>
        /// Refuses a document when the restriction list has an entry with the same company, type
        /// and document key whose _PermitirSeleccionar is false. An empty list, or no match, allows
        /// it. When the entry has no message of its own, a generic one is used. Bulk toggling
        /// passes false so no box is shown per row.
        /// </summary>
        bool PermitirDocSeleccion(Clases.DocDetalle loDocDetalle, bool tlMostrarMensaje = true)
        {
            if (_lstDocSeleccionar == null || _lstDocSeleccionar.Count == 0) { return true; }

            brinoria.interficies.IAperturaDocSeleccionar loReg = null;

            loReg = _lstDocSeleccionar.Where(x => x._empresa == loDocDetalle._empresa && x._clave == loDocDetalle._clave && x._clavedoc == loDocDetalle._clavedoc && x._PermitirSeleccionar == false).FirstOrDefault();
            if (loReg == null)
            {
                return true;
            }

            string lcMessage = string.IsNullOrWhiteSpace(loReg._MensajeSeleccionar) ? "El documento no se puede seleccionar." : loReg._MensajeSeleccionar;
            if (tlMostrarMensaje)
            {
                Functions._MessageBox(lcMessage, "Selección documentos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            return false;
        }

        /// <summary>
        /// Refuses a sales budget that is ticked and has a _certifica_num above zero. A null
        /// document or any other case is allowed. Mode 1 gives the bulk wording and any other mode
        /// the single-document wording, and both get the same explanation appended.
        /// </summary>
        bool PermitirDocSeleccionBase(Clases.DocDetalle loDocDetalle, int tnTipoMsg, ref string tcMessage)
        {
            if (loDocDetalle == null)
            {
                return true;
            }

            if (loDocDetalle._clave == Config.eTipoDato.PresupuestoVenta && loDocDetalle._sel && loDocDetalle._certifica_num > 0)
            { 
                if (tnTipoMsg == 1)
                {
                    tcMessage = "Algunos presupuestos de venta no se han seleccionado ya que tienen certificaciones de obra. ";
                }
                else
                {
                    tcMessage = "No es posible seleccionar los presupuestos de venta que tienen certificaciones de obra. ";
                }
                tcMessage += Environment.NewLine + Environment.NewLine + "Cuando se traspasen las certificaciones de obra se traspasarán los presupuestos de venta correspondientes.";
                return false;
            }

            return true;
        }
    }
}
