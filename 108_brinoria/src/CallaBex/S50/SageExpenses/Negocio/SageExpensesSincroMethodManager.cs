/*
 * Sends a company's chart of accounts from the local database to the remote expenses service,
 * saves the ids the service returns onto the local account rows, and disconnects (offboards) a
 * company from that service. The public constructor resolves the data-access object from the
 * dependency injector and reads the current environment, and every later call relies on both. In
 * the full send, the accounts are mapped into a chart object and pushed with
 * UpdateChartOfAccounts; on success the chart is read back, ParsearIdsCuentasContables pulls out
 * (id, number) pairs and ActualizarCuentasContablesConIdSageExpenses writes them row by row. Both
 * RefrescarTokens overloads share one lazily created logic instance held in _SageExpensesLogic.
 */
using Newtonsoft.Json;
using brinoria.@functions;
using brinoria.db;
using brinoria.formul;
using brinoria.@global;
using brinoria.usuario;
using WelreVo.NetStandard20.Models;
using BaseCurrencySync = Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export.BaseCurrencySync;
using Sage.DriveManagement.Interfaces;
using CallaBex.S50.AddonsVirtuales;
using CallaBex.S50.SageExpenses.Negocio.Clases;
using CallaBex.S50.SageExpenses.DataAccess;
using CallaBex.S50.TalteTix.Negocio.Clases;
using CallaBex.S50.TalteTix.DataAccess;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using CallaBex.S50.SageExpenses.Negocio;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using CallaBex.S50.SageNetwork.Negocio;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;

namespace CallaBex.S50.SageExpenses.Negocio
{
    /// <summary>
    /// Config, DataAcces and Entorno are set once in the public constructor and never reassigned,
    /// so one instance serves a single configuration and environment for its whole life.
    /// </summary>
    public class SageExpensesSincroMethodManager
    {
        private const int TIPO_SERVICIO_SAGE_EXPENSES = 1;

        private readonly CallaBex.S50.SageExpenses.Negocio.Clases.SageExpensesDatosConfigSincro Config = null;

        private readonly CallaBex.S50.SageExpenses.DataAccess.ISageExpensesSincroDA DataAcces = null;

        /// <summary>
        /// Captured once at construction from the environment singleton and mapped by
        /// EnvironmentComponente each time a remote logic object is built; an environment with no
        /// mapping makes those calls throw.
        /// </summary>
        private readonly SageExpensesEnvironment.SageExpensesEnv Entorno;

        /// <summary>
        /// Created lazily by whichever RefrescarTokens overload runs first, with an empty user
        /// email, and then reused by both overloads.
        /// </summary>
        private Sage.DorneNo.Connector.OnPremise.BizRules.SageExpensesLogic _SageExpensesLogic;

        /// <summary>
        /// Read from the global variable "wc_any" when the instance is created; Convert.ToString
        /// turns a null value into an empty string, so the Trim call cannot fail on null.
        /// </summary>
        private string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();

        private List<TablaIds> listaGuidsFra = null;

        /// <summary>
        /// Folder for stored credentials; it is passed to the remote logic object only in
        /// Offboarding, while the other call sites pass an empty string.
        /// </summary>
        private string tokenStorageFolder = "";



        #region Constructores

        /// <summary>
        /// Private so that it runs only through the chained call from the public constructor, which
        /// sets the credentials folder before config and data access are assigned.
        /// </summary>
        private SageExpensesSincroMethodManager()
        {
            // Path.Combine joins the start-up path held in the global variable "wc_pathinicio"
            // with the fixed subfolder name, inserting a separator only if one is needed.
            tokenStorageFolder = System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
        }

        public SageExpensesSincroMethodManager(CallaBex.S50.SageExpenses.Negocio.Clases.SageExpensesDatosConfigSincro config) : this()
        {
            this.Config = config;
            // The data-access object comes from the shared dependency injector rather than being
            // created here, so whatever implementation is registered for ISageExpensesSincroDA is
            // the one all methods use.
            this.DataAcces = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<CallaBex.S50.SageExpenses.DataAccess.ISageExpensesSincroDA>();
            this.Entorno = SageExpensesEnvironment.Instance.CurrentEnv;
        }

        #endregion

        #region Importar Gastos

        /// <summary>
        /// Builds an importer for the given company code and awaits its import of expense sheets;
        /// all the work happens in that importer class.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public async void ImportarGastos(string codigoEmpresa, Action callback = null)
        {
            var f = new CallaBex.S50.SageExpenses.Negocio.Clases.SageExpensesImportacionGastos(codigoEmpresa);

            await f.ImportarHojasGastosDesdeSageExpenses();
        }

        #endregion Importar Gastos

        #region Envío de cuentas contables a la conexión inicial (antes de finalizar el proceso)

        /// <summary>
        /// Obtiene las cuentas contables que se enviarán en la conexión inicial a SageExpenses 
        /// </summary>
        public FindityChartOfAccounts GetCuentasContablesEnvioConexionInicial(string codigoEmpresa)
        {
            // Returns null, not an empty chart, when the data layer yields no accounts, so callers
            // must test for null before sending.
            FindityChartOfAccounts ret = null;
            var cuentas = DataAcces.GetCuentasContablesEnvioConexionInicial(codigoEmpresa).ToList();

            if (cuentas != null && cuentas.Count() > 0)
            {
                ret = new FindityChartOfAccounts();
                ret.AccountingNumbers = new List<Sage.DorneNo.Connector.OnPremise.BizRules.Models.AccountingNumber>();
                foreach (var c in cuentas)
                {
                    // Each account row maps one to one into the service model; Active is the
                    // inverse of the row's delete flag, so a row with delete = true is sent as an
                    // inactive account.
                    ret.AccountingNumbers.Add(new Sage.DorneNo.Connector.OnPremise.BizRules.Models.AccountingNumber
                    {
                        Id = c.id,
                        Number = c.number,
                        Text = c.text,
                        Active = !c.delete
                    });
                }
            }

            return ret;
        }

        /// <summary>
        /// Ingresa el identificador de las cuentas contables que se han enviado en la conexión inicial a SageExpenses 
        /// </summary>
        public void ActualizarCuentasContablesEnviadasConexionInicial(string empresa, string jsonChartOfAccounts)
        {
            // The JSON is expected to be the chart returned by the service after the initial
            // connection; a blank or unparsable string gives an empty list, and then nothing is
            // written.
            var accountIds = ParsearIdsCuentasContables(jsonChartOfAccounts);
            if (accountIds != null && accountIds.Count > 0)
            {
                ActualizarCuentasContablesConIdSageExpenses(empresa, accountIds);
            }
        }

        #endregion

        #region Enviar cuentas contables (menú Administración > Enviar datos a Sage Expenses)

        /// <summary>
        /// Full manual send: checks the company, sends the whole chart, records dates and a log
        /// entry, then reads the chart back to store the service ids. A company that is not found
        /// returns at once without calling the callback; on every other path the callback runs
        /// after the try/catch, whether the send worked or not.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public async void SincronizarTodo(string codigoEmpresa, TipoSincronizacion tipo = TipoSincronizacion.EnvioDatos, Action callback = null)
        {
            // The company is looked up with automatic sync disabled, and the same flag is used
            // later when the sync date is written.
            var company = DataAcces.GetEmpresa(codigoEmpresa, SincroAutomatica.Desactivada);

            if (company == null) { return; }

            try
            {
            // The false argument is passed through to the data layer's account query; the
            // resulting list drives both the payload and the later update of sync dates.
            var cuentas = DataAcces.GetCuentasContables(codigoEmpresa, false).ToList();

            if (cuentas != null && cuentas.Count() > 0)
            {
                FindityChartOfAccounts fco = new FindityChartOfAccounts();
                fco.AccountingNumbers = new List<Sage.DorneNo.Connector.OnPremise.BizRules.Models.AccountingNumber>();
                foreach (var c in cuentas)
                {
                    fco.AccountingNumbers.Add(new Sage.DorneNo.Connector.OnPremise.BizRules.Models.AccountingNumber
                    {
                        Id = c.id,
                        Number = c.number,
                        Text = c.text,
                        Active = !c.delete
                    });
                }
                // EnvironmentComponente throws NotSupportedException for an unmapped environment;
                // here that lands in the catch below, which logs it and shows the warning box.
                var ssxsEnvironment = EnvironmentComponente(Entorno);
                // Dictionary with the app client id and locale of the company's identity account;
                // both keys are read by indexer below, so if either one is missing a
                // KeyNotFoundException is raised and handled by the catch.
                var infoSageId = new SageExpensesOnboardingBU().InfoSageId(codigoEmpresa);

                string cUsername, cNif, cSerie, emailFinanciero;
                // Gives the default financial e-mail from the cloud services admin user; the other
                // out values are not used in this method.
                Usuario._This._GetUsuarioAdminCtaServiciosCloud(out cUsername, out cNif, out cSerie, out emailFinanciero);
                SXPUsuarioDA sxpUsuarioDA = new SXPUsuarioDA();
                string adminUser = sxpUsuarioDA.ObtenerEmailAdministradorSXP(codigoEmpresa);

                // An administrator e-mail stored for the company overrides the default one, and
                // that e-mail identifies the user in every later remote call.
                if (!string.IsNullOrEmpty(adminUser)) { emailFinanciero = adminUser; }

                // Empty string for the token folder, unlike Offboarding, which passes
                // tokenStorageFolder.
                var findityBizRule = new Sage.DorneNo.Connector.OnPremise.BizRules.SageExpensesLogic(ssxsEnvironment, emailFinanciero, new DorneNoConnectorTextPersonalizationExpenses(), "", "", false, true);

                var clientSageIdInfo = new ClientSageIdInfoDTO
                {
                    UserSageIdEmail = emailFinanciero,
                    UserSageIdAppClientID = infoSageId["UserSageIdAppClientID"],
                    UserSageIdLocale = infoSageId["UserSageIdLocale"]
                };
                // Success is not taken from the awaited result but from _LastErrorMessage on the
                // logic object, which is checked next.
                await findityBizRule.UpdateChartOfAccounts(clientSageIdInfo, DataAcces.GetFindCompanyId(codigoEmpresa), fco);

                // Only an empty last-error message counts as success; then the sync date, the
                // per-account send dates and a normal log entry are written before the chart is
                // read back.
                if (string.IsNullOrEmpty(findityBizRule._LastErrorMessage))
                {
                    DataAcces.ActualizarSincroDate(codigoEmpresa, company, DateTime.Now, SincroAutomatica.Desactivada);
                    DataAcces.ActualizarFechaSincCuentasContables(codigoEmpresa, cuentas, DateTime.Now);
                    DataAcces.CrearRegistroSinclog(TipoSincronizacion.EnvioCuentas, codigoEmpresa, "Envío de cuentas contable realizado correctamente a Sage Expenses", (int) SageExpensesLogDA.EstadoLog.Normal);

                    // Obtener e ingresar ids de las cuentas contables de Sage Expenses 

                    // Obtener cuentas en Sage Expenses
                    var chartOfAccounts = await findityBizRule.GetChartOfAccounts(clientSageIdInfo, DataAcces.GetFindCompanyId(codigoEmpresa));

                    // Ingresar ids en la tabla PRI_CUENTA
                    var accountIds = ParsearIdsCuentasContables(chartOfAccounts);
                    // The read-back ids are applied only when parsing found at least one; a failed
                    // read-back does not undo the dates already recorded.
                    if (accountIds != null && accountIds.Count > 0)
                    {
                        ActualizarCuentasContablesConIdSageExpenses(codigoEmpresa, accountIds);
                    }

                    FUNCTIONS._MessageBox("El envío de datos se ha realizado correctamente.", "Sage Expenses", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // A remote error is recorded with warning status and nothing is written to the
                    // account rows, so the next send starts again from the same data.
                    DataAcces.CrearRegistroSinclog(TipoSincronizacion.EnvioCuentas, codigoEmpresa, "Se han producido incidencias al realizar envío de datos. Vuelve a enviar datos más tarde", (int) SageExpensesLogDA.EstadoLog.AvisoError);
                    FUNCTIONS._MessageBox("Se han producido incidencias al realizar envío de datos. Vuelve a enviar datos más tarde.", "Sage Expenses", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // No accounts to send is not treated as an error: it is logged with normal status
                // and an information box is shown.
                DataAcces.CrearRegistroSinclog(TipoSincronizacion.EnvioCuentas, codigoEmpresa, "No se encontraron cuentas contables para enviar a Sage Expenses", (int)SageExpensesLogDA.EstadoLog.Normal);
                FUNCTIONS._MessageBox("No se encontraron cuentas contables para enviar a Sage Expenses.", "Sage Expenses", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            }
            catch (Exception ex)
            {
                // Any exception in the block, including one from the data layer or from the remote
                // calls, is logged at level 3 with its stack trace, and the user sees the same
                // warning as for a remote error.
                SageExpensesLogDA._Log(codigoEmpresa, 
                    (int)CallaBex.S50.SageExpenses.Negocio.Utilidades.LogProcesoSincro.EnvioCuentasContables, 
                    "", "", 3, 
                    "Error al enviar cuentas contables a Sage Expenses: " + ex.Message, ex.StackTrace);
                FUNCTIONS._MessageBox("Se han producido incidencias al realizar envío de datos. Vuelve a enviar datos más tarde.", "Sage Expenses", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Runs on success, failure and exception alike, but not after the early return when
            // the company is missing.
            if (callback != null) { callback(); }

            var texto = string.Empty;
            if (callback == null)
            {
                texto = $"Último envío de datos {DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")}";
            }
        }

        /// <summary>
        /// Unlike GetCuentasContablesEnvioConexionInicial, this returns an empty list rather than
        /// null when there are no accounts, and it keeps only each account's number.
        /// </summary>
        public List<string> GetCuentasContablesEnvioConexion(string codigoEmpresa)
        {
            var cuentas = new List<string>();
            var cuContables = DataAcces.GetCuentasContables(codigoEmpresa, false).ToList();

            if (cuContables != null && cuContables.Count() > 0)
            {
                foreach (var c in cuContables)
                {
                    cuentas.Add(c.number);
                }
            }
            
            return cuentas;
        }

        /// <summary>
        /// Checks the company held in the global "wc_empresa", not a company passed by the caller;
        /// the data-access object is disposed by the using block even if the check throws.
        /// </summary>
        private bool EsEmpresaConectada()
        {
            bool conectada = false;

            using (var empresaDA = new SageExpensesEmpresaDA())
            {
                conectada = empresaDA.EmpresaConectada(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            }

            return conectada;
        }

        /// <summary>
        /// Returns the stored token for the company, or null when no row is found, the column is
        /// blank or any error occurs; errors are logged at level 3 and never rethrown.
        /// </summary>
        private Se_Token ObtenerTokenAutentificacion(string codigoEmpresa)
        {
            try
            {
                // Values go in through parameters; only the table name comes from DB.SQLDatabase,
                // which qualifies SN_EMPRESA in the "GESTION" database.
                string consulta = "SELECT SE_TOKEN FROM " + DB.SQLDatabase("GESTION", "SN_EMPRESA") +
                                  " WHERE CODIGO = @empresa AND SERVICIO = @servicio";

                var parametros = new List<DB.QueryParams>
                {
                    new DB.QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
                    new DB.QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
                };

                DataTable tabla = new DataTable();
                // Execution failure and an empty result both fall through to the null return
                // below.
                if (DB.SQLExecParams(consulta, ref tabla, parametros, 0, false) && tabla.Rows.Count > 0)
                {
                    // TrimEnd drops trailing padding, so a column holding only spaces counts as
                    // empty and gives null instead of a deserialization error.
                    string tokenJson = tabla.Rows[0]["SE_TOKEN"].ToString().TrimEnd();
                    if (!string.IsNullOrWhiteSpace(tokenJson))
                    {
                        var serializador = new JavaScriptSerializer();
                        return serializador.Deserialize<Se_Token>(tokenJson);
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                SageExpensesLogDA._Log(codigoEmpresa, 
                    (int)CallaBex.S50.SageExpenses.Negocio.Utilidades.LogProcesoSincro.EnvioCuentasContables, 
                    "", "", 3, 
                    "Error al obtener token de autentificación: " + ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Exchanges a refresh token for new tokens: the string is wrapped in a SecureString for
        /// the remote call, and the SecureString answer is converted back to plain JSON and
        /// deserialized with Newtonsoft. Exceptions are not caught here, so they reach the caller.
        /// </summary>
        private async Task<FindityTokenResponse> RefrescarTokens(string refreshToken)
        {
            // Shares the lazily built logic instance with the client-credential overload;
            // whichever runs first creates it with an empty e-mail.
            if (_SageExpensesLogic == null)
            {
                var ssxsEnvironment = EnvironmentComponente(Entorno);

                _SageExpensesLogic = new Sage.DorneNo.Connector.OnPremise.BizRules.SageExpensesLogic(
                        ssxsEnvironment,
                        string.Empty,
                       new DorneNoConnectorTextPersonalizationExpenses(),
                       "",
                       "",
                        false,
                        true
                    );
            }
                var loginResultRefresh = await _SageExpensesLogic.RefreshFindityLogin(SecureStringHelper.ConvertToSecureString(refreshToken));
                return Newtonsoft.Json.JsonConvert.DeserializeObject<FindityTokenResponse>(SecureStringHelper.ConvertFromSecureString(loginResultRefresh));
        }


        /// <summary>
        /// Logs in with a client id and secret instead of a refresh token; it uses the same
        /// SecureString round trip and the same shared logic instance.
        /// </summary>
        private async Task<FindityTokenResponse> RefrescarTokens(string clientId, string secreto)
        {
            if (_SageExpensesLogic == null)
            {
                var ssxsEnvironment = EnvironmentComponente(Entorno);

                _SageExpensesLogic = new Sage.DorneNo.Connector.OnPremise.BizRules.SageExpensesLogic(
                        ssxsEnvironment,
                        string.Empty,
                       new DorneNoConnectorTextPersonalizationExpenses(),
                       "",
                       "",
                        false,
                        true
                    );
            }
            var loginResult = await _SageExpensesLogic.PerformFindityLogin(SecureStringHelper.ConvertToSecureString(clientId), SecureStringHelper.ConvertToSecureString(secreto));
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FindityTokenResponse>(SecureStringHelper.ConvertFromSecureString(loginResult));
        }

        #endregion Enviar cuentas contables (menú Administración > Enviar datos a Sage Expenses)

        #region Ids de las cuentas contables de SageExpenses

        /// <summary>
        /// Pairs a table name with a set of id strings; JsonGuidsHelper serializes lists of these
        /// and cleans them up.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class TablaIds
        {
            public string Tabla { get; set; }
            public IEnumerable<string> IDS { get; set; }
        }

        /// <summary>
        /// Turns a chart JSON into (id, number) pairs: entries with a blank id are dropped and
        /// exact duplicate pairs collapse, because value tuples compare both fields. For example,
        /// entries ("a","600"), ("a","600") and ("","601") give [("a","600")]. A blank number is
        /// kept here and skipped later by the update.
        /// </summary>
        public List<(string id, string accountingNumber)> ParsearIdsCuentasContables(string jsonResponse)
        {
            var accountIds = new List<(string id, string accountingNumber)>();
            
            try
            {
                // Blank input returns the empty list without logging, so the caller's Count > 0
                // check simply skips the update.
                if (string.IsNullOrWhiteSpace(jsonResponse))
                {
                    return accountIds;
                }

                var chartOfAccounts = JsonConvert.DeserializeObject<SageExpensesResponse>(jsonResponse);
                if (chartOfAccounts != null && chartOfAccounts.accountingNumbers != null && chartOfAccounts.accountingNumbers.Count > 0)
                {
                    // Distinct runs after the projection, so two entries with the same id but
                    // different numbers both remain.
                    accountIds = chartOfAccounts.accountingNumbers
                        .Where(acc => !string.IsNullOrWhiteSpace(acc.id))
                        .Select(acc => (id: acc.id, accountingNumber: acc.number))
                        .Distinct()
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                SageExpensesLogDA._Log(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), 
                    (int)CallaBex.S50.SageExpenses.Negocio.Utilidades.LogProcesoSincro.EnvioCuentasContables, 
                    "", "", 3, 
                    "Error al parsear los IDs de las cuentas contables: " + ex.Message, ex.StackTrace);
            }
            
            return accountIds;
        }

        /// <summary>
        /// Dictionary form keyed by service id; an entry is kept only when both id and number are
        /// non-blank, and when an id repeats the first number wins. For example, ("a","600") then
        /// ("a","601") gives {"a":"600"}. Parse errors are logged and return whatever was collected
        /// before the exception.
        /// </summary>
        public Dictionary<string, string> ParsearIdsCuentasContablesConNumero(string jsonResponse)
        {
            var accountIdNumbers = new Dictionary<string, string>();
            
            try
            {
                if (string.IsNullOrWhiteSpace(jsonResponse))
                {
                    return accountIdNumbers;
                }

                var chartOfAccounts = JsonConvert.DeserializeObject<SageExpensesResponse>(jsonResponse);
                if (chartOfAccounts != null && chartOfAccounts.accountingNumbers != null && chartOfAccounts.accountingNumbers.Count > 0)
                {
                    foreach (var acc in chartOfAccounts.accountingNumbers)
                    {
                        // The ContainsKey check avoids the ArgumentException that Dictionary.Add
                        // would throw on a repeated id.
                        if (!string.IsNullOrWhiteSpace(acc.id) && !string.IsNullOrWhiteSpace(acc.number) && !accountIdNumbers.ContainsKey(acc.id))
                        {
                            accountIdNumbers.Add(acc.id, acc.number);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SageExpensesLogDA._Log(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), 
                    (int)CallaBex.S50.SageExpenses.Negocio.Utilidades.LogProcesoSincro.EnvioCuentasContables, 
                    "", "", 3, 
                    "Error al parsear los IDs de las cuentas contables con número: " + ex.Message, ex.StackTrace);
            }
            
            return accountIdNumbers;
        }

        /// <summary>
        /// Writes each service id onto the local account that has the matching number, all with one
        /// shared timestamp. Returns true only when no row failed; an empty list, or one in which
        /// every pair is skipped for a blank field, also returns true.
        /// </summary>
        private bool ActualizarCuentasContablesConIdSageExpenses(string codigoEmpresa, List<(string id, string accountingNumber)> cuentasContables)
        {
            bool resultado = true;
            int cuentasActualizadas = 0;
            int cuentasConError = 0;

            try
            {
                DateTime fechaActualizacion = DateTime.Now;

                // One account's failure is logged and counted without stopping the loop, so the
                // remaining accounts are still updated.
                foreach (var cuenta in cuentasContables)
                {
                    // Pairs with a blank id or number are skipped silently and do not count as
                    // errors.
                    if (!string.IsNullOrWhiteSpace(cuenta.id) && !string.IsNullOrWhiteSpace(cuenta.accountingNumber))
                    {
                        try
                        {
                            // Actualizar la cuenta contable en la tabla PRI_CUENTA con el ID de SageExpenses
                            bool actualizado = DataAcces.ActualizarCuentaConIdSageExpenses(
                                codigoEmpresa, 
                                cuenta.accountingNumber, 
                                cuenta.id, 
                                fechaActualizacion);

                            // A false result from the data layer is logged at level 2, while an
                            // exception for one account is logged at level 3.
                            if (actualizado)
                            {
                                cuentasActualizadas++;
                            }
                            else
                            {
                                cuentasConError++;
                                SageExpensesLogDA._Log(codigoEmpresa, 
                                    (int)CallaBex.S50.SageExpenses.Negocio.Utilidades.LogProcesoSincro.EnvioCuentasContables, 
                                    cuenta.accountingNumber, "", 2, 
                                    "No se pudo actualizar la cuenta " + cuenta.accountingNumber + " con ID de Sage Expenses " + cuenta.id, "");
                            }
                        }
                        catch (Exception ex)
                        {
                            cuentasConError++;
                            SageExpensesLogDA._Log(codigoEmpresa, 
                                (int)CallaBex.S50.SageExpenses.Negocio.Utilidades.LogProcesoSincro.EnvioCuentasContables, 
                                cuenta.accountingNumber, "", 3, 
                                "Error al actualizar cuenta " + cuenta.accountingNumber + ": " + ex.Message, ex.StackTrace);
                        }
                    }
                }

                // For example, 10 pairs with 9 updated and 1 returning false give 9 updated, 1
                // error and a result of false.
                resultado = cuentasConError == 0;
            }
            catch (Exception ex)
            {
                // Reached only for an error outside the per-account try, such as enumerating a
                // null list.
                resultado = false;
                SageExpensesLogDA._Log(codigoEmpresa, 
                    (int)CallaBex.S50.SageExpenses.Negocio.Utilidades.LogProcesoSincro.EnvioCuentasContables, 
                    "", "", 3, 
                    "Error al actualizar cuentas contables con IDs de Sage Expenses: " + ex.Message, ex.StackTrace);
            }

            return resultado;
        }

        #endregion

        #region Clases Auxiliares para JSON

        /// <summary>
        /// Static helpers over List&lt;TablaIds&gt;; every method except Deserialize and
        /// ClearDuplicatesAndEmpty changes or searches the list passed in place.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class JsonGuidsHelper
        {
            public static string Serialize(List<TablaIds> tablaIdsList)
            {
                return JsonConvert.SerializeObject(tablaIdsList, Newtonsoft.Json.Formatting.Indented);
            }

            public static List<TablaIds> Deserialize(string json)
            {
                // A null string returns null instead of an empty list, so callers must test for
                // null.
                if (json == null) return null;
                return JsonConvert.DeserializeObject<List<TablaIds>>(json);
            }

            public static void AddTablaIds(List<TablaIds> tablaIdsList, string tabla, List<string> ids)
            {
                tablaIdsList.Add(new TablaIds
                {
                    Tabla = tabla,
                    IDS = ids
                });
            }

            public static void RemoveTablaIds(List<TablaIds> tablaIdsList, string tabla)
            {
                // Removes every entry with that table name, not only the first one.
                tablaIdsList.RemoveAll(t => t.Tabla == tabla);
            }

            public static TablaIds FindTablaIds(List<TablaIds> tablaIdsList, string tabla)
            {
                // Returns the first entry whose name matches, or null when none does.
                return tablaIdsList.Find(t => t.Tabla == tabla);
            }

            /// <summary>
            /// Builds a new list and leaves the input untouched. Within each entry, ids are
            /// de-duplicated and null or empty ones dropped; entries left with no ids, or whose IDS
            /// is null, are omitted. For example, {X: ["1","1","",null]} becomes {X: ["1"]} and {Y:
            /// [""]} disappears. Two entries with the same table name are not merged.
            /// </summary>
            public static List<TablaIds> ClearDuplicatesAndEmpty(List<TablaIds> tablaIdsList)
            {
                var result = new List<TablaIds>();
                foreach (var item in tablaIdsList)
                {
                    if (item.IDS != null)
                    {
                        // Distinct runs before the filter, so the result keeps the order in which
                        // each valid id first appears.
                        var uniqueIds = item.IDS.Distinct().Where(id => !string.IsNullOrEmpty(id)).ToList();
                        if (uniqueIds.Any())
                        {
                            result.Add(new TablaIds
                            {
                                Tabla = item.Tabla,
                                IDS = uniqueIds
                            });
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Shape of one account in the chart JSON from the service; ParsearIdsCuentasContables and
        /// ParsearIdsCuentasContablesConNumero read only id and number.
        /// </summary>
        public class AccountingNumberResponse
        {
            public string id { get; set; }
            public string number { get; set; }
            public string text { get; set; }
            public bool visible { get; set; }
            public string type { get; set; }
        }

        public class SageExpensesResponse
        {
            public List<AccountingNumberResponse> accountingNumbers { get; set; }
        }

        #endregion

        #region Envíos

        /// <summary>
        /// Explicit values 1 to 3; Desconocido has no value of its own and so takes 4, one more
        /// than the member before it.
        /// </summary>
        public enum OrigenEnvio
        {
            Facturacion_albaranes = 1,
            Facturacion_cuotas = 2,
            Contabilizacion_facturas = 3,
            Desconocido,
        }

        #endregion Envíos

        #region Envío de gastos e ingresos pendientes de envío 

        public async Task<bool> GenerateZipAndSend(Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses.BulkSync bulkSync, string sincroLogId, bool fullUpload)
        {
            return true;
        }

        public async Task<bool> GenerateZipAndSendSpecial(string codigoEmpresa, Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses.BulkSync bulkSync, string sincroLogId, bool fullUpload)
        {
            var resultado = true;
            var empresaSE = new CallaBex.S50.SageExpenses.Negocio.Clases.SageExpensesDatosConfigSincro(codigoEmpresa);

            return resultado;
        }


        #endregion Envío de gastos e ingresos pendientes de envío 

        #region Desconectar

        /// <summary>
        /// Disconnects a company: it validates the stored connection data, asks the service to
        /// offboard the business and instance GUIDs, then updates local state according to the
        /// result. Any exception is logged through DB.Registrar_Error and handled as a failure, so
        /// the method does not throw to its caller.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public async Task Offboarding(string codigoEmpresa, string guidId, Action callback, int tipoDesconexion = 4, bool mostrarResultado = true, bool borrarEmpresa = false)
        {
            var datosConexion = new SageExpensesDatosConfigSincro(codigoEmpresa, guidId);

            // Invalid configuration stops the method before any remote call, with a warning box
            // shown even when mostrarResultado is false.
            if (!datosConexion.IsValid)
            {
                FUNCTIONS._MessageBox("Los datos de configuración de empresa no son validos para operar con Sage Expenses para la empresa " +
                                        codigoEmpresa + ". " + Environment.NewLine + Environment.NewLine + "No se ha podido realizar la desconexión.",
                                         "Sage Expenses", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool result = false;

            try
            {
                // An unmapped environment throws here; the catch turns that into a normal failure
                // result.
                var ssxsEnvironment = EnvironmentComponente(Entorno);

                SXPUsuarioDA sxpUsuarioDA = new SXPUsuarioDA();
                string adminUser = sxpUsuarioDA.ObtenerEmailAdministradorSXP(codigoEmpresa);

                string userEmail = datosConexion._UserSageIdEmail;
                // A stored administrator e-mail takes precedence over the e-mail saved in the
                // connection data.
                if (!string.IsNullOrEmpty(adminUser)) { userEmail = adminUser; }

                var findityBizRule = new Sage.DorneNo.Connector.OnPremise.BizRules.SageExpensesLogic(
                    ssxsEnvironment,
                    userEmail,
                    new DorneNoConnectorTextPersonalizationExpenses(),
                    tokenStorageFolder, "", false, true
                );

                // The identity info is built from the chosen e-mail and the mapped environment
                // rather than from stored client-id and locale values.
                var clientSageIdInfo = SXPHelperFunctions.CreateClientSageIdInfo(userEmail, ssxsEnvironment);


                // The Guid constructor throws FormatException for a malformed or null string,
                // which the catch below treats as a failed disconnection.
                Guid businessId = new Guid(datosConexion._BusinessIdEmpresa);
                Guid instanceId = new Guid(datosConexion._InstanceIdEmpresa);

                result = await findityBizRule.OffboardSageExpenses(businessId, instanceId, clientSageIdInfo);
            }
            catch (Exception ex)
            {
                result = false;
                DB.Registrar_Error(new Exception("Error desconexión Sage Expenses (" + ex.Message + ")"));
            }

            // Local data is marked disconnected only after the service has confirmed the
            // offboarding, so a remote failure leaves the company connected locally.
            if (result)
            {
                using (SageExpensesEmpresaDA empresaDA = new SageExpensesEmpresaDA())
                {
                    empresaDA.Desconectar(codigoEmpresa, tipoDesconexion, borrarEmpresa);
                }
                if (mostrarResultado)
                {
                    FUNCTIONS._MessageBox("Empresa desconectada correctamente.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Runs for the company held in EW_GLOBAL._Empresa, which is not necessarily
                // codigoEmpresa.
                new SageExpensesEmpresaBU(EW_GLOBAL._Empresa).AccionesTimer();

            }
            else
            {
                using (SageExpensesEmpresaDA empresaDA = new SageExpensesEmpresaDA())
                {
                    // On failure the deleted flag is reset to false and a level 3 log entry is
                    // written, whether or not a message is then shown.
                    empresaDA.ActualizarDeletedEmpresa(codigoEmpresa, false); //desmarcar como borrada
                }
                var error = "No se ha podido desconectar la empresa. Vuelva a intentarlo más tarde.";
                SageExpensesLogDA._Log(codigoEmpresa, (int)CallaBex.S50.SageExpenses.Negocio.Utilidades.LogProcesoSincro.Desconectar_Empresa, "", "", 3, error, "");

                if (mostrarResultado)
                {
                    FUNCTIONS._MessageBox(error, "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }


        }


        #endregion Desconectar

        #region Ejecutar envíos generales (comprobaciones)

        public async Task<bool> EjecutarEnviosPendientes(bool fullUpload)
        {
            await Task.Delay(1);
            return true;
        }

        #endregion Ejecutar envíos generales (comprobaciones)

        #region Gestión de entornos

        /// <summary>
        /// Maps the product environment to the connector's environment: Sandbox_internal becomes
        /// Sandbox, Production stays Production, and any other value throws NotSupportedException.
        /// Every remote logic object in this class is built from this result.
        /// </summary>
        private Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic.SageSXSEnvironment EnvironmentComponente(SageExpensesEnvironment.SageExpensesEnv entornoActual)
        {
            switch (entornoActual)
            {
                case SageExpensesEnvironment.SageExpensesEnv.Sandbox_internal:
                    return Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic.SageSXSEnvironment.Sandbox;
                case SageExpensesEnvironment.SageExpensesEnv.Production:
                    return Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic.SageSXSEnvironment.Production;
                default:
                    throw new NotSupportedException(String.Format("SageNetwork environment not supported {0}.", entornoActual));
            }
        }

        #endregion Gestión de entornos 

        #region Rellenar objeto de sincronización 

        /// <summary>
        /// Copies each field of the DTO one to one into a CompanySync.
        /// </summary>
        private CompanySync CrearObjetoCompanySync(SincroCompanyDTO dtoDatos)
        {
            // The cast through byte keeps only the low eight bits in an unchecked context, so the
            // DTO's match action must fit in a byte to map to the same MatchAction member.
            CompanySync item = new CompanySync()
            {
                OnMatchAction = (MatchAction)((byte)dtoDatos.OnMatchAction),
                ErpKey = dtoDatos.ErpKey,
                CompanyName = dtoDatos.CompanyName,
                CompanyType = dtoDatos.CompanyType,
                IsActive = dtoDatos.IsActive,
                NetworkId = dtoDatos.NetworkId,
                ParentCompanyErpKey = dtoDatos.ParentCompanyErpKey,
                ParentCompanyNetworkId = dtoDatos.ParentCompanyNetworkId,
                DefaultCurrencyCode = dtoDatos.DefaultCurrencyCode,
                PrimaryContactErpKey = dtoDatos.PrimaryContactErpKey,
                PrimaryContactNetworkId = dtoDatos.PrimaryContactNetworkId,
                Address1 = dtoDatos.Address1,
                City = dtoDatos.City,
                StateRegion = dtoDatos.StateRegion,
                PostalCode = dtoDatos.PostalCode,
                Country = dtoDatos.Country,
                PhoneNumber = dtoDatos.PhoneNumber,
                FaxNumber = dtoDatos.FaxNumber,
                Created = dtoDatos.Created,
                Modified = dtoDatos.Modified,
                TaxId = dtoDatos.TaxId,
                EmailAddress = dtoDatos.EmailAddress,
                ExternalReference = dtoDatos.ExternalReference
            };

            return item;
        }


        /// <summary>
        /// Only the company's default currency code is carried over, and it becomes the base
        /// currency.
        /// </summary>
        private BaseCurrencySync CrearObjetoBaseCurrencySync(SincroCompanyDTO dtoDatos)
        {
            BaseCurrencySync item = new BaseCurrencySync()
            {
                BaseCurrencyCode = dtoDatos.DefaultCurrencyCode
            };

            return item;
        }

        #endregion

    }
}
