/*
 * Builds the column layout of a sales-line grid when the control is created. Configuration
 * variables, field lengths and numeric masks come from EW_GLOBAL, but that block is skipped when
 * the host process is devenv, so the hard-coded defaults apply there. Columns go into _Grid in a
 * fixed order: article, optional supplied flag, definition, optional size and colour, then
 * groupings or boxes, weight, units, four price columns, up to six discounts and four amount
 * columns. After those come optional green point, points and seller, and finally read-only served
 * quantities. Lookup and maintenance buttons are tied to columns by name through _TeclaF4 and
 * _TeclaF5. Finally, sorting is disabled, auto-generation is turned off and the _Row_Ok handler is
 * attached.
 */
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.ewbase;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, interficies.IObjetoDocumento, interficies.IObjetoRefresh
    {
        //Interficies
        //IObjetoDocumento       
        //IObjetoRefresh 
        //Interficies


        #region Creacion de Objetos
        private botones.btBrowArticulo _btBrowArticulo = new botones.btBrowArticulo();
        /// <summary>
        /// The browser and maintenance buttons are created with the control but only configured and
        /// registered in the constructor. The size, colour, grouping and seller buttons stay
        /// unregistered when their columns are not built.
        /// </summary>
        private botones.btBrowser _btBrowTalla = new botones.btBrowser();
        private botones.btBrowser _btBrowColor = new botones.btBrowser();
        private botones.btBrowser _btBrowVendedor = new botones.btBrowser();
        private botones.btBrowser _btBrowAgrupacion = new botones.btBrowser();
        private botones.btManteArticulos _btManteArticulo = new botones.btManteArticulos();
        private botones.btMante _btManteTalla = new botones.btMante();
        private botones.btMante _btManteColor = new botones.btMante();
        private botones.btMante _btManteVendedor = new botones.btMante();
        private botones.btMante _btManteAgrupacion = new botones.btMante();
        private botones.BtSeriesLotes _btManteSeriesLotes = new botones.BtSeriesLotes();
        /// <summary>
        /// Currency code; "000" remains only in the designer, because at run time the constructor
        /// replaces it with the wc_moneda variable.
        /// </summary>
        private string _cMoneda = "000";
        #endregion

        #region Creacion de Variables
        /// <summary>
        /// These switches start as true and keep that value in the designer. At run time the
        /// constructor overwrites most of them from configuration variables, and several decide
        /// whether their columns are built at all.
        /// </summary>
        private bool _bGuardarVendedorLinea = true;
        private bool _lColor = true;
        private bool _lCajas = true;
        private bool _lmodunicaja = true;
        private bool _lPuntoVerde = true;
        private bool _lPeso = true;
        /// <summary>
        /// Only matters when _lCajas is true. It then chooses between the three grouping columns
        /// (true) and the single boxes column (false), and it sets the header of the served-boxes
        /// column.
        /// </summary>
        private bool _lTorbetro = true;
        private bool _lSeries = true;
        private bool _lPuntos = true;
        private int _nAlto_Filas = 20;
        private bool _bAutoResizeColumns = true;

        /// <summary>
        /// Display switches, all true initially; this constructor neither reads nor changes them.
        /// </summary>
        private bool _bMostrar_Precios = true;
        private bool _bMostrar_Importes = true;
        private bool _bMostrar_PuntoVerde = true;
        private bool _bMostrar_Dto1 = true;
        private bool _bMostrar_Dto2 = true;
        private bool _bMostrar_Dto3 = true;
        private bool _bMostrar_Dto4 = true;
        private bool _bMostrar_Dto5 = true;
        private bool _bMostrar_Dto6 = true;
        private bool _bMostrar_Servidas = true;
        private bool _lMostrar_Cajaserv = true;
        private bool _lAplicarEstilos = true;
        #endregion

        #region Constructores/Destructores
        /// <summary>
        /// InitializeComponent has to run first, so that _Grid and its Font exist before the
        /// character width is measured and before any column is added.
        /// </summary>
        public gridArtDocVenta()
        {
            //Inicialización del formulario del grid
            InitializeComponent();
            // The pixel width of the letter A in the grid font is the character unit for several
            // column widths. For example, if A measures 7 px, a 13-character article column is 91
            // px wide.
            int nAnchoTeclaFuncion = System.Windows.Forms.TextRenderer.MeasureText("A", this._Grid.Font).Width;
            // Shared width of the numeric columns, eight character units; with A at 7 px this is
            // 56 px.
            int nAncho = 8 * nAnchoTeclaFuncion;
            // Number of discount columns to build: 2 in the designer, otherwise the wn_valbdtos
            // variable.
            Int16 nDto = 2;
            // Default masks used in the designer. At run time every mask except oMascUnidCaja is
            // replaced from configuration, so box and grouping counts keep 999,999 in both cases.
            ewMascara oMascCant = new ewMascara("999,999.99");
            ewMascara oMascPrecio = new ewMascara("999,999.999");
            ewMascara oMascImporte = new ewMascara("9,999,999.99");
            ewMascara oMascFicha = new ewMascara("999.99");
            ewMascara oMascPeso = new ewMascara("999,999.99");
            ewMascara oMascUnidCaja = new ewMascara("999,999");
            // True when the process is devenv, the Visual Studio designer. In that case the
            // configuration block is skipped and the default flags, masks and lengths stay in
            // force.
            bool inicializado = Process.GetCurrentProcess().ProcessName == "devenv";
            int nLenColor = 4, nLenTalla = 2, nLenArticulo = 13, nLenNombreArt = 50, nLenVendedor = 2;
            if (!inicializado)
            {
                //Recogida de variables de configuración
                _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
                // Values above 6 still yield only six discount columns, and zero or negative
                // values yield none, because the checks below are nDto > 0 through nDto > 5.
                nDto = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_valbdtos"));
                _lPuntos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos"));
                _dDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisa"));
                _cMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                // When false, the Definicion column below is marked _NoParar and given a condition
                // on the Articulo cell.
                _bPararEnDefinicion = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_AlbDef"));
                // Decides whether the Vendedor column and its browser and maintenance buttons are
                // set up.
                _bGuardarVendedorLinea = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencap"));
                _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                _lmodunicaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modunicaja"));
                _lPuntoVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pverde"));
                // The green-point column is shown when either variable is true. For example,
                // wl_pverde false with wl_verinf true still adds the PuntoVerde column.
                _lPuntoVerde = _lPuntoVerde || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_verinf"));
                _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

                // The currency object supplies the price and total masks through its _Campo
                // lookups.
                Divisa dys = EW_GLOBAL._Moneda;

                //Obtenemos las mascaras
                oMascCant._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
                oMascFicha._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
                oMascPrecio._Mascara_VFP = Convert.ToString(dys._Campo("PREUVENTA"));
                oMascImporte._Mascara_VFP = Convert.ToString(dys._Campo("TOTAL"));
                oMascPeso._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
                //Longitud Campos
                nLenColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
                nLenTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
                // The article column must hold the longer of the wn_articulo and wn_barras
                // lengths. For example, 13 and 20 give 20, which widens the column and the
                // blank-compare strings built below.
                nLenArticulo = Math.Max(Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo)),
                             Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_barras)));
                nLenNombreArt = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);
                nLenVendedor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_vendedor);
            }

            //Creamos las columnas del Grid
            //Artículo
            _btBrowArticulo._Condicion = "TIPO_ART != 3 ";
            // The two clauses join into one filter for the article browser, "TIPO_ART != 3  And
            // BAJA = 0 ". The leading space keeps the words apart.
            _btBrowArticulo._Condicion += " And BAJA = 0 ";
            using (var CELL_Articulo = new ewDataGridViewTextBoxColumn())
            {
                CELL_Articulo.Name = NomColsArtDocVenta.Articulo.ToString();
                CELL_Articulo.HeaderText = "Artículo";
                CELL_Articulo.ValueType = typeof(string);
                // Width follows the article length, e.g. 13 characters × 7 px = 91 px.
                CELL_Articulo.Width = nLenArticulo * nAnchoTeclaFuncion;
                // The article column is the only one here that sets _NoMover.
                CELL_Articulo._NoMover = true;
                _Grid.Columns.Add(CELL_Articulo);
                // The browser and maintenance buttons are registered against the column by its
                // name string, so renaming the NomColsArtDocVenta member changes the key as well.
                _TeclaF4(NomColsArtDocVenta.Articulo.ToString(), _btBrowArticulo);
                _TeclaF5(NomColsArtDocVenta.Articulo.ToString(), _btManteArticulo);
            }

            // wl_suplidos is read here directly, outside the configuration block. The resulting
            // check column is read-only, 40 px wide and cannot be resized.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_suplidos")))
            {
                //Suplidos
                using (var CB_CELL_Suplido = new ewDataGridViewCheckBoxColumn())
                {
                    CB_CELL_Suplido.Name = NomColsArtDocVenta.Suplido.ToString();
                    CB_CELL_Suplido.HeaderText = "Sup.";
                    CB_CELL_Suplido.ValueType = typeof(Boolean);
                    CB_CELL_Suplido.Width = 40;
                    CB_CELL_Suplido.ToolTipText = "Suplido";
                    CB_CELL_Suplido.Resizable = DataGridViewTriState.False;
                    CB_CELL_Suplido.ReadOnly = true;
                    _Grid.Columns.Add(CB_CELL_Suplido);
                }
            }

            //Definicion
            using (var CELL_Definicion = new ewDataGridViewTextBoxColumn())
            {
                CELL_Definicion.Name = NomColsArtDocVenta.Definicion.ToString();
                CELL_Definicion.ValueType = typeof(string);
                CELL_Definicion.HeaderText = "Definición";
                CELL_Definicion.MaxInputLength = nLenNombreArt;
                // Fixed at 100 px, even though input may reach nLenNombreArt characters (50 by
                // default).
                CELL_Definicion.Width = 100;

                // Only when wl_AlbDef is false does the column get _NoParar and a condition on the
                // Articulo cell.
                if (!_bPararEnDefinicion)
                {
                    CELL_Definicion._NoParar = true;
                    _classCondicion oCondicion = new _classCondicion();
                    oCondicion._Clave = "Empty";
                    oCondicion._ObjectName = NomColsArtDocVenta.Articulo.ToString();
                    oCondicion._ObjectType = "Cell";
                    oCondicion._ObjectParent = _Grid;
                    oCondicion._Property = "Value";
                    // The comparison value is a run of spaces as long as the article field, e.g.
                    // 13 spaces with the default length, equal to a blank article code padded to
                    // full width.
                    oCondicion._CompareValor = "".PadRight(nLenArticulo, ' ');
                    CELL_Definicion._Condicion.Add(oCondicion);
                }

                _Grid.Columns.Add(CELL_Definicion);
            }
            //Talla
            if (_lColor)
            {
                // Size and colour columns are built only when wl_color is true, and their buttons
                // are configured in the same block.
                ewDataGridViewTextBoxColumn CELL_Talla = new ewDataGridViewTextBoxColumn();
                CELL_Talla.Name = NomColsArtDocVenta.Talla.ToString();
                CELL_Talla.ValueType = typeof(string);
                CELL_Talla.HeaderText = "Talla";
                CELL_Talla.MaxInputLength = nLenTalla;
                // Width uses a fixed 15 px per character rather than the measured unit, so a
                // 2-character size is 30 px wide.
                CELL_Talla.Width = nLenTalla * 15;
                _Grid.Columns.Add(CELL_Talla);

                _btBrowTalla._Campo_Predet = "CODIGO";
                _btBrowTalla._Campos = "CODIGO,NOMBRE";
                _btBrowTalla._Clave = "CODIGO";
                _btBrowTalla._Condicion = "";
                _btBrowTalla._DataBase = "";
                _btBrowTalla._Tabla = "";
                _btBrowTalla._Titulo = "Listado de tallas";
                _btBrowTalla._Titulos_Campos = "Código, Nombre";
                // Neither the size nor the colour browser names a database or table. Each gets an
                // empty DataTable and has a _Click_Before handler attached before it is
                // registered.
                _btBrowTalla._DatatablePersonalizado = new DataTable();
                _btBrowTalla._Click_Before += _btBrowTalla__Click_Before;
                _TeclaF4(NomColsArtDocVenta.Talla.ToString(), _btBrowTalla);
                _btManteTalla._Form = "TALLAS";
                _TeclaF5(NomColsArtDocVenta.Talla.ToString(), _btManteTalla);

                //Color
                ewDataGridViewTextBoxColumn CELL_Color = new ewDataGridViewTextBoxColumn();
                CELL_Color.Name = NomColsArtDocVenta.Color.ToString();
                CELL_Color.ValueType = typeof(string);
                CELL_Color.HeaderText = "Color";
                CELL_Color.MaxInputLength = nLenColor;
                // With the default 4-character colour code this is 60 px.
                CELL_Color.Width = nLenColor * 15;
                _Grid.Columns.Add(CELL_Color);

                _btBrowColor._Campo_Predet = "CODIGO";
                _btBrowColor._Campos = "CODIGO,NOMBRE";
                _btBrowColor._Clave = "CODIGO";
                _btBrowColor._Condicion = "";
                _btBrowColor._DataBase = "";
                _btBrowColor._Tabla = "";
                _btBrowColor._Titulo = "Listado de colores";
                _btBrowColor._Titulos_Campos = "Código, Nombre";
                _btBrowColor._DatatablePersonalizado = new DataTable();
                _btBrowColor._Click_Before += _btBrowColor__Click_Before;
                _TeclaF4(NomColsArtDocVenta.Color.ToString(), _btBrowColor);

                _btManteColor._Form = "COLORES";
                _TeclaF5(NomColsArtDocVenta.Color.ToString(), _btManteColor);
            }

            // Groupings (Agrupación, number and units per grouping) and the plain boxes column
            // below are mutually exclusive. With wl_cajas set, wl_torbetro decides which of the two
            // appears.
            if (_lCajas && _lTorbetro)
            {
                using (var CELL_Agrupacion = new ewDataGridViewTextBoxColumn())
                {
                    CELL_Agrupacion.Name = NomColsArtDocVenta.Agrupacion.ToString();
                    CELL_Agrupacion.ValueType = typeof(string);
                    CELL_Agrupacion.HeaderText = "Agrupación";
                    CELL_Agrupacion.MaxInputLength = 10;
                    // Ten characters in measured units, e.g. 70 px with A at 7 px.
                    CELL_Agrupacion.Width = CELL_Agrupacion.MaxInputLength * nAnchoTeclaFuncion;
                    CELL_Agrupacion._NoParar = false;
                    _Grid.Columns.Add(CELL_Agrupacion);

                    _btBrowAgrupacion._Campo_Predet = "CODIGO";
                    _btBrowAgrupacion._Campos = "CODIGO,NOMBRE,UNIDADES,PVP,EAN";
                    _btBrowAgrupacion._Clave = "CODIGO";
                    // Any single quote in the company code is doubled before being embedded in the
                    // filter, so a code A'B yields EMPRESA = 'A''B'.
                    _btBrowAgrupacion._Condicion = "EMPRESA = '" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Replace("'", "''") + "'";
                    _btBrowAgrupacion._DataBase = "TPV";
                    _btBrowAgrupacion._Tabla = "AGRUPERP";
                    _btBrowAgrupacion._Titulo = "Listado de agrupaciones";
                    _btBrowAgrupacion._Titulos_Campos = "Código, Nombre, Unid. Agrup., P.V.P. Uni., EAN";
                    _TeclaF4(NomColsArtDocVenta.Agrupacion.ToString(), _btBrowAgrupacion);
                    _btBrowAgrupacion._Click_Before += _btBrowAgrupacion__Click_Before;

                    // This maintenance button is identified by _NombreManteNet rather than _Form,
                    // and, like the grouping browser, it has a _Click_Before handler attached.
                    _btManteAgrupacion._NombreManteNet = "AGRUPACIONESARTICULO";
                    _TeclaF5(NomColsArtDocVenta.Agrupacion.ToString(), _btManteAgrupacion);
                    _btManteAgrupacion._Click_Before += _btManteAgrupacion__Click_Before;
                }

                // The number of groupings uses the fixed 999,999 mask. Units per grouping, below,
                // uses the quantity mask and is marked _NoParar.
                using (var CELL_CelNumAgrup = new DataGridViewNumericUpDownColumn())
                {
                    CELL_CelNumAgrup.Name = NomColsArtDocVenta.NumAgrup.ToString();
                    CELL_CelNumAgrup.HeaderText = "Nº" + " " + "Agrup.";
                    CELL_CelNumAgrup.Width = nAncho;
                    _Grid.Columns.Add(CELL_CelNumAgrup);
                    // Like every numeric column in this constructor, the column is added to the
                    // grid first and then passed with its mask to NumeriUpDownColProperties.
                    NumeriUpDownColProperties(CELL_CelNumAgrup, oMascUnidCaja);
                }

                using (var CELL_CelUnidAgrup = new DataGridViewNumericUpDownColumn())
                {
                    CELL_CelUnidAgrup.Name = NomColsArtDocVenta.UnidAgrup.ToString();
                    CELL_CelUnidAgrup.HeaderText = "Unid Agrup.";
                    CELL_CelUnidAgrup.Width = nAncho;
                    CELL_CelUnidAgrup._NoParar = true;
                    _Grid.Columns.Add(CELL_CelUnidAgrup);
                    NumeriUpDownColProperties(CELL_CelUnidAgrup, oMascCant);
                }
            }

            if (_lCajas && !_lTorbetro)
            {
                //Añadimos el campo Cajas
                using (var CELL_Cajas = new DataGridViewNumericUpDownColumn())
                {
                    CELL_Cajas.Name = NomColsArtDocVenta.Cajas.ToString();
                    CELL_Cajas.HeaderText = Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas"));
                    CELL_Cajas.Width = nAncho;
                    // _NoParar is the inverse of wl_paracantidad: true in the variable gives false
                    // here, and false gives true. The Peso column below follows the same rule.
                    CELL_Cajas._NoParar = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paracantidad"));
                    _Grid.Columns.Add(CELL_Cajas);
                    NumeriUpDownColProperties(CELL_Cajas, oMascUnidCaja);
                }
            }

            //Peso
            if (_lPeso)
            {
                using (var CELL_Peso = new DataGridViewNumericUpDownColumn())
                {
                    CELL_Peso.Name = NomColsArtDocVenta.Peso.ToString();
                    CELL_Peso.HeaderText = "Peso";
                    CELL_Peso.Width = nAncho;
                    CELL_Peso._NoParar = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paracantidad"));
                    _Grid.Columns.Add(CELL_Peso);
                    NumeriUpDownColProperties(CELL_Peso, oMascPeso);
                }
            }

            // The units column is always built. It carries two conditions: one on the Articulo
            // cell value, and one on the _TipoIva property of the Unidades column with _NotValue
            // set.
            using (var CELL_Unidades = new DataGridViewNumericUpDownColumn())
            {
                CELL_Unidades.Name = NomColsArtDocVenta.Unidades.ToString();
                // The header text comes from the wc_desunidades variable, as the boxes header
                // comes from wc_descajas.
                CELL_Unidades.HeaderText = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades"));
                CELL_Unidades.Width = nAncho;
                _Grid.Columns.Add(CELL_Unidades);
                NumeriUpDownColProperties(CELL_Unidades, oMascCant);

                _classCondicion oCondicion = new _classCondicion();
                oCondicion._Clave = "Empty";
                oCondicion._ObjectName = NomColsArtDocVenta.Articulo.ToString();
                oCondicion._ObjectType = "Cell";
                oCondicion._ObjectParent = _Grid;
                oCondicion._Property = "Value";
                oCondicion._CompareValor = "".PadRight(nLenArticulo, ' ');
                CELL_Unidades._Condicion.Add(oCondicion);

                _classCondicion oCondicion2 = new _classCondicion();
                oCondicion2._Clave = "Empty";
                oCondicion2._ObjectName = NomColsArtDocVenta.Unidades.ToString();
                oCondicion2._ObjectType = "Property";
                oCondicion2._ObjectParent = _Grid;
                oCondicion2._Property = "_TipoIva";
                oCondicion2._CompareValor = "".PadRight(nLenArticulo, ' ');
                oCondicion2._NotValue = true;
                CELL_Unidades._Condicion.Add(oCondicion2);

                if (_lSeries)
                {
                    // The series and lots maintenance button is registered on the Unidades column
                    // rather than on the article column.
                    _TeclaF5(NomColsArtDocVenta.Unidades.ToString(), _btManteSeriesLotes);
                }
            }

            // These two condition objects are built once, and the same instances go to both Precio
            // and PrecioIVA. The first compares the Articulo cell with the padded blank string;
            // the second compares the Unidades cell value with 0, with _NotValue set.
            _classCondicion oCondicionBase = new _classCondicion();
            oCondicionBase._Clave = "Empty";
            oCondicionBase._ObjectName = NomColsArtDocVenta.Articulo.ToString();
            oCondicionBase._ObjectType = "Cell";
            oCondicionBase._ObjectParent = _Grid;
            oCondicionBase._Property = "Value";
            oCondicionBase._CompareValor = "".PadRight(nLenArticulo, ' ');

            _classCondicion oCondicionBase2 = new _classCondicion();
            oCondicionBase2._Clave = "Empty";
            oCondicionBase2._ObjectName = NomColsArtDocVenta.Unidades.ToString();
            oCondicionBase2._ObjectType = "Cell";
            oCondicionBase2._ObjectParent = _Grid;
            oCondicionBase2._Property = "Value";
            oCondicionBase2._CompareValor = 0;
            oCondicionBase2._NotValue = true;

            //Precio
            using (var CELL_Precio = new DataGridViewNumericUpDownColumn())
            {
                CELL_Precio.Name = NomColsArtDocVenta.Precio.ToString();
                CELL_Precio.HeaderText = "Precio";
                CELL_Precio.Width = nAncho;
                _Grid.Columns.Add(CELL_Precio);
                NumeriUpDownColProperties(CELL_Precio, oMascPrecio);
                CELL_Precio._Condicion.Add(oCondicionBase);
                CELL_Precio._Condicion.Add(oCondicionBase2);
            }

            // The currency and VAT variants of price and amount are always added but start hidden;
            // nothing in this constructor makes them visible.
            using (var CELL_PrecioDivisa = new DataGridViewNumericUpDownColumn())
            {
                CELL_PrecioDivisa.Name = NomColsArtDocVenta.PrecioDivisa.ToString();
                CELL_PrecioDivisa.HeaderText = "Precio Div.";
                CELL_PrecioDivisa.Visible = false;
                CELL_PrecioDivisa.Width = nAncho;
                _Grid.Columns.Add(CELL_PrecioDivisa);
                NumeriUpDownColProperties(CELL_PrecioDivisa, oMascPrecio);
            }

            using (var CELL_PrecioIVA = new DataGridViewNumericUpDownColumn())
            {
                CELL_PrecioIVA.Name = NomColsArtDocVenta.PrecioIVA.ToString();
                CELL_PrecioIVA.HeaderText = "Precio IVA";
                CELL_PrecioIVA.Visible = false;
                CELL_PrecioIVA.Width = nAncho;
                CELL_PrecioIVA._Condicion.Add(oCondicionBase);
                CELL_PrecioIVA._Condicion.Add(oCondicionBase2);

                _Grid.Columns.Add(CELL_PrecioIVA);
                NumeriUpDownColProperties(CELL_PrecioIVA, oMascPrecio);
            }

            using (var CELL_PrecioDivisaIVA = new DataGridViewNumericUpDownColumn())
            {
                CELL_PrecioDivisaIVA.Name = NomColsArtDocVenta.PrecioDivisaIVA.ToString();
                CELL_PrecioDivisaIVA.HeaderText = "Precio Div. IVA";
                CELL_PrecioDivisaIVA.Visible = false;
                CELL_PrecioDivisaIVA.Width = nAncho;
                _Grid.Columns.Add(CELL_PrecioDivisaIVA);
                NumeriUpDownColProperties(CELL_PrecioDivisaIVA, oMascPrecio);
            }

            // Discount columns are added cumulatively, one per threshold. nDto 3 gives Dto1, Dto2
            // and Dto3, and 6 or above gives all six. Each uses the percentage mask taken from
            // wc_tpc.
            if (nDto > 0)
            {
                using (var CELL_Dto1 = new DataGridViewNumericUpDownColumn())
                {
                    CELL_Dto1.Name = NomColsArtDocVenta.Dto1.ToString();
                    CELL_Dto1.HeaderText = "Dto. 1";
                    CELL_Dto1.Width = nAncho;
                    _Grid.Columns.Add(CELL_Dto1);
                    NumeriUpDownColProperties(CELL_Dto1, oMascFicha);
                }
            }

            if (nDto > 1)
            {
                using (var CELL_Dto2 = new DataGridViewNumericUpDownColumn())
                {
                    CELL_Dto2.Name = NomColsArtDocVenta.Dto2.ToString();
                    CELL_Dto2.HeaderText = "Dto. 2";
                    CELL_Dto2.Width = nAncho;
                    _Grid.Columns.Add(CELL_Dto2);
                    NumeriUpDownColProperties(CELL_Dto2, oMascFicha);
                }
            }
            if (nDto > 2)
            {
                using (var CELL_Dto3 = new DataGridViewNumericUpDownColumn())
                {
                    CELL_Dto3.Name = NomColsArtDocVenta.Dto3.ToString();
                    CELL_Dto3.HeaderText = "Dto. 3";
                    CELL_Dto3.Width = nAncho;
                    _Grid.Columns.Add(CELL_Dto3);
                    NumeriUpDownColProperties(CELL_Dto3, oMascFicha);
                }
            }
            if (nDto > 3)
            {
                using (var CELL_Dto4 = new DataGridViewNumericUpDownColumn())
                {
                    CELL_Dto4.Name = NomColsArtDocVenta.Dto4.ToString();
                    CELL_Dto4.HeaderText = "Dto. 4";
                    CELL_Dto4.Width = nAncho;
                    _Grid.Columns.Add(CELL_Dto4);
                    NumeriUpDownColProperties(CELL_Dto4, oMascFicha);
                }
            }
            if (nDto > 4)
            {
                using (var CELL_Dto5 = new DataGridViewNumericUpDownColumn())
                {
                    CELL_Dto5.Name = NomColsArtDocVenta.Dto5.ToString();
                    CELL_Dto5.HeaderText = "Dto. 5";
                    CELL_Dto5.Width = nAncho;
                    _Grid.Columns.Add(CELL_Dto5);
                    NumeriUpDownColProperties(CELL_Dto5, oMascFicha);
                }
            }
            if (nDto > 5)
            {
                using (var CELL_Dto6 = new DataGridViewNumericUpDownColumn())
                {
                    CELL_Dto6.Name = NomColsArtDocVenta.Dto6.ToString();
                    CELL_Dto6.HeaderText = "Dto. 6";
                    CELL_Dto6.Width = nAncho;
                    _Grid.Columns.Add(CELL_Dto6);
                    NumeriUpDownColProperties(CELL_Dto6, oMascFicha);
                }
            }

            //Importe
            using (var CELL_Importe = new DataGridViewNumericUpDownColumn())
            {
                // The visible amount column uses the mask taken from the currency's TOTAL field,
                // as do its three hidden variants.
                CELL_Importe.Name = NomColsArtDocVenta.Importe.ToString();
                CELL_Importe.HeaderText = "Importe";
                CELL_Importe.Width = nAncho;
                _Grid.Columns.Add(CELL_Importe);
                NumeriUpDownColProperties(CELL_Importe, oMascImporte);
            }

            using (var CELL_ImporteDivisa = new DataGridViewNumericUpDownColumn())
            {
                CELL_ImporteDivisa.Name = NomColsArtDocVenta.ImporteDivisa.ToString();
                CELL_ImporteDivisa.HeaderText = "Importe Div.";
                CELL_ImporteDivisa.Visible = false;
                CELL_ImporteDivisa.Width = nAncho;
                _Grid.Columns.Add(CELL_ImporteDivisa);
                NumeriUpDownColProperties(CELL_ImporteDivisa, oMascImporte);
            }

            using (var CELL_ImporteIVA = new DataGridViewNumericUpDownColumn())
            {
                CELL_ImporteIVA.Name = NomColsArtDocVenta.ImporteIVA.ToString();
                CELL_ImporteIVA.HeaderText = "Importe IVA";
                CELL_ImporteIVA.Visible = false;
                CELL_ImporteIVA.Width = nAncho;
                _Grid.Columns.Add(CELL_ImporteIVA);
                NumeriUpDownColProperties(CELL_ImporteIVA, oMascImporte);
            }

            using (var CELL_ImporteDivisaIVA = new DataGridViewNumericUpDownColumn())
            {
                CELL_ImporteDivisaIVA.Name = NomColsArtDocVenta.ImporteDivisaIVA.ToString();
                CELL_ImporteDivisaIVA.HeaderText = "Importe Div. IVA";
                CELL_ImporteDivisaIVA.Visible = false;
                CELL_ImporteDivisaIVA.Width = nAncho;
                _Grid.Columns.Add(CELL_ImporteDivisaIVA);
                NumeriUpDownColProperties(CELL_ImporteDivisaIVA, oMascImporte);
            }

            if (_lPuntoVerde)
            {
                using (var CELL_PuntoVerde = new DataGridViewNumericUpDownColumn())
                {
                    CELL_PuntoVerde.Name = NomColsArtDocVenta.PuntoVerde.ToString();
                    // The header text comes from the wc_desimpart variable, and the amount mask is
                    // reused for this column.
                    CELL_PuntoVerde.HeaderText = Convert.ToString(EW_GLOBAL._GetVariable("wc_desimpart"));
                    CELL_PuntoVerde.Width = nAncho;
                    _Grid.Columns.Add(CELL_PuntoVerde);
                    NumeriUpDownColProperties(CELL_PuntoVerde, oMascImporte);
                }
            }

            //Puntos
            if (_lPuntos)
            {
                using (var CELL_Puntos = new DataGridViewNumericUpDownColumn())
                {
                    CELL_Puntos.Name = NomColsArtDocVenta.Puntos.ToString();
                    CELL_Puntos.HeaderText = "Puntos";
                    CELL_Puntos.Width = nAncho;
                    _Grid.Columns.Add(CELL_Puntos);
                    // Points use the quantity mask rather than a money mask.
                    NumeriUpDownColProperties(CELL_Puntos, oMascCant);
                }
            }

            if (_bGuardarVendedorLinea)
            {
                using (var CELL_Vendedor = new ewDataGridViewTextBoxColumn())
                {
                    CELL_Vendedor.Name = NomColsArtDocVenta.Vendedor.ToString();
                    CELL_Vendedor.ValueType = typeof(string);
                    CELL_Vendedor.HeaderText = "Vendedor";
                    CELL_Vendedor.MaxInputLength = nLenVendedor;
                    // With the default 2-character seller code this is 30 px.
                    CELL_Vendedor.Width = nLenVendedor * 15;
                    CELL_Vendedor._NoParar = true;
                    _Grid.Columns.Add(CELL_Vendedor);
                }

                _btBrowVendedor._Campo_Predet = "CODIGO";
                _btBrowVendedor._Campos = "CODIGO,NOMBRE";
                _btBrowVendedor._Clave = "CODIGO";
                _btBrowVendedor._Condicion = "";
                // Unlike the size and colour browsers, the seller browser names a table, VENDEDOR,
                // in the GESTION database.
                _btBrowVendedor._DataBase = "GESTION";
                _btBrowVendedor._Tabla = "VENDEDOR";
                _btBrowVendedor._Titulo = "Listado de vendedores";
                _btBrowVendedor._Titulos_Campos = "Código, Nombre";
                _TeclaF4(NomColsArtDocVenta.Vendedor.ToString(), _btBrowVendedor);
                _btManteVendedor._Form = "VENDEDOR";
                _TeclaF5(NomColsArtDocVenta.Vendedor.ToString(), _btManteVendedor);
            }

            // The served-units column is always present and read-only, and uses the quantity mask.
            DataGridViewNumericUpDownColumn CELL_Servidas = new DataGridViewNumericUpDownColumn();
            CELL_Servidas.Name = NomColsArtDocVenta.Servidas.ToString();
            CELL_Servidas.HeaderText = "Servidas";
            CELL_Servidas.ReadOnly = true;

            _Grid.Columns.Add(CELL_Servidas);
            NumeriUpDownColProperties(CELL_Servidas, oMascCant);

            // The served-boxes column follows wl_cajas. Its header reads groupings or boxes
            // depending on _lTorbetro, matching the entry columns chosen earlier.
            if (_lCajas)
            {
                using (var cajasServidas = new DataGridViewNumericUpDownColumn())
                {
                    cajasServidas.Name = NomColsArtDocVenta.Cajaserv.ToString();
                    if (_lTorbetro)
                    {
                        cajasServidas.HeaderText = "Nº agrupaciones servidas";
                    }
                    else
                    {
                        cajasServidas.HeaderText = "Cajas servidas";
                    }
                    cajasServidas.ReadOnly = true;
                    _Grid.Columns.Add(cajasServidas);
                    NumeriUpDownColProperties(cajasServidas, oMascUnidCaja);
                }
            }

            // This runs after every column has been added, so no header click re-sorts the lines.
            // Any column added later would need the same setting.
            foreach (DataGridViewColumn oCol in _Grid.Columns)
            {
                oCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Prevents a bound data source from adding its own columns next to the ones built
            // above.
            _Grid.AutoGenerateColumns = false;

            //lineasventa
            _oLineasVenta = EstilosLineasVenta._EstilsLiniesVenda();

            //Eventos
            this._Row_Ok += gridArtDocVenta__Row_Ok;
        }
        #endregion
    }
}
