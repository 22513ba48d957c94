/*
 * Sends single GET or POST requests and returns the response body as a string. Each request gets
 * its authorization header and timeouts from the instance settings: a bearer token when one is
 * set, otherwise Basic credentials when both user and password are set, otherwise none. A
 * WebException is not thrown on: its message is kept in _Error_Message, any error response is
 * handed back through the ref argument, and the returned body is empty.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;

namespace CallaBex.S50.Update.Classes
{
    /// <summary>
    /// Clase para realizar peticiones HTTP GET y POST mediante las clases HttpWebRequest y HttpWebResponse.
    /// </summary>
    public class HttpComunication
    {
        /// <summary>
        /// Milliseconds, used alike for the request timeout, the read/write timeout and the
        /// connection idle time.
        /// </summary>
        private int _nTimeout = 15000;
        private string _cUser = string.Empty;
        private string _cPass = string.Empty;
        private string _cToken = string.Empty;
        /// <summary>
        /// Holds the message of the last WebException. Nothing clears it, so it may still show an
        /// earlier failure after a later success.
        /// </summary>
        public string _Error_Message = string.Empty;

        /// <summary>
        /// Constructor para el acceso a Navision
        /// </summary>
        /// <param name="tcUser">usuario Basic</param>
        /// <param name="tcPass">password</param>
        /// <param name="tnTimeout">timeout Default 15000</param>
        public HttpComunication(string tcUser = "", string tcPass = "", int tnTimeout = 15000)
        {
            this._nTimeout = tnTimeout;
            this._cUser = tcUser;
            this._cPass = tcPass;
        }

        /// <summary>
        /// Constructor para el acceso API
        /// </summary>
        /// <param name="tcToken">Autentificación por Token</param>
        /// <param name="tnTimeout">Tiempo de espera de la solicitud</param>
        public HttpComunication(string tcToken, int tnTimeout)
        {
            _nTimeout = tnTimeout;
            this._cToken = tcToken;
        }

        /// <summary>
        /// Realiza petición POST.
        /// </summary>
        /// <param name="tcURL">URL HTTP a ejecutar.</param>
        /// <param name="tcParameters">Parámetros de la petición POST</param>
        /// <param name="toRespuesta">Objeto de la clase HttpWebResponse por referencia.</param>
        /// <returns>Respuesta del servidor a la petición recibida</returns>
        public string _Post(string tcURL, string tcParameters, ref System.Net.HttpWebResponse toRespuesta)
        {
            string rs = "";

            try
            {
                System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(tcURL);

                Authentication(ref webRequest);
                ConfigureTimeouts(ref webRequest);

                byte[] postBytes = Encoding.UTF8.GetBytes(tcParameters);
                webRequest.Method = "POST";

                // Parameters that look like key=value pairs joined by & are sent as form data, and
                // anything else as plain text. For example, a=1&b=x%20y counts as form data, while
                // {"a":1} is sent as text.
                string urlEncodedPattern = "^([a-zA-Z0-9%._\\-]+=[a-zA-Z0-9%._\\-*]*&?)+$";
                if (Regex.IsMatch(tcParameters, urlEncodedPattern))
                    webRequest.ContentType = "application/x-www-form-urlencoded";
                else
                    webRequest.ContentType = "text/plain";
                // The user agent is fixed text followed by the operating system version string.
                webRequest.UserAgent = "Sage/50-es(" + System.Environment.OSVersion?.ToString() + ")";
                webRequest.ContentLength = postBytes.Length;

                using (System.IO.Stream requestStream = webRequest.GetRequestStream())
                {
                    requestStream.Write(postBytes, 0, postBytes.Length);
                    requestStream.Close();
                }

                System.Net.HttpWebResponse Respuesta = (System.Net.HttpWebResponse)webRequest.GetResponse();

                StreamReader sr = new StreamReader(Respuesta.GetResponseStream());

                rs = sr.ReadToEnd();

                // On success, the response is handed back through the ref argument after its
                // stream has been read to the end.
                toRespuesta = (System.Net.HttpWebResponse)Respuesta;
            }
            catch (WebException WebEx)
            {
                _Error_Message = "Se ha producido un error al realizar la petición." + WebEx.Message;

                // If the server replied with an error status, such as 404, the caller receives
                // that response and can read its status code. With no reply at all, it receives
                // null.
                toRespuesta = WebEx.Response as System.Net.HttpWebResponse;
            }

            // Exceptions other than WebException are not caught and reach the caller.
            return rs;
        }

        /// <summary>
        /// Realiza petición GET.
        /// </summary>
        /// <param name="tcURL">URL HTTP a ejecutar.</param>
        /// <param name="toRespuesta">Objeto de la clase HttpWebResponse por referencia.</param>
        /// <returns>Respuesta del servidor a la petición recibida</returns>
        public string _Get(string tcURL, ref System.Net.HttpWebResponse toRespuesta)
        {
            string rs = "";

            try
            {
                System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(tcURL);

                Authentication(ref webRequest);
                ConfigureTimeouts(ref webRequest);

                webRequest.Method = "GET";
                webRequest.UserAgent = "Sage/50-es(" + System.Environment.OSVersion?.ToString() + ")";

                System.Net.HttpWebResponse Respuesta = (System.Net.HttpWebResponse)webRequest.GetResponse();

                StreamReader sr = new StreamReader(Respuesta.GetResponseStream());

                rs = sr.ReadToEnd();

                toRespuesta = (System.Net.HttpWebResponse)Respuesta;
            }
            catch (WebException WebEx)
            {
                _Error_Message = "Se ha producido un error al realizar la petición." + WebEx.Message;

                toRespuesta = WebEx.Response as System.Net.HttpWebResponse;
            }

            return rs;
        }

        private void Authentication(ref System.Net.HttpWebRequest toRequest)
        {
            // A token takes priority over Basic credentials when both are configured.
            if (!string.IsNullOrWhiteSpace(_cToken))
            {
                BearerAuth(ref toRequest);
            }
            else if (!string.IsNullOrWhiteSpace(_cUser) && !string.IsNullOrWhiteSpace(_cPass))
            {
                BasicAuth(ref toRequest);
            }
        }
        private void ConfigureTimeouts(ref System.Net.HttpWebRequest toRequest)
        {
            toRequest.Timeout = _nTimeout;
            toRequest.ReadWriteTimeout = _nTimeout;
            // ServicePoint is shared by requests to the same host, so this idle time also applies
            // to other requests made to that host.
            toRequest.ServicePoint.MaxIdleTime = _nTimeout;
        }

        private void BasicAuth(ref System.Net.HttpWebRequest toRequest)
        {
            if (!string.IsNullOrWhiteSpace(_cUser) && !string.IsNullOrWhiteSpace(_cPass))
            {
                // Encodes user:password in ASCII and then Base64. For example, user u with
                // password p gives the header value Basic dTpw.
                string basicCredentials = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(_cUser + ":" + _cPass));
                toRequest.Headers[HttpRequestHeader.Authorization] = string.Format("Basic {0}", basicCredentials);
                // PreAuthenticate makes the header go with the first request instead of waiting
                // for a 401 challenge.
                toRequest.PreAuthenticate = true;
            }
        }
        private void BearerAuth(ref System.Net.HttpWebRequest toRequest)
        {
            if (!string.IsNullOrWhiteSpace(_cToken))
            {
                // The token is sent as it is, with no encoding.
                toRequest.Headers[HttpRequestHeader.Authorization] = string.Format("Bearer {0}", _cToken);
                toRequest.PreAuthenticate = true;
            }
        }
    }
}
