/*
 * Builds the column layout of a grid for purchase-document lines and wires its helper buttons, all
 * inside the constructor. Settings, field lengths and display masks are first read from the global
 * configuration, except when the process is the Visual Studio designer, where the hard-coded
 * defaults stay in place. Those values then decide which columns are added and how wide they are.
 * Columns are added in a fixed order: article, definition, optional size and colour, optional
 * boxes and weight, units, price, discounts, amount, served quantities and optional client data.
 * Some columns get buttons through _TeclaF4 and _TeclaF5, and some get skip conditions that test
 * the Articulo cell against a blank value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.VisualBasic;

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : brinoria.objetos.UserControls.Mantegrid, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {

        #region Botones
        /// <summary>
        /// The buttons are fields so that each instance is both registered on its column and
        /// configured in the constructor. The size and colour browsers also get _Click_Before
        /// handlers there.
        /// </summary>
        private brinoria.botones.btBrowArticulo _btBrowArticulo = new brinoria.botones.btBrowArticulo();
        private brinoria.botones.btBrowser _btBrowTalla = new brinoria.botones.btBrowser();
        private brinoria.botones.btBrowser _btBrowColor = new brinoria.botones.btBrowser();
        private brinoria.botones.btManteArticulos _btManteArticulo = new brinoria.botones.btManteArticulos();
        private brinoria.botones.btMante _btManteTalla = new brinoria.botones.btMante();
        private brinoria.botones.btMante _btManteColor = new brinoria.botones.btMante();
        private brinoria.serie.UserControls.btDocCompraSeries _btManteCompraSeries = new serie.UserControls.btDocCompraSeries();
        private brinoria.botones.btBrowCliente _btBrowCliente = new brinoria.botones.btBrowCliente();
        private brinoria.botones.btManteClientes _btManteClientes = new brinoria.botones.btManteClientes();
        #endregion

        /// <summary>
        /// The "000" default only survives in the designer. At run time the constructor replaces it
        /// with the wc_moneda setting.
        /// </summary>
        private string _cMoneda = "000"; //Es la moneda del documento
        //Inicializacion de variables de global
        private Boolean _lColor = true, _lCajas = true, _lmodunicaja = true, _lPeso = true,
            _lTorbetro = true, _lSeries = true, _lClienteLinea = true;

        private Int32 _nAlto_Filas = 20;
        private Boolean _bAutoResizeColumns = true,
            _bMostrar_Precios = true, _bMostrar_Importes = true, _bMostrar_Dto1 = true,
            _bMostrar_Dto2 = true, _bMostrar_Dto3 = true, _bMostrar_Dto4 = true, _bMostrar_Dto5 = true,
            _bMostrar_Dto6 = true, _bMostrar_Servidas = true, _lMostrar_Cajaserv = true, _lAplicarEstilos = true;

        #region CONSTRUCTORES
        /// <summary>
        /// The order of steps matters. Settings are read first, then columns are added, then the
        /// loop over _Grid.Columns runs, and finally the event is subscribed. Any column added
        /// after that loop would keep its default sort mode.
        /// </summary>
        public gridArtDocCompra()
            : base()
        {
            // This must run first, because the width measurement and every Columns.Add below use
            // this._Grid and its Font.
            InitializeComponent();

            #region DATOS INICIALES
            // The pixel width of one "A" in the grid font is the unit for character-based widths.
            // For example, if "A" measures 7 px, the default 13-character article column becomes
            // 91 px.
            Int32 _Width_Char = TextRenderer.MeasureText("A", this._Grid.Font).Width;
            // All numeric input columns are eight characters wide. With a 7 px character that
            // gives 56 px.
            Int32 _Width_Caja = 8 * _Width_Char;
            // The check compares the process name with "devenv". When it matches, the whole
            // settings block is skipped and the literal defaults below and on the fields are used.
            Boolean _ejecuta_como_designer = Process.GetCurrentProcess().ProcessName == "devenv" ? true : false;

            // These defaults apply only in the designer. With _nDto_Decimales at 2, two discount
            // columns (Dto1 and Dto2) are built.
            Int32 _nDto_Decimales = 2, _Color_Len = 4, _Talla_Len = 2, _Articulo_Len = 13, _Nombre_Len = 50, _Cliente_Len = 8;
            ewbase.Divisa eJawDivisa;
            // Each mask starts with a literal pattern. Outside the designer, its _Mascara_VFP is
            // overwritten from the configuration.
            ewbase.ewMascara _Mascara_Unidades = new ewbase.ewMascara("999,999.99"), _Mascara_Precios = new ewbase.ewMascara("999,999.999"), _Mascara_Importes = new ewbase.ewMascara("9,999,999.99"), _Mascara_Porcentaje = new ewbase.ewMascara("999.99"),
                _Mascara_Peso = new ewbase.ewMascara("999,999.99"), _Mascara_Cajas = new ewbase.ewMascara("999,999");

            // Every assignment in this block overrides a default from above. Any setting added
            // here changes the run-time layout only, not the designer view.
            if (!_ejecuta_como_designer)
            {
                _lPeso = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_peso"));
                // Despite its name, this value is used below as the number of discount columns.
                // The value is compared against thresholds 0 to 5. For example, 3 yields Dto1 to
                // Dto3, any value of 6 or more yields all six, and 0 or a negative value yields
                // none.
                _nDto_Decimales = Convert.ToInt16(global.EW_GLOBAL._GetVariable("wn_cAlbDtos"));
                Boolean _PuntosComerciales = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_puntos"));
                _lDivisa = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_divisacompra"));
                _cMoneda = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda"));
                // This flag decides whether the Definicion column gets the _NoParar flag and the
                // blank-article condition below.
                _bPararEnDefinicion = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_AlbDef"));
                _lColor = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_color"));
                _lCajas = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_cajas"));
                _lmodunicaja = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_modunicaja"));
                _lTorbetro = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_torbetro"));
                _lSeries = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_series"));
                _lClienteLinea = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("WL_LINCOCL"));
                // Price and total masks come from fields of the currency object, not from the mask
                // dictionary used for units, percentage and weight.
                eJawDivisa = global.EW_GLOBAL._Moneda;
                _Mascara_Unidades._Mascara_VFP = Convert.ToString(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
                _Mascara_Porcentaje._Mascara_VFP = Convert.ToString(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
                _Mascara_Precios._Mascara_VFP = Convert.ToString(eJawDivisa._Campo("PREUVENTA"));
                _Mascara_Importes._Mascara_VFP = Convert.ToString(eJawDivisa._Campo("TOTAL"));
                _Mascara_Peso._Mascara_VFP = Convert.ToString(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
                _Color_Len = global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_color);
                _Talla_Len = global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_talla);
                // The article column must fit either an article code or a barcode, so it takes the
                // larger length. For example, lengths 13 and 15 give 15 characters, which is 105
                // px at 7 px per character.
                _Articulo_Len = Math.Max(Convert.ToInt16(global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo)),
                    Convert.ToInt16(global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_barras)));
                _Nombre_Len = global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);
                global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_vendedor);
                _Cliente_Len = global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            }

            #endregion

            #region PROPERTIES BROWSERS
            // This restricts the article browser with the filter TIPO_ART != 2. The string is
            // passed unchanged to the button's _Condicion.
            _btBrowArticulo._Condicion = "TIPO_ART != 2 ";
            #endregion

            #region COLUMNAS
            #region ARTICULO
            using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = NomColsArtDocCompra.Articulo.ToString();
                col.HeaderText = "Artículo";
                col.ValueType = typeof(string);
                col.Width = _Articulo_Len * _Width_Char;
                col._NoMover = true;
                this._Grid.Columns.Add(col);
                // The article column gets the article browser through _TeclaF4 and the article
                // maintenance button through _TeclaF5. Both use the column name as the key.
                this._TeclaF4(NomColsArtDocCompra.Articulo.ToString(), _btBrowArticulo);
                this._TeclaF5(NomColsArtDocCompra.Articulo.ToString(), _btManteArticulo);
            }
            #endregion
            #region DEFINICION
            using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = NomColsArtDocCompra.Definicion.ToString();
                col.ValueType = typeof(string);
                col.HeaderText = "Definición";
                col.MaxInputLength = _Nombre_Len;
                col.Width = 100;
                // When the setting does not ask to stop on the definition, the column is marked
                // _NoParar. It also gets an "Empty" condition that compares the Articulo cell
                // Value with a run of _Articulo_Len spaces, for example 13 spaces. The Mantegrid
                // base evaluates that condition.
                if (!_bPararEnDefinicion)
                {
                    col._NoParar = true;
                    var _condicion = new objetos.UserControls.Mantegrid._classCondicion();
                    _condicion._Clave = "Empty";
                    _condicion._ObjectName = NomColsArtDocCompra.Articulo.ToString();
                    _condicion._ObjectType = "Cell";
                    _condicion._ObjectParent = this._Grid;
                    _condicion._Property = "Value";
                    _condicion._CompareValor = new string(' ', _Articulo_Len);
                    col._Condicion.Add(_condicion);
                }
                this._Grid.Columns.Add(col);
            }
            #endregion
            #region COLOR Y TALLA
            // The size and colour columns are added together and only when wl_color is on. Their
            // widths use a fixed 15 px per character rather than the measured font width, so a
            // size length of 2 gives 30 px.
            if (_lColor)
            {
                ewDataGridViewTextBoxColumn colTalla = new ewDataGridViewTextBoxColumn();
                colTalla.Name = NomColsArtDocCompra.Talla.ToString();
                colTalla.ValueType = typeof(string);
                colTalla.HeaderText = "Talla";
                colTalla.MaxInputLength = _Talla_Len;
                colTalla.Width = _Talla_Len * 15;
                this._Grid.Columns.Add(colTalla);
                // Both browsers get an empty _Tabla and a new empty DataTable as
                // _DatatablePersonalizado. The rows they show therefore depend on the
                // _Click_Before handler wired to each of them.
                this._btBrowTalla._Campo_Predet = "CODIGO";
                this._btBrowTalla._Campos = "CODIGO,NOMBRE";
                this._btBrowTalla._Clave = "CODIGO";
                this._btBrowTalla._Condicion = "";
                this._btBrowTalla._DataBase = "";
                this._btBrowTalla._Tabla = "";
                this._btBrowTalla._Titulo = "Listado de tallas";
                this._btBrowTalla._Titulos_Campos = "Código, Nombre";
                this._btBrowTalla._DatatablePersonalizado = new DataTable();
                this._btBrowTalla._Click_Before += new botones.btBrowser._Click_Before_Handler(_btBrowTalla__Click_Before);
                this._TeclaF4(NomColsArtDocCompra.Talla.ToString(), _btBrowTalla);
                // The size column's maintenance button is registered under the form name "TALLAS".
                // The colour column uses "COLORES".
                this._btManteTalla._Form = "TALLAS";
                this._TeclaF5(NomColsArtDocCompra.Talla.ToString(), _btManteTalla);

                ewDataGridViewTextBoxColumn colColor = new ewDataGridViewTextBoxColumn();
                colColor.Name = NomColsArtDocCompra.Color.ToString();
                colColor.ValueType = typeof(string);
                colColor.HeaderText = "Color";
                colColor.MaxInputLength = _Color_Len;
                colColor.Width = _Color_Len * 15;
                this._Grid.Columns.Add(colColor);
                this._btBrowColor._Campo_Predet = "CODIGO";
                this._btBrowColor._Campos = "CODIGO,NOMBRE";
                this._btBrowColor._Clave = "CODIGO";
                this._btBrowColor._Condicion = "";
                this._btBrowColor._DataBase = "";
                this._btBrowColor._Tabla = "";
                this._btBrowColor._Titulo = "Listado de colores";
                this._btBrowColor._Titulos_Campos = "Código, Nombre";
                this._btBrowColor._DatatablePersonalizado = new DataTable();
                this._btBrowColor._Click_Before += new botones.btBrowser._Click_Before_Handler(_btBrowColor__Click_Before);
                this._TeclaF4(NomColsArtDocCompra.Color.ToString(), _btBrowColor);
                this._btManteColor._Form = "COLORES";
                this._TeclaF5(NomColsArtDocCompra.Color.ToString(), _btManteColor);
            }
            #endregion
            #region CAJAS (Cuando no es herramienta)
            // The boxes input column needs boxes turned on and wl_torbetro turned off. The
            // served-boxes column further down tests _lCajas alone, so with wl_torbetro on, only
            // Cajaserv appears.
            if (_lCajas && !_lTorbetro)
            {
                using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    col.Name = gridArtDocCompra.NomColsArtDocCompra.Cajas.ToString();
                    // The header text comes from the wc_descajas setting rather than a literal
                    // string. This line runs even in the designer, because it sits outside the
                    // settings block.
                    col.HeaderText = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_descajas"));
                    col.Width = _Width_Caja;
                    // _NoParar is the negation of wl_paracantidad, so the column is flagged
                    // _NoParar exactly when that setting is false. The weight column repeats the
                    // same rule.
                    col._NoParar = !Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_paracantidad"));
                    this._Grid.Columns.Add(col);
                    this.NumeriUpDownColProperties(col, _Mascara_Cajas);
                }
            }
            #endregion
            #region PESO
            // The weight column depends only on wl_peso. Its designer default is true.
            if (_lPeso)
            {
                using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    col.Name = NomColsArtDocCompra.Peso.ToString();
                    col.HeaderText = "Peso";
                    col.Width = _Width_Caja;
                    col._NoParar = !Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_paracantidad"));
                    this._Grid.Columns.Add(col);
                    this.NumeriUpDownColProperties(col, _Mascara_Peso);
                }
            }
            #endregion
            #region UNIDADES
            // The units column is always added, whatever the settings. Its header comes from
            // wc_desunidades.
            using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                col.Name = NomColsArtDocCompra.Unidades.ToString();
                col.HeaderText = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_desunidades"));
                col.Width = _Width_Caja;
                this._Grid.Columns.Add(col);
                this.NumeriUpDownColProperties(col, _Mascara_Unidades);
                // The first condition is the same blank-article test used on Definicion, comparing
                // the Articulo cell Value with _Articulo_Len spaces.
                objetos.UserControls.Mantegrid._classCondicion _condicion1 = new objetos.UserControls.Mantegrid._classCondicion();
                _condicion1._Clave = "Empty";
                _condicion1._ObjectName = NomColsArtDocCompra.Articulo.ToString();
                _condicion1._ObjectType = "Cell";
                _condicion1._ObjectParent = this._Grid;
                _condicion1._Property = "Value";
                _condicion1._CompareValor = new string(' ', _Articulo_Len);
                col._Condicion.Add(_condicion1);
                // The second condition is of type "Property". It reads _TipoIva and compares it
                // with the same run of spaces. _NotValue is set, which inverts the comparison
                // compared with the first condition.
                objetos.UserControls.Mantegrid._classCondicion _condicion2 = new objetos.UserControls.Mantegrid._classCondicion();
                _condicion2._Clave = "Empty";
                _condicion2._ObjectName = NomColsArtDocCompra.Unidades.ToString();
                _condicion2._ObjectType = "Property";
                _condicion2._ObjectParent = this._Grid;
                _condicion2._Property = "_TipoIva";
                _condicion2._CompareValor = new string(' ', _Articulo_Len);
                _condicion2._NotValue = true;
                col._Condicion.Add(_condicion2);
                // When series are enabled, _TeclaF5 on the units column is bound to the
                // purchase-series button instead of leaving it without one.
                if (_lSeries)
                {
                    this._TeclaF5(NomColsArtDocCompra.Unidades.ToString(), _btManteCompraSeries);
                }
            }
            #endregion
            #region PRECIO
            // The two conditions are built outside the using block so they can be added to the
            // Precio column: a blank Articulo cell, and a Unidades cell Value compared with the
            // number 0 with _NotValue set. Unlike the other checks, Unidades compares against an
            // integer, not a string of spaces.
            var Empty = new objetos.UserControls.Mantegrid._classCondicion();
            Empty._Clave = "Empty";
            Empty._ObjectName = NomColsArtDocCompra.Articulo.ToString();
            Empty._ObjectType = "Cell";
            Empty._ObjectParent = this._Grid;
            Empty._Property = "Value";
            Empty._CompareValor = new string(' ', _Articulo_Len);
            var Unidades = new objetos.UserControls.Mantegrid._classCondicion();
            Unidades._Clave = "Empty";
            Unidades._ObjectName = NomColsArtDocCompra.Unidades.ToString();
            Unidades._ObjectType = "Cell";
            Unidades._ObjectParent = this._Grid;
            Unidades._Property = "Value";
            Unidades._CompareValor = 0;
            Unidades._NotValue = true;
            using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                col.Name = NomColsArtDocCompra.Precio.ToString();
                col.HeaderText = "Precio";
                col.Width = _Width_Caja;
                this._Grid.Columns.Add(col);
                this.NumeriUpDownColProperties(col, _Mascara_Precios);
                col._Condicion.Add(Empty);
                col._Condicion.Add(Unidades);
            }
            // The currency price column is added hidden. It shares the price mask with Precio and
            // has no conditions.
            using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                col.Name = NomColsArtDocCompra.PrecioDivisa.ToString();
                col.HeaderText = "Precio Div.";
                col.Visible = false;
                col.Width = _Width_Caja;
                this._Grid.Columns.Add(col);
                this.NumeriUpDownColProperties(col, _Mascara_Precios);
            }
            #endregion
            #region DESCUENTOS
            // The six discount blocks are independent ifs with rising thresholds, so the count
            // from wn_cAlbDtos adds Dto1 through DtoN in order. All of them use the percentage
            // mask.
            if (_nDto_Decimales > 0)
            {
                using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    col.Name = NomColsArtDocCompra.Dto1.ToString();
                    col.HeaderText = "Dto. 1";
                    col.Width = _Width_Caja;
                    this._Grid.Columns.Add(col);
                    this.NumeriUpDownColProperties(col, _Mascara_Porcentaje);
                }
            }
            if (_nDto_Decimales > 1)
            {
                using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    col.Name = NomColsArtDocCompra.Dto2.ToString();
                    col.HeaderText = "Dto. 2";
                    col.Width = _Width_Caja;
                    this._Grid.Columns.Add(col);
                    this.NumeriUpDownColProperties(col, _Mascara_Porcentaje);
                }
            }
            if (_nDto_Decimales > 2)
            {
                using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    col.Name = NomColsArtDocCompra.Dto3.ToString();
                    col.HeaderText = "Dto. 3";
                    col.Width = _Width_Caja;
                    this._Grid.Columns.Add(col);
                    this.NumeriUpDownColProperties(col, _Mascara_Porcentaje);
                }
            }
            if (_nDto_Decimales > 3)
            {
                using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    col.Name = NomColsArtDocCompra.Dto4.ToString();
                    col.HeaderText = "Dto. 4";
                    col.Width = _Width_Caja;
                    this._Grid.Columns.Add(col);
                    this.NumeriUpDownColProperties(col, _Mascara_Porcentaje);
                }
            }
            if (_nDto_Decimales > 4)
            {
                using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    col.Name = NomColsArtDocCompra.Dto5.ToString();
                    col.HeaderText = "Dto. 5";
                    col.Width = _Width_Caja;
                    this._Grid.Columns.Add(col);
                    this.NumeriUpDownColProperties(col, _Mascara_Porcentaje);
                }
            }
            if (_nDto_Decimales > 5)
            {
                using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    col.Name = NomColsArtDocCompra.Dto6.ToString();
                    col.HeaderText = "Dto. 6";
                    col.Width = _Width_Caja;
                    this._Grid.Columns.Add(col);
                    this.NumeriUpDownColProperties(col, _Mascara_Porcentaje);
                }
            }
            #endregion
            #region IMPORTE
            // Importe uses the totals mask from the currency object. The following ImporteDivisa
            // column is the same but starts hidden.
            using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                col.Name = NomColsArtDocCompra.Importe.ToString();
                col.HeaderText = "Importe";
                col.Width = _Width_Caja;
                this._Grid.Columns.Add(col);
                this.NumeriUpDownColProperties(col, _Mascara_Importes);
            }
            using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                col.Name = NomColsArtDocCompra.ImporteDivisa.ToString();
                col.HeaderText = "Importe Div.";
                col.Visible = false;
                col.Width = _Width_Caja;
                this._Grid.Columns.Add(col);
                this.NumeriUpDownColProperties(col, _Mascara_Importes);
            }
            #endregion
            #region UNIDADES SERVIDAS
            // The served-units column is always added and read-only. No width is set, so it keeps
            // the column's default.
            objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn colUnidadesServ = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            colUnidadesServ.Name = NomColsArtDocCompra.Servidas.ToString();
            colUnidadesServ.HeaderText = "Servidas";
            colUnidadesServ.ReadOnly = true;
            this._Grid.Columns.Add(colUnidadesServ);
            this.NumeriUpDownColProperties(colUnidadesServ, _Mascara_Unidades);
            #endregion
            #region CAJAS SERVIDAS
            // Served boxes are read-only and use the whole-number boxes mask. This column depends
            // only on _lCajas.
            if (_lCajas)
            {
                using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn col = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    col.Name = NomColsArtDocCompra.Cajaserv.ToString();
                    col.HeaderText = "Cajas servidas";
                    col.ReadOnly = true;
                    this._Grid.Columns.Add(col);
                    this.NumeriUpDownColProperties(col, _Mascara_Cajas);
                }
            }
            #endregion
            #region CLIENTE
            // The client columns appear only when WL_LINCOCL is on. The client code column is
            // editable and has browse and maintenance buttons. Its width is _Cliente_Len times 15
            // px, so 8 digits give 120 px.
            if (_lClienteLinea)
            {
                ewDataGridViewTextBoxColumn colCliente = new ewDataGridViewTextBoxColumn();
                colCliente.Name = NomColsArtDocCompra.Cliente.ToString();
                colCliente.ValueType = typeof(string);
                colCliente.HeaderText = "Cliente";
                colCliente.MaxInputLength = _Cliente_Len;
                colCliente.Width = _Cliente_Len * 15;
                this._Grid.Columns.Add(colCliente);
                this._TeclaF4(NomColsArtDocCompra.Cliente.ToString(), _btBrowCliente);
                this._TeclaF5(NomColsArtDocCompra.Cliente.ToString(), _btManteClientes);

                // The client name column is read-only and 100 px wide. Its maximum input length
                // reuses the article-name length _Nombre_Len.
                ewDataGridViewTextBoxColumn colNombreCliente = new ewDataGridViewTextBoxColumn();
                colNombreCliente.Name = NomColsArtDocCompra.Nombre_Cliente.ToString();
                colNombreCliente.ValueType = typeof(string);
                colNombreCliente.HeaderText = "Nombre cliente";
                colNombreCliente.MaxInputLength = _Nombre_Len;
                colNombreCliente.Width = 100;
                colNombreCliente.ReadOnly = true;
                this._Grid.Columns.Add(colNombreCliente);

                // The sales delivery note column is read-only, hidden, limited to 12 characters
                // and 180 px wide.
                ewDataGridViewTextBoxColumn colAlbVenta = new ewDataGridViewTextBoxColumn();
                colAlbVenta.Name = NomColsArtDocCompra.AlbaranVenta.ToString();
                colAlbVenta.ValueType = typeof(string);
                colAlbVenta.HeaderText = "Albarán venta";
                colAlbVenta.MaxInputLength = 12;
                colAlbVenta.Width = 12 * 15;
                colAlbVenta.ReadOnly = true;
                colAlbVenta.Visible = false;
                this._Grid.Columns.Add(colAlbVenta);
            }
            #endregion
            #endregion
            #region DEMÁS PROPIEDADES
            // This loop must stay after every Columns.Add. That way all columns, including the
            // conditional ones, are set to NotSortable.
            foreach (DataGridViewColumn col in this._Grid.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // With AutoGenerateColumns off, binding a data source does not add columns beyond
            // those built above.
            this._Grid.AutoGenerateColumns = false;
            // The line styles come from EstilosLineasCompra._EstilsLiniesVenda and are stored in
            // _oLineasCompra.
            this._oLineasCompra = EstilosLineasCompra._EstilsLiniesVenda();
            #endregion
            #region Eventos
            // The handler is subscribed last, after every column exists. It is added once per
            // instance, because it lives in the constructor.
            this._Row_Ok += new objetos.UserControls.Mantegrid._Row_Ok_Handler(gridArtDocCompra__Row_Ok);
            #endregion
        }
        #endregion
    }
}
