/*
 * Drives an external configuration class, loaded by reflection from an adapter assembly on disk
 * and called through dynamic dispatch, to log in and out, create, edit, reset and delete datasets,
 * check sync status, and upload or download cloud backups. Each wrapper brackets its call with
 * BeforeCallMethod and AfterCallMethod, which hook assembly resolution and switch the process
 * current directory. On failure the wrapper logs through DB.Registrar_Error and returns a default
 * value. The higher-level methods read group or company GUIDs from SQL tables and choose between
 * creating or editing by whether GetDataSetData returns null. The constructor loads database
 * credentials from cfgclisrv.xml into fields that every create or edit reuses, while sync state
 * and debug logging are static and shared across instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Configuration;
using System.IO;
using System.Reflection;
using brinoria.db;
using brinoria.functions;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.ComponentModel;
using brinoria.@global;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;
using System.Xml;
using System.Security.AccessControl;

namespace brinoria.functions
{
    /// <summary>
    /// Per-instance state holds the adapter paths and the credentials of one company group; the
    /// sync-check worker, its result and the debug log switch are static, so every instance in the
    /// process shares them.
    /// </summary>
    public class Overdrive
    {
        private bool _bMostrarMensajes = false;

        public bool _MostrarMensajes
        {
            get { return _bMostrarMensajes; }
            set { _bMostrarMensajes = value; }
        }

        /// <summary>
        /// Group code given to the constructor; CreateEditDatasetContacts puts it into the dataset
        /// names it builds.
        /// </summary>
        public string _GrupoEmpresa { get => _cGrupoEmpresa; set => _cGrupoEmpresa = value; }
        protected string _cGrupoEmpresa = string.Empty;

        /// <summary>
        /// Searched first by CurrentDomain_AssemblyResolve, and made the process current directory
        /// for the length of each wrapped call; the constructor replaces the initializer value
        /// according to OS bitness.
        /// </summary>
        public string _OverDriveReferencesPath {

            get { return _cOverDriveReferencesPath; }
            set { _cOverDriveReferencesPath = value; }
        }
        private string _cOverDriveReferencesPath = @"C:\Program Files (x86)\Common Files\Sage Data Exchange\";
        /// <summary>
        /// Full path of the assembly that BeforeCallMethod loads on every call to get the
        /// configuration type named by _cConfigurationClassName.
        /// </summary>
        public string _AppAdapterConfigLibraryPath {
            get { return _cAppAdapterConfigLibraryPath; }
            set { _cAppAdapterConfigLibraryPath = value; }
        }
        private string _cAppAdapterConfigLibraryPath = @"C:\Program Files (x86)\Common Files\Sage Data Exchange\AppAdapters\TordeTix\Sage.Data.Exchange.TordeTix.Configuration.dll";

        public string _OverDriveReferencesPathAdapter
        {

            get { return _cOverDriveReferencesPathAdapter; }
            set { _cOverDriveReferencesPathAdapter = value; }
        }
        private string _cOverDriveReferencesPathAdapter = @"C:\Program Files (x86)\Common Files\Sage Data Exchange\ConnectivityAdapters\GraphExcelAPI\";

        /// <summary>
        /// Third folder searched by the resolver, and also the folder where the logging marker file
        /// is created, checked and removed.
        /// </summary>
        public string _OverDriveReferencesPathAdapterSage50
        {

            get { return _cOverDriveReferencesPathAdapterSage50; }
            set { _cOverDriveReferencesPathAdapterSage50 = value; }
        }
        private string _cOverDriveReferencesPathAdapterSage50 = @"C:\Program Files (x86)\Common Files\Sage Data Exchange\AppAdapters\TordeTix\";

        public string _OverDriveReferencesPathAdapterSDI
        {

            get { return _cOverDriveReferencesPathAdapterSDI; }
            set { _cOverDriveReferencesPathAdapterSDI = value; }
        }
        private string _cOverDriveReferencesPathAdapterSDI = @"C:\Program Files (x86)\Common Files\Sage Data Exchange\ConnectivityAdapters\Sdi\";

        public string _ConfigurationClassName
        {

            get { return _cConfigurationClassName; }
            set { _cConfigurationClassName = value; }
        }
        /// <summary>
        /// Type.GetType on the loaded assembly returns null when this name is not found, and
        /// Activator.CreateInstance then throws ArgumentNullException, which the calling wrapper
        /// catches and logs.
        /// </summary>
        private string _cConfigurationClassName = "Sage.Data.Exchange.TordeTix.Configuration.ConfigurationClass";

        // PARA GUARDAR EL LOGUIN & PASSWORD ECF
        protected string _cUser = string.Empty;
        /// <summary>
        /// _cUser, _cPass and _cServidor stay empty unless _Obtener_Conexion_CfgCliSrv finds a
        /// matching node; they are passed as the database user, password and instance to every
        /// dataset this class creates or edits.
        /// </summary>
        protected string _cPass = string.Empty;
        protected string _cServidor = string.Empty;
        /// <summary>
        /// Name of the common database, "COMU" followed by the group code; the create, edit and
        /// delete methods act only when DB._SQLExisteBBDD reports this database exists.
        /// </summary>
        protected string _cComunes = string.Empty;
        /// <summary>
        /// Read from the optional autwin element of the matching cfgclisrv node.
        /// </summary>
        protected bool _bAutwin = false;

        private bool _bModoAutomatico = false;

        /// <summary>
        /// Cached sync status shared by every instance; it starts at _SinInicializar and only the
        /// worker's completion handler sets it to _SincroActiva or _SincroInactiva.
        /// </summary>
        private static EstadoSincronizacionOverdrive _bHaySincroActiva = EstadoSincronizacionOverdrive._SinInicializar;
        /// <summary>
        /// Created lazily on the first CheckActiveDataSyncs call and then reused, so at most one
        /// status query runs at a time process-wide.
        /// </summary>
        private static BackgroundWorker _backgroundWorkerCheckSync = null;
        private enum EstadoSincronizacionOverdrive
        {
            _SinInicializar,
            _Consultando,
            _SincroActiva,
            _SincroInactiva
        }

        /// <summary>
        /// Marker file checked and managed by _IsOverdriveLoggingActive, _EnableOverdriveLogging
        /// and _DisableOverdriveLogging in the _OverDriveReferencesPathAdapterSage50 folder.
        /// </summary>
        private string _OverdriveLoggingFileName = "SageOverdriveES.log";


        /// <summary>
        /// Paths are fixed first, then credentials are loaded only when a group code is given; with
        /// an empty or whitespace code _cComunes stays empty and no XML is read.
        /// </summary>
        public Overdrive(string tcGrupo = "", bool tbModoAutomatico = false)
        {
            // On a 64-bit OS the adapter lives under Program Files (x86); otherwise under Program
            // Files. Two of the five paths go through their property setters, which write the same
            // backing fields.
            if (System.Environment.Is64BitOperatingSystem) {
                _cOverDriveReferencesPath = @"C:\Program Files (x86)\Common Files\Sage Data Exchange\";
                _cAppAdapterConfigLibraryPath = @"C:\Program Files (x86)\Common Files\Sage Data Exchange\AppAdapters\TordeTix\Sage.Data.Exchange.TordeTix.Configuration.dll";
                _cOverDriveReferencesPathAdapter = @"C:\Program Files (x86)\Common Files\Sage Data Exchange\ConnectivityAdapters\GraphExcelAPI\";
                _OverDriveReferencesPathAdapterSage50 = @"C:\Program Files (x86)\Common Files\Sage Data Exchange\AppAdapters\TordeTix\";
                _OverDriveReferencesPathAdapterSDI = @"C:\Program Files (x86)\Common Files\Sage Data Exchange\ConnectivityAdapters\Sdi\";
            }
            else {
                _cOverDriveReferencesPath = @"C:\Program Files\Common Files\Sage Data Exchange\";
                _cAppAdapterConfigLibraryPath = @"C:\Program Files\Common Files\Sage Data Exchange\AppAdapters\TordeTix\Sage.Data.Exchange.TordeTix.Configuration.dll";
                _cOverDriveReferencesPathAdapter = @"C:\Program Files\Common Files\Sage Data Exchange\ConnectivityAdapters\GraphExcelAPI\";
                _OverDriveReferencesPathAdapterSage50 = @"C:\Program Files\Common Files\Sage Data Exchange\AppAdapters\TordeTix\";
                _OverDriveReferencesPathAdapterSDI = @"C:\Program Files\Common Files\Sage Data Exchange\ConnectivityAdapters\Sdi\";
            }

            if (!string.IsNullOrWhiteSpace(tcGrupo))
            {
                // Example: tcGrupo "0001" gives _cComunes "COMU0001", which is then matched
                // against the comunes element in cfgclisrv.xml.
                _cComunes = "COMU" + tcGrupo;
                // Not wrapped in try, so an unreadable XML file or a missing element makes the
                // constructor itself throw.
                _Obtener_Conexion_CfgCliSrv(_cComunes);
            }

            _bModoAutomatico = tbModoAutomatico;
            _cGrupoEmpresa = tcGrupo;
        }

        /// <summary>
        /// Looks up a missing assembly by simple name, in this order: the main Data Exchange
        /// folder, the GraphExcelAPI adapter, the TordeTix adapter, then the Sdi adapter. The
        /// first file found wins. Returning null lets the runtime fail the load as usual.
        /// </summary>
        protected Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string assemblyPath = Path.Combine(_OverDriveReferencesPath, new AssemblyName(args.Name).Name + ".dll");
            if (!File.Exists(assemblyPath))
            {
                assemblyPath = Path.Combine(_OverDriveReferencesPathAdapter, new AssemblyName(args.Name).Name + ".dll");
                if (!File.Exists(assemblyPath))
                {
                    assemblyPath = Path.Combine(_OverDriveReferencesPathAdapterSage50, new AssemblyName(args.Name).Name + ".dll");
                    if (!File.Exists(assemblyPath))
                    {
                        assemblyPath = Path.Combine(_OverDriveReferencesPathAdapterSDI, new AssemblyName(args.Name).Name + ".dll");
                        if (!File.Exists(assemblyPath))
                        {                            
                            return null;
                        }
                    }                                        
                }
            }
            return Assembly.LoadFrom(assemblyPath);
        }

        /// <summary>
        /// Must always be paired with AfterCallMethod in a finally block, because it adds a
        /// process-wide resolve handler and changes the process-wide current directory. A new
        /// instance of the configuration class is created on every call, so no state on it carries
        /// between wrappers.
        /// </summary>
        protected void BeforeCallMethod(out dynamic instance, out string curDir)
        {
            // The handler lets dependencies of the configuration assembly load from the adapter
            // folders, which are not in the application's probing path.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            // Written to the caller's variable before the assembly load, so if loading throws, the
            // caller's finally still restores the original directory.
            curDir = Environment.CurrentDirectory;
            // Relative paths used during the call resolve against the main adapter folder, not the
            // application's own folder.
            Environment.CurrentDirectory = _OverDriveReferencesPath;
            Type type = Assembly.LoadFile(_AppAdapterConfigLibraryPath).GetType(_cConfigurationClassName);
            // Passing null selects the parameterless constructor.
            instance = Activator.CreateInstance(type, null);
        }

        protected void AfterCallMethod(string curDir)
        {
            // A new delegate for the same method and target compares equal to the one added, so
            // this removes the handler that BeforeCallMethod registered.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            Environment.CurrentDirectory = curDir;
        }

        /// <summary>
        /// Template followed by every wrapper below: take the current directory, set up the
        /// instance, make one dynamic call, log any exception, restore in finally. Returns false
        /// when the call throws.
        /// </summary>
        public bool LoginOverdrive()
        {
            string curDir = Environment.CurrentDirectory;
            bool res = false;
            try
            {
                // The out parameter overwrites curDir with the same directory captured just above.
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.Authenticate();
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Same pattern as LoginOverdrive, calling ClearCredentials; false on any exception.
        /// </summary>
        public bool LogoutOverDrive()
        {
            string curDir = Environment.CurrentDirectory;
            bool res = false;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.ClearCredentials();
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        public bool CheckLoginOverDrive()
        {
            string curDir = Environment.CurrentDirectory;
            // Nullable so a null result from the dynamic call can be stored without a conversion
            // error.
            bool? res = false;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.CheckIfCurrentlyLogged();
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            // A null result, or an exception, reports not logged in.
            return res.GetValueOrDefault();
        }

        /// <summary>
        /// Returns the dataset's properties, or null when the call fails; the methods below treat
        /// null as "this dataset does not exist". A null tcId throws on Trim inside the try and so
        /// also yields null.
        /// </summary>
        public Hashtable GetDataSetData(string tcId)
        {
            string curDir = Environment.CurrentDirectory;
            Hashtable res = null;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.GetDatasetData(tcId.Trim());
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Sixteen-argument form used by the backup and contacts methods; returns the dynamic
        /// result, or an empty string when the call throws.
        /// </summary>
        private string CreateDataset(string id, string tcDatasetName, bool tbUseDataExchange, bool tbUseCloudBackup,
            string tcSage50ServerPath, string dataBaseInstance, string databaseUser, string databasePassword, string companyDatabase,
            string commonDatabase, List<string> toEmailAddresses, List<string> ccEmailAddresses,
            DateTime? dtStartingTime, TimeSpan interval,
            bool tbUserRolesEnabled, bool tbDashBoardEnabled)
        {
            string curDir = Environment.CurrentDirectory;
            string res = string.Empty;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                // dtStartingTime.Value throws InvalidOperationException when null; that is caught
                // and logged, so callers set it to DateTime.Now first.
                res = instance.CreateDataset(id.Trim(), tcDatasetName, tbUseDataExchange, tbUseCloudBackup,
                    tcSage50ServerPath, dataBaseInstance, databaseUser, databasePassword, companyDatabase, commonDatabase,
                    toEmailAddresses, ccEmailAddresses, dtStartingTime.Value, interval, tbUserRolesEnabled, tbDashBoardEnabled);
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Extended form with SDI, licensing and per-item intervals; three trailing arguments are
        /// always passed as false, false and an empty string.
        /// </summary>
        protected string CreateDataset(string id, string tcDatasetName, bool tbUseDataExchange, bool tbUseCloudBackup, bool tbUseSDI,
            string tcSage50ServerPath, string dataBaseInstance, string databaseUser, string databasePassword, string companyDatabase,
            string commonDatabase, List<string> toEmailAddresses, List<string> ccEmailAddresses,
            DateTime? dtStartingTime, TimeSpan interval, string tcLicenseProvider, string tcLicenseProduct, 
            Dictionary<string,string> dicLicensingAttributes, string tcOwnerEmailAddress, Dictionary<string, TimeSpan> toPersonalizedIntervals)
        {
            string curDir = Environment.CurrentDirectory;
            string res = string.Empty;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.CreateDataset(id.Trim(), tcDatasetName, tbUseDataExchange, tbUseCloudBackup, tbUseSDI,
                    tcSage50ServerPath, dataBaseInstance, databaseUser, databasePassword, companyDatabase, commonDatabase,
                    toEmailAddresses, ccEmailAddresses, dtStartingTime.Value, interval, tcLicenseProvider, tcLicenseProduct,
                    dicLicensingAttributes, tcOwnerEmailAddress, toPersonalizedIntervals, false, false, "");
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Called right after a dataset is created and before a dataset is deleted.
        /// </summary>
        public string ResetDataSync(string id)
        {
            string curDir = Environment.CurrentDirectory;
            string res = string.Empty;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.ResetDataSync(id.Trim());
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Non-blocking check: it starts a background query and returns the last cached state, so
        /// the answer reflects the previous completed query. Only the _SincroInactiva state returns
        /// false; the uninitialized and in-progress states return true.
        /// </summary>
        public bool CheckActiveDataSyncs()
        {
            //Comprobar si el método que consulta el estado de las sincronizaciones está seguro que se ha ejecutado y finalizado
            if (_bHaySincroActiva == EstadoSincronizacionOverdrive._Consultando)
            {
                // Application.DoEvents keeps the UI message loop running while this thread spins
                // on the shared state.
                while (_bHaySincroActiva == EstadoSincronizacionOverdrive._Consultando)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            //En caso contrario, comprobar si no hay ninguna llamada en curso en este momento del método
            else
            {
                // The handlers are static and attached once, so repeated calls and different
                // instances reuse the same worker.
                if (_backgroundWorkerCheckSync == null)
                {
                    _backgroundWorkerCheckSync = new BackgroundWorker();
                    _backgroundWorkerCheckSync.DoWork += _backgroundWorkerCheckSync_DoWork;
                    _backgroundWorkerCheckSync.RunWorkerCompleted += _backgroundWorkerCheckSync_RunWorkerCompleted;
                }
                // A second call while a query is still running starts nothing and falls through to
                // return the cached state.
                if (!_backgroundWorkerCheckSync.IsBusy)
                {
                    WriteDebugLine("Llamada asincrona a CheckActiveDataSyncs_Internal por backgroundWorker");
                    // The instance is passed as the argument because the static DoWork handler
                    // needs one to call CheckActiveDataSyncs_Internal.
                    _backgroundWorkerCheckSync.RunWorkerAsync(this);
                }
                else
                {
                    WriteDebugLine("Llamada asincrona a CheckActiveDataSyncs_Internal en curso");
                }
            }
            WriteDebugLine("Saliendo de CheckActiveDataSyncs. Res: " + _bHaySincroActiva.ToString());
            // Example: on the very first call the worker has only just started, the state is still
            // _SinInicializar, and the method returns true.
            return (_bHaySincroActiva == EstadoSincronizacionOverdrive._SincroInactiva ? false : true);
        }        

        /// <summary>
        /// Convert.ToBoolean turns the boxed bool from DoWork into the new shared state; this is
        /// the only place that state is updated.
        /// </summary>
        private static void _backgroundWorkerCheckSync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _bHaySincroActiva = (Convert.ToBoolean(e.Result) ? EstadoSincronizacionOverdrive._SincroActiva : EstadoSincronizacionOverdrive._SincroInactiva);
        }

        private static void _backgroundWorkerCheckSync_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; the bool result is handed to RunWorkerCompleted through
            // e.Result.
            e.Result = (e.Argument as Overdrive).CheckActiveDataSyncs_Internal();
        }

        /// <summary>
        /// Parses the status text line by line instead of deserializing it; any exception,
        /// including a null status, is logged and reported as no active sync.
        /// </summary>
        private bool CheckActiveDataSyncs_Internal()
        {
            WriteDebugLine("Entrando en CheckActiveDataSyncs_Internal");
            bool bExisteSyncActiva = false;
            string curDir = Environment.CurrentDirectory;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                // Null is passed as the single argument of the status query.
                string syncStatus = instance.CheckDataSyncStatus(null);
                WriteDebugLine("Llamada a Overdrive. Resultado: " + Environment.NewLine + syncStatus);
                // Splits on Environment.NewLine and drops empty entries, so each JSON-style
                // property line is checked on its own.
                string[] syncStatusSplit = syncStatus.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string linea in syncStatusSplit)
                {
                    // A trimmed line counts as active unless it ends exactly with "100," or
                    // "null,". Example: "RangeCurrent": 42, is active, while "RangeCurrent": 100,
                    // is not. The first active line stops the loop.
                    if (linea.Trim().StartsWith("\"RangeCurrent\":") && (!linea.Trim().EndsWith("100,")) && (!linea.Trim().EndsWith("null,")))
                    {                        
                        WriteDebugLine("Encontrada Sincro activa. Linea: " + linea);
                        bExisteSyncActiva = true;
                        break;
                    }
                }
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            WriteDebugLine("Saliendo de CheckActiveDataSyncs_Internal. Result: " + bExisteSyncActiva.ToString());
            return bExisteSyncActiva;
        }

        /// <summary>
        /// Debug tracing is enabled by creating this file by hand; nothing in this class creates
        /// it.
        /// </summary>
        private static string debugFileName = System.IO.Path.Combine(@"C:\", "LogOverdrive50.log");
        /// <summary>
        /// -1 means not yet checked, 1 means write to the log and 0 means do not write.
        /// </summary>
        private static int _logStatus = -1;
        private static int _retryAttempts = 3;       // Number of retry attempts
        private static int _retryIntervalMs = 100;    // Wait time (in milliseconds) between retries

        /// <summary>
        /// The file's existence is checked once and cached for the process, so creating or removing
        /// the file later has no effect until restart, apart from WriteDebugLine turning logging
        /// off after repeated failures.
        /// </summary>
        private static bool writeLog
        {
            get
            {
                if (_logStatus == -1)
                {
                    if (File.Exists(debugFileName))
                        _logStatus = 1;
                    else
                        _logStatus = 0;
                }
                return _logStatus == 1;
            }
        }
        /// <summary>
        /// Appends one timestamped line, trying up to _retryAttempts times. Example with three
        /// failures: the first sets retryCount 1 and sleeps 100 ms, the second sets 2 and sleeps,
        /// the third reaches 3 and disables logging, with no sleep.
        /// </summary>
        internal static void WriteDebugLine(string debugText)
        {
            if (writeLog)
            {
                bool success;
                int retryCount = 0;
                // Built once, outside the loop, so every retry writes the same timestamp.
                string lastMsg = DateTime.Now.ToString() + " -> " + debugText + System.Environment.NewLine;
                do
                {
                    try
                    {
                        File.AppendAllText(debugFileName, lastMsg);
                        success = true;
                    }
                    catch
                    {
                        retryCount++;
                        success = false;
                        // The do-while condition also stops on this count, so this branch runs
                        // only on the final failed attempt.
                        if (retryCount >= _retryAttempts)
                        {
                            // Logging is switched off for the rest of the process, so later calls
                            // skip the write at once.
                            _logStatus = 0;
                            string l = "Se ha producido un error no recuperable al generar trazas de Overdrive desde " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + "." + Environment.NewLine +
                                " - Archivo: " + debugFileName + Environment.NewLine +
                                " - Último mensaje: " + lastMsg;
                            try
                            {
                                // The failure report goes to a sibling file with a .meta suffix;
                                // if that also fails it goes to the Windows Application event log.
                                File.AppendAllText(debugFileName+".meta", l);
                            }
                            catch
                            {
                                using (EventLog eventLog = new EventLog("Application"))
                                {
                                    eventLog.Source = "Sage50 Overdrive Class";
                                    eventLog.WriteEntry(l, EventLogEntryType.Warning);
                                }
                            }
                        }
                        else
                            System.Threading.Thread.Sleep(_retryIntervalMs);
                    }
                } while (!success && retryCount < _retryAttempts);
            }
        }

        /// <summary>
        /// Sixteen-argument edit used by the backup and contacts methods; returns the dynamic
        /// result, or false when the call throws, including when dtStartingTime is null.
        /// </summary>
        private bool EditDataSet(string id, string tcDatasetName, bool tbUseDataExchange, bool tbUseCloudBackup,
            string tcSage50ServerPath, string dataBaseInstance, string databaseUser, string databasePassword, string companyDatabase,
            string commonDatabase, List<string> toEmailAddresses, List<string> ccEmailAddresses,
            DateTime? dtStartingTime, TimeSpan interval,
            bool tbUserRolesEnabled, bool tbDashBoardEnabled)
        {
            string curDir = Environment.CurrentDirectory;
            bool res = false;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.EditDataset(id.Trim(), tcDatasetName, tbUseDataExchange, tbUseCloudBackup,
                    tcSage50ServerPath, dataBaseInstance, databaseUser, databasePassword, companyDatabase, commonDatabase,
                    toEmailAddresses, ccEmailAddresses, dtStartingTime.Value, interval, tbUserRolesEnabled, tbDashBoardEnabled);
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Extended edit form; unlike the matching CreateDataset overload, the last argument
        /// carries tcTipoIntegracion instead of an empty string.
        /// </summary>
        protected bool EditDataSet(string id, string tcDatasetName, bool tbUseDataExchange, bool tbUseCloudBackup, bool tbUseSDI,
            string tcSage50ServerPath, string dataBaseInstance, string databaseUser, string databasePassword, string companyDatabase,
            string commonDatabase, List<string> toEmailAddresses, List<string> ccEmailAddresses,
            DateTime? dtStartingTime, TimeSpan interval, string tcLicenseProvider, string tcLicenseProduct,
            Dictionary<string, string> dicLicensingAttributes, string tcOwnerEmailAddress, Dictionary<string, TimeSpan> toPersonalizedIntervals, 
            string tcTipoIntegracion)
        {
            bool bRes = false;
            string curDir = Environment.CurrentDirectory;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                bRes = instance.EditDataset(id.Trim(), tcDatasetName, tbUseDataExchange, tbUseCloudBackup, tbUseSDI,
                    tcSage50ServerPath, dataBaseInstance, databaseUser, databasePassword, companyDatabase, commonDatabase,
                    toEmailAddresses, ccEmailAddresses, dtStartingTime.Value, interval, tcLicenseProvider, tcLicenseProduct,
                    dicLicensingAttributes, tcOwnerEmailAddress, toPersonalizedIntervals, false, false, tcTipoIntegracion);
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return bRes;
        }

        /// <summary>
        /// The id is passed without trimming here, unlike most other wrappers; callers in this
        /// class trim it first.
        /// </summary>
        public bool DeleteDataset(string id)
        {
            string curDir = Environment.CurrentDirectory;
            bool res = false;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.DeleteDataset(id);
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Returns the dynamic result, or an empty string when the call throws.
        /// </summary>
        public string ForceDataSync(string tcDataSetId)
        {
            string res = string.Empty;
            string curDir = Environment.CurrentDirectory;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.ForceDataSync(tcDataSetId);
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Uploads the listed files for the dataset; called by EnviarCopiaCloud with the pieces
        /// made by DividirFicherosBackup.
        /// </summary>
        private string ForceCloudBackupSync(string tcDataSetId, List<string> toBackupList)
        {
            string res = string.Empty;
            string curDir = Environment.CurrentDirectory;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.ForceCloudBackupSync(tcDataSetId, toBackupList);
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Backups keyed by upload time, each with its list of file names; null when the call
        /// fails.
        /// </summary>
        private SortedDictionary<DateTime, List<string>> GetUploadedBackups(string tcDataSetId)
        {
            SortedDictionary<DateTime, List<string>> res = null;
            string curDir = Environment.CurrentDirectory;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.GetUploadedBackups(tcDataSetId);
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Returns the dynamic result, or an empty string on failure.
        /// </summary>
        private string DownloadCloudBackup(string tcDataSetId, DateTime toBackupDate)
        {
            string curDir = Environment.CurrentDirectory;
            string res = string.Empty;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.DownloadCloudBackup(tcDataSetId, toBackupDate);
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }
        /// <summary>
        /// Returns the dynamic result, or an empty string on failure.
        /// </summary>
        private string GetLoggedUser()
        {
            string curDir = Environment.CurrentDirectory;
            string res = string.Empty;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                res = instance.GetLoggedUser();
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
            return res;
        }

        /// <summary>
        /// Uses the first four characters of the dataset's CompanyDatabase value; if the dataset is
        /// missing or lacks that key, the global wc_any variable is used instead.
        /// </summary>
        public string GetEjerDataSet(string tcGuid)
        {
            string lcEjercicio = string.Empty;
            Hashtable loDatasetData = GetDataSetData(tcGuid);
            if (loDatasetData != null)
            {
                if (loDatasetData.ContainsKey("CompanyDatabase"))
                {
                    lcEjercicio = Convert.ToString(loDatasetData["CompanyDatabase"]);
                    // Example: "ABCDEFG" becomes "ABCD"; a value of four characters or fewer is
                    // returned unchanged.
                    if (lcEjercicio.Length > 4)
                    {
                        lcEjercicio = lcEjercicio.Substring(0, 4);
                    }
                }
                else
                {
                    lcEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
                }
            }
            else
            {
                lcEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            }
            return lcEjercicio;
        }

        /// <summary>
        /// Turns a null or whitespace-only user into an empty string.
        /// </summary>
        public string ObtenerUsuarioLogueado()
        {
            string lcLoggedUser = GetLoggedUser();
            if (!string.IsNullOrWhiteSpace(lcLoggedUser))
            {
                return lcLoggedUser;
            }
            return "";
        }

        /// <summary>
        /// Creates or updates the group's backup dataset. The group GUID from GRUPOSEMP is the
        /// dataset id, and the dataset is edited when GetDataSetData finds it and created
        /// otherwise. The result is always an empty string, whatever happens.
        /// </summary>
        public string CreateEditDatasetBackup(string tcGrupo, bool tbCloudBackup = false, List<string> toEmailAddresses = null, List<string> ccEmailAddresses = null, DateTime? dtStartingTime = null, int tdSegundos = 0)
        {
            if (DB._SQLExisteBBDD(_cComunes))
            {
                DataTable laDatos = new DataTable();
                if (!dtStartingTime.HasValue)
                {
                    // Required because the dataset wrappers read dtStartingTime.Value.
                    dtStartingTime = DateTime.Now;
                }
                // Example: tdSegundos 3600 gives a one-hour interval; the default 0 gives a zero
                // interval.
                TimeSpan interval = TimeSpan.FromSeconds(tdSegundos);
                string lcDefaultOverdrivePath = EW_GLOBAL._GetVariable("wc_pathinicio").ToString().Trim();

                // Only the first row with this group code is used.
                if (DB.SQLExec($"select codigo, guid_id, nombre from {DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP")} where codigo={DB.SQLString(tcGrupo)}", ref laDatos) && laDatos.Rows.Count > 0)
                {
                    if (GetDataSetData(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim()) != null)
                    {
                        // Names follow BACKUP_<name>_<code>; example: nombre "Alpha" and codigo
                        // "0001" give "BACKUP_Alpha_0001". Edits pass false for tbUseDataExchange
                        // and an empty company database, and the result is ignored.
                        if (!EditDataSet(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim(), TransformNameGrupoEmpresa(Convert.ToString(laDatos.Rows[0]["nombre"]).Trim(), Convert.ToString(laDatos.Rows[0]["codigo"]).Trim(), true), false, tbCloudBackup, lcDefaultOverdrivePath, _cServidor, _cUser, _cPass, string.Empty, _cComunes
                                        , toEmailAddresses, ccEmailAddresses, dtStartingTime, interval, false, false))
                        {
                        }
                    }
                    else
                    {
                        // BACKUP_ <Nom. Empresa> _0000 : Guid of COMU0000
                        CreateDataset(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim(), TransformNameGrupoEmpresa(Convert.ToString(laDatos.Rows[0]["nombre"]).Trim(), Convert.ToString(laDatos.Rows[0]["codigo"]).Trim(), true)
                                        , true, tbCloudBackup, lcDefaultOverdrivePath, _cServidor, _cUser, _cPass, string.Empty, _cComunes
                                        , toEmailAddresses, ccEmailAddresses, dtStartingTime, interval, false, false);
                        // Newly created datasets are reset and then edited again, so the stored
                        // settings end with tbUseDataExchange false even though creation passed
                        // true.
                        ResetDataSync(Convert.ToString(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim()));
                        EditDataSet(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim(), TransformNameGrupoEmpresa(Convert.ToString(laDatos.Rows[0]["nombre"]).Trim(), Convert.ToString(laDatos.Rows[0]["codigo"]).Trim(), true), false, tbCloudBackup, lcDefaultOverdrivePath, _cServidor, _cUser, _cPass, string.Empty, _cComunes
                                           , toEmailAddresses, ccEmailAddresses, dtStartingTime, interval, false, false);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// tbGrupo true gives the BACKUP_ prefix, false gives APPS_; the code is joined with an
        /// underscore.
        /// </summary>
        private string TransformNameGrupoEmpresa(string tcNombre, string tcCodigo, bool tbGrupo)
        {
            string lcTipo;
            if (tbGrupo)
                lcTipo = "BACKUP_";
            else
                lcTipo = "APPS_";
            string lcCod = "_" + tcCodigo;
            return lcTipo + tcNombre + lcCod;
        }
        /// <summary>
        /// Overload that always uses the SDI_ prefix.
        /// </summary>
        protected string TransformNameGrupoEmpresa(string tcNombre, string tcCodigo)
        {
            string lcTipo = "SDI_";
            string lcCod = "_" + tcCodigo;
            return lcTipo + tcNombre + lcCod;
        }

        /// <summary>
        /// The dataset is reset before it is deleted, and both happen only when the group row
        /// exists and GetDataSetData finds the dataset.
        /// </summary>
        public void DeleteDataSetBackup(string tcGrupo)
        {
            if (DB._SQLExisteBBDD(_cComunes))
            {
                DataTable laDatos = new DataTable();
                if (DB.SQLExec($"select guid_id, nombre from {DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP")} where codigo={DB.SQLString(tcGrupo)}", ref laDatos) && laDatos.Rows.Count > 0 && GetDataSetData(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim()) != null)
                {
                    ResetDataSync(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim());
                    DeleteDataset(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim());
                }
            }
        }

        /// <summary>
        /// Creates or updates the company dataset for one fiscal year, tcEjercicio, after removing
        /// the same company's datasets for other years. Always returns an empty string.
        /// </summary>
        public string CreateEditDatasetContacts(string tcEmpresa, bool tbSageContacts = false, DateTime? dtStartingTime = null, int tdSegundos = 0,
            bool tbUserRolesEnabled = false, bool tbDashBoardEnabled = false, string tcEjercicio = "")
        {
            DataTable laDatos = new DataTable();
            if (DB._SQLExisteBBDD(_cComunes))
            {

                // The condition keeps every year except tcEjercicio, so DeleteDataSetContacts
                // scans only the other years.
                DeleteDataSetContacts(tcEmpresa, $"where [any] <> {DB.SQLString(tcEjercicio)}", tcEjercicio);
                DataTable laEjer = new DataTable();
                // The ejercici row for the year gives the database name that holds the empresa
                // table; closing brackets are doubled so the name stays inside one bracketed
                // identifier.
                if (DB.SQLExec($"select conexion from [{_cComunes.Replace("]", "]]")}].dbo.ejercici where [any] = {DB.SQLString(tcEjercicio)}", ref laEjer) && laEjer.Rows.Count > 0)
                {

                    string lcConexion = Convert.ToString(laEjer.Rows[0]["conexion"]).Trim();
                    // The return value is not checked; the row count test below decides whether
                    // anything is done.
                    DB.SQLExec($"select codigo,nombre,guid_id from [{lcConexion.Replace("]", "]]")}].dbo.empresa where codigo = {DB.SQLString(tcEmpresa)}", ref laDatos);

                    if (!dtStartingTime.HasValue)
                    {
                        dtStartingTime = DateTime.Now;
                    }

                    TimeSpan interval = TimeSpan.FromSeconds(tdSegundos);
                    string lcDefaultOverdrivePath = EW_GLOBAL._GetVariable("wc_pathinicio").ToString().Trim();
                    if (laDatos != null && laDatos.Rows.Count > 0)
                    {
                        if (GetDataSetData(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim()) != null)
                        {
                            // Name example: nombre "Shop", group "0001", codigo "01" and year "E1"
                            // give "APPS_Shop_0001_01_E1"; with an empty year the suffix is
                            // dropped. The year's database is passed as the company database.
                            if (!EditDataSet(Convert.ToString(laDatos.Rows[0]["guid_id"]), TransformNameGrupoEmpresa(Convert.ToString(laDatos.Rows[0]["nombre"]).Trim(), _cGrupoEmpresa + "_" + Convert.ToString(laDatos.Rows[0]["codigo"]).Trim() + (tcEjercicio != "" ? "_" + tcEjercicio : ""), false), tbSageContacts, false, lcDefaultOverdrivePath, _cServidor, _cUser, _cPass, lcConexion, _cComunes
                                            , null, null, dtStartingTime, interval, tbUserRolesEnabled, tbDashBoardEnabled))
                            {
                            }
                        }
                        else
                        {
                            // The GUID is passed untrimmed to CreateDataset and EditDataSet, which
                            // trim it themselves.
                            CreateDataset(Convert.ToString(laDatos.Rows[0]["guid_id"]), TransformNameGrupoEmpresa(Convert.ToString(laDatos.Rows[0]["nombre"]).Trim(), _cGrupoEmpresa + "_" + Convert.ToString(laDatos.Rows[0]["codigo"]).Trim() + (tcEjercicio != "" ? "_" + tcEjercicio : ""), false), tbSageContacts, false, lcDefaultOverdrivePath, _cServidor, _cUser, _cPass, lcConexion, _cComunes
                                , null, null, dtStartingTime, interval, tbUserRolesEnabled, tbDashBoardEnabled);
                            // Unlike the backup path, creation here is followed only by a reset,
                            // with no second edit.
                            ResetDataSync(Convert.ToString(laDatos.Rows[0]["guid_id"]));
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Deletes the datasets of company tcEmpresa in the years matched by the raw SQL fragment
        /// tcCondicion, keeping the dataset whose GUID matches the company in year tcEjercicio.
        /// </summary>
        public void DeleteDataSetContacts(string tcEmpresa, string tcCondicion = "", string tcEjercicio = "")
        {
            DataTable laDatos = new DataTable();
            DataTable laEjer = new DataTable();
            string lcConexion;
            string lcGuidDefault = "";

            //Borrar el dataset coincidente primero si no hubiera conseguido borrarse en CreateEditDatasetContacts, necesario si se actualiza nombre de la empresa o menú de empresa
            if (DB._SQLExisteBBDD(_cComunes))
            {
                // lcGuidDefault stays empty when the year or the company is not found, and then
                // the loop below deletes nothing.
                if (DB.SQLExec($"select conexion from [{_cComunes.Replace("]", "]]")}].dbo.ejercici where [any] = {DB.SQLString(tcEjercicio)}", ref laEjer) && laEjer != null && laEjer.Rows.Count > 0)
                {
                    lcConexion = Convert.ToString(laEjer.Rows[0]["conexion"]).Trim();
                    DB.SQLExec($"select codigo,nombre,guid_id from [{lcConexion.Replace("]", "]]")}].dbo.empresa where codigo = {DB.SQLString(tcEmpresa)}", ref laDatos);
                    if (laDatos != null && laDatos.Rows.Count > 0)
                    {
                        lcGuidDefault = Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim();
                    }
                }
                //Recorremos todos los ejercicios que existen con esta base de datos COMUxxxx
                DataTable laEjers = new DataTable();
                //Es importante borrar unicamente paara el ejercicio de la conexion q quiero y coincida con el codigo de la empresa, hya que no estan todas las empresas en los ejercicios con el mismo codigo
                laDatos = new DataTable();
                // tcCondicion is appended as written; the default empty string selects every year.
                if (DB.SQLExec($"select conexion from [{_cComunes.Replace("]", "]]")}].dbo.ejercici {tcCondicion}", ref laEjers)
                    && laEjers.Rows.Count > 0)
                {
                    foreach (DataRow splEjer in laEjers.Rows)
                    {
                        lcConexion = Convert.ToString(splEjer["conexion"]).Trim();
                        DB.SQLExec($"select codigo,nombre,guid_id from [{lcConexion.Replace("]", "]]")}].dbo.empresa where codigo = {DB.SQLString(tcEmpresa)}", ref laDatos);
                        // Deletes only when the GUID differs from the kept one and the dataset
                        // exists, so a company that keeps the same GUID across years is never
                        // deleted here.
                        if (laDatos != null && laDatos.Rows.Count > 0 && !string.IsNullOrWhiteSpace(lcGuidDefault) && Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim() != lcGuidDefault
                            && GetDataSetData(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim()) != null)
                        {
                            // Reset comes before delete, as in DeleteDataSetBackup.
                            ResetDataSync(Convert.ToString(laDatos.Rows[0]["guid_id"]));
                            DeleteDataset(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim());
                            
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Splits the backup file and uploads the pieces to the group's dataset. Returns the upload
        /// result, or an empty string when the group or its dataset is not found or no pieces were
        /// produced.
        /// </summary>
        public string EnviarCopiaCloud(string tcGrupoEmpresa, string tcBackupPath)
        {
            string res= string.Empty;
            DataTable laDatos = new DataTable();
            if ( DB.SQLExec($"select guid_id, nombre from {DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP")} where codigo={DB.SQLString(tcGrupoEmpresa)}", ref laDatos) && laDatos.Rows.Count > 0 && GetDataSetData(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim())!= null)
            {
                // Exceptions from opening or splitting the file are not caught here and reach the
                // caller.
                DividirFicherosBackup(tcBackupPath, out List<string> lcNombreFichero);
                if (lcNombreFichero.Count > 0)
                {
                    res = ForceCloudBackupSync(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim(), lcNombreFichero);
                }
                else
                {
                    //No hay ficheros generados para enviar
                    res = "";
                    // An empty piece list is logged as an error without throwing.
                    DB.Registrar_Error(new Exception("Ha ocurrido un error al enviar la copia al cloud. La lista de ficheros a subir a Office está vacía."));
                }
            }
            return res;

        }
        private void DividirFicherosBackup(string tcBackupPath, out List<string> toListaFicherosGenerados)
        {
            //Divide el fichero en ficheros de unos 28MB
            int maxChunkSize = 30000000;
            int numeroFicheros;
            using (FileStream fstream1 = new FileStream(tcBackupPath, FileMode.Open, FileAccess.Read))
            {
                // Rounds up so the last piece takes the remainder; example: a 70,000,000-byte file
                // gives ceiling of 2.33, that is 3 pieces.
                numeroFicheros = (int)Math.Ceiling((double)fstream1.Length / maxChunkSize);
            }

            // FUNCTIONS.SplitFile receives the piece count, not a size, and reports the generated
            // file names.
            FUNCTIONS.SplitFile(tcBackupPath, numeroFicheros, out List<string> lcListaFicheros);
            toListaFicherosGenerados = lcListaFicheros;
        }

        /// <summary>
        /// Lists the group's cloud backups as date to first file name, newest first; empty when the
        /// group or dataset is missing or the query fails.
        /// </summary>
        public Dictionary<DateTime, string> ObtenerListaBackupsCloud(string tcGrupoEmpresa)
        {
            SortedDictionary<DateTime, List<string>> sortedDatasetProperties = null;
            Dictionary<DateTime, string> loDatasets = new Dictionary<DateTime, string>();

            DataTable laDatos = new DataTable();

            if (DB.SQLExec($"select guid_id, nombre from {DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP")} where codigo={DB.SQLString(tcGrupoEmpresa)}", ref laDatos) && laDatos.Rows.Count > 0 && GetDataSetData(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim())!=null)
            {
                sortedDatasetProperties = GetUploadedBackups(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim());
                if (sortedDatasetProperties != null)
                {
                    // Reverse walks the ascending SortedDictionary from the latest date to the
                    // earliest.
                    foreach (KeyValuePair<DateTime, List<string>> kvp in sortedDatasetProperties.Reverse())
                    {
                        if (kvp.Value.Count > 0)
                        {
                            // Only the first file name of each backup is kept, and backups with no
                            // files are skipped.
                            loDatasets.Add(kvp.Key, kvp.Value[0]);
                        }
                    }
                }
            }
            return loDatasets;
        }

        /// <summary>
        /// Returns the download result, or an empty string when the group or its dataset is not
        /// found.
        /// </summary>
        public string _DescargarBackupCloud(string tcGrupoEmpresa, DateTime toFechaBackup)
        {
            DataTable laDatos = new DataTable();
            string res = string.Empty;
            if (DB.SQLExec($"select guid_id, nombre from {DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP")} where codigo={DB.SQLString(tcGrupoEmpresa)}", ref laDatos) && laDatos.Rows.Count > 0 && GetDataSetData(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim()) != null)
            {
                res = DownloadCloudBackup(Convert.ToString(laDatos.Rows[0]["guid_id"]).Trim(), toFechaBackup);
            }
            return res;
        }

        /// <summary>
        /// Reads the credentials for the given common database from cfgclisrv.xml in the
        /// wc_iniServidor folder; fields stay unchanged when the file or a matching node is
        /// missing.
        /// </summary>
        private void _Obtener_Conexion_CfgCliSrv(string tcComunes)
        {
            string lcInicio = EW_GLOBAL._GetVariable("wc_iniServidor").ToString().Trim();
            // Despite the name, true here means the file exists and should be read.
            bool lbError = true;

            string lcFichero = Path.Combine(lcInicio, "cfgclisrv.xml");

            if (!File.Exists(lcFichero))
            {
                lbError = false;
            }

            //Todo funciona correctamente
            if (lbError)
            {
                XmlDocument loXML = new XmlDocument();
                loXML.Load(lcFichero);
                // Scans the children of the VFPData root and handles only cfgclisrv elements,
                // compared case-insensitively.
                foreach (XmlNode loNodo in loXML["VFPData"].ChildNodes)
                {
                    if (loNodo.Name.ToLower().Trim() == "cfgclisrv")
                    {
                        // Comparison trims and lowercases both sides, so "comu0001 " matches
                        // "COMU0001".
                        if (loNodo["comunes"].InnerText.Trim().ToLower() == tcComunes.Trim().ToLower())
                        {
                            _cUser = loNodo["user"].InnerText;
                            _cPass = loNodo["password"].InnerText;
                            _cServidor = loNodo["ip"].InnerText;
                            if (loNodo.SelectSingleNode("autwin") != null)
                            {
                                // Convert.ToBoolean accepts only "True" or "False" in any case;
                                // other text such as "1" throws FormatException, which reaches the
                                // constructor.
                                _bAutwin = Convert.ToBoolean(loNodo["autwin"].InnerText);
                                return;
                            }
                            else
                            {
                                // Either branch stops at the first matching node, so later
                                // duplicates are ignored.
                                break;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Same wrapper pattern with no return value; failures are only logged.
        /// </summary>
        public void ResetLoggerStatus()
        {
            string curDir = System.Environment.CurrentDirectory;
            try
            {
                BeforeCallMethod(out dynamic instance, out curDir);
                instance.ResetLoggerStatus();
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
            }
            finally
            {
                AfterCallMethod(curDir);
            }
        }

        /// <summary>
        /// Logging is considered active whenever the marker file exists, whatever its contents.
        /// </summary>
        public bool _IsOverdriveLoggingActive()
        {
            return File.Exists(Path.Combine(_cOverDriveReferencesPathAdapterSage50, _OverdriveLoggingFileName));
        }
        /// <summary>
        /// The logger state is reset before the marker file is created. The TordeTix adapter
        /// folder needs write access for this.
        /// </summary>
        public void _EnableOverdriveLogging()
        {
            ResetLoggerStatus();
            string lcFichero = Path.Combine(_cOverDriveReferencesPathAdapterSage50, _OverdriveLoggingFileName);
            if (!File.Exists(lcFichero))
            {
                // An empty marker file is created only when absent, then opened up by GrantAccess;
                // an existing file is left untouched.
                File.WriteAllText(lcFichero, "");
                GrantAccess(lcFichero);
            }
        }
        /// <returns>True if there's no more log file, False otherwise</returns>
        public bool _DisableOverdriveLogging(bool renameFile)
        {
            ResetLoggerStatus();
            string lcFichero = Path.Combine(_cOverDriveReferencesPathAdapterSage50, _OverdriveLoggingFileName);
            if (File.Exists(lcFichero))
            {
                // The parts are not zero-padded, so they run together; example: hour 9, minute 5
                // and second 7 add "957".
                string lcFicheroFecha = lcFichero + "." + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                try
                {
                    // File.Move throws when the dated target already exists, and that case returns
                    // false.
                    if (renameFile)
                        File.Move(lcFichero, lcFicheroFecha);
                    else
                        File.Delete(lcFichero);
                }
                catch
                {
                    // Any failure to move or delete reports that the log file still exists.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds an allow rule giving the Everyone SID full control on the given path, with object
        /// and container inheritance and no further propagation.
        /// </summary>
        private void GrantAccess(string fullPath)
        {
            DirectoryInfo dInfo = new DirectoryInfo(fullPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            dSecurity.AddAccessRule(new FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);
        }
    }
}
