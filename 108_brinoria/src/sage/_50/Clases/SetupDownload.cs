/*
 * Downloads a single remote file over FTP into a local folder, with an optional proxy, optional
 * SSL and passive or active mode. DatosFTP carries the connection settings, and ToRemoteUri turns
 * server and port into a base URI. _DescargarArchivoFTP joins that URI with the folder and file
 * name through CreateUrl and CreateUrlUnion, then streams the response to disk. The outcome comes
 * back as the boolean result plus the _FileLocal and _MsgError fields, which each call on the same
 * instance overwrites.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using brinoria.functions;

namespace sage._50.Clases
{
    public class SetupDownload
    {
        /// <summary>
        /// Set only when a download throws; a later successful call leaves the previous message in
        /// place.
        /// </summary>
        public string _MsgError = string.Empty;
        /// <summary>
        /// Full local path of the last download, reset to empty at the start of every call and
        /// filled only on success.
        /// </summary>
        public string _FileLocal = string.Empty;

        /// <summary>
        /// Plain settings holder; every value defaults to empty or false, with the port at 21.
        /// </summary>
        public class DatosFTP
        {
            private string _cServer = "";
            private string _cUser = "";
            private string _cPassword = "";
            private string _cCarpeta = "";
            private string _cArchivo = "";
            private string _cCarpetaLocal = "";
            private int    _nPuerto = 21;
            private string _cProxy = "";
            private bool   _lSecure = false;
            private bool _lValidateServerCert = false;
            /// <summary>
            /// False means passive mode, because the download inverts it into UsePassive.
            /// </summary>
            private bool _lFtp_activo = false;

            public DatosFTP()
            {
            }

            public string _Server
            {
                get { return _cServer; }
                set { _cServer = value; }
            }

            public string _User
            {
                get { return _cUser; }
                set { _cUser = value; }
            }

            public string _Password
            {
                get { return _cPassword; }
                set { _cPassword = value; }
            }

            public string _Carpeta
            {
                get { return _cCarpeta; }
                set { _cCarpeta = value; }
            }

            public string _Archivo
            {
                get { return _cArchivo; }
                set { _cArchivo = value; }
            }

            public string _CarpetaLocal
            {
                get { return _cCarpetaLocal; }
                set { _cCarpetaLocal = value; }
            }

            public int _Puerto
            {
                get { return _nPuerto; }
                set { _nPuerto = value; }
            }

            public string _Proxy
            {
                get { return _cProxy; }
                set { _cProxy = value; }
            }

            public bool _Secure
            {
                get { return _lSecure; }
                set { _lSecure = value; }
            }

            public bool _ValidateServerCert
            {
                get { return _lValidateServerCert; }
                set { _lValidateServerCert = value; }
            }

            public bool _Ftp_activo
            {
                get { return _lFtp_activo; }
                set { _lFtp_activo = value; }
            }

            public string ToRemoteUri()
            {
                string cUri = string.Format("{0}:{1}", this._Server, this._Puerto);
                if (!cUri.ToLower().StartsWith("ftp:") && !cUri.ToLower().StartsWith("http"))
                    cUri = "ftp://" + cUri;
                return cUri;
            }
        }

        /// <summary>
        /// Returns true only if no exception occurred and the file exists locally afterwards.
        /// </summary>
        public bool _DescargarArchivoFTP(DatosFTP datosFtp)
        {
            bool bRESULTADO = true;
            _FileLocal = string.Empty;
            string cUri = datosFtp.ToRemoteUri();

            string CarpetaLocal = datosFtp._CarpetaLocal;
            // Creates the local folder through the FUNCTIONS helper when it is missing.
            if (!System.IO.Directory.Exists(CarpetaLocal)) FUNCTIONS._CrearCarpetaTemp(CarpetaLocal);
            // The local file takes the remote file name, and File.Create below overwrites any
            // existing file with that name.
            string RutaLocal = System.IO.Path.Combine(CarpetaLocal, datosFtp._Archivo);
            try
            {
                // A blank server or file name makes CreateUrl return an empty string, and a URI
                // that is not FTP fails the cast; both throw here and end in the catch with a
                // false result.
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(CreateUrl(cUri, datosFtp._Carpeta, datosFtp._Archivo));
                if (!string.IsNullOrWhiteSpace(datosFtp._Proxy))
                {
                    // The second argument makes the proxy bypass local addresses.
                    WebProxy myproxy = new WebProxy(datosFtp._Proxy, true);
                    ftpRequest.Proxy = myproxy;
                }

                ftpRequest.UsePassive = !datosFtp._Ftp_activo;
                ftpRequest.EnableSsl = datosFtp._Secure;

                // Timeout is in milliseconds, so the request waits at most 10 seconds.
                ftpRequest.Timeout = 10000;
                ftpRequest.Credentials = new NetworkCredential(datosFtp._User, datosFtp._Password);
                ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                // Both streams sit in using blocks, so the connection and the file are closed even
                // if the copy throws.
                using (Stream ftpStream = ftpRequest.GetResponse().GetResponseStream())
                {
                    using (Stream fileStream = File.Create(RutaLocal))
                    {
                        ftpStream.CopyTo(fileStream);
                    }
                }
            }
            catch (Exception ex)
            {
                bRESULTADO = false;
                _MsgError = ex.Message;
                // Clearing the path makes File.Exists in the return check false and keeps
                // _FileLocal empty.
                RutaLocal = "";
            }
            if (bRESULTADO) _FileLocal = RutaLocal;
            return bRESULTADO && File.Exists(RutaLocal);
        }

        private string CreateUrl(string tcUrl, string tcFolder, string tcFile)
        {
            if (string.IsNullOrWhiteSpace(tcUrl) || string.IsNullOrWhiteSpace(tcFile)) return string.Empty;
            string cRemoteUri = tcUrl;
            if (!string.IsNullOrWhiteSpace(tcFolder))
            {
                cRemoteUri = CreateUrlUnion(tcUrl, tcFolder);
            }
            cRemoteUri = CreateUrlUnion(cRemoteUri, tcFile);
            return cRemoteUri;
        }

        private string CreateUrlUnion(string tcPart1, string tcPart2)
        {
            string lcUnion = "/";
            // Adds a "/" only when neither side already has one at the joint, so "dir/" + "f" and
            // "dir" + "/f" both give "dir/f". The checks trim spaces, but the untrimmed parts are
            // what get joined.
            if (tcPart1.Trim().EndsWith("/") || tcPart1.Trim().EndsWith("//") || tcPart2.Trim().StartsWith("/") || tcPart2.Trim().StartsWith("//"))
            {
                lcUnion = string.Empty;
            }
            return tcPart1 + lcUnion + tcPart2;
        }
    }
}
