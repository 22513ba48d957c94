/*
 * Manages a backup folder under Path named "update.backup.v" followed by Version, built on
 * BackupFiles, and also clears out old application version folders. CreateBackup removes any
 * backup left for the same version before delegating to the base class. RestoreBackup deletes the
 * files copied during the update, copies the backup back with BackupActive cleared, and then
 * removes the backup. RemoveVersions sweeps leftover "tmp" folders, deletes all but the two
 * highest version folders not mentioned in the ini text, and then sweeps the "tmp" folders again.
 */
using CallaBex.S50.Update.Classes;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace CallaBex.S50.S50Update.Classes
{
	/// <summary>
	/// Clase que gestiona la creación de backups de ficheros.
	/// </summary>
	public class S50BackupFiles : BackupFiles
	{
		/// <summary>
		/// Removal task: while it is non-null and not finished, IsComplete is false and
		/// RemoveBackupFiles keeps waiting.
		/// </summary>
		private Task _oTaskRemoveBackups;

		/// <summary>
		/// Indica si ha finalizado la eliminación del backup con la versión anterior del S50.
		/// </summary>
		public bool IsComplete { get { return _oTaskRemoveBackups == null || (_oTaskRemoveBackups != null && _oTaskRemoveBackups.IsCompleted); } }

		/// <summary>
		/// Método que elimina los ficheros de backup de anteriores versiones.
		/// </summary>
		/// <param name="tcPath">Path</param>
		public void RemoveBackupFiles(string tcPath)
		{
			// Polls once per second until IsComplete is true, and does not loop at all when no
			// task is set. It then deletes every update.backup.* folder in tcPath except the one
			// for the current Version. For example, with Version 5, update.backup.v4 is deleted
			// and update.backup.v5 stays.
			while (!IsComplete)
			{
				System.Threading.Thread.Sleep(1000);
			}

			// Me quedo con todos los backups que no sean los de la versión actual y los elimino.
			Directory.GetDirectories(tcPath, string.Format("{0}*", "update.backup."))
				.Where(lcDir => new DirectoryInfo(lcDir).Name != string.Format("{0}v{1}", "update.backup.", Version))
				.ToList()
				.ForEach(e => _DeleteDirectory(e));
		}

		/// <summary>
		/// Tries a direct delete first. If ManageFiles.DeleteDirectory reports failure, it deletes
		/// each file, recurses into each subfolder, and then attempts the folder itself once more.
		/// </summary>
		private void _DeleteDirectory(string lcDir)
		{
			if (!ManageFiles.DeleteDirectory(lcDir))
			{
				Directory.GetFiles(lcDir).ToList().ForEach(e => ManageFiles.DeleteFile(e));
				Directory.GetDirectories(lcDir).ToList().ForEach(e => _DeleteDirectory(e));
				ManageFiles.DeleteDirectory(lcDir);
			}
		}

		/// <summary>
		/// Copia de fichero o carpeta.
		/// </summary>
		public override bool CreateBackup()
		{
			string lcSageBackup = System.IO.Path.Combine(Path, string.Format("{0}v{1}", "update.backup.", Version));

			// A backup already present for this version is removed first, but only while
			// BackupActive is set, before base.CreateBackup builds the new one.
			if (BackupActive && Directory.Exists(lcSageBackup))
			{
				base.RemoveBackup();
			}

			return base.CreateBackup();
		}

		/// <summary>
		/// Restaura el Backup de un fichero o carpeta.
		/// </summary>
		public override bool RestoreBackup()
		{
			// Despite its name, lbError holds true on success. It turns false only when copying
			// back fails, and it stays true when BackupActive is off and nothing is restored.
			bool lbError = true;
			if (BackupActive)
			{
				Log.SaveInfo("Iniciando restauración");

                bool lbBackupActive;
                string lcSageBackup = System.IO.Path.Combine(Path, string.Format("{0}v{1}", "update.backup.", Version));
                // Eliminamos los ficheros que se hayan copiado durante el proceso.
                DeleteFilesCopied();

                // BackupActive is saved and cleared for the whole CopyFilesBack call, then set
                // back to its earlier value, so any code that checks the flag during the copy sees
                // it off.
                lbBackupActive = BackupActive;
                BackupActive = false;
                if (CopyFilesBack(lcSageBackup, Path))
				{
					Log.SaveInfo("Restaurado backup correctamente");
				}
				else
				{
					lbError = false;
					Log.SaveInfo("No se ha podido restaurar correctamente el backup");
				}
				BackupActive = lbBackupActive;
			}
			// Runs whether or not the restore happened or succeeded, and deletes the versioned
			// backup folder when it exists.
			RemoveBackup();

			return lbError;
		}

		/// <summary>
		/// Copiar los ficheros del backup en la raiz del S50
		/// </summary>
		private bool CopyFilesBack(string pathOrig, string pathDest)
		{
			// A missing backup folder counts as success, so nothing is copied and true is
			// returned.
			if (Directory.Exists(pathOrig))
			{
				string[] lcDirectories = Directory.GetDirectories(pathOrig, string.Format("_*"));

				DirectoryInfo oDir = new DirectoryInfo(pathDest);

				if (lcDirectories.Count()>0 )
                {
					foreach (string lcDir in lcDirectories)
                    {
						DirectoryInfo oDir2 = new DirectoryInfo(lcDir);
						
						// Each underscore-prefixed folder is copied beside pathDest without its
						// leading underscore. For example, backup\_Common goes to the parent of
						// pathDest as Common.
						string lcPathDest = System.IO.Path.Combine(oDir.Parent.FullName, oDir2.Name.Substring(1));

						ManageFiles.CopyFiles(lcDir, lcPathDest, null);
						// The source folder is recorded in NotAllowedPaths, the list of prefixes
						// that S50ManageFiles.IsAllowedPath tests against.
						ManageFiles.NotAllowedPaths.Add(lcDir);
                    }
                }

				// Only the result of this final whole-backup copy is returned; the results of the
				// underscore-folder copies above do not affect it.
				return ManageFiles.CopyFiles(pathOrig, pathDest, null);
			}
			return true;
		}

		/// <summary>
		/// Elimina la carpeta donde se han copiado los ficheros y los ficheros de actualizaciones anteriores.
		/// </summary>
		public override bool RemoveBackup()
		{
			// When the versioned folder is absent, returns true without calling the base class.
			string lcSageBackup = System.IO.Path.Combine(Path, string.Format("{0}v{1}", "update.backup.", Version));

			if (Directory.Exists(lcSageBackup))
			{
				return base.RemoveBackup();
			}
			return true;
		}

        /// <summary>
        /// Eliminar versiones de aplicaciones anteriores.
        /// </summary>
        public bool RemoveVersions(string path)
        {
            // Leftover "tmp" folders are swept before and after, so a folder renamed but not
            // deleted by RemoveVersionsFolders gets another attempt. The sweeps always return true
            // and do not affect the result.
            RemoveVersionsFoldersTmp(path);
            bool lbRemove = RemoveVersionsFolders(path);
            RemoveVersionsFoldersTmp(path);
            return lbRemove;
        }

        private bool RemoveVersionsFolders(string path)
        {
            string lcFileIni;
            // Starts as true and turns false on any rename or delete failure, while the loop goes
            // on with the remaining folders.
            bool lbRemove = true;

            string[] lcDirectories = Directory.GetDirectories(path, "*.*");

            Log.SaveInfo(string.Format("Eliminando versiones anteriores de {0}.", path));

            // When path has no subfolders, nothing is read or deleted and the result stays true.
            if (lcDirectories.Length > 0)
            {
                // A version folder whose name appears anywhere in the text Utils.LeerConfigIni
                // returns for [ACCESCONTROL] is kept.
                lcFileIni = Utils.LeerConfigIni("[ACCESCONTROL]", path, "");

                var lcDirectories2 = lcDirectories.Select(lcDirName =>
                {
                    return new DirectoryInfo(lcDirName);
                });

                // Ordeno la lista de versiones por numero de version.
                var lcNewList = lcDirectories2.OrderBy<DirectoryInfo, long>(x => brinoria.functions.FUNCTIONS._ConvertVersionToNumber(x.Name)).ToList();

                // Quitamos los que no tienen la estructura de versiones.
                lcNewList = lcNewList.Where(loDir => (Regex.IsMatch(loDir.Name, @"^[0-9]{4}\.[0-9]{1}\.[0-9]{1,3}$") || Regex.IsMatch(loDir.Name, @"^50\.[0-9]{4}\.[0-9]{1,3}$"))).ToList();


                // Example: with five folders matching names such as 2024.1.3 or 50.2024.12,
                // GetRange(0, 3) takes the three lowest in the sorted order for deletion and keeps
                // the top two.
                if (lcNewList.Count > 2)
                {
                    // Cuando hay dos versiones o menos no quitamos ninguna carpeta de versiones.
                    lcNewList = lcNewList.GetRange(0, lcNewList.Count - 2);

                    foreach (var item in lcNewList)
                    {
                        try
                        {
                            Log.SaveInfo(string.Format("Revisar la carpeta {0}", item.FullName));
                            // Contains is a plain substring test, so a folder named 2024.1.3 is
                            // also kept when the ini text holds 2024.1.31.
                            if (lcFileIni.Contains(item.Name) == false)
                            {
                                // The folder is first renamed with a "tmp" suffix, for example
                                // 2024.1.3 to 2024.1.3tmp, and then deleted under that name. If
                                // the move throws, the catch marks failure and the folder keeps
                                // its original name.
                                var lcTmp = item.FullName + "tmp";
                                Log.SaveInfo(string.Format("Renombrar la carpeta {0} por {1}.", item.FullName, lcTmp));
                                Directory.Move(item.FullName, lcTmp);
                                Log.SaveInfo(string.Format("Se ha renombrado la carpeta {0} por {1}.", item.FullName, lcTmp));

                                // Eliminamos las carpetas que tenga la version anterior.
                                if (ManageFiles.DeleteDirectory(lcTmp))
                                {
                                    Log.SaveInfo(string.Format("Se ha eliminado la carpeta {0}.", item.FullName));
                                }
                                else
                                {
                                    lbRemove = false;
                                    Log.SaveError(string.Format("Se ha producido un error al eliminar la carpeta {0}.", item.FullName), null);
                                }
                            }
                            else
                            {
                                Log.SaveInfo(string.Format("No se ha eliminado la carpeta {0}. Ya que tiene un acceso directo.", item.FullName));
                            }

                        }
                        catch
                        {
                            lbRemove = false;
                            Log.SaveError(string.Format("No se ha podido eliminar la carpeta {0}, hay ficheros en uso.", item.FullName), null);
                        }
                    }
                }
                else
                {
                    Log.SaveInfo(string.Format("No hay versiones anteriores para eliminar.", path));
                }

            }
            return lbRemove;
        }

        private bool RemoveVersionsFoldersTmp(string path)
        {
            // Lists the subfolders whose names begin with "50." and keeps those that end in "tmp"
            // right after a version number, for example 50.2024.12tmp.
            string[] lcDirectories = Directory.GetDirectories(path, "50.*");

            Log.SaveInfo(string.Format("Eliminando versiones temporales anteriores de {0}.", path));

            if (lcDirectories.Length > 0)
            {
                var lcDirectories2 = lcDirectories.Select(lcDirName =>
                {
                    return new DirectoryInfo(lcDirName);
                });

                // Quitamos los que no tienen la estructura de versiones.
                var lcNewList = lcDirectories2.Where(loDir => (Regex.IsMatch(loDir.Name, @"^50\.[0-9]{4}\.[0-9]{1,3}tmp$") || Regex.IsMatch(loDir.Name, @"^[0-9]{4}\.[0-9]{1}\.[0-9]{1,3}tmp$"))).ToList();

                foreach (var item in lcNewList)
                {
                    try
                    {
                        Log.SaveInfo(string.Format("Revisar la carpeta {0}", item.FullName));
                        // Deletion failures and exceptions are only logged; they never change the
                        // result.
                        var lcTmp = item.FullName ?? "";

                        if (ManageFiles.DeleteDirectory(lcTmp))
                        {
                            Log.SaveInfo(string.Format("Se ha eliminado la carpeta {0}.", item.FullName));
                        }
                        else
                        {
                            Log.SaveError(string.Format("Se ha producido un error al eliminar la carpeta {0}.", item.FullName), null);
                        }

                    }
                    catch
                    {
                        Log.SaveError(string.Format("No se ha podido eliminar la carpeta {0}, hay ficheros en uso.", item.FullName), null);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Hands the log, the root path and the file manager to the BackupFiles constructor.
        /// </summary>
        public S50BackupFiles(IUpdateLog log, string path, IManageFiles toManagerFiles) : base(log, path, toManagerFiles) { }
    }
}
