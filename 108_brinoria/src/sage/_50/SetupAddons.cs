/*
 * Loads the catalogue of available add-ons, installs and deactivates them, and records the results
 * in the shared MODULOS table. Construction queries the installed and disabled add-ons, then
 * starts a background task that downloads the catalogue, filters it and marks each row with
 * licence and install state in _dtAddons; callers must wait for _lCargaFinalizada before reading
 * it through _ObtenerAddons. An install or deactivation first resolves the chosen row with
 * Obtener_Addon into _AddonId, _AddonTipo and _oAddonInstalar, which every later step reads. It
 * then runs checks and module hooks, picks an install mode and updates MODULOS. PresentarMsg,
 * GuardarLog and the progress helpers are shared by all paths, and PresentarMsg logs instead of
 * showing dialogs in unattended, guaranteed and update modes.
 */
using System;
using System.IO;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Linq;
using System.Threading.Tasks;
using sage._50.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.functions;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.empresa;
using brinoria.botones.Clases;
using brinoria.@global;
using System.Text;
using brinoria.listados.Clases;
using brinoria.docsven;
using brinoria.usuario;
using brinoria.articulo;
using System.Net;
using System.ComponentModel;
using CallaBex.S50.Addons.Virtual;
using form = brinoria.formul;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using CallaBex.S50.Addons;
using brinoria.nortatro;

namespace sage._50
{
    public class SetupAddons
    {
        /// <summary>
        /// Last error text from a failing step (connection, download, unzip, library load,
        /// installer run). Each step overwrites it rather than appending, so callers show it right
        /// after the step that set it.
        /// </summary>
        protected internal string _tcMsgError;

        /// <summary>
        /// Error detail from the SetupInstalAddons path. It starts with a line break so
        /// _InstalarAddon can append it to its generic failure message, or show it alone in wizard
        /// mode.
        /// </summary>
        protected internal string _tcMsgErrorInstal;

        /// <summary>
        /// Product name read once from the global variables; GuardarLog puts it in front of every
        /// log line.
        /// </summary>
        private string lcNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        /// <summary>
        /// Version string of the running executable. Iniciar replaces an empty value with a fixed
        /// default, and GetVersionExeList splits it on dots to build remote folder names.
        /// </summary>
        private string _cVersionExe = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe"));
        private string _cVersionBuildExe = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionbuildexe"));
        /// <summary>
        /// Cache of the dot-separated parts of _cVersionExe. It stays null until _VersionExeList is
        /// first read.
        /// </summary>
        private string[] _cVersionExeList = null;
        /// <summary>
        /// Add-on code that RevisarExtensiones always gives a fixed id. _InstalarAddon always
        /// routes it to SetupInstalAddons rather than the package download path.
        /// </summary>
        private readonly string _AddonInstal = "ASF50PLUGADD";

        /// <summary>
        /// Add-on code that install and deactivation both treat as an included add-on (type 1).
        /// Revisar_Addon_Usado checks its use through the database variable named in
        /// _VarConcepFactur.
        /// </summary>
        private readonly string _AddonConcepFactur = "ASF50ASCONFAC";
        private readonly string _VarConcepFactur = "wl_ConceptosFacturables";

        /// <summary>
        /// Catalogue built by the background task in _ConsultarAddons, one row per add-on with
        /// columns such as bd, nombre, tipo, instalado, activo and visible. It is null until the
        /// task reaches the sort step, and the filter steps delete rows from it or replace it.
        /// </summary>
        protected internal DataTable _dtAddons;
        /// <summary>
        /// Installed add-ons read from the database by _ConsultarAddonsInstalados. It feeds the
        /// compatibility checks and _AddonInstalado, and Obtener_Addon falls back to it when the
        /// catalogue has no match.
        /// </summary>
        protected internal DataTable _dtAddonsInstal;
        /// <summary>
        /// Disabled add-ons. Addon_Desactivado uses it to skip the package install, and the
        /// obligatory-add-on review uses it to leave disabled ones alone.
        /// </summary>
        private DataTable _dtAddonsDisabled;

        /// <summary>
        /// Optional owning form. While it is null, ActualizarProgressBar does nothing.
        /// </summary>
        private frmSetupAddons _oFormAddons;

        /// <summary>
        /// Featured mode. It forces the web catalogue, runs the hidden-add-on filter and fills
        /// EW_GLOBAL._AddonsDestacados at the end of the load.
        /// </summary>
        private bool _lAddonsDestacados;

        /// <summary>
        /// Type of the add-on being processed, copied from the catalogue row by Obtener_Addon.
        /// _InstalarAddon and _DesInstalarAddon switch on it.
        /// </summary>
        private int _AddonTipo;
        /// <summary>
        /// Code (bd) of the add-on being processed. Almost every step reads it, so one instance
        /// handles one add-on at a time.
        /// </summary>
        private string _AddonId = "";
        private string _AddonNombre = "";
        /// <summary>
        /// Working descriptor of the add-on being processed. Obtener_Addon creates it fresh each
        /// time, and the module hooks fill oModulo. Once oModulo is set, InstalarAddonVerificar
        /// returns at once.
        /// </summary>
        private _Addon _oAddonInstalar;

        /// <summary>
        /// Unattended flag, set for the whole run of _InstalarAddonsAsistente. While set,
        /// PresentarMsg only logs, yes/no prompts are skipped, and per-add-on calls skip
        /// ComprobacionesPrevias.
        /// </summary>
        private bool _lDesatendida = false;
        /// <summary>
        /// Wizard flag. Once set, a detailed installer error is shown on its own instead of inside
        /// the generic failure text.
        /// </summary>
        private bool _AddonsAsistente = false;
        /// <summary>
        /// Guaranteed mode. Without update or featured mode the list comes from AddonsBase instead
        /// of the web, and in this mode the licence check in _RevisarAddons is skipped unless an
        /// update is running.
        /// </summary>
        private bool _lAddonsGarantizados;
        private bool _lActualizacionAddons;
        /// <summary>
        /// Alliance add-on list, filled only outside the Azure environment when the web query
        /// succeeds. When it is not empty, the catalogue is cut down to these names and only these
        /// can be obligatory.
        /// </summary>
        public List<AddonsJson> _addonsAlliance = null;
        /// <summary>
        /// Article code of the add-on row. ArticuloSageAddon passes it to modules that implement
        /// IModuloMultiplesTarjetas before their hooks run.
        /// </summary>
        private string _cArticulo = string.Empty;

        /// <summary>
        /// True while the external installer runs. ProcessInstalarExist clears it as soon as no
        /// matching process is found.
        /// </summary>
        private bool _lInstalando = false;
        /// <summary>
        /// Add-on codes whose id column RevisarExtensiones overwrites with the mapped value.
        /// </summary>
        private Dictionary<string, int> _IdExtensions = new Dictionary<string, int>();
        /// <summary>
        /// Extra description data for the codes in _IdExtensions. AñadirExtensiones rebuilds it.
        /// </summary>
        private Dictionary<string, _Addon> _IdExtensionsAdi = new Dictionary<string, _Addon>();

        /// <summary>
        /// Server root path, trimmed. Library paths are built under its versioned subdirectory.
        /// </summary>
        private readonly string _RutaServidor = Convert.ToString(DB._GetVariable("wc_iniservidor")).Trim();
        /// <summary>
        /// Passed to the subscription licence validation in _RevisarAddons; it defaults to true.
        /// </summary>
        private bool _lForzarSagelic = true;
        /// <summary>
        /// Moment the external installer was launched. ProcessInstalarExist counts only processes
        /// started after it, and it is set back to MinValue once the install ends.
        /// </summary>
        private DateTime _tInicioInstal = DateTime.MinValue;
        /// <summary>
        /// Download connection built by CreateConnection. It decides between blob storage and FTP,
        /// and it supplies the server, folder and credentials.
        /// </summary>
        private Clases.AddonConnection _Connection;
        /// <summary>
        /// Backing field for oConnectionConfigDTO, deserialised from the JSON configuration entry.
        /// </summary>
        private Clases.AddonConfigDTO _oConnectionConfigDTO;

        /// <summary>
        /// Name of the database variable read first by ObtenerConfigFTPEntorno.
        /// </summary>
        private string _VarActuaAddons = "ACTUA_ADDONS";

        [Obsolete("Obsoleto. Utilizar la propiedad Connection para obtener la configuración", true)]
        private _AddonFTP oFTPConfig;
        /// <summary>
        /// Backing field for _ActuaAddons. The value PRE makes ServidorPre return true.
        /// </summary>
        private string cActuaAddons = "";

        /// <summary>
        /// Progress window. It is created only when _MostrarBarraProgreso is true.
        /// </summary>
        private frmProgreso _oFrmProgreso;

        /// <summary>
        /// Path of the install log, chosen by the first GuardarLog call. ParamsInstall passes it to
        /// the external installer as FileLog.
        /// </summary>
        protected internal string _FileLog = string.Empty;

        /// <summary>
        /// Set by the background load. It becomes true on failure as well as success, and on
        /// success before the obligatory-add-on and featured steps run.
        /// </summary>
        public bool _lCargaFinalizada = false;

        /// <summary>
        /// Set to true together with _lCargaFinalizada when the catalogue could not be obtained.
        /// </summary>
        public bool _lCargaError = false;

        /// <summary>
        /// Set to true by _RevisarAddons when any catalogue row has type 3; that method never sets
        /// it back to false.
        /// </summary>
        public bool _lModulosBase = false;

        /// <summary>
        /// When false, every progressBar* method returns at once, so no progress window is created.
        /// </summary>
        public bool _MostrarBarraProgreso { get; set; }

        /// <summary>
        /// Selection mode. It lets RevisarAddonsDiscontinuados drop discontinued rows and drops the
        /// restart advice from install failure messages.
        /// </summary>
        public bool _ModoSeleccion = false;
        //Control para las comprobaciones previas para el asistente, por defecto si valen
        public bool _ComprobacionesPrevias { get; set; } = true;

        /// <summary>
        /// Add-ons chosen for the wizard, keyed by id. _SeleccionarAddon toggles entries and
        /// _InstalarAddonsAsistente consumes them in order.
        /// </summary>
        public Dictionary<int, string> _DicAddonsSeleccionados = null;

        /// <summary>
        /// Set to true at the end of the wizard run.
        /// </summary>
        public bool _ActuaMenu = false;

        /// <summary>
        /// Set by the wizard when any installed add-on's key is in its restart list.
        /// </summary>
        public bool _Reiniciar = false;

        /// <summary>
        /// Last text passed to PresentarMsg. The wizard clears it before each install and reads it
        /// after a failure to build its summary.
        /// </summary>
        public string _Mensaje = string.Empty;

        /// <summary>
        /// Optional worker. ActualizarBarraProgreso reports a percentage to it after each wizard
        /// install.
        /// </summary>
        public BackgroundWorker _Worker = null;

        /// <summary>
        /// Total step count for _Worker reports; zero turns reporting off.
        /// </summary>
        public int _TotalPasosProgreso = 0;

        /// <summary>
        /// Steps done so far. With a total of 4, the third step reports 3*100/4 = 75.
        /// </summary>
        public int _PasoProgreso = 0;

        private string _cVersionDllTerminal = string.Empty;


        /// <summary>
        /// Lazily splits the executable version the first time it is read, so every version part
        /// comes from one parsed array.
        /// </summary>
        private string[] _VersionExeList
        {
            get
            {
                if (_cVersionExeList == null)
                {
                    GetVersionExeList();
                }
                return _cVersionExeList;
            }
        }
        /// <summary>
        /// The first read loads the configuration through ObtenerConfigFTPWeb. If that fails, the
        /// field stays null and every later read tries again.
        /// </summary>
        private Clases.AddonConfigDTO oConnectionConfigDTO
        {
            get
            {
                if (_oConnectionConfigDTO == null)
                {
                    ObtenerConfigFTPWeb();
                }
                return _oConnectionConfigDTO;
            }
            set
            {
                _oConnectionConfigDTO = value;
            }
        }

        [Obsolete("Obsoleto. Utilizar la propiedad oConnectionConfig para obtener la configuración", true)]
        private _AddonFTP _oFTPConfig
        {
            get
            {
                if (oFTPConfig == null)
                {
                    ObtenerConfigFTPWeb();
                }
                return oFTPConfig;
            }
            set
            {
                oFTPConfig = value;
            }
        }

        /// <summary>
        /// While the cached value is blank, each read re-runs the environment lookup, so an
        /// environment with no setting is queried again every time.
        /// </summary>
        private string _ActuaAddons
        {
            get
            {
                if (string.IsNullOrWhiteSpace(cActuaAddons))
                {
                    ObtenerConfigFTPEntorno();
                }
                return cActuaAddons;
            }
            set
            {
                cActuaAddons = value;
            }
        }


        /// <summary>
        /// Every constructor calls Iniciar, which starts the background catalogue load at once.
        /// </summary>
        public SetupAddons()
        {
            Iniciar();
        }
        /// <summary>
        /// The form is attached only after Iniciar. The background load never touches the form, so
        /// this order does not matter to it.
        /// </summary>
        public SetupAddons(frmSetupAddons toForm)
        {
            Iniciar();
            _oFormAddons = toForm;
        }
        /// <summary>
        /// The mode flags are assigned before Iniciar because the background task reads them while
        /// it builds the catalogue.
        /// </summary>
        public SetupAddons(bool tbGarantizados)
        {
            _lAddonsGarantizados = tbGarantizados;
            Iniciar();
        }

        /// <summary>
        /// Same as above with the licence-forcing flag, which _RevisarAddons passes to the licence
        /// validation.
        /// </summary>
        public SetupAddons(bool tbGarantizados, bool tlForzarSagelic)
        {
            _lAddonsGarantizados = tbGarantizados;
            _lForzarSagelic = tlForzarSagelic;
            Iniciar();
        }

        public SetupAddons(bool tbGarantizados, bool tlForzarSagelic, bool tlActualizacionAddons)
        {
            _lAddonsGarantizados = tbGarantizados;
            _lForzarSagelic = tlForzarSagelic;
            _lActualizacionAddons = tlActualizacionAddons;
            Iniciar();
        }

        /// <summary>
        /// Featured mode must be set before Iniciar; the load reads it to pick the list source and
        /// to run the hidden and featured steps.
        /// </summary>
        public SetupAddons(bool tbGarantizados, bool tlForzarSagelic, bool tlActualizacionAddons, bool tlDestacados)
        {
            _lAddonsDestacados = tlDestacados;
            _lAddonsGarantizados = tbGarantizados;
            _lForzarSagelic = tlForzarSagelic;
            _lActualizacionAddons = tlActualizacionAddons;
            Iniciar();
        }

        /// <summary>
        /// Reloads both the installed and the disabled tables, leaving out the add-on named
        /// MAYORIST. It always returns true.
        /// </summary>
        public bool _ConsultarAddonsInstalados()
        {
            _dtAddonsInstal = FunctionsAddons._ConsultarAddonsInstalados("and nombre != 'MAYORIST'");
            _dtAddonsDisabled = CallaBex.S50.Addons.FunctionsAddons._ConsultarAddonsDeshabilitados("and nombre!='MAYORIST'");
            return true;
        }

        /// <summary>
        /// Starts the load on a thread-pool task and returns true at once. Callers poll
        /// _lCargaFinalizada and _lCargaError to learn when and how it ended.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _ConsultarAddons()
        {
            _lCargaFinalizada = false;
            _lCargaError = false;

            var task = new Task(() =>
            {
                List<_Addon> lstAddonsMontajeWeb = new List<_Addon>();

                // If the list cannot be fetched, the task stops here after marking the load as
                // finished with an error, and _dtAddons keeps its previous value.
                if (!ObtenerListaAddons(ref lstAddonsMontajeWeb))
                {
                    PresentarMsg($"No ha sido posible cargar la información necesaria de los Add-ons ({LICENCIAS._MensajeError})"
                                   , "Consulta Add-ons"
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Error
                                   , MessageBoxDefaultButton.Button1);
                    _lCargaFinalizada = true;
                    _lCargaError = true;
                    return;
                }
                // The alliance list is fetched only outside the Azure environment; when the fetch
                // fails, _addonsAlliance stays null and no alliance filtering happens.
                if (!FuncsPlaya._EsAzureEntorno())
                {
                    Alliances alliances = new Alliances();
                    if (alliances._ObtenerAlianzasWeb())
                    {
                        this._addonsAlliance = alliances._AllianceJson.addons;
                    }
                }
                // Mapped ids are applied before sorting, so the sorted copy that becomes _dtAddons
                // already carries them.
                DataTable dt = LICENCIAS._ListaAddonsToDataTable(lstAddonsMontajeWeb);

                RevisarExtensiones(ref dt);

                // Sorting a DataView and calling ToTable yields a new table ordered by nombre,
                // which replaces any earlier catalogue.
                DataView dvAddons = dt.DefaultView;
                dvAddons.Sort = "nombre";
                this._dtAddons = dvAddons.ToTable();

                //Revisar addons de alianza
                _RevisarAddonsAlianza();
                // The alliance filter runs first because it replaces _dtAddons. Since && binds
                // tighter than ||, the hidden-add-on filter runs when neither guaranteed nor
                // update mode is on, or in featured mode.
                if (!this._lAddonsGarantizados && !this._lActualizacionAddons || this._lAddonsDestacados)
                    _RevisarAddonsNoVisibles();
                // The next filters delete rows in place without accepting them. The AcceptChanges
                // at the start of _RevisarAddons commits these deletions before the rows are read.
                FunctionsAddons._RevisarAddonsTipo4(_dtAddons);
                _RevisarAddonsIncluidosNoVisibles(_dtAddons);
                RevisarAddonsDiscontinuados(_dtAddons);
                _RevisarAddonsSegunSabor(_dtAddons);
                _RevisarAddons();
                _RevisarAddonsEstadoMultiple();
                // The load is reported finished here, before the obligatory add-ons are processed;
                // that processing may run the install wizard on this background thread.
                _lCargaFinalizada = true;
                _lCargaError = false;
                _RevisarAddonsObligatorios(lstAddonsMontajeWeb);

                AddonsDestacados();
            });
            task.Start();

            return true;
        }


        /// <summary>
        /// Recomputes instalado, activo and visible for every catalogue row from the MODULOS table,
        /// the subscription state, the demo flag and licence expiry.
        /// </summary>
        public void _RevisarAddons()
        {
            DataTable dt = new DataTable();

            // The licence is validated unless guaranteed mode runs without an update. On failure
            // the method returns before touching any row.
            if (!(this._lAddonsGarantizados && !this._lActualizacionAddons))
            {
                if (!LICENCIAS._Validar_Licencia_Suscripcion(this._lForzarSagelic))
                {
                    PresentarMsg($"No se ha podido validar la licencia.{Environment.NewLine}{LICENCIAS._MensajeError}", "Instalación Add-ons", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            bool lcCaducada = LICENCIAS._LicenciaCaducada;
            // MODULOS is read once into memory and searched per row rather than queried per
            // add-on.
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("COMUNES", "MODULOS")} ", ref dt);
            // This commits the row deletions made by the earlier filters. Reading a column of a
            // deleted row throws, so without it the loop below would fail.
            _dtAddons.AcceptChanges();
            foreach (DataRow row in _dtAddons.Rows)
            {
                string lcModulo = Convert.ToString(row["bd"]);
                int lnTipo = Convert.ToInt16(row["tipo"]);
                DataRow[] ldrRows;
                string lcVisible;
                string lcModulo1;
                bool lcInstalado = true;
                lcVisible = "1";
                bool Activo = true;

                // Two modules are looked up in the subscription list under another name; for
                // example, SERIES is checked as WL_SERIES.
                switch (lcModulo)
                {
                    case "SERIES":
                        lcModulo1 = "WL_SERIES";
                        break;
                    case "TYC":
                        lcModulo1 = "WL_COLOR";
                        break;
                    default:
                        lcModulo1 = lcModulo;
                        break;
                }

                bool lcBajaSuscripcion = LICENCIAS._BajaSuscripcion(lcModulo1);
                // The MODULOS row is matched on its nombre column against the catalogue bd code.
                ldrRows = dt.Select("nombre='" + lcModulo + "'");
                if (ldrRows.Length > 0)
                {
                    lcInstalado = Convert.ToBoolean(ldrRows[0]["instalado"]);
                    lcVisible = Convert.ToBoolean(ldrRows[0]["visible"]) ? "1" : "0";
                    // An add-on whose subscription ended and that is not installed stays active
                    // only if Revisar_Addon_Usado finds its data in use.
                    if (lcBajaSuscripcion && !lcInstalado)
                    {
                        Activo = Revisar_Addon_Usado(lcModulo);
                    }
                    ActualizarDatosModulos(row, lcModulo);
                }
                else if (!InstaladoModuloAdicional(lcModulo))
                {
                    lcInstalado = false;
                    lcVisible = "0";
                    Activo = !lcBajaSuscripcion;
                }
                else if (lcBajaSuscripcion)
                {
                    Activo = Revisar_Addon_Usado(lcModulo);
                }
                row["instalado"] = lcInstalado;
                // A row with disponible 0 is never active. An expired licence then also clears
                // activo.
                if (Convert.ToInt32(row["disponible"]) == 0)
                {
                    Activo = false;
                }
                row["activo"] = Activo && !lcCaducada;

                // In demo mode activo depends only on availability, and the subscription and
                // expiry results are ignored.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")))
                {
                    row["activo"] = Convert.ToInt32(row["disponible"]) != 0;
                }

                row["visible"] = lcVisible;
                // For mapped extension codes the MODULOS description data is refreshed, even when
                // the row was not found in MODULOS.
                if (this._IdExtensions.ContainsKey(lcModulo))
                {
                    ActualizarDatosModulos(row, lcModulo);
                }
                this._lModulosBase = (lnTipo == 3 ? true : this._lModulosBase);
                _UpdateAddonAlianza(row);
            }
        }

        /// <summary>
        /// Runs the multi-article check on every catalogue row. That check can only clear
        /// instalado, never set it.
        /// </summary>
        public void _RevisarAddonsEstadoMultiple()
        {
            _dtAddons.AsEnumerable().ToList().ForEach(r => EstadoActivacionAddonMultiple(r));
        }

        /// <summary>
        /// Returns a filtered, sorted copy of the catalogue or of its installed rows. The sort key
        /// pads orden to 10 characters, so orden 5 ("         5") comes before orden 12 ("
        /// 12"), and nombre breaks ties.
        /// </summary>
        public void _ObtenerAddons(string tcWhere, bool tlAddonsInstal, ref DataTable tdtAddons)
        {
            // Asking for the full catalogue before the background load ends shows a warning and
            // leaves tdtAddons untouched.
            if (tlAddonsInstal == false && this._lCargaFinalizada == false)
            {
                PresentarMsg("La carga de los Add-ons no ha finalizado." + Environment.NewLine
                                + "Vuelva a intentarlo más tarde.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // When the source table does not exist yet, the caller gets null rather than an empty
            // table.
            if ((tlAddonsInstal && _dtAddonsInstal == null) || (tlAddonsInstal == false && _dtAddons == null))
            {
                tdtAddons = null;
                return;
            }

            DataTable dt = new DataTable();
            // The extra columns are added to _dtAddons before copying, so both result kinds carry
            // them.
            RevisarColumnasDataTableAddons();
            if (tlAddonsInstal)
            {
                dt = AddonsInstalados();
            }
            else
            {
                dt = _dtAddons.Copy();
            }
            // The filter is matched case-insensitively, and then the table's case sensitivity is
            // restored.
            dt.CaseSensitive = false;

            DataRow[] tdrRows = dt.Select(tcWhere);
            dt.CaseSensitive = true;
            if (tdrRows.Length > 0)
            {
                if (dt.Columns.Contains("orden"))
                {
                    tdtAddons = tdrRows.OrderBy(x => Convert.ToString(x.Field<int>("orden")).PadLeft(10) + x.Field<string>("nombre")).CopyToDataTable();
                }
                else
                {
                    tdtAddons = tdrRows.OrderBy(x => x.Field<string>("nombre")).CopyToDataTable();
                }
            }
            else
            {
                // With no matches the caller gets an empty table that keeps the schema, so
                // bindings still find their columns.
                tdtAddons = dt.Clone();
            }
        }

        /// <summary>
        /// Copies only the rows whose instalado column is true into a new table with the catalogue
        /// schema.
        /// </summary>
        private DataTable AddonsInstalados()
        {
            DataTable ldtAddonsInstalados = _dtAddons.Clone();
            _dtAddons.AsEnumerable().Where(r => r.Field<bool>("instalado")).ToList().ForEach(r => ldtAddonsInstalados.ImportRow(r));
            return ldtAddonsInstalados;
        }

        /// <summary>
        /// Only installed rows with an article code are checked. If the shared routine reports the
        /// article inactive, the row is marked not installed.
        /// </summary>
        private DataRow EstadoActivacionAddonMultiple(DataRow tdrAddonMultiple)
        {
            bool lcInstalado = Convert.ToBoolean(tdrAddonMultiple["instalado"]);
            string lcArticulo = Convert.ToString(tdrAddonMultiple["articulo"]);

            if (!lcInstalado || string.IsNullOrWhiteSpace(lcArticulo))
                return tdrAddonMultiple;

            FUNCTIONS._EstadoActivacionAddonMultiple(Convert.ToString(tdrAddonMultiple["bd"]), lcArticulo, ref lcInstalado);

            if (!lcInstalado)
                tdrAddonMultiple["instalado"] = false;

            return tdrAddonMultiple;
        }

        /// <summary>
        /// Publishes the featured add-ons that are not yet installed or not active. It does nothing
        /// in demo mode or without the company key, and it leaves the global untouched when none
        /// match.
        /// </summary>
        private void AddonsDestacados()
        {
            if (!this._lAddonsDestacados || this._lDemo)
                return;

            if (this._dtAddons != null && _dtAddons.Rows.Count > 0)
            {
                List<DataRow> ldrDestacados = _dtAddons.AsEnumerable().Where(r => Convert.ToInt16(r.Field<int>("destacado")) == 1 && (!Convert.ToBoolean(r.Field<bool>("instalado")) || !Convert.ToBoolean(r.Field<bool>("activo")))).ToList();
                if (ldrDestacados != null && ldrDestacados.Count > 0)
                {
                    EW_GLOBAL._AddonsDestacados = ldrDestacados.CopyToDataTable();
                }
            }
        }

        /// <summary>
        /// Demo counts as true either when the demo flag is set or when the company key variable is
        /// empty.
        /// </summary>
        private bool _lDemo
        {
            get
            {
                return (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")) || string.IsNullOrEmpty(Convert.ToString(EW_GLOBAL._GetVariable("wc_codcom_clave2"))));
            }
        }

        private DataColumn NewColumnNullDateTime(string tcColumnName)
        {
            return new DataColumn(tcColumnName, System.Type.GetType("System.DateTime"))
            {
                AllowDBNull = true,
                DefaultValue = DBNull.Value
            };

        }

        /// <summary>
        /// Boolean column that flags add-ons needing a newer version than the running one. It
        /// defaults to false.
        /// </summary>
        private DataColumn NewColumnsDestacado()
        {
            return new DataColumn("destacadoversiomin", System.Type.GetType("System.Boolean"))
            {
                DefaultValue = false
            };
        }

        private object FechaDataRow(string tcColumnName, DataRow tdrAddon)
        {
            DateTime? result = null;
            if (tdrAddon.Table.Columns.Contains(tcColumnName) && tdrAddon[tcColumnName] != DBNull.Value)
            {
                try
                {
                    result = Convert.ToDateTime(tdrAddon[tcColumnName]);
                }
                catch (Exception) { }
            }
            return result.HasValue ? result : DBNull.Value;
        }

        /// <summary>
        /// Adds the destacadoversiomin column once and fills it for every row. It also adds an
        /// addonmultiple column that defaults to false.
        /// </summary>
        private void RevisarColumnasDataTableAddons()
        {
            if (!_dtAddons.Columns.Contains("destacadoversiomin"))
            {
                _dtAddons.Columns.Add(this.NewColumnsDestacado());
                _dtAddons.AsEnumerable().ToList().ForEach(row => RevisarInformacionAddons(ref row));
            }
            if (!_dtAddons.Columns.Contains("addonmultiple"))
            {

                DataColumn loDtColumnAddonMultiple = new DataColumn("addonmultiple", System.Type.GetType("System.Boolean"));

                loDtColumnAddonMultiple.DefaultValue = false;

                _dtAddons.Columns.Add(loDtColumnAddonMultiple);

                _dtAddons.AsEnumerable().ToList().GroupBy(l => l.Field<string>("bd")).Where(g => g.Count() > 1).ToList();
            }
        }

        /// <summary>
        /// Takes the first catalogue row with the same nombre and sets destacadoversiomin when the
        /// running library version is below that row's versiomin.
        /// </summary>
        private void RevisarInformacionAddons(ref DataRow tdrAddon)
        {
            string lcNombre = Convert.ToString(tdrAddon["nombre"]).Trim();
            EnumerableRowCollection<DataRow> rowDat = _dtAddons.AsEnumerable().Where(row => Convert.ToString(row["nombre"]) == lcNombre);
            if (rowDat != null && rowDat.Count() > 0)
            {
                DataRow tdrData = rowDat.First();
                string ldComprobar = Convert.ToString(tdrData["versiomin"]);
                tdrAddon["destacadoversiomin"] = VersionMinima(ldComprobar);
            }
        }

        /// <summary>
        /// Reads the running library version once and caches it for every later comparison.
        /// </summary>
        private string _cVersionTerminalDllSage50
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cVersionDllTerminal))
                {
                    this._cVersionDllTerminal = VersionNumber._Sage50Version;
                }
                return this._cVersionDllTerminal;
            }
        }

        private bool VersionMinima(string tcVersionAddon)
        {
            bool lcVersionMinima = (string.IsNullOrWhiteSpace(tcVersionAddon) == false && string.IsNullOrWhiteSpace(_cVersionTerminalDllSage50) == false);
            try
            {
                string[] taVersion = null;
                this.ParsearTexto(this._cVersionTerminalDllSage50, ref taVersion);

                string[] taVersionFTP = null;
                this.ParsearTexto(tcVersionAddon, ref taVersionFTP);

                lcVersionMinima = CompareVersion(taVersion, taVersionFTP);
            }
            catch (Exception) { }
            return lcVersionMinima;
        }
        private bool CompareVersion(string[] taVersion, string[] taVersionFTP)
        {
            if (this.ConvertNumero(taVersion[0]) < this.ConvertNumero(taVersionFTP[0]))
            {
                return true;
            }
            if (this.ConvertNumero(taVersion[0]) == this.ConvertNumero(taVersionFTP[0]) && this.ConvertNumero(taVersion[1]) < this.ConvertNumero(taVersionFTP[1]))
            {
                return true;
            }
            if (this.ConvertNumero(taVersion[0]) == this.ConvertNumero(taVersionFTP[0]) && this.ConvertNumero(taVersion[1]) == this.ConvertNumero(taVersionFTP[1]) && this.ConvertNumero(taVersion[2]) < this.ConvertNumero(taVersionFTP[2]))
            {
                return true;
            }
            return (this.ConvertNumero(taVersion[0]) == this.ConvertNumero(taVersionFTP[0]) && this.ConvertNumero(taVersion[1]) == this.ConvertNumero(taVersionFTP[1]) && this.ConvertNumero(taVersion[2]) == this.ConvertNumero(taVersionFTP[2]) && this.ConvertNumero(taVersion[3]) < this.ConvertNumero(taVersionFTP[3]));
        }
        /// <summary>
        /// A part that is not a number counts as 0, so "10.x" compares like "10.0".
        /// </summary>
        private int ConvertNumero(string lcVersion)
        {
            int lnNumero = 0;
            Int32.TryParse(lcVersion, out lnNumero);
            return lnNumero;
        }
        /// <summary>
        /// A null input makes Split throw. The method then returns false with the array still null,
        /// and the caller ignores that return value.
        /// </summary>
        private bool ParsearTexto(string tcVersion, ref string[] taVersion)
        {
            try
            {
                taVersion = tcVersion.Split(new char[] { '.' });
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        private decimal ConvertToDecimal(string tcVersion)
        {
            decimal lcVersion = 0;

            try
            {
                lcVersion = Convert.ToDecimal(tcVersion.Replace(".", "").Replace(",", ""));
            }
            catch (Exception ex)
            {
                string lcError = ex.Message;
            }

            return lcVersion;
        }

        /// <summary>
        /// Toggles a selection keyed by id. A second call with the same id removes the entry,
        /// whatever name it passes.
        /// </summary>
        public void _SeleccionarAddon(int tnTipo, string tcNombreAddon)
        {
            if (_DicAddonsSeleccionados == null)
            {
                _DicAddonsSeleccionados = new Dictionary<int, string>();
            }
            if (_DicAddonsSeleccionados.ContainsKey(tnTipo) == false)
            {
                _DicAddonsSeleccionados.Add(tnTipo, tcNombreAddon);
            }
            else
            {
                _DicAddonsSeleccionados.Remove(tnTipo);
            }
        }

        /// <summary>
        /// Looks the given code up first in the articulo column and then in the id column,
        /// case-insensitively. It returns true only for a positive id; when nothing matches, tnId
        /// is -1 and tcNombre is empty.
        /// </summary>
        public bool _SeleccionarAddonArticulo(string tcArticulo, ref int tnId, ref string tcNombre)
        {
            DataRow[] adrAddon = new DataRow[0];
            tnId = -1;
            tcNombre = "";
            if (_dtAddons != null && _dtAddons.Rows.Count > 0 && _dtAddons.Columns.Contains("articulo"))
            {
                _dtAddons.CaseSensitive = false;
                adrAddon = _dtAddons.Select("articulo=" + DB.SQLString(tcArticulo));
                _dtAddons.CaseSensitive = true;
            }
            if (adrAddon == null || adrAddon.Length == 0)
            {
                if (_dtAddons != null && _dtAddons.Rows.Count > 0 && _dtAddons.Columns.Contains("id"))
                {
                    _dtAddons.CaseSensitive = false;
                    adrAddon = _dtAddons.Select("id=" + DB.SQLString(tcArticulo));
                    _dtAddons.CaseSensitive = true;
                }
            }
            if (adrAddon == null || adrAddon.Length == 0)
            {
                return false;
            }
            tnId = Convert.ToInt32(adrAddon[0]["id"]);
            tcNombre = Convert.ToString(adrAddon[0]["nombre"]).Trim();
            return tnId > 0;
        }
        /// <summary>
        /// True only when the installed table has a row with this id that is both visible and
        /// installed.
        /// </summary>
        public bool _AddonInstalado(int tnId)
        {
            if (tnId < 0 || _dtAddonsInstal == null || _dtAddonsInstal.Rows.Count == 0)
            {
                return false;
            }
            DataRow[] drAddon = _dtAddonsInstal.Select("id = " + DB.SQLString(tnId) + " and visible='1' and instalado");
            return drAddon != null && drAddon.Length > 0;
        }

        /// <summary>
        /// Installs or activates one add-on. The order is: user and session checks, row lookup,
        /// compatibility, module Before hook and extra checks. Then a mode is picked and run, and
        /// on success the After hook runs, MODULOS is updated and the licence is synchronised.
        /// </summary>
        public bool _InstalarAddon(int tnTipo, string tcNombreAddon, bool tlActivarTryAndBuy = false, string tcNombreISV = "", string tcNombre = "", int tnTrybuy_numdias = 0)
        {
            if (ComprobacionesPrevias() == false) return false;

            DataRow[] adrAddons = new DataRow[0];
            if (!Obtener_Addon(tnTipo, tcNombreAddon, ref adrAddons))
            {
                return false;
            }
            if (!RevisarCompatibilidades())
            {
                PresentarMsg(_tcMsgError
                               , ""
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Warning
                               , MessageBoxDefaultButton.Button1);
                return false;
            }
            if (!ControlInstalAddon(TipoExecute.Before))
                return false;
            if (!Revisar_Instalacion())
                return false;

            // A row with an Ftp value is always installed in mode 2 through the FTP installer
            // path, whatever its type.
            bool llFtp = !string.IsNullOrWhiteSpace(Convert.ToString(adrAddons[0]["Ftp"]));

            // A few add-ons are always handled as included (mode 1) even if their catalogue type
            // differs.
            int lnTipo = (_AddonId == "TPV" || _AddonId == ListadosPersonalizables.ADDON_NAME || _AddonId == SageBankFeeds.ADDON_NAME || _AddonId == _AddonConcepFactur ? 1 : _AddonTipo);

            lnTipo = (llFtp ? 2 : lnTipo);

            bool llResultado = false;
            bool llInstProcess = false;
            bool lcCancel = false;
            // Virtual add-ons and MODULOS rows can override the mode. For example, an included
            // add-on without a MODULOS row becomes mode 2.
            InstalarAddonTipo(ref lnTipo);
            progressBarActualizar("");
            // Modes without a case, such as 0 or 6, leave llResultado false, so they end in the
            // generic failure message.
            switch (lnTipo)
            {
                case 1:
                    //Addon incluido Sage 50                
                    if (InstalarAddonVerificar())
                    {
                        llResultado = _InstalarAddonIncluida();

                        AddonEjecutarMetodo(_AddonId);
                    }
                    break;
                case 2: //Addon contratable Sage 50
                case 3:
                case 4:
                case 5:
                    // A disabled add-on is not downloaded again. Only its library is verified, and
                    // that verification alone counts as success.
                    if (!Addon_Desactivado(_AddonId))
                    {
                        //Addon STANDARD                        
                        if (_AddonId != _AddonInstal && llFtp == false)
                        {
                            llResultado = _InstalarAddonContratable();
                        }
                        else
                        {
                            llResultado = _InstalarAddonContratableInstal(adrAddons[0], ref lcCancel);
                        }
                        llInstProcess = true;
                    }
                    //Para desactivados que se requiere la instalación de un exe, se omite
                    else if (InstalarAddonVerificar())
                    {
                        llResultado = true;
                    }
                    // After a package install, the add-on's database alias is registered and the
                    // included activation runs too, so any virtual add-on hooks also fire.
                    if (llResultado)
                    {
                        AddConexionAddon();
                        //Comprobamos si además tiene el Addon incluido
                        _InstalarAddonIncluida();
                    }
                    break;
                // Mode -1 means the MODULOS row already exists. Verification and the extra TPV
                // setup run, but their results are ignored and the install always counts as
                // successful.
                case -1:
                    InstalarAddonVerificar();
                    InstalarAddonAdicional();
                    llResultado = true;
                    break;
            }
            progressBarActualizar("");

            //Error instalación addon, hay que volver a cargar el contexto
            if (lcCancel) return false;

            // A trial activation that fails stops here with its own message, before MODULOS is
            // updated.
            if (llResultado && tlActivarTryAndBuy)
            {
                if (!ActivarTryAndBuy(tnTipo, tcNombreISV, tcNombre, tnTrybuy_numdias))
                {
                    return false;
                }
            }


            // Only after the After hook has accepted the install are the MODULOS flags and data
            // written, missing descriptions filled, the notification posted and the licence
            // resynchronised.
            if (llResultado)
            {
                ControlInstalAddon(TipoExecute.After);
                ActualizarModulos(adrAddons, true);
                RevisarDatosModulos();
                _Notifica_Registrar(true, llInstProcess);
                LICENCIAS._SincronizarLicencia(TipoProducto.NoAsignado);
                progressBarActualizar("");
                return true;
            }

            // In the wizard a specific installer error is shown alone. Otherwise the generic text
            // is used, with restart advice unless selection mode is on.
            if (this._AddonsAsistente && string.IsNullOrWhiteSpace(this._tcMsgErrorInstal) == false)
            {
                PresentarMsg(_tcMsgErrorInstal
                               , ""
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Error
                               , MessageBoxDefaultButton.Button1);
            }
            else
            {
                PresentarMsg("Se ha producido una incidencia en la instalación / activación del Add-on."
                               + this._tcMsgErrorInstal
                               + Environment.NewLine + (this._ModoSeleccion ? "" : Environment.NewLine + "Reiniciar la aplicación y volver a ejecutar la instalación.")
                               , ""
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Error
                               , MessageBoxDefaultButton.Button1);
            }

            return false;
        }

        /// <summary>
        /// Chooses the install mode. A virtual add-on with a nonzero ModoInstall always wins.
        /// Otherwise a row named after the add-on in MODULOS gives -1, and type 1 without such a
        /// row becomes 2. Types 2 to 5 without a row keep their value.
        /// </summary>
        private void InstalarAddonTipo(ref int tnTipo)
        {
            IAddonVirtual oAddonInterno = null;
            if (GetAddonVirtual(_AddonId, out oAddonInterno))
            {
                tnTipo = (oAddonInterno.ModoInstall != 0 ? oAddonInterno.ModoInstall : tnTipo);
                return;
            }
            bool tlAddonEsTabla = !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("MODULOS", "NOMBRE", _AddonId, "NOMBRE", "COMUNES")).Trim());
            //Cambiar el tipo de instalación en función del tipo y de si existe o no la tabla para utilizar un u otro método de instalación
            if (tnTipo == 1 && tlAddonEsTabla == false)
            {
                tnTipo = 2;
                return;
            }

            if (tnTipo == 2 && tlAddonEsTabla == false)
            {
                return;
            }

            if (tlAddonEsTabla)
            {
                tnTipo = -1;
                return;
            }
        }

        /// <summary>
        /// Saves the trial start with the database's current date and the given number of days. Any
        /// failure reason is appended to the message shown.
        /// </summary>
        private bool ActivarTryAndBuy(int tnIdAddon, string tcNombreISV, string tcNombre, int tntrybuy_numdias)
        {
            string lcMsgError = string.Empty;
            bool tlResult = Clases.ModuloActivo._AddonTryBuySave(tcNombreISV, tcNombre, tnIdAddon, DB.SQLGetDate(), tntrybuy_numdias, ref lcMsgError);

            if (tlResult == false)
            {
                PresentarMsg("No se ha podido activar el Add-on en modo prueba."
                                + (string.IsNullOrWhiteSpace(lcMsgError) ? "" : Environment.NewLine + Environment.NewLine + lcMsgError)
                                , "Instalación Add-ons"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Error
                                , MessageBoxDefaultButton.Button1);
            }
            return tlResult;
        }

        /// <summary>
        /// Deactivates one add-on with the same checks as an install, but with uninstall hooks.
        /// Unlike install, TPV is not forced to mode 1 here, and type 6 is accepted.
        /// </summary>
        public bool _DesInstalarAddon(int tnTipo, string tcNombreAddon, bool tlDesinstalarTryBuy = false, string tcNombre = "")
        {
            bool llResultado = false;
            bool lcContinuar = true;
            if (ComprobacionesPrevias() == false)
                return false;

            DataRow[] adrAddons = new DataRow[0];
            if (!Obtener_Addon(tnTipo, tcNombreAddon, ref adrAddons))
                return false;

            if (!RevisarCompatibilidades(false))
            {
                PresentarMsg(_tcMsgError
                               , ""
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Warning
                               , MessageBoxDefaultButton.Button1);
                return false;
            }
            if (!ControlInstalAddon(TipoExecute.Before, false))
                return false;

            // A multi-article module may ask to keep the MODULOS row as it is. In that case the
            // update is skipped and the deactivation still succeeds.
            lcContinuar = ActualizarModulosAddon();

            int lnTipo = (_AddonId == ListadosPersonalizables.ADDON_NAME || _AddonId == SageBankFeeds.ADDON_NAME || _AddonId == _AddonConcepFactur ? 1 : _AddonTipo);
            //Tipo 1: Addons incluido en el sage 50.
            //Tipo 2: Addons contratable del sage 50. 
            switch (lnTipo)
            {
                // For included add-ons the result comes from the virtual or option deactivation;
                // the result of the MODULOS update is ignored.
                case 1:
                    llResultado = _InstalarAddonIncluida(false);
                    if (lcContinuar)
                        this.ActualizarModulos(adrAddons, false);
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    if (lcContinuar)
                        llResultado = this.ActualizarModulos(adrAddons, false);
                    else
                        llResultado = true;
                    break;
                default:
                    break;
            }

            // The trial record is removed only after a successful deactivation.
            if (llResultado && tlDesinstalarTryBuy)
                Clases.ModuloActivo._AddonTryBuyDelete(tcNombre);

            // Success runs the After uninstall hook, the extra cleanup for the colour module and
            // the notification, in that order.
            if (llResultado)
            {
                ControlInstalAddon(TipoExecute.After, false);
                _Operaciones_Adicionales_Desactivar(adrAddons[0]);
                _Notifica_Registrar(false);
                return true;
            }
            PresentarMsg("Se ha producido una incidencia en la desactivación del Add-on."
                           , ""
                           , MessageBoxButtons.OK
                           , MessageBoxIcon.Error
                           , MessageBoxDefaultButton.Button1);
            return false;
        }

        /// <summary>
        /// Reads the connection name stored for the add-on in MODULOS and registers a database
        /// alias for it. Nothing is registered when it is blank.
        /// </summary>
        private void AddConexionAddon()
        {
            string lcBaseDatos = Convert.ToString(DB.SQLValor("MODULOS", "NOMBRE", _AddonId, "NOM_CONEX", "COMUNES")).Trim();
            if (!string.IsNullOrWhiteSpace(lcBaseDatos))
            {
                AddConexionDB(_AddonId, lcBaseDatos);
            }

        }

        /// <summary>
        /// Activates or deactivates an included add-on. The listed built-in codes need no work
        /// here; tuefid also switches on its points option for every company when activating. Any
        /// other code is passed to ActivarAddonVirtual, which returns true for codes that are not
        /// virtual.
        /// </summary>
        public bool _InstalarAddonIncluida(bool tlActivar = true)
        {
            bool result = true;
            string sAddon = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            switch (_AddonId.ToLower())
            {
                case "lotes":
                    result = true;
                    break;
                case "tpv":
                    result = true;
                    break;
                case "amortiza":
                    result = true;
                    break;
                case "offline":
                    result = true;
                    break;

                case "gestdoc":
                    result = true;
                    break;

                case "factucert":
                    result = true;
                    break;
                case "faceb2b":
                    result = true;
                    break;
                case "inforaut":
                    result = true;
                    break;
                case "tuefid":
                    if (tlActivar)
                        ActivarOpcflag("WL_PUNTOS", "", tlActivar);
                    result = true;
                    break;
                default:
                    result = ActivarAddonVirtual(_AddonId.ToLower(), tlActivar);
                    break;
            }

            if (!result)
            {
                PresentarMsg("Se ha producido un error en la activación del add-on.",
                                "Activar Add-on",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
            }
            return result;
        }

        private bool _CreaRegistroModulos(bool tlActivar)
        {
            string ls_sql;
            StringBuilder ls_sql_ins = new StringBuilder();
            DataTable dt_mod = new DataTable();

            ls_sql = String.Format("SELECT * FROM {0} WHERE NOMBRE = {1} ", DB.SQLDatabase("COMUNES", "MODULOS"), DB.SQLString(_AddonId));

            DB.SQLExec(ls_sql, ref dt_mod);
            if (dt_mod.Rows.Count > 0)
            {
                ls_sql = String.Format("UPDATE {0} SET VISIBLE = {1}, INSTALADO = {1} WHERE NOMBRE = {2} ", DB.SQLDatabase("COMUNES", "MODULOS"),
                                        ((tlActivar) ? DB.SQLTrue() : DB.SQLFalse()), DB.SQLString(_AddonId));
            }
            else
            {
                DataRow dr_data = _dtAddons.AsEnumerable().Where(loRow => Convert.ToString(loRow["BD"]) == _AddonId).FirstOrDefault();
                ls_sql_ins.AppendFormat("{0}, {1}, 1, '', '', 0 , 0, ", DB.SQLString(_AddonId), DB.SQLString(dr_data["NOMBRE"]));
                ls_sql_ins.AppendFormat("{0}, {0}, {0}, ", ((tlActivar) ? DB.SQLTrue() : DB.SQLFalse()));
                ls_sql_ins.AppendFormat("{0}, {1}, {2}, 1, '', '', ", DB.SQLString("CallaBex.S50.AddOnsVirtuales.dll"), DB.SQLString(dr_data["CLASSE"]), DB.SQLString(dr_data["ID"]));
                ls_sql_ins.AppendFormat("{0}, 0, 0, {0}, 0, 0, 0 ", DB.SQLString(dr_data["OBSERVA"]), DB.SQLString(dr_data["SOLUCION"]));

                ls_sql = String.Format("INSERT INTO {0} (NOMBRE, NOMBRE2, REVISION, TABLAS, VISTAS, VISTA, CONTROL, VISIBLE, INSTALADO, ACTIVO, " +
                                        "LIBRERIA, CLASE, ID, TIPO, DESCRIP, URL, OBSERVA, ORDENCARGA, BASE, SOLUCION, SMALLPROF, CHECKUPDAT, CS ) VALUES ({1}) ",
                                        DB.SQLDatabase("COMUNES", "MODULOS"), ls_sql_ins.ToString());
            }

            return DB.SQLExec(ls_sql);
        }

        /// <summary>
        /// Downloads, verifies and runs the add-on package, stopping at the first failing step. The
        /// progress bar is hidden and the temporary extraction folder is deleted whatever the
        /// outcome.
        /// </summary>
        public bool _InstalarAddonContratable()
        {
            bool llResultado = false;
            string lcRutaInstall = string.Empty;
            string lcFileZip = string.Empty;
            if (
                   this.InstalarAddonContratablePreparar(ref lcRutaInstall, ref lcFileZip)
                   && this.InstalarAddonVerificar(lcRutaInstall)
                   && this.InstalarAddonContratablePosterior(lcRutaInstall, lcFileZip)
               )
            {
                llResultado = true;
            }
            this.ActualizarProgressBar(false, 0, 0, "");
            if (!string.IsNullOrWhiteSpace(lcFileZip))
            {
                this.EliminarCarpeta(Path.GetDirectoryName(lcFileZip));
            }
            if (!string.IsNullOrWhiteSpace(lcRutaInstall))
            {
                this.EliminarCarpeta(Path.GetDirectoryName(lcRutaInstall));
            }

            return llResultado;
        }

        /// <summary>
        /// Tries three sources in order: a .addon package in the suffixed folder, a .addon package
        /// in the plain version folder, then a .zip. On success tcFileZip is replaced by the bare
        /// file name, whose extension later picks the installer.
        /// </summary>
        private bool InstalarAddonContratablePreparar(ref string tcRutaInstall, ref string tcFileZip)
        {
            string lcSufijoCarpeta = ObtenerSufijoCarpetaFtp();

            if (!string.IsNullOrWhiteSpace(lcSufijoCarpeta))
            {
                if (InstalarAddonContratableObtener(".addon", lcSufijoCarpeta, ref tcRutaInstall, ref tcFileZip))
                {
                    tcFileZip = _AddonId + ".addon";
                    return true;
                }
            }

            if (InstalarAddonContratableObtener(".addon", "", ref tcRutaInstall, ref tcFileZip))
            {
                tcFileZip = _AddonId + ".addon";
                return true;
            }

            if (InstalarAddonContratableObtener(".zip", "", ref tcRutaInstall, ref tcFileZip))
            {
                tcFileZip = _AddonId + ".zip";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Connects, downloads the file into a temporary folder and extracts it into a new random
        /// folder. The install path is that folder plus the add-on code, so packages must hold a
        /// top-level folder named after the add-on.
        /// </summary>
        private bool InstalarAddonContratableObtener(string tcExt, string tcSufijo, ref string tcRutaInstall, ref string tcFileZip)
        {
            string lcCarpetaVersion = GetFolderFTPVersion();
            string lcAddon = _AddonId;
            string lcFichero = lcAddon + tcExt;
            string lcCarpetaTemporal = string.Empty;

            this.ActualizarProgressBar(true, 5, 1, "Obteniendo información FTP ...");

            GuardarLog("Instalación del add-on " + lcAddon);
            GuardarLog("Versión Sage50: " + this._cVersionExe);

            if (CreateConnection() == false)
            {
                if (tcExt == "zip")
                {
                    PresentarMsg(_tcMsgError
                                   , "Descargar Add-on"
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Error
                                   , MessageBoxDefaultButton.Button1);
                }
                this.ActualizarProgressBar(false, 0, 0, "");
                GuardarLog(_tcMsgError, true);
                return false;
            }

            // The folder suffix applies only to FTP servers. For example, version folder "8.2"
            // with suffix "_bugfix" becomes "8.2_bugfix", while a blob storage connection keeps
            // "8.2".
            if (this._Connection == null || !_Connection.IsAzureConnection())
            {
                lcCarpetaVersion += (!string.IsNullOrWhiteSpace(tcSufijo) ? tcSufijo : "");
            }

            GuardarLog("Servidor FTP: " + this._Connection.Server);
            GuardarLog($"Carpeta FTP: {this._Connection.Folder}, versión: {lcCarpetaVersion}");
            this.ActualizarProgressBar(true, 0, 2, "Preparando la instalación ...");

            //Descargar los addons
            if (!DescargarAddon(lcFichero, lcCarpetaVersion, ref tcFileZip))
            {
                if (tcExt == "zip")
                {
                    PresentarMsg(_tcMsgError
                                   , "Descargar Add-on"
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Error
                                   , MessageBoxDefaultButton.Button1);
                }
                this.ActualizarProgressBar(false, 0, 0, "");
                return false;
            }

            // A new random folder is used for every extraction, so leftovers from earlier attempts
            // never mix with the new files.
            lcCarpetaTemporal = _CarpetaTemporal("");
            this.ActualizarProgressBar(true, 0, 3, "Preparando la instalación ...");
            if (!DescomprimirAddon(tcFileZip, lcCarpetaTemporal))
            {
                PresentarMsg(_tcMsgError
                               , "Descomprimir Add-on"
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Error
                               , MessageBoxDefaultButton.Button1);
                this.ActualizarProgressBar(false, 0, 0, "");
                return false;
            }

            tcRutaInstall = FUNCTIONS._AddBS(lcCarpetaTemporal) + lcAddon;
            return true;
        }
        private string GetFolderFTPVersion(int tnParts = 2)
        {
            switch (tnParts)
            {
                case 1:
                    return GetVersionListPar(0);
                case 2:
                    return GetVersionListPar(0) + "." + GetVersionListPar(1);
                case 3:
                    return GetVersionListPar(0) + "." + GetVersionListPar(1) + "." + GetVersionListPar(2);
                default:
                    return GetVersionListPar(0) + "." + GetVersionListPar(1) + "." + GetVersionListPar(2) + "." + GetVersionListPar(3);
            }
        }
        /// <summary>
        /// Any index beyond the available parts yields "0" instead of throwing.
        /// </summary>
        private string GetVersionListPar(int tnPart)
        {
            string lcPar = "0";
            try
            {
                lcPar = _VersionExeList[tnPart].Trim();
            }
            catch
            {
                lcPar = "0";
            }
            return lcPar;
        }
        /// <summary>
        /// Split never returns null for a string. A null version makes it throw, and the fallback
        /// then gives four zero parts.
        /// </summary>
        private void GetVersionExeList()
        {
            try
            {
                _cVersionExeList = _cVersionExe.Split(new char[] { '.' });
            }
            catch
            {
            }
            if (_cVersionExeList == null)
            {
                _cVersionExeList = new string[] { "0", "0", "0", "0" };
            }
        }

        /// <summary>
        /// Loads the add-on library and runs its Before install hook. It returns true at once when
        /// a module is already loaded or the row names no library or class. The library comes from
        /// modulos\&lt;bd&gt;\Librerias in the extracted package, or from the versioned server
        /// directory.
        /// </summary>
        private bool InstalarAddonVerificar(string tcRutaInstall = "")
        {
            if (this._oAddonInstalar != null && this._oAddonInstalar.oModulo != null)
            {
                return true;
            }
            if (this._oAddonInstalar == null || string.IsNullOrWhiteSpace(this._oAddonInstalar.bd) || string.IsNullOrWhiteSpace(this._oAddonInstalar.libreria) || string.IsNullOrWhiteSpace(this._oAddonInstalar.clase))
            {
                return true;
            }
            string lcRutaLibreria = string.Empty;
            if (!string.IsNullOrWhiteSpace(tcRutaInstall))
            {
                lcRutaLibreria = Path.Combine(new string[]{
                    tcRutaInstall,
                    "modulos",
                    this._oAddonInstalar.bd,
                    "Librerias",
                    this._oAddonInstalar.libreria + ".dll"
                });
            }
            else
            {
                lcRutaLibreria = Path.Combine(this._RutaServidor, VersionNumber.DirectoryFullNameVersion(this._RutaServidor), this._oAddonInstalar.libreria + ".dll");
            }

            this.GuardarLog("Inicio verificación");
            this.GuardarLog("Librería: " + lcRutaLibreria);
            if (!File.Exists(lcRutaLibreria))
            {
                this._tcMsgError = "No se encuentra la líbreria del addon, no es posible realizar su verificación.";
                this.PresentarMsg(this._tcMsgError
                                   , "Verificar Add-on"
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Error
                                   , MessageBoxDefaultButton.Button1);
                this.GuardarLog(this._tcMsgError, true);
                return false;
            }
            // ControlInstalAddon stores no module when the add-on manager does not know the
            // add-on. So the Before hook runs here once, on the module loaded from disk.
            IModulo loModulo = CargarModulo(lcRutaLibreria, this._oAddonInstalar.libreria, this._oAddonInstalar.clase);
            if (loModulo == null)
            {
                this.PresentarMsg(this._tcMsgError
                                   , "Verificar Add-on"
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Error
                                   , MessageBoxDefaultButton.Button1);
                this.GuardarLog(this._tcMsgError, true);
                return false;
            }
            if (this._oAddonInstalar == null)
            {
                this._oAddonInstalar = new _Addon();
            }
            this._oAddonInstalar.oModulo = loModulo;
            if (!ControlInstalAddon(TipoExecute.Before))
            {
                return false;
            }
            this.GuardarLog("Finalizada verificación");
            return true;
        }

        /// <summary>
        /// Only TPV needs extra setup when its MODULOS row already exists; every other add-on
        /// succeeds here without work.
        /// </summary>
        private bool InstalarAddonAdicional()
        {
            if (!(this._AddonId.ToLower() == "tpv"))
            {
                return true;
            }
            return (InstalarAddonAdicionalTPV());
        }

        /// <summary>
        /// Marks TPV visible and installed in the module cache, then applies the default TPV
        /// configuration to the current company and to every other company, all with the same
        /// ticket billing series.
        /// </summary>
        private bool InstalarAddonAdicionalTPV()
        {
            string cCodigoEmp = "";

            this.ActivarCacheModulos(_AddonId.ToLower());

            string lcSerieFacturacionTickets = InstalarAddonAdicionalTPVSerie();

            if (EW_GLOBAL._Empresa != null)
            {
                EW_GLOBAL._Empresa._AplicarConfigDefectoTPV(lcSerieFacturacionTickets);
                cCodigoEmp = EW_GLOBAL._Empresa._Codigo;
            }
            DataTable ldtEmpresas = new DataTable();
            ldtEmpresas = Empresa._GetEmpresas("", "*");
            if (ldtEmpresas != null && ldtEmpresas.Rows.Count > 0)
            {
                foreach (DataRow ldrEmp in ldtEmpresas.Rows)
                {
                    string cEmpresa = Convert.ToString(ldrEmp["codigo"]);
                    if (cEmpresa != cCodigoEmp)
                    {
                        Empresa toEmpresa = new Empresa(cEmpresa);
                        toEmpresa._AplicarConfigDefectoTPV(lcSerieFacturacionTickets);
                    }
                }
            }
            FUNCTIONS._DisposeDatatable(ldtEmpresas);
            return true;
        }

        /// <summary>
        /// Changes the cached visible and installed flags only when the module is already in the
        /// cache; otherwise nothing is added.
        /// </summary>
        private void ActivarCacheModulos(string tcAddon, bool tlValor = true)
        {
            if (DB._dicCacheModulos.ContainsKey(tcAddon.ToLower()))
            {
                DB._dicCacheModulos[tcAddon.ToLower()]._Visible = tlValor;
                DB._dicCacheModulos[tcAddon.ToLower()]._Instalado = tlValor;
            }
        }

        /// <summary>
        /// Creates a ticket billing series only when the option is on for some company, no TPV
        /// configuration already has one, and a free code exists. An empty return means no series.
        /// When a FACTUCERT alias exists, the new series is also given certificate 1.
        /// </summary>
        private string InstalarAddonAdicionalTPVSerie()
        {
            if (!OpcFlagActivado("9020"))
            {
                //Opcion de validar la serie no está activado
                return "";
            }

            if (InstalarAddonAdicionalTPVExisteFacturaTickets())
            {
                //Ya se ha utilizado la opción que permite añadir la serie de los tickets a las series de documentos
                return "";
            }

            string lcSerieFacturacionTickets = InstalarAddonAdicionalTPVSerieObtener();

            if (string.IsNullOrWhiteSpace(lcSerieFacturacionTickets))
            {
                //No se ha encontrado una serie disponible para asignar a la facturación de tickets
                return "";
            }

            Letras loSerie = new Letras();
            loSerie._Codigo = lcSerieFacturacionTickets;
            loSerie._Nombre = "Serie para facturación de tickets";
            if (loSerie._Save())
            {
                //Si tiene un certificado asignado en el FactuCert
                if (DB._oAliasDB.ContainsKey("FACTUCERT"))
                {
                    List<brinoria.db.DB.QueryParams> colum_param = new List<brinoria.db.DB.QueryParams>();
                    colum_param.Add(new DB.QueryParams("@letra", lcSerieFacturacionTickets, SqlDbType.Char));
                    colum_param.Add(new DB.QueryParams("@no_cert", "1", SqlDbType.Int));
                    DB.SQLExecParams($@"update {DB.SQLDatabase("FACTUCERT", "FCLETRAS")} 
                                        set no_cert = @no_cert
                                        where letra = @letra", colum_param);
                }
                return lcSerieFacturacionTickets;
            }

            return "";
        }

        /// <summary>
        /// True when any TPV configuration row already has a non-empty billing series. Without a
        /// TPV alias it is always false.
        /// </summary>
        private bool InstalarAddonAdicionalTPVExisteFacturaTickets()
        {
            bool lcExisteFacturaTickets = false;
            if (DB._oAliasDB.ContainsKey("TPV"))
            {
                DataTable dtQuery = new DataTable();
                DB.SQLExec($@"Select empresa, seriefact From {DB.SQLDatabase("TPV", "CONFTPV")} 
                                where seriefact != ''", ref dtQuery);
                lcExisteFacturaTickets = (dtQuery != null && dtQuery.Rows.Count > 0);
                FUNCTIONS._DisposeDatatable(dtQuery);
            }
            return lcExisteFacturaTickets;
        }
        /// <summary>
        /// True when at least one company has the given option code switched on.
        /// </summary>
        private bool OpcFlagActivado(string tcCodigo)
        {
            DataTable dtQuery = new DataTable();
            DB.SQLExec($@"Select empresa From {DB.SQLDatabase("COMUNES", "OPCEMP")} 
                                where tipo_opc = {DB.SQLString(tcCodigo)} and estado = {DB.SQLTrue()} ", ref dtQuery);
            bool lcExisteFacturaTickets = (dtQuery != null && dtQuery.Rows.Count > 0);
            FUNCTIONS._DisposeDatatable(dtQuery);
            return lcExisteFacturaTickets;
        }

        /// <summary>
        /// Picks a free series code. FT is tried first, then F0 to F9, G0 to G9 and so on up to Z9.
        /// For example, with FT and F0 taken the result is F1. With no series table the result is
        /// empty.
        /// </summary>
        private string InstalarAddonAdicionalTPVSerieObtener()
        {
            //Voy a obtener una serie que no exista
            DataTable dt_series = FUNCTIONS._ObtenerSeriesCodigoNombre(false);
            string lcValor = "FT";
            string lcSerieDisponible = string.Empty;
            if (dt_series != null && dt_series.AsEnumerable().Where(x => x.Field<string>("codigo") == lcValor).ToList().Count() == 0)
            {
                lcSerieDisponible = lcValor;
            }
            else
            {
                for (char a = 'F'; a <= 'Z' && string.IsNullOrWhiteSpace(lcSerieDisponible); a++)
                {
                    for (int n = 0; n < 10; n++)
                    {
                        lcValor = a.ToString() + n.ToString().Trim();
                        if (dt_series != null && dt_series.AsEnumerable().Where(x => x.Field<string>("codigo") == lcValor).ToList().Count() == 0)
                        {
                            lcSerieDisponible = lcValor;
                            break;
                        }
                    }
                }
            }
            FUNCTIONS._DisposeDatatable(dt_series);
            return lcSerieDisponible;
        }

        /// <summary>
        /// Runs the installer and then confirms that a MODULOS row now exists for the add-on. A
        /// missing row counts as failure even when the installer itself succeeded.
        /// </summary>
        private bool InstalarAddonContratablePosterior(string tcRutaInstall, string lcFileZip)
        {
            string lcAddon = _AddonId;

            //Ejecutar el instalador
            this.ActualizarProgressBar(true, 0, 4, "Instalando Add-on ...");
            this.GuardarLog("Instalando Add-on ...");
            if (!InstalarModuloAddon(tcRutaInstall, lcFileZip))
            {
                this.PresentarMsg(this._tcMsgError
                                   , "Instalación Add-on"
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Error
                                   , MessageBoxDefaultButton.Button1);
                this.GuardarLog(this._tcMsgError, true);
                this.ActualizarProgressBar(false, 0, 0, "");
                return false;
            }
            //Fin
            this.ActualizarProgressBar(true, 0, 5, "Instalación finalizada");
            this.ActualizarProgressBar(false, 0, 0, "");

            DataTable dt_mod_chk = new DataTable();

            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("COMUNES", "MODULOS")} where nombre = {DB.SQLString(lcAddon)} "
                           , ref dt_mod_chk);

            if (dt_mod_chk == null || dt_mod_chk.Rows.Count == 0)
            {
                GuardarLog("Instalación finalizada, no existe registro en la tabla MODULOS", true);
                return false;
            }

            GuardarLog("Instalación finalizada");

            //Fin
            return true;
        }
        /// <summary>
        /// Hands the install to SetupInstalAddons, choosing the FTP variant when the row has an ftp
        /// value. Its cancel flag and any error detail are copied back to this instance.
        /// </summary>
        private bool _InstalarAddonContratableInstal(DataRow tdrAddons, ref bool tlCancel)
        {
            this._tcMsgErrorInstal = "";
            SetupInstalAddons loSetupAddon = new SetupInstalAddons(this);
            if (string.IsNullOrWhiteSpace(Convert.ToString(tdrAddons["ftp"])))
            {
                loSetupAddon.InstalarAddon();
            }
            else
            {
                loSetupAddon._InstalarAddonFtp(tdrAddons);
            }
            tlCancel = loSetupAddon.Cancel;
            if (!loSetupAddon.Instalado && string.IsNullOrWhiteSpace(loSetupAddon._tcMsgError) == false)
            {
                this._tcMsgErrorInstal = Environment.NewLine + loSetupAddon._tcMsgError;
            }
            return loSetupAddon.Instalado;
        }

        /// <summary>
        /// Reuses a loaded assembly whose full name starts with the library file name, or loads it
        /// from disk. The type name is built from the libreria and clase of _oAddonInstalar, and on
        /// any failure _tcMsgError is set.
        /// </summary>
        private IModulo CargarModulo(string tcPathLibreria, string tcLibreria, string tcClasse)
        {
            object obj = null;
            Assembly assembly = null;
            try
            {
                var nombreFicheroAssembly = Path.GetFileNameWithoutExtension(tcPathLibreria).ToLower().TrimEnd();
                var enumerable = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => a.FullName.ToLower().StartsWith(nombreFicheroAssembly));
                if (enumerable.Any())
                {
                    assembly = enumerable.First();
                }
                else
                {
                    CargarLibreria(tcPathLibreria, ref assembly);
                }
            }
            catch
            {
                CargarLibreria(tcPathLibreria, ref assembly);
            }
            if (assembly == null)
            {
                _tcMsgError = "No se puede cargar la librería del add-on.";
                return (IModulo)obj;
            }
            try
            {
                obj = Activator.CreateInstance(assembly.GetType(_oAddonInstalar.libreria + "." + _oAddonInstalar.clase));
            }
            catch (Exception ex2)
            {
                Exception exception = ex2;
                _tcMsgError = "Se ha producido un error en la carga de la librería: " + exception.Message;
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Normal, exception, _tcMsgError);
            }
            return (IModulo)obj;
        }

        /// <summary>
        /// A configured value starting with a fixed prefix selects the "_bugfix" folder suffix. For
        /// example, with build part 3 the suffix becomes ".3_bugfix".
        /// </summary>
        private string ObtenerSufijoCarpetaFtp()
        {
            string lcSufijo = string.Empty;
            string lcFtpLibrerias = FUNCTIONS.LeerConfigIni("[FTP_LIBRERIAS]", "", "");
            if (!string.IsNullOrWhiteSpace(lcFtpLibrerias) && lcFtpLibrerias.ToLower().Trim().StartsWith("s50_calidad"))
            {
                lcSufijo = "_bugfix";
            }

            if (lcSufijo == "_bugfix")
            {
                //Obtenemos el buildpart para añadirlo si existe
                lcSufijo = ObtenerSufijoCarpetaFtpBuildPart(lcSufijo);
            }
            return lcSufijo;
        }

        /// <summary>
        /// A build part that is empty or "0" leaves the suffix unchanged.
        /// </summary>
        private string ObtenerSufijoCarpetaFtpBuildPart(string tcSufijo)
        {
            string lcBuildPart = VersionNumber._Sage50VersionBuildPart;
            if (!string.IsNullOrWhiteSpace(lcBuildPart) && lcBuildPart != "0")
            {
                tcSufijo = "." + lcBuildPart + tcSufijo;
            }
            return tcSufijo;
        }

        public virtual void _Show()
        {
            new frmSetupAddons()._ShowDialog();
        }

        /// <summary>
        /// Ends the application through the main form, found among the open forms by its name;
        /// nothing happens if it is not open.
        /// </summary>
        public void _CerrarAplicacion()
        {
            if (Application.OpenForms.Count > 0)
            {
                Form frmPadre = Application.OpenForms["frmPrincipal"];
                if (frmPadre != null)
                {
                    frmPrincipal frmPPal = (frmPrincipal)frmPadre;
                    frmPPal._Terminar_Ejecucion(false);
                }
            }
        }

        /// <summary>
        /// Installs every selected add-on without user interaction and builds one summary in
        /// _Mensaje. The user and session checks run once here; _lDesatendida then makes each
        /// install skip them. The progress maximum allows five steps per add-on.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void _InstalarAddonsAsistente()
        {
            int nControl = 0;
            string cError = "";
            List<int> lnReinicarArrayAddons = new List<int>() { 1, 2, 3, 6, 7, 10, 11 };
            if (this._DicAddonsSeleccionados == null || this._DicAddonsSeleccionados.Count == 0)
            {
                return;
            }

            if (ComprobacionesPrevias(true) == false)
                return;

            _lDesatendida = true;
            _Reiniciar = false;
            _AddonsAsistente = true;
            this.progressBarInicializar("Instalación add-ons", this._DicAddonsSeleccionados.Count * 5);
            foreach (var loAddon in this._DicAddonsSeleccionados)
            {
                this.progressBarActualizar("Instalación add-on " + loAddon.Value);
                _Mensaje = "";
                // After each success the database connection is reopened, the globals and add-ons
                // reloaded and progress reported, so the next install sees the new state.
                if (this._InstalarAddon(loAddon.Key, loAddon.Value, false, "", "", 0))
                {
                    this.Reconectar();
                    main_s50._Cargar_Globales("", "");
                    AddonsController.Instance.AddonsManager._CargarAddons_WaitAll();
                    this.ActualizarBarraProgreso();
                    this.progressBarActualizar("");
                    _Reiniciar = _Reiniciar || lnReinicarArrayAddons.Contains(loAddon.Key);
                }
                else
                {
                    nControl++;
                    cError += (!string.IsNullOrWhiteSpace(cError) ? Environment.NewLine + Environment.NewLine : "");
                    cError += " - " + loAddon.Value + "." + _Mensaje;
                }
            }
            progressBarCerrar();
            _lDesatendida = false;

            _Mensaje = "";
            // One failure gives a singular heading and several a plural one, and either way
            // restart advice is added. For example, two failures list both names separated by
            // blank lines.
            if (nControl == 1)
            {
                _Mensaje = "Se ha producido una incidencia en la instalación / activación del Add-on: " + Environment.NewLine + Environment.NewLine + cError;
            }
            else if (nControl > 1)
            {
                _Mensaje = "Se han producido las siguientes incidencias en la instalación / activación de los Add-ons: " + Environment.NewLine + Environment.NewLine + cError;
            }
            _Mensaje += (!string.IsNullOrEmpty(_Mensaje) ? Environment.NewLine + Environment.NewLine + "Es necesario reiniciar la aplicación y volver a ejecutar la instalación." : "");

            if (_Reiniciar)
            {
                _Mensaje += (!string.IsNullOrWhiteSpace(_Mensaje) ? Environment.NewLine : "");
                _Mensaje += "Para finalizar la instalación de los Add-ons es necesario reiniciar la aplicación.";
            }
            _ActuaMenu = true;
        }
        /// <summary>
        /// Guaranteed-only mode uses the built-in AddonsBase list. Otherwise the web response
        /// written into lcMsgError is what gets deserialised into the list.
        /// </summary>
        private bool ObtenerListaAddons(ref List<_Addon> listAddon)
        {
            string lcMsgError = "";
            if (this._lAddonsGarantizados && !_lActualizacionAddons && !_lAddonsDestacados)
            {
                AddonsBase loBase = new AddonsBase();
                listAddon = loBase._AddonsObligatorios;
            }
            else
            {
                if (LICENCIAS._ObtenerAddonsWeb(ref lcMsgError) == false)
                    return false;
                if (LICENCIAS._DeserializarJSONAddons(lcMsgError, ref listAddon) == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Enforces obligatory add-ons that are in the alliance list. Add-ons whose subscription
        /// ended are deactivated if installed; missing ones are selected and installed by the
        /// wizard; the rest are marked visible and installed in MODULOS. It is skipped in demo mode
        /// or without licence modules.
        /// </summary>
        private void _RevisarAddonsObligatorios(List<_Addon> listAddon)
        {
            if (listAddon == null || listAddon.Count == 0)
                return;
            if (LICENCIAS._Modulos == null || LICENCIAS._Modulos.Keys.Count == 0)
                return;
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")))
                return;

            List<_Addon> listAddonObligatorios = listAddon.Where(ad => ad.obligatorio == 1 && ExisteAddonAlianza(ad)).ToList();
            if (listAddonObligatorios.Any())
            {
                List<DataRow> listAddonsInstalados = _dtAddonsInstal.DefaultView.ToTable().AsEnumerable().Cast<DataRow>().ToList();
                List<DataRow> listAddonsDisabled = _dtAddonsDisabled.DefaultView.ToTable().AsEnumerable().Cast<DataRow>().ToList();

                bool llSeleccionaryInstalar = false;

                foreach (_Addon addonObligatorio in listAddonObligatorios)
                {
                    bool llInstalado = listAddonsInstalados.Any(ad => ad.Field<string>("bd").TrimEnd() == addonObligatorio.bd);
                    bool llDesactivado = listAddonsDisabled.Any(ad => ad.Field<string>("bd").TrimEnd() == addonObligatorio.bd);

                    if (AddonBajaSuscripcion(addonObligatorio.bd))
                    {
                        //Si el addon está instalado, comprobamos si es virtual, para desinstalar el propio
                        if (llInstalado)
                        {
                            IAddonVirtual oAddonInterno = null;
                            if (GetAddonVirtual(addonObligatorio.bd, out oAddonInterno))
                            {
                                ActivarAddonVirtual(addonObligatorio.bd, false);
                            }
                            else
                            {
                                ActualizarModulos(null, false, addonObligatorio.bd);
                            }
                        }
                        continue;
                    }
                    if (!llInstalado && !llDesactivado)
                    {
                        llSeleccionaryInstalar = true;
                        this._SeleccionarAddon(Convert.ToInt32(addonObligatorio.id), addonObligatorio.nombre);
                    }
                    else
                    {
                        ActualizarModulos(null, true, addonObligatorio.bd);
                    }
                }

                if (llSeleccionaryInstalar)
                {
                    this._InstalarAddonsAsistente();
                }

                // When an obligatory add-on has id "17", every catalogue row with id 17 is
                // removed, going backwards so deleting does not skip rows.
                foreach (_Addon addonObligatorio in listAddonObligatorios)
                {
                    if (addonObligatorio.id == "17")
                    {
                        for (int i = _dtAddons.Rows.Count - 1; i >= 0; i--)
                        {
                            DataRow dr = _dtAddons.Rows[i];
                            if (Convert.ToInt32(dr["id"]) == 17)
                            {
                                dr.Delete();
                            }
                        }
                        _dtAddons.AcceptChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the module's subscription is not current. A licence with no modules,
        /// or a module missing from it, also returns true.
        /// </summary>
        private bool AddonBajaSuscripcion(string tcModulo)
        {
            bool llSuscripcionVigente = true;
            if (LICENCIAS._Modulos == null || LICENCIAS._Modulos.Keys.Count == 0)
                return llSuscripcionVigente;
            if (LICENCIAS._Modulos.ContainsKey(tcModulo))
            {
                llSuscripcionVigente = !LICENCIAS._Modulos[tcModulo]._Vigente;
            }
            return llSuscripcionVigente;
        }

        /// <summary>
        /// Without an alliance list every add-on qualifies; otherwise only names that match bd,
        /// trimmed and ignoring case.
        /// </summary>
        private bool ExisteAddonAlianza(_Addon loAddon)
        {
            bool lcExisteAddon = true;
            if (_addonsAlliance == null || (_addonsAlliance != null && _addonsAlliance.AsEnumerable().Count() == 0))
            {
                return lcExisteAddon;
            }
            if (loAddon == null)
            {
                return lcExisteAddon;

            }
            lcExisteAddon = (_addonsAlliance.AsEnumerable().Where(x => x.nombre.ToLower().Trim() == loAddon.bd.ToLower().Trim()).Count() > 0);
            return lcExisteAddon;
        }

        /// <summary>
        /// Reopens the connection to the common database with the server, user and password of the
        /// current connection string.
        /// </summary>
        private bool Reconectar()
        {
            SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder(DB.Conexion);
            string cSQLDataSource = connBuilder.DataSource;
            string cUsuario = connBuilder.UserID;
            string cPassword = connBuilder.Password;
            string cDatabase = DB.DbComunes;

            return DB.SQLConnect(cSQLDataSource, cUsuario, cPassword, cDatabase);
        }

        /// <summary>
        /// The extension map must exist before the load, which applies it, and the installed tables
        /// must be loaded first because the load's obligatory step reads them. The version defaults
        /// are applied after the load has started.
        /// </summary>
        private void Iniciar()
        {
            AñadirExtensiones();
            _ConsultarAddonsInstalados();
            _ConsultarAddons();
            _cVersionExe = (string.IsNullOrEmpty(_cVersionExe) ? "50.0.7420" : _cVersionExe);
            _cVersionBuildExe = (string.IsNullOrEmpty(_cVersionBuildExe) ? "7420" : _cVersionBuildExe);
        }

        /// <summary>
        /// Only for the colour-and-size add-on, matched on the row's second column: it turns off
        /// WL_COLOR, reminds the user to review tariffs and opens the REC_STOC listing.
        /// </summary>
        private void _Operaciones_Adicionales_Desactivar(DataRow toAddon)
        {
            if (toAddon[1].ToString().ToUpper().Trim() == "TYC")
            {
                EW_GLOBAL._SetVariable("WL_COLOR", false);
                PresentarMsg("Recuerde revisar las tarifas de venta para los artículos que disponían de precios de venta por talla y color."
                               , "Desactivación Add-ons", MessageBoxButtons.OK
                               , MessageBoxIcon.Information
                               , MessageBoxDefaultButton.Button1);

                btListados loListad = new btListados();
                loListad._NombreListado = "REC_STOC";
                loListad._ShowDialog = true;
                loListad.PerformClick();
            }
        }

        /// <summary>
        /// Reading oConnectionConfigDTO loads the configuration on first use. The connection then
        /// targets the pre-production server when ServidorPre is true, and each folder change is
        /// written to the log.
        /// </summary>
        private bool CreateConnection()
        {
            if (oConnectionConfigDTO == null)
            {
                _tcMsgError = "No se han podido obtener los datos de conexión para el FTP";
                return false;
            }

            _Connection = new Clases.AddonConnection(ServidorPre(), _oConnectionConfigDTO);
            _Connection.ServerFolderChanged += _Connection_ServerFolderChanged;

            return true;
        }

        private void _Connection_ServerFolderChanged(object sender, Clases.ServerFolderChangedEventArgs e)
        {
            GuardarLog("Etiqueta: " + e.Label + ", valor: " + e.Folder);
        }

        /// <summary>
        /// Reads configuration entry "9" and deserialises it as JSON. Any failure leaves the field
        /// null with the reason in _tcMsgError, so the next read tries again.
        /// </summary>
        private bool ObtenerConfigFTPWeb()
        {
            if (_oConnectionConfigDTO != null)
            {
                return true;
            }

            _oConnectionConfigDTO = null;

            string sLayout = FUNCTIONS._GetConfigFTP("9");
            if (string.IsNullOrWhiteSpace(sLayout))
            {
                _tcMsgError = "No se han podido obtener los datos FTP de la tabla CONFIG";
                return false;
            }
            try
            {
                JavaScriptSerializer oJson = new JavaScriptSerializer();
                _oConnectionConfigDTO = oJson.Deserialize<Clases.AddonConfigDTO>(sLayout);

            }
            catch (Exception ex)
            {
                _tcMsgError = "No se han podido obtener los datos FTP de la tabla CONFIG (" + ex.Message + ")";
                DB.Registrar_Error(ex);
                _oConnectionConfigDTO = null;
            }
            return _oConnectionConfigDTO != null;

        }

        /// <summary>
        /// The database variable wins. Without it, either of two configuration file sections
        /// selects PRE. When nothing is found the value stays empty, so the next read repeats this
        /// lookup.
        /// </summary>
        private void ObtenerConfigFTPEntorno()
        {
            cActuaAddons = "";
            object lcActuaConfig = "";
            EW_GLOBAL._GetDbVariable(_VarActuaAddons, ref lcActuaConfig);
            cActuaAddons = Convert.ToString(lcActuaConfig);
            if (string.IsNullOrWhiteSpace(cActuaAddons))
            {
                if (!string.IsNullOrWhiteSpace(FUNCTIONS.LeerConfigIni("[ENCUESTAS]", "", "")))
                {
                    _ActuaAddons = "PRE";
                }
                else if (FUNCTIONS.LeerConfigIni("[SUSCRIPCION]", "", "").Trim().ToUpper().ToUpper().Trim() == "INTERNA")
                {
                    _ActuaAddons = "PRE";
                }
            }
            else
            {
                _ActuaAddons = cActuaAddons;
            }
        }

        private bool ServidorPre()
        {
            return !string.IsNullOrWhiteSpace(_ActuaAddons) && _ActuaAddons.ToUpper().Trim() == "PRE";
        }


        /// <summary>
        /// Creates the connection if needed, then downloads from blob storage or FTP according to
        /// its type.
        /// </summary>
        private bool DescargarAddon(string tcAddon, string tcCarpetaAddon, ref string tcFileAddon)
        {
            if (_Connection == null)
                CreateConnection();

            if (_Connection.IsAzureConnection())
            {
                return DescargarAddonAzure(tcAddon, tcCarpetaAddon, ref tcFileAddon);
            }
            else
            {
                return DescargarAddonFTP(tcAddon, tcCarpetaAddon, ref tcFileAddon);
            }
        }

        /// <summary>
        /// Builds the blob path from the initial path, the three-part version, the folder, the
        /// version folder and the lower-cased file name, with slashes. For example, addons, 8.2.1,
        /// prod, 8.2 and LOTES.addon give addons/8.2.1/prod/8.2/lotes.addon. It blocks until the
        /// download finishes.
        /// </summary>
        private bool DescargarAddonAzure(string tcAddon, string tcCarpetaAddon, ref string tcFileAddon)
        {
            string fileTempZip = Path.Combine(_CarpetaTemporal(""), "modulo.zip");
            string version = GetFolderFTPVersion(3);
            string azurePath = Path.Combine(_Connection.InitialPath, version, _Connection.Folder, tcCarpetaAddon, tcAddon.ToLower()).Replace("\\", "/");

            GuardarLog("Inicio descarga add-on " + tcAddon + " del blob storage: " + _Connection.Server + " archivo: " + azurePath);

            try
            {
                var downloader = new Sage.Azure.Storage.Blobs.Downloader(new Uri(_Connection.Server), _Connection.ContainerName, _Connection.TenantId, _Connection.ClientId, _Connection.ClientSecret);
                downloader.DownloadAsync(azurePath, fileTempZip).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                _tcMsgError = "Se ha producido un error en la descarga del add-on (" + ex.Message + ").";
                this.GuardarLog(this._tcMsgError, true);
                tcFileAddon = "";
                return false;
            }

            GuardarLog("Finalizada la descarga add-on " + tcAddon);
            tcFileAddon = fileTempZip;
            return true;
        }

        /// <summary>
        /// A server value with no http or ftp prefix gets the ftp scheme. Credentials are sent only
        /// when a user or password is configured, and the file is saved as modulo.zip in a new
        /// temporary folder.
        /// </summary>
        private bool DescargarAddonFTP(string tcAddon, string tcCarpetaAddon, ref string tcFileAddon)
        {
            string lcServidorFtp = (this._Connection.Server.StartsWith("http") || this._Connection.Server.StartsWith("ftp")) ? this._Connection.Server : $"ftp://{this._Connection.Server}";
            string lcFileTempZip = Path.Combine(this._CarpetaTemporal(""), "modulo.zip");
            string path = null;
            this.GuardarLog("Inicio descarga add-on " + tcAddon + " del servidor: " + lcServidorFtp);

            try
            {
                WebClient loWebClient = new WebClient();
                path = this.CreateUrl(lcServidorFtp, this._Connection.Folder, tcCarpetaAddon) + "/" + tcAddon;
                this.GuardarLog("FTP fichero: " + path);
                if (!string.IsNullOrWhiteSpace(this._Connection.User) || !string.IsNullOrWhiteSpace(this._Connection.Password))
                {
                    loWebClient.Credentials = new NetworkCredential(this._Connection.User, this._Connection.Password);
                }
                loWebClient.DownloadFile(path, lcFileTempZip);
                loWebClient.Dispose();
            }
            catch (Exception ex)
            {
                this._tcMsgError = "Se ha producido un error en la descarga del add-on (" + ex.Message + ").";
                this.GuardarLog(this._tcMsgError, true);
                tcFileAddon = "";
                return false;
            }

            this.GuardarLog("Finalizada la descarga add-on " + tcAddon);
            tcFileAddon = lcFileTempZip;
            return true;
        }

        /// <summary>
        /// An empty server or file name gives an empty string, and the folder part is optional.
        /// </summary>
        private string CreateUrl(string tcUrl, string tcFolder, string tcFile)
        {
            if (string.IsNullOrWhiteSpace(tcUrl) || string.IsNullOrWhiteSpace(tcFile))
            {
                return string.Empty;
            }
            string lcUrl = tcUrl;
            if (!string.IsNullOrWhiteSpace(tcFolder))
            {
                lcUrl = CreateUrlUnion(tcUrl, tcFolder);
            }
            lcUrl = CreateUrlUnion(lcUrl, tcFile);
            return lcUrl;
        }

        /// <summary>
        /// Adds a slash only when neither side already has one at the join. For example, "a/" with
        /// "b" gives "a/b", and "a" with "b" also gives "a/b".
        /// </summary>
        private string CreateUrlUnion(string tcPart1, string tcPart2)
        {
            string join = "/";
            if (tcPart1.Trim().EndsWith("/") || tcPart1.Trim().EndsWith(@"//") || tcPart2.Trim().StartsWith("/") || tcPart2.Trim().StartsWith(@"//"))
            {
                join = string.Empty;
            }
            return tcPart1 + join + tcPart2;
        }

        /// <summary>
        /// Extracts the whole archive into the target folder and keeps the original file times.
        /// </summary>
        protected internal bool DescomprimirAddon(string tcAddonZip, string tcCarpetaAddon)
        {
            this.GuardarLog("Inicio descomprimir " + tcAddonZip);
            try
            {
                Sage.Zip.SageZip loZip = new Sage.Zip.SageZip();
                loZip.FileName = tcAddonZip;
                loZip.RestoreDateTimeOnExtract = true;
                loZip.Extract(tcCarpetaAddon, 1, "", "");
            }
            catch (Exception ex)
            {
                this._tcMsgError = "Se ha producido un error al descomprimir el Add-on (" + ex.Message + ").";
                this.GuardarLog(this._tcMsgError, true);
                return false;
            }
            this.GuardarLog("Finalizado descomprimir");
            return true;
        }

        /// <summary>
        /// Checks the folder, builds the installer command and confirms the installer file exists
        /// before running it. For .addon packages it then also waits for the separate installer
        /// process to end, because that process keeps running after the launched file exits.
        /// </summary>
        private bool InstalarModuloAddon(string tcCarpetaAddon, string tcFileZip)
        {
            string lcFileInstall = string.Empty;
            string lcParams = string.Empty;
            tcCarpetaAddon = FUNCTIONS._AddBS(tcCarpetaAddon);
            if (!Directory.Exists(tcCarpetaAddon))
            {
                this._tcMsgError = "La carpeta del Add-on es incorrecta.";
                return false;
            }
            if (!this.ObtenerParametrosInstalacion(tcCarpetaAddon, tcFileZip, ref lcFileInstall, ref lcParams))
            {
                return false;
            }
            if (!File.Exists(lcFileInstall))
            {
                this._tcMsgError = "No existe el fichero '" + lcFileInstall + "' en la carpeta del Add-on.";
                return false;
            }
            this._tInicioInstal = DateTime.Now;
            this._lInstalando = true;
            bool result = this.EjecutarProceso(tcCarpetaAddon, lcFileInstall, lcParams);
            if (result && Path.GetExtension(tcFileZip).ToLower() != ".zip")
            {
                //Si es Exe, esperamos la ejecución del exe
                ProcessInstalarWait();
            }
            this._lInstalando = false;
            this._tInicioInstal = DateTime.MinValue;
            return result;
        }

        /// <summary>
        /// Starts the installer in its own folder and waits for it to exit. Its exit code is not
        /// read, so only a failure to start or wait counts as failure.
        /// </summary>
        private bool EjecutarProceso(string tcPath, string tcFile, string tcParams)
        {
            bool lcProcess = true;
            Process process = new Process();
            ProcessStartInfo processInfo = new ProcessStartInfo(tcFile);
            processInfo.WorkingDirectory = tcPath;
            processInfo.Arguments = tcParams;
            process.StartInfo = processInfo;
            try
            {
                lcProcess = process.Start();
                process.WaitForExit();
            }
            catch (Exception ex)
            {
                lcProcess = false;
                this._tcMsgError = "Se ha detectado alguna incidencia en la instalación del Add-on." + Environment.NewLine + ex.Message;
            }
            return lcProcess;
        }

        /// <summary>
        /// Checks every five seconds and returns only when no matching installer process remains.
        /// Exceptions while checking end the wait silently.
        /// </summary>
        private void ProcessInstalarWait()
        {
            try
            {
                do
                {
                    Thread.Sleep(5000);
                }
                while (ProcessInstalarExist());
            }
            catch (Exception ex)
            {
                string lcerror = ex.Message;
            }
        }

        /// <summary>
        /// Only installer processes started after _tInicioInstal count, so an instance left over
        /// from earlier is ignored.
        /// </summary>
        private bool ProcessInstalarExist()
        {
            Process[] aprocesos = Process.GetProcessesByName("InstalarSage50");
            bool llProcessExiste = (aprocesos.Length > 0 && aprocesos.AsEnumerable().Where(x => x.StartTime > _tInicioInstal).Count() > 0);
            if (this._lInstalando && llProcessExiste == false)
            {
                //Se ha cerrado o no se ha podido abrir la consola
                _lInstalando = false;
            }
            return llProcessExiste;
        }

        /// <summary>
        /// .zip packages run instalar.exe with a pipe-separated argument: the action, MODULO, the
        /// server path, the terminal path, the common database and the flags. Other packages run
        /// InstalarSage50.exe with JSON arguments from ParamsInstall.
        /// </summary>
        private bool ObtenerParametrosInstalacion(string tcCarpetaAddon, string tcFileZip, ref string tcFileInstall, ref string tcParams)
        {
            string lcRutaTerm = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")));
            string lcRutaServ = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));
            string lcComunes = DB.DbComunes;
            if (Path.GetExtension(tcFileZip).ToLower() == ".zip")
            {
                tcFileInstall = tcCarpetaAddon + "instalar.exe";
                tcParams = "/INSTALAR|MODULO|" + lcRutaServ + "|" + lcRutaTerm + "|" + lcComunes + "|DESATENDIDA#OCULTA#PRINCIPAL";
            }
            else
            {
                tcFileInstall = tcCarpetaAddon + "InstalarSage50.exe";
                tcParams = this.ParamsInstall(lcRutaServ, lcRutaTerm, lcComunes);
            }
            if (string.IsNullOrWhiteSpace(tcFileInstall) || string.IsNullOrWhiteSpace(tcParams))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Serialises the install settings to JSON and escapes each double quote as \" so the JSON
        /// reaches the installer as one command-line argument. For example, {"Visible":"N"} becomes
        /// {\"Visible\":\"N\"}. On error the result is empty, which makes
        /// ObtenerParametrosInstalacion fail.
        /// </summary>
        private string ParamsInstall(string lcRutaServ, string lcRutaTerm, string lcComunes)
        {
            string result = string.Empty;
            lcRutaServ = QuitarBarra(lcRutaServ);
            lcRutaTerm = QuitarBarra(lcRutaTerm);
            Dictionary<string, object> parametros = new Dictionary<string, object>
            {
                { "Instalar", "ADDON" },
                { "Rutaservidor", lcRutaServ },
                { "Rutaterminal", lcRutaTerm },
                { "Comunes", lcComunes },
                { "Visible", "N" },
                { "FileLog", this._FileLog},
            };
            try
            {
                JavaScriptSerializer oJson = new JavaScriptSerializer();
                result = oJson.Serialize(parametros);
                result = result.Replace("\"", "\\\"");
            }
            catch (Exception ex)
            {
                this._tcMsgError = "Se ha detectado alguna incidencia en los parámetros de la instalación del Add-on." + Environment.NewLine + ex.Message;
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Trims the string and removes a trailing backslash. For example, "C:\Srv\ " becomes
        /// "C:\Srv".
        /// </summary>
        private string QuitarBarra(string tcCadena)
        {
            tcCadena = tcCadena.Trim();
            if (tcCadena.EndsWith(@"\"))
            {
                tcCadena = tcCadena.Substring(0, tcCadena.Length - 1);
                QuitarBarra(tcCadena);
            }
            return tcCadena;
        }

        /// <summary>
        /// With no name, a random folder name is used so parallel or repeated installs never share
        /// a folder. The folder is always created before its path is returned.
        /// </summary>
        protected internal string _CarpetaTemporal(string tcCarpeta = "")
        {
            string lcRuta = "";
            if (string.IsNullOrWhiteSpace(tcCarpeta))
            {
                //Crear un carpeta aleatoria
                lcRuta = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
            }
            else
            {
                lcRuta = Path.Combine(Path.GetTempPath(), tcCarpeta);
            }
            Directory.CreateDirectory(lcRuta);
            return lcRuta;
        }
        /// <summary>
        /// TUEFID can be installed only when TPV is installed, and TPV cannot be deactivated while
        /// TUEFID is installed. OFFLINE cannot be installed for solution 1 or lower, or for an
        /// accounting adviser. The message is set even when compatible, but callers show it only on
        /// false.
        /// </summary>
        private bool RevisarCompatibilidades(bool tlInstalar = true)
        {
            bool lcCompatible = true;
            switch (this._AddonId)
            {
                case "TUEFID":
                    if (tlInstalar)
                    {
                        lcCompatible = (_dtAddonsInstal.Select("bd = 'TPV' and visible='1' and instalado").Length > 0);
                        this._tcMsgError = "Es necesario tener instalado Sage TPV Extra para poder instalar el add-on de " + this._AddonNombre + ".";
                    }
                    break;
                case "TPV":
                    if (!tlInstalar)
                    {
                        lcCompatible = (_dtAddonsInstal.Select("bd = 'TUEFID' and visible='1' and instalado").Length == 0);
                        this._tcMsgError = "Para desactivar el add-on " + this._AddonNombre + ", primero tiene de desactivar el add-on de Tu eFideliza.";
                    }
                    break;
                case "OFFLINE":
                    if (tlInstalar)
                    {
                        int nAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                        if (EW_GLOBAL._Solucion <= 1 || nAsesorContable > 0)
                        {
                            lcCompatible = false;
                            this._tcMsgError = "En el Asesor Contable no está disponible para poder instalar el add-on de " + this._AddonNombre + ".";
                        }

                    }
                    break;
                default:
                    break;
            }

            return lcCompatible;
        }

        private void ArticuloSageAddon(object toModulo)
        {
            if (toModulo is IModuloMultiplesTarjetas)
                ((IModuloMultiplesTarjetas)toModulo)._ArticuloSage = _cArticulo;
        }

        /// <summary>
        /// Runs the install or uninstall hook of the given phase on the module. It uses the module
        /// already loaded, otherwise the add-on manager's regular or virtual instance, and with no
        /// module it returns true. An exception is logged and the step counts as passed. The module
        /// is stored for later steps.
        /// </summary>
        private bool ControlInstalAddon(TipoExecute tcExecute, bool tlInstalar = true)
        {
            bool lcInstalado = true;

            dynamic loModulo = (_oAddonInstalar != null && _oAddonInstalar.oModulo != null ? _oAddonInstalar.oModulo : null);

            if (loModulo == null)
            {
                loModulo = AddonsController.Instance.AddonsManager.GetAddon(_AddonId);
                if (loModulo == null)
                {
                    loModulo = AddonsController.Instance.AddonsManager.GetAddonVirtual(_AddonId);
                    if (loModulo == null)
                    {
                        return lcInstalado;
                    }
                }
            }

            loModulo._Error_Message = "";
            ArticuloSageAddon(loModulo);
            try
            {
                lcInstalado = (tlInstalar ? loModulo._Instalar(tcExecute) : loModulo._Desinstalar(tcExecute));
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                GuardarLog(ex.Message, true);
            }

            if (!lcInstalado && !string.IsNullOrEmpty(loModulo._Error_Message))
            {
                PresentarMsg(loModulo._Error_Message, "Instalación Add-ons", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                GuardarLog(loModulo._Error_Message, true);
            }

            if (this._oAddonInstalar == null)
            {
                this._oAddonInstalar = new _Addon();
            }

            this._oAddonInstalar.oModulo = loModulo;

            return lcInstalado;
        }

        /// <summary>
        /// Only multi-article modules decide whether the MODULOS update goes ahead; for all others
        /// it always does.
        /// </summary>
        private bool ActualizarModulosAddon()
        {
            bool lcContinuar = true;
            object loModulo = (_oAddonInstalar != null && _oAddonInstalar.oModulo != null ? _oAddonInstalar.oModulo : null);

            if (loModulo != null && (loModulo is IModuloMultiplesTarjetas))
                lcContinuar = ((IModuloMultiplesTarjetas)loModulo)._ActualizarModulos();

            return lcContinuar;
        }

        /// <summary>
        /// SERIES is the only add-on with an extra check before install: the article code must be
        /// at least 10 characters long.
        /// </summary>
        private bool Revisar_Instalacion()
        {
            bool tlResultado = true;

            //Tipo de instalaciones adicionales
            if (_AddonId == "SERIES")
            {
                if (!Revisar_Longitud_Campo()) return false;
            }

            return tlResultado;
        }
        /// <summary>
        /// An article code shorter than 10 characters is widened to 10 after asking the user,
        /// unless unattended. The schema cache entry is dropped so the width is read again, and a
        /// width still below 10 stops the install.
        /// </summary>
        private bool Revisar_Longitud_Campo()
        {
            if (Convert.ToInt16(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo)) < 10)
            {
                if (!this._lDesatendida && DialogResult.No == FUNCTIONS._MessageBox("Para realizar la instalación del add-on de Series es necesario ampliar la longitud del campo artículo."
                                                       + Environment.NewLine + "¿Desea continuar?"
                                                        , "Instalación add-on"
                                                        , MessageBoxButtons.YesNo
                                                        , MessageBoxIcon.Question
                                                        , null))
                {
                    return false;
                }
                Ampliar_Longitud_Campo("ARTICULO", 10, "", 1, 4);
                DB._dicCacheSchema.Remove("GESTIONARTICULO");//Para poder refrescar el campo ARTICULO(CODIGO) de la tabla correspondiente
                if (DB.SQLAnchuraCampo("gestion", "articulo", "codigo") < 10)
                {
                    PresentarMsg("Se ha producido un error en el proceso de ampliación de la longitud del campo artículo." + Environment.NewLine + "No es posible instalar el add-on.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Passes the fill position before the fill side to DB._CambiarLongitudCampo. A failure
        /// shows a warning with the database error unless unattended.
        /// </summary>
        private bool Ampliar_Longitud_Campo(string tcClave, int tnLong, string tcRelleno = "0", int tnRellenoLado = 1, int tnRellenoPos = 4)
        {
            bool tlAmpliado = DB._CambiarLongitudCampo(tcClave, tnLong, tcRelleno, tnRellenoPos, tnRellenoLado);
            if (!this._lDesatendida && !tlAmpliado)
            {
                FUNCTIONS._MessageBox("Se ha producido un error en la ampliación del campo '" + tcClave + "'." + Environment.NewLine
                               + "Mensaje de error: " + DB.Error_Message
                               , "Cambiar longitud campo"
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Warning
                               , null);
            }
            return tlAmpliado;
        }

        /// <summary>
        /// Finds the option code by variable name, ignoring case, then deletes and re-inserts the
        /// option row for the given company, or for every company when none is given. The result is
        /// that of the last insert, so no companies gives false.
        /// </summary>
        private bool ActivarOpcflag(string tcVariable, string tcEmpresa, bool tlValor)
        {
            DataTable ldtOpcflag = new DataTable();
            bool tlResult = false;
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " WHERE upper(VARIABLE) = " + DB.SQLString(tcVariable.ToUpper()) + " ", ref ldtOpcflag);
            if (ldtOpcflag == null || ldtOpcflag.Rows.Count == 0)
            {
                return false;
            }
            int codigo = Convert.ToInt16(ldtOpcflag.Rows[0]["codigo"]);
            List<string> laEmpresas = new List<string>();
            if (!String.IsNullOrEmpty(tcEmpresa))
            {
                laEmpresas.Add(tcEmpresa);
            }
            else
            {
                DataTable dtEmp = new DataTable();
                DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " ", ref dtEmp);
                if (dtEmp != null && dtEmp.Rows.Count > 0)
                {
                    laEmpresas = dtEmp.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("codigo").Trim()).ToList();
                }
            }
            foreach (string lcEmpresa in laEmpresas)
            {
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "OPCEMP") + " WHERE empresa = " + DB.SQLString(lcEmpresa) + " AND tipo_opc = " + DB.SQLString(codigo) + " ");
                tlResult = DB.SQLExec("Insert into " + DB.SQLDatabase("COMUNES", "OPCEMP") + " (empresa, tipo_opc, estado) " +
                                      "Values(" + DB.SQLString(lcEmpresa) + ", " + DB.SQLString(codigo) + ", " + (tlValor ? DB.SQLTrue() : DB.SQLFalse()) + ")");
            }
            return tlResult;
        }

        /// <summary>
        /// For fabrica, it checks whether the WL_PROTRAN option is on for the current company; any
        /// other add-on counts as installed only if a visible virtual add-on has that code.
        /// </summary>
        private bool InstaladoModuloAdicional(string tcAddon)
        {
            string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            DataTable dt = new DataTable();
            bool tlModuloInstalado = false;

            //Revisión de opciones de flag, no están en modulos pero hay que controlarlas en este punto
            if (tcAddon.ToLower() == "fabrica")
            {
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " o LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPCEMP") + " c ON o.codigo = c.tipo_opc " +
                                "WHERE empresa = " + DB.SQLString(lcEmpresa) + " and upper(o.VARIABLE) = 'WL_PROTRAN' " + " and c.estado = " + DB.SQLTrue() + "", ref dt);

                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            tlModuloInstalado = false;
            tlModuloInstalado = AddonVirtualActivo(tcAddon.ToLower());

            return tlModuloInstalado;
        }
        /// <summary>
        /// Codes that are not virtual return true because there is nothing to run. The After hook
        /// runs only when the Before hook accepts, in both directions.
        /// </summary>
        private bool ActivarAddonVirtual(string tcIdAddon, bool tlActivar)
        {
            bool llResultado = false;
            IAddonVirtual oAddonInterno = null;

            //Revisamos si es un addon interno
            if (!(GetAddonVirtual(tcIdAddon, out oAddonInterno)))
            {
                return true;
            }

            if (tlActivar)
            {
                if (!((IModulo)oAddonInterno)._Instalar(TipoExecute.Before))
                {
                    return llResultado;
                }

                //Se llama a los controles posteriores a la ejecución normal del addon
                llResultado = ((IModulo)oAddonInterno)._Instalar(TipoExecute.After);

            }
            else
            {
                if (!((IModulo)oAddonInterno)._Desinstalar(TipoExecute.Before))
                {
                    return llResultado;
                }

                llResultado = ((IModulo)oAddonInterno)._Desinstalar(TipoExecute.After);
            }
            return llResultado;
        }

        /// <summary>
        /// False for codes with no virtual add-on; otherwise the add-on's Visible flag.
        /// </summary>
        private bool AddonVirtualActivo(string tcIdAddon)
        {
            IAddonVirtual oAddonInterno = null;
            //Revisamos si es un addon interno
            if (!GetAddonVirtual(tcIdAddon, out oAddonInterno))
            {
                return false;
            }

            return oAddonInterno.Visible;
        }

        /// <summary>
        /// Any exception from the manager lookup is swallowed, so such a code simply counts as not
        /// virtual.
        /// </summary>
        private bool GetAddonVirtual(string tcIdAddon, out IAddonVirtual toAddonVirtual)
        {
            toAddonVirtual = null;
            try
            {
                toAddonVirtual = (IAddonVirtual)AddonsController.Instance.AddonsManager.GetAddonVirtual(tcIdAddon);

            }
            catch (Exception ex)
            {
                string lcMsg = ex.Message;
            }
            return (toAddonVirtual != null);
        }

        /// <summary>
        /// Decides whether an add-on whose subscription ended stays active because its data is in
        /// use: a count above zero keeps it. For example, TPV stays active when any ticket exists.
        /// For offline the test is reversed, and unknown add-ons stay active.
        /// </summary>
        private bool Revisar_Addon_Usado(string lcModulo)
        {
            string lcSQL = string.Empty;
            bool lcActivo = true;
            DataTable dt = new DataTable();
            switch (lcModulo.ToLower())
            {
                case "tpv":
                    lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("TPV", "TIKETS") + " ";
                    break;
                case "lotes":
                    lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("LOTES", "ARTLOT") + " Where lote='1'";
                    break;
                case "offline":
                    lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("OFFLINE", "VARIABLES") + " Where UPPER(VARIABLE)='ARRANQUE_ASISTENTE'";
                    break;
                case "inforaut":
                    lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("INFORAUT", "IAOPCFORM") + " ";
                    break;
                case "serveis":
                    lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("SERVEIS", "SERVEIS") + " ";
                    break;
                case "tuefid":
                    lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("TUEFID", "CAB_AV") + " ";
                    break;
                case "tyc":
                    lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " Where lcolor='1' ";
                    break;
                case "amortiza":
                    lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " ";
                    break;
                case "series":
                    lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " Where venserie='1' ";
                    break;
                case "edi_doc":
                    lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("EDI_DOC", "CAB_PEDV") + " ";
                    break;
                default:
                    if (lcModulo.ToLower() == ListadosPersonalizables.ADDON_NAME.ToLower())
                    {
                        lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("COMUNES", "VARIABLE") + $" Where variable = {DB.SQLString(ListadosPersonalizables.ADDON_VARNAME)} ";
                    }
                    else if (lcModulo.ToLower() == SageBankFeeds.ADDON_NAME.ToLower())
                    {
                        lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("COMUNES", "VARIABLE") + $" Where variable = {DB.SQLString(SageBankFeeds.ADDON_VARNAME)} ";
                    }
                    else if (lcModulo.ToLower() == _AddonConcepFactur.ToLower())
                    {
                        lcSQL = "SELECT count(*) as num FROM " + DB.SQLDatabase("COMUNES", "VARIABLE") + $" Where variable = {DB.SQLString(_VarConcepFactur)} ";
                    }
                    break;
            }

            if (!string.IsNullOrEmpty(lcSQL))
            {
                DB.SQLExec(lcSQL, ref dt);
                if (lcModulo.ToLower() == "offline")
                {
                    lcActivo = (dt != null && dt.Rows.Count > 0 && Convert.ToInt64(dt.Rows[0]["num"]) == 0);
                }
                else
                {
                    lcActivo = (dt != null && dt.Rows.Count > 0 && Convert.ToInt64(dt.Rows[0]["num"]) > 0);
                }
            }

            return lcActivo;
        }

        /// <summary>
        /// A maximum or value of zero leaves the current bar setting unchanged; the label and
        /// visibility are always updated and the form repainted.
        /// </summary>
        protected internal void ActualizarProgressBar(bool tlVisible, int tnMax = 0, int tnValor = 0, string tcText = "")
        {
            if (this._oFormAddons == null)
            {
                return;
            }
            if (this._oFormAddons._ewProgreso != null)
            {
                this._oFormAddons._ewProgreso.Visible = tlVisible;
                if (tnMax > 0)
                {
                    this._oFormAddons._ewProgreso._oProgressBar.Maximum = tnMax;
                }
                if (tnValor > 0)
                {
                    this._oFormAddons._ewProgreso._oProgressBar.Value = tnValor;
                }
                this._oFormAddons._ewProgreso._label.Text = tcText;
                this._oFormAddons._ewProgreso.Refresh();
                this._oFormAddons.Refresh();
            }
        }

        /// <summary>
        /// Sets visible and instalado to the same value and stamps modified. On install with a
        /// catalogue row it also copies id, tipo, descrip, url and nombre2. LOTES flips two
        /// transfer flags in FACTUCNF, and RGPD also enables GESTDOC with id 19.
        /// </summary>
        private bool ActualizarModulos(DataRow[] tdrAddons, bool tlValor = true, string tcAddon = "")
        {
            tcAddon = string.IsNullOrWhiteSpace(tcAddon) ? _AddonId : tcAddon;
            string ls_sql = "update " + DB.SQLDatabase("COMUNES", "MODULOS") + " SET " +
                "   visible   = " + (tlValor ? DB.SQLTrue() : DB.SQLFalse()) + ", " +
                "instalado = " + (tlValor ? DB.SQLTrue() : DB.SQLFalse()) + ", " +
                "modified = " + DB.SQLString(System.DateTime.Now);

            if (tlValor && tdrAddons != null && tdrAddons.Count() > 0)
            {
                ls_sql += ", id = " + Convert.ToInt16(tdrAddons[0]["id"]).ToString()
                            + ", tipo = " + Convert.ToInt16(tdrAddons[0]["tipo"]).ToString()
                            + ", descrip = " + DB.SQLString(Convert.ToString(tdrAddons[0]["descrip"]))
                            + ", url = " + DB.SQLString(Convert.ToString(tdrAddons[0]["url"]))
                            + ", nombre2 = " + DB.SQLString(Convert.ToString(tdrAddons[0]["nombre"]));
            }

            ls_sql += " WHERE nombre = " + DB.SQLString(tcAddon);
            bool lcActualizar = DB.SQLExec(ls_sql);

            if (lcActualizar && tcAddon == "LOTES")
            {
                ls_sql = "update " + DB.SQLDatabase("GESTION", "FACTUCNF") + " SET " +
                    "   TRASPCOM   = " + (tlValor ? DB.SQLFalse() : DB.SQLTrue()) + ", " +
                    "TRASPVEN = " + (tlValor ? DB.SQLFalse() : DB.SQLTrue());
                DB.SQLExec(ls_sql);
            }

            if (tlValor && tcAddon == "RGPD")
            {
                ls_sql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODULOS") + " SET id = 19, visible = " + DB.SQLTrue()
                    + ", instalado = " + DB.SQLTrue() + " WHERE nombre = 'GESTDOC'";
                DB.SQLExec(ls_sql);
            }

            return lcActualizar;
        }

        /// <summary>
        /// Fills MODULOS rows whose description is empty with data from the matching catalogue row,
        /// matched on bd and ignoring case.
        /// </summary>
        private void RevisarDatosModulos()
        {
            string lcAddon;

            DataTable dt = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + "  where descrip like '' ", ref dt);

            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }

            foreach (DataRow dr in dt.Rows)
            {
                lcAddon = Convert.ToString(dr["nombre"]);

                _dtAddons.CaseSensitive = false;

                DataRow[] adaddo = _dtAddons.Select("bd=" + DB.SQLString(lcAddon));
                _dtAddons.CaseSensitive = true;

                if (adaddo.Length > 0)
                {
                    ActualizarDatosModulos(adaddo[0], lcAddon);
                }
            }
        }

        /// <summary>
        /// Writes the catalogue texts into MODULOS and mirrors them into the in-memory installed
        /// table, so later lookups see them without reloading.
        /// </summary>
        private bool ActualizarDatosModulos(DataRow tdrAddons, string tcAddon)
        {
            bool lcResult = DB.SQLExec("update " + DB.SQLDatabase("COMUNES", "MODULOS") + " SET " +
                            "descrip = " + DB.SQLString(Convert.ToString(tdrAddons["descrip"]))
                            + ", url = " + DB.SQLString(Convert.ToString(tdrAddons["url"]))
                            + ", nombre2 = " + DB.SQLString(Convert.ToString(tdrAddons["nombre"]))
                            + ", observa = " + DB.SQLString(Convert.ToString(tdrAddons["observa"]))
                            + ", solucion = " + DB.SQLString(Convert.ToString(tdrAddons["solucion"]))
                            + ", smallprof = " + DB.SQLString(Convert.ToString(tdrAddons["asesor"]))
                            + " WHERE nombre = " + DB.SQLString(tcAddon)
                            );

            _dtAddonsInstal.CaseSensitive = false;

            DataRow[] aData = _dtAddonsInstal.Select("bd=" + DB.SQLString(tcAddon));
            _dtAddonsInstal.CaseSensitive = true;

            if (aData.Length > 0)
            {
                aData[0]["descrip"] = tdrAddons["descrip"];
                aData[0]["url"] = tdrAddons["url"];
                aData[0]["nombre"] = tdrAddons["nombre"];
                aData[0]["observa"] = tdrAddons["observa"];
            }
            return lcResult;
        }


        /// <summary>
        /// Best-effort delete; any failure is ignored.
        /// </summary>
        protected internal void EliminarFichero(string tcFichero)
        {
            try
            {
                if (File.Exists(tcFichero))
                {
                    File.Delete(tcFichero);
                }
            }
            catch { }
        }
        /// <summary>
        /// Recursive best-effort delete; any failure is ignored.
        /// </summary>
        protected internal void EliminarCarpeta(string tcCarpeta)
        {
            try
            {
                if (Directory.Exists(tcCarpeta))
                {
                    Directory.Delete(tcCarpeta, true);
                }
            }
            catch { }
        }
        /// <summary>
        /// Only the SUPERVISOR user may install or activate. The message names that user's linked
        /// account when one exists.
        /// </summary>
        private bool Control_Usuario()
        {
            if (Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) != "SUPERVISOR")
            {
                var loUsuario = new Usuario("SUPERVISOR");
                var lcCuenta = loUsuario.ObtenerCuentaSage().Trim();
                PresentarMsg("Solamente el usuario SUPERVISOR" + (!string.IsNullOrWhiteSpace(lcCuenta) ? " - " + lcCuenta : "") + " puede realizar la instalación/activación."
                                   , ""
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Exclamation
                                   , MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A positive first argument is matched against the catalogue id, otherwise bd is matched
        /// against the name, with the installed table as a fallback. On success the add-on state
        /// fields are set, and FACTUCERT2 is treated as FACTUCERT for every later step.
        /// </summary>
        private bool Obtener_Addon(int tnTipo, string tcNombreAddon, ref DataRow[] tdrAddons)
        {
            this._oAddonInstalar = new _Addon();

            if (_dtAddons != null && _dtAddons.Rows.Count > 0)
            {
                string str = (tnTipo > 0 ? "id = '" + tnTipo.ToString() + "'" : "bd=" + DB.SQLString(tcNombreAddon));
                tdrAddons = _dtAddons.Select(str);
            }
            if (tdrAddons == null || tdrAddons.Length == 0)
            {
                _dtAddonsInstal.CaseSensitive = false;

                tdrAddons = _dtAddonsInstal.Select("bd=" + DB.SQLString(tcNombreAddon));
                _dtAddonsInstal.CaseSensitive = true;

            }
            if (tdrAddons == null || tdrAddons.Length == 0)
            {
                this._AddonId = "";
                this._AddonNombre = "";
                this._AddonTipo = 0;
                PresentarMsg("El Add-on " + tcNombreAddon + " no está disponible para su instalación/activación."
                               , ""
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Exclamation
                               , MessageBoxDefaultButton.Button1);
                return false;
            }

            this._AddonId = Convert.ToString(tdrAddons[0]["bd"]).Trim();
            this._AddonNombre = Convert.ToString(tdrAddons[0]["nombre"]).Trim();
            this._AddonTipo = Convert.ToInt16(tdrAddons[0]["tipo"]);
            this._cArticulo = (tdrAddons[0].Table.Columns.Contains("articulo") ? Convert.ToString(tdrAddons[0]["articulo"]) : "");

            this._oAddonInstalar.bd = this._AddonId;
            this._oAddonInstalar.nombre = this._AddonNombre;
            this._oAddonInstalar.tipo = this._AddonTipo;
            this._oAddonInstalar.libreria = Convert.ToString(tdrAddons[0]["libreria"]).Trim();
            this._oAddonInstalar.clase = Convert.ToString(tdrAddons[0]["clase"]).Trim();

            this._AddonId = (this._AddonId.ToUpper().Trim() == "FACTUCERT2" ? "FACTUCERT" : this._AddonId);
            this._oAddonInstalar.bd = this._AddonId;
            return true;
        }
        /// <summary>
        /// True when the disabled table has a row whose bd matches the code, ignoring case.
        /// </summary>
        private bool Addon_Desactivado(string tcAddon = "")
        {
            _dtAddonsDisabled.CaseSensitive = false;

            DataRow[] adaddo = _dtAddonsDisabled.Select($"bd = {DB.SQLString(tcAddon)}");
            _dtAddonsDisabled.CaseSensitive = true;

            if (adaddo.Length > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Maps the custom-installer code to its fixed id and keeps its description data, whatever
        /// the product flavour.
        /// </summary>
        private void AñadirExtensiones()
        {
            this._IdExtensions.Clear();
            this._IdExtensions.Add(_AddonInstal, 13);

            this._IdExtensionsAdi.Clear();

            //Extensiones personalizadas (siempre deben de estar disponibles, independientemente del sabor)
            _Addon loAddon = new _Addon()
            {
                descrip = "Instalación de una add-on personalizado",
                observa = "Permite la instalación de un add-on personalizado."
            };
            this._IdExtensionsAdi.Add(_AddonInstal, loAddon);
        }

        /// <summary>
        /// Overwrites the id of each catalogue row whose BD matches a mapped code.
        /// </summary>
        private void RevisarExtensiones(ref DataTable ldtAddons)
        {
            foreach (KeyValuePair<string, int> oAddon in this._IdExtensions)
            {
                DataRow[] ldrRow = ldtAddons.Select("BD = " + DB.SQLString(oAddon.Key));
                if (ldrRow.Length > 0)
                {
                    ldrRow[0]["id"] = oAddon.Value;
                }
            }
        }
        /// <summary>
        /// Keeps only rows whose bd is in the alliance list. For example, lotes and tpv give the
        /// filter bd in ('LOTES' , 'TPV'). With no match the catalogue becomes an empty table with
        /// the same columns.
        /// </summary>
        private void _RevisarAddonsAlianza()
        {
            if (_addonsAlliance == null || (_addonsAlliance != null && _addonsAlliance.AsEnumerable().Count() == 0))
            {
                return;
            }

            string lcWhere = @"";
            foreach (AddonsJson loAddon in _addonsAlliance)
            {
                lcWhere += !string.IsNullOrEmpty(lcWhere) ? @" , " : @"";
                lcWhere += @"'" + loAddon.nombre.ToUpper().Trim() + @"'";
            }

            lcWhere = @"bd in (" + lcWhere + @")";

            DataRow[] adrAllianceAddons = _dtAddons.Select(lcWhere);
            if (adrAllianceAddons != null && adrAllianceAddons.Count() > 0)
            {
                this._dtAddons = adrAllianceAddons.CopyToDataTable();
                return;
            }
            this._dtAddons = this._dtAddons.Clone();
        }

        private void _UpdateAddonAlianza(DataRow toRow)
        {
            if (_addonsAlliance == null || (_addonsAlliance != null && _addonsAlliance.AsEnumerable().Count() == 0))
            {
                return;
            }

            string lcAddon = Convert.ToString(toRow["bd"]);

            AddonsJson loAddonFind = _addonsAlliance.Find(x => x.nombre == lcAddon);
        }

        /// <summary>
        /// Selects hidden rows, plus rows outside the adviser level or the current solution. For
        /// example, with adviser level 2 it also selects rows with level 0 or 3. Level-0 rows are
        /// dropped outright for advisers; other selected rows are dropped only when their licence
        /// is not current.
        /// </summary>
        private void _RevisarAddonsNoVisibles()
        {
            string lcWhere = "visible = 0 ";
            int lnAsesor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            if (lnAsesor > 0)
            {
                lcWhere += $" or asesor = 0 or asesor > {lnAsesor.ToString().Trim()} ";
            }
            else
            {
                lcWhere += $" or solucion > {EW_GLOBAL._Solucion.ToString().Trim()} ";
            }
            foreach (DataRow row in _dtAddons.Select(lcWhere))
            {
                if (lnAsesor > 0 && Convert.ToInt16(row["asesor"]) == 0)
                {
                    row.Delete();
                    continue;
                }
                if (!_AddonVigente(Convert.ToString(row["bd"]), Convert.ToString(row["articulo"])))
                {
                    row.Delete();
                }
            }
            _dtAddons.AcceptChanges();
        }

        /// <summary>
        /// Deletes included, hidden, non-obligatory rows. The deletions stay pending until the next
        /// AcceptChanges.
        /// </summary>
        private void _RevisarAddonsIncluidosNoVisibles(DataTable dtRevisar)
        {
            foreach (DataRow row in dtRevisar.Select("tipo = 1 AND visible = 0 AND obligatorio = 0"))
            {
                row.Delete();
            }
        }

        /// <summary>
        /// Discontinued rows are removed only in selection mode and only when the catalogue has a
        /// disabled column.
        /// </summary>
        private void RevisarAddonsDiscontinuados(DataTable dtRevisar)
        {
            if (!_ModoSeleccion || !dtRevisar.Columns.Contains("disabled")) return;

            foreach (DataRow row in dtRevisar.Select("disabled = 1"))
            {
                row.Delete();
            }
        }

        /// <summary>
        /// The flavour is the first two characters of the licence, in upper case. A row with a
        /// versiones list is kept only when the list contains it; for example, "AB,CD" with flavour
        /// CD is kept.
        /// </summary>
        private void _RevisarAddonsSegunSabor(DataTable dtRevisar)
        {
            string lcSabor = LICENCIAS._Licencia.Substring(0, 2).ToUpper();
            foreach (DataRow row in dtRevisar.Select("versiones <> ''"))
            {
                string lcVersiones = Convert.ToString(row["versiones"]);
                if (!string.IsNullOrWhiteSpace(lcVersiones) && !lcVersiones.Contains(lcSabor))
                {
                    row.Delete();
                }
            }
        }

        /// <summary>
        /// When the module's first related product matches the row's article, that product's state
        /// decides. Otherwise the module's own state decides, and an unknown module is never
        /// current.
        /// </summary>
        private bool _AddonVigente(string tcAddon, string tcArticuloSagelic)
        {
            bool lcResult = false;

            Modulo oModulo = null;
            if (LICENCIAS._Modulos.ContainsKey(tcAddon))
            {
                oModulo = LICENCIAS._Modulos[tcAddon];
            }

            if (oModulo != null && oModulo._AddonsRelacionados != null && oModulo._AddonsRelacionados.Count > 0
                        && !string.IsNullOrWhiteSpace(tcArticuloSagelic) && oModulo._AddonsRelacionados[0]._ProductoSagelic == tcArticuloSagelic)
            {
                lcResult = oModulo._AddonsRelacionados[0]._Vigente;
            }
            else if (oModulo != null)
            {
                lcResult = oModulo._Vigente;
            }
            return lcResult;
        }

        /// <summary>
        /// Posts a notification naming the user, the terminal and the add-on. The wording depends
        /// on whether it was an install, an activation or a deactivation.
        /// </summary>
        private void _Notifica_Registrar(bool tlActivar, bool tlInstalar = false)
        {
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            string lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
            string lcCategoria = "Add-ons";
            string lcTitulo = "";
            string lcDescripcion = "";
            if (tlActivar)
            {
                if (tlInstalar)
                {
                    lcTitulo = "Instalación ";
                    lcDescripcion = "instalado";
                }
                else
                {
                    lcTitulo = "Activación ";
                    lcDescripcion = "activado";
                }
            }
            else
            {
                lcTitulo = "Desactivación ";
                lcDescripcion = "desactivado";
            }
            lcTitulo += "de add-ons";
            lcDescripcion = "El usuario " + lcUsuario + " desde el terminal " + lcTerminal + " ha " + lcDescripcion + " el add-on de " + this._AddonNombre + ".";
            Notifica._This._Add(lcCategoria + " " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")),
                                lcTitulo, lcDescripcion, "", "", "", NotificaIconos.info, false, "", true, false,
                                "", false, "", false);

        }

        /// <summary>
        /// Takes two characters starting at index 5 of the current year's database alias, in upper
        /// case; for example, "abcdeFG" gives "FG". A missing or too short alias returns false.
        /// </summary>
        protected internal bool AddonObtenerSufijo(ref string tcSufijo)
        {
            string lcEjercicio = DB.Ejercicio_EW;
            string lcEjer = "";
            if (DB._oAliasDBEjer.ContainsKey(lcEjercicio.Trim()))
            {
                lcEjer = Convert.ToString(DB._oAliasDBEjer[lcEjercicio.Trim()]);
            }
            if (string.IsNullOrEmpty(lcEjer))
            {
                return false;
            }
            tcSufijo = "";
            try
            {
                tcSufijo = lcEjer.Substring(5, 2).ToUpper();
            }
            catch { }

            if (string.IsNullOrEmpty(tcSufijo))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds a menu program row for the add-on when none exists, numbered one above the last row
        /// of the ordered table. The command doubles its quotes because it sits inside a
        /// single-quoted SQL literal; for example, number 57 and lotes give
        /// CANVIARMENUS(57,''LOTES'',''LOTES'',''LOTES.HLP'').
        /// </summary>
        protected internal bool AddAddonPrograms(string tcAddon, string tcNombreAddon)
        {
            bool tlResult = true;
            DataTable ldtprograms = new DataTable();
            tlResult = DB.SQLExec("Select * From " + DB.SQLDatabase("gestion", "programs") + " Order by numero", ref ldtprograms);
            if (!tlResult)
            {
                return false;
            }

            if (ldtprograms.Select("nombre = '" + tcAddon + "'").Count() == 0)
            {
                string ln_numero = (Convert.ToInt16(ldtprograms.Rows[ldtprograms.Rows.Count - 1]["numero"]) + 1).ToString();
                string ls_comando = string.Format("FPRINCIPAL.MMENU.CANVIARMENUS({0},''{1}'',''{1}'',''{1}.HLP'')",
                                   ln_numero,
                                   tcNombreAddon.ToUpper());

                tlResult = DB.SQLExec("Insert Into " + DB.SQLDatabase("gestion", "programs") + " (nombre, comando, numero, solucion, smallprof) " +
                                      "Values (" + DB.SQLString(tcAddon) + ", '" + ls_comando + "', " + ln_numero + ", 0, 0)");
            }
            return tlResult;
        }
        /// <summary>
        /// Inserts a visible, installed type-3 MODULOS row with id 0. The base name goes into
        /// NOM_CONEX and TABLAS and, with "_V" added, into VISTAS. It then registers the alias and
        /// always returns true.
        /// </summary>
        protected internal bool AddAddonModulos(string tcAddon, string tcNombreAddon, string tcBaseDatos, string tcLibreria, string tcNombreClase, string tcDescription, int tnOrdenCarga = 0)
        {
            string comentario = "Instalación del addon " + tcNombreAddon.ToUpper() + " Fecha: " + DateTime.Now.Date.ToString(EW_GLOBAL._CustomFormatDate);
            string tcNomConex = tcBaseDatos.ToUpper() + "_V";

            DB.SQLExec("Insert Into " + DB.SQLDatabase("comunes", "modulos") + " (COMENTARIO, NOM_CONEX, NOMBRE, REVISION, TABLAS, VISTAS, NOMBRE2, ACTIVO, LIBRERIA, CLASE, ID, VISIBLE, INSTALADO, TIPO, ORDENCARGA, DESCRIP) " +
        "Values (" + DB.SQLString(comentario) + ", " + DB.SQLString(tcBaseDatos.ToUpper()) + ", " + DB.SQLString(tcNombreAddon.ToUpper()) + ", 1, " + DB.SQLString(tcBaseDatos.ToUpper()) + ", " + DB.SQLString(tcNomConex) + ", " +
        DB.SQLString(tcNombreAddon.ToUpperInvariant().ToString()) + ", 1, " + DB.SQLString(tcLibreria) + ", " + DB.SQLString(tcNombreClase) + ", " +
        "0," + " 1" + ", 1, 3, " + tnOrdenCarga.ToString() + ", " + DB.SQLString(tcDescription) + ")");
            AddConexionDB(tcNombreAddon, tcBaseDatos);
            return true;
        }

        /// <summary>
        /// Maps the upper-case add-on name to the prefix "[base].dbo.". An alias that already
        /// exists is kept unchanged.
        /// </summary>
        private void AddConexionDB(string tcNombreAddon, string tcBaseDatos)
        {
            string dbConn = "[" + tcBaseDatos + "].dbo.";
            if (!DB._oAliasDB.ContainsKey(tcNombreAddon.ToUpper()))
                DB._oAliasDB.Add(tcNombreAddon.ToUpper(), dbConn);
        }
        /// <summary>
        /// Calls the add-on's _Update method when its MODULOS row names a library and class,
        /// loading the library from the versioned server directory. Every outcome returns true, so
        /// the install never fails here.
        /// </summary>
        private bool AddonEjecutarMetodo(string lcAddonNombre)
        {
            DataTable dt_modulo = new DataTable();
            DB.SQLExec(string.Format("SELECT * FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + " where nombre = " + DB.SQLString(lcAddonNombre) + " and libreria!='' and clase!=''"), ref dt_modulo);
            if (dt_modulo == null || dt_modulo.Rows.Count == 0)
            {
                return true;
            }

            string ls_Libreria = Convert.ToString(dt_modulo.Rows[0]["libreria"]).Trim();
            string ls_Clase = Convert.ToString(dt_modulo.Rows[0]["clase"]).Trim();
            if (string.IsNullOrWhiteSpace(ls_Libreria) || string.IsNullOrWhiteSpace(ls_Clase))
            {
                return true;
            }
            Assembly assembly = null;
            string lcRutaLibreria = FUNCTIONS._AddBS(Path.Combine(this._RutaServidor, VersionNumber.DirectoryFullNameVersion(this._RutaServidor))) + ls_Libreria + ".dll";

            if (!this.CargarLibreria(lcRutaLibreria, ref assembly))
            {
                return true;
            }
            this.AddonMetodo(assembly, ls_Libreria, ls_Clase, _AddonNombre);
            return true;
        }
        /// <summary>
        /// Loads the assembly and registers its types with the add-on type registry; a null load
        /// returns false.
        /// </summary>
        private bool CargarLibreria(string tcRuta, ref Assembly toAssembly)
        {
            toAssembly = FUNCTIONS._LoadAssembly(tcRuta);
            if (toAssembly == null)
            {
                return false;
            }

            var loRegister = new CallaBex.S50.Addons.RegisterTypesAddon();
            loRegister.RegisterTypes(toAssembly);
            return true;
        }
        /// <summary>
        /// Uses reflection to see whether _Update exists before calling it dynamically. A false
        /// result or an exception is logged, using the module's own error text when it has one.
        /// </summary>
        private bool AddonMetodo(Assembly toAssembly, string tcLibreria, string tcClase, string tcNombre)
        {
            bool llResultado = true;
            dynamic loModulo = Activator.CreateInstance(toAssembly.GetType(tcLibreria + "." + tcClase));
            if (loModulo != null)
            {
                var sMetodo = loModulo.GetType().GetMethod("_Update");
                if (sMetodo != null)
                {
                    try
                    {
                        llResultado = loModulo._Update();
                        if (!llResultado)
                        {
                            string lcError = (!string.IsNullOrEmpty(loModulo._Error_Message) ? loModulo._Error_Message : "Se ha producido un error al ejecutar el método '_Update()' del add-on " + tcNombre);
                            DB.Escribir_En_Log_Error(DB.Modo_Registro.Normal, null, lcError);
                        }
                    }
                    catch (Exception ex)
                    {
                        string lcError = "Se ha producido un error al ejecutar el método '_Update()' del add-on " + tcNombre;
                        DB.Escribir_En_Log_Error(DB.Modo_Registro.Normal, ex, lcError);
                        return false;
                    }
                }
            }
            return llResultado;
        }

        /// <summary>
        /// Always records the text in _Mensaje. In unattended, guaranteed or update mode it
        /// registers an error instead of showing a dialog, and an empty caption becomes the default
        /// title.
        /// </summary>
        private void PresentarMsg(string tcMsg, string tcCaption = "", MessageBoxButtons toButtons = MessageBoxButtons.OK, MessageBoxIcon toIcon = MessageBoxIcon.Warning, MessageBoxDefaultButton toDefault = MessageBoxDefaultButton.Button1)
        {
            this._Mensaje = tcMsg;

            if (this._lDesatendida || this._lAddonsGarantizados || this._lActualizacionAddons)
            {
                DB.Registrar_Error(new Exception(tcMsg));
                return;
            }
            string lcCaption = string.IsNullOrWhiteSpace(tcCaption) ? "Instalación Add-ons" : tcCaption;
            FUNCTIONS._MessageBox(tcMsg, lcCaption, toButtons, toIcon, toDefault);
        }

        /// <summary>
        /// Advances one step and reports the capped percentage; for example, step 3 of 2 reports
        /// 100.
        /// </summary>
        private void ActualizarBarraProgreso()
        {
            if (this._Worker != null && _TotalPasosProgreso > 0)
            {
                this._PasoProgreso++;
                int lnValue = (_PasoProgreso * 100) / _TotalPasosProgreso;
                if (lnValue > 100)
                    lnValue = 100;
                this._Worker.ReportProgress(lnValue);
            }
        }

        /// <summary>
        /// Skipped entirely when turned off. Unattended calls skip it unless tlControl is set;
        /// otherwise it requires SUPERVISOR and no other connected users.
        /// </summary>
        private bool ComprobacionesPrevias(bool tlControl = false)
        {
            if (_ComprobacionesPrevias == false)
               return true;
            
            if (this._lDesatendida && tlControl == false)
                return true;

            //Control de usuario
            if (!Control_Usuario())
                return false;

            //Control de usuarios conectados
            if (FUNCTIONS._UsuariosConectados())
            {
                PresentarMsg($"El proceso no puede continuar con usuarios conectados a la aplicación. {Environment.NewLine}Salga de todos los terminales y vuelva a ejecutar la instalación."
                               , ""
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Warning
                               , MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }

        private void ConceptosFacturablesActivar(bool tlActivar)
        {
            string lcEmpresa = string.Empty;

            //Control variable OPCEMP
            if (tlActivar)
            {
                ActivarOpcflag("WL_AMPVEN", "", tlActivar);
            }

            if (EW_GLOBAL._SaveDbVariable(_VarConcepFactur, tlActivar, "L", ""))
                EW_GLOBAL.ValorEnClave_VarGlob(_VarConcepFactur, tlActivar);

            //Creamos la tarifa de DIGITALIZACION y la asignamos a la empresa y a la gestión de comerciales
            string lcTarifa = "TD";
            lcTarifa = Tarifa._ExisteTarifaCodigo(lcTarifa);

            DB.SQLExec("update " + DB.SQLDatabase("GESTION", "EMPRESA") +
                        " SET letra = 'SF', albfadi = 'SF', tarifacf = " + DB.SQLString(lcTarifa));

            DB.SQLExec("update " + DB.SQLDatabase("GESTION", "FACTUCNF") +
                        " SET vendedorcuotas = '01', tarifapret = " + DB.SQLString(lcTarifa));
        }

        /// <summary>
        /// Each line holds a millisecond timestamp, an ERROR or INFO tag and the product name, and
        /// is appended in ISO-8859-1. A write failure is registered as an error instead of being
        /// thrown.
        /// </summary>
        private void GuardarLog(string tcMsg, bool tlError = false)
        {
            if (string.IsNullOrWhiteSpace(this._FileLog))
            {
                this._FileLog = this.ObtenerFicheroLog();
            }
            tcMsg = (tlError ? "ERROR " : "INFO  ") + lcNameProd + "  - " + tcMsg;
            try
            {
                StreamWriter writer = null;
                using (writer = new StreamWriter(File.Open(this._FileLog, FileMode.Append), Encoding.GetEncoding("iso-8859-1")))
                {
                    writer.WriteLine("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), tcMsg);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(new Exception(ex.Message));
            }
        }
        /// <summary>
        /// Uses LOGS\Sage50Addons under the server path, or under the temporary folder when that
        /// path is missing, and creates both folders. The file name adds the date and the time
        /// without colons; for example, 14:05:09 becomes 140509.
        /// </summary>
        private string ObtenerFicheroLog()
        {
            string lcRutaServidor = DB._GetVariable("wc_iniservidor").ToString();
            if (string.IsNullOrEmpty(lcRutaServidor) || !Directory.Exists(lcRutaServidor))
            {
                lcRutaServidor = Path.GetTempPath();
            }
            if (!lcRutaServidor.EndsWith(@"\"))
            {
                lcRutaServidor += @"\";
            }
            lcRutaServidor += @"\LOGS";
            if (!Directory.Exists(lcRutaServidor))
            {
                Directory.CreateDirectory(lcRutaServidor);
            }
            lcRutaServidor += @"\Sage50Addons";
            if (!Directory.Exists(lcRutaServidor))
            {
                Directory.CreateDirectory(lcRutaServidor);
            }
            var lcDate = DateTime.Now.Date.ToString("yyyyMMdd");
            var lcTime = DateTime.Now.ToLongTimeString().Replace(":", "");
            lcRutaServidor += @"\log_addons_instal_" + lcDate + "_" + lcTime + ".txt";
            return lcRutaServidor;
        }

        /// <summary>
        /// Creates and shows a new progress window with the given maximum, then pumps messages so
        /// it paints at once.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            if (!this._MostrarBarraProgreso)
            {
                return;
            }

            this._oFrmProgreso = new frmProgreso();
            this._oFrmProgreso._ValorMaximo = tnValorMaximo;
            this._oFrmProgreso._CaptionProgreso = tcCaption;
            if (!this._oFrmProgreso.Visible)
            {
                this._oFrmProgreso.WindowState = FormWindowState.Normal;
                this._oFrmProgreso._Show();
                this._oFrmProgreso.BringToFront();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Brings the window back if it was hidden, updates the caption when one is given and
        /// advances one step. The short sleep and DoEvents let the window repaint.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void progressBarActualizar(string tcCaption = "")
        {
            if (!this._MostrarBarraProgreso)
            {
                return;
            }

            if (!this._oFrmProgreso.Visible)
            {
                this._oFrmProgreso.WindowState = FormWindowState.Normal;
                this._oFrmProgreso._Show();
                this._oFrmProgreso.BringToFront();
            }
            if (!string.IsNullOrEmpty(tcCaption))
            {
                this._oFrmProgreso._CaptionProgreso = tcCaption;
            }
            Thread.Sleep(20);
            this._oFrmProgreso._PerformStep();
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the progress window; like the other progress helpers, it does nothing when the
        /// bar is turned off.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void progressBarCerrar()
        {
            if (!this._MostrarBarraProgreso)
            {
                return;
            }

            this._oFrmProgreso.Close();
            Application.DoEvents();
        }
    }
}
