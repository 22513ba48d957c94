/*
 * Adapts an Azure Blob Storage container to the IStorageConnection contract, mapping file-like
 * paths under a configurable initial folder to blob names. Each operation first creates the
 * Downloader lazily from the stored account URI, container and credentials. It then blocks on the
 * Downloader's asynchronous calls with Wait, so callers stay synchronous. Existence checks list
 * the blobs under the parent folder prefix and compare full names case-insensitively; downloads go
 * straight to a local path, and uploads are refused. Failures never propagate: each method records
 * a message in LastError, logs it with the exception, and returns false, an empty string or an
 * empty list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Sage.Azure.Storage.Blobs;

namespace CallaBex.S50.Update.Classes
{
    public class AzureStorageBlobConnection : IStorageConnection
    {
        /// <summary>
        /// Static, so every instance shares one logger, and each constructor call assigns it again.
        /// </summary>
        private static IUpdateLog _log;

        #region Propiedades de la conexión a Azure Storage Blob
        /// <summary>
        /// Stored without a leading or trailing slash whenever it is set through the InitialPath
        /// setter.
        /// </summary>
        private string _initialPath;
        /// <summary>
        /// Holds only the most recent failure message; successful calls do not clear it, so
        /// LastError can show an error from an earlier call.
        /// </summary>
        private string _error;
        private ProcessBar _processBar;
        /// <summary>
        /// Built on first use by InitializeDownloader and cleared whenever InitialPath is set, so
        /// the next operation builds a new one.
        /// </summary>
        private Downloader _downloader;
        private string _clientSecret;
        private string _tenatId;
        private string _clientId;
        /// <summary>
        /// Account endpoint only; the container name travels separately to the Downloader.
        /// </summary>
        private Uri _storageAccountUri;
        private string _containerName;
        #endregion

        #region IStorageConnection Members

        public ProcessBar ProcessBar { get => _processBar; set => _processBar = value; }
        public string LastError => _error;
        public string InitialPath
        {
            get => _initialPath;
            set
            {
                // Null and empty values skip normalisation and are stored as given.
                if (!string.IsNullOrEmpty(value))
                {
                    // Normalizar path: quitar / inicial y final
                    if (value.StartsWith("/"))
                        value = value.Substring(1);
                    // Only one slash is removed at each end: "/upd/" becomes "upd", but "//upd"
                    // becomes "/upd".
                    if (value.EndsWith("/"))
                        value = value.Substring(0, value.Length - 1);
                }
                _initialPath = value;
                // The cached Downloader is dropped here; InitializeDownloader creates a fresh one
                // on the next operation.
                _downloader = null; // Resetear el cliente cuando cambie la ruta inicial
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Checks every required setting up front, so a connection that cannot authenticate fails
        /// at construction rather than at first use; initialPath alone may be null.
        /// </summary>
        public AzureStorageBlobConnection(Uri storageAccountUri, string containerName, string tenantId, string clientId, string clientSecret, string initialPath)
        {
            if (storageAccountUri == null)
                throw new ArgumentNullException(nameof(storageAccountUri));

            if (string.IsNullOrEmpty(containerName))
                throw new ArgumentException("Container name no puede ser nulo o vacío", nameof(containerName));

            if (string.IsNullOrEmpty(tenantId))
                throw new ArgumentException("Tenant ID no puede ser nulo o vacío", nameof(tenantId));

            if (string.IsNullOrEmpty(clientId))
                throw new ArgumentException("Client ID no puede ser nulo o vacío", nameof(clientId));

            if (string.IsNullOrEmpty(clientSecret))
                throw new ArgumentException("Client Secret no puede ser nulo o vacío", nameof(clientSecret));

            this._storageAccountUri = storageAccountUri;
            this._tenatId = tenantId;
            this._clientId = clientId;
            this._clientSecret = clientSecret;
            this._containerName = containerName;
            // Goes through the setter so the path is normalised; the null-coalesce stores an empty
            // string, which keeps the StartsWith call in CombinePath from receiving null.
            InitialPath = initialPath ?? "";
            // The logger is assigned after all argument checks, so a constructor that throws
            // leaves the shared logger as an earlier instance set it.
            _log = UpdateLog.GetLogger(GetType());
        }
        #endregion

        #region IStorageConnection Members

        // Comprueba si existe un fichero en una ruta

        public bool ExistFile(string from)
        {
            try
            {
                // Every public operation starts here, so the Downloader exists before any call on
                // it.
                InitializeDownloader();
                var blobPath = CombinePath(from);

                // Usar ListBlobsAsync para comprobar si existe el blob específico
                var blobsTask = _downloader.ListBlobsAsync(GetFolderPrefix(blobPath));
                // Wait blocks the calling thread; a failed task rethrows as an exception that the
                // catch below turns into a false result.
                blobsTask.Wait();
                
                // Listing under the parent prefix and matching the full name: with InitialPath
                // "upd", from "v1/app.zip" becomes blobPath "upd/v1/app.zip", listed with prefix
                // "upd/v1/".
                return blobsTask.Result.Any(b => b.Equals(blobPath, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex)
            {
                // Any failure, listing errors included, reports the file as absent rather than
                // throwing.
                _error = $"Error comprobando si el fichero {from} existe";
                _log.SaveError(_error, ex);
                return false;
            }
        }

        /// <summary>
        /// Descarga un fichero de azure al disco mediante la ruta completa
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public bool DownLoadFile(string from, string to)
        {
            try
            {
                InitializeDownloader();
                var blobPath = CombinePath(from);
                
                // Blocks until the blob is written to the local path in 'to'; an exception from
                // the task lands in the catch and yields false.
                _downloader.DownloadAsync(blobPath, to).Wait();

                return true;
            }
            catch(Exception ex)
            {
                _error = $"Error descargando fichero {from}";
                _log.SaveError(_error, ex);
                return false;
            }
        }

        /// <summary>
        /// Sube un fichero a Azure desde un stream
        /// </summary>
        /// <param name="pathToUpload">Ruta en Azure donde se subirá el fichero</param>
        /// <param name="ms">Stream con el contenido del fichero</param>
        /// <returns>Ruta completa donde se subió el fichero</returns>
        public string UploadFile(string pathToUpload, MemoryStream ms)
        {
            try
            {
                // Crear un fichero temporal con el contenido del stream
                string tempFile = Path.GetTempFileName();
                // GetTempFileName has already created the file empty; FileMode.Create opens it
                // again for writing.
                using (FileStream fileStream = new FileStream(tempFile, FileMode.Create, FileAccess.Write))
                {
                    // Rewinds first so the whole stream is copied even if the caller left Position
                    // at the end after writing to it.
                    ms.Position = 0;
                    ms.CopyTo(fileStream);
                }

                // Subir el fichero temporal y eliminarlo después
                string result = UploadFile(pathToUpload, tempFile);
                
                // A failed deletion is swallowed so cleanup cannot turn the upload result into an
                // error.
                try
                {
                    File.Delete(tempFile);
                }
                catch
                {
                    // Ignorar errores al eliminar el fichero temporal
                }

                // Passes through the result of the path-based overload, which is always an empty
                // string.
                return result;
            }
            catch (Exception ex)
            {
                _error = $"Error subiendo fichero: {pathToUpload}";
                _log.SaveError(_error, ex);
                // An empty string is the failure value for both upload overloads.
                return "";
            }
        }

        /// <summary>
        /// Sube un fichero a Azure desde una ruta local
        /// </summary>
        /// <param name="pathToUpload">Ruta en Azure donde se subirá el fichero</param>
        /// <param name="pathFile">Ruta local del fichero a subir</param>
        /// <returns>Ruta completa donde se subió el fichero</returns>
        public string UploadFile(string pathToUpload, string pathFile)
        {
            // El componente Downloader solo incluye funcionalidad de descarga.
            _error = "La funcionalidad de subida de archivos no está disponible con el nuevo componente Azure Downloader";
            // Wraps the message in a new exception so the log entry carries it in the exception
            // details as well.
            _log.SaveError(_error, new Exception(_error));
            // Always returns empty, the same value the stream overload uses for failure.
            return "";
        }

        /// <summary>
        /// Comprueba si existe un fichero en Azure mediante la ruta y el nombre del fichero por separado
        /// </summary>
        /// <param name="pathToUpload">Ruta en Azure</param>
        /// <param name="nameFile">Nombre del fichero</param>
        /// <returns>true si existe el fichero, false en caso contrario</returns>
        public bool ExistFile(string pathToUpload, string nameFile)
        {
            try
            {
                InitializeDownloader();
                // Joins pathToUpload and nameFile directly with one slash; unlike the
                // single-argument overload, InitialPath is not added here.
                var blobPath = CombinePath(pathToUpload, nameFile);

                // Usar ListBlobsAsync para comprobar si existe el blob específico
                var blobsTask = _downloader.ListBlobsAsync(GetFolderPrefix(blobPath));
                blobsTask.Wait();
                
                // Same prefix-listing and case-insensitive match as the single-argument ExistFile.
                return blobsTask.Result.Any(b => b.Equals(blobPath, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex)
            {
                // The message joins path and name without a separator.
                _error = $"Error comprobando fichero {pathToUpload}{nameFile}";
                _log.SaveError(_error, ex);
                return false;
            }
        }

        /// <summary>
        /// Obtiene ficheros de un directorio
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public List<string> GetFiles(string path)
        {
            // Starts empty so a failure still returns an empty list, never null.
            List<string> blobNames = new List<string>();

            try
            {
                InitializeDownloader();
                var blobPath = CombinePath(path);

                // Asegurarse de que el prefijo termina con / si no está vacío
                if (!string.IsNullOrEmpty(blobPath) && !blobPath.EndsWith("/"))
                    blobPath += "/";

                // The trailing slash keeps the prefix to one folder: "upd/v1" becomes "upd/v1/",
                // so names under "upd/v10/" are not listed.
                var blobsTask = _downloader.ListBlobsAsync(blobPath);
                blobsTask.Wait();
                // Names are returned as listed; UpdateLibrary.DownLoadFiles passes each back to
                // DownLoadFile, where CombinePath leaves names that already start with InitialPath
                // unchanged.
                blobNames = blobsTask.Result;
            }
            catch (Exception ex)
            {
                _error = $"No se encuentra la carpeta {path}";
                _log.SaveError(_error, ex);
            }

            return blobNames;
        }

        /// <summary>
        /// Crear un directorio en la ruta de Azure especificada
        /// En Azure Storage Blob, los directorios se crean implícitamente al crear blobs con nombres que incluyen "/"
        /// </summary>
        /// <param name="directoryName"></param>
        public void CreateDirectory(string directoryName)
        {
            // En Azure Storage Blob no es necesario crear directorios explícitamente
            // Los directorios se crean implícitamente al subir blobs con nombres que contienen "/"
            // Este método se mantiene por compatibilidad pero no realiza ninguna acción
        }

        /// <summary>
        /// Conecta con el contenedor de Azure y verifica que podamos hacer una conexión
        /// </summary>
        public bool Connect()
        {
            try
            {
                InitializeDownloader();
                
                // Intentar listar blobs para verificar la conexión
                var testTask = _downloader.ListBlobsAsync(null);
                // A null prefix lists the whole container; a successful listing is the only test
                // of the connection, and the names it returns are ignored.
                testTask.Wait();
                
                return true;
            }
            catch (Exception ex)
            {
                _error = $"Error conectando al servidor de Azure";
                _log.SaveError(_error, ex);
                return false;
            }
        }

        /// <summary>
        /// Inicializa el Downloader si no está ya inicializado
        /// </summary>
        private void InitializeDownloader()
        {
            // Reuses the existing instance until the InitialPath setter clears it.
            if (_downloader == null)
            {
                _downloader = new Downloader(_storageAccountUri, _containerName, _tenatId, _clientId, _clientSecret);
            }
        }

        /// <summary>
        /// Combina el path inicial con el path proporcionado
        /// </summary>
        private string CombinePath(string path)
        {
            // Null or empty input maps to the container root, represented by an empty string.
            if (string.IsNullOrEmpty(path))
                return "";

            string fullPath;
            // A path that already starts with InitialPath is taken as a full blob name; when
            // InitialPath is empty, every path takes this branch and is used unchanged.
            if (path.StartsWith(InitialPath))
            {
                fullPath = path;
            }
            else
            {
                // Otherwise the initial folder is prefixed: InitialPath "upd" and path "v1" give
                // "upd/v1".
                fullPath = CombinePath(InitialPath, path);
            }

            // Slashes are trimmed from both ends first, then backslashes: "/upd/v1/" becomes
            // "upd/v1".
            return fullPath.Trim('/').Trim('\\');
        }

        /// <summary>
        /// Combina una ruta con un nombre de fichero
        /// </summary>
        private string CombinePath(string path, string fileName)
        {
            // Only trailing separators of the folder and leading ones of the name are removed, so
            // exactly one slash joins them: "a/" and "/b.zip" give "a/b.zip".
            path = path.TrimEnd('/').TrimEnd('\\');
            fileName = fileName.TrimStart('/').TrimStart('\\');

            // With no folder the file name alone is the blob path.
            if (string.IsNullOrEmpty(path))
                return fileName;

            return $"{path}/{fileName}";
        }

        /// <summary>
        /// Extrae el prefijo de carpeta de un blob path
        /// </summary>
        private string GetFolderPrefix(string blobPath)
        {
            // Null means no prefix, which makes the listing cover the whole container.
            if (string.IsNullOrEmpty(blobPath))
                return null;

            // Si el blobPath contiene '/', tomar todo hasta el último '/'
            var lastSlashIndex = blobPath.LastIndexOf('/');
            // The prefix keeps the trailing slash: "upd/v1/app.zip" has its last '/' at index 6
            // and gives "upd/v1/"; a name without '/' returns null.
            if (lastSlashIndex > 0)
            {
                return blobPath.Substring(0, lastSlashIndex + 1);
            }

            // Si no hay '/', es un fichero en raíz, no necesitamos prefijo
            return null;
        }

        #endregion
    }
}
