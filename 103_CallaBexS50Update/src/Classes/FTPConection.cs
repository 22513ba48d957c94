/*
 * Gives the updater one object for reading update files from either an FTP server or an HTTP(S)
 * address, chosen by whether Server starts with "http". StringServer builds every request URL from
 * Server, Port and InitialPath. The download, listing and existence methods dispatch to an FTP or
 * an HTTP variant, while upload, directory creation and the two-argument existence check always
 * use FTP requests. Failures are not thrown: each method catches them, stores a message in
 * LastError, in some cases writes it to the shared log, and returns false, an empty string or an
 * empty list. Server and credentials must be set, through a constructor or the properties, before
 * any request.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;

namespace CallaBex.S50.Update.Classes
{
    /// <summary>
    /// Clase generica para el acceso FTP o HTTP con httpwebrequest
    /// </summary>
    public class FTPConection : IStorageConnection
    {
        /// <summary>
        /// The field is static, so every instance shares the logger assigned by whichever
        /// constructor ran last.
        /// </summary>
        private static IUpdateLog _log;

        /// <summary>
        /// Direccion del fichero FTP o HTTP(s) (sin el nombre del fichero) ej ftp://127.0.0.1/carpeta/
        /// </summary>
        private string _server;

        /// <summary>
        /// Nombre del usuario
        /// </summary>
        private string _user;

        /// <summary>
        /// Password del usuario
        /// </summary>
        private string _password;

        /// <summary>
        /// Ruta virtual inicial (FTP o HTTP) ej. updates/v3.4.1/
        /// </summary>
        private string _initialPath;

        /// <summary>
        /// Setea el FTP en modo activo(false) o pasivo(true)
        /// </summary>
        private bool _passive;

        /// <summary>
        /// Ultimo error producido
        /// </summary>
        private string _error;

        /// <summary>
        /// Puerto para el servidor
        /// </summary>
        private short _port = 0;

        private ProcessBar _processBar;

        /// <summary>
        /// ProcessBar - Clase para permitir controlar la barra de progreso
        /// </summary>
        public ProcessBar ProcessBar { get => _processBar; set => _processBar = value; }

        /// <summary>
        /// Protocolo ftp o http
        /// </summary>
        public string Protocol => "ftp";

        /// <summary>
        /// ¿Es FTP o HTTP?
        /// </summary>
        public bool IsFTP => !Server.StartsWith("http");

        /// <summary>
        /// Ultimo error que se há producido
        /// </summary>
        public string LastError => _error;

        /// <summary>
        /// Dirección del servidor FTP o HTTP sin la ruta inicial (por defecto esta la ruta raiz "/")
        /// </summary>
        public string Server
        {
            get { return _server; }
            set { _server = value; }
        }

        /// <summary>
        /// Puerto del servidor (por defecto 21)
        /// </summary>
        public short Port
        {
            get
            {
                // A port of 0 means unset and is replaced with 21 the first time it is read, so
                // FTP URLs always carry an explicit port unless a negative value was set. In that
                // case StringServer leaves the port out.
                if(_port == 0)
                {
                    _port = 21;
                }
                return _port;
            }
            set
            {
                _port = value;
            }
        }

        /// <summary>
        /// Nombre del Usuario
        /// </summary>
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Password del Usuario
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Path inicial donde se ubica el update en el servidor
        /// </summary>
        public string InitialPath
        {
            get
            {
                return _initialPath;
            }
            set
            {
                // Strips one leading and one trailing slash so that StringServer can add its own
                // separators around it; for example, "/updates/x/" is stored as "updates/x". An
                // empty string is stored unchanged.
                if (value.Length > 0)
                {
                    if (value.StartsWith("/"))
                    {
                        value = value.Substring(1);
                    }
                    if (value.EndsWith("/"))
                    {
                        value = value.Substring(0, value.Length - 1);
                    }
                }
                _initialPath = value;
            }
        }

        /// <summary>
        /// Get o Set si la conexion FTP es activa (false) o pasiva (true)
        /// </summary>
        public bool Passive
        {
            get { return _passive; }
            set { _passive = value; }
        }

        /// <summary>
        /// Devuelve la dirección completa del servidor para el directorio indicado
        /// </summary>
        /// <param name="directory">Directorio a devolver</param>
        /// <returns></returns>
        public string StringServer(String directory)
        {
            string cPort = "";
            // Reading Port goes through the getter, so an unset port becomes 21 at this point.
            if (Port > 0)
            {
                cPort = string.Format(":{0}", Port);
            }
            if (this.IsFTP)
            {
                if (!string.IsNullOrEmpty(this.InitialPath))
                {
                    return String.Format("{0}://{1}{2}/{3}/{4}", this.Protocol, this.Server, cPort, this.InitialPath, directory);
                }
                else
                {
                    return String.Format("{0}://{1}{2}/{3}", this.Protocol, this.Server, cPort, directory);
                }
            }
            else
            {
                if (!directory.StartsWith("/") && !Server.EndsWith("/"))
                {
                    directory = string.Format("/{0}", directory);
                }
                return String.Format("{0}{1}", this.Server, directory);
            }
        }

        /// <summary>
        /// Comprueba si existe un fichero
        /// </summary>
        /// <param name="from">Carpeta y nombre del fichero (sin el inicio de la ruta)</param>
        /// <returns></returns>
        public bool ExistFile(string from)
        {
            try
            {
                FtpWebRequest request;
                request = (FtpWebRequest)WebRequest.Create(StringServer(from));
                request.Credentials = new NetworkCredential(User, Password);
                // Asks the server for the file size. Any error, including a missing file, goes to
                // the catch and gives false, so true only means the SIZE request was answered.
                request.Method = WebRequestMethods.Ftp.GetFileSize;
                request.UsePassive = Passive;
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                long size = response.ContentLength;
                response.Close();
                return true;
            }
            catch (Exception ex)
            {
                _error = "Error comprobando si el fichero " + from + " existe";
                _log.SaveError(_error, ex);
                return false;
            }
        }

        /// <summary>
        /// Descarga un fichero FTP o HTTP a la linea local
        /// </summary>
        /// <param name="from">Carpeta y nombre del nuevo (sin el inicio de la ruta)</param>
        /// <param name="to">Carpeta destino y nombre del nuevo</param>
        /// <returns></returns>
        public bool DownLoadFile(string from, string to)
        {
            if (!IsFTP)
            {
                // Both branches take a path relative to the server root and a full local target
                // path.
                return DownLoadFileHttp(from, to);
            }
            else
            {
                return DownLoadFileFTP(from, to);
            }
        }

        /// <summary>
        /// Descarga un fichero FTP
        /// </summary>
        /// <param name="from">Carpeta y nombre del nuevo (sin el inicio de la ruta)</param>
        /// <param name="to">Carpeta destino y nombre del nuevo</param>
        /// <returns></returns>
        public bool DownLoadFileFTP(string from, string to)
        {
            double size = 0;
            try
            {
                FtpWebRequest request;
                request = (FtpWebRequest)WebRequest.Create(StringServer(from));
                request.Credentials = new NetworkCredential(User, Password);
                request.Method = WebRequestMethods.Ftp.GetFileSize;
                // The size query always runs in passive mode, whatever Passive says, while the
                // download request below uses Passive. A missing remote file makes this query fail
                // before the local file is created.
                request.UsePassive = true;
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                long lenght = response.ContentLength;
                response.Close();
                FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(StringServer(from));

                ftp.Credentials = new NetworkCredential(User, Password);
                ftp.KeepAlive = true;
                ftp.Method = WebRequestMethods.Ftp.DownloadFile;
                ftp.UseBinary = true;
                ftp.UsePassive = Passive;

                byte[] buffer = new byte[2048];
                int read = 0;

                response = (FtpWebResponse)ftp.GetResponse();
                Stream reader = response.GetResponseStream();
                // FileMode.Create truncates any existing file at the target path, so a failed
                // transfer can leave a partial file behind.
                FileStream outputStream = new FileStream(to, FileMode.Create, FileAccess.ReadWrite);

                // Copies the reply in 2048-byte chunks until Read returns 0, keeping a running
                // count of the bytes written.
                while ((read = reader.Read(buffer, 0, 2048)) > 0)
                {

                    outputStream.Write(buffer, 0, read);
                    size += read;
                }
                reader.Close();
                outputStream.Close();
                response.Close();
                return true;
            }
            catch
            {
                // This catch records the error only in LastError and does not write to the log.
                _error = "Error descargando fichero " + from;
                return false;
            }

        }

        /// <summary>
        /// Descarga un fichero http
        /// </summary>
        /// <param name="from">Carpeta y nombre del nuevo (sin el inicio de la ruta)</param>
        /// <param name="to">Carpeta destino y nombre del nuevo</param>
        /// <returns></returns>
        public bool DownLoadFileHttp(string from, string to)
        {
            WebClient oWebClient = null;
            try
            {
                oWebClient = new WebClient();
                // DownloadFile writes the body straight to the target path and throws on any HTTP
                // error status.
                oWebClient.DownloadFile(StringServer(from), to);
                oWebClient.Dispose();
                return true;
            }
            catch
            {
                // The message holds the full URL, unlike the FTP variant, which keeps only the
                // relative name.
                _error = "Error descargando fichero " + StringServer(from);
                return false;
            }
            finally
            {
                // The finally block disposes the client on the error path as well. On success it
                // is disposed a second time, which has no further effect.
                if (oWebClient != null)
                {
                    oWebClient.Dispose();
                }
            }
        }

        
        /// <summary>
        /// Sube un fichero a la carpeta
        /// </summary>
        /// <param name="pathToUpload">ruta del fichero y nombre</param>
        /// <param name="ms">Stream de entrada</param>
        /// <returns></returns>
        public String UploadFile(string pathToUpload, MemoryStream ms)
        {
            FtpWebResponse response = null;
            FtpWebRequest ftpRequest = null;
            // Initial values so that the variables are assigned before the try. Both are replaced
            // before real use.
            Stream inputFileStream = new MemoryStream();
            Stream ftpRequestStream = inputFileStream;

            try
            {
                ftpRequest = (FtpWebRequest)FtpWebRequest.Create(StringServer(pathToUpload));

                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;

                ftpRequest.Credentials = new NetworkCredential(User, Password);

                ftpRequest.UsePassive = _passive;
                ftpRequest.KeepAlive = true;
                ftpRequest.UseBinary = true;
                ftpRequest.ReadWriteTimeout = 100000;

                // Reading starts at the stream's current Position, while ContentLength announces
                // its whole Length.
                inputFileStream = ms;
                ftpRequest.ContentLength = inputFileStream.Length;

                ftpRequestStream = ftpRequest.GetRequestStream();

                byte[] buffer = new byte[4096];
                int bytesRead = inputFileStream.Read(buffer, 0, 4096);

                // The do-while writes the first chunk even when it is empty, so an empty stream
                // sends a zero-byte write and then stops.
                do
                {
                    ftpRequestStream.Write(buffer, 0, bytesRead);
                    bytesRead = inputFileStream.Read(buffer, 0, 4096);
                }
                while (bytesRead > 0);

                ftpRequestStream.Flush();

                // The caller's stream is closed here, so it cannot be used again after the call.
                inputFileStream.Close();
                ftpRequestStream.Close();

                response = (FtpWebResponse)ftpRequest.GetResponse();

                // Returns the server's status text on success and an empty string on failure,
                // which is how callers can tell the two apart.
                return response.StatusDescription;
            }
            catch (Exception ex)
            {
                _error = "Error subiendo fichero: " + pathToUpload;
                _log.SaveError(_error, ex);

                return "";
            }
            finally
            {
                // Abort in the finally block releases the request whether or not the upload
                // completed.
                if (ftpRequest != null)
                {
                    ftpRequest.Abort();
                }        
                if (response != null)
                {
                    response.Close();
                }

            }
        }

        /// <summary>
        /// Sube un fichero a la carpeta
        /// </summary>
        /// <param name="pathToUpload">ruta del fichero y nombre</param>
        /// <param name="pathFile">Path del fichero</param>
        /// <returns></returns>
        public String UploadFile(string pathToUpload, string pathFile)
        {
            FtpWebResponse response = null;
            FtpWebRequest ftpRequest = null;
            Stream inputFileStream = new MemoryStream();
            Stream ftpRequestStream = inputFileStream;

            try
            {
                ftpRequest = (FtpWebRequest)FtpWebRequest.Create(StringServer(pathToUpload));

                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;

                ftpRequest.Credentials = new NetworkCredential(User, Password);

                ftpRequest.UsePassive = _passive;
                ftpRequest.KeepAlive = true;
                ftpRequest.UseBinary = true;
                ftpRequest.ReadWriteTimeout = 100000;

                // FileMode.Open needs the local file to exist. Otherwise the exception is caught
                // and its message is returned in place of a status text.
                inputFileStream = new FileStream(pathFile, FileMode.Open);
                ftpRequest.ContentLength = inputFileStream.Length;

                ftpRequestStream = ftpRequest.GetRequestStream();

                byte[] buffer = new byte[4096];
                int bytesRead = inputFileStream.Read(buffer, 0, 4096);

                do
                {
                    ftpRequestStream.Write(buffer, 0, bytesRead);
                    bytesRead = inputFileStream.Read(buffer, 0, 4096);
                }
                while (bytesRead > 0);

                ftpRequestStream.Flush();

                inputFileStream.Close();
                ftpRequestStream.Close();

                response = (FtpWebResponse)ftpRequest.GetResponse();

                return response.StatusDescription;
            }
            catch (Exception ex)
            {
                _error = "Error subiendo fichero: " + pathToUpload + " " + pathFile + " ";
                _log.SaveError(_error, ex);

                // Unlike the stream overload, this one returns the exception message on failure,
                // so a non-empty result does not by itself mean success.
                return ex.Message;
            }
            finally
            {
                if (ftpRequest != null)
                {
                    ftpRequest.Abort();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
        }

        /// <summary>
        /// Comprueba que el archivo existe en la ruta
        /// </summary>
        /// <param name="pathToUpload">Ruta a comprobar</param>
        /// <param name="nameFile">Nombre del archivo a comprobar</param>
        /// <returns></returns>
        public bool ExistFile(string pathToUpload, string nameFile)
        {
            try
            {
                // Lists the folder pathToUpload with an NLST request. The passive setting is not
                // applied to this request.
                FtpWebRequest ftpRequest = (FtpWebRequest)FtpWebRequest.Create(StringServer(pathToUpload));
                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;
                ftpRequest.Credentials = new NetworkCredential(User, Password);

                FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse();

                StreamReader streamReader = new StreamReader(response.GetResponseStream());

                string folder = streamReader.ReadToEnd();

                streamReader.Close();
                response.Close();

                // The match is a substring test on the whole listing text, not on separate lines.
                // For example, a.zip is also found when the folder only holds ba.zip.old.
                return folder.Contains(nameFile);
            }
            catch (Exception ex)
            {
                _error = "Error comprobando fichero " + pathToUpload + nameFile + " ";
                _log.SaveError(_error, ex);
                return false;
            }
        }

        /// <summary>
        /// Devuelve los ficheros de la carpeta, ProcessBarDetalle estan pasado el numero de ficheros en la carpeta que ha procesado
        /// </summary>
        /// <param name="path">Ruta donde ir a buscar los ficheros</param>
        /// <returns></returns>
        public List<String> GetFiles(string path)
        {
            if (!IsFTP)
            {
                return GetFilesHTTP(path);
            }
            else
            {
                return GetFilesFTP(path);
            }
        }

        /// <summary>
        /// Devuelve los ficheros de la carpeta en FTP, ProcessBarDetalle estan pasado el numero de ficheros en la carpeta que ha procesado
        /// </summary>
        /// <param name="path">Ruta donde ir a buscar los ficheros</param>
        /// <returns></returns>
        public List<String> GetFilesFTP(string path)
        {
            List<string> lista = new List<String>();
            try
            {
                // A trailing slash is removed so that StringServer does not produce a URL that
                // ends in a slash.
                if (path.EndsWith("/"))
                {
                    path = path.Substring(0, path.Length - 1);
                }
                FtpWebRequest ftpWebRequest = (FtpWebRequest)FtpWebRequest.Create(StringServer(path));
                ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory;

                ftpWebRequest.Credentials = new NetworkCredential(User, Password);
                ftpWebRequest.KeepAlive = true;
                ftpWebRequest.UsePassive = _passive;

                FtpWebResponse ftpResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
                StreamReader streamReader = new StreamReader(ftpResponse.GetResponseStream());

                // Each line of the NLST reply becomes one entry, holding the name as the server
                // sends it.
                while (streamReader.Peek() >= 0)
                {
                    lista.Add(streamReader.ReadLine());
                }

                ftpResponse.Close();

                streamReader.Close();
            }
            catch
            {
                // On error, the list built so far is returned, possibly empty, and LastError is
                // set. Nothing is logged.
                _error = "No se encuentra la carpeta " + path;
            }
            return lista;
        }

        /// <summary>
        /// Devuelve las rutas de HTTP, estadan pasado el numero de ficheros en la carpeta que ha procesado
        /// </summary>
        /// <param name="path">Ruta donde ir a buscar los ficheros</param>
        /// <returns></returns>
        public List<String> GetFilesHTTP(string path)
        {
            List<string> lista = new List<String>();
            // obtenemos el fichero de la versión
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                HttpWebResponse response = null;
                Stream stream = null;
                StreamReader sr = null;
                try
                {
                    // Reads the file version.txt from path, whether or not path ends in a slash;
                    // for example, updates/x gives updates/x/version.txt.
                    var version = String.Format("{0}version.txt", path.EndsWith("/") ? path : path + "/");
                    WebRequest request = WebRequest.Create(StringServer(version));
                    request.Timeout = 10000; // activamos el timeout para poder controlar la conexión a internet
                    request.Credentials = CredentialCache.DefaultCredentials; // credenciales por defecto para la conexión a través de proxy
                    response = (HttpWebResponse)request.GetResponse();
                    stream = response.GetResponseStream();
                    sr = new StreamReader(stream);
                    // Only the first line is used. If the file is empty, ReadLine returns null,
                    // Trim throws, and the catch leaves the list empty.
                    var line = sr.ReadLine();
                    // For example, a first line of pkg.zip with path updates/x gives the single
                    // entry updates/x/pkg.zip. Any later lines are ignored.
                    if (!string.IsNullOrEmpty(line.Trim()))
                    {
                        line = string.Format("{0}{1}", path.EndsWith("/") ? path : String.Format("{0}/", path), line);
                        if (!lista.Contains(line))
                        {
                            lista.Add(line);
                        }
                    }
                }
                catch
                {
                    _error = "No se encuentra el fichero " + StringServer(path);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
            else
            {
                // When no network is available, no request is sent and an empty list is returned.
                _error = "Error al obtener los datos de conexión del FTP: No hay conexión a internet";
            }            

            return lista;
        }

        /// <summary>
        /// Crea en el propio servidor FTP el directorio indicado
        /// </summary>
        /// <param name="directoryName">Nombre del directorio a crear</param>
        public void CreateDirectory(string directoryName)
        {
            FtpWebResponse response;
            StreamReader streamReader;

            ArrayList lista = new ArrayList();
            try
            {
                // Sends MKD for directoryName under InitialPath. Any refusal from the server, such
                // as for a folder that already exists, is caught, logged and not rethrown.
                FtpWebRequest ftpRequest = (FtpWebRequest)FtpWebRequest.Create(StringServer(directoryName));

                ftpRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
                ftpRequest.Credentials = new NetworkCredential(User, Password);
                ftpRequest.UsePassive = _passive;

                response = (FtpWebResponse)ftpRequest.GetResponse();

                streamReader = new StreamReader(response.GetResponseStream());

                while (streamReader.Peek() >= 0)
                {
                    lista.Add(streamReader.ReadLine());
                }

                streamReader.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                _error = string.Format("Error creando directorio carpeta  {0}", directoryName);
                _log.SaveError(_error, ex);
            }
        }

        /// <summary>
        /// Comprueba la correcta conexion al servidor de actualizaciones.
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            FtpWebResponse response;
            try
            {                
                // For FTP, a PWD request shows that the server, login and initial path all answer.
                // For HTTP, only local network availability is checked, and no request is sent.
                if (IsFTP)
                {
                    FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(StringServer(""));
                    request.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;
                    request.Credentials = new NetworkCredential(User, Password);
                    request.KeepAlive = true;
                    request.UsePassive = _passive;
                    response = (FtpWebResponse)request.GetResponse();
                    string status = response.StatusDescription;
                    response.Close();
                    return true;
                }
                else
                {
                    // This can be true even when the HTTP server itself cannot be reached.
                    return NetworkInterface.GetIsNetworkAvailable();
                }
            }
            catch (Exception ex)
            {
                _error = "Error conectando al servidor";
                _log.SaveError(_error, ex);
                return false;
            }
        }

        /// <summary>
        /// Constructor de la clase, recibe la string con la ruta en la que se va a parar al servidor.
        /// </summary>
        /// <param name="server">Dirección del servidor FTP</param>
        /// <param name="user">Nombre del usuario</param>
        /// <param name="password">Password del usuario</param>
        public FTPConection(string server, string user, string password)
        {
            this.Server = server;
            this.User = user;
            this.Password = password;
            // Every constructor overwrites the shared static logger with one for this type.
            _log = UpdateLog.GetLogger(this.GetType());
            _passive = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="server">Dirección del servidor FTP</param>
        /// <param name="user">Nombre del usuario</param>
        /// <param name="password">Password del usuario</param>
        /// <param name="passive">Conexión pasiva o no</param>
        public FTPConection(string server, string user, string password, bool passive)
        {
            this.Server = server;
            this.User = user;
            this.Password = password;
            _log = UpdateLog.GetLogger(this.GetType());
            _passive = passive;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="server">Dirección del servidor FTP</param>
        /// <param name="user">Nombre del usuario</param>
        /// <param name="password">Password del usuario</param>
        /// <param name="passive">Conexión pasiva o no</param>
        /// <param name="initialPath">Ruta raíz de la conexión</param>
        public FTPConection(string server, string user, string password, bool passive, string initialPath)
        {
            this.Server = server;
            this.User = user;
            this.Password = password;
            // The InitialPath setter runs here, so slashes are trimmed just as they would be if
            // the property were set later.
            this.InitialPath = initialPath;
            _log = UpdateLog.GetLogger(this.GetType());
            _passive = passive;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="server">Dirección del servidor FTP</param>
        /// <param name="user">Nombre del usuario</param>
        /// <param name="password">Password del usuario</param>
        /// <param name="initialPath">Ruta raíz de la conexión</param>
        public FTPConection(string server, string user, string password, string initialPath)
        {
            this.Server = server;
            this.User = user;
            this.Password = password;
            this.InitialPath = initialPath;
            _log = UpdateLog.GetLogger(this.GetType());
            _passive = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="server">Dirección del servidor FTP</param>
        /// <param name="user">Nombre del usuario</param>
        /// <param name="password">Password del usuario</param>
        /// <param name="initialPath">Ruta raíz de la conexión</param>
        /// <param name="port">Puerto del servidor</param>
        public FTPConection(string server, string user, string password, string initialPath, short port)
        {
            this.Server = server;
            this.User = user;
            this.Password = password;
            this.InitialPath = initialPath;
            // A port of 0 passed here is turned into 21 when it is first read.
            this.Port = port;
            _log = UpdateLog.GetLogger(this.GetType());
            _passive = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FTPConection()
        {
            // Leaves Server null, so IsFTP and every request throw until Server is set.
            _log = UpdateLog.GetLogger(this.GetType());
        }
    }
}
