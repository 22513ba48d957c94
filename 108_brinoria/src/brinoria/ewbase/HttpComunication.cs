namespace brinoria.ewbase
{
    using brinoria.functions;
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;

    public class HttpComunication
    {
        /// <summary>
        /// The same value in milliseconds is used for the connection, read/write and idle timeouts.
        /// </summary>
        private int _nTimeout = 15000;

        private string _cUser = string.Empty;
        private string _cPass = string.Empty;

        private string _cToken = string.Empty;

        /// <summary>
        /// Only set on failure and never cleared, so a later successful call still leaves the
        /// previous message in place.
        /// </summary>
        public string _Error_Message = string.Empty;

        public HttpComunication(string tcUser = "", string tcPass = "", int tnTimeout = 15000)
        {
            _nTimeout = tnTimeout;
            _cUser = tcUser;
            _cPass = tcPass;
        }

        /// <summary>
        /// With a token, Bearer authentication takes precedence over any user and password.
        /// </summary>
        public HttpComunication(string tcToken, int tnTimeout)
        {
            _nTimeout = tnTimeout;
            _cToken = tcToken;
        }

        public string _Post(string tcURL, string tcParameters, ref HttpWebResponse toRespuesta)
        {
            // Without connectivity no request is made; toRespuesta is left unchanged and the empty
            // string is returned.
            if (!FUNCTIONS.InternetOk())
            {
                _Error_Message = "No se ha encontrado conexión a internet.";
                return "";
            }

            string result = "";

            try
            {
                HttpWebRequest loWebRequest = (HttpWebRequest)WebRequest.Create(tcURL);

                // Construir el header de autentificación.
                Authentication(ref loWebRequest);

                // Configuramos las propiedades del timeout.
                ConfigureTimeouts(ref loWebRequest);

                // Convertir el mensaje para enviar a un byte[]
                byte[] byteArray = Encoding.UTF8.GetBytes(tcParameters);

                // Configurar como método POST
                loWebRequest.Method = "POST";

                // Set the ContentType property of the WebRequest.
                // content type from html form tag
                string pattern = "^[a-zA-Z0-9%._\\-]+=[^&]*(&[a-zA-Z0-9%._\\-]+=[^&]*)*$";

                // Text shaped like key=value pairs joined by '&' is sent as form data; anything
                // else, such as JSON, goes as plain text.
                if (Regex.IsMatch(tcParameters, pattern))
                {
                    // Usa el content type de los formularios html para el post si los parámetros siguen los patrones de un post html
                    loWebRequest.ContentType = "application/x-www-form-urlencoded";
                }
                else
                {
                    // Usa el content type "plano" si los parámetros contienen un texto plano (como un json).
                    loWebRequest.ContentType = "text/plain";
                }

                // Preparing the user agent.
                loWebRequest.UserAgent = $"Sage/50-es({System.Environment.OSVersion?.ToString()})";

                // Set the Content Length property of the WebRequest.
                loWebRequest.ContentLength = byteArray.Length;

                // Get the request stream.
                using (Stream dataStream = loWebRequest.GetRequestStream())
                {
                    // Write the data to the request stream.
                    dataStream.Write(byteArray, 0, byteArray.Length);

                    // Close the Stream object.
                    dataStream.Close();
                }

                // Get the response.
                HttpWebResponse loWebResponse = (HttpWebResponse)loWebRequest.GetResponse();

                // Get the stream containing content returned by the server.

                // Open the stream using a StreamReader for easy access.
                StreamReader reader = new StreamReader(loWebResponse.GetResponseStream());

                // Read the content.
                result = reader.ReadToEnd();
                // The response is handed to the caller without being closed, so the caller is
                // responsible for disposing it.
                toRespuesta = loWebResponse;
            }
            catch (WebException ex)
            {
                _Error_Message = $"Se ha producido un error al realizar la petición.{ex.Message}";
                // On HTTP error statuses the server response is still returned so the caller can
                // read its status code; it is null when the failure produced no response, such as
                // a timeout.
                toRespuesta = ex.Response as HttpWebResponse;
            }

            // Empty both on failure and on a genuinely empty body; callers must check toRespuesta
            // or _Error_Message to tell them apart.
            return result;
        }

        public string _Get(string tcURL, ref HttpWebResponse toRespuesta)
        {
            if (!FUNCTIONS.InternetOk())
            {
                _Error_Message = "No se ha encontrado conexión a internet.";
                return "";
            }

            var result = "";

            try
            {
                HttpWebRequest loWebRequest = (HttpWebRequest)WebRequest.Create(tcURL);

                // Construir el header de autentificación.
                Authentication(ref loWebRequest);

                // Configuramos las propiedades del timeout.
                ConfigureTimeouts(ref loWebRequest);

                // Unlike _Post, no body or content type is sent.
                loWebRequest.Method = "GET";
                loWebRequest.UserAgent = $"Sage/50-es({System.Environment.OSVersion?.ToString()})";

                // Get the response.
                HttpWebResponse loWebResponse = (HttpWebResponse)loWebRequest.GetResponse();

                // Open the stream using a StreamReader for easy access.
                StreamReader reader = new StreamReader(loWebResponse.GetResponseStream());

                // Read the content.
                result = reader.ReadToEnd();
                // Ownership of the open response passes to the caller, as in _Post.
                toRespuesta = loWebResponse;
            }
            catch (WebException ex)
            {
                _Error_Message = $"Se ha producido un error al realizar la petición.{ex.Message}";
                toRespuesta = ex.Response as HttpWebResponse;
            }

            return result;
        }

        /// <summary>
        /// With neither a token nor both user and password, the request is sent without an
        /// Authorization header.
        /// </summary>
        private void Authentication(ref HttpWebRequest toRequest)
        {
            // Si hay token usar Bearer, si no basic auth
            if (!string.IsNullOrWhiteSpace(_cToken))
            {
                BearerAuth(ref toRequest);
            }
            else if (!string.IsNullOrWhiteSpace(_cUser) && !string.IsNullOrWhiteSpace(_cPass))
            {
                BasicAuth(ref toRequest);
            }
        }

        private void ConfigureTimeouts(ref HttpWebRequest toRequest)
        {
            // Propiedades relativas al timeout
            toRequest.Timeout = _nTimeout;
            toRequest.ReadWriteTimeout = _nTimeout;
            // This also affects every other request to the same host, since the service point is
            // shared.
            toRequest.ServicePoint.MaxIdleTime = _nTimeout;
        }

        private void BasicAuth(ref HttpWebRequest toRequest)
        {
            if (!string.IsNullOrWhiteSpace(_cUser) && !string.IsNullOrWhiteSpace(_cPass))
            {
                // Configura la autentificación basic
                String Credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes($"{_cUser}:{_cPass}"));
                // The header is set directly so credentials go with the first request instead of
                // waiting for an authentication challenge.
                toRequest.Headers[HttpRequestHeader.Authorization] = String.Format("Basic {0}", Credentials);
                toRequest.PreAuthenticate = true;
            }
        }

        private void BearerAuth(ref HttpWebRequest toRequest)
        {
            if (!string.IsNullOrWhiteSpace(_cToken))
            {
                // Configura la autentificación bearer
                toRequest.Headers[HttpRequestHeader.Authorization] = String.Format("Bearer {0}", _cToken);
                // PreAuthenticate only matters for credentials set through the Credentials
                // property; the header above is what carries the token.
                toRequest.PreAuthenticate = true;
            }
        }
    }
}
