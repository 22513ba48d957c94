/*
 * Holds the shared core of a fiscal book. The concrete class name sets the book's kind and folder,
 * and the class lazily builds the book's columns, tables, rows and cached lookup tables and sends
 * grid clicks to the right navigation handler. _Load delegates to _DatosLoad. _Save gathers the
 * SQL that _DatosSave writes for each modified row, runs it in batches and, for LibroEmitidas,
 * passes the IVAREPER and IVA_EXEN updates on for prior-year revision. Many collections and IVA
 * lists are created or filled on first read, so the order of property access decides when data is
 * fetched.
 */
using brinoria.ewbase.Clases;
using brinoria.objetos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.DataAccess.Clases;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using CallaBex.S50.Modelos.Interficies;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace CallaBex.S50.Modelos
{
    public partial class LibroBase : ILibro, IDisposable
    {
        public const string TERRITORIO_CANARIAS = "CA";

        #region Propiedades

        //Nombre de la clase del libro (por defecto se calcula con el nombre de la clase)
        private string _cLibro;
        /// <summary>
        /// Derived once from the runtime type: the name is upper-cased and every "LIBRO" is
        /// removed, so a class named LibroEmitidas yields "EMITIDAS". The result is cached in
        /// _cLibro.
        /// </summary>
        public string _Libro
        {
            get
            {
                if (_cLibro == null)
                {
                    _cLibro = this.GetType().Name.ToUpper().Replace("LIBRO", "");
                }
                return _cLibro;
            }
        }

        private TipoLibros? _eTipoLibro;
        /// <summary>
        /// The kind of book is found by substring tests on _Libro, in a fixed order where the first
        /// match wins. "METALICO" is tested before "COBROS", so a name holding both maps to
        /// LibroCobrosEnMetalico. If nothing matches, the value stays null and the tests run again
        /// on every read.
        /// </summary>
        public TipoLibros? _TipoLibro
        {
            get
            {
                // The cache only holds a value once one of the substrings has matched.
                if (!_eTipoLibro.HasValue)
                {
                    if (_Libro.Contains("EMITIDAS"))
                    {
                        _eTipoLibro = TipoLibros.LibroEmitidas;
                    }
                    else if (_Libro.Contains("RECIBIDAS"))
                    {
                        _eTipoLibro = TipoLibros.LibroRecibidas;
                    }
                    else if (_Libro.Contains("INTRACOM"))
                    {
                        _eTipoLibro = TipoLibros.LibroDetOperIntracomunitarias;
                    }
                    else if (_Libro.Contains("METALICO"))
                    {
                        _eTipoLibro = TipoLibros.LibroCobrosEnMetalico;
                    }
                    else if (_Libro.Contains("COBROS"))
                    {
                        _eTipoLibro = TipoLibros.LibroCobrosRECC;
                    }
                    else if (_Libro.Contains("PAGOS"))
                    {
                        _eTipoLibro = TipoLibros.LibroPagosRECC;
                    }
                    else if (_Libro.Contains("BIENES"))
                    {
                        _eTipoLibro = TipoLibros.LibroBienesInversion;
                    }
                    else if (_Libro.Contains("SEGURO"))
                    {
                        _eTipoLibro = TipoLibros.LibroSeguros;
                    }
                    else if (_Libro.Contains("ARRENDAMIENTOS"))
                    {
                        _eTipoLibro = TipoLibros.LibroArrendamientosLocalNegocio;
                    }
                }
                return _eTipoLibro;
            }
        }

        //Nombre de la carpeta del libro (por defecto se calcula con el nombre de la clase)
        private string _cCarpetaLibroSII;
        /// <summary>
        /// The folder name is chosen by substring tests in a different order from _TipoLibro. Here
        /// "COBROS" is tested before "METALICO", so a name holding both goes to the "COBROS"
        /// folder. Names matching none of the listed words, such as those with SEGURO or
        /// ARRENDAMIENTOS, use _Libro itself as the folder.
        /// </summary>
        public string _CarpetaLibroSII
        {
            get
            {
                if (_cCarpetaLibroSII == null)
                {
                    string lcCarpeta = _Libro;
                    if (_Libro.Contains("EMITIDAS"))
                    {
                        lcCarpeta = "EMITIDAS";
                    }
                    else if (_Libro.Contains("RECIBIDAS"))
                    {
                        lcCarpeta = "RECIBIDAS";
                    }
                    else if (_Libro.Contains("INTRACOM"))
                    {
                        lcCarpeta = "INTRACOM";
                    }
                    else if (_Libro.Contains("COBROS"))
                    {
                        lcCarpeta = "COBROS";
                    }
                    else if (_Libro.Contains("PAGOS"))
                    {
                        lcCarpeta = "PAGOS";
                    }
                    else if (_Libro.Contains("METALICO"))
                    {
                        lcCarpeta = "METALICO";
                    }
                    else if (_Libro.Contains("BIENES"))
                    {
                        lcCarpeta = "BIENES";
                    }
                    // Unlike _TipoLibro, a value is always cached here, including the fallback, so
                    // the tests run only once.
                    _cCarpetaLibroSII = lcCarpeta;
                }
                return _cCarpetaLibroSII;
            }
        }

        //Periodo de trabajo
        private DateTime _ldPeriodoIni = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
        /// <summary>
        /// Both period bounds are read from global variables in field initializers, so they are
        /// fixed when the object is built, before the constructor body runs. Convert.ToDateTime
        /// throws if a stored value cannot be parsed as a date.
        /// </summary>
        private DateTime _ldPeriodoFin = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin"));

        //Titulo del libro
        private string _cTitulo = "Sin título";
        public string _Titulo { get { return _cTitulo; } set { _cTitulo = value; } }

        //Codigo territorio modelo 
        private string _cTerritorioGeneracion = "";
        public string _TerritorioGeneracion { get { return _cTerritorioGeneracion; } set { _cTerritorioGeneracion = value; } }

        //Lista de descripciones que van encima del libro
        private List<ILibroDescripcionFila> _lstDescripciones;
        /// <summary>
        /// The descriptions, columns, tables, history tables, buttons and rows below are all
        /// created empty on first read, so callers never get null and can add to them directly.
        /// </summary>
        public List<ILibroDescripcionFila> _Descripciones
        {
            get
            {
                if (_lstDescripciones == null)
                {
                    _lstDescripciones = new List<ILibroDescripcionFila>();
                }
                return _lstDescripciones;
            }
        }

        //Lista de columnas del libro
        protected List<ILibroColumnaDef> _lstColumnas;
        public List<ILibroColumnaDef> _Columnas
        {
            get
            {
                if (_lstColumnas == null)
                {
                    _lstColumnas = new List<ILibroColumnaDef>();
                }
                return _lstColumnas;
            }
        }

        protected List<ILibroColumnaDef> _lstColumnasSeguras;
        /// <summary>
        /// The backing list is assigned before _DefinicionColumnasSegurasLibro runs. That method
        /// can then add to it through this property without the null check firing again and
        /// recursing.
        /// </summary>
        public List<ILibroColumnaDef> _ColumnasSeguras
        {
            get
            {
                if (_lstColumnasSeguras == null)
                {
                    _lstColumnasSeguras = new List<ILibroColumnaDef>();
                    _DefinicionColumnasSegurasLibro();
                }
                return _lstColumnasSeguras;
            }
        }

        protected List<ILibroTabla> _lstTablas;
        public List<ILibroTabla> _Tablas
        {
            get
            {
                if (_lstTablas == null)
                {
                    _lstTablas = new List<ILibroTabla>();
                }
                return _lstTablas;
            }
        }

        protected List<ILibroTabla> _lstTablasHistorial;
        /// <summary>
        /// _GetHistorial reads the backing field _lstTablasHistorial, not this property. History is
        /// only fetched once something has filled the list.
        /// </summary>
        public List<ILibroTabla> _TablasHistorial
        {
            get
            {
                if (_lstTablasHistorial == null)
                {
                    _lstTablasHistorial = new List<ILibroTabla>();
                }
                return _lstTablasHistorial;
            }
        }

        protected List<ILibroBoton> _lstBotones;
        public List<ILibroBoton> _Botones
        {
            get
            {
                if (_lstBotones == null)
                {
                    _lstBotones = new List<ILibroBoton>();
                }
                return _lstBotones;
            }
        }

        //Lista de filas del libro
        protected BindingList<ILibroFila> _lstFilas;
        /// <summary>
        /// This is virtual, so a derived book can supply its own row list. _Save reads rows through
        /// this property and casts each one to IDatosIVA.
        /// </summary>
        public virtual BindingList<ILibroFila> _Filas
        {
            get
            {
                if (_lstFilas == null)
                {
                    _lstFilas = new BindingList<ILibroFila>();
                }
                return _lstFilas;
            }
        }

        //Indica el tipo de presentacion del libro (Trimestral, mensual, anual, Semestral)
        private TipoPresentacionLibro _ePresentacionLibro = TipoPresentacionLibro.Trimestral;
        public TipoPresentacionLibro _PresentacionLibro { get { return _ePresentacionLibro; } set { _ePresentacionLibro = value; } }

        private eEntornosModelos? _eEntorno;
        /// <summary>
        /// Each read calls _EntornoLibro again; nothing here caches the result.
        /// </summary>
        public eEntornosModelos _Entorno
        {
            get
            {
                return _EntornoLibro();
            }
        }

        //Capitulo del libro
        private string _cCapitulo = "Sin capítulo";
        public string _Capitulo { get { return _cCapitulo; } set { _cCapitulo = value; } }

        //Subcapitulo del libro
        private string _cSubcapitulo = "Sin subcapítulo";
        public string _Subcapitulo { get { return _cSubcapitulo; } set { _cSubcapitulo = value; } }

        //Operación del libro
        private string _cOperacion = "Sin operación";
        public string _Operacion { get { return _cOperacion; } set { _cOperacion = value; } }

        //Versión de la especificación
        private string _cVersion = "1.0";
        /// <summary>
        /// This is virtual so a book can report its own specification version instead of the "1.0"
        /// default.
        /// </summary>
        public virtual string _Version { get { return _cVersion; } }

        //Mensaje de error
        protected string _cMensaje_Error = string.Empty;
        /// <summary>
        /// _Validate and _Save set this message when they fail. Nothing in this class clears it, so
        /// it keeps the last failure until it is overwritten.
        /// </summary>
        public string _Mensaje_Error { get { return _cMensaje_Error; } }

        //Ejercicio fiscal en proceso
        private string _cEjercicio = string.Empty;

        //Acceso a datos del libro
        private ILibroBaseDA _libroBaseDA;

        //Modelo Fiscal vinculado al libro
        protected IModeloFiscalLibros _oModeloFiscalLibros;
        public IModeloFiscalLibros _ModeloFiscalLibros { get { return _oModeloFiscalLibros; } }

        //Mensajes
        private IMensaje _oMensaje;
        public IMensaje _Mensaje { get { return _oMensaje; } set { _oMensaje = value; } }

        //Clave de operación SII
        private brinoria.contabilidad.TipoOperacionEmitidasSII _oTipoOperSII = new brinoria.contabilidad.TipoOperacionEmitidasSII();

        /// <summary>
        /// Set when the rows are built by a book that breaks the data down by partida.
        /// </summary>
        protected internal bool _lParti;//la creación de los datos se lo pasa el libro desglose por partida

        /// <summary>
        /// Holds the article codes that were left unselected when the book was generated.
        /// </summary>
        protected internal List<string> _lstNoSeleccionados;//para guardar los art que no se han seleccionado al generar el libro
        #endregion

        #region Propiedades para el control de los filtros de datos de fila

        /// <summary>
        /// Raised by code outside this class; nothing shown here invokes it.
        /// </summary>
        public event EventHandler<EventoArgs> _AddFilaExtended;
        /// <summary>
        /// Indica si es un modelo del SII
        /// </summary>
        private bool _lEsModeloSII => _oModeloFiscalLibros._Pantalla == "SII";

        //Maximo para envíos
        protected internal int _MaximoEnvio { get; } = 10000;

        //Para los datos de IVA repercutido
        private List<IDatosIVA> _lstIVARepercutido;
        /// <summary>
        /// Each IVA list here expects its _Add method to assign the backing field. If that method
        /// leaves the field null, every later read calls it again instead of caching an empty
        /// result.
        /// </summary>
        protected List<IDatosIVA> _IVARepercutido
        {
            get
            {
                if (_lstIVARepercutido == null)
                {
                    _AddIVARepercutido();
                }
                return _lstIVARepercutido;
            }
        }

        //Para los datos de IVA exento
        private List<IDatosIVA> _lstIVAExento;
        protected List<IDatosIVA> _IVAExento
        {
            get
            {
                if (_lstIVAExento == null)
                {
                    _AddIVAExento();
                }
                return _lstIVAExento;
            }
        }

        //Para los datos de IVA Soportado
        private List<IDatosIVA> _lstIVASoportado;
        protected List<IDatosIVA> _IVASoportado
        {
            get
            {
                if (_lstIVASoportado == null)
                {
                    // The doubled semicolon is an empty statement and has no effect.
                    _AddIVASoportado(); ;
                }
                return _lstIVASoportado;
            }
        }

        //Para los datos de EOS
        private List<IDatosIVA> _lstEOS;
        protected List<IDatosIVA> _EOS
        {
            get
            {
                if (_lstEOS == null)
                {
                    _AddEOS();
                }
                return _lstEOS;
            }
        }

        //Para los datos de Bajas EOS
        private List<IDatosIVA> _lstBajasEOS;
        protected List<IDatosIVA> _BajasEOS
        {
            get
            {
                if (_lstBajasEOS == null)
                {
                    _AddBajasEOS();
                }
                return _lstBajasEOS;
            }
        }


        //Para los datos de cobros recc
        private List<IDatosIVA> _lstCobrosRECC;
        protected List<IDatosIVA> _CobrosRECC
        {
            get
            {
                if (_lstCobrosRECC == null)
                {
                    _AddCobrosRECC();
                }
                return _lstCobrosRECC;
            }
        }

        //Para los datos de pagos recc
        private List<IDatosIVA> _lstPagosRECC;
        protected List<IDatosIVA> _PagosRECC
        {
            get
            {
                if (_lstPagosRECC == null)
                {
                    _AddPagosRECC();
                }
                return _lstPagosRECC;
            }
        }
        //para cobros en metalico
        private List<IDatosIVA> _lstCobrosMetalico;
        protected List<IDatosIVA> _CobrosEnMetalico
        {
            get
            {
                if (_lstCobrosMetalico == null)
                {
                    _AddCobrosEnMetalico();
                }
                return _lstCobrosMetalico;
            }
        }

        private List<IDatosIVA> _lstBajasIvaRepercutido;
        protected List<IDatosIVA> _BajasIVARepercutido
        {
            get
            {
                if (_lstBajasIvaRepercutido == null)
                {
                    _AddBajasIVARepercutido();
                }
                return _lstBajasIvaRepercutido;
            }
        }

        private List<IDatosIVA> _lstBajasIvaSoportado;
        protected List<IDatosIVA> _BajasIVASoportado
        {
            get
            {
                if (_lstBajasIvaSoportado == null)
                {
                    _AddBajasIVASoportado();
                }
                return _lstBajasIvaSoportado;
            }
        }


        private List<IDatosIVA> _lstBajasIvaExento;
        protected List<IDatosIVA> _BajasIVAExento
        {
            get
            {
                if (_lstBajasIvaExento == null)
                {
                    _AddBajasIVAExento();
                }
                return _lstBajasIvaExento;
            }
        }

        //Para los datos de bienes de inversión
        private List<IDatosIVA> _lstBienesInversion;
        protected List<IDatosIVA> _BienesInversion
        {
            get
            {
                if (_lstBienesInversion == null)
                {
                    _AddBienesInversion();
                }
                return _lstBienesInversion;
            }
        }
        //Para los datos de operaciones intracomunitarias
        private List<IDatosIVA> _lstDetOperIntracomunitarias;
        protected List<IDatosIVA> _DetOperIntracomunitarias
        {
            get
            {
                if (_lstDetOperIntracomunitarias == null)
                {
                    _AddDetOperIntracomunitarias();
                }
                return _lstDetOperIntracomunitarias;
            }
        }

        private DataTable dtModTipo;
        /// <summary>
        /// Loaded once from the data-access layer and then handed to CapturarDatosTestingDataTable
        /// under the key "dtModTipo". It is virtual, so a derived book can supply its own table.
        /// </summary>
        protected virtual DataTable _dtModTipo
        {
            get
            {
                if (dtModTipo == null)
                {
                    dtModTipo = _libroBaseDA._Obtener_dtModTipo();
                    CapturarDatosTestingDataTable("dtModTipo", dtModTipo);
                }
                return dtModTipo;
            }
        }

        private DataTable dtAuto;
        /// <summary>
        /// Fetched once from _libroBaseDA and reused; _CodAutorizaciones builds its lookup from
        /// this table.
        /// </summary>
        protected virtual DataTable _dtAutorizaciones
        {
            get
            {
                if (dtAuto == null)
                {
                    dtAuto = _libroBaseDA._Obtener_dtAutorizaciones();
                }
                return dtAuto;
            }
        }

        private Dictionary<string, string> _dicCodAuto;
        /// <summary>
        /// Maps each trimmed authorization code to itself, with an extra empty-string entry added
        /// first. When the table is null or has no rows, the dictionary stays empty with no blank
        /// entry. Dictionary.Add throws on a duplicate key, so two rows that trim to the same code,
        /// or a row whose code trims to "", would throw here.
        /// </summary>
        protected Dictionary<string, string> _CodAutorizaciones
        {
            get
            {
                if (_dicCodAuto == null)
                {
                    _dicCodAuto = new Dictionary<string, string>();

                    if (_dtAutorizaciones != null && _dtAutorizaciones.Rows.Count > 0)
                    {
                        // The blank entry is only added when at least one authorization row
                        // exists.
                        _dicCodAuto.Add("", "");

                        foreach (DataRow loAuto in _dtAutorizaciones.Rows)
                        {
                            _dicCodAuto.Add(Convert.ToString(loAuto["codigo"]).Trim(), Convert.ToString(loAuto["codigo"]).Trim());
                        }
                    }
                }
                return _dicCodAuto;
            }
        }
        protected internal int _nAnchoNif = 20;
        protected internal int _nAnchoNombre = 40;
        protected internal int _nAnchoNombre2 = 100;

        private List<string> loTipoIvasExcluidos;
        /// <summary>
        /// Built once from the fiscal model's operation types tagged "EXCLUI" or "DOI". The model
        /// must be a ModeloFiscalLibrosBase, otherwise the cast throws.
        /// </summary>
        public List<string> _TipoIvasExcluidos
        {
            get
            {
                if (loTipoIvasExcluidos == null)
                {
                    loTipoIvasExcluidos = _oModeloFiscalLibros._GetTiposIvaOperacion(((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._TiposModelo, new List<string>() { "EXCLUI", "DOI" }, "");
                    // When either the first or second territory has code 5, the types for
                    // _TiposModeloCanarias are appended to the same list. Duplicates are not
                    // removed.
                    if (_oModeloFiscalLibros._Territorio?._Codigo == 5 || _oModeloFiscalLibros._Territorio2?._Codigo == 5)
                    {
                        var loTipoAll = _oModeloFiscalLibros?._GetTiposIvaOperacion(_oModeloFiscalLibros._TiposModeloCanarias, new List<string>() { "EXCLUI", "DOI" }, "");
                        loTipoIvasExcluidos.AddRange(loTipoAll);
                        
                    }
                }
                return loTipoIvasExcluidos;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Without a fiscal model, _oModeloFiscalLibros stays null. Members that read it, such as
        /// _lEsModeloSII and _TipoIvasExcluidos, then fail.
        /// </summary>
        public LibroBase()
        {
            _ConfiguracionLibro();
        }

        public LibroBase(IModeloFiscalLibros toModeloFiscalLibros)
        {
            _oModeloFiscalLibros = toModeloFiscalLibros;
            // The model is stored before _ConfiguracionLibro runs, so configuration code can
            // already read it.
            _ConfiguracionLibro();
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Sends a grid click to the matching navigation handler; a null row is ignored.
        /// Personalizado goes to the protected OnClick hook with the clicked key.
        /// DatosCertificacion and any value not listed here do nothing.
        /// </summary>
        public virtual void _OnClick(NavegacionModelos teNavegacion, ILibroFila toLibroFila, string tcKey)
        {
            if (toLibroFila == null)
            {
                return;
            }

            switch (teNavegacion)
            {
                case NavegacionModelos.Asiento:
                    OnClickNavegarAsiento(toLibroFila);
                    break;

                case NavegacionModelos.FacturaVenta:
                    OnClickNavegarFacturaVenta(toLibroFila);
                    break;

                case NavegacionModelos.FacturaCompra:
                    OnClickNavegarFacturaCompra(toLibroFila);
                    break;

                case NavegacionModelos.Factura:
                    OnClickNavegarFactura(toLibroFila);
                    break;

                case NavegacionModelos.Cliente:
                    OnClickNavegarCliente(toLibroFila);
                    break;

                case NavegacionModelos.Cuenta:
                    OnClickNavegarCuenta(toLibroFila);
                    break;

                case NavegacionModelos.Proveedor:
                    OnClickNavegarProveedor(toLibroFila);
                    break;

                case NavegacionModelos.AlbaranesPendientesFacturar:
                    OnClickNavegarAlbaranesPendientacturar(toLibroFila);
                    break;

                case NavegacionModelos.CamposAdicionales:
                    OnClickNavegarCamposAdicionales(toLibroFila);
                    break;

                case NavegacionModelos.Rectificativa:
                    OnClickNavegarDatosFacturaRectificativa(toLibroFila);
                    break;

                case NavegacionModelos.PartidaInventario:
                    OnClickNavegarPartidaInventario(toLibroFila);
                    break;

                case NavegacionModelos.DatosAdicionalesFra:
                    OnClickNavegarDatosAdicionalesFactura(toLibroFila);
                    break;

                case NavegacionModelos.Personalizado:
                    OnClick(toLibroFila, tcKey);
                    break;

                case NavegacionModelos.Historial:
                    OnClickNavegarHistorial(toLibroFila);
                    break;

                case NavegacionModelos.SedeElectronica:
                    OnClickNavegarSedeElectronica(toLibroFila);
                    break;

                case NavegacionModelos.DatosContado:
                    OnClickNavegarDatosContado(toLibroFila);
                    break;

                case NavegacionModelos.AplicarRegistroPrevio:
                    OnClickAplicarRegistroPrevio(toLibroFila);
                    break;

                case NavegacionModelos.ReiniciarEstado:
                    OnClickReiniciarEstado(toLibroFila);
                    break;

                case NavegacionModelos.DatosCertificacion:
                    break;
            }
        }

        /// <summary>
        /// This is the extension point for custom buttons and does nothing by default. tcKey
        /// identifies which custom action was clicked.
        /// </summary>
        protected virtual void OnClick(ILibroFila toLibroFila, string tcKey)
        {
        }

        public virtual void _OnChange(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
        }

        public virtual void _OnCellValueChangedCopiarValores(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
        }

        /// <summary>
        /// Rejects edits in two ordered checks, and the second runs only if the first passed. A row
        /// whose next submission is Baja cannot be edited in any column except Seleccion. The
        /// exemption-cause column is blocked when ValidateCausaOperacionSujeta reports more than
        /// one cause. When a check fails, the reason goes into _cMensaje_Error.
        /// </summary>
        public virtual bool _Validate(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
            bool llOk = true;
            if (toLibroFila != null && toColumn._Propiedad != CamposModelos.Seleccion && toLibroFila._ProximoEnvio == TipoEnvioModelos.Baja)
            {
                llOk = false;
                _cMensaje_Error = "No se puede modificar. El registro esta marcado como baja.";
            }

            if (llOk && toLibroFila != null && toColumn._Propiedad == CamposModelos.CausaOperacionSujeta && ValidateCausaOperacionSujeta(toLibroFila))
            {
                llOk = false;
                _cMensaje_Error = "Para modificar la Causa de operación no sujeta exenta debes hacerlo desde el botón de la columna Campos porque hay definida más de una causa de exención.";
            }

            return llOk;
        }
        #endregion

        #region Métodos públicos

        /// <summary>
        /// The rows are captured for testing after _DatosLoad, whether or not the load succeeded;
        /// the load's own result is returned unchanged.
        /// </summary>
        public bool _Load()
        {
            bool llOk = _DatosLoad();
            CapturarDatosTestingFilasLibro();
            return llOk;
        }

        [ExcludeFromCodeCoverage]
        public bool _Save()
        {

            // Every row must implement IDatosIVA, because the filter casts each one. A row that
            // does not would throw InvalidCastException.
            List<ILibroFila> lstModificados = _Filas?.Where(f => ((IDatosIVA)f)._Modified).ToList();

            // With no modified rows, _Save reports success and runs no SQL.
            if (lstModificados == null || lstModificados.Count == 0)
            {
                return true;
            }

            bool llOk = true;
            int n = 0;

            StringBuilder SQL = new StringBuilder();

            // Statements build up in one StringBuilder and run once the counter reaches 100.
            // Because n starts at 0 and is only reset after a flush, each full batch holds 101
            // rows. For example, 250 modified rows run as 101, 101 and then 48 in the final call.
            foreach (IDatosIVA loLinea in lstModificados)
            {
                _DatosSave(loLinea, ref SQL);

                if (n == 100)
                {
                    // Once a batch fails, llOk short-circuits any later execution, and the loop
                    // stops right after clearing the builder.
                    llOk = llOk && EjecutarConsulta(SQL);

                    if (llOk && this is LibroEmitidas)
                    {
                        // This runs before SQL.Clear, so the IVAREPER and IVA_EXEN updates are
                        // pulled from the batch that was just executed.
                        updatarIvareperExenEjerAnt(SQL);
                    }

                    SQL.Clear();
                    n = 0;
                    if (!llOk)
                    {
                        break;
                    }
                }
                else
                {
                    n++;
                }
            }

            // Runs whatever is left after the last full batch.
            llOk = llOk && EjecutarConsulta(SQL);
            if (!llOk)
            {
                _cMensaje_Error = "Error en la actualización de la información del libro.";
            }
            else
            {
                // Modified flags are cleared only when every batch succeeded. After a failure, all
                // rows stay marked as modified, including those in batches that already ran.
                _Filas?.Where(f => ((IDatosIVA)f)._Modified).ToList().ForEach(f => ((IDatosIVA)f)._Modified = false);

                if (this is LibroEmitidas)
                {
                    // Handles the last partial batch, whose SQL was not cleared after running.
                    updatarIvareperExenEjerAnt(SQL);
                }
            }

            return llOk;
        }

        /// <summary>
        /// Parses the generated SQL text for UPDATE statements on IVAREPER and then on IVA_EXEN.
        /// Each statement's SET and WHERE clauses are handed to
        /// CONTABILIDAD._RevisarActualizRegIvaEjerAnterior under "GESTION", one call per statement
        /// found.
        /// </summary>
        private void updatarIvareperExenEjerAnt(StringBuilder tcSave)
        {
            string lcSqlUpdate = tcSave.ToString();
            string lcSetUpdIvaReper = string.Empty;
            string lcWhereUpdIvaReper = string.Empty;

            List<SqlUpdateExtractor.UpdateStatementResult> loListUpdatesIvaReper = SqlUpdateExtractor.ExtractUpdateStatements(lcSqlUpdate, "IVAREPER");

            for (int i = 0; i < loListUpdatesIvaReper.Count; i++)
            {
                lcSetUpdIvaReper = loListUpdatesIvaReper[i].SetClause;
                lcWhereUpdIvaReper = loListUpdatesIvaReper[i].WhereClause;

                brinoria.contabilidad.CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVAREPER", lcSetUpdIvaReper, lcWhereUpdIvaReper, null, "");
            }

            List<SqlUpdateExtractor.UpdateStatementResult> loListUpdatesIvaExen = SqlUpdateExtractor.ExtractUpdateStatements(lcSqlUpdate, "IVA_EXEN");
            for (int i = 0; i < loListUpdatesIvaExen.Count; i++)
            {
                lcSetUpdIvaReper = loListUpdatesIvaExen[i].SetClause;
                lcWhereUpdIvaReper = loListUpdatesIvaExen[i].WhereClause;

                brinoria.contabilidad.CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVA_EXEN", lcSetUpdIvaReper, lcWhereUpdIvaReper, null, "");
            }
        }

        /// <summary>
        /// Returns an empty DataTable when no history tables are defined or none are filled.
        /// Otherwise the data layer queries them for the given row, and the result must contain the
        /// factura, fecha, tipoenvio, estado, tipoenvdesc and estadodesc columns used below.
        /// </summary>
        public virtual DataTable _GetHistorial(IDatosIVA toFila)
        {
            DataTable dt = new DataTable();

            if (_lstTablasHistorial != null && _lstTablasHistorial.Count > 0)
            {
                dt = _libroBaseDA._Obtener_dtGetHistorial(_lstTablasHistorial, toFila);

                if (dt != null && dt.Rows.Count > 0)
                {
                    // The descending sort on fecha only sets the order in which rows are
                    // converted. The DataTable's own row order is left as the query returned it.
                    dt.AsEnumerable().OrderByDescending(l => l.Field<DateTime>("fecha")).ToList().ForEach(l =>
                    {
                        _ConvertirEnumerablesHistorial(l);
                    });

                    dt.Columns["factura"].Caption = "Factura";
                    dt.Columns["fecha"].Caption = "Fecha";
                    dt.Columns["tipoenvdesc"].Caption = "Tipo envío";
                    dt.Columns["estadodesc"].Caption = "Estado";
                    // The numeric code columns are dropped after their text descriptions have been
                    // filled in, so only readable values reach the caller.
                    dt.Columns.Remove("tipoenvio");
                    dt.Columns.Remove("estado");
                }
            }

            return dt;
        }

        /// <summary>
        /// Turns the stored numbers into enum descriptions: a tipoenvio of 2, for example, becomes
        /// the description of (TipoEnvioModelos)2. Convert.ToInt16 throws on a DBNull or on a value
        /// outside the Int16 range.
        /// </summary>
        public virtual void _ConvertirEnumerablesHistorial(DataRow toLin)
        {
            toLin["tipoenvdesc"] = ((TipoEnvioModelos)Convert.ToInt16(toLin["tipoenvio"])).__GetDescription();
            toLin["estadodesc"] = ((EstadoAEATModelos)Convert.ToInt16(toLin["estado"])).__GetDescription();
        }

        bool disposedValue = false;

        #endregion
    }
}
