using brinoria.functions;
using CallaBex.Onboarding.Interfaces;
using System;
using System.Net;

namespace CallaBex.Onboarding.Clases
{
    /// <summary>
    /// Esta clase implementa todas las operaciones HTTP necesarias para Sage 50, usando el patron facade
    /// </summary>
    public class HttpRequestOnboardingSage50 : HttpRequestOnboarding, IHttpRequestOnboarding
    {
        /// <summary>
        /// Método que realiza una petición get de la uri indicada y devuelve true o false en función si ha habido error o no
        /// </summary>
        /// <param name="tcUri">URI del servicio a llamar</param>
        /// <param name="tcResponse">(Resultado) - Respuesta de la peticion</param>
        /// <param name="tcTipo">(Facultativo) - Tipo de cliente de la petición</param>
        public bool _Get(string tcUri, ref string tcResponse, string tcTipo = "WebClient")
        {
            // Without a connection this returns false before any request; tcResponse keeps the
            // caller's value and only _Error is set.
            if (!FUNCTIONS.InternetOk())
            {
                _Error = "No se ha encontrado conexión a internet.";
                return false;
            }

            FUNCTIONS.EstablecerProtocoloTLS();
            string lcRespuesta = string.Empty;
            string lcResultado = string.Empty;
            
            try
            {
                lcResultado = FUNCTIONS.Realizar_Peticion_Web(tcUri, ref lcRespuesta, true);
            }
            catch (Exception e)
            {
                lcResultado = "ERROR GET: " + e.Message;
            }

            // Any non-blank result that doesn't start with "ERROR" counts as success, and so does
            // any result of five characters or fewer.
            if (!string.IsNullOrWhiteSpace(lcResultado) && (lcResultado.Length > 5 && lcResultado.Substring(0, 5) != "ERROR"
                || lcResultado.Length <= 5))
            {
                tcResponse = lcResultado;
                return true;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(lcRespuesta))
                    tcResponse = lcRespuesta;
                else
                    tcResponse = string.IsNullOrWhiteSpace(lcResultado) || lcResultado.Length <= 5? "": lcResultado.Substring(6);

                return false;
            }
        }

        /// <summary>
        /// Método que realiza una petición POST de la uri indicada y devuelve true o false en función si ha habido error o no
        /// </summary>
        /// <param name="tcURL">URI del servicio a llamar</param>
        /// <param name="tcParameters">Parametros para el POST con el fotmato clave1=valor1&amp;clave2=valor2....</param>
        /// <param name="toRespuesta">(Resultado) - Respuesta del servidor estructurada</param>
        public bool _Post(string tcURL, string tcParameters, ref HttpWebResponse toRespuesta)
        {
            FUNCTIONS.EstablecerProtocoloTLS();
            string respuesta;
            // Success needs both a true return and a blank response text; any response text counts
            // as failure and becomes _Error.
            if (FUNCTIONS._WebServicePost(tcURL, tcParameters, out respuesta, true) && string.IsNullOrWhiteSpace(respuesta))
                return true;
            _Error = respuesta;
            return false;
        }

        /// <summary>
        /// Método que comprueba que hay conexión a internet.
        /// </summary>
        /// <param name="tcUri">URI del servicio a llamar</param>
        public bool _CheckUrl(string tcUri)
        {
            try
            {
                if (FUNCTIONS.InternetOk())
                    return true;
                return false;
            }
            catch (Exception e)
            {
                // Only a WebException's message is kept in _Error; any other exception just
                // returns false.
                if (e is WebException && !string.IsNullOrWhiteSpace(e.Message))
                    _Error = e.Message;
                return false;
            }
        }
    }
}
