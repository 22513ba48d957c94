/*
 * Finds feature classes by reflection, first in the core assembly and then in each add-on that has
 * an assembly. It merges them with their stored state, which is kept as encrypted JSON in the
 * VARIABLE row named FEATURES, and with a feature list downloaded from a web service. It then
 * installs or uninstalls features and reports each change to that service. The feature list, the
 * stored data and the server list are static fields that load lazily on first use and then stay in
 * memory, while per-instance request entries keep server calls from repeating. GetFeature and
 * _Rollout pass each feature through GetFeatureInternal, which may auto-install it.
 * SetEnabledFeatured writes changes through _CreateSaveFeatureData, which saves the whole list
 * back to the database.
 */
using CallaBex.S50.Addons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;

using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.interficies;
using sage._50;
using brinoria.ewbase;


namespace CallaBex.S50.Features
{
    /// <summary>
    /// Clase controlador de las características
    /// </summary>
    public class FeaturesController
    {
        //  Singleton, no tiene que estar asociado a una ventana accesible por el usuario.
        private static FeaturesController _oFeauturesController = new FeaturesController();
        
        /// <summary>
        /// Static caches shared by every instance, where null means not loaded yet. _InfoServer
        /// resets _oFeaturesServer to null so the next read downloads it again, and _CheckFeatures
        /// replaces _oFeaturesData with a filtered list.
        /// </summary>
        private static List<IFeature> _oFeatures = null;
        private static List<IFeatureData> _oFeaturesData = null;
        private static List<FeatureServer> _oFeaturesServer = null;

        /// <summary>
        /// Cached server answers and retry markers. Entries are found by feature Id, or by type for
        /// the single FeaturesServerRequest, and are dropped once their FechaProximaPeticion has
        /// passed or the feature's state changes.
        /// </summary>
        private List<IFeatureRequest> _oFeaturesRequest = new List<IFeatureRequest>();


        /// <summary>
        /// Cached numeric version where -1 means not computed yet. _VersionInterna fills it on
        /// first read, and _CheckFeatures overwrites it with the version being checked, which then
        /// stays in place for later comparisons.
        /// </summary>
        private int _cVersionInterna = -1;

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public FeaturesController()
        {
        }

        /// <summary>
        /// Devuelve todas las caraceterísticas registradas
        /// </summary>
        /// <returns>Lista de características registradas</returns>
        public List<IFeature> GetFeatures()
        {
            // The first call triggers the reflection scan through the lazy _Features property.
            return _Features;
        }

        /// <summary>
        /// Holds the error text of the last SetEnabledFeatured call. It is cleared at the start of
        /// that call, so an empty value afterwards means success.
        /// </summary>
        public string _ErrorMessage { get; set; }

        /// <summary>
        /// Devuelve una caraceterísticas en función de su ID
        /// </summary>
        /// <param name="id">Identificador de la Caraceterísitca</param>
        /// <returns>Característica</returns>
        public IFeature GetFeature(string id)
        {
            // Returns null for an unknown Id. Otherwise the shared registered instance is updated
            // in place, so every caller sees the same state.
            IFeature loFeature = GetFeatures().Where(f => f._Id == id).FirstOrDefault();
            if (loFeature != null)
            {
                // GetFeatureInternal returns null only when no data entry matches the Id.
                loFeature = GetFeatureInternal(loFeature);
            }
            return loFeature;
        }        

        /// <summary>
        /// Rellena con la información proveniente de la base de datos la característica
        /// </summary>
        /// <param name="toFeature">Característica</param>
        /// <returns>Catacterística Actualizada</returns>
        private IFeature GetFeatureInternal (IFeature toFeature)
        {
            // Each call rebuilds the whole data list through GetFeaturesData, which may download
            // the server list and save corrections, so this is not a cheap lookup.
            IFeatureData loFeatureData = _GetFeatureData(toFeature._Id);
            if (loFeatureData != null)
            {
                toFeature._Enabled = loFeatureData._Enabled;
                toFeature._LackDays = loFeatureData._LackDays;
                toFeature._ActivatedDate =  loFeatureData._InstallDate;
                // Auto-install is only tried for a disabled feature whose _CanInstall agrees, and
                // only when the server's cached or fresh answer has Enabled set.
                if (!loFeatureData._Enabled && toFeature._CanInstall())
                {
                    IFeatureRequest loFeatureRequest = _GetFeatureServer(toFeature._Id);
                    if (loFeatureRequest != null)
                    {
                        if (loFeatureRequest.Enabled)
                        {
                            // Passes false for validation because _CanInstall was already checked
                            // just above. On success, only the in-memory activation date is set to
                            // now here.
                            if (SetEnabledFeatured(toFeature._Id, true, false))
                            {
                                toFeature._ActivatedDate = DateTime.Now;
                                toFeature._Enabled = true;
                            }
                            else
                            {
                                // A failed auto-install is reported to the server as an uninstall
                                // notification and is traced with the feature's own error text.
                                _InfoServer(toFeature, false);
                                DB.Registrar_Traza("No se ha podido instalar " + toFeature._Id + ":" + toFeature._ErrorMessage);
                            }
                        }
                    }

                }
            }
            else
            {
                toFeature = null;
            }
            return toFeature;
        }

        /// <summary>
        /// Autoinstala las características que lo requieran
        /// </summary>
        /// <param name="tcPantalla">Pantalla que lanza la característica</param>
        public bool _Rollout(ref string tcPantalla, ref bool tbNet)
        {
            // Keeps the incoming screen and net flag so the loop can tell whether a feature
            // changed them through the ref parameters.
            bool lbNet = tbNet;
            string lcPantalla = tcPantalla;
            // Features are walked in registration order: core assembly types first, then add-on
            // types.
            foreach (var loFeature in _Features)
            {
                // Refreshes the stored and server state first, which may auto-install the feature
                // before its _Rollout is considered.
                IFeature oF = GetFeatureInternal(loFeature);
                if (oF._Enabled == true)
                {
                    // The first enabled feature whose _Rollout returns false stops the walk, and
                    // false is returned.
                    if (!oF._Rollout(ref tcPantalla, ref tbNet))
                    {
                        return false;
                    }
                    else
                    {
                        // Once a feature switches to another screen or flips the net flag, the
                        // remaining features are skipped and true is returned with the changed ref
                        // values.
                        if (lcPantalla != tcPantalla)
                        {
                            break;
                        }

                        if (lbNet != tbNet)
                        {
                            break;
                        }
                    }
                }
            }
            // Also reached when no feature is enabled at all.
            return true;
        }

        /// <summary>
        /// Instancia estática para el singleton
        /// </summary>
        public static FeaturesController Instance { get { return _oFeauturesController; } }

        /// <summary>
        /// Características registradas, se cargan la primera vez que se accede
        /// </summary>
        private List<IFeature> _Features
        {
            get
            {
                // Loaded once per process, because the backing field is static.
                if (_oFeatures == null)
                {
                    _oFeatures = _GetInternalFeatures();
                }
                return _oFeatures;
            }
        }

        /// <summary>
        /// Datos de las características, se cargan la primera vez que se accede
        /// </summary>
        private List<IFeatureData> _FeaturesData
        {
            get
            {
                // The first read loads and decrypts the stored row. Later reads use the in-memory
                // list, which _CreateSaveFeatureData appends to.
                if (_oFeaturesData == null)
                {
                    _oFeaturesData = _GetInternalFeaturesData();
                }
                return _oFeaturesData;
            }
        }

        private IFeatureData _GetFeatureData(string id)
        {
            // Rebuilds the full merged list on every lookup.
            return GetFeaturesData().Where(f => f._Id == id).FirstOrDefault();
        }

        public List<IFeatureData> GetFeaturesData()
        {
            // May download the server list; a download failure gives an empty list.
            List<FeatureServer> loFeatureServer = _GetFeaturesServer();
            // Ids the server marks active. Activo goes through Convert.ToBoolean.
            List<string> loListActiveFeatureServer = loFeatureServer.Where(f => Convert.ToBoolean(f.Activo)).Select(f => f.IdCarac).ToList();

            // Left join: each registered feature yields one row per stored entry with its Id, or
            // one row with data null when none exists. Name, version and lack days come from the
            // feature and server; install date and user come from storage. Enabled is forced to
            // true when the feature's version is older than the current version, or when the
            // server lists the feature as active. Otherwise it uses the stored flag, falling back
            // to the feature's own _Enabled. Example: current 1.9 and feature 1.8 gives enabled,
            // whatever is stored.
            var loList = _Features
                  .GroupJoin(_FeaturesData, loFeature => loFeature._Id, loFeatureData => loFeatureData._Id, (loFeature, FeatureDataGroup) => new { loFeature = loFeature, FeatureDataGroup = FeatureDataGroup })
                  .SelectMany(a => a.FeatureDataGroup.DefaultIfEmpty(), (a, data) => new
                  {
                      _Feature = a.loFeature,
                      _FeatureData = new FeatureData { _Id = a.loFeature._Id, _Name = a.loFeature._Name, _Version = a.loFeature._Version, _LackDays = _GetLackDays(a.loFeature._Id, loFeatureServer),
                              _InstallDate = data?._InstallDate, _User = data != null ? data._User : string.Empty,
                              _Enabled = IsVersionBefore(a.loFeature._Version) || loListActiveFeatureServer.Contains(a.loFeature._Id) ? true : (data?._Enabled ?? a.loFeature._Enabled)}
                  }).ToList();

            // Corrección: características que estan marcadas pero no tienen fecha de instalación
            // ya que no se han actualizado o creado en la base de datos. 
            // Se instalarán cuando se accedan a ellas
            loList.Where(f => f._FeatureData._Enabled == true && !f._FeatureData._InstallDate.HasValue).ToList().ForEach(f =>
            {
                // Passes null data, so each such feature gets a new FeatureData appended to
                // _FeaturesData, and the whole list is saved once per entry. The rows returned by
                // this call still have a null install date.
                _CreateSaveFeatureData(f._Feature, null, true);
            });
            return loList.Select(f => f._FeatureData).ToList<IFeatureData>();
        }

        private int _GetLackDays (string tcId, List<FeatureServer> toFeatureServer)
        {
            // The server's Carencia for the Id, or 0 when the server does not list it.
            FeatureServer loFeatureServer = toFeatureServer.Where(f => f.IdCarac == tcId).FirstOrDefault();
            if (loFeatureServer == null)
            {
                return 0;
            }
            return loFeatureServer.Carencia;
        }

        private string _Version
        {
            // Not cached: read again on every access.
            get { return FUNCTIONS.GetSage50Version(); }
        }

        public List<IFeatureData> GetFeaturesDataVersion()
        {
            // Keeps entries whose version equals the current one under CompareVersions, so "1.2"
            // matches "1.2.0".
            return GetFeaturesData().Where(f => IsLastVersion(f._Version)).ToList();
        }

        public bool SetEnabledFeatured(string tcId, bool tbEnabled, bool tbValidateInstall = true)
        {
            // Returns true whenever _ErrorMessage stays empty, which includes the case where the
            // feature already has the requested state and neither branch runs.
            _ErrorMessage = string.Empty;
            IFeature loFeature = _Features.Where(f => f._Id == tcId).FirstOrDefault();
            // May be null; _CreateSaveFeatureData then creates and registers a new entry.
            IFeatureData loFeatureData = _FeaturesData.Where(f => f._Id == tcId).FirstOrDefault();
            try
            {
                if (loFeature != null)
                {
                    // The decision uses the feature's in-memory _Enabled, not the stored data.
                    if (tbEnabled && !loFeature._Enabled)  // Instalar
                    {
                        // Same as !tbValidateInstall || _CanInstall(): without validation,
                        // _Install is called directly.
                        if ((tbValidateInstall && loFeature._CanInstall()) || !tbValidateInstall)
                        {
                            if (loFeature._Install())
                            {
                                // Order: save state, notify the server, trace, then drop any
                                // cached server answer that contradicts the new state so it is
                                // asked for again later.
                                _CreateSaveFeatureData(loFeature, loFeatureData, tbEnabled);
                                _InfoServer(loFeature, tbEnabled);
                                DB.Registrar_Traza("Se ha instalado la característica " + loFeature._Id);
                                _ChangeFeatureRequest(loFeature, tbEnabled);
                            }
                            else
                            {
                                // A failed _Install takes the feature's own message; if that is
                                // empty, the call still returns true.
                                _ErrorMessage = loFeature._ErrorMessage;
                            }
                        }
                        else
                        {
                            // Si no hay error, que envie el error propio
                            _ErrorMessage = String.IsNullOrEmpty(loFeature._ErrorMessage) ?
                                "No se puede instalar \"" + loFeature._Name + "\"." : loFeature._ErrorMessage;
                        }
                    }
                    else if (!tbEnabled && loFeature._Enabled)  // Desistalar
                        if (loFeature._CanBeUninstalled && loFeature._CanUninstall())
                        {
                            // Uninstall needs both _CanBeUninstalled and _CanUninstall, then
                            // follows the same save, notify, trace and cache order as install.
                            if (loFeature._UnInstall())
                            {
                                _CreateSaveFeatureData(loFeature, loFeatureData, tbEnabled);
                                _InfoServer(loFeature, tbEnabled);
                                DB.Registrar_Traza("Se ha desinstalado la característica " + loFeature._Id);
                                _ChangeFeatureRequest(loFeature, tbEnabled);
                            }
                            else
                            {
                                _ErrorMessage = loFeature._ErrorMessage;
                            }
                        }
                        else
                        {
                            // Si no hay error, que envie el error propio
                            _ErrorMessage = String.IsNullOrEmpty(loFeature._ErrorMessage) ?
                                "No se puede desinstalar \"" + loFeature._Name + "\"." : loFeature._ErrorMessage;
                        }
                }
                else
                {
                    // An Id that is not registered is reported as an error.
                    _ErrorMessage = "No se ha encontrado ninguna característica con ese identificador (" + tcId + ").";
                }
            }
            catch (Exception e1)
            {
                // Any exception, from the feature or from saving, becomes a failure with its
                // message and is logged.
                _ErrorMessage = "Se ha producido un error " + e1.Message;
                DB.Registrar_Error(e1);
            }

            if (!string.IsNullOrEmpty(_ErrorMessage))
            {
                // Every failure is also written to the trace.
                DB.Registrar_Traza(_ErrorMessage);
            }
            return string.IsNullOrEmpty(_ErrorMessage);
        }

        public void _CheckFeatures (string tcNewVersion)
        {
            // With no stored entries there is nothing to filter or save.
            if (_FeaturesData.Count == 0)
            {
                return;
            }

            bool lbResult = true;

            // Replaces the cached internal version, which CheckFeaturesVersion reads through
            // _VersionInterna; the new value stays for later calls.
            _cVersionInterna = GetVersion(tcNewVersion);
            List<IFeatureData> loFeaturesData = new List<IFeatureData>();
            try
            {
                // Keeps only entries whose feature is still registered and whose version number is
                // at least that of tcNewVersion.
                loFeaturesData = _FeaturesData.AsEnumerable().Where(x => CheckFeaturesValid(x)).ToList();
            }
            catch (Exception e1)
            {
                DB.Registrar_Error (e1);
                // If filtering throws, the stored list is left unchanged and nothing is saved.
                lbResult = false;
            }
            if (lbResult && loFeaturesData != null)
            {
                // The static list must be replaced before saving, because
                // _SaveInternalFeaturesData serializes _FeaturesData. If every entry was filtered
                // out, an empty VALOR is written.
                _oFeaturesData = loFeaturesData;
                _SaveInternalFeaturesData();
            }
        }

        private bool IsLastVersion (string tcVersion)
        {
            return CompareVersions(tcVersion, _Version) == 0;
        }

        private bool IsVersionBefore(string tcVersion)
        {
            return CompareVersions(tcVersion, _Version) < 0;
        }

        /// <summary>
        /// Compares parts numerically, not as text. Example: "1.10" against "1.9.3" parses to
        /// [1,10,0] and [1,9,3]; 10 against 9 gives a positive result.
        /// </summary>
        private int CompareVersions(string v1, string v2)
        {
            int[] parts1 = ParseVersionParts(v1);
            int[] parts2 = ParseVersionParts(v2);
            
            for (int i = 0; i < 3; i++)
            {
                int comparison = parts1[i].CompareTo(parts2[i]);
                if (comparison != 0)
                    return comparison;
            }
            return 0;
        }

        private int[] ParseVersionParts(string version)
        {
            // Missing or non-numeric parts become 0; for example "2.x" parses to [2,0,0].
            string[] parts = version.Split('.');
            int[] result = new int[3];
            
            for (int i = 0; i < 3; i++)
            {
                if (i < parts.Length && int.TryParse(parts[i], out int number))
                {
                    result[i] = number;
                }
                else
                {
                    result[i] = 0;
                }
            }
            return result;
        }

        private void _ChangeFeatureRequest(IFeature loFeature, bool tbEnabled)
        {
            // Drops the cached server answer only when it disagrees with the new state, so a
            // matching answer stays in use.
            IFeatureRequest loFeatureRequest = _oFeaturesRequest.Where(f => f.Id == loFeature._Id).FirstOrDefault();
            if (loFeatureRequest != null && loFeatureRequest.Enabled != tbEnabled)
            {
                _oFeaturesRequest.Remove(loFeatureRequest);
            }
        }

        private void _CreateSaveFeatureData(IFeature toFeature, IFeatureData toFeatureData, bool tbEnabled)
        {
            // A missing entry is created from the feature's Id and version and appended to the
            // shared list before it is saved.
            if (toFeatureData == null)
            {
                toFeatureData = new FeatureData();
                toFeatureData._Id = toFeature._Id;
                toFeatureData._Version = toFeature._Version;
                _FeaturesData.Add(toFeatureData);
            }
            toFeature._Enabled = tbEnabled;
            toFeatureData._Enabled = tbEnabled;
            toFeatureData._User = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            // The install date is stamped with the current time on uninstall as well as install.
            toFeatureData._InstallDate = DateTime.Now;
            // Saves the whole list every time; the save result is ignored.
            _SaveInternalFeaturesData();
        }

        private List<IFeature> _GetInternalFeatures()
        {
            List<Type> loTypes = null;
            List<IFeature> loFeatures = new List<IFeature>();

            bool break_out = false;
            try
            {
                // Cargar características para el núcleo
                loTypes = Assembly.GetAssembly(typeof(Feature))?.GetTypes().Where(t => typeof(IFeature).IsAssignableFrom(t) && !t.IsAbstract).ToList();
                loFeatures = _GetFeaturesByType(loTypes);
            }
            catch (Exception e1)
            {
                // If the core scan throws, add-ons are not scanned, and whatever list was built so
                // far is returned.
                break_out = true;
                DB.Registrar_Error(e1);
            }

            if (!break_out)
            {
                // Cargar Características para los módulos
                foreach (IModulo loAddon in AddonsController.Instance.AddonsManager.GetAddons().Values)
                {
                    if (loAddon._Assembly != null)
                    {
                        try
                        {
                            // An add-on feature whose Id is already registered is skipped, so core
                            // features, then earlier add-ons, take precedence. An exception for
                            // one add-on is logged, and only that add-on is skipped.
                            _GetFeaturesByType(loAddon._Assembly.GetTypes().Where(
                                     t => typeof(IFeature).IsAssignableFrom(t) && !t.IsAbstract).ToList()).ForEach(
                                     f =>
                                     {
                                         if (loFeatures.Where(c => c._Id == f._Id).Count() == 0)
                                         {
                                             loFeatures.Add(f);
                                         }
                            });
                        }
                        catch (Exception e1)
                        {
                            DB.Registrar_Error(e1);
                        }
                    }
                }
            }
            return loFeatures;
        }

        private List<IFeature> _GetFeaturesByType(List<Type> toTypes)
        {
            IFeature loFeature;
            List<IFeature> loFeatures = new List<IFeature>();

            foreach (Type oT in toTypes)
            {
                try
                {
                    // Requires a public parameterless constructor. A type that fails to construct
                    // is logged and left out, without stopping the others.
                    loFeature = Activator.CreateInstance(oT) as IFeature;
                    if (loFeature != null)
                    {
                        loFeatures.Add(loFeature);
                    }
                }
                catch (Exception e1)
                {
                    DB.Registrar_Error(e1);
                }
            }
            return loFeatures;
        }

        private List<IFeatureData> _GetInternalFeaturesData()
        {
            string lcData;

            // La primera vez que accedemos leemos de la base de datos, las siguientes ya lo tenemos en memoria
            if (_oFeaturesData != null)
            {
                return _oFeaturesData;
            }

            // Cargar características de la base de datos
            DataTable loDataTable = new DataTable();
            Criptografia loCripto = new Criptografia();
            List<FeatureData> loFeaturesData = null;

            try
            {
                // The database is chosen from the group's common database when
                // _DbComunesRealGrupoPripal returns a name, and otherwise from ch_DbComunes
                // resolved through SQLDatabaseActual.
                string lcDb = EW_GLOBAL._GetVariable("ch_DbComunes") as string;
                string lcExpDb = GrupoEmpresa._DbComunesRealGrupoPripal();
                if (String.IsNullOrEmpty(lcExpDb))
                {
                    lcDb = DB.SQLDatabaseActual(lcDb);
                }
                else
                {
                    lcDb = lcExpDb;
                }
                if (DB.SQLExec("SELECT VALOR FROM " + DB.SQLDatabaseReal(lcDb, "VARIABLE") + " WHERE VARIABLE = 'FEATURES'", ref loDataTable))
                {
                    if (loDataTable.Rows.Count > 0)
                    {
                        lcData = Convert.ToString(loDataTable.Rows[0]["VALOR"]).Trim();
                        if (!string.IsNullOrEmpty(lcData))
                        {
                            // VALOR holds AES-encrypted JSON. It is decrypted with the key from
                            // _GetControlFeatures, the same key that _SaveInternalFeaturesData
                            // uses.
                            loFeaturesData = (new JavaScriptSerializer()).Deserialize<List<FeatureData>>(loCripto.DesencriptaSimetricaAES(lcData, FUNCTIONS._GetControlFeatures()));
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                // A query, decryption or JSON error is logged and gives an empty list.
                DB.Registrar_Error(e1);
            }

            if (loFeaturesData != null)
            {
                return loFeaturesData.ToList<IFeatureData>();
            }
            // A missing row or an empty value also gives an empty list, not null.
            return new List<IFeatureData>();
        }

        /// <summary>
        /// Almacena en la base de datos los valores de las características instaladas
        /// </summary>
        /// <returns></returns>
        private bool _SaveInternalFeaturesData()
        {
            bool lbResult;
            string lcSQL;
            string lcData = "";

            DataTable loDataTable = new DataTable();
            Criptografia loCripto = new Criptografia();
            List<IFeatureData> loFeaturesData = new List<IFeatureData>();

            try
            {
                // An empty list writes an empty string rather than encrypted "[]".
                if (_FeaturesData.Count > 0)
                {
                    lcData = new JavaScriptSerializer().Serialize(_FeaturesData);
                    lcData = loCripto.EncriptaSimetricaAES(lcData, FUNCTIONS._GetControlFeatures());
                }

                // The save target always comes from _DbComunesRealGrupoPripal, with no fallback to
                // ch_DbComunes.
                string lcDb = GrupoEmpresa._DbComunesRealGrupoPripal();
                lcDb = DB.SQLDatabaseReal(lcDb, "VARIABLE");
                // Upsert: the existing FEATURES row is updated, and otherwise a new one is
                // inserted with TIPO 'C'.
                if (DB.SQLExec("SELECT VALOR FROM " + lcDb + " WHERE VARIABLE = 'FEATURES'", ref loDataTable) && loDataTable.Rows.Count > 0)
                {
                    lcSQL = "UPDATE " + lcDb + " SET VALOR = " + DB.SQLString(lcData) + " WHERE VARIABLE = 'FEATURES'";
                }
                else
                {
                    lcSQL = "INSERT INTO " + lcDb + " (VALOR, VARIABLE, TIPO)  VALUES (" + DB.SQLString(lcData) + ", 'FEATURES', 'C');";
                }
                // Returns the SQLExec result; an exception is logged and returns false.
                lbResult = DB.SQLExec(lcSQL);
                return lbResult;
            }
            catch (Exception e1)
            {
                DB.Registrar_Error(e1);
            }

            // Error
            return false;
        }

        /// <summary>
        /// Comprueba que la característica sea válida para la versión actual
        /// </summary>
        /// <param name="toFeatureData">Característica</param>
        /// <returns>True si es válida</returns>
        private bool CheckFeaturesValid(IFeatureData toFeatureData)
        {
            IFeature toFeature = _Features.AsEnumerable().Where(x => x._Id == toFeatureData._Id).FirstOrDefault();

            // An entry whose feature is no longer registered is invalid.
            return toFeature != null && CheckFeaturesVersion(toFeature);
        }

        /// <summary>
        /// Comprueba que la característica sea válida en función de la versión actual
        /// </summary>
        /// <param name="toFeature">Característica</param>
        /// <returns>True si es válida</returns>
        private bool CheckFeaturesVersion(IFeature toFeature)
        {
            // Compares the numbers extracted by GetVersion, not the full dotted versions.
            return GetVersion(toFeature._Version) >= _VersionInterna;
        }

        /// <summary>
        /// Obtiene la versión de la característica
        /// </summary>
        /// <param name="tcVersion"></param>
        /// <returns></returns>
        private int GetVersion(string tcVersion)
        {
            int liResult = 0;
            // Strings shorter than 7 characters give 0. Otherwise the four characters from index 3
            // are parsed, and non-numeric text leaves 0, because TryParse sets 0 on failure.
            if (tcVersion.Length >= 7)
            {
                int.TryParse(tcVersion.Substring(3, 4), out liResult);
            }
            return liResult;
        }

        /// <summary>
        /// Obtiene la versión actual de la composacion
        /// </summary>
        private int _VersionInterna
        {
            get
            {
                if (_cVersionInterna < 0)
                {
                    // Computed once from the current version, unless _CheckFeatures has already
                    // set it.
                    _cVersionInterna = GetVersion(_Version);
                }
                return _cVersionInterna;
            }
        }

        /// <summary>
        /// Devuelve el Fetaure del Servidor
        /// </summary>
        /// <param name="tcId"></param>
        /// <returns></returns>
        private IFeatureRequest _GetFeatureServer(string tcId)
        {
            var loRequest = _oFeaturesRequest.Where(f => f.Id == tcId).FirstOrDefault();
            if (loRequest != null)
            {
                // An expired answer is discarded so a fresh one is requested below.
                if (loRequest.FechaProximaPeticion < DateTime.Now)
                {
                    _oFeaturesRequest.Remove(loRequest);
                    loRequest = null;
                }
            }
            if (loRequest == null)
            {
                string lcResult;
                string lcError;

                // Returns null when the Id is not registered, and no request is sent.
                IFeature loFeature = GetFeatures().Where(f => f._Id == tcId).FirstOrDefault();
                if (loFeature != null)
                {
                    // The body is the feature with the license code, posted as JSON to
                    // rollout/autoinstallcarac.
                    RequestFeature loRequestFeature = new RequestFeature(loFeature, LICENCIAS._CodigoLicencia());
                    string lcJson = (new JavaScriptSerializer()).Serialize(loRequestFeature);
                    Send(lcJson, out lcError, out lcResult, "rollout/autoinstallcarac", true);

                    // The answer is cached even when the call failed, so it is reused until its
                    // FechaProximaPeticion passes.
                    loRequest = new FeaturesRequest(tcId, lcResult);
                    if (!string.IsNullOrEmpty(lcError))
                    {
                        DB.Registrar_Error(new Exception(lcError));
                    }
                    _oFeaturesRequest.Add(loRequest);
                }
            }
            return loRequest;
        }

        // https://<URL API>/rollout/caracteristicas/<numlicensecom>/<versions>	
        private void Send (string tcParam, out string tcError, out string tcResult, string tcUrl, bool tbPost = true)
        {
            string lcError = "";

            // Sets the TLS protocol before any request is made.
            FUNCTIONS.EstablecerProtocoloTLS();

            // Every request is built from a base address held in a global variable, with a leading
            // slash stripped from the relative path before joining.
            string lcUrlWs = Convert.ToString(EW_GLOBAL._GetVariable("wc_ServicesSage50_WS"));
            if (tcUrl.StartsWith ("/"))
            {
                tcUrl = tcUrl.Substring (1);
            }
            if (tbPost)
            {
                // POST sends tcParam as the body and leaves the error and result to
                // _WebServicePost.
                FUNCTIONS._WebServicePost(lcUrlWs + tcUrl, tcParam, out tcError, out tcResult);
            }
            else
            {
                // GET appends tcParam to the path and removes a doubled slash at the join.
                if (tcUrl.EndsWith("/") && tcParam.StartsWith ("/"))
                {
                    tcParam = tcParam.Substring (1);
                }
                tcResult = FUNCTIONS.Realizar_Peticion_Web(lcUrlWs + tcUrl + tcParam, ref lcError);
                tcError = lcError;

            }
        }

        /// <summary>
        /// Devuelve la lista de características que vienen del servidor
        /// </summary>
        private List<FeatureServer> _GetFeaturesServer()
        {
            string lcResult, lcError= string.Empty;

            FeaturesServerRequest loRequest = null;
            try
            {
                loRequest = _oFeaturesRequest.Where(f => f.GetType() == typeof(FeaturesServerRequest)).FirstOrDefault() as FeaturesServerRequest;
                // Downloads when nothing is cached, or when the retry marker's next-request time
                // has passed.
                if (_oFeaturesServer == null || (loRequest != null && loRequest.FechaProximaPeticion < DateTime.Now))
                {
                    // GET path: license code, then the current version number.
                    string lcParam = LICENCIAS._CodigoLicencia() + "/" + VersionNumber._Sage50Version;
                    Send(lcParam, out lcError, out lcResult, "rollout/caracteristicas/", false);
                    // An empty or unparseable answer leaves null here, or throws, and both cases
                    // are treated as failure below.
                    _oFeaturesServer = (new JavaScriptSerializer()).Deserialize<List<FeatureServer>>(lcResult);
                }
            }
            catch(Exception e1)
            {
                DB.Registrar_Error(e1);
            }
            finally
            {
                if (_oFeaturesServer == null)
                {
                    // On failure, an empty list is cached so callers keep working, and a retry
                    // marker is added or moved on.
                    _oFeaturesServer = new List<FeatureServer>();
                    if (loRequest != null)
                    {
                        // The marker moves one day from its previous date, not from now. If it was
                        // already two days overdue, it stays overdue, so the next call retries at
                        // once.
                        loRequest.FechaProximaPeticion = loRequest.FechaProximaPeticion.AddDays(1);
                    }
                    else
                    {
                        _oFeaturesRequest.Add(new FeaturesServerRequest());
                    }
                }
                else
                {
                    if (loRequest != null)
                    {
                        // A successful download removes the retry marker.
                        _oFeaturesRequest.Remove(loRequest);
                    }
                }
            }
            return _oFeaturesServer;
        }

        /// <summary>
        /// Envia la la información al wS de que se ha instalado o desinstalado la cacacterística
        /// </summary>
        /// <param name="loFeature"></param>
        private void _InfoServer(IFeature loFeature, bool tbEnabled)
        {
            string lcJson;
            string lcResult, lcError;

            // The endpoint depends on whether the feature was installed or uninstalled.
            string lcUrl = tbEnabled == true ? "manualinstallcarac" : "manualuninstallcarac";
            RequestFeature loRequest = new RequestFeature(loFeature, LICENCIAS._CodigoLicencia());
            lcJson = (new JavaScriptSerializer()).Serialize(loRequest);
            Send(lcJson, out lcError, out lcResult, "rollout/" + lcUrl);
            // Clears the cached server list so the next GetFeaturesData downloads the new state.
            _oFeaturesServer = null;

            if (!string.IsNullOrEmpty(lcError))
            {
                // A send error is only logged: nothing is retried and the caller is not told.
                DB.Registrar_Error(new Exception(lcError));
            }
        }
    }
}
