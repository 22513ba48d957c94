using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Xml;

namespace Instalador.Servicios
{
    /// <summary>
    /// Clase para configurar el servicio de live update
    /// </summary>
    public class LiveUpdate : VerificarBase
    {
        #region "Variables"
        private LiveUpdateEntidad _oEntidad = null;
        //Ruta de donde hay que coger el servicio de live, xxxxxxxxxxxxxxxxxxx\\escritorio\\liveupdate
        private string _RutaServLive = string.Empty;
        private string _RutaServLU = string.Empty;
        private string _RutaFichero = string.Empty; //Ruta donde se ecuentra fichero MSI de live update
        private readonly string _Fichero = "CallaBex.AutoUpdateClient.Installer.msi";
        private readonly string _ServiceName = "SAGE LIVE UPDATE SERVICE";
        private string _RutaServicio = string.Empty; //Ruta de los ficheros de live update en maquina local
        private List<Plugin> _FilesPlugin = new List<Plugin>();
        private string _RutaTerminalXml = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor de la clase LiveUpdate
        /// </summary>
        public LiveUpdate()
        {
            _RutaServLive = Params._Rutaservidor + @"Escritorio\Liveupdate";
            _RutaServLU = Path.Combine(Params._Rutaservidor, @"Escritorio\liveupdate_servicio\");
            _RutaFichero = Path.Combine(Params._Rutainstall, @"Extras");
            _RutaServicio = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), @"Sage\Central\ESLiveUpdateClient\");
            _FilesPlugin = new List<Plugin>();
            _FilesPlugin.Add(new Plugin("CustomInstallation", "CallaBex.LiveUpdate.PluginS50.Installation", "CallaBex.LiveUpdate.Plugin.Installation", "CustomInstallation", "CustomInstallation.xml"));
            _FilesPlugin.Add(new Plugin("CustomNotifications", "CallaBex.LiveUpdate.PluginS50.Notifications", "CallaBex.LiveUpdate.Plugin.Notifications", "NotificationsManager", "CustomNotifications.xml"));
            _FilesPlugin.Add(new Plugin("CustomGetVersion", "CallaBex.LiveUpdate.PluginS50.GetVersion", "CallaBex.LiveUpdate.Plugin.GetVersion", "CustomGetVersion", "CustomGetVersion.xml"));
        }
        #endregion

        /// <summary>
        /// Funcion principal para instalar y configurar LiveUpdate
        /// </summary>
        public bool _Instalar()
        {
            // Live Update is configured only on the server machine; on other machines the method
            // reports an error and returns false.
            if (!Functions._EsMaquinaServidor(Params._Rutaservidor))
            {
                NotificarError("El ordenador no es el servidor, no se configura Sage Live Update.");
                return false;
            }
            else
            {
                if (!InstalarService())
                {
                    NotificarError("No se ha podido instalar el servicio de Sage Live Update.");
                    return false;
                }
                else
                {
                    // The name check only warns; the installation continues even when the name
                    // contains characters other than letters, digits or '-'.
                    CheckNombre();
                    //Funcion para configurar los ficheros de LiveUpdate
                    Configurar();
                    // The entity must be created after Configurar, which leaves the helper's
                    // config pointing at this machine.
                    CrearEntidad();
                    InstalarServidor();
                }
            }
            return true;
        }

        #region "Fichero de configuracion"

        /// <summary>
        /// Funcion para leer/modificar los ficheros de configuracion.
        /// </summary>
        private bool Configurar()
        {
            //Leer del fichero de existen dos apartados: <name>wizardFile</name> y <name>serverName</name>. En ambos apartados debe estar informado
            //En caso de estar vacio hay que escribir algo parecido a lo siguiente:
            //  wizardFile:\\192.168.1.40\escritorio\Liveupdate_Servicio\wizard.ini    Estos dos son los mas importantes al ser un servidor comun
            //  serverName:\\192.168.1.107

            string sys_configdestino = "CallaBex.AutoUpdateClient.ConnectionService.dll.config";
            string sys_configoriginal = "CallaBex.AutoUpdateClient.ConnectionService_base.dll.config"; //Fichero original, de igualaree con el original
            string lcNameMachine = Functions._GetNameMachine();


            string lcFileConfigOriginal = Path.Combine(Params._Rutaservidor, @"Escritorio\Liveupdate\", sys_configdestino);
            string lcFileConfigOriginalBask = Path.Combine(Params._Rutaservidor, @"Escritorio\Liveupdate\", sys_configoriginal);


            // An existing local Wizard.ini is never overwritten; it is copied only when missing.
            if (!File.Exists(Path.Combine(_RutaServicio, "Wizard.ini")))
            {
                Functions._CopyFile(Path.Combine(Params._Rutainstall, @"Escritorio\LiveUpdate_Servicio\", "Wizard.ini"), Path.Combine(_RutaServicio, "Wizard.ini"));
            }

            string lcServerName = ServerNameXML(lcFileConfigOriginal);
            //Si el fichero es correcto y el nombre del servidor es el mismo que funciona
            if (!string.IsNullOrWhiteSpace(lcServerName) && string.Compare(lcServerName, "@ServerName") > 0 && string.Compare(lcNameMachine, lcServerName, true) == 0)
            {
                FileService(lcNameMachine, sys_configdestino, lcFileConfigOriginal);
                return true;
            }
            //Eliminar el fichero
            Functions._EliminarFichero(lcFileConfigOriginal);
            Functions._CopyFile(lcFileConfigOriginalBask, lcFileConfigOriginal, true);
            // Only the first <setting name="servername"> is changed; its first child node receives
            // the machine name.
            ServerNameXML(lcFileConfigOriginal, "servername", lcNameMachine);
            // The local service copy is replaced only when its own server name does not already
            // match this machine.
            FileService(lcNameMachine, sys_configdestino, lcFileConfigOriginal);
            return true;
        }

        //Comprobar que el fichero esta bien en configuracion, caso que no copiar fichero original (_base)  
        private bool FileService(string lcNameMachine, string lcConfigName, string lcFileConfig)
        {
            string lcFileConfigDestino = Path.Combine(_RutaServicio, lcConfigName);
            string lcServerNameDestino = ServerNameXML(lcFileConfigDestino);
            if (!string.IsNullOrWhiteSpace(lcServerNameDestino) && string.Compare(lcServerNameDestino, "@ServerName") > 0 && string.Compare(lcNameMachine, lcServerNameDestino, true) == 0)
            {
                return true;
            }

            Functions._CopyFile(lcFileConfig, lcFileConfigDestino, true);
            return true;
        }

        #endregion

        #region "Servicio"

        #region "Revisar Plugins"

        /// <summary>
        /// Funcion para revisar que los plugins son los correctos, en caso de que no registrarlos de nuevo
        /// </summary>
        private bool InstalarServidor()
        {
            // When no plug-in is outdated, the folder copy is skipped, but plug-ins absent from
            // their XML are still registered.
            if (!CheckFilesPlugin())
            {
                ConfigurarPlugins();
                return true;
            }

            // The service folder is refreshed before registration so the helper registers the new
            // DLLs.
            CopyFolder(_RutaServLU, _RutaServicio, true);
            ConfigurarPlugins();
            return true;
        }


        /// <summary>
        /// Funcion para copiar un directorio y subdirectorios hasta la ruta indicada
        /// </summary>
        /// <param name="sourceDirName">Ruta origen</param>
        /// <param name="destDirName">Ruta destino</param>
        /// <param name="copySubDirs">True/False para indicar si copia tamben los subdirectorios</param>
        private void CopyFolder(string sourceDirName, string destDirName, bool copySubDirs)
        {

            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            Functions._CreateFolderTemp(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            // If the destination directory doesn't exist, create it.
            Functions._CreateFolderTemp(destDirName);
            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(sourceDirName, file.Name);
                string destFile = Path.Combine(destDirName, file.Name);
                if (File.Exists(destFile))
                {
                    //Preguntar si el fichero destino tiene readonly para quitarselo
                    FileInfo fInfo = new FileInfo(destFile);
                    // Read-only destination files are unlocked so the overwrite does not fail.
                    fInfo.IsReadOnly = false;
                }
                // A copy that fails, for example because the file is locked, first backs up the
                // existing destination file into a "backup" subfolder and then retries the copy
                // once.
                if (!Functions._CopyFile(temppath, destFile, true))
                {
                    string lcBackupPath = Path.Combine(destDirName, "backup");
                    Functions._CreateFolderTemp(lcBackupPath);
                    Functions._CopyFile(destFile, Path.Combine(lcBackupPath, file.Name), false, true);
                    Functions._CopyFile(temppath, destFile, true);
                }
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    // With copySubDirs set, the recursion goes through every level of subfolders.
                    CopyFolder(subdir.FullName, temppath, copySubDirs);
                }
            }
        }
        #endregion

        #region Servicio

        /// <summary>
        /// Parar y Rearrancar el servicio
        /// </summary>
        private bool ServiceReStart()
        {
            bool lRet = false;
            if (ServiceStop())
            {
                if (ServiceStart())
                {
                    lRet = true;
                }
            }
            return lRet;
        }

        /// <summary>
        /// Funcion para realizar un stop del servicio
        /// </summary>
        private bool ServiceStop()
        {
            bool lRet = false;

            ServiceController lServiceController = new ServiceController(_ServiceName);
            try
            {
                // Stop is called only when the service is running. WaitForStatus has no timeout,
                // so a service stuck in a pending state blocks this call.
                if (lServiceController != null && lServiceController.Status == ServiceControllerStatus.Running)
                {
                    lServiceController.Stop();
                }
                //Esperar a que lo pare
                lServiceController.WaitForStatus(ServiceControllerStatus.Stopped);
                lServiceController.Close();
                lRet = true;
            }
            catch (Exception lerr)
            {
                string tcMsgError = lerr.Message;
            }
            return lRet;
        }

        /// <summary>
        /// Funcion para realizar un Start del servicio
        /// </summary>
        private bool ServiceStart()
        {
            bool lRet = false;


            ServiceController lServiceController = new ServiceController(_ServiceName);
            try
            {
                // WaitForStatus has no timeout, so a service that never reaches Running blocks
                // this call indefinitely.
                if (lServiceController != null && lServiceController.Status != ServiceControllerStatus.Running)
                {
                    lServiceController.Start();
                }
                //Esperar a que lo arranque
                lServiceController.WaitForStatus(ServiceControllerStatus.Running);
                lServiceController.Close();
                lRet = true;
            }
            catch (Exception lerr)
            {
                string tcMsgError = lerr.Message;
            }
            return lRet;
        }
        #endregion

        /// <summary>
        /// Funcion que recorre la lista de plugins y establece los valores para configurar
        /// </summary>
        private bool ConfigurarPlugins()
        {
            foreach (Plugin lplugin in _FilesPlugin)
            {
                // CheckPlugin returns true when the plug-in needs registering, so only plug-ins
                // missing from their XML are registered.
                if (CheckPlugin(lplugin))
                {
                    RegisterPlugin(lplugin, true);
                }
            }
            return true;
        }

        /// <summary>
        /// Funcion que comprueba que el plugins es correcto o hay que tocarlo.
        /// </summary>
        /// <param name="loPlugin">Objeto con los datos del plugin</param>
        private bool CheckPlugin(Plugin loPlugin)
        {
            string lcFichero = Clases.Functions._ReadFile(Path.Combine(_RutaServicio, loPlugin._filexml));
            if (string.IsNullOrWhiteSpace(lcFichero))
            {
                // A missing or empty plug-in XML means the plug-in has to be registered.
                return true;
            }
            // IndexOf must be greater than 0, so an assembly name at the very start of the file
            // counts as not found and the plug-in is registered again. The comparison is ordinal
            // and case-sensitive.
            if (lcFichero.IndexOf(loPlugin._assemblyname) > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Registrar plugin
        /// </summary>
        /// <param name="loPlugin">Objeto que contiene los parametros del plugin</param>
        private bool RegisterPlugin(Plugin loPlugin, bool tlRegister)
        {
            string lcParams = string.Empty;
            lcParams += tlRegister ? " -REG_PLUGIN" : " -UNREG_PLUGIN";
            lcParams += " -TYPE=" + loPlugin._type;
            lcParams += " -ASSEMBLYNAME=" + loPlugin._assemblyname;
            lcParams += " -NAMESPACE=" + loPlugin._namespace;
            lcParams += " -CLASSNAME=" + loPlugin._classname;
            ExecuteHelper(lcParams);
            NotificarProgreso("Se ha registrado el plug-in de " + loPlugin._type);
            return true;
        }
        #endregion

        #region "Entidad"
        /// <summary>
        /// Funcion para crear la entidad correspondiente
        /// </summary>
        private bool CrearEntidad()
        {
            string lcComilla = "\"";
            // CrearEntidad only continues when the service MSI is in the install file list;
            // otherwise no entity is created or updated.
            bool tlActualizado = ActualizadoMsi();
            //Comprobar si se ha actualizado el msi del servicio
            if (!tlActualizado)
            {
                return false;
            }

            // ExisteEntidad returns true only when the helper reports no entity yet. When an
            // entity already exists, or the terminal path is missing, the method stops here.
            if (!ExisteEntidad())
            {
                return false;
            }

            //Abrir puerto firewall
            string lcFile = @"netsh firewall set portopening TCP 8845 ENABLE";
            Functions._Execute(Params._Rutainstall, lcFile, "", 0);
            //Comprobar si hay que eliminar entidad (cuando haya actualizacion del servicio)
            string tcFileExe = Path.Combine(Params._Rutaterminal, "sage50.exe");
            string tcVerFileExe = Functions._GetFileVersion(Path.Combine(Params._Rutaservidor, "terminal", "sage50.exe"));
            // This is always true at this point, because the method has already returned when
            // tlActualizado was false, so any previous entity for this key file is deleted before
            // it is created.
            if (tlActualizado)
            {
                EliminarEntidad(tcFileExe);
            }

            lcFile = " -CREATE_ENTITY";
            lcFile += " -PRODUCTID=CallaBex.PD.Sage50";
            lcFile += " -KEYFILE=" + lcComilla + tcFileExe + lcComilla;

            lcFile += " -VERSION=" + tcVerFileExe;

            lcFile += " -FRIENDLYNAME=" + lcComilla + "Sage 50" + lcComilla;

            //Configurar parametros de la instancia
            ConfigurarTime(ref lcFile);
            ExecuteHelper(lcFile);

            NotificarProgreso("Se ha creado la entidad del servicio Live Update.");
            return true;
        }

        /// <summary>
        /// Funcion para eliminar la entidad
        /// </summary>
        private bool EliminarEntidad(string tcFileExe)
        {
            string lcParams = string.Empty;
            string lcComilla = "\"";
            lcParams = " -DELETE_ENTITY";
            lcParams = lcParams + " -KEYFILE=" + lcComilla + tcFileExe + lcComilla;
            ExecuteHelper(lcParams);
            NotificarProgreso("Se ha eliminado la entidad del servicio Live Update.");
            return true;
        }

        /// <summary>
        /// Funcion que configura los minutos de live
        /// </summary>
        private bool ConfigurarTime(ref string tcExec)
        {
            // With no entity loaded from the helper, the schedule comes from the installer
            // parameters; otherwise the values read from the existing entity are reused.
            if (_oEntidad == null)
            {
                tcExec += " -UPDATEMODECHECK=" + Params._UpdateModo;
                tcExec += " -CHECKTIME=" + ConvertirHora(Params._UpdateCheckTime);
                tcExec += " -UPDATEMODEDOWNLOAD=" + Params._UpdateModoDownload;
                tcExec += " -DOWNLOADTIME=" + ConvertirHora(Params._UpdateDownloadTime);
                tcExec += " -UPDATEMODEINSTALL=" + Params._UpdateModoInstall;
                tcExec += " -INSTALLTIME=" + ConvertirHora(Params._UpdateInstallTime);
            }
            else
            {
                tcExec += " -UPDATEMODECHECK=" + _oEntidad._ModeCheck;
                tcExec += " -CHECKTIME=" + ConvertirHora(_oEntidad._TimeCheck);
                tcExec += " -UPDATEMODEDOWNLOAD=" + _oEntidad._ModeDownload;
                tcExec += " -DOWNLOADTIME=" + ConvertirHora(_oEntidad._TimeDownload);
                tcExec += " -UPDATEMODEINSTALL=" + _oEntidad._ModeInstall;
                tcExec += " -INSTALLTIME=" + ConvertirHora(_oEntidad._TimeInstall);
            }
            return true;
        }

        /// <summary>
        /// Revisar ficheros plugins para ver si hay alguno mas reciente
        /// </summary>
        private bool CheckFilesPlugin()
        {
            foreach (Plugin lplugin in _FilesPlugin)
            {
                string lcversionRoot = Functions._GetFileVersion(Path.Combine(_RutaServicio, lplugin._file));
                string lcversionRef = Functions._GetFileVersion(Path.Combine(_RutaServLU, lplugin._file));
                // A missing or unreadable file version converts to 0. If the reference version
                // parses, a missing local plug-in therefore always counts as older and triggers a
                // full copy.
                if (Functions.CompareVersion(lcversionRoot, lcversionRef))
                {
                    NotificarProgreso("Se ha detectado una nueva versión de los plug-ins del servicio Live Update (" + lcversionRef + ").");
                    // One outdated plug-in is enough; the caller recopies the whole service
                    // folder, not just that file.
                    return true; //Actualizar todo
                }
            }
            return false;
        }

        /// <summary>
        /// Funcion que busca ServerName en el fichero de config
        /// </summary>
        /// <param name="tcRutaXml"></param>
        /// <returns></returns>
        private string ServerNameXML(string tcRutaXml, string tcClave = "servername", string tcNewValue = "")
        {
            string lcRetval = string.Empty;
            XmlDocument lobXml = new XmlDocument();
            bool lTienenewValue = false;
            // A missing file returns "", which callers treat as an invalid config that must be
            // replaced.
            if (!File.Exists(tcRutaXml))
            {
                return "";
            }
            try
            {
                lobXml.Load(tcRutaXml);
                // Buscamos por la etiqueta indicada
                foreach (XmlNode liEtiqueta in lobXml.GetElementsByTagName("setting"))
                {
                    // The name attribute is lower-cased and compared to tcClave, so tcClave must
                    // be passed in lower case. A <setting> without a name attribute throws, and
                    // the catch below reports it as a read error.
                    if (liEtiqueta.Attributes["name"].Value.ToLower() == tcClave)
                    {
                        lcRetval = liEtiqueta.InnerText;
                        // An empty new value means read-only mode, so nothing is written back.
                        if (string.IsNullOrWhiteSpace(tcNewValue))
                        {
                            break;
                        }
                        liEtiqueta.ChildNodes[0].InnerText = tcNewValue;
                        lTienenewValue = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                NotificarError("Se ha producido error al leer/guardar el fichero " + tcRutaXml + "(" + ex.Message + ").");
            }

            // The save happens outside the try, so a write failure here is not caught by this
            // method.
            if (lTienenewValue)
            {
                lobXml.Save(tcRutaXml);
            }

            return lcRetval;
        }
        #endregion

        #region "Obtener entidad"
        /// <summary>
        /// Funcion para cargar los datos de la entidad en caso de existir
        /// </summary>
        private bool ExisteEntidad()
        {
            //Buscar en el sistema si existe ya la entidad
            //Obtener la ruta del dipositivo del terminal.xml
            _RutaTerminalXml = ObtenerRutaTerminal();
            // Without a terminal path from TERMINAL.XML the helper cannot be queried, so no entity
            // is created.
            if (string.IsNullOrWhiteSpace(_RutaTerminalXml))
            {
                return false; //Parar instalador, no se ha encontrado nada
            }

            //Llamar al helper y buscamos
            if (!LoadEntidadExe())
            {
                //Ruta no existe, hay que crear por primera vez
                return true;
            }
            return false;
        }

        /// <summary>
        /// Funcion para cargar los datos del exe
        /// </summary>
        private bool LoadEntidadExe()
        {
            string lcInfoEntity = ObtenerInfo(_RutaTerminalXml);
            if (string.IsNullOrWhiteSpace(lcInfoEntity))
            {
                return false;
            }

            _oEntidad = new LiveUpdateEntidad();
            _oEntidad._ProductId = ObtenerEtiqueta(lcInfoEntity, "ProductId");
            _oEntidad._Version = ObtenerEtiqueta(lcInfoEntity, "versionInstalled");
            _oEntidad._FriendlyName = ObtenerEtiqueta(lcInfoEntity, "FriendlyName");
            _oEntidad._Culture = ObtenerEtiqueta(lcInfoEntity, "Culture");
            _oEntidad._SerialNumber = ObtenerEtiqueta(lcInfoEntity, "SerialNumber");
            _oEntidad._KeyFile = ObtenerEtiqueta(lcInfoEntity, "KeyFile");
            _oEntidad._ModeCheck = ObtenerEtiqueta(lcInfoEntity, "UpdateModeForCheckUpdates");
            _oEntidad._ModeDownload = ObtenerEtiqueta(lcInfoEntity, "UpdateModeForDownloadUpdates");
            _oEntidad._ModeInstall = ObtenerEtiqueta(lcInfoEntity, "UpdateModeForInstallUpdates");
            _oEntidad._TimeCheck = ObtenerHoraInfo(ObtenerEtiqueta(lcInfoEntity, "AtTimeOfDayForCheckUpdates"));
            _oEntidad._TimeDownload = ObtenerHoraInfo(ObtenerEtiqueta(lcInfoEntity, "AtTimeOfDayForDownloadUpdates"));
            _oEntidad._TimeInstall = ObtenerHoraInfo(ObtenerEtiqueta(lcInfoEntity, "AtTimeOfDayForInstallUpdates"));
            return true;
        }

        /// <summary>
        /// Funcion para comprobar si se ha actualizado el fichero msi del live update, por lo que habria que realizar varias cosas
        /// </summary>
        private bool ActualizadoMsi()
        {
            string tcClaveSearch = "CallaBex.AutoUpdateClient.Installer.msi".ToLower().Trim();
            string lcValor = "Servicio";
            // Only the presence of the key matters. The key is lower-cased, so the dictionary keys
            // must be stored in lower case for the lookup to succeed.
            if (Params._ListFilesInstal.TryGetValue(tcClaveSearch, out lcValor))
            {
                return true;
            }
            return false;
        }

        private string ObtenerRutaTerminal()
        {
            //La ruta del terminal esta en el fichero Terminal.xml en la maquina del servidor
            DataTable ldtTerminal = new DataTable();
            string lcRuta = string.Empty;
            string tcServidor = Params._Rutaservidor.Trim();
            string lcRutaXml = Path.Combine(tcServidor, "TERMINAL.XML");
            if (File.Exists(lcRutaXml))
            {
                Functions._Xml2Datatable(lcRutaXml, ref ldtTerminal);
            }
            if (ldtTerminal != null && ldtTerminal.Rows.Count > 0)
            {
                // Only the first row's "ruta" column is used when TERMINAL.XML has several rows.
                lcRuta = Convert.ToString(ldtTerminal.Rows[0]["ruta"]);
            }
            Functions._DisposeDatatable(ldtTerminal);
            return lcRuta;
        }

        private string ObtenerInfo(string tcRutaTerm)
        {
            /*
            Palabras claves a buscar:
            ProductId: CallaBex.PD.Sage50
            FriendlyName: Sage 50
            Culture: es-ES
            KeyFile: C:\Cliente\callevan\sage50.exe
            SerialNumber:
            Version: 50.0.7600.0
            UpdateModeForCheckUpdates: Automatic
            UpdateModeForDownloadUpdates: Automatic
            UpdateModeForInstallUpdates: Automatic
            AtTimeOfDayForCheckUpdates: 03:00
            AtTimeOfDayForDownloadUpdates: 03:00
            AtTimeOfDayForInstallUpdates: 03:00
            ParentProductId:
             */

            string lcInfo = string.Empty;
            string lcInfoError = string.Empty;
            //Obetenr la ruta de los ficheros liveupdate del servidor
            string lcRutaWork = Path.Combine(Params._Rutaservidor.Trim(), @"Escritorio\Liveupdate\");
            string lcRutaHelper = Path.Combine(Params._Rutaservidor.Trim(), @"Escritorio\Liveupdate\CallaBex.LiveUpdate.Helper.exe");
            string lcComilla = "\"";
            string lcParams = " -INFO_ENTITY";
            lcParams += " -PRODUCTID=CallaBex.PD.Sage50";
            lcParams += " -KEYFILE=" + lcComilla + tcRutaTerm + lcComilla;
            Process lo_Executing = new Process();
            lo_Executing.StartInfo.UseShellExecute = false;
            lo_Executing.StartInfo.RedirectStandardOutput = true;
            lo_Executing.StartInfo.RedirectStandardError = true;
            lo_Executing.StartInfo.FileName = lcRutaHelper;
            lo_Executing.StartInfo.WorkingDirectory = lcRutaWork;
            lo_Executing.StartInfo.Arguments = lcParams;

            try
            {
                // Event handlers are attached after Start, but reading only begins with
                // BeginOutputReadLine below, so no output is lost.
                lo_Executing.Start();
                lo_Executing.ErrorDataReceived += (sender, errorLine) => { if (errorLine.Data != null) { lcInfoError += errorLine.Data; } };
                lo_Executing.OutputDataReceived += (sender, outputLine) => { if (outputLine.Data != null) { lcInfo += outputLine.Data + System.Environment.NewLine; } };
                lo_Executing.BeginErrorReadLine();
                lo_Executing.BeginOutputReadLine();
                // WaitForExit is also WaitForExit(Int32.MaxValue);
                // Instead we use 10 seconds, we check if the process has really exited, and call Kill if necessary
                if (lo_Executing.WaitForExit(10000))
                {
                    lo_Executing.WaitForExit();
                }
                if (!lo_Executing.HasExited)
                {
                    // process hasn't exited, so now close it
                    DB.Registrar_Error(new Exception("La consulta de las entidades del Live Update no funciona correctamente, ruta terminal: " + tcRutaTerm + "."));
                    // A responding process is only asked to close its main window; one that is not
                    // responding is killed.
                    if (lo_Executing.Responding)
                        lo_Executing.CloseMainWindow();
                    else
                        lo_Executing.Kill();
                }
            }
            catch (Exception ex)
            {
                string merr = ex.Message;
            }
            return lcInfo;
        }

        private string ObtenerEtiqueta(string tcInfo, string tcEtiqueta)
        {
            // Lines are separated by "\n" alone; any "\r" they still carry is stripped from the
            // matched value below.
            List<string> lstLines = tcInfo.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            string lcValor = string.Empty;
            List<string> ListInfo;

            foreach (string lcLine in lstLines)
            {
                // Splitting on ": " means a line qualifies only when it has exactly one such
                // separator. A value that itself contains ": " gives three parts and is skipped,
                // and an empty value such as "SerialNumber:" never matches, so the result stays
                // empty.
                ListInfo = lcLine.Split(new[] { ": " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (ListInfo.Count == 2 && ListInfo[0].ToUpper().Trim() == tcEtiqueta.ToUpper().Trim())
                {
                    // The output is joined with Environment.NewLine and split on "\n" only, so the
                    // "\r" left at the end of the value is removed here.
                    lcValor = ListInfo[1].Trim().Replace("\r", "");
                    break;
                }
            }
            return lcValor;
        }
        private string ObtenerHoraInfo(string tcHora)
        {
            // This keeps characters 3 and 4 of the helper's value and appends ":00". The input
            // must be at least five characters long; shorter input yields an empty string. Example:
            // "xx:03:00"-style text yields "03:00"; a plain "03:00" yields "00:00".
            if (string.IsNullOrEmpty(tcHora) || tcHora.Length < 5)
            {
                return string.Empty;
            }
            return tcHora.Substring(3, 2) + ":00"; //Solo necesitamos las horas
        }
        #endregion

        /// <summary>
        /// Funcion para ejecutar el helper con los parametros indicados
        /// </summary>
        private bool ExecuteHelper(string tcParams)
        {
            string lcRutaEntity = Path.Combine(Params._Rutaservidor, "escritorio\\liveupdate");
            string lcRutaHelper = Path.Combine(lcRutaEntity, "callabex.liveupdate.helper.exe");

            if (!File.Exists(lcRutaHelper))
            {
                NotificarError("No se encuentra el fichero " + lcRutaHelper + " para configurar servicio de Live Update");
                return false;
            }
            int liTimeOut = 10000;
            Functions._Execute(lcRutaEntity, lcRutaHelper, tcParams, liTimeOut);
            // After the 10-second run, any helper instance still alive gets 5 more seconds and is
            // then killed, including instances that this call did not start.
            RevisarHelper();
            return true;
        }

        /// <summary>
        /// Revisar si esta activo el helper, en caso de estar revisar que no se ha bloqueado, matar el proceso
        /// </summary>
        private bool RevisarHelper()
        {
            Process[] buscarproceso;
            string lcExeParterminal = "CallaBex.LiveUpdate.Helper";
            buscarproceso = Process.GetProcessesByName(lcExeParterminal);
            if (buscarproceso.Length > 0)//Proceso esta en ejecucion, esperar 5 segundos
            {
                Thread.Sleep(5000);
            }
            buscarproceso = Process.GetProcessesByName(lcExeParterminal);
            if (buscarproceso.Length == 0)//Proceso ya no esta en ejecucion
            {
                return true;
            }
            //Matar procesos
            foreach (Process sageproceso in buscarproceso)
            {
                try
                {
                    sageproceso.Kill();
                }
                catch
                {
                }
            }
            return true;
        }

        /// <summary>
        /// Funcion para convertir la version de string a int y poder comparar
        /// </summary>
        /// <param name="tcVersion">444.313.111.555</param>
        /// <returns></returns>
        private int ConvertVersion(string tcVersion)
        {
            //En caso de que falle la conversion,, retornar 0
            try
            {
                tcVersion = tcVersion.Replace(".", "");
                return Convert.ToInt32(tcVersion);
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Funcion para instalar el servicio 
        /// </summary>
        private bool InstalarService()
        {
            if (CheckService())
            {
                return true;
            }

            string tcParms = " /qb /norestart /qn";
            // The MSI is run silently without a restart, and success is judged only by whether the
            // service appears afterwards.
            Functions._Execute(_RutaFichero, _Fichero, tcParms, 0);
            //Comprobar que se ha instalado
            if (CheckService())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Comprobar si existe el servicio
        /// </summary>
        private bool CheckService()
        {
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController service in services)
            {
                // The display name is upper-cased and then compared ordinally with an upper-case
                // constant, so the match ignores case.
                if (string.Compare(service.DisplayName.ToUpper(), _ServiceName) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Funcion para estudir la hora para en caso de que lleguen valores diferentes se le quite el ceros: 00 por ejemplo, daria fallo al ser una opcion no correcta al parametro
        /// </summary>
        /// <param name="tcHora"></param>
        private string ConvertirHora(string tcHora)
        {
            // Only the first two characters are kept, so "03:00" becomes "03". An empty value
            // defaults to "01", and a value shorter than two characters throws here.
            tcHora = string.IsNullOrWhiteSpace(tcHora) ? "01" : tcHora.Substring(0, 2);
            // The trailing comma in the whitelist and the appended "," make this an exact
            // two-digit hour match, so "3:" or "24" fall back to "01" instead of matching a
            // substring. Example: "07:30" gives "07" and then "At_07_Oclock".
            tcHora = "00,01,02,03,04,05,06,07,08,09,10,11,12,13,14,15,16,17,18,19,20,21,22,23,".Contains(tcHora + ",") ? tcHora : "01";
            return "At_" + tcHora + "_Oclock";
        }

        /// <summary>
        /// Funcion para comprobar que nombre de mnaquina es correcto, en caso de tener caracteres especiales notificar, puede dar fallo de arranque el servicio.
        /// </summary>
        private bool CheckNombre()
        {
            string lcNameMachine = Functions._GetNameMachine();

            if (string.IsNullOrWhiteSpace(lcNameMachine))
            {
                NotificarProgreso("(AVISO) No se ha podido obtener el nombre del ordenador.");
                return false;
            }

            bool lOk = true;
            for (int i = 0; i < lcNameMachine.Length; i++)
            {
                if (!char.IsLetter(lcNameMachine, i) && !char.IsNumber(lcNameMachine, i) && lcNameMachine.Substring(i, 1) != "-")
                {
                    lOk = false;
                    break;
                }
            }
            if (!lOk)
            {
                NotificarProgreso("(AVISO) Se han detectado caracteres especiales en el nombre del ordenador (" + lcNameMachine + ") y puede afectar al funcionamiento del servicio de Live Update.");
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Clase para guardar variables de la entidad
    /// </summary>
    public class LiveUpdateEntidad
    {
        private string _cProductId = "CallaBex.PD.Sage50";
        private string _cVersion = "50.0.7600.0";
        private string _cFriendlyName = "Sage 50";
        private string _cCulture = "es-ES";
        private string _cSerialNumber = "";
        private string _cKeyFile = "";
        private string _cModeCheck = "Automatic";
        private string _cModeDownload = "Automatic";
        private string _cModeInstall = "Automatic";
        /// <summary>
        /// These defaults apply only to fields the helper output does not overwrite. LoadEntidadExe
        /// sets all of them, with empty strings when a label is missing.
        /// </summary>
        private string _cTimeCheck = "01:00";
        private string _cTimeDownload = "02:00";
        private string _cTimeInstall = "03:00";

        public string _ProductId { get { return _cProductId; } set { _cProductId = value; } }
        public string _Version { get { return _cVersion; } set { _cVersion = value; } }
        public string _FriendlyName { get { return _cFriendlyName; } set { _cFriendlyName = value; } }
        public string _Culture { get { return _cCulture; } set { _cCulture = value; } }
        public string _SerialNumber { get { return _cSerialNumber; } set { _cSerialNumber = value; } }
        public string _KeyFile { get { return _cKeyFile; } set { _cKeyFile = value; } }
        public string _ModeCheck { get { return _cModeCheck; } set { _cModeCheck = value; } }
        public string _ModeDownload { get { return _cModeDownload; } set { _cModeDownload = value; } }
        public string _ModeInstall { get { return _cModeInstall; } set { _cModeInstall = value; } }
        public string _TimeCheck { get { return _cTimeCheck; } set { _cTimeCheck = value; } }
        public string _TimeDownload { get { return _cTimeDownload; } set { _cTimeDownload = value; } }
        public string _TimeInstall { get { return _cTimeInstall; } set { _cTimeInstall = value; } }
    }

    /// <summary>
    /// Clase para guardar los datos de los plugins
    /// </summary>
    public class Plugin
    {
        public string _type = string.Empty;
        public string _assemblyname = string.Empty;
        public string _namespace = string.Empty;
        public string _classname = string.Empty;
        public string _file = string.Empty;
        public string _filexml = string.Empty;

        public Plugin(string tcTipo, string tcAssembly, string tcNameSpace, string tcClassName, string tcFileXml)
        {
            _type = tcTipo;
            _assemblyname = tcAssembly;
            _namespace = tcNameSpace;
            _classname = tcClassName;
            // The DLL name is derived from the assembly name. Example:
            // "CallaBex.LiveUpdate.PluginS50.Installation" becomes
            // "CallaBex.LiveUpdate.PluginS50.Installation.dll".
            _file = tcAssembly + ".dll";
            _filexml = tcFileXml;
        }
    }
}
