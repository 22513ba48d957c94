/*
 * File and folder operations against a location chosen by _Tipo and _TipoOneDrive. They create,
 * delete, rename, test and list folders, test and delete files, upload and download between paths,
 * and pick a file or folder through a dialog. The interface extends IDisposable, so holders should
 * dispose it when done.
 */
using System;
using brinoria.enumerations;

namespace brinoria.interficies
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	public interface IFileDialog365 : IDisposable
	{
		string _ErrorMessage { get; set; }
		string _Path { get; set; }
		TipoConexion _Tipo { get; set; }
		TipoOneDrive _TipoOneDrive { get; set; }

		bool _CreateFolder(string tcDirectoryPath);
		bool _DeleteFile(string tcFileName);
		bool _DeleteFolder(string tcDirectoryPath);
		bool _DirectoryExists(string tcDirectoryPath);
		List<string> _GetFolderFilenamesList(string tcDirectoryPath);
		bool _FileExist(string tcFileName);
		/// <summary>
		/// By default _GetPathFile filters to all files and starts at an empty path. Like
		/// _GetPathFolder, it returns the DialogResult rather than a path string.
		/// </summary>
		DialogResult _GetPathFile(string tcTitle, string tcType = "Todos los archivos (*.*)|*.*", string tcPath = "");
		DialogResult _GetPathFolder(string tcTitle);
		bool _IsPath(string tcPath);
		bool _OpenAndSavePath(string tcPathDestino, Int16 tnTipo);
		void _RaiseException(Exception toException);
		bool _RenameFolder(string tcDirectoryPath, string tcNewForderName);
		bool _UploadFile(string tcPathOriginal, string tcPathDestination);
		Boolean _DownLoadFile(string oneDriveFilePath, string localFilePath);
	}
}
