using System;
using System.Net;
using System.IO;
using System.ComponentModel.Design;
using System.Text.RegularExpressions;

namespace CallaBex.S50.Update.Classes
{
    /// <summary>
    /// Clase para realizar peticiones HTTP
    /// </summary>
    public class HttpComunication
    {
        /// <summary>
        /// Applied to the request timeout, the read/write timeout and the idle time of the
        /// connection's ServicePoint. The unit is milliseconds, so the default 15000 is 15 seconds.
        /// </summary>
        private int _nTimeout = 15000; // Tiempo de espera de la petición por defecto.
        private string _cUser = string.Empty;
        private string _cPass = string.Empty;
        private string _cToken = string.Empty;
        /// <summary>
        /// Set only when a WebException is caught. It is never cleared, so a later successful call
        /// leaves the previous message in place.
        /// </summary>
        public string _Error_Message = string.Empty;

        // Constructor
        public HttpComunication(string tcUser = "", string tcPass = "", int tnTimeout = 15000)
        {
            this._nTimeout = tnTimeout;
            this._cUser = tcUser;
            this._cPass = tcPass;
        }

        /// <summary>
        /// With a token set, Authentication sends a Bearer header and ignores any user and
        /// password.
        /// </summary>
        public HttpComunication(string tcToken, int tnTimeout)
        {
            this._nTimeout = tnTimeout;
            this._cToken = tcToken;
        }

        /// <summary>
        /// Returns the response body, or an empty string when a WebException occurs. On an HTTP
        /// error status, toRespuesta still receives the server's response, so callers must check
        /// StatusCode rather than rely on the returned text. Exceptions other than WebException
        /// reach the caller.
        /// </summary>
        public string _Post(string tcURL, string tcParameters, ref HttpWebResponse toRespuesta)
        {
            string lcResponse = "";

            try
            {
                var loRequest = (HttpWebRequest)WebRequest.Create(tcURL);
                // Headers and timeouts must be set before GetRequestStream, because the request
                // can no longer be changed once its body stream is opened.
                Authentication(ref loRequest);
                ConfigureTimeouts(ref loRequest);

                var byteData = System.Text.Encoding.UTF8.GetBytes(tcParameters);

                loRequest.Method = "POST";
                // The whole body must be name=value pairs joined by '&', with names and values
                // limited to letters, digits and % . _ -; a value may also contain '*' and may be
                // empty. Any other body, including an empty one, is sent as text/plain.
                string regexStr = @"^([a-zA-Z0-9%._\-]+=[a-zA-Z0-9%._\-*]*&?)+$";
                // comprueba si la solicitud es x-www-form-urlencoded para determinar si tiene el formate "name1=value1&name2=value2"
                if (Regex.IsMatch(tcParameters, regexStr))
                {
                    loRequest.ContentType = "application/x-www-form-urlencoded";
                }
                else
                {
                    loRequest.ContentType = "text/plain";
                }
                // The null-conditional keeps the header from throwing if OSVersion is null.
                loRequest.UserAgent = "Sage/50-es(" + Environment.OSVersion?.ToString() + ")";
                // ContentLength is the UTF-8 byte count, not the string length. For example, "a=ñ"
                // is 3 characters but 4 bytes.
                loRequest.ContentLength = byteData.Length;

                using (var postStream = loRequest.GetRequestStream())
                {
                    postStream.Write(byteData, 0, byteData.Length);
                    postStream.Close();
                }

                // Respuesta de la petición
                HttpWebResponse loHTTPResponse = (HttpWebResponse)loRequest.GetResponse();

                // This reads the whole body into memory. The response object itself is handed back
                // through toRespuesta and is not disposed here.
                lcResponse = new StreamReader(loHTTPResponse.GetResponseStream()).ReadToEnd();

                toRespuesta = loHTTPResponse;
            }
            catch (WebException ex)
            {
                this._Error_Message = "Se ha producido un error al realizar la petición." + ex.Message;
                // This is null when no response arrived (timeout, DNS or connection failure). The
                // caller then sees both a null response and an empty string.
                toRespuesta = ex.Response as HttpWebResponse;
            }

            return lcResponse;
        }

        /// <summary>
        /// Same contract as _Post: the body, or an empty string on WebException, with the server's
        /// response still returned on HTTP error statuses.
        /// </summary>
        public string _Get(string tcURL, ref HttpWebResponse toRespuesta)
        {
            string lcResponse = "";

            try
            {
                var loRequest = (HttpWebRequest)WebRequest.Create(tcURL);
                Authentication(ref loRequest);
                ConfigureTimeouts(ref loRequest);
                loRequest.Method = "GET";
                loRequest.UserAgent = "Sage/50-es(" + Environment.OSVersion?.ToString() + ")";

                // Respuesta de la petición
                HttpWebResponse loHTTPResponse = (HttpWebResponse)loRequest.GetResponse();

                lcResponse = new StreamReader(loHTTPResponse.GetResponseStream()).ReadToEnd();

                toRespuesta = loHTTPResponse;
            }
            catch (WebException ex)
            {
                this._Error_Message = "Se ha producido un error al realizar la petición." + ex.Message;
                toRespuesta = ex.Response as HttpWebResponse;
            }

            return lcResponse;
        }

        /// <summary>
        /// A non-blank token takes priority. Basic authentication is used only when both user and
        /// password are non-blank. Otherwise no Authorization header is sent.
        /// </summary>
        private void Authentication(ref HttpWebRequest toRequest)
        {
            if (!string.IsNullOrWhiteSpace(this._cToken))
            {
                this.BearerAuth(ref toRequest);
            }
            else if (!string.IsNullOrWhiteSpace(this._cUser) && !string.IsNullOrWhiteSpace(this._cPass))
            {
                this.BasicAuth(ref toRequest);
            }
        }

        private void ConfigureTimeouts(ref HttpWebRequest toRequest)
        {
            toRequest.Timeout = this._nTimeout; // Establece el límite de tiempo de espera de la petición.
            toRequest.ReadWriteTimeout = this._nTimeout; // Establece el límite de tiempo de espera de la escritura y lectura de los datos.
            // MaxIdleTime belongs to the ServicePoint, which is shared by requests to the same
            // host. Setting it here also changes the value for other requests to that host.
            toRequest.ServicePoint.MaxIdleTime = this._nTimeout;
        }

        private void BasicAuth(ref HttpWebRequest toRequest)
        {
            // Comprueba si el usuario y contraseña no están vacíos.
            if (!string.IsNullOrWhiteSpace(this._cUser) && !string.IsNullOrWhiteSpace(this._cPass))
            {
                // Almacena el hash en base64 de el usuario y contraseña.
                var loHash = Convert.ToBase64String(System.Text.ASCIIEncoding.ASCII.GetBytes(this._cUser + ":" + this._cPass));
                // Añade la cabecera de usuario y contraseña de la petición.
                toRequest.Headers[HttpRequestHeader.Authorization] = string.Format("Basic {0}", loHash);
                // The header is written explicitly, so it goes out on the first request without
                // waiting for a 401 challenge.
                toRequest.PreAuthenticate = true;
            }
        }

        private void BearerAuth(ref HttpWebRequest toRequest)
        {
            // Comprueba si el token no está vacío.
            if (!string.IsNullOrWhiteSpace(this._cToken))
            {
                // Añade la cabecera de autorización de la petición.
                toRequest.Headers[HttpRequestHeader.Authorization] = string.Format("Bearer {0}", this._cToken);
                toRequest.PreAuthenticate = true;
            }
        }
    }
}
