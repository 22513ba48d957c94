using Sage.Data.Exchange.Model;
using System;
using System.Reflection;

namespace Sage.Data.Exchange.TordeTix
{
    internal static class TordeTixBizRuleConnector
    {
        /// <summary>
        /// Cached on first load from whichever S50AppPath is passed first; later calls with another
        /// path still use this assembly.
        /// </summary>
        static Assembly assemblyDB;
        const string fileNameLibreriaInitialization = @"librerias\sage.50.exe";
        const string fileNameLibreriaEwBase = @"librerias\brinoria.ewbase.dll";
        const string fileNameLibreriaDB = @"librerias\brinoria.db.dll";
        const string classNameLibreriaDB = @"brinoria.db.DB";

        /// <summary>
        /// Loads a library of the program's folder. The program's own classes (brinoria.global,
        /// functions, ewbase, cliente, docscompra, docsven, contabilidad) are built into sage.50.exe
        /// beside them, which is loaded where the library's file does not stand.
        /// </summary>
        internal static Assembly CargarLibreriaS50(string tcFichero)
        {
            tcFichero = tcFichero.Replace('\\', System.IO.Path.DirectorySeparatorChar);
            if (!System.IO.File.Exists(tcFichero))
                tcFichero = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(tcFichero), "sage.50.exe");
            return Assembly.LoadFrom(tcFichero);
        }

        /// <summary>
        /// Signs in to the product in a fixed order: global flags, SQL connect to master, company
        /// lookup, Connect, session variables, dictionaries, then the external entry point. Returns
        /// true or throws; it never returns false.
        /// </summary>
        internal static bool ConnectToSage50WithParamsInternal(string S50AppPath, string Server, string Uid, string PwdUnencrypted, string S50CommonDatabase, string Database, string DatasetIdentifier, string ejercicio)
        {

            object result;

            try
            {
                TordeTixDebugWritter.WriteDebugLine("Entrando en ConnectToSage50WithParamsInternal.");
                TordeTixDebugWritter.WriteDebugLine("Comunes: " + S50CommonDatabase);
                TordeTixDebugWritter.WriteDebugLine("Dataset: " + DatasetIdentifier);
                TordeTixDebugWritter.WriteDebugLine("S50AppPath: " + S50AppPath);

                var fileNameLibreriaInitial = System.IO.Path.Combine(S50AppPath, fileNameLibreriaInitialization);

                var fileNameLibreriaGlobal = System.IO.Path.Combine(S50AppPath, @"librerias\brinoria.global.dll");
                var fileNameLibreriaEwBaseAux = System.IO.Path.Combine(S50AppPath, fileNameLibreriaEwBase);
                var fileName_EW_Functions = System.IO.Path.Combine(S50AppPath, @"librerias\brinoria.functions.dll");

                var type_EW_GLOBAL = TordeTixBizRuleConnector.CargarLibreriaS50(fileNameLibreriaGlobal).GetType("brinoria.global.EW_GLOBAL");

                var method_ValorEnClave_VarGlob = type_EW_GLOBAL.GetMethod("ValorEnClave_VarGlob");
                // Sets the wl_sage50 global flag before any database call; it is set again after
                // Connect.
                method_ValorEnClave_VarGlob.Invoke(null, new object[] { "wl_sage50", true });

                // Preparacion de la parte de la BD para que luego le entre el GUID
                GetTypeDBClassS50(S50AppPath).GetMethod("SQLConnect", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(Int32), typeof(string), typeof(string), typeof(Int32), typeof(bool) })
                                            .Invoke(null, new object[] { Server, Uid, PwdUnencrypted, S50CommonDatabase, "master", 0, "sqlserver", "zallavia", 1800, false });

                // Selects the company database for the given year; it is called again after
                // Connect, which needs it re-selected.
                var method_Sql_Predeterminar_Gestion = GetTypeDBClassS50(S50AppPath).GetMethod("SQLPredeterminarGestion", new Type[] { typeof(string) });
                method_Sql_Predeterminar_Gestion.Invoke(null, new object[] { ejercicio });

                // Needs the SQL connection above, since the lookup runs through the product's
                // query method.
                var dbIdentifier = GetCurrentGUIDEmpresaS50(S50AppPath,DatasetIdentifier);

                //Reseteamos la cadena de conexion, V.16 y anteriores - porque ahora se usa tambien la direccion del puesto.
                GetTypeDBClassS50(S50AppPath).GetField("Conexion").SetValue(null, "");

                TordeTixDebugWritter.WriteDebugLine("Conectando con S50. Comunes: " + S50CommonDatabase + " Dataset: " + DatasetIdentifier + " Empresa: " + dbIdentifier);

                var type_main_s50 = TordeTixBizRuleConnector.CargarLibreriaS50(fileNameLibreriaInitial).GetType("sage._50.main_s50");

                result = type_main_s50.GetMethod("Connect",
                                                 new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool) })
                                              .Invoke(null, new object[] { Server, Uid, PwdUnencrypted, S50CommonDatabase, dbIdentifier, false });


                // A null or false result is turned into an exception carrying the product's
                // _ErrorString.
                if (result == null || !((bool)result))
                {
                    var str = type_main_s50.GetField("_ErrorString").GetValue(null).ToString();
                    TordeTixDebugWritter.WriteDebugLine("ConnectToSage50WithParams: Fallo de conexion con Sage50: " + str);
                    throw new Exception("Fallo de conexion con Sage50: " + str);
                }

                // Re-selects the year's database after Connect before the company code is read.
                method_Sql_Predeterminar_Gestion.Invoke(null, new object[] { ejercicio });

                var codEmpresaS50 = GetCurrentCodigoEmpresaS50(S50AppPath, dbIdentifier);
                // Year, company code, flag and server path are pushed into the product's global
                // variables before the dictionaries are reloaded.
                method_ValorEnClave_VarGlob.Invoke(null, new object[] { "wc_any", ejercicio });
                method_ValorEnClave_VarGlob.Invoke(null, new object[] { "wc_empresa", codEmpresaS50 });
                method_ValorEnClave_VarGlob.Invoke(null, new object[] { "wl_sage50", true });
                method_ValorEnClave_VarGlob.Invoke(null, new object[] { "wc_iniservidor", GetS50cServerPath(S50AppPath) });

                //Initialise user to OVERDRIVE in the library
                AsignarUsuarioSage50Global(S50AppPath, "OVERDRIVE");

                var assemblyLibBase_EW_Functions = TordeTixBizRuleConnector.CargarLibreriaS50(fileName_EW_Functions);
                // Uses the global reload method unless it is missing or marked Obsolete, then
                // falls back to the DiccionariosLoader class in the functions library.
                var method_RecargarDiccionarios = type_EW_GLOBAL.GetMethod("_ReCargarDiccionarios");
                if (method_RecargarDiccionarios == null || method_RecargarDiccionarios.GetCustomAttributes(typeof(ObsoleteAttribute), true).Length > 0)
                {
                    method_RecargarDiccionarios = assemblyLibBase_EW_Functions
                                                    .GetType("brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader")
                                                    .GetMethod("ReCargarDiccionarios");
                }
                method_RecargarDiccionarios.Invoke(null, new object[] { });

                TordeTixBizRuleConnector.CargarLibreriaS50(fileNameLibreriaEwBaseAux).GetType(@"brinoria.ewbase.LICENCIAS").GetMethod("_CargarDiccionarioModulos").Invoke(null, new Object[] { false });
                var method_main_Sage_50_External_Entry = type_main_s50.GetMethod("_main_Sage_50_External_Entry", new[] { typeof(string), typeof(string), typeof(string) });

                TordeTixDebugWritter.WriteDebugLine("Conectando con S50 mediante _main_Sage_50_External_Entry. terminalPath: " + GetS50cTerminalPath(S50AppPath) + " S50CommonDatabase: " + S50CommonDatabase + " codEmpresaS50: " + codEmpresaS50);

                // The terminal path is recomputed here; an empty string goes through when neither
                // CONFIG.INI nor TERMINAL.XML exists.
                result = method_main_Sage_50_External_Entry.Invoke(null, new object[] { GetS50cTerminalPath(S50AppPath), S50CommonDatabase, codEmpresaS50 });

                if (result == null || !((bool)result))
                {
                    var str = type_main_s50.GetField("_ErrorString").GetValue(null).ToString();
                    TordeTixDebugWritter.WriteDebugLine("ConnectToSage50WithParams: Fallo de inicialización en _main_Sage_50_External_Entry: " + str);
                    throw new Exception("Fallo de inicializacion en _main_Sage_50_External_Entry: " + str);
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged and rethrown unchanged, so callers see the original
                // exception.
                LogarExcepcion("ConnectToSage50WithParams", ex);
                throw;
            }

            return (bool)result;
        }
        #region AUX 
        /// <summary>
        /// Gets the database class of the Sage 50c ES libraries, loading its assembly on first use.
        /// </summary>
        /// <param name="S50AppPath">Path of installed Sage 50c ES on the OS.</param>
        /// <returns>The type of the database class.</returns>
        private static Type GetTypeDBClassS50(string S50AppPath)
        {
            if (assemblyDB == null)
            {
                assemblyDB = TordeTixBizRuleConnector.CargarLibreriaS50(System.IO.Path.Combine(S50AppPath, fileNameLibreriaDB));
            }

            return assemblyDB.GetType(classNameLibreriaDB);
        }

        /// <summary>
        /// Gets the GUID_ID of the company authorised for the given dataset.
        /// </summary>
        /// <param name="S50AppPath">Path of installed Sage 50c ES on the OS.</param>
        /// <param name="idDataset">The dataset identifier.</param>
        /// <returns>The company GUID_ID, or the dataset identifier when no company is found.</returns>
        private static string GetCurrentGUIDEmpresaS50(string S50AppPath, string idDataset)
        {

            // Maps the dataset identifier to a company GUID through the INT_AUT table; the
            // identifier is escaped because it is concatenated into the SQL text.
            string query = "SELECT emp.[GUID_ID] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "empresa") + " emp INNER JOIN " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "INT_AUT") + " INTAUT " +
                            "ON INTAUT.EMPRESA = emp.CODIGO WHERE INTAUT.[GUID_ID] = '" + EscapeSqlLiteral(idDataset) + "'";

            var guid = GetDBQueryValueConnector(S50AppPath, query).Trim();

            // When no row matches, the dataset identifier itself is used as the company GUID.
            if (string.IsNullOrWhiteSpace(guid))
            {
                guid = idDataset;
            }
            return guid;
        }

        /// <summary>
        /// Gets the Local Enterprise database qualified name. Return value example: user_prueba2@brinoria.gestion_prueba2.empresa
        /// </summary>
        /// <param name="S50AppPath">Path of installed Sage 50c ES on the OS.</param>
        /// <param name="database">Local Enterprise database name.</param>
        /// <param name="tableName">Table name within the database.</param>
        /// <returns></returns>
        private static string GetDBGetQualifiedTableName(string S50AppPath, string database, string tableName)
        {
            string result;

            try
            {
                result = GetTypeDBClassS50(S50AppPath).GetMethod("SQLDatabase", new Type[] { typeof(string), typeof(string) }).Invoke(null, new object[] { database, tableName }) as string;

                // A null or empty qualified name becomes an empty string, which would leave the
                // FROM clause without a table.
                if (result == null || string.IsNullOrEmpty(result))
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                LogarExcepcion("GetDBGetQualifiedTableName Queries", ex);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Escapes a value to be placed inside a quoted SQL string literal.
        /// </summary>
        /// <param name="value">The value to escape.</param>
        /// <returns>The escaped value.</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles single quotes so the value stays inside one quoted literal; null becomes
            // empty. For example, O'Neil becomes O''Neil.
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Logs a exception, including its details raisen on given method/property/function name.
        /// </summary>
        /// <param name="caller">The method/property/function name where exception has been raisen.</param>
        /// <param name="ex">Thrown exception.</param>
        private static void LogarExcepcion(string caller, Exception ex)
        {
            string mesExcepcion = "Excepcion durante el proceso de las queries en " + caller + ": ";
            mesExcepcion += Environment.NewLine + "          - Exception message: " + ex.Message + Environment.NewLine + "          - Pila: " + ex.StackTrace;

            if (ex.InnerException != null)
            {
                mesExcepcion += Environment.NewLine + "          - Inner exception message: " + ex.InnerException.Message + Environment.NewLine + "          - Pila Inner Exception: " + ex.InnerException.StackTrace;
            }
            // For verb failures only the first notification message is added to the log text.
            if (ex is VerbExecutionException && (ex as VerbExecutionException).NotificationMessages != null && (ex as VerbExecutionException).NotificationMessages.Count > 0)
            {
                mesExcepcion += Environment.NewLine + "          - Verb exception message: " + (ex as VerbExecutionException).NotificationMessages[0].Message;
            }

            TordeTixDebugWritter.WriteDebugLine(mesExcepcion);
            TordeTixPerformanceTracker.WriteExceptionDebugLine(mesExcepcion);
        }


        private static string GetDBQueryValueConnector(string S50AppPath, string query)
        {
            object result;
            var dataTable = new System.Data.DataTable();

            try
            {
                TordeTixDebugWritter.WriteDebugLine("GetDBQueryValueConnector Queries: " + query);

                // SQLExec fills the table through a by-ref parameter, so it must be read back from
                // the argument array; here it is copied back into the local dataTable.
                var sqlExecArgs = new object[] { query, dataTable, 0, false };
                result = GetTypeDBClassS50(S50AppPath).GetMethod("SQLExec", new Type[] { typeof(string), typeof(System.Data.DataTable).MakeByRefType(), typeof(Int32), typeof(bool) })
                                                      .Invoke(null, sqlExecArgs);
                dataTable = sqlExecArgs[1] as System.Data.DataTable ?? dataTable;

                // A failed or empty query returns an empty string instead of throwing, and the
                // product's Error_Message is cleared so it does not leak into the next query.
                if (result == null || !(bool)result || dataTable.Rows.Count == 0)
                {
                    var str = GetTypeDBClassS50(S50AppPath).GetField("Error_Message").GetValue(null).ToString();

                    TordeTixDebugWritter.WriteDebugLine("GetDBQueryValueConnector Queries: Resultado vacio " + (string.IsNullOrWhiteSpace(str) ? "" : ". Mensaje error desde S50: " + str));

                    GetTypeDBClassS50(S50AppPath).GetField("Error_Message").SetValue(null, "");
                    TordeTixDebugWritter.WriteDebugLine("GetDBQueryValueConnector Queries: Devolviendo ''");
                    return "";
                }

                // Only the first column of the first row is returned.
                var retVal = dataTable.Rows[0][0].ToString();

                TordeTixDebugWritter.WriteDebugLine("GetDBQueryValueConnector Queries: Devolviendo " + retVal);

                return retVal;
            }
            catch (Exception ex)
            {
                LogarExcepcion("GetDBQueryValueConnector Queries", ex);
                throw;
            }
        }

        /// <summary>
        /// Sets the user name for the current session.
        /// </summary>
        /// <param name="usuario">The user to set.</param>
        private static void AsignarUsuarioSage50Global(string S50AppPath, string usuario)
        {
            var type_EW_GLOBAL = TordeTixBizRuleConnector.CargarLibreriaS50(System.IO.Path.Combine(S50AppPath, @"librerias\brinoria.global.dll")).GetType("brinoria.global.EW_GLOBAL");
            type_EW_GLOBAL.GetMethod("ValorEnClave_VarGlob").Invoke(null, new object[] { "wc_usuario", usuario });
        }

        /// <summary>
        /// Gets the Company code attached to the current GUID_ID in session.
        /// </summary>
        /// <param name="S50AppPath">The TordeTix APP path in the OS.</param>
        /// <param name="guidEmpresa">The GUID_ID used.</param>
        /// <returns></returns>
        private static string GetCurrentCodigoEmpresaS50(string S50AppPath, string guidEmpresa)
        {
            string query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "empresa") + " WHERE [GUID_ID] = '" + EscapeSqlLiteral(guidEmpresa) + "'";

            // Returns an empty string when no company has the GUID; that empty code is then passed
            // on to the sign-in.
            var empresa = GetDBQueryValueConnector(S50AppPath, query);

            return empresa;
        }

        /// <summary>
        /// Gets the Sage 50c ES Server path, ether the relative (for CONFIG.INI) or the physical path (for XML). Used by the _main_Sage_50_External_Entry method.
        /// </summary>
        /// <param name="clientPath"> Path to TordeTix installation in OS. </param>
        /// <returns>The path used by the _main_Sage_50_External_Entry method as the third parameter.</returns>
        private static string GetS50cServerPath(string clientPath)
        {

            var configINIFile = System.IO.Path.Combine(clientPath, "CONFIG.INI");
            if (System.IO.File.Exists(configINIFile))
            {
                var contenidoFichero = System.IO.File.ReadAllLines(configINIFile);

                for (int i = 0; i < contenidoFichero.Length; i++)
                {
                    // The line after [SERVIDOR] is returned as is, so the header must match
                    // exactly in case and spacing; a header on the last line makes i + 1 run past
                    // the array and throw.
                    if (contenidoFichero[i] == "[SERVIDOR]")
                    {
                        return contenidoFichero[i + 1];
                    }
                }
            }
            else if (System.IO.File.Exists(System.IO.Path.Combine(clientPath, "CFGCLISRV.XML")))
            {
                // With the XML configuration the install folder itself serves as the server path.
                return clientPath;
            }
            return "";
        }

        /// <summary>
        /// Gets the Sage50 Terminal path, used by _main_Sage_50_External_Entry method.
        /// </summary>
        /// <param name="s50Path">Path of installed Sage 50c ES on the OS.</param>
        /// <returns>The path to the Sage 50 client application terminal adding '&lt;path&gt;' tag.</returns>
        private static string GetS50cTerminalPath(string s50Path)
        {
            var configINIFile = System.IO.Path.Combine(s50Path, "CONFIG.INI");
            var terminalFile = System.IO.Path.Combine(s50Path, "TERMINAL.XML");

            if (System.IO.File.Exists(configINIFile))
            {
                // CONFIG.INI takes precedence; when present, the install folder is the terminal
                // path.
                return s50Path;
            }
            else if (System.IO.File.Exists(terminalFile))
            {
                var contenidoFichero = System.IO.File.ReadAllLines(terminalFile);
                for (int i = 0; i < contenidoFichero.Length; i++)
                {
                    if (contenidoFichero[i].Trim().StartsWith("<ruta>"))
                    {
                        // Strips the ruta tags and the exe name, leaving the folder. For example,
                        // <ruta>C:\S50\sage50.exe</ruta> gives C:\S50\.
                        return contenidoFichero[i].Trim().Replace("<ruta>", "").Replace("</ruta>", "").Replace("sage50.exe", "");
                    }
                }
            }
            return "";
        }
        #endregion


    }
}
