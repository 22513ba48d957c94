/*
 * Moves offline data files to and from OneDrive by delegating every remote operation to an
 * IFileDialog365. The dependency injector's IO365Factory creates it for offline communications.
 * The constructor stores idConf in the global variable wn_offlineIdConf365 before that object is
 * created. Uploads zip the file first when a zip name is given, and downloads unzip afterwards,
 * both through clsOffLine. Remote paths are built with Path.Combine from the folder and file name.
 */
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.enumerations;
using brinoria.interficies;
using System;
using System.IO;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Clases
{
    internal class OfflineUpAndDownOneDrive_Impl : IOfflineUpAndDown
    {
        /// <summary>
        /// The connection type passed to the factory when the dialog object is created.
        /// </summary>
        readonly TipoConexion _oTipoConexionServicio = TipoConexion.OneDrive;

        private IFileDialog365  _oFileDialog365 = null;

        public OfflineUpAndDownOneDrive_Impl(int idConf = 0)
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wn_offlineIdConf365", idConf);

            IO365Factory loOutlook365 = DependencyInjector.Instance.Retrieve<IO365Factory>();
            _oFileDialog365 = loOutlook365._NewFileDialog365(_oTipoConexionServicio, TipoOneDrive.ComunicacionesOffline);
        }

        /// <summary>
        /// Tests access by creating and deleting the scratch folder od:\UnitTestBorrar\, after
        /// first removing any leftover copy. It succeeds only when both the create and the delete
        /// report true. On failure it writes error_message into toFtpUserData, choosing the generic
        /// text or the wizard prompt by lbAsistConfSig.
        /// </summary>
        public bool Comprobar_Conexion(FtpUserData toFtpUserData, bool lbAsistConfSig)
        {
            string lsRemotePath = @"od:\UnitTestBorrar\";

            if (_oFileDialog365._DirectoryExists(lsRemotePath))
            {
                _oFileDialog365._DeleteFolder(lsRemotePath);
            }

            // && short-circuits, so the delete is not tried when the create fails.
            bool lbResult = _oFileDialog365._CreateFolder(lsRemotePath) && _oFileDialog365._DeleteFolder(lsRemotePath);
            if (!lbResult)
            {
                if (!lbAsistConfSig)
                {
                    toFtpUserData.error_message = "Se ha producido un error al obtener datos del OneDrive.";
                    return lbResult;
                }

                toFtpUserData.error_message = "Para avanzar al siguiente paso debe definir una configuración de conexión. Configure Servidor FTP o OneDrive para poder continuar.";
            }
            return lbResult;
        }

        /// <summary>
        /// The remote name is carpeta combined with fileName. The local target is
        /// wc_iniservidor\MODULOS\offline\descargas\path\fileName: an existing copy there is
        /// deleted first, or the folder is created. Any exception gives false.
        /// </summary>
        public bool Descargar_Fichero(string path, string fileName, string carpeta, int idConf, bool deleteSource)
        {
            try
            {
                string fcRemoteFilename = Path.Combine(carpeta, fileName);                

                string lsLocalFilePath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim(), @"MODULOS\offline\descargas");
                lsLocalFilePath = Path.Combine(lsLocalFilePath, path);
                string lsFullLocalFileName = Path.Combine(lsLocalFilePath, fileName);
                if (Directory.Exists(lsLocalFilePath))
                {
                    if (File.Exists(lsFullLocalFileName))
                        File.Delete(lsFullLocalFileName);
                }
                else
                {
                    Directory.CreateDirectory(lsLocalFilePath);
                }

                return DescargarArchivoOneDrive(fcRemoteFilename, lsFullLocalFileName, true, deleteSource);
            }
            catch (Exception ex)
            {
                string lsMsg = "Se ha producido un error al obtener datos de OneDrive (" + ex.Message + ").";
                return false;
            }
        }

        /// <summary>
        /// Unzips whenever the local file exists, whatever _DownLoadFile returned. The remote file
        /// is deleted only when the download reported success.
        /// </summary>
        private bool DescargarArchivoOneDrive(string oneDriveFileName, string fullLocalFileName, bool uncompressZip, bool deleteSource)
        {
            bool lbResult = _oFileDialog365._DownLoadFile(oneDriveFileName, fullLocalFileName);

            if (uncompressZip && File.Exists(fullLocalFileName))
            {
                clsOffLine lofflineoff = new clsOffLine();
                lofflineoff.Fichero_Descomprimir(fullLocalFileName, Path.GetDirectoryName(fullLocalFileName), false);
            }

            if (deleteSource && lbResult)
            {
                _oFileDialog365._DeleteFile(oneDriveFileName);               
            }

            return lbResult;
        }

        /// <summary>
        /// Zips first when a zip name is given, makes sure the target folder exists unless carpeta
        /// is "/", and uploads to carpeta combined with the file name. It returns false early when
        /// the upload fails with an error message. Otherwise uploadedFileSize is set from the local
        /// file before lbSuccess is returned.
        /// </summary>
        public bool Subir_Fichero(string archivo, string zipFilename, string carpeta, int idConf, ref long uploadedFileSize)
        {
            bool lbSuccess = false;

            try
            {
                if (!string.IsNullOrWhiteSpace(zipFilename) && File.Exists(archivo))
                {
                    clsOffLine lofflineoff = new clsOffLine();
                    string lszip = lofflineoff.Fichero_Comprimir(archivo, zipFilename);

                    archivo = Path.Combine(Path.GetDirectoryName(archivo), lszip);
                    archivo = Path.Combine(archivo, zipFilename);
                }
                
                if(carpeta!="/")
                {
                    lbSuccess = GarantizarDirectorioDestino(carpeta);
                }
                else
                {
                    lbSuccess = true;    
                }
                if(lbSuccess)
                {
                    string lsRemoteFilename = Path.Combine(carpeta, Path.GetFileName(archivo));

                    lbSuccess = _oFileDialog365._UploadFile(archivo, lsRemoteFilename); 
                    if (!lbSuccess && !string.IsNullOrWhiteSpace(_oFileDialog365._ErrorMessage))
                    {
                        return false;
                    }
                }
                uploadedFileSize = new FileInfo(archivo).Length;
                return lbSuccess;
            }
            catch (Exception ex)
            {
                string lsMsg = "Se ha producido un error al enviar datos a OneDrive (" + ex.Message + ").";
                return false;
            }
        }

        /// <summary>
        /// Creates the folder when it is missing and returns the result of checking again whether
        /// it exists, not the result of the create call.
        /// </summary>
        private bool GarantizarDirectorioDestino(string tcFolderUpload)
        {
            bool lbSuccess = true;
            if (!_oFileDialog365._DirectoryExists(tcFolderUpload))
            {
                lbSuccess = _oFileDialog365._CreateFolder(tcFolderUpload);
                lbSuccess = _oFileDialog365._DirectoryExists(tcFolderUpload);
            }
            return lbSuccess;
        }

        /// <summary>
        /// Returns an empty list when the folder does not exist.
        /// </summary>
        public List<string> GetListFiles(string carpetaserv, int idConf)
        {
            List<string> llFileNamesInOneDriveFolder = new List<string>();
            if (_oFileDialog365._DirectoryExists(carpetaserv))
            {
                llFileNamesInOneDriveFolder = _oFileDialog365._GetFolderFilenamesList(carpetaserv);
                return llFileNamesInOneDriveFolder;
            }
            return llFileNamesInOneDriveFolder;
        }
    }
}
