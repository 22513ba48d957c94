/*
 * Collects the data needed to register the current company, user, license and installation with
 * the expenses service. Each group is returned as a string dictionary keyed by the field names the
 * caller sends. Company and user lookups go through an ISageExpensesOnboardingDA resolved from the
 * dependency injector when the object is built, and they read only the first row of each table.
 * License data comes from LICENCIAS, and environment data comes from EW_GLOBAL variables. Results
 * and errors are written back through the same data-access object. sincronizacionInicial logs an
 * error when there is no connection; otherwise it starts a background task on the main form if no
 * sync is running.
 */
using Auth0.OidcClient;
using log4net;
using Microsoft.OData.Edm.Validation;
using Microsoft.Win32;
using CallaBex.S50.CloudId;
using CallaBex.S50.SageExpenses.DataAccess;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CallaBex.S50.SageExpenses.Negocio
{
	internal class SageExpensesOnboardingBU
	{
		/// <summary>
		/// Set in the constructor; every query and write in the class goes through it.
		/// </summary>
		private ISageExpensesOnboardingDA _onboardingDA;
		/// <summary>
		/// Captured when the object is created, so the user stays the one who was current then.
		/// SaveSnUsrcfg and UpdateUsuariosSxpuserid read Usuario._This afresh instead.
		/// </summary>
		brinoria.usuario.Usuario usuarioSageExpenses = Usuario._This;

		internal SageExpensesOnboardingBU()
		{
			_onboardingDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<ISageExpensesOnboardingDA>();
		}

		/// <summary>
		/// Returns null, not an empty dictionary, when the company has no row, so callers must
		/// check for null. The name is nombre2, falling back to nombre when nombre2 is blank.
		/// </summary>
		public Dictionary<string, string> InfoEmpresa(string codigoEmpresa)
		{
			DataTable infoEmpresa = _onboardingDA.GetEmpresa(codigoEmpresa);
			Dictionary<string, string> dictInfoEmpresa = new Dictionary<string, string>();
			if (infoEmpresa != null && infoEmpresa.Rows.Count > 0)
			{
				string nombre2 = Convert.ToString(infoEmpresa.Rows[0]["nombre2"]).Trim();
				if (string.IsNullOrWhiteSpace(nombre2))
				{
					nombre2 = Convert.ToString(infoEmpresa.Rows[0]["nombre"]).Trim();
				}
				// Math.Min keeps Substring in range: a 75-character name becomes its first 60
				// characters, and a 40-character name is kept whole.
				dictInfoEmpresa.Add("Name", nombre2.Substring(0, Math.Min(nombre2.Length, 60)));
				dictInfoEmpresa.Add("TaxNumber", Convert.ToString(infoEmpresa.Rows[0]["cif"]).Trim());
				dictInfoEmpresa.Add("Type", "main");
				dictInfoEmpresa.Add("Line1And2", Convert.ToString(infoEmpresa.Rows[0]["direccion"]).Trim());
				dictInfoEmpresa.Add("City", Convert.ToString(infoEmpresa.Rows[0]["poblacion"]).Trim());
				dictInfoEmpresa.Add("PostCode", Convert.ToString(infoEmpresa.Rows[0]["codpos"]).Trim());
				dictInfoEmpresa.Add("County", Convert.ToString(infoEmpresa.Rows[0]["provincia"]).Trim());
				// ObtenerPais runs its own query on each call, so Country and RegisteredCountry
				// each hit data access, and both are null when the company has no country row.
				dictInfoEmpresa.Add("Country", ObtenerPais(codigoEmpresa));
				dictInfoEmpresa.Add("Telephone", Convert.ToString(infoEmpresa.Rows[0]["telefono"]).Trim());
				dictInfoEmpresa.Add("Mobile", Convert.ToString(infoEmpresa.Rows[0]["mobil"]).Trim());
				dictInfoEmpresa.Add("Email", Convert.ToString(infoEmpresa.Rows[0]["email"]).Trim());
				string http = Convert.ToString(infoEmpresa.Rows[0]["http"]).Trim();
				// The website is capped at 50 characters in the same way as the name.
				dictInfoEmpresa.Add("Website", http.Substring(0, Math.Min(http.Length, 50)));
				dictInfoEmpresa.Add("RegistrationNumber", "");
				dictInfoEmpresa.Add("RegisteredLocation", "");
				dictInfoEmpresa.Add("RegisteredCountry", ObtenerPais(codigoEmpresa));
				// This is the company's guid_id from GetGuidEmpresa, or null when there is none.
				dictInfoEmpresa.Add("ExternalID", ObtenerGUIDAplicacion(codigoEmpresa));

				return dictInfoEmpresa;
			}
			return null;
		}

		/// <summary>
		/// The lookup uses the captured user's code, not codigoEmpresa. With no email row, the
		/// result is an empty dictionary rather than null.
		/// </summary>
		public Dictionary<string, string> InfoSageId(string codigoEmpresa)
		{
			Dictionary<string, string> dictInfoSageId = new Dictionary<string, string>();
			DataTable infoSageId = _onboardingDA.GetEmailSageIdUsuario(usuarioSageExpenses._Codigo);
			if (infoSageId != null && infoSageId.Rows.Count > 0)
			{
				dictInfoSageId.Add("UserSageIdEmail", Convert.ToString(infoSageId.Rows[0]["email"]).Trim());
				// This client ID depends on whether CloudIDSage50 reports the production server.
				// It is not the config.ini-based ID that InfoSageIdToken sends.
				dictInfoSageId.Add("UserSageIdAppClientID", ObtenerClientIdCloudId());
				dictInfoSageId.Add("UserSageIdLocale", "es-ES");

			}
			return dictInfoSageId;
		}

		/// <summary>
		/// Trim is called on _NombrePersona and _IdUsuario, so both must be non-null. The last name
		/// follows the fallback chain in ObtenerUserLastName.
		/// </summary>
		public Dictionary<string, string> InfoUser(string codigoEmpresa)
		{
			return new Dictionary<string, string>
			{
				{ "UserFirstName", usuarioSageExpenses._NombrePersona.Trim() },
				{ "UserLastName", ObtenerUserLastName(usuarioSageExpenses) },
				{ "UserInitials", ""},
				{ "UserLocale", "es-ES" },
				{ "UserExternalId", usuarioSageExpenses._IdUsuario.Trim() },
			};
		}

		/// <summary>
		/// Both expiry entries come from LICENCIAS._FechaExpiracion in yyyy-MM-dd form. The add-on
		/// check chooses both the license type text and the productPropertyId inside the payload.
		/// </summary>
		public Dictionary<string, string> InfoLicense(string codigoEmpresa)
		{
			Dictionary<string, string> dictInfoLicense = new Dictionary<string, string>();

			dictInfoLicense.Add("Application", "callabex.50.accounts");
			dictInfoLicense.Add("AppVersion", sage._50.VersionNumber._ObtenerVersionDelPrograma());
			dictInfoLicense.Add("LicenceProvider", "es.sls");
			dictInfoLicense.Add("Product", "sage50ES");
			dictInfoLicense.Add("ProductExpires", LICENCIAS._FechaExpiracion.ToString("yyyy-MM-dd"));
			dictInfoLicense.Add("ProductLicenseType", ObtenerLicenseType());
			dictInfoLicense.Add("AdditionalProductLicense", "ext_findity");

			//Sage Expenses
			if (LICENCIAS.BuscarAddonSageLicensing("ASF50EXPENSESEXT"))
			{
				//Sage Expenses Premium
				dictInfoLicense.Add("AdditionalProductLicenseType", "ext_findity_premium_desktop");
				// The JSON payload is built by string concatenation, giving
				// {"installationId":"<installation guid>","productPropertyId":"<id>"}.
				dictInfoLicense.Add("LicenceDataPayload", 
						"{\"installationId\":\"" + LICENCIAS._GuidInstalacion + "\",\"productPropertyId\":\"11800153\"}");
			}
			else
			{
				//Sage Expenses Standard
				dictInfoLicense.Add("AdditionalProductLicenseType", "ext_findity_standard_desktop");

				dictInfoLicense.Add("LicenceDataPayload", 
					"{\"installationId\":\"" + LICENCIAS._GuidInstalacion + "\",\"productPropertyId\":\"11800152\"}");
			}

			dictInfoLicense.Add("AdditionalProductExpires", LICENCIAS._FechaExpiracion.ToString("yyyy-MM-dd"));

			return dictInfoLicense;
		}

		/// <summary>
		/// AccountId is an empty string when ObtenerSNAccid returns no row.
		/// </summary>
		public Dictionary<string, string> InfoAccount(string codigoEmpresa)
		{
			return new Dictionary<string, string>
			{
				{ "ExternalID", ObtenerExternalId() },
				{ "ExternalSource", "es.sls"}, //fixed
				{ "AccountId", ObtenerAccountId(codigoEmpresa)}
			};
		}

		/// <summary>
		/// ManagingAccountId and BackofficeId carry the same cloud enablement code. SuscriptionId
		/// joins that code and the license with a hyphen, so code "X" and license "L" give "X-L".
		/// </summary>
		public Dictionary<string, string> InfoSuscription(string codigoEmpresa)
		{
			string externalId = ObtenerExternalId();
			return new Dictionary<string, string>
			{
				{ "ManagingAccountId", externalId },
				{ "BackofficeId", externalId},
				{ "BackofficeSource", "es.sls"},
				{ "SuscriptionId", externalId+"-"+LICENCIAS._Licencia },
				{ "Origin", "Sage 50 Spain" }
			};
		}

		/// <summary>
		/// The client ID comes from the SageExpensesEnvironment singleton, so it reflects
		/// config.ini as read once per process. The email is an empty string when not found.
		/// </summary>
		public Dictionary<string, string> InfoSageIdToken(string codigoEmpresa)
		{
			return new Dictionary<string, string>
			{
				{ "SageIDclientId", ObtenerSageIdClientId() },
				{ "SageIDredirectUri", "https://www.vendor.example/es-es/" },
				{ "Device", Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim()},
				{ "UserSageIdEmail", ObtenerSageIdEmail() },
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
		/// IDSAGE50 and GUID_ID come from the first installation row for the current group's
		/// _Codigo, and both stay empty when there is no row.
		/// </summary>
		public Dictionary<string, string> InfoCompanyInstallation(string codigoEmpresa)
		{
			Dictionary<string, string> dictInstallation = new Dictionary<string, string>();

			string grupo = new GrupoEmpresa(FUNCTIONS._Grupo_Actual())._Codigo.Trim();
			DataTable dataSage50 = _onboardingDA.GetInstallationInfoGrupoEmp(grupo);
			string sage50Id = "";
			string grupoGuid = "";
			if (dataSage50 != null && dataSage50.Rows.Count > 0)
			{
				sage50Id = Convert.ToString(dataSage50.Rows[0]["IDSAGE50"]).Trim();
				grupoGuid = Convert.ToString(dataSage50.Rows[0]["GUID_ID"]).Trim();
			}

			string macId = "";
			// OpenSubKey returns null when the key is missing, which leaves macId empty; the using
			// block disposes the key.
			using (RegistryKey baseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
			{
				if (baseKey != null)
				{
					macId = Convert.ToString(baseKey.GetValue("MachineGuid")).Trim();
				}
			}

			string location = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();

			// Backslashes in the location are doubled so it stays a valid JSON string: C:\Data
			// becomes C:\\Data. The other values are inserted as they are.
			string jsonStr = "{\"MachineName\":\"" + macId + "\",\"Location\":\"" + location.Replace("\\", "\\\\") + "\",\"IdSage50\":\"" + sage50Id + "\",\"IdGrupo\":\"" + grupoGuid + "\"}";

			// InstallationID repeats the IdSage50 value that is also inside the JSON.
			dictInstallation.Add("InstallationID", sage50Id);
			dictInstallation.Add("InstallationConfiguration", jsonStr);
			dictInstallation.Add("InstallationType", "Desktop");

			return dictInstallation;
		}

		public void saveLogDatos(string empresa, int tnTipoSync, int tnResultado, string descrip, TipoServicioSage toTipoServicio, string syncInfo)
		{
			_onboardingDA.InsertLogDatos(empresa, tnTipoSync, tnResultado, descrip, toTipoServicio, syncInfo);
		}

		/// <summary>
		/// The company GUID is looked up first and passed to the insert, and it is null when the
		/// company has none.
		/// </summary>
		public void saveDatosEmpresa(string empresa, string datasetId, string instanceId, string businessId, string rawResponse, string rawAddress, TipoServicioSage toTipoServicioCloud, string findityCompanyId, bool tlHayCuentasEnviar, string installationCfg, string accountId)
		{
			string guidAplicacion = ObtenerGUIDAplicacion(empresa);
			_onboardingDA.InsertDatosEmpresa(empresa, guidAplicacion, datasetId, instanceId, businessId, rawResponse, rawAddress, toTipoServicioCloud, findityCompanyId, tlHayCuentasEnviar, installationCfg, accountId);
		}

		public void UpdateTimeStampLicenciaEmpresa(string empresa)
		{
			string guidAplicacion = ObtenerGUIDAplicacion(empresa);
			_onboardingDA.UpdateTimeStampLicenciaEmpresa(empresa);
		}

		public DataTable GetEmpresasParaActualizarLicencia()
		{
			return _onboardingDA.GetEmpresasParaActualizarLicencia();
		}

		/// <summary>
		/// Uses the current group's _CodPripal, whereas InfoCompanyInstallation keys on _Codigo.
		/// </summary>
		public void UpdateGruposEmp(string organizationId, string userId, string productSubscriptionId, string companyId)
		{
			//Update SNOrgId, SNUserId, SNSubscrId and SNCompany for current Grupo
			GrupoEmpresa grupoEmp = new GrupoEmpresa(FUNCTIONS._Grupo_Actual());
			string grupo = grupoEmp._CodPripal.Trim();

			_onboardingDA.UpdateDatosGruposEmp(grupo, organizationId, userId, productSubscriptionId, companyId);
		}

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public void SaveSnUsrcfg(string empresa)
		{
			string usuarioId = Usuario._This._Codigo;
			string userName = Usuario._This._IdUsuario;

			//registrar perfil en snusrcfgsxp para ese usuario, EMPRESA+ UsuarioId + userName(login) + profile(Sage50ES_Administrator)
			_onboardingDA.CrearRegistroSnUsrcfgSXP(empresa, usuarioId, userName, "Sage50ES_Administrator");
		}

		public void UpdateUsuariosSxpuserid(string userid)
		{
			//registro del usuario que se ha logado sageId para usarlo luego en el cliente
			string usuarioId = Usuario._This._Codigo; 
			_onboardingDA.UpdateUsuariosSxpuserid(usuarioId, userid);
		}

		/// <summary>
		/// Passes fixed codes 7 and 3 as tnTipoSync and tnResultado, and uses the error text as
		/// both the description and the sync info.
		/// </summary>
		public void saveLogDatosError(string empresa, string error, TipoServicioSage toTipoServicio)
		{
			_onboardingDA.InsertLogDatos(empresa, 7, 3, error, toTipoServicio, error);
		}

		/// <summary>
		/// Returns as soon as the task starts, and nothing waits for it. If the main form is not
		/// open, or it reports a sync already running, nothing happens and nothing is logged.
		/// </summary>
		public void sincronizacionInicial(string empresa)
		{
			if (!FUNCTIONS.InternetOk())
			{
				saveLogDatosError(empresa, "No se puede sincronizar datos con Sage Expenses porque no hay conexión a internet o hay alguna incidencia técnica." + Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.", TipoServicioSage.SageExpenses);
				return;
			}
			// Looks the form up by name in Application.OpenForms; the cast assumes the form with
			// that name is a frmPrincipal.
			Form fPrincipal = Application.OpenForms["frmPrincipal"];
			if (fPrincipal != null)
			{
				sage._50.Forms.frmPrincipal _50_Principal = (sage._50.Forms.frmPrincipal)fPrincipal;
				if (!_50_Principal._IsSyncingSageNetwork)
				{
					// The task is created unstarted and stored on the form before Start, so the
					// form keeps a reference to the running sync.
					_50_Principal.TaskSageNetwork = new System.Threading.Tasks.Task(() => 
					{ SincronizarSageNetwork(empresa); });
					_50_Principal.TaskSageNetwork.Start();
				}
			}
		}

		private void SincronizarSageNetwork(string empresa)
		{
		}

		private string ObtenerPais(string empresa)
		{
			DataTable pais = _onboardingDA.GetLetraPais(empresa);
			if (pais != null && pais.Rows.Count > 0)
			{
				return Convert.ToString(pais.Rows[0]["letra"]).Trim();
			}
			return null;
		}

		private string ObtenerRegistroMercantil(string empresa)
		{
			DataTable registro = _onboardingDA.GetRegistroMercantil(empresa);
			if (registro != null && registro.Rows.Count > 0)
			{
				return Convert.ToString(registro.Rows[0]["codadmin"]).Trim() +
					", Tomo " + Convert.ToString(registro.Rows[0]["tomo"]).Trim() +
					", Libro " + Convert.ToString(registro.Rows[0]["libro"]).Trim() +
					", Sección " + Convert.ToString(registro.Rows[0]["seccion"]).Trim() +
					", Folio " + Convert.ToString(registro.Rows[0]["folio"]).Trim() +
					", Hoja " + Convert.ToString(registro.Rows[0]["hoja"]).Trim();
			}
			return null;
		}

		private string ObtenerRegistroMercantilNombre(string empresa)
		{
			DataTable registro = _onboardingDA.GetRegistroMercantil(empresa);
			if (registro != null && registro.Rows.Count > 0)
			{
				return Convert.ToString(registro.Rows[0]["reg_mer"]).Trim();
			}
			return null;
		}

		private string ObtenerGUIDAplicacion(string empresa)
		{
			DataTable guid = _onboardingDA.GetGuidEmpresa(empresa);
			if (guid != null && guid.Rows.Count > 0)
			{
				return Convert.ToString(guid.Rows[0]["guid_id"]).Trim();
			}
			return null;
		}

		private string ObtenerClientIdCloudId()
		{
			// Starts from Pre_Prod and switches to Production only when CloudIDSage50 reports the
			// production server.
			Auth0CalleVanlientOptions.SageIDEnvironment environment = Auth0CalleVanlientOptions.SageIDEnvironment.Pre_Prod;
			if (CloudIDSage50.Instance.UseProductionServer())
			{
				environment = Auth0CalleVanlientOptions.SageIDEnvironment.Production;
			}

			var options = new Auth0CalleVanlientOptions(environment);
			string clientId = options.ClientId;

			return clientId.Trim();
		}

		/// <summary>
		/// Fallback order is the surname, then the first name, then _Nombre. For example, a blank
		/// surname with a first name present returns the trimmed first name.
		/// </summary>
		private string ObtenerUserLastName(Usuario usuario)
		{
			if (!string.IsNullOrWhiteSpace(usuario._ApellidosPersona))
			{
				return usuario._ApellidosPersona.Trim();
			}
			if (!string.IsNullOrWhiteSpace(usuario._NombrePersona))
			{
				return usuario._NombrePersona.Trim();
			}

			return usuario._Nombre.Trim();
		}

		private string ObtenerAccountId(string empresa)
		{
			DataTable account = _onboardingDA.ObtenerSNAccid(empresa);
			if (account != null && account.Rows.Count > 0)
			{
				return Convert.ToString(account.Rows[0]["ACCOUNTID"]).Trim();
			}
			return "";
		}

		private string ObtenerExternalId()
		{
			return LICENCIAS.CloudEnablementCode;
		}

		/// <summary>
		/// wn_TipoProd 0 gives Essential and 1 gives Standard. 2 gives Premium when
		/// wn_AsesorContable is 0, and AsesorContable otherwise. Any other value keeps the Premium
		/// default.
		/// </summary>
		private string ObtenerLicenseType()
		{
			string result = "Sage50ES_Premium";
			switch (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")))
			{
				case 0:
					result = "Sage50ES_Essential";
					break;
				case 1:
					result = "Sage50ES_Standard";
					break;
				case 2:
					if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) == 0)
					{
						result = "Sage50ES_Premium";
					}
					else
					{
						result = "Sage50ES_AsesorContable";
					}
					break;
			}

			return result;
		}

		private string ObtenerSageIdClientId()
		{
			return SageExpensesEnvironment.Instance.ClientId;
		}

		/// <summary>
		/// Same query as InfoSageId, but returns an empty string when the user has no email row.
		/// </summary>
		private string ObtenerSageIdEmail()
		{
			DataTable infoSageId = _onboardingDA.GetEmailSageIdUsuario(usuarioSageExpenses._Codigo);
			if (infoSageId != null && infoSageId.Rows.Count > 0)
			{
				return Convert.ToString(infoSageId.Rows[0]["email"]).Trim();
			}
			return "";
		}

		private string ObtenerOrgId()
		{
			GrupoEmpresa grupoEmp = new GrupoEmpresa(FUNCTIONS._Grupo_Actual());
			string grupo = grupoEmp._CodPripal.Trim();

			DataTable org = _onboardingDA.ObtenerOrgId(grupo);
			if (org != null && org.Rows.Count > 0)
			{
				return Convert.ToString(org.Rows[0]["sn_orgid"]).Trim();
			}
			return "";
		}

		private string ObtenerSageNetworkCompanyId()
		{
			GrupoEmpresa grupoEmp = new GrupoEmpresa(FUNCTIONS._Grupo_Actual());
			string grupo = grupoEmp._CodPripal.Trim();

			DataTable company = _onboardingDA.ObtenerCompanyId(grupo);
			if (company != null && company.Rows.Count > 0)
			{
				return Convert.ToString(company.Rows[0]["companyid"]).Trim();
			}
			return "";
		}

	}
}
