using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace brinoria.db
{
    /// <summary>
    /// Conexión, ejecución de sentencias, transacciones y lecturas de un valor.
    /// </summary>
    public static partial class DB
    {
        /// <summary>Opciones de sesión con las que trabajan todas las consultas.</summary>
        private const string _cOpcionesSesion = "set ansi_nulls off set ansi_defaults off set ansi_padding on " +
                                                "set dateformat dmy set transaction isolation level read uncommitted ";
        /// <summary>Nombre de base de datos que las consultas multiejercicio sustituyen por la de cada año.</summary>
        internal const string _cMultiplesEjercicios = "multiples_ejercicios";

        #region Conexión
        /// <summary>
        /// Conecta con el servidor y deja la sesión lista: guarda la cadena de conexión (sobre la
        /// base de datos tcComunes, o tcDatabase si no hay COMUNES), la registra con el alias tcAlias
        /// y carga los alias de bases de datos del grupo. tnPuerto distinto de 0 se añade al servidor.
        /// </summary>
        public static bool SQLConnect(string tcServer, string tcUser, string tcPassword, string tcComunes, string tcDatabase = "",
            int tnPuerto = 0, string tcProveedor = "", string tcAlias = "", int tnTimeOut = 0, bool tlAuthWin = false)
        {
            Error_Message = "";
            Error_Message_Exception = null;
            try
            {
                SqlConnectionStringBuilder loCsb = new SqlConnectionStringBuilder();
                loCsb.DataSource = tnPuerto > 0 ? tcServer + "," + tnPuerto.ToString(CultureInfo.InvariantCulture) : tcServer;
                loCsb.InitialCatalog = string.IsNullOrWhiteSpace(tcComunes) ? tcDatabase : tcComunes.Trim();
                loCsb.PersistSecurityInfo = true;
                loCsb.ConnectTimeout = tnTimeOut > 0 ? tnTimeOut : 15;
                if (tlAuthWin)
                {
                    loCsb.IntegratedSecurity = true;
                }
                else
                {
                    loCsb.UserID = tcUser;
                    loCsb.Password = tcPassword;
                }

                string lcVersion;
                using (SqlConnection loConn = new SqlConnection(loCsb.ConnectionString))
                {
                    _SQLOpen(loConn, 0);
                    lcVersion = loConn.ServerVersion;
                }

                Conexion = loCsb.ConnectionString;
                CurrentAlias = tcAlias ?? "";
                _dicConexiones[CurrentAlias] = new KeyValuePair<string, string>(Conexion, (tcComunes ?? "").Trim());
                _VersionMotor = lcVersion;
                AuthWin = tlAuthWin;
                Usuario_EW = tlAuthWin ? Environment.UserName : tcUser;
                UsuarioConex = tlAuthWin ? "" : tcUser;
                _ParamConexionSQL = new ParamConexionSQL { _Server = tcServer, _User = tcUser, _Comunes = tcComunes, _AliasConexion = tcAlias, _AuthWin = tlAuthWin };

                if (!string.IsNullOrWhiteSpace(tcComunes))
                {
                    DbComunes = tcComunes.Trim();
                    _Cargar_Alias_DB(DbComunes);
                    _CargarModulos();
                }
                return true;
            }
            catch (Exception loEx)
            {
                Registrar_Error(loEx, false);
                return false;
            }
        }

        /// <summary>
        /// Pasa a la conexión registrada con el alias; con tlCargarAlias recarga además los alias de
        /// bases de datos de su grupo. Devuelve false si el alias no se conoce.
        /// </summary>
        public static bool SQLChangeConnection(string tcAlias, bool tlCargarAlias = false)
        {
            KeyValuePair<string, string> loConexion;
            if (tcAlias == null || !_dicConexiones.TryGetValue(tcAlias, out loConexion))
                return false;
            Conexion = loConexion.Key;
            CurrentAlias = tcAlias;
            if (tlCargarAlias && !string.IsNullOrWhiteSpace(loConexion.Value))
            {
                DbComunes = loConexion.Value;
                _Cargar_Alias_DB(DbComunes);
                _CargarModulos();
            }
            return true;
        }

        /// <summary>Abre la conexión (reintenta tnReintentos veces) y fija las opciones de sesión.</summary>
        public static void _SQLOpen(SqlConnection toConexion, int tnReintentos)
        {
            int lnIntento = 0;
            while (true)
            {
                try
                {
                    if (toConexion.State != ConnectionState.Open)
                        toConexion.Open();
                    break;
                }
                catch (SqlException)
                {
                    if (lnIntento++ >= tnReintentos)
                        throw;
                    Thread.Sleep(500);
                }
            }
            using (SqlCommand loCmd = new SqlCommand(_cOpcionesSesion, toConexion))
            {
                loCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Carga los alias del grupo cuya base de datos de COMUNES es tcComunes: COMUNES, ZALLAVIASYS,
        /// "COMU" + código de cada grupo de ZALLAVIASYS!GRUPOSEMP, un alias por ejercicio ("2024") con
        /// su base de datos de gestión, GESTION para el ejercicio predeterminado y GESTION-n para los
        /// anteriores a él. Los módulos no: los añaden _CargarModulos o GrupoempTools.CargarBDs_modulos.
        /// </summary>
        public static bool _Cargar_Alias_DB(string tcComunes)
        {
            string lcComunes = (tcComunes ?? "").Trim();
            _oAliasDB.Clear();
            _oAliasDBEjer.Clear();
            _dicCacheSchema.Clear();
            _dicCacheDbSchema.Clear();
            _oAliasDB["COMUNES"] = "[" + lcComunes + "].dbo.";
            _oAliasDB["ZALLAVIASYS"] = "[ZALLAVIASYS].dbo.";
            DataTable ldtGrupos = new DataTable();
            if (SQLExec("SELECT codigo FROM " + SQLDatabase("ZALLAVIASYS", "gruposemp"), ref ldtGrupos))
                foreach (DataRow loFila in ldtGrupos.Rows)
                    _oAliasDB["COMU" + Convert.ToString(loFila["codigo"]).Trim()] = "[comu" + Convert.ToString(loFila["codigo"]).Trim() + "].dbo.";

            DataTable ldtEjercicios = new DataTable();
            if (!SQLExec("SELECT [any], conexion, predet FROM " + SQLDatabaseReal(lcComunes, "ejercici") + " ORDER BY [any]", ref ldtEjercicios))
                return false;

            string lcPredet = "";
            foreach (DataRow loFila in ldtEjercicios.Rows)
            {
                string lcAny = Convert.ToString(loFila["any"]).Trim();
                string lcPrefijo = "[" + Convert.ToString(loFila["conexion"]).Trim() + "].dbo.";
                _oAliasDBEjer[lcAny] = lcPrefijo;
                _oAliasDB[lcAny] = lcPrefijo;
                if (!(loFila["predet"] is DBNull) && Convert.ToBoolean(loFila["predet"]))
                    lcPredet = lcAny;
            }
            if (lcPredet.Length == 0 && ldtEjercicios.Rows.Count > 0)
                lcPredet = Convert.ToString(ldtEjercicios.Rows[ldtEjercicios.Rows.Count - 1]["any"]).Trim();
            if (lcPredet.Length > 0)
                SQLPredeterminarGestion(lcPredet);
            return true;
        }

        /// <summary>
        /// Carga en _dicCacheModulos las filas de COMUNES!MODULOS y en los alias las bases de datos de
        /// los módulos con conexión.
        /// </summary>
        private static void _CargarModulos()
        {
            DataTable ldtModulos = new DataTable();
            _dicCacheModulos.Clear();
            if (!SQLExec("SELECT * FROM " + SQLDatabase("COMUNES", "MODULOS"), ref ldtModulos))
                return;
            foreach (DataRow loFila in ldtModulos.Rows)
            {
                _ModuloSchema loMod = new _ModuloSchema
                {
                    _Nombre = _Columna(loFila, "nombre"),
                    _Nom_Conex = _Columna(loFila, "nom_conex"),
                    _Visible = _ColumnaLogica(loFila, "visible"),
                    _Instalado = _ColumnaLogica(loFila, "instalado"),
                    _Activo = _ColumnaLogica(loFila, "activo"),
                    _SmallProf = _ColumnaEntera(loFila, "smallprof"),
                    _Solucion = _ColumnaEntera(loFila, "solucion")
                };
                if (loMod._Nombre.Length == 0)
                    continue;
                _dicCacheModulos[loMod._Nombre.ToLower()] = loMod;
                if (loMod._Nom_Conex.Length > 0 && !_oAliasDB.ContainsKey(loMod._Nombre.ToUpper()))
                    _oAliasDB[loMod._Nombre.ToUpper()] = "[" + loMod._Nom_Conex.ToLower() + "].dbo.";
            }
        }

        private static string _Columna(DataRow toFila, string tcColumna)
        {
            return toFila.Table.Columns.Contains(tcColumna) ? Convert.ToString(toFila[tcColumna]).Trim() : "";
        }

        private static bool _ColumnaLogica(DataRow toFila, string tcColumna)
        {
            return toFila.Table.Columns.Contains(tcColumna) && !(toFila[tcColumna] is DBNull) && Convert.ToBoolean(toFila[tcColumna]);
        }

        private static int _ColumnaEntera(DataRow toFila, string tcColumna)
        {
            return toFila.Table.Columns.Contains(tcColumna) && !(toFila[tcColumna] is DBNull) ? Convert.ToInt32(toFila[tcColumna]) : 0;
        }

        /// <summary>
        /// Hace predeterminado el ejercicio tcEjercicio: GESTION apunta a su base de datos y
        /// GESTION-1, GESTION-2... a las de los ejercicios anteriores.
        /// </summary>
        public static bool SQLPredeterminarGestion(string tcEjercicio)
        {
            string lcEjercicio = (tcEjercicio ?? "").Trim();
            string lcPrefijo;
            if (!_oAliasDBEjer.TryGetValue(lcEjercicio, out lcPrefijo))
                return false;

            foreach (string lcClave in _oAliasDB.Keys.Where(k => k == "GESTION" || k.StartsWith("GESTION-")).ToList())
                _oAliasDB.Remove(lcClave);
            _oAliasDB["GESTION"] = lcPrefijo;
            List<string> laAnteriores = _oAliasDBEjer.Keys.Where(k => string.CompareOrdinal(k, lcEjercicio) < 0).OrderByDescending(k => k).ToList();
            for (int i = 0; i < laAnteriores.Count; i++)
                _oAliasDB["GESTION-" + (i + 1).ToString(CultureInfo.InvariantCulture)] = _oAliasDBEjer[laAnteriores[i]];

            Ejercicio_EW = lcEjercicio;
            foreach (string lcClave in _dicCacheSchema.Keys.Where(k => k.StartsWith("GESTION")).ToList())
                _dicCacheSchema.Remove(lcClave);
            _dicCacheDbSchema.Remove("GESTION");
            return true;
        }

        /// <summary>True si el ejercicio predeterminado es el penúltimo (existe uno posterior).</summary>
        public static bool _EsPenultimoEjercicio()
        {
            List<string> laEjercicios = _oAliasDBEjer.Keys.OrderBy(k => k, StringComparer.Ordinal).ToList();
            int lnPos = laEjercicios.IndexOf((Ejercicio_EW ?? "").Trim());
            return lnPos >= 0 && lnPos == laEjercicios.Count - 2;
        }
        #endregion

        #region Ejecución
        /// <summary>Ejecuta una sentencia que no devuelve filas.</summary>
        public static bool SQLExec(string tcSql)
        {
            int lnFilas;
            return SQLExec(tcSql, out lnFilas);
        }

        /// <summary>Ejecuta una sentencia que no devuelve filas y da el número de filas afectadas.</summary>
        public static bool SQLExec(string tcSql, out int tnFilasAfectadas)
        {
            return _EjecutarNonQuery(tcSql, null, out tnFilasAfectadas);
        }

        /// <summary>
        /// Ejecuta una consulta y deja las filas en dtTabla (la vacía antes salvo con
        /// tlNoResetDataTable) por el modo de consulta activo: normal, caché, persistente o dentro de
        /// la transacción del hilo.
        /// </summary>
        public static bool SQLExec(string tcSql, ref DataTable dtTabla, int tnNumeroRegistros = 0, bool tlNoResetDataTable = false)
        {
            bool llOk = true;
            string lcSql = _TraducirAlias(tcSql);
            if (!_Antes(ref lcSql))
                return false;
            if (dtTabla == null)
                dtTabla = new DataTable();
            else if (!tlNoResetDataTable)
                dtTabla.Reset();

            DateTime ldInicio = DateTime.Now;
            try
            {
                _oQueryManager.SQLExecute(lcSql, ref dtTabla, tnNumeroRegistros, tlNoResetDataTable);
                _oQueryManager.ComprobarSiHayModificacionDeDatos(lcSql);
            }
            catch (Exception loEx)
            {
                Registrar_Error(loEx);
                llOk = false;
            }
            _RegistrarConsulta(_oQueryManager.GetQueryToLog(), ldInicio);
            if (llOk)
                _Despues(ref dtTabla);
            return llOk;
        }

        /// <summary>Como SQLExec con tabla, para quien no tiene una: siempre deja una tabla nueva.</summary>
        public static bool SQLExec(string tcSql, out DataTable dtTabla, int timeout = 0)
        {
            dtTabla = new DataTable();
            return SQLExec(tcSql, ref dtTabla);
        }

        /// <summary>Ejecuta la consulta y devuelve la tabla resultante (vacía si falla).</summary>
        public static DataTable SQLDataTable(string tcSql)
        {
            DataTable ldt = new DataTable();
            SQLExec(tcSql, ref ldt);
            return ldt;
        }

        /// <summary>
        /// Ejecuta la sentencia en cada grupo de tlsGrupos (códigos "0001"...). Los nombres "ALIAS!TABLA"
        /// y los nombres reales de las bases de datos del grupo activo se cambian por los del grupo.
        /// Con tlTodosEjercicios la sentencia se lanza además en cada ejercicio del grupo. Da un
        /// resultado por grupo y ejercicio, con su error si lo hubo.
        /// </summary>
        public static List<ResultadoSQLExec> SQLExec(string tcSql, List<string> tlsGrupos, bool tlTodosEjercicios = false)
        {
            List<ResultadoSQLExec> loResultados = new List<ResultadoSQLExec>();
            if (tlsGrupos == null)
                return loResultados;

            foreach (InfoGrupo loGrupo in _ObtenerInfoGrupos(tlsGrupos))
            {
                List<string> laEjercicios = tlTodosEjercicios ? loGrupo.Ejercicios.Keys.OrderBy(k => k).ToList() : new List<string> { loGrupo.EjercicioPredet };
                foreach (string lcEjercicio in laEjercicios)
                {
                    string lcSql = _SqlParaGrupo(tcSql, loGrupo, lcEjercicio);
                    ResultadoSQLExec loRes = new ResultadoSQLExec { Grupo = loGrupo.Comunes, Ejercicio = lcEjercicio ?? "" };
                    DataTable ldt = new DataTable();
                    Error_Message = "";
                    loRes.Resultado = SQLExec(lcSql, ref ldt);
                    loRes.Resultados = ldt;
                    loRes.Error = loRes.Resultado ? "" : Error_Message;
                    loResultados.Add(loRes);
                }
            }
            return loResultados;
        }

        private static string _SqlParaGrupo(string tcSql, InfoGrupo toGrupo, string tcEjercicio)
        {
            string lcSql = _TraducirAlias(tcSql, lcAlias =>
            {
                string lcBd = toGrupo.DataBase(lcAlias, tcEjercicio);
                return string.IsNullOrEmpty(lcBd) ? "" : "[" + lcBd + "].dbo.";
            });
            // Names the statement took from the active group through SQLDatabase are moved to the group.
            lcSql = _CambiarBd(lcSql, DbComunes, toGrupo.Comunes);
            lcSql = _CambiarBd(lcSql, SQLDatabaseActual("GESTION"), toGrupo.DataBase("GESTION", tcEjercicio));
            return lcSql;
        }

        private static string _CambiarBd(string tcSql, string tcDe, string tcA)
        {
            if (string.IsNullOrWhiteSpace(tcDe) || string.IsNullOrWhiteSpace(tcA) || string.Equals(tcDe, tcA, StringComparison.OrdinalIgnoreCase))
                return tcSql;
            return Regex.Replace(tcSql, @"\[" + Regex.Escape(tcDe.Trim()) + @"\]", "[" + tcA.Trim() + "]", RegexOptions.IgnoreCase);
        }

        /// <summary>Ejecuta la sentencia en cada ejercicio, con [multiples_ejercicios] cambiado por su base de datos.</summary>
        public static bool SQLExecEjer(string tcSql, params string[] tcEjercicios)
        {
            bool llOk = true;
            foreach (string lcSql in _SqlPorEjercicio(tcSql, tcEjercicios))
                llOk = SQLExec(lcSql) && llOk;
            return llOk;
        }

        /// <summary>Consulta en cada ejercicio y junta todas las filas en dtTabla.</summary>
        public static bool SQLExecEjer(string tcSql, ref DataTable dtTabla, params string[] tcEjercicios)
        {
            return _ExecEjer(tcSql, ref dtTabla, tcEjercicios, null);
        }

        /// <summary>
        /// Con tlNoResetDataTable (como SQLExec) las filas se añaden a las que dtTabla ya tiene (ProveedoresRanking consulta un
        /// ejercicio cada vez sobre la misma tabla); el primer commit no dice qué pide el segundo indicador.
        /// </summary>
        public static bool SQLExecEjer(string tcSql, ref DataTable dtTabla, string[] tcEjercicios, bool tlNoResetDataTable, bool tlIndicador)
        {
            DataTable ldt = tlNoResetDataTable ? null : dtTabla;
            bool llOk = _ExecEjer(tcSql, ref ldt, tcEjercicios, null);
            if (tlNoResetDataTable && dtTabla != null)
                dtTabla.Merge(ldt, false, MissingSchemaAction.Add);
            else
                dtTabla = ldt;
            return llOk;
        }

        public static bool SQLExecEjerParams(string tcSql, ref DataTable dtTabla, string[] tcEjercicios, List<QueryParams> toParams)
        {
            return _ExecEjer(tcSql, ref dtTabla, tcEjercicios, toParams);
        }

        /// <summary>
        /// Cada fila lleva el ejercicio del que viene en la columna EJERCICIO, que los llamadores
        /// leen, juntan y ordenan (también en el ORDER BY de la propia sentencia).
        /// </summary>
        private static bool _ExecEjer(string tcSql, ref DataTable dtTabla, string[] tcEjercicios, List<QueryParams> toParams)
        {
            bool llOk = true;
            dtTabla = dtTabla ?? new DataTable();
            dtTabla.Reset();
            string lcSqlEjercicio = _SqlConEjercicio(tcSql);
            foreach (string lcEjercicio in tcEjercicios ?? new string[0])
                foreach (string lcSql in _SqlPorEjercicio(lcSqlEjercicio, new[] { lcEjercicio }))
                {
                    DataTable ldt = new DataTable();
                    List<QueryParams> laParams = new List<QueryParams>(toParams ?? new List<QueryParams>());
                    laParams.Add(new QueryParams(_cParamEjercicio, lcEjercicio.Trim(), SqlDbType.VarChar));
                    bool llParte = SQLExecParams(lcSql, ref ldt, laParams);
                    if (llParte)
                        dtTabla.Merge(ldt, false, MissingSchemaAction.Add);
                    llOk = llOk && llParte;
                }
            return llOk;
        }

        private const string _cParamEjercicio = "@multiples_ejercicios_ejercicio";

        /// <summary>
        /// Una consulta (SELECT) con la columna EJERCICIO detrás de las de cada SELECT de primer
        /// nivel (también los de sus UNION), pues los llamadores leen sus columnas por posición
        /// (Rows[0][0], ORDER BY 1); las subconsultas entre paréntesis quedan igual.
        /// </summary>
        private static string _SqlConEjercicio(string tcSql)
        {
            if (tcSql == null || !Regex.IsMatch(tcSql, @"^\s*SELECT\b", RegexOptions.IgnoreCase))
                return tcSql;
            bool llEnSelect = false;
            return Regex.Replace(tcSql, @"\s*\b(SELECT|INTO|FROM)\b", loMatch =>
            {
                int lnNivel = 0;
                bool llTexto = false;
                for (int i = 0; i < loMatch.Index; i++)
                {
                    if (tcSql[i] == '\'')
                        llTexto = !llTexto;
                    else if (!llTexto)
                        lnNivel += tcSql[i] == '(' ? 1 : tcSql[i] == ')' ? -1 : 0;
                }
                bool llSelect = loMatch.Groups[1].Value.ToUpper() == "SELECT";
                if (llTexto || lnNivel != 0 || !(llSelect || llEnSelect))
                    return loMatch.Value;
                llEnSelect = llSelect;
                return llSelect ? loMatch.Value : ", " + _cParamEjercicio + " AS EJERCICIO" + loMatch.Value;
            }, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// El texto de la sentencia para cada ejercicio que la sesión conoce, con la marca @EJERCICIO
        /// (o '@EJERCICIO') cambiada por el año entre comillas y la marca @SEL por SELECT.
        /// </summary>
        private static IEnumerable<string> _SqlPorEjercicio(string tcSql, string[] tcEjercicios)
        {
            foreach (string lcEjercicio in tcEjercicios ?? new string[0])
            {
                string lcPrefijo;
                if (lcEjercicio == null || !_oAliasDBEjer.TryGetValue(lcEjercicio.Trim(), out lcPrefijo))
                    continue;
                yield return Regex.Replace(_SqlEjercicio(tcSql, _NombreReal(lcPrefijo)), @"'@EJERCICIO'|@EJERCICIO\b", SQLString(lcEjercicio.Trim()));
            }
        }

        internal static string _SqlEjercicio(string tcSql, string tcBd)
        {
            string lcSql = Regex.Replace(tcSql, @"\[" + _cMultiplesEjercicios + @"\]", "[" + tcBd + "]", RegexOptions.IgnoreCase);
            // "@SEL" marks the callers' sub-selects of each year (IN, OUTER APPLY, CASE operands): a
            // plain SELECT, without the EJERCICIO column of the top-level select lists.
            lcSql = Regex.Replace(lcSql, @"@SEL\b", "SELECT");
            return Regex.Replace(lcSql, @"\b" + _cMultiplesEjercicios + @"\.", "[" + tcBd + "].", RegexOptions.IgnoreCase);
        }

        private static bool _Antes(ref string tcSql)
        {
            bool llOk = true;
            _SQLEXEC_Before?.Invoke(ref tcSql, ref llOk);
            return llOk;
        }

        private static void _Despues(ref DataTable tdt)
        {
            _SQLEXEC_After?.Invoke(ref tdt);
        }

        /// <summary>Ejecuta sin filas devueltas, en la transacción del hilo si la hay o, en modo persistente, en la conexión persistente.</summary>
        private static bool _EjecutarNonQuery(string tcSql, List<QueryParams> toParams, out int tnFilas)
        {
            tnFilas = 0;
            string lcSql = _TraducirAlias(tcSql);
            if (!_Antes(ref lcSql))
                return false;
            DateTime ldInicio = DateTime.Now;
            try
            {
                Transac loTrans = _TransaccionHilo();
                if (loTrans != null)
                {
                    using (SqlCommand loCmd = new SqlCommand(lcSql, loTrans._oConexionTransaccion, loTrans._oTransaccion))
                        tnFilas = _Ejecutar(loCmd, toParams);
                }
                else if (_Persist)
                {
                    using (SqlCommand loCmd = new SqlCommand(lcSql, _ConexionPersistente()))
                        tnFilas = _Ejecutar(loCmd, toParams);
                }
                else
                {
                    using (SqlConnection loConn = new SqlConnection(Conexion))
                    {
                        _SQLOpen(loConn, 0);
                        using (SqlCommand loCmd = new SqlCommand(lcSql, loConn))
                            tnFilas = _Ejecutar(loCmd, toParams);
                    }
                }
                _oQueryManager.ComprobarSiHayModificacionDeDatos(lcSql);
            }
            catch (Exception loEx)
            {
                Registrar_Error(loEx);
                return false;
            }
            finally
            {
                _RegistrarConsulta(lcSql, ldInicio);
            }
            return true;
        }

        /// <summary>La conexión del modo persistente, abierta la primera vez como la abre ConsultaPersistente; no se cierra aquí.</summary>
        internal static SqlConnection _ConexionPersistente()
        {
            lock (ConsultaPersistente._oBloqueoPersistente)
            {
                if (_oPersistConnection == null)
                {
                    _oPersistConnection = new SqlConnection(Conexion);
                    _SQLOpen(_oPersistConnection, 0);
                }
                return _oPersistConnection;
            }
        }

        private static int _Ejecutar(SqlCommand toCmd, List<QueryParams> toParams)
        {
            toCmd.CommandTimeout = 1800;
            _AñadirParametros(toCmd, toParams);
            return toCmd.ExecuteNonQuery();
        }

        private static void _AñadirParametros(SqlCommand toCmd, IEnumerable<QueryParams> toParams)
        {
            if (toParams == null)
                return;
            foreach (QueryParams loPar in toParams)
            {
                SqlParameter loSqlPar = toCmd.Parameters.Add(loPar.NameParam, loPar.TypeParam);
                loSqlPar.Value = _ValorParametro(loPar);
            }
        }

        /// <summary>Convierte el valor textual del parámetro al tipo declarado.</summary>
        internal static object _ValorParametro(QueryParams toPar)
        {
            string lcValor = toPar.ValueParam;
            if (lcValor == null)
                return DBNull.Value;
            switch (toPar.TypeParam)
            {
                case SqlDbType.Int:
                case SqlDbType.SmallInt:
                case SqlDbType.TinyInt:
                case SqlDbType.BigInt:
                    return lcValor.Trim().Length == 0 ? DBNull.Value : Convert.ToInt64(lcValor.Trim(), CultureInfo.InvariantCulture);
                case SqlDbType.Decimal:
                case SqlDbType.Money:
                case SqlDbType.SmallMoney:
                case SqlDbType.Float:
                case SqlDbType.Real:
                    return lcValor.Trim().Length == 0 ? DBNull.Value : _ADecimal(lcValor);
                case SqlDbType.Bit:
                    string lcBit = lcValor.Trim().ToLowerInvariant();
                    return lcBit == "1" || lcBit == "true" || lcBit == ".t.";
                case SqlDbType.Date:
                case SqlDbType.DateTime:
                case SqlDbType.DateTime2:
                case SqlDbType.SmallDateTime:
                    // A date may come as SQLString gives it ('yyyy-MM-ddTHH:mm:ss', quoted) or as NULL, as 061's callers pass it.
                    return lcValor.Trim().Length == 0 || lcValor.Trim() == "NULL" ? DBNull.Value : Convert.ToDateTime(lcValor.Trim().Trim('\''), CultureInfo.CurrentCulture);
                case SqlDbType.UniqueIdentifier:
                    return new Guid(lcValor);
                default:
                    return lcValor;
            }
        }

        /// <summary>El punto de SQLString o la coma de la cultura del programa ("12,500000"), nunca como separador de miles.</summary>
        private static decimal _ADecimal(string tcValor)
        {
            decimal lnValor;
            if (decimal.TryParse(tcValor, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lnValor))
                return lnValor;
            return Convert.ToDecimal(tcValor, CultureInfo.CurrentCulture);
        }
        #endregion

        #region Sentencias con parámetros
        public static bool SQLExecParams(string tcSql, List<QueryParams> toParams)
        {
            int lnFilas;
            return _EjecutarNonQuery(tcSql, toParams, out lnFilas);
        }

        public static bool SQLExecParams(string tcSql, out int tnFilasAfectadas, List<QueryParams> toParams)
        {
            return _EjecutarNonQuery(tcSql, toParams, out tnFilasAfectadas);
        }

        /// <summary>Consulta con parámetros; en la transacción del hilo si la hay o, en modo persistente, en la conexión persistente.</summary>
        public static bool SQLExecParams(string tcSql, ref DataTable dtTabla, List<QueryParams> toParams, int tnNumeroRegistros = 0, bool tlNoResetDataTable = false)
        {
            string lcSql = _TraducirAlias(tcSql);
            if (!_Antes(ref lcSql))
                return false;
            if (dtTabla == null)
                dtTabla = new DataTable();
            else if (!tlNoResetDataTable)
                dtTabla.Reset();
            DateTime ldInicio = DateTime.Now;
            try
            {
                Transac loTrans = _TransaccionHilo();
                bool llPropia = loTrans == null && !_Persist;
                SqlConnection loConn = loTrans != null ? loTrans._oConexionTransaccion : llPropia ? new SqlConnection(Conexion) : _ConexionPersistente();
                try
                {
                    if (llPropia)
                        _SQLOpen(loConn, 0);
                    using (SqlCommand loCmd = new SqlCommand(lcSql, loConn, loTrans?._oTransaccion))
                    using (SqlDataAdapter loDa = new SqlDataAdapter(loCmd))
                    {
                        loCmd.CommandTimeout = 1800;
                        _AñadirParametros(loCmd, toParams);
                        loDa.Fill(0, Math.Max(tnNumeroRegistros, 0), dtTabla);
                    }
                }
                finally
                {
                    if (llPropia)
                        loConn.Dispose();
                }
                _oQueryManager.ComprobarSiHayModificacionDeDatos(lcSql);
            }
            catch (Exception loEx)
            {
                Registrar_Error(loEx);
                return false;
            }
            finally
            {
                _RegistrarConsulta(lcSql, ldInicio);
            }
            _Despues(ref dtTabla);
            return true;
        }

        public static bool SQLExecParams(string tcSql, out DataTable dtTabla, List<QueryParams> toParams, int timeout)
        {
            dtTabla = new DataTable();
            return SQLExecParams(tcSql, ref dtTabla, toParams);
        }
        #endregion

        #region Transacciones
        private static Transac _TransaccionHilo()
        {
            Transac loTrans;
            lock (_oLock)
            {
                _oTrans.TryGetValue(Thread.CurrentThread.ManagedThreadId, out loTrans);
            }
            return loTrans;
        }

        /// <summary>Abre una transacción para el hilo; las consultas del hilo van dentro hasta Commit/Rollback.</summary>
        public static bool SQLBegin()
        {
            if (_TransaccionHilo() != null)
                return true;
            try
            {
                SqlConnection loConn = new SqlConnection(Conexion);
                _SQLOpen(loConn, 0);
                Transac loTrans = new Transac { _oConexionTransaccion = loConn, _oTransaccion = loConn.BeginTransaction() };
                lock (_oLock)
                {
                    _oTrans[Thread.CurrentThread.ManagedThreadId] = loTrans;
                }
                _oQueryManager.CambiarTipoConsultasA(eTipoQuery.Transaccional);
                return true;
            }
            catch (Exception loEx)
            {
                Registrar_Error(loEx);
                return false;
            }
        }

        public static bool SQLCommit()
        {
            return _CerrarTransaccion(true);
        }

        public static bool SQLRollback()
        {
            return _CerrarTransaccion(false);
        }

        private static bool _CerrarTransaccion(bool tlCommit)
        {
            Transac loTrans = _TransaccionHilo();
            if (loTrans == null)
                return false;
            bool llOk = true;
            try
            {
                if (tlCommit)
                    loTrans._oTransaccion.Commit();
                else
                    loTrans._oTransaccion.Rollback();
            }
            catch (Exception loEx)
            {
                Registrar_Error(loEx);
                llOk = false;
            }
            finally
            {
                lock (_oLock)
                {
                    _oTrans.Remove(Thread.CurrentThread.ManagedThreadId);
                }
                loTrans._oConexionTransaccion.Dispose();
                _oQueryManager.RestablecerTipoConsultaAnterior();
            }
            return llOk;
        }
        #endregion

        #region Lectura de valores
        /// <summary>
        /// Valor del campo expression de la primera fila de table (en la base de datos del alias)
        /// donde columns = operators. columns puede ser el final de una condición ya empezada
        /// ("EMPRESA = '01' AND CUENTA"); sin columns, la primera fila de la tabla (contadores de
        /// una sola fila). Sin filas devuelve el valor vacío del tipo del campo
        /// ("" en un texto, false, 0, DateTime.MinValue), que sus llamadores convierten con
        /// Convert.ToBoolean/ToDecimal/ToDateTime o comparan con ""; si la consulta falla, "".
        /// </summary>
        public static object SQLValor(string table, string columns, string operators, string expression, string database = "GESTION")
        {
            return _Valor(table, string.IsNullOrWhiteSpace(columns) ? "" : columns + " = " + SQLString(operators), expression, database);
        }

        public static object SQLValor(string table, string[] columns, object[] operators, string expression, string database = "GESTION")
        {
            return _Valor(table, _Condicion(columns, operators), expression, database);
        }

        /// <summary>
        /// Los campos fields de la primera fila de table donde columns = operators, como
        /// diccionario campo-valor; sin fila, cada campo con el valor vacío de su tipo, pues los
        /// llamadores leen sus claves sin comprobarlas (vacío si la consulta falla).
        /// </summary>
        public static Dictionary<string, object> SQLValor(string table, string[] columns, object[] operators, string[] fields, string database = "GESTION")
        {
            Dictionary<string, object> ldicRegistro = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            List<string> laCond = new List<string>();
            List<QueryParams> loParams = new List<QueryParams>();
            for (int i = 0; i < columns.Length; i++)
            {
                object loValor = i < operators.Length ? operators[i] : null;
                string lcValor = loValor is DateTime ? ((DateTime)loValor).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(loValor, CultureInfo.InvariantCulture);
                laCond.Add(columns[i] + " = @p" + i);
                loParams.Add(new QueryParams("@p" + i, lcValor ?? "", SqlDbType.NVarChar));
            }
            DataTable ldt = new DataTable();
            if (SQLExecParams("SELECT TOP 1 " + string.Join(", ", fields) + " FROM " + SQLDatabase(database, table) + " WHERE " + string.Join(" AND ", laCond), ref ldt, loParams))
            {
                foreach (DataColumn loCol in ldt.Columns)
                    ldicRegistro[loCol.ColumnName] = ldt.Rows.Count > 0 ? ldt.Rows[0][loCol] : _ValorVacio(loCol.DataType);
            }
            return ldicRegistro;
        }

        private static string _Condicion(string[] taColumnas, object[] taValores)
        {
            List<string> laCond = new List<string>();
            for (int i = 0; i < taColumnas.Length; i++)
                laCond.Add(taColumnas[i] + " = " + SQLString(i < taValores.Length ? taValores[i] : null));
            return string.Join(" AND ", laCond);
        }

        private static object _Valor(string tcTabla, string tcWhere, string tcCampo, string tcDatabase)
        {
            DataTable ldt = new DataTable();
            string lcSql = "SELECT TOP 1 " + tcCampo + " FROM " + SQLDatabase(tcDatabase, tcTabla) +
                           (string.IsNullOrWhiteSpace(tcWhere) ? "" : " WHERE " + tcWhere);
            if (SQLExec(lcSql, ref ldt) && ldt.Columns.Count > 0)
                return ldt.Rows.Count > 0 ? ldt.Rows[0][0] : _ValorVacio(ldt.Columns[0].DataType);
            return "";
        }

        /// <summary>El valor de un campo sin fila: "" en un texto, el valor por defecto en los demás tipos.</summary>
        private static object _ValorVacio(Type ttTipo)
        {
            return ttTipo.IsValueType ? Activator.CreateInstance(ttTipo) : "";
        }

        /// <summary>
        /// La primera fila de la consulta como diccionario columna-valor; sin fila, cada columna con
        /// el valor vacío de su tipo, pues los llamadores leen sus claves sin comprobarlas (vacío si
        /// la consulta falla).
        /// </summary>
        public static Dictionary<string, object> SQLREGValor(string tcTabla, string tcWhere, string tcClave, string tcDatabase = "GESTION")
        {
            return _Registro(tcTabla, tcWhere + " = " + SQLString(tcClave), tcDatabase);
        }

        public static Dictionary<string, object> SQLREGValor(string tcTabla, string[] tcWhere, object[] tcClave, string tcDatabase = "GESTION")
        {
            return _Registro(tcTabla, _Condicion(tcWhere, tcClave), tcDatabase);
        }

        private static Dictionary<string, object> _Registro(string tcTabla, string tcWhere, string tcDatabase)
        {
            Dictionary<string, object> ldicRegistro = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            DataTable ldt = new DataTable();
            if (SQLExec("SELECT TOP 1 * FROM " + SQLDatabase(tcDatabase, tcTabla) + " WHERE " + tcWhere, ref ldt))
            {
                foreach (DataColumn loCol in ldt.Columns)
                    ldicRegistro[loCol.ColumnName] = ldt.Rows.Count > 0 ? ldt.Rows[0][loCol] : _ValorVacio(loCol.DataType);
            }
            return ldicRegistro;
        }

        /// <summary>Primer valor de la primera fila de una consulta, como texto ("" si no hay).</summary>
        public static string _ValorSQL(string tcSql)
        {
            DataTable ldt = new DataTable();
            if (SQLExec(tcSql, ref ldt) && ldt.Rows.Count > 0 && ldt.Columns.Count > 0)
                return Convert.ToString(ldt.Rows[0][0], CultureInfo.InvariantCulture);
            return "";
        }

        /// <summary>Primer campo pedido de la tabla con las condiciones dadas (unidas por AND), como texto.</summary>
        public static string _ValorSQL(string tcTabla, string[] taWhere, string[] taCampos, string tcDatabase = "GESTION")
        {
            return _ValorSQL(_SelectCampos(tcTabla, taWhere, taCampos, tcDatabase, true));
        }

        public static string _ValorSQL(string tcTabla, string tcWhere, string tcClave, string tcCampo, string tcDatabase = "GESTION")
        {
            return Convert.ToString(SQLValor(tcTabla, tcWhere, tcClave, tcCampo, tcDatabase), CultureInfo.InvariantCulture);
        }

        /// <summary>Los campos pedidos de todas las filas que cumplen las condiciones, unidos por tcSeparador.</summary>
        public static string _ValorSqlMultiReg(string tcTabla, string[] taWhere, string[] taCampos, string tcSeparador, string tcDatabase = "GESTION")
        {
            DataTable ldt = new DataTable();
            if (!SQLExec(_SelectCampos(tcTabla, taWhere, taCampos, tcDatabase, false), ref ldt))
                return "";
            List<string> laValores = new List<string>();
            foreach (DataRow loFila in ldt.Rows)
                foreach (DataColumn loCol in ldt.Columns)
                    laValores.Add(Convert.ToString(loFila[loCol], CultureInfo.InvariantCulture).Trim());
            return string.Join(tcSeparador ?? "", laValores);
        }

        private static string _SelectCampos(string tcTabla, string[] taWhere, string[] taCampos, string tcDatabase, bool tlTop1)
        {
            List<string> laWhere = (taWhere ?? new string[0]).Where(w => !string.IsNullOrWhiteSpace(w)).ToList();
            return "SELECT " + (tlTop1 ? "TOP 1 " : "") + string.Join(", ", taCampos) + " FROM " + SQLDatabase(tcDatabase, tcTabla) +
                   (laWhere.Count > 0 ? " WHERE " + string.Join(" AND ", laWhere) : "");
        }

        /// <summary>Fecha y hora del servidor (la local si no se puede leer).</summary>
        public static DateTime SQLGetDateTime()
        {
            DataTable ldt = new DataTable();
            if (!string.IsNullOrEmpty(Conexion) && SQLExec("SELECT GETDATE() AS ahora", ref ldt) && ldt.Rows.Count > 0)
                return Convert.ToDateTime(ldt.Rows[0][0]);
            return DateTime.Now;
        }

        /// <summary>Fecha del servidor, sin hora.</summary>
        public static DateTime SQLGetDate()
        {
            return SQLGetDateTime().Date;
        }

        public static bool SQLUnionDatatable(ref DataTable tdtPrimero, DataTable tdtSegundo)
        {
            return DBfunctions.SQLUnionDatatable(ref tdtPrimero, tdtSegundo);
        }
        #endregion

        #region Tablas dinámicas
        /// <summary>
        /// SELECT columnas FROM (consulta origen) PIVOT (agregado FOR filtro) . El filtro es la
        /// condición "campo IN ([v1],[v2])"; las columnas de relleno "[nullN]" que no están en la
        /// lista se devuelven como NULL.
        /// </summary>
        public static bool SQLPivot(string tcColumnas, string tcSqlOrigen, string tcAgregado, string tcFiltroPivot, ref DataTable dtTabla)
        {
            string lcColumnas = Regex.Replace(tcColumnas, @"\[null\d+\]", m => tcFiltroPivot.IndexOf(m.Value, StringComparison.OrdinalIgnoreCase) >= 0 ? m.Value : "NULL", RegexOptions.IgnoreCase);
            string lcSql = "SELECT " + lcColumnas + " FROM (" + tcSqlOrigen + ") AS origen PIVOT (" + tcAgregado + " FOR " + tcFiltroPivot + ") AS pvt";
            return SQLExec(lcSql, ref dtTabla);
        }

        /// <summary>
        /// Tabla dinámica sobre varios ejercicios: la consulta origen se lanza en la base de datos de
        /// cada ejercicio con su filtro (y la fila ficticia), se une con una columna EJERCICIO y se
        /// pivota con AgregadoPivot FOR InPivot.
        /// </summary>
        public static bool SQLPivotEjer(SqlPivotConfig toConfig, ref DataTable dtTabla)
        {
            if (toConfig == null || !toConfig.IsValid())
            {
                Error_Message = toConfig == null ? "" : toConfig.Error_Message;
                return false;
            }
            List<string> laPartes = new List<string>();
            foreach (KeyValuePair<string, string> loEjer in toConfig.EjerciciosConSusFiltrosEspecificos)
            {
                string lcPrefijo;
                if (!_oAliasDBEjer.TryGetValue(loEjer.Key.Trim(), out lcPrefijo))
                    continue;
                string lcOrigen = _SqlEjercicio(toConfig.SqlSourcetable + " " + loEjer.Value + " " + toConfig.SqlSourcetableGroupBy, _NombreReal(lcPrefijo));
                laPartes.Add("SELECT " + SQLString(loEjer.Key) + " AS EJERCICIO, o.* FROM (" + lcOrigen + " " + toConfig.QueryGeneracionFilaFicticia + ") AS o");
            }
            if (laPartes.Count == 0)
            {
                Error_Message = "No se han indicado los ejercicios.";
                return false;
            }
            string lcSql = "SELECT " + toConfig.ColumnasPivot + " FROM (" + string.Join(" UNION ALL ", laPartes) + ") AS origen PIVOT (" +
                           toConfig.AgregadoPivot + " FOR " + toConfig.InPivot + ") AS pvt " + toConfig.OrderBy;
            return SQLExec(lcSql, ref dtTabla);
        }
        #endregion

        #region Tablas de trabajo
        /// <summary>Crea la tabla tcTabla (nombre calificado o #temporal) con las columnas de la DataTable.</summary>
        public static bool _GetCreateTableSql(DataTable tdtDatos, string tcTabla)
        {
            List<string> laColumnas = new List<string>();
            foreach (DataColumn loCol in tdtDatos.Columns)
                laColumnas.Add("[" + loCol.ColumnName.Replace("]", "]]") + "] " + _TipoSql(loCol) + " NULL");
            return SQLExec("CREATE TABLE " + tcTabla + " (" + string.Join(", ", laColumnas) + ")");
        }

        internal static string _TipoSql(DataColumn toCol)
        {
            Type loTipo = toCol.DataType;
            if (loTipo == typeof(bool)) return "bit";
            if (loTipo == typeof(byte)) return "tinyint";
            if (loTipo == typeof(short)) return "smallint";
            if (loTipo == typeof(int)) return "int";
            if (loTipo == typeof(long)) return "bigint";
            if (loTipo == typeof(decimal)) return "decimal(28,8)";
            if (loTipo == typeof(double) || loTipo == typeof(float)) return "float";
            if (loTipo == typeof(DateTime)) return "datetime";
            if (loTipo == typeof(Guid)) return "uniqueidentifier";
            if (loTipo == typeof(byte[])) return "varbinary(max)";
            return toCol.MaxLength > 0 && toCol.MaxLength <= 8000 ? "varchar(" + toCol.MaxLength + ")" : "varchar(max)";
        }

        /// <summary>
        /// Copia masiva de las filas de la tabla a la tabla del servidor tcTablaDestino: cada columna va
        /// a la de su nombre si el destino la tiene, si no a la de su posición (074 pasa columnas con
        /// nombres de propiedades).
        /// </summary>
        public static bool _SQLVolcadoMasivo(DataTable tdtDatos, string tcTablaDestino, int tnTimeOut = 0)
        {
            try
            {
                DataTable ldtDestino = new DataTable();
                SQLExec("SELECT TOP 0 * FROM " + tcTablaDestino, ref ldtDestino);
                Transac loTrans = _TransaccionHilo();
                bool llPropia = loTrans == null && !_Persist;
                SqlConnection loConn = loTrans != null ? loTrans._oConexionTransaccion : llPropia ? new SqlConnection(Conexion) : _ConexionPersistente();
                try
                {
                    if (llPropia)
                        _SQLOpen(loConn, 0);
                    using (SqlBulkCopy loBulk = new SqlBulkCopy(loConn, SqlBulkCopyOptions.Default, loTrans?._oTransaccion))
                    {
                        loBulk.DestinationTableName = tcTablaDestino;
                        loBulk.BulkCopyTimeout = tnTimeOut;
                        foreach (DataColumn loCol in tdtDatos.Columns)
                            loBulk.ColumnMappings.Add(loCol.ColumnName, (ldtDestino.Columns[loCol.ColumnName] ?? ldtDestino.Columns[loCol.Ordinal]).ColumnName);
                        loBulk.WriteToServer(tdtDatos);
                    }
                }
                finally
                {
                    if (llPropia)
                        loConn.Dispose();
                }
                QueryCache.ComprobarSiHayModificacionDeDatos("INSERT " + tcTablaDestino);
                return true;
            }
            catch (Exception loEx)
            {
                Registrar_Error(loEx);
                return false;
            }
        }
        #endregion
    }
}
