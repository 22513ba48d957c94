/*
 * Sends GET or POST requests to one fixed URL with a token, and gets the token through a login
 * call when none is held or when a call with the current token fails. _HttpRequest is the entry
 * point: it calls CallOriginalMethod directly or through GetTokenAndCallOriginalMethod, retries at
 * most once after a fresh login, and records the last response status. Login credentials come from
 * Params: a user name generated once and kept in Params._UsuarioJWT, and a password hashed from
 * it. A new token is stored both in this instance and in Params._JWT. Failures are logged through
 * DB.Registrar_Error and returned as an empty string.
 */
using System;
using System.Net;
using System.Web.Script.Serialization;
using System.Linq;
using System.Security.Cryptography;
using Criptografia;
using CallaBex.S50.Update.Classes;

namespace Instalador.Clases
{
    public class JWT
    {
        public enum HttpMethod
        {
            GET,
            POST
        }

        /// <summary>
        /// Status of the latest response seen by _HttpRequest, from either the login or the data
        /// call; unchanged when no response object came back.
        /// </summary>
        public HttpStatusCode lastRequestStatus { get; private set; }

        private string _url;
        private string _token;
        private HttpComunication _httpComunication;

        public JWT(string url, string token)
        {
            this._token = token;
            _url = url;
        }

        /// <summary>
        /// Returns the body only when the final response is OK, otherwise an empty string. Example:
        /// with a stored token that gets a non-OK answer, it logs in again and repeats the same
        /// request once, and a second failure ends the attempt.
        /// </summary>
        public string _HttpRequest(HttpMethod method, string tcParams = "")
        {
            HttpWebResponse loRespuesta = null;

            // No token yet: log in first, and make the call only if the login succeeds.
            if (string.IsNullOrWhiteSpace(_token))
            {
                string result = GetTokenAndCallOriginalMethod(method, tcParams, ref loRespuesta);
                if (loRespuesta != null)
                {
                    lastRequestStatus = loRespuesta.StatusCode;
                }
                if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
                {
                    return result;
                }
                else
                {
                    DB.Registrar_Error(new Exception("Error en la conexión"));
                    return "";
                }
            }
            else
            {
                string result = CallOriginalMethod(method, tcParams, ref loRespuesta);
                if (loRespuesta != null)
                {
                    lastRequestStatus = loRespuesta.StatusCode;
                }
                if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
                {
                    return result;
                }
                else
                {
                    result = GetTokenAndCallOriginalMethod(method, tcParams, ref loRespuesta);
                    if (loRespuesta != null)
                    {
                        lastRequestStatus = loRespuesta.StatusCode;
                    }
                    if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
                    {
                        return result;
                    }
                    else
                    {
                        DB.Registrar_Error(new Exception("Error en la conexión GET"));
                        return "";
                    }
                }
            }
        }

        private string GetTokenAndCallOriginalMethod(HttpMethod method, string tcParams, ref HttpWebResponse loRespuesta)
        {
            _httpComunication = new HttpComunication("", "", 15000);

            // ObtenerUsuario is evaluated before ObtenerPassword, which matters because the
            // password reads Params._UsuarioJWT directly and would otherwise not see a freshly
            // generated user.
            string result = _httpComunication._Post(_GetBaseUrl(_url) + "WS/login", "username=" + ObtenerUsuario() + "&password=" + ObtenerPassword(), ref loRespuesta);
            if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
            {
                try
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    Token tokenJson = serializer.Deserialize<Token>(result);
                    // A null result keeps the previous token, and the call still goes ahead.
                    if (tokenJson != null)
                    {
                        _token = tokenJson.token;
                    }
                }
                catch (Exception)
                {
                    DB.Registrar_Error(new Exception("Error al obtener el token de autenticación"));
                    return "";
                }

                // Shares the token through Params so other code reads the same value.
                Params._JWT = _token;
                result = CallOriginalMethod(method, tcParams, ref loRespuesta);
                return result;
            }
            else
            {
                // Clearing the token makes the next _HttpRequest start with a login.
                _token = string.Empty;
                DB.Registrar_Error(new Exception("No se ha podido obtener el token de autenticación"));
                return "";
            }
        }

        private string CallOriginalMethod(HttpMethod method, string tcParams, ref HttpWebResponse loRespuesta)
        {
            string result = "";
            // Reset so the caller sees only this call's response and not the login response passed
            // in by reference.
            loRespuesta = null;

            _httpComunication = new HttpComunication(_token, 15000);

            switch (method)
            {
                case HttpMethod.GET:
                    result = _httpComunication._Get(_url, ref loRespuesta);
                    break;
                case HttpMethod.POST:
                    result = _httpComunication._Post(_url, tcParams, ref loRespuesta);
                    break;
                // Any value other than GET or POST, such as a cast integer, throws
                // NotSupportedException.
                default:
                    throw new NotSupportedException();
            }
            return result;
        }

        /// <summary>
        /// Generates a user name only while Params._UsuarioJWT is blank: 15 random bytes, each
        /// mapped with modulo 36 onto A–Z or 0–9, with SZ in front, giving 17 characters. Later
        /// calls return the stored value.
        /// </summary>
        private string ObtenerUsuario()
        {
            if (String.IsNullOrWhiteSpace(Params._UsuarioJWT))
            {
                const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
                byte[] bytes = new byte[15];
                using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                {
                    rng.GetBytes(bytes);
                }
                string result = new string(bytes.Select(b => chars[b % chars.Length]).ToArray());
                Params._UsuarioJWT = "SZ" + result;
            }
            return Params._UsuarioJWT;
        }

        /// <summary>
        /// Hashes a fixed prefix plus the stored user name with Criptografia.GenerateSHA512String
        /// and keeps the first 40 characters in lower case, so the same user always yields the same
        /// password.
        /// </summary>
        private string ObtenerPassword()
        {
            return Criptografia.Criptografia.GenerateSHA512String("<PASSWORD_SALT>" + Params._UsuarioJWT).Substring(0, 40).ToLower();
        }

        /// <summary>
        /// Returns the text before the first WS/, which is matched case-sensitively. For example,
        /// a/b/WS/c gives a/b/, and a URL without WS/ comes back whole.
        /// </summary>
        public static string _GetBaseUrl(string url)
        {
            return url.Split(new string[] { "WS/" }, StringSplitOptions.None)[0];
        }

        /// <summary>
        /// Target of the login JSON; only its token field is read.
        /// </summary>
        private class Token
        {
            public string token;
        }
    }
}
