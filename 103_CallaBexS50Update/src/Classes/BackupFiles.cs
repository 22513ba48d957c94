/*
 * Keeps a copy of every file an update is about to overwrite, so the folder in Path can be put
 * back as it was. CreateBackup chooses the backup folder under Path, named either with a timestamp
 * or with the Version. AddFile is then called before each overwrite: it copies the current file
 * into that folder and records its full name. RestoreBackup first deletes every recorded file,
 * then copies the backup folder back over Path and, if that works, removes the folder. The
 * recorded list and the backup folder path are shared state, so CreateBackup must run before
 * AddFile or DeleteFile do anything, and BackupActive gates all three.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CallaBex.S50.Update.Classes
{
    /// <summary>
    /// Clase base para controlar backup en compilaciones y actualizaciones
    /// </summary>
    public class BackupFiles : IBackupFiles
    {
        /// <summary>
        /// Create a new instance of <see cref="BackupFiles"/> class.
        /// </summary>
        /// <param name="log">Log <see cref="IUpdateLog"/></param>
        /// <param name="path">Path de restauración de backup</param>
        /// <param name="toManagerFiles">Manager de ficheros <see cref="IManageFiles"/></param>
        public BackupFiles(IUpdateLog log, string path, IManageFiles toManagerFiles)
        {
            this._oLog = log;
            this._cPath = path;
            this._oManageFiles = toManagerFiles;
        }

        private IUpdateLog _oLog;

        /// <summary>
        /// Ubicación del backup
        /// </summary>
        private string _cPath;

        /// <summary>
        /// Path del backup
        /// </summary>
        private string _cPathBackup;
        private IManageFiles _oManageFiles;
        /// <summary>
        /// When this is empty, CreateBackup uses a timestamped folder; otherwise it uses a folder
        /// named after the version.
        /// </summary>
        private string _cVersion;

        /// <summary>
        /// Starts true. CreateBackup sets it to false after a failure, and from then on AddFile and
        /// DeleteFile do nothing until it is turned back on.
        /// </summary>
        private bool _bBackupActivo = true;

        /// <summary>
        /// Every backup folder name starts with this prefix, followed either by a timestamp or by
        /// "v" and the Version.
        /// </summary>
        public const string PrefixBackup = "update.backup.";

        /// <summary>
        /// Get or Set de la versión actual para la creación del fichero de bakcup
        /// </summary>
        public string Version
        {
            get { return _cVersion; }
            set { _cVersion = value; }
        }

        /// <summary>
        /// Activa o desactiva el backup
        /// </summary>
        public bool BackupActive
        {
            get { return _bBackupActivo; }
            set { _bBackupActivo = value; }
        }

        /// <summary>
        /// Full names of the files recorded by AddFile since the list was last cleared.
        /// RestoreBackup deletes each of these from its original place before copying the backup
        /// back.
        /// </summary>
        private List<string> _oPathFiles = new List<string>();

        /// <summary>
        /// Manager de archivos
        /// </summary>
        protected IManageFiles ManageFiles => _oManageFiles;

        /// <summary>
        /// Path de restauración del backup
        /// </summary>
        public string Path
        {
            get { return _cPath; }
            set
            {
                this._cPath = value;
                // Changing the root forgets the current backup folder, so AddFile and DeleteFile
                // stay idle until CreateBackup chooses a new folder under the new root.
                _cPathBackup = "";
            }
        }

        /// <summary>
        /// Log <see cref="IUpdateLog"/>
        /// </summary>
        public IUpdateLog Log => this._oLog;

        /// <summary>
        /// Inicia el proceso de backup moviendo / copiando todos los archivos a la ruta del backup
        /// </summary>
        /// <returns></returns>
        public virtual bool CreateBackup()
        {
        
            try
            {
                // When backup is inactive, no folder is created and the method still returns true.
                if (BackupActive)
                {
                    // No es necesario versionado
                    if (String.IsNullOrEmpty(Version))
                    {
                        // The folder from the previous run is removed first. A new timestamped
                        // folder is chosen and created only when DeleteDirectory reports success
                        // for the old path and again for the new one.
                        if (ManageFiles.DeleteDirectory(_cPathBackup))
                        {
                            // The format puts the prefix first and then the local time down to the
                            // second, so two backups made within the same second get the same
                            // folder.
                            _cPathBackup = System.IO.Path.Combine(_cPath, String.Format("{1}{0:yyyyMMddHHmmss}", DateTime.Now, PrefixBackup));
                            if (ManageFiles.DeleteDirectory(_cPathBackup))
                            {
                                Directory.CreateDirectory(_cPathBackup);
                            }
                        }
                        Log.SaveInfo(String.Format("Creando backup en {0}", _cPathBackup));
                    }
                    else
                    {
                        // Con la versión para evitar sobreescritura
                        _cPathBackup = System.IO.Path.Combine(_cPath, String.Format("{1}v{0}", Version, PrefixBackup));
                        // An existing versioned folder is reused, so repeated runs for the same
                        // Version add to one backup instead of starting a new one.
                        if (!Directory.Exists(_cPathBackup))
                        {
                            Directory.CreateDirectory(_cPathBackup);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex1)
            {

                Log.SaveError("Error al crear el backup", ex1);
                // Turning backup off after a failure stops AddFile and DeleteFile from writing
                // into a folder that may not exist.
                BackupActive = false;
                return false;
            }
        }

        /// <summary>
        /// Elimina la carpeta físicamente del backup
        /// </summary>
        public virtual bool RemoveBackup()
        {
            // Returns false only when the folder could not be deleted. The recorded file list is
            // cleared in either case.
            var bResult = true;
            
            // Eliminamos la carpeta del backup
            if (!this.ManageFiles.DeleteDirectory(_cPathBackup))
            {
                Log.SaveError("No se ha podido eliminar la carpeta del backup", null);
                bResult = false;
            }
            else
            {
                Log.SaveInfo("Backup eliminado correctamente");
            }
            ClearBackup();
            return bResult;
        }
        
        protected void ClearBackup()
        {
            _oPathFiles.Clear();
        }

        /// <summary>
        /// Añade el fichero al backup
        /// </summary>
        /// <param name="toFile">fichero</param>
        /// <returns></returns>
        public virtual bool AddFile(FileInfo toFile)
        {
            // Declared outside the try so that the error message can show whatever target path had
            // been worked out before the failure.
            string lcBackupFile = "";
            try
            {
                // Nothing is recorded or copied until CreateBackup has set a backup folder.
                if (BackupActive && !String.IsNullOrEmpty(_cPathBackup))
                {
                    // The name is recorded before the existence check. A file that does not exist
                    // yet therefore stays in the list, and RestoreBackup will delete it, which
                    // removes files the update added.
                    _oPathFiles.Add(toFile.FullName);
                    
                    if (toFile.Exists)
                    {
                        var oRoot = new DirectoryInfo(_cPath);

                        // Si se encuentra en Path
                        if (toFile.DirectoryName == oRoot.FullName.TrimEnd(System.IO.Path.DirectorySeparatorChar) || toFile.DirectoryName.StartsWith(oRoot.FullName.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar))
                        {
                            lcBackupFile = toFile.FullName.Replace(_cPath, _cPathBackup);
                        }
                        else if (toFile.DirectoryName == oRoot.Parent.FullName)
                        {
                            // Files directly in the parent folder of Path are stored at the top of
                            // the backup with an underscore prefix, so a file x.ini next to the
                            // root becomes _x.ini.
                            lcBackupFile = System.IO.Path.Combine(_cPathBackup, String.Format("_{0}", toFile.Name));
                        }
                        else if (toFile.DirectoryName.StartsWith(oRoot.Parent.FullName))
                        {
                            // Deeper files under the parent keep their path relative to the
                            // parent, with an underscore before the first segment. For example,
                            // Parent\Other\b.txt becomes _Other\b.txt inside the backup.
                            lcBackupFile = System.IO.Path.Combine(_cPathBackup, String.Format("_{0}", toFile.FullName.Replace(oRoot.Parent.FullName + "\\", "")));
                        }

                        if (!String.IsNullOrEmpty(lcBackupFile))
                        {
                            var oNewFile = new FileInfo(lcBackupFile);
                            // Any missing subfolders inside the backup are created before the
                            // copy.
                            if (!oNewFile.Directory.Exists)
                            {
                                oNewFile.Directory.Create();
                            }
                            // Overwriting is allowed, so a second AddFile for the same file
                            // replaces the copy taken earlier and adds a second entry to the list.
                            File.Copy(toFile.FullName, lcBackupFile, true);
                        }
                        else
                        {
                            // Existing files outside Path and its parent are not backed up. Their
                            // entry, just added, is taken back off the list, so restore leaves
                            // them alone.
                            _oPathFiles.RemoveAt(_oPathFiles.Count - 1);
                        }
                    }      
                }
                // Also returns true when backup is inactive or the file was skipped. It returns
                // false only when an exception was caught.
                return true;
            }
            catch (Exception ex)
            {
                Log.SaveError(String.Format("No se ha podido copiar el fichero {0}->{1}", toFile.FullName, lcBackupFile), ex);
                return false;
            }
        }

        /// <summary>
        /// Elimina el fichero al backup
        /// </summary>
        /// <param name="toFile">Fichero</param>
        public virtual void DeleteFile(FileInfo toFile)
        {
            string lcBackupFile = "";
            try
            {
                if (BackupActive && !String.IsNullOrEmpty(_cPathBackup))
                {
                    // Only the first matching entry is removed, so restore no longer deletes this
                    // file.
                    _oPathFiles.Remove(toFile.FullName);

                    if (toFile.Exists)
                    {
                        var oRoot = new DirectoryInfo(_cPath);

                        // Si se encuentra en Path
                        if (toFile.DirectoryName == oRoot.FullName.TrimEnd(System.IO.Path.DirectorySeparatorChar) || toFile.DirectoryName.StartsWith(oRoot.FullName.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar))
                        {
                            // Uses the same path mapping as AddFile, so the copy deleted here is
                            // the one AddFile made for the same file.
                            lcBackupFile = toFile.FullName.Replace(_cPath, _cPathBackup);
                        }
                        else if (toFile.DirectoryName == oRoot.Parent.FullName)
                        {
                            lcBackupFile = System.IO.Path.Combine(_cPathBackup, String.Format("_{0}", toFile.Name));
                        }
                        else if (toFile.DirectoryName.StartsWith(oRoot.Parent.FullName))
                        {
                            lcBackupFile = System.IO.Path.Combine(_cPathBackup, String.Format("_{0}", toFile.FullName.Replace(oRoot.Parent.FullName + "\\", "")));
                        }

                        if (!String.IsNullOrEmpty(lcBackupFile))
                        {
                            // The backup copy is deleted only if the source file still exists.
                            // Otherwise only the list entry is dropped.
                            File.Delete(new FileInfo(lcBackupFile).FullName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so callers get no signal of failure.
                Log.SaveError(String.Format("No se ha podido quitar del backup el fichero {0}->{1}", toFile.FullName, lcBackupFile), ex);
            }
        }

        /// <summary>
        /// Restaura el backup en la carpeta
        /// </summary>
        /// <returns></returns>
        public virtual bool RestoreBackup()
        {
            bool bResult = true;
            Log.SaveInfo("Iniciando restauración");
            // Primero se borran los no incluidos en el backup
            DeleteFilesCopied();

            // The current setting is saved so that it can be put back once the copy finishes.
            // CopyFile in ManageFiles calls AddFile for every destination it writes.
            bool bBackupActiveBackup = BackupActive;
            // Se pone a falso para que no vuelva a hacer backup de los ficheros restaurados
            BackupActive = false;

            // se restauran con recursividad de carpetas
            if (this.ManageFiles.CopyFiles(_cPathBackup, _cPath))
            {
                Log.SaveInfo("Restaurado backup correctamente");
            }
            else
            {
                bResult = false;
                Log.SaveInfo("No se ha podido restaurar correctamente el backup");
            }

            // se recupera el estatus de los backups activos
            BackupActive = bBackupActiveBackup;

            // Si ha funcionado se elimina el backup
            if (bResult)
            {
                // The backup folder is deleted only after a full copy. If the copy failed, the
                // folder stays on disk and its file list has already been emptied.
                RemoveBackup();
            }
            return bResult;
        }

        /// <summary>
        /// Deletes every recorded file from its original location, in the order recorded, and then
        /// empties the list. A failed deletion does not stop the loop.
        /// </summary>
        protected void DeleteFilesCopied()
        {
            foreach (var lcPathFile in _oPathFiles)
            {
                ManageFiles.DeleteFile(lcPathFile);
            }
            ClearBackup();
        }
    }
}
