/*
 * Obtains and holds an OAuth access token for a Microsoft Graph account, plus a list of service
 * discoveries the token can reach. Grants are posted to the configured token endpoint with
 * RestSharp. Interactive login shows a dialog for an authorization code and exchanges it for a
 * token. It then probes each CapabilityType against Graph, keeps only the capabilities that
 * answered 200, and trades the refresh token for one bound to the first kept discovery. Direct
 * login, given a client ID and refresh token, skips the dialog and probing. Token, discoveries,
 * code and error text are instance state shared by every method; Clear resets them, and Logout
 * calls it after loading the logout page in a hidden browser.
 */
using Sage.DriveManagement.Interfaces;
using Sage.O365Auth.FormLogin;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Sage.O365Auth.Classes.Auth
{
    public class O365AuthTokenClient
    {
        /// <summary>
        /// Created anew on each Logout and kept in this field while the wait loop polls its
        /// ReadyState.
        /// </summary>
        private System.Windows.Forms.WebBrowser _webBrowserHiddenLogout = null;
        /// <summary>
        /// Replaced only by a 200 response in GetAccessToken(IO365AuthGrant); a failed request
        /// leaves the previous token in place.
        /// </summary>
        private O365AuthToken _token = null;
        private List<O365AuthDiscovery> _discoveries = null;
        /// <summary>
        /// Last code returned by the authorization dialog, exposed through AuthCode; empty after a
        /// cancelled dialog.
        /// </summary>
        private string _codeContext = null;
        
        #region "Props"
        public O365AuthToken Token
        {
            get { return _token; }
        }
        public List<O365AuthDiscovery> Discoveries
        {
            get { return _discoveries; }
            set { _discoveries = value; }
        }
        public string AuthCode
        {
            get { return _codeContext; }
        }
        public string UserEmail
        {
            get;
            set;
        }
        public string ErrorMessage
        {
            get;
            set;
        }
        /// <summary>
        /// Read here only to build the not-found message in Login.
        /// </summary>
        public string Capability
        {
            get;
            set;
        }
        public static string[] DefaultScopes
        {
            get
            {
                // A new array is built on each read; the token request and the dialog join it with
                // single spaces, e.g. "offline_access files.readwrite.all user.read ...".
                // offline_access is the scope under which the token endpoint issues a refresh
                // token, which Login reuses.
                return new string[] { 
                    "offline_access",
                    "files.readwrite.all",
                    "user.read",
                    "calendars.readwrite",
                    "contacts.readwrite",
                    "mail.readwrite",
                    "mail.send"
                };
            }
        }
        #endregion 

        #region "Public Methods"

        public bool Login()
        {
            // With no client ID or refresh token, the overload below takes the interactive
            // discovery path.
            return Login(null, null, null);
        }

        public bool Login(string userEmail, string clientID = null, string refreshToken = null)
        {
            bool isAuthenticated = false;
            #region "Permitir autenticación directa"
            // Set before either path so GetAuthorizationCode can pre-fill the dialog with it.
            UserEmail = userEmail;
            if (!string.IsNullOrEmpty(clientID) && !string.IsNullOrEmpty(refreshToken))
            {
                // Direct path: clientID is passed in the serviceResourceId slot of the
                // three-argument GetAccessToken, which throws if either value is blank.
                isAuthenticated = GetAccessToken(clientID, refreshToken, userEmail);
            }
            else
            {
                if (GetDiscoveryServices())
                {
                    O365AuthDiscovery fileDiscovery = null;
                    // The first entry is the first CapabilityType name, in enum order, whose Graph
                    // probe succeeded.
                    if (_discoveries.Count >= 1)
                    {
                        fileDiscovery = _discoveries[0];
                    }

                    if (fileDiscovery != null)
                    {
                        isAuthenticated = GetAccessToken(new O365AuthGrantRefreshToken(fileDiscovery.serviceResourceId, _token.RefreshToken));
                    }
                    else
                    {
                        ErrorMessage = string.Format(
                            "Capability not found in services discovered in O365 account. Capability: {0}",
                            Capability);
                    }
                }
            }
            #endregion
            return isAuthenticated;
        }

        /// <summary>
        /// Blocks the calling thread until the hidden browser has loaded the logout page or 30
        /// seconds have passed, pumping messages so navigation can advance. The session is cleared
        /// only after that, and the result is always true.
        /// </summary>
        public bool Logout()
        {
            _webBrowserHiddenLogout = new System.Windows.Forms.WebBrowser();
            _webBrowserHiddenLogout.Navigate(
                new Uri(
                    string.Format(
                    string.Concat(Config.UrlTokenLogOut, "?post_logout_redirect_uri={0}"),
                    System.Web.HttpUtility.UrlDecode(Config.OrganizationalAccountRedirectUri))));

            _webBrowserHiddenLogout.Visible = false;
            // A page that never reaches Complete (offline, or never finishing) stops the wait at the limit.
            DateTime limite = DateTime.Now.AddSeconds(30);
            // DoEvents lets the browser process its navigation messages; without it ReadyState
            // would not advance on this thread and the loop would always run the full 30 seconds.
            while (_webBrowserHiddenLogout.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete && DateTime.Now < limite)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            // dar de baja objetos de sesión.
            return Clear();
        }

        public O365AuthDiscovery GetDiscoveryByCapability(string capability)
        {
            O365AuthDiscovery disc = null;
            if (Discoveries != null)
            {
                // Exact, case-sensitive match on the capability name; returns null when nothing
                // matches or no discoveries exist.
                disc = Discoveries.Where(x => x.capability == capability).FirstOrDefault();
            }
            return disc;
        }

        public bool GetAccessToken(string serviceResourceId, string refreshToken, string userEmail)
        {
            bool authenticated = false;

            // Both checks run before any network call, so blank input raises
            // MissingMemberException instead of returning false.
            if (string.IsNullOrWhiteSpace(serviceResourceId))
            {
                throw new System.MissingMemberException("serviceResourceId");
            }
            else if (string.IsNullOrWhiteSpace(refreshToken))
            {
                throw new System.MissingMemberException("refreshToken");
            }
            else
            {
                UserEmail = userEmail;
                authenticated = GetAccessToken(
                    new O365AuthGrantRefreshToken(serviceResourceId, refreshToken));
                if (authenticated)
                {
                    // An existing non-empty list is left as is; only a null or empty one gets a
                    // single entry built from the resource id just granted.
                    if (_discoveries == null ||
                        _discoveries.Any() == false )
                    {
                        if (_discoveries == null)
                        {
                            _discoveries = new List<O365AuthDiscovery>();
                        }
                        // Añadir servicio al que se ha obtenido acceso (unlocked capacity) 
                        // de manera que que sea posible en siguientes accesos comprobar si
                        // seguimos teniendo acceso a el.
                        O365AuthDiscovery disc = new O365AuthDiscovery(serviceResourceId);
                        _discoveries.Add(disc);
                    }
                }
            }
            return authenticated;
        }
        
        public bool GetAccessToken(IO365AuthGrant grantType)
        {
            bool isOk = false;

            // A null grantType fails here with a NullReferenceException when Resource is read.
            if (string.IsNullOrWhiteSpace(grantType.Resource))
            {
                throw new System.MissingMemberException("Resource");
            }
            else if (string.IsNullOrWhiteSpace(grantType.Grant))
            {
                throw new System.MissingMemberException("Grant");
            }
            else          
            {
                #region "Config"
                string clientId = Config.OrganizationalAccountClientId;
                string clientSecret = Config.OrganizationalAccountClientSecret;
                string redirectUri = Config.OrganizationalAccountRedirectUri;
                #endregion

                // Token service.
                RestClient client = new RestClient(Config.UrlTokenService);
                RestRequest request = new RestRequest(Method.POST);
                // The grant supplies both the grant_type value and the name of the form field that
                // carries Grant, so one request body serves refresh-token and authorization-code
                // grants.
                request.AddParameter("grant_type", grantType.grantTypeName);
                request.AddParameter(grantType.grantName, grantType.Grant);
                request.AddParameter("client_id", clientId);
                string listScopes = DefaultScopes.Aggregate(
                    (x, y) => x + " " + y);
                request.AddParameter("scope", listScopes);
                // A null secret is sent as an empty field rather than omitted.
                request.AddParameter("client_secret",
                    clientSecret == null ? string.Empty : clientSecret);
                request.AddParameter("redirect_uri", redirectUri);

                IRestResponse<O365AuthToken> response = client.Execute<O365AuthToken>(request);
                // Only 200 counts as success; any other status, including a transport failure,
                // falls to the error branch.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    _token = response.Data;
                    isOk = true;
                }
                else
                {
                    // Reads error_description from the server's JSON body when present.
                    dynamic obj = JsonConvert.DeserializeObject(response.Content); // Contiene el json respuesta del server.
                    if (obj != null && obj["error_description"] != null)
                    {
                        ErrorMessage = obj["error_description"].ToString();
                    }
                    // response.ErrorMessage is used only while ErrorMessage is still empty, so
                    // text left from an earlier call stays in place.
                    if (string.IsNullOrEmpty(ErrorMessage))
                    {
                        ErrorMessage = response.ErrorMessage;
                    }
                }
            }
            return isOk;
        }

        /// <summary>
        /// Obtener un código de autorización con permisos de admnistración de servicios O365.
        /// </summary>
        /// <returns></returns>
        public string GetAuthorizationCode()
        {
            #region "Form Authentication"
            // The dialog receives the client settings, the joined scopes and the logout URL, and
            // reports its result through AuthzCode.
            O365AuthForm frm = new O365AuthForm();
            frm.AccountType = Config.AccountType;
            frm.AuthzService = Config.UrlTokenAuthorizationService;
            frm.ClientId = Config.OrganizationalAccountClientId;
            frm.ClientSecret = Config.OrganizationalAccountClientSecret;
            frm.Scope = DefaultScopes.Aggregate(
                (x, y) => x + " " + y);
            frm.UserEmail = string.IsNullOrEmpty(UserEmail) ?
                string.Empty :
                UserEmail;
            frm.RedirectUri = Config.OrganizationalAccountRedirectUri;
            frm.AuthzLogout = Config.UrlTokenLogOut;
            frm.ForceAuthentication = Config.ForceAuthentication;
            frm.EnableContextMenu = false;
            frm.EnableShortcuts = false;
            #endregion 

            System.Windows.Forms.DialogResult dr = frm.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                // Stored as well as returned, so AuthCode reflects the last successful dialog.
                _codeContext = frm.AuthzCode;
                return _codeContext;
            }
            else
            {
                // On cancel or any non-OK result, _codeContext is left as it was and an empty
                // string is returned.
                ErrorMessage = "No ha sido posible obtener el código de autenticación.";
            }
            return string.Empty;
        }

        /// <summary>
        /// Obtener servicios del usuario y administrarlos como discoveries
        /// </summary>
        /// <returns></returns>
        public bool GetDiscoveryServices()
        {
            bool isOk = false;
            // Local working list; entries reach _discoveries only after passing the probe loop.
            List<O365AuthDiscovery> discoveries = new List<O365AuthDiscovery>();
            // A cancelled dialog yields an empty code, which skips the token request and makes the
            // method return false.
            _codeContext = GetAuthorizationCode();
            if (!string.IsNullOrEmpty(_codeContext))
            {
                if (GetAccessToken(new O365AuthGrantAuthorizationCodeForDiscovery(_codeContext)))
                {
                    // Replaced only after a token is obtained, so a failed dialog or exchange
                    // leaves the previous discoveries untouched.
                    _discoveries = new List<O365AuthDiscovery>();

                    // Aquí se va a obtener los servicios disponibles del usuario.
                    #region "Discoveries"
                    foreach (string item in Enum.GetNames(typeof(CapabilityType)))
                    {
                        // General data.
                        O365AuthDiscovery disc = new O365AuthDiscovery();
                        // Each enum name becomes a candidate; GetServiceId maps it to a service id
                        // and to a relative Graph path.
                        disc.capability = item;
                        disc.serviceApiVersion = "v1.0";
                        disc.serviceId = GetServiceId(item, true);
                        disc.serviceResourceId = GetServiceId(item, false);
                        disc.serviceEndpointUri = string.Format("{0}/{1}", @"https://graph.microsoft.com", "v1.0");
                        discoveries.Add(disc);
                    }
                    // Ahora comprobamos el aceso a cada recurso.
                    for (int i = 0; i < discoveries.Count; i++)
                    {
                        RestClient client = new RestClient(discoveries[i].serviceEndpointUri);
                        RestRequest request = new RestRequest(discoveries[i].serviceResourceId, Method.GET);
                        request.AddHeader("Authorization",
                            string.Format("Bearer {0}", _token.AccessToken));
                        IRestResponse response = client.Execute(request);
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            // One successful probe is enough for a true result, even if other
                            // capabilities fail.
                            isOk = true;
                        }
                        else
                        {
                            // Permission not granted.
                            discoveries[i].capability = string.Empty;
                            // Get error description.
                            JObject obj = JObject.Parse(response.Content);
                            // Guard error message.
                            ErrorMessage = obj["error"]["message"].ToString();
                        }
                    }
                    // Ya hemos hecho la prueba contra GraphAPI,
                    // Seguir Guardando los resultados de los discoveries que tengan servicio.
                    for (int i = 0; i < discoveries.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(discoveries[i].capability))
                        {
                            // Añadir el path API a Service Resource Id.
                            discoveries[i].serviceResourceId = string.Format("{0}/{1}",
                                discoveries[i].serviceEndpointUri,
                                discoveries[i].serviceResourceId);
                            // Solo guardar discoveries que contengan servicios en
                            // el objeto "visible-global" _discoveries.
                            _discoveries.Add(discoveries[i]);
                        }
                    }
                    #endregion
                }
            }
            return isOk;
        }

        /// <summary>
        /// With identifier true, returns the service id; with false, returns the Graph path
        /// relative to v1.0. Calendar, Mail and Contacts share O365_EXCHANGE. Names outside the
        /// four cases give an empty string.
        /// </summary>
        private string GetServiceId(string capability, bool identifier)
        {
            string serviceId = string.Empty;
            switch (capability)
            {
                case "MyFiles":
                    serviceId = identifier ?
                        "O365_SHAREPOINT" :
                        "me/drives";
                    break;
                case "Calendar":
                    serviceId = identifier ?
                        "O365_EXCHANGE" :
                        "me/calendars"; ;
                    break;
                case "Mail":
                    serviceId = identifier ?
                        "O365_EXCHANGE" :
                        "me/messages"; ;
                    break;
                case "Contacts":
                    serviceId = identifier ?
                        "O365_EXCHANGE" :
                        "me/contacts"; ;
                    break;
            }
            return serviceId;
        }

        public bool Clear()
        {
            // Drops every piece of session state, so Token, Discoveries and AuthCode read null
            // afterwards.
            _token = null;
            _discoveries = null;
            _codeContext = null;
            UserEmail = null;
            ErrorMessage = null;
            // Always true; Logout returns this value as its own result.
            return true;
        }
        #endregion
    }
}
