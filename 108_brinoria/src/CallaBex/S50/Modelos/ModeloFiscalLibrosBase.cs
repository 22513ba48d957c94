using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CallaBex.S50.Modelos.Clases;
using CallaBex.SII.Domain.Entities.BienesInversion.Consulta;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase : Interficies.IModeloFiscalLibros, IDisposable
    {
        #region Campos
        private Dictionary<InformacionModelos, Interficies.IDatosAddCampos> dicPersonalizacionDatos;

        public string _Modelo { get => _cModelo; set => _cModelo = value; }
        private string _cModelo = string.Empty;

        public string _Pantalla { get => _cPantalla; set => _cPantalla = value; }
        private string _cNombre = string.Empty;

        public string _Nombre { get => _cNombre; set => _cNombre = value; }
        private string _cPantalla = string.Empty;

        public List<Interficies.ILibro> _Libros
        {
            get
            {
                if (_lstLibros == null)
                {
                    _lstLibros = new List<Interficies.ILibro>();
                }
                return _lstLibros;
            }

            set
            {
                // The new list created here is always replaced by value, so assigning null leaves
                // the field null until the getter rebuilds it.
                if (_lstLibros == null)
                {
                    _lstLibros = new List<Interficies.ILibro>();
                }
                _lstLibros = value;
            }
        }
        private List<Interficies.ILibro> _lstLibros;

        /// <summary>
        /// Parámetros de configuración para la selección de filtros para la ejecución de los informes
        /// </summary>
        public ConfiguracionFiltros _ConfiguracionFiltros
        {
            get
            {
                if (_oConfiguracionFiltros == null)
                {
                    _oConfiguracionFiltros = new ConfiguracionFiltros();
                }
                return _oConfiguracionFiltros;
            }

            set
            {
                // As with the book list, the freshly built configuration is overwritten, so a null
                // assignment is only undone on the next read.
                if (_oConfiguracionFiltros == null)
                {
                    _oConfiguracionFiltros = new ConfiguracionFiltros();
                }
                _oConfiguracionFiltros = value;
            }
        }
        private ConfiguracionFiltros _oConfiguracionFiltros;

        /// <summary>
        /// Mensaje derror
        /// </summary>
        public string _Mensaje_Error { get => _cMensaje_Error; set => _cMensaje_Error = value; }
        private string _cMensaje_Error = string.Empty;

        /// <summary>
        /// Ejercicio
        /// </summary>
        public string _Ejercicio { get => _cEjercicio; set => _cEjercicio = value; }
        private string _cEjercicio = string.Empty;

        public string _PresentadorRazonSocialApellidos => _cPresentadorRazonSocialApellidos;
        private string _cPresentadorNif = string.Empty;
        private string _cPresentadorRazonSocialApellidos = string.Empty;

        public string _PresentadorNif => _cPresentadorNif;

        /// <summary>
        /// Ruta XML a guardar
        /// </summary>
        public string _RutaXML { get => _cRutaXML; set => _cRutaXML = value; }
        private string _cRutaXML = string.Empty;

        /// <summary>
        /// Each data property loads its table on first read and caches it; the cache is reused
        /// until the data is released.
        /// </summary>
        public DataTable _DatosIVARepercutido
        {
            get
            {
                if (_dtIVAReper == null)
                {
                    ConsultaIVARepercutido();
                }
                return _dtIVAReper;
            }
        }
        private DataTable _dtBajasIVAReper;

        public DataTable _DatosIVAExento
        {
            get
            {
                if (_dtIVAExen == null)
                {
                    ConsultaIVAExento();
                }
                return _dtIVAExen;
            }
        }

        public DataTable _DatosIVASopor
        {
            get
            {
                if (_dtIVASopor == null)
                {
                    ConsultaIVASoportado();
                }
                return _dtIVASopor;
            }
        }
        private DataTable _dtBajasIVASopor;

        public DataTable _DatosEOS
        {
            get
            {
                if (_dtEOS == null)
                {
                    ConsultaEOS();
                }
                return _dtEOS;
            }
        }
        private DataTable _dtBajasIVAExen;
        private DataTable _dtBajasEOS;
        private DataTable _dtIVAReper;
        private DataTable _dtIVAExen;
        private DataTable _dtIVASopor;
        private DataTable _dtEOS;

        /// <summary>
        /// datatable de cobros RECC
        /// </summary>
        public DataTable _DatosCobrosRECC
        {
            get
            {
                if (_dtCobrosRECC == null)
                {
                    ConsultaCobrosRECC();
                }
                return _dtCobrosRECC;
            }
        }

        /// <summary>
        /// datatable de pagos RECC
        /// </summary>
        public DataTable _DatosPagosRECC
        {
            get
            {
                if (_dtPagosRECC == null)
                {
                    ConsultaPagosRECC();
                }
                return _dtPagosRECC;
            }
        }
        private DataTable _dtCobrosRECC;
        private DataTable _dtPagosRECC;

        /// <summary>
        /// datatable de cobros en Metálico
        /// </summary>
        public DataTable _DatosCobrosEnMetalico
        {
            get
            {
                if (_dtCobrosEnMetalico == null)
                {
                    ConsultaCobrosEnMetalico();
                }
                return _dtCobrosEnMetalico;
            }
        }
        private DataTable _dtCobrosEnMetalico;
        private DataTable _dtBienesInversion;
        private DataTable _dtDetOperIntracomunitarias;

        /// <summary>
        /// datatable de Estados de los cobros en Metálico
        /// </summary>
        public DataTable _DatosEstadosCobrosEnMetalico
        {
            get
            {
                if (_dtDatosHistorialImportesEnMetalico == null)
                {
                    ConsultaDatosHistorialMetalico();
                }
                return _dtDatosHistorialImportesEnMetalico;
            }
        }
        private DataTable _dtDatosHistorialImportesEnMetalico;
        private DataTable _dtDatosHistorialOperacionesSeguros;
        private DataTable _dtDataTablePeriodos;
        private bool disposedValue;


        #endregion Campos

        /// <summary>
        /// Acceso a la Bajas del IVA Repercutido
        /// </summary>
        public DataTable _DatosBajasIVAReper
        {
            get
            {
                if (_dtBajasIVAReper == null)
                {
                    ConsultaBajasIvaReper();
                }
                return _dtBajasIVAReper;
            }
        }

        /// <summary>
        /// Acceso a la Bajas del IVA Soportado
        /// </summary>
        public DataTable _DatosBajasIVASopor
        {
            get
            {
                if (_dtBajasIVASopor == null)
                {
                    ConsultaBajasIvaSopor();
                }
                return _dtBajasIVASopor;
            }
        }

        public DataTable _DatosBajasIVAExen
        {
            get
            {
                if (_dtBajasIVAExen == null)
                {
                    ConsultaBajasIvaExen();
                }
                return _dtBajasIVAExen;
            }
        }

        public DataTable _DatosBajasEOS
        {
            get
            {
                if (_dtBajasEOS == null)
                {
                    ConsultaBajasEOS();
                }
                return _dtBajasEOS;
            }
        }

        public DataTable _DatosBienesInversion
        {
            get
            {
                if (_dtBienesInversion == null)
                {
                    ConsultaBienesInversion();
                }
                return _dtBienesInversion;
            }
        }

        public DataTable _DatosDetOperIntracomunitarias
        {
            get
            {
                if (_dtDetOperIntracomunitarias == null)
                {
                    ConsultaDetOperIntracomunitarias();
                }
                return _dtDetOperIntracomunitarias;
            }
        }
        public DataTable _DatosEstadosOperacionesSeguros
        {
            get
            {
                if (_dtDatosHistorialOperacionesSeguros == null)
                {
                    ConsultarDatosOperacionesSeguros();
                }
                return _dtDatosHistorialOperacionesSeguros;
            }
            // This is the only table with a setter, so callers may replace the insurance history
            // table directly.
            set { _dtDatosHistorialOperacionesSeguros = value; }
        }

        private DataAccess.Interfaz.IModeloFiscalLibrosBaseDA _modeloFiscalLibrosBaseDA;

        protected Interficies.IGenerarXML _generadorXml;

        /// <summary>
        /// Accede al generador de XML correspondiente al modelo
        /// </summary>
        public Interficies.IGenerarXML _GeneradorXML
        {
            get
            {
                if (_generadorXml == null)
                {
                    // The generator is created lazily by the virtual method; if a derived class
                    // does not override it, the property returns null.
                    _InstanciarGeneradorXML();
                }
                return _generadorXml;
            }
        }

        protected internal List<Interficies.ITerritorio> _lstTerritorios;
        protected internal string _cEmpresa = string.Empty;
        protected internal Interficies.ITerritorio _oTerritorio;
        protected internal Interficies.ITerritorio _oTerritorio2;
        protected internal bool? _lDobleTerritorio = null;
        protected internal bool _lEjercicioPartido = false;


        /// <summary>
        /// Acceso a la pesonalización de Datos (Datos adicionales a añadir en los modelos por parte del usuario)
        /// </summary>

        public Dictionary<InformacionModelos, Interficies.IDatosAddCampos> _PersonalizacionDatos
        {
            get
            {
                if (dicPersonalizacionDatos == null)
                {
                    dicPersonalizacionDatos = new Dictionary<InformacionModelos, Interficies.IDatosAddCampos>();
                }
                return dicPersonalizacionDatos;
            }
            // Setting this property stores the assigned dictionary.
            set
            {
                if (dicPersonalizacionDatos == null)
                {
                    dicPersonalizacionDatos = new Dictionary<InformacionModelos, Interficies.IDatosAddCampos>();
                }
                dicPersonalizacionDatos = value;
            }
        }

        /// <summary>
        /// Propiedad que se utiliza para mostrar el estado del servicios web de la AEAT
        /// </summary>
        public string _ClaveEstadoServicio { get => _cClaveEstadoServicio; set => _cClaveEstadoServicio = value; }
        private string _cClaveEstadoServicio = string.Empty;

        /// <summary>
        /// Propiedad encargada de indicar el entorno a utilizar (envio producción o prueba)
        /// </summary>
        public Clases.eEntornosModelos _Entorno { get => _eEntorno; set => _eEntorno = value; }
        /// <summary>
        /// New instances target the production submission environment unless changed.
        /// </summary>
        private Clases.eEntornosModelos _eEntorno = CallaBex.S50.Modelos.Clases.eEntornosModelos.EnvioPro;

        public string _MensajeTiempoEsperaExcedidoServicio => "Tiempo de espera excedido. Es posible que el servidor de la Administración no esté disponible en este momento. Inténtelo de nuevo más tarde.";


        public event _Refresh_Handler _RefreshLibro;

        public brinoria.interficies.ITiposModelo _TiposModelo
        {
            get
            {
                // The tax type sets are read dynamically from the global company object, so a
                // missing member fails only at run time.
                return ((dynamic)brinoria.@global.EW_GLOBAL._Empresa)._TiposModelo303;
            }
        }

        public brinoria.interficies.ITiposModelo _TiposModeloCanarias
        {
            get
            {
                return ((dynamic)brinoria.@global.EW_GLOBAL._Empresa)._TiposModelo417;
            }
        }



        #region "Propiedades varibles extensas"
        /// <summary>
        /// Propiedad para enviar o no los datos (carga de los datos - no es ret150)
        /// </summary>
        public bool _EnviarDatos { get => _lEnviarDatos; set => _lEnviarDatos = value; }
        private bool _lEnviarDatos = true;

        /// <summary>
        /// Propiedad para enviar o no los datos del territorio 2
        /// </summary>
        public bool _EnviarDatosTerritorio2 { get => _lEnviarDatosTerritorio2; set => _lEnviarDatosTerritorio2 = value; }
        private bool _lEnviarDatosTerritorio2 = true;

        /// <summary>
        /// Periodos del ejercicio obtenidos de get_config_calend
        /// </summary>
        protected internal DataTable _Periodos { get { return _dtPeriodos; } }
        private DataTable _dtPeriodos = new DataTable();
        #endregion

        /// <summary>
        /// Virtual que inicializa el modelo de generación XML
        /// </summary>
        protected virtual void _InstanciarGeneradorXML()
        { }


        /// <summary>
        /// These flags are read from global variables once, when the instance is created, and are
        /// not refreshed later.
        /// </summary>
        private bool _llFactSer = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Factser"));
        private bool _llSerFact = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Serfact"));
        protected internal string _cIVA = "IVA";
        protected internal string _cAny = string.Empty;
        protected internal string _cUsuarioBloqueo = string.Empty;

        public ModeloFiscalLibrosBase()
        {
            Inicializar();
        }

        public ModeloFiscalLibrosBase(bool tlAnual)
        {
            // The annual flag is set before initialisation so that it already applies while
            // Inicializar runs.
            _ConfiguracionFiltros._Anual = tlAnual;
            Inicializar();

        }

        public ModeloFiscalLibrosBase(ConfiguracionFiltros toConfiguracion)
        {
            Inicializar(toConfiguracion);
        }
        public void _Error()
        {
        }
        public bool _Send()
        {
            return true;
        }
        public void _Show(Interficies.IModeloFiscalLibros toModeloFiscalLibros)
        {
        }

        /// <summary>
        /// Añade un libro a la colección de tipos de libros
        /// </summary>
        /// <param name="toLibro"></param>
        public void _AddLibro(Interficies.ILibro toLibro)
        {
            // Adding through the field rather than the property still creates the list on demand,
            // so the first book can be added without any prior setup.
            if (_lstLibros == null)
                _lstLibros = new List<Interficies.ILibro>();
            _lstLibros.Add(toLibro);
        }

        /// <summary>
        /// Obtiene una cadena con los tipos de IVA activos de la operación pasada como parámetro
        /// </summary>
        /// <param name="toClaves">Claves de las operaciones</param>
        /// <returns>Cadena de tipos de IVa activos para la operación</returns>
        public List<string> _GetTiposIvaOperacion(brinoria.interficies.ITiposModelo toTiposModelo, List<string> toClaves, string tcModelo = "")
        {
            List<brinoria.interficies.ITipoModelo> lstTiposModelo = new List<brinoria.interficies.ITipoModelo>();
            //Parte que determina cual sera la linea para extraer los datos para luego ir a los siguientes bucles que completa la lista.
            var tiposOpera = (string.IsNullOrEmpty(tcModelo) ? toTiposModelo._TiposOperacionModelos : toTiposModelo._TiposOperacionModelos.Where(f => f._Modelo == tcModelo).ToList())
                            .Where(loTipoOpe => toClaves.Contains(loTipoOpe._Clave)).ToList();
            if (_Pantalla == "SII")
            {
                // On the SII screen, the model 303 operation with key EXCLUI is dropped before its
                // VAT types are gathered, so those types never appear in the result for SII.
                tiposOpera.RemoveAll(o => o._Modelo == "303" && o._Clave == "EXCLUI");
            }
            foreach (brinoria.interficies.ITipoOperacionModelo loTipoOpe in tiposOpera)
            {
                lstTiposModelo.AddRange(toTiposModelo._Tipos(loTipoOpe));
            }
            // Several operations can share a VAT type, so the list is made distinct; an empty or
            // unmatched key list gives an empty result, not null.
            return lstTiposModelo.Select(loTipoModelo => loTipoModelo._Tipo_Iva).Distinct().ToList();
        }
        /// <summary>
        /// Descarga los datos de los DataTables de cada uno de los libros 
        /// </summary>
        /// <returns></returns>
        public virtual bool _DescargarDatos()
        {
            //Descargamos los datos del IVA Repercutido
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtIVAReper);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtIVAExen);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtIVASopor);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtEOS);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtCobrosRECC);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtPagosRECC);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtCobrosEnMetalico);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtBajasIVAReper);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtBajasIVASopor);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtBajasIVAExen);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtBajasEOS);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtBienesInversion);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtDetOperIntracomunitarias);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtDatosHistorialImportesEnMetalico);

            //Recorremos los libros para descargar la informacion en los libros de cada uno de los modelos (modelos devueltos en la funcion)
            foreach (Interficies.ILibro lib in _Libros)
                lib._DescargarDatos();
            return true;
        }
        /// <summary>
        /// Inicializa la configusración de filtros partiendo de los valores más comunes
        /// </summary>
        public virtual void _InicializarConfiguracionFiltros()
        {
            //Pongo valores más habituales para que no haya que configurarlo
            _ConfiguracionFiltros._Periodo = false;
            // Date filtering is on and period filtering off by default, so _ConfigurarFiltros sets
            // the date range but leaves the period number alone.
            _ConfiguracionFiltros._Fechas = true;
            _ConfiguracionFiltros._MostrarRegistros = true; //Mostrar los mensajes
        }

        /// <summary>
        /// Configura los filtros en su estado más básico, plantilla muestra
        /// </summary>
        public virtual void _ConfigurarFiltros()
        {

            //Fechas
            if (_ConfiguracionFiltros._Anual)
            {
                ConfiguracionFechasAnual();
            }
            else
            {

                // The end of the last period comes from a global variable and must convert to a
                // date, or the conversion throws.
                DateTime ldPeriodoFin = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin"));
                //Fecha del día actual
                var ldFecha = DateTime.Now.Date;
                // Solo se aplica el periodo final del ejercicio para comprobar la fecha (si el ejercicio no es partido).
                // Cuando el ejercicio es partido se toma como fecha el día actual, tal cual siempre.
                if (!_lEjercicioPartido && ldFecha > ldPeriodoFin)
                    ldFecha = ldPeriodoFin;

                //Si sabemos la fecha establecemos el periodo
                if (_ConfiguracionFiltros._Fechas == true)
                {
                    // The period row is chosen by date, with both ends inclusive; if several rows
                    // match, the first in table order wins.
                    var lstRows = _Periodos.AsEnumerable().Where(row => ldFecha >= row.Field<DateTime>("fechaIni") && ldFecha <= row.Field<DateTime>("fechaFin")).ToList();
                    // When no period covers the date, the minimum and maximum dates keep whatever
                    // values they already had.
                    if (lstRows != null && lstRows.Count() > 0)
                    {
                        DataRow rowActual = lstRows.First();
                        _ConfiguracionFiltros._FechaMin = Convert.ToDateTime(rowActual["fechaIni"]);
                        _ConfiguracionFiltros._FechaMax = Convert.ToDateTime(rowActual["fechaFin"]);

                        // The period number is only filled when filtering by period is on; the
                        // date range is set either way.
                        if (_ConfiguracionFiltros._Periodo)
                        {
                            _ConfiguracionFiltros._NumeroPeriodo = Convert.ToString(rowActual["periodo"]).Trim();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Consulta para obtener los datos de Estados de Cobros en Metalico
        /// </summary>
        /// <returns>Cadena con la consulta SQL</returns>
        public virtual string _ConsultaDatosHistorialMetalico()
        {
            StringBuilder loSql = new StringBuilder();
            // The tax id type falls back to 1 and the country fields to empty strings when no
            // matching customer, tax id or country row exists.
            loSql.Append(@"SELECT his.empresa, his.cuenta , cli.cif, cli.nombre, cli.nombre2, his.fecha As fecha_envio , his.estado AS siiestado ,his.tipoenv AS siitipenv, his.periodo AS ejercicio , his.motivo AS incidencia, his.importe,
                            coalesce(idfis.id_fiscal,1) as idfiscal, coalesce(cli.pais,'') as cod_pais, coalesce(pais.letra,'') as letra_pais, coalesce(pais.nombre,'') as pais
                            FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "siianual") + @" his 
                                INNER JOIN
                                (
                                    SELECT empresa, cuenta , MAX(periodo) AS periodo, MAX(linea) As linea
                                    FROM  " + brinoria.db.DB.SQLDatabase("COMUNES", "siianual") + @" 
                                    WHERE " + brinoria.@global.EW_GLOBAL._Consolida("empresa") + " AND periodo =  " + brinoria.db.DB.SQLString(_cAny) + @" AND tipo = 'MET'
                                    GROUP BY empresa, tipo, periodo, cuenta
                                ) AS linmax
                                ON his.empresa = linmax.empresa AND his.periodo = linmax.periodo AND his.cuenta = linmax.cuenta AND his.linea = linmax.linea
                                LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "clientes") + @" cli ON cli.codigo = his.cuenta
                                LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "modidfis") + @" idfis On idfis.cuenta = his.cuenta
                                LEFT JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "paises") + @" pais ON pais.codigo = cli.pais
                                WHERE " + brinoria.@global.EW_GLOBAL._Consolida("his.empresa") + " AND his.periodo =  " + brinoria.db.DB.SQLString(_cAny) + @" AND tipo = 'MET'");
            return loSql.ToString();
        }

        /// <summary>
        /// Modifica los datos de configuración para adecuarlo a un calculo anual y no trimestral.
        /// </summary>
        private void ConfiguracionFechasAnual()
        {
            // Does nothing unless the annual flag is set, so calling it for a periodic setup
            // leaves the dates untouched.
            if (!_ConfiguracionFiltros._Anual)
                return;

            // In a split year the annual range is the whole calendar year of the first period's
            // start, from 1 January to 31 December, e.g. a start of 2023-07-01 gives 2023-01-01 to
            // 2023-12-31.
            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Parti")))
            {
                int anyoFechas = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini")).Year;
                _ConfiguracionFiltros._FechaMin = new DateTime(anyoFechas, 1, 1);
                _ConfiguracionFiltros._FechaMax = new DateTime(anyoFechas, 12, 31);
            }
            else
            {
                // Outside a split year only the upper bound is moved to the end of the last
                // period; the lower bound keeps its current value.
                _ConfiguracionFiltros._FechaMax = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin")); //Acabamos en el periodo 12 si es no partido
            }
        }

        #region "Eventos"
        public delegate void _Refresh_Handler(Interficies.ILibro toLibro);

        #endregion
    }
}
