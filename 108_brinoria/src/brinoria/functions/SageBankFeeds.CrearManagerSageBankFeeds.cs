/*
 * Builds the bank-feeds cloud manager at runtime. Its types are resolved by name from the
 * bcEsEnsamblado assembly, so there is no compile-time reference to them. A settings object is
 * created first, holding the key storage, the logger, the environment, company identity, the
 * parent window handle and, in production only, licence data. That settings object is then passed
 * to the manager constructor, and the manager is stored in ManagerSageBankFeeds.
 */
namespace brinoria.functions
{
    using brinoria.db;
    using brinoria.ewbase;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using static brinoria.@global.EW_GLOBAL;

    public partial class SageBankFeeds
    {

        [ExcludeFromCodeCoverage]
        void CrearManagerSageBankFeeds()
        {
            SageBankFeedsKeyStorage oAuthKeyStorage = new SageBankFeedsKeyStorage();
            SageBankFeedsLogger appLogger = new SageBankFeedsLogger();

            Type BcEsManagerSettingsClass = bcEsEnsamblado.GetType("CallaBex.BankingCloud.BcEsManagerSettings");
            // The dynamic settings instance takes a fixed identifier string plus the key storage
            // and logger, in that positional order.
            dynamic manegrS50Instance = Activator.CreateInstance(BcEsManagerSettingsClass, new object[] { "callabex.50.accounts", oAuthKeyStorage, appLogger });

            SageBankFeeds.EntornoTrabajo nuevotrabajo = ObtenerEntornoTrabajo();
            Type t = bcEsEnsamblado.GetType("CallaBex.BankingCloud.BcEnvironment");
            dynamic nuevoTrabajo = Activator.CreateInstance(t);
            // The instance created just above is discarded. Enum.ToObject maps the local enum's
            // numeric value onto BcEnvironment, so both enums must share underlying values.
            nuevoTrabajo = Enum.ToObject(t, nuevotrabajo);
            
            manegrS50Instance.ConnectEnvironment = nuevoTrabajo;

            manegrS50Instance.ShowCallsResponsesApi = ObtenerShowApiCalls();
            
            string nombreEmpresa = Convert.ToString(_GetVariable("wc_empnombre1"));
            string nifEmpresa = Convert.ToString(_GetVariable("wc_empcif"));

            manegrS50Instance.CompanyName = nombreEmpresa.Trim();

            if (!string.IsNullOrWhiteSpace(nifEmpresa) && nifEmpresa.Length > 15)
            {
                // A 17-character tax number, for example, is cut to its first 15 characters.
                nifEmpresa = nifEmpresa.Substring(0, 15);
            }
            
            string lOrganizationID = Convert.ToString(DB.SQLValor("codcom", "1", "1", "sageid", "comunes"));


            // Missing values are sent as the literal text "null", while a missing CRM id becomes
            // an empty string.
            manegrS50Instance.CompanyVatNumber = (!string.IsNullOrWhiteSpace(nifEmpresa)) ? nifEmpresa.Trim() : "null";
            manegrS50Instance.CompanyZipCode = "null";
            manegrS50Instance.CompanyUserID = "null";
            manegrS50Instance.CompanyCrmID = lOrganizationID == null ? "" : lOrganizationID.Trim();
            manegrS50Instance.CompanyStdIndustryCode = "null";
            manegrS50Instance.OrganizationID = OrganizationID;
            manegrS50Instance.CompanyID = CompanyID;
            manegrS50Instance.ConnectAdminUserEmail = EmailAdmin;

            Form activeForm = obtenerFormularioActivo();

            if (activeForm != null)
            {
                try
                {
                    // If reading the handle throws, the error is swallowed and the property stays
                    // unset.
                    manegrS50Instance.ProductAppHandleAppWindow = activeForm.Handle;
                }
                catch (Exception)
                {
                }
            }

            if (nuevotrabajo == SageBankFeeds.EntornoTrabajo.PRODUCTION)
            {
                manegrS50Instance.LicenseInfoClientData = new Dictionary<string, string>();

                Dictionary<string, string> my_dictionary = new Dictionary<string, string>();

                string installationId = LICENCIAS._GuidInstalacion;
                installationId = installationId.Trim();
                string productPropertyId = "";

                if (!LICENCIAS._LicenciaCaducada && !LICENCIAS._LicenciaNoActualizada && AddonSagelicOk())
                {
                    productPropertyId = PRODUCTPROPERTYID_SAGELIC;
                }
                else
                {
                    // When the licence or addon check fails, the licence data still goes out, but
                    // with this placeholder id.
                    productPropertyId = "@@@@@@@@";

                    if (string.IsNullOrWhiteSpace(OrganizationID) && activeForm != null)
                    {
                        // The error key has three flags: expired, not updated and addon failure.
                        // An expired but updated licence with a working addon gives "1-0-0".
                        string strErrorEn = LICENCIAS._LicenciaCaducada ? "1-" : "0-";
                        strErrorEn += LICENCIAS._LicenciaNoActualizada ? "1-" : "0-";
                        strErrorEn += !AddonSagelicOk() ? "1" : "0";

                        FUNCTIONS._MessageBox("No se puede utilizar '" + BANKFEEDS_PRODUCTNAME_SPAIN + "', detectado problema con la licencia." + System.Environment.NewLine + System.Environment.NewLine + "Clave del error: " + strErrorEn, BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                my_dictionary.Add("installationId", installationId);
                my_dictionary.Add("productPropertyId", productPropertyId);

                manegrS50Instance.LicenseInfoLicenseData = my_dictionary;
            }

            Type BcEsBankingCloudManagerClass = bcEsEnsamblado.GetType("CallaBex.BankingCloud.BcEsBankingCloudManager");
            // This must run last, because the manager receives the fully configured settings
            // object.
            ManagerSageBankFeeds = Activator.CreateInstance(BcEsBankingCloudManagerClass, new object[] { manegrS50Instance });
        }

    }
}
