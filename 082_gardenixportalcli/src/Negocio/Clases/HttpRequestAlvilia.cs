using gardenix.portalcli.Negocio.Clases.API;
using brinoria.functions;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace gardenix.portalcli.Negocio.Clases
{
    /// <summary>
    /// Sends portal API calls with the firm's API key header. Each verb retries after a
    /// WebException, using _ValidarToken to decide whether the retry succeeds, and leaves the last
    /// error in _Error.
    /// </summary>
    public class HttpRequestAlvilia
    {
        [DllImport("WININET", CharSet = CharSet.Auto)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        public static extern bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);

        private Alvilia _oAlvilia;
        public string _Error = string.Empty;
        /// <summary>
        /// 300000 ms, which is 5 minutes, used for the request, read/write and idle timeouts.
        /// </summary>
        private int _nTimeout = 300000;

        public HttpRequestAlvilia(Alvilia toAlvilia)
        {
            _oAlvilia = toAlvilia;
            // These two lines always leave the flag false, whatever _FormularioCredenciales holds.
            _oAlvilia._PresentarCredencialesToken = false;
            _oAlvilia._PresentarCredencialesToken = _oAlvilia._FormularioCredenciales && _oAlvilia._PresentarCredencialesToken;
        }

        /// <summary>
        /// Método para realizar la petición de datos de Post a los métodos del API de Alvilia mediante http
        /// </summary>
        /// <param name="tcURL">URL del API de Alvilia</param>
        /// <param name="tcParameters">Cadena con los datos a enviar en formato json</param>
        /// <param name="toRespuesta">Clase respuesta</param>
        /// <param name="Authorization">Si se le envia o no en la cabecera del request</param>
        /// <param name="tlRefreshToken">Realiza la solicitud del token para no depender de ningún evento de la clase</param>
        /// <returns>Si se ha realizado correctamente o no la solicitud</returns>
        public bool _Post(string tcURL, string tcParameters, ref HttpWebResponse toRespuesta, bool Authorization = false, bool tlRefreshToken = false, bool tlSolicitarToken = false)
        {
            if (!FUNCTIONS.InternetOk())
            {
                _Error = "No se ha encontrado conexión a internet.";
                return false;
            }
            bool llRetorno = true;
            int lnIntentos = 0;
            // The loop runs at most 6 times: the count reaches 6 before "lnIntentos <= 5" fails. A
            // success exits after the first attempt.
            do
            {
                llRetorno = true;
                lnIntentos++;
                _Error = "";
                try
                {
                    HttpWebRequest lhwrWebRequest = (HttpWebRequest)WebRequest.Create(tcURL);
                    lhwrWebRequest.Method = "POST";
                    lhwrWebRequest.Accept = "application/json";
                    lhwrWebRequest.ContentType = "application/json";
                    // Asignación de la API Key para el despacho
                    lhwrWebRequest.Headers[$"X-Alvilia-Api-Key"] = _oAlvilia._oCfgPortalCli._CfgConnect._IdDespacho;
                    // Si se requiere autorización, además de asociar la Api Key se asigna el Token de autorización
                    if (Authorization)
                        lhwrWebRequest.Headers["Authorization"] = $"Bearer {_oAlvilia._oCfgPortalCli._CfgUser._Token} ";

                    // Si es necesario configurar los timeout, lo realiza
                    ConfigureTimeouts(ref lhwrWebRequest);

                    // Usa el objeto StreamWriter para enviar los parametros rellenados
                    using (StreamWriter streamWriter = new StreamWriter(lhwrWebRequest.GetRequestStream()))
                    {
                        streamWriter.Write(tcParameters);
                    }
                    // A successful response is not disposed here. The caller owns toRespuesta and
                    // must close it.
                    toRespuesta = (HttpWebResponse)lhwrWebRequest.GetResponse();
                    lhwrWebRequest = null;
                } // Captura errores HTTP presentes y los convierte en cadenas de texto para mostrar dentro del sistema
                catch (WebException tWebEx)
                {
                    // A true result means the token was validated or refreshed. Unless
                    // tlSolicitarToken is set, the attempt still counts as failed, so the request
                    // is sent again.
                    llRetorno = _oAlvilia._ValidarToken(tWebEx, out string lcMensajeError, tlRefreshToken);
                    if (!tlSolicitarToken & llRetorno)
                    {
                        llRetorno = false;
                    }
                    _Error = lcMensajeError;
                }
            } while (!llRetorno && lnIntentos <= 5);
            return llRetorno;
        }

        /// <summary>
        /// Método para realizar la petición de datos de Get a los métodos del API de Alvilia mediante http
        /// </summary>
        /// <param name="tcURL">URL del API de Alvilia</param>
        /// <param name="toRespuesta">Clase respuesta</param>
        /// <returns>Si se ha realizado correctamente o no la solicitud</returns>
        public bool _Get(string tcURL, ref HttpWebResponse toRespuesta)
        {
            if (!FUNCTIONS.InternetOk())
            {
                _Error = "No se ha encontrado conexión a internet.";
                return false;
            }
            bool llRetorno = true;
            int lnIntentos = 0;
            do
            {
                llRetorno = true;
                lnIntentos++;
                _Error = "";
                try
                {
                    HttpWebRequest lhwrWebRequest = (HttpWebRequest)WebRequest.Create(tcURL);
                    lhwrWebRequest.Method = "GET";
                    lhwrWebRequest.Accept = "application/json";
                    // Asignación de la API Key para el despacho
                    lhwrWebRequest.Headers[$"X-Alvilia-Api-Key"] = _oAlvilia._oCfgPortalCli._CfgConnect._IdDespacho;
                    // Asignación de la autorización con el token asignado
                    lhwrWebRequest.Headers["Authorization"] = $"Bearer {_oAlvilia._oCfgPortalCli._CfgUser._Token} ";

                    // Si es necesario configurar los timeout, lo realiza
                    ConfigureTimeouts(ref lhwrWebRequest);

                    toRespuesta = (HttpWebResponse)lhwrWebRequest.GetResponse();
                    lhwrWebRequest = null;
                } // Captura errores HTTP presentes y los convierte en cadenas de texto para mostrar dentro del sistema
                catch (WebException tWebEx)
                {
                    // A true result means the token was validated or refreshed. The attempt still
                    // counts as failed, so the request is sent again.
                    _oAlvilia._ValidarToken(tWebEx, out string lcMensajeError);
                    llRetorno = false;
                    _Error = lcMensajeError;
                }
            } while (!llRetorno && lnIntentos <= 5);
            return llRetorno;
        }

        /// <summary>
        /// Método para realizar la petición de datos de Put a los métodos del API de Alvilia mediante http
        /// </summary>
        /// <param name="tcURL">URL del API de Alvilia</param>
        /// <param name="tcParameters">Cadena con los datos a enviar en formato json</param>
        /// <param name="toRespuesta">Clase respuesta</param>
        /// <returns>Si se ha realizado correctamente o no la solicitud</returns>
        public bool _Put(string tcURL, string tcParameters, ref HttpWebResponse toRespuesta)
        {
            if (!FUNCTIONS.InternetOk())
            {
                _Error = "No se ha encontrado conexión a internet.";
                return false;
            }
            bool llRetorno = true;
            int lnIntentos = 0;
            do
            {
                llRetorno = true;
                lnIntentos++;
                _Error = "";
                try
                {
                    HttpWebRequest lhwrWebRequest = (HttpWebRequest)WebRequest.Create(tcURL);
                    lhwrWebRequest.Method = "PUT";
                    lhwrWebRequest.Accept = "application/json";
                    lhwrWebRequest.ContentType = "application/json";

                    // Asignación de la API Key para el despacho
                    lhwrWebRequest.Headers["X-Alvilia-Api-Key"] = _oAlvilia._oCfgPortalCli._CfgConnect._IdDespacho;
                    // Asignación de la autorización con el token asignado
                    lhwrWebRequest.Headers["Authorization"] = $"Bearer {_oAlvilia._oCfgPortalCli._CfgUser._Token} ";

                    // Si es necesario configurar los timeout, lo realiza
                    ConfigureTimeouts(ref lhwrWebRequest);

                    using (StreamWriter streamWriter = new StreamWriter(lhwrWebRequest.GetRequestStream()))
                    {
                        streamWriter.Write(tcParameters);
                    }
                    toRespuesta = (HttpWebResponse)lhwrWebRequest.GetResponse();
                    lhwrWebRequest = null;
                } // Captura errores HTTP presentes y los convierte en cadenas de texto para mostrar dentro del sistema
                catch (WebException tWebEx)
                {
                    // The same rule applies as for GET: a token result of true still counts as a
                    // failed attempt, so the request is sent again.
                    _oAlvilia._ValidarToken(tWebEx, out string lcMensajeError);
                    llRetorno = false;
                    _Error = lcMensajeError;
                }
            } while (!llRetorno && lnIntentos <= 5);
            return llRetorno;
        }

        public bool _InternetOk_Deprecated()
        {
            // Comprobación posible problema con la conectividad
            InternetConnectionState flags = 0;
            bool llInternetOk = InternetGetConnectedState(ref flags, 0);
            if (!llInternetOk) { _Error = "No hay conexión a internet disponible en este momento."; }
            return llInternetOk;
        }


        /// <summary>
        /// Método privado que configura los tiempos límite de espera de petición de datos
        /// </summary>
        /// <param name="toRequest">Request a configurar</param>
        private void ConfigureTimeouts(ref HttpWebRequest toRequest)
        {
            toRequest.Timeout = _nTimeout;
            toRequest.ReadWriteTimeout = _nTimeout;
            // MaxIdleTime applies to the shared ServicePoint for this host, so it affects other
            // requests to the same endpoint as well.
            toRequest.ServicePoint.MaxIdleTime = _nTimeout;
        }
    }
}
