/*
 * Holds the state for preparing, submitting and tracking one fiscal declaration for the current
 * company. The constructor reads session globals. _Load resolves the company, the tax label, the
 * tax types, the periods and the configuration. _Execute clears earlier results, validates, then
 * runs loading, preparation, incidence review and submission as a short-circuiting chain. Progress
 * goes out through the _StateModelo event, and the certificate upload and delete operations attach
 * a private handler to that same event to report their outcome. The generated-declaration history
 * is created lazily on first access to _HistoricoModelo and is shared by _Save, _Delete and
 * _ExisteDeclaracion.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Forms;
using brinoria.listados.Clases;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscal: Interficies.IModeloFiscal, IDisposable
    {
        /// <summary>
        /// Reads every session setting once, at construction. Changes made to those globals
        /// afterwards are not seen here, except the company code, which _Load reads again.
        /// </summary>
        public ModeloFiscal()
        {
            _lEjercicio_Partido = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Parti"));
            _cAny = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
            _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            // Replaces the empty-array initializer with a one-slot array whose only entry stays
            // null until something fills it.
            _cEjercicios = new string[1];
            _cCuentaPrtrganiac = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_prtrganiac"));
            _cCuentaPrtrganii = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_prtrganii"));
            _cCuentaPrtrgapiac = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_prtrgapiac"));
            _cCuentaPrtrgapii = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_prtrgapii"));
            _lProrrataAplicar = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        }
        protected string _cIdClaveTipoDeclaracion = "tipo_declaration";
        protected string _cIdResultadoDeclaracion = "resultado";
        protected string _cIdClaveCompensar = "Compensar";
        protected string _cCuentaPrtrganiac = string.Empty;
        protected string _cCuentaPrtrganii = string.Empty;
        protected string _cCuentaPrtrgapiac = string.Empty;
        protected string _cCuentaPrtrgapii = string.Empty;
        /// <summary>
        /// Number of decimals used for rounding; defaults to 2.
        /// </summary>
        protected int _nDecimalesRedondeo = 2;
        protected internal string _cExtensionGeneracion = "txt";
        /// <summary>
        /// Informational messages for the user. _Execute clears them at the start of each run, and
        /// PrevalidateShow joins them into a single Yes/No prompt.
        /// </summary>
        protected internal List<string> _lstMensajes_Informativos = new List<string>();
        private string _cCertificate = string.Empty;
        CallaBex.S50.Modelos451.Modelos451 _oModelo451;
        brinoria.contabilidad.eComplianceAcciones _oAccion;
        protected internal DateTime _dFechaIni;
        protected internal DateTime _dFechaFin;
        protected internal DateTime _dCorrectedTransactionDate;
        protected internal System.Windows.Forms.Timer _oTimerModelo;
        protected internal bool _lEjercicio_Partido;
        protected internal bool _lResumenAnual;
        protected internal bool _lDeclaracionMensual;
        protected internal bool _lUltimoPeriodo;
        protected internal string _cSubmissionReportType = string.Empty;
        protected internal string _cIVA = "IVA";
        protected internal string _cAny = string.Empty;
        protected internal string _cPeriodoFiscal = string.Empty;

        #region "DisposableObject"
        /// <summary>
        /// Dispose function
        /// </summary>
        public void Dispose()
        {            
            // The timer is disposed in every case, but the lists, the state handler and the
            // history generation are only released when a _oModelo451 instance was set.
            TimerDispose();
            if (this._oModelo451 != null)
            {
                this._lstRegistrosFiscales.Clear();
                this._lstDetalleRegistrosFiscales.Clear();
                this._lstTiposImpositivos.Clear();
                // Removing a handler that was never attached does nothing in C#, so this is
                // harmless when no certificate action ran.
                this._StateModelo -= ModeloFiscal__UploadCertificateStateModelo;
                this.ExecuteComplianceEvents(true);
                this._oModelo451 = null;
                this._oHistoricoGeneracion = null;
            }
        }
        #endregion "DisposableObject"
        /// <summary>
        /// Compliance year used until _EjercicioCompliance is assigned.
        /// </summary>
        private string _cEjercicioCompliance = "2019";
        private string _cEjercicioPartido = string.Empty;
        /// <summary>
        /// Period number, starting at 1. _ExisteDeclaracion and _Save compare it against the
        /// history items.
        /// </summary>
        private int _nPeriodo = 1;
        /// <summary>
        /// Replaced as a whole through the _ResultadoDeclaracion setter, which also forwards the
        /// new dictionary to the current history generation.
        /// </summary>
        private Dictionary<string, object> _dictResultadoDeclaracion = new Dictionary<string, object>();
        private List<IValidacionRegistroModelo> _lstErrores = new List<IValidacionRegistroModelo>();
        /// <summary>
        /// Starts as NoDefinida.
        /// </summary>
        private brinoria.contabilidad.eComplianceWorkingMode _oComplianceWorkingMode = brinoria.contabilidad.eComplianceWorkingMode.NoDefinida;

        #region _StateModelo
        /// <summary>
        /// State notification used across the model. _Execute and the certificate operations
        /// announce Generating, and fall back to WithouthState when their work fails.
        /// </summary>
        public delegate void _StateModelo_Handler(brinoria.contabilidad.eComplianceStates toComplianceActions);
        public event _StateModelo_Handler _StateModelo;
        private void StateModelo(brinoria.contabilidad.eComplianceStates toComplianceActions)
        {
            // Raised only when there is at least one subscriber; with none, the state change is
            // silently dropped.
            if (_StateModelo != null)
                _StateModelo(toComplianceActions);
        }
        #endregion "_StateModelo"

        #region _HistoricoRefresh
        public delegate void _HistoricoRefresh_Handler();
        public event _HistoricoRefresh_Handler _HistoricoRefresh;
        private void HistoricoRefresh()
        {
            // Notifies listeners that the declaration history should be reloaded; it does nothing
            // when no one is subscribed.
            if (_HistoricoRefresh != null)
                _HistoricoRefresh();
        }
        #endregion "_HistoricoRefresh"

        #region _FileDownloaded
        /// <summary>
        /// FileDownloaded
        /// </summary>
        public delegate bool _FileDownloaded_Handler(string tcFilePath, int tnFileDownload, int tnTotalFiles);
        /// <summary>
        /// Reports the progress of each downloaded file as current number and total. The bool
        /// returned by the handler is discarded by FileDownloaded.
        /// </summary>
        public event _FileDownloaded_Handler _FileDownloaded;
        private void FileDownloaded(string tcFilePath, int tnFileDownload, int tnTotalFiles)
        {
            if (_FileDownloaded != null)
                _FileDownloaded(tcFilePath, tnFileDownload, tnTotalFiles);
        }
        #endregion "_FileDownloaded"

        #region _FileCertificate

        public delegate void _FileCertificate_Handler(string tcCertificate);
        /// <summary>
        /// Raised by the _Certificate setter on every assignment, including assignment of an empty
        /// string.
        /// </summary>
        public event _FileCertificate_Handler _FileCertificate;
        #endregion _FileCertificate

        #region "public ModeloFiscal"
        /// <summary>
        /// Summary fiscal records. _Execute clears this list before each run, and Dispose clears it
        /// as well.
        /// </summary>
        protected internal List<IRegistroFiscal> _lstRegistrosFiscales = new List<IRegistroFiscal>();
        protected internal List<IRegistroFiscal> _lstDetalleRegistrosFiscales = new List<IRegistroFiscal>();
        protected internal Dictionary<string, List<int>> _dictExcluirOperacionesAsiento = new Dictionary<string, List<int>>();
        /// <summary>
        /// Tax types, filled by LoadTiposImpositivos during _Load.
        /// </summary>
        protected internal List<ITipoImpositivo> _lstTiposImpositivos = new List<ITipoImpositivo>();
        /// <summary>
        /// Backing field for _HistoricoModelo; stays null until that property is first read.
        /// </summary>
        private HistoricoModelo _oHistoricoModelo;
        /// <summary>
        /// Set by _Load from the company's generation path, and can be overwritten through
        /// _RutaGeneracion.
        /// </summary>
        private string _cRutaGeneracion { get; set; }
        private bool _lUniversalAPI
        {
            get
            {
                // && binds tighter than ||, so this reads as (year >= 2022 and model 425) or (year
                // >= 2023 and model in lstModelos). Worked cases: model 111 starting in 2022 gives
                // false, the same model in 2023 gives true, and model 425 in 2022 gives true.
                if (this._dFechaIni.Year >= 2022 && this._Modelo == "425" || this._dFechaIni.Year >= 2023 && lstModelos.Contains(this._Modelo))
                    return true;
                return false;
            }
        }
        private List<string> lstModelos = new List<string>() { "111", "115", "130", "425", "417", "420" };
        protected List<string> lstModelosNoOptionalData = new List<string>() { "425", "111", "115", "417", "130", "420" };
        protected bool _lNoOptionalData
        {
            get
            {
                // Model 425 qualifies from start year 2024, and every model in
                // lstModelosNoOptionalData qualifies from 2025. For example, model 130 gives false
                // in 2024 and true in 2025.
                if ((this._Modelo == "425" && this._dFechaIni.Year >= 2024) || (this.lstModelosNoOptionalData.Contains(this._Modelo) && this._dFechaIni.Year >= 2025))
                    return true;

                return false;
            }
        }

        protected List<string> lstModelosNoRepresentatives = new List<string>() { "425" };
        protected bool _lNoRepresentatives
        {
            get
            {
                // Only model 425 is listed, and it qualifies only from start year 2024 onward.
                if (this.lstModelosNoRepresentatives.Contains(this._Modelo) && this._dFechaIni.Year >= 2024)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Null means the letters table has not been queried yet. After the first query, the answer
        /// is cached for the life of this instance.
        /// </summary>
        private bool? _lLetrasAJ;
        protected internal bool _lLetrasAjusteREBU
        {
            get
            {
                // Runs the query at most once per instance. The result is true when any row in the
                // common letters table has opera_aj set to true.
                if (_lLetrasAJ.HasValue == false)
                {
                    DataTable ldtLetrasAJ = new DataTable();
                    brinoria.db.DB.SQLExec("Select codigo FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "letras") + " WHERE opera_aj = " + brinoria.db.DB.SQLTrue(), ref  ldtLetrasAJ);
                    // A null table or a table with no rows both give false.
                    _lLetrasAJ = (ldtLetrasAJ != null && ldtLetrasAJ.Rows.Count > 0);
                    brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldtLetrasAJ);
                }
                // _lLetrasAJ always holds a value at this point, so the conversion returns that
                // stored flag.
                return Convert.ToBoolean(_lLetrasAJ);
            }
        }
        #endregion "public ModeloFiscal"

        #region "Cadenas"
        public string _Pantalla
        {
            get
            {
                return this._cPantalla;
            }
            set
            {
                this._cPantalla = value;
            }
        }
        public string _Descripcion
        {
            get
            {
                return this._cDescripcion;
            }
            set
            {
                this._cDescripcion = value;
            }
        }
        private string _cPantalla = string.Empty;
        private string _cDescripcion = string.Empty;
        /// <summary>
        /// Per-instance list of fiscal years. The constructor replaces this empty array.
        /// </summary>
        protected string[] _cEjercicios = new string[0];
        /// <summary>
        /// NumeroPeriodo
        /// </summary>
        private string _cNumeroPeriodo = string.Empty;
        public string _NumeroPeriodo
        {
            get
            {
                return this._cNumeroPeriodo;
            }
            set
            {
                // The period settlement is recalculated only when the value actually changes, so
                // assigning the same number again does nothing.
                if (this._cNumeroPeriodo != value)
                {
                    this._cNumeroPeriodo = value;
                    this._PeriodoLiquidacion();
                }
            }
        }
        /// <summary>
        /// Periodos
        /// </summary>
        private DataTable _dtPeriodos = new DataTable();
        public DataTable _Periodos
        {
            get
            {
                // Returns the same DataTable instance every time, so changes made by callers
                // affect the model's own period list.
                return _dtPeriodos;
            }
        }
        /// <summary>
        /// Item HistoricoModelo
        /// </summary>
        public HistoricoModelo _HistoricoModelo
        {
            get
            {
                // Built on first access from the current company, model and the sustitutiva,
                // complementaria, direct-presentation and annual flags, then loaded. Later changes
                // to those flags do not rebuild the cached instance.
                if (this._oHistoricoModelo == null)
                {
                    this._oHistoricoModelo = new HistoricoModelo(this._cEmpresa, this._Modelo, this._lSustitutiva, this._lComplementaria, this._lPresentacionDirecta, "", this._lAnual);
                    this._oHistoricoModelo._Load();
                }
                return this._oHistoricoModelo;
            }
        }

        /// <summary>
        /// Service state object, created once per model instance.
        /// </summary>
        private ServiceModelo _oServiceModelo = new ServiceModelo();
        public ServiceModelo _StateService
        {
            get
            {
                // Always returns the single ServiceModelo created for this instance.
                return _oServiceModelo;
            }
        }

        private brinoria.contabilidad.eComplianceStates _eComplianceState;
        /// <summary>
        /// Compliance state, stored and returned without any validation.
        /// </summary>
        public brinoria.contabilidad.eComplianceStates _ComplianceState
        {
            get
            {
                return this._eComplianceState;
            }
            set
            {
                this._eComplianceState = value;
            }
        }
        /// <summary>
        /// Territorio
        /// </summary>
        protected internal brinoria.contabilidad.eTerritorioModelo _oTerritorio;
        /// <summary>
        /// Read-only. The territory is set through the protected internal field, and _Load uses it
        /// to choose between IGIC and IVA.
        /// </summary>
        public brinoria.contabilidad.eTerritorioModelo _Territorio
        {
            get
            {
                return this._oTerritorio;
            }
        }
        /// <summary>
        /// Modelo
        /// </summary>
        protected internal string _cModelo = string.Empty;
        /// <summary>
        /// Read-only model code. _lUniversalAPI, _lNoOptionalData and _lNoRepresentatives all
        /// compare against this value.
        /// </summary>
        public string _Modelo
        {
            get
            {
                return this._cModelo;
            }
        }
        /// <summary>
        /// Anual
        /// </summary>
        protected internal bool _lAnual;
        public bool _Anual
        {
            get
            {
                return this._lAnual;
            }
        }
        /// <summary>
        /// PeriodosRetenciones
        /// </summary>
        protected internal bool _lPeriodosRetenciones;
        public bool _PeriodosRetenciones
        {
            get
            {
                return this._lPeriodosRetenciones;
            }
        }
        /// <summary>
        /// PeriodoLiquidado
        /// </summary>
        protected internal bool _lPeriodoLiquidado;
        /// <summary>
        /// Tipo Declaracion
        /// </summary>
        protected internal brinoria.contabilidad.eTipoDeclaracion _oTipoDeclaracion = brinoria.contabilidad.eTipoDeclaracion.Normal;
        /// <summary>
        /// Setting this changes _DeclaracionSustitutiva and _DeclaracionComplementaria, which are
        /// computed from it on every read.
        /// </summary>
        public brinoria.contabilidad.eTipoDeclaracion _TipoDeclaracion
        {
            get
            {
                return this._oTipoDeclaracion;
            }
            set
            {
                this._oTipoDeclaracion = value;
            }
        }
        /// <summary>
        /// Titulo
        /// </summary>
        protected internal string _cTitulo = string.Empty;
        public string _Titulo
        {
            get
            {
                return this._cTitulo;
            }
        }
        /// <summary>
        /// DeclaracionSustitutiva
        /// </summary>
        public bool _DeclaracionSustitutiva
        {
            get
            {
                // Derived from the declaration type. This is separate from the _lSustitutiva field
                // that is passed to HistoricoModelo.
                return this._oTipoDeclaracion == brinoria.contabilidad.eTipoDeclaracion.Sustitutiva;
            }
        }
        /// <summary>
        /// DeclaracionComplementaria
        /// </summary>
        public bool _DeclaracionComplementaria
        {
            get
            {
                // Derived from the declaration type. This is separate from the _lComplementaria
                // field that is passed to HistoricoModelo.
                return this._oTipoDeclaracion == brinoria.contabilidad.eTipoDeclaracion.Complementaria;
            }
        }
        /// <summary>
        /// Complementaria
        /// </summary>
        protected internal bool _lComplementaria;
        /// <summary>
        /// Plain flag, independent of _TipoDeclaracion, and one of the inputs used to build the
        /// cached history.
        /// </summary>
        public bool _Complementaria
        {
            get
            {
                return this._lComplementaria;
            }
        }
        /// <summary>
        /// Sustitutiva
        /// </summary>
        protected internal bool _lSustitutiva;
        /// <summary>
        /// Plain flag, independent of _TipoDeclaracion, and one of the inputs used to build the
        /// cached history.
        /// </summary>
        public bool _Sustitutiva
        {
            get
            {
                return this._lSustitutiva;
            }
        }
        /// <summary>
        /// PresentacionDirecta
        /// </summary>
        protected internal bool _lPresentacionDirecta;
        /// <summary>
        /// One of the inputs passed to HistoricoModelo when the history is first created.
        /// </summary>
        public bool _PresentacionDirecta
        {
            get
            {
                return this._lPresentacionDirecta;
            }
        }
        /// <summary>
        /// Representantes
        /// </summary>
        protected internal bool _lRepresentantes;
        public bool _Representantes
        {
            get
            {
                return this._lRepresentantes;
            }
        }
        /// <summary>
        /// NumeroJustificante
        /// </summary>
        protected internal string _cNumeroJustificante = string.Empty;
        /// <summary>
        /// For complementary declarations, _ExisteDeclaracion looks for a history item whose
        /// receipt number equals this value.
        /// </summary>
        public string _NumeroJustificante
        {
            get
            {
                return this._cNumeroJustificante;
            }
            set
            {
                this._cNumeroJustificante = value;
            }
        }
        /// <summary>
        /// NumeroDeclaracionAnterior
        /// </summary>
        protected internal string _cNumeroDeclaracionAnterior = string.Empty;
        /// <summary>
        /// For substitute declarations, _ExisteDeclaracion looks for a history item whose
        /// previous-declaration number equals this value.
        /// </summary>
        public string _NumeroDeclaracionAnterior
        {
            get
            {
                return this._cNumeroDeclaracionAnterior;
            }
            set
            {
                this._cNumeroDeclaracionAnterior = value;
            }
        }
        /// <summary>
        /// Wraps the private auto-property. A later _Load overwrites any value set here with the
        /// company's path.
        /// </summary>
        public string _RutaGeneracion
        {
            get
            {
                return this._cRutaGeneracion;
            }
            set
            {
                this._cRutaGeneracion = value;
            }
        }

        /// <summary>
        /// Color
        /// </summary>
        protected internal System.Drawing.Color _oColor = System.Drawing.Color.Black;
        public System.Drawing.Color _Color
        {
            get
            {
                return this._oColor;
            }
        }
        /// <summary>
        /// Ejercicio
        /// </summary>
        protected internal string _cEjercicio = string.Empty;
        /// <summary>
        /// _Save and _ExisteDeclaracion parse this value with Convert.ToInt16, so it must hold a
        /// whole number within the short range. Otherwise those calls throw.
        /// </summary>
        public string _Ejercicio
        {
            get
            {
                return this._cEjercicio;
            }
            set
            {
                this._cEjercicio = value;
            }
        }
        /// <summary>
        /// EjercicioCompliance
        /// </summary>
        public string _EjercicioCompliance
        {
            // Compliance year; defaults to "2019".
            get
            {
                return this._cEjercicioCompliance;
            }
            set
            {
                this._cEjercicioCompliance = value;
            }
        }
        protected internal string _cEmpresa = string.Empty;
        /// <summary>
        /// Periodo
        /// </summary>
        public int _Periodo   
        {
            // Setting this does not trigger a period settlement, unlike _NumeroPeriodo.
            get
            {
                return this._nPeriodo;
            }
            set
            {
                this._nPeriodo = value;
            }
        }
        /// <summary>
        /// Created and loaded by _Load, and reloaded whenever the session company changes.
        /// </summary>
        protected internal brinoria.empresa.Empresa _oEmpresa;
        public IBusiness _Business { get; set; }
        public ISourceEntry _SourceEntries { get; set; }
        public brinoria.contabilidad.eComplianceWorkingMode _WorkingMode
        {
            get
            {
                // Computed again on every read by WorkingMode().
                return this.WorkingMode();
            }
        }

        public brinoria.contabilidad.eComplianceAcciones _AccionModelo
        {
            get
            {
                // The last action started: Load, Delete, UploadCertificate or
                // DeleteGlobalCertificate. _ShowModelo and the certificate state handler branch on
                // this value.
                return this._oAccion;
            }
        }
        public List<IRegistroFiscal> _RegistrosFiscales
        {
            get
            {
                return this._lstRegistrosFiscales;
            }
        }
        public string _Mensaje_Error { get; set; }
        /// <summary>
        /// EditableObjects
        /// </summary>
        public Dictionary<string,string> _EditableObjects
        {
            get
            {
                // Computed on every read by calling _EditableObjectsModelo().
                return this._EditableObjectsModelo();
            }
        }
        /// <summary>
        /// ResultadoDeclaracion
        /// </summary>  
        public Dictionary<string, object> _ResultadoDeclaracion
        {
            get
            {
                return this._dictResultadoDeclaracion;
            }
            set
            {
                // Only assigning a new dictionary forwards it to the current history generation.
                // Changing entries of the returned dictionary does not call _AddCalculations.
                this._dictResultadoDeclaracion = value;
                if (this._oHistoricoGeneracion != null)                
                    this._oHistoricoGeneracion._AddCalculations(this._dictResultadoDeclaracion);                
            }
        }
        /// <summary>
        /// Errores
        /// </summary>
        public List<IValidacionRegistroModelo> _Errores
        {
            get
            {
                // Validation incidents found during a run. _Execute clears them, _AddIncidencia
                // appends to them, and _ShowIncidencias shows them.
                return _lstErrores;
            }
            set
            {
                _lstErrores = value;
            }
        }
        /// <summary>
        /// Current history generation. _Save picks it by version, period and year, and
        /// _ResultadoDeclaracion feeds calculations into it.
        /// </summary>
        protected internal HistoricoModelo.Generacion _oHistoricoGeneracion;
        protected internal int _nVersionHistoricoGeneracion;
        protected internal bool _lGenerateInformation;
        /// <summary>
        /// True only while the dialog opened by _Show() is running.
        /// </summary>
        protected internal bool _lLinkForm;
        protected bool _lProrrataAplicar;
        #endregion "Cadenas"

        #region _Load
        /// <summary>
        /// Load
        /// </summary>
        public bool _Load()
        {
            // Reads the session company again on every load. The Empresa object is loaded again
            // only when the code differs from the one already loaded.
            string lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            if (this._oEmpresa == null)
                this._oEmpresa = new brinoria.empresa.Empresa();

            if (_oEmpresa._Codigo != lcEmpresa)
            {
                this._oEmpresa._Codigo = lcEmpresa;
                this._oEmpresa._Load();
            }

            // Canarias uses the IGIC label; every other territory uses IVA.
            if (this._oTerritorio == brinoria.contabilidad.eTerritorioModelo.Canarias)
                _cIVA = "IGIC";
            else
                _cIVA = "IVA";

            // Generation path taken from the company settings; this overwrites any earlier
            // _RutaGeneracion value.
            _cRutaGeneracion = this._oEmpresa._RutaGeneracionModelos;
            LoadTiposImpositivos();
            // Short-circuits in order. If the periods fail to load, neither prevalidation (called
            // here with false) nor configuration loading runs.
            return LoadPeriodos() && _PreValidateModel(false) && this._LoadConfiguracion();
        }
        #endregion "_Load"

        #region _Save
        /// <summary>
        /// Save
        /// </summary>
        public bool _Save()
        {
            // The history is saved first. The generation lookup afterwards runs even when the save
            // fails.
            bool _lOk = this._HistoricoModelo._Save();
            // Matches on version, period and year. For example, version 2, period 3 and
            // _cEjercicio "2024" pick the first item with exactly those values.
            List<HistoricoModelo.Generacion> _lstGeneraciones = this._HistoricoModelo._Items.Where(reg => reg._Version == this._nVersionHistoricoGeneracion && reg._Periodo == this._nPeriodo && reg._Ejercicio == Convert.ToInt16(this._cEjercicio)).ToList();
            // When nothing matches, _oHistoricoGeneracion keeps whatever value it had before.
            if (_lstGeneraciones != null && _lstGeneraciones.Count > 0)
                this._oHistoricoGeneracion = _lstGeneraciones.First();
            return _lOk;
        }
        #endregion "_Save"
                
        #region _Execute
        /// <summary>
        /// Execute
        /// </summary>
        public bool _Execute()
        {
            // Resets the messages, incidents and annual-summary flag, so nothing carries over from
            // a previous run.
            this._Mensaje_Error = string.Empty;
            this._lstMensajes_Informativos.Clear();
            this._lstErrores.Clear();
            this._lResumenAnual = false;

            // If the service check fails, the method returns before any usage data is sent and
            // before any state notification.
            if (this._ValidateServiceExecute() == false)
                return false;

            this._EnviarDatosUso();               

            // Generating is announced before the record lists are cleared and before validation
            // starts.
            this.StateModelo(brinoria.contabilidad.eComplianceStates.Generating);
            this._lstRegistrosFiscales.Clear();
            this._lstDetalleRegistrosFiscales.Clear();

            // Prevalidation called with true here, whereas _Load calls it with false. On failure,
            // the state returns to WithouthState.
            if (this._PreValidateModel(true) == false)
            {
                this.StateModelo(brinoria.contabilidad.eComplianceStates.WithouthState);
                return false;
            }

            // Each step runs only if the previous one succeeded. _ShowIncidencias returns false
            // when the user does not accept the incidents form, so submission is skipped. Any
            // failure resets the state to WithouthState.
            bool _lOk = this._ExecuteLoadData() && this._PrepareData() && this._ShowIncidencias() && this._ExecuteCompliance();
            if (!_lOk)
                this.StateModelo(brinoria.contabilidad.eComplianceStates.WithouthState);

            return _lOk;
        }
        /// <summary>
        /// An error message is shown on its own and gives false, and the informational messages are
        /// then skipped. Otherwise the informational messages are trimmed and joined with a blank
        /// line between them. For example, "A " and "B" become "A", an empty line, then "B".
        /// Answering No gives false.
        /// </summary>
        bool PrevalidateShow()
        {
            bool _lOk = true;
            string _cMensajes_Informativos = string.Empty;
            if (string.IsNullOrWhiteSpace(this._Mensaje_Error) == false)
            {
                brinoria.functions.FUNCTIONS._MessageBox(this._Mensaje_Error, this._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _lOk = false;
            }
            if (_lOk && this._lstMensajes_Informativos.Count > 0)
            {
                foreach (string _cMensaje in this._lstMensajes_Informativos)
                {
                    _cMensajes_Informativos += (string.IsNullOrWhiteSpace(_cMensajes_Informativos) ? "" : Environment.NewLine + Environment.NewLine) + _cMensaje.Trim();
                }
                if (brinoria.functions.FUNCTIONS._MessageBox(_cMensajes_Informativos, this._Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    _lOk = false;
            }
            return _lOk;
        }
        /// <summary>
        /// A null or empty list adds nothing. Otherwise each record becomes one incident of the
        /// given validation and incidence type.
        /// </summary>
        protected void _AddIncidencias(List<IRegistroFiscal> tlstRegsitrosFiscales, brinoria.enumerations.TipoValidacion toTipoValidacion, TipoIncidenciaModelo toTipoIncidenciaModelo)
        {
            if (tlstRegsitrosFiscales != null && tlstRegsitrosFiscales.Count > 0)
            {
                foreach (IRegistroFiscal _regFiscal in tlstRegsitrosFiscales)
                {
                    this._AddIncidencia(toTipoValidacion, toTipoIncidenciaModelo, _regFiscal);
                }
            }
        }
        protected void _AddIncidencia(brinoria.enumerations.TipoValidacion toTipoValidacion, TipoIncidenciaModelo toTipoIncidenciaModelo, IRegistroFiscal toRegistroFiscal)
        {
            IValidacionRegistroModelo _regError = null;
            // Each call adds a new entry to _Errores; duplicates are not checked.
            _regError = new ValidacionRegistro(toTipoValidacion, toTipoIncidenciaModelo, toRegistroFiscal);
            this._Errores.Add(_regError);
        }

        #endregion "_Execute"

        #region _Show
        public void _Show()
        {
            // The flag is raised only for the duration of the modal dialog.
            this._lLinkForm = true;
            new FormModelo(this)._ShowDialog();
            this._lLinkForm = false;
        }

        #endregion "_Show"

        #region _ShowModelo
        public virtual void _ShowModelo(string tcUrl)
        {
            // The certificate selector opens only when the current action is UploadCertificate;
            // every other action opens the model viewer. Both forms are disposed on return.
            if (_oAccion == brinoria.contabilidad.eComplianceAcciones.UploadCertificate)
                using (FormSelCertificado _form = new Forms.FormSelCertificado(this, tcUrl))
                {
                    _form._ShowDialog();
                }
            else
                using (FormVisorModelo _form = new FormVisorModelo(this, tcUrl))
                {
                    _form._ShowDialog();
                }
        }
        #endregion "_ShowModelo"

        #region TooManyRequests
        public virtual void _TooManyRequests()
        {
            // Shows a fixed "service unavailable" message and takes no other action.
            brinoria.functions.FUNCTIONS._MessageBox("El servicio no se encuentra disponible en este momento. Vuelva a intentarlo más tarde.", this._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion "TooManyRequests"

        #region _ShowIncidencias

        /// <summary>
        /// ShowIncidencias
        /// </summary>
        public virtual bool _ShowIncidencias()
        {
            bool _lOk = true;

            // With no incidents the method returns true without showing any form. Otherwise only
            // an OK result from the form lets the caller continue.
            if (this._Errores.Count > 0)
            {
                CallaBex.S50.Modelos.Forms.FormIncidencias _formErrores = new CallaBex.S50.Modelos.Forms.FormIncidencias(this);
                _formErrores._ShowDialog();
                _lOk = _formErrores.DialogResult == DialogResult.OK;
            }

            return _lOk;
        }
        public DataTable _DatatablePrintErrores()
        {
            // Incidents are sorted by year and then by entry, then grouped. LINQ grouping keeps
            // groups in order of first appearance, so that ordering carries through to the result.
            // Identical keys collapse into one row, which takes the latest date and the largest
            // additional parameter. _Orden concatenates entry and year as text, so entry 15 with
            // year 2024 gives "152024".
            return this._Errores.AsEnumerable()
                .OrderBy(regError => regError._Ejercicio).ThenBy(regError => regError._Asiento)
                .GroupBy(regError => new { regError._Asiento, regError._Ejercicio, regError._TipoIncidencia, regError._TipoValidacion, regError._Descripcion })
                .Select(nregError => new
                {
                    _Orden = Convert.ToString(nregError.Key._Asiento) + nregError.Key._Ejercicio,
                    _Asiento = nregError.Key._Asiento,
                    _Ejercicio = nregError.Key._Ejercicio,
                    _TipoIncidencia = Convert.ToString(nregError.Key._TipoIncidencia),
                    _TipoValidacion = Convert.ToString(nregError.Key._TipoValidacion),
                    _Fecha = nregError.Max(max => max._FechaAsiento),
                    _Descripcion = nregError.Key._Descripcion,
                    _Campo = nregError.Max(max => max._ParametrosAdicionales)
                }).__CopyToDataTable();

        }

        #endregion "_ShowIncidencias"

        #region _Show
        public bool _Show(string tcMod_Id, DateTime tdStartDate, DateTime tdEndDate)
        {
            bool _lOk = true;
            // The action is set to Load before anything else, so later state handling knows the
            // context.
            this._oAccion = brinoria.contabilidad.eComplianceAcciones.Load;
            // Business data is fetched only when none is present. If that fetch fails, the method
            // returns false without touching the history or the dates.
            if (this._Business == null)
                _lOk = this._BusinessData();
            if (_lOk)
            {
                //Find Historico
                this.FindHistorico(tcMod_Id);
                this._dFechaIni = tdStartDate;
                this._dFechaFin = tdEndDate;
                // The identifier is transformed by Mod_id before it is passed on to
                // LoadCompliance451.
                string _lcMod_id = this.Mod_id(tcMod_Id, false);
                _lOk = this.LoadCompliance451(_lcMod_id);
            }
            return _lOk;
        }
        #endregion _Show

        #region _Delete
        public bool _Delete(HistoricoModelo.Generacion toDeclaracion = null)
        {
            bool _lOk = true;
            string lcMod_Id = "";
            this._oAccion = brinoria.contabilidad.eComplianceAcciones.Delete;
            HistoricoModelo.Generacion _oDeclaracion = null;
            // Uses the declaration it was given, otherwise looks one up. If neither exists, the
            // method returns true and nothing is deleted.
            if (toDeclaracion != null)
                _oDeclaracion = toDeclaracion;
            else
                _oDeclaracion = this._ExisteDeclaracion();
            if (_oDeclaracion != null)
            {
                lcMod_Id = _oDeclaracion._Mod_id;
                if (string.IsNullOrWhiteSpace(lcMod_Id) == false)
                    lcMod_Id = this.Mod_id(lcMod_Id, false);
                // The save runs only if the delete succeeded.
                _lOk = _lOk && this._HistoricoModelo._DeleteItem(_oDeclaracion);
                _lOk = _lOk && this._HistoricoModelo._Save();
                // Deleted is reported whether or not the delete and save succeeded.
                this._ComunicacionCompliance(brinoria.contabilidad.eComplianceStates.Deleted, null);
            }
            return _lOk;
        }
        #endregion _Delete

        #region _ExisteDeclaracion
        public HistoricoModelo.Generacion _ExisteDeclaracion()
        {
            HistoricoModelo.Generacion _oGeneracion = null;
            // Keeps items for this company and year, and for this period unless the model is
            // annual. A complementary declaration requires a complementary item whose receipt
            // number matches; any other type requires an empty receipt number. A substitute
            // declaration requires a substitute item with the matching previous-declaration
            // number; any other type requires that number to be empty. For example, a Normal
            // declaration for period 2 in 2024 matches only items with period 2, year 2024 and
            // both numbers empty.
            List<HistoricoModelo.Generacion> _lstGeneracion = this._HistoricoModelo._Items.Where(gen => 
                (gen._Empresa == this._cEmpresa)
                && ((((this._lAnual || gen._Periodo == this._nPeriodo) && gen._Ejercicio == Convert.ToInt16(this._cEjercicio)) && (this._DeclaracionComplementaria ? gen._Complementaria : true)
                && (this._DeclaracionComplementaria ? gen._NumeroJustificante == this._cNumeroJustificante: gen._NumeroJustificante == ""))
                && ((this._DeclaracionSustitutiva ? gen._Sustitutiva: true) && (this._DeclaracionSustitutiva == false ? gen._NumeroDeclaracionAnterior == "": gen._NumeroDeclaracionAnterior == this._cNumeroDeclaracionAnterior))))
                .ToList();
            // Returns the first match, or null when there is none.
            if (_lstGeneracion != null && _lstGeneracion.Count > 0)
                _oGeneracion = _lstGeneracion.First();
            return _oGeneracion;
        }
        #endregion _ExisteDeclaracion

        #region _Download        
        public bool _DownloadFile(string tcExtension, bool tlJustificante = false)
        {
            if (this._oModelo451 != null)
            {
                string _cNombreFichero = string.Empty;
                // Only "pdf" gets a built file name, with "_Justificante" appended for receipts.
                // Every other extension passes an empty name.
                if (tcExtension == "pdf")
                    _cNombreFichero = FileNameModelo() + (tlJustificante ? "_Justificante" : "") + ".pdf";
                this._oModelo451._DownloadFile(tcExtension, _cNombreFichero, tlJustificante);
            }
            // Returns true even when no _oModelo451 is set and nothing was downloaded.
            return true;
        }
        #endregion _Download

        #region _UploadCertificate        
        public bool _UploadCertificate()
        {
            // Detaching before attaching keeps exactly one subscription of the handler, however
            // many times this runs.
            this._StateModelo -= ModeloFiscal__UploadCertificateStateModelo;
            this._StateModelo += ModeloFiscal__UploadCertificateStateModelo;
            this.StateModelo(brinoria.contabilidad.eComplianceStates.Generating);
            _Mensaje_Error = string.Empty;
            this._oAccion = brinoria.contabilidad.eComplianceAcciones.UploadCertificate;
            // The timer is started before the upload call, and the action is set beforehand so the
            // state handler and _ShowModelo can see it.
            this.Timer();
            bool _lOk = this.UploadCertificateCompliance451();
            // On failure the state is reset here; on success, later state events decide the
            // outcome.
            if (!_lOk)
                this.StateModelo(brinoria.contabilidad.eComplianceStates.WithouthState);
            return _lOk;
        }
        #endregion _UploadCertificate

        #region _DeleteGlobalCertificate        
        public bool _DeleteGlobalCertificate()
        {
            // Uses the same detach-then-attach pattern as _UploadCertificate so the handler is
            // subscribed only once.
            this._StateModelo -= ModeloFiscal__UploadCertificateStateModelo;
            this._StateModelo += ModeloFiscal__UploadCertificateStateModelo;
            this.StateModelo(brinoria.contabilidad.eComplianceStates.Generating);
            _Mensaje_Error = string.Empty;
            this._oAccion = brinoria.contabilidad.eComplianceAcciones.DeleteGlobalCertificate;
            this.Timer();
            // The handler reacts to the states this delete produces only because _oAccion was set
            // to DeleteGlobalCertificate above.
            bool _lOk = this.DeleteGlobalCertificateCompliance451();
            if (!_lOk)
                this.StateModelo(brinoria.contabilidad.eComplianceStates.WithouthState);
            return _lOk;
        }
        #endregion _DeleteGlobalCertificate        

        #region _ViewCertificate
        public string _Certificate
        {
            get { return this._cCertificate; }
            set
            {
                this._cCertificate = value;
                // Listeners are notified on every assignment, even when the value has not changed.
                if (this._FileCertificate != null)
                    this._FileCertificate(this._cCertificate);
            }
        }

        #endregion _ViewCertificate        

        #region "Metodos privados de ModeloFiscal"
        /// <summary>
        /// Handles only the global certificate delete; the states produced by an upload are ignored
        /// here.
        /// </summary>
        private void ModeloFiscal__UploadCertificateStateModelo(brinoria.contabilidad.eComplianceStates toComplianceActions)
        {
            if (_oAccion == brinoria.contabilidad.eComplianceAcciones.DeleteGlobalCertificate)
            {
                if (toComplianceActions == brinoria.contabilidad.eComplianceStates.Completed)
                {
                    // A success message appears only when a certificate was held. Clearing it
                    // through the property also notifies _FileCertificate listeners with an empty
                    // string.
                    if (!string.IsNullOrWhiteSpace(this._cCertificate))
                    {
                        this._Certificate = string.Empty;
                        brinoria.functions.FUNCTIONS._MessageBox("Certificado seleccionado eliminado con éxito.", "Eliminar certificado seleccionado", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (toComplianceActions == brinoria.contabilidad.eComplianceStates.ErrorDelete)
                {
                    // ErrorDelete only shows a message. The stored certificate is left unchanged.
                    brinoria.functions.FUNCTIONS._MessageBox("No se ha podido eliminar el certificado seleccionado. Inténtelo de nuevo más tarde.", "Eliminar certificado seleccionado", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion "Metodos privados de ModeloFiscal"
    }
}
