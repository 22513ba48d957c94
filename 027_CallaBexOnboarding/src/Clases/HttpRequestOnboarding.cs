using System;
using System.Net;
using System.Text;
using System.IO;
using System.Collections.Specialized;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Linq;

namespace CallaBex.Onboarding.Clases
{
    using Interfaces;
    /// <summary>
    /// Clase que se encarga de las peticiones Http de la forma WebClient para dar una meyor estabilidad
    /// https://docs.microsoft.com/en-us/dotnet/framework/migration-guide/removed-and-deprecated-features
    /// </summary>
    public class HttpRequestOnboarding : IHttpRequestOnboarding
    {
        #region Importaciones
        /// <summary>
        /// The DLL search is limited to System32 when the native connectivity API is loaded.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static public extern bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);
        #endregion

        #region Conectividad
        /// <summary>
        /// Enum que valida si estamos conectados a internet y si la conexión es correcta
        /// </summary>
        public enum InternetConnectionState : int
        {
            /// <summary>
            /// These are bit flags, and the API may set several at once.
            /// </summary>
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }

        /// <summary>
        /// Método que comprueba si una url está operativa como protección
        /// </summary>
        /// <param name="tcUri">COnexión a probar</param>
        /// <returns>Devuelve True si la url funciona, False en caso contrario</returns>
        public bool _CheckUrl(string tcUri)
        {
            try
            {
                // A URI that is not http or https makes this cast give null. The exception that
                // follows returns false and leaves _Error untouched.
                HttpWebRequest request = WebRequest.Create(tcUri) as HttpWebRequest;
                request.Method = "HEAD";

                object oReqObj = request;
                _BasicAuth(ref oReqObj);

                request.ReadWriteTimeout = _TimeOut;
                request.Timeout = _TimeOut;

                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                response.Close();

                // StatusCode is still readable after Close. A 4xx or 5xx response throws a
                // WebException before this line is reached.
                return response.StatusCode == HttpStatusCode.OK;
            }
            catch (Exception x)
            {
                // Only WebException messages are copied to _Error. Other failures return false
                // silently.
                if (x is WebException)
                {
                    if (!string.IsNullOrWhiteSpace(x.Message))
                    {
                        _Error = x.Message;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Propiedad para validar si estamos conectados a internet
        /// </summary>
        /// <returns></returns>
        public bool _InternetOk_Deprecated()
        {
            InternetConnectionState dwFlags = 0;
            // The flags the API fills in are ignored; only its bool result is returned.
            return InternetGetConnectedState(ref dwFlags, 0);
        }

        /// <summary>
        /// Each probe waits up to 4000 ms, so a machine with no connection waits about 8 s before
        /// getting false. Any non-success status counts as a failure and moves on to the fallback.
        /// These probes do not use _TimeOut or the Basic credentials.
        /// </summary>
        public static bool InternetOk()
        {
            string primaryUrl = "https://www.sage.com";
            string fallbackUrl = "http://www.gstatic.com/generate_204";
            int timeoutMs = 4000;

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(primaryUrl);
                // KeepAlive is off so the probe does not leave a pooled connection open.
                request.KeepAlive = false;
                request.Timeout = timeoutMs;
                using ((HttpWebResponse)request.GetResponse())
                {
                    return true;
                }
            }
            catch
            {
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(fallbackUrl);
                    request.KeepAlive = false;
                    request.Timeout = timeoutMs;
                    using ((HttpWebResponse)request.GetResponse())
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// TimeOut de la conexión
        /// </summary>
        public int _TimeOut { get; set; } = 15000;

        /// <summary>
        /// Usuario para la autentivación Básica, en este caso no se usa
        /// </summary>
        public string _User { get; set; } = string.Empty;
        /// <summary>
        /// Contraseña para la autentivación Básica, en este caso no se usa
        /// </summary>
        public string _Pass { get; set; } = string.Empty;
        /// <summary>
        /// Mensaje de error para recoger por parte de la clase llamadora
        /// </summary>
        public string _Error { get; set; } = string.Empty;

        /// <summary>
        /// Configuración por defecto de la codificación
        /// </summary>
        public Encoding _Encoding = Encoding.UTF8;
        #endregion

        #region MétodosPublicos
        /// <summary>
        /// Timeout covers GetResponse and GetRequestStream, and ReadWriteTimeout covers stream
        /// reads and writes. MaxIdleTime is set on the ServicePoint, which is shared by every
        /// request to the same host.
        /// </summary>
        private void ConfigureTimeouts(ref HttpWebRequest toRequest)
        {
            toRequest.Timeout = _TimeOut;
            toRequest.ReadWriteTimeout = _TimeOut;

            toRequest.ServicePoint.MaxIdleTime = _TimeOut;
        }
        /// <summary>
        /// Método que realiza la petición POST a la dirección dada en tcURL
        /// </summary>
        /// <param name="tcURL">URL de la petición</param>
        /// <param name="tcParameters">parámetros a enviar</param>
        /// <param name="toRespuesta">Objeto para devolver la activación</param>
        /// <returns></returns>
        public bool _Post(string tcURL, string tcParameters, ref HttpWebResponse toRespuesta)
        {
            // The probe runs before every call. When it fails, toRespuesta is left as passed in.
            if (!InternetOk())
            {
                _Error = "No se ha encontrado conexión a internet.";
                return false;
            }

            bool lcEstado = true;
            try
            {
                HttpWebRequest loRequest = (HttpWebRequest)WebRequest.Create(tcURL);

                object oReqObj = loRequest;
                _BasicAuth(ref oReqObj);

                ConfigureTimeouts(ref loRequest);
                // ContentLength must be the UTF-8 byte count, not the character count. "ñ=1" is 3
                // characters but 4 bytes.
                byte[] byteArray = Encoding.UTF8.GetBytes(tcParameters);

                loRequest.Method = "POST";
                loRequest.ContentType = "application/x-www-form-urlencoded";
                loRequest.ContentLength = byteArray.Length;
                using (Stream dataStream = loRequest.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);
                    dataStream.Close();
                }
                HttpWebResponse response = (HttpWebResponse)loRequest.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream());
                // This reads the body to the end, so the response returned in toRespuesta has its
                // stream already consumed. The caller owns that response and must close it.
                string respuesta = reader.ReadToEnd();
                toRespuesta = response;
            }
            catch (Exception x)
            {
                lcEstado = false;
                _Error = "Se ha producido un error al realizar la petición." + x.Message;
            }
            return lcEstado;
        }
        #endregion

        #region Postclient for POST y GET
        /// <summary>
        /// Método para realizar POST a la dirección tcURI
        /// </summary>
        /// <param name="tcURI">Dirección a hacer el post</param>
        /// <param name="tcParameters">Parámetros a añadir, podríamos ponerlos al string con "="</param>
        /// <param name="tcTipo">Framework de trabajo</param>
        /// <returns>Respuesta en caso de OK, ERROR en caso contrario</returns>
        public string _Post(string tcURI, string tcParameters = "", string tcTipo = "WebClient")
        {
            NameValueCollection nvcParameters = new NameValueCollection();
            if (!string.IsNullOrWhiteSpace(tcParameters))
            {
                // "a=1&b=2" becomes a:1 and b:2, and a repeated key keeps its last value. A
                // non-blank item with no '=' makes parametros[1] throw IndexOutOfRangeException
                // out of this method. In "a=1=2" the value kept is "1=2".
                foreach (string item in tcParameters.Split('&'))
                {
                    if (!string.IsNullOrWhiteSpace(item))
                    {
                        string[] parametros = item.Split(new[] { '=' }, 2);
                        // Values are stored as written; UploadValues URL-encodes them when
                        // sending.
                        nvcParameters[parametros[0]] = parametros[1];
                    }
                }
            }

            return _Post(tcURI, nvcParameters, tcTipo);
        }
        /// <summary>
        /// Método para realizar POST a la dirección tcURI
        /// </summary>
        /// <param name="tcUri">Dirección a hacer el post</param>
        /// <param name="tcResponse">Acción de respuesta</param>
        /// <param name="tcParameters">Parámetros a añadir, podríamos ponerlos al string con "="</param>
        /// <param name="tcTipo">Framework de trabajo</param>
        /// <returns>Puede devolver tres estados True (realizado correctamente) y se devuelve tcResponse, tcResponse empieza por ERROR, no se realizado correctament
        /// pero se puede seguir trabajando y, por último, se ha identificado un error y deveria hacerse el rollBack del trabajo</returns>
        public bool _Post(string tcUri, ref string tcResponse, string tcParameters = "", string tcTipo = "WebClient")
        {
            // Transport errors arrive here as text that starts with "ERROR POST: ".
            string lcResponse = _Post(tcUri, tcParameters, tcTipo);
            if (!string.IsNullOrWhiteSpace(lcResponse))
            {
                // The result is true for non-blank text longer than 5 characters that does not
                // start with "ERROR". It is also true for any non-blank text of 5 characters or
                // fewer, including "ERROR" itself.
                if ((lcResponse.Length > 5) && (lcResponse.Substring(0, 5) != "ERROR"))
                {
                    tcResponse = lcResponse;
                    return true;
                }
                else if (lcResponse.Length <= 5)
                {
                    tcResponse = lcResponse;
                    return true;
                }
            }
            // Six characters are cut, so "ERROR POST: timeout" leaves "POST: timeout". Blank or
            // short text leaves "".
            tcResponse = (!string.IsNullOrWhiteSpace(lcResponse) && (lcResponse.Length > 5)) ? lcResponse.Substring(6) : "";
            return false;
        }

        /// <summary>
        /// Método para realizar POST a la dirección tcURI
        /// </summary>
        /// <param name="tcURI">Dirección a hacer el post</param>
        /// <param name="tcParameters">Parámetros a añadir, se añaden al objeto de la clase</param>
        /// <param name="tcTipo">Framework de trabajo</param>
        /// <returns>Respuesta en caso de OK, ERROR en caso contrario</returns>
        public string _Post(string tcURI, NameValueCollection tcParameters = null, string tcTipo = "WebClient")
        {
            try
            {
                // Only "WebRequest" picks the raw request path; any other value uses WebClient. On
                // that path only the values are sent, joined with commas, so {a:1, b:2} is sent as
                // "1,2". A null collection throws and comes back as an ERROR string.
                if (tcTipo == "WebRequest")
                {
                    string postData = string.Join(",", tcParameters.AllKeys.Select(key => tcParameters[key]));
                    return _PostWebRequest(tcURI, postData);
                }
                return _PostWebClient(tcURI, tcParameters);
            }
            catch (Exception x)
            {
                // Every exception becomes text with the "ERROR" prefix that the bool overloads
                // look for.
                return "ERROR POST: " + x.Message;
            }
        }

        /// <summary>
        /// Método principal para realizar un GET a una ruta/datos
        /// </summary>
        /// <param name="tcURI">URL completa a realizar el GET, soporta GETs con parámetros</param>
        /// <param name="tcTipo">Indica si se trata de una petición por parte de WebClient o por WebRequest</param>
        /// <returns>Respuesta en caso de OK, ERROR en caso contrario</returns>
        public string _Get(string tcURI, string tcTipo = "WebClient")
        {
            try
            {
                if (tcTipo == "WebRequest")
                {
                    return _GetWebRequest(tcURI);
                }
                return _GetWebClient(tcURI);
            }
            catch (Exception x)
            {
                return "ERROR GET: " + x.Message;
            }
        }
        /// <summary>
        /// Método principal para realizar un GET a una ruta/datos
        /// </summary>
        /// <param name="tcURI">URL completa a realizar el GET, soporta GETs con parámetros</param>
        /// <param name="tcTipo">Indica si se trata de una petición por parte de WebClient o por WebRequest</param>
        /// <param name="tcResponse">Respuesta en caso de acierto, devuelve True, False en caso contrario</param>
        /// <returns></returns>
        public bool _Get(string tcUri, ref string tcResponse, string tcTipo = "WebClient")
        {
            // The connectivity probe adds up to about 8 s before the GET when the network is down.
            if (!InternetOk())
            {
                _Error = "No se ha encontrado conexión a internet.";
                return false;
            }

            string lcRespuesta = _Get(tcUri);
            if (!string.IsNullOrWhiteSpace(lcRespuesta))
            {
                // This uses the same rules as the POST overload. "ERROR GET: x" gives false with
                // tcResponse "GET: x".
                if ((lcRespuesta.Length > 5) && (lcRespuesta.Substring(0, 5) != "ERROR"))
                {
                    tcResponse = lcRespuesta;
                    return true;
                }
                else if (lcRespuesta.Length <= 5)
                {
                    tcResponse = lcRespuesta;
                    return true;
                }
            }
            tcResponse = (!string.IsNullOrWhiteSpace(lcRespuesta) && (lcRespuesta.Length > 5)) ? lcRespuesta.Substring(6) : "";
            return false;
        }

        #endregion

        #region Métodos Privados
        /// <summary>
        /// Método de petición Http para POST
        /// </summary>
        /// <param name="tcURI">URL completa a realizar el GET, soporta POST con parámetros</param>
        /// <returns>Respuesta en caso de OK</returns>
        private string _PostWebClient(string tcURI, NameValueCollection parameters = null)
        {
            using (WebClient wc = new WebClient())
            {
                // _Encoding applies to the request. The reply bytes below are decoded with
                // Encoding.Default, which is the system ANSI code page.
                wc.Encoding = _Encoding;
                object oReqObj = wc;
                _BasicAuth(ref oReqObj);
                byte[] responseArray = wc.UploadValues(tcURI, parameters);
                return System.Text.Encoding.Default.GetString(responseArray);
            }
        }
        /// <summary>
        /// Metodo para realizar POST
        /// </summary>
        /// <param name="tcURI">Dirección a enviar el POST</param>
        /// <param name="tcParameters">Parámetros a pasar por el POST</param>
        /// <returns>Respuesta en caso de OK</returns>
        private string _PostWebRequest(string tcURI, string tcParameters)
        {
            // _TimeOut is not applied on this path, so the framework's default timeouts hold.
            object oHttpWebRequest = WebRequest.Create(tcURI);

            _BasicAuth(ref oHttpWebRequest);

            string postData = tcParameters;
            ((WebRequest)oHttpWebRequest).ContentType = "application/x-www-form-urlencoded";
            ((WebRequest)oHttpWebRequest).Method = "POST";
            // The body is encoded as ASCII, so any non-ASCII character is sent as '?'.
            byte[] bytes = Encoding.ASCII.GetBytes(postData);
            ((WebRequest)oHttpWebRequest).ContentLength = bytes.Length;
            Stream os = ((WebRequest)oHttpWebRequest).GetRequestStream();
            os.Write(bytes, 0, bytes.Length);
            os.Close();
            WebResponse resp = ((WebRequest)oHttpWebRequest).GetResponse();
            if ((resp == null))
            {
                return null;
            }
            else
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                string pRetorno = sr.ReadToEnd().Trim();
                sr.Close();
                return pRetorno;
            }
        }

        /// <summary>
        /// Método de petición Http para GET
        /// </summary>
        /// <param name="tcURI">URL completa a realizar el GET, soporta GETs con parámetros</param>
        /// <returns>Respuesta en caso de OK</returns>
        private string _GetWebClient(string tcURI)
        {
            var wcGet = new WebClient() { Encoding = _Encoding };

            object oReqObj = wcGet;
            _BasicAuth(ref oReqObj);


            // _TimeOut is not applied here, so the WebClient default timeout holds.
            return wcGet.DownloadString(tcURI);
        }
        /// <summary>
        /// Método de petición Http para GET
        /// </summary>
        /// <param name="tcURI">URL completa a realizar el GET, soporta GETs con parámetros</param>
        /// <returns>Respuesta en caso de OK</returns>
        private string _GetWebRequest(string tcURI)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(tcURI);

            object oReqObj = request;
            _BasicAuth(ref oReqObj);


            // _TimeOut is not applied here. A 4xx or 5xx status throws, and _Get turns the
            // exception into an ERROR string.
            StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream());
            string pRetorno = sr.ReadToEnd().Trim();
            sr.Close();
            return pRetorno;
        }

        /// <summary>
        /// Método que aplica a las cabeceras la identificación básica
        /// </summary>
        /// <param name="toObj">Objeto al que realizar los cambios en la cabecera</param>
        private void _BasicAuth(ref object toObj)
        {
            // The header is added only when _User is non-blank, and an empty password gives
            // "user:". User "a" with password "b" becomes "a:b", which is sent as "Basic YTpi".
            // Characters outside ASCII become '?'.
            if (!string.IsNullOrWhiteSpace(_User))
            {
                string authInfo = _User + ":" + _Pass;
                authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(authInfo));
                // Objects of any other type are left unchanged.
                if (toObj is WebClient)
                {
                    ((WebClient)toObj).Headers[HttpRequestHeader.Authorization] = string.Format("Basic {0}", authInfo);
                }
                else if (toObj is WebRequest)
                {
                    ((WebRequest)toObj).Headers[HttpRequestHeader.Authorization] = string.Format("Basic {0}", authInfo);
                    ((WebRequest)toObj).PreAuthenticate = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// This sends the file as a multipart POST, with no connectivity probe and no _TimeOut.
        /// Exceptions, such as a missing file or an HTTP error, reach the caller uncaught. The
        /// result is true only for a non-blank reply, which is decoded with the system ANSI code
        /// page.
        /// </summary>
        public bool Upload(string tcURI, string tcFilePath, out string tcResponse)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = _Encoding;

                object oReqObj = wc;
                _BasicAuth(ref oReqObj);


                byte[] response = wc.UploadFile(tcURI, tcFilePath);
                tcResponse = System.Text.Encoding.Default.GetString(response);
                return !string.IsNullOrWhiteSpace(tcResponse);
            }
        }

    }
}
