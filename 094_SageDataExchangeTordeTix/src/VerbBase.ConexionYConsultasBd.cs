using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Data;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;


namespace Sage.Data.Exchange.TordeTix
{
    public abstract partial class VerbBase : DbVerbImplementation
    {
        #region Member variables

        //Variables que pueden ser utilizadas desde la clase heredada de Unit test, fijando los datos a mano cuando la clase no se ejecuta desde Overdrive (por estar en Unit Test)
        public static string _unitTestDataset = null;
        public static string _unitTestCommons = null;
        public static string _unitTestEjercicio = null;

        /// <summary>
        /// The property names listed here are matched by name in the derived verbs.
        /// </summary>
        protected List<string> ObjectPropertiesToUnflatten = new List<string>()
        {
            "extensionProperties"
        };

        protected List<string> ObjectPropertiesToSerialize = new List<string>()
        {
            "extensionProperties"
        };

        /// <summary>
        /// Diccionario de variables cacheables para la ejecución de GetDBQueryValue()
        /// </summary>
        private static Dictionary<string, string> _cacheDbQueries = new Dictionary<string, string>();

        /// <summary>
        /// Indica si se ha inicializado previamente un acceso con Sage50.
        /// </summary>
        static bool _databaseConnected = false;

        #endregion

        #region Sage50 Connection control and dynamic helpers

        /// <summary>
        /// Controla la conexión con el ERP Sage50 y ejecuta el método ConnectToSage50WithParamsInternal()
        /// </summary>
        /// <returns>True si la conexión termina correctamente</returns>
        protected bool ConnectToSage50WithParams(string S50AppPath, string Server, string Uid, string PwdUnencrypted, string S50CommonDatabase, string Database, string DatasetIdentifier)
        {
            //Si ya habia una conexion abierta con los mismos parametros, no hacer nada
            if (_databaseConnected && _databaseConnectionParameters.Item1 == S50CommonDatabase &&
                _databaseConnectionParameters.Item2 == Database && _databaseConnectionParameters.Item3 == DatasetIdentifier)
            {
                return true;
            }

            bool error;

            try
            {
                // The fiscal year is resolved before connecting. Outside a verb context this
                // throws unless _unitTestEjercicio has been set.
                error = TordeTixBizRuleConnector.ConnectToSage50WithParamsInternal(S50AppPath, Server, Uid, PwdUnencrypted,
                    S50CommonDatabase, Database, DatasetIdentifier, GetCurrentEjercicioS50());
            }
            catch (System.Exception e)
            {

                throw new VerbExecutionException(new NotificationMessage("Fallo de conexion con Sage50.", ""), false, e);
            }

            //Guardar el resultado.
            if (error)
            {
                _databaseConnected = true;
                _databaseConnectionParameters = new Tuple<string, string, string>(S50CommonDatabase, Database, DatasetIdentifier);
            }

            return error;
        }

        /// <summary>
        /// Asigna una variable global a EW
        /// </summary>
        protected void AsignarUsuarioSage50Global(string S50AppPath, string usuario)
        {
            // The assembly is loaded from the ERP install folder on every call, and no handle is
            // cached here.
            Assembly objEnsamblado = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, "librerias", "brinoria.global.dll"));
            var cls = objEnsamblado.GetType("brinoria.global.EW_GLOBAL");
            var miMetodo = cls.GetMethod("ValorEnClave_VarGlob");
            miMetodo.Invoke(null, new object[] { "wc_usuario", usuario });
        }

        protected object GetValorEWGlobal(string S50AppPath, string nombreVariable)
        {
            Assembly objEnsamblado = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, "librerias", "brinoria.global.dll"));
            var cls = objEnsamblado.GetType("brinoria.global.EW_GLOBAL");
            var miMetodo = cls.GetMethod("_GetVariable", new Type[] { typeof(string) });
            return miMetodo.Invoke(null, new object[] { nombreVariable });
        }

        private Type GetTypeDBClassS50(string S50AppPath)
        {
            // The assembly is loaded once and kept. After that, later calls ignore S50AppPath, so
            // the first path given decides which library is used.
            if (assemblyDB == null)
            {
                string filePath = Path.Combine(S50AppPath, fileNameLibreriaDB);
                assemblyDB = TordeTixBizRuleConnector.CargarLibreriaS50(filePath);
            }
            return assemblyDB.GetType(classNameLibreriaDB);
        }



        protected DateTime GetDBDateTime(string S50AppPath)
        {
            object value = null;
            try
            {
                value = GetTypeDBClassS50(S50AppPath).GetMethod("SQLGetDate").Invoke(null, new object[] { });
                if (value == null)
                {
                    return DateTime.MinValue;
                }

            }
            catch (Exception ex)
            {
                LogarExcepcion(nameof(GetDBDateTime), ex);
                throw new VerbExecutionException(new NotificationMessage("Fallo de conexion con Sage50.", ""), false, ex);
            }

            // When the call returns null, DateTime.MinValue is returned instead of the cast below
            // being attempted.
            return (System.DateTime)value;

        }

        /// <summary>
        /// Fecha compatible con SQL Server. Acepta horas y mintutos. El resultado compatible difiere si es con un mssql local o mssql remoto
        /// </summary>
        protected string GetSQLServerCompatibleDatetime(string S50AppPath, DateTime fecha, bool includeTime = false)
        {
            try
            {
                var ms = GetTypeDBClassS50(S50AppPath).GetMethod("SQLString", new Type[] { typeof(object), typeof(int), typeof(char), typeof(bool) });
                // Arguments are passed positionally to the library's SQLString overload. Their
                // order and types must match that overload or Invoke will fail.
                return ms.Invoke(null, new object[] { fecha, 0/*sin a,b*/, ' '/*yes,no,blanco*/, false/*do not convert null to text*/ }).ToString();
            }
            catch (Exception ex)
            {
                LogarExcepcion(nameof(GetSQLServerCompatibleDatetime), ex);
                throw new VerbExecutionException(new NotificationMessage("Fallo de conexion con Sage50.", ""), false, ex);
            }
        }






        /// <summary>
        /// Consultar el código de la empresa actual
        /// </summary>
        protected string GetCurrentCodigoEmpresaS50(string S50AppPath)
        {
            // The company GUID is escaped before it is embedded in the literal. If
            // GetDBGetQualifiedTableName returns "" the FROM clause becomes empty, and an empty
            // query result gives "".
            string queryCompGUID = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "empresa") + /*anexo*/" WHERE [GUID_ID] = '" + EscapeSqlLiteral(GetCurrentGUIDEmpresaS50(S50AppPath)) + "'";
            return GetDBQueryValue(S50AppPath, queryCompGUID, true);
        }

        protected string GetCurrentGUIDDataset()
        {
            if (_localVerbDataContext != null)
            {
                return _localVerbDataContext.Dataset.Identifier;
            }
            else
            {
                if (_unitTestDataset != null)
                {
                    return _unitTestDataset;
                }


                // Outside a verb context, the unit test must set this static value first. It then
                // applies to all instances.
                throw new Exception("Es necesario rellenar _unitTestDataset si no se ejecuta el VerbBase desde Overdrive. Llamar a FillNeededDatasetContextVariables() en UnitTest");
            }
        }

        protected string GetCurrentComunesS50()
        {
            if (_localVerbDataContext != null)
            {
                return (_localVerbDataContext.Dataset as TordeTixDataset).S50CommonDatabase;
            }
            else
            {
                if (_unitTestCommons != null)
                {
                    return _unitTestCommons;
                }


                throw new Exception("Es necesario rellenar _unitTestCommons si no se ejecuta el VerbBase desde Overdrive. Llamar a FillNeededDatasetContextVariables() en UnitTest");
            }
        }

        protected string GetCurrentEjercicioS50()
        {
            if (_localVerbDataContext != null)
            {
                // This takes the first four characters of the database name as the fiscal year. It
                // throws if the name is shorter than four characters, and also if the dataset is
                // not a TordeTixDataset.
                return (_localVerbDataContext.Dataset as TordeTixDataset).Database.Substring(0, 4);
            }
            else
            {
                if (_unitTestEjercicio != null)
                {
                    return _unitTestEjercicio;
                }


                throw new Exception("Es necesario rellenar _unitTestEjercicio si no se ejecuta el VerbBase desde Overdrive. Llamar a FillNeededDatasetContextVariables() en UnitTest");
            }
        }

        /// <summary>
        /// Consultar el GUID de la empresa actual
        /// </summary>
        protected string GetCurrentGUIDEmpresaS50(string S50AppPath)
        {
            // The GUID is resolved once per instance and then reused. A resolved empty string is
            // still not null, so it is cached as well.
            if (_cachedCompanyGUID == null)
            {
                string guidDS = GetCurrentGUIDDataset();
                if (_localVerbDataContext == null)
                {
                    // This branch runs only outside a verb context. It looks up the company
                    // through INT_AUT and falls back to the dataset GUID when nothing is found.
                    string queryEmpresa = "SELECT emp.[GUID_ID] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "empresa") + " emp INNER JOIN " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "INT_AUT")
                                            + " INTAUT ON INTAUT.EMPRESA = emp.CODIGO WHERE INTAUT.[GUID_ID] = '" + EscapeSqlLiteral(guidDS) + "'";

                    _cachedCompanyGUID = GetDBQueryValue(S50AppPath, queryEmpresa, true).Trim();

                    if (string.IsNullOrEmpty(_cachedCompanyGUID))
                    {
                        _cachedCompanyGUID = guidDS;
                    }
                }
                else if (string.IsNullOrEmpty((_localVerbDataContext.Dataset as TordeTixDataset).LicenseProvider))
                {
                    // Without a license provider, the dataset identifier itself is used as the
                    // company GUID, and no query is run.
                    _cachedCompanyGUID = guidDS;
                }
                else
                {
                    string queryEmpresa = "SELECT emp.[GUID_ID] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "empresa") + " emp INNER JOIN " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "INT_AUT")
                                            + " INTAUT ON INTAUT.EMPRESA = emp.CODIGO WHERE INTAUT.[GUID_ID] = '" + EscapeSqlLiteral(guidDS) + "'";

                    // With a license provider there is no fallback, so an unmatched lookup leaves
                    // the cached GUID as "".
                    _cachedCompanyGUID = GetDBQueryValue(S50AppPath, queryEmpresa, true).Trim();
                }
            }
            return _cachedCompanyGUID;
        }

        /// <summary>
        /// Escapa las comillas simples de un valor que se incluye como literal en una sentencia SQL
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling single quotes keeps a value inside a quoted SQL literal. For example,
            // O'Hara becomes O''Hara. A null value stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Realiza la consulta SQL contra el dataset y devuelve la primera celda encontrada
        /// </summary>
        /// <returns>El valor de la primera columna del primer registro. Cadena vacia si no hay resultados</returns>
        protected string GetDBQueryValue(string S50AppPath, string query, bool cacheable = false)
        {
            // Cached results are keyed by the exact query text and kept in a static dictionary, so
            // they are shared by every verb instance and live for the whole process. They are
            // never evicted, so a cached value stays as it was even if the database changes
            // afterwards.
            if (!cacheable || !_cacheDbQueries.ContainsKey(query))
            {
                object value = null;
                DataTable result = new DataTable();
                try
                {
                    TordeTixDebugWritter.WriteDebugLine("GetDBQueryValue: " + query);
                    var miMetodo = GetTypeDBClassS50(S50AppPath).GetMethod("SQLExec", new Type[] { typeof(string), typeof(DataTable).MakeByRefType(), typeof(int), typeof(bool) });
                    // The DataTable is passed by reference. The call can fill the same instance in
                    // place or assign a new one, so it is read back from the argument array.
                    object[] sqlExecArgs = new object[] { query, result, 0/*sin a,b*/, false/*No es nulleable*/ };
                    value = miMetodo.Invoke(null, sqlExecArgs);
                    result = sqlExecArgs[1] as DataTable ?? result;

                    // A failed call, a false result and an empty result set are all handled the
                    // same way. Each one yields an empty string, so a caller cannot tell "no rows"
                    // apart from "query failed".
                    if (value == null || (bool)value == false || result.Rows.Count == 0)
                    {
                        var miPropiedad = GetTypeDBClassS50(S50AppPath).GetField("Error_Message");
                        string msg = miPropiedad.GetValue(null).ToString();
                        TordeTixDebugWritter.WriteDebugLine("GetDBQueryValue: Resultado vacio " + (!string.IsNullOrWhiteSpace(msg) ? $". Mensaje error desde S50: {msg}" : ""));
                        // The library's static error message is cleared after it is read, so a
                        // later call does not report this failure again.
                        miPropiedad.SetValue(null, "");
                        if (cacheable)
                        {
                            // An empty result is cached too, so a cacheable query that returned
                            // nothing will keep returning "" and is never retried.
                            _cacheDbQueries.Add(query, "");
                        }
                        else 
                        {
                            TordeTixDebugWritter.WriteDebugLine("GetDBQueryValue: Devolviendo ''");
                            return "";
                        }
                    }
                    else 
                    {   
                        //Devolvemos lo primero.
                        if (cacheable)
                        {
                            // Only the first column of the first row is kept. For example, a query
                            // returning rows ("A",1) and ("B",2) caches "A".
                            _cacheDbQueries.Add(query, result.Rows[0][0].ToString());
                        }
                        else
                        {
                            string r = result.Rows[0][0].ToString();
                            TordeTixDebugWritter.WriteDebugLine("GetDBQueryValue: Devolviendo " + r);
                            return r;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogarExcepcion(nameof(GetDBQueryValue), ex);
                    throw new VerbExecutionException(new NotificationMessage($"Fallo de ejecución de comando SQL en Sage50: {query}", ""), false, ex);
                }

                // This is reached only when the query was not cached yet. The value has just been
                // added to the cache, and the return below reads it back from there.
                TordeTixDebugWritter.WriteDebugLine("GetDBQueryValue: Devolviendo " + _cacheDbQueries[query]);
            }

            return _cacheDbQueries[query];
        }


        /// <summary>
        /// Ejecuta una sentencia SQL (delete, update, insert) contra el data set de S50
        /// </summary>
        /// <param name="query">Sentencia SQL. Delete, insert o update</param>
        /// <returns>Número de filas afectadas. -1 si se producen errores</returns>
        protected int ExecuteDBCommand(string S50AppPath, string query)
        {
            object value = null;
            int numRowsAffected = -1;
            try
            {
                TordeTixDebugWritter.WriteDebugLine("ExecuteDBCommand: " + query);
                var miMetodo = GetTypeDBClassS50(S50AppPath).GetMethod("SQLExec", new Type[] { typeof(string), typeof(int).MakeByRefType() });
                // The second element is the by-ref row count. After Invoke it holds whatever the
                // library wrote back, and it stays null if nothing was written.
                object[] parametersArray = new object[] { query, null };
                value = miMetodo.Invoke(null, parametersArray);

                /**
                    malla – Número de filas afectadas
                    Puede devolver el siguiente tipo de datos: System.DBNull si hay error o NULL si es vacio

                 */
                if (value == null || (bool)value == false || !(parametersArray[1] is int))
                {
                    var miPropiedad = GetTypeDBClassS50(S50AppPath).GetField("Error_Message");
                    string msg = miPropiedad.GetValue(null).ToString();
                    TordeTixDebugWritter.WriteDebugLine("ExecuteDBCommand ejecución erronea. Mensaje: " + msg);
                    miPropiedad.SetValue(null, "");
                    // When the call fails without throwing, -1 is returned. Exceptions from the
                    // call are wrapped and rethrown as VerbExecutionException instead of producing
                    // -1.
                    return -1;
                }
                else
                {
                    numRowsAffected = Convert.ToInt32(parametersArray[1]);
                    TordeTixDebugWritter.WriteDebugLine("ExecuteDBCommand ejecución correcta. Filas afectadas " + numRowsAffected);
                }
            }
            catch (Exception ex)
            {
                LogarExcepcion(nameof(ExecuteDBCommand), ex);

                throw new VerbExecutionException(new NotificationMessage($"Fallo de ejecución de comando SQL en Sage50: {query}", ""), false, ex);
            }
            return numRowsAffected;
        }

        /// <summary>
        /// Devuelve la estructura [base_comunes].[dbo].[clientes] en el a tabla dado como parámetro
        /// </summary>
        protected string GetDBGetQualifiedTableName(string S50AppPath, string tableName)
        {
            string value = null;
            try
            {
                //GetMethod eliminará la ambiguedad de SQLDatabase(int id, string whn, int a, int b).
                value = GetTypeDBClassS50(S50AppPath).GetMethod("SQLDatabase", new Type[] { typeof(string) }).Invoke(null, new object[] { tableName }) as string;
                // A null or empty qualified name is returned as "". Callers that build queries
                // from it get a query with no table name instead of an exception.
                if (value == null || string.IsNullOrEmpty(value))
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                LogarExcepcion(nameof(GetDBGetQualifiedTableName), ex);
                throw new VerbExecutionException(new NotificationMessage($"Fallo de ejecución de comando SQL en Sage50. Buscando tabla: {tableName}", ""), false, ex);
            }

            return value;

        }

        /// <summary>
        /// Devuelve la estructura [base_comunes].[dbo].[clientes] en el a tabla dado como parámetro
        /// </summary>
        protected string GetDBGetQualifiedTableName(string S50AppPath, string database, string tableName)
        {
            string value = null;
            try
            {
                //GetMethod eliminará la ambiguedad de SQLDatabase(int id, string whn, int a, int b).
                value = GetTypeDBClassS50(S50AppPath).GetMethod("SQLDatabase", new Type[] { typeof(string), typeof(string) }).Invoke(null, new object[] { database, tableName }) as string;
                // As in the single-argument overload, a null or empty result is returned as "".
                if (value == null || string.IsNullOrEmpty(value))
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                LogarExcepcion(nameof(GetDBGetQualifiedTableName), ex);
                throw new VerbExecutionException(new NotificationMessage($"Fallo de ejecución de comando SQL en Sage50. Buscando tabla: {tableName}", ""), false, ex);
            }

            return value;

        }


        #endregion

    }
}
