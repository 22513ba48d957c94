/*
 * Extends ManageFiles with two recursive copy variants and a helper that moves a file to temp.
 * ForcePrgsCopyFiles copies a whole tree through CopyFile. CopyFilesNoBreak skips subfolders under
 * any prefix listed in NotAllowedPaths, such as the underscore backup folders that S50BackupFiles
 * restores separately.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CallaBex.S50.S50Update.Classes;

namespace CallaBex.S50.Update.Classes
{
	/// <summary>
	/// Gestor de ficheros.
	/// </summary>
	public class S50ManageFiles : ManageFiles
	{
		public bool ForcePrgsCopyFiles(string pathOrig, string pathDest, IComparer<FileInfo> fileComparer = null)
		{
			string[] lcFiles = Directory.GetFiles(pathOrig);
			string[] lcDirectories = Directory.GetDirectories(pathOrig);

			// An empty source creates no destination folder; the method always returns true,
			// whatever CopyFile does.
			if (lcFiles.Count() > 0 || lcDirectories.Count() > 0)
			{
				if (!Directory.Exists(pathDest))
				{
					Directory.CreateDirectory(pathDest);
				}
				foreach (string lcDir in lcDirectories)
				{
					var loInfoDir = new DirectoryInfo(lcDir);
					string lcPathDest = Path.Combine(pathDest, loInfoDir.Name);
					ForcePrgsCopyFiles(Path.Combine(pathOrig, lcDir), lcPathDest, fileComparer);
				}
				foreach (string lcFile in lcFiles)
				{
					var loInfo = new FileInfo(lcFile);
					string lcPathDest = Path.Combine(pathDest, loInfo.Name);
					CopyFile(lcFile, lcPathDest, fileComparer);
				}
			}
			return true;
		}

		/// <summary>
		/// Mueve el fichero a un fichero temporal de Windows, ya que puede estar en uso por procesos ejecutados desde el propio programa.
		/// </summary>
		/// <param name="tcPath"></param>
		public bool MoveToTmp(string tcPath)
		{
			try
			{
				// GetTempFileName creates an empty file, which is deleted so File.Move can take
				// its unique name, because Move fails when the target exists. Any exception makes
				// the method return false.
				string lcTmp = System.IO.Path.GetTempFileName();
				File.Delete(lcTmp);
				File.Move(tcPath, lcTmp);
				return true;
			}
			catch
			{
				return false;
			}
		}

		public S50ManageFiles(IUpdateLog log) : base(log) { }
		public S50ManageFiles(IUpdateLog log, IBackupFiles backup) : base(log, backup) { }

		public void CopyFilesNoBreak(string pathOrig, string pathDest, FileComparer fileComparer)
		{
			string[] lcFiles = Directory.GetFiles(pathOrig);
			string[] lcDirectories = Directory.GetDirectories(pathOrig);

			if (lcFiles.Count() > 0 || lcDirectories.Count() > 0)
			{
				if (!Directory.Exists(pathDest))
				{
					Directory.CreateDirectory(pathDest);
				}
				foreach (string lcDir in lcDirectories)
				{
					// The allowed check is applied to each direct subfolder here.
					if (IsAllowedPath(lcDir))
					{
						var loInfoDir = new DirectoryInfo(lcDir);
						string lcPathDest = Path.Combine(pathDest, loInfoDir.Name);
						// Allowed subfolders are copied with the base CopyFiles rather than by
						// recursion into this method.
						CopyFiles(Path.Combine(pathOrig, lcDir), lcPathDest, fileComparer);
					}
				}
				foreach (string lcFile in lcFiles)
				{
					var loInfo = new FileInfo(lcFile);
					string lcPathDest = Path.Combine(pathDest, loInfo.Name);
					CopyFile(lcFile, lcPathDest, fileComparer);
				}

			}
		}

		/// <summary>
		/// Comprueba si el path se tiene que tener en cuenta.
		/// </summary>
		/// <param name="tcPath"></param>
		public bool IsAllowedPath(string tcPath)
		{
			// A prefix test: with C:\App\_Common listed, both C:\App\_Common\x and
			// C:\App\_CommonOld are excluded.
			return (NotAllowedPaths.Where(lcPaths => tcPath.StartsWith(lcPaths)).Count() ==0);
		}
	}
}
