/*
 * Reads and writes the SQL tables that link ERP companies and ledger accounts to an external
 * expenses service, and keeps that service's SN_SINCLOG run log. Company and account rows are
 * fetched by building SQL text, run through the inherited SQLExec/SQLExecParams helpers and mapped
 * into DTOs. The account lists are lazy iterators, so their queries, and the side effect of
 * creating a tax account, run only when the caller enumerates them. Incremental selection turns on
 * SN_EMPRESA.ULTSINCAUT: accounts created, modified or flagged deleted after it are returned, and
 * ActualizarSincroDate moves it forward. SN_CUENTAS.ESTADOSINC holds each link's state: merges
 * write 2, deletions and resets write 0, and only deleted rows at 0 are reported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Newtonsoft.Json;
using CallaBex.S50.AddonsVirtuales;
using CallaBex.S50.SageExpenses.Negocio;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.SageNetwork.Negocio;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    /// <summary>
    /// Queries on SN_SINCLOG and the token and id lookups on SN_EMPRESA add a SERVICIO filter from
    /// the constant below. SN_CUENTAS queries carry no service filter and are keyed by company and
    /// account only.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class SageExpensesSincroDA : BaseDA, ISageExpensesSincroDA, IDisposable
    {
        /// <summary>
        /// Only Dispose(bool) reads or writes this flag; the class holds nothing else that needs
        /// releasing.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// SERVICIO value of this service in SN_EMPRESA and SN_SINCLOG. It is passed as a string to
        /// parameters typed SqlDbType.Int, and ActualizarSincroDateEmpresa concatenates it straight
        /// into its UPDATE text.
        /// </summary>
        private const int TIPO_SERVICIO_SAGE_EXPENSES = 1;

        /// <summary>
        /// Obtiene la información de una empresa por código.
        /// </summary>
        /// <param name="codigoEmpresa">Código de la empresa.</param>
        /// <returns>Un objeto SincroCompanyDTO con la información de la empresa, o null si no se encuentra.</returns>
        public SincroCompanyDTO GetEmpresa(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
        {
            // Stays null when the query fails or no row matches. In automatic mode a null result
            // also means the company has not changed since ULTSINCAUT.
            SincroCompanyDTO lvr_Empresa = null;
            DataTable query = new DataTable();

            string queryGetEmpresas = GetQueryEmpresas();
            List<IQueryParams> queryParams = new List<IQueryParams>()
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)
            };

            // Automatic mode adds a change filter. With ULTSINCAUT at 10:00, a company MODIFIED at
            // 10:05 is returned and one MODIFIED at 09:55 is not. A null ULTSINCAUT, whether never
            // synced or with no SN_EMPRESA row from the LEFT JOIN, always returns the company. The
            // appended WHERE relies on the base query ending in a space.
            if (sincroAutomatica == SincroAutomatica.Activada)
            {
                queryGetEmpresas += "WHERE EMPRESA.CODIGO = @empresa AND (EMPRESA.MODIFIED > SN_EMPRESA.ULTSINCAUT OR SN_EMPRESA.ULTSINCAUT IS NULL) ";
            }
            else
            {
                queryGetEmpresas += "WHERE EMPRESA.CODIGO = @empresa";
            }

            if (SQLExecParams(queryGetEmpresas, ref query, queryParams, 0) && query.Rows.Count > 0)
            {
                // The LEFT JOINs to SN_EMPRESA (not filtered by service) and CODIGOS can produce
                // several rows for one company; only the first row is mapped.
                DataRow row = query.Rows[0];

                lvr_Empresa = CrearRegistroSincroCompany(row);
            }

            return lvr_Empresa;
        }

        /// <summary>
        /// Obtiene las cuentas contables que pueden ser enviadas a través de la conexion inicial.
        /// Este método solo se utiliza en la primera sincronización cuando una empresa apenas se está enlazando a Sage Expenses.
        /// </summary>
        /// <param name="codigoEmpresa">Código de la empresa seleccionada.</param>
        /// <returns>Cuentas contables que pueden enviarse a Expenses.</returns>
        public IEnumerable<SincroCuentasDTO> GetCuentasContablesEnvioConexionInicial(string codigoEmpresa)
        {
            // When the company has no SN_CUENTAS row in any state, the whole prefix-filtered chart
            // of accounts is sent with blank ids. Otherwise the incremental path runs with ids
            // included and deleted links left out of its first query. Because this is an iterator,
            // neither branch queries anything until it is enumerated.
            if (!ExisteCuentaEnSageExpenses(codigoEmpresa))
            {
                var cuentasContablesInicial = GetCuentasContablesInicial();
                foreach (var cuenta in cuentasContablesInicial)
                {
                    yield return cuenta;
                }
            }
            else
            {
                var cuentasContables = GetCuentasContables(codigoEmpresa, envioInicial: true);
                foreach (var cuenta in cuentasContables)
                {
                    yield return cuenta;
                }
            }
        }

        /// <summary>
        /// Lists every CUENTAS row matching the account prefixes, with deleted false and id blank,
        /// since space(50) trims to an empty string. It never touches the SN_ tables, so no
        /// ULTSINCAUT filter applies and no tax account is created.
        /// </summary>
        private IEnumerable<SincroCuentasDTO> GetCuentasContablesInicial()
        {
            DataTable cuentasContables = new DataTable();
            // false drops the leading AND because this is the only condition after WHERE.
            string condicionCuentas = CondicionCuentasContables("CUENTAS.CODIGO", false);
            string query =
                "select space(50) as [id], codigo as [number], nombre as [text], " + SQLFalse() + " as [deleted]" +
                " from " + SQLDatabase("gestion", "cuentas") +
                " where " + condicionCuentas;

            if (SQLExec(query, ref cuentasContables) && cuentasContables.Rows.Count > 0)
            {
                foreach (DataRow row in cuentasContables.Rows)
                {
                    SincroCuentasDTO registro = CrearRegistroSincroCuentas(row);
                    yield return registro;
                }
            }
        }

        /// <summary>
        /// Yields up to three batches, in order: accounts created since the last automatic sync,
        /// already-linked accounts modified since then, and links flagged deleted. Each batch's
        /// query runs only when enumeration reaches it, so a caller that stops early skips the
        /// later queries.
        /// </summary>
        public IEnumerable<SincroCuentasDTO> GetCuentasContables(string codigoEmpresa, bool envioInicial = false)
        {
            DataTable cuentasContables = new DataTable();

            List<IQueryParams> queryParamsCuentaImpuestos = new List<IQueryParams>()
            {
                new QueryParams("@descripcion", "EXPENSES", SqlDbType.NVarChar)
            };
            string queryCuentaImpuestos = GetQueryCuentaImpuestos();

            // The tax account is created only when this lookup succeeds and finds no 472 account
            // whose DESCRIP contains EXPENSES; a failed query skips creation. The lookup matches a
            // substring, while CondicionCuentasContables requires DESCRIP to equal EXPENSES
            // exactly. So an account described as 'EXPENSES 2' blocks creation but is never
            // listed.
            if (SQLExecParams(queryCuentaImpuestos, ref cuentasContables, queryParamsCuentaImpuestos) && cuentasContables.Rows.Count == 0)
            {
                // Picks a code under prefix 472 from the existing accounts. An empty result means
                // there was no candidate, and nothing is inserted.
                string cCuentaImpuestos = _ObtenerCuenta("472");
                if (!string.IsNullOrEmpty(cCuentaImpuestos))
                {
                    CrearRegistroCuenta(cCuentaImpuestos);
                }
            }

            DataTable datos = new DataTable();
            DataTable datosDeleted = new DataTable();

            // For the initial send, the remote ids stored in SN_CUENTAS are included and accounts
            // whose link is flagged deleted are left out. In every other case the id column comes
            // back blank.
            string query = GetQueryCuentasContables(codigoEmpresa, envioInicial, excluirDeleted: envioInicial);

            // A company with no SN_EMPRESA row, or with a null ULTSINCAUT, gets every matching
            // account here, because the LEFT JOIN leaves ULTSINCAUT null.
            query += " AND (CUENTAS.CREATED > SN_EMPRESA.ULTSINCAUT OR SN_EMPRESA.ULTSINCAUT IS NULL ) ";

            // This list is shared by all three queries. Its parameters fill the SN_EMPRESA and
            // SN_CUENTAS join conditions.
            var parametros = new List<IQueryParams>()
            {
                new QueryParams("@codigoEmpresa", codigoEmpresa, SqlDbType.Char),
                new QueryParams("@tipoServicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };

            if (SQLExecParams(query, ref datos, parametros) && datos.Rows.Count > 0)
            {
                foreach (DataRow row in datos.Rows)
                {
                    SincroCuentasDTO registro = CrearRegistroSincroCuentas(row);
                    yield return registro;
                }
            }

            // The query is rebuilt from scratch so the CREATED filter above does not carry over.
            // This time the remote id is always included and deleted links are kept.
            query = GetQueryCuentasContables(codigoEmpresa, true, excluirDeleted: false);

            // Only accounts already linked, with ERPKEY equal to the account GUID, and modified
            // after ULTSINCAUT qualify. A null ULTSINCAUT makes the comparison unknown, so on a
            // first sync this query returns nothing. A linked account both created and modified
            // after ULTSINCAUT matches this query and the first one.
            query += " AND (CUENTAS.MODIFIED > SN_EMPRESA.ULTSINCAUT AND CUENTAS.GUID_ID = SN_CUENTAS.ERPKEY) ";

            if (SQLExecParams(query, ref datos, parametros) && datos.Rows.Count > 0)
            {
                foreach (DataRow row in datos.Rows)
                {
                    SincroCuentasDTO registro = CrearRegistroSincroCuentas(row);
                    yield return registro;
                }
            }

            // Deletions are read from SN_CUENTAS alone, so accounts already removed from CUENTAS
            // are still reported with their stored remote id.
            string queryDeleted = GetQueryCuentasContablesDeleted(codigoEmpresa);
            queryDeleted += " AND (SN_CUENTAS.MODIFIED > SN_EMPRESA.ULTSINCAUT OR SN_EMPRESA.ULTSINCAUT IS NULL)";

            if (SQLExecParams(queryDeleted, ref datosDeleted, parametros) && datosDeleted.Rows.Count > 0)
            {
                foreach (DataRow row in datosDeleted.Rows)
                {
                    SincroCuentasDTO registro = CrearRegistroSincroCuentas(row);
                    yield return registro;
                }
            }
        }

        /// <summary>
        /// Returns an empty string for input shorter than three characters, for a failed query, or
        /// for any exception, which is logged. Otherwise the accounts sharing the first three
        /// characters are sorted by code and passed, with the full input, to
        /// _GetPrimeraCuentaPosible; its result is returned as is.
        /// </summary>
        private string _ObtenerCuenta(string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta) || tcCuenta.Length < 3)
            {
                return string.Empty;
            }

            try
            {
                DataTable loTablaCuentas = new DataTable();
                List<IQueryParams> queryParams = new List<IQueryParams>()
                {
                    new QueryParams("@cuenta", tcCuenta.Substring(0, 3), SqlDbType.Char)
                };
                string query =
                    "SELECT CODIGO as CODIGO FROM " + SQLDatabase("GESTION", "CUENTAS") + Environment.NewLine +
                    " WHERE LEFT(CODIGO, 3 ) = @cuenta order by codigo";


                if (!SQLExecParams(query, ref loTablaCuentas, queryParams))
                {
                    return string.Empty;
                }

                MetodosAuxiliaresSincro metodosAuxiliaresSincro = new MetodosAuxiliaresSincro();
                return metodosAuxiliaresSincro._GetPrimeraCuentaPosible(loTablaCuentas, tcCuenta);
            }
            catch (Exception loEx)
            {
                Registrar_Error(loEx);
                return string.Empty;
            }
        }



        /// <summary>
        /// Inserts the tax account with DESCRIP set to EXPENSES. That is the marker
        /// GetQueryCuentaImpuestos and the 472 clause of CondicionCuentasContables check, so later
        /// runs find this account instead of creating another. The currency comes from the global
        /// company, the insert's result is ignored, and exceptions are only logged.
        /// </summary>
        private void CrearRegistroCuenta(string lcCuenta)
        {
            try
            {
                string queryInsert = "INSERT INTO " + SQLDatabase("GESTION", "CUENTAS") +
                                     " (CODIGO, NOMBRE, DESCRIP, DIVISA) VALUES (@codigoCuenta, @nombre, @descrip, @divisa) ";

                List<IQueryParams> queryParams = new List<IQueryParams>()
                {
                    new QueryParams("@codigoCuenta", lcCuenta, SqlDbType.Char),
                    new QueryParams("@nombre", "IVA SOPORTADO SAGE EXPENSES", SqlDbType.Char),
                    new QueryParams("@descrip", "EXPENSES", SqlDbType.Char),
                    new QueryParams("@divisa", EW_GLOBAL._Empresa._Moneda, SqlDbType.Char)
                };
                SQLExecParams(queryInsert, queryParams);
            }
            catch (Exception e)
            {
                Registrar_Error(e);
            }
        }

        /// <summary>
        /// Actualiza la fecha de última sincronización.
        /// </summary>
        /// <param name="registro">Registro con información de la empresa.</param>
        /// <param name="fechaSincro">Fecha de la última sincronización.</param>
        public void ActualizarSincroDate(string codigoEmpresa, SincroCompanyDTO registro, DateTime fechaSincro, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
        {
            // A null record updates nothing unless the sync is automatic. In that case the date is
            // written for codigoEmpresa, or for the current global company when that code is
            // blank.
            if (registro == null)
            {
                if (sincroAutomatica == SincroAutomatica.Activada)
                {
                    ActualizarSincroDateEmpresa(codigoEmpresa, registro, fechaSincro, sincroAutomatica);
                }
                return;
            }

            // This is an exact comparison. CrearRegistroSincroCompany already trims CompanyType
            // and GetQueryEmpresas always emits 'Company', so any other value can only come from a
            // record built elsewhere.
            if (registro.CompanyType == "Company")
            {
                ActualizarSincroDateEmpresa(codigoEmpresa, registro, fechaSincro, sincroAutomatica);
            }
            else
            {
                throw new NotSupportedException("CompanyType no soportado " + registro.CompanyType);
            }
        }

        /// <summary>
        /// Actualiza la fecha de última sincronización.
        /// </summary>
        /// <param name="registros">Colección de registros con información de las empresas.</param>
        /// <param name="fechaSincro">Fecha de la última sincronización.</param>
        public void ActualizarSincroDate(string codigoEmpresa, IEnumerable<SincroCompanyDTO> registros, DateTime fechaSincro)
        {
            // Any() followed by ToList() enumerates a lazy sequence twice. Each record goes
            // through the single-record overload in the default non-automatic mode, so null
            // entries are skipped rather than written.
            if (registros == null || !registros.Any())
            {
                return;
            }
            registros.ToList().ForEach(r => ActualizarSincroDate(codigoEmpresa, r, fechaSincro));
        }

        /// <summary>
        /// Actualiza un registro en la tabla 'sn_sinclog'.
        /// </summary>
        /// <param name="guidRegistro">GUID del registro a actualizar.</param>
        /// <param name="attachmentId">Identificador de evidencia.</param>
        /// <param name="synctaskId">Identificador de tarea.</param>
        public void ActualizarRegistroSinclog(string guidRegistro, string attachmentId, string synctaskId)
        {
            // Records the attachment and task ids for a log row created by CrearRegistroSinclog.
            // The SERVICIO filter leaves other services' rows untouched, and the success flag from
            // SQLExecParams is discarded.
            string query = "UPDATE " + SQLDatabase("GESTION", "SN_SINCLOG") +
                           " SET ATTACHMTID = @attachmentId, SYNCTASKID = @synctaskId" +
                           " WHERE GUID_ID = @guidRegistro AND SERVICIO = @servicio";

            List<IQueryParams> queryParams = new List<IQueryParams>()
            {
                new QueryParams("@attachmentId", attachmentId, SqlDbType.NVarChar),
                new QueryParams("@synctaskId", synctaskId, SqlDbType.NVarChar),
                new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };

            SQLExecParams(query, queryParams);
        }


        public void InsertarHashEnSinclog(string guidRegistro, string hash)
        {
            // Stores the file hash in FILECHECK so LeerHashDeSinclog can compare it later. Nothing
            // is reported if the GUID matches no row.
            string query = "UPDATE " + SQLDatabase("GESTION", "SN_SINCLOG") + " SET FILECHECK = @hash" +
                           " WHERE GUID_ID = @guidRegistro AND SERVICIO = @servicio";

            List<IQueryParams> queryParams = new List<IQueryParams>()
            {
                new QueryParams("@hash", hash, SqlDbType.NVarChar),
                new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };

            SQLExecParams(query, queryParams);
        }

        public string LeerHashDeSinclog(string guidRegistro)
        {
            DataTable tabla = new DataTable();
            string hash = string.Empty;
            // Returns an empty string when the query fails or no row matches. A NULL FILECHECK
            // also becomes empty, because ToString on DBNull gives an empty string.
            string query = "SELECT FILECHECK FROM " + SQLDatabase("GESTION", "SN_SINCLOG") +
                          " WHERE GUID_ID = @guidRegistro AND SERVICIO = @servicio";


            List<IQueryParams> queryParams = new List<IQueryParams>()
            {
                new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };

            if (SQLExecParams(query, ref tabla, queryParams) && tabla.Rows.Count > 0)
            {
                hash = tabla.Rows[0]["FILECHECK"].ToString();
            }
            return hash;

        }



        /// <summary>
        /// Actualiza el estado y respuesta JSON de un registro en la tabla 'sn_sinclog'.
        /// </summary>
        /// <param name="guidRegistro">GUID del registro a actualizar.</param>
        /// <param name="estado">Código de estado a establecer.</param>
        /// <param name="responseJson">Respuesta JSON del servicio cloud.</param>
        public void ActualizarEstadoRegistroSinclog(string guidRegistro, int estado, string responseJson)
        {
            // RESULTADO takes the caller's status code unchanged, and SYNCINFO keeps the raw
            // response text.
            string query = "UPDATE " + SQLDatabase("GESTION", "SN_SINCLOG") +
                           " SET RESULTADO = @estado, SYNCINFO = @responseJson" +
                           " WHERE GUID_ID = @guidRegistro AND SERVICIO = @servicio";

            List<IQueryParams> queryParams = new List<IQueryParams>()
            {
                new QueryParams("@estado", estado.ToString(), SqlDbType.Int),
                new QueryParams("@responseJson", responseJson, SqlDbType.NVarChar),
                new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };

            SQLExecParams(query, queryParams);
        }

        /// <summary>
        /// Crea un registro en la tabla 'sn_sinclog'.
        /// </summary>
        /// <param name="tipo">Tipo de sincronización</param>
        /// <param name="codigoEmpresa">Código de empresa</param>
        /// <param name="descripcion">Descripción del registro.</param>
        /// <param name="resultado">Resultado de la sincronización para el registro.</param>
        public string CrearRegistroSinclog(TipoSincronizacion tipo, string codigoEmpresa, string descripcion, int resultado)
        {
            // Returns the GUID of the new log row. It returns an empty string when the insert
            // fails, which is rolled back, or when the read-back finds nothing. The commit runs
            // only after both statements have completed.
            DataTable tabla = new DataTable();
            string guid = "";

            SQLBegin();
            try
            {
                // The ID is computed inside the INSERT by the subquery from
                // QueryObtenerNuevoIdSinclog, and that subquery refers to @empresa. This is why
                // @empresa is passed alongside @codigoEmpresa with the same value.
                string query = "INSERT INTO " + SQLDatabase("GESTION", "SN_SINCLOG") +
                             " (EMPRESA, ID, TIPOSINC, DESCRIP, RESULTADO, SERVICIO)" +
                             " VALUES (@codigoEmpresa," + QueryObtenerNuevoIdSinclog(codigoEmpresa) +
                             ", @tipo, @descripcion,@resultado, @servicio); ";

                List<IQueryParams> queryParams = new List<IQueryParams>()
                {
                    new QueryParams("@codigoEmpresa", codigoEmpresa, SqlDbType.Char),
                    new QueryParams("@tipo", ((int)tipo).ToString(), SqlDbType.Int),
                    new QueryParams("@descripcion", descripcion, SqlDbType.NVarChar),
                    new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
                    new QueryParams("@resultado", resultado.ToString(), SqlDbType.Int),
                    new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
                };

                // A failed insert is rolled back and the empty GUID is returned; callers must
                // treat an empty result as meaning no log row exists.
                if (!SQLExecParams(query, queryParams))
                {
                    SQLRollback();
                    return guid;
                }

                // Inside the same transaction, the highest ID for the company belongs to the row
                // just inserted. Its ID was MAX+1 over all of the company's rows, whatever their
                // service. GUID_ID is not in the INSERT column list, so the value read back is
                // whatever the table supplies for it.
                query = "SELECT Top(1) GUID_ID FROM " + SQLDatabase("GESTION", "SN_SINCLOG") +
                             " WHERE EMPRESA = @empresa ORDER BY ID DESC";

                queryParams = new List<IQueryParams>()
                {
                    new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)
                };

                if (SQLExecParams(query, ref tabla, queryParams) && tabla.Rows.Count > 0)
                {
                    guid = tabla.Rows[0]["GUID_ID"].ToString();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the read-back, undoes the insert before the
                // exception propagates.
                SQLRollback();
                throw ex;
            }
            SQLCommit();

            return guid;
        }

        /// <summary>
        /// Obtiene el token de actualización de una empresa.
        /// </summary>
        /// <param name="codigoEmpresa">Código de empresa</param>
        public string GetRefreshToken(string codigoEmpresa)
        {
            // SE_TOKEN holds JSON for Se_Token. When that JSON has a RefreshToken, the value is
            // decrypted with AES and returned. When it has none, the raw SE_TOKEN text is returned
            // instead, and an empty column gives an empty string. Malformed JSON makes Deserialize
            // throw to the caller.
            string refreshToken = GetSe_Token(codigoEmpresa);

            if (!string.IsNullOrWhiteSpace(refreshToken))
            {
                Se_Token oToken = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Se_Token>(refreshToken);

                if (oToken != null && !string.IsNullOrWhiteSpace(oToken.RefreshToken))
                {
                    Criptografia criptografia = new Criptografia();
                    refreshToken = criptografia.DesencriptaSimetricaAES(oToken.RefreshToken, "<EXPENSES_REFRESH_TOKEN_KEY>");
                }
            }

            return refreshToken;
        }

        public string GetClientId(string codigoEmpresa)
        {
            // Same lookup as GetRefreshToken, but it returns Se_Token.ClientId without decryption.
            // Without a ClientId, the raw SE_TOKEN text is returned.
            string guidIdentifier = GetSe_Token(codigoEmpresa);

            if (!string.IsNullOrWhiteSpace(guidIdentifier))
            {
                Se_Token oToken = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Se_Token>(guidIdentifier);

                if (oToken != null && !string.IsNullOrWhiteSpace(oToken.ClientId))
                {
                    guidIdentifier = oToken.ClientId;
                }
            }

            return guidIdentifier;
        }

        public string GetFindCompanyId(string codigoEmpresa)
        {
            // A blank company code short-circuits to an empty string without querying. TrimEnd
            // removes the CHAR padding from the stored value.
            string findCompanyId = string.Empty;

            if (string.IsNullOrWhiteSpace(codigoEmpresa))
            {
                return findCompanyId;
            }

            string query = @"SELECT FINDCOMPID 
                              FROM " + SQLDatabase("GESTION", "SN_EMPRESA") + @"
                              WHERE CODIGO = @empresa AND SERVICIO = @servicio";

            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };

            DataTable resultado = new DataTable();
            if (SQLExecParams(query, ref resultado, queryParams) && resultado.Rows.Count > 0)
            {
                findCompanyId = resultado.Rows[0]["FINDCOMPID"].ToString().TrimEnd();
            }

            return findCompanyId;
        }

        private void UpdateEstadoSincEnBorrados(string tcTable, string guid)
        {
            // Moves one deleted link from ESTADOSINC -1 to 0, the state
            // GetQueryCuentasContablesDeleted selects, so the link will be reported as a deletion.
            // MODIFIED is assigned its own value in the same statement.
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@guid", guid, SqlDbType.Char)
            };

            SQLExecParams("UPDATE " + SQLDatabase("GESTION", tcTable) + " SET ESTADOSINC = 0, MODIFIED = MODIFIED WHERE ESTADOSINC = -1 AND DELETED = 1 AND ERPKEY = @guid ", queryParams);
        }

        /// <summary>
        /// Obtiene el identificador para un nuevo registro en la tabla 'sn_sinclog'.
        /// Consulta el último ID insertado para la empresa especificada y devuelve el siguiente valor.
        /// Si no hay registros previos para la empresa, devuelve 1.
        /// </summary>
        /// <param name="codigoEmpresa">Código de la empresa para la cual se desea obtener el nuevo ID.</param>
        /// <returns>String con la consulta SQL para obtener el nuevo ID.</returns>
        private string QueryObtenerNuevoIdSinclog(string codigoEmpresa)
        {
            // Returns SQL text, not a number; it is spliced into the INSERT so the server computes
            // the ID. Existing IDs 1 to 41 for the company give 42, and no rows give
            // COALESCE(NULL, 1) = 1. UPDLOCK and HOLDLOCK keep the read range locked until the
            // surrounding transaction ends, so two concurrent inserts for one company cannot read
            // the same MAX. The subquery needs the caller to supply @empresa.
            string query = "( SELECT COALESCE(MAX(SN_SINCLOG.ID) + 1,1) " +
                           "FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WITH (UPDLOCK, HOLDLOCK) WHERE EMPRESA = @empresa )";

            return query;
        }

        protected void UpdateEstadoSinc(string tcTable)
        {
            // Table-wide form of UpdateEstadoSincEnBorrados: every deleted row at -1 in tcTable,
            // for every company, moves to 0. tcTable is concatenated into the SQL, so it must be a
            // known table name.
            SQLExec(
                "UPDATE " + SQLDatabase("GESTION", tcTable) +
                " SET ESTADOSINC = 0, MODIFIED = MODIFIED WHERE ESTADOSINC = -1 AND DELETED = 1");
        }

        private void ActualizarSincroDateEmpresa(string codigoEmpresa, SincroCompanyDTO empresa, DateTime fechaSincro, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
        {
            string lvr_CodigoEmpresa;

            // With a record, the company code is cut out of ExternalReference. GetQueryEmpresas
            // builds that reference as a four-character prefix followed by EMPRESA.CODIGO. For
            // prefix 'ABCD' and code '01' the reference is 'ABCD01', and Substring(4, 2) gives
            // '01'. A reference shorter than six characters throws.
            if (empresa != null)
            {
                if (!empresa.CompanyType.TrimEnd().Equals("Company"))
                {
                    throw new NotSupportedException("Tipo de registro " + empresa.CompanyType +
                                                    " no esperado en ActualizarSincroDateEmpresa");
                }

                lvr_CodigoEmpresa = empresa.ExternalReference.Substring(4, 2);
            }
            else
            {
                // Without a record, an empty code falls back to the global wc_empresa variable.
                if (string.IsNullOrWhiteSpace(codigoEmpresa))
                {
                    codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                }
                lvr_CodigoEmpresa = codigoEmpresa;
            }

            // Only this service's SN_EMPRESA row is updated. When that row does not exist nothing
            // changes, and ULTSINCAUT stays null.
            string query = "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") + " SET ULTSINCAUT = @fechaSincro" +
                           " WHERE SERVICIO = " + TIPO_SERVICIO_SAGE_EXPENSES + " AND CODIGO = @codigo";

            // The date is sent as text to the second, so milliseconds are dropped. A sync at
            // 10:00:00.750 stores 10:00:00, so rows changed between those two instants compare as
            // later and are selected again next time.
            List<IQueryParams> queryParams = new List<IQueryParams>()
            {
                new QueryParams("@fechaSincro", fechaSincro.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                new QueryParams("@codigo", lvr_CodigoEmpresa, SqlDbType.Char)
            };

            SQLExecParams(query, queryParams);
        }

        private string GetQueryEmpresas()
        {
            // DbComunes must have at least eight characters after trimming, or Substring throws.
            // Characters five to eight become the ExternalReference prefix that
            // ActualizarSincroDateEmpresa strips off again.
            string serie1alter = DbComunes.Trim().Substring(4, 4);

            // The column aliases are the names CrearRegistroSincroCompany reads, so renaming one
            // here needs the same change there. OnMatchAction is 0 for a live or missing link and
            // 2 when SN_EMPRESA.DELETED is set. The text ends in a space so callers can append
            // WHERE directly.
            string query =
                "SELECT EMPRESA.CODIGO AS S50Code, EMPRESA.NOMBRE AS S50Name, EMPRESA.GUID_ID AS S50GuidId" + ", " +
                "CAST(CASE WHEN COALESCE(SN_EMPRESA.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction" + ", " +
                "EMPRESA.GUID_ID as ErpKey" + ", " +
                "(case when EMPRESA.NOMBRE2 <> '' then EMPRESA.NOMBRE2 else EMPRESA.NOMBRE end) as CompanyName" + ", " +
                "'Company' as CompanyType" + ", Cast(1 as Bit) as IsActive" + ", " +
                "COALESCE(SN_EMPRESA.NETWORKID,'') AS NetworkId" + ", " +
                "'' as ParentCompanyErpKey" + ", " +
                "'' as ParentCompanyNetworkId" + ", " +
                "MONEDA.ISO AS DefaultCurrencyCode" + ", " +
                " '' AS  PrimaryContactErpKey" + ", " +
                "COALESCE(SN_EMPRESA.CONTACTID,'') AS  PrimaryContactNetworkId" + ", " +
                "EMPRESA.DIRECCION as Adress1" + ", " +
                "EMPRESA.POBLACION as City" + ", " +
                "EMPRESA.PROVINCIA as StateRegion" + ", " +
                "EMPRESA.CODPOS as PostalCode" + ", " +
                "COALESCE(PAISES.LETRA,'') as Country" + ", " +
                "EMPRESA.TELEFONO as PhoneNumber" + ", " +
                "EMPRESA.FAX as FaxNumber" + ", " +
                "EMPRESA.CREATED as Created" + ", " +
                "EMPRESA.MODIFIED as Modified" + ", " +
                "EMPRESA.CIF as TaxId" + ", " +
                "EMPRESA.EMAIL as EmailAdress, " +
                SQLString(serie1alter, 0, ' ', false) + "+EMPRESA.CODIGO as ExternalReference" + " " +
                 " FROM " + SQLDatabase("GESTION", "EMPRESA") + " EMPRESA " +
                 " LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") +
                 " SN_EMPRESA ON EMPRESA.CODIGO = SN_EMPRESA.CODIGO " +
                 " LEFT JOIN " + SQLDatabase("GESTION", "MONEDA") +
                 " MONEDA ON MONEDA.CODIGO = EMPRESA.MONEDA " +
                 " LEFT JOIN " + SQLDatabase("GESTION", "CODIGOS") +
                 " CODIGOS ON CODIGOS.EMPRESA = EMPRESA.CODIGO " +
                 " LEFT JOIN " + SQLDatabase("COMUNES", "PAISES") +
                 " PAISES ON PAISES.CODIGO = CODIGOS.PAIS ";

            return query;
        }

        private string GetSe_Token(string codigoEmpresa)
        {
            // Shared by GetRefreshToken and GetClientId. Returns the trimmed SE_TOKEN of this
            // service's SN_EMPRESA row, or an empty string for a blank code, a failed query or a
            // missing row.
            string se_token = string.Empty;

            if (string.IsNullOrWhiteSpace(codigoEmpresa))
            {
                return se_token;
            }

            string query = @"SELECT SE_TOKEN 
                              FROM " + SQLDatabase("GESTION", "SN_EMPRESA") + @"
                              WHERE CODIGO = @empresa AND SERVICIO = @servicio";

            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };

            DataTable resultado = new DataTable();
            if (SQLExecParams(query, ref resultado, queryParams) && resultado.Rows.Count > 0)
            {
                se_token = resultado.Rows[0]["SE_TOKEN"].ToString().TrimEnd();
            }

            return se_token;
        }

        private string GetQueryCuentasContables(string codigoEmpresa, bool incluirId, bool excluirDeleted = false)
        {
            // The query starts with WHERE 1=1 so the prefix condition and the optional deleted
            // filter can both begin with AND.
            string condicionCuentas = CondicionCuentasContables("CUENTAS.CODIGO");

            // The initial send and the modified-accounts query need the remote id to address
            // existing links; new accounts go out with a blank id.
            string campoId = incluirId ? " SN_CUENTAS.FINDITY_ID AS id " : " '' AS id ";

            // SQLNvl with a default of 0 makes accounts without an SN_CUENTAS row count as not
            // deleted, so only rows explicitly flagged are excluded.
            string condicionDeleted = excluirDeleted ? " AND " + DB.SQLNvl("SN_CUENTAS.DELETED", 0) + " = 0 " : string.Empty;

            // SN_EMPRESA is joined on parameters alone, which attaches the company's single link
            // row to every account so ULTSINCAUT can be compared for each one. SN_CUENTAS is
            // joined on company and account code, so accounts that are not yet linked still
            // appear.
            string queryCuentasContables =
                "SELECT " + campoId + ", CUENTAS.CODIGO AS number, CUENTAS.NOMBRE AS text, " +
                DB.SQLNvl("SN_CUENTAS.DELETED", 0) + " as deleted " + Environment.NewLine +
                "FROM " + SQLDatabase("GESTION", "CUENTAS") + " CUENTAS " + Environment.NewLine +
                "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = @codigoEmpresa AND SN_EMPRESA.SERVICIO = @tipoServicio " + Environment.NewLine +
                "LEFT JOIN " + SQLDatabase("GESTION", "SN_CUENTAS") + " SN_CUENTAS ON SN_CUENTAS.EMPRESA = @codigoEmpresa" + " AND SN_CUENTAS.CUENTA = CUENTAS.CODIGO " + Environment.NewLine +
                "WHERE 1=1 " +
                condicionCuentas + condicionDeleted + Environment.NewLine + " ";

            return queryCuentasContables;
        }

        private string GetQueryCuentasContablesDeleted(string codigoEmpresa)
        {
            // Selects links flagged deleted, with ESTADOSINC 0 and a non-null MODIFIED: the state
            // left by ActualizarCuentaEliminada and by the -1 to 0 resets. Text is blank and
            // deleted is forced to true.
            string condicionCuentas = CondicionCuentasContables("SN_CUENTAS.CUENTA");

            string queryCuentasContablesDeleted =
                "SELECT SN_CUENTAS.FINDITY_ID AS id, SN_CUENTAS.CUENTA AS number, '' AS text, CAST(1 as bit) AS deleted " + Environment.NewLine +
                "FROM " + SQLDatabase("GESTION", "SN_CUENTAS") + " SN_CUENTAS " + Environment.NewLine +
                "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_EXPENSES.ToString()) + " " + Environment.NewLine +
                "WHERE (SN_CUENTAS.DELETED = 1 AND SN_CUENTAS.ESTADOSINC = 0 AND SN_CUENTAS.MODIFIED IS NOT NULL) " +
                " AND SN_CUENTAS.EMPRESA = @codigoEmpresa ";

            return queryCuentasContablesDeleted;
        }

        private string CondicionCuentasContables(string tcVariable, bool tlAnd = true)
        {
            // Builds an OR list of three- and four-digit code prefixes inside parentheses, so it
            // combines safely with other AND conditions. The 472 prefix is admitted only when
            // CUENTAS.DESCRIP equals EXPENSES. tlAnd adds a leading AND for queries that already
            // have a WHERE.
            string condicionCuentas = (tlAnd ? " AND " : "") + " (" + tcVariable + " LIKE '627%' " +
                                      " OR " + tcVariable + " LIKE '629%' " +
                                      " OR " + tcVariable + " LIKE '640%' " +
                                      " OR (" + tcVariable + " LIKE '472%' AND CAST(CUENTAS.DESCRIP AS NVARCHAR(MAX)) = 'EXPENSES') " +
                                      " OR " + tcVariable + " LIKE '465%' " +
                                      " OR " + tcVariable + " LIKE '572%' " +
                                      " OR " + tcVariable + " LIKE '5208%' " +
                                      " OR " + tcVariable + " LIKE '624%' " +
                                      " OR " + tcVariable + " LIKE '623%' " +
                                      " OR " + tcVariable + " LIKE '625%' " +
                                      " OR " + tcVariable + " LIKE '626%' " +
                                      " OR " + tcVariable + " LIKE '570%' " +
                                      " OR " + tcVariable + " LIKE '558%' " +
                                      " ) ";

            return condicionCuentas;
        }

        private string GetQueryCuentaImpuestos()
        {
            // Consulta sql para obtener una cuenta del IVA soporte para Expenses.
            string queryCuentaImpuestos = "SELECT CUENTAS.CODIGO AS number, CUENTAS.NOMBRE AS text " + Environment.NewLine +
                                "FROM " + SQLDatabase("GESTION", "CUENTAS") + " CUENTAS " + Environment.NewLine +
                                "WHERE CUENTAS.CODIGO LIKE '472%' AND CAST(CUENTAS.DESCRIP AS NVARCHAR(MAX)) LIKE '%' + @descripcion + '%' ";
            return queryCuentaImpuestos;
        }

        private SincroCompanyDTO CrearRegistroSincroCompany(DataRow row)
        {
            // Column names must match the aliases in GetQueryEmpresas. 'networkId' differs in case
            // from the NetworkId alias, but DataRow lookup falls back to a case-insensitive match,
            // so it still resolves. Convert.ToDateTime throws on a NULL Created or Modified. A
            // non-blank network or contact id that is not a GUID makes GenerateGuidFromString
            // throw.
            var empresa = new SincroCompanyDTO() // Rellenar todos los campos obligatorios de la empresa
            {
                S50Code = Convert.ToString(row["S50Code"]).TrimEnd(),
                S50Name = Convert.ToString(row["S50Name"]).TrimEnd(),
                S50GuidId = Convert.ToString(row["S50GuidId"]).TrimEnd(),
                OnMatchAction = Convert.ToInt32(row["OnMatchAction"]),
                ErpKey = Convert.ToString(row["ErpKey"]).TrimEnd(),
                CompanyName = Convert.ToString(row["CompanyName"]).TrimEnd(),
                CompanyType = Convert.ToString(row["CompanyType"]).TrimEnd(),
                IsActive = Convert.ToBoolean(row["IsActive"]),
                NetworkId = GenerateGuidFromString(Convert.ToString(row["networkId"]).TrimEnd()),
                ParentCompanyErpKey = Convert.ToString(row["ParentCompanyErpKey"]).TrimEnd(),
                ParentCompanyNetworkId = GenerateGuidFromString(Convert.ToString(row["ParentCompanyNetworkId"]).TrimEnd()),
                DefaultCurrencyCode = Convert.ToString(row["DefaultCurrencyCode"]).TrimEnd(),
                PrimaryContactErpKey = Convert.ToString(row["PrimaryContactErpKey"]).TrimEnd(),
                PrimaryContactNetworkId = GenerateGuidFromString(Convert.ToString(row["PrimaryContactNetworkId"]).TrimEnd()),
                Address1 = Convert.ToString(row["Adress1"]).TrimEnd(),
                City = Convert.ToString(row["City"]).TrimEnd(),
                StateRegion = Convert.ToString(row["StateRegion"]).TrimEnd(),
                PostalCode = Convert.ToString(row["PostalCode"]).TrimEnd(),
                Country = Convert.ToString(row["Country"]).TrimEnd(),
                PhoneNumber = Convert.ToString(row["PhoneNumber"]).TrimEnd(),
                FaxNumber = Convert.ToString(row["FaxNumber"]).TrimEnd(),
                Created = Convert.ToDateTime(row["Created"]),
                Modified = Convert.ToDateTime(row["Modified"]),
                TaxId = Convert.ToString(row["TaxId"]).TrimEnd(),
                EmailAddress = Convert.ToString(row["EmailAdress"]).TrimEnd(),
                ExternalReference = Convert.ToString(row["ExternalReference"]).TrimEnd()
            };

            return empresa;
        }

        private SincroCuentasDTO CrearRegistroSincroCuentas(DataRow row)
        {
            // The deleted column, either a bit or the value from SQLFalse or SQLNvl, is converted
            // to bool for the delete flag; a NULL there would throw. Trailing CHAR padding is
            // trimmed from id, number and text, which is how space(50) becomes an empty id.
            var cuenta = new SincroCuentasDTO() // Rellenar todos los campos obligatorios de las cuentas contables
            {
                id = Convert.ToString(row["id"]).TrimEnd(),
                number = Convert.ToString(row["number"]).TrimEnd(),
                text = Convert.ToString(row["text"]).TrimEnd(),
                delete = Convert.ToBoolean(row["deleted"])
            };

            return cuenta;

        }

        private Guid? GenerateGuidFromString(string valor)
        {
            // Blank or whitespace input yields null. Any other text must parse as a GUID, or the
            // Guid constructor throws FormatException.
            Guid? guidValue = null;
            if (!string.IsNullOrWhiteSpace(valor))
            {
                guidValue = new Guid(valor);
            }
            return guidValue;
        }

        public bool ActualizarCuentaConIdSageExpenses(string codigoEmpresa, string cuenta, string findityId, DateTime fechaSync)
        {

            // The ERP key is the account's CUENTAS.GUID_ID; without it nothing is written and
            // false is returned, as on any exception. The merge links the account to its remote
            // id. An existing row gets id, key and both dates but keeps its ESTADOSINC. A new row
            // is inserted with ESTADOSINC 2, the state the two-argument existence check looks for.
            string erpKey = ObtenerErpKeyCuenta(codigoEmpresa, cuenta);
            try
            {
                if (!string.IsNullOrWhiteSpace(erpKey))
                {
                    string queryMerge = @"MERGE " + SQLDatabase("GESTION", "SN_CUENTAS") + @" AS Target
                                                 USING (SELECT @empresa AS EMPRESA, 
                                                              @cuenta AS CUENTA) AS Source
                                                 ON (Target.EMPRESA = Source.EMPRESA AND Target.CUENTA = Source.CUENTA)
                                                 WHEN MATCHED THEN
                                                    UPDATE SET Target.FINDITY_ID = @findityId, Target.ERPKEY = @erpKey, 
                                                               Target.FECHASINC = @fechaSinc, Target.MODIFIED = @fechaSinc
                                                 WHEN NOT MATCHED BY TARGET THEN
                                                    INSERT (EMPRESA, CUENTA, ERPKEY, ESTADOSINC, FECHASINC, FINDITY_ID)
                                                    VALUES (@empresa, @cuenta, @erpKey, @estadoSinc, @fechaSinc, @findityId);";

                    List<IQueryParams> queryParams = new List<IQueryParams>()
                    {
                        new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
                        new QueryParams("@cuenta", cuenta, SqlDbType.VarChar),
                        new QueryParams("@erpKey", erpKey, SqlDbType.Char),
                        new QueryParams("@estadoSinc", "2", SqlDbType.Int),
                        new QueryParams("@fechaSinc", fechaSync.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                        new QueryParams("@findityId", findityId, SqlDbType.VarChar)
                    };

                    return SQLExecParams(queryMerge, queryParams);
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up the key by account code only; codigoEmpresa is not used in the query. Failures
        /// and missing rows both give an empty string, which callers treat as meaning the account
        /// has no key.
        /// </summary>
        private string ObtenerErpKeyCuenta(string codigoEmpresa, string codigoCuenta)
        {
            try
            {
                string querySelect = @"SELECT GUID_ID 
                                  FROM " + SQLDatabase("GESTION", "CUENTAS") + @" 
                                  WHERE CODIGO = @cuenta";

                List<IQueryParams> queryParams = new List<IQueryParams>()
                {
                    new QueryParams("@cuenta", codigoCuenta, SqlDbType.VarChar)
                };

                DataTable resultado = new DataTable();
                if (SQLExecParams(querySelect, ref resultado, queryParams) && resultado.Rows.Count > 0)
                {
                    return resultado.Rows[0]["GUID_ID"].ToString().TrimEnd();
                }

                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        public int ActualizarFechaSincCuentasContables(string codigoEmpresa, IEnumerable<SincroCuentasDTO> cuentas, DateTime fechaSync)
        {
            // Returns how many merges SQLExecParams reported as successful, not how many rows
            // changed. Accounts with a blank number are skipped, and per-account exceptions are
            // swallowed so one failure does not stop the rest. Three accounts, one with a blank
            // number and one whose statement throws, return 1.
            int resultado = 0;

            // Any() enumerates the sequence once and foreach enumerates it again, so a lazy
            // sequence from GetCuentasContables runs its queries a second time.
            if (cuentas == null || !cuentas.Any())
            {
                return resultado;
            }

            try
            {
                foreach (var cuenta in cuentas)
                {
                    if (!string.IsNullOrWhiteSpace(cuenta.number))
                    {
                        string queryMerge = string.Empty;

                        string erpKey = ObtenerErpKeyCuenta(codigoEmpresa, cuenta.number);
                        try
                        {
                            // With an ERP key, the merge also inserts a missing link with
                            // ESTADOSINC 2. Without a key it can only update an existing
                            // SN_CUENTAS row, so an account with neither a CUENTAS row nor a link
                            // is left alone.
                            if (!string.IsNullOrWhiteSpace(erpKey))
                            {
                                queryMerge = @"MERGE " + SQLDatabase("GESTION", "SN_CUENTAS") + @" AS Target
                                                 USING (SELECT @empresa AS EMPRESA, 
                                                              @cuenta AS CUENTA) AS Source
                                                ON (Target.EMPRESA = Source.EMPRESA AND Target.CUENTA = Source.CUENTA)
                                                WHEN MATCHED THEN
                                                    UPDATE SET Target.FECHASINC = @fechaSinc, Target.MODIFIED = @fechaSinc, Target.ESTADOSINC = @estadoSinc, Target.ERPKEY = @erpKey
                                                WHEN NOT MATCHED BY TARGET THEN
                                                    INSERT (EMPRESA, CUENTA, ERPKEY, ESTADOSINC, FECHASINC)
                                                    VALUES (@empresa, @cuenta, @erpKey, @estadoSinc, @fechaSinc);";
                            }
                            else
                            {
                                queryMerge = @"MERGE " + SQLDatabase("GESTION", "SN_CUENTAS") + @" AS Target
                                                 USING (SELECT @empresa AS EMPRESA, 
                                                              @cuenta AS CUENTA) AS Source
                                                ON (Target.EMPRESA = Source.EMPRESA AND Target.CUENTA = Source.CUENTA)
                                                WHEN MATCHED THEN
                                                    UPDATE SET Target.FECHASINC = @fechaSinc, Target.MODIFIED = @fechaSinc, Target.ESTADOSINC = @estadoSinc;";
                            }

                            // The same parameter list serves both merges; @erpKey is empty when
                            // the key lookup found nothing.
                            List<IQueryParams> queryParams = new List<IQueryParams>()
                            {
                                new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
                                new QueryParams("@cuenta", cuenta.number, SqlDbType.VarChar),
                                new QueryParams("@erpKey", erpKey, SqlDbType.Char),
                                new QueryParams("@estadoSinc", "2", SqlDbType.Int),
                                new QueryParams("@fechaSinc", fechaSync.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime)
                            };

                            if (SQLExecParams(queryMerge, queryParams))
                            {
                                resultado++;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

            return resultado;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only records that disposal happened; there is nothing to release, and later calls
            // change nothing.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // No finalizer is declared in this class.
            GC.SuppressFinalize(this);
        }

        public bool ExisteCuentaEnSageExpenses(string codigoEmpresa, string guidIdCuenta)
        {
            // True only when the company has a live link (ESTADOSINC 2, DELETED 0) for the given
            // CUENTAS GUID. Blank arguments or a failed query give false.
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(guidIdCuenta))
            {
                return false;
            }

            string query = "SELECT COUNT(*) as TOTAL FROM " + SQLDatabase("GESTION", "SN_CUENTAS") +
                           " WHERE EMPRESA = @empresa AND ERPKEY = @erpKey AND ESTADOSINC = 2 AND DELETED = 0";

            List<IQueryParams> queryParams = new List<IQueryParams>()
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
                new QueryParams("@erpKey", guidIdCuenta, SqlDbType.Char)
            };


            DataTable resultado = new DataTable();
            return SQLExecParams(query, ref resultado, queryParams) &&
                   resultado.Rows.Count > 0 &&
                   Convert.ToInt32(resultado.Rows[0]["TOTAL"]) > 0;
        }

        public bool ExisteCuentaEnSageExpenses(string codigoEmpresa)
        {
            // Counts every SN_CUENTAS row of the company, whatever its state or deletion flag, so
            // a company whose links were all deleted still counts as linked.
            // GetCuentasContablesEnvioConexionInicial uses this count to choose between the full
            // list and the incremental one.
            if (string.IsNullOrWhiteSpace(codigoEmpresa))
            {
                return false;
            }

            string query = "SELECT COUNT(*) as TOTAL FROM " + SQLDatabase("GESTION", "SN_CUENTAS") +
                           " WHERE EMPRESA = @empresa";

            List<IQueryParams> queryParams = new List<IQueryParams>()
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)
            };


            DataTable resultado = new DataTable();
            return SQLExecParams(query, ref resultado, queryParams) &&
                   resultado.Rows.Count > 0 &&
                   Convert.ToInt32(resultado.Rows[0]["TOTAL"]) > 0;
        }

        public bool ActualizarCuentaEliminada(string codigoEmpresa, string codigoCuenta, string guidIdCuenta)
        {
            // Turns a live link (ESTADOSINC 2, DELETED 0) into a pending deletion: DELETED 1,
            // ESTADOSINC 0 and FECHASINC cleared. GetQueryCuentasContablesDeleted reports rows in
            // that state, provided MODIFIED is already set. Rows in any other state are not
            // touched, and blank arguments return false without querying.
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoCuenta) || string.IsNullOrWhiteSpace(guidIdCuenta))
            {
                return false;
            }

            string query = "UPDATE " + SQLDatabase("GESTION", "SN_CUENTAS") +
                           " SET ESTADOSINC = 0, " +
                           "     DELETED = 1, " +
                           "     FECHASINC = NULL " +
                           "WHERE EMPRESA = @empresa AND CUENTA = @cuenta AND ERPKEY = @erpKey AND ESTADOSINC = 2 AND DELETED = 0";


            List<IQueryParams> queryParams = new List<IQueryParams>()
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
                new QueryParams("@cuenta", codigoCuenta, SqlDbType.Char),
                new QueryParams("@erpKey", guidIdCuenta, SqlDbType.Char)
            };


            return SQLExecParams(query, queryParams);
        }
    }
}
