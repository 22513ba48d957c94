using System;
using System.IO;
using System.Net;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Written from its callers (UpdateBase in clAppEW.cs: _ExistUpdate, _DownloadUpdate), modelled on
    /// the installer's Download class. Downloads files of the update server over HTTP. The server's
    /// address is a setting: the label [SERVIDOR_DESCARGAS] of the config.ini (host and base folder,
    /// e.g. "127.0.0.1/programa50"); without it nothing is downloaded and _MsgError says why.
    /// </summary>
    public class Download
    {
        public string _MsgError = "";

        /// <summary>Server (host and base folder) read from the config.ini.</summary>
        public string _FtpServer
        {
            get { return functions.FUNCTIONS.LeerConfigIni("[SERVIDOR_DESCARGAS]").Trim(); }
        }

        public bool _DownloadFile(string tcRuta, string tcFile, string tcCarpetaLocal, ref string tcFileDownload)
        {
            string lcFileFtp = string.Empty;
            string lcFileLocal = string.Empty;
            tcFileDownload = "";
            _MsgError = "";
            if (!_GetFileFTP(tcRuta, tcFile, tcCarpetaLocal, ref lcFileFtp, ref lcFileLocal))
                return false;

            try
            {
                using (WebClient loWebClient = new WebClient())
                {
                    loWebClient.DownloadFile(lcFileFtp, lcFileLocal);
                }
            }
            catch (Exception ex)
            {
                _MsgError = "Se ha producido un error en la descarga de " + tcFile + " (" + ex.Message + ")";
                return false;
            }

            if (!File.Exists(lcFileLocal))
            {
                _MsgError = "No se ha podido descargar el fichero " + tcFile;
                return false;
            }

            tcFileDownload = lcFileLocal;
            return true;
        }

        /// <summary>
        /// The caller waits for the result, so the file is downloaded as in _DownloadFile.
        /// </summary>
        public bool _DownloadFileAsync(string tcRuta, string tcFile, string tcCarpetaLocal, ref string tcFileDownload)
        {
            return _DownloadFile(tcRuta, tcFile, tcCarpetaLocal, ref tcFileDownload);
        }

        /// <summary>
        /// Size in MB of the file on the server; -1 when it can't be had.
        /// </summary>
        public double _FileFtpSize(string tcRuta, string tcFile)
        {
            string lcFileFtp = string.Empty;
            string lcFileLocal = string.Empty;
            _MsgError = "";
            if (!_GetFileFTP(tcRuta, tcFile, "", ref lcFileFtp, ref lcFileLocal))
                return -1;

            try
            {
                WebRequest loRequest = WebRequest.Create(lcFileFtp);
                loRequest.Method = "HEAD";
                using (WebResponse loResponse = loRequest.GetResponse())
                {
                    return Math.Round(Convert.ToDouble(loResponse.ContentLength) / 1024 / 1024, 2);
                }
            }
            catch (Exception ex)
            {
                _MsgError = "Error en la obtención del tamaño del fichero " + lcFileFtp + " ( " + ex.Message + ")";
                return -1;
            }
        }

        private bool _GetFileFTP(string tcRuta, string tcFile, string tcCarpetaLocal, ref string tcFileFTP, ref string tcFileLocal)
        {
            string lcServidor = _FtpServer;
            if (string.IsNullOrEmpty(lcServidor))
            {
                _MsgError = "No se ha indicado el servidor de descargas ([SERVIDOR_DESCARGAS] del config.ini).";
                return false;
            }

            tcRuta = string.IsNullOrEmpty(tcRuta) ? "/" : "/" + tcRuta.Trim('/') + "/";
            tcFileFTP = "http://" + lcServidor.TrimEnd('/') + tcRuta + tcFile;

            string lcCarpetaLocal = string.IsNullOrEmpty(tcCarpetaLocal) ? Path.GetTempPath() : tcCarpetaLocal;
            tcFileLocal = Path.Combine(lcCarpetaLocal, tcFile);
            return true;
        }
    }
}
