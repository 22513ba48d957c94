/*
 * Sends GET or POST requests to one URL, passing a token to HttpComunication, and gets a new token
 * by logging in when it has none or when a request fails. _HttpRequest first tries the stored
 * token. If the token is empty or the response is not OK, GetTokenAndCallOriginalMethod posts a
 * username and password derived from the licence to a login URL. It then reads the token from the
 * JSON reply, stores it in a global variable and runs the request once more through
 * CallOriginalMethod. The token and the last HttpComunication stay in fields between calls.
 */
using System;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions.Clases;
using System.Net;
using System.Web;
using System.Web.Script.Serialization;
using static brinoria.db.DB;
using static brinoria.@global.EW_GLOBAL;



/// <summary>
/// Clase para realizar peticiones HTTP utilizando JSON Web Tokens (JWT) para autenticación.
/// Permite realizar peticiones GET y POST, y maneja la obtención y actualización de tokens de autenticación automáticamente.
/// </summary>
public class JWT
{
    /// <summary>
    /// Shape of the login reply JSON; only its "token" member is read.
    /// </summary>
    private class Token
    {
        public string token;
    }

    /// <summary>
    /// Set only when a response object came back, so a call that got no response keeps the status
    /// of an earlier call.
    /// </summary>
    public HttpStatusCode lastRequestStatus { get; private set; }




    /// <summary>
    /// _url is the target of every request and, when _loginUrl is empty, also the source of the
    /// default login address.
    /// </summary>
    private string _url;
    private string _token;
    private string _loginUrl;
    private HttpComunication _httpComunication;




    /// <summary>
    /// An empty token is allowed: the first request then logs in before calling _url.
    /// </summary>
    public JWT(string url, string token)
    {
        _token = token;
        _url = url;
    }




    /// <summary>
    /// loginUrl replaces the default login address built from _url's base.
    /// </summary>
    public JWT(string url, string token, string loginUrl)
    {
        _token = token;
        _url = url;
        _loginUrl = loginUrl;
    }




    /// <summary>
    /// Returns the response body on HTTP OK; otherwise it logs an error and returns an empty
    /// string. tcParams is only sent for POST.
    /// </summary>
    public string _HttpRequest(HttpMethod method, string tcParams = "")
    {
        HttpWebResponse loRespuesta = null;
        string lcRetorno;




        // With no token there is no point trying the request first, so it logs in straight away
        // and makes a single attempt.
        if (string.IsNullOrWhiteSpace(_token))
        {
            // Si el token es nulo, obtenemos token y realizamos la operación.
            lcRetorno = GetTokenAndCallOriginalMethod(method, tcParams, ref loRespuesta);


            if (loRespuesta != null)
            {
                lastRequestStatus = loRespuesta.StatusCode;
            }

            if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
            {
                return lcRetorno;
            }

            DB.Registrar_Error(new Exception("Error en la conexión"));
            return string.Empty;

        }
        else
        {
            lcRetorno = CallOriginalMethod(method, tcParams, ref loRespuesta);


            if (loRespuesta != null)
            {
                lastRequestStatus = loRespuesta.StatusCode;
            }

            // A non-OK reply, for example an expired token, falls through to one login and retry;
            // a second failure is not retried.
            if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
            {
                return lcRetorno;
            }

            // Si la llamada da error obtenemos un token y lo intentamos otra vez.
            lcRetorno = GetTokenAndCallOriginalMethod(method, tcParams, ref loRespuesta);


            if (loRespuesta != null)
            {
                lastRequestStatus = loRespuesta.StatusCode;
            }

            if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
            {
                return lcRetorno;
            }

            DB.Registrar_Error(new Exception("Error en la conexión GET"));
            return string.Empty;

        }
    }




    /// <summary>
    /// Login always uses a new HttpComunication built without a token. A non-OK login clears
    /// _token, so the next _HttpRequest logs in again instead of reusing a bad token.
    /// </summary>
    private string GetTokenAndCallOriginalMethod(HttpMethod method, string tcParams, ref HttpWebResponse loRespuesta)
    {
        _httpComunication = new HttpComunication(string.Empty, string.Empty, 15000);

        string lcLoginURL;
        if (string.IsNullOrWhiteSpace(_loginUrl))
        {
            lcLoginURL = _GetBaseUrl(_url) + "WS/login";
        }
        else
        {
            lcLoginURL = _loginUrl;
        }

        string lcOrigen = _httpComunication._Post(lcLoginURL, "username=" + ObtenerUsuario() + "&password=" + ObtenerPassword(), ref loRespuesta);

        if (loRespuesta != null && loRespuesta.StatusCode == HttpStatusCode.OK)
        {
            try
            {
                JavaScriptSerializer loJSSerializer = new JavaScriptSerializer();
                Token loToken = loJSSerializer.Deserialize<Token>(lcOrigen);

                // A reply that deserializes to null leaves the previous _token in place, and the
                // request is still retried with it.
                if (loToken != null)
                {
                    _token = loToken.token;
                }
            }
            catch (Exception)
            {
                DB.Registrar_Error(new Exception("Error al obtener el token de autenticación"));
                return string.Empty;
            }

            string lcUrlBase;
            if (string.IsNullOrWhiteSpace(_loginUrl))
            {
                lcUrlBase = _GetBaseUrl(_url);
            }
            else
            {
                lcUrlBase = _loginUrl.Substring(0, _loginUrl.LastIndexOf('/') + 1);
            }

            // The token is stored under a key made of "wc_" plus that base URL.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_" + lcUrlBase, _token);

            lcOrigen = CallOriginalMethod(method, tcParams, ref loRespuesta);
            return lcOrigen;
        }
        else
        {
            _token = string.Empty;
            DB.Registrar_Error(new Exception("No se ha podido obtener el token de autenticación"));
            return string.Empty;
        }
    }




    private string CallOriginalMethod(HttpMethod method, string tcParams, ref HttpWebResponse loRespuesta)
    {
        // Reset first so that a call with no response does not leave the login response in place
        // for the caller's status check.
        loRespuesta = null;

        _httpComunication = new HttpComunication(_token, 15000);

        switch (method)
        {
            case HttpMethod.GET:
                return _httpComunication._Get(_url, ref loRespuesta);

            case HttpMethod.POST:
                return _httpComunication._Post(_url, tcParams, ref loRespuesta);

            default:
                // Only GET and POST exist in HttpMethod, so this throws only if an out-of-range
                // enum value is cast in.
                throw new NotSupportedException();
        }
    }




    private string ObtenerUsuario()
    {
        return ObtenerLicencia();
    }

    private string ObtenerPassword()
    {
        string lcLicencia = ObtenerLicencia();

        // The password is the first 40 characters of a SHA-512 string of a fixed prefix plus the
        // licence, lowercased.
        return Criptografia.GenerateSHA512String("<PASSWORD_SALT>" + lcLicencia).Substring(0, 40).ToLower();
    }




    private string ObtenerLicencia()
    {
        // With no connection string or no licence, both the username and the password come from
        // the "**DEMO**" literal.
        if (string.IsNullOrWhiteSpace(DB.Conexion) || string.IsNullOrWhiteSpace(LICENCIAS._Licencia))
        {
            return "**DEMO**";
        }
        else
        {
            return LICENCIAS._Licencia;
        }
    }




    /// <summary>
    /// Returns the text before the first "WS/"; a URL without "WS/" is returned whole.
    /// </summary>
    public static string _GetBaseUrl(string url)
    {
        return url.Split(new string[] { "WS/" }, StringSplitOptions.None)[0];
    }




    public enum HttpMethod
    {
        GET,
        POST
    }
}
