/*
 * Runs a SQL query loaded from JSON against a Sage 50 dataset, first refreshing an add-in's
 * temporary available-stock table and then replacing bracketed placeholders in the query text.
 * OnRun switches the thread to Spanish culture and blocks while it connects to Sage 50 and asks
 * the ECOMME or PREVEN add-in library to rebuild its stock table. It then restores the culture,
 * resolves the placeholders from the TordeTixDataset and hands the resolved text to the base
 * query. The refresh has to come before substitution because it looks for the raw placeholders in
 * _query. Static fields hold the connection parameters, the per-domain refresh flags and the
 * server-path cache, so they are shared by every instance in the process.
 */
using Newtonsoft.Json;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Sage.Data.Exchange.TordeTix.Queries
{
    internal class JsonSQLDataQueryS50cES : JsonSQLDataQuery
    {
        public JsonSQLDataQueryS50cES() : base() { }
        #region context
        /// <summary>
        /// Placeholder tokens that are replaced in ProcessQueryMetasymbols. ECOMME and PREVEN also
        /// decide whether ConectarYRellenarTemporalesS50 rebuilds the matching stock table.
        /// </summary>
        protected static String COMUNES_META_STRING = "[**COMUNES**]";
        protected static String EJERCICIO_META_STRING = "[**EJERCICIO**]";
        protected static String TPV_META_STRING = "[**TPV**]";
        protected static String LOTES_META_STRING = "[**LOTES**]";
        protected static String ID_EMPRESA_META_STRING = "[**ID_EMPRESA**]";
        protected static String SERVIDOR_S50_META_STRING = "[**SERVER_PATH**]";
        protected static String ECOMMERCE_ADDIN_META_STRING = "[**ECOMME**]";
        protected static String PREVENTA_ADDIN_META_STRING = "[**PREVEN**]";
        /// <summary>
        /// Keyed by S50AppPath. The value is the server path from config.ini, or the app path
        /// itself, always ending in a backslash.
        /// </summary>
        protected static Dictionary<string, string> _cacheRutasServer50 = new Dictionary<string, string>();
        /// <summary>
        /// Each flag is set once per process after the first refresh attempt for its domain, so
        /// later queries skip the rebuild.
        /// </summary>
        protected static bool _temporalStockTableRefreshedEcommerce = false;
        protected static bool _temporalStockTableRefreshedPreventa = false;
        /// <summary>
        /// Together with the parameter tuple, lets repeated runs that use the same common database,
        /// database and identifier skip reconnecting.
        /// </summary>
        private static bool _databaseConnected = false;
        private static Tuple<string, string, string> _databaseConnectionParameters = null;
        #endregion


        /// <summary>
        /// Filled from the JSON property "filterStrings" when LoadFrom deserializes the query.
        /// </summary>
        [JsonProperty("filterStrings")]
        public string[] FilterStrings { get; set; }

        protected override Sage.Data.Exchange.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {

            // The current cultures are saved so they can be put back once the Spanish-culture
            // connection and refresh step finishes.
            CultureInfo cl = Thread.CurrentThread.CurrentCulture;
            CultureInfo cui = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
            // Wait blocks until the connection and refresh finish. An exception that is not caught
            // inside surfaces here wrapped in an AggregateException.
            Task.Run(() => ConectarYRellenarTemporalesS50(context)).Wait();

            Thread.CurrentThread.CurrentCulture = cl; //restauramos la cultura original del hilo para evitar efectos secundarios
            Thread.CurrentThread.CurrentUICulture = cui; //restauramos la cultura original del hilo para evitar efectos secundarios

            // Substitution rewrites _query, so any later run on the same instance sees
            // already-resolved text with no placeholders left.
            ProcessQueryMetasymbols(context);
            return base.OnRun(context, stateBefore);
        }

        /// <summary>
        /// ecommerce and preventa are handled independently. A query containing both placeholders
        /// connects once, thanks to the parameter check in ConnectToSage50WithParams, and then
        /// fills both tables.
        /// </summary>
        private void ConectarYRellenarTemporalesS50(DataContext context)
        {
            if (!_temporalStockTableRefreshedEcommerce) //ya hay un mecanismo en tabla temporal: no hay que hacer nada pq la query puede ser cacheada
            {
                var d = context.Dataset as TordeTixDataset;
                // The first four characters of Database are passed as the ejercicio argument, the
                // same value EJERCICIO resolves to. A Database of "ABCD0012" gives "ABCD".
                if (_query.Contains(ECOMMERCE_ADDIN_META_STRING) && ConnectToSage50WithParams(d.S50AppPath, d.Server, d.Uid, d.PwdUnencrypted, d.S50CommonDatabase, d.Database, d.Identifier, d.Database.Substring(0, 4)))
                {
                    try
                    {
                        this.FillUpTemporalAvailableStockTable(context, "ecommerce");
                    }
                    catch (Exception ex)
                    {
                        LogarExcepcion("FillUpTemporalAvailableStockTable ecommerce", ex);
                    }
                    // The flag is set even when the fill threw and was logged, so a failed refresh
                    // is not retried for the rest of the process.
                    _temporalStockTableRefreshedEcommerce = true;
                }
            }
            if (!_temporalStockTableRefreshedPreventa) //ya hay un mecanismo en tabla temporal: no hay que hacer nada pq la query puede ser cacheada
            {
                var d = context.Dataset as TordeTixDataset;
                if (_query.Contains(PREVENTA_ADDIN_META_STRING) && ConnectToSage50WithParams(d.S50AppPath, d.Server, d.Uid, d.PwdUnencrypted, d.S50CommonDatabase, d.Database, d.Identifier, d.Database.Substring(0, 4)))
                {
                    try
                    {
                        this.FillUpTemporalAvailableStockTable(context, "preventa");
                    }
                    catch (Exception ex)
                    {
                        LogarExcepcion("FillUpTemporalAvailableStockTable preventa", ex);
                    }
                    _temporalStockTableRefreshedPreventa = true;
                }
            }
        }


        /// <summary>
        /// Deserializes from the first JSON token and attaches the adapter. Returns null when the
        /// stream has no token to read. Disposing the StreamReader also closes the passed stream.
        /// </summary>
        public static new JsonSQLDataQueryS50cES LoadFrom(IDataSyncAppService adapter, System.IO.Stream stream)
        {
            using (StreamReader sr = new StreamReader(stream))
            using (JsonTextReader jsonReader = new JsonTextReader(sr))
            {
                JsonSerializer jsonSerializer = new JsonSerializer();
                if (jsonReader.Read())
                {
                    var retval = jsonSerializer.Deserialize<JsonSQLDataQueryS50cES>(jsonReader);
                    retval.Adapter = adapter;
                    return retval;
                }
            }
            return null;
        }




        /// <summary>
        /// The four add-in-style tokens take the last two characters of Database. For "ABCD0012"
        /// that gives TPV00012, LOTES012, ECOMME12 and PREVEN12, while EJERCICIO becomes "ABCD". A
        /// Database shorter than the substring length throws ArgumentOutOfRangeException.
        /// </summary>
        private void ProcessQueryMetasymbols(DataContext _currentContext)
        {
            string str_pq = _query;
            if (_currentContext != null && str_pq.Contains(COMUNES_META_STRING))
            {
                str_pq = str_pq.Replace(COMUNES_META_STRING, (_currentContext.Dataset as TordeTixDataset).S50CommonDatabase);
            }
            if (_currentContext != null && str_pq.Contains(TPV_META_STRING))
            {
                var numeroEmpresa = (_currentContext.Dataset as TordeTixDataset).Database.Substring((_currentContext.Dataset as TordeTixDataset).Database.Length - 2, 2);
                str_pq = str_pq.Replace(TPV_META_STRING, "TPV000" + numeroEmpresa);
            }
            if (_currentContext != null && str_pq.Contains(LOTES_META_STRING))
            {
                var numeroEmpresa = (_currentContext.Dataset as TordeTixDataset).Database.Substring((_currentContext.Dataset as TordeTixDataset).Database.Length - 2, 2);
                str_pq = str_pq.Replace(LOTES_META_STRING, "LOTES0" + numeroEmpresa);
            }
            if (_currentContext != null && str_pq.Contains(ECOMMERCE_ADDIN_META_STRING))
            {
                var numeroEmpresa = (_currentContext.Dataset as TordeTixDataset).Database.Substring((_currentContext.Dataset as TordeTixDataset).Database.Length - 2, 2);
                str_pq = str_pq.Replace(ECOMMERCE_ADDIN_META_STRING, "ECOMME" + numeroEmpresa);
            }
            if (_currentContext != null && str_pq.Contains(PREVENTA_ADDIN_META_STRING))
            {
                var numeroEmpresa = (_currentContext.Dataset as TordeTixDataset).Database.Substring((_currentContext.Dataset as TordeTixDataset).Database.Length - 2, 2);
                str_pq = str_pq.Replace(PREVENTA_ADDIN_META_STRING, "PREVEN" + numeroEmpresa);
            }
            if (_currentContext != null && str_pq.Contains(EJERCICIO_META_STRING))
            {
                str_pq = str_pq.Replace(EJERCICIO_META_STRING, (_currentContext.Dataset as TordeTixDataset).Database.Substring(0, 4));
            }
            if (_currentContext != null && str_pq.Contains(ID_EMPRESA_META_STRING))
            {
                str_pq = str_pq.Replace(ID_EMPRESA_META_STRING, (_currentContext.Dataset as TordeTixDataset).Identifier);
            }
            if (_currentContext != null && str_pq.Contains(SERVIDOR_S50_META_STRING))
            {
                // The server path is resolved only when this placeholder is present, and resolving
                // it can throw NotSupportedException for a path that begins with a backslash.
                str_pq = str_pq.Replace(SERVIDOR_S50_META_STRING, GetS50cServerPath(_currentContext));
            }
            _query = str_pq;
            TordeTixDebugWritter.WriteDebugLine("Ejecutando query de datos: " + str_pq);
        }

        private string GetS50cServerPath(DataContext _currentContext)
        {
            var rutaDatasetS50 = (_currentContext.Dataset as TordeTixDataset).S50AppPath;
            return GetS50cServerPath(rutaDatasetS50);
        }

        /// <summary>
        /// Finds the first line that is exactly "[SERVIDOR]" and takes the next non-blank line as
        /// the server path. If there is no such line or no config.ini, the app path itself is used.
        /// With no config file, "C:\S50" becomes "C:\S50\". The result is cached even in that
        /// fallback case.
        /// </summary>
        private string GetS50cServerPath(string rutaDatasetS50)
        {
            string rutaConfigFile = Path.Combine(rutaDatasetS50, "config.ini");
            if (!_cacheRutasServer50.ContainsKey(rutaDatasetS50))
            {
                string serverPath = rutaDatasetS50;
                if (File.Exists(rutaConfigFile))
                {
                    string[] lines = File.ReadAllLines(rutaConfigFile);
                    for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                    {
                        string line = lines[lineIndex];
                        // The match is exact, so a section header with a different case or
                        // surrounding spaces is not recognised.
                        if (line == "[SERVIDOR]")
                        {
                            int valueIndex = lineIndex + 1;
                            for (; valueIndex < lines.Length && string.IsNullOrWhiteSpace(lines[valueIndex]); valueIndex++) ;
                            if (valueIndex < lines.Length) serverPath = lines[valueIndex];
                            break;
                        }
                    }
                }
                // The trailing backslash is added so callers can append file or folder names
                // directly after the substituted path.
                if (!serverPath.EndsWith(@"\")) serverPath += @"\";
                _cacheRutasServer50.Add(rutaDatasetS50, serverPath);
            }
            // This check runs on every call, including cache hits, so a cached path that starts
            // with a backslash throws each time.
            if (_cacheRutasServer50[rutaDatasetS50].StartsWith(@"\"))
            {
                string errorMsg = "No se pudo continuar con el envío de datos del SDI porque la ruta del [SERVIDOR] en el fichero de configuración " + rutaConfigFile + " aparece como ruta de red, y para poder sincronizar correctamente debe ser una ruta local";
                TordeTixDebugWritter.WriteDebugLine(errorMsg);
                throw new System.NotSupportedException(errorMsg);
            }
            return _cacheRutasServer50[rutaDatasetS50];
        }



        /// <summary>
        /// Loads librerias\gardenix.&lt;domain&gt;.dll from the Sage 50 app folder and creates its
        /// AdapterHelpers type through the parameterless constructor. It then calls
        /// GenerateTableAvailableStock through dynamic dispatch. If the type is missing, GetType
        /// returns null and CreateInstance throws, which the caller catches and logs.
        /// </summary>
        private bool FillUpTemporalAvailableStockTable(DataContext _currentContext, string SDIDomain)
        {
            var rutaDatasetS50 = (_currentContext.Dataset as TordeTixDataset).S50AppPath;

            var libraryPath = "librerias\\gardenix." + SDIDomain + ".dll";
            var assembly = Assembly.LoadFrom(Path.Combine(rutaDatasetS50, libraryPath));
            var ecommerceType = assembly.GetType("gardenix." + SDIDomain + ".Negocio.Clases.AdapterHelpers");
            dynamic ecommerceHelperInstance = Activator.CreateInstance(ecommerceType);
            TordeTixDebugWritter.WriteDebugLine($"Llamando a método de S50c: gardenix.{SDIDomain}.Negocio.Clases.AdapterHelpers.GenerateTableAvailableStock()");
            bool returnValue = ecommerceHelperInstance.GenerateTableAvailableStock();
            TordeTixDebugWritter.WriteDebugLine("Resultado de llamada a GenerateTableAvailableStock() en S50:" + returnValue.ToString());
            return returnValue;
        }

        /// <summary>
        /// Only the common database, the database and the identifier are compared. A change to the
        /// app path, server, user, password or ejercicio alone reuses the existing connection.
        /// </summary>
        protected bool ConnectToSage50WithParams(String S50AppPath, String Server, String Uid, String PwdUnencrypted, String S50CommonDatabase, String Database, String DatasetIdentifier, string ejercicio)
        {
            if (_databaseConnected && _databaseConnectionParameters.Item1 == S50CommonDatabase && _databaseConnectionParameters.Item2 == Database && _databaseConnectionParameters.Item3 == DatasetIdentifier) //no hay que hacer nada si ya estamos conectados
                return true; //estamos conectados y los mismos parámetros: no hay que hacer nada

            var result = TordeTixBizRuleConnector.ConnectToSage50WithParamsInternal(S50AppPath, Server, Uid, PwdUnencrypted, S50CommonDatabase, Database, DatasetIdentifier, ejercicio);
            if (result)
            {
                _databaseConnected = true;
                // The parameters are recorded only after a successful connection, so a failed
                // attempt is retried on the next call.
                _databaseConnectionParameters = new Tuple<string, string, string>(S50CommonDatabase, Database, DatasetIdentifier);
            }
            return result;
        }

        /// <summary>
        /// Builds one multi-line message from the exception's message and stack, any inner
        /// exception, and the first notification of a VerbExecutionException. The message goes to
        /// both the debug writer and the performance tracker.
        /// </summary>
        protected void LogarExcepcion(string caller, Exception ex)
        {
            var error = "Excepcion durante el proceso de las queries en " + caller + ": ";
            error += Environment.NewLine + "          - Exception message: " + ex.Message + Environment.NewLine + "          - Pila: " + ex.StackTrace;
            if (ex.InnerException != null)
            {
                error += Environment.NewLine + "          - Inner exception message: " + ex.InnerException.Message + Environment.NewLine + "          - Pila Inner Exception: " + ex.InnerException.StackTrace;
            }
            if (ex is VerbExecutionException && (ex as VerbExecutionException).NotificationMessages != null && (ex as VerbExecutionException).NotificationMessages.Count > 0)
            {
                error += Environment.NewLine + "          - Verb exception message: " + (ex as VerbExecutionException).NotificationMessages[0].Message;
            }
            TordeTixDebugWritter.WriteDebugLine(error);
            TordeTixPerformanceTracker.WriteExceptionDebugLine(error);
        }
    }
}
