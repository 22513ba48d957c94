/*
 * Moves offline data files to and from an FTP server through FtpWebRequest: it checks a
 * connection, lists a server folder, uploads a local file (zipping it first when a zip name is
 * given) and downloads a file (unzipping it afterwards). Connection settings live in one shared
 * FtpUserData, either handed to the constructor or rebuilt from the database every time _idConf is
 * set; most public methods set _idConf and then overwrite carpetaserv, so each call starts from a
 * freshly loaded object. Every request repeats the same setup: proxy, passive or active mode, SSL,
 * a 10-second timeout and credentials. When SSL is on but server certificates are not to be
 * validated, a process-wide ServicePointManager callback that accepts any certificate is
 * installed, and a finally block resets it to null. Uploads first create any missing remote
 * directories, one path segment at a time.
 */
using sag_ns = brinoria.@global;
using brinoria.enumerations;
using brinoria.interficies;
using Microsoft.Win32.TaskScheduler;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using System.Collections.Generic;
using Sage.Zip;
using System.Windows;
using brinoria.db;
using System.Windows.Forms;

namespace gardenix.offline.Negocio.Clases
{
    internal class OfflineUpAndDownFTP_Impl : IOfflineUpAndDown
    {
        private int _nIdConf;

        /// <summary>
        /// Setting the id calls CargarConfiguracion, which replaces the whole FtpUserData,
        /// including one passed to the constructor, and drops any earlier carpetaserv or rutaserv
        /// edits; the setter throws whatever CargarConfiguracion throws.
        /// </summary>
        public int _idConf
        {
            get { return _nIdConf; }
            set { _nIdConf = value; _oFtpUserData = CargarConfiguracion(); }
        }

        /// <summary>
        /// Null until the config constructor runs or _idConf is set; the instance methods that read
        /// it assume one of those has happened.
        /// </summary>
        private FtpUserData _oFtpUserData = null;

        public OfflineUpAndDownFTP_Impl()
        {
        }

        /// <summary>
        /// Keeps the given object as it is until a call sets _idConf and replaces it.
        /// </summary>
        public OfflineUpAndDownFTP_Impl(FtpUserData config) : this()
        {
            _oFtpUserData = config;
        }

        #region IOffline Members
        /// <summary>
        /// Returns true when a directory listing of the root URI answers and its first line can be
        /// read, which proves that login and listing both work. On any exception it writes
        /// error_message into toFtpUserData and returns false: with lbAsistConfSig false the text
        /// includes the exception message, and with it true the text asks the user to configure FTP
        /// or OneDrive before going on.
        /// </summary>
        public bool Comprobar_Conexion(FtpUserData toFtpUserData, bool lbAsistConfSig)
        {
            string ruri = toFtpUserData.ToRemoteUri();

            try
            {
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(ruri);

                if (!string.IsNullOrWhiteSpace(toFtpUserData.proxy))
                {
                    WebProxy myproxy = new WebProxy(toFtpUserData.proxy, true);

                    reqFTP.Proxy = myproxy;
                }

                // ftp_activo set to true means active mode, so passive mode is its negation.
                reqFTP.UsePassive = !toFtpUserData.ftp_activo;
                reqFTP.EnableSsl = toFtpUserData.use_ssl_tls;
                // The callback is static on ServicePointManager, so while it is set it applies to
                // every certificate check in the process, not only to this request.
                if (toFtpUserData.use_ssl_tls && !toFtpUserData.validate_server_cert)
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback
                                 = new System.Net.Security.RemoteCertificateValidationCallback(
                                       (sender, certificate, chain, sslPolicyErrors) => true);
                }
                // FtpWebRequest.Timeout is in milliseconds, so 10000 gives GetResponse 10 seconds.
                reqFTP.Timeout = 10000;

                reqFTP.Credentials = new NetworkCredential(toFtpUserData.user, toFtpUserData.password);
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;

                StreamReader reader = new StreamReader(((FtpWebResponse)reqFTP.GetResponse()).GetResponseStream());
                reader.ReadLine();
                reader.Close();
            }
            catch (Exception ex)
            {
                if (!lbAsistConfSig)
                {
                    toFtpUserData.error_message = "Se ha producido un error al obtener datos del FTP (" + ex.Message + ").";
                }
                else
                {
                    toFtpUserData.error_message = "Para avanzar al siguiente paso debe definir una configuración de conexión. Configure Servidor FTP o OneDrive para poder continuar.";
                }

                return false;
            }
            finally
            {
                // Runs on both success and failure, so the accept-all callback does not outlive
                // the call; it also clears any callback that other code had set.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
            }

            return true;
        }

        /// <summary>
        /// Descarga el fichero
        /// </summary>
        public bool Descargar_Fichero(string path, string fileName, string carpeta, int idConf, bool deleteSource)
        {
            // Loads the configuration for idConf, sets carpetaserv, lists the server root and
            // looks for an entry that matches rutaserv. Only when one matches does it clear or
            // create the local folder and download fileName with unzipping. Returns false if no
            // entry matches or any step throws, including exceptions raised inside
            // DescargarArchivoFTP.
            string ruri = null;

            _idConf = idConf;
            _oFtpUserData.carpetaserv = carpeta;

            ruri = _oFtpUserData.ToRemoteUri();
            try
            {
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(ruri);

                if (!string.IsNullOrWhiteSpace(_oFtpUserData.proxy))
                {
                    WebProxy myproxy = new WebProxy(_oFtpUserData.proxy, true);

                    reqFTP.Proxy = myproxy;
                }

                reqFTP.UsePassive = !_oFtpUserData.ftp_activo;
                reqFTP.EnableSsl = _oFtpUserData.use_ssl_tls;
                if (_oFtpUserData.use_ssl_tls && !_oFtpUserData.validate_server_cert)
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback
                                 = new System.Net.Security.RemoteCertificateValidationCallback(
                                       (sender, certificate, chain, sslPolicyErrors) => true);
                }
                reqFTP.Timeout = 10000;

                reqFTP.Credentials = new NetworkCredential(_oFtpUserData.user, _oFtpUserData.password);
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;   
       
                StreamReader reader = new StreamReader(((FtpWebResponse)reqFTP.GetResponse()).GetResponseStream());
                string line = reader.ReadLine();
                bool lbEncontrado = false;
                // The loop ends at the end of the listing or at the first empty line.
                while (!string.IsNullOrEmpty(line))
                {
                    // The entry and rutaserv both get a leading and a trailing slash before they
                    // are compared, so "datos" from the listing and "datos" in the configuration
                    // both become "/datos/".
                    if (!line.StartsWith("/"))
                    {
                        line = "/" + line;
                    }
                    if (!line.EndsWith("/"))
                    {
                        line = line + "/";
                    }
                    // This rewrites rutaserv inside the shared _oFtpUserData, so later URIs built
                    // from it carry these slashes.
                    if (!_oFtpUserData.rutaserv.StartsWith("/"))
                    {
                        _oFtpUserData.rutaserv = "/" + _oFtpUserData.rutaserv;
                    }
                    if (!_oFtpUserData.rutaserv.EndsWith("/"))
                    {
                        _oFtpUserData.rutaserv = _oFtpUserData.rutaserv + "/";
                    }
                    
                    // Upper-casing both sides makes the match ignore case.
                    if (line.ToUpper() == _oFtpUserData.rutaserv.ToUpper())
                    {
                        // An existing local copy is deleted first; a missing local folder is
                        // created instead.
                        string lsFullFileName = System.IO.Path.Combine(path,fileName);
                        if (System.IO.Directory.Exists(path))
                        {
                            if (System.IO.File.Exists(lsFullFileName))
                                System.IO.File.Delete(lsFullFileName);
                        }
                        else
                        {
                            System.IO.Directory.CreateDirectory(path);
                        }
                        // The bool result is not checked: a failed download shows up as an
                        // exception, which the catch below turns into false.
                        DescargarArchivoFTP(fileName, path, true, deleteSource);
                        lbEncontrado = true;
                        break;
                    }
                    line = reader.ReadLine();
                }
                reader.Close();
                if (!lbEncontrado)
                {
                    return false;
                }
            }

            catch (Exception ex)
            {
                string lsMsg = "Se ha producido un error al obtener datos del FTP (" + ex.Message + ").";
                return false;
            }
            finally
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
            }
            
            return true;
        }

        /// <summary>
        /// Loads the configuration for idConf and, when carpetaserv is not blank, stores it with a
        /// trailing slash ("in" becomes "in/"). A blank value leaves carpetaserv as the freshly
        /// loaded object has it, because CargarConfiguracion never sets that field.
        /// </summary>
        public List<string> GetListFiles(string carpetaserv, int idConf)
        {
            List<string> liresult = new List<string>();

            _idConf = idConf;
            if (!string.IsNullOrWhiteSpace(carpetaserv))
            {
                _oFtpUserData.carpetaserv = carpetaserv + "/";
            }

            return GetListFiles(_oFtpUserData); 
        }


        /// <summary>
        /// Lists the entries of rutaserv/carpetaserv under the server root. Any exception gives an
        /// empty list, so to the caller a failed listing looks the same as an empty folder.
        /// </summary>
        public List<string> GetListFiles(FtpUserData configFtp)
        {
            List<string> liresult = new List<string>();

            string ruri = configFtp.ToRemoteUri();
            // The segments are joined with "//", for example root + "//" + "datos" + "//" + "in/".
            ruri = ruri + "//" + configFtp.rutaserv + "//" + configFtp.carpetaserv;

            try
            {
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(ruri);

                if (!string.IsNullOrWhiteSpace(configFtp.proxy))
                {
                    WebProxy myproxy = new WebProxy(configFtp.proxy, true);

                    reqFTP.Proxy = myproxy;
                }

                reqFTP.UsePassive = !configFtp.ftp_activo;
                reqFTP.EnableSsl = configFtp.use_ssl_tls;
                if (configFtp.use_ssl_tls && !configFtp.validate_server_cert)
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback
                                 = new System.Net.Security.RemoteCertificateValidationCallback(
                                       (sender, certificate, chain, sslPolicyErrors) => true);
                }
                reqFTP.Timeout = 10000;

                reqFTP.Credentials = new NetworkCredential(configFtp.user, configFtp.password);
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;

                StreamReader reader = new StreamReader(((FtpWebResponse)reqFTP.GetResponse()).GetResponseStream());
                string line = reader.ReadLine();
                // Reading stops at the end of the stream or at the first empty line, and every
                // entry is added as the server sent it.
                while (!string.IsNullOrEmpty(line))
                {
                    liresult.Add(line);
                    line = reader.ReadLine();
                }
                reader.Close();
            }
            catch (Exception)
            {
                return new List<string>();
            }
            finally
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
            }

            return liresult;
        }

        /// <summary>
        /// Loads the configuration for idConf, sets carpeta as the remote folder and hands the work
        /// to CargarArchivoFTP. That method creates the directories, zips if asked and sends the
        /// file. Exceptions are logged through DB.Registrar_Error and become false;
        /// uploadedFileSize is written only when the send completes.
        /// </summary>
        public bool Subir_Fichero(string archivo, string zipFilename, string carpeta, int idConf, ref long uploadedFileSize)
        {
            try
            {
                _idConf = idConf;
                _oFtpUserData.carpetaserv = carpeta;

                if (!CargarArchivoFTP(archivo, zipFilename, ref uploadedFileSize))
                {
                    string lsMsg = "No se han podido subir el fichero " + archivo + " al FTP.";
                    return false;
                }
            }
            catch (Exception ex)
            {
                string lsMsg = "Se ha producido un error al subir datos al FTP (" + ex.Message + ").";
                DB.Registrar_Error(ex);
                return false;
            }

            return true;
        }
        #endregion

        #region Privadas
        /// <summary>
        /// Decrypts the cfg_ftp value that DB.SQLREGValor returns for MULTCONF with IDCONF equal to
        /// _idConf, then splits it on '~'. Seven fields hold server, user, password, port, proxy,
        /// rutaserv and the active-mode flag; nine fields add the SSL flag and the
        /// certificate-validation flag. A flag is true only when its field, trimmed and
        /// upper-cased, equals "SI". Any other field count throws NotSupportedException, and
        /// carpetaserv is never set here.
        /// </summary>
        private FtpUserData CargarConfiguracion()
        {
            string lsCFCIFRA = DB.SQLREGValor("MULTCONF", "IDCONF", _idConf.ToString(), "OFFLINE")["cfg_ftp"].ToString().Trim();

            clsOffLine lofflineoff = new clsOffLine();
            string[] values = lofflineoff.Cadena_Desencriptar(lsCFCIFRA).Split(new char[] { '~' });
            if (values.Length == 7)
            {
                // Convert.ToDecimal throws if the port field is not numeric, and that exception
                // propagates out of the _idConf setter.
                return new FtpUserData
                {
                    server = values[0].Trim(),
                    user = values[1].Trim(),
                    password = values[2].Trim(),
                    port = Convert.ToDecimal(values[3]),
                    proxy = values[4].Trim(),
                    rutaserv = values[5].Trim(),
                    ftp_activo = (values[6].Trim().ToUpper() == "SI") ? true : false
                };
            }
            else if (values.Length == 9)
            {
                // Same layout as the seven-field form; the seven-field form leaves use_ssl_tls and
                // validate_server_cert at their FtpUserData defaults.
                return new FtpUserData
                {
                    server = values[0].Trim(),
                    user = values[1].Trim(),
                    password = values[2].Trim(),
                    port = Convert.ToDecimal(values[3]),
                    proxy = values[4].Trim(),
                    rutaserv = values[5].Trim(),
                    ftp_activo = (values[6].Trim().ToUpper() == "SI") ? true : false,
                    use_ssl_tls = (values[7].Trim().ToUpper() == "SI") ? true : false,
                    validate_server_cert = (values[8].Trim().ToUpper() == "SI") ? true : false
                };
            }
            else
            {
                throw new NotSupportedException("Error cargando configuración FTP");
            }

        }

        /// <summary>
        /// Splits rutaserv + "//" + carpetaserv on '/' and skips the empty segments that the
        /// doubled slash produces, so "datos//in/" yields "datos" and "in". For each segment it
        /// lists the current URI and, if no entry matches, appends the segment and sends
        /// MakeDirectory. In this way each level is created inside the level before it.
        /// </summary>
        private void MakeFTPDir(FtpUserData ftpUserData)
        {
            FtpWebRequest reqFTP = null;

            string[] directories = ((ftpUserData.rutaserv + "//" + ftpUserData.carpetaserv).Split(new char[] { '/' }));
            string ruri = ftpUserData.ToRemoteUri();

            bool isFileExist = false;

            foreach (string directory in directories)
            {
                if (!string.IsNullOrWhiteSpace(directory))
                {
                    try
                    {
                        isFileExist = false;

                        reqFTP = (FtpWebRequest)WebRequest.Create(ruri);

                        if (!string.IsNullOrWhiteSpace(ftpUserData.proxy))
                        {
                            WebProxy myproxy = new WebProxy(ftpUserData.proxy, true);

                            reqFTP.Proxy = myproxy;
                        }

                        
                        reqFTP.UsePassive = !ftpUserData.ftp_activo;
                        reqFTP.EnableSsl = ftpUserData.use_ssl_tls;
                        if (ftpUserData.use_ssl_tls && !ftpUserData.validate_server_cert)
                        {
                            System.Net.ServicePointManager.ServerCertificateValidationCallback
                                         = new System.Net.Security.RemoteCertificateValidationCallback(
                                               (sender, certificate, chain, sslPolicyErrors) => true);
                        }
                        reqFTP.Timeout = 10000;

                        // Try a file listing
                        reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;
                        reqFTP.Credentials = new NetworkCredential(ftpUserData.user, ftpUserData.password);
                        FtpWebResponse Resp = (FtpWebResponse)reqFTP.GetResponse();
                        StreamReader sr = new StreamReader(Resp.GetResponseStream());
                        string lsLine = sr.ReadLine();
                        while (!string.IsNullOrEmpty(lsLine))
                        {
                            // Entries can come back as paths, so only the text after the last '/'
                            // is compared, ignoring case.
                            if (lsLine.Contains("/"))
                            {
                                lsLine = lsLine.Substring((lsLine.LastIndexOf("/") + 1));
                            }
                            if (lsLine.ToUpper() == directory.ToUpper())
                            {
                                isFileExist = true;
                                break;
                            }

                            lsLine = sr.ReadLine();
                        }
                        // Clean up the response
                        sr.Close();
                        Resp.Close();

                        // The URI is extended whether the directory already existed or not, so the
                        // next segment is looked for inside this one.
                        ruri = ruri + "//" + directory;
                        if (!isFileExist)
                        {
                            // A new FtpWebRequest is built, because the request used for the
                            // listing cannot be reused.
                            reqFTP = (FtpWebRequest)WebRequest.Create(ruri);

                            if (!string.IsNullOrWhiteSpace(ftpUserData.proxy))
                            {
                                WebProxy myproxy = new WebProxy(ftpUserData.proxy, true);

                                reqFTP.Proxy = myproxy;
                            }

                            reqFTP.UsePassive = !ftpUserData.ftp_activo;
                            reqFTP.EnableSsl = ftpUserData.use_ssl_tls;
                            if (ftpUserData.use_ssl_tls && !ftpUserData.validate_server_cert)
                            {
                                System.Net.ServicePointManager.ServerCertificateValidationCallback
                                             = new System.Net.Security.RemoteCertificateValidationCallback(
                                                   (sender, certificate, chain, sslPolicyErrors) => true);
                            }
                            reqFTP.Timeout = 10000;
                            reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
                            reqFTP.UseBinary = true;
                            reqFTP.Credentials = new NetworkCredential(ftpUserData.user, ftpUserData.password);
                            Resp = (FtpWebResponse)reqFTP.GetResponse();
                            Resp.GetResponseStream().Close();
                            Resp.Close();
                        }
                        continue;
                    }
                    catch (Exception ex)
                    {
                        // The error is shown to the user and the loop moves on. If the listing
                        // itself failed, the URI was not extended, so the next segment is looked
                        // for at the same level.
                        MessageBox.Show(ex.Message);
                        continue;
                    }
                    finally
                    {
                        // Runs for every segment, because each one may have installed the callback
                        // again.
                        System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the remote directories first. Then, when zip-file name is given and the local
        /// file exists, it compresses the file through Fichero_Comprimir and switches to the path
        /// built from the local folder, the returned value and the zip name. The file is sent to
        /// root + rutaserv + "/" + carpetaserv + file name, so carpetaserv needs its trailing slash
        /// or it runs into the file name. Exceptions propagate to Subir_Fichero.
        /// </summary>
        private bool CargarArchivoFTP(string fileNameWithPath, string fileNameZip, ref long uploadedFileSize)
        {
            string ruri = _oFtpUserData.ToRemoteUri();

            try
            {
                MakeFTPDir(_oFtpUserData);

                if (!string.IsNullOrWhiteSpace(fileNameZip) && System.IO.File.Exists(fileNameWithPath))
                {
                    clsOffLine lofflineoff = new clsOffLine();
                    string lszip = lofflineoff.Fichero_Comprimir(fileNameWithPath, fileNameZip);

                    fileNameWithPath = Path.Combine(Path.GetDirectoryName(fileNameWithPath), lszip);
                    fileNameWithPath = Path.Combine(fileNameWithPath, fileNameZip);
                }

                var reqftp = (FtpWebRequest)WebRequest.Create(ruri + _oFtpUserData.rutaserv + "/" + _oFtpUserData.carpetaserv + Path.GetFileName(fileNameWithPath));

                if (!string.IsNullOrWhiteSpace(_oFtpUserData.proxy))
                {
                    WebProxy myproxy = new WebProxy(_oFtpUserData.proxy, true);

                    reqftp.Proxy = myproxy;
                }

                reqftp.UsePassive = !_oFtpUserData.ftp_activo;
                reqftp.EnableSsl = _oFtpUserData.use_ssl_tls;
                if (_oFtpUserData.use_ssl_tls && !_oFtpUserData.validate_server_cert)
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback
                                 = new System.Net.Security.RemoteCertificateValidationCallback(
                                       (sender, certificate, chain, sslPolicyErrors) => true);
                }
                reqftp.Timeout = 10000;
                reqftp.Credentials = new NetworkCredential(_oFtpUserData.user, _oFtpUserData.password);

                reqftp.Method = WebRequestMethods.Ftp.UploadFile;

                // The local bytes are copied into the request stream, and disposing that stream
                // ends the transfer; no response is read.
                using (Stream fileStream = File.OpenRead(fileNameWithPath))
                using (Stream ftpStream = reqftp.GetRequestStream())
                {
                    fileStream.CopyTo(ftpStream);
                }
                // The size reported is that of the local file actually sent, which is the zip when
                // compression happened.
                uploadedFileSize = new FileInfo(fileNameWithPath).Length;
            }
            catch
            {
                throw;
            }
            finally
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
            }

            return true;
        }
        /// <summary>
        /// Uses the shared configuration that the public methods loaded.
        /// </summary>
        private bool DescargarArchivoFTP(string archivo, string carpetaLocal, bool uncompressZip, bool deleteSource)
        {
            return DescargarArchivoFTP(_oFtpUserData, archivo, carpetaLocal, uncompressZip, deleteSource);
        }

        /// <summary>
        /// Downloads root//rutaserv//carpetaserv//archivo into carpetaLocal\archivo, then unzips it
        /// into that folder if asked, then deletes the remote file if asked. It only ever returns
        /// true: every failure leaves as an exception.
        /// </summary>
        public bool DescargarArchivoFTP(FtpUserData datosFtp, string archivo, string carpetaLocal, bool uncompressZip, bool deleteSource)
        {
            string ruri = datosFtp.ToRemoteUri();

            string localFile = Path.Combine(carpetaLocal, archivo);
            string remoteFile = null;

            try
            {
                remoteFile = ruri + "//" + datosFtp.rutaserv + "//" + datosFtp.carpetaserv + "//" + archivo;
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(remoteFile);

                if (!string.IsNullOrWhiteSpace(datosFtp.proxy))
                {
                    WebProxy myproxy = new WebProxy(datosFtp.proxy, true);

                    reqFTP.Proxy = myproxy;
                }

                reqFTP.UsePassive = !datosFtp.ftp_activo;
                reqFTP.EnableSsl = datosFtp.use_ssl_tls;
                if (datosFtp.use_ssl_tls && !datosFtp.validate_server_cert)
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback
                                 = new System.Net.Security.RemoteCertificateValidationCallback(
                                       (sender, certificate, chain, sslPolicyErrors) => true);
                }
                reqFTP.Timeout = 10000;
                reqFTP.Credentials = new NetworkCredential(datosFtp.user, datosFtp.password);
                reqFTP.Method = WebRequestMethods.Ftp.DownloadFile;
                
                // File.Create overwrites any existing local file with the downloaded bytes.
                using (Stream stream = reqFTP.GetResponse().GetResponseStream())
                using (Stream fileStream = File.Create(localFile))
                {
                    stream.CopyTo(fileStream);
                }

                if (uncompressZip && File.Exists(localFile))
                {
                    clsOffLine lofflineoff = new clsOffLine();
                    lofflineoff.Fichero_Descomprimir(localFile, Path.GetDirectoryName(localFile), false);
                }

                // The remote delete comes after the download and the unzip, so if either of them
                // throws, the server copy stays.
                if (deleteSource)
                {
                    // A separate request is needed because an FtpWebRequest cannot be sent twice.
                    reqFTP = (FtpWebRequest)WebRequest.Create(remoteFile);

                    if (!string.IsNullOrWhiteSpace(datosFtp.proxy))
                    {
                        WebProxy myproxy = new WebProxy(datosFtp.proxy, true);

                        reqFTP.Proxy = myproxy;
                    }

                    reqFTP.UsePassive = !datosFtp.ftp_activo;
                    reqFTP.EnableSsl = datosFtp.use_ssl_tls;
                    if (datosFtp.use_ssl_tls && !datosFtp.validate_server_cert)
                    {
                        System.Net.ServicePointManager.ServerCertificateValidationCallback
                                     = new System.Net.Security.RemoteCertificateValidationCallback(
                                           (sender, certificate, chain, sslPolicyErrors) => true);
                    }
                    reqFTP.Timeout = 10000;
                    reqFTP.Credentials = new NetworkCredential(datosFtp.user, datosFtp.password);
                    reqFTP.Method = WebRequestMethods.Ftp.DeleteFile;

                    ((FtpWebResponse)reqFTP.GetResponse()).Close();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
            }
        
            return true;
        }

        private bool _LocalCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return true;
        }
        #endregion
    }
}
