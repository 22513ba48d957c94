/*
 * Sends GET or POST requests to one fixed URL, passing a token to HttpComunication, and logs in to
 * fetch a new token when needed. _HttpRequest is the entry point. With no token it logs in first.
 * Otherwise it tries once with the current token, and on any non-200 outcome it logs in and
 * retries once. Login posts a username and a hashed password to the base URL plus "WS/login" and
 * reads a JSON "token" field. The caller gets the response body only on a final 200, otherwise "",
 * and lastRequestStatus keeps the last status seen.
 */
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

namespace CallaBex.S50.Update.Classes
{
    public class JWT
    {
        #region Atributos de Clase

        private string _url;
        private string _token;
        /// <summary>
        /// Replaced by a new instance on every login and every call, so it always holds the client
        /// most recently created.
        /// </summary>
        private HttpComunication _httpComunication;

        /// <summary>
        /// Left unchanged when a call produces no response object, so after a network failure it
        /// still shows the previous request's status.
        /// </summary>
        public HttpStatusCode lastRequestStatus { get;  private set; }

        #endregion Atributos de Clase

        #region Constructor

        /// <summary>
        /// An empty or whitespace token makes the first _HttpRequest log in before sending
        /// anything.
        /// </summary>
        public JWT(string url, string token)
        {
            _token = token;
            _url = url;
        }

        #endregion Constructor

        #region Metodos

        public enum HttpMethod
        {
            GET,
            POST
        };

        /// <summary>
        /// tcParams is only sent for POST. Example: the token is set, the first call returns 401,
        /// login succeeds and the retry returns 200, so the retry's body is returned and
        /// lastRequestStatus is OK.
        /// </summary>
        public string _HttpRequest(HttpMethod method, string tcParams = "")
        {
            HttpWebResponse loRespuesta = null;
            string lcRespuesta;

            if (string.IsNullOrWhiteSpace(_token))
            {
                lcRespuesta = GetTokenAndCallOriginalMethod(method, tcParams, ref loRespuesta);

                if (loRespuesta != null)
                {
                    lastRequestStatus = loRespuesta.StatusCode;
                }

                // If login itself fails, loRespuesta still holds the login response, so the status
                // recorded is the login's.
                return loRespuesta?.StatusCode == HttpStatusCode.OK ? lcRespuesta : "";
            }

            // Primer intento
            lcRespuesta = CallOriginalMethod(method, tcParams, ref loRespuesta);

            if (loRespuesta != null)
            {
                lastRequestStatus = loRespuesta.StatusCode;
            }

            // Si la respuesta fue 200 OK salimos del método y devolvemos la respuesta
            if (loRespuesta?.StatusCode == HttpStatusCode.OK) return lcRespuesta;

            /* Si llegamos a este punto es porque el token no es válido
             * Volvemos a intentarlo solicitando un nuevo token y reenviando el original
             */

                // Segundo intento
            lcRespuesta = GetTokenAndCallOriginalMethod(method, tcParams, ref loRespuesta);

            if (loRespuesta != null)
            {
                lastRequestStatus = loRespuesta.StatusCode;
            }

            return loRespuesta?.StatusCode == HttpStatusCode.OK ? lcRespuesta : "";
        }

        private string GetTokenAndCallOriginalMethod(HttpMethod method, string tcParams, ref HttpWebResponse loRespuesta)
        {
            _httpComunication = new HttpComunication("", "", 15000);
            

            // The login URL is built from the part of _url before "WS/", e.g. "srv/app/WS/files"
            // gives "srv/app/WS/login".
            string lcToken = _httpComunication._Post(_GetBaseUrl(_url) + "WS/login", "username=" + ObtenerUsuario()+"&password="+ObtenerPassword(), ref loRespuesta);

            if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
            {
                try
                {
                    JavaScriptSerializer ser = new JavaScriptSerializer();
                    // A null result keeps the previous token; a parse exception returns "" without
                    // sending the original request.
                    var tokenResponse = ser.Deserialize<Token>(lcToken);
                    if (tokenResponse != null)
                    {
                        _token = tokenResponse.token;
                    }
                }
                catch (Exception)
                {
                    return "";
                }

                // Resends the original request with the new token; its response replaces the login
                // response in loRespuesta.
                return CallOriginalMethod(method, tcParams, ref loRespuesta);
            }

            // Clearing the token makes the next _HttpRequest go straight to login.
            _token = string.Empty;
            return "";
        }

        private string CallOriginalMethod(HttpMethod method, string tcParams, ref HttpWebResponse loRespuesta)
        {
            // Reset so that, when no response comes back, the caller sees null rather than an
            // earlier response.
            loRespuesta = null;

            _httpComunication = new HttpComunication(_token, 15000);

            switch (method)
            {
                case HttpMethod.GET: return _httpComunication._Get(_url, ref loRespuesta);
                case HttpMethod.POST: return _httpComunication._Post(_url, tcParams, ref loRespuesta);
                // Reached only for values cast outside GET and POST.
                default: throw new NotSupportedException();
            }
        }

        #endregion Metodos

        #region Estructuras

        private class Token
        {
            public string token;
        }

        #endregion Estructuras

        #region Privados


        private string ObtenerUsuario()
        {
            return ObtenerLicencia(); 
        }

        private string ObtenerPassword()
        {
            // The password is the first 40 hex characters, lowercased, of the SHA-512 of a fixed
            // prefix joined to the licence string.
            return GenerateSHA512String("<PASSWORD_SALT>" + ObtenerLicencia()).Substring(0, 40).ToLower();
        }

        private string ObtenerLicencia()
        {
            return "S50";
        }
        public static string _GetBaseUrl(string url)
        {
            // When "WS/" is absent, Split yields the whole URL, so it is returned unchanged.
            return url.Split(new string[] { "WS/" }, StringSplitOptions.None)[0];
        }

        /// <summary>
        /// Hashes the UTF-8 bytes; the 64-byte digest becomes 128 uppercase hex characters.
        /// </summary>
        public static string GenerateSHA512String(string inputString)
        {
            string sha512String;
            using (SHA512 sha512Hash = new SHA512Managed())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(inputString);
                byte[] hash = sha512Hash.ComputeHash(bytes);
                sha512String = GetStringFromHash(hash);
            }
            return sha512String;
        }

        private static string GetStringFromHash(byte[] hash)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" gives two uppercase hex digits per byte, e.g. byte 10 becomes "0A".
                result.Append(hash[i].ToString("X2"));
            }
            return result.ToString();
        }


        #endregion Privados



    }
}
