/*
 * Business layer for the SXP cloud services, sitting between the desktop screens and two
 * data-access objects: one for local users and one for SXP registrations, administrator flags and
 * the RESPONBOAR configuration. Most cloud operations follow one path: read the company's business
 * ID and the SXP administrator's Sage account email, require a stored cloud token for that email,
 * build a ClientSageIdInfoDTO from InfoSageId, create a SageSXSLogic and call it, then mirror the
 * outcome in local tables and write a Sage Network log entry. Product instance and tenant IDs come
 * from parsing the RESPONBOAR JSON. Several flows force SincronizarInformacionUsuariosCloudAsync
 * first so that local SXP user IDs and roles match the cloud, while unforced synchronisation is
 * limited per company by a JSON counter. User-facing failures are logged and rethrown as
 * SXPBusinessException; lookup helpers return null or false instead.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.functions;
using brinoria.usuario.DataAccess;
using brinoria.usuario.interficies;
using brinoria.ewbase.Clases;
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.TalteTix.Negocio.Exceptions;
using CallaBex.S50.TalteTix.Visual;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Negocio;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;

namespace CallaBex.S50.TalteTix.Negocio
{
    /// <summary>
    /// Implements ISXPUsuarioBU. The only mutable instance state is _gruposEjer, which
    /// ActualizarRolesUsuarioSXP overwrites on every call. Every other method works only from its
    /// arguments, the two data-access objects and global session variables such as wc_empresa,
    /// wc_pathinicio and wc_usuario.
    /// </summary>
    internal class SXPUsuarioBU : ISXPUsuarioBU
    {
        /// <summary>
        /// Local user data access. It provides Sage account lookups (GetUsuarioByCuentaSage,
        /// ObtenerCuentaSage, GetUsuariosConCuentaSage) and ObtenerIdCloudId, the stored cloud
        /// token for an email. Every cloud call in this class checks that token before contacting
        /// the service.
        /// </summary>
        private readonly IUsuarioDA _usuarioDA;
        /// <summary>
        /// SXP data access used for nearly everything else. It covers RESPONBOAR configuration,
        /// business and account IDs, SXPUSERID values, per-company role rows, administrator data,
        /// special permissions and the variable that holds the synchronisation counter.
        /// </summary>
        private readonly ISXPUsuarioDA _sxpUsuarioDA;
        /// <summary>
        /// Map from company group code to that group's management database name.
        /// ActualizarRolesUsuarioSXP fills it through ObtenerEjerciciosGrupos and is the only
        /// method that reads it. It keeps the groups of the last call until the next call replaces
        /// it.
        /// </summary>
        private Dictionary<string, string> _gruposEjer;

        /// <summary>
        /// Enumerat per identificar les opcions especials d'usuari de SXP
        /// </summary>
        public enum enumRolesNames
        {
            /// <summary>
            /// The Description attribute on each member holds the exact SXP role name text. These
            /// match the Sage50ES_StUserAdmin and Sage50ES_Standard literals that ObtenerRoleName
            /// and CargarUsuarios return.
            /// </summary>
            [System.ComponentModel.Description("Sage50ES_StUserAdmin")]
            RoleAdmin,
            [System.ComponentModel.Description("Sage50ES_Standard")]
            RoleStandard,
        }

        /// <summary>
        /// The parameterless constructor creates the concrete UsuarioDA and SXPUsuarioDA, so a
        /// caller gets database-backed access without supplying anything.
        /// </summary>
        public SXPUsuarioBU()
        {
            _usuarioDA = new UsuarioDA();
            _sxpUsuarioDA = new SXPUsuarioDA();
        }

        /// <summary>
        /// The injection constructor lets other data-access implementations be substituted. Both
        /// arguments are mandatory: a null one fails here with ArgumentNullException rather than
        /// later with a NullReferenceException on first use.
        /// </summary>
        public SXPUsuarioBU(IUsuarioDA usuarioDA, ISXPUsuarioDA sxpUsuarioDA)
        {
            _usuarioDA = usuarioDA ?? throw new ArgumentNullException(nameof(usuarioDA));
            _sxpUsuarioDA = sxpUsuarioDA ?? throw new ArgumentNullException(nameof(sxpUsuarioDA));
        }

        /// <summary>
        /// Reports whether users with a Sage account exist while no company is connected to SXP. It
        /// needs more than one such user: a null table, or a table with zero or one rows, gives
        /// false. So with a single linked user the answer is false even when nothing is connected.
        /// </summary>
        public bool ExistenUsuariosConCuentaSageSinEmpresasSXP()
        {
            DataTable dtUsuariosConCuentaSage = _usuarioDA.GetUsuariosConCuentaSage();

            if (dtUsuariosConCuentaSage == null || dtUsuariosConCuentaSage.Rows.Count <= 1)
            {
                return false;
            }

            // The company lookup runs only after at least two Sage-account user rows were found.
            // Example: 3 user rows and an empty or null company table return true; the same 3 rows
            // with 1 connected company return false.
            DataTable dtEmpresasSXP = _sxpUsuarioDA.BuscarEmpresasConectadasSXP();

            if (dtEmpresasSXP != null && dtEmpresasSXP.Rows.Count > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cambia el usuario administrador de servicios cloud en un solo grupo de empresa
        /// </summary>
        /// <param name="codigoUsuarioNuevo">Código del usuario</param>
        /// <returns>true si se ha cambiado correctamente, false en caso contrario</returns>
        [ExcludeFromCodeCoverage]
        public bool CambiarAdministradorServiciosCloud(string codigoUsuarioNuevo)
        {
            // A blank user code is rejected before any lookup. The group list comes from
            // ObtenerGruposEmpresa, which covers every group GrupoempTools reports. All the real
            // work is done by the two-argument overload.
            if (string.IsNullOrWhiteSpace(codigoUsuarioNuevo))
            {
                return false;
            }

            try
            {
                // A null or empty group list returns false without touching the database. Any
                // exception, whether from the group lookup or the delegated call, also becomes
                // false and is not written to the error log.
                List<string> gruposEmpresas = ObtenerGruposEmpresa();
                if (gruposEmpresas == null || gruposEmpresas.Count == 0)
                {
                    return false;
                }

                return CambiarAdministradorServiciosCloud(codigoUsuarioNuevo, gruposEmpresas);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Cambia el usuario administrador de servicios cloud en varios grupos de empresa
        /// </summary>
        /// <param name="codigoUsuarioNuevo">Código del usuario</param>
        /// <param name="gruposEmpresas">Nombre del grupo</param>
        /// <returns>true si se ha cambiado correctamente, false en caso contrario</returns>
        [ExcludeFromCodeCoverage]
        public bool CambiarAdministradorServiciosCloud(string codigoUsuarioNuevo, List<string> gruposEmpresas)
        {
            // Both inputs are validated before the data layer is reached. A blank code or an empty
            // group list returns false and changes nothing.
            if (string.IsNullOrWhiteSpace(codigoUsuarioNuevo))
            {
                return false;
            }

            if (gruposEmpresas == null || gruposEmpresas.Count == 0)
            {
                return false;
            }

            try
            {
                // Step one reassigns the SXP administrator flag in every listed group. If the data
                // layer reports failure, the method stops here and the special permission below is
                // not granted.
                if (!_sxpUsuarioDA.CambiarAdministradorSXP(codigoUsuarioNuevo, gruposEmpresas))
                {
                    return false;
                }

                // The SUPERVISOR code is compared case-insensitively and skips the grant, so
                // "supervisor" is skipped too. Every other new administrator gets special
                // permission 0049 with value 1 in the same groups. If this grant fails the method
                // returns false, but the administrator change from step one has already been
                // written.
                if (!codigoUsuarioNuevo.Equals("SUPERVISOR", StringComparison.OrdinalIgnoreCase))
                {
                    if (!_sxpUsuarioDA.CrearPermisoEspecialUsuarios(
                        codigoUsuarioNuevo,
                        "0049",
                        1,
                        gruposEmpresas))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        [ExcludeFromCodeCoverage]
        protected virtual List<string> ObtenerGruposEmpresa()
        {
            // GrupoempTools fills three out values, and only the list is returned; the two strings
            // are discarded. Because the method is protected virtual, a subclass can override it
            // to supply the group list used by both administrator methods and by the user
            // synchronisation.
            var gruposEmpresas = string.Empty;
            var todasEmpresas = string.Empty;
            var listaEmpresas = new List<string>();

            GrupoempTools._Obtener_Numero_Grupos(out gruposEmpresas, out todasEmpresas, out listaEmpresas);
            return listaEmpresas;
        }

        public bool ExistenEmpresasConectadasSXP()
        {
            // Returns true only for a non-null table with at least one row. This is the same test
            // ExistenUsuariosConCuentaSageSinEmpresasSXP applies in its second step.
            DataTable dtEmpresasSXP = _sxpUsuarioDA.BuscarEmpresasConectadasSXP();
            return dtEmpresasSXP != null && dtEmpresasSXP.Rows.Count > 0;
        }

        [ExcludeFromCodeCoverage]
        public bool EsAdministradorSXP(string codigoUsuario, string empresa = null)
        {
            // Passes the optional company straight to the data layer. ObtenerRoleName uses the
            // same call with null as the company.
            return _sxpUsuarioDA.EsAdministradorSXP(codigoUsuario, empresa);
        }

        /// <summary>
        /// Actualiza los datos del usuario SXP cuando se cambia la cuenta Sage asociada
        /// </summary>
        /// <param name="sageIdEmail">Nueva cuenta Sage Id</param>
        /// <param name="codigoUsuario">Código del usuario cuya cuenta Sage ha cambiado</param>
        /// <returns>True si la actualización fue exitosa, false en caso contrario</returns>
        [ExcludeFromCodeCoverage]
        public async Task<bool> ActualizarDatosUsuarioSXP(string sageIdEmail, string codigoUsuario)
        {
            // The argument checks throw before the try block, so blank inputs are neither logged
            // nor wrapped in SXPBusinessException. Whitespace-only strings are rejected with
            // ArgumentNullException as well.
            if (string.IsNullOrWhiteSpace(sageIdEmail))
            {
                throw new ArgumentNullException(nameof(sageIdEmail));
            }
            if (string.IsNullOrWhiteSpace(codigoUsuario))
            {
                throw new ArgumentNullException(nameof(codigoUsuario));
            }

            // The session company is read before the try because the catch block needs it for the
            // log entry and the exception, even when the failure happens before any
            // company-specific step.
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            try
            {
                // Action code 1 selects the 'Sage account changed' wording in the per-company log
                // lines written by UpdateSXSAccountUserAsync. DeleteUserFromSXP runs the same
                // steps with code 2.
                await UpdateSXSAccountUserAsync(codigoUsuario, sageIdEmail, 1);

                // Local SN_USERCFG rows are deleted only after the cloud role removal finished
                // without throwing. A false result is recorded through DB.Registrar_Error but does
                // not change the outcome, so the method still returns true.
                if (!_sxpUsuarioDA.EliminarRegistrosUsuarioSXP(codigoUsuario))
                {
                    DB.Registrar_Error(new InvalidOperationException(
                        $"No se pudieron eliminar los registros de SN_USERCFG para el usuario {codigoUsuario}"));
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from the cloud or the database, is logged as an error of type
                // Synch_EliminarUsuarioSXP. The entry holds the user-facing text and a technical
                // description: exception type, message, stack trace and the first inner
                // exception's type and message. The exception is then rethrown as
                // SXPBusinessException with both texts, the company and an empty email.
                string incidente = "";
                // GetContactoAdmin reads the stored administrator data again. The message
                // therefore ends with a name and email, the email alone, or a generic phrase,
                // depending on what is stored.
                string contactoAdmin = GetContactoAdmin();
                incidente = $"Se ha cambiado la Cuenta Sage del usuario, pero se ha producido una incidencia eliminando usuario de la Cuenta Sage que se ha cambiado en Servicios cloud. Contacta con el administrador de Servicios cloud {contactoAdmin}";
                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                }

                SageNetworkLogDA._LogWithServicioAndSyncInfo(empresa,
                                                             (int)SyncTipoVerificacion.Synch_EliminarUsuarioSXP,
                                                             string.Empty,
                                                             string.Empty,
                                                             (int)SyncResultadoInformeVerificacion.Error,
                                                             incidente,
                                                             string.Empty,
                                                             descripcion_tecnica,
                                                             (int)TipoServicioSage.ServicioSXP,
                                                             "");

                throw new SXPBusinessException(incidente, descripcion_tecnica, empresa, string.Empty, ex);
            }
        }

        /// <summary>
        /// Método auxiliar que llama a UpdateSXSAccountUser para actualizar el BridgeBusinessUser
        /// </summary>
        /// <param name="codigoUsuario">Código del usuario</param>
        /// <param name="emailCuentaSage">Email de la cuenta Sage.</param>
        /// <param name="accion">1: Usuario con email incorrecto. 2: Usuario eliminado</param>
        [ExcludeFromCodeCoverage]
        async Task UpdateSXSAccountUserAsync(string codigoUsuario, string emailCuentaSage, int accion)
        {
            // Removes a local user's SXP roles in the cloud for every company where the user has a
            // registration. Only the user code is validated; the email parameter is used only in
            // the log text.
            if (string.IsNullOrWhiteSpace(codigoUsuario))
            {
                throw new ArgumentNullException(nameof(codigoUsuario));
            }

            // These registration rows drive both phases below: first one forced synchronisation
            // per distinct company, then one cloud update per row.
            DataTable dtRegistrosUsuario = _sxpUsuarioDA.ObtenerRegistrosUsuarioSXPTodosGrupos(codigoUsuario);

            // Collapses the rows into distinct GRUPO_EMPRESA/EMPRESA pairs, so each company is
            // synchronised once even when the user has several rows there. Example: rows
            // (G1,E1,service 1), (G1,E1,service 2) and (G2,E3,service 1) give two pairs, (G1,E1)
            // and (G2,E3), and therefore two sync calls.
            var uniquePairs = dtRegistrosUsuario.AsEnumerable()
                                                .Select(r => new {
                                                    GRUPO_EMPRESA = Convert.ToString(r["GRUPO_EMPRESA"]),
                                                    EMPRESA = Convert.ToString(r["EMPRESA"])
                                                })
                                                .GroupBy(x => new { x.GRUPO_EMPRESA, x.EMPRESA })
                                                .Select(g => g.First())
                                                .Distinct();

            foreach (var pair in uniquePairs)
            {

                string grupoEmpresa = Convert.ToString(pair.GRUPO_EMPRESA);
                string empresa = Convert.ToString(pair.EMPRESA);

                // Forcing the sync bypasses the twice-a-day limit and refreshes SXPUSERID values
                // and local role rows from the cloud, so the ID read next reflects the current
                // cloud user. Each forced run still records an execution, which counts toward that
                // company's daily limit.
                await SincronizarInformacionUsuariosCloudAsync(true, empresa, grupoEmpresa);
            }

            // Without a stored SXP user ID there is nothing to remove in the cloud. The method
            // returns quietly, and its callers go on to delete the local rows.
            string sxpUserId = _sxpUsuarioDA.ObtenerSXPUserId(codigoUsuario);
            if (string.IsNullOrWhiteSpace(sxpUserId))
            {
                return;
            }

            Guid sxpUserIdGuid = new Guid(sxpUserId);

            // The account ID is read for the session company and current group, not for the rows
            // being processed. A blank value aborts the whole operation with
            // InvalidOperationException, and a value that is not a GUID makes the Guid constructor
            // throw FormatException. The public callers turn both into SXPBusinessException.
            string accountId = _sxpUsuarioDA.ObtenerAccountIdEmpresaSXP(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), 
                                                                        FUNCTIONS._Grupo_Actual());
            if (string.IsNullOrWhiteSpace(accountId))
            {
                throw new InvalidOperationException("No se encontró ACCOUNTID de la empresa");
            }

            Guid accountIdGuid = new Guid(accountId);

            if (dtRegistrosUsuario == null || dtRegistrosUsuario.Rows.Count == 0)
            {
                return;
            }

            // The cloud calls use the credentials of the session company's SXP administrator,
            // identified by this email, not the credentials of the affected user.
            string empresa2 = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string sageIdEmail = _sxpUsuarioDA.ObtenerEmailAdministradorSXP(empresa2);

            if (string.IsNullOrWhiteSpace(sageIdEmail))
            {
                throw new InvalidOperationException("No se encontró el email del administrador SXP");
            }

            // ObtenerIdCloudId returns the stored token for the administrator's email. A blank
            // token means the session must be renewed, and the message asks the user to sign in
            // again with the Sage account shown next.
            string cloudId = _usuarioDA.ObtenerIdCloudId(sageIdEmail);

            if (string.IsNullOrWhiteSpace(cloudId))
            {
                throw new InvalidOperationException(
                    "Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Sage que se muestra en la pantalla siguiente.");
            }

            // InfoSageId supplies the app client ID and locale for the company. If either key is
            // missing from the dictionary, the indexer throws KeyNotFoundException.
            SXPOnboardingBU sxpOnboardingBu = new SXPOnboardingBU();
            Dictionary<string, string> dicInfo = sxpOnboardingBu.InfoSageId(empresa2);
            ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO
            {
                UserSageIdEmail = sageIdEmail,
                UserSageIdAppClientID = dicInfo["UserSageIdAppClientID"],
                UserSageIdLocale = dicInfo["UserSageIdLocale"]
            };

            var currentEnv = SageNetworkEnvironment.Instance.ComponentCurrentEnv;

            // Credentials are kept in a cid_credentials folder under the start path held in
            // wc_pathinicio. Every SageSXSLogic in this class is built with this path and the same
            // trailing constructor arguments.
            string cidCredentialsPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");

            SageSXSLogic sxsLogic = new SageSXSLogic(currentEnv,
                                                     sageIdEmail,
                                                     new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(),
                                                     cidCredentialsPath,
                                                     string.Empty,
                                                     false,
                                                     true);

            // The loop runs over every row, not over the distinct pairs, so a company with several
            // rows receives one update call per row.
            foreach (DataRow row in dtRegistrosUsuario.Rows)
            {
                string grupoEmpresa = Convert.ToString(row["GRUPO_EMPRESA"]);
                string codigoEmpresa = Convert.ToString(row["EMPRESA"]);
                int servicio = Convert.ToInt32(row["SERVICIO"]);
                string roleName = row["ROLENAME"] != DBNull.Value ? Convert.ToString(row["ROLENAME"]) : string.Empty;

                // Product data is requested for ServicioSXP, and its RoleName is computed from the
                // user's current flags: administrator, SUPERVISOR or user-management permission.
                // Rows whose product data, business ID or GUIDs cannot be obtained are skipped
                // without logging, so one incomplete company does not stop the others.
                SXPProductInstanceDTO productInstance = ObtenerDatosProductoSXP(codigoEmpresa, codigoUsuario, TipoServicioSage.ServicioSXP);
                if (productInstance == null)
                {
                    continue;
                }

                string businessIdStr = GetBusinessIdFromEmpresa(codigoEmpresa, (TipoServicioSage)servicio, grupoEmpresa);
                if (string.IsNullOrWhiteSpace(businessIdStr))
                {
                    continue;
                }

                if (!Guid.TryParse(productInstance.ProductInstanceId, out Guid productInstanceId))
                {
                    continue;
                }

                if (!Guid.TryParse(productInstance.TenantId, out Guid tenantId))
                {
                    continue;
                }

                // Builds two roles on the same product instance and tenant: the fixed
                // sage50ES_SageConnectUser role and the role computed by ObtenerRoleName.
                List<SXSBusinessUserRole> rolesAdded = new List<SXSBusinessUserRole>
                {
                    new SXSBusinessUserRole
                    {
                        ProductInstanceId = productInstanceId,
                        RoleName = "sage50ES_SageConnectUser",
                        TenantId = tenantId,
                        ProductCode = productInstance.ProductCode
                    },
                    new SXSBusinessUserRole
                    {
                        ProductInstanceId = productInstanceId,
                        RoleName = productInstance.RoleName,
                        TenantId = tenantId,
                        ProductCode = productInstance.ProductCode
                    }
                };

                // Both roles go into RolesRemoved and RolesAdded is an empty list, so the update
                // only withdraws access in that business and grants nothing.
                SXSBusinessUserRoles roles = new SXSBusinessUserRoles
                {
                    RolesAdded = new List<SXSBusinessUserRole>(),
                    RolesRemoved = rolesAdded
                };

                Guid businessId = new Guid(businessIdStr);
                // The business ID is parsed with new Guid, so a malformed stored value throws
                // here. Any exception from this call leaves the loop: companies already processed
                // keep their removal and later rows are not attempted.
                await sxsLogic.UpdateSXSBusinessUser(businessId, sxpUserIdGuid, clientSageIdInfoDTO, roles);

                // Falls back to the user code when no display name is stored, so the log text
                // always names the user somehow.
                string nombreUsuario = _sxpUsuarioDA.ObtenerNombreUsuario(codigoUsuario) ?? codigoUsuario;

                string descripcionLog = string.Empty;
                // Action codes 1 and 2 select the wording. Any other value leaves the description
                // empty, but the OK entry is still written for the row's company.
                switch (accion)
                {
                    case 1:
                        descripcionLog = $"Se ha eliminado el usuario {emailCuentaSage} correctamente en los Servicios Cloud al cambiar Cuenta Sage del usuario {nombreUsuario}";
                        break;

                    case 2:
                        descripcionLog = $"Se ha eliminado el usuario {nombreUsuario} - {emailCuentaSage} correctamente en los Servicios Cloud";
                        break;
                }

                SageNetworkLogDA._LogWithServicio(codigoEmpresa,
                                                  (int)SyncTipoVerificacion.Synch_EliminarUsuarioSXP,
                                                  string.Empty,
                                                  string.Empty,
                                                  (int)SyncResultadoInformeVerificacion.OK,
                                                  descripcionLog,
                                                  string.Empty,
                                                  (int)TipoServicioSage.ServicioSXP);
            }
        }

        /// <summary>
        /// Group-aware variant of ObtenerDatosProductoSXP. It reads RESPONBOAR for the given group
        /// and leaves RoleName empty, so its callers supply role names themselves. A blank company
        /// returns null instead of throwing, and any exception, including malformed JSON, also
        /// returns null.
        /// </summary>
        private SXPProductInstanceDTO ObtenerDatosProductoSXPPorServicio(string empresa, TipoServicioSage servicio, string grupoEmpresa)
        {
            if (string.IsNullOrWhiteSpace(empresa))
            {
                return null;
            }

            try
            {
                string responboarConfig = ObtenerResponboarEmpresaPorGrupo(empresa, servicio, grupoEmpresa);
                if (string.IsNullOrWhiteSpace(responboarConfig))
                {
                    return null;
                }

                JObject jsonConfig = JObject.Parse(responboarConfig);

                if (jsonConfig["ProductInstances"] == null)
                {
                    return null;
                }

                JArray productInstances = jsonConfig["ProductInstances"] as JArray;
                if (productInstances == null || productInstances.Count == 0)
                {
                    return null;
                }

                // The product code to look for depends on the service. If the service has none, no
                // entry can match and the result is null.
                string productCode = TipoServicioSageExtensions.ObtenerProductCode(servicio);
                if (string.IsNullOrWhiteSpace(productCode))
                {
                    return null;
                }

                // The first entry whose ProductCode equals the wanted code, ignoring case, is used
                // and later entries are not examined. Entries without ProductCode are passed over.
                JToken matchingProduct = null;
                foreach (var product in productInstances)
                {
                    string productCodeInProduct = product["ProductCode"]?.ToString();
                    if (!string.IsNullOrWhiteSpace(productCodeInProduct) &&
                        productCodeInProduct.Equals(productCode, StringComparison.OrdinalIgnoreCase))
                    {
                        matchingProduct = product;
                        break;
                    }
                }

                if (matchingProduct == null)
                {
                    return null;
                }

                string productInstanceId = matchingProduct["Id"]?.ToString();
                string tenantId = matchingProduct["TenantId"]?.ToString();
                string productCodeFound = matchingProduct["ProductCode"]?.ToString();

                // All three fields must be non-blank, but their format is not checked here.
                // Callers parse the IDs with Guid.TryParse or new Guid.
                if (string.IsNullOrWhiteSpace(productInstanceId) ||
                    string.IsNullOrWhiteSpace(tenantId) ||
                    string.IsNullOrWhiteSpace(productCodeFound))
                {
                    return null;
                }

                // ProductCode is always written as sage50ES, whatever code matched in the JSON.
                return new SXPProductInstanceDTO
                {
                    ProductInstanceId = productInstanceId,
                    RoleName = string.Empty,
                    TenantId = tenantId,
                    ProductCode = "sage50ES"
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Thin wrapper over the data layer for a group-specific read. ObtenerDatosProductoSXP
        /// instead calls ObtenerResponboarEmpresaSXP with an empty group.
        /// </summary>
        private string ObtenerResponboarEmpresaPorGrupo(string empresa, TipoServicioSage servicio, string grupoEmpresa)
        {
            return _sxpUsuarioDA.ObtenerResponboarEmpresaPorGrupo(empresa, servicio, grupoEmpresa);
        }

        [ExcludeFromCodeCoverage]
        private string GetBusinessIdFromEmpresa(string empresa, TipoServicioSage servicio, string grupoEmpresa)
        {
            // Three-argument overload: returns the business ID of a company for a service within a
            // given group, read through the SXP data layer with the service passed as its integer
            // value.
            return _sxpUsuarioDA.ObtenerBusinessIdPorGrupo(empresa, (int)servicio, grupoEmpresa);
        }

        /// <summary>
        /// Obtiene la información del producto (ProductInstanceId, TenantId, RoleName, ProductCode)
        /// de RESPONBOAR según el usuario seleccionado
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <param name="codigoUsuario">Código del usuario</param>
        /// <returns>DTO con la información del producto o null si no se encuentra</returns>
        public SXPProductInstanceDTO ObtenerDatosProductoSXP(string empresa, string codigoUsuario, TipoServicioSage servicio)
        {
            // Unlike the group variant, blank arguments throw ArgumentNullException. Because the
            // checks sit before the try block, these exceptions reach the caller instead of
            // becoming null.
            if (string.IsNullOrWhiteSpace(empresa))
            {
                throw new ArgumentNullException(nameof(empresa));
            }

            if (string.IsNullOrWhiteSpace(codigoUsuario))
            {
                throw new ArgumentNullException(nameof(codigoUsuario));
            }

            try
            {
                // The group argument is an empty string, unlike
                // ObtenerDatosProductoSXPPorServicio, which forwards a specific group.
                string responboarConfig = _sxpUsuarioDA.ObtenerResponboarEmpresaSXP(empresa, servicio, "");
                if (string.IsNullOrWhiteSpace(responboarConfig))
                {
                    return null;
                }

                // The configuration is expected to be JSON with a ProductInstances array whose
                // entries carry Id, TenantId and ProductCode, e.g.
                // {"ProductInstances":[{"Id":"…","TenantId":"…","ProductCode":"…"}]}. A parse
                // error goes to the catch block and returns null.
                JObject jsonConfig = JObject.Parse(responboarConfig);

                // Verificar que exista la sección ProductInstances
                if (jsonConfig["ProductInstances"] == null)
                {
                    return null;
                }

                // If ProductInstances holds something other than an array, the as-cast gives null,
                // which is handled the same as an empty array.
                JArray productInstances = jsonConfig["ProductInstances"] as JArray;
                if (productInstances == null || productInstances.Count == 0)
                {
                    return null;
                }

                // Buscar el producto según el tipo de servicio
                string productCode = TipoServicioSageExtensions.ObtenerProductCode(servicio);
                if (string.IsNullOrWhiteSpace(productCode))
                {
                    return null;
                }

                // Buscar el producto en el array de ProductInstances
                JToken matchingProduct = null;
                foreach (var product in productInstances)
                {
                    string productCodeInProduct = product["ProductCode"]?.ToString();
                    if (!string.IsNullOrWhiteSpace(productCodeInProduct) &&
                        productCodeInProduct.Equals(productCode, StringComparison.OrdinalIgnoreCase))
                    {
                        matchingProduct = product;
                        break;
                    }
                }

                if (matchingProduct == null)
                {
                    return null;
                }

                string productInstanceId = matchingProduct["Id"]?.ToString();
                string tenantId = matchingProduct["TenantId"]?.ToString();
                string productCodeFound = matchingProduct["ProductCode"]?.ToString();

                if (string.IsNullOrWhiteSpace(productInstanceId) ||
                    string.IsNullOrWhiteSpace(tenantId) ||
                    string.IsNullOrWhiteSpace(productCodeFound))
                {
                    return null;
                }

                // The role is computed only once a complete matching entry exists, so
                // ObtenerRoleName's database checks run only when a DTO will be returned.
                string tipoProducto = ObtenerRoleName(codigoUsuario);

                // The DTO carries the user's computed role and the fixed product code sage50ES.
                // Any exception from the JSON parse through ObtenerRoleName returns null rather
                // than propagating.
                return new SXPProductInstanceDTO
                {
                    ProductInstanceId = productInstanceId,
                    RoleName = tipoProducto,
                    TenantId = tenantId,
                    ProductCode = "sage50ES"
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps the user's local state to an SXP role name in a fixed order of precedence. The
        /// administrator flag (queried with a null company) or the SUPERVISOR code, ignoring case,
        /// gives Sage50ES_Administrator. Otherwise the user-management permission gives
        /// Sage50ES_StUserAdmin, and anything else gives Sage50ES_Standard. Example: a
        /// non-administrator with the permission gets Sage50ES_StUserAdmin; the same user once
        /// flagged as administrator gets Sage50ES_Administrator.
        /// </summary>
        private string ObtenerRoleName(string codigoUsuario)
        {       
            bool sXPAdmin = _sxpUsuarioDA.EsAdministradorSXP(codigoUsuario, null);
            bool isSupervisor = codigoUsuario.Equals("SUPERVISOR", StringComparison.OrdinalIgnoreCase);

            if (sXPAdmin || isSupervisor)
            {
                return "Sage50ES_Administrator";
            }

            if (_sxpUsuarioDA.TienePermisoGestionUsuarios(codigoUsuario))
            {
                return "Sage50ES_StUserAdmin";
            }

            return "Sage50ES_Standard";
        }

        /// <summary>
        /// Obtiene el BusinessID de la empresa para el servicio indicado.
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <param name="servicio">Tipo de servicio (para filtrar)</param>
        /// <returns>BusinessId como string, o null si no se encuentra</returns>
        [ExcludeFromCodeCoverage]
        private string GetBusinessIdFromEmpresa(string empresa, TipoServicioSage servicio)
        {
            // This two-argument overload takes the business ID from the onboarding data access
            // instead of the SXP one and has no group parameter. It creates a new
            // SageNetworkOnboardingDA on each call.
            ISageNetworkOnboardingDA businessIdDA = new SageNetworkOnboardingDA();
            return businessIdDA.GetBusinessIdByEmpresa(empresa, (int)servicio);
        }

        /// <summary>
        /// Obtiene la información de contacto del administrador de Servicios Cloud (SXPWEB)
        /// </summary>
        /// <returns>Texto de contacto del administrador o un valor por defecto si no se encuentra</returns>
        private string GetContactoAdmin()
        {
            // Builds the contact text appended to error messages. When both name and email exist
            // they are joined by " - "; the email alone is used when only it exists; otherwise the
            // generic phrase is used, even when a name is present. Example: ("N", "e@x") gives "N
            // - e@x", and ("N", null) gives "administrador de Servicios cloud".
            var datosAdmin = _sxpUsuarioDA.ObtenerDatosAdministradorSXP();
            string nombreAdmin = datosAdmin.Item1;
            string emailAdmin = datosAdmin.Item2;
            string contactoAdmin = string.Empty;

            if (!string.IsNullOrWhiteSpace(nombreAdmin) && !string.IsNullOrWhiteSpace(emailAdmin))
            {
                contactoAdmin = $"{nombreAdmin} - {emailAdmin}";
            }
            else if (!string.IsNullOrWhiteSpace(emailAdmin))
            {
                contactoAdmin = emailAdmin;
            }
            else
            {
                contactoAdmin = "administrador de Servicios cloud";
            }

            return contactoAdmin;
        }

        /// <summary>
        /// Obtiene los servcios cloud que tiene acceso el usuario
        /// </summary>
        /// <param name="codigoUsuario">Código del usuario</param>
        /// <param name="multigrupo">Multigrupo</param>
        /// <returns>DataTable con los servicios cloud del usuario, o null si se produce un error.</returns>
        [ExcludeFromCodeCoverage]
        public DataTable ObtenerServiciosCloudUsuarioSXP(string codigoUsuario, IAccesoMultigrupo multigrupo)
        {
            try
            {
                // Errors are recorded with DB.Registrar_Error and returned as null. A null table
                // therefore means the query failed, while an empty table means the user has no
                // rows.
                return _sxpUsuarioDA.ObtenerServiciosCloudUsuarioSXP(codigoUsuario, multigrupo);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Obtiene las empresas a las que el usuario tiene acceso en RESPONBOAR
        /// </summary>
        /// <returns>DataTable con campos codigo, cuentasein, cifempre, razonsoc y idProducto</returns>
        [ExcludeFromCodeCoverage]
        public DataTable AccesosAEmpresasByUsuario(string codigoUsuario, IAccesoMultigrupo multigrupo)
        {
            try
            {
                // Same pattern: a failure is logged and returned as null, which is distinct from
                // an empty result table.
                return _sxpUsuarioDA.AccesosAEmpresasByUsuario(codigoUsuario, multigrupo);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Comprueba si la empresa está conectada a Sage Services.
        /// </summary>
        /// <param name="multigrupo">multigrupo del usuario</param>
        /// <param name="tipoServicio">Tipo de servicio</param>
        /// <returns>true si está conectada, false si no</returns>
        [ExcludeFromCodeCoverage]
        public bool EmpresaConectada(IAccesoMultigrupo multigrupo, TipoServicioSage tipoServicio)
        {
            try
            {
                // A failed check is logged and returned as false, so for the caller it looks the
                // same as a company that is not connected.
                return _sxpUsuarioDA.EmpresaConectada(multigrupo, tipoServicio);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Establece un usuario como administrador SXP en todos los grupos de empresa donde esté conectado
        /// </summary>
        /// <param name="codigoUsuario">Código del usuario</param>
        /// <returns>true si se ha establecido correctamente, false en caso contrario</returns>
        [ExcludeFromCodeCoverage]
        public bool EstablecerAdministradorSXPTodosGrupos(string codigoUsuario)
        {
            // Same flow as the one-argument CambiarAdministradorServiciosCloud, but the exception
            // is recorded with DB.Registrar_Error before false is returned. The two-argument
            // overload catches all of its own exceptions, so the only ones reaching this catch
            // come from ObtenerGruposEmpresa.
            if (string.IsNullOrWhiteSpace(codigoUsuario))
            {
                return false;
            }

            try
            {
                List<string> gruposEmpresas = ObtenerGruposEmpresa();
                if (gruposEmpresas == null || gruposEmpresas.Count == 0)
                {
                    return false;
                }

                return CambiarAdministradorServiciosCloud(codigoUsuario, gruposEmpresas);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Elimina al usuario de los Servicios Cloud de Sage cambiando el estado BridgeBusinessUser a Removed y elimina el registro de la tabla SN_USERCFG.
        /// </summary>
        /// <param name="sageIdEmail">Email de la cuenta Sage del usuario (el que se está eliminando)</param>
        /// <param name="codigoUsuario">Código del usuario en Sage50 cuya cuenta de Sage ha cambiado</param>
        /// <returns>True si se ha eliminado correctamente, false en caso contrario</returns>
        [ExcludeFromCodeCoverage]
        public async Task<bool> DeleteUserFromSXP(string sageIdEmail, string codigoUsuario)
        {
            // Same sequence as ActualizarDatosUsuarioSXP, but with action code 2, which gives the
            // 'user deleted' wording in each company's log line.
            if (string.IsNullOrWhiteSpace(sageIdEmail))
            {
                throw new ArgumentNullException(nameof(sageIdEmail));
            }
            if (string.IsNullOrWhiteSpace(codigoUsuario))
            {
                throw new ArgumentNullException(nameof(codigoUsuario));
            }

            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            try
            {
                // Cloud roles are withdrawn before any local rows are deleted. If the cloud step
                // throws, the SN_USERCFG rows remain and local state still shows the
                // registrations.
                await UpdateSXSAccountUserAsync(codigoUsuario, sageIdEmail, 2);

                if (!_sxpUsuarioDA.EliminarRegistrosUsuarioSXP(codigoUsuario))
                {
                    DB.Registrar_Error(new InvalidOperationException(
                        $"No se pudieron eliminar los registros de SN_USERCFG para el usuario {codigoUsuario}"));
                }

                return true;
            }
            catch (Exception ex)
            {
                _sxpUsuarioDA.ObtenerDatosAdministradorSXP();
                // The contact text comes from the stored administrator data, so the message tells
                // the user who to contact.
                string contactoAdmin = GetContactoAdmin();

                string incidente = $"No se ha podido eliminar el usuario porque ha habido una incidencia al eliminarlo en los Servicios Cloud de Sage. Comunica esta información al usuario administrador de Servicios cloud {contactoAdmin}";

                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                }                

                SageNetworkLogDA._LogWithServicioAndSyncInfo(empresa,
                                                             (int)SyncTipoVerificacion.Synch_EliminarUsuarioSXP,
                                                             string.Empty,
                                                             string.Empty,
                                                             (int)SyncResultadoInformeVerificacion.Error,
                                                             incidente,
                                                             string.Empty,
                                                             descripcion_tecnica,
                                                             (int)TipoServicioSage.ServicioSXP, 
                                                             "");

                // Unlike ActualizarDatosUsuarioSXP, the exception carries the deleted user's Sage
                // email.
                throw new SXPBusinessException(incidente, descripcion_tecnica, empresa, sageIdEmail, ex);
            }
        }

        /// <summary>
        /// Pulls the users connected to the company's SXP business from the cloud and copies their
        /// SXP user IDs, accepted invitations and roles into local tables. Returns true on success
        /// and in the 'nothing to do' cases: daily limit reached or no RESPONBOAR value. Returns
        /// false when a precondition is missing or an exception occurs, each logged through
        /// LogSincronizacionError. A blank company falls back to wc_empresa.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public async Task<bool> SincronizarInformacionUsuariosCloudAsync(bool forzarSincronizacion = false, string empresa = "", string grupo = "")
        {
            if (string.IsNullOrWhiteSpace(empresa))
            {
                empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }

            // Unforced calls consult the per-company counter, which allows two recorded runs per
            // calendar day. Example: with today's Fecha and Veces 1 the run goes ahead; with Veces
            // 2 it returns true at once without contacting the cloud.
            if (!forzarSincronizacion && !DebeEjecutarSincronizacion(empresa))
            {
                return true;
            }

            // A blank RESPONBOAR value for the SXP service ends the run as a success without
            // recording an execution, so it does not count toward the daily limit.
            string responboar = _sxpUsuarioDA.ObtenerResponboarEmpresaSXP(empresa, TipoServicioSage.ServicioSXP, grupo);
            if (string.IsNullOrWhiteSpace(responboar))
            {
                return true;
            }

            // The groups are needed because each matched user's SXP ID is written into all of
            // them. A null or empty list is logged as an error and the run reports false.
            List<string> gruposEmpresas = ObtenerGruposEmpresa();
            
            if (gruposEmpresas == null || gruposEmpresas.Count == 0)
            {
                string descripcion_tecnica = "No se pudieron obtener los grupos de empresa";
                LogSincronizacionError(empresa, new InvalidOperationException(descripcion_tecnica));
                return false;
            }

            try
            {
                // A blank group is replaced by the current group for this lookup only;
                // ProcesarUsuariosSXPAsync still receives the original argument. A business ID
                // that is not a GUID makes the Guid constructor throw, which the catch below logs.
                string businessIdStr = GetBusinessIdFromEmpresa(empresa, TipoServicioSage.ServicioSXP, string.IsNullOrWhiteSpace(grupo) ? brinoria.functions.FUNCTIONS._Grupo_Actual() : grupo);
                if (string.IsNullOrWhiteSpace(businessIdStr))
                {
                    string descripcion_tecnica = "No se encontró BusinessID para la empresa";
                    LogSincronizacionError(empresa, new InvalidOperationException(descripcion_tecnica));
                    return false;
                }

                Guid businessId = new Guid(businessIdStr);

                // The cloud calls use the company's SXP administrator credentials. Without that
                // email, or without a stored token for it, the run ends with a logged error and
                // false.
                string sageIdEmail = _sxpUsuarioDA.ObtenerEmailAdministradorSXP(empresa);
                if (string.IsNullOrWhiteSpace(sageIdEmail))
                {
                    string descripcion_tecnica = "No se encontró el email del administrador SXP para sincronización";
                    LogSincronizacionError(empresa, new InvalidOperationException(descripcion_tecnica));
                    return false;
                }

                string cloudId = _usuarioDA.ObtenerIdCloudId(sageIdEmail);
                if (string.IsNullOrWhiteSpace(cloudId))
                {
                    string descripcion_tecnica = "Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Sage que se muestra en la pantalla siguiente.";
                    LogSincronizacionError(empresa, new InvalidOperationException(descripcion_tecnica));
                    return false;
                }

                SXPOnboardingBU sxpOnboardingBu = new SXPOnboardingBU();
                Dictionary<string, string> dicInfo = sxpOnboardingBu.InfoSageId(empresa);
                ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO
                {
                    UserSageIdEmail = sageIdEmail,
                    UserSageIdAppClientID = dicInfo["UserSageIdAppClientID"],
                    UserSageIdLocale = dicInfo["UserSageIdLocale"]
                };

                var currentEnv = SageNetworkEnvironment.Instance.ComponentCurrentEnv;

                string cidCredentialsPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");

                SageSXSLogic sxsLogic = new SageSXSLogic(currentEnv,
                                                         sageIdEmail,
                                                         new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(),
                                                         cidCredentialsPath,
                                                         string.Empty,
                                                         false,
                                                         true);

                // Fetches the users linked to the business. A null or empty list skips the
                // processing step but still records the execution.
                var sxpUsers = await sxsLogic.GetSXSBusinessUsersConnectedBridge(businessId, clientSageIdInfoDTO);

                if (sxpUsers != null && sxpUsers.Count > 0)
                {
                    // When processing fails it has already logged the error. This method then
                    // returns true but skips RegistrarEjecucionSincronizacion, so the failed run
                    // does not use up one of the company's two daily runs.
                    bool result = await ProcesarUsuariosSXPAsync(sxpUsers, empresa, gruposEmpresas, grupo);

                    if(result == false)
                    {
                        return true;
                    }
                }

                // Executions are recorded for forced runs as well, so forced calls from other
                // flows also count toward the two-per-day limit for unforced calls.
                RegistrarEjecucionSincronizacion(empresa);
                return true;
            }
            catch (Exception ex)
            {
                LogSincronizacionError(empresa, ex);
                return false;
            }
        }

        /// <summary>
        /// Applies the cloud user list locally. Each user is matched to a local user by Sage
        /// account email, and the first row's trimmed codigo is used. That user's SXP user ID is
        /// written in every group and the invitation for this company and group is marked accepted.
        /// Users without email, user ID or local match are skipped. Afterwards roles are reconciled
        /// and a success entry is logged.
        /// </summary>
        [ExcludeFromCodeCoverage]
        async Task<bool> ProcesarUsuariosSXPAsync(IList<SXSBridgeBusinessUsersResponse> sxpUsers, string empresa, List<string> gruposEmpresas, string grupo)
        {
            try
            {
                foreach (var sxpUser in sxpUsers)
                {
                    string email = sxpUser.Email;
                    string userId = sxpUser.UserId.ToString();

                    if (string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(userId))
                    {
                        continue;
                    }

                    DataTable dtUsuario = _usuarioDA.GetUsuarioByCuentaSage(email);
                    if (dtUsuario == null || dtUsuario.Rows.Count == 0)
                    {
                        continue;
                    }

                    string codigoUsuario = Convert.ToString(dtUsuario.Rows[0]["codigo"]).Trim();

                    // The same cloud user ID is written into every group in the list, not only the
                    // current one.
                    _sxpUsuarioDA.ActualizarSXPUserIdTodosGrupos(codigoUsuario, userId, gruposEmpresas);

                    // grupo is forwarded as received, which may be an empty string when the caller
                    // passed no group.
                    _sxpUsuarioDA.ActualizarInvitacionAceptada(codigoUsuario, empresa, grupo);                    
                }

                SincronizarRolesSXP(sxpUsers, empresa);

                LogSincronizacionExito(empresa);
                return true;
            }
            catch (Exception ex)
            {
                LogSincronizacionError(empresa, ex);
                return false;
            }
        }

        /// <summary>
        /// Verifica si el usuario tiene el rol "Account Owner" en SXS
        /// </summary>
        /// <param name="sxpUser">Usuario SXP</param>
        /// <returns>True si es Account Owner, false en caso contrario</returns>
        private bool EsAccountOwner(SXSBridgeBusinessUsersResponse sxpUser)
        {
            // Returns true when any role equals "Account Owner", ignoring case. A null user, a
            // null role list or blank entries never match.
            if (sxpUser?.Roles == null)
            {
                return false;
            }

            foreach (var rol in sxpUser.Roles)
            {
                if (!string.IsNullOrWhiteSpace(rol) && rol.Equals("Account Owner", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sincroniza los roles de los usuarios SXP con la tabla local
        /// </summary>
        /// <param name="sxpUsers">Lista de usuarios SXP</param>
        /// <param name="empresa">Código de la empresa</param>
        internal void SincronizarRolesSXP(IList<SXSBridgeBusinessUsersResponse> sxpUsers, string empresa)
        {
            // Reconciles one company's local role rows with the cloud, user by user, comparing
            // names case-insensitively. Cloud roles are trimmed and blanks dropped. Roles found
            // only in the cloud are created locally with an empty invitation ID, and roles found
            // only locally are deleted. Example: cloud [A, B] with local [b, C] creates A, keeps b
            // and deletes C. A null list or blank company changes nothing.
            if (sxpUsers == null || string.IsNullOrWhiteSpace(empresa))
            {
                return;
            }

            foreach (var sxpUser in sxpUsers)
            {
                string email = sxpUser.Email;
                if (string.IsNullOrWhiteSpace(email))
                {
                    continue;
                }

                // Users whose email has no local match are skipped. When several local users share
                // an email, the first row is used.
                DataTable dtUsuario = _usuarioDA.GetUsuarioByCuentaSage(email);
                if (dtUsuario == null || dtUsuario.Rows.Count == 0)
                {
                    continue;
                }

                string codigoUsuario = Convert.ToString(dtUsuario.Rows[0]["codigo"]).Trim();

                List<string> rolesSXP = new List<string>();
                if (sxpUser.Roles != null)
                {
                    foreach (string rol in sxpUser.Roles)
                    {
                        if (!string.IsNullOrWhiteSpace(rol))
                        {
                            rolesSXP.Add(rol.Trim());
                        }
                    }
                }

                // rolesLocales is enumerated without a null check, so the data layer is expected
                // to return an empty list when the user has no roles.
                List<string> rolesLocales = _sxpUsuarioDA.ObtenerRolesUsuarioSXPPorEmpresa(empresa, codigoUsuario);

                foreach (string rolSXP in rolesSXP)
                {
                    bool existeRolLocal = false;
                    foreach (string rolLocal in rolesLocales)
                    {
                        if (string.Equals(rolLocal, rolSXP, StringComparison.OrdinalIgnoreCase))
                        {
                            existeRolLocal = true;
                            break;
                        }
                    }

                    if (!existeRolLocal)
                    {
                        // IDUSUARIO is read once for each missing role. If it cannot be found,
                        // that role is not created and nothing is logged.
                        string idUsuario = _sxpUsuarioDA.ObtenerIdUsuario(codigoUsuario);
                        if (!string.IsNullOrWhiteSpace(idUsuario))
                        {
                            _sxpUsuarioDA.CrearRegistroUsuarioSXP(
                                empresa,
                                codigoUsuario,
                                idUsuario,
                                TipoServicioSage.ServicioSXP,
                                rolSXP,
                                string.Empty);
                        }
                    }
                }

                // Deletion compares against the local list read before the inserts, so roles
                // created just above are not reconsidered.
                foreach (string rolLocal in rolesLocales)
                {
                    bool existeRolSXP = false;
                    foreach (string rolSXP in rolesSXP)
                    {
                        if (string.Equals(rolSXP, rolLocal, StringComparison.OrdinalIgnoreCase))
                        {
                            existeRolSXP = true;
                            break;
                        }
                    }

                    if (!existeRolSXP)
                    {
                        _sxpUsuarioDA.EliminarRolUsuarioSXP(empresa, codigoUsuario, rolLocal);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the OK entry of type Synch_ActualizarInfoUsuariosSXP for the company. A failure
        /// while logging is recorded in the error log and never propagates, so logging cannot turn
        /// a successful sync into a failed one.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void LogSincronizacionExito(string empresa)
        {
            try
            {
                string incidente = "Actualización de información de usuarios de Servicios realizada correctamente";

                SageNetworkLogDA._LogWithServicio(empresa,
                                                  (int)SyncTipoVerificacion.Synch_ActualizarInfoUsuariosSXP,
                                                  string.Empty,
                                                  string.Empty,
                                                  (int)SyncResultadoInformeVerificacion.OK,
                                                  incidente,
                                                  string.Empty,
                                                  (int)TipoServicioSage.ServicioSXP,
                                                  "");
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(new Exception("Error al registrar log de sincronización exitosa", ex));
            }
        }

        /// <summary>
        /// Every synchronisation failure gets the same user-facing text in the sync log. The
        /// details go into the technical description, including the inner exception's stack trace
        /// when it has one. The exception is also recorded with DB.Registrar_Error, wrapped with
        /// the company code. A failure while logging is itself recorded and swallowed.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void LogSincronizacionError(string empresa, Exception ex)
        {
            try
            {
                string incidente = "Se ha producido una incidencia técnica realizando la actualización de información de usuarios de servicios cloud. Póngase en contacto con el servicio técnico si persiste esta incidencia";
                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                    if (!string.IsNullOrWhiteSpace(ex.InnerException.StackTrace))
                    {
                        descripcion_tecnica += $"\nInnerStackTrace: {ex.InnerException.StackTrace}";
                    }
                }

                SageNetworkLogDA._LogWithServicioAndSyncInfo(empresa,
                                                             (int)SyncTipoVerificacion.Synch_ActualizarInfoUsuariosSXP,
                                                             string.Empty,
                                                             string.Empty,
                                                             (int)SyncResultadoInformeVerificacion.Error,
                                                             incidente,
                                                             string.Empty,
                                                             descripcion_tecnica,
                                                             (int)TipoServicioSage.ServicioSXP,
                                                             "");

                DB.Registrar_Error(new Exception($"Error al sincronizar información de usuarios de servicios cloud para empresa {empresa}", ex));
            }
            catch (Exception innerEx)
            {
                DB.Registrar_Error(new Exception("Error al registrar log de sincronización", innerEx));
            }
        }

        /// <summary>
        /// DTO para almacenar un registro de ejecución de sincronización
        /// </summary>
        private class SyncExecutionRecord
        {
            /// <summary>
            /// One entry per company in the JSON list kept in the sync variable, e.g.
            /// [{"Empresa":"E1","Fecha":"…","Veces":2}]. Fecha is the day of the last recorded run,
            /// set from DateTime.Today and so at midnight, and Veces counts the runs recorded on
            /// that day.
            /// </summary>
            public string Empresa { get; set; }
            public DateTime Fecha { get; set; }
            public int Veces { get; set; }
        }

        /// <summary>
        /// Verifica si la sincronización debe ejecutarse para la empresa dada
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>True si debe ejecutar, False si no debe ejecutar</returns>
        private bool DebeEjecutarSincronizacion(string empresa)
        {
            try
            {
                // Reads the JSON list of execution records. An empty or unreadable value is
                // treated as no records, which lets the sync run.
                string valorVariable = _sxpUsuarioDA.ObtenerValorVariableSyncUsuarios();

                List<SyncExecutionRecord> registros = new List<SyncExecutionRecord>();

                if (!string.IsNullOrWhiteSpace(valorVariable))
                {
                    try
                    {
                        registros = JsonConvert.DeserializeObject<List<SyncExecutionRecord>>(valorVariable);
                    }
                    catch
                    {
                        registros = new List<SyncExecutionRecord>();
                    }
                }

                // Companies are matched ignoring case. Any exception in this method, such as one
                // from a record without Empresa, is logged and answered with true, so an
                // unreadable counter lets the sync run.
                var registroEmpresa = registros.FirstOrDefault(r => r.Empresa.Equals(empresa, StringComparison.OrdinalIgnoreCase));

                if (registroEmpresa == null)
                {
                    return true;
                }

                DateTime fechaHoy = DateTime.Today;

                // A missing record or one from an earlier day allows the run. Today's record
                // allows it while Veces is below 2. Anything else skips, including a Fecha later
                // than today. Example: yesterday with Veces 5 runs; today with Veces 2 does not.
                if (registroEmpresa.Fecha < fechaHoy)
                {
                    return true;
                }

                if (registroEmpresa.Fecha == fechaHoy && registroEmpresa.Veces < 2)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return true;
            }
        }

        /// <summary>
        /// Registra o actualiza un registro de sincronización de usuarios para la empresa dada
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        private void RegistrarEjecucionSincronizacion(string empresa)
        {
            try
            {
                // Reads the list again instead of reusing what DebeEjecutarSincronizacion read,
                // updates this company's entry, and writes the whole list back.
                string valorVariable = _sxpUsuarioDA.ObtenerValorVariableSyncUsuarios();

                List<SyncExecutionRecord> registros = new List<SyncExecutionRecord>();

                if (!string.IsNullOrWhiteSpace(valorVariable))
                {
                    try
                    {
                        registros = JsonConvert.DeserializeObject<List<SyncExecutionRecord>>(valorVariable);
                    }
                    catch
                    {
                        registros = new List<SyncExecutionRecord>();
                    }
                }

                DateTime fechaHoy = DateTime.Today;
                var registroEmpresa = registros.FirstOrDefault(r => r.Empresa.Equals(empresa, StringComparison.OrdinalIgnoreCase));

                // New companies start at today with Veces 1. An entry from an earlier day is reset
                // to today with Veces 1; otherwise Veces is incremented. Example: today with Veces
                // 1 becomes Veces 2, after which unforced runs stop for the rest of the day.
                if (registroEmpresa == null)
                {
                    registroEmpresa = new SyncExecutionRecord
                    {
                        Empresa = empresa,
                        Fecha = fechaHoy,
                        Veces = 1
                    };
                    registros.Add(registroEmpresa);
                }
                else
                {
                    if (registroEmpresa.Fecha < fechaHoy)
                    {
                        registroEmpresa.Fecha = fechaHoy;
                        registroEmpresa.Veces = 1;
                    }
                    else
                    {
                        registroEmpresa.Veces++;
                    }
                }

                // Other companies' entries are serialized back unchanged. A failure here is only
                // logged, so an unrecorded run leaves room for one more unforced run instead of
                // breaking the sync.
                string nuevoValor = JsonConvert.SerializeObject(registros);
                _sxpUsuarioDA.ActualizarVariableSyncUsuarios(nuevoValor);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Crea un registro de usuario en SN_USERCFG para Sage Connect con el roleName proporcionado
        /// </summary>
        /// <param name="codigoUsuario">Código del usuario</param>
        /// <param name="idUsuario">IDUSUARIO del usuario</param>
        /// <param name="roleName">Nombre del rol SXP</param>
        /// <param name="invitationGuid">GUID de la invitación</param>
        /// <param name="multigrupo">Multigrupo</param>
        /// <returns>True si se crea correctamente, false en caso contrario</returns>
        [ExcludeFromCodeCoverage]
        public bool CrearRegistroUsuarioSageConnect(string codigoUsuario, string idUsuario, string roleName, string invitationGuid, IAccesoMultigrupo multigrupo)
        {
            try
            {
                // Delegates to the data layer. Any exception is recorded in the error log and
                // reported as false.
                return _sxpUsuarioDA.CrearRegistroUsuarioSageConnect(codigoUsuario, idUsuario, roleName, invitationGuid, multigrupo);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Actualiza el registro de usuario en SN_USERCFG para SXP actualizando SXPROLENAME y SXPINVITATION
        /// </summary>
        /// <param name="codigoUsuario">Código del usuario</param>
        /// <param name="roleName">Nuevo nombre del rol SXP</param>
        /// <param name="invitationGuid">Nuevo GUID de la invitación</param>
        /// <param name="multigrupo">Multigrupo</param>
        /// <returns>True si se actualiza correctamente, false en caso contrario</returns>
        [ExcludeFromCodeCoverage]
        public bool ActualizarInvitacionUsuarioSageConnect(string codigoUsuario, string roleName, string invitationGuid, IAccesoMultigrupo multigrupo)
        {
            try
            {
                // Same wrapping: a data-layer exception is logged and becomes false, the same
                // value as an unsuccessful update.
                return _sxpUsuarioDA.ActualizarInvitacionUsuarioSageConnect(codigoUsuario, roleName, invitationGuid, multigrupo);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Obtiene los datos del administrador SXP (nombre y email) desde la base de datos
        /// </summary>
        /// <returns>Tupla con (Nombre, Email) del administrador o (null, null) si no se encuentra</returns>
        public (string Nombre, string Email) ObtenerDatosAdministradorSXP()
        {
            // Direct pass-through to the data layer; GetContactoAdmin formats the same data for
            // error messages.
            return _sxpUsuarioDA.ObtenerDatosAdministradorSXP();
        }

        /// <summary>
        /// Crea una invitación en Sage Services Cloud para Sage Connect con el roleName proporcionado
        /// </summary>
        /// <param name="codigoUsuario">Código del usuario</param>
        /// <param name="multigrupo">Multigrupo</param>
        /// <returns>GUID de la invitación si se crea correctamente</returns>
        [ExcludeFromCodeCoverage]
        public async Task<string> CrearInvitacionSageConnect(string codigoUsuario, IAccesoMultigrupo multigrupo)
        {
            // Invites a local user to the SXP business with the Sage Connect role. IDUSUARIO and
            // the Sage account email are resolved before the try block. If either is missing,
            // InvalidOperationException is thrown without a log entry, while failures inside the
            // try are logged and wrapped in SXPBusinessException.
            if (string.IsNullOrWhiteSpace(codigoUsuario))
            {
                throw new ArgumentNullException(nameof(codigoUsuario));
            }

            if (multigrupo == null)
            {
                throw new ArgumentNullException(nameof(multigrupo));
            }

            string idUsuario = _sxpUsuarioDA.ObtenerIdUsuario(codigoUsuario);
            if (string.IsNullOrWhiteSpace(idUsuario))
            {
                throw new InvalidOperationException($"No se encontró IDUSUARIO para el usuario {codigoUsuario}");
            }

            string sageIdEmail = _usuarioDA.ObtenerCuentaSage(idUsuario);
            if (string.IsNullOrWhiteSpace(sageIdEmail))
            {
                throw new InvalidOperationException($"No se encontró email de Cuenta Sage para el usuario {codigoUsuario}");
            }

            string nombreUsuario = _sxpUsuarioDA.ObtenerNombreUsuario(codigoUsuario) ?? codigoUsuario;
            string descripcion = $"Se ha dado acceso al usuario {nombreUsuario} - {sageIdEmail} a Automatizar cobros";
            // The log entries use the SageConnect service type, while CrearInvitacionSXSInterno
            // reads product data and stores the local rows under ServicioSXP.
            TipoServicioSage tipoServicio = TipoServicioSage.SageConnect;

            try
            {
                // An informative entry is written before the cloud call and an OK entry after it,
                // so an interrupted run leaves only the start entry in the log.
                SageNetworkLogDA._LogWithServicio(multigrupo.CodigoEmpresa,
                                                  (int)SyncTipoVerificacion.Synch_CrearInvitacionAccesoSageConnect,
                                                  string.Empty,
                                                  string.Empty,
                                                  (int)SyncResultadoInformeVerificacion.InformeInformativo,
                                                  $"Iniciando creación de invitación para {nombreUsuario} - {sageIdEmail}",
                                                  string.Empty,
                                                  (int)tipoServicio);

                // Returns the invitation ID as a string, or an empty string when the cloud
                // returned Guid.Empty.
                string resultado = await CrearInvitacionSXSInterno(codigoUsuario, sageIdEmail, multigrupo.CodigoEmpresa, (int)SyncTipoVerificacion.Synch_CrearInvitacionAccesoSageConnect, tipoServicio, multigrupo.CodigoGrupo);

                SageNetworkLogDA._LogWithServicio(multigrupo.CodigoEmpresa,
                                                  (int)SyncTipoVerificacion.Synch_CrearInvitacionAccesoSageConnect,
                                                  string.Empty,
                                                  string.Empty,
                                                  (int)SyncResultadoInformeVerificacion.OK,
                                                  descripcion,
                                                  string.Empty,
                                                  (int)tipoServicio);

                return resultado;
            }
            catch (Exception ex)
            {
                string incidente = "";
                string contactoAdmin = GetContactoAdmin();
                // The user-facing message is generic; the exception details go only into the
                // technical description of the log entry and the exception.
                incidente = $"Se ha producido una incidencia al dar acceso al usuario a Servicios cloud para poderlo configurar como gestor de datos, vuelve a intentarlo más tarde.";
                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                }

                SageNetworkLogDA._LogWithServicioAndSyncInfo(multigrupo.CodigoEmpresa,
                                                             (int)SyncTipoVerificacion.Synch_CrearInvitacionAccesoSageConnect,
                                                             string.Empty,
                                                             string.Empty,
                                                             (int)SyncResultadoInformeVerificacion.Error,
                                                             incidente,
                                                             string.Empty,
                                                             descripcion_tecnica,
                                                             (int)tipoServicio);

                throw new SXPBusinessException(incidente, descripcion_tecnica, multigrupo.CodigoEmpresa, sageIdEmail, ex);
            }
        }

        /// <summary>
        /// Reenvía una invitación existente de Sage Connect en Sage Services Cloud
        /// </summary>
        /// <param name="codigoUsuario">Código del usuario</param>
        /// <param name="multigrupo">Multigrupo</param>
        /// <returns>Task</returns>
        [ExcludeFromCodeCoverage]
        public async Task ReenviarInvitacionSageConnect(string codigoUsuario, IAccesoMultigrupo multigrupo)
        {
            if (string.IsNullOrWhiteSpace(codigoUsuario))
            {
                throw new ArgumentNullException(nameof(codigoUsuario));
            }

            if (multigrupo == null)
            {
                throw new ArgumentNullException(nameof(multigrupo));
            }

            // The display name is read before the ID check so the error messages can name the
            // user, falling back to the code when no name is stored.
            string idUsuario = _sxpUsuarioDA.ObtenerIdUsuario(codigoUsuario);
            string userName = _sxpUsuarioDA.ObtenerNombreUsuario(codigoUsuario) ?? codigoUsuario;
            if (string.IsNullOrWhiteSpace(idUsuario))
            {
                throw new InvalidOperationException($"No se encontró IDUSUARIO para el usuario {userName}");
            }

            string sageIdEmail = _usuarioDA.ObtenerCuentaSage(idUsuario);
            if (string.IsNullOrWhiteSpace(sageIdEmail))
            {
                throw new InvalidOperationException($"No se encontró email de Cuenta Sage para el usuario {userName}");
            }

            string descripcion = $"Se ha reenviado la invitación al usuario {userName} - {sageIdEmail} para Automatizar cobros";

            try
            {
                SageNetworkLogDA._LogWithServicio(multigrupo.CodigoEmpresa,
                                                  (int)SyncTipoVerificacion.Synch_ReenviarInvitacionAccesoSageConnect,
                                                  string.Empty,
                                                  string.Empty,
                                                  (int)SyncResultadoInformeVerificacion.InformeInformativo,
                                                  $"Iniciando reenvío de invitación para {userName} - {sageIdEmail}", string.Empty, (int)TipoServicioSage.SageConnect);

                // Resending goes through the same path as creation: a new invitation is requested
                // and the local rows are written again with its ID. The returned ID is not used
                // here.
                await CrearInvitacionSXSInterno(codigoUsuario, sageIdEmail, multigrupo.CodigoEmpresa, (int)SyncTipoVerificacion.Synch_ReenviarInvitacionAccesoSageConnect, TipoServicioSage.SageConnect, multigrupo.CodigoGrupo);

                SageNetworkLogDA._LogWithServicio(multigrupo.CodigoEmpresa,
                                                  (int)SyncTipoVerificacion.Synch_ReenviarInvitacionAccesoSageConnect,
                                                  string.Empty,
                                                  string.Empty,
                                                  (int)SyncResultadoInformeVerificacion.OK,
                                                  descripcion, string.Empty, (int)TipoServicioSage.SageConnect);
            }
            catch (Exception ex)
            {
                string incidente = "";
                string contactoAdmin = GetContactoAdmin();
                incidente = $"Se ha producido una incidencia y no se ha podido reenviar invitación al usuario {userName} - {sageIdEmail} para Automatizar cobros.{Environment.NewLine}Vuelve a intentarlo más tarde y si persiste la incidencia contacta con el servicio técnico.";
                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                }

                SageNetworkLogDA._LogWithServicioAndSyncInfo(multigrupo.CodigoEmpresa,
                                                             (int)SyncTipoVerificacion.Synch_ReenviarInvitacionAccesoSageConnect,
                                                             string.Empty,
                                                             string.Empty,
                                                             (int)SyncResultadoInformeVerificacion.Error,
                                                             incidente,
                                                             string.Empty,
                                                             descripcion_tecnica, (int)TipoServicioSage.SageConnect);
                throw new SXPBusinessException(incidente, descripcion_tecnica, multigrupo.CodigoEmpresa, sageIdEmail, ex);
            }
        }

        /// <summary>
        /// Creates a cloud invitation with two roles on the company's SXP product instance,
        /// sage50ES_SageConnectUser and the role from ObtenerRoleName, then stores two local rows
        /// with that invitation ID. Inputs are resolved in order: business ID, administrator email,
        /// administrator token, client info, token subject, product data. Any missing input throws
        /// InvalidOperationException before the cloud is called.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async Task<string> CrearInvitacionSXSInterno(string codigoUsuario, string sageIdEmail, string codigoEmpresa, int tipoSinc, TipoServicioSage servicio, string grupo)
        {
            SXPOnboardingBU sxpOnboardingBu = new SXPOnboardingBU();
            // The business ID is read for the service passed in, whereas the product data below is
            // read for ServicioSXP.
            string businessIdStr = GetBusinessIdFromEmpresa(codigoEmpresa, servicio, grupo);
            if (string.IsNullOrWhiteSpace(businessIdStr))
            {
                string nombreServicio = TipoServicioSageExtensions.ObtenerNombreServicio(servicio);
                throw new InvalidOperationException($"No se encontró BusinessID para la empresa {codigoEmpresa} con servicio {nombreServicio} ({(int)servicio})");
            }

            Guid businessId = new Guid(businessIdStr);

            string sageIdEmailAdmin = _sxpUsuarioDA.ObtenerEmailAdministradorSXP(codigoEmpresa);
            if (string.IsNullOrWhiteSpace(sageIdEmailAdmin))
            {
                throw new InvalidOperationException("No se encontró el email del administrador SXP");
            }

            string jwtToken = _usuarioDA.ObtenerIdCloudId(sageIdEmailAdmin);
            if (string.IsNullOrWhiteSpace(jwtToken))
            {
                throw new InvalidOperationException("Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Sage que se muestra en la pantalla siguiente.");
            }

            Dictionary<string, string> dicInfo = sxpOnboardingBu.InfoSageId(codigoEmpresa);
            ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO
            {
                UserSageIdEmail = sageIdEmailAdmin,
                UserSageIdAppClientID = dicInfo["UserSageIdAppClientID"],
                UserSageIdLocale = dicInfo["UserSageIdLocale"]
            };

            var currentEnv = SageNetworkEnvironment.Instance.ComponentCurrentEnv;

            // The token's sub claim becomes the invitation's IssuedBy value; a token without sub
            // leaves IssuedBy null.
            var payload = JwtHelper.DecodeJwt(jwtToken);
            string issuedBy = payload.ContainsKey("sub") ? payload["sub"].ToString() : null;

            // Obtener información del producto usando el método que lee la configuración de RESPONBOAR
            SXPProductInstanceDTO productInstance = ObtenerDatosProductoSXP(codigoEmpresa, codigoUsuario, TipoServicioSage.ServicioSXP);
            if (productInstance == null)
            {
                throw new InvalidOperationException($"No se pudo obtener información del producto SXP para la empresa {codigoEmpresa} y usuario {codigoUsuario}");
            }

            // AutoAccept is false, so the invitation waits for the user to accept it. The locale
            // comes from InfoSageId for the company.
            SXSBusinessInvitation businessInvitation = new SXSBusinessInvitation
            {
                IssuedBy = issuedBy,
                Email = sageIdEmail,
                Locale = dicInfo["UserSageIdLocale"],
                AutoAccept = false,
                Roles = new List<SXSBusinessInvitationRole>
                {
                    new SXSBusinessInvitationRole
                    {
                        ProductInstanceId = new Guid(productInstance.ProductInstanceId),
                        RoleName = "sage50ES_SageConnectUser",
                        TenantId = new Guid(productInstance.TenantId),
                        ProductCode = productInstance.ProductCode
                    },
                    new SXSBusinessInvitationRole
                    {
                        ProductInstanceId = new Guid(productInstance.ProductInstanceId),
                        RoleName = productInstance.RoleName,
                        TenantId = new Guid(productInstance.TenantId),
                        ProductCode = productInstance.ProductCode
                    }
                }
            };

            string cidCredentialsPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");

            // This SageSXSLogic is created with the invited user's email, while the client info
            // DTO carries the administrator's email.
            SageSXSLogic sxsLogic = new SageSXSLogic(currentEnv,
                                                     sageIdEmail,
                                                     new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(),
                                                     cidCredentialsPath,
                                                     string.Empty,
                                                     false,
                                                     true);

            var invitationGuid = await sxsLogic.CreateSXSBusinessInvitation(businessId, clientSageIdInfoDTO, businessInvitation);

            string idUsuario = _sxpUsuarioDA.ObtenerIdUsuario(codigoUsuario);
            if (string.IsNullOrWhiteSpace(idUsuario))
            {
                throw new InvalidOperationException($"No se pudo obtener el IDUSUARIO para el usuario {codigoUsuario}");
            }

            // Guid.Empty from the cloud is stored as an empty string, the same convention as the
            // public CrearRegistroUsuarioSXP.
            string sInvitationId = invitationGuid == Guid.Empty ? "" : invitationGuid.ToString();

            // Two ServicioSXP rows are written, one with the computed role and one with
            // sage50ES_SageConnectUser, matching the two invited roles. Only the second insert's
            // result decides whether the method throws.
            _sxpUsuarioDA.CrearRegistroUsuarioSXP(codigoEmpresa,
                                                  codigoUsuario,
                                                  idUsuario,
                                                  TipoServicioSage.ServicioSXP,
                                                  productInstance.RoleName,
                                                  sInvitationId);

            if (!_sxpUsuarioDA.CrearRegistroUsuarioSXP(codigoEmpresa,
                                                       codigoUsuario,
                                                       idUsuario,
                                                       TipoServicioSage.ServicioSXP,
                                                       "sage50ES_SageConnectUser",
                                                       sInvitationId))
            {
                throw new InvalidOperationException($"No se pudo crear el registro en SN_USERCFG para el usuario {codigoUsuario}");
            }

            return sInvitationId;
        }

        /// <summary>
        /// Elimina el acceso SXP de un usuario, con lógica condicional según el estado del acceso:
        /// - Si el acceso es pendiente: elimina el registro de SN_USERCFG y registra el log de sincronización.
        /// - Si el acceso ya está aceptado: elimina el rol Sage Connect del SXP y elimina el registro de SN_USERCFG.
        /// </summary>
        /// <param name="codigoUsuario">Código del usuario</param>
        /// <param name="multigrupo">Multigrupo</param>
        /// <returns>Task que representa la operación asíncrona</returns>
        [ExcludeFromCodeCoverage]
        public async Task EliminarAccesoSageConnect(string codigoUsuario, IAccesoMultigrupo multigrupo)
        {
            // A blank user code or a null multigrupo throws before the try block, so these cases
            // are not logged.
            if (string.IsNullOrWhiteSpace(codigoUsuario))
            {
                throw new ArgumentNullException(nameof(codigoUsuario));
            }

            if (multigrupo == null)
            {
                throw new ArgumentNullException(nameof(multigrupo));
            }

            string codigoEmpresa = multigrupo.CodigoEmpresa;
            TipoServicioSage servicio = TipoServicioSage.ServicioSXP;
            string userName = _sxpUsuarioDA.ObtenerNombreUsuario(codigoUsuario) ?? codigoUsuario;

            try
            {
                // For a pending invitation only the local row is removed; otherwise the cloud
                // roles are withdrawn first. The email is looked up only for the log text and
                // stays empty when IDUSUARIO is missing.
                bool esAccesoPendiente = _sxpUsuarioDA.InvitacionPendiente(codigoUsuario, codigoEmpresa, servicio, multigrupo.CodigoGrupo);

                string idUsuario = _sxpUsuarioDA.ObtenerIdUsuario(codigoUsuario);
                string sageIdEmail = string.Empty;
                if (!string.IsNullOrWhiteSpace(idUsuario))
                {
                    sageIdEmail = _usuarioDA.ObtenerCuentaSage(idUsuario);
                }

                if (esAccesoPendiente)
                {
                    if (!_sxpUsuarioDA.EliminarRegistroUsuarioServicio(codigoUsuario, codigoEmpresa, servicio, multigrupo.CodigoGrupo))
                    {
                        throw new InvalidOperationException(
                            $"No se pudo eliminar el registro de SN_USERCFG para el usuario {codigoUsuario}");
                    }

                    string descripcionLog = $"Se ha eliminado el acceso pendiente a Automatizar cobros del usuario {userName} - {sageIdEmail} en la empresa {codigoEmpresa}";

                    SageNetworkLogDA._LogWithServicio(codigoEmpresa,
                                                      (int)SyncTipoVerificacion.Synch_EliminarAccesoSageConnect,
                                                      string.Empty,
                                                      string.Empty,
                                                      (int)SyncResultadoInformeVerificacion.OK,
                                                      descripcionLog,
                                                      string.Empty,
                                                      (int)servicio);
                }
                else
                {
                    // The cloud removal runs before the local delete. If it throws, the SN_USERCFG
                    // row remains and the catch block logs the error.
                    await EliminarRolSageConnectAsync(codigoUsuario, codigoEmpresa, servicio, multigrupo.CodigoGrupo);

                    if (!_sxpUsuarioDA.EliminarRegistroUsuarioServicio(codigoUsuario, codigoEmpresa, servicio, multigrupo.CodigoGrupo))
                    {
                        throw new InvalidOperationException(
                            $"No se pudo eliminar el registro de SN_USERCFG para el usuario {codigoUsuario}");
                    }

                    string descripcionLog = $"Se ha eliminado el acceso a Automatizar cobros del usuario {userName} - {sageIdEmail} en la empresa {codigoEmpresa}";

                    SageNetworkLogDA._LogWithServicio(codigoEmpresa,
                                                      (int)SyncTipoVerificacion.Synch_EliminarAccesoSageConnect,
                                                      string.Empty,
                                                      string.Empty,
                                                      (int)SyncResultadoInformeVerificacion.OK,
                                                      descripcionLog,
                                                      string.Empty,
                                                      (int)servicio);
                }
            }
            catch (Exception ex)
            {
                string incidente = "";
                string contactoAdmin = GetContactoAdmin();
                incidente = $"Se ha producido una incidencia eliminando el acceso a Automatizar cobros del usuario {userName}.{Environment.NewLine}Vuelve a intentarlo más tarde y si persiste la incidencia contacta con el servicio técnico.";
                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                }

                SageNetworkLogDA._LogWithServicioAndSyncInfo(codigoEmpresa,
                                                             (int)SyncTipoVerificacion.Synch_EliminarAccesoSageConnect,
                                                             string.Empty,
                                                             string.Empty,
                                                             (int)SyncResultadoInformeVerificacion.Error,
                                                             incidente,
                                                             string.Empty,
                                                             descripcion_tecnica,
                                                             (int)servicio);

                // This SXPBusinessException call passes an extra true argument before the inner
                // exception, unlike the other flows in this class.
                throw new SXPBusinessException(incidente, descripcion_tecnica, codigoEmpresa, string.Empty, true, ex);
            }
        }

        /// <summary>
        /// Withdraws from the company's business the two roles that CrearInvitacionSXSInterno
        /// grants: sage50ES_SageConnectUser and the computed role. Every missing or unparsable
        /// input throws InvalidOperationException, which makes EliminarAccesoSageConnect keep the
        /// local row and log the failure.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async Task EliminarRolSageConnectAsync(string codigoUsuario, string codigoEmpresa, TipoServicioSage servicio, string grupo)
        {
            if (string.IsNullOrWhiteSpace(codigoUsuario))
            {
                throw new ArgumentNullException(nameof(codigoUsuario));
            }

            // Forces a sync first, so a user who accepted the invitation since the last sync has
            // an SXPUSERID stored before it is read below.
            await SincronizarInformacionUsuariosCloudAsync(true, codigoEmpresa, grupo);

            string sxpUserId = _sxpUsuarioDA.ObtenerSXPUserId(codigoUsuario);
            if (string.IsNullOrWhiteSpace(sxpUserId))
            {
                throw new InvalidOperationException($"No se encontró SXPUSERID para el usuario {codigoUsuario}");
            }

            Guid sxpUserIdGuid = new Guid(sxpUserId);

            // As in UpdateSXSAccountUserAsync, the account ID is read for the session company and
            // current group. It must exist and be a GUID, or the method throws.
            string accountId = _sxpUsuarioDA.ObtenerAccountIdEmpresaSXP(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                                                                        FUNCTIONS._Grupo_Actual());
            if (string.IsNullOrWhiteSpace(accountId))
            {
                throw new InvalidOperationException("No se encontró ACCOUNTID de la empresa");
            }

            Guid accountIdGuid = new Guid(accountId);

            SXPProductInstanceDTO productInstance = ObtenerDatosProductoSXP(codigoEmpresa, codigoUsuario, TipoServicioSage.ServicioSXP);
            if (productInstance == null)
            {
                throw new InvalidOperationException($"No se pudo obtener información del producto para la empresa {codigoEmpresa}");
            }

            // The business ID is read for the company, service and group passed in.
            string businessIdStr = GetBusinessIdFromEmpresa(codigoEmpresa, servicio, grupo);
            if (string.IsNullOrWhiteSpace(businessIdStr))
            {
                throw new InvalidOperationException($"No se encontró BusinessID para la empresa {codigoEmpresa} con servicio {(int)servicio}");
            }

            if (!Guid.TryParse(productInstance.ProductInstanceId, out Guid productInstanceId))
            {
                throw new InvalidOperationException($"No se pudieron parsear los GUIDs del producto");
            }

            if (!Guid.TryParse(productInstance.TenantId, out Guid tenantId))
            {
                throw new InvalidOperationException($"No se pudieron parsear los GUIDs del producto");
            }

            // The second role name comes from the user's current flags. If those flags changed
            // since the invitation, a different role name is sent than the one originally granted.
            List<SXSBusinessUserRole> rolesRemoved = new List<SXSBusinessUserRole>
            {
                new SXSBusinessUserRole
                {
                    ProductInstanceId = productInstanceId,
                    RoleName = "sage50ES_SageConnectUser",
                    TenantId = tenantId,
                    ProductCode = productInstance.ProductCode
                },
                new SXSBusinessUserRole
                {
                    ProductInstanceId = productInstanceId,
                    RoleName = productInstance.RoleName,
                    TenantId = tenantId,
                    ProductCode = productInstance.ProductCode
                }
            };

            string sageIdEmail = _sxpUsuarioDA.ObtenerEmailAdministradorSXP(codigoEmpresa);
            if (string.IsNullOrWhiteSpace(sageIdEmail))
            {
                throw new InvalidOperationException("No se encontró el email del administrador SXP");
            }

            string jwtToken = _usuarioDA.ObtenerIdCloudId(sageIdEmail);
            if (string.IsNullOrWhiteSpace(jwtToken))
            {
                throw new InvalidOperationException("Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Sage que se muestra en la pantalla siguiente.");
            }

            SXPOnboardingBU sxpOnboardingBu = new SXPOnboardingBU();
            Dictionary<string, string> dicInfo = sxpOnboardingBu.InfoSageId(codigoEmpresa);
            ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO
            {
                UserSageIdEmail = sageIdEmail,
                UserSageIdAppClientID = dicInfo["UserSageIdAppClientID"],
                UserSageIdLocale = dicInfo["UserSageIdLocale"]
            };

            var currentEnv = SageNetworkEnvironment.Instance.ComponentCurrentEnv;

            SXSBusinessUserRoles roles = new SXSBusinessUserRoles
            {
                RolesAdded = new List<SXSBusinessUserRole>(),
                RolesRemoved = rolesRemoved
            };

            string cidCredentialsPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");

            SageSXSLogic sxsLogic = new SageSXSLogic(currentEnv,
                                                     sageIdEmail,
                                                     new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(),
                                                     cidCredentialsPath,
                                                     string.Empty,
                                                     false,
                                                     true);

            Guid businessId = new Guid(businessIdStr);
            await sxsLogic.UpdateSXSBusinessUser(businessId, sxpUserIdGuid, clientSageIdInfoDTO, roles);
        }

        /// <summary>
        /// Swaps one SXP role for another, from RoleNameRemoved to RoleNameAdded, for the user in
        /// every company listed in parameters.RegistrosUsuarios, one group at a time. The same
        /// parameters object is changed along the way: GrupoEmpresa, BdComunes, BdGestion, Empresa
        /// and Servicio are overwritten per group and row, so afterwards they hold the last row's
        /// values. Returns true only when every processed group succeeded.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public async Task<bool> ActualizarRolesUsuarioSXP(UpdateSXPAccountParams parameters)
        {
            bool llResultActua = true;

            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            if (string.IsNullOrWhiteSpace(parameters.CodigoUsuario))
            {
                throw new ArgumentNullException(nameof(parameters.CodigoUsuario));
            }

            // A missing or empty registration table throws ArgumentNullException instead of
            // returning false.
            if (parameters.RegistrosUsuarios == null || parameters.RegistrosUsuarios.Rows.Count == 0)
            {
                throw new ArgumentNullException("No hay registros que actualizar");
            }

            // Obtener registros para iterar
            DataTable ldtRegistros = parameters.RegistrosUsuarios;
            if (ldtRegistros == null || ldtRegistros.Rows.Count == 0)
            {
                return false;
            }

            // Crea un diccionario con las claves únicas GRUPO_EMPRESA
            Dictionary<string, string> dicGrupos = (from row in ldtRegistros.AsEnumerable()
                                                    group row by row.Field<string>("GRUPO_EMPRESA")
                                                    into g
                                                    select new { grupo = g.Key })
                           .ToDictionary(g => g.grupo,
                                         g => string.Empty);

            _gruposEjer = _sxpUsuarioDA.ObtenerEjerciciosGrupos(dicGrupos);

            bool result = true;

            // Recorre cada grupo de empresa con su base de datos de gestión.
            foreach (string lcGrupo in _gruposEjer.Keys.ToList())
            {
                // result is reset for each group, so a failure in one group does not keep another
                // group's role names from being saved locally.
                result = true;

                // Filtrar los registros para el grupo actual
                DataTable ldtRegistrosGrupo = ldtRegistros.AsEnumerable()
                    .Where(x => x.Field<string>("GRUPO_EMPRESA") == lcGrupo)
                    .Select(x => x)
                    .CopyToDataTable();

                // Asignar los parámetros con los datos del grupo actual
                parameters.GrupoEmpresa = lcGrupo;
                // The common database name is COMU followed by the group code, e.g. group 02 gives
                // COMU02. Groups whose management database name is blank are skipped entirely and
                // do not affect the return value.
                parameters.BdComunes = "COMU" + lcGrupo;
                parameters.BdGestion = _gruposEjer[lcGrupo];

                if (!String.IsNullOrWhiteSpace(parameters.BdGestion))
                {
                    // Recorre los registros para este grupo
                    List<int> listServicios = new List<int>();
                    foreach (DataRow row in ldtRegistrosGrupo.Rows)
                    {
                        parameters.Empresa = Convert.ToString(row["EMPRESA"]);
                        parameters.Servicio = Convert.ToInt32(row["SERVICIO"]);

                        try
                        {
                            // Each row triggers one cloud update for its company and service. A
                            // successful service is collected once. A failure, either false or an
                            // exception that ActualizarRolesUsuarioEmpresaSXP raises after
                            // logging, marks the group as failed, but the remaining rows are still
                            // attempted.
                            if (await ActualizarRolesUsuarioEmpresaSXP(parameters))
                            {
                                if (listServicios.Count == 0 || !listServicios.Contains(parameters.Servicio))
                                {
                                    listServicios.Add(parameters.Servicio);
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        catch (Exception e)
                        {
                            DB.Registrar_Error(e);
                            result = false;
                        }
                    }

                    // Local role names are updated per collected service only when every row of
                    // the group succeeded. After a partial failure no local name in the group
                    // changes, even though some cloud updates went through.
                    if (result)
                    {
                        foreach(var itemServicio in listServicios)
                        {
                            // Para el grupo actual se actualiza el servicio y gestion.
                            _sxpUsuarioDA.ActualizarRoleNameUsuario(parameters, itemServicio);
                        }                        
                    }

                    // Failure carries across groups: once llResultActua is false it stays false
                    // for the rest of the loop.
                    llResultActua &= result;
                }
            }

            return llResultActua;
        }

        [ExcludeFromCodeCoverage]
        private async Task<bool> ActualizarRolesUsuarioEmpresaSXP(UpdateSXPAccountParams parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // Completo access is reported as activating the user-management permission and any
            // other access type as deactivating it. The word only shapes the log and error texts.
            string lcTextoActivar = parameters.TipoAcceso == _TiposAccesosPantalla.Completo ? "activar" : "desactivar";
            string codigoUsuario = parameters.CodigoUsuario;

            try
            {
                await UpdateSXSAccountUserRolesAsync(parameters);

                string descripcion = $"Se ha podido {lcTextoActivar} el permiso de administración de usuarios para el usuario {codigoUsuario} - {parameters.cuentaSage} en los Servicios Cloud";

                // Both success and failure are logged with service 0 and the group's management
                // database, through RegistrarCambioRolLog.
                RegistrarCambioRolLog(parameters, (int)SyncTipoVerificacion.Synch_CambiarUsuarioGestorSXP_Result, (int)SyncResultadoInformeVerificacion.OK, descripcion, 0, string.Empty);
                return true;
            }
            catch (Exception ex)
            {
                string contactoAdmin = GetContactoAdmin();
                string descripcion = $"No se ha podido {lcTextoActivar} la opción especial de usuario 'Permitir la gestión completa de usuarios'. Comprueba tu conexión a internet e inténtalo de nuevo más tarde. Si el problema persiste contacta con el Servicio técnico.";
                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                }

                RegistrarCambioRolLog(parameters, (int)SyncTipoVerificacion.Synch_CambiarUsuarioGestorSXP_Result, (int)SyncResultadoInformeVerificacion.Error, descripcion, 0, descripcion_tecnica);

                // After logging, the error is rethrown as SXPBusinessException for the row's
                // company; ActualizarRolesUsuarioSXP catches it for each row.
                throw new SXPBusinessException(descripcion, descripcion_tecnica, parameters.Empresa, string.Empty, ex);
            }
        }

        /// <summary>
        /// Unlike the other log calls in this class, this one passes parameters.BdGestion as the
        /// final argument, taken from whatever the parameters hold at call time.
        /// </summary>
        private void RegistrarCambioRolLog(UpdateSXPAccountParams parameters, int tnTipoSinc,
                                int tnResultado, string tcDescripcion, int tnServicio, string tcSyncInfo)
        {
                SageNetworkLogDA._LogWithServicioAndSyncInfo(parameters.Empresa, 
                                                             tnTipoSinc,
                                                             string.Empty, 
                                                             string.Empty,
                                                             tnResultado,
                                                             tcDescripcion,
                                                             string.Empty,
                                                             tcSyncInfo,
                                                             tnServicio,
                                                             parameters.BdGestion);
        }

        /// <summary>
        /// Método auxiliar que llama a UpdateSXSAccountUser para actualizar el BridgeBusinessUser
        /// </summary>
        /// <param name="parameters">Parámetros con el usuario, los roles a añadir y quitar, y la empresa</param>
        [ExcludeFromCodeCoverage]
        async Task UpdateSXSAccountUserRolesAsync(UpdateSXPAccountParams parameters)
        {
            // Sends exactly one added role and one removed role for the user to the company's
            // business. Both role names are mandatory. The cloud calls use parameters.adminEmail
            // as the credential email, not the administrator email that other methods look up.
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            if (string.IsNullOrWhiteSpace(parameters.CodigoUsuario))
            {
                throw new ArgumentNullException(nameof(parameters.CodigoUsuario));
            }

            if (string.IsNullOrWhiteSpace(parameters.RoleNameAdded))
            {
                throw new ArgumentNullException(nameof(parameters.RoleNameAdded));
            }

            if (string.IsNullOrWhiteSpace(parameters.RoleNameRemoved))
            {
                throw new ArgumentNullException(nameof(parameters.RoleNameRemoved));
            }

            string sxpUserId = _sxpUsuarioDA.ObtenerSXPUserId(parameters.CodigoUsuario);
            if (string.IsNullOrWhiteSpace(sxpUserId))
            {
                throw new InvalidOperationException($"No se encontró SXPUSERID para el usuario {parameters.CodigoUsuario}");
            }

            Guid sxpUserIdGuid = new Guid(sxpUserId);

            SXPOnboardingBU sxpOnboardingBu = new SXPOnboardingBU();

            List<SXSBusinessUserRole> rolesAdded = new List<SXSBusinessUserRole>();
            List<SXSBusinessUserRole> rolesRemoved = new List<SXSBusinessUserRole>();


            string cidCredentialsPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");

            string sageIdEmail = parameters.adminEmail;

            var currentEnv = SageNetworkEnvironment.Instance.ComponentCurrentEnv;

            SageSXSLogic sxsLogic = new SageSXSLogic(currentEnv,
                                                     sageIdEmail,
                                                     new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(),
                                                     cidCredentialsPath,
                                                     string.Empty,
                                                     false,
                                                     true);
            FUNCTIONS.ActivarLogSXP();
            // Obtener información del producto usando el método que lee la configuración de RESPONBOAR
            string grupoEmpresa = parameters.GrupoEmpresa;
            string empresa = parameters.Empresa;
            int servicio = parameters.Servicio;

            // Product data comes from the group-specific RESPONBOAR for ServicioSXP, while the
            // business ID below uses the row's own service.
            SXPProductInstanceDTO productInstance = ObtenerDatosProductoSXPPorServicio(empresa, TipoServicioSage.ServicioSXP, grupoEmpresa);
            
            if (productInstance == null)
            {
                // Each failed lookup or parse below throws ArgumentNullException naming the
                // missing piece, whether the cause is null product data, a blank business ID or a
                // value that is not a GUID.
                throw new ArgumentNullException(nameof(productInstance));               
            }

            string businessId = GetBusinessIdFromEmpresa(empresa, (TipoServicioSage)servicio, grupoEmpresa);
            if (string.IsNullOrWhiteSpace(businessId))
            {
                throw new ArgumentNullException(nameof(businessId));
            }

            // Validar Guids
            if (!Guid.TryParse(productInstance.ProductInstanceId, out Guid productInstanceId))
            {
                throw new ArgumentNullException(nameof(productInstance.ProductInstanceId));
            }

            if (!Guid.TryParse(productInstance.TenantId, out Guid tenantId))
            {
                throw new ArgumentNullException(nameof(productInstance.TenantId));
            }

            if (!Guid.TryParse(businessId, out Guid businessId2))
            {
                throw new ArgumentNullException(nameof(businessId));
            }

            // Both roles share the product instance, tenant and product code; only the role names
            // differ.
            SXSBusinessUserRole roleAdded = new SXSBusinessUserRole
            {
                ProductInstanceId = productInstanceId,
                RoleName = parameters.RoleNameAdded,
                TenantId = tenantId,
                ProductCode = productInstance.ProductCode
            };
            rolesAdded.Add(roleAdded);

            SXSBusinessUserRole roleRemoved = new SXSBusinessUserRole
            {
                ProductInstanceId = productInstanceId,
                RoleName = parameters.RoleNameRemoved,
                TenantId = tenantId,
                ProductCode = productInstance.ProductCode
            };
            rolesRemoved.Add(roleRemoved);

            if (rolesAdded.Count == 0 && rolesRemoved.Count == 0)
            {
                throw new ArgumentNullException(nameof(rolesAdded));
            }

            Dictionary<string, string> dicInfo = sxpOnboardingBu.InfoSageId(empresa);

            ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO
            {
                UserSageIdEmail = sageIdEmail,
                UserSageIdAppClientID = dicInfo["UserSageIdAppClientID"],
                UserSageIdLocale = dicInfo["UserSageIdLocale"]
            };

           SXSBusinessUserRoles roles = new SXSBusinessUserRoles
            {
                RolesAdded = rolesAdded,
                RolesRemoved = rolesRemoved
            };

           await sxsLogic.UpdateSXSBusinessUser(businessId2, sxpUserIdGuid, clientSageIdInfoDTO, roles);
        }

        public DataTable ObtenerRegistrosUsuarioSXPTodosGrupos(string tcUsuario)
        {
            return _sxpUsuarioDA.ObtenerRegistrosUsuarioSXPTodosGrupos(tcUsuario);
        }

        public bool ExistenRegistrosUsuarioSXPTodosGrupos(string tcUsuario)
        {
            // The table is disposed after its rows are counted, so this method only answers yes or
            // no; ObtenerRegistrosUsuarioSXPTodosGrupos returns the rows themselves.
            DataTable dtRegistros = ObtenerRegistrosUsuarioSXPTodosGrupos(tcUsuario);
            bool result = dtRegistros != null && dtRegistros.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(dtRegistros);
            return result;
        }

        public bool UsuarioTieneAccesoSageConnect(string codigoUsuario, string empresa, IAccesoMultigrupo multigrupo)
        {
            return _sxpUsuarioDA.UsuarioTieneAccesoSageConnect(codigoUsuario, empresa, multigrupo);
        }

        public bool CrearRegistroUsuarioSXP(string empresa, string usuario, TipoServicioSage tipoServicio, string roleName, Guid invitationId)
        {
            // IDUSUARIO is looked up from the code and passed on as it is, even when blank.
            // Guid.Empty becomes an empty invitation string.
            string idUsuario = _sxpUsuarioDA.ObtenerIdUsuario(usuario);
            string sInvitationId = invitationId == Guid.Empty ? "" : invitationId.ToString();
            return _sxpUsuarioDA.CrearRegistroUsuarioSXP(empresa, usuario, idUsuario, tipoServicio, roleName, sInvitationId);
        }

        /// <summary>
        /// Carga información de los usuarios para crear las invitaciones a los Servicios Cloud
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>UserManagementInfoDTO</returns>
        public UserManagementInfoDTO CargarUsuarios(string empresa)
        {
            // Builds the candidate list for Sage Connect invitations from the data layer's
            // candidate users. Each included user gets Sage50ES_SageConnectUser plus a second
            // role: Sage50ES_Administrator for SUPERVISOR, Sage50ES_StUserAdmin with the
            // user-management permission, and Sage50ES_Standard otherwise. The locale is es-ES,
            // the user starts unselected, and auto-accept is off.
            UserManagementInfoDTO usuarios = new UserManagementInfoDTO();
            List<UserManagementUserInfoDTO> listUsuarios = new List<UserManagementUserInfoDTO>();

            try
            {
                DataTable dtUsuarios = _sxpUsuarioDA.ObtenerUsuariosCandidatosParaServicio(empresa, TipoServicioSage.SageConnect);

                foreach (DataRow fila in dtUsuarios.Rows)
                {
                    string usuario = fila["usuario"].ToString().Trim();

                    // Rows for the logged-in user (wc_usuario) and rows flagged SxpAdmin are left
                    // out. The row's user name is trimmed before the comparison.
                    if (usuario != Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) &&
                        !Convert.ToBoolean(fila["SxpAdmin"]))
                    {
                        string rolSelect = Convert.ToBoolean(fila["SxpAdmin"]) ? "Sage50ES_Administrator" : (usuario == "SUPERVISOR" ? "Sage50ES_Administrator" :
                                                    _sxpUsuarioDA.TienePermisoGestionUsuarios(usuario) ? "Sage50ES_StUserAdmin" : "Sage50ES_Standard");

                        List<string> roles = new List<string> { "Sage50ES_SageConnectUser", rolSelect };

                        UserManagementUserInfoDTO dto = new UserManagementUserInfoDTO();
                        dto.ProductUserSelected = false;
                        dto.ProductUserName = fila["usuario"].ToString().Trim();
                        dto.ProductUserEmail = fila["Email"].ToString().Trim();
                        dto.ProductUserLocale = "es-ES";
                        dto.ProductUserAutoAccept = false;
                        dto.ProductUserRoleNames = roles;

                        listUsuarios.Add(dto);
                    }
                }

                usuarios.userManagementUserInfo = listUsuarios;
            }
            catch (Exception ex)
            {
                // On error a message box is shown and the DTO is returned without the list being
                // assigned, so userManagementUserInfo keeps the default that UserManagementInfoDTO
                // gives it.
                FUNCTIONS._MessageBox($"Error al cargar usuarios: {ex.Message}",
                                      "Accesos de usuarios a Servicios cloud",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      null);
            }

            return usuarios;
        }

        /// <summary>
        /// Realiza la verificación necesaria para poder cambiar el propietario de datos de Servicios Cloud
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>ResultadoOperacion, true si el usuario confirma que continua con el proceso</returns>
        [ExcludeFromCodeCoverage]
        public ResultadoOperacion CambiarGestorServiciosCloud(string empresa)
        {
            // Entry point for changing the data manager. Any exception ends as a failed
            // ResultadoOperacion after being logged.
            try
            {
                return AccesoUsuarioGestorDatosServiciosCloud(empresa);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return new ResultadoOperacion(false);
            }
        }

        /// <summary>
        /// Comprueba si se ha configurado algún acceso al Bridge con un Usuario se ha asignado como Gestor de Datos Servicios Cloud
        /// Si el propietario es el que tiene el acceso directo al formulario de invitar a usuario
        /// Si es otro y no tiene acceso al Bridge muestro formulario de invitar a un usuario
        /// Si es otro y tiene algún acceso al Bridge configurado, permito invitar a usuario o seleccionar de la lista.
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>ResultadoOperacion, true si el usuario confirma que continua con el proceso</returns>
        [ExcludeFromCodeCoverage]
        ResultadoOperacion AccesoUsuarioGestorDatosServiciosCloud(string empresa)
        {
            // Chooses between the selection form and the invitation form. When the SXP
            // administrator is the data owner, the selection form opens if
            // ExistenUsuariosSinAccesoSXPEnEmpresa is false, or if
            // ExistenUsuariosConAccesoSXPEnEmpresa is true for company and owner; otherwise the
            // invitation form opens. When it is not the owner, the selection form opens only if
            // ExistenUsuariosConAccesoSXPEnEmpresa is true. Codes are compared trimmed and
            // ignoring case.
            try
            {
                string codigoEmpresa = string.IsNullOrWhiteSpace(empresa)
                    ? Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))
                    : empresa;

                // Obtener información de administradores y propietario
                string codigoAdminSXP = ObtenerCodigoAdministradorSXP();
                // Only the owner's codigo is used here. A blank owner means the
                // administrator-is-owner branch is never taken.
                string codigoUsuarioPropietario = _sxpUsuarioDA.ObtenerUsuarioPropietarioDatosEmpresa(codigoEmpresa).codigo;

                // Comprobar si el administrador SXP es el propietario de datos
                if (!string.IsNullOrWhiteSpace(codigoAdminSXP) &&
                    !string.IsNullOrWhiteSpace(codigoUsuarioPropietario) &&
                    string.Equals(codigoAdminSXP.Trim(), codigoUsuarioPropietario.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    // Comprobar si existen usuarios sin acceso SXP configurado
                    bool existeUsuariosSinAccesoSXP = _sxpUsuarioDA.ExistenUsuariosSinAccesoSXPEnEmpresa(codigoEmpresa);

                    // Comprobar si existe algún acceso SXP con datos de propietario configurados
                    bool existeAccesoSXPConPropietario = false;

                    if (existeUsuariosSinAccesoSXP)
                    {
                        existeAccesoSXPConPropietario = _sxpUsuarioDA.ExistenUsuariosConAccesoSXPEnEmpresa(codigoEmpresa, codigoUsuarioPropietario);
                    }

                    // Mostrar formulario de selección si existe algún acceso configurado, sino mostrar formulario de invitación
                    if (existeAccesoSXPConPropietario || !existeUsuariosSinAccesoSXP)
                    {
                        return MostrarFormularioSeleccionGestorDatos(codigoEmpresa);
                    }
                    else
                    {
                        return MostrarFormularioAccesoUsuarioGestor(codigoEmpresa);
                    }
                }                

                // El usuario no es el propietario de datos en los Servicios cloud
                // Comprobar si existe él o algún otro usuario con acceso SXP configurado.
                if (_sxpUsuarioDA.ExistenUsuariosConAccesoSXPEnEmpresa(codigoEmpresa, codigoUsuarioPropietario))
                {
                    return MostrarFormularioSeleccionGestorDatos(codigoEmpresa);
                }
                else
                {
                    // No existe ningún acceso, mostrar invitar a usuario
                    return MostrarFormularioAccesoUsuarioGestor(codigoEmpresa);
                }

            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return new ResultadoOperacion(false);
            }
        }

        /// <summary>
        /// Obtiene el código del administrador SXP (usuario con ADMINISTRADOR_SXP = '1')
        /// </summary>
        /// <returns>Código del usuario administrador o null/empty si no hay ninguno</returns>
        [ExcludeFromCodeCoverage]
        private string ObtenerCodigoAdministradorSXP()
        {
            // Takes the trimmed CODIGO of the first row and ignores any further administrator
            // rows. An empty or null table gives null.
            DataTable dtUsuariosSXP = _sxpUsuarioDA.ObtenerUsuariosAdministradoresSXP();
            if (dtUsuariosSXP != null && dtUsuariosSXP.Rows.Count > 0)
            {
                return Convert.ToString(dtUsuariosSXP.Rows[0]["CODIGO"]).Trim();
            }
            return null;
        }

        /// <summary>
        /// Muestra el formulario para invitar a un usuario como gestor de datos
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>ResultadoOperacion con el resultado</returns>
        [ExcludeFromCodeCoverage]
        ResultadoOperacion MostrarFormularioAccesoUsuarioGestor(string empresa)
        {
            try
            {
                // The dialog is modal and disposed by using, and only DialogResult.OK counts as
                // success. A failure to open it is logged and returned as a failed
                // ResultadoOperacion with the message and error severity, not thrown.
                using (frmSelectUserGestorDatos formulario = new frmSelectUserGestorDatos(empresa))
                {
                    var result = formulario.ShowDialog();

                    return new ResultadoOperacion(result == System.Windows.Forms.DialogResult.OK);
                }
            }
            catch (Exception ex)
            {
                string codigoEmpresa = string.IsNullOrWhiteSpace(empresa)
                    ? Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))
                    : empresa;

                string incidente = $"Se ha producido una incidencia al dar acceso al usuario a Servicios cloud para poderlo configurar como gestor de datos, vuelve a intentarlo más tarde.";
                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                }

                SageNetworkLogDA._LogWithServicioAndSyncInfo(codigoEmpresa,
                                                             (int)SyncTipoVerificacion.Synch_AccesoUsuarioGestorDatos,
                                                             string.Empty,
                                                             string.Empty,
                                                             (int)SyncResultadoInformeVerificacion.Error,
                                                             incidente,
                                                             string.Empty,
                                                             descripcion_tecnica,
                                                             (int)TipoServicioSage.ServicioSXP);

                DB.Registrar_Error(ex);
                return new ResultadoOperacion(false, incidente, NivelSeveridad.Error);
            }
        }

        /// <summary>
        /// Muestra el formulario para seleccionar un usuario gestor de datos
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>ResultadoOperacion con el resultado</returns>
        [ExcludeFromCodeCoverage]
        ResultadoOperacion MostrarFormularioSeleccionGestorDatos(string empresa)
        {
            try
            {
                // Same pattern for the selection form, with its own error message.
                using (frmSelectGestorDatos formulario = new frmSelectGestorDatos(empresa))
                {
                    var result = formulario.ShowDialog();
                    return new ResultadoOperacion(result == System.Windows.Forms.DialogResult.OK);
                }
            }
            catch (Exception ex)
            {
                string codigoEmpresa = string.IsNullOrWhiteSpace(empresa)
                    ? Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))
                    : empresa;

                string incidente = $"Se ha producido una incidencia al cambiar el gestor de datos de Servicios cloud, vuelve a intentarlo más tarde.";
                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                }

                SageNetworkLogDA._LogWithServicioAndSyncInfo(codigoEmpresa,
                                                             (int)SyncTipoVerificacion.Synch_AccesoUsuarioGestorDatos,
                                                             string.Empty,
                                                             string.Empty,
                                                             (int)SyncResultadoInformeVerificacion.Error,
                                                             incidente,
                                                             string.Empty,
                                                             descripcion_tecnica,
                                                             (int)TipoServicioSage.ServicioSXP);

                DB.Registrar_Error(ex);
                return new ResultadoOperacion(false, incidente, NivelSeveridad.Error);
            }
        }

        /// <summary>
        /// Invita a un usuario como gestor de datos y lo inserta en SXP_USERS con los datos proporcionados
        /// </summary>
        /// <param name="codigoUsuario">Código del usuario</param>
        /// <param name="emailUsuario">Email del usuario</param>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>true si se invitó y insertó correctamente</returns>
        [ExcludeFromCodeCoverage]
        public async Task<bool> CrearInvitacionUsuarioGestor(string codigoUsuario, string emailUsuario, string empresa)
        {
            try
            {
                // Invites a user who is to become data manager, logging start and success under
                // Synch_CrearInvitacionPropietarioDatos. The returned invitation ID is not used.
                // Errors are logged and rethrown with throw, which keeps the original exception
                // and its stack trace.
                string idUsuario = _sxpUsuarioDA.ObtenerIdUsuario(codigoUsuario);
                if (string.IsNullOrWhiteSpace(idUsuario))
                {
                    throw new InvalidOperationException($"No se encontró IDUSUARIO para el usuario {codigoUsuario}");
                }

                // The group is the current group, not one derived from the company argument.
                string grupoEmpresa = FUNCTIONS._Grupo_Actual();
                SageNetworkLogDA._LogWithServicio(empresa,
                                                  (int)SyncTipoVerificacion.Synch_CrearInvitacionPropietarioDatos,
                                                  string.Empty,
                                                  string.Empty,
                                                  (int)SyncResultadoInformeVerificacion.InformeInformativo,
                                                  $"Iniciando creación de invitación para usuario gestor de datos {codigoUsuario} - {emailUsuario}",
                                                  string.Empty,
                                                  (int)TipoServicioSage.ServicioSXP);

                await CrearInvitacionGestorDatosSXP(codigoUsuario, emailUsuario, empresa, grupoEmpresa);

                SageNetworkLogDA._LogWithServicio(empresa,
                                                  (int)SyncTipoVerificacion.Synch_CrearInvitacionPropietarioDatos,
                                                  string.Empty,
                                                  string.Empty,
                                                  (int)SyncResultadoInformeVerificacion.OK,
                                                  $"Se ha dado acceso a Servicios Cloud al usuario {codigoUsuario} - {emailUsuario} para poderlo configurar como propietario de datos",
                                                  string.Empty,
                                                  (int)TipoServicioSage.ServicioSXP);

                return true;
            }
            catch (Exception ex)
            {
                string incidente = $"Se ha producido una incidencia al dar acceso al usuario a Servicios cloud para poderlo configurar como propietario de datos, vuelve a intentarlo más tarde.";
                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                }

                SageNetworkLogDA._LogWithServicioAndSyncInfo(empresa,
                                                             (int)SyncTipoVerificacion.Synch_CrearInvitacionPropietarioDatos,
                                                             string.Empty,
                                                             string.Empty,
                                                             (int)SyncResultadoInformeVerificacion.Error,
                                                             incidente,
                                                             string.Empty,
                                                             descripcion_tecnica,
                                                             (int)TipoServicioSage.ServicioSXP);

                throw;
            }
        }

        /// <summary>
        /// Cambia el propietario de datos de Servicios Cloud de Sage
        /// </summary>
        /// <param name="usuarioNuevoPropietario">Código del usuario que será el nuevo propietario de datos</param>
        /// <param name="emailUsuario">Email de la cuenta Sage del usuario</param>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>true si se cambió correctamente</returns>
        [ExcludeFromCodeCoverage]
        public async Task<bool> CambiarPropietarioDatosServiciosCloud(string usuarioNuevoPropietario, string emailUsuario, string empresa)
        {
            // Transfers data ownership of the company's SXP account to another local user, in this
            // order: capture the current owner, change the owner in the cloud, create a Data owner
            // row for the new user, unlink the previous owner, remove the new owner's obsolete
            // roles, grant the special permission. Unlinking and the role cleanup catch their own
            // errors, so once the cloud change succeeds they cannot make the method fail.
            try
            {
                string grupoEmpresa = brinoria.functions.FUNCTIONS._Grupo_Actual();

                // Obtener propietario actual en ONPREMISE antes de cambiarlo para poder desvincularlo del lado del cloud
                var propietarioActual = _sxpUsuarioDA.ObtenerUsuarioPropietarioDatosEmpresa(empresa);

                SageNetworkLogDA._LogWithServicio(empresa,
                                                  (int)SyncTipoVerificacion.Synch_CambiarPropietarioDatosSXP,
                                                  string.Empty,
                                                  string.Empty,
                                                  (int)SyncResultadoInformeVerificacion.InformeInformativo,
                                                  $"Iniciando cambio de gestor de datos a {usuarioNuevoPropietario} - {emailUsuario}",
                                                  string.Empty,
                                                  (int)TipoServicioSage.ServicioSXP);

                // The account ID for the company and current group serves as the business ID for
                // the ownership change, whereas the unlink step uses ObtenerBusinessIdPorGrupo.
                string businessIdStr = _sxpUsuarioDA.ObtenerAccountIdEmpresaSXP(empresa, grupoEmpresa);
                if (string.IsNullOrWhiteSpace(businessIdStr))
                {
                    string nombreServicio = TipoServicioSageExtensions.ObtenerNombreServicio(TipoServicioSage.ServicioSXP);
                    throw new InvalidOperationException($"No se encontró BusinessID para la empresa {empresa} con servicio {nombreServicio} ({(int)TipoServicioSage.ServicioSXP})");
                }

                Guid businessId = new Guid(businessIdStr);

                // The new owner must already have an SXP user ID stored locally, as written by the
                // user synchronisation. Otherwise the method throws before calling the cloud.
                string sxpUserId = _sxpUsuarioDA.ObtenerSXPUserId(usuarioNuevoPropietario);
                if (string.IsNullOrWhiteSpace(sxpUserId))
                {
                    throw new InvalidOperationException($"No se encontró SXPUSERID para el usuario {usuarioNuevoPropietario}");
                }

                Guid sxpUserIdGuid = new Guid(sxpUserId);

                string sageIdEmailAdmin = _sxpUsuarioDA.ObtenerEmailAdministradorSXP(empresa);
                if (string.IsNullOrWhiteSpace(sageIdEmailAdmin))
                {
                    throw new InvalidOperationException("No se encontró el email del administrador SXP");
                }

                string jwtToken = _usuarioDA.ObtenerIdCloudId(sageIdEmailAdmin);
                if (string.IsNullOrWhiteSpace(jwtToken))
                {
                    throw new InvalidOperationException("Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Sage que se muestra en la pantalla siguiente.");
                }

                SXPOnboardingBU sxpOnboardingBu = new SXPOnboardingBU();
                Dictionary<string, string> infoSageId = sxpOnboardingBu.InfoSageId(empresa);
                ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO
                {
                    UserSageIdEmail = sageIdEmailAdmin,
                    UserSageIdAppClientID = infoSageId["UserSageIdAppClientID"],
                    UserSageIdLocale = infoSageId["UserSageIdLocale"]
                };

                var currentEnv = SageNetworkEnvironment.Instance.ComponentCurrentEnv;

                string cidCredentialsPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");

                SageSXSLogic sxsLogic = new SageSXSLogic(currentEnv,
                                                         sageIdEmailAdmin,
                                                         new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(),
                                                         cidCredentialsPath,
                                                         string.Empty,
                                                         false,
                                                         true);

                // Apart from the start log entry, this is the first change in the flow; the local
                // updates below follow only when it completes without throwing.
                await sxsLogic.ChangeSXSDataOwnerOfAccount(businessId, sxpUserIdGuid, clientSageIdInfoDTO);

                // Crear registro para el nuevo gestor de datos seleccionado
                CrearRegistroNuevoGestorDatos(usuarioNuevoPropietario, empresa);

                // Desvincular al anterior propietario de datos de la empresa en SXP y eliminar su registro SN_USERCFG
                await DesvincularAdminSXPAsync(usuarioNuevoPropietario, empresa, emailUsuario, infoSageId, sxsLogic, grupoEmpresa, propietarioActual.codigo);

                // Si el nuevo gestor tiene roles obsoletos en el SXP, eliminarlos
                await EliminarRolesObsoletosNuevoGestorAsync(empresa, infoSageId, sxsLogic, grupoEmpresa);

                // Permission 0049 with value 1 is granted only in the current group, and its
                // boolean result does not affect the return value. SUPERVISOR is skipped, as in
                // CambiarAdministradorServiciosCloud.
                if (!usuarioNuevoPropietario.Equals("SUPERVISOR", StringComparison.OrdinalIgnoreCase))
                {
                    _sxpUsuarioDA.CrearPermisoEspecialUsuarios(
                        usuarioNuevoPropietario,
                        "0049",
                        1,
                        new List<string> { brinoria.functions.FUNCTIONS._Grupo_Actual() });
                }

                SageNetworkLogDA._LogWithServicio(empresa,
                                                  (int)SyncTipoVerificacion.Synch_CambiarPropietarioDatosSXP,
                                                  string.Empty,
                                                  string.Empty,
                                                  (int)SyncResultadoInformeVerificacion.OK,
                                                  $"Se ha configurado como gestor de datos de servicios cloud al usuario {usuarioNuevoPropietario} - {emailUsuario}",
                                                  string.Empty,
                                                  (int)TipoServicioSage.ServicioSXP);

                return true;
            }
            catch (Exception ex)
            {
                string incidente = $"Se ha producido una incidencia configurando el usuario gestor de datos de servicios cloud, vuelve a intentarlo más tarde.";
                string descripcion_tecnica = $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}\nStackTrace: {ex.StackTrace}";

                if (ex.InnerException != null)
                {
                    descripcion_tecnica += $"\nInnerException: {ex.InnerException.GetType().Name}\nInnerMessage: {ex.InnerException.Message}";
                }

                SageNetworkLogDA._LogWithServicioAndSyncInfo(empresa,
                                                             (int)SyncTipoVerificacion.Synch_CambiarPropietarioDatosSXP,
                                                             string.Empty,
                                                             string.Empty,
                                                             (int)SyncResultadoInformeVerificacion.Error,
                                                             incidente,
                                                             string.Empty,
                                                             descripcion_tecnica,
                                                             (int)TipoServicioSage.ServicioSXP);

                // throw; rethrows the original exception after logging, keeping its type for the
                // caller.
                throw;
            }
        }

        /// <summary>
        /// Crea el registro para el nuevo gestor de datos en SN_USERCFG
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void CrearRegistroNuevoGestorDatos(string codigoUsuario, string empresa)
        {
            // Stores a ServicioSXP row with the role "Data owner" and no invitation. A missing
            // IDUSUARIO is written as an empty string, and the insert's result does not affect the
            // caller.
            string idUsuario = _sxpUsuarioDA.ObtenerIdUsuario(codigoUsuario);
            _sxpUsuarioDA.CrearRegistroUsuarioSXP(
                empresa,
                codigoUsuario,
                idUsuario ?? string.Empty,
                TipoServicioSage.ServicioSXP,
                "Data owner",
                string.Empty);
        }

        /// <summary>
        /// Desvincula al anterior administrador SXP de la empresa en Sage Services Cloud si todavía está en ONPREMISE, y elimina su registro en SN_USERCFG.
        /// No falla si el algún paso ha fallado.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async Task DesvincularAdminSXPAsync(string usuarioNuevoPropietario, string empresa, string emailFallback, Dictionary<string, string> infoSageId, SageSXSLogic sxsLogic, string grupoActual, string usuarioActualPropietario)
        {
            // Unlinks the previous owner from the business. A missing SXP user ID or business ID
            // ends the step quietly. The client info uses the new owner's email from
            // ObtenerUsuarioPropietarioDatosEmpresa, or emailFallback when that is blank. The
            // local row is deleted only when the cloud reports success, and any exception is
            // logged to the error and sync logs without being rethrown.
            try
            {
                string sxpUserId = _sxpUsuarioDA.ObtenerSXPUserId(usuarioActualPropietario);
                if (string.IsNullOrWhiteSpace(sxpUserId))
                {
                    return;
                }

                Guid userId = new Guid(sxpUserId);

                var datosUsuario = _sxpUsuarioDA.ObtenerUsuarioPropietarioDatosEmpresa(empresa, usuarioNuevoPropietario);
                string emailNuevoAdmin = string.IsNullOrWhiteSpace(datosUsuario.email) ? emailFallback : datosUsuario.email;

                ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO
                {
                    UserSageIdEmail = emailNuevoAdmin,
                    UserSageIdAppClientID = infoSageId["UserSageIdAppClientID"],
                    UserSageIdLocale = infoSageId["UserSageIdLocale"]
                };

                string businessId = _sxpUsuarioDA.ObtenerBusinessIdPorGrupo(empresa, (int)TipoServicioSage.ServicioSXP, grupoActual);
                if (string.IsNullOrWhiteSpace(businessId))
                {
                    return;
                }

                Guid businessIdGuid = new Guid(businessId);

                if (await sxsLogic.UnlinkSXSUserFromBusiness(businessIdGuid, userId, clientSageIdInfoDTO))
                {
                    _sxpUsuarioDA.EliminarRegistroUsuarioServicio(usuarioActualPropietario, empresa, TipoServicioSage.ServicioSXP, grupoActual);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);

                SageNetworkLogDA._LogWithServicioAndSyncInfo(
                    empresa,
                    (int)SyncTipoVerificacion.Synch_CambiarPropietarioDatosSXP,
                    string.Empty,
                    string.Empty,
                    (int)SyncResultadoInformeVerificacion.Error,
                    $"No se pudo desvincular al administrador {usuarioActualPropietario} de la empresa {empresa} en SXP.",
                    string.Empty,
                    $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}",
                    (int)TipoServicioSage.ServicioSXP);
            }
        }

        /// <summary>
        /// Elimina los roles obsoletos del nuevo gestor de datos si los tiene (StandardUser y UserAdmin que dejan de ser válidos para el rol Admin)
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async Task EliminarRolesObsoletosNuevoGestorAsync(string empresa, Dictionary<string, string> infoSageId, SageSXSLogic sxsLogic, string grupoActual)
        {
            try
            {
                // The new manager is read back as the company's data owner rather than passed in,
                // so this step relies on the ownership data already reflecting the new owner. For
                // each of Sage50ES_StUserAdmin and Sage50ES_Standard found among the manager's
                // local roles by case-sensitive Contains, one removal is sent. Errors are only
                // logged.
                var datosPropietario = _sxpUsuarioDA.ObtenerUsuarioPropietarioDatosEmpresa(empresa);
                if (string.IsNullOrWhiteSpace(datosPropietario.codigo))
                {
                    return;
                }

                string codigoNuevoGestor = datosPropietario.codigo;
                string emailNuevoGestor = datosPropietario.email;

                List<string> rolesObsoletos = new List<string>
                {
                    "Sage50ES_StUserAdmin",
                    "Sage50ES_Standard"
                };

                List<string> rolesGestor = _sxpUsuarioDA.ObtenerRolesUsuarioSXPPorEmpresa(empresa, codigoNuevoGestor);

                foreach (string rolObsoleto in rolesObsoletos)
                {
                    if (rolesGestor != null && rolesGestor.Contains(rolObsoleto))
                    {
                        await EliminarRolSXPNuevoGestorAsync(empresa, codigoNuevoGestor, emailNuevoGestor, rolObsoleto, infoSageId, sxsLogic, grupoActual);
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Elimina un rol específico del nuevo gestor en SXP
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async Task EliminarRolSXPNuevoGestorAsync(string empresa, string codigoNuevoGestor, string emailNuevoGestor, string rolEncontrado, Dictionary<string, string> infoSageId, SageSXSLogic sxsLogic, string grupoActual)
        {
            // Removes one role from the new manager in the cloud. The local role row is deleted
            // only when the update call returns true. Missing product data, IDs or business ID end
            // the step quietly, and exceptions go to the error log and the sync log.
            try
            {
                SXPProductInstanceDTO productInstance = ObtenerDatosProductoSXPPorServicio(empresa, TipoServicioSage.ServicioSXP, grupoActual);
                if (productInstance == null)
                {
                    return;
                }

                if (!Guid.TryParse(productInstance.ProductInstanceId, out var productInstanceId) ||
                    !Guid.TryParse(productInstance.TenantId, out var tenantId))
                {
                    return;
                }

                string sxpUserIdNuevoUsuario = _sxpUsuarioDA.ObtenerSXPUserId(codigoNuevoGestor);
                if (string.IsNullOrWhiteSpace(sxpUserIdNuevoUsuario))
                {
                    return;
                }

                Guid sxpUserIdGuid = new Guid(sxpUserIdNuevoUsuario);

                ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO
                {
                    UserSageIdEmail = emailNuevoGestor,
                    UserSageIdAppClientID = infoSageId["UserSageIdAppClientID"],
                    UserSageIdLocale = infoSageId["UserSageIdLocale"]
                };

                SXSBusinessUserRoles rolesToRemove = new SXSBusinessUserRoles
                {
                    RolesAdded = new List<SXSBusinessUserRole>(),
                    RolesRemoved = new List<SXSBusinessUserRole>
                    {
                        new SXSBusinessUserRole
                        {
                            // ProductCode is fixed to sage50ES here, the same value the product
                            // lookup puts into its DTO.
                            ProductInstanceId = productInstanceId,
                            RoleName = rolEncontrado,
                            TenantId = tenantId,
                            ProductCode = "sage50ES"
                        }
                    }
                };

                string businessIdStr = _sxpUsuarioDA.ObtenerBusinessIdPorGrupo(empresa, (int)TipoServicioSage.ServicioSXP, grupoActual);
                if (string.IsNullOrWhiteSpace(businessIdStr))
                {
                    return;
                }

                Guid businessIdGuid = new Guid(businessIdStr);

                if (await sxsLogic.UpdateSXSBusinessUser(businessIdGuid, sxpUserIdGuid, clientSageIdInfoDTO, rolesToRemove))
                {
                    _sxpUsuarioDA.EliminarRolUsuarioSXP(empresa, codigoNuevoGestor, rolEncontrado);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);

                SageNetworkLogDA._LogWithServicioAndSyncInfo(
                    empresa,
                    (int)SyncTipoVerificacion.Synch_CambiarPropietarioDatosSXP,
                    string.Empty,
                    string.Empty,
                    (int)SyncResultadoInformeVerificacion.Error,
                    $"No se pudo eliminar el rol {rolEncontrado} del usuario {codigoNuevoGestor} en SXP para la empresa {empresa}.",
                    string.Empty,
                    $"Exception: {ex.GetType().Name}\nMessage: {ex.Message}",
                    (int)TipoServicioSage.ServicioSXP);
            }
        }

        /// <summary>
        /// Crea una invitación en Sage Services Cloud para gestor de datos de servicios cloud
        /// </summary>       
        /// <returns>GUID de la invitación si se crea correctamente</returns>
        [ExcludeFromCodeCoverage]
        private async Task<string> CrearInvitacionGestorDatosSXP(string codigoUsuario, string sageIdEmail, string codigoEmpresa, string grupoEmpresa)
        {
            // Invitation variant for a data manager. It sends a single role, the one
            // ObtenerRoleName computes, without sage50ES_SageConnectUser, and the SageSXSLogic
            // uses the administrator's email. No local row is written: IDUSUARIO is only checked
            // to exist. Returns the invitation ID, or an empty string for Guid.Empty.
            SXPOnboardingBU sxpOnboardingBu = new SXPOnboardingBU();
            string businessIdStr = GetBusinessIdFromEmpresa(codigoEmpresa, TipoServicioSage.ServicioSXP, grupoEmpresa);
            if (string.IsNullOrWhiteSpace(businessIdStr))
            {
                string nombreServicio = TipoServicioSageExtensions.ObtenerNombreServicio(TipoServicioSage.ServicioSXP);
                throw new InvalidOperationException($"No se encontró BusinessID para la empresa {codigoEmpresa} con servicio {nombreServicio} ({(int)TipoServicioSage.ServicioSXP})");
            }

            Guid businessId = new Guid(businessIdStr);

            string sageIdEmailAdmin = _sxpUsuarioDA.ObtenerEmailAdministradorSXP(codigoEmpresa);
            if (string.IsNullOrWhiteSpace(sageIdEmailAdmin))
            {
                throw new InvalidOperationException("No se encontró el email del administrador SXP");
            }

            string jwtToken = _usuarioDA.ObtenerIdCloudId(sageIdEmailAdmin);
            if (string.IsNullOrWhiteSpace(jwtToken))
            {
                throw new InvalidOperationException("Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Sage que se muestra en la pantalla siguiente.");
            }

            Dictionary<string, string> dicInfo = sxpOnboardingBu.InfoSageId(codigoEmpresa);
            ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO
            {
                UserSageIdEmail = sageIdEmailAdmin,
                UserSageIdAppClientID = dicInfo["UserSageIdAppClientID"],
                UserSageIdLocale = dicInfo["UserSageIdLocale"]
            };

            var currentEnv = SageNetworkEnvironment.Instance.ComponentCurrentEnv;

            var payload = JwtHelper.DecodeJwt(jwtToken);
            string issuedBy = payload.ContainsKey("sub") ? payload["sub"].ToString() : null;

            SXPProductInstanceDTO productInstance = ObtenerDatosProductoSXP(codigoEmpresa, codigoUsuario, TipoServicioSage.ServicioSXP);
            if (productInstance == null)
            {
                throw new InvalidOperationException($"No se pudo obtener información del producto SXP para la empresa {codigoEmpresa} y usuario {codigoUsuario}");
            }

            string roleName = ObtenerRoleName(codigoUsuario);

            SXSBusinessInvitation businessInvitation = new SXSBusinessInvitation
            {
                IssuedBy = issuedBy,
                Email = sageIdEmail,
                Locale = dicInfo["UserSageIdLocale"],
                AutoAccept = false,
                Roles = new List<SXSBusinessInvitationRole>
                {
                    new SXSBusinessInvitationRole
                    {
                        ProductInstanceId = new Guid(productInstance.ProductInstanceId),
                        RoleName = roleName,
                        TenantId = new Guid(productInstance.TenantId),
                        ProductCode = productInstance.ProductCode
                    }
                }
            };

            string cidCredentialsPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");

            SageSXSLogic sxsLogic = new SageSXSLogic(currentEnv,
                                                     sageIdEmailAdmin,
                                                     new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(),
                                                     cidCredentialsPath,
                                                     string.Empty,
                                                     false,
                                                     true);

            var invitationGuid = await sxsLogic.CreateSXSBusinessInvitation(businessId, clientSageIdInfoDTO, businessInvitation);

            // The IDUSUARIO check comes after the cloud call, so when it fails the invitation
            // already exists in the cloud.
            string idUsuario = _sxpUsuarioDA.ObtenerIdUsuario(codigoUsuario);
            if (string.IsNullOrWhiteSpace(idUsuario))
            {
                throw new InvalidOperationException($"No se pudo obtener el IDUSUARIO para el usuario {codigoUsuario}");
            }

            string sInvitationId = invitationGuid == Guid.Empty ? "" : invitationGuid.ToString();

            return sInvitationId;
        }
    }
}
