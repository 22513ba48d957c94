using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using static brinoria.listados.Clases.GoogleMaps;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.enumerations;
using brinoria.formul.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Kind of report: a plain listing, a chart or a process. Values are implicit ordinals, so
    /// inserting a member renumbers every later one.
    /// </summary>
    public enum TiposInformes
    {
        Listados,
        Gráficas,
        Procesos
    }

    public enum UbicacionEnMenu
    {
        Todos,
        Ventas,
        Compras,
        Contabilidad,
        Addon
    }

    /// <summary>
    /// How VAT is shown in amounts: hidden, excluded or included. It is paired with
    /// _AplicarIVAIncluido below.
    /// </summary>
    public enum TiposIVA
    {
        NoVisible,
        IVANoIncluido,
        IVAIncluido
    }

    /// <summary>
    /// Entity whose fields a listing offers. indeterminado is the zero value, so it is what an
    /// unset field holds.
    /// </summary>
    public enum ModoCampos
    {
        indeterminado,
        clientes,
        proveedores,
        artículos,
        lotes
    }

    /// <summary>
    /// Contract every listing implements: filters and options, execution, result navigation,
    /// editable columns, saved user views (presentation, search and analysis), printing, export and
    /// e-mail. It also reports progress through the inherited observable.
    /// </summary>
    public interface IListados : IProgresoObservable<ProgresoProceso>
    {
        AgrupacionFiltro _AgrupacionFiltroArticulo { get; }
        bool EsMultiejercicio { get; }
        string Firma { get; }
        /// <summary>
        /// Starting percentage for the progress notifier, so that a listing run inside a larger
        /// process can continue from where that process left off.
        /// </summary>
        int PorcentajeInicialNotificadorProgeso { get; set; }
        brinoria.ewbase.ewBonotera _BotoneraNavegacion { get; set; }
        brinoria.formul.Forms.FormListadoResultados _FormListadoResultados { get; set; }
        string _ReportFile { get; }
        string _ReportFileGrafica { get; }
        IFormBase _Form { get; }
        string _Error_Message { get; set; }
        string _Info_Message { get; set; }
        int _Decimales { get; }
        string _Mascara_Precios { get; }
        string _Mascara_Importe { get; }
        string _Mascara_TPC { get; }
        string _Mascara_Unidades { get; }
        string _Mascara_Peso { get; }
        string _Mascara_Cajas { get; }
        string _ProcessSuccessful_Message { get; set; }
        string _Pantalla { get; set; }
        string _Nombre { get; set; }
        string _Eje_X_Graficos { get; set; }
        bool VerImportes0 { get; set; }
        bool _NavegacionDirecta { get; set; }
        bool _CerrarForm { get; set; }
        /// <summary>
        /// Filters and options are keyed by name with untyped values. Each listing decides which
        /// keys it reads, so a missing key is the listing's concern.
        /// </summary>
        Dictionary<string, object> _Filtros { get; set; }
        Dictionary<string, object> _Opciones { get; set; }
        Dictionary<string, object> _VisualOpciones { get; set; }
        /// <summary>
        /// Columns that open a navigation, keyed by column name. _Navigate receives one of these
        /// keys together with the clicked row.
        /// </summary>
        Dictionary<string, string> _NavigateButtons { get; set; }
        List<string> _NavigateButtonsFreeRows { get; set; }
        Dictionary<string, string> _NavigateButtonsGoogleMaps { get; set; }
        Dictionary<string, string> _NavigateButtonsGraficas { get; set; }
        Dictionary<string, string> _NavigateButtonsCheck { get; set; }
        List<IListadoAccion> _NavigateButtonsActions { get; }
        /// <summary>
        /// Column name to edit definition. It works with the _EditColumnsCell handlers further
        /// down.
        /// </summary>
        Dictionary<string, string> _EditableColumns { get; set; }
        List<string> _FrozenColumns { get; set; }
        Dictionary<string, Dictionary<string, object>> AnalisisResultados { get; set; }
        bool _EditableColumnsSimpleMode { get; set; }
        /// <summary>
        /// No valida los registros seleccionado por ejemplo en el caso de mostrar
        /// por diferentes igualdades puntos
        /// </summary>
        /// <param name="tcClave"></param>
        /// <returns></returns>
        bool _NoValidarRegistrosSeleccionados(string tcClave);
        string _CheckConditions { get; set; }
        List<string> _NavigableColumns { get; set; }
        string[] _Ejercicios { get; set; }
        List<string> _ReportColumns { get; set; }

        /// <summary>
        /// El resultado de ejecuta la pasa a filtros por vendedor, y la definicion del reporte me interesa ponerel
        /// formato definitivo, y el resolver las labels.
        /// </summary>
        DataTable _Resultados { get; set; }

        /// <summary>
        /// Result as it came from execution, kept apart from _Resultados. This is what lets edited
        /// cells be restored by _EditColumnsReestablecerValorOriginal.
        /// </summary>
        DataTable _ResultadoOriginal { get; set; }
        DataRow _PropiedadesListado { get; set; }
        List<IInformacionListado> _Informacion { get; }
        string _NombreFicheroExportar { get; }
        bool _MostrarAviso { get; set; }
        DivisaConfiguracion _DivisaConfig { get; set; }
        List<IInfoAdicionalListados> _InfoAdicionalListados { get; }
        bool _EjecucionTareaProgramada { get; set; }

        /// <summary>
        /// Opens the target registered under tcKeyNavigate for the given result row.
        /// </summary>
        void _Navigate( string tcKeyNavigate, DataRow trRowList );

        void _NavigateMante( string tcKeyNavigate, DataRow trRowList, string tcNombreMante, string tcCodigo );

        /// <summary>
        /// Same as the two-argument form, with extra parameters handed to the navigation target.
        /// </summary>
        void _Navigate( string tcKeyNavigate, DataRow trRowList, Dictionary<string, object> tdicExtraParams );
        void _NavigateGrafica(string tcKeyGrafica);
        /// <summary>
        /// Multi-row variant used by the check-box navigation buttons: every selected row is passed
        /// at once.
        /// </summary>
        void _NavigateChecks( string tcKeyNavigate, DataRow[] trRowList );
        
        /// <summary>
        /// Points to draw on the map for the given key. The legend text is returned through the out
        /// parameter.
        /// </summary>
        List<Point> _GoogleMaps( string tcClave, out string tcLeyenda );

        void _SetDefaultValues( Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null );
        void _RefreshScreen( Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null );
        /// <summary>
        /// Copies control values into filters and options. With tlClear set, the current values are
        /// cleared first.
        /// </summary>
        void _ReadDataBindings( Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null, bool tlClear = false );

        void _SetGraficasConfig();
        void _SetColumnCaptions( Dictionary<string, string> tldTranslate = null );
        void _SetColumnWidth( Dictionary<string, int> tldTranslate = null );
        void _SetColumnMasks();

        List<string> _GetReportColumns();
        List<ColumnDefinition> _GetNavigateAddedColumns();
        List<GoogleMapsConfig.GoogleMapsConfigColums> _GetNavigateGoogleMapsColumns();

        void _ConvertVisualFiltersOptionsToObjects( Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null );
        ConfiguradorFiltroVisual _ConvertFilterToVisual( string tcClave, Dictionary<string, object> toFiltrosListado );

        /// <summary>
        /// _Valid checks the filters before execution. _ValidateConfiguration checks a named saved
        /// configuration.
        /// </summary>
        bool _Valid();
        bool _ValidateConfiguration(string lcNombreConf); //Valida si la configuracion es correcta
        DataTable _DataTable();
        /// <summary>
        /// Runs the query and returns the result table. _Process and _Execute_Process are the
        /// process-style entry points.
        /// </summary>
        DataTable _Execute();
        /// <summary>
        /// Save, load and delete the stored filters and options of the listing with the given id. 0
        /// is the default id.
        /// </summary>
        int _SaveFiltersOptions( int tlIdList = 0 );
        int _LoadFiltersOptions( int tlIdList = 0 );
        bool _DeleteFiltersOptions( int tlIdList = 0 );
        bool _SetListUserValues( Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null, bool tlClear = false );
        bool _Process();
        bool _Execute_Process();

        //Función que se llama desde otros desarrollos para guardar una presentación
        bool _SaveUserPresentacion(XElement tConfig, int tnId = -1, string tcNombre = "");
        /// <summary>
        /// Presentations are stored as XML. The three-element overload also carries the search and
        /// analysis settings. tnId -1 is the default id and tlDefecto marks the view as the default
        /// one.
        /// </summary>
        bool _SaveUserPresentacion(XElement tConfig, int tnId = -1, string tcNombre = "", bool tlPublico = false, bool tlDefecto = false);
        bool _SaveUserPresentacion(XElement loConfig, XElement loConfigBuscar, XElement loConfigAnalizar, int tnId = -1, string tcNombre = "", bool tlPublico = false, bool tlDefecto = false);
        bool _LoadUserPresentacion( int tnId );
        /// <summary>
        /// Loads a presentation by name into the referenced element. Returns false when it cannot
        /// be loaded.
        /// </summary>
        bool _LoadUserPresentacion( ref XElement tConfig, string tcNombre );
        bool _DeleteUserPresentacion( int tnId = -1 );

        /// <summary>
        /// Search and analysis views are kept as text plus configuration, with the same
        /// public/default flags as presentations.
        /// </summary>
        bool _GetUserBuscar( ref DataTable tdtPresentacion, int tnId = -1 );
        bool _SaveUserBuscar( string tcTexto, string tcConfig, int tnId = -1 );
        bool _SaveUserBuscar( string tcTexto, string tcConfig, int tnId = -1, bool tlPublico = false, bool tlDefecto = false );
        bool _DeleteUserBuscar( int tnId = -1 );

        bool _GetUserAnalisis( ref DataTable tdtPresentacion, int tnId = -1 );
        bool _SaveUserAnalisis( string tcTexto, string tcConfig, int tnId = -1 );
        bool _SaveUserAnalisis( string tcTexto, string tcConfig, int tnId = -1, bool tlPublico = false, bool tlDefecto = false );
        bool _DeleteUserAnalisis( int tnId = -1 ); 

        bool _PrintPersonalize( DataTable tdtDataTableListado );

        /// <summary>
        /// Returns another IListados instance for the same listing.
        /// </summary>
        IListados _Clonar();

        bool _AplicarIVAIncluido { get; set; }
        /// <summary>
        /// Filters and options go to strings and back. The two methods must stay symmetric so that
        /// a saved listing can be restored, for example by _ScheduledTask.
        /// </summary>
        bool _SerializeFiltrosOpciones( ref string tcFiltros, ref string tcOpciones );
        bool _DeserializeFiltrosOpciones( string tcFiltros, string tcOpciones );

        bool _Imprimir_CambiarFecha { get; set; }
        bool _Imprimir_CambiarNumPagina { get; set; }

        bool _ConfiguracionGraficosDiponible { get; }
        GraficaDefaultConfig _ConfiguracionGraficos { get; set; }

        //notificacion de la clave de desencriptado de imagenes con el servicio
        string PromptPassword();

        // propiedades para toda la clase
        string _Modulo
        {
            get;
        }

        /// <summary>
        /// Whether the listing allows its results to be refreshed.
        /// </summary>
        bool _PermiteRefresco
        {
            get;
            set;
        }
         
        /// <summary>
        /// Se devuelven todos lo filtro y opciones seleccionadas en la ventana de configuración
        /// </summary>
        Dictionary<string, object> _FiltrosReport
        {
            get;
        }
        /// <summary>
        /// Obtiene si el formulario es de tipo widget o no
        /// </summary>
        bool EnWidget
        {
            get;
            set;
        }

        //Listados simulacion operativo de stocks animado
        bool _ListadoOperativo
        {
            get;
            set;
        }
        /// <summary>
        /// Columnas editables
        /// </summary>
        void _EditColumnsCellValidating(Object sender, ref EditColumnEventArgs editColum);
        void _EditColumnsCellValueChanged(Object sender, ref EditColumnEventArgs editColum);
        void _EditColumnsCellEnter(Object sender, ref EditColumnEventArgs editColum);
        void _EditColumnsReestablecerValorOriginal(Object sender);
        /// <summary>
        /// Runs the registered action with this key. A description of the outcome comes back in
        /// messageDescription.
        /// </summary>
        bool _ActionExecute(string key, out string messageDescription);

        /// <summary>
        /// Lista de todas las entidades que debe definir el listado para mostrarlas
        /// en el widget de presentaciones, y tambien en la configuración.
        /// Se usa en los mantenimientos pero en los listados debemos añadir una nueva definicion.
        /// </summary>
        Dictionary<string, IDefEntidad> _dicDefEntidades { get; set; }

        /// <summary>
        /// Fila del resultado con la presentación seleccionada. De momento null o rellenado.
        /// Si se propaga algo a algún dataset "padre" aqui podran suscribirse.
        /// </summary>
        System.Data.DataRow _SelectedConfig { get; set; }

        /// <summary>
        /// Carga la configuración por defecto del listado, si la tiene.
        /// </summary>
        void _LoadDefaultConfig();
        /// <summary>
        /// Columnas añadidas del visor de columnas. De momento por compatibilidad añado esta propiedad,
        /// pero tambien se editan en el resultado directamente añadiendo campos.
        /// </summary>
        List<ColumnDefinition> _AddedColumns { get; set; }

        /// <summary>
        /// Combined counterpart of _ResultadoOriginal.
        /// </summary>
        DataTable _ResultadoOriginalCombinado { get; set; }

        /// <summary>
        /// Devuelve el listado de columnas implementadas por el listado
        /// </summary>
        List<string> _CheckColums { get; }

        /// <summary>
        /// Listado de comunicados
        /// </summary>
        List<IListadoComunicado> _Comunicados { get; }

        /// <summary>
        /// Plantilla de Comunicados
        /// </summary>
        IListadoComunicadoPlantilla _ListadoComunicadoPlantilla { get; }
        List<IListadoComunicado> _GetComunicados();

        /// <summary>
        /// Ejecución informe configurable para poder llamar al informe configurable
        /// </summary>
        bool _EjecucionInformeConfigurable { get; set; }

        IEvaluadorCelda _GetEvaluadorCeldaPersonalizado();

        /// <summary>
        /// Export methods take the file name by ref, so the name actually written is visible to the
        /// caller.
        /// </summary>
        bool _ExportarCSV(ref string tcNombreFichero);

        bool _ExportarXLSX(ref string tcNombreFichero);

        bool _Print(string tcEspecificarImpresora = "", string tcPantalla = "");

        bool _Exportar(Listados.ExportType toTipoDocumento, string tcRutaFichero, bool tlAbrirFichero = false, string tcPantalla = "");

        /// <summary>
        /// tlSendEmail chooses between sending the export directly and only preparing it.
        /// </summary>
        bool _Enviar(Listados.ExportType toTipoDocumento, string tcEmailDestino = "", string tcAsunto = "", string tctTexto = "", bool tlSendEmail = false);

        /// <summary>
        /// Subscribes to default-value notifications. UnsubscribeValoresDefecto must be called to
        /// release that subscription.
        /// </summary>
        void SubscribeValoresDefecto(IObservable<ValoresEstablecidos> toNotificador);

        void UnsubscribeValoresDefecto();

        /// <summary>
        /// Applies default values that arrived while notifications were pending to the given visual
        /// filters and options.
        /// </summary>
        void _AplicarValoresPorDefectoPendientes(Dictionary<string, object> tdicFiltrosVisuales, Dictionary<string, object> tdicOpcionesVisuales);

        void _ScheduledTask();

        /// <summary>
        /// This interface does not derive from IDisposable, so a using block cannot call Dispose.
        /// Callers must call it explicitly.
        /// </summary>
        void Dispose();
    }

    /// <summary>
    /// Process listing that can also publish a result notification, with an icon, text, an optional
    /// result table and a category. tlVisibleRestoUsuarios decides whether other users see it.
    /// </summary>
    public interface IProcesos : IListados, IProgresoObservable<ProgresoProceso>
    {
        void NotificarResultadoProceso(NotificaIconos teIcono, string tcDescripcion, DataTable tdResultados = null, string tcCategoria = "", bool tlVisibleRestoUsuarios = false);
    }
}
