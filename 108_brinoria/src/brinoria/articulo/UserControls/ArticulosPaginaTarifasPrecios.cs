/*
 * Edits an article's sale prices, discounts and automatic-rate margin settings, working on the
 * Articulo held in _ewMante. The constructor first wires the handlers and then, in
 * ConstructorVarios, removes the tab pages and hides the panels that _lTorbetro and _lTalCol rule
 * out and fills both combos. _Binding ties the controls to article properties with _bIsBinding
 * raised, so that handlers can tell binding changes from user input. Prices per size and colour
 * are shown in mtgPVPTyC from a DataTable that RefreshPrecioTyC rebuilds, with one decimal column
 * per article size; edited cells go back to the article through _PreciosTyC._SetPrecio. As an
 * observer it also reacts to size/colour switches, price refresh requests and units-per-box
 * changes by updating tabs, combos and the grid.
 */
using brinoria.articulo.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Listados;
using static brinoria.articulo.Articulo.PreciosTyC;

namespace brinoria.articulo.UserControls
{
    public partial class ArticulosPaginaTarifasPrecios : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante, IObserver<CambioArtTalCol>, IObserver<RefrescoPreciosTalCol>,
        IObserver<CambioArtUniCaja>
    {
        #region DATOS
        #region Variables
        /// <summary>
        /// Lock state last passed to _BloquearControles; the units-per-box observer reuses it so
        /// the price-type combo stays disabled on a locked page even when the units change.
        /// </summary>
        bool _lReadOnly = false;
        /// <summary>
        /// Cache behind the _Empresa property; it is filled from EW_GLOBAL._Empresa on first read
        /// and then reused.
        /// </summary>
        brinoria.empresa.Empresa _oEmpresa = null;
        /// <summary>
        /// Set by CellBeginEdit and cleared by CellEndEdit on either grid. The CellValidating
        /// handlers run the tariff check only while it is set, and they clear it themselves after
        /// rejecting a value so the EndEdit they call does not run the check a second time.
        /// </summary>
        bool _bCancelEdit = false;
        /// <summary>
        /// Raised for the whole of _Binding; the units-per-box observer and the PreciosDistintos
        /// combo handler read it to ignore the value changes that binding itself causes.
        /// </summary>
        bool _bIsBinding = false;
        /// <summary>
        /// Company option read once in ConstructorVarios; it shows the tariff-changes button and
        /// turns on the blue row colouring in mtgPVP_RowPrePaint.
        /// </summary>
        bool _lCambiosTarifa = false;
        /// <summary>
        /// Together with _preciosDistintosConstructor, records that the constructor ran and which
        /// price mode the article had then. The first combo change that keeps that mode consumes
        /// the snapshot instead of recalculating size/colour prices.
        /// </summary>
        bool _cargaConstructor = false;
        /// <summary>
        /// -1 until ConstructorVarios copies the article's _PreciosDistintos; it is reset to the
        /// current mode when the snapshot is consumed.
        /// </summary>
        int _preciosDistintosConstructor = -1;

        static Stopwatch _oWatch = null;

        //Para grid con talla y color 
        int _nFilaEnEdicion = -1;
        /// <summary>
        /// Working copy of the size/colour price row under edit, or of a new row. It is paired with
        /// _nFilaEnEdicion, which holds that row's index and is -1 when no row is being edited;
        /// CellValueNeeded serves this copy for that row so the grid shows pending edits.
        /// </summary>
        PrecioTyC _oPrecioTyCEnEdicion = null;
        /// <summary>
        /// While true, RowDirtyStateNeeded leaves the grid's answer unchanged; when false it
        /// reports whether the current cell is dirty.
        /// </summary>
        bool _lrowScopeCommit = true;
        #endregion
        #region Componentes
        private IContainer components;
        private ewFlowLayoutPanel ewFlowPanelPrecios;
        private ewFlowLayoutPanel ewFlowPanelPreciosTarifas;
        private objetos.UserControls.ewPanelTitulo ewPanelPreciosTarifas;
        private ewpanel ewpanelTipoPrecio;
        private ewcombobox ewcomboTipoPrecio;
        private ewlabel ewlblTipoPrecio;
        private ewbutton btCambiosTarifas;
        private ewtabcontrol ewtcTarifasPrecios;
        private TabPage tabTarifasTorbetro;
        private ewFlowLayoutPanel ewFlowTarifasTarifas;
        private ewpanel ewpanelLabel;
        private ewlabel ewlblSinIVA;
        private ewlabel ewlblConIVA;
        private ewpanel ewpanelTarifa1;
        private txtbox.ewTxtPrecio ewTxtTarifa1;
        private txtbox.ewTxtPrecio ewTxtTarifa4;
        private ewlabel ewlblTarifa1;
        private ewpanel ewpanelTarifa2;
        private txtbox.ewTxtPrecio ewTxtTarifa2;
        private txtbox.ewTxtPrecio ewTxtTarifa5;
        private ewlabel ewlblTarifa2;
        private ewpanel ewpanelTarifa3;
        private txtbox.ewTxtPrecio ewTxtTarifa3;
        private txtbox.ewTxtPrecio ewTxtTarifa6;
        private ewlabel ewlblTarifa3;
        private ewpanel ewpanelTarifa7;
        private txtbox.ewTxtPrecio ewTxtTarifa7;
        private txtbox.ewTxtPrecio ewTxtTarifa8;
        private ewlabel ewlblTarifa7;
        private TabPage tabTarifas;
        /// <summary>
        /// Grid of sale prices per tariff; its rows are Articulo.Precios.Precio objects, as the
        /// cast of DataBoundItem in mtgPVP_CellValueChanged shows, and ConstructorVarios gives it
        /// to the price collection when that has no grid yet.
        /// </summary>
        private ewgrid mtgPVP;
        private TabPage tabTarifasTyC;
        private ewtablelayoutpanel ewtablelayoutpanel2;
        /// <summary>
        /// Grid of prices per size and colour; RefreshPrecioTyC clears and re-adds its columns and
        /// replaces its DataSource on every call.
        /// </summary>
        private ewgrid mtgPVPTyC;
        private ewpanel ewpanelPreciosDistintos;
        private ewlabel ewlblPreciosDistintos;
        /// <summary>
        /// Index 0 is blank, 1 is the main price and 2 is distinct prices per size and colour; the
        /// index is stored as the article's _PreciosDistintos, and 2 is the value tested
        /// throughout.
        /// </summary>
        private ewcombobox ewcomboPreciosDistintos;
        private ewFlowLayoutPanel ewFlowPanelTarifasTyC;
        private ewFlowLayoutPanel ewFlowPanelDescuentos;
        private objetos.UserControls.ewPanelTitulo ewPanelPreciosDescuentos;
        private ewpanel ewpanelDescuentos;
        private ewlabel ewlblDto1;
        private txtbox.ewTxtDto ewTxtDto1;
        private ewlabel ewlblDto2;
        private txtbox.ewTxtDto ewTxtDto2;
        private ewlabel ewlblDto3;
        private txtbox.ewTxtDto ewTxtDto3;
        private ewFlowLayoutPanel ewFlowPanelPreciosTCP;
        private objetos.UserControls.ewPanelTitulo ewPanelPreciosTCP;
        private ewpanel ewpanelTCPPrecios;
        private txtbox.UserControls.txtTcp txtTcp;
        private ewlabel ewlblTCPPreciosMargen;
        private ewTpc ewTxtTCPPreciosMargen;
        private ewlabel ewlblTCPPreciosTipo;
        private ewpanel ewpanelTCPOrigen;
        private ewlabel ewlblTCPMargenOrigenTipo;
        private txtbox.UserControls.txtTcp txtTcpOrigen;
        private ewlabel ewlblTCPOrigenDescrip;
        private ewlabel ewlblTCPOrigen;
        private ewTpc ewTxtTCPMargenOrigen;
        private ewlabel ewlblTCPOrigenTipo;
        private objetos.UserControls.ewPanelTitulo ewPanelPreciosTCPOrigen;
        private ewdate txtFechaUltimaVenta;
        private ewlabel ewlblUltimaVenta;
        #endregion
        #endregion

        #region MÉTODOS GENERALES UserControl
        /// <summary>
        /// The size/colour tab is shown only when _lTalCol and the notification flag are both true;
        /// the grid is rebuilt before the page is added so it opens with the current sizes. In any
        /// other case the page and its data source are removed.
        /// </summary>
        public void OnNext(CambioArtTalCol toCambioArtTalCol)
        {
            if (_lTalCol && toCambioArtTalCol._ArtTalCol)
            {
                if (!ewtcTarifasPrecios.TabPages.Contains(tabTarifasTyC))
                {
                    RefreshPrecioTyC();
                    ewtcTarifasPrecios.TabPages.Add(tabTarifasTyC);
                }         
            }
            else if (ewtcTarifasPrecios.TabPages.Contains(tabTarifasTyC))
            {
                mtgPVPTyC.DataSource = null;
                ewtcTarifasPrecios.TabPages.Remove(tabTarifasTyC);
            }
            // The notification also forces the price mode: an article with sizes and colours goes
            // to 2, one without to 0. Setting SelectedIndex to a new value raises the combo's
            // SelectedIndexChanged handler, which may ask for confirmation and recalculate prices
            // before the article value is written here.
            if (toCambioArtTalCol._ArtTalCol)
            {
                //PARA PREVIAR ERROR DEL CLIENTE
                ewcomboPreciosDistintos.SelectedIndex = 2;
                ewcomboPreciosDistintos.Refresh();
                _oArticulo._PreciosDistintos = 2;
            }
            else
            {
                ewcomboPreciosDistintos.SelectedIndex = 0;
                ewcomboPreciosDistintos.Refresh();
                _oArticulo._PreciosDistintos = 0;
            }
        }

        /// <summary>
        /// OnCompleted and OnError take no action.
        /// </summary>
        public void OnCompleted()
        {
        }
        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// Refrescar columna de precios por talla y color, grid
        /// </summary>
        /// <param name="toRefrescoPreciosTalCol"></param>
        public void OnNext(RefrescoPreciosTalCol toRefrescoPreciosTalCol)
        {
            // The size/colour grid is rebuilt only when _lTalCol is set; otherwise the request is
            // ignored.
            if (_lTalCol)
            {
                RefreshPrecioTyC();
            }
        }
        /// <summary>
        /// Seguimiento de cambios de unidades por caja
        /// </summary>
        /// <param name="toCambioArtUniCaja"></param>
        public void OnNext(CambioArtUniCaja toCambioArtUniCaja)
        {
            // Notifications raised while _Binding runs are ignored, so binding the units field
            // does not change the combo's state.
            if (_bIsBinding)
                return;

            // Price types other than per unit need units per box, so the combo is enabled only on
            // an unlocked page with a positive count; for example, _UnidadesCaja 0 disables it
            // whatever the lock.
            ewcomboTipoPrecio.Enabled = (!_lReadOnly && toCambioArtUniCaja._UnidadesCaja > 0);
        }
        #endregion
        #region PROPIEDADES

        /// <summary>
        /// Lazy read of the global company; after the first access the cached object is returned
        /// even if the global value changes later.
        /// </summary>
        private brinoria.empresa.Empresa _Empresa
        {
            get
            {
                if (_oEmpresa == null)
                    _oEmpresa = EW_GLOBAL._Empresa;

                return _oEmpresa;
            }


        }
        /// <summary>
        /// Retorna el artículo sobre el que estamos instanciados
        /// </summary>
        public Articulo _oArticulo
        {
            // Casts the maintenance object to Articulo; an _ewMante of another type makes every
            // use of this property throw InvalidCastException.
            get
            {
                return (Articulo)_ewMante;
            }
        }

        /// <summary>
        /// Artículo del que se desglosan los datos informativos del precio de A.D.E.
        /// </summary>
        public string _Articulo
        {
            // Code of the maintenance object; RefreshPrecioTyC takes its masks from the article
            // when this is not null, and from all tariffs when it is null.
            get { return _ewMante._Codigo; }
        }
        #endregion
        #region CONSTRUCTORES                
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public ArticulosPaginaTarifasPrecios()
        {
            // Parameterless constructor: it only builds the controls, with no handlers wired and
            // no article set, so it suits only the designer.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toArticulo">Artículo sobre el que se actúa</param>
        public ArticulosPaginaTarifasPrecios(ewbase.ewMante toArticulo, formul.FormBase loForm = null)
        {
            // In design mode the handlers and the article are left out. ConstructorVarios runs
            // last because it reads _oArticulo and needs _ewMante already set.
            InitializeComponent();
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toArticulo;
                _oForm = loForm;
                ConstructorVarios();
            }
        }

        /// <summary>
        /// One-time setup after the article is known: IVA labels, grid ownership, which tab pages
        /// and panels remain, combo items, and the snapshot of the article's price mode.
        /// </summary>
        private void ConstructorVarios()
        {
            ewTxtTCPPreciosMargen._Refresh();
            ewTxtTCPMargenOrigen._Refresh();

            _lCambiosTarifa = _Empresa._GetOpcEmp("10017");

            // The labels take the trimmed text of a global variable; if it held "IVA ", they would
            // read "P.V.P. sin IVA" and "P.V.P. con IVA".
            string lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            lcIva = lcIva.Trim();
            ewlblSinIVA.Text = "P.V.P. sin " + lcIva;
            ewlblConIVA.Text = "P.V.P. con " + lcIva;
            Articulo.Precios loPrecios = _oArticulo._Precios;
            Articulo.PreciosTyC loPreciosTyc = _oArticulo._PreciosTyC;

            // The grids are attached only when the price collections have none yet, so a
            // collection already linked to a grid keeps its existing one.
            if (loPrecios._Grid == null)
                loPrecios._Grid = mtgPVP;

            if (loPreciosTyc._Grid == null)
                loPreciosTyc._Grid = mtgPVPTyC;

            mtgPVP.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // The margin column is hidden only when the grid has it and the current user's
            // special-option check returns true.
            if (mtgPVP.Columns.Contains("_Margen"))
                if (brinoria.usuario.Usuario._This._Opcesp("0015"))
                    mtgPVP.Columns["_Margen"].Visible = false;

            // Only one of the two tariff tabs is kept: the fixed-field tab when _lTorbetro is set, the
            // grid tab otherwise.
            if (_lTorbetro)
            {
                ewtcTarifasPrecios.TabPages.Remove(tabTarifas);
            }
            else
            {
                ewtcTarifasPrecios.TabPages.Remove(tabTarifasTorbetro);
            }
            if (!_lTalCol)
            {
                mtgPVPTyC.DataSource = null;
                ewtcTarifasPrecios.TabPages.Remove(tabTarifasTyC);
            }

            ewpanelTipoPrecio.Visible = !_lTorbetro;
            ewpanelPreciosDistintos.Visible = _lTalCol;
            ewPanelPreciosDescuentos.Visible = _lTorbetro;
            ewpanelDescuentos.Visible = _lTorbetro;
            ewPanelPreciosTCP.Visible = !_lTorbetro;
            ewpanelTCPPrecios.Visible = !_lTorbetro;
            ewpanelTCPOrigen.Visible = !_lTorbetro;



            // Item position is the value bound to _Tipo_PVP: 0 blank, 1 per unit, 2 per box, 3 buy
            // per box and sell per unit, 4 per thousand; the unit word comes from _cDesUnidades in
            // lower case.
            ewcomboTipoPrecio.Items.Add("");
            ewcomboTipoPrecio.Items.Add("Por " + _cDesUnidades.ToLower());
            ewcomboTipoPrecio.Items.Add("Por caja");
            ewcomboTipoPrecio.Items.Add("Comprar por caja/Vender por " + _cDesUnidades.ToLower());
            ewcomboTipoPrecio.Items.Add("Por miles");

            // Position matters here too: index 2 is the mode that enables the size/colour grid,
            // and indexes 1 and 2 trigger the confirmation branches in the combo handler.
            ewcomboPreciosDistintos.Items.Add("");
            ewcomboPreciosDistintos.Items.Add("Precio principal");
            ewcomboPreciosDistintos.Items.Add("Precios distintos por talla y color");

            // The tariff-changes button exists only for the company option read above; its click
            // and the row colouring both depend on the same flag.
            btCambiosTarifas.Visible = _lCambiosTarifa;

            // Taken last, once the article's mode is known, for
            // PreciosCargadosSinCambiosEnElConstructor.
            _cargaConstructor = true;
            _preciosDistintosConstructor = _oArticulo._PreciosDistintos;
        }

        /// <summary>
        /// Subscribir a los eventos correspondientes
        /// </summary>
        protected override void eventosControles()
        {
            ewcomboTipoPrecio.SelectedIndexChanged += new EventHandler(ewcomboTipoPrecio_SelectedIndexChanged);
            btCambiosTarifas.Click += new EventHandler(btCambiosTarifas_Click);

            mtgPVP.CellEnter += new DataGridViewCellEventHandler(mtgPVP_CellEnter);
            ewcomboPreciosDistintos.SelectedIndexChanged += new EventHandler(ewcomboPreciosDistintos_SelectedIndexChanged);
            mtgPVP.CellValueChanged += new DataGridViewCellEventHandler(mtgPVP_CellValueChanged);
            mtgPVP.RowPrePaint += new DataGridViewRowPrePaintEventHandler(mtgPVP_RowPrePaint); // Artículo 10017 - Cambios de tarifa

            // Each grid has the same Begin/End/Validating trio, which sets and clears _bCancelEdit
            // around a user edit.
            mtgPVP.CellEndEdit += mtgPVP_CellEndEdit;
            mtgPVP.CellBeginEdit += mtgPVP_CellBeginEdit;
            mtgPVP.CellValidating += mtgPVP_CellValidating;

            mtgPVPTyC.CellValueChanged += new DataGridViewCellEventHandler(mtgPVPTyC_CellValueChanged);
            mtgPVPTyC.CellEndEdit += mtgPVPTyC_CellEndEdit;
            mtgPVPTyC.CellBeginEdit += mtgPVPTyC_CellBeginEdit;
            mtgPVPTyC.CellValidating += mtgPVPTyC_CellValidating;

            ewTxtTCPPreciosMargen.ValueChanged += EwTxtTCPPreciosMargen_ValueChanged;

            _oWatch = new Stopwatch();
            _oWatch.Start();
        }


        #region GRID CON TALLAS Y COLORES

        /// <summary>
        /// De trata de Validar la fila de registro en edición y añadir el registro a la colección de valores
        /// del grid. Comprobar funcionamiento correcto sobre grid vacío.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EventoDeGrid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            // A row index at or beyond the collection count belongs to a new row; unless it is the
            // grid's last row, the working copy is appended and the edit state cleared. For an
            // existing row with a working copy, the copy replaces the stored object at that index.
            if (e.RowIndex >= _oArticulo._PreciosTyC._Items.Count //Nuevo registro
                && e.RowIndex != mtgPVPTyC.Rows.Count - 1) //No es la última fila
            {
                _oArticulo._PreciosTyC._Items.Add(_oPrecioTyCEnEdicion);
                _oPrecioTyCEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
            else if (_oPrecioTyCEnEdicion != null //Editando también la nueva fila
                && e.RowIndex < _oArticulo._PreciosTyC._Items.Count)//Validación de la actualización de una fila existente
            {
                _oArticulo._PreciosTyC._Items[e.RowIndex] = _oPrecioTyCEnEdicion; //Guardar datos editados
                _oPrecioTyCEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
            else if (mtgPVPTyC.ContainsFocus)
            {
                _oPrecioTyCEnEdicion = null;
                _nFilaEnEdicion = -1;
            }

        }

        /// <summary>
        /// Starts a blank working copy and marks the grid's last row as the one under edit;
        /// CellValuePushed then fills it and RowValidated appends it.
        /// </summary>
        private void EventoDeGrid_NewRowNeeded(object sender, DataGridViewRowEventArgs e)
        {
            _oPrecioTyCEnEdicion = new PrecioTyC();
            _nFilaEnEdicion = mtgPVPTyC.Rows.Count - 1;
        }

        /// <summary>
        /// For an existing row, the stored item is cloned on the first pushed value, so edits stay
        /// off the collection until RowValidated writes the copy back. For example, editing row 3
        /// of 5 clones item 3 once and later pushes reuse it; a new row uses the copy from
        /// NewRowNeeded.
        /// </summary>
        private void EventoDeGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            PrecioTyC loRowEnEdicion = null;

            if (e.RowIndex < _oArticulo._PreciosTyC._Items.Count)
            {
                if (_oPrecioTyCEnEdicion == null)
                {//Guardar una copia del registro en edición de la colección
                    _oPrecioTyCEnEdicion = _oArticulo._PreciosTyC._Items[e.RowIndex].Clone() as PrecioTyC;
                }

                loRowEnEdicion = _oPrecioTyCEnEdicion;
                _nFilaEnEdicion = e.RowIndex;
            }
            else
                loRowEnEdicion = _oPrecioTyCEnEdicion;

            // A value that is not a string becomes null. Convert turns a null string into 0 for
            // the numeric columns, and text that is not a number throws FormatException.
            string lcValue = e.Value as string;

            // Dispatch is by column name; pushes for columns not listed change nothing.
            switch (mtgPVPTyC.Columns[e.ColumnIndex].Name)
            {
                case "_Articulo":
                    loRowEnEdicion._Articulo = lcValue;
                    break;
                case "_Color":
                    loRowEnEdicion._Color = lcValue;
                    break;
                case "_Decimales":
                    loRowEnEdicion._Decimales = Convert.ToInt32(lcValue);
                    break;
                case "_DesTipoCalc":
                    loRowEnEdicion._DesTipoCalc = lcValue;
                    break;
                case "_Moneda":
                    loRowEnEdicion._Moneda = lcValue;
                    break;
                case "_Nombre":
                    loRowEnEdicion._Nombre = lcValue;
                    break;
                case "_Pvp":
                    loRowEnEdicion._Pvp = Convert.ToDecimal(lcValue);
                    break;
                case "_PvpIVA":
                    loRowEnEdicion._PvpIVA = Convert.ToDecimal(lcValue);
                    break;
                case "_Sucursal":
                    loRowEnEdicion._Sucursal = lcValue;
                    break;
                case "_Talla":
                    loRowEnEdicion._Talla = lcValue;
                    break;
                case "_Tarifa":
                    loRowEnEdicion._Tarifa = lcValue;
                    break;
                case "_TipoCalc":
                    loRowEnEdicion._TipoCalc = Convert.ToInt32(lcValue);
                    break;
            }
        }

        /// <summary>
        /// pregunta por el valor de la celda con e.RowIndex y e.ColumnIndex. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EventoDeGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // An index equal to RowCount lies past the last row, so no value is supplied.
            if (e.RowIndex == mtgPVPTyC.RowCount)
                return;

            PrecioTyC loRowPrecio = null;

            //Cuando se está editando el registro, el valor mostrado debe reflejar los cambios en edición
            if (e.RowIndex == _nFilaEnEdicion)
                loRowPrecio = _oPrecioTyCEnEdicion;
            else
                loRowPrecio = _oArticulo._PreciosTyC._Items[e.RowIndex];

            // Columns not listed leave e.Value unset, so those cells show nothing from the row.
            switch (mtgPVPTyC.Columns[e.ColumnIndex].Name)
            {
                case "_Articulo":
                    e.Value = loRowPrecio._Articulo;
                    break;
                case "_Color":
                    e.Value = loRowPrecio._Color;
                    break;
                case "_Decimales":
                    e.Value = loRowPrecio._Decimales;
                    break;
                case "_DesTipoCalc":
                    e.Value = loRowPrecio._DesTipoCalc;
                    break;
                case "_Moneda":
                    e.Value = loRowPrecio._Moneda;
                    break;
                case "_Nombre":
                    e.Value = loRowPrecio._Nombre;
                    break;
                case "_Pvp":
                    e.Value = loRowPrecio._Pvp;
                    break;
                case "_PvpIVA":
                    e.Value = loRowPrecio._PvpIVA;
                    break;
                case "_Sucursal":
                    e.Value = loRowPrecio._Sucursal;
                    break;
                case "_Talla":
                    e.Value = loRowPrecio._Talla;
                    break;
                case "_Tarifa":
                    e.Value = loRowPrecio._Tarifa;
                    break;
                case "_TipoCalc":
                    e.Value = loRowPrecio._TipoCalc;
                    break;
            }
        }

        /// <summary>
        /// The row is the pending new row when it sits just before the grid's last row and equals
        /// the collection count; then a blank copy replaces the cancelled one and editing goes on.
        /// For example, with 4 items and 6 grid rows, editing row 4 meets both tests (4 == 6 - 2, 4
        /// == 4). Any other cancel discards the copy.
        /// </summary>
        private void EventoDeGrid_CancelRowEdit(object sender, QuestionEventArgs e)
        {
            if (_nFilaEnEdicion == mtgPVPTyC.Rows.Count - 2
                && _nFilaEnEdicion == _oArticulo._PreciosTyC._Items.Count) // es fila de nuevo prepuesto
                _oPrecioTyCEnEdicion = new PrecioTyC();
            else
            {
                _oPrecioTyCEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
        }

        /// <summary>
        /// Only rows backed by the collection remove an item, because a pending new row has none;
        /// the edit state is cleared if the deleted row was the one being edited.
        /// </summary>
        private void EventoDeGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Index < _oArticulo._PreciosTyC._Items.Count)
                _oArticulo._PreciosTyC._Items.RemoveAt(e.Row.Index);
            if (e.Row.Index == _nFilaEnEdicion)
            {
                _nFilaEnEdicion = -1;
                _oPrecioTyCEnEdicion = null;
            }
        }


        /// <summary>
        /// Método que notifica si la fila del grid ha sido modificada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EventoDeGrid_RowDirtyStateNeeded(object sender, QuestionEventArgs e)
        {
            // With row-scope commit on (the field's initial value), the response is left as the
            // grid set it.
            if (!_lrowScopeCommit)
                e.Response = mtgPVPTyC.IsCurrentCellDirty;
        }
        #endregion

        private void ewcomboTipoPrecio_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_bIsBinding)
                return;

            // Indexes above 1 (per box, buy per box and sell per unit, per thousand) need units
            // per box. With _Unicaja 0, choosing index 2 shows a message and falls back to 1.
            // Setting the index re-enters this handler, where index 1 passes both checks.
            if (_oArticulo._Unicaja <= 0 && (ewcomboTipoPrecio.SelectedIndex > 1))
            {
                FUNCTIONS._MessageBox("No puede asignar este tipo de precio a un artículo sin unidades por caja.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ewcomboTipoPrecio.SelectedIndex = 1;
            }

            // The blank entry is never kept: index 0 becomes 1, per unit.
            if (ewcomboTipoPrecio.SelectedIndex == 0)
                ewcomboTipoPrecio.SelectedIndex = 1;
        }

        /// <summary>
        /// Color de fila por 10017
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtgPVP_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // With the tariff-changes option on, the row's price is looked up by its _Tarifa cell
            // and the row is painted blue when _Pvp and _PvpIVA differ; btCambiosTarifas_Click
            // makes them equal again.
            if (_lCambiosTarifa)
            {
                DataGridViewRow loRow = this.mtgPVP.Rows[e.RowIndex];
                Articulo.Precios.Precio loRowPrecio = _oArticulo._Precios._GetItem("_Tarifa", loRow.Cells["_Tarifa"].Value);

                if (loRowPrecio._Pvp != loRowPrecio._PvpIVA)
                    this.mtgPVP.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
            }
        }

        /// <summary>
        /// Siempre que se introduzcan precios de tarifa cuando el artículo está configurado con precios por talla
        ///  y color debe preguntar si se desea actualizar en el artículo los precios por talla y color para que
        ///  se actualice la tarifa.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mtgPVP_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only _Pvp edits on an article in mode 2 reach here. On Yes, the value goes to every
            // size/colour price of that tariff through _SetPrecio with blank size and colour, and
            // the size/colour grid is rebuilt to show it.
            if (mtgPVP.Columns[e.ColumnIndex].Name == "_Pvp"
               && _oArticulo._PreciosDistintos == 2)
            {
                Articulo.Precios.Precio loPrecio = (Articulo.Precios.Precio)mtgPVP.Rows[e.RowIndex].DataBoundItem;
                if (System.Windows.Forms.DialogResult.Yes == FUNCTIONS._MessageBox("Este artículo trabaja con PVP por talla y color. ¿Desea poner este valor en la tarifa correspondiente por talla y color? tenga en cuenta que se borrarán los valores actuales por talla y color.", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    _oArticulo._PreciosTyC._SetPrecio(loPrecio._Pvp, loPrecio._Tarifa, "", "");
                    RefreshPrecioTyC();
                }

                loPrecio._Pvp = 0;
            }
        }

        /// <summary>
        /// Marks the start of a user edit so CellValidating knows to check the tariff.
        /// </summary>
        private void mtgPVP_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _bCancelEdit = true;
        }
        private void mtgPVP_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _bCancelEdit = false;
        }

        private void mtgPVP_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The check runs only during a user edit of _Pvp, and the row's tariff must pass
            // _ValidarTarifaBaseTcp for this article. On failure the message is shown, the editor
            // text goes back to the old cell value and the edit is cancelled; _bCancelEdit is
            // cleared before EndEdit so the validation raised by EndEdit skips this block.
            if (_bCancelEdit && mtgPVP.Columns[e.ColumnIndex].Name == "_Pvp")
            {
                var oOldValue = mtgPVP[e.ColumnIndex, e.RowIndex].Value;
                object oNewValue = e.FormattedValue;

                DataGridViewRow loRow = this.mtgPVP.Rows[e.RowIndex];

                string lcError;

                if (!_oArticulo._ValidarTarifaBaseTcp(Convert.ToString(loRow.Cells["_Tarifa"].Value), out lcError, _oArticulo._Codigo))
                {
                    FUNCTIONS._MessageBox(lcError, "Validación tarifa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.mtgPVP.EditingControl.Text = Convert.ToString(oOldValue);
                    e.Cancel = true;
                    _bCancelEdit = false;
                    this.mtgPVP.EndEdit();
                }
            }
        }


        private void btCambiosTarifas_Click(object sender, EventArgs e)
        {
            // After confirmation, each row's _PvpIVA is set to its _Pvp through the tariff lookup,
            // which ends the difference that mtgPVP_RowPrePaint paints blue.
            if (System.Windows.Forms.DialogResult.Yes == FUNCTIONS._MessageBox("¿ Desea actualizar los cambios en tarifa para el artículo actual ?"
                    , "Cambios en tarifas"
                    , MessageBoxButtons.YesNo
                    , MessageBoxIcon.Question))
            {
                foreach (DataGridViewRow loRow in this.mtgPVP.Rows)
                {
                    Articulo.Precios.Precio loRowPrecio = _oArticulo._Precios._GetItem("_Tarifa", loRow.Cells["_Tarifa"].Value);
                    loRowPrecio._PvpIVA = loRowPrecio._Pvp;
                }
            }

        }

        /// <summary>
        /// The flags are reset on every cell entry so only _Pvp is editable whatever binding did to
        /// the columns. All five named columns must exist; the name indexer gives null for a
        /// missing one and the assignment then throws NullReferenceException.
        /// </summary>
        private void mtgPVP_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            mtgPVP.Columns["_Tarifa"].ReadOnly = true;
            mtgPVP.Columns["_Nombre"].ReadOnly = true;
            mtgPVP.Columns["_DesTipoCalc"].ReadOnly = true;
            mtgPVP.Columns["_Pvp"].ReadOnly = false;
            mtgPVP.Columns["_Margen"].ReadOnly = true;
        }


        /// <summary>
        /// Changes the article's price mode, asks for confirmation where needed, and then
        /// recalculates and rebuilds the size/colour prices.
        /// </summary>
        private void ewcomboPreciosDistintos_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // A confirmation is asked for only outside binding, when the article already has a
            // mode above 0, the new index differs from it and the record is new or under edit. The
            // pending-changes lookup decides whether the message also warns that those changes
            // will be deleted.
            if (!_bIsBinding && _oArticulo._PreciosDistintos > 0 && ewcomboPreciosDistintos.SelectedIndex != _oArticulo._PreciosDistintos)
            {
                bool llMensaje;
                
                if ((_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || 
                    _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro))  
                {
                    llMensaje = FUNCTIONS.existenModifPvpPendientes(new DataTable(), _oArticulo._Codigo);
                    switch (ewcomboPreciosDistintos.SelectedIndex)
                    {
                        // Moving to the main price: on Yes, every size/colour price has _Pvp and
                        // _PvpIVA set to zero and pending price updates are flagged. On No the
                        // combo goes back to 2, which re-enters this handler; that inner pass
                        // matches the stored mode and skips the dialog.
                        case 1:
                            if (System.Windows.Forms.DialogResult.Yes ==
                                FUNCTIONS._MessageBox("Atención, los precios de artículo por talla y color serán borrados." + (llMensaje == true ? "También tiene cambios de precios pendientes de realizar y también serán borrados." : "") + "\n\nEste artículo trabajará ahora con el precio de venta principal.\n\nPara trabajar con precio de venta principal el artículo debe tener un precio sin talla y color en tarifa de compra.\n\n¿Desea usted realizar este cambio? "
                                , this.Text
                                , MessageBoxButtons.YesNo
                                , MessageBoxIcon.Question))
                            {
                                foreach (PrecioTyC loRow in _oArticulo._PreciosTyC._Items)
                                {
                                    loRow._Pvp = 0.0M;
                                    loRow._PvpIVA = 0.0M;
                                }
                                _oArticulo._ActuaPreciosPendientes = true;
                            }
                            else
                                ewcomboPreciosDistintos.SelectedIndex = 2;

                            break;
                        // Moving to per size and colour: Yes only flags pending price updates; No
                        // puts the combo back on 1, again through a re-entrant pass that skips the
                        // dialog.
                        case 2:
                            if (System.Windows.Forms.DialogResult.Yes ==
                                FUNCTIONS._MessageBox("Atención, las tarifas del artículo por talla y color, que estén basados en tarifa TCP serán recalculados al aceptar los cambios. \n\nPara las otras tarifas ejecute el proceso de recalcular tarifas. \n\n"
                                + (llMensaje == true ? "También existen modificaciones de precios pendientes para el artículo, dichos datos serán borrados. \n\n" : "") + "¿Desea usted realizar este cambio? "
                                , this.Text
                                , MessageBoxButtons.YesNo
                                , MessageBoxIcon.Question))
                            {
                                _oArticulo._ActuaPreciosPendientes = true;
                            }
                            else
                                ewcomboPreciosDistintos.SelectedIndex = 1;

                            break;
                          
                    }
                }
            }

            // The combo index is written to the article on every path, including after a revert,
            // and the size/colour grid is visible only in mode 2.
            _oArticulo._PreciosDistintos = ewcomboPreciosDistintos.SelectedIndex;
            mtgPVPTyC.Visible = ewcomboPreciosDistintos.SelectedIndex == 2;

            // The first change that leaves the mode as loaded in the constructor consumes the
            // snapshot with no recalculation. Every other change calls _RecalculaPreciosTyC before
            // the grid is rebuilt.
            if (PreciosCargadosSinCambiosEnElConstructor())
            {
                _cargaConstructor = false;
                _preciosDistintosConstructor = _oArticulo._PreciosDistintos;
            }
            else
            {
                _oArticulo._RecalculaPreciosTyC();
            }

            RefreshPrecioTyC();
        }

        /// <summary>
        /// True only while the snapshot is unconsumed and equal to the article's mode; for example,
        /// loaded with 2 and still 2 gives true, while a switch to 1 gives false.
        /// </summary>
        private bool PreciosCargadosSinCambiosEnElConstructor()
        {
            return _cargaConstructor
                && _preciosDistintosConstructor == _oArticulo._PreciosDistintos;
        }

        private void mtgPVPTyC_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _bCancelEdit = true;
        }

        private void mtgPVPTyC_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _bCancelEdit = false;
        }

        private void mtgPVPTyC_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Same tariff check as for mtgPVP, but for the size columns, whose names start with
            // "_Talla".
            if (_bCancelEdit && mtgPVPTyC.Columns[e.ColumnIndex].Name.StartsWith("_Talla"))
            {
                var oOldValue = mtgPVPTyC[e.ColumnIndex, e.RowIndex].Value;
                object oNewValue = e.FormattedValue;

                DataGridViewRow loRow = this.mtgPVPTyC.Rows[e.RowIndex];

                string lcError;

                if (!_oArticulo._ValidarTarifaBaseTcp(Convert.ToString(loRow.Cells["_Tarifa"].Value), out lcError, _oArticulo._Codigo))
                {
                    FUNCTIONS._MessageBox(lcError, "Validación tarifa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.mtgPVPTyC.EditingControl.Text = Convert.ToString(oOldValue);
                    e.Cancel = true;
                    _bCancelEdit = false;
                    this.mtgPVPTyC.EndEdit();
                }
            }
        }

        private void mtgPVPTyC_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The size is recovered from the column name, so "_TallaXL" gives "XL"; colour and
            // tariff come from the same row. A cell value that does not parse as a decimal leaves
            // the stored price untouched.
            if (mtgPVPTyC.Columns[e.ColumnIndex].Name.StartsWith("_Talla"))
            {
                //Cambio el valor del artículo TyC
                string lcTalla = mtgPVPTyC.Columns[e.ColumnIndex].Name.Replace("_Talla", "");
                string lcColor = Convert.ToString(mtgPVPTyC.Rows[e.RowIndex].Cells["_Color"].Value);
                string lcTarifa = Convert.ToString(mtgPVPTyC.Rows[e.RowIndex].Cells["_Tarifa"].Value);
                Decimal tnPrecio = default(Decimal);
                if (Decimal.TryParse(mtgPVPTyC.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out tnPrecio))
                {
                    string lcMoneda = Convert.ToString(mtgPVPTyC.Rows[e.RowIndex].Cells["_Moneda"].Value);
                    // Sale-price mask of the company currency, replaced by the mask of the row's
                    // currency when the two differ.
                    ewMascara loMandaguarra = EW_GLOBAL._Moneda._MascaraDivisa("preuventa");

                    if (EW_GLOBAL._Moneda._Codigo != lcMoneda)
                        loMandaguarra = Divisa._MascaraDivisa(lcMoneda, "preuventa");

                    // Formatting with the mask and parsing back rounds to the mask's decimals;
                    // with a format of "0.00", 12.345 becomes 12.35.
                    tnPrecio = Convert.ToDecimal(tnPrecio.ToString(loMandaguarra._Mascara_Net));

                    // The article stores the mask-rounded value, while the cell then receives the
                    // value rounded by TarifaDecimales for the row's tariff.
                    _oArticulo._PreciosTyC._SetPrecio(tnPrecio, lcTarifa, lcColor, lcTalla);
                    tnPrecio = TarifaDecimales(loMandaguarra, lcTarifa, tnPrecio);
                    
                    mtgPVPTyC.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = tnPrecio;        

                }
            }
        }

        private void EwTxtTCPPreciosMargen_ValueChanged(object sender, EventArgs e)
        {
            // A margin that differs from the article's is refused when ModificarMargen returns
            // false, and the control is set back to the article's margin.
            if (ewTxtTCPPreciosMargen.Value != _oArticulo._Margen && !ModificarMargen())
            {
                FUNCTIONS._MessageBox("No puede modificar el margen con una tarifa automática configurable configurada para calcular el margen.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ewTxtTCPPreciosMargen.Value = _oArticulo._Margen;
            }
        }

        /// <summary>
        /// Rounds to the tariff's own decimal count only when that count is non-zero and differs
        /// from the mask's. For example, with a 4-decimal mask and a 2-decimal tariff, 1.2345 goes
        /// to FUNCTIONS._Round with 2; with a tariff count of 0 the price comes back unchanged.
        /// </summary>
        private decimal TarifaDecimales(ewMascara loMascaraMon, string lcTarifa, decimal tnPrecio)
        {
            // Si está vacía la código de tarifa no hay nada que cambiar
            if (string.IsNullOrWhiteSpace(lcTarifa))
            {
                return tnPrecio;
            }
            // A Tarifa object is built from the code on every call, once per edited cell.
            Tarifa aTarifa = new Tarifa(lcTarifa);
            if (aTarifa._NumDec != 0 && aTarifa._NumDec != loMascaraMon._Num_Decimales)
                tnPrecio = FUNCTIONS._Round(tnPrecio, aTarifa._NumDec);
            return tnPrecio;
        }

        #endregion
        #region MÉTODOS GENERALES
        /// <summary>
        /// Preparar datos para mostrar en el grid con sus respectivos formatos de datos
        /// </summary>
        private void RefreshPrecioTyC()
        {
            // A fresh table is built on every call, and the grid's columns are cleared and
            // re-added, so changes in the article's sizes, currencies or prices all appear.
            DataTable lDtMtgPVPTyC = new DataTable();
            //Obtener la máscara máxima de la empresa y por todas monedad de tarifas
            ewMascara lMascara = new ewMascara();
            ewMascara lMascaraPvp = new ewMascara();
            // With an article code, the masks are the article's tariff price and amount masks;
            // without one, they are the masks with the most decimals over the currencies of all
            // tariffs.
            if (_Articulo != null)
            {
                lMascara = _oArticulo._DivisaMascaraPrecioTarifas;
                lMascaraPvp = _oArticulo._DivisaMascaraImporteTarifas;
            }
            else
            {
                brinoria.listados.Listados.Tarifas lTarifas = new brinoria.listados.Listados.Tarifas();
                var ldatos = lTarifas._GetTarifas().AsEnumerable().Select(r => r.Field<string>("moneda")).ToList();
                // Obtiene la máscara de IMPORTE y de PRECIOS que tenga el máximo número de decimales
                Divisa._obtenerMascarasMaximasLista(out lMascara, out lMascaraPvp, ldatos);
            }
            mtgPVPTyC.Columns.Clear();
            // Only mode 2 gets columns and rows; in any other mode the grid is left with no
            // columns and bound to an empty table.
            if (ewcomboPreciosDistintos.SelectedIndex == 2)
            {
                using (ewDataGridViewTextBoxColumn lCol = new ewDataGridViewTextBoxColumn()
                {
                    Name = "_Tarifa",
                    HeaderText = "Tarifa",
                    ValueType = typeof(string),
                    ReadOnly = true
                })
                {
                    mtgPVPTyC.Columns.Add(lCol);
                    lDtMtgPVPTyC.Columns.Add(lCol.Name, typeof(string)).DefaultValue = string.Empty;
                }
                using (ewDataGridViewTextBoxColumn lCol = new ewDataGridViewTextBoxColumn()
                {
                    Name = "_Nombre",
                    HeaderText = "Nombre",
                    ValueType = typeof(string),
                    ReadOnly = true
                })
                {
                    mtgPVPTyC.Columns.Add(lCol);
                    lDtMtgPVPTyC.Columns.Add(lCol.Name, typeof(string)).DefaultValue = string.Empty;
                }
                using (ewDataGridViewTextBoxColumn lCol = new ewDataGridViewTextBoxColumn()
                {
                    Name = "_DescTipoCal",
                    HeaderText = "Cálculo precios",
                    ValueType = typeof(string),
                    ReadOnly = true,
                    Visible = false
                })
                {
                    mtgPVPTyC.Columns.Add(lCol);
                    lDtMtgPVPTyC.Columns.Add(lCol.Name, typeof(string)).DefaultValue = string.Empty;
                }
                using (ewDataGridViewComboBoxColumn lCol = new ewDataGridViewComboBoxColumn() //Las monedas
                {
                    Name = "_Moneda",
                    HeaderText = brinoria.functions.Translate._This._Get("divisa", "").TrimEnd(),
                    FlatStyle = FlatStyle.Flat,
                    ValueType = typeof(string),
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true
                })
                {
                    DataTable datos = brinoria.ewbase.Divisa._Monedas();
                    foreach (DataRow r in datos.Rows)
                    {
                        r["codigo"] = Convert.ToString(r["codigo"]).TrimEnd();
                        r["nombre"] = Convert.ToString(r["nombre"]).TrimEnd();
                    }
                    lCol.DisplayMember = "nombre";
                    lCol.ValueMember = "codigo";
                    lCol.DataSource = datos;
                    mtgPVPTyC.Columns.Add(lCol);
                    // New table rows default the currency combo column to the company currency.
                    lDtMtgPVPTyC.Columns.Add(lCol.Name, typeof(string)).DefaultValue = _lcMonedaEmpresa; //Es un ComboBox
                }
                using (ewDataGridViewTextBoxColumn lCol = new ewDataGridViewTextBoxColumn()
                {
                    Name = "_Color",
                    HeaderText = "Color",
                    ValueType = typeof(string),
                    ReadOnly = true
                })
                {
                    mtgPVPTyC.Columns.Add(lCol);
                    lDtMtgPVPTyC.Columns.Add(lCol.Name, typeof(string)).DefaultValue = string.Empty;
                }
                // One decimal column per article size, named "_Talla" plus the size, whose format,
                // decimals and range come from the price mask; rows without a price for a size
                // keep the default.
                foreach (Articulo.ArticuloTallas.ArticuloTalla loTalla in _oArticulo._ArticuloTallas._Items)
                {
                    using (DataGridViewNumericUpDownColumn lCol = new DataGridViewNumericUpDownColumn())
                    {
                        lCol.Name = String.Format("_Talla{0}", loTalla._Talla);
                        lCol.HeaderText = loTalla._Talla;
                        lCol.ValueType = typeof(decimal);
                        lCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        lCol.Increment = 1;
                        lCol.DefaultCellStyle.Format = lMascara._Mascara_Net;
                        lCol.DecimalPlaces = lMascara._Num_Decimales;
                        lCol.Maximum = lMascara._Rango_Max;
                        lCol.Minimum = lMascara._Rango_Min;
                        lCol.ThousandsSeparator = false;
                        mtgPVPTyC.Columns.Add(lCol);
                        lDtMtgPVPTyC.Columns.Add(lCol.Name, typeof(decimal)).DefaultValue = 0;
                    }
                }
                // Prices are grouped by tariff, name, currency, colour and calculation
                // description; each group becomes one grid row and fills the size columns whose
                // names match. For example, tariff "01" in colour "RED" with prices for S and M
                // gives one row with _TallaS and _TallaM set; a size with no column is skipped.
                foreach (var loGroup in _oArticulo._PreciosTyC._Items.GroupBy(loRowPrecio => new { loRowPrecio._Tarifa, loRowPrecio._Nombre, loRowPrecio._Moneda, loRowPrecio._Color, loRowPrecio._DesTipoCalc }).Select(loGroup => new { loGroup.Key._Tarifa, loGroup.Key._Nombre, loGroup.Key._Moneda, loGroup.Key._Color, loGroup.Key._DesTipoCalc, _Tallas = loGroup }))
                {
                    DataRow loRow = lDtMtgPVPTyC.NewRow();
                    loRow["_Tarifa"] = Convert.ToString(loGroup._Tarifa).TrimEnd();
                    loRow["_Nombre"] = Convert.ToString(loGroup._Nombre).TrimEnd();
                    loRow["_Color"] = Convert.ToString(loGroup._Color).TrimEnd();
                    loRow["_DescTipoCal"] = Convert.ToString(loGroup._DesTipoCalc).TrimEnd();
                    if (lDtMtgPVPTyC.Columns.Contains("_Moneda"))
                        loRow["_Moneda"] = Convert.ToString(loGroup._Moneda).TrimEnd();
                    foreach (PrecioTyC loPrecio in loGroup._Tallas)
                    {
                        string lcNombreColTalla = String.Format("_Talla{0}", loPrecio._Talla);
                        if (lDtMtgPVPTyC.Columns.Contains(lcNombreColTalla))
                            loRow[lcNombreColTalla] = loPrecio._Pvp;
                    }
                    lDtMtgPVPTyC.Rows.Add(loRow);
                }
            }
            // Each grid column binds to the table column of the same name.
            foreach (DataGridViewColumn loCol in mtgPVPTyC.Columns)
                loCol.DataPropertyName = loCol.Name;

            mtgPVPTyC.DataSource = lDtMtgPVPTyC;

            // Beyond 12 columns, the tariff column is frozen, the currency column gets a minimum
            // width and the columns size to their content so the grid can scroll. Otherwise the
            // columns fill the width and header height is fixed.
            if (mtgPVPTyC.Columns.Count > 12)
            {
                if (mtgPVPTyC.Columns.Contains("_Tarifa"))
                    mtgPVPTyC.Columns["_Tarifa"].Frozen = true;
                if (mtgPVPTyC.Columns.Contains("_Moneda"))
                    mtgPVPTyC.Columns["_Moneda"].MinimumWidth = 60;
                mtgPVPTyC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
            else
            {
                mtgPVPTyC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                mtgPVPTyC.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            }

        }

        /// <summary>
        /// Binding de la origen y del margen de las tarifas TCP
        /// </summary>
        private void Binding_Tarifas_TCP()
        {
            // No mostrar sin código de artículo
            if (string.IsNullOrWhiteSpace(_oArticulo._Codigo))
            {
                return;
            }

            // obtengo el origen del TCP
            string codigoOrigen;
            string descripcionOrigen;
            decimal margenOrigen;
            string tipoArtOrigen;

            // Fetches the rate configuration the margin comes from, with its description, margin
            // and origin type. The origin fields are then filled and kept read-only, so only the
            // article's own margin and code can be edited.
            _oArticulo._MostrarTCPMargen(out codigoOrigen, out descripcionOrigen, out margenOrigen, out tipoArtOrigen);
            
            ewlblTCPOrigenTipo.Text = "Margen: ";
            ewTxtTCPMargenOrigen.Value = margenOrigen;
            ewTxtTCPMargenOrigen.Enabled = false;
            ewlblTCPMargenOrigenTipo.Text = tipoArtOrigen;
            ewlblTCPOrigen.Text = "Tarifa automática conf.: ";
            txtTcpOrigen._Codigo = codigoOrigen;
            txtTcpOrigen._ReadOnly = true;

            ewlblTCPOrigenDescrip.Text = descripcionOrigen;

        }

        /// <summary>
        /// Indica si las condiciones de modificación del margen son permitidas
        /// </summary>
        /// <returns></returns>
        private bool ModificarMargen()
        {
            // El origen del TCP es la tarifa, no los permisos
            string codigoTarifasTCP = txtTcp._Codigo;
            // The article's own configuration code takes precedence; the origin code is used only
            // when the article has none.
            if (string.IsNullOrEmpty(codigoTarifasTCP))
            {
                codigoTarifasTCP = txtTcpOrigen._Codigo;
            }

            // Si no tenemos código de configuración porque la tarifa se carga toda a capón, no vamos a dar mensajes.
            if (string.IsNullOrEmpty(codigoTarifasTCP))
            {
                // With no configuration code from either source, margin edits are always allowed.
                return true;
            }

            // Margin edits are refused when the loaded configuration has _Ap_marart set, and
            // allowed otherwise.
            var LoBackTCP = new FormulasTCP(codigoTarifasTCP);

            if (LoBackTCP._Ap_marart)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Método que actualiza el estado de los controles
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // Stored so the units-per-box observer can apply the same lock later.
            _lReadOnly = llReadOnlyPaginas;
            // Child controls of a disabled parent stay disabled, so a disabled parent is enabled
            // before the Enabled flags below are applied.
            if (!this.Enabled && this.Parent != null && !this.Parent.Enabled)
                this.Parent.Enabled = true;

            btCambiosTarifas.Enabled = !llReadOnlyPaginas;
            // The price-type combo also needs units per box, the same rule the units-per-box
            // observer applies.
            ewcomboTipoPrecio.Enabled = (!llReadOnlyPaginas && _oArticulo._Unicaja > 0);
            ewcomboPreciosDistintos.Enabled = !llReadOnlyPaginas;
            txtFechaUltimaVenta.Enabled = !llReadOnlyPaginas;
            ewTxtDto1.Enabled = !llReadOnlyPaginas;
            ewTxtDto2.Enabled = !llReadOnlyPaginas;
            ewTxtDto3.Enabled = !llReadOnlyPaginas;
            ewTxtTCPPreciosMargen.Enabled = !llReadOnlyPaginas;
            txtTcp._ReadOnly = llReadOnlyPaginas;
            ewTxtTarifa1.Enabled = !llReadOnlyPaginas;
            ewTxtTarifa2.Enabled = !llReadOnlyPaginas;
            ewTxtTarifa3.Enabled = !llReadOnlyPaginas;
            ewTxtTarifa4.Enabled = !llReadOnlyPaginas;
            ewTxtTarifa5.Enabled = !llReadOnlyPaginas;
            ewTxtTarifa6.Enabled = !llReadOnlyPaginas;
            ewTxtTarifa7.Enabled = !llReadOnlyPaginas;
            ewTxtTarifa8.Enabled = !llReadOnlyPaginas;
            mtgPVP.ReadOnly = llReadOnlyPaginas;
            // The currency column of the tariff grid stays read-only whatever the lock.
            if (mtgPVP.Columns.Contains("_Moneda"))
                mtgPVP.Columns["_Moneda"].ReadOnly = true;

            mtgPVPTyC.ReadOnly = llReadOnlyPaginas;
            txtFechaUltimaVenta.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Parte de la matriz del ARTÍCULO con datos de precios
        /// </summary>
        public override void _Binding()
        {
            Articulo.Precios loPrecios = _oArticulo._Precios;//Binding de los objetos

            if (_lTalCol)
            {
                if (_oArticulo._Con_TallasyColores)
                {
                    Articulo.PreciosTyC loPreciosTyC = _oArticulo._PreciosTyC;
                }
            }

            // Raised before the first binding so handlers fired by ReadValue or DataBindings.Add
            // ignore those changes; it is lowered at the end.
            _bIsBinding = true;
            #region >> Tipo de precio
            //Solo si se le pone tipo de precio cuando es diferente de 1 se considera que
            //tiene unidades por caja.
            if (ewcomboTipoPrecio.DataBindings["SelectedIndex"] != null)
            {
                // On later calls the existing binding is re-read instead of a second one being
                // added, because binding the same property twice throws ArgumentException; each
                // control below follows this pattern.
                ewcomboTipoPrecio.DataBindings[0].ReadValue();
            }
            else
                ewcomboTipoPrecio.DataBindings.Add("SelectedIndex", _ewMante, "_Tipo_PVP", true);
            #endregion
            #region >> Precios distintos
            // For this combo, later calls copy _PreciosDistintos directly once the combo has
            // items, instead of re-reading the binding.
            if (ewcomboPreciosDistintos.DataBindings["SelectedIndex"] != null)
            {
                if (ewcomboPreciosDistintos.Items.Count > 0)
                    ewcomboPreciosDistintos.SelectedIndex = _oArticulo._PreciosDistintos;
            }
            else
                ewcomboPreciosDistintos.DataBindings.Add("SelectedIndex", _ewMante, "_PreciosDistintos", true);

            // The size/colour grid is visible only in mode 2.
            mtgPVPTyC.Visible = ewcomboPreciosDistintos.SelectedIndex == 2;
            #endregion
            #region >> Descuentos
            if (ewTxtDto1.DataBindings["Value"] != null)
                    ewTxtDto1.DataBindings[0].ReadValue();
            else
                ewTxtDto1.DataBindings.Add("Value", _ewMante, "_Dto1", true);

            if (ewTxtDto2.DataBindings["Value"] != null)
                ewTxtDto2.DataBindings[0].ReadValue();
            else
                ewTxtDto2.DataBindings.Add("Value", _ewMante, "_Dto2", true);

            if (ewTxtDto3.DataBindings["Value"] != null)
                ewTxtDto3.DataBindings[0].ReadValue();
            else
                ewTxtDto3.DataBindings.Add("Value", _ewMante, "_Dto3", true);
            // Config. TPC
            if (ewTxtTCPPreciosMargen.DataBindings["Value"] != null)
            {
                ewTxtTCPPreciosMargen.DataBindings[0].ReadValue();
            }
            else
                ewTxtTCPPreciosMargen.DataBindings.Add("Value", _ewMante, "_Margen", true);

            if (txtTcp.DataBindings["_Codigo"] != null)
                txtTcp.DataBindings[0].ReadValue();
            else
                txtTcp.DataBindings.Add("_Codigo", _ewMante, "_Tcp", true);

            // The automatic-rate panels are shown only when _lTorbetro is not set, so their data is
            // loaded only then.
            if (!_lTorbetro)
            {
                Binding_Tarifas_TCP();
            }

            #endregion
            #region >> Tarifas
            if (ewTxtTarifa1.DataBindings["Value"] != null)
                ewTxtTarifa1.DataBindings[0].ReadValue();
            else
                ewTxtTarifa1.DataBindings.Add("Value", _ewMante, "_Tarifa1", true);
            if (ewTxtTarifa2.DataBindings["Value"] != null)
                ewTxtTarifa2.DataBindings[0].ReadValue();
            else
                ewTxtTarifa2.DataBindings.Add("Value", _ewMante, "_Tarifa2", true);
            if (ewTxtTarifa3.DataBindings["Value"] != null)
                ewTxtTarifa3.DataBindings[0].ReadValue();
            else
                ewTxtTarifa3.DataBindings.Add("Value", _ewMante, "_Tarifa3", true);
            if (ewTxtTarifa4.DataBindings["Value"] != null)
                ewTxtTarifa4.DataBindings[0].ReadValue();
            else
                ewTxtTarifa4.DataBindings.Add("Value", _ewMante, "_Tarifa4", true);
            if (ewTxtTarifa5.DataBindings["Value"] != null)
                ewTxtTarifa5.DataBindings[0].ReadValue();
            else
                ewTxtTarifa5.DataBindings.Add("Value", _ewMante, "_Tarifa5", true);
            if (ewTxtTarifa6.DataBindings["Value"] != null)
                ewTxtTarifa6.DataBindings[0].ReadValue();
            else
                ewTxtTarifa6.DataBindings.Add("Value", _ewMante, "_Tarifa6", true);
            if (ewTxtTarifa7.DataBindings["Value"] != null)
                ewTxtTarifa7.DataBindings[0].ReadValue();
            else
                ewTxtTarifa7.DataBindings.Add("Value", _ewMante, "_Tarifa7", true);
            if (ewTxtTarifa8.DataBindings["Value"] != null)
                ewTxtTarifa8.DataBindings[0].ReadValue();
            else
                ewTxtTarifa8.DataBindings.Add("Value", _ewMante, "_Tarifa8", true);
            // The data source is cleared first. The size/colour tab is rebuilt and shown only when
            // _lTalCol is set and the article has sizes and colours, and it is selected in mode 2;
            // otherwise it is removed.
            mtgPVPTyC.DataSource = null;
            if (_lTalCol && _oArticulo._Con_TallasyColores)
            {
                RefreshPrecioTyC();
                if (!ewtcTarifasPrecios.TabPages.Contains(tabTarifasTyC))
                    ewtcTarifasPrecios.TabPages.Add(tabTarifasTyC);
                if (_oArticulo._PreciosDistintos==2)
                    ewtcTarifasPrecios.SelectedTab=tabTarifasTyC;
            }
            else
                ewtcTarifasPrecios.TabPages.Remove(tabTarifasTyC);

            #endregion

            // The last-sale date is bound here too, before the binding flag is lowered.
            bindearControlPropiedadMante(txtFechaUltimaVenta, this._ewMante, "Value", "_FechaUltimaVenta");
            _bIsBinding = false;
        }
        #endregion | MÉTODOS GENERALES |
        #region MÉTODOS UserControl
        /// <summary>
        ///  Clean up any resources being used.
        ///  </summary>
        ///  <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and the base class
            // always gets the call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every child control: three stacked flow sections for sale prices,
        /// discounts and automatic-rate settings, and a tab control with three pages (fixed tariff
        /// fields, tariff grid, size/colour grid) that ConstructorVarios later trims. Both grids
        /// start with adding and deleting rows by the user turned off, and the third discount field
        /// starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticulosPaginaTarifasPrecios));
            this.ewFlowPanelPrecios = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelPreciosTarifas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelPreciosTarifas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTipoPrecio = new brinoria.objetos.ewpanel();
            this.txtFechaUltimaVenta = new brinoria.objetos.ewdate();
            this.ewlblUltimaVenta = new brinoria.objetos.ewlabel();
            this.ewcomboTipoPrecio = new brinoria.objetos.ewcombobox();
            this.ewlblTipoPrecio = new brinoria.objetos.ewlabel();
            this.btCambiosTarifas = new brinoria.objetos.ewbutton();
            this.ewtcTarifasPrecios = new brinoria.objetos.ewtabcontrol();
            this.tabTarifasTorbetro = new System.Windows.Forms.TabPage();
            this.ewFlowTarifasTarifas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelLabel = new brinoria.objetos.ewpanel();
            this.ewlblSinIVA = new brinoria.objetos.ewlabel();
            this.ewlblConIVA = new brinoria.objetos.ewlabel();
            this.ewpanelTarifa1 = new brinoria.objetos.ewpanel();
            this.ewTxtTarifa1 = new brinoria.txtbox.ewTxtPrecio();
            this.ewTxtTarifa4 = new brinoria.txtbox.ewTxtPrecio();
            this.ewlblTarifa1 = new brinoria.objetos.ewlabel();
            this.ewpanelTarifa2 = new brinoria.objetos.ewpanel();
            this.ewTxtTarifa2 = new brinoria.txtbox.ewTxtPrecio();
            this.ewTxtTarifa5 = new brinoria.txtbox.ewTxtPrecio();
            this.ewlblTarifa2 = new brinoria.objetos.ewlabel();
            this.ewpanelTarifa3 = new brinoria.objetos.ewpanel();
            this.ewTxtTarifa3 = new brinoria.txtbox.ewTxtPrecio();
            this.ewTxtTarifa6 = new brinoria.txtbox.ewTxtPrecio();
            this.ewlblTarifa3 = new brinoria.objetos.ewlabel();
            this.ewpanelTarifa7 = new brinoria.objetos.ewpanel();
            this.ewTxtTarifa7 = new brinoria.txtbox.ewTxtPrecio();
            this.ewTxtTarifa8 = new brinoria.txtbox.ewTxtPrecio();
            this.ewlblTarifa7 = new brinoria.objetos.ewlabel();
            this.tabTarifas = new System.Windows.Forms.TabPage();
            this.mtgPVP = new brinoria.objetos.ewgrid();
            this.tabTarifasTyC = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.mtgPVPTyC = new brinoria.objetos.ewgrid();
            this.ewpanelPreciosDistintos = new brinoria.objetos.ewpanel();
            this.ewlblPreciosDistintos = new brinoria.objetos.ewlabel();
            this.ewcomboPreciosDistintos = new brinoria.objetos.ewcombobox();
            this.ewFlowPanelTarifasTyC = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelDescuentos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelPreciosDescuentos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDescuentos = new brinoria.objetos.ewpanel();
            this.ewlblDto1 = new brinoria.objetos.ewlabel();
            this.ewTxtDto1 = new brinoria.txtbox.ewTxtDto();
            this.ewlblDto2 = new brinoria.objetos.ewlabel();
            this.ewTxtDto2 = new brinoria.txtbox.ewTxtDto();
            this.ewlblDto3 = new brinoria.objetos.ewlabel();
            this.ewTxtDto3 = new brinoria.txtbox.ewTxtDto();
            this.ewFlowPanelPreciosTCP = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelPreciosTCP = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTCPPrecios = new brinoria.objetos.ewpanel();
            this.txtTcp = new brinoria.txtbox.UserControls.txtTcp();
            this.ewlblTCPPreciosMargen = new brinoria.objetos.ewlabel();
            this.ewTxtTCPPreciosMargen = new brinoria.objetos.ewTpc();
            this.ewlblTCPPreciosTipo = new brinoria.objetos.ewlabel();
            this.ewPanelPreciosTCPOrigen = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTCPOrigen = new brinoria.objetos.ewpanel();
            this.ewlblTCPMargenOrigenTipo = new brinoria.objetos.ewlabel();
            this.txtTcpOrigen = new brinoria.txtbox.UserControls.txtTcp();
            this.ewlblTCPOrigenDescrip = new brinoria.objetos.ewlabel();
            this.ewlblTCPOrigen = new brinoria.objetos.ewlabel();
            this.ewTxtTCPMargenOrigen = new brinoria.objetos.ewTpc();
            this.ewlblTCPOrigenTipo = new brinoria.objetos.ewlabel();
            this.ewFlowPanelPrecios.SuspendLayout();
            this.ewFlowPanelPreciosTarifas.SuspendLayout();
            this.ewPanelPreciosTarifas.SuspendLayout();
            this.ewpanelTipoPrecio.SuspendLayout();
            this.ewtcTarifasPrecios.SuspendLayout();
            this.tabTarifasTorbetro.SuspendLayout();
            this.ewFlowTarifasTarifas.SuspendLayout();
            this.ewpanelLabel.SuspendLayout();
            this.ewpanelTarifa1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa4)).BeginInit();
            this.ewpanelTarifa2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa5)).BeginInit();
            this.ewpanelTarifa3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa6)).BeginInit();
            this.ewpanelTarifa7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa8)).BeginInit();
            this.tabTarifas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mtgPVP)).BeginInit();
            this.tabTarifasTyC.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mtgPVPTyC)).BeginInit();
            this.ewpanelPreciosDistintos.SuspendLayout();
            this.ewFlowPanelDescuentos.SuspendLayout();
            this.ewPanelPreciosDescuentos.SuspendLayout();
            this.ewpanelDescuentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtDto1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtDto2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtDto3)).BeginInit();
            this.ewFlowPanelPreciosTCP.SuspendLayout();
            this.ewPanelPreciosTCP.SuspendLayout();
            this.ewpanelTCPPrecios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTCPPreciosMargen)).BeginInit();
            this.ewPanelPreciosTCPOrigen.SuspendLayout();
            this.ewpanelTCPOrigen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTCPMargenOrigen)).BeginInit();
            this.SuspendLayout();
            // 
            // ewFlowPanelPrecios
            // 
            this.ewFlowPanelPrecios.AutoSize = true;
            this.ewFlowPanelPrecios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelPrecios.Controls.Add(this.ewFlowPanelPreciosTarifas);
            this.ewFlowPanelPrecios.Controls.Add(this.ewFlowPanelDescuentos);
            this.ewFlowPanelPrecios.Controls.Add(this.ewFlowPanelPreciosTCP);
            this.ewFlowPanelPrecios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelPrecios.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelPrecios.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelPrecios.MinimumSize = new System.Drawing.Size(100, 100);
            this.ewFlowPanelPrecios.Name = "ewFlowPanelPrecios";
            this.ewFlowPanelPrecios.Size = new System.Drawing.Size(890, 446);
            this.ewFlowPanelPrecios.TabIndex = 2;
            // 
            // ewFlowPanelPreciosTarifas
            // 
            this.ewFlowPanelPreciosTarifas.Controls.Add(this.ewPanelPreciosTarifas);
            this.ewFlowPanelPreciosTarifas.Controls.Add(this.ewpanelTipoPrecio);
            this.ewFlowPanelPreciosTarifas.Controls.Add(this.ewtcTarifasPrecios);
            this.ewFlowPanelPreciosTarifas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelPreciosTarifas.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelPreciosTarifas.Name = "ewFlowPanelPreciosTarifas";
            this.ewFlowPanelPreciosTarifas.Size = new System.Drawing.Size(900, 299);
            this.ewFlowPanelPreciosTarifas.TabIndex = 11;
            // 
            // ewPanelPreciosTarifas
            // 
            this.ewPanelPreciosTarifas._Panel.AllowDrop = true;
            this.ewPanelPreciosTarifas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPreciosTarifas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPreciosTarifas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelPreciosTarifas._Panel.Name = "_Panel";
            this.ewPanelPreciosTarifas._Panel.Size = new System.Drawing.Size(906, 65535);
            this.ewPanelPreciosTarifas._Panel.TabIndex = 1;
            this.ewPanelPreciosTarifas._Titulo = "Precios venta";
            this.ewPanelPreciosTarifas.AllowDrop = true;
            this.ewPanelPreciosTarifas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPreciosTarifas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPreciosTarifas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPreciosTarifas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPreciosTarifas.Name = "ewPanelPreciosTarifas";
            this.ewPanelPreciosTarifas.Size = new System.Drawing.Size(906, 25);
            this.ewPanelPreciosTarifas.TabIndex = 14;
            // 
            // ewpanelTipoPrecio
            // 
            this.ewpanelTipoPrecio.AutoSize = true;
            this.ewpanelTipoPrecio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTipoPrecio.Controls.Add(this.txtFechaUltimaVenta);
            this.ewpanelTipoPrecio.Controls.Add(this.ewlblUltimaVenta);
            this.ewpanelTipoPrecio.Controls.Add(this.ewcomboTipoPrecio);
            this.ewpanelTipoPrecio.Controls.Add(this.ewlblTipoPrecio);
            this.ewpanelTipoPrecio.Controls.Add(this.btCambiosTarifas);
            this.ewpanelTipoPrecio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipoPrecio.Location = new System.Drawing.Point(3, 28);
            this.ewpanelTipoPrecio.Name = "ewpanelTipoPrecio";
            this.ewpanelTipoPrecio.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanelTipoPrecio.Size = new System.Drawing.Size(891, 32);
            this.ewpanelTipoPrecio.TabIndex = 13;
            // 
            // txtFechaUltimaVenta
            // 
            this.txtFechaUltimaVenta._ErrorValidation = false;
            this.txtFechaUltimaVenta._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaUltimaVenta._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaUltimaVenta._Intervalo_Ejercicio = false;
            this.txtFechaUltimaVenta.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaUltimaVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaUltimaVenta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaUltimaVenta.Location = new System.Drawing.Point(559, 2);
            this.txtFechaUltimaVenta.Name = "txtFechaUltimaVenta";
            this.txtFechaUltimaVenta.Size = new System.Drawing.Size(110, 24);
            this.txtFechaUltimaVenta.TabIndex = 2;
            // 
            // ewlblUltimaVenta
            // 
            this.ewlblUltimaVenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblUltimaVenta.AutoSize = true;
            this.ewlblUltimaVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblUltimaVenta.Location = new System.Drawing.Point(454, 5);
            this.ewlblUltimaVenta.Name = "ewlblUltimaVenta";
            this.ewlblUltimaVenta.Size = new System.Drawing.Size(83, 17);
            this.ewlblUltimaVenta.TabIndex = 1;
            this.ewlblUltimaVenta.Text = "Última venta:";
            // 
            // ewcomboTipoPrecio
            // 
            this.ewcomboTipoPrecio._DescripcionError = "";
            this.ewcomboTipoPrecio._DescripcionOpcional = null;
            this.ewcomboTipoPrecio._EditMode = false;
            this.ewcomboTipoPrecio._ErrorValidation = false;
            this.ewcomboTipoPrecio._EsOpcionalConfigUser = false;
            this.ewcomboTipoPrecio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboTipoPrecio._PermitirConfigUser = true;
            this.ewcomboTipoPrecio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoPrecio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoPrecio._UsuarioPermiteConfigUser = false;
            this.ewcomboTipoPrecio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoPrecio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoPrecio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoPrecio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoPrecio.FormattingEnabled = true;
            this.ewcomboTipoPrecio.Location = new System.Drawing.Point(153, 2);
            this.ewcomboTipoPrecio.Name = "ewcomboTipoPrecio";
            this.ewcomboTipoPrecio.Size = new System.Drawing.Size(278, 24);
            this.ewcomboTipoPrecio.TabIndex = 0;
            // 
            // ewlblTipoPrecio
            // 
            this.ewlblTipoPrecio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoPrecio.AutoSize = true;
            this.ewlblTipoPrecio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoPrecio.Location = new System.Drawing.Point(10, 6);
            this.ewlblTipoPrecio.Name = "ewlblTipoPrecio";
            this.ewlblTipoPrecio.Size = new System.Drawing.Size(97, 17);
            this.ewlblTipoPrecio.TabIndex = 9;
            this.ewlblTipoPrecio.Text = "Tipo de precio:";
            // 
            // btCambiosTarifas
            // 
            this.btCambiosTarifas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCambiosTarifas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCambiosTarifas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCambiosTarifas._Tooltip = "Actualiza los cambios de tarifas del artículo actual";
            this.btCambiosTarifas.AutoSize = true;
            this.btCambiosTarifas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCambiosTarifas.Location = new System.Drawing.Point(689, 0);
            this.btCambiosTarifas.Name = "btCambiosTarifas";
            this.btCambiosTarifas.Size = new System.Drawing.Size(196, 26);
            this.btCambiosTarifas.TabIndex = 4;
            this.btCambiosTarifas.Text = "Actualizar cambios en tarifas";
            this.btCambiosTarifas.UseVisualStyleBackColor = true;
            // 
            // ewtcTarifasPrecios
            // 
            this.ewtcTarifasPrecios._NavegacionTeclasEspeciales = false;
            this.ewtcTarifasPrecios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcTarifasPrecios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcTarifasPrecios.Controls.Add(this.tabTarifasTorbetro);
            this.ewtcTarifasPrecios.Controls.Add(this.tabTarifas);
            this.ewtcTarifasPrecios.Controls.Add(this.tabTarifasTyC);
            this.ewtcTarifasPrecios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcTarifasPrecios.Location = new System.Drawing.Point(3, 66);
            this.ewtcTarifasPrecios.Name = "ewtcTarifasPrecios";
            this.ewtcTarifasPrecios.SelectedIndex = 0;
            this.ewtcTarifasPrecios.Size = new System.Drawing.Size(888, 227);
            this.ewtcTarifasPrecios.TabIndex = 14;
            // 
            // tabTarifasTorbetro
            // 
            this.tabTarifasTorbetro.BackColor = System.Drawing.SystemColors.Control;
            this.tabTarifasTorbetro.Controls.Add(this.ewFlowTarifasTarifas);
            this.tabTarifasTorbetro.Location = new System.Drawing.Point(4, 25);
            this.tabTarifasTorbetro.Name = "tabTarifasTorbetro";
            this.tabTarifasTorbetro.Padding = new System.Windows.Forms.Padding(3);
            this.tabTarifasTorbetro.Size = new System.Drawing.Size(880, 198);
            this.tabTarifasTorbetro.TabIndex = 0;
            this.tabTarifasTorbetro.Text = "Tarifas";
            // 
            // ewFlowTarifasTarifas
            // 
            this.ewFlowTarifasTarifas.AutoSize = true;
            this.ewFlowTarifasTarifas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowTarifasTarifas.Controls.Add(this.ewpanelLabel);
            this.ewFlowTarifasTarifas.Controls.Add(this.ewpanelTarifa1);
            this.ewFlowTarifasTarifas.Controls.Add(this.ewpanelTarifa2);
            this.ewFlowTarifasTarifas.Controls.Add(this.ewpanelTarifa3);
            this.ewFlowTarifasTarifas.Controls.Add(this.ewpanelTarifa7);
            this.ewFlowTarifasTarifas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowTarifasTarifas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowTarifasTarifas.Location = new System.Drawing.Point(3, 3);
            this.ewFlowTarifasTarifas.Name = "ewFlowTarifasTarifas";
            this.ewFlowTarifasTarifas.Size = new System.Drawing.Size(874, 192);
            this.ewFlowTarifasTarifas.TabIndex = 13;
            // 
            // ewpanelLabel
            // 
            this.ewpanelLabel.AutoSize = true;
            this.ewpanelLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelLabel.Controls.Add(this.ewlblSinIVA);
            this.ewpanelLabel.Controls.Add(this.ewlblConIVA);
            this.ewpanelLabel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLabel.Location = new System.Drawing.Point(3, 3);
            this.ewpanelLabel.Name = "ewpanelLabel";
            this.ewpanelLabel.Size = new System.Drawing.Size(390, 20);
            this.ewpanelLabel.TabIndex = 12;
            // 
            // ewlblSinIVA
            // 
            this.ewlblSinIVA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblSinIVA.AutoSize = true;
            this.ewlblSinIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSinIVA.Location = new System.Drawing.Point(306, 3);
            this.ewlblSinIVA.Name = "ewlblSinIVA";
            this.ewlblSinIVA.Size = new System.Drawing.Size(81, 17);
            this.ewlblSinIVA.TabIndex = 16;
            this.ewlblSinIVA.Text = "P.V.P. sin IVA";
            // 
            // ewlblConIVA
            // 
            this.ewlblConIVA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblConIVA.AutoSize = true;
            this.ewlblConIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblConIVA.Location = new System.Drawing.Point(179, 3);
            this.ewlblConIVA.Name = "ewlblConIVA";
            this.ewlblConIVA.Size = new System.Drawing.Size(86, 17);
            this.ewlblConIVA.TabIndex = 9;
            this.ewlblConIVA.Text = "P.V.P. con IVA";
            // 
            // ewpanelTarifa1
            // 
            this.ewpanelTarifa1.AutoSize = true;
            this.ewpanelTarifa1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTarifa1.Controls.Add(this.ewTxtTarifa1);
            this.ewpanelTarifa1.Controls.Add(this.ewTxtTarifa4);
            this.ewpanelTarifa1.Controls.Add(this.ewlblTarifa1);
            this.ewpanelTarifa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTarifa1.Location = new System.Drawing.Point(3, 29);
            this.ewpanelTarifa1.Name = "ewpanelTarifa1";
            this.ewpanelTarifa1.Size = new System.Drawing.Size(396, 30);
            this.ewpanelTarifa1.TabIndex = 8;
            // 
            // ewTxtTarifa1
            // 
            this.ewTxtTarifa1._DescripcionError = "";
            this.ewTxtTarifa1._DescripcionOpcional = null;
            this.ewTxtTarifa1._Divisa = "";
            this.ewTxtTarifa1._EditMode = false;
            this.ewTxtTarifa1._ErrorValidation = false;
            this.ewTxtTarifa1._EsOpcionalConfigUser = false;
            this.ewTxtTarifa1._PermitirConfigUser = true;
            this.ewTxtTarifa1._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtTarifa1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtTarifa1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtTarifa1._ReadOnly = false;
            this.ewTxtTarifa1._SelectOnEntry = false;
            this.ewTxtTarifa1._Tooltip = "";
            this.ewTxtTarifa1._UsuarioPermiteConfigUser = false;
            this.ewTxtTarifa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTarifa1.Location = new System.Drawing.Point(183, 3);
            this.ewTxtTarifa1.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtTarifa1.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtTarifa1.Name = "ewTxtTarifa1";
            this.ewTxtTarifa1.Size = new System.Drawing.Size(90, 24);
            this.ewTxtTarifa1.TabIndex = 4;
            this.ewTxtTarifa1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtTarifa1.ThousandsSeparator = true;
            this.ewTxtTarifa1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewTxtTarifa4
            // 
            this.ewTxtTarifa4._DescripcionError = "";
            this.ewTxtTarifa4._DescripcionOpcional = null;
            this.ewTxtTarifa4._Divisa = "";
            this.ewTxtTarifa4._EditMode = false;
            this.ewTxtTarifa4._ErrorValidation = false;
            this.ewTxtTarifa4._EsOpcionalConfigUser = false;
            this.ewTxtTarifa4._PermitirConfigUser = true;
            this.ewTxtTarifa4._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtTarifa4._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtTarifa4._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtTarifa4._ReadOnly = false;
            this.ewTxtTarifa4._SelectOnEntry = false;
            this.ewTxtTarifa4._Tooltip = "";
            this.ewTxtTarifa4._UsuarioPermiteConfigUser = false;
            this.ewTxtTarifa4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTarifa4.Location = new System.Drawing.Point(303, 3);
            this.ewTxtTarifa4.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtTarifa4.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtTarifa4.Name = "ewTxtTarifa4";
            this.ewTxtTarifa4.Size = new System.Drawing.Size(90, 24);
            this.ewTxtTarifa4.TabIndex = 5;
            this.ewTxtTarifa4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtTarifa4.ThousandsSeparator = true;
            this.ewTxtTarifa4.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblTarifa1
            // 
            this.ewlblTarifa1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTarifa1.AutoSize = true;
            this.ewlblTarifa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTarifa1.Location = new System.Drawing.Point(7, 3);
            this.ewlblTarifa1.Name = "ewlblTarifa1";
            this.ewlblTarifa1.Size = new System.Drawing.Size(71, 17);
            this.ewlblTarifa1.TabIndex = 9;
            this.ewlblTarifa1.Text = "Tarifa nº 1:";
            // 
            // ewpanelTarifa2
            // 
            this.ewpanelTarifa2.AutoSize = true;
            this.ewpanelTarifa2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTarifa2.Controls.Add(this.ewTxtTarifa2);
            this.ewpanelTarifa2.Controls.Add(this.ewTxtTarifa5);
            this.ewpanelTarifa2.Controls.Add(this.ewlblTarifa2);
            this.ewpanelTarifa2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTarifa2.Location = new System.Drawing.Point(3, 65);
            this.ewpanelTarifa2.Name = "ewpanelTarifa2";
            this.ewpanelTarifa2.Size = new System.Drawing.Size(396, 31);
            this.ewpanelTarifa2.TabIndex = 9;
            // 
            // ewTxtTarifa2
            // 
            this.ewTxtTarifa2._DescripcionError = "";
            this.ewTxtTarifa2._DescripcionOpcional = null;
            this.ewTxtTarifa2._Divisa = "";
            this.ewTxtTarifa2._EditMode = false;
            this.ewTxtTarifa2._ErrorValidation = false;
            this.ewTxtTarifa2._EsOpcionalConfigUser = false;
            this.ewTxtTarifa2._PermitirConfigUser = true;
            this.ewTxtTarifa2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtTarifa2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtTarifa2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtTarifa2._ReadOnly = false;
            this.ewTxtTarifa2._SelectOnEntry = false;
            this.ewTxtTarifa2._Tooltip = "";
            this.ewTxtTarifa2._UsuarioPermiteConfigUser = false;
            this.ewTxtTarifa2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTarifa2.Location = new System.Drawing.Point(183, 4);
            this.ewTxtTarifa2.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtTarifa2.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtTarifa2.Name = "ewTxtTarifa2";
            this.ewTxtTarifa2.Size = new System.Drawing.Size(90, 24);
            this.ewTxtTarifa2.TabIndex = 6;
            this.ewTxtTarifa2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtTarifa2.ThousandsSeparator = true;
            this.ewTxtTarifa2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewTxtTarifa5
            // 
            this.ewTxtTarifa5._DescripcionError = "";
            this.ewTxtTarifa5._DescripcionOpcional = null;
            this.ewTxtTarifa5._Divisa = "";
            this.ewTxtTarifa5._EditMode = false;
            this.ewTxtTarifa5._ErrorValidation = false;
            this.ewTxtTarifa5._EsOpcionalConfigUser = false;
            this.ewTxtTarifa5._PermitirConfigUser = true;
            this.ewTxtTarifa5._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtTarifa5._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtTarifa5._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtTarifa5._ReadOnly = false;
            this.ewTxtTarifa5._SelectOnEntry = false;
            this.ewTxtTarifa5._Tooltip = "";
            this.ewTxtTarifa5._UsuarioPermiteConfigUser = false;
            this.ewTxtTarifa5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTarifa5.Location = new System.Drawing.Point(303, 3);
            this.ewTxtTarifa5.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtTarifa5.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtTarifa5.Name = "ewTxtTarifa5";
            this.ewTxtTarifa5.Size = new System.Drawing.Size(90, 24);
            this.ewTxtTarifa5.TabIndex = 7;
            this.ewTxtTarifa5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtTarifa5.ThousandsSeparator = true;
            this.ewTxtTarifa5.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblTarifa2
            // 
            this.ewlblTarifa2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTarifa2.AutoSize = true;
            this.ewlblTarifa2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTarifa2.Location = new System.Drawing.Point(7, 3);
            this.ewlblTarifa2.Name = "ewlblTarifa2";
            this.ewlblTarifa2.Size = new System.Drawing.Size(71, 17);
            this.ewlblTarifa2.TabIndex = 9;
            this.ewlblTarifa2.Text = "Tarifa nº 2:";
            // 
            // ewpanelTarifa3
            // 
            this.ewpanelTarifa3.AutoSize = true;
            this.ewpanelTarifa3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTarifa3.Controls.Add(this.ewTxtTarifa3);
            this.ewpanelTarifa3.Controls.Add(this.ewTxtTarifa6);
            this.ewpanelTarifa3.Controls.Add(this.ewlblTarifa3);
            this.ewpanelTarifa3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTarifa3.Location = new System.Drawing.Point(3, 102);
            this.ewpanelTarifa3.Name = "ewpanelTarifa3";
            this.ewpanelTarifa3.Size = new System.Drawing.Size(396, 30);
            this.ewpanelTarifa3.TabIndex = 10;
            // 
            // ewTxtTarifa3
            // 
            this.ewTxtTarifa3._DescripcionError = "";
            this.ewTxtTarifa3._DescripcionOpcional = null;
            this.ewTxtTarifa3._Divisa = "";
            this.ewTxtTarifa3._EditMode = false;
            this.ewTxtTarifa3._ErrorValidation = false;
            this.ewTxtTarifa3._EsOpcionalConfigUser = false;
            this.ewTxtTarifa3._PermitirConfigUser = true;
            this.ewTxtTarifa3._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtTarifa3._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtTarifa3._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtTarifa3._ReadOnly = false;
            this.ewTxtTarifa3._SelectOnEntry = false;
            this.ewTxtTarifa3._Tooltip = "";
            this.ewTxtTarifa3._UsuarioPermiteConfigUser = false;
            this.ewTxtTarifa3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTarifa3.Location = new System.Drawing.Point(183, 3);
            this.ewTxtTarifa3.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtTarifa3.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtTarifa3.Name = "ewTxtTarifa3";
            this.ewTxtTarifa3.Size = new System.Drawing.Size(90, 24);
            this.ewTxtTarifa3.TabIndex = 8;
            this.ewTxtTarifa3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtTarifa3.ThousandsSeparator = true;
            this.ewTxtTarifa3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewTxtTarifa6
            // 
            this.ewTxtTarifa6._DescripcionError = "";
            this.ewTxtTarifa6._DescripcionOpcional = null;
            this.ewTxtTarifa6._Divisa = "";
            this.ewTxtTarifa6._EditMode = false;
            this.ewTxtTarifa6._ErrorValidation = false;
            this.ewTxtTarifa6._EsOpcionalConfigUser = false;
            this.ewTxtTarifa6._PermitirConfigUser = true;
            this.ewTxtTarifa6._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtTarifa6._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtTarifa6._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtTarifa6._ReadOnly = false;
            this.ewTxtTarifa6._SelectOnEntry = false;
            this.ewTxtTarifa6._Tooltip = "";
            this.ewTxtTarifa6._UsuarioPermiteConfigUser = false;
            this.ewTxtTarifa6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTarifa6.Location = new System.Drawing.Point(303, 3);
            this.ewTxtTarifa6.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtTarifa6.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtTarifa6.Name = "ewTxtTarifa6";
            this.ewTxtTarifa6.Size = new System.Drawing.Size(90, 24);
            this.ewTxtTarifa6.TabIndex = 9;
            this.ewTxtTarifa6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtTarifa6.ThousandsSeparator = true;
            this.ewTxtTarifa6.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblTarifa3
            // 
            this.ewlblTarifa3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTarifa3.AutoSize = true;
            this.ewlblTarifa3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTarifa3.Location = new System.Drawing.Point(7, 3);
            this.ewlblTarifa3.Name = "ewlblTarifa3";
            this.ewlblTarifa3.Size = new System.Drawing.Size(71, 17);
            this.ewlblTarifa3.TabIndex = 9;
            this.ewlblTarifa3.Text = "Tarifa nº 3:";
            // 
            // ewpanelTarifa7
            // 
            this.ewpanelTarifa7.AutoSize = true;
            this.ewpanelTarifa7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTarifa7.Controls.Add(this.ewTxtTarifa7);
            this.ewpanelTarifa7.Controls.Add(this.ewTxtTarifa8);
            this.ewpanelTarifa7.Controls.Add(this.ewlblTarifa7);
            this.ewpanelTarifa7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTarifa7.Location = new System.Drawing.Point(3, 138);
            this.ewpanelTarifa7.Name = "ewpanelTarifa7";
            this.ewpanelTarifa7.Size = new System.Drawing.Size(396, 30);
            this.ewpanelTarifa7.TabIndex = 8;
            // 
            // ewTxtTarifa7
            // 
            this.ewTxtTarifa7._DescripcionError = "";
            this.ewTxtTarifa7._DescripcionOpcional = null;
            this.ewTxtTarifa7._Divisa = "";
            this.ewTxtTarifa7._EditMode = false;
            this.ewTxtTarifa7._ErrorValidation = false;
            this.ewTxtTarifa7._EsOpcionalConfigUser = false;
            this.ewTxtTarifa7._PermitirConfigUser = true;
            this.ewTxtTarifa7._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtTarifa7._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtTarifa7._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtTarifa7._ReadOnly = false;
            this.ewTxtTarifa7._SelectOnEntry = false;
            this.ewTxtTarifa7._Tooltip = "";
            this.ewTxtTarifa7._UsuarioPermiteConfigUser = false;
            this.ewTxtTarifa7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTarifa7.Location = new System.Drawing.Point(183, 3);
            this.ewTxtTarifa7.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtTarifa7.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtTarifa7.Name = "ewTxtTarifa7";
            this.ewTxtTarifa7.Size = new System.Drawing.Size(90, 24);
            this.ewTxtTarifa7.TabIndex = 10;
            this.ewTxtTarifa7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtTarifa7.ThousandsSeparator = true;
            this.ewTxtTarifa7.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewTxtTarifa8
            // 
            this.ewTxtTarifa8._DescripcionError = "";
            this.ewTxtTarifa8._DescripcionOpcional = null;
            this.ewTxtTarifa8._Divisa = "";
            this.ewTxtTarifa8._EditMode = false;
            this.ewTxtTarifa8._ErrorValidation = false;
            this.ewTxtTarifa8._EsOpcionalConfigUser = false;
            this.ewTxtTarifa8._PermitirConfigUser = true;
            this.ewTxtTarifa8._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtTarifa8._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtTarifa8._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtTarifa8._ReadOnly = false;
            this.ewTxtTarifa8._SelectOnEntry = false;
            this.ewTxtTarifa8._Tooltip = "";
            this.ewTxtTarifa8._UsuarioPermiteConfigUser = false;
            this.ewTxtTarifa8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTarifa8.Location = new System.Drawing.Point(303, 3);
            this.ewTxtTarifa8.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtTarifa8.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtTarifa8.Name = "ewTxtTarifa8";
            this.ewTxtTarifa8.Size = new System.Drawing.Size(90, 24);
            this.ewTxtTarifa8.TabIndex = 11;
            this.ewTxtTarifa8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtTarifa8.ThousandsSeparator = true;
            this.ewTxtTarifa8.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblTarifa7
            // 
            this.ewlblTarifa7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTarifa7.AutoSize = true;
            this.ewlblTarifa7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTarifa7.Location = new System.Drawing.Point(7, 3);
            this.ewlblTarifa7.Name = "ewlblTarifa7";
            this.ewlblTarifa7.Size = new System.Drawing.Size(97, 17);
            this.ewlblTarifa7.TabIndex = 9;
            this.ewlblTarifa7.Text = "P.V.P. estándar:";
            // 
            // tabTarifas
            // 
            this.tabTarifas.BackColor = System.Drawing.SystemColors.Control;
            this.tabTarifas.Controls.Add(this.mtgPVP);
            this.tabTarifas.Location = new System.Drawing.Point(4, 25);
            this.tabTarifas.Name = "tabTarifas";
            this.tabTarifas.Padding = new System.Windows.Forms.Padding(3);
            this.tabTarifas.Size = new System.Drawing.Size(880, 198);
            this.tabTarifas.TabIndex = 2;
            this.tabTarifas.Text = "Tarifas";
            // 
            // mtgPVP
            // 
            this.mtgPVP._BackgroundColor = System.Drawing.SystemColors.Window;
            this.mtgPVP._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.mtgPVP._DescripcionOpcional = null;
            this.mtgPVP._EditMode = false;
            this.mtgPVP._EsOpcionalConfigUser = false;
            this.mtgPVP._PermitirConfigUser = false;
            this.mtgPVP._UsuarioPermiteConfigUser = false;
            this.mtgPVP.AllowUserToAddRows = false;
            this.mtgPVP.AllowUserToDeleteRows = false;
            this.mtgPVP.BackgroundColor = System.Drawing.SystemColors.Window;
            this.mtgPVP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mtgPVP.DefaultCellStyle = dataGridViewCellStyle1;
            this.mtgPVP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgPVP.EnableHeadersVisualStyles = false;
            this.mtgPVP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.mtgPVP.Location = new System.Drawing.Point(3, 3);
            this.mtgPVP.Name = "mtgPVP";
            this.mtgPVP.RowHeadersVisible = false;
            this.mtgPVP.Size = new System.Drawing.Size(874, 192);
            this.mtgPVP.TabIndex = 0;
            // 
            // tabTarifasTyC
            // 
            this.tabTarifasTyC.BackColor = System.Drawing.SystemColors.Control;
            this.tabTarifasTyC.Controls.Add(this.ewtablelayoutpanel2);
            this.tabTarifasTyC.Controls.Add(this.ewFlowPanelTarifasTyC);
            this.tabTarifasTyC.Location = new System.Drawing.Point(4, 25);
            this.tabTarifasTyC.Name = "tabTarifasTyC";
            this.tabTarifasTyC.Size = new System.Drawing.Size(880, 198);
            this.tabTarifasTyC.TabIndex = 1;
            this.tabTarifasTyC.Text = "Tallas y colores";
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel2.Controls.Add(this.mtgPVPTyC, 0, 1);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanelPreciosDistintos, 0, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 2;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(880, 198);
            this.ewtablelayoutpanel2.TabIndex = 22;
            // 
            // mtgPVPTyC
            // 
            this.mtgPVPTyC._BackgroundColor = System.Drawing.SystemColors.Window;
            this.mtgPVPTyC._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.mtgPVPTyC._DescripcionOpcional = null;
            this.mtgPVPTyC._EditMode = false;
            this.mtgPVPTyC._EsOpcionalConfigUser = false;
            this.mtgPVPTyC._PermitirConfigUser = false;
            this.mtgPVPTyC._UsuarioPermiteConfigUser = false;
            this.mtgPVPTyC.AllowUserToAddRows = false;
            this.mtgPVPTyC.AllowUserToDeleteRows = false;
            this.mtgPVPTyC.BackgroundColor = System.Drawing.SystemColors.Window;
            this.mtgPVPTyC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mtgPVPTyC.DefaultCellStyle = dataGridViewCellStyle2;
            this.mtgPVPTyC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgPVPTyC.EnableHeadersVisualStyles = false;
            this.mtgPVPTyC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.mtgPVPTyC.Location = new System.Drawing.Point(3, 40);
            this.mtgPVPTyC.Name = "mtgPVPTyC";
            this.mtgPVPTyC.RowHeadersVisible = false;
            this.mtgPVPTyC.Size = new System.Drawing.Size(874, 155);
            this.mtgPVPTyC.TabIndex = 21;
            // 
            // ewpanelPreciosDistintos
            // 
            this.ewpanelPreciosDistintos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPreciosDistintos.Controls.Add(this.ewlblPreciosDistintos);
            this.ewpanelPreciosDistintos.Controls.Add(this.ewcomboPreciosDistintos);
            this.ewpanelPreciosDistintos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelPreciosDistintos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPreciosDistintos.Location = new System.Drawing.Point(3, 3);
            this.ewpanelPreciosDistintos.Name = "ewpanelPreciosDistintos";
            this.ewpanelPreciosDistintos.Size = new System.Drawing.Size(874, 31);
            this.ewpanelPreciosDistintos.TabIndex = 20;
            // 
            // ewlblPreciosDistintos
            // 
            this.ewlblPreciosDistintos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPreciosDistintos.AutoSize = true;
            this.ewlblPreciosDistintos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPreciosDistintos.Location = new System.Drawing.Point(10, 6);
            this.ewlblPreciosDistintos.Name = "ewlblPreciosDistintos";
            this.ewlblPreciosDistintos.Size = new System.Drawing.Size(125, 17);
            this.ewlblPreciosDistintos.TabIndex = 10;
            this.ewlblPreciosDistintos.Text = "Trabajar con precio:";
            // 
            // ewcomboPreciosDistintos
            // 
            this.ewcomboPreciosDistintos._DescripcionError = "";
            this.ewcomboPreciosDistintos._DescripcionOpcional = null;
            this.ewcomboPreciosDistintos._EditMode = false;
            this.ewcomboPreciosDistintos._ErrorValidation = false;
            this.ewcomboPreciosDistintos._EsOpcionalConfigUser = false;
            this.ewcomboPreciosDistintos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboPreciosDistintos._PermitirConfigUser = true;
            this.ewcomboPreciosDistintos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboPreciosDistintos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboPreciosDistintos._UsuarioPermiteConfigUser = false;
            this.ewcomboPreciosDistintos.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboPreciosDistintos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboPreciosDistintos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboPreciosDistintos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboPreciosDistintos.FormattingEnabled = true;
            this.ewcomboPreciosDistintos.Location = new System.Drawing.Point(183, 2);
            this.ewcomboPreciosDistintos.Name = "ewcomboPreciosDistintos";
            this.ewcomboPreciosDistintos.Size = new System.Drawing.Size(240, 24);
            this.ewcomboPreciosDistintos.TabIndex = 4;
            // 
            // ewFlowPanelTarifasTyC
            // 
            this.ewFlowPanelTarifasTyC.AutoSize = true;
            this.ewFlowPanelTarifasTyC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTarifasTyC.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTarifasTyC.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelTarifasTyC.Name = "ewFlowPanelTarifasTyC";
            this.ewFlowPanelTarifasTyC.Size = new System.Drawing.Size(0, 0);
            this.ewFlowPanelTarifasTyC.TabIndex = 20;
            // 
            // ewFlowPanelDescuentos
            // 
            this.ewFlowPanelDescuentos.AutoSize = true;
            this.ewFlowPanelDescuentos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelDescuentos.Controls.Add(this.ewPanelPreciosDescuentos);
            this.ewFlowPanelDescuentos.Controls.Add(this.ewpanelDescuentos);
            this.ewFlowPanelDescuentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDescuentos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelDescuentos.Location = new System.Drawing.Point(3, 308);
            this.ewFlowPanelDescuentos.Name = "ewFlowPanelDescuentos";
            this.ewFlowPanelDescuentos.Size = new System.Drawing.Size(900, 61);
            this.ewFlowPanelDescuentos.TabIndex = 9;
            // 
            // ewPanelPreciosDescuentos
            // 
            this.ewPanelPreciosDescuentos._Panel.AllowDrop = true;
            this.ewPanelPreciosDescuentos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPreciosDescuentos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPreciosDescuentos._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelPreciosDescuentos._Panel.Name = "_Panel";
            this.ewPanelPreciosDescuentos._Panel.Size = new System.Drawing.Size(886, 65535);
            this.ewPanelPreciosDescuentos._Panel.TabIndex = 1;
            this.ewPanelPreciosDescuentos._Titulo = "Descuentos";
            this.ewPanelPreciosDescuentos.AllowDrop = true;
            this.ewPanelPreciosDescuentos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPreciosDescuentos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPreciosDescuentos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPreciosDescuentos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPreciosDescuentos.Name = "ewPanelPreciosDescuentos";
            this.ewPanelPreciosDescuentos.Size = new System.Drawing.Size(887, 25);
            this.ewPanelPreciosDescuentos.TabIndex = 12;
            this.ewPanelPreciosDescuentos.TabStop = false;
            // 
            // ewpanelDescuentos
            // 
            this.ewpanelDescuentos.AutoSize = true;
            this.ewpanelDescuentos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDescuentos.Controls.Add(this.ewlblDto1);
            this.ewpanelDescuentos.Controls.Add(this.ewTxtDto1);
            this.ewpanelDescuentos.Controls.Add(this.ewlblDto2);
            this.ewpanelDescuentos.Controls.Add(this.ewTxtDto2);
            this.ewpanelDescuentos.Controls.Add(this.ewlblDto3);
            this.ewpanelDescuentos.Controls.Add(this.ewTxtDto3);
            this.ewpanelDescuentos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDescuentos.Location = new System.Drawing.Point(3, 28);
            this.ewpanelDescuentos.Name = "ewpanelDescuentos";
            this.ewpanelDescuentos.Size = new System.Drawing.Size(627, 30);
            this.ewpanelDescuentos.TabIndex = 8;
            // 
            // ewlblDto1
            // 
            this.ewlblDto1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDto1.AutoSize = true;
            this.ewlblDto1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDto1.Location = new System.Drawing.Point(10, 6);
            this.ewlblDto1.Name = "ewlblDto1";
            this.ewlblDto1.Size = new System.Drawing.Size(39, 17);
            this.ewlblDto1.TabIndex = 9;
            this.ewlblDto1.Text = "Dto1:";
            // 
            // ewTxtDto1
            // 
            this.ewTxtDto1._DescripcionError = "";
            this.ewTxtDto1._DescripcionOpcional = null;
            this.ewTxtDto1._EditMode = false;
            this.ewTxtDto1._ErrorValidation = false;
            this.ewTxtDto1._EsOpcionalConfigUser = false;
            this.ewTxtDto1._PermitirConfigUser = true;
            this.ewTxtDto1._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtDto1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtDto1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtDto1._ReadOnly = false;
            this.ewTxtDto1._SelectOnEntry = false;
            this.ewTxtDto1._Tooltip = "";
            this.ewTxtDto1._UsuarioPermiteConfigUser = false;
            this.ewTxtDto1.DecimalPlaces = 2;
            this.ewTxtDto1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtDto1.Location = new System.Drawing.Point(103, 3);
            this.ewTxtDto1.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewTxtDto1.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewTxtDto1.Name = "ewTxtDto1";
            this.ewTxtDto1.Size = new System.Drawing.Size(92, 24);
            this.ewTxtDto1.TabIndex = 20;
            this.ewTxtDto1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtDto1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblDto2
            // 
            this.ewlblDto2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDto2.AutoSize = true;
            this.ewlblDto2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDto2.Location = new System.Drawing.Point(212, 6);
            this.ewlblDto2.Name = "ewlblDto2";
            this.ewlblDto2.Size = new System.Drawing.Size(39, 17);
            this.ewlblDto2.TabIndex = 11;
            this.ewlblDto2.Text = "Dto2:";
            // 
            // ewTxtDto2
            // 
            this.ewTxtDto2._DescripcionError = "";
            this.ewTxtDto2._DescripcionOpcional = null;
            this.ewTxtDto2._EditMode = false;
            this.ewTxtDto2._ErrorValidation = false;
            this.ewTxtDto2._EsOpcionalConfigUser = false;
            this.ewTxtDto2._PermitirConfigUser = true;
            this.ewTxtDto2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtDto2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtDto2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtDto2._ReadOnly = false;
            this.ewTxtDto2._SelectOnEntry = false;
            this.ewTxtDto2._Tooltip = "";
            this.ewTxtDto2._UsuarioPermiteConfigUser = false;
            this.ewTxtDto2.DecimalPlaces = 2;
            this.ewTxtDto2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtDto2.Location = new System.Drawing.Point(315, 3);
            this.ewTxtDto2.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewTxtDto2.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewTxtDto2.Name = "ewTxtDto2";
            this.ewTxtDto2.Size = new System.Drawing.Size(92, 24);
            this.ewTxtDto2.TabIndex = 21;
            this.ewTxtDto2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtDto2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblDto3
            // 
            this.ewlblDto3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDto3.AutoSize = true;
            this.ewlblDto3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDto3.Location = new System.Drawing.Point(432, 6);
            this.ewlblDto3.Name = "ewlblDto3";
            this.ewlblDto3.Size = new System.Drawing.Size(39, 17);
            this.ewlblDto3.TabIndex = 13;
            this.ewlblDto3.Text = "Dto3:";
            this.ewlblDto3.Visible = false;
            // 
            // ewTxtDto3
            // 
            this.ewTxtDto3._DescripcionError = "";
            this.ewTxtDto3._DescripcionOpcional = null;
            this.ewTxtDto3._EditMode = false;
            this.ewTxtDto3._ErrorValidation = false;
            this.ewTxtDto3._EsOpcionalConfigUser = false;
            this.ewTxtDto3._PermitirConfigUser = true;
            this.ewTxtDto3._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtDto3._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtDto3._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtDto3._ReadOnly = false;
            this.ewTxtDto3._SelectOnEntry = false;
            this.ewTxtDto3._Tooltip = "";
            this.ewTxtDto3._UsuarioPermiteConfigUser = false;
            this.ewTxtDto3.DecimalPlaces = 2;
            this.ewTxtDto3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtDto3.Location = new System.Drawing.Point(532, 3);
            this.ewTxtDto3.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewTxtDto3.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewTxtDto3.Name = "ewTxtDto3";
            this.ewTxtDto3.Size = new System.Drawing.Size(92, 24);
            this.ewTxtDto3.TabIndex = 22;
            this.ewTxtDto3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtDto3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewTxtDto3.Visible = false;
            // 
            // ewFlowPanelPreciosTCP
            // 
            this.ewFlowPanelPreciosTCP.AutoSize = true;
            this.ewFlowPanelPreciosTCP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelPreciosTCP.Controls.Add(this.ewPanelPreciosTCP);
            this.ewFlowPanelPreciosTCP.Controls.Add(this.ewpanelTCPPrecios);
            this.ewFlowPanelPreciosTCP.Controls.Add(this.ewPanelPreciosTCPOrigen);
            this.ewFlowPanelPreciosTCP.Controls.Add(this.ewpanelTCPOrigen);
            this.ewFlowPanelPreciosTCP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelPreciosTCP.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelPreciosTCP.Location = new System.Drawing.Point(909, 3);
            this.ewFlowPanelPreciosTCP.Name = "ewFlowPanelPreciosTCP";
            this.ewFlowPanelPreciosTCP.Size = new System.Drawing.Size(906, 123);
            this.ewFlowPanelPreciosTCP.TabIndex = 2;
            // 
            // ewPanelPreciosTCP
            // 
            this.ewPanelPreciosTCP._Panel.AllowDrop = true;
            this.ewPanelPreciosTCP._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPreciosTCP._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPreciosTCP._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelPreciosTCP._Panel.Name = "_Panel";
            this.ewPanelPreciosTCP._Panel.Size = new System.Drawing.Size(885, 65535);
            this.ewPanelPreciosTCP._Panel.TabIndex = 1;
            this.ewPanelPreciosTCP._Titulo = "Configuración de tarifas automáticas configurables";
            this.ewPanelPreciosTCP.AllowDrop = true;
            this.ewPanelPreciosTCP.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPreciosTCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPreciosTCP.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPreciosTCP.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPreciosTCP.Name = "ewPanelPreciosTCP";
            this.ewPanelPreciosTCP.Size = new System.Drawing.Size(906, 25);
            this.ewPanelPreciosTCP.TabIndex = 13;
            this.ewPanelPreciosTCP.TabStop = false;
            // 
            // ewpanelTCPPrecios
            // 
            this.ewpanelTCPPrecios.AutoSize = true;
            this.ewpanelTCPPrecios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTCPPrecios.Controls.Add(this.txtTcp);
            this.ewpanelTCPPrecios.Controls.Add(this.ewlblTCPPreciosMargen);
            this.ewpanelTCPPrecios.Controls.Add(this.ewTxtTCPPreciosMargen);
            this.ewpanelTCPPrecios.Controls.Add(this.ewlblTCPPreciosTipo);
            this.ewpanelTCPPrecios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTCPPrecios.Location = new System.Drawing.Point(3, 28);
            this.ewpanelTCPPrecios.Name = "ewpanelTCPPrecios";
            this.ewpanelTCPPrecios.Size = new System.Drawing.Size(764, 30);
            this.ewpanelTCPPrecios.TabIndex = 9;
            // 
            // txtTcp
            // 
            this.txtTcp._Alto_Despleg_Combo = 106;
            this.txtTcp._Ancho_Despleg_Combo = 197;
            this.txtTcp._AnchoCombo = 0;
            this.txtTcp._Autoload_Mante_FirstValue = false;
            this.txtTcp._CaracterAncho = ' ';
            this.txtTcp._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTcp._ColumnasMultiLine")));
            this.txtTcp._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTcp._CrearManteSiCodigoNoExiste = true;
            this.txtTcp._DescripcionError = "";
            this.txtTcp._DescripcionOpcional = null;
            this.txtTcp._EditMode = false;
            this.txtTcp._EsOpcionalConfigUser = false;
            this.txtTcp._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTcp._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTcp._ListaTodosCodigos")));
            this.txtTcp._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTcp._Mostrar_Mensaje = true;
            this.txtTcp._PermitirConfigUser = true;
            this.txtTcp._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTcp._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTcp._UsuarioPermiteConfigUser = false;
            this.txtTcp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTcp.Location = new System.Drawing.Point(432, 2);
            this.txtTcp.Margin = new System.Windows.Forms.Padding(2);
            this.txtTcp.Name = "txtTcp";
            this.txtTcp.Size = new System.Drawing.Size(330, 25);
            this.txtTcp.TabIndex = 24;
            // 
            // ewlblTCPPreciosMargen
            // 
            this.ewlblTCPPreciosMargen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTCPPreciosMargen.AutoSize = true;
            this.ewlblTCPPreciosMargen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTCPPreciosMargen.Location = new System.Drawing.Point(10, 6);
            this.ewlblTCPPreciosMargen.Name = "ewlblTCPPreciosMargen";
            this.ewlblTCPPreciosMargen.Size = new System.Drawing.Size(57, 17);
            this.ewlblTCPPreciosMargen.TabIndex = 1;
            this.ewlblTCPPreciosMargen.Text = "Margen:";
            // 
            // ewTxtTCPPreciosMargen
            // 
            this.ewTxtTCPPreciosMargen._DescripcionError = "";
            this.ewTxtTCPPreciosMargen._DescripcionOpcional = null;
            this.ewTxtTCPPreciosMargen._EditMode = false;
            this.ewTxtTCPPreciosMargen._ErrorValidation = false;
            this.ewTxtTCPPreciosMargen._EsOpcionalConfigUser = false;
            this.ewTxtTCPPreciosMargen._PermitirConfigUser = true;
            this.ewTxtTCPPreciosMargen._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtTCPPreciosMargen._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtTCPPreciosMargen._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtTCPPreciosMargen._ReadOnly = false;
            this.ewTxtTCPPreciosMargen._SelectOnEntry = false;
            this.ewTxtTCPPreciosMargen._Tooltip = "";
            this.ewTxtTCPPreciosMargen._UsuarioPermiteConfigUser = false;
            this.ewTxtTCPPreciosMargen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTCPPreciosMargen.Location = new System.Drawing.Point(93, 3);
            this.ewTxtTCPPreciosMargen.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewTxtTCPPreciosMargen.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewTxtTCPPreciosMargen.Name = "ewTxtTCPPreciosMargen";
            this.ewTxtTCPPreciosMargen.Size = new System.Drawing.Size(92, 24);
            this.ewTxtTCPPreciosMargen.TabIndex = 23;
            this.ewTxtTCPPreciosMargen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtTCPPreciosMargen.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblTCPPreciosTipo
            // 
            this.ewlblTCPPreciosTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTCPPreciosTipo.AutoSize = true;
            this.ewlblTCPPreciosTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTCPPreciosTipo.Location = new System.Drawing.Point(287, 6);
            this.ewlblTCPPreciosTipo.Name = "ewlblTCPPreciosTipo";
            this.ewlblTCPPreciosTipo.Size = new System.Drawing.Size(143, 17);
            this.ewlblTCPPreciosTipo.TabIndex = 12;
            this.ewlblTCPPreciosTipo.Text = "Tarifa automática conf.:";
            // 
            // ewPanelPreciosTCPOrigen
            // 
            this.ewPanelPreciosTCPOrigen._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPreciosTCPOrigen._Panel.Name = "_Panel";
            this.ewPanelPreciosTCPOrigen._Panel.Size = new System.Drawing.Size(200, 340);
            this.ewPanelPreciosTCPOrigen._Panel.TabIndex = 1;
            this.ewPanelPreciosTCPOrigen._Titulo = "Origen de configuración para cálculo de tarifas automáticas configurables";
            this.ewPanelPreciosTCPOrigen.AllowDrop = true;
            this.ewPanelPreciosTCPOrigen.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPreciosTCPOrigen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPreciosTCPOrigen.Location = new System.Drawing.Point(0, 61);
            this.ewPanelPreciosTCPOrigen.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPreciosTCPOrigen.Name = "ewPanelPreciosTCPOrigen";
            this.ewPanelPreciosTCPOrigen.Size = new System.Drawing.Size(906, 25);
            this.ewPanelPreciosTCPOrigen.TabIndex = 14;
            this.ewPanelPreciosTCPOrigen.TabStop = false;
            // 
            // ewpanelTCPOrigen
            // 
            this.ewpanelTCPOrigen.AutoSize = true;
            this.ewpanelTCPOrigen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTCPOrigen.Controls.Add(this.ewlblTCPMargenOrigenTipo);
            this.ewpanelTCPOrigen.Controls.Add(this.txtTcpOrigen);
            this.ewpanelTCPOrigen.Controls.Add(this.ewlblTCPOrigenDescrip);
            this.ewpanelTCPOrigen.Controls.Add(this.ewlblTCPOrigen);
            this.ewpanelTCPOrigen.Controls.Add(this.ewTxtTCPMargenOrigen);
            this.ewpanelTCPOrigen.Controls.Add(this.ewlblTCPOrigenTipo);
            this.ewpanelTCPOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTCPOrigen.Location = new System.Drawing.Point(3, 89);
            this.ewpanelTCPOrigen.Name = "ewpanelTCPOrigen";
            this.ewpanelTCPOrigen.Size = new System.Drawing.Size(849, 31);
            this.ewpanelTCPOrigen.TabIndex = 14;
            // 
            // ewlblTCPMargenOrigenTipo
            // 
            this.ewlblTCPMargenOrigenTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTCPMargenOrigenTipo.AutoSize = true;
            this.ewlblTCPMargenOrigenTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTCPMargenOrigenTipo.Location = new System.Drawing.Point(191, 6);
            this.ewlblTCPMargenOrigenTipo.Name = "ewlblTCPMargenOrigenTipo";
            this.ewlblTCPMargenOrigenTipo.Size = new System.Drawing.Size(52, 17);
            this.ewlblTCPMargenOrigenTipo.TabIndex = 25;
            this.ewlblTCPMargenOrigenTipo.Text = "Artículo";
            // 
            // txtTcpOrigen
            // 
            this.txtTcpOrigen._Alto_Despleg_Combo = 106;
            this.txtTcpOrigen._Ancho_Despleg_Combo = 197;
            this.txtTcpOrigen._AnchoCombo = 0;
            this.txtTcpOrigen._Autoload_Mante_FirstValue = false;
            this.txtTcpOrigen._CaracterAncho = ' ';
            this.txtTcpOrigen._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTcpOrigen._ColumnasMultiLine")));
            this.txtTcpOrigen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTcpOrigen._CrearManteSiCodigoNoExiste = true;
            this.txtTcpOrigen._DescripcionError = "";
            this.txtTcpOrigen._DescripcionOpcional = null;
            this.txtTcpOrigen._EditMode = false;
            this.txtTcpOrigen._EsOpcionalConfigUser = false;
            this.txtTcpOrigen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTcpOrigen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTcpOrigen._ListaTodosCodigos")));
            this.txtTcpOrigen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTcpOrigen._Mostrar_Mensaje = true;
            this.txtTcpOrigen._PermitirConfigUser = true;
            this.txtTcpOrigen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTcpOrigen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTcpOrigen._UsuarioPermiteConfigUser = false;
            this.txtTcpOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTcpOrigen.Location = new System.Drawing.Point(432, 4);
            this.txtTcpOrigen.Margin = new System.Windows.Forms.Padding(2);
            this.txtTcpOrigen.Name = "txtTcpOrigen";
            this.txtTcpOrigen.Size = new System.Drawing.Size(354, 25);
            this.txtTcpOrigen.TabIndex = 24;
            // 
            // ewlblTCPOrigenDescrip
            // 
            this.ewlblTCPOrigenDescrip._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTCPOrigenDescrip.AutoSize = true;
            this.ewlblTCPOrigenDescrip.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTCPOrigenDescrip.Location = new System.Drawing.Point(794, 6);
            this.ewlblTCPOrigenDescrip.Name = "ewlblTCPOrigenDescrip";
            this.ewlblTCPOrigenDescrip.Size = new System.Drawing.Size(52, 17);
            this.ewlblTCPOrigenDescrip.TabIndex = 26;
            this.ewlblTCPOrigenDescrip.Text = "Artículo";
            // 
            // ewlblTCPOrigen
            // 
            this.ewlblTCPOrigen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTCPOrigen.AutoSize = true;
            this.ewlblTCPOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTCPOrigen.Location = new System.Drawing.Point(287, 6);
            this.ewlblTCPOrigen.Name = "ewlblTCPOrigen";
            this.ewlblTCPOrigen.Size = new System.Drawing.Size(143, 17);
            this.ewlblTCPOrigen.TabIndex = 1;
            this.ewlblTCPOrigen.Text = "Tarifa automática conf.:";
            // 
            // ewTxtTCPMargenOrigen
            // 
            this.ewTxtTCPMargenOrigen._DescripcionError = "";
            this.ewTxtTCPMargenOrigen._DescripcionOpcional = null;
            this.ewTxtTCPMargenOrigen._EditMode = false;
            this.ewTxtTCPMargenOrigen._ErrorValidation = false;
            this.ewTxtTCPMargenOrigen._EsOpcionalConfigUser = false;
            this.ewTxtTCPMargenOrigen._PermitirConfigUser = true;
            this.ewTxtTCPMargenOrigen._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtTCPMargenOrigen._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtTCPMargenOrigen._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtTCPMargenOrigen._ReadOnly = false;
            this.ewTxtTCPMargenOrigen._SelectOnEntry = false;
            this.ewTxtTCPMargenOrigen._Tooltip = "";
            this.ewTxtTCPMargenOrigen._UsuarioPermiteConfigUser = false;
            this.ewTxtTCPMargenOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTCPMargenOrigen.Location = new System.Drawing.Point(93, 4);
            this.ewTxtTCPMargenOrigen.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewTxtTCPMargenOrigen.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewTxtTCPMargenOrigen.Name = "ewTxtTCPMargenOrigen";
            this.ewTxtTCPMargenOrigen.Size = new System.Drawing.Size(92, 24);
            this.ewTxtTCPMargenOrigen.TabIndex = 23;
            this.ewTxtTCPMargenOrigen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtTCPMargenOrigen.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblTCPOrigenTipo
            // 
            this.ewlblTCPOrigenTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTCPOrigenTipo.AutoSize = true;
            this.ewlblTCPOrigenTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTCPOrigenTipo.Location = new System.Drawing.Point(10, 6);
            this.ewlblTCPOrigenTipo.Name = "ewlblTCPOrigenTipo";
            this.ewlblTCPOrigenTipo.Size = new System.Drawing.Size(57, 17);
            this.ewlblTCPOrigenTipo.TabIndex = 12;
            this.ewlblTCPOrigenTipo.Text = "Margen:";
            // 
            // ArticulosPaginaTarifasPrecios
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelPrecios);
            this.Name = "ArticulosPaginaTarifasPrecios";
            this.Size = new System.Drawing.Size(890, 446);
            this.ewFlowPanelPrecios.ResumeLayout(false);
            this.ewFlowPanelPrecios.PerformLayout();
            this.ewFlowPanelPreciosTarifas.ResumeLayout(false);
            this.ewFlowPanelPreciosTarifas.PerformLayout();
            this.ewPanelPreciosTarifas.ResumeLayout(false);
            this.ewpanelTipoPrecio.ResumeLayout(false);
            this.ewpanelTipoPrecio.PerformLayout();
            this.ewtcTarifasPrecios.ResumeLayout(false);
            this.tabTarifasTorbetro.ResumeLayout(false);
            this.tabTarifasTorbetro.PerformLayout();
            this.ewFlowTarifasTarifas.ResumeLayout(false);
            this.ewFlowTarifasTarifas.PerformLayout();
            this.ewpanelLabel.ResumeLayout(false);
            this.ewpanelLabel.PerformLayout();
            this.ewpanelTarifa1.ResumeLayout(false);
            this.ewpanelTarifa1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa4)).EndInit();
            this.ewpanelTarifa2.ResumeLayout(false);
            this.ewpanelTarifa2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa5)).EndInit();
            this.ewpanelTarifa3.ResumeLayout(false);
            this.ewpanelTarifa3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa6)).EndInit();
            this.ewpanelTarifa7.ResumeLayout(false);
            this.ewpanelTarifa7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTarifa8)).EndInit();
            this.tabTarifas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mtgPVP)).EndInit();
            this.tabTarifasTyC.ResumeLayout(false);
            this.tabTarifasTyC.PerformLayout();
            this.ewtablelayoutpanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mtgPVPTyC)).EndInit();
            this.ewpanelPreciosDistintos.ResumeLayout(false);
            this.ewpanelPreciosDistintos.PerformLayout();
            this.ewFlowPanelDescuentos.ResumeLayout(false);
            this.ewFlowPanelDescuentos.PerformLayout();
            this.ewPanelPreciosDescuentos.ResumeLayout(false);
            this.ewpanelDescuentos.ResumeLayout(false);
            this.ewpanelDescuentos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtDto1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtDto2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtDto3)).EndInit();
            this.ewFlowPanelPreciosTCP.ResumeLayout(false);
            this.ewFlowPanelPreciosTCP.PerformLayout();
            this.ewPanelPreciosTCP.ResumeLayout(false);
            this.ewpanelTCPPrecios.ResumeLayout(false);
            this.ewpanelTCPPrecios.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTCPPreciosMargen)).EndInit();
            this.ewPanelPreciosTCPOrigen.ResumeLayout(false);
            this.ewpanelTCPOrigen.ResumeLayout(false);
            this.ewpanelTCPOrigen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtTCPMargenOrigen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
