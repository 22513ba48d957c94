/*
 * Copies files and folder trees for an update while letting a backup object record each
 * destination before it is overwritten. CopyFiles walks a source tree recursively and skips any
 * folder or file whose path begins with an entry in NotAllowedPaths. CopyFile hands each
 * destination to BackupFiles.AddFile before it clears read-only flags and copies. When no backup
 * object was given, one is created on first use over the current working directory, and that
 * object calls back into this class to delete and copy folders. Errors are logged and reported as
 * false rather than thrown, except for the directory listing inside CopyFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Update.Classes
{
    /// <summary>
    /// Clase base para gestionar ficheros en compilaciones o actualizaciones
    /// </summary>
    public class ManageFiles : IManageFiles
    {
        private IBackupFiles _oBackupFiles;
        private IUpdateLog _oLog;

        /// <summary>
        /// Entries are compared with StartsWith, so they act as case-sensitive path prefixes.
        /// </summary>
        private List<String> _oNotAllowedPaths = new List<string>();

        /// <summary>
        /// Paths que no se va a incluir en las compilaciones
        /// </summary>
        public List<string> NotAllowedPaths => _oNotAllowedPaths;
        
        public ManageFiles(IUpdateLog log)
        {
            this._oLog = log;
        }

        public ManageFiles(IUpdateLog log, IBackupFiles backup)
        {
            this._oLog = log;
            _oBackupFiles = backup;
        }
        
        /// <summary>
        /// BackupFiles asociado
        /// </summary>
        public virtual IBackupFiles BackupFiles
        {
            get
            {
                if (_oBackupFiles == null)
                {
                    // The default backup treats the current working directory as the root it
                    // protects.
                    _oBackupFiles = new BackupFiles(Log, Directory.GetCurrentDirectory(), this);
                }
                return _oBackupFiles;
            }
            set { _oBackupFiles = value; }
        }
        
        /// <summary>
        /// Log <see cref="IUpdateLog"/>
        /// </summary>
        public IUpdateLog Log => this._oLog;

        /// <summary>
        /// Borra una ruta
        /// </summary>
        /// <param name="directoryPath">Ruta completa a borrar</param>
        /// <returns></returns>
        public bool DeleteDirectory(string directoryPath)
        {
            try
            {
                var oDirectory = new DirectoryInfo(directoryPath);
                if (oDirectory.Exists)
                {
                    if ((oDirectory.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // Subtracting 1 clears ReadOnly, whose flag value is 1. This runs only
                        // when the flag is set, so no other bit is changed.
                        oDirectory.Attributes = oDirectory.Attributes - 1;
                    }

                    Directory.Delete(directoryPath, true);
                }
                // A directory that does not exist counts as success.
                return true;
            }
            catch
            {
                // Any exception, including one caused by a null or empty path, gives false.
                return false;
            }
        }

        /// <summary>
        /// Copia el contenido de la ruta a otra
        /// </summary>
        /// <param name="pathOrig">Ruta de origen</param>
        /// <param name="pathDest">Ruta destino</param>
        /// <param name="fileComparer">Comparador</param>
        /// <returns></returns>
        public bool CopyFiles(String pathOrig, String pathDest, IComparer<FileInfo> fileComparer = null)
        {
            // An empty pattern means all subfolders are copied.
            return CopyFiles(pathOrig, pathDest, "", fileComparer);
        }
        
        /// <summary>
        /// Copia el contenido de la ruta a otra
        /// </summary>
        /// <param name="pathOrig">Ruta de origen</param>
        /// <param name="pathDest">Ruta destino</param>
        /// <param name="tcPattern">Patron para el get directories</param>
        /// <param name="fileComparer">Comparador</param>
        /// <returns></returns>
        public bool CopyFiles(String pathOrig, String pathDest, string tcPattern, IComparer<FileInfo> fileComparer = null)
        {

            // GetFiles and GetDirectories throw when pathOrig does not exist, and this method does
            // not catch that.
            var filesEnDirectorio = System.IO.Directory.GetFiles(pathOrig);
            // The pattern filters only the subfolders of this level. Files are not filtered by it.
            var foldersEnDirectorio = String.IsNullOrEmpty(tcPattern) ? System.IO.Directory.GetDirectories(pathOrig) : System.IO.Directory.GetDirectories(pathOrig, tcPattern);
            string pathDestNuevo;
            // An empty source folder creates nothing at the destination.
            if (filesEnDirectorio.Count() > 0 || foldersEnDirectorio.Count() > 0)
            {
                if (!System.IO.Directory.Exists(pathDest))
                    System.IO.Directory.CreateDirectory(pathDest);
                // Subfolders are copied before the files of the same level. The first failure
                // stops the whole copy with false and leaves the earlier copies in place.
                foreach (string folder in foldersEnDirectorio)
                {
                    if (IsAllowedPath(folder))
                    {
                        System.IO.DirectoryInfo directory = new DirectoryInfo(folder);
                        pathDestNuevo = System.IO.Path.Combine(pathDest, directory.Name);

                        // The recursive call uses the overload without a pattern, so deeper levels
                        // copy all of their subfolders.
                        if (!CopyFiles(folder, pathDestNuevo, fileComparer))
                        {
                            return false;
                        }
                    }

                }
                foreach (string file in filesEnDirectorio)
                {
                    FileInfo fileInfo = new System.IO.FileInfo(file);
                    pathDestNuevo = System.IO.Path.Combine(pathDest, fileInfo.Name);
                    if (!CopyFile(file, pathDestNuevo, fileComparer))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Comprueba si la ruta esta comprendida en las rutas no permitidas
        /// </summary>
        /// <param name="tcPath">Path</param>
        /// <returns></returns>
        private bool IsAllowedPath(string tcPath)
        {
            // True when no entry is a prefix of tcPath. For example, an entry C:\App\logs excludes
            // both C:\App\logs\x and C:\App\logs2.
            return this.NotAllowedPaths.Where(lcPaths => tcPath.StartsWith(lcPaths)).Count() == 0;
        }

        /// <summary>
        /// Copia un fichero
        /// </summary>
        /// <param name="pathFileOrig">Path Fichero origen</param>
        /// <param name="pathFileDest">Path Fichero destino</param>
        /// <param name="fileComparer">Comparador</param>
        /// <returns></returns>
        public bool CopyFile(string pathFileOrig, string pathFileDest, IComparer<FileInfo> fileComparer = null)
        {
            FileInfo infOrig = new System.IO.FileInfo(pathFileOrig);
            FileInfo infDest = new System.IO.FileInfo(pathFileDest);
            try
            {
                if (infOrig.Exists)
                {
                    //Solo copiamos el fichero si la ruta esta permitida y el
                    // comparador es distinto de 0.
                    if (IsAllowedPath(pathFileOrig) && (fileComparer == null || fileComparer.Compare(infOrig, infDest) != 0))
                    {
                        // AddFile runs before the copy, so the old destination content is saved
                        // into the backup, or the new file is recorded, before it is overwritten.
                        this.BackupFiles.AddFile(infDest);
                        // Read-only is cleared on both files before File.Copy replaces the
                        // destination.
                        ChangeFileAttributes(infDest);
                        ChangeFileAttributes(infOrig);
                        System.IO.File.Copy(pathFileOrig, pathFileDest, true);
                        Log.SaveInfo(String.Format("Copiando fichero {0} -> {1}", pathFileOrig, pathFileDest));
                    }
                }
                else
                {
                    // A missing source is logged, but the method still returns true.
                    Log.SaveError(String.Format("No se ha podido encontrar el fichero {0} para copiar ", pathFileOrig, pathFileDest), null);
                }
            }
            catch (Exception ex)
            {
                // On failure, DeleteFile removes this destination's backup copy and its recorded
                // entry, so a later restore will not delete it.
                BackupFiles.DeleteFile(infDest);
                Log.SaveError(String.Format("Error copiando fichero {0} -> {1}", pathFileOrig, pathFileDest), ex);
                return false;
            }
            return true;
            
        }

        /// <summary>
        /// Cambia el readonly del fichero
        /// </summary>
        /// <param name="pathFile">Path del fichero</param>
        /// <returns></returns>
        public bool ChangeFileAttributes(string pathFile)
        {
            return ChangeFileAttributes(new FileInfo(pathFile));
        }

        ///<inheritdoc/>
        public bool ChangeFileAttributes(FileInfo pathFile)
        {
            if (pathFile.Exists)
            {
                if (pathFile.IsReadOnly)
                {
                    pathFile.IsReadOnly = false;
                }
            }

            // Always returns true, whether or not the file exists or had to be changed.
            return true;
        }

        /// <summary>
        /// Borra un fichero
        /// </summary>
        /// <param name="tcFile">Fichero</param>
        /// <returns></returns>
        public bool DeleteFile(string tcFile)
        {
            try
            {
                FileInfo oFile = new System.IO.FileInfo(tcFile);
                if (oFile.Exists)
                {
                    ChangeFileAttributes(oFile);
                    File.Delete(tcFile);
                }
                // A file that does not exist counts as deleted.
                return true;
            }
            catch
            {
                Log.SaveError(String.Format("No se ha podido eliminar el fichero {0}", tcFile), null);
                return false;
            }
        }
    }
}
