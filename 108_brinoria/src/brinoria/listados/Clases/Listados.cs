using static brinoria.listados.Clases.GoogleMaps;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace brinoria.listados.Clases
{
    public partial class Listados : IListados, IProgresoObservable<ProgresoProceso>, ICloneable, IObserver<ValoresEstablecidos>, IDisposable
    {
        bool disposed = false;
        #region PROPIEDADES/VARIABLES/CAMPOS

        #region PROPIEDADES-VARIABLES-CAMPOS EXPLICITOS

        //26/11/2019: Agregada variable privada para almacenar el Google maps añadido(dtGoogleMaps)
        public System.Data.DataTable _RefDtGoogleMaps;
        //26/11/2019
        #region NAVEGACION NetOnWeb

        protected List<IListadoAccion> _oNavigateButtonsActions;

        public bool _ListadoFromDatatable = false;

        protected Dictionary<string, object> diccionarioControlesFiltros = new Dictionary<string, object>();
        protected Dictionary<string, object> diccionarioControlesOpciones = new Dictionary<string, object>();

        public Dictionary<string, Grafica> _Graficas = new Dictionary<string, Grafica>();

        #endregion

        #endregion

        #region CONTROL DE PARAMETROS de EJECUCION

        private bool _lNavegacionDirecta = false;
        public bool _NavegacionDirecta
        {
            get
            {
                return _lNavegacionDirecta;
            }
            set
            {
                _lNavegacionDirecta = value;
            }
        }
        /// <summary>
        /// Referecnia a la botonera de navegacion
        /// </summary>
        private ewBonotera _oBotoneraNavegacion;
        public virtual ewBonotera _BotoneraNavegacion
        {
            get
            {
                return _oBotoneraNavegacion;
            }
            set
            {
                _oBotoneraNavegacion = value;
            }
        }

        /// <summary>
        /// Referecnia al formulario del listado de resultados
        /// </summary>
        private FormListadoResultados _oFormListadoResultados;
        public virtual FormListadoResultados _FormListadoResultados
        {
            get
            {
                return _oFormListadoResultados;
            }
            set
            {
                _oFormListadoResultados = value;
            }
        }
        private bool _lSuprimirNavegacion = false;
        public bool _SuprimirNavegacion
        {
            get
            {
                return _lSuprimirNavegacion;
            }
            set
            {
                _lSuprimirNavegacion = value;
            }
        }

        private Dictionary<string, object> _oOpciones = new Dictionary<string, object>();
        public Dictionary<string, object> _Opciones
        {
            get
            {
                return _oOpciones;
            }
            set
            {
                _oOpciones = value;
            }
        }

        private bool _CargaEjercicios = true;
        private string[] _oEjercicios;
        public string[] _Ejercicios
        {
            get { return _oEjercicios; }
            set { _oEjercicios = value; }
        }
        #endregion

        #region PROPIEDADES-VARIABLES-CAMPOS PROTEGIDAS (LISTADOS) PARA UTILIZAR EN LOS DATA SOURCE DE LOS INFORMES (WC)

        #region PROPIEDADES-VARIABLES-CAMPOS PROTEGIDAS IMPLICITAS (LECTURA/ESCRITURA) (_)

        /// <summary>
        /// Columnas en las que se puede navegar dentro del listado de resultados
        /// </summary>
        protected List<string> _lisNavigableColumns = new List<string>();

        /// <summary>
        /// Columnas en las que se puede navegar dentro del listado de resultados
        /// </summary>
        public virtual List<string> _NavigableColumns
        {
            get
            {
                // While navigation is suppressed, every read returns a new empty list. Changes
                // made to that list are lost, and the stored columns stay as they are.
                if (!_lSuprimirNavegacion)
                {
                    return _lisNavigableColumns;
                }
                else
                {
                    return new List<string>();
                }
            }
            set
            {
                _lisNavigableColumns = value;
            }
        }

        /// <summary>
        /// Revisa las columnas extra añadidas y comprueba si permites navegacion
        /// </summary>
        /// <returns></returns>
        public List<ColumnDefinition> _GetNavigateAddedColumns()
        {
            List<ColumnDefinition> columnList = new List<ColumnDefinition>();

            // Filtering an empty list would give the same empty result; the guard only skips the
            // query. _AddedColumns must not be null here, or Count throws.
            if (_AddedColumns.Count > 0)
            {
                columnList = _AddedColumns.Where(loCol => loCol._PermiteNavegacion).ToList();
            }
            return columnList;
        }


        private DataTable _oResultados;
        private DataTable _oResultadosOriginal;
        private DataTable _oResultadoOriginalCombinado;
        protected Dictionary<string, object> _dVisualOpciones;
        protected string _cReportFile = String.Empty;
        protected string _cReportFileGrafica = String.Empty;
        #endregion

        #endregion

        #region PROPIEDADES WC UTILIZADAS COMO COPIA EN FUNCIONES WC ESTATICAS

        /// <summary>
        /// Mensaje mostrado cuando el proceso a finalizado correctamente
        /// </summary>
        protected string _cProcessSuccessful_Message = String.Empty;

        private string _cError_Message = string.Empty;
        private string _cInfo_Message = string.Empty;

        #endregion

        #region PROPIEDADES/VARIABLES/CAMPOS GENERADAS A PARTIR DE NET

        private bool _lListadoOperativo;  //Listado de usuario
        public bool _ListadoOperativo
        {
            get { return _lListadoOperativo; }
            set { _lListadoOperativo = value; }
        }


        /// <summary>
        /// Indicar si el listado es multiejercicio y debe tener un control de ejercicio. Si el valor es True los listados CargaEjercicios automaticamente en la
        /// clase base. 
        /// </summary>
        private bool _EsMultiejercicio = false;
        public virtual bool EsMultiejercicio
        {
            get { return _EsMultiejercicio; }
            set { _EsMultiejercicio = value; }
        }

        //25/08/2016
        private string _Firma = "";
        public virtual string Firma { get { return _Firma; } }
        //25/08/2016


        /// <summary>
        /// Nombre del listado
        /// </summary>
        public string _Nombre { get; set; }
        /// <summary>
        /// Formulario del que procede la llamada al listado
        /// </summary>
        public IFormBase _Form
        {
            get
            {
                IFormBase form = null;
                if (_dVisualOpciones != null && _dVisualOpciones.Count > 0)
                {
                    // Only the first entry of the visual options is checked. If that entry is not
                    // a control, or its form is not a FormBase, the result is null even when other
                    // entries hold controls.
                    object valor = _dVisualOpciones.FirstOrDefault().Value;
                    if (valor is System.Windows.Forms.Control)
                    {
                        var frmPadre = ((System.Windows.Forms.Control)valor).FindForm();
                        if (frmPadre != null && frmPadre is FormBase)
                            form = (FormBase)frmPadre;
                    }
                }
                return form;
            }
        }

        public virtual string _NombreFicheroExportar
        {
            get { return String.Empty; }
        }

        public virtual string _ReportFile
        {
            get { return _cReportFile; }
        } //Ruta y Nombre del Report (RPT) para Crystal Reports

        public virtual string _ReportFileGrafica
        {
            get { return _cReportFileGrafica; }
        } //Ruta y Nombre del Report (RPT) para Crystal Reports

        /// <summary>
        /// Opciones Visuales para poder crear opciones que interactuen con el formulario del listado
        /// </summary>
        public Dictionary<string, object> _VisualOpciones
        {
            get
            {
                return _dVisualOpciones;
            }
            set { _dVisualOpciones = value; }
        }
        /// <summary>
        /// Mensaje mostrado cuando el proceso a finalizado correctamente
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public virtual string _ProcessSuccessful_Message
        {
            get { return _cProcessSuccessful_Message; }
            set { _cProcessSuccessful_Message = value; }
        }

        /// <summary>
        /// Mensaje de error del listado
        /// </summary>
        public string _Error_Message
        {
            get { return _cError_Message; }
            set { _cError_Message = value; }
        }

        /// <summary>
        /// Mensaje informativo del listado
        /// </summary>
        public string _Info_Message
        {
            get { return _cInfo_Message; }
            set { _cInfo_Message = value; }
        }

        /// <summary>
        /// Modulo al que pertenece el listado, devuelve una abreviatura del nombre del assembly al que pertenece
        /// </summary>
        public string _Modulo
        {
            get { return CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetNonbreAddonFromAssemblyName(this.GetType().Assembly.FullName); }
        }

        protected virtual _TipoListado _ModuloListado
        {
            get { return _TipoListado.Ventas; }
        }

        private bool _lImprimir_CambiarFecha;
        public bool _Imprimir_CambiarFecha
        {
            get { return _lImprimir_CambiarFecha; }
            set { _lImprimir_CambiarFecha = value; }
        }

        private bool _lImprimir_CambiarNumPagina;
        public bool _Imprimir_CambiarNumPagina
        {
            get { return _lImprimir_CambiarNumPagina; }
            set { _lImprimir_CambiarNumPagina = value; }
        }

        private bool _VerImportes0;
        public bool VerImportes0
        {
            get { return _VerImportes0; }
            set { _VerImportes0 = value; }
        }

        /// <summary>
        /// The number of decimals is fixed at 2 and does not come from the masks below.
        /// </summary>
        public int _Decimales { get { return 2; } }



        protected string _lcDesCajas = String.Empty;
        protected string _cDesUnidades = string.Empty;  //descripción Unidades en variables generales (Ej. Unidad) 
        protected string _cDesObra = string.Empty;  //descripción Unidades en variables generales (Ej. Obra) 
        protected string _cDesCajas = string.Empty;  //descripción Cajas en variables generales (Ej. Caja) 
        protected string _cDesIvaIgic = string.Empty;  //descripción Impuestos en variables generales (Ej. IVA-IGIC) 

        /// <summary>
        /// A new mask object is built from the global dictionary on every read, so changes to the
        /// global masks show up right away.
        /// </summary>
        public virtual string _Mascara_Precios { get { return new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_precioven)))._Mascara_Net; } }
        public virtual string _Mascara_Importe { get { return new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_grantotal)))._Mascara_Net; } }
        public virtual string _Mascara_TPC { get { return new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_tpc)))._Mascara_Net; } }
        /// <summary>
        /// Tax-rate percentages use the fixed pattern "99.99" and not a global mask.
        /// </summary>
        public virtual string _Mascara_TPC_IVA { get { return new ewMascara(Convert.ToString("99.99"))._Mascara_Net; } }
        public virtual string _Mascara_Unidades { get { return new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades)))._Mascara_Net; } }
        public virtual string _Mascara_Peso { get { return new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_mascarapeso)))._Mascara_Net; } }
        public virtual string _Mascara_Cajas { get { return new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_mascaracajas)))._Mascara_Net; } }
        public virtual string _Mascara_Series { get { return new ewMascara("999,999")._Mascara_Net; } }
        public virtual string _Mascara_Cotizacion { get { return new ewMascara("999,999.999999")._Mascara_Net; } }

        private Dictionary<string, string> _oNavigateButtonsCheck = new Dictionary<string, string>();




        //16/09/14
        //Graficas como el navigate botons, que se doble click 
        public virtual Dictionary<string, string> _NavigateButtons { get { return new Dictionary<string, string>(); } set { } }
        public virtual List<string> _NavigateButtonsFreeRows { get { return new List<string>(); } set { } }//Para ver si tenemos que hacerlo para filas vacias o no
        public virtual Dictionary<string, string> _NavigateButtonsGoogleMaps { get { return new Dictionary<string, string>(); } set { } }
        public virtual Dictionary<string, string> _NavigateButtonsGraficas { get { return new Dictionary<string, string>(); } set { } }
        public virtual Dictionary<string, string> _NavigateButtonsCheck { get { return _oNavigateButtonsCheck; } set { _oNavigateButtonsCheck = value; } }

        public virtual List<IListadoAccion> _NavigateButtonsActions
        {
            get
            {
                // The actions are built once, on first read, from _NavigateButtonsCheck. Later
                // changes to the check dictionary are not reflected unless this list is reset to
                // null.
                if (_oNavigateButtonsActions == null)
                {
                    _oNavigateButtonsActions = new List<IListadoAccion>();
                    foreach (KeyValuePair<string, string> detalle in _NavigateButtonsCheck)
                    {
                        _oNavigateButtonsActions.Add(new AccionListado(detalle.Key, detalle.Value));
                    }
                }
                return _oNavigateButtonsActions;
            }
        }

        /// <summary>
        /// Grabacion de los check antes de navegacion
        /// Se ejecutara cuando el usuario seleccione uno o varios registros, pulse F12, y haya 
        /// configurado los check en el listado [useCheckList=true] [TIPO 50 => check de tipo (***)
        /// si la condicion de la pagina de ayuda se cumple se marcara el registro correspondiente]
        /// </summary>
        public virtual string _CheckConditions { get { return string.Empty; } set { } }
        #endregion

        #region COLUMNAS NO MANTENIBLES

        //26/09/14
        //Añadido de columnas que no se pueden mantener mediante el table layout del informe
        //Cuando esta propiedad devuelve valores significativos, las columnas que contienen una referncia
        //a una columna no mantenible por el formato del listado se eliminaran del datatable de resultados
        protected List<string> _lisReportColumns = new List<string>();

        public virtual List<string> _ReportColumns
        {
            get { return _lisReportColumns; }
            set { _lisReportColumns = value; }
        }

        public virtual List<string> _CheckColums { get; } = new List<string>();
        #endregion

        #region COLUMNAS EDITABLES DATAGRIDVIEW MODO EDITABLE

        #region _EditableColumns

        /// <summary>
        /// Diccionario con las columnas editables en el listado. Se empleara en el procedimiento que devuelve las columnas que cumplen
        /// </summary>
        public virtual Dictionary<string, string> _EditableColumns { get { return new Dictionary<string, string>(); } set { } }
        #endregion

        #region _EditableColumnsSimpleMode

        /// <summary>
        /// Propiedad que determina si el listado estara en modo lectura/escritura (True) o 
        /// modo Solo Lectura(False)
        /// </summary>
        public virtual bool _EditableColumnsSimpleMode { get; set; }

        #endregion

        #region _FrozenColumns

        /// <summary>
        /// Columnas que se mostraran bloqueadas y en las primeras posiociones del datagrid
        /// Esta propiedad cobrara sentido mayormente cuando se trabaje en modo lectura/escritura
        /// </summary>
        /// 

        #region Privados

        private System.Collections.Generic.List<string> _lisFrozenColumns = new System.Collections.Generic.List<string>();
        public virtual System.Collections.Generic.List<string> _FrozenColumns { get { return new System.Collections.Generic.List<string>(); } set { } }

        #endregion

        #endregion
        #endregion
        /// <summary>
        /// Filtro del listado multiproposito en formato Clave/Valor sin limite de elementos
        /// Estructura del Filtro
        /// IDENTIFICADOR - VALOR
        /// </summary>
        private Dictionary<string, object> _oFiltros = new Dictionary<string, object>();
        public Dictionary<string, object> _Filtros
        {
            get
            {
                return _oFiltros;
            }
            set
            {
                _oFiltros = value;
            }
        }

        private Dictionary<string, object> _oFiltrosReport = new Dictionary<string, object>();
        public virtual Dictionary<string, object> _FiltrosReport
        {
            get
            {
                return _oFiltrosReport;
            }
        }

        private DataTable _oPresentaciones;
        //22/01/15
        #region CONFIGURACION DE GRAFICOS
        private string _soloHayUnPlanCodigo = string.Empty;
        private bool? _soloHayUnPlan = null;

        public bool _ConfiguracionGraficosDiponible
        {
            get
            {
                // This reads the field directly, not the property, because the property getter
                // creates a default config. Reading the property would make this always true.
                return (this._oConfiguracionGraficos != null);
            }
        }

        private string lcEje_X_Graficos = string.Empty;
        public string _Eje_X_Graficos
        {
            get { return lcEje_X_Graficos; }
            set { lcEje_X_Graficos = value; }
        }
        #endregion
        private GraficaDefaultConfig _oConfiguracionGraficos;
        public GraficaDefaultConfig _ConfiguracionGraficos
        {
            get
            {
                // The first read creates a default config. After that,
                // _ConfiguracionGraficosDiponible reports true.
                if (_oConfiguracionGraficos == null)
                {
                    _oConfiguracionGraficos = new GraficaDefaultConfig();
                }
                return _oConfiguracionGraficos;
            }
            set
            {
                _oConfiguracionGraficos = value;
            }
        }

        private bool _llMostrarAviso = true;
        private bool _llCerrarForm = true;
        private bool _bPermiteRefresco = true;
        private bool _lAplicarIVAIncluido = true;

        [System.ComponentModel.DefaultValue(true)]
        public bool _MostrarAviso
        {
            get { return _llMostrarAviso; }
            set { _llMostrarAviso = value; }
        }

        //24/10/2011
        [System.ComponentModel.DefaultValue(true)]
        public bool _CerrarForm
        {
            get { return _llCerrarForm; }
            set { _llCerrarForm = value; }
        }

        //10/07/2015
        [System.ComponentModel.DefaultValue(false)]
        public bool _PermiteRefresco
        {
            get { return _bPermiteRefresco; }
            set { _bPermiteRefresco = value; }
        }

        //24/11/2015
        [System.ComponentModel.DefaultValue(true)]
        public bool _AplicarIVAIncluido
        {
            get { return _lAplicarIVAIncluido; }
            set { _lAplicarIVAIncluido = value; }
        }

        //09/02/2016
        private DivisaConfiguracion _oDivisaConfig;
        public DivisaConfiguracion _DivisaConfig
        {
            get
            {
                // The first read creates a default currency configuration, so the property never
                // returns null unless it is set to null.
                if (_oDivisaConfig == null)
                {
                    _oDivisaConfig = new DivisaConfiguracion();

                }
                return _oDivisaConfig;
            }
            set { _oDivisaConfig = value; }
        }

        //20/04/2016
        private bool _EnWidget;
        public bool EnWidget
        {
            get { return _EnWidget; }
            set { _EnWidget = value; }
        }

        //28/04/2016
        private bool _bEjecucionTareaProgramada;
        public bool _EjecucionTareaProgramada
        {
            get { return _bEjecucionTareaProgramada; }
            set { _bEjecucionTareaProgramada = value; }
        }

        private brinoria.botones.Clases.btImprimir btImprimir1;

        //15/12/17 Las configuraciones devolverán las columnas extraordinarias adiccionales para presentar/ocultar
        private List<ColumnDefinition> _oAddedColumns;

        private Dictionary<string, Dictionary<string, object>> _AnalisisResultados = new Dictionary<string, Dictionary<string, object>>();
        private int nPorcentajeInicialNotificadorProgeso = 1;
        private brinoria.ewbase.Clases.ValoresEstablecidos valoresPorDefectoPendientesAplicar = new brinoria.ewbase.Clases.ValoresEstablecidos(new Dictionary<string, object>());
        protected List<brinoria.interficies.IInformacionListado> _oInformaciones = new System.Collections.Generic.List<brinoria.interficies.IInformacionListado>();
        protected List<IProgresoObserver<ProgresoProceso>> _lisObservadores = new List<IProgresoObserver<ProgresoProceso>>();
        private Dictionary<string, ColumnDefinition> _oPresentacionActual = new Dictionary<string, ColumnDefinition>();

        //15/12/17
        public virtual Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            get { return _AnalisisResultados; }
            set { _AnalisisResultados = value; }
        }


        /// <summary>
        /// Porcentaje inicial que aparecera en el NotificadorProgreso
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public int PorcentajeInicialNotificadorProgeso
        {
            get { return nPorcentajeInicialNotificadorProgeso; }
            set
            {
                // Enumerable.Range(0, 100) covers 0 to 99 only, so 100 and any negative value are
                // replaced by 1 rather than rejected. For example, setting 100 stores 1, and
                // setting 99 stores 99.
                if (!Enumerable.Range(0, 100).Contains(value)) value = 1;
                nPorcentajeInicialNotificadorProgeso = value;

            }
        }

        #region DEFINICIONES META DATOS ENTIDADES, CAMPOS: MANTENIBLES, EDITABLES, DESCRIPCIONES, FORMATOS, TIPOS EDICION


        //2/04/2019
        private Dictionary<string, IDefEntidad> _dicDefEntidadesIntern;
        public virtual Dictionary<string, IDefEntidad> _dicDefEntidades
        {
            get
            {
                return _dicDefEntidadesIntern;
            }
            set
            {
                _dicDefEntidadesIntern = value;
            }
        }
        //2/04/2019
        #endregion
        #region Informe Configurable
        //09/02/21  Para indicar si el informe se esta ejecutando desde el informe configurable
        private bool _bEjecucionInformeConfigurable = false;
        public bool _EjecucionInformeConfigurable
        {
            get { return _bEjecucionInformeConfigurable; }
            set { _bEjecucionInformeConfigurable = value; }
        }

        #endregion Informe Configurable 

        protected ExportType _oTipoExportacion;

        #region Informaciones NetOnWeb

        //04/02/22
        /// <summary>
        /// Todas aquellas informaciones que se quieran mostrar mediante etiquetas en forma de cajón en la tabla de control de resultados como al pulsar en seleccionar
        /// </summary>
        public virtual List<IInformacionListado> _Informacion { get { return _oInformaciones; } }
        #endregion Informaciones NetOnWeb

        #region Comunicados

        protected List<IListadoComunicado> _oComunicados;
        private IListadoComunicadoPlantilla _oListadoComunicadoPlantilla;
        /// <summary>
        /// Listado de los comunicados >Anuncios< que tiene configurado el listado.
        /// </summary>
        public List<IListadoComunicado> _Comunicados
        {
            get
            {
                if (_oComunicados == null)
                {
                    // The announcements are loaded once, on first access, and cached. If the
                    // loader returns null, it runs again on the next read.
                    _oComunicados = _GetComunicadosByListado();
                }

                return _oComunicados;

            }
        }

        /// <summary>
        /// Plantilla del Comunicado/Anuncio Listado.
        /// </summary>
        public virtual IListadoComunicadoPlantilla _ListadoComunicadoPlantilla
        {
            get
            {
                if (_oListadoComunicadoPlantilla == null)
                {
                    // The template is built from the screen name at the time of first access.
                    // Changing _Pantalla afterwards does not rebuild it.
                    _oListadoComunicadoPlantilla = new ListadoComunicadoPlantillaDestinatarioListado(_Pantalla);
                }

                return _oListadoComunicadoPlantilla;
            }
        }
        #endregion Comunicados

        #region Historico

        private bool _bIncluir_GUIDS;

        private DateTime? _dFecha_Ultima_Sincro = null;
        //02/05/23  Para indicar si queremos incluir en el listado los campos guids para luego poder mostrarlos en la columna en modo técnico
        public bool _Incluir_GUIDS
        {
            get { return _bIncluir_GUIDS; }
            set { _bIncluir_GUIDS = value; }
        }
        //08/11/23 Para almacenar la última fecha de sincronización del historico 
        public DateTime? _Fecha_Ultima_Sincro
        {
            get { return _dFecha_Ultima_Sincro; }
            set { _dFecha_Ultima_Sincro = value; }
        }


        #endregion

        #endregion
        #region XML Configuraciones

        /// <summary>
        /// Xmls de configuraciones del historico
        /// </summary>
        private XElement _oConfig;

        /// <summary>
        /// Configuración seleccionada en el combo del formulario
        /// </summary>
        private DataRow _oSelectedConfig;

        /// <summary>
        /// Las columnas que se mostraran en el datagrid de resultados
        /// </summary>
        private List<ColumnDefinition> _oColumns;

        /// <summary>
        /// Informacion Utima sincronizacion NetOnWeb
        /// </summary>
        private List<IInfoAdicionalListados> _oInfoAdicionalListados;

        /// <summary>
        /// HabilitarColor fondo configurable
        /// </summary>
        private bool _lHabilitarColorFondo;
        #endregion XML Configuraciones
        private IDisposable unsubscriber;

        public Listados()
        {
            initListados();
        }

        /// <summary>
        /// The arguments are ignored; the result is the same as the parameterless constructor.
        /// </summary>
        public Listados(object[] toObjects)
        {
            initListados();
        }

        private void initListados()
        {
            // A blank global description for boxes falls back to "Cajas". When both the wl_torbetro
            // and wl_cajas flags are set, that value is then overridden with "Nº Agrup.".
            _lcDesCajas = Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas"));
            if (string.IsNullOrWhiteSpace(_lcDesCajas))
            {
                _lcDesCajas = "Cajas";
            }
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")))
            {
                _lcDesCajas = "Nº Agrup.";
            }
            // Convert.ToString returns an empty string for null, so Trim does not throw when a
            // variable is missing.
            _cDesUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();
            _cDesObra = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim();
            _cDesCajas = Convert.ToString(EW_GLOBAL._GetVariable("wc_DesCajas")).Trim();
            _cDesIvaIgic = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose a no-op. It is set even on the finalizer path, where
            // managed members are not touched because they may already be finalized.
            if (this.disposed) return;
            if (disposing)
            {
                ///Dispose datatables
                this._oResultados?.Clear();
                this._oResultados?.Dispose();
                this._oResultados = null;
                this._oResultadosOriginal?.Clear();
                this._oResultadosOriginal?.Dispose();
                this._oResultadosOriginal = null;
                this._oResultadoOriginalCombinado?.Clear();
                this._oResultadoOriginalCombinado?.Dispose();
                this._oResultadoOriginalCombinado = null;

                ///Clear and dispose collections
                this._dVisualOpciones?.Clear();
                this._dVisualOpciones = null;

                this.diccionarioControlesFiltros?.Clear();
                this.diccionarioControlesFiltros = null;

                this.diccionarioControlesOpciones?.Clear();
                this.diccionarioControlesOpciones = null;

                this._Graficas?.Clear();
                this._Graficas = null;


                // The navigation button bar and the results form are disposed together with the
                // report, so this object owns them. Do not dispose them from outside and then
                // reuse them.
                this._oBotoneraNavegacion?.Dispose();
                this._oBotoneraNavegacion = null;

                this._oFormListadoResultados?.Dispose();
                this._oFormListadoResultados = null;


                this._oFiltros?.Clear();
                this._oFiltros = null;

                this._oFiltrosReport?.Clear();
                this._oFiltrosReport = null;

                this._oOpciones?.Clear();
                this._oOpciones = null;

                this._oConfiguracionGraficos?.Dispose();
                this._oConfiguracionGraficos = null;

                // These clears go through the virtual properties, so subclass overrides take part
                // in the teardown.
                this.AnalisisResultados?.Clear();
                this.AnalisisResultados = null;

                this._dicDefEntidades?.Clear();
                this._dicDefEntidades = null;

                this._lisReportColumns?.Clear();
                this._lisReportColumns = null;
                // The maps table is disposed but the field is not nulled, so it still refers to
                // the disposed table afterwards.
                FUNCTIONS._DisposeDatatable(_RefDtGoogleMaps);
                // The setter ignores null, so this line does not clear the cached properties row.
                this._PropiedadesListado = null;

                // The getter returns a throwaway list while navigation is suppressed. In that case
                // this Clear does not touch _lisNavigableColumns, and the next line nulls the
                // field in either case.
                this._NavigableColumns?.Clear();
                this._NavigableColumns = null;

                // The default _NavigateButtons, _NavigateButtonsGoogleMaps and _FrozenColumns
                // getters return new collections and their setters do nothing. Clearing and
                // nulling them here has an effect only when a subclass overrides them with stored
                // state.
                this._NavigateButtons?.Clear();
                this._NavigateButtons = null;

                this._NavigateButtonsCheck?.Clear();
                this._NavigateButtonsCheck = null;

                this._NavigateButtonsGoogleMaps?.Clear();
                this._NavigateButtonsGoogleMaps = null;

                this._AddedColumns?.Clear();
                this._AddedColumns = null;

                this._lisFrozenColumns?.Clear();
                this._lisFrozenColumns = null;

                this._oDivisaConfig = null;

                this._oInfoAdicionalListados?.Clear();
                this._oInfoAdicionalListados = null;

                this._oColumns?.Clear();
                this._oColumns = null;

                this._oInformaciones?.Clear();
                this._oInformaciones = null;


            }
            this.disposed = true;
        }

        ~Listados()
        {
            Dispose(false);
        }



        #region _Resultados
        /// <summary>
        /// Resultados del listado
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public DataTable _Resultados
        {
            get
            {
                return _oResultados;
            }
            set
            {
                _oResultados = value;
            }
        }
        #endregion

        #region _ResultadoOriginal
        /// <summary>
        /// Resultado original del listado, aqui se guardan los resultados sin filtrar pero con las columnas extra añadidas
        /// </summary>
        public DataTable _ResultadoOriginal
        {
            get
            {
                return _oResultadosOriginal;
            }
            set
            {
                _oResultadosOriginal = value;
            }
        }
        #endregion

        #region _ResultadoOriginalCombinado
        /// <summary>
        /// Resultado original del listado combinado, aqui se guardan los resultados sin filtrar pero con las columnas extra añadidas y con las filas referenciales combinadas
        /// </summary>
        public DataTable _ResultadoOriginalCombinado
        {
            get
            {
                return _oResultadoOriginalCombinado;
            }
            set
            {
                _oResultadoOriginalCombinado = value;
            }
        }
        #endregion

        #region _PropiedadesListado

        public string _Pantalla
        {
            get { return _lcPantalla; }
            set { _lcPantalla = value; }
        }
        private string _lcPantalla = "historico";

        private DataRow _drPropiedadesListado;
        /// <summary>
        /// Datatable para leer las propiedades del listado. 
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public DataRow _PropiedadesListado
        {
            get
            {
                // The row is loaded on demand and cached. It is never looked up for the default
                // "historico" screen or for a blank screen name, and in those cases it stays null
                // unless it is assigned.
                if (_drPropiedadesListado == null && !string.IsNullOrWhiteSpace(this._Pantalla) && this._Pantalla != "historico")
                {
                    _drPropiedadesListado = _GetInfoFromPantalla(this._Pantalla);
                }
                return _drPropiedadesListado;
            }
            set
            {
                // Assigning null is ignored, so the cached row cannot be cleared through this
                // setter. The name is rebuilt from the "nombre" column only when the row's table
                // has that column.
                if (value != null)
                {
                    _drPropiedadesListado = value;
                    if (_drPropiedadesListado.Table.Columns.Contains("nombre"))
                    {
                        // The getter reads back the row that was just stored, so no new lookup
                        // happens. The name gets a leading "@" before it is formatted.
                        _Nombre = FUNCTIONS._FormatearStringEspecial("@" + FUNCTIONS._Revisar_Descripcio(_PropiedadesListado["nombre"].ToString().Trim()));
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Grabacion de los check
        /// Se ejecutara cuando el usuario seleccione uno o varios registros, pulse F12, y haya 
        /// configurado los check en el listado [useCheckList=true] [TIPO 50 => check de tipo (***)
        /// si la condicion de la pagina de ayuda se cumple se marcara el registro correspondiente]
        /// </summary>
        /// <param name="tcKeyNavigate">Clave del boton de navegacion</param>
        /// <param name="trRowList">DataRow que se ha pulsado</param>
        public virtual void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
        }
        /// <summary>
        /// Lanza uno de los mantenimientos para hacer una Navegacion abriendolo directamente in situ
        /// </summary>
        /// <param name="tcKeyNavigate">Clave del boton de navegacion</param>
        /// <param name="trRowList">DataRow que se ha pulsado</param>
        /// <param name="tcNombreMante">Nombre del mantenimiento al que se vaa navegar</param>
        /// <param name="tcCodigo">Codigo al que se va a navegar</param>
        public virtual void _NavigateMante(string tcKeyNavigate, DataRow trRowList, string tcNombreMante, string tcCodigo)
        {
            btMante mante = new btMante();
            // The chained assignment gives both the form name and the .NET maintenance name the
            // same value.
            mante._Form = mante._NombreManteNet = tcNombreMante;
            mante._Codigo = tcCodigo;
            mante.PerformClick();
        }

        /// <summary>
        ///  Grabacion de los dobleclick
        /// </summary>
        /// <param name="tcKeyNavigate">Clave del boton de navegacion</param>
        /// <param name="trRowList">DataRow que se ha pulsado</param>
        /// <param name="tdicExtraParams">Parametros x opcional</param>
        public virtual void _Navigate(string tcKeyNavigate, DataRow trRowList, Dictionary<string, object> tdicExtraParams)
        {
        }

        /// <summary>
        /// Metodo Generico que realiza los clicks en una grafica. Por defecto Genera un FormGrafica a partirde los valores configurados.
        /// </summary>
        /// <param name="tcKeyGrafica"></param>
        public virtual void _NavigateGrafica(string tcKeyGrafica)
        {
            // This throws KeyNotFoundException if no chart is registered under the key. The chart
            // is bound to this report only when it has no report yet, so an existing binding is
            // kept.
            Grafica eGrafica = this._Graficas[tcKeyGrafica]; if (eGrafica._Listado == null) { eGrafica._Listado = this; } eGrafica._Show();
        }

        /// <summary>
        /// Grabacion de los check
        /// Se ejecutara cuando el usuario seleccione uno o varios registros, pulse F12, y haya 
        /// configurado los check en el listado [useCheckList=true] [TIPO 50 => check de tipo (***)
        /// si la condicion de la pagina de ayuda se cumple se marcara el registro correspondiente]
        /// </summary>
        /// <param name="tcKeyNavigate">Clave del boton de navegacion</param>
        /// <param name="trRowList">DataRow que se ha pulsado</param>
        public virtual void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
        }
        public virtual bool _NoValidarRegistrosSeleccionados(string tcClave)
        {
            return false;
        }

        public virtual void _SetGraficasConfig() { }

        //26/11/2019 
        /// <summary>
        /// Rellena el Leyenda del Google Maps
        /// </summary>
        /// <returns></returns>
        public virtual string _GoogleMaps_Leyenda() { return string.Empty; }

        /// <summary>
        /// Rellena el datatable personalizado con los datos del listado
        /// </summary>
        /// <param name="tdtDatosAuxi">Resultado del listado</param>
        /// <param name="tcCPEmpresa">Codigo Posrtal de la empresa</param>
        /// <param name="tcPOEmpresa">Poblacion de la empresa</param>
        /// <returns></returns>
        public virtual DataTable _GoogleMaps_TransformarDatos(DataTable tdtDatosAuxi, string tcCPEmpresa, string tcPOEmpresa) { return tdtDatosAuxi; }

        /// <summary>
        /// Relleno del datatable con coordenadas GPS
        /// </summary>
        /// <param name="tdtResultadosAuxi">Resultado del listado</param>
        /// <param name="tdtCodPos">Datatable como resultado devuelto por el proceso que relaciona la poblacion y el código postal</param>
        /// <returns></returns>
        public virtual DataTable _GoogleMaps_ObtenerCoordenadasGPS(DataTable tdtCodPos, DataTable tdtResultadosAuxi) { return tdtResultadosAuxi; }

        //22/06/2020 Métodos Abstractos para añadir el objeto (PointInfo) en el evento que ocurra de Hover por encima en la leyenda del objeto de PushPin
        /// <summary>
        /// Muestra la info necesaria del objeto o filtro que se seleccione, posicionando el ratón encima de la Leyenda del PushPin
        /// </summary>
        /// <param name="toPoint"></param>
        /// <param name="tnTotal"></param>
        public virtual void _GoogleMaps_PersonalizarPunto(Point toPoint, decimal tnTotal) { }

        #region FUNCIONES A EXTENDER PARA LA ENTRADA DE DATOS A LA TABLA
        /// <summary>
        /// Se ejecuta cuando el usuario quiere validar el dato para permitir la comprobacion de todo lo necesario antes de salvar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="editColum"> </param>
        public virtual void _EditColumnsCellValidating(object sender, ref EditColumnEventArgs editColum) { }

        /// <summary>
        /// Se ejecuta despues de introducir el dato el dato para permitir la comprobacion de todo lo necesario despues de salvar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="editColum"></param>
        public virtual void _EditColumnsCellValueChanged(object sender, ref EditColumnEventArgs editColum) { }

        public virtual void _EditColumnsCellEnter(object sender, ref EditColumnEventArgs editColum) { }
        public virtual void _EditColumnsReestablecerValorOriginal(object sender) { }


        #endregion

        #region Observador
        public IDisposable Subscribe(IProgresoObserver<ProgresoProceso> toObservador)
        {
            // Check whether observer is already registered. If not, add it.
            if (!_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Add(toObservador);
            }
            else
            {
                // The observer already in the list is equal to the one passed in, so this
                // assignment only swaps in the new reference. The list never holds duplicates, so
                // each observer is notified once.
                _lisObservadores[_lisObservadores.IndexOf(toObservador)] = toObservador;
            }
            // The return value is the observer list cast with "as". A List does not implement
            // IDisposable, so this always returns null, and callers cannot unsubscribe through it.
            // Use UnSubscribe instead.
            return _lisObservadores as IDisposable;
        }
        public void UnSubscribe(IProgresoObserver<ProgresoProceso> toObservador)
        {
            // Check if the observer is in the list.
            if (_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Remove(toObservador);
            }
        }

        #endregion

        public bool _ActionExecute(string key, out string messageDescription)
        {
            try
            {
                // A null key throws here on Trim and falls into the catch below. A blank key only
                // sets the message and returns false, without running the report.
                if (!string.IsNullOrEmpty(key.Trim()))
                {
                    // The report is run before the action, so the action sees fresh results. A
                    // failure in either step is logged and reported through messageDescription,
                    // and the method returns false.
                    this._Execute();
                    return this._ActionRun(key, out messageDescription);
                }
                else
                {
                    messageDescription = "No se ha indica la acción a realizar.";
                }
            }
            catch (Exception exception)
            {
                // The out parameter must be assigned on every path. The catch sets it so callers
                // always get text, whatever failed.
                messageDescription = "Se ha producido un error en el listado: " + exception.Message + ".";
                DB.Registrar_Error(exception);
            }
            return false;
        }

        /// <summary>
        /// Devuelve las columnas activas para que se muestren los destinos en la configuracion del mapa
        /// </summary>
        /// <returns></returns>
        public List<GoogleMapsConfig.GoogleMapsConfigColums> _GetNavigateGoogleMapsColumns()
        {
            List<ColumnDefinition> columnList = new List<ColumnDefinition>();
            List<GoogleMapsConfig.GoogleMapsConfigColums> GoogleMapsColumnList = new List<GoogleMapsConfig.GoogleMapsConfigColums>();

            // _AddedColumns must not be null here. Each column must also have a non-null
            // _GoogleMapsConfig when _PermiteGoogleMaps is true, or the filter throws.
            if (_AddedColumns.Count > 0)
            {
                columnList = _AddedColumns.Where(loCol => loCol._PermiteGoogleMaps && loCol._GoogleMapsConfig._Activo).ToList();
            }

            foreach (ColumnDefinition column in columnList)
            {
                foreach (GoogleMapsConfig.GoogleMapsConfigColums mapColumn in column._GoogleMapsConfig._ActiveColumns)
                {
                    // Duplicates are skipped by equality, so a map column shared by several added
                    // columns appears once, in the order it was first seen.
                    if (!GoogleMapsColumnList.Contains(mapColumn)) GoogleMapsColumnList.Add(mapColumn);
                }
            }

            return GoogleMapsColumnList;


        }

        public Dictionary<string, object> _ObtenerControlesFiltros()
        {
            return diccionarioControlesFiltros;
        }
        public Dictionary<string, object> _ObtenerControlesOpciones()
        {
            return diccionarioControlesOpciones;
        }
    }
}
