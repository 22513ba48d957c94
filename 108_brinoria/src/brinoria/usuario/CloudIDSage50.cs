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

        /// <summary>The program signs in against the production identity server.</summary>
        public bool UseProductionServer() => true;
    }
}
