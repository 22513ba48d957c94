/*
 * Calls a URL with a bearer token through HttpComunication, getting that token by posting fixed
 * credentials to a login endpoint under the same base URL. _HttpRequest logs in first when no
 * token is held; otherwise it calls with the stored token and, on any non-OK result, logs in again
 * and retries once. The token lives in _token between calls, and lastRequestStatus keeps the
 * status of the latest response received. Failures come back as an empty string, not as exceptions
 * from web errors.
 */
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace CallaBex.S50.Update.Classes
{
    public class JWT
    {
        #region Propiedades
        /// <summary>
        /// Left unchanged when a request gets no HTTP response at all, so it can still show an
        /// older status.
        /// </summary>
        public HttpStatusCode lastRequestStatus { get; private set; }
        #endregion

        #region Enums
        public enum HttpMethod { GET, POST };
        #endregion

        // local members
        private string _url;
        /// <summary>
        /// Shared by every call on this instance; replaced after a successful login and emptied
        /// when the login is not OK.
        /// </summary>
        private string _token;
        private HttpComunication _httpComunication;
        /// <summary>
        /// Target shape for JavaScriptSerializer, which fills the field from the "token" member of
        /// the login reply.
        /// </summary>
        class Token
        {
            public string token;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="url"></param>
        /// <param name="token"></param>
        public JWT(string url, string token)
        {
            _token = token;
            _url = url;
            
        }

        /// <summary>
        /// Realiza la petición
        /// </summary>
        public string _HttpRequest(HttpMethod method, string tcParams = "")
        {
            HttpWebResponse loRespuesta = null;

            if (string.IsNullOrWhiteSpace(_token))
            {
                // Get Token when it is the first time or it exipred
                string resultString = GetTokenAndCallOriginalMethod(method, tcParams, ref loRespuesta);
                if (loRespuesta != null)
                {
                    lastRequestStatus = loRespuesta.StatusCode;
                }

                if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
                {
                    return resultString;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                string resultString = CallOriginalMethod(method, tcParams, ref loRespuesta);
                if (loRespuesta != null)
                {
                    lastRequestStatus = loRespuesta.StatusCode;
                }

                if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
                {
                    return resultString;
                }
                // Reached for any non-OK status or missing response; the single retry runs through
                // a fresh login, and a second failure falls to the empty return below.
                resultString = GetTokenAndCallOriginalMethod(method, tcParams, ref loRespuesta);
                if (loRespuesta != null)
                {
                    lastRequestStatus = loRespuesta.StatusCode;
                }
                if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
                {
                    return resultString;
                }
            }
            return "";
        }

        private string GetTokenAndCallOriginalMethod(HttpMethod method, string tcParams, ref HttpWebResponse loRespuesta)
        {
            // Empty user and password mean Authentication adds no header, so the login request
            // goes out unauthenticated.
            _httpComunication = new HttpComunication("", "", 15000);
            string resultString = _httpComunication._Post(_GetBaseUrl(_url) + "WS/login", "username=" + this.ObtenerUsuario() + "&password=" + this.ObtenerPassword(), ref loRespuesta);
            if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
            {
                try
                {
                    var serializer = new JavaScriptSerializer();
                    var o = (Token)serializer.Deserialize(resultString, typeof(Token));
                    if (o != null)
                    {
                        // If the reply lacks a token field, _token becomes null and the following
                        // call carries no Authorization header.
                        _token = o.token;
                    }
                }
                catch (Exception)
                {
                    // loRespuesta still holds the login's OK response here, so the caller returns
                    // this empty string with lastRequestStatus OK.
                    return "";
                }

                resultString = CallOriginalMethod(method, tcParams, ref loRespuesta);
                return resultString;
            }
            else
            {
                _token = string.Empty;
                return "";
            }
        }

        private string CallOriginalMethod(HttpMethod method, string tcParams, ref HttpWebResponse loRespuesta)
        {
            loRespuesta = null;
            // A new client per call picks up the current _token, sent as a Bearer header when not
            // blank, with a 15000 ms timeout.
            _httpComunication = new HttpComunication(_token, 15000);
            switch (method)
            {
                case HttpMethod.GET:
                    return _httpComunication._Get(_url, ref loRespuesta);
                case HttpMethod.POST:
                    return _httpComunication._Post(_url, tcParams, ref loRespuesta);
                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Devuelve el usuario.
        /// </summary>
        /// <returns></returns>
        private string ObtenerUsuario()
        {
            return this.ObtenerLicencia();
        }

        /// <summary>
        /// Devuelve la contraseña.
        /// </summary>
        /// <returns></returns>
        private string ObtenerPassword()
        {
            // The SHA-512 hash gives 128 uppercase hex characters; only the first 40 are kept,
            // lowercased.
            string tcAux = GenerateSHA512String("#Sage50" + ObtenerLicencia());
            tcAux = tcAux.Substring(0, 40).ToLower();

            return tcAux;
        }

        /// <summary>
        /// Devuelve la licencia.
        /// </summary>
        /// <returns></returns>
        private string ObtenerLicencia()
        {
            return "S50";
        }

        public static string _GetBaseUrl(string url)
        {
            // Returns the text before the first "WS/", or the whole URL when it has none.
            return url.Split(new string[] { "WS/" }, StringSplitOptions.None)[0];
        }

        public static string GenerateSHA512String(string inputString)
        {
            using (SHA512 sha512Hash = new SHA512Managed())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(inputString);
                string hash = GetStringFromHash(sha512Hash.ComputeHash(bytes));
                return hash;
            }
        }

        private static string GetStringFromHash(byte[] hash)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" writes two uppercase hex digits per byte, padding values below 16 with a
                // leading zero.
                result.Append(hash[i].ToString("X2"));
            }
            return result.ToString();
        }
    }
}
