/*
 * Downloads one file over FTP into a local folder. The caller fills a DatosFTP with the server,
 * port, credentials, remote folder and file, local folder and transfer options, and passes it to
 * _DescargarArchivoFTP. That method builds the request address with ToRemoteUri and copies the
 * response stream into a local file. It then exposes either the saved path in _FileLocal or the
 * exception text in _MsgError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Instalador.Clases
{
    public class SetupDownload
    {
        /// <summary>
        /// Set only on failure and never cleared on success, so it can still hold text from an
        /// earlier failed download.
        /// </summary>
        public string _MsgError = string.Empty;
        public string _FileLocal = string.Empty;
        public SetupDownload()
        {
        }

        public class DatosFTP
        {
            private string _cServer = "";
            private string _cUser = "";
            private string _cPassword = "";
            private string _cCarpeta = "";
            private string _cArchivo = "";
            private string _cCarpetaLocal = "";
            /// <summary>
            /// Defaults to the standard FTP control port 21 unless the caller sets _Puerto.
            /// </summary>
            private int _nPuerto = 21;
            private string _cProxy = "";
            private bool _lSecure;
            private bool _lValidateServerCert;
            private bool _lFtp_activo;
            
            

            public DatosFTP()
            {
            }

            public string _Server { get => _cServer; set => _cServer = value; }
            public string _User { get => _cUser; set => _cUser = value; }
            public string _Password { get => _cPassword; set => _cPassword = value; }
            public string _Carpeta { get => _cCarpeta; set => _cCarpeta = value; }
            public string _Archivo { get => _cArchivo; set => _cArchivo = value; }
            public string _CarpetaLocal { get => _cCarpetaLocal; set => _cCarpetaLocal = value; }
            public int _Puerto { get => _nPuerto; set => _nPuerto = value; }
            public string _Proxy { get => _cProxy; set => _cProxy = value; }
            public bool _Secure { get => _lSecure; set => _lSecure = value; }
            public bool _ValidateServerCert { get => _lValidateServerCert; set => _lValidateServerCert = value; }
            public bool _Ftp_activo { get => _lFtp_activo; set => _lFtp_activo = value; }

            public string ToRemoteUri()
            {
                string lcRemotoURL = string.Format("{0}:{1}", this._Server, this._Puerto);
                if (!lcRemotoURL.ToLower().StartsWith("ftp:") && !lcRemotoURL.ToLower().StartsWith("http"))
                {
                    lcRemotoURL = "ftp://" + lcRemotoURL;
                }
                return lcRemotoURL;
            }
        }

        public bool _DescargarArchivoFTP(DatosFTP datosFtp )
        {
            bool lOk = true;
            _FileLocal = string.Empty;
            string lURL = datosFtp.ToRemoteUri();
            string localFolder = datosFtp._CarpetaLocal;
            // Missing local folders are created with _CreateFolderTemp before the target path is
            // built.
            if (!Directory.Exists(localFolder))
            {
                Functions._CreateFolderTemp(localFolder);
            }
            string localFile = Path.Combine(localFolder, datosFtp._Archivo);

            try
            {
                // The path is the base address, then "//", then the folder and a second "//" only
                // when a folder is given, then the file name. With no folder the file follows the
                // first "//" directly.
                FtpWebRequest reqDownload = (FtpWebRequest)WebRequest.Create(lURL + "//" + datosFtp._Carpeta + (string.IsNullOrWhiteSpace(datosFtp._Carpeta) ? "" : "//") + datosFtp._Archivo);

                if ( ! string.IsNullOrWhiteSpace( datosFtp._Proxy ) )
                {
                    // The second argument makes the proxy bypass local addresses.
                    WebProxy myProxy = new WebProxy(datosFtp._Proxy, true);
                    reqDownload.Proxy = myProxy; 
                }

                // Passive mode is used unless _Ftp_activo asks for active mode.
                reqDownload.UsePassive = !datosFtp._Ftp_activo;
                reqDownload.EnableSsl = datosFtp._Secure;

                // Timeout is in milliseconds, so 10000 is ten seconds.
                reqDownload.Timeout = 10000;    // 10 SEG
                reqDownload.Credentials = new NetworkCredential(datosFtp._User, datosFtp._Password);
                reqDownload.Method = WebRequestMethods.Ftp.DownloadFile;

                // File.Create overwrites any existing local file with the same name.
                using (Stream ftpStream = reqDownload.GetResponse().GetResponseStream())
                using (Stream fileStream = File.Create(localFile))
                {
                    ftpStream.CopyTo(fileStream);
                }
            }
            catch (Exception e)
            {
                lOk = false;
                _MsgError = e.Message;
                // Clearing the path on failure keeps _FileLocal empty and makes the final
                // File.Exists check fail.
                localFile = "";
            }
            if ( lOk )
            {
                _FileLocal = localFile;
            }
            // Success needs both no exception and the file present on disk afterwards.
            return lOk && File.Exists( localFile );
        }
    }
}
