/*
 * Links the open company to cloud services and keeps its link records up to date. Most public
 * members pass straight through to the ISXPEmpresaDA held in DataAcces, writing sync-log,
 * user-config and company-registration rows. ValidacionesPreviasOnboardingSXP runs the checks
 * before onboarding and shows a message box on the first failure, and AsistenteOnboardingSXP then
 * runs the connector wizard. The two SXSUpdate methods send the company's business data and
 * address to the remote business through SageSXSLogic. When the license changes,
 * DesconectarInstanciasPorCambioLicenciaAsync and ReconectarServiciosEmpresas act on the companies
 * whose stored license differs, and errors are logged and turned into false instead of being
 * thrown.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CallaBex.S50.CloudId;
using CallaBex.S50.SageExpenses.DataAccess;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Negocio;
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.TalteTix.Negocio.Clases;
using CallaBex.S50.TalteTix.Visual;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.usuario;
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.db;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;

namespace CallaBex.S50.TalteTix.Negocio
{
    /// <summary>
    /// Builds on SageNetworkEmpresaBU: the data-access object given to the constructor goes to the
    /// base and is also kept in DataAcces, while _oEmpresa, CodigoEmpresa and accesoDatos come from
    /// the base.
    /// </summary>
    internal class SXPEmpresaBU : SageNetworkEmpresaBU
    {
        /// <summary>
        /// Message written to the sync log by SaveSnSinclog when a company's cloud registration
        /// succeeds.
        /// </summary>
        private const string MSG_ALTA_EMPRESA_SXP = "Conexión de la empresa con servicios cloud realizada correctamente";
        /// <summary>
        /// Set only by the constructor; every pass-through method below calls through it.
        /// </summary>
        private ISXPEmpresaDA DataAcces { get; set; }

        /// <summary>
        /// For the company currently open (the wizards and the main window build it so).
        /// </summary>
        public SXPEmpresaBU() : this(EW_GLOBAL._Empresa)
        {
        }

        /// <summary>
        /// Builds the default SXPEmpresaDA, so callers that pass only a company get real database
        /// access.
        /// </summary>
        public SXPEmpresaBU(brinoria.empresa.Empresa empresa) : this(empresa, new SXPEmpresaDA())
        {

        }

        /// <summary>
        /// Takes any ISXPEmpresaDA, so the data layer can be replaced, for example with a test
        /// double, without changing the methods that use DataAcces.
        /// </summary>
        public SXPEmpresaBU(brinoria.empresa.Empresa empresa, ISXPEmpresaDA da) : base(empresa, da)
        {
            DataAcces = da;
        }


        [ExcludeFromCodeCoverage]
        public void SaveSnSinclog(string empresa)
        {
            // Writes a success row; SaveSnSinclogError passes the same first numeric argument but
            // 3 instead of 2 for the second, together with the caller's error text.
            DataAcces.CrearRegistroSincLog(empresa, 2, 2, MSG_ALTA_EMPRESA_SXP);
        }


        [ExcludeFromCodeCoverage]
        public void SaveSnUsrcfg(string empresa)
        {
            // The code and id come from the process-wide Usuario._This, so the config row is
            // always written for the user who is logged in, with a fixed role string.
            var codigo = Usuario._This._Codigo;
            var idUsuario = Usuario._This._IdUsuario;
            DataAcces.CrearRegistroSnUsrcfg(empresa, codigo, idUsuario, "Sage50ES_Administrator");
        }


        [ExcludeFromCodeCoverage]
        public void UpdateUsuariosSxpuserid(string userid)
        {
            var codigo = Usuario._This._Codigo;
            // Stores the cloud user id against the code of the logged-in user.
            DataAcces.UpdateUsuariosSxpuserid(codigo, userid);
        }

        [ExcludeFromCodeCoverage]
        public void ResetSxpLogin()
        {
            DataAcces.ResetSxpLogin();
        }

        [ExcludeFromCodeCoverage]
        public void ActualizarReconectarEmpresa(string empresa, bool value)
        {
            // Sets or clears the company's reconnect flag to the given value.
            DataAcces.ActualizarReconectarEmpresa(empresa, value);
        }

        [ExcludeFromCodeCoverage]
        public void ActualizarInstallationCfgEmpresa(string empresa, string installationCfg)
        {
            DataAcces.ActualizarInstallationCfgEmpresa(empresa, installationCfg);
        }

        [ExcludeFromCodeCoverage]
        public void ActualizarOnboardLicEmpresa(string empresa)
        {
            DataAcces.ActualizarOnboardLicEmpresa(empresa);
        }


        [ExcludeFromCodeCoverage]
        public void DeleteSnUsrcfg(string empresa)
        {
            DataAcces.EliminarRegistroSnUsrcfg(empresa);
        }

        [ExcludeFromCodeCoverage]
        public void Registrar_Error(Exception ex)
        {
            DataAcces.Registrar_Error(ex);
        }

        [ExcludeFromCodeCoverage]
        public void SaveSnSinclogError(string empresa, string error)
        {
            // Counterpart of SaveSnSinclog for failures; the error text becomes the log message.
            DataAcces.CrearRegistroSincLog(empresa, 2, 3, error);
        }


        [ExcludeFromCodeCoverage]
        public void SaveSnEmpresa(string empresa, string datasetId, string businessId,
            string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId, string erpkey = "")
        {
            // A null or empty erpkey is replaced by the company's GUID, read through
            // ObtenerGUIDAplicacion, so callers may leave the last argument out.
            if (string.IsNullOrEmpty(erpkey))
            {
                erpkey = ObtenerGUIDAplicacion(empresa);
            }
            DataAcces.CrearRegistroSnEmpresa(empresa, erpkey, datasetId, businessId, instanceId, rawResponse, rawAddress, installationCfg, accountId);
        }

        [ExcludeFromCodeCoverage]
        public void UpdateGruposEmp(string organizationId, string companyId)
        {
            DataAcces.UpdateGruposEmp(organizationId, companyId);
        }

        [ExcludeFromCodeCoverage]
        public void UpdateEmpresa(string empresa, Sage.DorneNo.Connector.OnPremise.BizRules.DTO.CompanyInfoDTO companyInfoDTO)
        {
            DataAcces.UpdateEmpresa(empresa, companyInfoDTO);
        }

        public bool EmpresaConectadaPlataformaSXS()
        {
            // Uses the code of the company this instance was built for.
            return EmpresaConectadaPlataformaSXS(CodigoEmpresa);
        }

        public bool EmpresaConectadaPlataformaSXS(string codigo)
        {
            // Reads the company's service rows through the base's accesoDatos. The result is true
            // only when one of them has Servicio equal to ServicioSXP; a null result or no match
            // gives false. For example, a company with only a SageConnect row returns false.
            var response = accesoDatos.Get(codigo);

            if (response != null)
            {
                if (response.ToList().Any(x => x.Servicio == (int)brinoria.enumerations.TipoServicioSage.ServicioSXP))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first one that fails shows its own message box
        /// and returns false. In order they cover editing state, the admin user, internet, the
        /// user's cloud account, consolidated companies, required fields, the company GUID and the
        /// default fiscal year.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool ValidacionesPreviasOnboardingSXP()
        {
            //  Comprobar que no está en modo edición
            if (_oEmpresa._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _oEmpresa._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    "Imposible configurar empresa." + Environment.NewLine + Environment.NewLine +
                    "Está editando la empresa. Para configurar la empresa debe guardar los cambios.",
                    "Mantenimiento de empresa",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    null);
                return false;
            }
            //Sólo puede conectar empresas el usuario administrador

            bool existenEmpresasConSXP = false;

            // The using block disposes the data access right after the single query.
            using (var da = new SageExpensesEmpresaDA())
            {
                existenEmpresasConSXP = da.AlgunaEmpresaConServicio((int)TipoServicioSage.ServicioSXP);              
            }

            // The admin check runs only for the first onboarding, that is, when no company has the
            // SXP service yet, and is skipped for a user flagged as SxpAdmin. Once any company is
            // connected, every user passes this step.
            if (!existenEmpresasConSXP && !Usuario._This._SxpAdmin)
            {
                string _codUsuarioAdmin = string.Empty;
                string _rsUsuarioAdmin = string.Empty;
                string _nombreUsuarioAdmin = string.Empty;
                string _emailUsuarioAdmin = string.Empty;

                Usuario._This._GetUsuarioAdminCtaServiciosCloud(out _codUsuarioAdmin, out _rsUsuarioAdmin, out _nombreUsuarioAdmin, out _emailUsuarioAdmin);

                // When no admin is assigned yet, the user picks one in
                // frmSelectAdminCloudServices. _Reload refreshes the cached user so the second
                // lookup sees the new choice, and cancelling the form aborts the onboarding.
                if (string.IsNullOrWhiteSpace(_codUsuarioAdmin))
                {
                    frmSelectAdminCloudServices frm = new frmSelectAdminCloudServices();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        Usuario._This._Reload();
                        Usuario._This._GetUsuarioAdminCtaServiciosCloud(out _codUsuarioAdmin, out _rsUsuarioAdmin, out _nombreUsuarioAdmin, out _emailUsuarioAdmin);
                    }
                    else
                    {
                        return false;
                    }                        
                }

                // Codes are compared after trimming, so padded database values still match. Any
                // user other than the chosen admin is refused and told who the admin is.
                if (Usuario._This._Codigo.Trim() != _codUsuarioAdmin.Trim())
                {
                    brinoria.functions.FUNCTIONS._MessageBox(
                               "Imposible ejecutar el proceso de configuración de empresa." + Environment.NewLine + Environment.NewLine +
                               "Sólamente el usuario " + _rsUsuarioAdmin.Trim() + " - " + _emailUsuarioAdmin.Trim() + " puede ejecutar este proceso.", 
                               "Mantenimiento de empresa", 
                               MessageBoxButtons.OK, 
                               MessageBoxIcon.Asterisk, 
                               null);
                    return false;
                }
            }

            //  Comprobar que hay conexión a Internet
            if (!FUNCTIONS.InternetOk())
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    "No es posible ejecutar el asistente de configuración con Servicios cloud porque no hay conexión a internet o hay alguna incidencia técnica." + Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.",
                    "Conexión con TalteTix",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    null
               );
                return false;
            }

            //  Comprobar que el usuario conectado tiene cuenta Sage
            if (string.IsNullOrWhiteSpace(Usuario._This.ObtenerCuentaSage()))
            {
                FUNCTIONS._MessageBox(
                    "Imposible ejecutar el proceso de configuración de empresa." + Environment.NewLine + Environment.NewLine +
                    "Revise que el usuario tenga asociada una Cuenta Sage válida.", 
                    "Mantenimiento de empresa", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Asterisk, 
                    null);
                return false;
            }

            // Consolidated companies are always refused.
            if (_oEmpresa._EsConsolidada)
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    "No es posible ejecutar el asistente de configuración de Servicios cloud." + Environment.NewLine + Environment.NewLine + "No se pueden conectar empresas consolidadas.",
                    "Mantenimiento de empresa",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    null
               );
                return false;
            }

            // Any one blank field among name, address, email and country is enough to refuse.
            if (string.IsNullOrWhiteSpace(this._oEmpresa._Nombre) ||
                string.IsNullOrWhiteSpace(this._oEmpresa._Direccion) ||
                string.IsNullOrWhiteSpace(this._oEmpresa._Email) ||
                string.IsNullOrWhiteSpace(this._oEmpresa._Pais)
               )
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    "Imposible realizar configuración de Servicios cloud." + Environment.NewLine + Environment.NewLine +
                    "La empresa no tiene definido alguno de los siguientes datos obligatorios: " + Environment.NewLine + Environment.NewLine +
                    "Nombre" + Environment.NewLine + "Dirección" + Environment.NewLine + "Email" + Environment.NewLine + "País",
                    "Mantenimiento de empresa",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    null
               );
                return false;
            }

            // A company whose GUID equals this fixed value gets the message refusing demo
            // companies.
            if (this._oEmpresa._Guid_Id == "A0B4CCCB-E03F-4DA9-8D75-872CC3FB523B")
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    "Imposible conectar la empresa." + Environment.NewLine + Environment.NewLine + "No se puede conectar empresas DEMO con TalteTix/SXS.",
                    "Mantenimiento de empresa",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    null
               );
                return false;
            }

            string _errorValidacionEjercicio = string.Empty;
            // ValidarEjercicioPredeterminado fills the message through the ref argument when it
            // fails, and that text is shown as is.
            if (!this.ValidarEjercicioPredeterminado(ref _errorValidacionEjercicio))
            {
                FUNCTIONS._MessageBox(
                     _errorValidacionEjercicio,
                     "Mantenimiento de empresa",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Asterisk,
                     null
                    );
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs no checks of its own; it starts the wizard for the company held in _oEmpresa, using
        /// its code and GUID.
        /// </summary>
        public bool AsistenteOnboardingSXP()
        {
            bool result;
            try
            {
                SXPConnectorWizard connector = new SXPConnectorWizard();
                Exception ex;
                // An error reported through the out parameter (already logged by Connect) makes
                // this method return false, as does a thrown exception.
                connector.Connect(this._oEmpresa._Codigo, false, this._oEmpresa._Guid_Id, out ex);
                result = ex == null;
            }
            catch (Exception ex)
            {
                // Exceptions thrown by the wizard are logged here, so callers only ever see true
                // or false.
                DB.Registrar_Error(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Sends name and contact data to the company's remote business. The admin email is read
        /// for the empresa argument, while the business id is looked up by _oEmpresa._Codigo. Any
        /// exception, including a business id that is not a GUID, is logged and gives false.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public async Task<bool> SXSUpdateBusiness(string empresa, string tcNombre, string tcNombre2, string tcEmail, string tcTelefono, string tcMovil, string tcWebsite, string tcCif)
        {
            bool updatedOk = true;

            try
            {
                // Environment from the shared SageNetworkEnvironment instance's
                // ComponentCurrentEnv.
                SageSXSLogic.SageSXSEnvironment entorno = SageNetworkEnvironment.Instance.ComponentCurrentEnv;
                // Tokens are stored in the cid_credentials folder under the path held in
                // wc_pathinicio.
                string tokenStorageFolder = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
                string codigoUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                ISageNetworkOnboardingDA snoDA = new SageNetworkOnboardingDA();

                string email = string.Empty;
                using (SXPSincroDA da = new SXPSincroDA())
                {
                    // The admin's email identifies the user both in the client info and in the
                    // SageSXSLogic instance built below.
                    email = da.GetEmailAdmin(empresa);
                }

                ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO()
                {
                    UserSageIdEmail = email,
                    UserSageIdAppClientID = ObtenerClientIdCloudId(),
                    UserSageIdLocale = "es-ES"
                };

                //  Obtener datos Busines en nuestra BD local
                SXSBusiness business = new SXSBusiness()
                {
                    Name = !string.IsNullOrWhiteSpace(tcNombre2) ? tcNombre2 : tcNombre,
                    DisplayName = !string.IsNullOrWhiteSpace(tcNombre2) ? tcNombre2 : tcNombre,
                    Email = tcEmail ?? String.Empty,
                    Telephone = tcTelefono ?? String.Empty,
                    Mobile = tcMovil ?? String.Empty,
                    Website = tcWebsite ?? String.Empty,
                    RegisteredLocation = string.Empty,
                    RegistrationNumber = string.Empty,
                    TaxNumber = tcCif ?? String.Empty
                };

                DorneNoConnectorTextPersonalizationBaseSXS sxsPersonalization = new SXPOnboardingBU.TalteTixConnectorTextPersonalizationSage50();

                SageSXSLogic sxsLogic = new SageSXSLogic(
                    entorno,
                    email,
                    sxsPersonalization,
                    tokenStorageFolder
                );

                // The business id stored for this company's registration is read with 2 as the
                // second argument.
                string businessId = snoDA.GetBusinessIdByEmpresa(_oEmpresa._Codigo, 2);
                // new Guid throws if the stored id is null or not a GUID; the catch below turns
                // that into false.
                updatedOk = await sxsLogic.UpdateSXSBusiness(new Guid(businessId), clientSageIdInfoDTO, business);

            }
            catch (Exception ex)
            {
                updatedOk = false;
                DB.Registrar_Error(ex);
            }

            return updatedOk;
        }

        /// <summary>
        /// Same steps as SXSUpdateBusiness, but it updates the business address. That also needs
        /// the company's stored address id, and both ids must parse as GUIDs.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public async Task<bool> SXSUpdateBusinessAddress(string empresa, string tcDireccion, string tcPoblacion, string tcProvincia, string tcCodpos, string tcPais)
        {
            bool updatedOk = true;

            try
            {
                SageSXSLogic.SageSXSEnvironment entorno = SageNetworkEnvironment.Instance.ComponentCurrentEnv;
                string tokenStorageFolder = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
                string codigoUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                ISageNetworkOnboardingDA snoDA = new SageNetworkOnboardingDA();

                string email = string.Empty;
                using (SXPSincroDA da = new SXPSincroDA())
                {
                    email = da.GetEmailAdmin(empresa);
                }

                ClientSageIdInfoDTO clientSageIdInfoDTO = new ClientSageIdInfoDTO()
                {
                    UserSageIdEmail = email,
                    UserSageIdAppClientID = ObtenerClientIdCloudId(),
                    UserSageIdLocale = "es-ES"
                };

                //  Obtener datos Busines en nuestra BD local
                SXSBusinessAddress businessAddress = new SXSBusinessAddress()
                {
                    Line1 = tcDireccion ?? String.Empty,
                    Line2 = string.Empty,
                    City = tcPoblacion?.TrimEnd() ?? String.Empty,
                    County = tcProvincia?.TrimEnd() ?? String.Empty,
                    PostCode = tcCodpos ?? String.Empty,
                    Country = ObtenerLetraPais(tcPais) ?? String.Empty
                };

                DorneNoConnectorTextPersonalizationBaseSXS sxsPersonalization = new SXPOnboardingBU.TalteTixConnectorTextPersonalizationSage50();

                SageSXSLogic sxsLogic = new SageSXSLogic(
                    entorno,
                    email,
                    sxsPersonalization,
                    tokenStorageFolder
                );

                string businessId = snoDA.GetBusinessIdByEmpresa(_oEmpresa._Codigo, 2);
                // Address id stored for the company when it was registered; it is read by
                // _oEmpresa._Codigo like the business id.
                string businessAddressId = this.ObtenerBusinessAddressIdEmpresa(_oEmpresa._Codigo);
                updatedOk = await sxsLogic.UpdateSXSBusinessAddress(new Guid(businessId), new Guid(businessAddressId), clientSageIdInfoDTO, businessAddress);

            }
            catch (Exception ex)
            {
                updatedOk = false;
                DB.Registrar_Error(ex);
            }

            return updatedOk;
        }

        [ExcludeFromCodeCoverage]
        public (string userEmail, string businessId, string instanceId) ObtenerGestorDatosEmpresa(string empresa)
        {
            SXPUsuarioDA _sxpUsuarioDA = new SXPUsuarioDA();
            // Returns the user email plus the business and instance ids for the user recorded as
            // owner of the company's data.
            return _sxpUsuarioDA.ObtenerUsuarioPropietarioDatosEmpresa(empresa);
        }

        public string ObtenerNombreEmpresa(string empresa)
        {
            return DataAcces.ObtenerNombreEmpresa(empresa);
        }

        [ExcludeFromCodeCoverage]
        internal bool EmpresaTieneServicio(string empresa, int servicio)
        {
            // True when the company has the given numeric service type recorded.
            return DataAcces.EmpresaTieneServicio(empresa, servicio);
        }
        
        [ExcludeFromCodeCoverage]
        internal bool ExistenEmpresasConectadasServicio(TipoServicioSage tipoServicio, string grupo = "")
        {
            return DataAcces.ExistenEmpresasConectadasServicio(tipoServicio, grupo);
        }

        [ExcludeFromCodeCoverage]
        internal string ObtenerLicenciaOnboardingEmpresasSXP()
        {
            return DataAcces.ObtenerLicenciaOnboardingEmpresasSXP();
        }

        /// <summary>
        /// Offboards from their services the companies whose stored license differs from the
        /// current one, one row at a time in sequence. Rows with a blank business or instance id,
        /// or with a service other than the three handled, are skipped. A missing admin email
        /// throws, which ends the whole pass; the exception is logged by the outer catch.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal async Task DesconectarInstanciasPorCambioLicenciaAsync(string grupo = "")
        {
            try
            {
                string nuevaLicencia = LICENCIAS._Licencia;
                string tokenStorageFolder = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
                // An empty grupo is passed through unchanged to the data layer's filter.
                DataTable dtEmpresas = DataAcces.ObtenerEmpresasConLicenciaDiferente(nuevaLicencia, grupo);

                // Nothing to disconnect: the method returns before touching the environment or the
                // admin lookups.
                if (dtEmpresas == null || dtEmpresas.Rows.Count == 0)
                {
                    return;
                }

                var entornoActual = SageNetworkEnvironment.Instance.CurrentEnv;
                // An environment other than Sandbox_internal or Production throws here, before any
                // row is processed.
                var entornoComponente = EnvironmentComponenteConnect(entornoActual);
                SXPUsuarioDA _sxpUsuarioDA = new SXPUsuarioDA();
                string email = string.Empty;

                foreach (DataRow row in dtEmpresas.Rows)
                {
                    string codigoEmpresa = Convert.ToString(row["CODIGO"]).Trim();
                    string businessId = Convert.ToString(row["BUSINESSID"]).Trim();
                    string instanceId = Convert.ToString(row["INSTANCEID"]).Trim();
                    int servicio = Convert.ToInt32(row["SERVICIO"]);
                    string nombreBDGestion = Convert.ToString(row["BDGESTION"]).Trim();

                    // Without both ids there is no remote instance to offboard, so the row is left
                    // alone.
                    if (string.IsNullOrWhiteSpace(businessId) || string.IsNullOrWhiteSpace(instanceId))
                    {
                        continue;
                    }

                    if (servicio == (int)TipoServicioSage.SageConnect || servicio == (int)TipoServicioSage.SageExpenses || servicio == (int)TipoServicioSage.ServicioSXP)
                    {
                        // The email is looked up again for each company, because every company has
                        // its own SXP admin.
                        email = _sxpUsuarioDA.ObtenerEmailAdministradorSXP(codigoEmpresa);
                        if (string.IsNullOrWhiteSpace(email))
                        {
                            throw new InvalidOperationException("No se encontró el email del administrador SXP");
                        }
                        // Failures inside this call are logged there and not rethrown, so the loop
                        // goes on to the next row.
                        await DesconectarServicioPorCambioLicencia(codigoEmpresa, businessId, instanceId, (TipoServicioSage)servicio, email, nombreBDGestion, entornoComponente, tokenStorageFolder);
                    }


                }
                FUNCTIONS._DisposeDatatable(dtEmpresas);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Reconnects each company whose stored license differs from the current one. The result is
        /// false when there is no license, when an exception occurs or when any reconnect fails;
        /// failed reconnects do not stop the remaining ones.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal bool ReconectarServiciosEmpresas(string grupo = "")
        {
            bool conErrores = false;

            try
            {
                // Without a current license nothing can be compared, so the attempt is written to
                // the SXP log as an error and false is returned.
                if (string.IsNullOrEmpty(LICENCIAS._Licencia))
                {
                    FUNCTIONS.ActivarLogSXP();
                    string mensajeSinLicencia = "No se encuentra la licencia vigente. Actualice la licencia.";
                    SageNetworkLogDA._LogWithServicioAndSyncInfo("", (int)eTipoAccionLog.ActualizacionLicenciaIntentoReconexionEmpresas, string.Empty, string.Empty, (int)eoTipoLog.Error, mensajeSinLicencia, string.Empty, "", (int)TipoServicioSage.ServicioSXP);
                    return false;
                }

                DataTable dt = DataAcces.ObtenerEmpresasConLicenciaDiferente(LICENCIAS._Licencia, grupo);
                if (dt == null || dt.Rows.Count == 0)
                {
                    // No companies to reconnect counts as success.
                    return true;
                }

                // A company can have one row per service. Grouping by trimmed code keeps one row
                // per company, so rows (0001, SXP), (0001, Expenses), (0002, SXP) lead to two
                // reconnects.
                var empresasAReconectar = dt.AsEnumerable()
                    .GroupBy(row => Convert.ToString(row["codigo"]).Trim())
                    .Select(g => g.First())
                    .ToList();

                var onboardingBU = CrearSXPOnboardingBU();

                foreach (DataRow row in empresasAReconectar)
                {
                    string codigoEmpresa = Convert.ToString(row["codigo"]).Trim();
                    if (!onboardingBU.ReconectarEmpresa(codigoEmpresa, TipoOrigenReconexionServicios.CambioDeLicencia))
                    {
                        conErrores = true;
                    }
                }
                FUNCTIONS._DisposeDatatable(dt);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return false;
            }

            return !conErrores;
        }

        /// <summary>
        /// Virtual so that a derived class can supply a different SXPOnboardingBU to
        /// ReconectarServiciosEmpresas.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected virtual SXPOnboardingBU CrearSXPOnboardingBU()
        {
            return new SXPOnboardingBU();
        }

        /// <summary>
        /// Offboards one company instance from a single service, picking the logic class and
        /// offboard call for that service. The outcome is written to the sync log with the
        /// service's description and the management database name. Exceptions, including the one
        /// for an unsupported service, are logged both to the error log and to the sync log, and
        /// are not rethrown.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async Task DesconectarServicioPorCambioLicencia(string codigoEmpresa, string businessId, string instanceId, TipoServicioSage servicio, string emailAdministrador, string bdGestion, SageSXSLogic.SageSXSEnvironment entorno, string tokenStorageFolder)
        {
            try
            {
                bool success = false;
                // The client info is built from the admin's email and the environment, and every
                // service's offboard call takes it.
                ClientSageIdInfoDTO infoCloudId = SXPHelperFunctions.CreateClientSageIdInfo(emailAdministrador, entorno);
                // These parses throw on malformed ids; the catch below logs that as a failed
                // disconnection.
                Guid businessIdGuid = new Guid(businessId);
                Guid instanceIdGuid = new Guid(instanceId);

                switch (servicio)
                {
                    case TipoServicioSage.SageConnect:
                        // Desconectar from SageConnect
                        var snlB2B = new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50();
                        var B2BLogic = new SageConnectLogic(entorno, emailAdministrador, snlB2B, tokenStorageFolder);
                        success = await B2BLogic.OffboardDorneNo(businessIdGuid, instanceIdGuid, infoCloudId);
                        break;

                    case TipoServicioSage.SageExpenses:
                        // Desconectar from Expenses
                        var expensesLogic = new SageExpensesLogic(entorno, emailAdministrador, new DorneNoConnectorTextPersonalizationExpenses(), tokenStorageFolder);
                        success = await expensesLogic.OffboardSageExpenses(businessIdGuid, instanceIdGuid, infoCloudId);
                        break;

                    case TipoServicioSage.ServicioSXP:
                        // Desconectar from SXP
                        var SXSLogic = new SageSXSLogic(entorno, emailAdministrador, new DorneNoConnectorTextPersonalizationBaseSXS(), tokenStorageFolder);
                        success = await SXSLogic.OffboardInstanceConnectedBridge(businessIdGuid, instanceIdGuid, infoCloudId);
                        break;

                    default:
                        // Caught by this method's own catch and logged there as a failed
                        // disconnection.
                        throw new NotSupportedException($"Tipo de servicio no soportado: {servicio}");
                }

                // Description used only in the log messages below.
                string servicioDescripcion = ObtenerDescripcionServicio(servicio);

                if (success)
                {
                    string mensajeExito = "Desconectado " + servicioDescripcion + " al cambiar de licencia siguiendo las indicaciones del usuario";
                    SageNetworkLogDA._LogWithServicioAndSyncInfo(codigoEmpresa, (int)eTipoAccionLog.DesconexionConLicenciaOnboardingCambiada, "", "", (int)eoTipoLog.Informacion, mensajeExito, "", "", (int)servicio, bdGestion);
                }
                else
                {
                    string mensajeError = "No se ha podido desconectar " + servicioDescripcion + " al cambiar de licencia";
                    SageNetworkLogDA._LogWithServicioAndSyncInfo(codigoEmpresa, (int)eTipoAccionLog.DesconexionConLicenciaOnboardingCambiada, "", "", (int)eoTipoLog.Error, mensajeError, "", "", (int)servicio, bdGestion);
                }

            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                string servicioDescripcion = ObtenerDescripcionServicio(servicio);
                string mensajeDetallado = "No se ha podido desconectar " + servicioDescripcion + " al cambiar de licencia";
                SageNetworkLogDA._LogWithServicioAndSyncInfo(codigoEmpresa, (int)eTipoAccionLog.DesconexionConLicenciaOnboardingCambiada, "", "", (int)eoTipoLog.Error, mensajeDetallado, "", "", (int)servicio, bdGestion);
            }
        }

        /// <summary>
        /// Readable name of each service for log messages; any other value gets a generic label.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private string ObtenerDescripcionServicio(TipoServicioSage servicio)
        {
            switch (servicio)
            {
                case TipoServicioSage.SageConnect:
                    return "Automatizar cobros";
                case TipoServicioSage.SageExpenses:
                    return "Sage Expenses";
                case TipoServicioSage.ServicioSXP:
                    return "Servicios cloud";
                default:
                    return "Servicio desconocido";
            }
        }

        /// <summary>
        /// Maps the network environment to the one the service logic classes take. Only
        /// Sandbox_internal and Production are mapped; any other value throws.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private SageSXSLogic.SageSXSEnvironment EnvironmentComponenteConnect(SageNetworkEnvironment.SageNetworkEnv entornoActual)
        {
            switch (entornoActual)
            {
                case SageNetworkEnvironment.SageNetworkEnv.Sandbox_internal:
                    return SageSXSLogic.SageSXSEnvironment.Sandbox;
                case SageNetworkEnvironment.SageNetworkEnv.Production:
                    return SageSXSLogic.SageSXSEnvironment.Production;
                default:
                    throw new NotSupportedException(string.Format("SageNetwork environment not supported {0}.", entornoActual));
            }
        }

        private string ObtenerClientIdCloudId()
        {
            // Pre_Prod is the default. Production is used only when CloudIDSage50 reports that the
            // production server is in use.
            var environment = Auth0CalleVanlientOptions.SageIDEnvironment.Pre_Prod;
            if (CloudIDSage50.Instance.UseProductionServer())
            {
                environment = Auth0CalleVanlientOptions.SageIDEnvironment.Production;
            }

            var auth0options = new Auth0CalleVanlientOptions(environment);
            // The client id is trimmed so padding in the options does not reach the request.
            return auth0options.ClientId.Trim();
        }

        [ExcludeFromCodeCoverage]
        private string ObtenerGUIDAplicacion(string empresa)
        {
            // Company GUID used by SaveSnEmpresa when no erpkey is given.
            return DataAcces.ObtenerGuidIdEmpresa(empresa);
        }

        [ExcludeFromCodeCoverage]
        private string ObtenerLetraPais(string pais)
        {
            return DataAcces.ObtenerLetraPais(pais);
        }

        [ExcludeFromCodeCoverage]
        private string ObtenerBusinessAddressIdEmpresa(string empresa)
        {
            return DataAcces.ObtenerBusinessAddressIdEmpresa(empresa);
        }
    }
}
