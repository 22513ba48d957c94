/*
 * Drives the installer steps that download and unpack the main package and fetch helper programs,
 * turning Download results into progress and error notifications inherited from VerificarBase. The
 * package goes through Download's asynchronous method with the Azure option on, then through a
 * size check. During unpacking, a one second timer estimates progress by counting the folders
 * created so far. Helper programs are fetched only when a version.ini file, compared in a temp
 * folder, shows they are missing or outdated.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
namespace Instalador.Clases
{
    public class DownloadFiles : VerificarBase
    {
        private Download _oDownload;
        /// <summary>
        /// Folder count taken as a fully unpacked package; the progress percentage is computed
        /// against it.
        /// </summary>
        private int _TotalFolders = 170;
        private string _FolderCd = string.Empty;
        private readonly string _FicheroVersion = "version.ini";
        private string _FolderTmp = string.Empty;

        public DownloadFiles()
        {
            _oDownload = new Download();
        }

        /// <summary>
        /// The remote folder comes from the "[ftpcarpeta]" setting. Download failure and size
        /// mismatch both send Download's message through NotificarError and return false.
        /// </summary>
        public bool _DownloadCd(string lcFile, string tcFolderTmp, ref string tcFileCd)
        {
            _oDownload._Download_Progress_Even_Async += new Download._Donwload_Progress_Handler(_oDownload__Download_Progress_Even_Async);
            var lcFtp = Functions._GetFolderFtp("[ftpcarpeta]");
            tcFileCd = "";

            if (!_oDownload._DownloadFileAsync(lcFtp, lcFile, tcFolderTmp, ref tcFileCd, true))
            {
                NotificarError(_oDownload._MsgError);
                return false;
            }

            if (!_oDownload._CheckFileSize(lcFtp, lcFile, tcFileCd))
            {
                NotificarError(_oDownload._MsgError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The timer reports progress while the blocking _Decompress_IC call runs, and it is
        /// switched off on both exits. 100 % is only reported after success.
        /// </summary>
        public bool _DecompressCd(string tcFolderCd, string tcFileCd, string tcFolderTmp)
        {
            _FolderCd = tcFolderCd;
            var timer = new System.Timers.Timer();
            timer.Interval = 1000; // 1 second
            timer.Elapsed += EventoIntervalo;  // Tell the timer what to do when it elapses
            timer.Enabled = true;

            if (!Functions._Decompress_IC(tcFolderTmp, tcFileCd, tcFolderCd))
            {
                NotificarError(Functions._MsgError);
                timer.Enabled = false;
                return false;
            }
            timer.Enabled = false;

            NotificarProgreso("Descomprimiendo ficheros de " + Params._AssemblyTipoTexto + " (100 %)");
            return true;
        }

        public bool _DownloadPrograms()
        {
            DownloadProgramFile("/librerias/webview", "VISORES\\Webview2", "WebView2 Runtime", "MicrosoftEdgeWebview2Setup.exe", "[ftpcarpeta_visores]");
            return true;
        }

        /// <summary>
        /// 85 folders gives 85*100/170 = 50 %. Counts above 170 are capped so the bar never passes
        /// 100, and a folder that cannot be read counts as 0.
        /// </summary>
        private void EventoIntervalo(Object source, ElapsedEventArgs evento)
        {
            int lnDirec = 0;
            try
            {
                lnDirec = Directory.GetDirectories(_FolderCd, "*", SearchOption.AllDirectories).Length;
            }
            catch (Exception)
            {
                lnDirec = 0;
            }

            lnDirec = lnDirec > _TotalFolders ? _TotalFolders : lnDirec;

            int lnTpc = ((lnDirec * 100) / _TotalFolders);
            NotificarProgresoBarra("Descomprimiendo ficheros de " + Params._AssemblyTipoTexto + " (" + lnTpc.ToString() + " %)", false, lnTpc);
        }

        private void _oDownload__Download_Progress_Even_Async(System.Net.DownloadProgressChangedEventArgs evento)
        {
            NotificarProgresoBarra("Descargando ficheros de " + Params._AssemblyTipoTexto + " (" + evento.ProgressPercentage.ToString() + " %)", false, evento.ProgressPercentage);
        }

        private void NotificarProgresoBarra(string tcMsg, bool tlError, int tnTpc)
        {
            NotificarProgreso(tcMsg, tlError, tnTpc, true, 0, true);
        }

        /// <summary>
        /// Only an exception makes the result false; a failed download is logged as a warning and
        /// still returns true. version.ini is copied to the destination before the program file,
        /// and both temp copies are removed afterwards.
        /// </summary>
        private bool DownloadProgram(string tcPrograma, string tcRutaFtp, string tcFileFtp, string tcFolderDestino)
         {
            bool llRetorna = true;

            Functions._SaveLog(Params._LogFile, "Descargar " + tcPrograma, false, true, eTiposAviso.SinAviso);
            try
            {
                if (NewVersion(tcRutaFtp, tcFileFtp, tcFolderDestino))
                {
                    Functions._SaveLog(Params._LogFile, "Descargar versión nueva de " + tcPrograma, false, true, eTiposAviso.SinAviso);
                    string lcFileLocal = string.Empty;
                    if (_oDownload._DownloadFile(tcRutaFtp, tcFileFtp, _FolderTmp, ref lcFileLocal))
                    {
                        //Copiar fichero de control
                        Functions._CopyFile(Path.Combine(_FolderTmp, _FicheroVersion), Path.Combine(tcFolderDestino, _FicheroVersion), true);
                        // Copiar fichero del programa
                        Functions._CopyFile(lcFileLocal, Path.Combine(tcFolderDestino, tcFileFtp), true);
                        Functions._EliminarFichero(Path.Combine(_FolderTmp, _FicheroVersion));
                        Functions._EliminarFichero(Path.Combine(_FolderTmp, tcFileFtp));
                    }
                    else
                    {
                        Functions._SaveLog(Params._LogFile, "Se ha producido un error al descargar " + tcPrograma + "(" + _oDownload._MsgError + ")", false, true, eTiposAviso.Aviso);
                    }


                }
                else
                {
                    Functions._SaveLog(Params._LogFile, "No existe una versión nueva de " + tcPrograma, false, true, eTiposAviso.SinAviso);
                }
            }
            catch (Exception ex)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error en la descarga " + ex.Message, false, true, eTiposAviso.Aviso);
                llRetorna = false;
            }
            return llRetorna;
        }

        /// <summary>
        /// Depends on _FolderTmp already being set by DownloadProgramFile. The remote version.ini
        /// is downloaded there without checking the result; a missing local copy then counts as a
        /// new version. It also returns true when the program or version.ini is missing at the
        /// destination, or when CompareVersion of the current and new versions returns true.
        /// </summary>
        private bool NewVersion(string tcRutaFtp, string tcFileFtp, string tcFolderDestino)
        {
            var tcFileLocal = string.Empty;
            _oDownload._DownloadFile(tcRutaFtp, _FicheroVersion, _FolderTmp, ref tcFileLocal);
            // Obtener el id de la versión actual
            var tcFileControl = Path.Combine(tcFolderDestino, _FicheroVersion);
            var tcFileProgram = Path.Combine(tcFolderDestino, tcFileFtp);
            var tcNuevaVersion = Functions.LeerConfigIni("[VERSION]", _FolderTmp, _FicheroVersion);

            var tcActualVersion = Functions.LeerConfigIni("[VERSION]", tcFolderDestino, _FicheroVersion);
            if (!File.Exists(tcFileProgram) || !File.Exists(tcFileControl) || !File.Exists(tcFileLocal) || Functions.CompareVersion(tcActualVersion, tcNuevaVersion))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The remote folder is the configured base for tcFolderFtp plus tcCarpetaFTP, and the
        /// destination is tcCarpetaDestino under Params._Rutaservidor. The temp folder is created
        /// fresh and deleted once the program step ends, whatever its result.
        /// </summary>
        private bool DownloadProgramFile(string tcCarpetaFTP, string tcCarpetaDestino, string tcNombre, string tcFileFtp, string tcFolderFtp = "")
        {
            _FolderTmp = Functions._CreateFolderTemp("");
            var tcFolderFTP = Functions._GetFolderFtp(tcFolderFtp);
            tcFolderFTP += tcCarpetaFTP;
            var tcFolderDestino = Path.Combine(Params._Rutaservidor, tcCarpetaDestino);
            DownloadProgram(tcNombre, tcFolderFTP, tcFileFtp, tcFolderDestino);
            Functions._EliminarCarpeta(_FolderTmp);
            return true;
        }
    }
}
