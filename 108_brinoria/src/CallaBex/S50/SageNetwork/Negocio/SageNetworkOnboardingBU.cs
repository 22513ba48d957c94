/*
 * Builds the key-value payloads that describe a company, its user, license, account, subscription
 * and installation for connecting it to a remote network service, and records results and log
 * lines in the database. Every lookup goes through the injected ISageNetworkOnboardingDA. Lookups
 * are keyed either by company code or by the current company group held in _grupoEmpresa. Other
 * values come from global session variables, the static LICENCIAS state and the Windows registry.
 * The save methods store the identifiers they are given, and sincronizacionInicial starts a full
 * data push on a background task kept by the main form.
 */
using Microsoft.Win32;
using sage._50.Forms;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.interficies;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.global;
using brinoria.usuario;
using CallaBex.S50.CloudId;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Interficies;
using CallaBex.S50.TalteTix.DataAccess;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Forms;
using static brinoria.enumerations.Enumerations_Misc;
using static brinoria.ewbase.LICENCIAS;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace CallaBex.S50.SageNetwork.Negocio
{
    /// <summary>
    /// Dependencies arrive through the four-argument constructor, so other implementations can be
    /// supplied. InfoLicense and InfoSuscription are virtual, and the helpers they call are
    /// protected, so a subclass can replace those payloads.
    /// </summary>
    internal class SageNetworkOnboardingBU : ISageNetworkOnboardingBU
    {
        //Usuario
        protected IUsuario usuarioSageNetwork;

        //Acceso a datos
        protected ISageNetworkOnboardingDA _onboardingDA;

        /// <summary>
        /// Company group of the session. Its _Codigo keys the installation lookup, while its
        /// _CodPripal keys the group-to-tenant insert and the org and company id lookups.
        /// </summary>
        protected IGrupoEmpresa _grupoEmpresa;

        /// <summary>
        /// Optional. When null, ObtenerSageIdEmail creates and disposes its own SXPSincroDA on each
        /// call.
        /// </summary>
        protected ISXPSincroDA _sxpSincroDA;

        /// <summary>
        /// Default wiring: a fixed SUPERVISOR user, a new data-access object and the group returned
        /// by FUNCTIONS._Grupo_Actual, with no SXPSincroDA.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal SageNetworkOnboardingBU()
            : this(new Usuario("SUPERVISOR"), new SageNetworkOnboardingDA(), new GrupoEmpresa(FUNCTIONS._Grupo_Actual()), null)
        {
        }
        /// <summary>
        /// Same as the full constructor, with sxpSincroDA left null.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal SageNetworkOnboardingBU(IUsuario usuario, ISageNetworkOnboardingDA onboardingDA, IGrupoEmpresa grupoEmpresa) : this(usuario, onboardingDA, grupoEmpresa, null)
        {
        }
        /// <summary>
        /// User, data access and group are mandatory and throw ArgumentNullException when null.
        /// Only sxpSincroDA may be null.
        /// </summary>
        internal SageNetworkOnboardingBU(IUsuario usuario, ISageNetworkOnboardingDA onboardingDA, IGrupoEmpresa grupoEmpresa, ISXPSincroDA sxpSincroDA)
        {
            usuarioSageNetwork = usuario ?? throw new ArgumentNullException(nameof(usuario), "El parámetro usuario no puede ser nulo.");
            _onboardingDA = onboardingDA ?? throw new ArgumentNullException(nameof(onboardingDA), "El parámetro onboardingDA no puede ser nulo.");
            _grupoEmpresa = grupoEmpresa ?? throw new ArgumentNullException(nameof(grupoEmpresa), "El parámetro grupoEmpresa no puede ser nulo.");
            this._sxpSincroDA = sxpSincroDA;
        }

        #region métodos
        /// <summary>
        /// Only the first row of GetEmpresa is read. With no row and generararSinDatos false the
        /// result is null. With the flag set it returns the same sixteen keys, blank except Type,
        /// the ES countries and ExternalID.
        /// </summary>
        public Dictionary<string, string> InfoEmpresa(string codigoEmpresa, bool generararSinDatos = false)
        {
            DataTable tableEmpresa = _onboardingDA.GetEmpresa(codigoEmpresa);
            Dictionary<string, string> company = new Dictionary<string, string>();

            if (tableEmpresa != null && tableEmpresa.Rows.Count > 0)
            {
                // nombre2 wins, and nombre is used only when nombre2 is empty or whitespace. A
                // DBNull column converts to an empty string, so it also falls back.
                string nameEmpresa = Convert.ToString(tableEmpresa.Rows[0]["nombre2"]).Trim();
                if (string.IsNullOrWhiteSpace(nameEmpresa))
                {
                    nameEmpresa = Convert.ToString(tableEmpresa.Rows[0]["nombre"]).Trim();
                }

                // Clamped to 60 characters: a 75-character name keeps characters 0 to 59, and
                // Math.Min keeps Substring in range for shorter names.
                company.Add("Name", nameEmpresa.Substring(0, Math.Min(nameEmpresa.Length, 60)));
                company.Add("TaxNumber", Convert.ToString(tableEmpresa.Rows[0]["cif"]).Trim());
                company.Add("Type", "main");
                company.Add("Line1And2", Convert.ToString(tableEmpresa.Rows[0]["direccion"]).Trim());
                company.Add("City", Convert.ToString(tableEmpresa.Rows[0]["poblacion"]).Trim());
                company.Add("PostCode", Convert.ToString(tableEmpresa.Rows[0]["codpos"]).Trim());
                company.Add("County", Convert.ToString(tableEmpresa.Rows[0]["provincia"]).Trim());
                // ObtenerPais returns null when there is no country row, so Country and
                // RegisteredCountry can be null here, unlike the fixed ES of the blank branch.
                company.Add("Country", ObtenerPais(codigoEmpresa));
                company.Add("Telephone", Convert.ToString(tableEmpresa.Rows[0]["telefono"]).Trim());
                company.Add("Mobile", Convert.ToString(tableEmpresa.Rows[0]["mobil"]).Trim());
                company.Add("Email", Convert.ToString(tableEmpresa.Rows[0]["email"]).Trim());
                string website = Convert.ToString(tableEmpresa.Rows[0]["http"]).Trim();
                // Clamped to 50 characters the same way as Name.
                company.Add("Website", website.Substring(0, Math.Min(website.Length, 50)));
                company.Add("RegistrationNumber", "");
                company.Add("RegisteredLocation", "");
                company.Add("RegisteredCountry", ObtenerPais(codigoEmpresa));
                // Looked up separately from the company row. It is null when the company has no
                // guid_id row.
                company.Add("ExternalID", ObtenerGUIDAplicacion(codigoEmpresa));

                return company;
            }
            else if (generararSinDatos)
            {
                // Placeholder payload for a missing company. The application GUID is still looked
                // up by the code given.
                company.Add("Name", "");
                company.Add("TaxNumber", "");
                company.Add("Type", "main");
                company.Add("Line1And2", "");
                company.Add("City", "");
                company.Add("PostCode", "");
                company.Add("County", "");
                company.Add("Country", "ES");
                company.Add("Telephone", "");
                company.Add("Mobile", "");
                company.Add("Email", "");
                company.Add("Website", "");
                company.Add("RegistrationNumber", "");
                company.Add("RegisteredLocation", "");
                company.Add("RegisteredCountry", "ES");
                company.Add("ExternalID", ObtenerGUIDAplicacion(codigoEmpresa));

                return company;
            }

            return null;
        }
        ///<summary>
        ///Datos adicionales relativos al usuario con el que se ha realizado la conexion con Sage Network
        ///</summary>>
        public Dictionary<string, string> InfoSageId(string codigoEmpresa)
        {
            Dictionary<string, string> sageIdInfo = new Dictionary<string, string>();
            string userSageIdEmail = string.Empty;

            // Reads the account linked to the user in Usuario._This, not the injected
            // usuarioSageNetwork.
            userSageIdEmail = Usuario._This.ObtenerCuentaSage(Usuario._This._IdUsuario).Trim();

            // With no linked email the dictionary comes back empty rather than with blank values,
            // so callers cannot rely on the UserSageIdEmail key being present.
            if (!string.IsNullOrWhiteSpace(userSageIdEmail))
            {
                sageIdInfo.Add("UserSageIdEmail", Convert.ToString(userSageIdEmail));
                // Depends on whether CloudIDSage50 reports the production server; see
                // ObtenerClientIdCloudId.
                sageIdInfo.Add("UserSageIdAppClientID", ObtenerClientIdCloudId());
                sageIdInfo.Add("UserSageIdLocale", "es-ES");
            }

            return sageIdInfo;
        }
        ///<summary>
        ///Datos adicionales relativos al usuario con el que se ha realizado la conexion con Sage Network
        ///</summary>>
        public Dictionary<string, string> InfoUser(string codigoEmpresa)
        {
            // _NombrePersona and _IdUsuario are trimmed directly, so both must be non-null. The
            // last name falls back through ObtenerUserLastName.
            return new Dictionary<string, string>
            {
                { "UserFirstName", usuarioSageNetwork._NombrePersona.Trim()},
                { "UserLastName", ObtenerUserLastName(usuarioSageNetwork) },
                { "UserInitials", "" },
                { "UserLocale", "es-ES" },
                { "UserExternalId", usuarioSageNetwork._IdUsuario.Trim() }
            };
        }

        /// <summary>
        /// Both expiry fields format LICENCIAS._FechaExpiracion as four-digit year, month and day
        /// separated by dashes.
        /// </summary>
        public virtual Dictionary<string, string> InfoLicense(string codigoEmpresa)
        {
            Dictionary<string, string> license = new Dictionary<string, string>();
            license.Add("Application", "callabex.50.accounts");
            license.Add("AppVersion", sage._50.VersionNumber._ObtenerVersionDelPrograma());
            license.Add("LicenceProvider", "es.sls");
            license.Add("Product", "sage50ES");
            license.Add("ProductLicenseType", ObtenerLicenseType());
            license.Add("ProductExpires", LICENCIAS._FechaExpiracion.ToString("yyyy-MM-dd"));
            license.Add("NetworkLicense", "sageconnect");

            // The ASF50SNETWORKEXT add-on decides between the premium and base network license
            // type and which product property id goes into the payload.
            if (LICENCIAS.BuscarAddonSageLicensing("ASF50SNETWORKEXT"))
            {
                license.Add("NetworkLicenseType", "sageconnect_ar_auto_premium");
                // LicenceDataPayload is a JSON object built by string concatenation around
                // LICENCIAS._GuidInstalacion. The two branches differ only in the property id.
                license.Add("LicenceDataPayload", "{\"installationId\":\"" + LICENCIAS._GuidInstalacion + "\",\"productPropertyId\":\"11800154\"}");
            }
            else
            {
                license.Add("NetworkLicenseType", "sageconnect_ar_auto_base");
                license.Add("LicenceDataPayload", "{\"installationId\":\"" + LICENCIAS._GuidInstalacion + "\",\"productPropertyId\":\"11800205\"}");
            }
            license.Add("NetworkExpires", LICENCIAS._FechaExpiracion.ToString("yyyy-MM-dd"));

            return license;
        }
        public Dictionary<string, string> InfoAccount(string codigoEmpresa)
        {
            // AccountId is empty when the company has no stored account row. ExternalID is
            // LICENCIAS.CloudEnablementCode.
            return new Dictionary<string, string>
            {
                { "AccountId", ObtenerAccountId(codigoEmpresa) },
                { "ExternalID", ObtenerExternalId() },
                { "ExternalSource", "es.sls" }
            };
        }
        public virtual Dictionary<string, string> InfoSuscription(string codigoEmpresa)
        {
            // BackofficeId, ManagingAccountId and the first part of SuscriptionId all come from
            // the same cloud enablement code. SuscriptionId appends a dash and _Licencia, so code
            // ABC with licence 123 gives ABC-123.
            return new Dictionary<string, string>
            {
                { "BackofficeId", ObtenerExternalId() },
                { "BackofficeSource", "es.sls" },
                { "ManagingAccountId", ObtenerExternalId() },
                { "SuscriptionId", $"{ObtenerExternalId()}-{_Licencia}" },
                { "Origin", "Sage 50 Spain" }
            };
        }

        ///<summary>
        ///Datos adicionales relativos al usuario con el que se ha realizado la conexion con Sage Network
        ///</summary>>
        public Dictionary<string, string> InfoSageIdToken(string codigoEmpresa)
        {
            // SageIDclientId follows the environment chosen in config.ini through
            // SageNetworkEnvironment.Instance. The email is the administrator address from
            // ObtenerSageIdEmail and may be empty. Device is the trimmed wc_terminal session
            // variable.
            return new Dictionary<string, string>
            {
                { "SageIDclientId", ObtenerSageIdClientId() },
                { "SageIDredirectUri", "https://www.vendor.example/es-es/" },
                { "Device", Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim() },
                { "UserSageIdEmail", ObtenerSageIdEmail(codigoEmpresa) },
                { "SageIdLocale", "es-ES" }
            };
        }

        public Dictionary<string, string> InfoSageNetwork(string codigoEmpresa)
        {
            return new Dictionary<string, string>
            {
                { "SageNetworkOrgId", null },
                { "SageNetworkCompanyId", null },
                { "SageNetworkCountry", null }
            };
        }

        /// <summary>
        /// Combines installation data keyed by _grupoEmpresa._Codigo, the machine identity from the
        /// registry and the server path into one JSON string stored under
        /// InstallationConfiguration.
        /// </summary>
        public Dictionary<string, string> InfoCompanyInstallation(string codigoEmpresa)
        {
            Dictionary<string, string> companyInstallation = new Dictionary<string, string>();

            string grupoEmp = _grupoEmpresa._Codigo.Trim();
            DataTable infoInstallation = _onboardingDA.GetInstallationInfoGrupoEmp(grupoEmp);

            string IDSAGE50 = "";
            string GUID_ID = "";

            // Without an installation row, IDSAGE50 and GUID_ID stay empty, so InstallationID and
            // the matching JSON fields are empty strings.
            if (infoInstallation != null && infoInstallation.Rows.Count > 0)
            {
                IDSAGE50 = Convert.ToString(infoInstallation.Rows[0]["IDSAGE50"]).Trim();
                GUID_ID = Convert.ToString(infoInstallation.Rows[0]["GUID_ID"]).Trim();
            }

            //llamada a Registry para coger MachineGuid
            string MachineGuid = "";
            // OpenSubKey returns null when the key does not exist, leaving MachineGuid empty. The
            // using block disposes the RegistryKey handle.
            using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
            {
                if (key != null)
                {
                    MachineGuid = Convert.ToString(key.GetValue("MachineGuid")).Trim();
                }
            }

            string wcIniServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();

            // Backslashes in the server path are doubled so they stay literal inside the JSON
            // string: C:\Datos becomes C:\\Datos. The other values are inserted as they are.
            string newConfiguration = "{\"MachineName\":\""+ MachineGuid + "\",\"Location\":\""+ wcIniServidor.Replace("\\", "\\\\") + "\",\"IdSage50\":\""+ IDSAGE50 + "\",\"IdGrupo\":\""+ GUID_ID + "\"}";

            //Datos de la consulta
            companyInstallation.Add("InstallationID", IDSAGE50);
            companyInstallation.Add("InstallationConfiguration", newConfiguration);
            companyInstallation.Add("InstallationType", "Desktop");

            return companyInstallation;
        }
        #endregion

        #region inserts
        /// <summary>
        /// Writes an information-level entry for the ConnectSageNetwork service with a fixed
        /// success text. saveLogDatosError writes the ERROR counterpart with the caller's text.
        /// </summary>
        public void saveLogDatos(string empresa)
        {
            _onboardingDA.InsertLogDatos(empresa, (int)TipoServicioSage.ConnectSageNetwork, (int)EnumLogsExternalAppsActions.INFORMACIÓN, "Conexión de la empresa realizada correctamente");
        }

        /// <summary>
        /// Guarda en DDBB los datos de la relación del paquete de datos enviar a SN, identificadas con DatasetId con la empresa
        /// </summary>
        /// <param name="empresa"></param>
        /// <param name="datasetId"></param>
        /// <param name="businessId"></param>
        /// <param name="instanceId"></param>
        /// <param name="rawResponse"></param>
        /// <param name="rawAddress"></param>
        /// <param name="installationCfg"></param>
        public void saveDatosEmpresa(string empresa, string datasetId, string businessId, string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId, TipoServicioSage tipoServicioSage)
        {
            // The company's application GUID is resolved first and passed along with the other
            // values. It may be null if no guid_id row exists.
            string appGuid = ObtenerGUIDAplicacion(empresa);

            _onboardingDA.InsertDatosEmpresa(empresa, appGuid, datasetId, businessId, instanceId, rawResponse, rawAddress, installationCfg, accountId, tipoServicioSage);
        }

        /// <summary>
        /// Same as the overload above but without a TipoServicioSage argument.
        /// </summary>
        public void saveDatosEmpresa(string empresa, string datasetId, string businessId, string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId)
        {
            string appGuid = ObtenerGUIDAplicacion(empresa);

            _onboardingDA.InsertDatosEmpresa(empresa, appGuid, datasetId, businessId, instanceId, rawResponse, rawAddress, installationCfg, accountId);
        }

        /// <summary>
        /// Actualiza el timestamp de la licencia enviada a Sage Network para una empresa determinada.
        /// </summary>
        /// <param name="empresa">Código de empresa.</param>
        public void UpdateTimeStampLicenciaEmpresa(string empresa)
        {
            string appGuid = ObtenerGUIDAplicacion(empresa);

            // Passes the company code together with its application GUID, the same pair the save
            // methods resolve.
            _onboardingDA.UpdateTimeStampLicenciaEmpresa(empresa, appGuid);
        }

        /// <summary>
        /// Obtiene las empresas que tienen que actualizar la licencia
        /// </summary>
        /// <returns></returns>
        public DataTable GetEmpresasParaActualizarLicencia()
        {
            return _onboardingDA.GetEmpresasParaActualizarLicencia();
        }

        //Guarda la relación entre el tenant de sage network y la db
        public void saveDatosGruposEmp(string organizationId, string companyId)
        {
            // Keyed by _CodPripal, not by the _Codigo used for the installation lookup.
            string grupoEmp = _grupoEmpresa._CodPripal.Trim();

            _onboardingDA.InsertDatosGruposEmp(grupoEmp, organizationId, companyId);
        }

        public void saveLogDatosError(string empresa, string error)
        {
            _onboardingDA.InsertLogDatos(empresa, (int)TipoServicioSage.ConnectSageNetwork, (int)EnumLogsExternalAppsActions.ERROR, error);
        }
        #endregion

        #region sincronizacion

        /// <summary>
        /// Routine to call to start full sincronization to Sage Network
        /// </summary>
        /// <param name="empresa"></param>
        public void sincronizacionInicial(string empresa)
        {
            // Si no hay internet no continuamos
            if (!FUNCTIONS.InternetOk())
            {
                // With no connectivity the failure is only logged for the company, and no task is
                // started.
                saveLogDatosError(empresa, "No se puede sincronizar datos con Sage Connect porque no hay conexión a internet o hay alguna incidencia técnica." + Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.");
                return;
            }

            Form form;
            // A sync starts only when a form named frmPrincipal is open, is a frmPrincipal, and is
            // not already syncing. In any other case the method returns without doing anything or
            // logging.
            if ((form = Application.OpenForms["frmPrincipal"]) is frmPrincipal frmPrincipal && !frmPrincipal._IsSyncingSageNetwork)
            {
                // The task is stored in the form's TaskSageNetwork and Start runs
                // SincronizarSageNetwork on the thread pool, so the caller is not blocked.
                frmPrincipal.TaskSageNetwork = new Task(() => SincronizarSageNetwork(empresa));
                frmPrincipal.TaskSageNetwork.Start();
                return;
            }
        }

        private void SincronizarSageNetwork(string empresa)
        {
            try
            {
                // Instance is resolved inside the task, so it reflects the common database and
                // company current when the task runs, not when it was queued.
                SageNetworkSincroControler.Instance.Methods.SincronizarTodo(empresa, TipoSincronizacion.EnvioDatos, null);
            }
            catch (Exception ex)
            {
                // Catching here keeps the exception from being left unobserved on the background
                // task. It is handed to DB.Registrar_Error instead.
                DB.Registrar_Error(ex);
            }
        }

        [ExcludeFromCodeCoverage]
        public bool IsConnectTipoServicioSage(string empresa, TipoServicioSage tipoServicioSage)
        {
            return _onboardingDA.IsConnectTipoServicioSage(empresa, tipoServicioSage);
        }
        #endregion

        #region funciones auxiliares
        /// <summary>
        /// Returns the trimmed letra of the first row, or null when there is no row.
        /// </summary>
        private string ObtenerPais(string empresa)
        {
            DataTable tableEmpresa = _onboardingDA.GetLetraPais(empresa);

            if (tableEmpresa != null && tableEmpresa.Rows.Count > 0)
            {
                return Convert.ToString(tableEmpresa.Rows[0]["letra"]).Trim();
            }

            return null;
        }

        private string ObtenerRegistroMercantil(string empresa)
        {
            DataTable tableEmpresa = _onboardingDA.GetRegistroMercantil(empresa);

            if (tableEmpresa != null && tableEmpresa.Rows.Count > 0)
            {
                return Convert.ToString(tableEmpresa.Rows[0]["codadmin"]).Trim() + ", Tomo " + Convert.ToString(tableEmpresa.Rows[0]["tomo"]).Trim() + ", Libro " + Convert.ToString(tableEmpresa.Rows[0]["libro"]).Trim() + ", Sección " + Convert.ToString(tableEmpresa.Rows[0]["seccion"]).Trim() + ", Folio " + Convert.ToString(tableEmpresa.Rows[0]["folio"]).Trim() + ", Hoja " + Convert.ToString(tableEmpresa.Rows[0]["hoja"]).Trim();
            }

            return null;
        }

        private string ObtenerRegistroMercantilNombre(string empresa)
        {
            DataTable tableEmpresa = _onboardingDA.GetRegistroMercantil(empresa);

            if (tableEmpresa != null && tableEmpresa.Rows.Count > 0)
            {
                return Convert.ToString(tableEmpresa.Rows[0]["reg_mer"]).Trim();
            }

            return null;
        }

        /// <summary>
        /// Returns the trimmed guid_id of the first row, or null when there is none. It is
        /// internal, so it is reachable from outside the class within the assembly.
        /// </summary>
        internal string ObtenerGUIDAplicacion(string empresa)
        {
            DataTable tableEmpresa = _onboardingDA.GetGuidEmpresa(empresa);

            if (tableEmpresa != null && tableEmpresa.Rows.Count > 0)
            {
                return Convert.ToString(tableEmpresa.Rows[0]["guid_id"]).Trim();
            }

            return null;
        }
        
        /// <summary>
        /// Builds new options on each call, with the Production or Pre_Prod environment chosen by
        /// CloudIDSage50.UseProductionServer.
        /// </summary>
        private string ObtenerClientIdCloudId()
        {
            if (CloudIDSage50.Instance.UseProductionServer())
            {
                return new Auth0CalleVanlientOptions(Auth0CalleVanlientOptions.SageIDEnvironment.Production).ClientId.Trim();
            }
            else
            {
                return new Auth0CalleVanlientOptions(Auth0CalleVanlientOptions.SageIDEnvironment.Pre_Prod).ClientId.Trim();
            }
        }

        /// <summary>
        /// Falls back from surname to first name to login name. A user with neither surname nor
        /// first name gets the trimmed _Nombre.
        /// </summary>
        private string ObtenerUserLastName(IUsuario usuario)
        {
            if (!string.IsNullOrWhiteSpace(usuario._ApellidosPersona))
            {
                return usuario._ApellidosPersona.Trim();
            }
            else if (!string.IsNullOrWhiteSpace(usuario._NombrePersona))
            {
                return usuario._NombrePersona.Trim();
            }
            else
            {
                return usuario._Nombre.Trim();
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when no account row exists.
        /// </summary>
        private string ObtenerAccountId(string empresa)
        {
            DataTable tableEmpresa = _onboardingDA.ObtenerSNAccid(empresa);

            if (tableEmpresa != null && tableEmpresa.Rows.Count > 0)
            {
                return Convert.ToString(tableEmpresa.Rows[0]["ACCOUNTID"]).Trim();
            }

            return "";
        }

        protected string ObtenerExternalId()
        {
            return LICENCIAS.CloudEnablementCode;
        }

        /// <summary>
        /// Maps wn_TipoProd to a license type, and any other product code keeps the Premium
        /// default. For premium, a nonzero wn_AsesorContable selects AsesorContable.
        /// Convert.ToInt32 turns a null variable into 0, which keeps plain Premium.
        /// </summary>
        protected string ObtenerLicenseType()
        {
            string licenseType = "Sage50ES_Premium";

            switch (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")))
            {
                case (int)COD_TIPOPRODUCTO.PROD_ESSENTIAL:
                    licenseType = "Sage50ES_Essential";
                    break;

                case (int)COD_TIPOPRODUCTO.PROD_STANDARD:
                    licenseType = "Sage50ES_Standard";
                    break;

                case (int)COD_TIPOPRODUCTO.PROD_PREMIUM:
                    bool asesor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) == 0 ? false : true;

                    if (!asesor)
                    {
                        licenseType = "Sage50ES_Premium";
                    }
                    else
                    {
                        licenseType = "Sage50ES_AsesorContable";
                    }
                    break;
            }

            return licenseType;
        }

        protected string ObtenerSageIdClientId()
        {
            // ClientId is set once, when the SageNetworkEnvironment singleton is first built from
            // config.ini, and has no public setter.
            return SageNetworkEnvironment.Instance.ClientId;
        }

        [ExcludeFromCodeCoverage]
        protected string ObtenerSageIdEmail(string empresa = null)
        {
            string sageIdEmail = string.Empty;

            // Obtenemos el email del Administrador indicado en parámetros-> Regional -> Administrador
            // Si no hay ninguno nos devolverá vacío.
            if (_sxpSincroDA != null)
            {
                sageIdEmail = _sxpSincroDA.GetEmailAdmin(empresa);
            }
            else
            {
                using (SXPSincroDA sxpSincroDA = new SXPSincroDA())
                {
                    sageIdEmail = sxpSincroDA.GetEmailAdmin(empresa);
                }
            }

            return sageIdEmail;
        }
        private string ObtenerOrgId()
        {
            string grupoEmp = _grupoEmpresa._CodPripal.Trim();
            DataTable tableEmpresa = _onboardingDA.ObtenerOrgId(grupoEmp);

            if (tableEmpresa != null && tableEmpresa.Rows.Count > 0)
            {
                return Convert.ToString(tableEmpresa.Rows[0]["sn_orgid"]).Trim();
            }

            return "";
        }

        private string ObtenerSageNetworkCompanyId()
        {
            string grupoEmp = _grupoEmpresa._CodPripal.Trim();
            DataTable tableEmpresa = _onboardingDA.ObtenerCompanyId(grupoEmp);

            if (tableEmpresa != null && tableEmpresa.Rows.Count > 0)
            {
                return Convert.ToString(tableEmpresa.Rows[0]["companyid"]).Trim();
            }

            return "";
        }
        #endregion

        #region textpersonalization
        /// <summary>
        /// Only the privacy and terms link is replaced. Every other text id comes from the base
        /// connector class.
        /// </summary>
        public class SageNetworkConnectorTextPersonalizationSage50 : DorneNoConnectorTextPersonalizationConnect
        {
            public override string GetPersonalizedText(TextStringIDs baseTextID)
            {
                string personalizedText;
                if (baseTextID == TextStringIDs.PrivacyAndTermsHyperlink)
                {
                    personalizedText = "https://www.vendor.example/es-es/privacidad/";
                }
                else
                {
                    personalizedText = base.GetPersonalizedText(baseTextID);
                }

                return personalizedText;
            }
        }
        #endregion
    }

}
