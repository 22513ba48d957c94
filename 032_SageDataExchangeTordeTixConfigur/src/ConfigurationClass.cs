/*
 * Manages a data exchange engine for a configuration front end. The constructor builds one
 * DataExchangeCoreEngine and takes from it the Office and SDI connectivity adapters and the
 * TordeTixAppAdapter, then creates an authentication helper from GraphConfig. Dataset create, edit
 * and delete calls change the in-memory _appConfig.DataSources array, save it through the app
 * adapter and re-run scheduling over that adapter. Sync, reset, status and backup calls start
 * engine runs through EngineLauncher and return their standard output or a message string. Sign-in
 * state is the TokenCache string in the connectivity config, which Authenticate fills and
 * ClearCredentials empties, each saving it back. On an exception most public methods log through
 * ProcesarExcepcion and then rethrow or return null or an empty string.
 */
using Sage.Data.Exchange;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.TordeTix;
using Sage.Data.Exchange.TordeTix.Configuration;
using Sage.Data.Exchange.TordeTix.Configuration.Properties;
using Sage.Core.Common.Client.Security.OAuth;
using Sage.Core.Microsoft.Graph.Client;
using Sage.Core.Microsoft.Graph.Entities;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Sage.Data.Exchange.Engine;
using Sage.Core.Desktop.UI.Sdi;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Security;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Text;


namespace Sage.Data.Exchange.TordeTix.Configuration
{
    /// <summary>
    /// Keeps one engine and the adapters found in it for the whole lifetime of the instance.
    /// Dispose releases that engine, so an instance should be disposed once the configuration work
    /// is done.
    /// </summary>
    public class ConfigurationClass:IDisposable { 

        #region "Variables de Configuración"
        /// <summary>
        /// Adapter ids compared with each adapter's Id while loading and passed to engine calls.
        /// The Office id is used for the non-SDI data sync, cloud backup, status and reset runs.
        /// The SDI id is used for SDI sync, integrations and consent revocation.
        /// </summary>
        private const string _OfficeConnAdapterId = "Sage.Data.Exchange.GraphExcelAPI";
        private const string _SDIConnAdapterId = "Sage.Data.Exchange.Sdi";
        /// <summary>
        /// Key looked up in a scheduled task's AdditionalProperties to fill PersonalizedTag; the
        /// first entry with this key wins.
        /// </summary>
        private const string OptionalTagKey = "tag";
        /// <summary>
        /// Office connectivity adapter config whose TokenCache string is the only thing the sign-in
        /// checks read. It stays null when the engine reports no adapter with the Office id, and
        /// the token methods then end in their catch blocks.
        /// </summary>
        private Sage.Core.Microsoft.Graph.Entities.Config _connConfig { get; set; }
        /// <summary>
        /// Config of the TordeTixAppAdapter. Its DataSources array is the single dataset list that
        /// every lookup reads and that create, edit and delete replace or modify before SaveConfig.
        /// </summary>
        private Config _appConfig { get; set; }

        /// <summary>
        /// Adapter instance whose file resource services DownloadArtefactImage uses to build
        /// artefact URLs and download files.
        /// </summary>
        private Sage.Data.Exchange.Model.IConnectivityAdapter _OfficeConnAdapter;
        private Sage.Data.Exchange.Model.IConnectivityAdapter _SDIConnAdapter;

        private TordeTixAppAdapter _appAdapter;
        /// <summary>
        /// Created by whichever loader runs first and shared with the SchedulingEngine in
        /// ScheduleTasks. Dispose sets it back to null.
        /// </summary>
        private DataExchangeCoreEngine _engine;

        /// <summary>
        /// Property names whose JSON values GetVerbData turns into plain strings after the payload
        /// has been unflattened.
        /// </summary>
        private static readonly string[] ObjectPropertiesToSerialize = new string[] { "extensionProperties" };
        /// <summary>
        /// Built once in the constructor. Authenticate, GetLoggedUser and ClearCredentials all go
        /// through this same helper, so its in-memory token state is shared between those calls.
        /// </summary>
        private AuthenticationHelper _authenticationHelper;
        #endregion

        #region Constructor y desconstructor
        /// <summary>
        /// Connectivity adapters are loaded first, then the app adapter, then the helper. Both
        /// loaders create the engine when it is missing, so either one could run first. Any failure
        /// is logged and rethrown, so no instance reaches the caller.
        /// </summary>
        public ConfigurationClass()
        {
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Entrando en clase de Configuración del App Adapter.");
                this.LoadConnectivityAdapters();
                this.LoadAppAdapter();
                // The redirect URI string from GraphConfig must parse as an absolute URI.
                // Otherwise the Uri constructor throws, and the catch below logs and rethrows that
                // exception.
                this._authenticationHelper = new AuthenticationHelper(
                                                        GraphConfig.GraphApiUri
                                                        , GraphConfig.AzureAdUri
                                                        , GraphConfig.ClientId
                                                        , new Uri(GraphConfig.ClientIdRedirectUri));
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "Constructor");
                throw;
            }
        }

        /// <summary>
        /// Calling Dispose a second time does nothing, because _engine is already null after the
        /// first call.
        /// </summary>
        public void Dispose()
        {
            if (_engine != null)
            {
                _engine.Dispose();
            }
            _engine = null;
        }
        #endregion

        #region "Métodos Auxiliares"

        /// <summary>
        /// Walks the engine's initialized connectivity adapters and keeps the ones whose Id equals
        /// one of the two constants. If an id appears twice, the last match is kept. The Office
        /// config is read by id through EngineLauncher. When nothing has been saved, a new empty
        /// Config is used, so TokenCache starts empty and the user reads as signed out.
        /// </summary>
        private void LoadConnectivityAdapters() {
            try
            {
                // The null check lets both loaders share a single engine instance.
                if (_engine == null)
                {
                    _engine = new DataExchangeCoreEngine(null, null, null, null);
                }

                foreach (var iAdapter in _engine.GetInitializedConnectivityAdapters())
                {
                    if (iAdapter.Id == _OfficeConnAdapterId)
                    {
                        _OfficeConnAdapter = iAdapter;
                        _connConfig = EngineLauncher.GetConnectivityAdapterConfig<Sage.Core.Microsoft.Graph.Entities.Config>(_OfficeConnAdapterId);
                        if (_connConfig == null)
                        {
                            _connConfig = new Sage.Core.Microsoft.Graph.Entities.Config();
                        }
                    }
                    else if (iAdapter.Id == _SDIConnAdapterId)
                    {
                        _SDIConnAdapter = iAdapter;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "LoadConnectivityAdapters");
                throw;
            }
        }

        /// <summary>
        /// Takes the TordeTixAppAdapter from the engine's initialized app adapters and loads its
        /// saved config. If no such adapter is present, _appAdapter and _appConfig stay null, and
        /// every dataset method then fails when it reaches them.
        /// </summary>
        private void LoadAppAdapter() {
            try
            {
                if (_engine == null)
                {
                    _engine = new DataExchangeCoreEngine(null, null, null, null);
                }
                foreach (var iAdapter in _engine.GetInitializedAppAdapters())
                {
                    if (iAdapter is TordeTixAppAdapter)
                    {
                        _appAdapter = iAdapter as TordeTixAppAdapter;
                        _appConfig = _appAdapter.GetConfig();

                        // DataSources is initialised for a newly created config and for a loaded
                        // one without it, so the lookups never meet a null list.
                        if (_appConfig == null)
                        {
                            _appConfig = new Config();
                        }
                        if (_appConfig.DataSources == null)
                        {
                            _appConfig.DataSources = new DataSource[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "LoadAppAdapter");
                throw;
            }
        }

        #endregion

        #region "Métodos públicos"

        /// <summary>
        /// Returns false when no cache is stored, true after both the helper's cache and the
        /// persisted TokenCache are emptied, and null if any step throws. Both must be cleared,
        /// because CheckIfCurrentlyLogged reads only the persisted string.
        /// </summary>
        public bool? ClearCredentials()
        {
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Ejecutando ClearCredentials.");
                if (string.IsNullOrEmpty(this._connConfig.TokenCache))
                {
                    return false;
                }
                this._authenticationHelper.ClearTokenCache();

                //Hay que vaciar el campo para limpiarlo
                this._connConfig.TokenCache = string.Empty;
                // Persisting the emptied config is what makes later checks, including those from
                // new instances, see the user as signed out.
                Sage.Data.Exchange.Engine.EngineLauncher.SetConnectivityAdapterConfig<Sage.Core.Microsoft.Graph.Entities.Config>(_OfficeConnAdapterId, _connConfig);

                return true;
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "ClearCredentials");
                return null;
            }
        }

        /// <summary>
        /// Runs GetTokenForUser(true) on a pool thread and blocks until it ends, then stores the
        /// helper's cache in TokenCache and persists it. Returns true when the stored cache is
        /// non-empty, false when sign-in left an empty cache, and null on any exception.
        /// </summary>
        public bool? Authenticate()
        {
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Ejecutando Authenticate.");
                //Obtiene el login y componen el resultado
                Task.Run(() => this._authenticationHelper.GetTokenForUser(true)).Wait();
                // SecureStringHelper turns the SecureString cache into the plain string kept in
                // the connectivity config.
                this._connConfig.TokenCache = SecureStringHelper.ConvertFromSecureString(this._authenticationHelper.GetTokenCache());
                Sage.Data.Exchange.Engine.EngineLauncher.SetConnectivityAdapterConfig<Sage.Core.Microsoft.Graph.Entities.Config>(_OfficeConnAdapterId, _connConfig);

                TordeTixDebugWritter.WriteDebugLine("Saliendo de Authenticate. Res: " + !string.IsNullOrEmpty(this._connConfig.TokenCache));
                return !string.IsNullOrEmpty(this._connConfig.TokenCache);
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "Authenticate");

                return null;
            }
        }

        /// <summary>
        /// Signed in here means only that a non-empty TokenCache is stored; the token itself is not
        /// validated. Returns null only when reading the config throws, for example when
        /// _connConfig was never set.
        /// </summary>
        public bool? CheckIfCurrentlyLogged()
        {
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Ejecutando CheckIfCurrentlyLogged.");
                if (string.IsNullOrEmpty(this._connConfig.TokenCache))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "CheckIfCurrentlyLogged");
                return null;
            }
        }
        /// <summary>
        /// Asks the helper for a token only when a cache is stored, passing false where
        /// Authenticate passes true, then reads DisplayableId from TokenUser. A null result means
        /// signed out or no TokenUser. The == true comparison treats a null error result from the
        /// check as not signed in.
        /// </summary>
        public string GetLoggedUser() {
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Ejecutando GetLoggedUser.");
                if (CheckIfCurrentlyLogged() == true)
                {
                    // Blocking on Wait keeps the method synchronous, and a failed token request
                    // surfaces as an AggregateException that the catch logs and rethrows.
                    Task.Run<SecureString>(async () => await this._authenticationHelper.GetTokenForUser(false)).Wait();
                    if (this._authenticationHelper.TokenUser != null)
                    {
                        return this._authenticationHelper.TokenUser.DisplayableId;
                    }

                }
                return null;
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "GetLoggedUser");
                throw;
            }
        }

        /// <summary>
        /// Builds one Hashtable per DataSource, in config order, through GetSingleDatasetData. Each
        /// entry therefore also costs one scheduler query for its sync status. An empty DataSources
        /// array gives an empty list.
        /// </summary>
        public ArrayList GetInstalledDatasets()
        {
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Ejecutando GetInstalledDatasets.");
                ArrayList resultado = new ArrayList(this._appConfig.DataSources.Length);
                foreach (DataSource source in _appConfig.DataSources)
                {
                    resultado.Add(GetSingleDatasetData(source));
                }
                return resultado;
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "GetInstalledDatasets");
                throw;
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive Identifier. The first match wins, and null means
        /// no dataset has that id.
        /// </summary>
        public Hashtable GetDatasetData(string id)
        {
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Ejecutando GetDatasetData. ID: " + id);
                foreach (DataSource source in _appConfig.DataSources)
                {
                    if (source.Identifier == id)
                    {
                        return GetSingleDatasetData(source);
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "GetDatasetData");
                throw;
            }
        }

        /// <summary>
        /// Same lookup as GetDatasetData, but it returns one dictionary per matching scheduled sync
        /// task. Null means the id is unknown; an empty list means the dataset exists but has no
        /// sync task.
        /// </summary>
        public List<Dictionary<string, string>> GetDatasetSyncStatus(string id)
        {
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Ejecutando GetDatasetSyncStatus. ID: " + id);
                foreach (DataSource source in _appConfig.DataSources)
                {
                    if (source.Identifier == id)
                    {
                        return GetSingleDatasetSyncData(source);
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "GetDatasetSyncStatus");
                throw;
            }
        }

        /// <summary>
        /// Removes the dataset, saves the config and re-runs scheduling against the shorter list.
        /// With an unknown id the config is still saved and rescheduled, and the result is false.
        /// Example: 3 sources with one match leave 2, and 2 &lt; 3 gives true.
        /// </summary>
        public bool DeleteDataset(string id)
        {
            // The count is taken before filtering, because comparing against it afterwards is how
            // the method tells whether anything was removed.
            int prevCount = this._appConfig.DataSources.Length;

            TordeTixDebugWritter.WriteDebugLine("Entrando a DeleteDataset. Dataset ID: " + id);

            try
            {
                // Where plus ToArray builds a new array without every entry carrying the id, so
                // duplicate entries with that id all go at once.
                this._appConfig.DataSources = this._appConfig.DataSources.Where(source => source.Identifier != id).ToArray();
                _appAdapter.SaveConfig(_appConfig);

                ScheduleTasks(_appAdapter);
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "DeleteDataset");
                throw;
            }

            
            TordeTixDebugWritter.WriteDebugLine("Saliendo DeleteDataset. Res: " + (this._appConfig.DataSources.Length < prevCount));

            return (this._appConfig.DataSources.Length < prevCount);
        }

        /// <summary>
        /// Overload for non-SDI datasets. It passes useSDI false, empty licensing and owner
        /// strings, null attribute and interval maps, and an empty SDI domain, which
        /// FormatDomainString stores as "sdi".
        /// </summary>
        public string CreateDataset(string id
                                , string datasetName
                                , bool useDataExchange
                                , bool useCloudBackup
                                , string sage50ServerPath
                                , string databaseInstance
                                , string databaseUser
                                , string databasePassword
                                , string companyDatabase
                                , string commonDatabase
                                , List<string> toEmailAddresses
                                , List<string> ccEmailAddresses
                                , DateTime startingTime
                                , TimeSpan interval
                                , bool userRolesEnabled
                                , bool useDashboard) {
            return CreateDataset(id
                                , datasetName
                                , useDataExchange
                                , useCloudBackup
                                , false
                                , sage50ServerPath
                                , databaseInstance
                                , databaseUser
                                , databasePassword
                                , companyDatabase
                                , commonDatabase
                                , toEmailAddresses
                                , ccEmailAddresses                       
                                , startingTime                 
                                , interval
                                , "" //licenseProvider
                                , "" //licenseProduct
                                , null //licensingAttributes
                                , "" //ownerEmailAddress
                                , null //personalizedIntervals
                                , userRolesEnabled
                                , useDashboard
                                , "");
        }

        /// <summary>
        /// Builds a new DataSource, appends it to DataSources, saves the app config and re-runs
        /// scheduling, then returns the id it was given. The id is not checked for uniqueness, so a
        /// repeated id adds a second entry, and later lookups by that id find the first one.
        /// </summary>
        public string CreateDataset(string id
                                , string datasetName
                                , bool useDataExchange
                                , bool useCloudBackup
                                , bool useSDI
                                , string sage50ServerPath
                                , string databaseInstance
                                , string databaseUser
                                , string databasePassword
                                , string companyDatabase
                                , string commonDatabase
                                , List<string> toEmailAddresses
                                , List<string> ccEmailAddresses
                                , DateTime startingTime
                                , TimeSpan interval
                                , string licenseProvider
                                , string licenseProduct
                                , Dictionary<string, string> licensingAttributes
                                , string ownerEmailAddress
                                , Dictionary<string, TimeSpan> personalizedIntervals
                                , bool userRolesEnabled
                                , bool useDashboard
                                , string sdiDomain)
        {
            // SDI sync cannot be combined with the Office data exchange or with cloud backup in
            // one dataset. The check runs before any logging or change to the config.
            if (useSDI && (useDataExchange || useCloudBackup))
            {
                string errMsg = "Se intentó crear un dataset del SDI y además de Overdrive clasico(Contacts / Capture / Backup)";
                TordeTixDebugWritter.WriteDebugLine("Excepcion en CreateDataset. Error -> " + errMsg);
                throw new NotSupportedException(errMsg);
            }
            string adapter;

            // The chosen adapter id is what later tells the modes apart: GetSingleDatasetData
            // looks for EXCEL or SDI inside DataSyncConnectivityAdapter.
            if (useSDI)
            {
                adapter = _SDIConnAdapterId;
            }
            else
            {
                adapter = _OfficeConnAdapterId;
            }

            TordeTixDebugWritter.WriteDebugLine("Entrando a CreateDataset. Dataset ID: " + id + " Name: " + datasetName);

            try
            {
                
                // The company database falls back to the common database when empty.
                // UseDataExchange is also true for SDI datasets, and the adapter id then marks
                // them as SDI. For example, useSDI true gives UseDataExchange true, the SDI sync
                // adapter and a null backup adapter. ScheduledBackups starts as an empty array.
                DataSource dataSource = new DataSource
                {
                    Identifier = id,
                    CcNotificationAddresses = ccEmailAddresses,
                    CompanyDatabase = string.IsNullOrEmpty(companyDatabase) ? commonDatabase : companyDatabase,
                    CommonDatabase = commonDatabase,
                    DataRefreshInterval = interval,
                    DataRefreshStart = startingTime,
                    Name = datasetName,
                    Path = sage50ServerPath,
                    ServerInstance = databaseInstance,
                    ServerUserName = databaseUser,
                    ServerUserPwd = databasePassword,
                    ToNotificationAddresses = toEmailAddresses,
                    UseCloudBackup = useCloudBackup,
                    UseDataExchange = (useDataExchange || useSDI),
                    ScheduledBackups = new PlatformTaskSchedule[0],
                    IncludeDashboardWorkbooks = useDashboard,
                    SDIDomain = FormatDomainString(sdiDomain),
                    DataSyncConnectivityAdapter = adapter,
                    CloudBackupConnectivityAdapter =  useSDI ? null :  adapter,
                    LicensingAttributes = licensingAttributes,
                    LicensingProduct = licenseProduct,
                    LicensingProvider = licenseProvider,
                    OwnerEmailAddress = ownerEmailAddress,
                    PersonalizedRefreshIntervals = personalizedIntervals,
                    IsRoleEnabled = userRolesEnabled
                };

                // Concat copies into a new array rather than growing the old one. The null branch
                // covers a config whose array has been set to null since loading.
                if (this._appConfig.DataSources == null)
                {
                    this._appConfig.DataSources = new DataSource[] { dataSource };
                }
                else
                {
                    this._appConfig.DataSources = this._appConfig.DataSources.Concat(new DataSource[] { dataSource }).ToArray();
                }
                // The config is persisted first, and scheduling then runs against the adapter that
                // owns it.
                _appAdapter.SaveConfig(_appConfig);

                ScheduleTasks(_appAdapter);
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "CreateDataset");
                throw;
            }

            TordeTixDebugWritter.WriteDebugLine("Saliendo CreateDataset. Dataset ID: " + id);

            return id;
        }

        /// <summary>
        /// Non-SDI overload. The full overload assigns every field, so the empty licensing, owner
        /// and interval values passed here overwrite whatever the dataset held before.
        /// </summary>
        public bool EditDataset(string id
                                , string datasetName
                                , bool useDataExchange
                                , bool useCloudBackup
                                , string sage50ServerPath
                                , string databaseInstance
                                , string databaseUser
                                , string databasePassword
                                , string companyDatabase
                                , string commonDatabase
                                , List<string> toEmailAddresses
                                , List<string> ccEmailAddresses
                                , DateTime startingTime
                                , TimeSpan interval
                                , bool userRolesEnabled
                                , bool useDashboard) {
            return EditDataset(  id
                                , datasetName
                                , useDataExchange
                                , useCloudBackup
                                , false
                                , sage50ServerPath
                                , databaseInstance
                                , databaseUser
                                , databasePassword
                                , companyDatabase
                                , commonDatabase
                                , toEmailAddresses
                                , ccEmailAddresses
                                , startingTime
                                , interval
                                , "" //licenseProvider
                                , "" //licenseProduct
                                , null //licensingAttributes
                                , "" //ownerEmailAddress
                                , null //personalizedIntervals
                                , userRolesEnabled
                                , useDashboard
                                , "");
        }
        /// <summary>
        /// Finds the first DataSource with the id and overwrites its fields in place, using the
        /// same derivations as CreateDataset. ScheduledBackups and CloudBackupTemporalFilenames
        /// keep their values. Returns true if a match was found. The config is saved and scheduling
        /// re-run even when nothing matched.
        /// </summary>
        public bool EditDataset(string id
                                , string datasetName
                                , bool useDataExchange
                                , bool useCloudBackup
                                , bool useSDI
                                , string sage50ServerPath
                                , string databaseInstance
                                , string databaseUser
                                , string databasePassword
                                , string companyDatabase
                                , string commonDatabase
                                , List<string> toEmailAddresses
                                , List<string> ccEmailAddresses
                                , DateTime startingTime
                                , TimeSpan interval
                                , string licenseProvider
                                , string licenseProduct
                                , Dictionary<string, string> licensingAttributes
                                , string ownerEmailAddress
                                , Dictionary<string, TimeSpan> personalizedIntervals
                                , bool userRolesEnabled
                                , bool useDashboard
                                , string sdiDomain)
        {
            if (useSDI && (useDataExchange || useCloudBackup))
            {
                string errMsg = "Se intentó editar un dataset del SDI y además de Overdrive clasico(Contacts / Capture / Backup)";
                TordeTixDebugWritter.WriteDebugLine("Excepcion en EditDataset. Error -> " + errMsg);
                throw new NotSupportedException(errMsg);
            }

            string adapter;

            if (useSDI)
            {
                adapter = _SDIConnAdapterId;
            }
            else
            {
                adapter = _OfficeConnAdapterId;
            }

            // Stays false unless the loop finds the id; this value is the method's only signal of
            // whether an edit took place.
            bool result = false;

            TordeTixDebugWritter.WriteDebugLine("Entrando a EditDataset. Dataset ID: " + id + " Name: " + datasetName);
            try
            {
                // The DataSource is changed in place inside _appConfig, so the new values stay in
                // memory even if SaveConfig then throws.
                foreach (DataSource source in this._appConfig.DataSources)
                {
                    if (source.Identifier == id)
                    {
                        source.CcNotificationAddresses = ccEmailAddresses;
                        source.CompanyDatabase = string.IsNullOrEmpty(companyDatabase) ? commonDatabase : companyDatabase;
                        source.CommonDatabase = commonDatabase;
                        source.DataRefreshInterval = interval;
                        source.DataRefreshStart = startingTime;
                        source.Name = datasetName;
                        source.Path = sage50ServerPath;
                        source.ServerInstance = databaseInstance;
                        source.ServerUserName = databaseUser;
                        source.ServerUserPwd = databasePassword;
                        source.ToNotificationAddresses = toEmailAddresses;
                        source.UseCloudBackup = useCloudBackup;
                        source.UseDataExchange = (useDataExchange || useSDI);
                        source.IncludeDashboardWorkbooks = useDashboard;
                        source.SDIDomain = FormatDomainString(sdiDomain);
                        source.DataSyncConnectivityAdapter = adapter;
                        source.CloudBackupConnectivityAdapter = useSDI ? null : adapter;
                        source.LicensingAttributes = licensingAttributes;
                        source.LicensingProduct = licenseProduct;
                        source.LicensingProvider = licenseProvider;
                        source.OwnerEmailAddress = ownerEmailAddress;
                        source.PersonalizedRefreshIntervals = personalizedIntervals; 
                        source.IsRoleEnabled = userRolesEnabled;

                        result = true;
                        break;

                    }
                }
                _appAdapter.SaveConfig(_appConfig);

                ScheduleTasks(_appAdapter);
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "EditDataset");
                throw;
            }

            TordeTixDebugWritter.WriteDebugLine("Saliendo EditDataset. Resultado: " + result);

            return result;
        }

        /// <summary>
        /// Lists the dataset's backups through the cloud backup adapter stored on it and keys each
        /// file list by BackupDate, which SortedDictionary orders from oldest to newest. Returns
        /// null for an unknown id or when listing fails, and an empty dictionary when there are no
        /// backups. Backup dates must be distinct, since Add throws on a repeated key.
        /// </summary>
        public SortedDictionary<DateTime, List<string>> GetUploadedBackups(string datasetId)
        {
            SortedDictionary<DateTime, List<string>> nuevoSortedDictionary = new SortedDictionary<DateTime, List<string>>();

            bool found = false;
            foreach (DataSource source in this._appConfig.DataSources)
            {
                if (source.Identifier == datasetId)
                {
                    found = true;

                    IList<BackupStatus> backupsList = null;
                    try
                    {
                        // The listing uses the adapter id saved on the dataset, not the Office
                        // constant used by the download and sync calls.
                        backupsList = Sage.Data.Exchange.Engine.EngineLauncher.ListBackup(_appAdapter.Id, source.CloudBackupConnectivityAdapter, source.Identifier);
                    }
                    catch (Exception ex)
                    {
                        this.ProcesarExcepcion(ex, "GetUploadedBackups");
                        return null;
                    }
                    foreach (Sage.Data.Exchange.Model.IBackupStatus backupInfo in backupsList)
                    {
                        nuevoSortedDictionary.Add(backupInfo.BackupDate, backupInfo.Files);
                    }
                    break;
                }
            }
            if (found)
            {
                return nuevoSortedDictionary;
            }
            return null;
        }

        /// <summary>
        /// Refuses to start while the status shows a run for the dataset, validates the file list,
        /// stores the paths on the DataSource and saves them, then runs the backup sync engine and
        /// returns its output. An unknown id or a bad list comes back as a message string. Only
        /// launch failures are rethrown.
        /// </summary>
        public string ForceCloudBackupSync(string datasetId, List<string> backupPaths)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando a ForceCloudBackupSync. Dataset ID: " + datasetId);
            if (this.IsActiveTaskRunningForDataset(datasetId))
            {
                TordeTixDebugWritter.WriteDebugLine("Detectada sincro activa para este Dataset ID: " + datasetId);
                return "Ya se está realizando un sincronización automática programada del Backup Online en Sage 50. Hasta que no finalice no se podrá realizar una sincronización manual.";
            }

            bool found = false;
            foreach (DataSource source in this._appConfig.DataSources)
            {
                if (source.Identifier == datasetId)
                {
                    if (backupPaths == null)
                    {
                        TordeTixDebugWritter.WriteDebugLine("La lista de archivos para subir al Cloud Backup no es válida: lista nula");
                        return "La lista de archivos para subir al Cloud Backup no es válida: lista nula";
                    }
                    if (backupPaths.Count == 0)
                    {
                        TordeTixDebugWritter.WriteDebugLine("La lista de archivos para subir al Cloud Backup no es válida: lista vacia");
                        return "La lista de archivos para subir al Cloud Backup no es válida: lista vacia";
                    }
                    // Every path must exist at the moment of the check; one missing file rejects
                    // the whole list.
                    if (!this.CheckValidFiles(backupPaths))
                    {
                        TordeTixDebugWritter.WriteDebugLine("La lista de archivos para subir al Cloud Backup no es válida: alguno de los ficheros provistos para subir no existe");
                        return "La lista de archivos para subir al Cloud Backup no es válida: alguno de los ficheros provistos para subir no existe";
                    }
                    // The paths are written to the config and saved before the engine run starts.
                    source.CloudBackupTemporalFilenames = backupPaths;
                    _appAdapter.SaveConfig(_appConfig);
                    
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                TordeTixDebugWritter.WriteDebugLine("Las rutas de Backup para el dataset " + datasetId + " especificado no se han podido actualizar.");
                return "Las rutas de Backup para el dataset " + datasetId + " especificado no se han podido actualizar.";
            }

            EngineLauncher el = null;
            try
            {

                // Launch(true) runs the backup sync for the dataset on the Office adapter.
                // SuppressShadowCopy is set only for this backup run.
                el = new EngineLauncher(EngineType.BackupSyncEngine, EngineOperation.Normal, _appAdapter.Id);
                el.Arguments.Dataset = datasetId;
                el.Arguments.ConnectivityAdapter = _OfficeConnAdapterId;
                el.SuppressShadowCopy = true;
                el.Launch(true);
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "ForceCloudBackupSync");
                throw;
            }

            // el cannot be null here, because a failure in the constructor or in the launch is
            // rethrown above.
            TordeTixDebugWritter.WriteDebugLine("Llamada a ForceCloudBackupSync, resultado: " + el.StandardOutput);


            return el.StandardOutput;
        }

        /// <summary>
        /// Stops at the first path that does not exist. An empty list returns true, which is why
        /// the caller rejects empty lists first.
        /// </summary>
        private bool CheckValidFiles(List<string> backupPaths)
        {
            foreach (string localFilePath in backupPaths)
            {
                if (!System.IO.File.Exists(localFilePath))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fetches the backup stored for that date through the Office adapter and returns whatever
        /// string GetBackup gives back. Failures are logged and rethrown.
        /// </summary>
        public string DownloadCloudBackup(string datasetId, DateTime backupDate)
        {
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Entrando a DownloadCloudBackup, ID: " + datasetId);

                string result = Sage.Data.Exchange.Engine.EngineLauncher.GetBackup(_appAdapter.Id
                                                                , _OfficeConnAdapterId
                                                                , datasetId
                                                                , backupDate);

                return result;
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "DownloadCloudBackup");
                throw;
            }
        }

        /// <summary>
        /// Uses the same running-task guard as the other manual syncs, then runs the data sync
        /// engine for the dataset on the Office adapter. Returns the engine's standard output, or
        /// "OK, complete." when it printed nothing.
        /// </summary>
        public string ForceDataSync(string datasetId)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando a Force Data Sync. Dataset ID: " + datasetId);

            if (this.IsActiveTaskRunningForDataset(datasetId))
            {
                TordeTixDebugWritter.WriteDebugLine("Detectada sincro activa para este Dataset ID: " + datasetId);
                return "Ya se está realizando un sincronización automática programada entre Sage Contacts/Capture y Sage 50. Hasta que no finalice no se podrá realizar una sincronización manual.";
            }

            EngineLauncher el = new EngineLauncher(EngineType.DataSyncEngine, EngineOperation.Normal, _appAdapter.Id);
            el.Arguments.Dataset = datasetId;
            el.Arguments.ConnectivityAdapter = _OfficeConnAdapterId;
            try
            {
                el.Launch(true);
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "ForceDataSync");
                throw;
            }

            TordeTixDebugWritter.WriteDebugLine("Llamada a Force Data Sync, resultado: " + el.StandardOutput);

            if (!string.IsNullOrEmpty(el.StandardOutput))
            {
                return el.StandardOutput;
            }

            return "OK, complete.";
        }


        /// <summary>
        /// Runs the status engine for the dataset and returns its output after the rewrite below.
        /// IsActiveTaskRunningForDataset parses this same text, so the rewrite also makes stale
        /// runs count as not running for the manual sync guards.
        /// </summary>
        public string CheckDataSyncStatus(string datasetId)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando a CheckDataSyncStatus. Dataset ID: " + datasetId);

            EngineLauncher el = new EngineLauncher(EngineType.ShowStatus, EngineOperation.Status, _appAdapter.Id);
            el.Arguments.Dataset = datasetId;
            el.Arguments.ConnectivityAdapter = _OfficeConnAdapterId;
            try
            {
                el.Launch(true);
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "ForceDataSync");
                throw;
            }

            string resultado = el.StandardOutput;
            //De forma un tanto chapuza, los resultados de sincro muestran el progreso actual a 0% cuando normalmente no hay suficientes datos
            //ni entradas procesadas como para querer leer ese campo. Existe un supuesto error en el que el programa no actualiza el progreso
            //de sincro final y se queda el valor a -1, por lo tanto en la aplicación Dashboard siempre veíamos que el progreso de la sincro
            //estaba a 0% y no se finalizaba el estado hasta que se reiniciaba manualmente. Con este Hack finaliza automáticamente la sincro
            //cuando detectamos que la sincro está al 0% y la última ejecución es de hace más de 4 horas.
            try
            {
                StringBuilder resultadoFixed = new StringBuilder();
                TordeTixDebugWritter.WriteDebugLine("Llamada a CheckDataSyncStatus, resultado: " + resultado);
                bool enTrozoDeInteres = false;
                // Lines are split on Environment.NewLine with blank lines dropped, so the returned
                // text has no empty lines, and AppendLine ends each kept line afresh.
                foreach (string trozo in resultado.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string limpio = trozo.Trim();
                    if (limpio.StartsWith("\"LastRun\""))
                    {
                        // Takes the fourth piece of a split on double quotes. A line "LastRun":
                        // "value", splits into an empty piece, LastRun, the colon part, value and
                        // a comma, so index 3 is the value. A null LastRun or an unparsable value
                        // throws into the catch, which returns the raw output.
                        DateTime lastRun = DateTime.Parse(limpio.Split(new char[] { '"' })[3]);
                        // 240 minutes is four hours. Only the replacement clears the flag, so it
                        // carries over to the first RangeCurrent line that follows.
                        if ((DateTime.Now - lastRun).TotalMinutes > 240)
                        {
                            enTrozoDeInteres = true;
                        }
                    }

                    if (enTrozoDeInteres && limpio.StartsWith("\"RangeCurrent\""))
                    {
                        enTrozoDeInteres = false;
                        // The replacement line has fixed indentation and the value 100, which
                        // IsActiveTaskRunningForDataset reads as not running.
                        resultadoFixed.AppendLine("        \"RangeCurrent\": 100,");
                    }
                    else
                    {
                        resultadoFixed.AppendLine(trozo);
                    }
                }

                TordeTixDebugWritter.WriteDebugLine("Llamada a CheckDataSyncStatus, resultado fixed: " + resultadoFixed.ToString());

                return resultadoFixed.ToString();
            }
            catch (Exception ex)
            {
                // Any failure while parsing falls back to the engine output exactly as it was
                // received.
                TordeTixDebugWritter.WriteDebugLine("Llamada a CheckDataSyncStatus, error al intentar procesar el resultado para ver entradas viejas. Devolviendo cadena original. Excepcion: " + ex.Message);
                return resultado;
            }
        }

        /// <summary>
        /// Works like ForceDataSync but uses the SDI adapter and passes the normalised domain as
        /// the only required tag. The refusal message shows the domain as given, before
        /// normalising.
        /// </summary>
        public string ForceSDISync(string datasetId, string sdiDomain)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando a Force SDI Sync. Dominio: " + sdiDomain + " Dataset ID: " + datasetId);

            if (this.IsActiveTaskRunningForDataset(datasetId))
            {
                TordeTixDebugWritter.WriteDebugLine("Detectada sincro activa para este Dataset ID: " + datasetId);
                return "Ya se está realizando un sincronización automática programada entre Sage " + sdiDomain + " y Sage 50. Hasta que no finalice no se podrá realizar una sincronización manual.";
            }

            EngineLauncher el = new EngineLauncher(EngineType.DataSyncEngine, EngineOperation.Normal, _appAdapter.Id);
            el.Arguments.Dataset = datasetId;
            el.Arguments.ConnectivityAdapter = _SDIConnAdapterId;
            el.Arguments.RequiredTags = new System.Collections.Generic.List<string>() { FormatDomainString(sdiDomain) };
            try
            {
                el.Launch(true);
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "ForceSDISync");
                throw;
            }

            TordeTixDebugWritter.WriteDebugLine("Llamada a Force SDI Sync, resultado: " + el.StandardOutput);

            if (!string.IsNullOrEmpty(el.StandardOutput))
            {
                return el.StandardOutput;
            }

            return "OK, complete.";
        }

        /// <summary>
        /// Launches the data sync engine with the Reset operation for the dataset on the Office
        /// adapter and returns its output unchanged. Unlike the forced syncs, it does not check for
        /// a running task first.
        /// </summary>
        public string ResetDataSync(string datasetId)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando a Reset Data Sync. Dataset ID: " + datasetId);

            EngineLauncher el = new EngineLauncher(EngineType.DataSyncEngine, EngineOperation.Reset, _appAdapter.Id);
            el.Arguments.Dataset = datasetId;
            el.Arguments.ConnectivityAdapter = _OfficeConnAdapterId;
            try
            {
                el.Launch(true);
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "ResetDataSync");
                throw;
            }

            TordeTixDebugWritter.WriteDebugLine("Llamada a Reset Data Sync, resultado: " + el.StandardOutput);

            return el.StandardOutput;
        }

        /// <summary>
        /// Returns a list of the current integrations in a specified dataset
        /// List of properties for every integration: 
        /// IntegrationId, Passcode, DeveloperName, ApplicationName, ApplicationDomain, DateConsented
        /// </summary>
        /// <param name="datasetId"></param>
        /// <returns></returns>
        public List<string[]> GetCurrentSDIIntegrations(string datasetId)
        {
            // The dataset object is built only to confirm that the id exists. The integrations are
            // then read from the engine by id and flattened into string arrays in the documented
            // field order.
            IDataset dataSetLocal = null;
            List<string[]> integrations = new List<string[]>();
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Entrando a GetCurrentSDIIntegrations, ID: " + datasetId);


                foreach (DataSource source in this._appConfig.DataSources)
                {
                    if (source.Identifier == datasetId)
                    {
                        dataSetLocal = TordeTixAppAdapter.GetDataset(source);
                        break;
                    }
                }
                if (dataSetLocal == null)
                {
                    throw new Exception("No se encontró el dataset especificado");
                }
                foreach (var localIntegration in Sage.Data.Exchange.Engine.EngineLauncher.GetIntegrations(_appAdapter.Id, _SDIConnAdapterId, datasetId))
                {
                    integrations.Add(GetSDIIntegrationData(localIntegration));
                }
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "GetCurrentSDIIntegrations");
                throw;
            }
            return integrations;
        }


        /// <summary>
        /// Two overloads share this body, one for each IIntegrationDetails type. Developer and
        /// Application entries are read by key and converted with ToString, and DateConsented is
        /// formatted with the current culture.
        /// </summary>
        private string[] GetSDIIntegrationData(Sage.Data.Exchange.Model.IIntegrationDetails integration)
        {
            return new string[]{ integration.IntegrationId
                    , integration.Passcode
                    , integration.Developer["name"].ToString()
                    , integration.Application["name"].ToString()
                    , integration.Application["domain"].ToString()
                    , integration.DateConsented.ToString() };
        }
        private string[] GetSDIIntegrationData(Sage.Core.Desktop.UI.Sdi.IIntegrationDetails integration)
        {
            return new string[]{ integration.IntegrationId
                    , integration.Passcode
                    , integration.Developer["name"].ToString()
                    , integration.Application["name"].ToString()
                    , integration.Application["domain"].ToString()
                    , integration.DateConsented.ToString() };
        }
        /// <summary>
        /// Returns a list of properties for a new integration which was created
        /// List of properties: IntegrationId, Passcode, DeveloperName, ApplicationName, ApplicationDomain, DateConsented
        /// or null if the user does not create an integration
        /// </summary>
        /// <returns></returns>
        public string[] AddNewSDIIntegration(string datasetId)
        {
            // Shows a modal passcode form for the dataset. If it closes with OK or Yes, the new
            // integration is returned in the same six-field layout as GetCurrentSDIIntegrations;
            // any other result, such as Cancel, gives null.
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Entrando a AddNewSDIIntegration, ID: " + datasetId);

                // ShowDialog blocks until the user closes the form, so this needs a thread that
                // can show a Windows Forms dialog. The using block disposes the form after its
                // details are read.
                using (var passcodeEntry = new PasscodeEntryForm("Sage.Data.Exchange.TordeTixAppAdapter", _SDIConnAdapterId, datasetId, new OverDriveDataProvider()))
                {
                    var dialogResult = passcodeEntry.ShowDialog();
                    TordeTixDebugWritter.WriteDebugLine("Resultado de AddNewSDIIntegration. DialogResult -> " + dialogResult.ToString());

                    if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes)
                    {
                        return GetSDIIntegrationData(passcodeEntry.IntegrationDetails);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "AddNewSDIIntegration");
                throw;
            }

        }

        /// <summary>
        /// Revokes the consent identified by the passcode for the dataset through the SDI adapter.
        /// Errors are logged and rethrown.
        /// </summary>
        public void RevokeSDIIntegration(string datasetId, string passcode)
        {
            try
            {
                TordeTixDebugWritter.WriteDebugLine("Entrando a RevokeSDIIntegration, ID: " + datasetId);

                Sage.Data.Exchange.Engine.EngineLauncher.RevokeConsent("Sage.Data.Exchange.TordeTixAppAdapter", _SDIConnAdapterId, datasetId, passcode);
            }
            catch (Exception ex)
            {
                this.ProcesarExcepcion(ex, "RevokeSDIIntegration");
                throw;
            }

        }

        /// <summary>
        /// Passes straight through to the debug writer's reset.
        /// </summary>
        public void ResetLoggerStatus()
        {
            TordeTixDebugWritter.ResetLogStatus();
        }

        // Descarga un archivo desde la API de Graph para transacciones tipo Capture
        // Devuelve la ruta local al fichero.
        public string DownloadArtefactImage(string transactionPayload, string datasetId, int transactionID, string linkCode)
        {
            // The payload is parsed before the try, so malformed JSON throws here and reaches the
            // caller. The value returned is only the file name part of the local path, or an empty
            // string when anything inside the try fails.
            TordeTixDebugWritter.WriteDebugLine("Entrando a DownloadArtefactImage. Valor transactionPayload: " + transactionPayload);
            Newtonsoft.Json.Linq.JObject data = GetVerbData(transactionPayload);

            TordeTixDataset dataSetLocal = null;
            string localPath = "";
            // When no DataSource matches, or GetDataset returns a different type, dataSetLocal
            // stays null. Its first use inside the try then throws, and the method returns an
            // empty string.
            foreach (DataSource source in this._appConfig.DataSources)
            {
                if (source.Identifier == datasetId)
                {
                    dataSetLocal = TordeTixAppAdapter.GetDataset(source) as TordeTixDataset;
                    break;
                }
            }

            // Hay que forzar la cultura es-ES para la conversión de fecha posterior
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            // Both cultures are captured before the try, so the finally block can restore them on
            // this thread whatever happens.
            CultureInfo currentUICulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The payload must contain linkType, type, created and reference. A missing key
                // makes the value read throw, which ends in the catch and an empty result.
                TordeTixDebugWritter.WriteDebugLine("DownloadArtefactImage. Creando artefactSpecification: " + data["linkType"].Value<string>() + " " + linkCode + " " + data["type"].Value<string>() + " " + data["created"].Value<DateTime>().ToString() + " " + data["reference"].Value<string>() + " jpg");
                // The specification fixes the extension to jpg. Its generated file name is
                // prefixed with the transaction id; for example, transaction 42 gives "42_"
                // followed by that name.
                ArtefactResourceSpecification artefactSpecification = new ArtefactResourceSpecification(data["linkType"].Value<string>(), linkCode, data["type"].Value<string>(), data["created"].Value<DateTime>(), data["reference"].Value<string>(), "jpg");

                // GetS50cServerPath maps the dataset's S50AppPath to a server folder, and the file
                // goes into comunes/capture beneath it. When that lookup returns an empty string,
                // Combine yields a path relative to the working directory.
                localPath = System.IO.Path.Combine(GetS50cServerPath(dataSetLocal.S50AppPath), "comunes", "capture", transactionID.ToString() + "_" + artefactSpecification.GenerateFileName());
                TordeTixDebugWritter.WriteDebugLine("DownloadArtefactImage. localPath: " + localPath);

                var resourceServiceDownload = _OfficeConnAdapter.GetService<IFileResourceServiceWithDownload>();
                var resourceServicePathURL = _OfficeConnAdapter.GetService<IFileResourceService>();

                // The switch happens after the created date has been read from the JSON, so it
                // only affects the two service calls that follow, and finally undoes it.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");

                TordeTixDebugWritter.WriteDebugLine("DownloadArtefactImage. Intentando sacar la ruta primero. Servicio " + resourceServicePathURL.ToString());
                // Builds the artefact URL only for the log. Blocking on Result rethrows a failure
                // as an AggregateException.
                var string2 = Task.Run(() => resourceServicePathURL.BuildArtefactUrlAsync(dataSetLocal, artefactSpecification)).Result;
                TordeTixDebugWritter.WriteDebugLine("DownloadArtefactImage. Ruta remota: " + (string2 == null ? " NULL " : string2));

                // The capture folder is created on demand, and CreateDirectory also creates any
                // missing parent folders.
                if (!Directory.Exists(System.IO.Path.GetDirectoryName(localPath)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(localPath));
                }
                TordeTixDebugWritter.WriteDebugLine("DownloadArtefactImage. Llamando a DownloadArtefactAsync ");
                // The download writes directly to localPath, and Wait blocks this thread until it
                // has finished.
                Task.Run(() => resourceServiceDownload.DownloadArtefactAsync(dataSetLocal, artefactSpecification, localPath)).Wait();
            }
            catch (Exception ex)
            {
                TordeTixDebugWritter.WriteDebugLine("Error descargando la URL de una imagen de la siguiente transacción de Capture: " + transactionPayload);
                this.ProcesarExcepcion(ex, "DownloadArtefactImage");
                return "";
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
                Thread.CurrentThread.CurrentUICulture = currentUICulture;
            }

            TordeTixDebugWritter.WriteDebugLine("Llamada completa a DownloadArtefactImage, resultado: " + localPath);

            // Path.Combine always produced a non-empty path once the try completed, so this
            // returns just the name, for example 42_ plus the generated name.
            if (!string.IsNullOrEmpty(localPath))
            {
                return System.IO.Path.GetFileName(localPath);
            }
            return "";
        }

        /// <summary>
        /// Only logs: it writes the message and stack, then the first engine error item when the
        /// exception or its inner exception is an EngineLauncherException, or otherwise the inner
        /// exception. It does not rethrow ex, so each caller decides whether to rethrow or return a
        /// fallback.
        /// </summary>
        private void ProcesarExcepcion(Exception ex, string nombreCaller)
        {
            TordeTixDebugWritter.WriteDebugLine("Excepcion en " + nombreCaller + ". Error -> " + ex.Message + Environment.NewLine + "            Pila-> " + Environment.NewLine + ex.StackTrace);

            //Procesa la excepcion para obtener el último mensaje (posiblemente informado por el EngineLauncher y sus reintentos)
            if (ex is Sage.Data.Exchange.Engine.EngineLauncherException)
            {
                Sage.Data.Exchange.Engine.EngineLauncherException engExc = ex as Sage.Data.Exchange.Engine.EngineLauncherException;
                TordeTixDebugWritter.WriteDebugLine("Detalle Engine Error: " + engExc.EngineError.Items[0].Message + Environment.NewLine + "            Pila-> " + Environment.NewLine + engExc.EngineError.Items[0].StackTrace);
            }

            if (ex.InnerException != null)
            {
                if (ex.InnerException is Sage.Data.Exchange.Engine.EngineLauncherException)
                {
                    Sage.Data.Exchange.Engine.EngineLauncherException engExc = ex.InnerException as Sage.Data.Exchange.Engine.EngineLauncherException;
                    TordeTixDebugWritter.WriteDebugLine("Detalle Engine Error Inner: " + engExc.EngineError.Items[0].Message + Environment.NewLine + "            Pila-> " + Environment.NewLine + engExc.EngineError.Items[0].StackTrace);
                    // Returning here skips the generic inner-exception line, so an engine inner
                    // error is logged once, in its detailed form.
                    return;
                }
                TordeTixDebugWritter.WriteDebugLine("Detalle Inner Exception: " + ex.InnerException.Message + Environment.NewLine + "            Pila-> " + Environment.NewLine + ex.InnerException.StackTrace);
            }

        }

        /// <summary>
        /// Flattens a DataSource into a Hashtable with fixed string keys. The SyncStatus,
        /// SyncLastRun and SyncLastSuccess keys are present only when GetSyncStatus found at least
        /// one sync task for the dataset.
        /// </summary>
        private System.Collections.Hashtable GetSingleDatasetData(DataSource dataSource)
        {
            System.Collections.Hashtable resultado = new System.Collections.Hashtable(16);
            resultado.Add("Identifier", dataSource.Identifier);
            // The mode flags come from the stored adapter id, compared after upper-casing. A
            // dataset on the SDI id gives UseDataExchange false and UseSDI true. A dataset on the
            // Office id, which contains EXCEL, gives the reverse. A dataset with no sync adapter
            // id gives false for both.
            resultado.Add("UseDataExchange", dataSource.UseDataExchange && !string.IsNullOrEmpty(dataSource.DataSyncConnectivityAdapter) && dataSource.DataSyncConnectivityAdapter.ToUpper().Contains("EXCEL"));
            resultado.Add("UseCloudBackup", dataSource.UseCloudBackup);
            resultado.Add("UseSDI", dataSource.UseDataExchange && !string.IsNullOrEmpty(dataSource.DataSyncConnectivityAdapter) && dataSource.DataSyncConnectivityAdapter.ToUpper().Contains("SDI"));
            resultado.Add("SDIDomain", dataSource.SDIDomain);
            resultado.Add("UseDashboard", dataSource.IncludeDashboardWorkbooks);
            resultado.Add("ToNotificationAddresses", dataSource.ToNotificationAddresses);
            resultado.Add("CcNotificationAddresses", dataSource.CcNotificationAddresses);
            resultado.Add("CompanyDatabase", dataSource.CompanyDatabase);
            resultado.Add("CommonDatabase", dataSource.CommonDatabase);
            resultado.Add("DataRefreshInterval", dataSource.DataRefreshInterval);
            resultado.Add("DataRefreshStart", dataSource.DataRefreshStart);
            resultado.Add("Name", dataSource.Name);
            resultado.Add("Path", dataSource.Path);
            resultado.Add("ServerInstance", dataSource.ServerInstance);
            resultado.Add("ServerUserName", dataSource.ServerUserName);
            resultado.Add("ServerUserPwd", dataSource.ServerUserPwd);
            string[] syncStatus = GetSyncStatus(dataSource);
            if (syncStatus != null)
            {
                resultado.Add("SyncStatus", syncStatus[0]);
                resultado.Add("SyncLastRun", syncStatus[1]);
                resultado.Add("SyncLastSuccess", syncStatus[2]);
            }
            resultado.Add("LicenseProvider", dataSource.LicensingProvider);
            resultado.Add("LicenseProduct", dataSource.LicensingProduct);
            // Licensing attributes are joined into one string such as "a=1, b=2"; null gives an
            // empty string.
            resultado.Add("LicensingAttributes", FormatAttributes(dataSource.LicensingAttributes));
            resultado.Add("OwnerEmailAddress", dataSource.OwnerEmailAddress);
            resultado.Add("PersonalizedIntervals", dataSource.PersonalizedRefreshIntervals);
            return resultado;
        }

        /// <summary>
        /// Lists every scheduled task of this app adapter whose name starts with the dataset's data
        /// sync job name. For each task it builds a string dictionary with the id, status, last
        /// run, last result and tag. GetSyncStatus reduces the same tasks to a single one; this
        /// reports all of them.
        /// </summary>
        private List<Dictionary<string,string>> GetSingleDatasetSyncData(DataSource dataSource)
        {
            List<Dictionary<string, string>> resultado = new List<Dictionary<string, string>>();
            var platformService = _appAdapter.GetService<IPersistentTaskScheduler>();

            // Matching is by name prefix, so several tasks can belong to one dataset. The job name
            // is recomputed for each task inside the predicate.
            var tasks = platformService.Get(_appAdapter.Id)
                .Where(t => t.Name.StartsWith(StandardJobNames.GetDataSyncJobName(dataSource.Identifier)))
                .ToList();

            // No matching task gives an empty list rather than null, which is how
            // GetDatasetSyncStatus reports a known dataset with no tasks.
            if (tasks == null || tasks.Count == 0)
            {
                return resultado;
            }

            foreach (var platformTask in tasks)
            {
                var state = platformService.GetState(platformTask);

                var thisSyncResult = new Dictionary<string, string>();
                // The dictionary is added to the result first and filled afterwards, so the list
                // order follows the task order returned by the scheduler.
                resultado.Add(thisSyncResult);

                //Obtiene el estado actual
                string status = string.Empty;
                // Obtiene última ejecución
                DateTime? lastRun = null;
                // Obtiene el último éxito de ejecución, suponiendo que el historio está ordenado cronológicamente
                string lastSuccess = string.Empty;
                string tag = string.Empty;

                // A locked task mutex means running, and takes precedence over the enabled flag.
                // The current phase is appended when state has one. The status texts come from
                // Resources.
                if (PersistentTaskMutex.IsLocked(platformTask.Id))
                {
                    status = $"{Resources.TaskRunning} - {state?.CurrentPhase ?? string.Empty}";
                }
                else if (platformTask.Status == PersistentScheduledTaskStatus.Enabled)
                {
                    status = Resources.TaskEnabled;
                }
                else
                {
                    status = Resources.TaskDisabled;
                }

                if (state != null)
                {
                    lastRun = state.LastRun;
                    // LastRunSucceeded has three values: null gives an empty string, and true and
                    // false give the Succeeded and Failed resource texts.
                    lastSuccess = state.LastRunSucceeded == null ?
                        string.Empty :
                        state.LastRunSucceeded.Value ? Resources.Succeeded : Resources.Failed;
                }

                thisSyncResult.Add("Identifier", dataSource.Identifier);
                thisSyncResult.Add("TaskID", platformTask.Id.ToString());
                thisSyncResult.Add("SyncStatus", status);
                // "g" is the current culture's general short date and short time pattern; a task
                // that has never run gives an empty string.
                thisSyncResult.Add("SyncLastRun", lastRun == null ? string.Empty : lastRun.Value.ToString("g"));
                thisSyncResult.Add("SyncLastSuccess", lastSuccess);
                // The first AdditionalProperties entry with the "tag" key supplies
                // PersonalizedTag; without one it stays empty.
                foreach (var item in platformTask.AdditionalProperties)
                {
                    if (item.Key == OptionalTagKey)
                    {
                        tag = item.Value.ToString();
                        break;
                    }
                }
                thisSyncResult.Add("PersonalizedTag", tag);
            }

            return resultado;
        }


        private string FormatAttributes(Dictionary<string, string> licensingAttributes)
        {
            if (licensingAttributes == null)
            {
                return string.Empty;
            }
            return string.Join(", ", licensingAttributes.Select((KeyValuePair<string, string> pair) => { return string.Format("{0}={1}", pair.Key, pair.Value); }));
        }

        /// <summary>
        /// Normalises the SDI domain. Blank, or ECOMMERCE in any case, becomes "sdi"; PRESALES in
        /// any case becomes "sdiPresales"; anything else is kept exactly as given. For example,
        /// "presales" gives "sdiPresales" and "other" stays "other".
        /// </summary>
        private string FormatDomainString(string sdiDomain)
        {
            if (string.IsNullOrWhiteSpace(sdiDomain))
            {
                sdiDomain = "sdi";
            }
            else
            {
                switch (sdiDomain.ToUpper())
                {
                    case "ECOMMERCE":
                        sdiDomain = "sdi";
                        break;
                    case "PRESALES":
                        sdiDomain = "sdiPresales";
                        break;
                }
            }

            return sdiDomain;
        }

        /// <summary>
        /// Reduces the dataset's sync tasks to one triple of status, last run and last result,
        /// taken from the task with the latest LastRun. Returns null when no task matches, which
        /// makes GetSingleDatasetData leave out the sync keys.
        /// </summary>
        private string[] GetSyncStatus(DataSource dataSource)
        {
            var platformService = _appAdapter.GetService<IPersistentTaskScheduler>();

            var tasks = platformService.Get(_appAdapter.Id)
                .Where(t => t.Name.StartsWith(StandardJobNames.GetDataSyncJobName(dataSource.Identifier)))
                .ToList();

            string status = string.Empty;
            DateTime? lastRun = null;
            string lastSuccess = string.Empty;

            if (tasks == null || tasks.Count == 0)
            {
                return null;
            }

            foreach (var platformTask in tasks)
            {
                var state = platformService.GetState(platformTask);

                // The guard applies only once lastRun is set; until then each task overwrites the
                // result. After that, tasks with no state or no LastRun are skipped, and so are
                // ties, so the first of equal runs wins. For example, an earlier run, then a task
                // with no state, then a later run leaves the later run's values.
                if (lastRun != null)
                {
                    if (state == null)
                    {
                        continue;
                    }
                    if (state.LastRun == null)
                    {
                        continue;
                    }
                    if (state.LastRun <= lastRun)
                    {
                        continue;
                    }
                }

                if (PersistentTaskMutex.IsLocked(platformTask.Id))
                {
                    status = $"{Resources.TaskRunning} - {state?.CurrentPhase ?? string.Empty}";
                }
                else if (platformTask.Status == PersistentScheduledTaskStatus.Enabled)
                {
                    status = Resources.TaskEnabled;
                }
                else
                {
                    status = Resources.TaskDisabled;
                }

                if (state != null)
                {
                    lastRun = state.LastRun;
                    lastSuccess = state.LastRunSucceeded == null ?
                        string.Empty :
                        state.LastRunSucceeded.Value ? Resources.Succeeded : Resources.Failed;
                }
            }

            // A status with no last run gives an empty second field; the run time uses the same
            // "g" format as the per-task report.
            string[] result = { status, lastRun == null ? string.Empty : lastRun.Value.ToString("g"), lastSuccess };
            return result;
        }

        /// <summary>
        /// Runs one scheduling pass over the adapter's scheduled task provider with the shared
        /// engine, and disposes the SchedulingEngine after each call. Create, edit and delete call
        /// it right after saving the config.
        /// </summary>
        private void ScheduleTasks(Model.IAdapter adapter)
        {
            using (var scheduler = new SchedulingEngine(_engine))
            {
                scheduler.ProcessScheduledTasksForProvider(adapter as IPersistentScheduledTaskProvider, adapter.Id);

            }
        }

        /// <summary>
        /// Finds the server folder for a client install. If CONFIG.INI exists, it returns the line
        /// right after the first line that is exactly [SERVIDOR]; lines "[SERVIDOR]" then "X" give
        /// "X". Otherwise, if CFGCLISRV.XML exists, the client path itself is returned. In every
        /// other case, including a CONFIG.INI without that line, it returns an empty string.
        /// </summary>
        protected string GetS50cServerPath(string clientPath)
        {
            string configPath = System.IO.Path.Combine(clientPath, "CONFIG.INI");
            if (File.Exists(configPath)){
                string[] lines = File.ReadAllLines(configPath);
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i] == "[SERVIDOR]")
                    {
                        return lines[i + 1];
                    }
                }
            }else if(File.Exists(System.IO.Path.Combine(clientPath, "CFGCLISRV.XML")))
            {
                return clientPath;
            }

            return "";
        }

        /// <summary>
        /// Decides from the status text alone, and each call starts the status engine once. Inside
        /// the block whose "Dataset": line contains the id, compared without case, the first
        /// "RangeCurrent": line decides. No such block means not running, and because stale values
        /// are rewritten to 100, a run older than four hours counts as idle.
        /// </summary>
        protected bool IsActiveTaskRunningForDataset(string datasetId)
        {
            string datasyncStatus = CheckDataSyncStatus(datasetId);

            bool inRelevantBlock = false;
            foreach(var line in datasyncStatus.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Trim().StartsWith("\"Dataset\":"))
                {
                    if (line.ToUpper().Contains(datasetId.ToUpper()))
                    {
                        inRelevantBlock = true;
                    }
                    else
                    {
                        inRelevantBlock = false;
                    }
                }
                if (inRelevantBlock && line.Trim().StartsWith("\"RangeCurrent\":"))
                {
                    // Matching is on the literal line ending, so the value must be followed by a
                    // comma. For example, "RangeCurrent": 100, and "RangeCurrent": null, mean
                    // idle, while "RangeCurrent": 0, means running.
                    if (line.Trim().EndsWith("100,") || line.Trim().EndsWith("null,"))
                    {
                        return false;//no está ejecutándose
                    }
                    return true; //está ejecutándose
                }
            }

            return false;
        }

        /// <summary>
        /// Parses a payload string into a JObject whose extensionProperties value, when present,
        /// becomes a string. Invalid JSON makes DeserializeObject throw.
        /// </summary>
        protected static JObject GetVerbData(string jsonObject)
        {
            // The deserialize and stringify is due to the inherent complexity of loading the
            // extension properties which are returned by the service as an JToken.
            return StringifyObjectProperties(JsonConvert.DeserializeObject<JObject>(jsonObject), ObjectPropertiesToSerialize);
        }

        /// <summary>
        /// Round-trips the object through JsonCommon.UnflattenJson, always using the class's
        /// ObjectPropertiesToSerialize list. It then replaces each listed property that exists with
        /// its ToString text, so an object value becomes its JSON text. The parameter list controls
        /// only that second step.
        /// </summary>
        protected static JObject StringifyObjectProperties(JObject data, IEnumerable<string> objectPropertiesToSerialize)
        {
            data = JObject.Parse(JsonCommon.UnflattenJson(data.ToString(), ObjectPropertiesToSerialize));

            foreach (var property in objectPropertiesToSerialize)
            {
                var value = data[property];
                if (value != null)
                {
                    // Assigning a string replaces the token with a string value, so readers get
                    // the property as text. A property that is missing is left absent rather than
                    // added.
                    data[property] = value.ToString();
                }
            }
            return data;
        }
        #endregion

    }
}
