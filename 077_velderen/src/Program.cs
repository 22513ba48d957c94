/*
 * Reads one pipe-separated argument naming an output file, a URL and an action, then writes either
 * a connectivity flag or the downloaded text of the URL into that file. Main first parses the
 * argument into the static fields, then deletes any old output, sets the allowed TLS protocols and
 * branches on the parsed action. Before sending a request, a download checks connectivity again
 * through the same WinINet call.
 */
#region Using directives
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
#endregion
namespace velderen
{
    static class Program
    {
        static string _cFicheroDescarga = "";
        static string _cUrlDescarga = "";
        static string _cAccion = "";
        /// <summary>
        /// Stays as the connectivity check unless a third argument part equal to DOWNLOAD is given.
        /// </summary>
        static eTipoAccion _eAccion = eTipoAccion.ComprobarInternet;

        enum InternetConnectionState : int
        {
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }

        /// <summary>
        /// InternetOk uses only the boolean result of this call; the flags it fills in are not
        /// inspected.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto)]
        private static extern bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);

        [STAThread]
        static void Main(string[] tcParametros)
        {
            ObtenerParametros(tcParametros);
            // With no output path there is nowhere to write, so the program exits without doing
            // anything.
            if (string.IsNullOrWhiteSpace(_cFicheroDescarga))
            {
                return;
            }
            // File.Delete does not throw for a missing file, and it makes the later AppendAllText
            // write fresh content instead of adding to an earlier run's output.
            File.Delete(_cFicheroDescarga);
            EstablecerProtocoloTLS();
            switch (_eAccion)
            {
                case eTipoAccion.ComprobarInternet:
                    string cEstado = "0";
                    if (InternetOk())
                    {
                        cEstado = "1";
                    }
                    File.AppendAllText(_cFicheroDescarga, cEstado);
                    return;
                case eTipoAccion.DescargarURL:
                    string cRespuesta = "";
                    string cError = "";
                    // With no URL, no file is written, and the old one has already been deleted.
                    if (!string.IsNullOrWhiteSpace(_cUrlDescarga))
                    {
                        cRespuesta = Realizar_Peticion_Web(_cUrlDescarga, ref cError);
                        // A failed request returns an empty string, so the output file is created
                        // but left empty.
                        File.AppendAllText(_cFicheroDescarga, cRespuesta);
                    }
                    return;
            }
        }

        static void ObtenerParametros(string[] tcParametros)
        {
            if (tcParametros != null && tcParametros.Count() > 0)
            {
                // Only the first argument is read; "out.txt|URL|download" yields the path out.txt,
                // the URL and the action DOWNLOAD.
                string[] cParametros = tcParametros[0].Trim().Split('|');
                if (cParametros.Count() > 0)
                {
                    _cFicheroDescarga = cParametros[0].Trim();
                }
                if (cParametros.Count() > 1)
                {
                    _cUrlDescarga = cParametros[1].Trim();
                }
                if (cParametros.Count() > 2)
                {
                    _cAccion = cParametros[2].Trim().ToUpper();
                    // ToUpper makes the comparison case-insensitive; any other third part selects
                    // the connectivity check.
                    if (_cAccion == "DOWNLOAD")
                    {
                        _eAccion = eTipoAccion.DescargarURL;
                    }
                    else
                    {
                        _eAccion = eTipoAccion.ComprobarInternet;
                    }  
                }
            }
        }

        static bool InternetOk()
        {
            InternetConnectionState flags = 0;
            return InternetGetConnectedState(ref flags, 0);
        }

        static string Realizar_Peticion_Web(string tcUrl, ref string tcError)
        {
            tcError = "";
            if (!InternetOk())
            {
                tcError = "No se ha encontrado conexión a internet.";
                return "";
            }
            string cResponse = "";
            HttpWebResponse oResponse = null;
            Stream stream = null;
            StreamReader reader = null;
            try
            {
                WebRequest request = WebRequest.Create(tcUrl);
                // The timeout is in milliseconds, so 20000 means 20 seconds.
                request.Timeout = 20000;
                request.Credentials = CredentialCache.DefaultCredentials;
                // The cast needs an HTTP or HTTPS URL; any exception, including one from the cast,
                // is caught below and leaves the response empty.
                oResponse = (HttpWebResponse)request.GetResponse();
                stream = oResponse.GetResponseStream();
                reader = new System.IO.StreamReader(stream);
                cResponse = reader.ReadToEnd();
            }
            catch (Exception loEx)
            {
                tcError = loEx.Message;
            }
            finally
            {
                // The null checks allow cleanup after a failure at any step; objects are closed in
                // the reverse order of their creation.
                if (reader != null)
                {
                    reader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (oResponse != null)
                {
                    oResponse.Close();
                }
            }
            return cResponse;
        }

        public static void EstablecerProtocoloTLS()
        {
            // 768 and 3072 are the SecurityProtocolType values for TLS 1.1 and TLS 1.2; they are
            // ORed with Tls so that all three versions are allowed.
            int intTls11 = 768;
            int intTls12 = 3072;
            ServicePointManager.SecurityProtocol = (SecurityProtocolType)(SecurityProtocolType.Tls | (SecurityProtocolType)intTls11 | (SecurityProtocolType)intTls12);
        }

        enum eTipoAccion
        {
            ComprobarInternet,
            DescargarURL
        }
    }
}
