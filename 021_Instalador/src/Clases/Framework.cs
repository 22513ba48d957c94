/*
 * Downloads the .NET Framework 4.8 web installer into a temporary folder, runs it and turns its
 * exit code into a status and a message for the user. Descargar puts the local installer path in
 * _FileFtp. InstallFrameWork48 runs that file and sets _Status and _MsgError. _PresentarMensaje
 * then reads those three fields to warn the user or to offer a manual run, so it only shows
 * something after the install step has set Reiniciar or Error. InstaladoFramework can mark the
 * framework as already installed first, and BarraAsistente sends progress text either to
 * NotificarProgreso or to a ProcessBar owned by this class.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Instalador.ClasesInstalar;
using System.Diagnostics;


namespace Instalador.Clases
{
    public class Framework : InstalarBase
    {
        /// <summary>
        /// Pendiente is the starting value; Instalado comes from a successful check or installer
        /// run, Reiniciar from a restart exit code, and Error from any failure path in
        /// InstallFrameWork48.
        /// </summary>
        public enum FrameworkStatus
        {
            Pendiente,
            Instalado,
            Reiniciar,
            Error
        }

        #region [ PROPIEDADES ]
        private FrameworkStatus _Status;
        private ProcessBar _ProcessBar;
        /// <summary>
        /// When true, progress goes through NotificarProgreso instead of a ProcessBar created here.
        /// </summary>
        public bool _BarraAsistente;

        private string _Framework = "Framework48";
        private string _FrameworkFile = "ndp48-web.exe";
        private string _FolderTmp = string.Empty;
        /// <summary>
        /// Local path of the downloaded installer, filled by _DownloadFile through its ref
        /// argument; _PresentarMensaje also uses it to offer a manual run.
        /// </summary>
        private string _FileFtp = string.Empty;
        private string _cFileLog = string.Empty;
        private string _FrameworkTexto = ".NET Framework 4.8";
        public string _FileLog { get { return _cFileLog; } set { _cFileLog = value; } }
        /// <summary>
        /// Text shown and logged for the last failure or restart notice; InstallFrameWork48 clears
        /// and rebuilds it on every run.
        /// </summary>
        public string _MsgError = string.Empty;
        #endregion

        #region [ CONSTRUCTOR ]
        public Framework()
        {
            _MsgError = string.Empty;
            _Status = FrameworkStatus.Pendiente;
            // Downloads go to a fixed subfolder of the current user's temporary directory.
            _FolderTmp = Path.Combine(Path.GetTempPath(), "Sage50Install", "Framework");
        }
        #endregion

        #region [ VALIDACIONES ]
        public bool _CheckFramework()
        { return true; }
        #endregion

        #region [ PRESENTAR MENSAJE ]
        /// <summary>
        /// Mostrar mensaje por pantalla.<br></br>
        /// </summary>
        /// <returns></returns>
        public void _PresentarMensaje()
        {
            // Only Reiniciar and Error show a dialog; Pendiente and Instalado return without
            // showing anything.
            if (_Status == FrameworkStatus.Reiniciar)
            {
                Functions._MessageBox(_MsgError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            else if (_Status == FrameworkStatus.Error)
            {
                // A manual run is offered only when the downloaded installer is still on disk;
                // otherwise the error is just shown.
                if (!String.IsNullOrWhiteSpace(_FileFtp) && File.Exists(_FileFtp))
                {
                    if (Functions._MessageBox(_MsgError + Environment.NewLine + Environment.NewLine + "¿Desea ejecutar manualmente la instalación de " + _FrameworkTexto + "?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Functions._LaunchInstal(this._FileFtp);
                    }
                }
                else
                {
                    Functions._MessageBox(_MsgError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        #endregion

        #region [ METODOS PRIVADOS ]
        bool InstaladoFramework()
        {
            // If the framework is already present, no download or install is needed, and the
            // Instalado status keeps _PresentarMensaje silent.
            if (Functions._GetFrameworkInstalled(_Framework))
            {
                _Status = FrameworkStatus.Instalado;

                return true;
            }

            return false;
        }

        private bool Descargar()
        {
            Download oDownload = new Download() { };

            _FileFtp = "";
            Functions._SaveLog(_FileLog, "Descargar fichero instalación " + _FrameworkTexto);
            //Comprobar que esta descargado en caso contrario descargar el fichero
            if (((!File.Exists(_FileFtp)) && (!oDownload._DownloadFile("Librerias/Framework", _FrameworkFile, _FolderTmp, ref _FileFtp))))
            {
                // On a failed download the downloader's own message gets a prefix for the user and
                // is logged unchanged.
                _MsgError = "Instalación de " + _FrameworkTexto + " " + oDownload._MsgError;
                Functions._SaveLog(_FileLog, oDownload._MsgError);

                return false;
            }
            Functions._SaveLog(_FileLog, "Se ha descargado el fichero correctamente.");

            return true;
        }

        /// <summary>
        /// Returns true only when the installer exits with code 0; a restart request or any failure
        /// returns false, with _Status and _MsgError set for _PresentarMensaje. With tbActiveMode
        /// false, the installer runs hidden and unattended with /norestart /q, so a needed restart
        /// is reported rather than performed. With tbActiveMode true, it opens its own interface
        /// with no arguments.
        /// </summary>
        private bool InstallFrameWork48(bool tbActiveMode = false)
        {
            _MsgError = string.Empty;
            Functions._SaveLog(_FileLog, "Iniciar proceso de instalación " + _FrameworkTexto);

            try
            {
                if (File.Exists(_FileFtp))
                {
                    Process proc = null;

                    FileInfo pInstaller = new FileInfo(_FileFtp);

                    if (pInstaller.Exists)
                    {
                        proc = new Process();
                        proc.StartInfo.FileName = pInstaller.FullName;
                        proc.StartInfo.WorkingDirectory = pInstaller.DirectoryName;

                        if (!tbActiveMode)
                        {
                            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            proc.EnableRaisingEvents = false;
                            // Redirecting standard error requires UseShellExecute to be false; the
                            // stderr lines arrive through Proc_ErrorDataReceived.
                            proc.StartInfo.UseShellExecute = false;
                            proc.StartInfo.RedirectStandardError = true;
                            proc.ErrorDataReceived += Proc_ErrorDataReceived;
                            proc.StartInfo.Arguments = "/norestart /q";
                        }

                        proc.Start();
                        if (!tbActiveMode)
                        {
                            // Asynchronous reading may only start after Start and only on a
                            // redirected stream, which is why it shares the tbActiveMode check.
                            proc.BeginErrorReadLine();
                        }
                        // Blocks until the installer finishes, so the exit code read next is
                        // final.
                        proc.WaitForExit();
                        int error = proc.ExitCode;
                        _MsgError = "";
                        // Example: exit code 3010 or 1641 sets Reiniciar and leaves the message
                        // empty. Code 1602 sets the cancel text, which the block below wraps in
                        // the general incident prefix and marks as Error. Any code not listed also
                        // counts as an error.
                        switch (error)
                        {
                            case 0:
                                _Status = FrameworkStatus.Instalado;
                                break;
                            case 3010:
                            case 1641:
                                _Status = FrameworkStatus.Reiniciar;
                                break;
                            case 5100:
                                _MsgError = "El equipo del usuario no cumple los requisitos del sistema.";
                                break;
                            case 1602:
                                _MsgError = "El usuario canceló la instalación.";
                                break;
                            case 1603:
                                _MsgError = "Error irrecuperable durante la instalación.";
                                break;
                            default:
                                _MsgError = "No se ha podido instalar el " + _FrameworkTexto + " .";
                                break;
                        }
                        if (!String.IsNullOrEmpty(_MsgError))
                        {
                            _Status = FrameworkStatus.Error;
                            _MsgError = "Se ha producido una incidencia durante la instalación de " + _FrameworkTexto + "." + (!String.IsNullOrWhiteSpace(_MsgError) ? Environment.NewLine + "Mensaje: " + _MsgError : "");
                        }
                    }
                }
                else
                {
                    _MsgError = "No se ha encontrado el fichero de instalación (" + _FrameworkFile + ") del " + _FrameworkTexto + ".";
                    _Status = FrameworkStatus.Error;
                }
            }
            catch (Exception err)
            {
                // If starting or waiting on the process throws, for instance on a blocked file,
                // the run ends here with the exception text in the message.
                _MsgError = "Se ha producido una incidencia durante la instalación del " + _FrameworkTexto + "  (" + err.Message + ").";
                _Status = FrameworkStatus.Error;
            }

            // For a restart or an error, the final message adds that the product needs this
            // framework to continue; Texto swaps in update or migration wording when the process
            // is an update.
            if (_Status == FrameworkStatus.Instalado)
            {
                Functions._SaveLog(_FileLog, "Se ha instalado correctamente " + _FrameworkTexto);
                return true;
            }
            else if (_Status == FrameworkStatus.Reiniciar)
            {
                _MsgError = "Se ha instalado correctamente " + _FrameworkTexto + " y es necesario reiniciar el ordenador." + Environment.NewLine + Environment.NewLine + "Para continuar la " + Texto("instalación") + " de " + Params._NombreProducto + " es necesario tener instalado " + _FrameworkTexto + ".";
                Functions._SaveLog(_FileLog, _MsgError, false, true);
            }
            else if (_Status == FrameworkStatus.Error)
            {
                _MsgError = _MsgError + Environment.NewLine + " Para continuar la " + Texto("instalación") + " de " + Params._NombreProducto + " es necesario tener instalado " + _FrameworkTexto + ".";
                Functions._SaveLog(_FileLog, _MsgError, true, true);
            }
            return false;
        }

        /// <summary>
        /// Each stderr line replaces the previous value, so at most the latest line is kept.
        /// </summary>
        private void Proc_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            _MsgError = e.Data;
        }

        /// <summary>
        /// Example: Texto("instalación") returns "actualización" when updating and
        /// Params._TipoAplicacionActualizacion equals the checked value, and "migración" for any
        /// other value. It returns the input unchanged outside an update and for any other word.
        /// </summary>
        private string Texto(string tcTexto)
        {

            if (tcTexto == "instalación")
            {
                if (Params._AssemblyTipo == TipoProceso.Actualizar)
                {
                    if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
                    {
                        return "actualización";
                    }
                    else
                    {
                        return "migración";
                    }
                }

            }

            return tcTexto;
        }
        /// <summary>
        /// With tlInicia true the progress display is started; later calls update it with tnTpc. If
        /// no ProcessBar was created, the null-conditional calls turn updates into no-ops.
        /// </summary>
        private void BarraAsistente(string tcTexto, int tnTpc = 0, bool tlInicia = false)
        {

            if (tlInicia)
            {
                if (_BarraAsistente)
                {
                    NotificarProgreso(tcTexto, false, 0, true, 0, true);
                }
                else
                {
                    _ProcessBar = new ProcessBar(true, tcTexto);
                    _ProcessBar?.InitGauge(10, 100, tcTexto);
                }
            }
            else if (_BarraAsistente)
            {
                NotificarProgreso(tcTexto, false, tnTpc, true, 100, true);
            }
            else
            {
                _ProcessBar?.UpdateGauge(tnTpc, tcTexto);
            }

        }
        #endregion
    }
}
