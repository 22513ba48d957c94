/*
 * Runs the admin console's forced library update and fills its error-log and update-log tabs. The
 * update button checks that the main window exists, no update is running, there is internet and
 * the version folder can be moved. After the user confirms, it clears the update mark of the
 * selected add-ons and runs _ExecuteUpdate under a progress bar. On success, the completion
 * callback receives the new version folder name and asks the main window to restart. Both log tabs
 * load their data on a BackgroundWorker into a form field and bind it to a grid once the worker
 * completes.
 */
using CallaBex.S50.S50Update.Classes;
using CallaBex.S50.SageNetwork.Negocio;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using sage._50.Clases;
using brinoria.@global;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Classes;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using static brinoria.objetos.UserControls.Mantegrid;

namespace sage._50.Forms
{
    public partial class frmConsolaAdmin : FormDialog
    {
        #region "Eventos (pos)"
        private void ewbuttonActuLIbrerias_Click(object sender, EventArgs e)
        {
            // Stays null unless a main window is found; it is captured by the progress bar's
            // completion lambda below, which uses it to restart.
            frmPrincipal loForm = null;

            // No hay pantalla principal
            if (EW_GLOBAL._OpenForms.ToList().Where(f => f.GetType() == typeof(frmPrincipal)).Count() <= 0) return;

            loForm = Application.OpenForms["frmPrincipal"] as frmPrincipal;

            if (loForm == null) return;

            // No se puede forzar una actualización durante la actualización
            if (loForm._IsUpdating)
            {
                // A running update is reported and the click ends without touching any folder or
                // add-on.
                _MessageBox("No se puede forzar la descarga de librerías ya que se esta realizando una actualización.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (!FUNCTIONS.InternetOk())
            {
                _MessageBox("No se puede forzar la descarga de librerías por que no hay conexión a internet.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // When the version folder cannot be moved away and back, no update is attempted; the
            // main window is asked to restart instead, keeping frmProcessBar in its list.
            if (!_CanUpdate())
            {
                loForm._Restart(new List<Type>() { typeof(frmProcessBar) }, true, "Sage 50 ya se ha actualizado, debe reinicar la aplicación.");
                return;
            }

            IList<string> messages = new List<string>();
            messages.Add("Se va a preparar Sage 50 para forzar la actualización de librerías.");
            messages.Add("A continuación deberá reiniciar la aplicación para que se copien las librerías en este terminal.");
            messages.Add("¿Desea continuar con el proceso de actualización?");
            // Joins the messages with a blank line between them, e.g. three messages give
            // "a\n\nb\n\nc". The last one is found by value, so any message equal to the last also
            // gets no separator.
            string lcMessage = (!messages.Any() ? string.Empty : messages.Select(message => message != messages.LastOrDefault() ? message + Environment.NewLine + Environment.NewLine : message).Aggregate((a, b) => a + b));

            if (_MessageBox(lcMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
            {
                // Runs before the update so that each selected add-on's checkupdat mark in
                // COMUNES.MODULOS is already empty when the new libraries arrive.
                _AddOns.Where(f => f._Sel).ToList().ForEach(f => ResetUpdateAddon(f));

                _oProcessBar = new ProcessBar(true, "Actualizando librerías");
                // The work delegate runs _ExecuteUpdate, which leaves in _Result either an empty
                // string or the new version folder name. The completion delegate casts it to
                // string, which picks the string overload of _ResultadoActualizacion.
                _oProcessBar._Delegar_Work += new ProcessBar.Delegar_Work(() => _ExecuteUpdate());
                _oProcessBar._Delegar_OnCompleteWork += new ProcessBar.Delegar_OnCompleteWork(() => _ResultadoActualizacion((string)_oProcessBar._Result, loForm));
                // Cancellation is turned off because the update moves and deletes the version
                // folder, and an abort partway through would leave it out of place.
                _oProcessBar._CancelationAllowed = false;
                _oProcessBar._Title = "Actualizando librerías";
                _oProcessBar._SleepTime = 1000;
                _oProcessBar._Start();
            }
        }
        private void ewbtnLogServiciosCloud_Click(object sender, EventArgs e)
        {
            // Log writing is switched on first, then the connector's log file is shown with the
            // Sage 50 text personalization.
            FUNCTIONS.ActivarLogSXP();
            LoggerHelper.ShowLogFile(new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50());
        }
        private void btInstalarLibreria_Click(object sender, EventArgs e)
        {
            _txtSelLibreria._Tipo_Archivos = txtSelFichero.eTipo_Archivos.dll;
            // Removing the handler before adding it keeps a single subscription however many times
            // the button is clicked. The handler also removes itself when it fires, so each click
            // handles exactly one selection.
            _txtSelLibreria._Evento_Seleccion_Realizada -= txtSelLibreria__Evento_Seleccion_Realizada;
            _txtSelLibreria._Evento_Seleccion_Realizada += txtSelLibreria__Evento_Seleccion_Realizada;
            _txtSelLibreria._Click(sender, e);
        }
        private void txtSelLibreria__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            _txtSelLibreria._Evento_Seleccion_Realizada -= txtSelLibreria__Evento_Seleccion_Realizada;

            string lcMensaje = string.Empty;
            // The check reports success as its return value and fills lcMensaje by ref. A failure
            // with an empty message shows nothing and does not trigger the test search.
            bool llInstalada = _Diagnostico._ComprobarLibreria(_txtSelLibreria._FileName, ref lcMensaje);

            if (!llInstalada && !string.IsNullOrWhiteSpace(lcMensaje))
            {
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (llInstalada)
            {
                string lcTexto = "La librería " + _txtSelLibreria._FileName + " " + Environment.NewLine + "se ha instalado correctamente." +
                                 Environment.NewLine + Environment.NewLine + "A continuación, se procederá a realizar una búsqueda de pruebas.";
                _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // A successful install goes straight on to the test search by clicking that button
                // in code.
                BtBuscarPruebas.PerformClick();
            }
        }
        private void EwgridDepuracion_CurrentCellChanged(object sender, EventArgs e)
        {
            // The detail box stays read-only. Moving to a row copies that row's stack text from
            // the bound DataRow's "Pila" column.
            ewtextboxDepuracion.ReadOnly = true;

            // CurrentRow is null while the grid is empty or being rebound, so nothing is shown.
            if (ewgridDepuracion.CurrentRow == null) return;

            DataRow loRow = ((DataRowView)ewgridDepuracion.CurrentRow.DataBoundItem).Row;
            ewtextboxDepuracion.Text = loRow.Field<string>("Pila").Trim();
        }
        private void ewbuttonVaciarLog_Error_Click(object sender, EventArgs e)
        {
            string lcPregunta = "Se dispone a vaciar el registro de incidencias." + Environment.NewLine + Environment.NewLine + "¿Seguro que desea vaciar el registro?";

            if (_MessageBox(lcPregunta, "Vaciar registro de incidencias", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Deletes the stored log, then reloads it in the background so the grid shows the
                // now empty result.
                Log_ErrorViewer._DeleteLog_Error();
                LeerLog_ErrorAsync();
            }
        }
        private void ewbuttonRefreshError_Log_Click(object sender, EventArgs e)
        {
            LeerLog_ErrorAsync();
        }
        #endregion

        #region "Métodos (pos)"
        /// <summary>
        /// Clears the checkupdat value in COMUNES.MODULOS for the row whose nombre equals the
        /// add-on's key. A null add-on is skipped.
        /// </summary>
        private void ResetUpdateAddon(IModuloActivo toAddon)
        {
            if (toAddon == null) return;

            string lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODULOS") + " SET checkupdat='' WHERE nombre = " + DB.SQLString(toAddon._Key);
            DB.SQLExec(lcSql);
        }
        /// <summary>
        /// Si no es la versión maestre, se intenta eliminar la cache del control de versiones.
        /// </summary>
        private bool _CanUpdate()
        {
            // Any exception from reading the path, deleting the backup or either move is logged,
            // and false is returned.
            string dirPath;
            string lcNombre;
            string lcBackup;
            string strIniServidor;

            try
            {
                // obtenemos la ruta del servidor
                strIniServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));

                bool IsNotMaster;
                lcNombre = VersionNumber.DirectoryNameVersion(strIniServidor);
                // The round trip below runs only for non-master folders. It renames the version
                // folder to "backup_<name>" and back, which fails while something holds the
                // folder, so master folders always return true.
                IsNotMaster = !IsMaster(lcNombre);
                dirPath = VersionNumber.DirectoryFullNameVersion(strIniServidor).Trim();
                lcBackup = Path.Combine(strIniServidor, "backup_" + lcNombre);

                if (IsNotMaster)
                {
                    // A leftover backup folder from an earlier run is removed first so the rename
                    // to that name can succeed.
                    if (Directory.Exists(lcBackup))
                        Directory.Delete(lcBackup, true);
                    Directory.Move(dirPath, lcBackup);
                    Directory.Move(lcBackup, dirPath);
                }
                return true;
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
            return false;
        }
        private bool IsMaster(string pathVersion)
        {
            // Two forms count as master: "50.NNNN.0" with exactly four digits, e.g. "50.2023.0",
            // or four digits, one digit and ".0", e.g. "2024.1.0". The second pattern is anchored
            // only at the start, so "2024.1.0x" also matches.
            var isMatchMaster50 = Regex.IsMatch(pathVersion, @"^50\.[0-9]{4}\.0$");
            var isMatchMasterSoft = Regex.IsMatch(pathVersion, @"^[0-9]{4}\.[0-9]{1}\.0");
            return isMatchMaster50 || isMatchMasterSoft;
        }
        private void _ExecuteUpdate()
        {
            // pathUpdate and lcBackup start as null so the catch block can tell how far the method
            // got. llMovidoBackup records whether the version folder was actually moved.
            string pathUpdate = null;
            string currentVersion;
            string strIniServidor;
            string lctmpRaiz;
            string lcBackup = null;
            string lcNombre;
            string lcMessageError = "";
            bool llMovidoBackup = false;
            FileVersionInfo toFileVersionApplication = null;

            try
            {
                // The progress gauge advances 10, 20, 25, 30 and 50 here. Log_OnSendInfoMessage
                // moves it to 60 or 70 during the download, and the finally block always sets it
                // to 100.
                _oProcessBar.InitGauge(10, 100, "Eliminado registros");

                lctmpRaiz = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));

                // obtenemos la ruta del servidor
                strIniServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
                lcNombre = VersionNumber.DirectoryNameVersion(strIniServidor);
                pathUpdate = VersionNumber.DirectoryFullNameVersion(strIniServidor).Trim();
                lcBackup = Path.Combine(strIniServidor, "backup_" + lcNombre);
                // The executable's version is read before anything moves, because afterwards the
                // folder may be gone or replaced. A missing executable gives null.
                toFileVersionApplication = GetFileVersion(Path.Combine(pathUpdate, ExecutableFileName));

                // Creación del backup
                _oProcessBar.UpdateGauge(20, "Creando backup");
                {
                    // Only non-master folders are moved to "backup_<name>", which empties
                    // pathUpdate for the update library to fill. Master folders stay where they
                    // are, and they are judged only by the executable version.
                    bool isNotMasterVersion = !IsMaster(lcNombre);
                    if (isNotMasterVersion)
                    {
                        if (Directory.Exists(lcBackup))
                            Directory.Delete(lcBackup, true);

                        _oProcessBar.UpdateGauge(25, "Eliminado registros");
                        Directory.Move(pathUpdate, lcBackup);
                        llMovidoBackup = true;
                    }

                    _oProcessBar.UpdateGauge(30, "Iniciando actualización");

                    // inicializamos el resultado.
                    _oProcessBar._Result = string.Empty;

                    // MustValidateDate is turned off before the update runs. The log's info
                    // messages are routed to Log_OnSendInfoMessage so the library's steps drive
                    // the progress gauge.
                    var oUpdate = new S50UpdateLibrary(lctmpRaiz, strIniServidor); ;
                    oUpdate.MustValidateDate = false;
                    ((S50UpdateLog)oUpdate.Log).OnInfoMessage += new S50UpdateLog.InfoMessage(Log_OnSendInfoMessage);

                    _oProcessBar.UpdateGauge(50, "Buscando actualizaciones");
                    if (oUpdate.UpdateServer())
                    {
                        // The version folder is looked up again after the update, so
                        // currentVersion and dirPath refer to whatever folder is current now.
                        currentVersion = VersionNumber.DirectoryFullNameVersion(strIniServidor).Trim();
                        string dirPath = VersionNumber.DirectoryNameVersion(strIniServidor);
                        bool existVersion = (isNotMasterVersion && (Directory.Exists(pathUpdate) || ExistNewVersion(currentVersion, toFileVersionApplication))) ||
                                             (!isNotMasterVersion && (ExistNewVersion(currentVersion, toFileVersionApplication)));
                        if (existVersion)
                        {
                            // After a successful update the backup is no longer needed. Setting
                            // _Result to the folder name is what later triggers the restart.
                            if (Directory.Exists(lcBackup))
                                Directory.Delete(lcBackup, true);

                            _oProcessBar._Result = dirPath;
                        }
                        else
                        {
                            // With no new version, any partial pathUpdate folder is removed and
                            // the backup is moved back under its original name. _Result stays
                            // empty, so no restart follows.
                            if (isNotMasterVersion)
                            {
                                if (Directory.Exists(pathUpdate))
                                    Directory.Delete(pathUpdate, true);
                                if (Directory.Exists(lcBackup))
                                    Directory.Move(lcBackup, pathUpdate);
                            }
                            // Shows the library's last error when the log recorded one; otherwise
                            // reports that there are no new libraries for this version.
                            lcMessageError = oUpdate.Log is S50UpdateLog && !string.IsNullOrEmpty(((S50UpdateLog)oUpdate.Log)._LastError) ? "No se ha podido actualizar las librerías." + Environment.NewLine + ((S50UpdateLog)oUpdate.Log)._LastError : "No existen nuevas librerías disponibles para la versión actual de Sage 50.";
                            lcMessageError += Environment.NewLine + Environment.NewLine;
                            _ShowErrorUpdate(lcMessageError, oUpdate);
                        }
                    }
                    else
                    {
                        // UpdateServer returning false gets the same restore of the backup,
                        // followed by the generic error message.
                        if (isNotMasterVersion)
                        {
                            if (Directory.Exists(pathUpdate))
                                Directory.Delete(pathUpdate, true);
                            if (Directory.Exists(lcBackup))
                                Directory.Move(lcBackup, pathUpdate);
                        }
                        _ShowErrorUpdate("", oUpdate);
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                // Restaura la carpeta de versión si se había movido al backup.
                if (llMovidoBackup && Directory.Exists(lcBackup))
                {
                    try
                    {
                        if (Directory.Exists(pathUpdate))
                            Directory.Delete(pathUpdate, true);
                        Directory.Move(lcBackup, pathUpdate);
                    }
                    catch (Exception exRestore)
                    {
                        DB.Registrar_Error(exRestore);
                    }
                }
                _ShowErrorUpdate("", null, ex);
            }
            finally
            {
                // Runs on success, failure and exception alike, so the progress bar always reaches
                // 100.
                _oProcessBar.UpdateGauge(100, "Actualización finalizada");
            }
        }
        /// <summary>
        /// Returns true only when the executable in pathDownload exists and is strictly newer than
        /// toFileVersionApplication. Errors are logged and give false.
        /// </summary>
        private bool ExistNewVersion(string pathDownload, FileVersionInfo toFileVersionApplication)
        {
            FileVersionInfo toFileVersionDownload;
            bool bRetorno = false;

            try
            {
                toFileVersionDownload = GetFileVersion(Path.Combine(pathDownload, ExecutableFileName));
                if (CompareVersion(toFileVersionDownload, toFileVersionApplication))
                    bRetorno = true;
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                var lcMessage = ex.Message;
            }

            return bRetorno;
        }
        private bool CompareVersion(FileVersionInfo toFileVersionDownload, FileVersionInfo toFileVersionApplication)
        {
            if (toFileVersionDownload != null && toFileVersionApplication != null)
            {
                bool bRetorno = (toFileVersionDownload.FileMajorPart.CompareTo(toFileVersionApplication.FileMajorPart) != 0) ? toFileVersionDownload.FileMajorPart > toFileVersionApplication.FileMajorPart :
                                (toFileVersionDownload.FileMinorPart.CompareTo(toFileVersionApplication.FileMinorPart) != 0) ? toFileVersionDownload.FileMinorPart > toFileVersionApplication.FileMinorPart :
                                (toFileVersionDownload.FileBuildPart.CompareTo(toFileVersionApplication.FileBuildPart) != 0) ? toFileVersionDownload.FileBuildPart > toFileVersionApplication.FileBuildPart :
                           toFileVersionDownload.FilePrivatePart.CompareTo(toFileVersionApplication.FilePrivatePart) != 0 && toFileVersionDownload.FilePrivatePart > toFileVersionApplication.FilePrivatePart;
                return bRetorno;
            }

            return false;
        }
        /// <summary>
        /// Returns null when the file is missing or its version info cannot be read. The error is
        /// logged, so callers only need to check for null.
        /// </summary>
        private FileVersionInfo GetFileVersion(String path)
        {
            FileVersionInfo toFileVersionInfo = null;
            try
            {
                if (File.Exists(path))
                    toFileVersionInfo = FileVersionInfo.GetVersionInfo(path);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                toFileVersionInfo = null;
            }

            return toFileVersionInfo;
        }
        private void Log_OnSendInfoMessage(string tcMessage)
        {
            // Matches only the start of the library's Spanish status messages to set the gauge.
            // Any other message leaves it unchanged.
            if (tcMessage.StartsWith("Descargando fichero"))
            {
                _oProcessBar.UpdateGauge(60, "Descargando actualización");
            }
            else if (tcMessage.StartsWith("Se ha creado el directorio de versión"))
            {
                _oProcessBar.UpdateGauge(70, "Copiando ficheros");
            }
            else if (tcMessage.StartsWith("No hay ficheros en "))
            {
                _oProcessBar.UpdateGauge(70, "No se han encontrado actualizaciones");
            }
        }
        /// <summary>
        /// Overload for a bool result. It closes this form, ends the main window, exits the
        /// application, waits five seconds, then starts sage50.exe from the start path.
        /// </summary>
        private void _ResultadoActualizacion(bool tbResult, frmPrincipal toForm)
        {
            if (!tbResult) return;

            Close();
            toForm._Terminar_Ejecucion(false);
            Application.Exit();
            Thread.Sleep(5000);
            LaunchProgram(Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "sage50.exe"));
        }
        /// <summary>
        /// Starts the executable hidden, without the shell and with stderr redirected, in its own
        /// folder. A missing file is skipped silently, and the method returns true in both cases.
        /// </summary>
        private bool LaunchProgram(string tcLaunchExe)
        {
            FileInfo lcFileInfo = new FileInfo(tcLaunchExe);
            if (lcFileInfo.Exists)
            {
                // instanciamos el programa
                Process myProcess = new Process();
                myProcess.EnableRaisingEvents = false;
                myProcess.StartInfo.UseShellExecute = false;
                myProcess.StartInfo.RedirectStandardError = true;
                myProcess.StartInfo.FileName = tcLaunchExe;
                myProcess.StartInfo.CreateNoWindow = true;
                myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                myProcess.StartInfo.WorkingDirectory = lcFileInfo.DirectoryName;
                myProcess.Start();
            }
            return true;
        }
        /// <summary>
        /// An empty result means nothing was updated, so no restart is requested. Otherwise the
        /// message includes the new version folder name.
        /// </summary>
        private void _ResultadoActualizacion(string tcResult, frmPrincipal toForm)
        {
            if (string.IsNullOrEmpty(tcResult)) return;

            toForm._Restart(new List<Type>() { typeof(frmProcessBar) }, true, $"El servidor se ha actualizado a la versión {tcResult}");
        }
        private void _ShowErrorUpdate(string tcMessage = "", S50UpdateLibrary toUpdateLibrary = null, Exception toEx = null)
        {
            // The two buttons are relabelled: Yes shows "Cancelar" and No shows "Ver log".
            // Choosing No opens the update library's log file.
            Dictionary<eBotonesMessagebox, string> lcDictionary = new Dictionary<eBotonesMessagebox, string>
            {
                { eBotonesMessagebox.Yes, "Cancelar" },
                { eBotonesMessagebox.No, "Ver log" }
            };
            tcMessage = string.IsNullOrEmpty(tcMessage) ? "Se ha producidor un error al actualizar. " : tcMessage;
            // The log option is offered only when an update library was passed and its log file
            // exists. Otherwise a plain error is shown with the exception message appended, if
            // there is one.
            if (toUpdateLibrary != null && File.Exists(toUpdateLibrary.Log.LogFile))
            {
                if (DialogResult.No == FUNCTIONS._MessageBox(tcMessage + "Para más información revise los logs de la actualización.", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, lcDictionary))
                    Process.Start(toUpdateLibrary.Log.LogFile);
            }
            else
            {
                FUNCTIONS._MessageBox(tcMessage + Environment.NewLine + (toEx != null ? toEx.Message : ""), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }
        }
        #endregion

        #region "Log de errores"
        /// <summary>
        /// Grid setup must come before the read so the bound table lands in the declared columns.
        /// </summary>
        private void CargarLog_Error()
        {
            ConigurarLog_Error();
            LeerLog_ErrorAsync();
        }
        private void ConigurarLog_Error()
        {
            ewtextboxDepuracion.ReadOnly = true;
            ConfigurarGridLog_Error();
        }
        private void LeerLog_ErrorAsync()
        {
            // A new worker is created on each call. DoWork fills Log_ErrorDataTable off the UI
            // thread, and RunWorkerCompleted binds it to the grid and clears the detail box.
            Log_ErrorWorker = new BackgroundWorker() { WorkerSupportsCancellation = false, WorkerReportsProgress = false };
            Log_ErrorWorker.DoWork += LeerLog_ErrorWorker;
            Log_ErrorWorker.RunWorkerCompleted += LeerLog_ErrorWorkerCompleted;
            Log_ErrorWorker.RunWorkerAsync();
        }
        private void LeerLog_ErrorWorker(object sender, DoWorkEventArgs e)
        {
            Log_ErrorDataTable = Log_ErrorViewer._GetLogError();
        }
        private void LeerLog_ErrorWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ewgridDepuracion.DataSource = Log_ErrorDataTable;
            ewtextboxDepuracion.ReadOnly = true;
            ewtextboxDepuracion.Text = "";
        }
        /// <summary>
        /// AutoGenerateColumns is turned off, so only the six declared columns appear. Their names
        /// double as DataPropertyName and must match the column names of the table returned by
        /// _GetLogError.
        /// </summary>
        private void ConfigurarGridLog_Error()
        {
            ewgridDepuracion.Columns.Clear();
            ewgridDepuracion.AllowUserToAddRows = false;
            ewgridDepuracion.AllowUserToDeleteRows = false;
            ewgridDepuracion.AutoGenerateColumns = false;

            // Widths of 330 are set for Proceso and Mensaje. Mensaje also uses Fill so it takes
            // the remaining space.
            _AddColumnaLog_Error("Fecha", "Fecha ", typeof(DateTime), DataGridViewAutoSizeColumnMode.None);
            _AddColumnaLog_Error("Hora", "Hora ", typeof(string), DataGridViewAutoSizeColumnMode.None);
            _AddColumnaLog_Error("Terminal", "Terminal", typeof(string), DataGridViewAutoSizeColumnMode.None);
            _AddColumnaLog_Error("Usuari", "Usuario", typeof(string), DataGridViewAutoSizeColumnMode.None);
            _AddColumnaLog_Error("Proces", "Proceso", typeof(string), DataGridViewAutoSizeColumnMode.None, 330);
            _AddColumnaLog_Error("Missatge", "Mensaje", typeof(string), DataGridViewAutoSizeColumnMode.Fill, 330);

            ewgridDepuracion.CurrentCellChanged += EwgridDepuracion_CurrentCellChanged;
        }
        /// <summary>
        /// Builds a read-only, left-aligned text column bound to the field of the same name. A
        /// width of 0 or less leaves the column's default width.
        /// </summary>
        private void _AddColumnaLog_Error(string tcNombre, string tcCabecera, Type toTipo, DataGridViewAutoSizeColumnMode teAutoSize, int tnAncho = 0)
        {
            ewDataGridViewTextBoxColumn loColumna = new ewDataGridViewTextBoxColumn();
            loColumna.Name = tcNombre;
            loColumna.DataPropertyName = tcNombre;
            loColumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            loColumna.HeaderText = tcCabecera;
            loColumna.ValueType = toTipo;
            loColumna.Visible = true;
            loColumna.ReadOnly = true;
            loColumna.AutoSizeMode = teAutoSize;
            if (tnAncho > 0)
                loColumna.Width = tnAncho;
            ewgridDepuracion.Columns.Add(loColumna);
        }
        #endregion

        #region "Log de actualización"
        /// <summary>
        /// Same pattern as the error log: configure the controls, then read the rows in the
        /// background and bind them on completion.
        /// </summary>
        private void CargarLog_Actualizacion()
        {
            ConfigurarLog_Actualizacion();
            LeerLog_ActualizacionAsync();
        }
        private void ConfigurarLog_Actualizacion()
        {
            ewtextboxActualizacion.ReadOnly = true;
            ConfigurarGridLog_Actualizacion();
        }
        private void LeerLog_ActualizacionAsync()
        {
            Log_ActualizacionWorker = new BackgroundWorker() { WorkerSupportsCancellation = false, WorkerReportsProgress = false };
            Log_ActualizacionWorker.DoWork += LeerLog_ActualizacionWorker;
            Log_ActualizacionWorker.RunWorkerCompleted += LeerLog_ActualizacionWorkerCompleted;
            Log_ActualizacionWorker.RunWorkerAsync();
        }
        private void LeerLog_ActualizacionWorker(object sender, DoWorkEventArgs e)
        {
            // The comunes name and the current alias are read before the connection is switched,
            // because the query filters on comunes and the alias is needed to switch back.
            string lcComunes = DB.DbComunes.Trim();
            string lcAliasActual = DB.CurrentAlias;

            // Switches to the "zallavia" connection to read the update results, then switches back
            // to the alias saved above. An exception in the query would skip the switch back.
            DB.SQLChangeConnection("zallavia", false);

            // Rows are limited to those for the current comunes and ordered newest first by
            // created.
            string lcSql = "Select tipoact, version, verdestino, created, modified, masreal, userwin, terminal, intentos, mensaje, correcta From " + DB.SQLDatabase("zallaviasys", "actresult") +
                           " where comunes=" + DB.SQLString(lcComunes) + " Order by created desc";
            DB.SQLExec(lcSql, ref Log_ActualizacionDataTable, 0, false);

            DB.SQLChangeConnection(lcAliasActual, false);
        }
        private void LeerLog_ActualizacionWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after the worker finishes, so the grid is bound on the thread that started it
            // and the detail text is cleared for the new data.
            ewgridActualizacion.DataSource = Log_ActualizacionDataTable;
            ewtextboxActualizacion.ReadOnly = true;
            ewtextboxActualizacion.Text = "";
        }
        #endregion
    }
}
