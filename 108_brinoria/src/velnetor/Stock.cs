using brinoria;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace velnetor
{
    public partial class Stock : brinoria.interficies.IStock
    {
        #region Propiedades publicas
        /// <summary>
        /// Extensiones del stock
        /// </summary>
        public Dictionary<string, brinoria.interficies.IStockExtension> _Addons { get; } = new Dictionary<string, brinoria.interficies.IStockExtension>();

        /// <summary>
        /// Fecha del stock
        /// </summary>
        public DateTime? _Fecha = null;
        /// <summary>
        /// This is only readable through _HoraConsulta. In the code shown, it is assigned only when
        /// _Clonar copies it from another instance.
        /// </summary>
        private DateTime? _tHoraConsulta;
        /// <summary>
        /// Hora de la consulta. Es la hora a la que se calcula el stock(si no se aplica corte si no la actual).
        /// </summary>
        public DateTime? _HoraConsulta { get { return _tHoraConsulta; } }

        /// <summary>
        /// This defaults to false, so pending material requests are left out unless a caller turns
        /// this on.
        /// </summary>
        private bool _bSumarSolicitudMaterialPendiente;
        /// <summary>
        /// Se tiene en cuenta la solicitud de material pendiente para el cálculo de la previsión. Por defecto no se summa para los cálculos, porque de momento
        /// ninguna opción de la aplicación hace uso de este dato para validar. Esta propiedad no está definida en la interfície por qué no todas las aplicaciones podrán usarla.
        /// </summary>
        public bool _SumarSolicitudMaterialPendiente { get { return _bSumarSolicitudMaterialPendiente; } set { _bSumarSolicitudMaterialPendiente = value; } }

        /// <summary>
        /// Empresa de stock
        /// </summary>
        public string _Emp_Stock { get { return _pwc_Emp_Stock; } }
        #endregion

        #region Propiedades internas

        /// <summary>
        /// These flags take their values from global variables in the constructor. The false given
        /// here is overwritten there, except for _pwl_Modif_Produc_Consumir.
        /// </summary>
        private bool _pwl_Normal = false;
        private bool _pwl_AlmCom = false;
        private string _pwc_Almacen;
        private bool _pwl_Color = false;
        /// <summary>
        /// Integracion con producción habilitada
        /// </summary>
        public bool _pwl_ewProduc = false;
        private bool _pwl_ProTran = false;
        private bool _pwl_Modif_Produc_Stock_Detalle = false;
        /// <summary>
        /// This is forced to false in the constructor regardless of any global variable, and it is
        /// not read from one.
        /// </summary>
        private bool _pwl_Modif_Produc_Consumir = false;
        private bool _pwl_Escan_Produc = false;
        private bool _pwl_OptmStock = false;

        private bool _pwl_UtilizarPrevistas = false;
        /// <summary>
        /// These are read once in the constructor and kept as text, so later changes to the global
        /// period do not reach an existing instance.
        /// </summary>
        protected string _pwd_PeriodoIni;
        protected string _pwd_PeriodoFin;
        /// <summary>
        /// This is exposed read-only through _Emp_Stock. It is set in the constructor and copied by
        /// _Clonar.
        /// </summary>
        protected string _pwc_Emp_Stock;

        protected string _pwc_Any;

        private bool? llTieneModelos;
        /// <summary>
        /// A null backing field means the value is not known, and every read then calls
        /// TieneModelos(). Once the backing field holds a value it is returned directly. _Clonar
        /// copies that field so the clone does not have to ask again.
        /// </summary>
        private bool _lTieneModelos { get { return llTieneModelos ?? TieneModelos(); } }
        #endregion

        #region Variables internas
        /// <summary>
        /// These lengths are read from the global field-length dictionary each time an instance is
        /// created, before the constructor body runs. Convert.ToInt16 throws OverflowException for
        /// a length above 32767 and FormatException for text that is not a number. A failure here
        /// aborts construction of the whole object.
        /// </summary>
        private short _pwn_Articulo = Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo));
        private short _pwn_Talla = Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla));
        private short _pwn_Color = Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color));
        private short _pwn_Almacen = Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_almacen));
        private short _pwn_Familias = Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_familias));
        private short _pwn_SubFamilia = Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_subfamilia));
        private short _pwn_Marcas = Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_marcas));
        /// <summary>
        /// Convert.ToBoolean returns false for a null variable. A non-boolean string such as "1"
        /// throws FormatException instead.
        /// </summary>
        private bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
        /// <summary>
        /// This explicit cast throws InvalidCastException if wo_lotesconfig holds another type, and
        /// NullReferenceException if it is null. Either one aborts construction.
        /// </summary>
        private bool _lLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        /// <summary>
        /// Each instance owns its own average-price calculator. _Clonar gives the clone
        /// PreusMitjos._Clonar() rather than this same object.
        /// </summary>
        private CalculoPreciosMedios PreusMitjos = new CalculoPreciosMedios();
        #endregion

        #region Filtros
        /// <summary>
        /// Empresa
        /// </summary>
        public string _Empresa = "";

        /// <summary>
        /// Almacen mínimo
        /// </summary>
        public string _Almacen_Min = "";
        /// <summary>
        /// Almacen máximo
        /// </summary>
        public string _Almacen_Max = "";
        /// <summary>
        /// Lista de almacenes
        /// </summary>
        public List<string> _Almacen_Lista = new List<string>();
        /// <summary>
        /// Each public filter has a private field of the same name without the leading underscore.
        /// They are separate fields, so setting the public one does not change the private one.
        /// _Clonar copies only the public ones.
        /// </summary>
        private List<string> Almacen_Lista = new List<string>();
        private string Almacen_Min = "";
        private string Almacen_Max = "";

        /// <summary>
        /// Artículo mínimo
        /// </summary>
        public string _Articulo_Min = "";
        /// <summary>
        /// Artículo máximo
        /// </summary>
        public string _Articulo_Max = "";
        /// <summary>
        /// Lista de artículos
        /// </summary>
        public List<string> _Articulo_Lista = new List<string>();
        /// <summary>
        /// Separate private field. Setting _Articulo_Lista, _Articulo_Min or _Articulo_Max does not
        /// change it.
        /// </summary>
        private List<string> Articulo_Lista = new List<string>();
        private string Articulo_Min = "";
        private string Articulo_Max = "";

        /// <summary>
        /// Color mínimo
        /// </summary>
        public string _Color_Min = "";
        /// <summary>
        /// Color máximo
        /// </summary>
        public string _Color_Max = "";
        /// <summary>
        /// There is no colour list, only a range.
        /// </summary>
        private string Color_Min = "";
        private string Color_Max = "";

        /// <summary>
        /// Talla mínima
        /// </summary>
        public string _Talla_Min = "";
        /// <summary>
        /// Talla máxima
        /// </summary>
        public string _Talla_Max = "";
        /// <summary>
        /// There is no size list, only a range.
        /// </summary>
        private string Talla_Min = "";
        private string Talla_Max = "";

        /// <summary>
        /// Familia mínima
        /// </summary>
        public string _Familia_Min = "";
        /// <summary>
        /// Familia máxima
        /// </summary>
        public string _Familia_Max = "";
        private string Familia_Min = "";
        private string Familia_Max = "";
        /// <summary>
        /// Lista de familias
        /// </summary>
        public List<string> _Familia_Lista = new List<string>();
        private List<string> Familia_Lista = new List<string>();

        /// <summary>
        /// Subfamilia mínima
        /// </summary>
        public string _Subfamilia_Min = "";
        /// <summary>
        /// Subfamilia máxima
        /// </summary>
        public string _Subfamilia_Max = "";
        private string Subfamilia_Min = "";
        private string Subfamilia_Max = "";
        /// <summary>
        /// Lista de subfamilias
        /// </summary>
        public List<string> _Subfamilia_Lista = new List<string>();
        private List<string> Subfamilia_Lista = new List<string>();

        /// <summary>
        /// Marca mínima
        /// </summary>
        public string _Marca_Min = "";
        /// <summary>
        /// Marca máxima
        /// </summary>
        public string _Marca_Max = "";
        private string Marca_Min = "";
        private string Marca_Max = "";
        /// <summary>
        /// Lista de marcas
        /// </summary>
        public List<string> _Marca_Lista = new List<string>();
        private List<string> Marca_Lista = new List<string>();

        /// <summary>
        /// IncluirNegativos
        /// </summary>
        public bool _IncluirNegativos = true;
        /// <summary>
        /// This private field is separate from _IncluirNegativos. Assigning the public field does
        /// not change it.
        /// </summary>
        private bool _lIncluirNegativos;

        /// <summary>
        /// CalcularCostes
        /// </summary>
        public bool _CalcularCostes = true;

        /// <summary>
        /// Condición configurada
        /// </summary>
        public string _Condicion_Configurada = "";

        #endregion

        /// <summary>
        /// Tipo de cálculo
        /// </summary>
        public TipoCalculo _TipoCalculo;
        /// <summary>
        /// Separate from the public _TipoCalculo, which is what the constructor sets and the
        /// getters read.
        /// </summary>
        private TipoCalculo _eTipoCalcul;

        /// <summary>
        /// Tipo de valoración
        /// </summary>
        public TipoValoracion _TipoValoracion;
        /// <summary>
        /// Separate from the public _TipoValoracion. _Clonar copies only the public one.
        /// </summary>
        private TipoValoracion _eTipoValoracion;

        /// <summary>
        /// Datos del stock
        /// </summary>
        public DataTable _dtDetallStock = new DataTable();

        /// <summary>
        /// These internal caches hold the raw rows that Agrupar groups on demand. _dtStaticStock
        /// holds the movement columns (INICIAL, ENTRADAS, SALIDAS, FINAL and the rest). Each of the
        /// others holds a single TOTAL figure for one source. They start empty and are replaced or
        /// filled by the refresh.
        /// </summary>
        internal DataTable _dtStaticStock = new DataTable();
        internal DataTable _dtStaticPedVenta = new DataTable();
        internal DataTable _dtStaticPedCompra = new DataTable();
        internal DataTable _dtStaticPendentProduccio = new DataTable();
        internal DataTable _dtStaticEnProduccio = new DataTable();
        internal DataTable _dtStaticPendentTransformacion = new DataTable();
        internal DataTable _dtStaticPrevistoTransformacion = new DataTable();
        internal DataTable _dtStaticEnTransformacion = new DataTable();
        internal DataTable _dtStaticPendentServir = new DataTable();

        #region Constructores y destructores
        /// <summary>
        /// Constructor de la clase Stock
        /// </summary>
        public Stock()
        {
            // This sets a process-wide flag, not a field of this instance, so every construction
            // of a Stock turns messages off for any other code reading
            // EW_GLOBAL._lMostrarMensajes. _Clonar builds its copy through this constructor, so
            // cloning sets it again.
            EW_GLOBAL._lMostrarMensajes = false;
            _pwl_Normal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
            _pwl_AlmCom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_almcom"));
            _pwc_Almacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
            _pwd_PeriodoIni = Convert.ToString(EW_GLOBAL._GetVariable("wd_periodoini"));
            _pwd_PeriodoFin = Convert.ToString(EW_GLOBAL._GetVariable("wd_periodofin"));
            _pwc_Any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            _pwl_Color = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            _pwl_ProTran = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
            _pwl_ewProduc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ewproduc"));
            _pwl_Modif_Produc_Stock_Detalle = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modif_produc_stock_detalle"));
            _pwl_Escan_Produc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escan_produc"));
            _pwl_OptmStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_OptmStock"));
            _pwc_Emp_Stock = Convert.ToString(EW_GLOBAL._GetVariable("wc_empstock"));
            _pwl_UtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));

            // This is set explicitly, even though the field already defaults to false, so the flag
            // never follows any global setting.
            _pwl_Modif_Produc_Consumir = false;
            // The calculation type follows the wl_OptmStock setting. It matters beyond this
            // constructor: _Regularizaciones reads the REGULARIZA column under Stocks2 and
            // REGULARIZAUNI otherwise. A caller who changes _TipoCalculo after construction
            // therefore also changes which column that method reads.
            if (_pwl_OptmStock)
                _TipoCalculo = TipoCalculo.Stocks2;
            else
                _TipoCalculo = TipoCalculo.Stocks;
            //carga de addons
            _Addons_Cargar();
        }

        /// <summary>
        /// Clona la clase
        /// </summary>
        /// <returns></returns>
        public virtual brinoria.interficies.IStock _Clonar()
        {
            // The clone is built with new Stock(), so the constructor runs first: it rereads every
            // global variable, sets the messages flag, and loads the addons. The initializer below
            // then overwrites the fields it names. Fields it does not name keep the constructor or
            // declaration values, not the values of this instance. These include _Addons,
            // _SumarSolicitudMaterialPendiente, _pwl_UtilizarPrevistas and _pwc_Any.
            return new Stock()
            {
                _Almacen_Max = _Almacen_Max,
                _Almacen_Min = _Almacen_Min,
                _Almacen_Lista = _Almacen_Lista?.ToList(),
                _Articulo_Max = _Articulo_Max,
                _Articulo_Min = _Articulo_Min,
                _Articulo_Lista = _Articulo_Lista?.ToList(),
                _Color_Max = _Color_Max,
                _Color_Min = _Color_Min,
                _dtDetallStock = _dtDetallStock.Copy(),
                _dtStaticEnProduccio = _dtStaticEnProduccio.Copy(),
                _dtStaticPedCompra = _dtStaticPedCompra.Copy(),
                _dtStaticPedVenta = _dtStaticPedVenta.Copy(),
                _dtStaticPendentProduccio = _dtStaticPendentProduccio.Copy(),
                _dtStaticStock = _dtStaticStock.Copy(),
                _dtStaticPendentServir = _dtStaticPendentServir.Copy(),
                _dtStaticEnTransformacion = _dtStaticEnTransformacion.Copy(),
                _dtStaticPendentTransformacion = _dtStaticPendentTransformacion.Copy(),
                _dtStaticPrevistoTransformacion = _dtStaticPrevistoTransformacion.Copy(),
                _Empresa = _Empresa,
                _Familia_Max = _Familia_Max,
                _Familia_Min = _Familia_Min,
                _Familia_Lista = _Familia_Lista?.ToList(),
                _Fecha = _Fecha,
                _Marca_Max = _Marca_Max,
                _Marca_Min = _Marca_Min,
                _Marca_Lista = _Marca_Lista?.ToList(),
                _pwc_Almacen = _pwc_Almacen,
                _pwc_Emp_Stock = _pwc_Emp_Stock,
                _pwd_PeriodoFin = _pwd_PeriodoFin,
                _pwd_PeriodoIni = _pwd_PeriodoIni,
                _pwl_AlmCom = _pwl_AlmCom,
                _pwl_Color = _pwl_Color,
                _pwl_Escan_Produc = _pwl_Escan_Produc,
                _pwl_ewProduc = _pwl_ewProduc,
                _pwl_Modif_Produc_Stock_Detalle = _pwl_Modif_Produc_Stock_Detalle,
                _pwl_Normal = _pwl_Normal,
                _pwl_OptmStock = _pwl_OptmStock,
                _pwl_ProTran = _pwl_ProTran,
                _pwn_Almacen = _pwn_Almacen,
                _pwn_Articulo = _pwn_Articulo,
                _pwn_Color = _pwn_Color,
                _pwn_Familias = _pwn_Familias,
                _pwn_Marcas = _pwn_Marcas,
                _pwn_SubFamilia = _pwn_SubFamilia,
                _pwn_Talla = _pwn_Talla,
                _Subfamilia_Max = _Subfamilia_Max,
                _Subfamilia_Min = _Subfamilia_Min,
                _Subfamilia_Lista = _Subfamilia_Lista?.ToList(),
                _Talla_Max = _Talla_Max,
                _Talla_Min = _Talla_Min,
                _tHoraConsulta = _tHoraConsulta,
                _TipoCalculo = _TipoCalculo,
                _TipoValoracion = _TipoValoracion,
                _IncluirNegativos = _IncluirNegativos,
                _CalcularCostes = _CalcularCostes,
                _Condicion_Configurada = _Condicion_Configurada,
                PreusMitjos = PreusMitjos._Clonar(),
                llTieneModelos = llTieneModelos
            };
        }
        #endregion

        #region Metodos publicos
        /// <summary>
        /// Stock inicial
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Inicial(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            // Every public getter refreshes before reading, because the cached tables are only
            // filled by _RefrescarStock. Reading a _dtStatic table before the refresh returns the
            // empty table created at declaration. Keep the refresh as the first step in any new
            // getter.
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "INICIAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Entradas master de ventas
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Entradas(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            // Receipts are read from the ENTRADAS column of the same cached table that the other
            // movement getters read.
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "ENTRADAS", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Entradas por traspaso
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Entradas_Traspasadas(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            // Transfer receipts and transfer issues are separate columns, TRASP_ENT and TRASP_SAL,
            // and are not netted here.
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "TRASP_ENT", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Salidas master de compras
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Salidas(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "SALIDAS", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Salidas por traspaso
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Salidas_Traspasadas(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "TRASP_SAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Regularizaciones de albaranes
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Albaranes_Regularizacion(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "ALBAREGU", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Regularizaciones propiamente dichas
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Regularizaciones(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            // The column depends on the calculation type, because the two types fill
            // regularizations into different columns of _dtStaticStock. Adding a new TipoCalculo
            // value sends it down the REGULARIZAUNI branch.
            if (this._TipoCalculo == TipoCalculo.Stocks2)
                return Agrupar(this._dtStaticStock, "REGULARIZA", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
            else
                return Agrupar(this._dtStaticStock, "REGULARIZAUNI", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Regularizaciones propiamente dichas
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Regularizaciones_Compra(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            // Purchase regularizations have their own column, REGULARIZACOMPRA, and it does not
            // depend on the calculation type.
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "REGULARIZACOMPRA", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Montajes/Desmontajes
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Montajes(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "MONTAJES", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Series
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Series(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            // Series use their own grouped table rather than _dtStaticStock. That table must
            // expose a FINAL column for Agrupar to read.
            DataTable tmpStockFinal = _GetDatosSeriesAgrupado();
            return Agrupar(tmpStockFinal, "FINAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Depositos de compras
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Depositos_Compras(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "DEPCOM", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Depositos de ventas
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Depositos_Ventas(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "DEPOSITO", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Devoluciones de proveedores
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Devoluciones_Prov(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(this._dtStaticStock, "DEVOLPRO", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Pedidos de venta
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Pedidos_Venta(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            // Orders, production and transformation caches are each a separate table with one
            // TOTAL column. They are read from their own table, not from _dtStaticStock.
            return Agrupar(this._dtStaticPedVenta, "TOTAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Pedidos de compra
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Pedidos_Compra(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(this._dtStaticPedCompra, "TOTAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Entrada de producción
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Entrada_Prod(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(_dtStaticStock, "ENTRADA_PROD", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Salida de producción
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Salida_Prod(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(_dtStaticStock, "SALIDA_PROD", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Salida de transformación
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Salida_Trans(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(_dtStaticStock, "SALIDA_TRANS", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Entrada de transformación
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Entrada_Trans(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(_dtStaticStock, "ENTRADA_TRANS", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Pendientes de Producción
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Pendent_Produccio(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            // Pending and in-production quantities come from two different caches. Each is grouped
            // on its own, and they are not summed here.
            return Agrupar(_dtStaticPendentProduccio, "TOTAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// En producción
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _En_Produccio(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(_dtStaticEnProduccio, "TOTAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Pendientes transformacion
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Pendent_Transformacion(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            // Pending, planned and in-progress transformation quantities are three separate
            // caches. Each one is exposed by its own getter.
            return Agrupar(_dtStaticPendentTransformacion, "TOTAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Previsto transformacion
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Previsto_Transformacion(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(_dtStaticPrevistoTransformacion, "TOTAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// En transformacion
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _En_Transformacion(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            return Agrupar(_dtStaticEnTransformacion, "TOTAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Unidades disponibles
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <param name="tcAlmacen">Aquello disponible en este almacen</param>
        /// <returns></returns>
        public DataTable _Disponible(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false, string tcAlmacen = "")
        {
            _RefrescarStock(false);
            // The new DataTable is replaced on the next line. Only the table returned by
            // CalcularDisponible reaches Agrupar.
            DataTable tmpStock = new DataTable();
            // The available figure is calculated on every call and is not cached. tcAlmacen is
            // passed through unchanged, and the default empty string is what the calculation
            // receives when no warehouse is given.
            tmpStock = CalcularDisponible(tcAlmacen);
            return Agrupar(tmpStock, "TOTAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Virtual
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <param name="tcAlmacen">Aquello virtual en este almacen</param>
        /// <returns></returns>
        public DataTable _Virtual(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false, string tcAlmacen = "")
        {
            _RefrescarStock(false);
            // As in _Disponible, this empty table is overwritten before use.
            DataTable tmpStock = new DataTable();
            // Virtual stock is built on top of available stock. CalcularVirtual must receive the
            // table CalcularDisponible returns, so these two steps cannot be swapped or skipped.
            tmpStock = CalcularDisponible(tcAlmacen);
            tmpStock = CalcularVirtual(tmpStock);
            return Agrupar(tmpStock, "TOTAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }

        /// <summary>
        /// Pendiente de servir
        /// </summary>
        public DataTable _PendienteServir()
        {
            _RefrescarStock(false);
            // This returns the cached table itself, not a copy. A caller that edits, clears or
            // disposes it changes what later calls on this instance see, until a refresh replaces
            // it.
            return _dtStaticPendentServir;
        }

        /// <summary>
        /// Existencias (Stock final)
        /// </summary>
        /// <param name="tlDetallAlamcen">True: desglose por almacén. False: agrupado por almacén</param>
        /// <param name="tlDetallArticulo">True: desglose por artículo. False: agrupado por artículo</param>
        /// <param name="tlDetallTalla">True: desglose por talla. False: agrupado por talla</param>
        /// <param name="tlDetallColor">True: desglose por color. False: agrupado por color</param>
        /// <returns></returns>
        public DataTable _Existencias(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false)
        {
            _RefrescarStock(false);
            // Closing stock is the FINAL column of _dtStaticStock. It is the only figure here that
            // reflects the balance, rather than a single kind of movement.
            return Agrupar(_dtStaticStock, "FINAL", tlDetallAlamcen, tlDetallArticulo, tlDetallTalla, tlDetallColor, false);
        }
        #endregion
    }
}
