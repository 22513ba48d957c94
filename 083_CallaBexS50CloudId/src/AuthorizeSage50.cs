using Sage.CloudID.OAuthClient;
using Sage.CloudID.OAuthClient.WinForms;
using CallaBex.S50.CloudId.Properties;
using brinoria.db;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.IsolatedStorage;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using static CallaBex.S50.CloudId.Auth0CalleVanlientOptions;

namespace CallaBex.S50.CloudId
{
    /// <summary>
    /// Singleton sign-in entry point; set _baseTokenStoragePath before calling LoginS50Async.
    /// </summary>
    public class AuthorizeSage50
    {
        public string _baseTokenStoragePath = string.Empty;
        public string _errorMessage = string.Empty;

        private AuthorizeSage50() { }

        /// <summary>
        /// Starts a Login process
        /// </summary>
        /// <param name="predefinedEmail"> (Optional) If predefined email is present in the login prompt. In this way the user just have to add the password to login. </param>
        /// <param name="_sageIDEnvironment">PRE-PROD and PROD </param>
        /// <returns>An object of the class LoginResultSage50 that contains data about the authorization process result.</returns>
        public async Task<LoginResultSage50> LoginS50Async(string predefinedEmail, string predefinedGivenName, string predefinedFamilyName, SageIDEnvironment _sageIDEnvironment)
        {
            try
            {
                Auth0CalleVanlientOptions auth0_SageID_options = new Auth0CalleVanlientOptions(_sageIDEnvironment);

                // Email predefined
                SageIdServiceHelper.login_Hint = new Login_hint { FlowHint = "login", UserReference = predefinedEmail, GivenName = predefinedGivenName, FamilyName = predefinedFamilyName };

                // path where the tokens will be stored
                SageIdServiceHelper._baseTokenStoragePath = _baseTokenStoragePath;

                AuthorisationResult oAuthResult = await SageIdServiceHelper.GetAccessToken(
                                auth0_SageID_options.ClientId,
                                auth0_SageID_options.Scope,
                                auth0_SageID_options.Audience,
                                auth0_SageID_options.Domain,
                                true, predefinedEmail);

                // Any result without a non-blank access token is reported as a failed login with
                // AccessToken "error".
                if (oAuthResult == null || string.IsNullOrWhiteSpace(oAuthResult.AccessToken.RawToken.FromSecureString()))
                {
                    return new LoginResultSage50(false, "error", new DateTimeOffset(), null, null, null, null, null, null);
                }

                // email
                string userEmail = oAuthResult.IDToken.User.Identity.Name;

                // names
                string userGivenName = "";
                string userFamilyname = "";
                // The identity name is split at the first space: "Ana Ruiz Gil" gives given name
                // "Ana" and family name "Ruiz Gil"; with no space the whole name becomes the given
                // name and the family name stays empty.
                if (userEmail.Contains(" "))
                {
                    userGivenName = userEmail.Substring(0, userEmail.IndexOf(' '));
                    userFamilyname = userEmail.Substring(userEmail.IndexOf(' ') + 1);
                }
                else
                {
                    userGivenName = userEmail;
                }
       

                // ExpirationDate is the default DateTimeOffset and RefreshToken and CustomerID are
                // null even on success; Email is the email passed in, not the one from the token.
                return new LoginResultSage50(true, oAuthResult.AccessToken.RawToken.FromSecureString(), new DateTimeOffset(), null, oAuthResult.IDToken.RawToken,
                    null, predefinedEmail, userGivenName, userFamilyname);
                
            }
            catch (Exception _ex)
            {
                // On any exception the message is kept in _errorMessage and null is returned, so
                // callers must handle both null and Success false.
                _errorMessage = _ex.Message;
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Continuar, _ex, _ex.Message);
                return null;
            }
        }

        private static readonly Lazy<AuthorizeSage50> lazy = new Lazy<AuthorizeSage50>(() => new AuthorizeSage50());
        /// <summary>
        /// The field is filled as soon as the class initialises, so the Lazy wrapper does not delay
        /// creation.
        /// </summary>
        public static AuthorizeSage50 Instance = lazy.Value;


        public class LoginResultSage50
        {
            public Boolean Success;
            /// <summary>
            /// When Success is false, AccessToken contains "error". In other cases contains the access token.
            /// </summary>
            public string AccessToken;
            public DateTimeOffset ExpirationDate;
            public string RefreshToken;
            /// <summary>
            /// When Success is false, IdentityToken will be null. Other case contains the JWT which holds user’s profile information.
            /// </summary>
            public string IdentityToken;
            public string CustomerID;

            /// <summary>
            /// Other case contains the email of the logged in user.
            /// </summary>
            public string Email;
            /// <summary>
            /// Other case contains the given name (normally is the name) of the logged in user.
            /// </summary>
            public string GivenName;
            /// <summary>
            /// Other case contains the family name (normally is the surname(s)) of the logged in user.
            /// </summary>
            public string FamilyName;


            public LoginResultSage50(bool _success, string _accessToken, DateTimeOffset _expirationDate,
                string _refreshToken, string _identityToken, string _customerID, string _email, string _givenName, string _familyName)
            {
                Success = _success;
                AccessToken = _accessToken;
                ExpirationDate = _expirationDate;
                RefreshToken = _refreshToken;
                IdentityToken = _identityToken;
                CustomerID = _customerID;
                Email = _email;
                GivenName = _givenName;
                FamilyName = _familyName;
            }

        }
    }
}
