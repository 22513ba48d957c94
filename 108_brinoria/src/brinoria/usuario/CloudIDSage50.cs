// Written from its callers (SageIDLogin, NuevoUsuarioBU, UnificacionUsuarios and the Expenses,
// Network and TalteTix onboarding): the program's cloud identity sign-in, ICloudIDSage50 over
// CallaBex.S50.CloudId.AuthorizeSage50, keeping the result of the last sign-in.
using System;
using System.Threading.Tasks;
using brinoria.interficies;
using CallaBex.S50.CloudId;

namespace brinoria.usuario
{
    public class CloudIDSage50 : ICloudIDSage50
    {
        private static readonly Lazy<CloudIDSage50> _oInstance = new Lazy<CloudIDSage50>(() => new CloudIDSage50());

        public static CloudIDSage50 Instance => _oInstance.Value;

        private AuthorizeSage50.LoginResultSage50 _oResultado;
        private string _cLastError = string.Empty;

        private CloudIDSage50() { }

        public async Task<bool> LoginCloudId(string prefilledEmail = "", string given_name = "", string family_name = "")
        {
            _cLastError = string.Empty;
            try
            {
                Auth0CalleVanlientOptions.SageIDEnvironment leEntorno = UseProductionServer()
                    ? Auth0CalleVanlientOptions.SageIDEnvironment.Production
                    : Auth0CalleVanlientOptions.SageIDEnvironment.Pre_Prod;
                // The tokens go to the program's own folder (SageExpensesSincroMethodManager's), and
                // the error of an earlier sign-in is not reported for this one.
                AuthorizeSage50.Instance._baseTokenStoragePath = System.IO.Path.Combine(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
                AuthorizeSage50.Instance._errorMessage = string.Empty;
                _oResultado = await AuthorizeSage50.Instance.LoginS50Async(prefilledEmail, given_name, family_name, leEntorno);
                if (_oResultado == null || !_oResultado.Success)
                    _cLastError = AuthorizeSage50.Instance._errorMessage;
                return _oResultado != null && _oResultado.Success;
            }
            catch (Exception loEx)
            {
                _oResultado = null;
                _cLastError = loEx.Message;
                return false;
            }
        }

        public string GetAccessToken() => _oResultado?.AccessToken ?? string.Empty;

        public string GetRefreshToken() => _oResultado?.RefreshToken ?? string.Empty;

        public DateTimeOffset? GetExpirationDate() => _oResultado?.ExpirationDate;

        public string GetCustomerID() => _oResultado?.CustomerID ?? string.Empty;

        public string GetEmail() => _oResultado?.Email ?? string.Empty;

        public string GetIdentityToken() => _oResultado?.IdentityToken ?? string.Empty;

        public string GetGivenName() => _oResultado?.GivenName ?? string.Empty;

        public string GetFamilyName() => _oResultado?.FamilyName ?? string.Empty;

        public string GetLastError() => _cLastError;

        /// <summary>
        /// Production unless config.ini's [SAGENETWORK_ENV] chooses the internal sandbox, as the
        /// Network and Expenses environments (SageNetworkEnvironment, SageExpensesEnvironment)
        /// read it to choose the services these client ids go with.
        /// </summary>
        public bool UseProductionServer()
        {
            string lcPathInicio = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_pathinicio"));
            return string.IsNullOrWhiteSpace(lcPathInicio)
                || brinoria.functions.FUNCTIONS.LeerConfigIni("[SAGENETWORK_ENV]", lcPathInicio, "config.ini").ToUpper() != "SANDBOX_INTERNAL";
        }
    }
}
