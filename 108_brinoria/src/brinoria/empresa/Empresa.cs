/*
 * Holds one company's record and the settings tied to it. Most related data comes from lazy
 * properties that cache an object in a field and reload it when its stored company code no longer
 * matches _Codigo. Company options are read in two ways: from an in-memory table loaded once per
 * company and edited with _SetOpcEmpMemory, or straight from the database with _GetOpcEmp,
 * _GetOpcEmpAll and _SetOpcEmp. In the database path, a row whose condition or checksum fails
 * falls back to its default. Tax-model configurations are created by reflection from an assembly
 * loaded once per process, many related objects are registered with _AddManteTRel as they are
 * read, and _Load reloads the record and drops the cached report templates.
 */
using Newtonsoft.Json;
using CallaBex.ERP.SignXAdES;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.images;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Windows.Forms;
using Array = System.Array;
using Directory = System.IO.Directory;
using File = System.IO.File;
using Path = System.IO.Path;

namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
    {
        private  bool _lInstalarVisorFacturaE;
        private  bool _lInstalarVisorSII;
        private  bool _lInstalarVisorBabel;

        private bool bPCostes = true;


        //Contadores
        private Dictionary<string, int> _Contadores = null;
        private Dictionary<string, DataTable> _ContadoresDT = null;

        private DataTable _oOpcionesGenerales = null;
        /// <summary>
        /// Reloads the options table through _GetOpcionesGenerales when it is missing, has no
        /// columns or rows, or its first row belongs to another company. Switching _Codigo
        /// therefore brings in that company's options on the next read. Example: cached rows
        /// stamped 001 while _Codigo is now 002 triggers a reload. The setter stores any table as
        /// given, and the next read still checks it against _Codigo.
        /// </summary>
        public DataTable _OpcionesGenerales
        {
            get
            {
                if (_oOpcionesGenerales == null)
                {
                    _oOpcionesGenerales = _GetOpcionesGenerales(this._Torbetro, this._Sage50);
                }
                else if (_oOpcionesGenerales == null || _oOpcionesGenerales.Columns.Count == 0 || _oOpcionesGenerales.Rows.Count == 0 || Convert.ToString(_oOpcionesGenerales.Rows[0]["empresa"]) != _Codigo)
                {
                    _oOpcionesGenerales = _GetOpcionesGenerales(this._Torbetro, this._Sage50);
                }

                return _oOpcionesGenerales;
            }
            set
            {
                _oOpcionesGenerales = value;
            }
        }

        public DataTable _SerieContadorEmpresa;
        public DataTable _SerieContadorTPV;
        public ConfigTPV _ConfigTPV;

        /// <summary>
        /// Public backing field for _ContadoresIvaSoportado; reading it directly skips the company
        /// check done by the property.
        /// </summary>
        public DataTable _oContadoresIvaSoportado = null;

        private LotesConfig _oLotesConfig = null;

        public bool _RefreshWidgets = false;

        public System.ComponentModel.BackgroundWorker _Worker;
        public int _TotalPasosProgreso = 0;
        public int _PasoProgreso = 0;

        public bool _lAvisarEFactVenta;
        public bool _lAvisarEFactCompra;

        private static KeyValuePair<string, string> ultimaSolicitudNombre;

        ReportTemplates _oReportTemplates = null;
        /// <summary>
        /// Built once with this company's code and kept until _Load sets the field back to null; a
        /// later change of _Codigo alone does not rebuild it.
        /// </summary>
        public ReportTemplates _ReportTemplates
        {
            get
            {
                if (_oReportTemplates == null)
                {
                    _oReportTemplates = new ReportTemplates(this._Codigo, true);
                }

                return _oReportTemplates;
            }
        }

        private bool _lIsLoad = false;

        /// <summary>
        /// True only when the lots config reports the module as on and either _Torbetro is set or
        /// the global LOTES module is active; reading it may build _LotesConfig.
        /// </summary>
        public bool _HayLotes
        {
            get
            {
                //Con modulo de Expedición nuevo ya no dependen las opciones de lotes de los ejercicios
                return (_Torbetro || (EW_GLOBAL._ModuloActivo("LOTES"))) && _LotesConfig != null && _LotesConfig._ModuloLotes;
            }
        }

        /// <summary>
        /// Compares _Tipo with Convert.ToString of the enum value, which yields the member name, so
        /// _Tipo must hold the text of that name.
        /// </summary>
        public bool _EsConsolidada
        {
            get { return this._Tipo == Convert.ToString(TipoEmpresa.Consolidada); }
        }

        /// <summary>
        /// Prefers the instance stored in the global variable wo_LotesConfig, so every reader of
        /// that variable shares it; only when none is stored does it create and load its own. The
        /// result is cached in the field, so a global value set later is not picked up by this
        /// company.
        /// </summary>
        public LotesConfig _LotesConfig
        {
            get
            {
                if (this._oLotesConfig == null)
                {
                    this._oLotesConfig = EW_GLOBAL._GetVariable("wo_LotesConfig") != null ? (LotesConfig)EW_GLOBAL._GetVariable("wo_LotesConfig") : null;
                    if (this._oLotesConfig == null)
                    {
                        this._oLotesConfig = new LotesConfig();
                        this._oLotesConfig._Load();
                    }
                }
                return this._oLotesConfig;
            }
        }

        public bool _IsLoad
        {
            get { return _lIsLoad; }
        }

        /// <summary>
        /// Same reload rule as _OpcionesGenerales: rebuilt by _LoadContadoresIvaSoportado when
        /// null, empty or stamped with another company in its empresa column, which that method
        /// fills with _Codigo on every row.
        /// </summary>
        public DataTable _ContadoresIvaSoportado
        {
            get
            {
                if (_oContadoresIvaSoportado == null)
                {
                    _oContadoresIvaSoportado = _LoadContadoresIvaSoportado();
                }
                else if (_oContadoresIvaSoportado == null || _oContadoresIvaSoportado.Columns.Count == 0 || _oContadoresIvaSoportado.Rows.Count == 0 || Convert.ToString(_oContadoresIvaSoportado.Rows[0]["empresa"]) != _Codigo)
                {
                    _oContadoresIvaSoportado = _LoadContadoresIvaSoportado();
                }

                return _oContadoresIvaSoportado;
            }
            set
            {
                _oContadoresIvaSoportado = value;
            }
        }

        private CodigosAutorizacionSII _oCodigosAutorizacionSII;
        /// <summary>
        /// Counterpart of _CodigosAutorizacionSIITerritorio2, built with territory index 0. When
        /// the cached object's company key differs from _Codigo, it is re-pointed and reloaded in
        /// place rather than rebuilt. It is passed to _AddManteTRel on every read, including the
        /// first.
        /// </summary>
        public CodigosAutorizacionSII _CodigosAutorizacionSII
        {
            get
            {
                if (_oCodigosAutorizacionSII == null)
                {
                    _oCodigosAutorizacionSII = new CodigosAutorizacionSII(_Codigo, 0);
                    _oCodigosAutorizacionSII._Load();
                }
                else if (Convert.ToString(_oCodigosAutorizacionSII._Claves._Empresa) != _Codigo)
                {
                    _oCodigosAutorizacionSII._Claves._Empresa._Valor = _Codigo;
                    _oCodigosAutorizacionSII._Load();
                }


                _AddManteTRel(_oCodigosAutorizacionSII);

                return _oCodigosAutorizacionSII;
            }
        }

        private CodigosAutorizacionSII _oCodigosAutorizacionSIITerritorio2;
        /// <summary>
        /// Same as _CodigosAutorizacionSII but built with territory index 1; the two objects are
        /// cached separately, and each runs its own company check.
        /// </summary>
        public CodigosAutorizacionSII _CodigosAutorizacionSIITerritorio2
        {
            get
            {
                if (_oCodigosAutorizacionSIITerritorio2 == null)
                {
                    _oCodigosAutorizacionSIITerritorio2 = new CodigosAutorizacionSII(_Codigo, 1);
                    _oCodigosAutorizacionSIITerritorio2._Load();
                }
                else if (Convert.ToString(_oCodigosAutorizacionSIITerritorio2._Claves._Empresa) != _Codigo)
                {
                    _oCodigosAutorizacionSIITerritorio2._Claves._Empresa._Valor = _Codigo;
                    _oCodigosAutorizacionSIITerritorio2._Load();
                }


                _AddManteTRel(_oCodigosAutorizacionSIITerritorio2);

                return _oCodigosAutorizacionSIITerritorio2;
            }
        }

        /// <summary>
        /// A new dictionary is built on every read, so a caller that changes what it receives does
        /// not affect later reads. Keys are activity codes and values are the text shown for them.
        /// </summary>
        private static Dictionary<string, string> _codigosActividadesTC
        {
            get { return new Dictionary<string, string>() { { "A01", "A01 - Alquiler de locales" }, { "A02", "A02 - Ganadería independiente" }, { "A03", "A03 - Resto empresariales" }, { "A04", "A04 - Artísticas y deportivas" }, { "A05", "A05 - Profesionales" }, { "B01", "B01 - Cultivo de la tierra cuya finalidad es obtener productos vegetales(como verduras, frutos, granos y pastos) para la alimentación del ser humano y del ganado." }, { "B02", "B02 - Actividad ganadera dependiente" }, { "B03", "B03 - Actividad forestal" }, { "B04", "B04 - Producción del mejillón en batea" }, { "B05", "B05 - Actividad pesquera" }, { "B06", "B06 - Actividades no sujetas a IAE" }, { "C", "C - Actividades no iniciadas" } }; }
        }

        private ContadoresSerie _oContadoresVentas;
        /// <summary>
        /// Loads the company's series counters once and links them back to this company through
        /// _ewMantePrincipal. On later reads it reloads when the company code has changed and
        /// registers the object with _AddManteTRel; the first read does not register it.
        /// </summary>
        public ContadoresSerie _ContadoresVentas
        {
            get
            {
                if (_oContadoresVentas == null)
                {
                    _oContadoresVentas = new ContadoresSerie(_Codigo);
                    _oContadoresVentas._ewMantePrincipal = this;
                    _oContadoresVentas._Load();
                }
                else
                {
                    if (Convert.ToString(_oContadoresVentas._CodigoEmpresa) != this._Codigo)
                    {
                        _oContadoresVentas._CodigoEmpresa = this._Codigo;
                        _oContadoresVentas._Load();
                    }
                    _AddManteTRel(_oContadoresVentas);
                }

                return _oContadoresVentas;
            }
        }

        private ContadoresSerie _oContadoresTPV;
        /// <summary>
        /// Same as _ContadoresVentas but built with the second constructor argument set to true,
        /// giving a separate cached counter set with its own reload check.
        /// </summary>
        public ContadoresSerie _ContadoresTPV
        {
            get
            {
                if (_oContadoresTPV == null)
                {
                    _oContadoresTPV = new ContadoresSerie(_Codigo, true);
                    _oContadoresTPV._ewMantePrincipal = this;
                    _oContadoresTPV._Load();
                }
                else
                {
                    if (Convert.ToString(_oContadoresTPV._CodigoEmpresa) != this._Codigo)
                    {
                        _oContadoresTPV._CodigoEmpresa = this._Codigo;
                        _oContadoresTPV._Load();
                    }
                    _AddManteTRel(_oContadoresTPV);
                }

                return _oContadoresTPV;
            }
        }

        private static Assembly _oAssemblyModelos;
        /// <summary>
        /// Static, so the assembly is loaded once per process and shared by every instance. The
        /// path comes from the start directory in wc_pathinicio, turned into a versioned directory.
        /// If that directory is missing or a debugger is attached, the bare file name is passed
        /// instead and FUNCTIONS._LoadAssembly resolves it.
        /// </summary>
        public static Assembly _AssemblyModelos
        {
            get
            {
                if (_oAssemblyModelos == null)
                {
                    string _sPath = sage._50.VersionNumber.DirectoryFullNameVersion(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")));
                    _oAssemblyModelos = FUNCTIONS._LoadAssembly((Directory.Exists(_sPath) && !Debugger.IsAttached) ? Path.Combine(_sPath, "sage.50.exe") : "sage.50.exe");
                }

                return _oAssemblyModelos;
            }
        }

        private static bool lSaving = false;

        /// <summary>
        /// Static, so one value is shared by every instance; the property only gets and sets it.
        /// </summary>
        public static bool _Saving
        {
            get => lSaving;
            set => lSaving = value;
        }

        private ITiposModelo _oTiposModelo303;
        /// <summary>
        /// Creates the model type by name from _AssemblyModelos, passing the company code to the
        /// constructor, and loads it. If no types come back, crearConfiguracionModelos runs and the
        /// load is repeated with _Empresa set. Otherwise _Empresa stays unset after the first load,
        /// and the next read sets it and reloads, because the else branch also fires when _Empresa
        /// is null.
        /// </summary>
        public ITiposModelo _TiposModelo303
        {
            get
            {
                if (_oTiposModelo303 == null)
                {
                    Type _oTipo = _AssemblyModelos.GetType("CallaBex.S50.Modelos.Clases.TiposModelo303");
                    _oTiposModelo303 = (ITiposModelo)Activator.CreateInstance(_oTipo, this._Codigo);
                    _oTiposModelo303._Load();
                    if (_oTiposModelo303._TiposModelo.Count == 0)
                    {
                        crearConfiguracionModelos();
                        _oTiposModelo303._Empresa = this;
                        _oTiposModelo303._Load();
                    }
                }
                else if (_oTiposModelo303._Empresa == null || Convert.ToString(_oTiposModelo303._Empresa._Codigo) != _Codigo)
                {
                    _oTiposModelo303._Empresa = this;
                    _oTiposModelo303._Load();
                }
                return _oTiposModelo303;
            }
        }

        private ITiposModelo _oTiposModelo347;
        /// <summary>
        /// Unlike _TiposModelo303, _Empresa is set before the first load, so the else branch
        /// reloads only when the company code has changed.
        /// </summary>
        public ITiposModelo _TiposModelo347
        {
            get
            {
                if (_oTiposModelo347 == null)
                {
                    Type _oTipo = _AssemblyModelos.GetType("CallaBex.S50.Modelos.Clases.TiposModelo347");
                    _oTiposModelo347 = (ITiposModelo)Activator.CreateInstance(_oTipo, this._Codigo);
                    _oTiposModelo347._Empresa = this;
                    _oTiposModelo347._Load();
                }
                else if (Convert.ToString(_oTiposModelo347._Empresa._Codigo) != _Codigo)
                {
                    _oTiposModelo347._Empresa = this;
                    _oTiposModelo347._Load();
                }

                return _oTiposModelo347;
            }
        }

        private ITiposModelo _oTiposModelo349;
        /// <summary>
        /// Same pattern as _TiposModelo347 with a different type name.
        /// </summary>
        public ITiposModelo _TiposModelo349
        {
            get
            {
                if (_oTiposModelo349 == null)
                {
                    Type _oTipo = _AssemblyModelos.GetType("CallaBex.S50.Modelos.Clases.TiposModelo349");
                    _oTiposModelo349 = (ITiposModelo)Activator.CreateInstance(_oTipo, this._Codigo);
                    _oTiposModelo349._Empresa = this;
                    _oTiposModelo349._Load();
                }
                else if (Convert.ToString(_oTiposModelo349._Empresa._Codigo) != _Codigo)
                {
                    _oTiposModelo349._Empresa = this;
                    _oTiposModelo349._Load();
                }


                return _oTiposModelo349;
            }
        }

        private  ITiposModelo _oTiposModelo417;
        /// <summary>
        /// Same pattern as _TiposModelo347 with a different type name.
        /// </summary>
        public ITiposModelo _TiposModelo417
        {
            get
            {
                if (_oTiposModelo417 == null)
                {
                    Type _oTipo = _AssemblyModelos.GetType("CallaBex.S50.Modelos.Clases.TiposModelo417");
                    _oTiposModelo417 = (ITiposModelo)Activator.CreateInstance(_oTipo, this._Codigo);
                    _oTiposModelo417._Empresa = this;
                    _oTiposModelo417._Load();
                }
                else if (Convert.ToString(_oTiposModelo417._Empresa._Codigo) != _Codigo)
                {
                    _oTiposModelo417._Empresa = this;
                    _oTiposModelo417._Load();
                }


                return _oTiposModelo417;
            }
        }

        private ITiposModeloBase _oTiposModelo111;
        /// <summary>
        /// Built with the parameterless constructor of the config type, so the company reaches it
        /// only through _Empresa, which is assigned before each _Load.
        /// </summary>
        public ITiposModeloBase _TiposModelo111
        {
            get
            {
                if (_oTiposModelo111 == null)
                {
                    Type _oTipo = _AssemblyModelos.GetType("CallaBex.S50.Modelos.Clases.ConfigModelo111");
                    _oTiposModelo111 = (ITiposModeloBase)Activator.CreateInstance(_oTipo);
                    _oTiposModelo111._Empresa = this;
                    _oTiposModelo111._Load();
                }
                else if (Convert.ToString(_oTiposModelo111._Empresa._Codigo) != _Codigo)
                {
                    _oTiposModelo111._Empresa = this;
                    _oTiposModelo111._Load();
                }

                return _oTiposModelo111;
            }
        }

        private ITiposModeloBase _oTiposModelo115;
        /// <summary>
        /// Same pattern as _TiposModelo111 with a different config type.
        /// </summary>
        public ITiposModeloBase _TiposModelo115
        {
            get
            {
                if (_oTiposModelo115 == null)
                {
                    Type _oTipo = _AssemblyModelos.GetType("CallaBex.S50.Modelos.Clases.ConfigModelo115");
                    _oTiposModelo115 = (ITiposModeloBase)Activator.CreateInstance(_oTipo);
                    _oTiposModelo115._Empresa = this;
                    _oTiposModelo115._Load();
                }
                else if (Convert.ToString(_oTiposModelo115._Empresa._Codigo) != _Codigo)
                {
                    _oTiposModelo115._Empresa = this;
                    _oTiposModelo115._Load();
                }

                return _oTiposModelo115;
            }
        }

        private ActividadesModelo _oActividadesModelo;
        /// <summary>
        /// Built with the arguments "417" and "moda417". Unlike the counters, it is registered with
        /// _AddManteTRel on the first build as well as on every later read, and it is reloaded in
        /// place when its company key no longer matches.
        /// </summary>
        public ActividadesModelo _ActividadesModelos
        {
            get
            {
                if (_oActividadesModelo == null)
                {
                    _oActividadesModelo = new ActividadesModelo(this._Codigo, "417", "moda417", true);
                    _oActividadesModelo._Load();

                    _AddManteTRel(_oActividadesModelo);
                }
                else
                {
                    if (Convert.ToString(_oActividadesModelo._Claves._Empresa._Valor) != _Codigo)
                    {
                        _oActividadesModelo._Claves._Empresa._Valor = this._Codigo;
                        _oActividadesModelo._Load();
                    }

                    _AddManteTRel(_oActividadesModelo);
                }

                return _oActividadesModelo;
            }
        }

        private ActividadesModelo _oActividadesModeloTc;
        /// <summary>
        /// Same pattern as _ActividadesModelos, built with "390", "moda390" and a last argument of
        /// false; _oActividadesModeloTc is its only backing field despite the different name.
        /// </summary>
        public ActividadesModelo _ActividadesModelos390
        {
            get
            {
                if (_oActividadesModeloTc == null)
                {
                    _oActividadesModeloTc = new ActividadesModelo(this._Codigo, "390", "moda390", false);
                    _oActividadesModeloTc._Load();
                    _AddManteTRel(_oActividadesModeloTc);
                }
                else
                {
                    if (Convert.ToString(_oActividadesModeloTc._Claves._Empresa._Valor) != _Codigo)
                    {
                        _oActividadesModeloTc._Claves._Empresa._Valor = this._Codigo;
                        _oActividadesModeloTc._Load();
                    }
                    _AddManteTRel(_oActividadesModeloTc);
                }
                return _oActividadesModeloTc;
            }
        }

        private RepresentantesPersonasJuridicasModelo _oRepresentantesPersonasJuridicasCanariasModelo;
        /// <summary>
        /// Cached per company like the other related objects: reloaded in place when the company
        /// key differs, and registered with _AddManteTRel on later reads but not on the first.
        /// </summary>
        public RepresentantesPersonasJuridicasModelo _RepresentantesPersonasJuridicasCanariasModelo
        {
            get
            {
                if (this._oRepresentantesPersonasJuridicasCanariasModelo == null)
                {
                    this._oRepresentantesPersonasJuridicasCanariasModelo = new RepresentantesPersonasJuridicasModelo(_Codigo, "modreptca");
                    this._oRepresentantesPersonasJuridicasCanariasModelo._Load();
                }
                else
                {

                    if (Convert.ToString(this._oRepresentantesPersonasJuridicasCanariasModelo._Claves._Empresa) != _Codigo)
                    {
                        this._oRepresentantesPersonasJuridicasCanariasModelo._Claves._Empresa._Valor = this._Codigo;
                        this._oRepresentantesPersonasJuridicasCanariasModelo._Load();
                    }
                    _AddManteTRel(this._oRepresentantesPersonasJuridicasCanariasModelo);
                }

                return this._oRepresentantesPersonasJuridicasCanariasModelo;
            }
        }

        /// <summary>
        /// Lists one row per series with its counter and document type, scoped to this company by
        /// both the join and the WHERE clause and grouped to collapse repeated rows from the joins.
        /// Each row carries the company code in an empresa column, which _ContadoresIvaSoportado
        /// uses to detect a company change.
        /// </summary>
        public DataTable _LoadContadoresIvaSoportado()
        {
            DataTable oContadores = new DataTable();
            DB.SQLExec($"SELECT  '(' + t.serie + ') '+ m.nombre as nombre_largo, t.serie, m.nombre, s.contador, s.contador as contador_inicial, s.tipodoc, {DB.SQLString(_Codigo)} as empresa FROM {DB.SQLDatabase("GESTION", "ORD_SOPT")} t INNER JOIN {DB.SQLDatabase("GESTION", "ORD_SOPM")} m ON t.serie = m.codigo INNER JOIN {DB.SQLDatabase("GESTION", "ORD_SOP")} s ON s.empresa={DB.SQLString(_Codigo)} AND s.serie = t.serie  WHERE s.empresa = {DB.SQLString(_Codigo)} GROUP BY  t.serie, m.nombre, s.contador, s.contador, s.tipodoc ", ref oContadores);

            //en las series default no hay contadores y no sale la fila en el grid asi que la añadimos manualmente en el datatable
            DataRow oDr = oContadores.NewRow();
            // Row 0 shows series 00 with this company's _Orden as both current and initial
            // counter, labelled with the tax name from the global wc_iva variable. It is inserted
            // at index 0 so it sits above the queried series. Example: with _Orden 25, the first
            // row has contador 25, contador_inicial 25 and tipodoc 1.
            oDr["nombre_largo"] = string.Format("00) Contador General de {0} Soportado", EW_GLOBAL._GetVariable("wc_iva"));
            oDr["serie"] = "00";
            oDr["nombre"] = "";
            oDr["contador"] = this._Orden;
            oDr["contador_inicial"] = this._Orden;
            oDr["tipodoc"] = 1;
            oDr["empresa"] = this._Codigo;
            oContadores.Rows.InsertAt(oDr, 0);

            return oContadores;
        }


        /// <summary>
        /// Reads and writes the OPERARIO field of the CODIGOS record loaded by _Load_Codigo. Before
        /// that load, or when the field is absent, reads give an empty string and writes are
        /// dropped.
        /// </summary>
        public string _CodigoOperarioDefecto
        {
            get
            {
                if (this._lisCamposCODIGOS.ContainsKey("OPERARIO"))
                {
                    return this._lisCamposCODIGOS["OPERARIO"]._NewVal.ToString();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCamposCODIGOS.ContainsKey("OPERARIO"))
                {
                    this._lisCamposCODIGOS["OPERARIO"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// This and the following text properties each wrap one entry of _lisCampos through
        /// _NewVal. They return an empty string when the field is absent and ignore writes to an
        /// absent field.
        /// </summary>
        public string _TipoIVA
        {
            get
            {
                if (this._lisCampos.ContainsKey("TIPO_IVA"))
                {
                    return this._lisCampos["TIPO_IVA"]._NewVal.ToString();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("TIPO_IVA"))
                {
                    this._lisCampos["TIPO_IVA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Trimmed on read only; a value with spaces is stored as given.
        /// </summary>
        public string _Acronimo
        {
            get
            {
                if (this._lisCampos.ContainsKey("ACRONIMO"))
                {
                    return this._lisCampos["ACRONIMO"]._NewVal.ToString().Trim();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("ACRONIMO"))
                {
                    this._lisCampos["ACRONIMO"]._NewVal = value;
                }
            }
        }

        public string _Foto
        {
            get
            {
                if (this._lisCampos.ContainsKey("FOTO"))
                {
                    return this._lisCampos["FOTO"]._NewVal.ToString();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("FOTO"))
                {
                    this._lisCampos["FOTO"]._NewVal = value;
                }
            }
        }

        public string _Mensaje_Albaran_1
        {
            get
            {
                if (this._lisCampos.ContainsKey("TXTALBA1"))
                {
                    return this._lisCampos["TXTALBA1"]._NewVal.ToString();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("TXTALBA1"))
                {
                    this._lisCampos["TXTALBA1"]._NewVal = value;
                }
            }
        }

        public string _Mensaje_Albaran_2
        {
            get
            {
                if (this._lisCampos.ContainsKey("TXTALBA2"))
                {
                    return this._lisCampos["TXTALBA2"]._NewVal.ToString();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("TXTALBA2"))
                {
                    this._lisCampos["TXTALBA2"]._NewVal = value;
                }
            }
        }

        public string _Mensaje_Pedico_1
        {
            get
            {
                if (this._lisCampos.ContainsKey("PEDICO1"))
                {
                    return this._lisCampos["PEDICO1"]._NewVal.ToString();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("PEDICO1"))
                {
                    this._lisCampos["PEDICO1"]._NewVal = value;
                }
            }
        }

        public string _Mensaje_Pedico_2
        {
            get
            {
                if (this._lisCampos.ContainsKey("PEDICO2"))
                {
                    return this._lisCampos["PEDICO2"]._NewVal.ToString();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("PEDICO2"))
                {
                    this._lisCampos["PEDICO2"]._NewVal = value;
                }
            }
        }

        public string _Mensaje_Factucom_1
        {
            get
            {
                if (this._lisCampos.ContainsKey("FACTUCOM1"))
                {
                    return this._lisCampos["FACTUCOM1"]._NewVal.ToString();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("FACTUCOM1"))
                {
                    this._lisCampos["FACTUCOM1"]._NewVal = value;
                }
            }
        }

        public string _Mensaje_Factucom_2
        {
            get
            {
                if (this._lisCampos.ContainsKey("FACTUCOM2"))
                {
                    return this._lisCampos["FACTUCOM2"]._NewVal.ToString();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("FACTUCOM2"))
                {
                    this._lisCampos["FACTUCOM2"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// In _Torbetro mode, a code whose lookup through the data access returns blank text is
        /// replaced by an empty string before anything else uses it.
        /// </summary>
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                if (this._Torbetro && string.IsNullOrWhiteSpace(((IEmpresaDA)this._dataAccess).GetCodigo(value).ToString()))
                {
                    value = "";
                }
                // Filters are set from the incoming value, after any blanking, before base._Codigo
                // changes, so anything reading _Codigo during _SetFiltrosBrowser still sees the
                // previous code.
                _SetFiltrosBrowser(value);
                base._Codigo = value;
            }
        }

        private bool _lImprimirSageReports = false;
        /// <summary>
        /// Each read recomputes the value from option 50020 in the database, so a value written
        /// through the setter lasts only until the next read. True means that option is off.
        /// </summary>
        public bool _ImprimirSageReports
        {
            get
            {
                this._lImprimirSageReports = !this._GetOpcEmp("50020");

                return this._lImprimirSageReports;
            }
            set
            {
                this._lImprimirSageReports = value;
            }
        }

        /// <summary>
        /// Looks the option up by numeric code in the cached _OpcionesGenerales table, so no query
        /// runs once that table is loaded. Without a company code, or with no matching row, the
        /// result is false; when several rows match, the first wins.
        /// </summary>
        public bool _GetOpcEmpMemory(int tnCodigoOpc)
        {
            bool lEstado = false;

            if (string.IsNullOrWhiteSpace(this._Codigo))
            {
                return false;
            }

            DataRow[] oFilas = this._OpcionesGenerales.Select("tipo_opc=" + tnCodigoOpc.ToString().Trim());

            if (oFilas.Count() >= 1)
            {
                lEstado = Convert.ToBoolean(oFilas[0]["estado"]);
            }

            return lEstado;
        }

        /// <summary>
        /// Same lookup by the option's variable name, upper-cased and trimmed before matching, so "
        /// iva " finds the row whose variable is IVA.
        /// </summary>
        public bool _GetOpcEmpMemory(string tcVariable)
        {
            bool lEstado = false;
            if (string.IsNullOrWhiteSpace(this._Codigo))
            {
                return false;
            }
            DataRow[] oFilas = this._OpcionesGenerales.Select("variable='" + tcVariable.ToUpper().Trim() + "'");

            if (oFilas.Length > 0)
            {
                lEstado = Convert.ToBoolean(oFilas[0]["estado"]);
            }

            return lEstado;
        }

        /// <summary>
        /// Changes only the in-memory table; nothing is written to the database here. MODIFICADO is
        /// flipped rather than set, so changing an option and changing it back returns the flag to
        /// 0. Example: estado false and modificado 0; setting true gives modificado 1; setting
        /// false again gives modificado 0. A call that does not change the state leaves both
        /// columns alone.
        /// </summary>
        public void _SetOpcEmpMemory(int tnCodigoOpc, bool tlValor)
        {
            //actualizamos la tabla en memoria
            if (string.IsNullOrWhiteSpace(this._Codigo))
            {
                return;
            }
            DataRow[] oFilas = this._OpcionesGenerales.Select("tipo_opc=" + tnCodigoOpc.ToString().Trim());

            if (oFilas.Length > 0 && Convert.ToBoolean(oFilas[0]["ESTADO"]) != tlValor)
            {
                oFilas[0]["MODIFICADO"] = !Convert.ToBoolean(oFilas[0]["MODIFICADO"]) ? 1 : 0;
                oFilas[0]["ESTADO"] = tlValor;
            }
        }

        /// <summary>
        /// Same as the numeric overload, but matching by variable name, upper-cased and trimmed.
        /// </summary>
        public void _SetOpcEmpMemory(string tcVariable, bool tlValor)
        {
            //actualizamos la tabla en memoria
            if (string.IsNullOrWhiteSpace(this._Codigo))
            {
                return;
            }
            DataRow[] oFilas = this._OpcionesGenerales.Select("variable='" + tcVariable.ToUpper().Trim() + "'");

            if (oFilas.Length > 0 && Convert.ToBoolean(oFilas[0]["ESTADO"]) != tlValor)
            {
                oFilas[0]["MODIFICADO"] = !Convert.ToBoolean(oFilas[0]["MODIFICADO"]) ? 1 : 0;
                oFilas[0]["ESTADO"] = tlValor;
            }
        }

        /// <summary>
        /// Reads one option straight from the database for the given company, defaulting to this
        /// one. Each returned row is checked: if its condition does not evaluate true, or its
        /// checksum over variable and condition does not match, its state is replaced by the
        /// option's default. The first row's state is the result; no row, a failed query or an
        /// empty option code gives false.
        /// </summary>
        public bool _GetOpcEmp(string tcCodigo, string tcEmpresa = "")
        {
            bool lEstado = false;

            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                tcEmpresa = this._Codigo;
            }
            if (string.IsNullOrWhiteSpace(tcCodigo))
            {
                return false;
            }

            DataTable oTabla = new DataTable();
            bool lOk = DB.SQLExec("select o.codigo,o.nombre,o.variable,coalesce(p.estado,cast(0 as bit)) as estado, o.condicion, o.checksum, o.[default] as defecto from " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " o " +
            " left join " + DB.SQLDatabase("COMUNES", "OPCEMP") + " p on o.codigo=p.tipo_opc " +
            " WHERE p.empresa= " + DB.SQLString(tcEmpresa) + " and o.variable!=' ' AND p.tipo_opc = " + DB.SQLString(tcCodigo), ref oTabla);

            for (int i = 0; i < oTabla.Rows.Count; i++)
            {
                DataRow oFila = oTabla.Rows[i];
                //solo cogemos la variable de la opción si cumple los requisitos
                bool lRequisitosOK = true;
                // The evaluation is given true as its starting value, so lRequisitosOK turns false
                // only when the condition itself fails.
                if (!FUNCTIONS._EvaluarCondicionFinal(Convert.ToString(oFila["condicion"]), lRequisitosOK))
                {
                    lRequisitosOK = false;
                }

                if (!lRequisitosOK || !Criptografia.ChecksumValidoOpcion(Convert.ToString(oFila["variable"]).Trim(), Convert.ToString(oFila["condicion"]).Trim(), Convert.ToString(oFila["checksum"])))
                {
                    oFila["estado"] = oFila["defecto"];
                }
            }

            oTabla.AcceptChanges();

            if (lOk && oTabla.Rows.Count > 0)
            {
                lEstado = System.Convert.ToBoolean(oTabla.Rows[0]["estado"]);
            }

            oTabla = null;

            return lEstado;
        }

        /// <summary>
        /// Applies the same per-row rules as _GetOpcEmp to every option of the company and returns
        /// the state keyed by option code as text. An empty result gives an empty dictionary;
        /// Dictionary.Add throws if the query returns the same tipo_opc twice.
        /// </summary>
        public Dictionary<string, bool> _GetOpcEmpAll(string tcEmpresa = "")
        {
            Dictionary<string, bool> oRetorno = new Dictionary<string, bool>();

            DataTable oTabla = new DataTable();
            bool lEstado = false;

            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                tcEmpresa = this._Codigo;
            }

            DB.SQLExec("select o.codigo,o.nombre,o.variable,coalesce(p.estado,cast(0 as bit)) as estado, o.condicion, o.checksum, o.[default] as defecto, p.tipo_opc from " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " o " +
            " left join " + DB.SQLDatabase("COMUNES", "OPCEMP") + " p on o.codigo=p.tipo_opc " +
            " WHERE p.empresa= " + DB.SQLString(tcEmpresa) + " and o.variable!=' '", ref oTabla);

            for (int i = 0; i < oTabla.Rows.Count; i++)
            {
                DataRow oFila = oTabla.Rows[i];
                lEstado = Convert.ToBoolean(oFila["estado"]);
                if (!FUNCTIONS._EvaluarCondicionFinal(Convert.ToString(oFila["condicion"]), true) || !Criptografia.ChecksumValidoOpcion(Convert.ToString(oFila["variable"]).Trim(), Convert.ToString(oFila["condicion"]).Trim(), Convert.ToString(oFila["checksum"])))
                {
                    lEstado = Convert.ToBoolean(oFila["defecto"]);
                }
                oRetorno.Add(Convert.ToString(oFila["tipo_opc"]), lEstado);
            }
            oTabla = null;

            return oRetorno;
        }


        /// <summary>
        /// Inserts the company option row when _ExisteOpcemp finds none, otherwise updates its
        /// state; the value is written as 1 or 0. The result is whether the statement ran. The
        /// in-memory options table is not touched, so _GetOpcEmpMemory keeps the old state until
        /// that table is reloaded.
        /// </summary>
        public bool _SetOpcEmp(string tcCodigo, bool tlValor, string tcEmpresa = "")
        {
            string lcSql = string.Empty;

            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                tcEmpresa = this._Codigo;
            }
            if (string.IsNullOrWhiteSpace(tcCodigo))
            {
                return false;
            }

            if (!_ExisteOpcemp(tcCodigo, tcEmpresa))
            {
                lcSql = string.Format("INSERT INTO {0} (EMPRESA, TIPO_OPC, ESTADO) VALUES ({1},{2},'{3}') ", DB.SQLDatabase("COMUNES", "OPCEMP"), DB.SQLString(tcEmpresa), DB.SQLString(tcCodigo), tlValor ? 1 : 0);
            }
            else
            {
                lcSql = string.Format("UPDATE {0} SET ESTADO = {1} WHERE EMPRESA = {2} AND TIPO_OPC = {3} ", DB.SQLDatabase("COMUNES", "OPCEMP"), tlValor ? 1 : 0, DB.SQLString(tcEmpresa), DB.SQLString(tcCodigo));
            }

            return DB.SQLExec(lcSql);
        }

        /// <summary>
        /// Fills _lisCamposCODIGOS, which _CodigoOperarioDefecto reads and writes.
        /// </summary>
        public virtual void _Load_Codigo()
        {
            //Cargamos tabla CODIGOS
            _CrearCargarCampos("GESTION", "CODIGOS", this._Codigo, ref this._lisCamposCODIGOS);
        }

        /// <summary>
        /// Passes the password through Usuario._This.TrataPassword, then looks for any company
        /// other than this one whose stored password equals the result. True means another company
        /// already uses it.
        /// </summary>
        public bool _ExistPassword(string tcPassword)
        {
            string lcPassword;
            DataTable oDt = new DataTable();

            lcPassword = Usuario._This.TrataPassword(tcPassword);
            DB.SQLExec(string.Format("SELECT * FROM {0} WHERE CODIGO != {1} AND PASWORD ={2} ", DB.SQLDatabase("GESTION", "EMPRESA"), DB.SQLString(this._Codigo), DB.SQLString(lcPassword)), ref oDt);

            return oDt.Rows.Count > 0;
        }

        /// <summary>
        /// Comprueba si un CODIGO IRUS es correcto
        /// </summary>
        /// <param name="codigoIRUS">código IRUS</param>
        /// <param name="codigoIRUScorregido">código con los dígitos de control calculados</param>
        /// <returns>true si el código pasado es correcto</returns>
        internal bool calcularCodigoControlIRUS(string codigoIRUS, out string codigoIRUScorregido)
        {
            // Example: for 12345678901, counting from the last digit, the digits 1, 9, 7, 5, 3, 1
            // are weighed by 3 and 0, 8, 6, 4, 2 by 1. That gives 78 + 20 = 98, so the completed
            // code is 1234567890198. A 13-digit input is valid only when its last two digits equal
            // the computed pair. An 11-digit input never equals the 13-character result, so it
            // returns false while still handing back the completed code.
            string sCodigo = codigoIRUS;
            // solo comprobaremos los 11 primeros dígitos, pues los dígitos de control son auto-calculables con los 11 primeros
            if (sCodigo.Length == 13)
            {
                sCodigo = sCodigo.Substring(0, 11);
            }
            else if (sCodigo.Length != 11)
            {
                // Lengths other than 11 or 13 throw instead of returning false; a null code fails
                // earlier, on Length.
                throw new ArgumentException("El código debe tener 11 o 13 dígitos.");
            }
            if (!sCodigo.All(char.IsDigit))
            {
                throw new ArgumentException("El código debe ser numérico.");
            }

            // calcular la suma ponderada
            int iSumatorio = 0;
            int iLongitud = sCodigo.Length;
            for (int i = 0; i < iLongitud; i++)
            {
                int iDigito = int.Parse(sCodigo[iLongitud - 1 - i].ToString()); // Invertir el índice para recorrer desde el último hasta el primero
                if (i % 2 == 0)
                {
                    iSumatorio += iDigito * 3; // Multiplicación por 3 
                }
                else
                {
                    iSumatorio += iDigito; // Multiplicación por 1
                }
            }
            // ajustar iSumatorio para que tenga dos digitos
            if (iSumatorio >= 100)
            {
                // Sums of 100 or more drop their last digit and sums under 10 gain a trailing
                // zero, so the pair is always two digits. The largest possible sum, 207, becomes
                // 20; 7 becomes 70; and 0 stays 0, printed as 00.
                iSumatorio /= 10;   //pasarlo a dos digitos
            }
            else if (iSumatorio < 10)
            {
                iSumatorio *= 10;
            }
            codigoIRUScorregido = sCodigo + iSumatorio.ToString("00");

            if (codigoIRUScorregido == codigoIRUS)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the company already has a row for the option code; _SetOpcEmp uses it to
        /// choose between INSERT and UPDATE.
        /// </summary>
        private bool _ExisteOpcemp(string tcCodigo, string tcEmpresa)
        {
            DataTable oTabla = new DataTable();
            DB.SQLExec(string.Format("SELECT * FROM {0} WHERE EMPRESA = {1} AND tipo_opc = {2} ", DB.SQLDatabase("COMUNES", "OPCEMP"), DB.SQLString(tcEmpresa), DB.SQLString(tcCodigo)), ref oTabla);

            return oTabla.Rows.Count > 0;
        }

        /// <summary>
        /// After the base load, this loads the code configuration and clears the cached report
        /// templates, so _ReportTemplates rebuilds them for the loaded code. It also resets the
        /// browser filters to an empty code.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            _Load_Codigo_Config();
            _oReportTemplates = null;
            _SetFiltrosBrowser("");
        }
    }
}
