/*
 * Reads and writes the automatic-update settings of this program's installation and lets a form
 * edit them. _LoadEntidad builds a LiveUpdateEntidad with defaults and finds the terminal path in
 * TERMINAL.XML. It then fills the entity from the text printed by an external helper executable,
 * falling back to entity XML files on disk. _Show opens the edit form when loading succeeds and
 * otherwise starts an external configuration launcher. _GuardarEntidad sends the entity back to
 * the same helper as command-line switches, so _LoadEntidad must have run first to create
 * _oEntidad. Hours are HH:00 keys of _dicHoras inside the class and At_HH_Oclock values outside
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.ewbase
{
    public class LiveUpdate
    {
        #region ---------------------------propiedades------------------------------
        #region ------------(propiedades)--------------
        /// <summary>
        /// Each _LoadEntidad call replaces this with a fresh, default-filled instance, so edits not
        /// sent through _GuardarEntidad are lost on reload.
        /// </summary>
        public LiveUpdateEntidad _oEntidad;

        /// <summary>
        /// Keys are zero-padded HH:00 strings, so the sorted string order of the dictionary equals
        /// clock order; _ObtenerSiguienteHora depends on that.
        /// </summary>
        public SortedDictionary<string, string> _dicHoras = new SortedDictionary<string, string>();
        /// <summary>
        /// Maps each update mode value stored in the entity (Automatic or Manual) to its display
        /// text.
        /// </summary>
        public SortedDictionary<string, string> _dicTipo = new SortedDictionary<string, string>();

        private string _RutaCarpetas = @"C:\ProgramData\Sage\Central\AutoUpdates\";
        private string _RutaEntidades = @"C:\ProgramData\Sage\Central\AutoUpdateManager\Entities\";
        /// <summary>
        /// Holds the value returned by ObtenerRutaTerminal; both loaders use it as the key file
        /// that identifies this installation's entity.
        /// </summary>
        private string _RutaTerminalXml = "";

        #endregion
        #endregion
        #region ---------------------------constructores------------------------------
        public LiveUpdate()
        {
            _CargarDiccionarios();
        }

        public LiveUpdate(bool tlExecForm)
        {
            _CargarDiccionarios();
        }
        #endregion

        #region ---------------------------metodos------------------------------
        #region ------------(metodos publicos)--------------

        #region ------------(metodos publicos)(apertura de formularios)--------------
        /// <summary>
        /// The result of loading decides the branch: with a loaded entity the form is opened, and
        /// when neither loader succeeds the external configuration launcher runs instead.
        /// </summary>
        public void _Show()
        {
            if (_LoadEntidad())
                AbrirFormulario();
            else
                _EjecutarConfiguracion();
        }
        #endregion

        #region ------------(metodos publicos)(validacion de datos)--------------
        /// <summary>
        /// Walks the sorted hours and remembers each key. Once the requested key is seen, the next
        /// iteration stores the following key and stops. For "05:00" the flag is set at "05:00",
        /// then "06:00" is stored and the loop breaks. "23:00" is the last key, so the loop ends
        /// still holding "23:00", and the check below wraps it to "00:00".
        /// </summary>
        public string _ObtenerSiguienteHora(string tcHora)
        {
            // A key that is not in the dictionary gives "" rather than a next hour.
            if (!_dicHoras.ContainsKey(tcHora))
                return "";

            string lcHora = "";
            bool llEncontrado = false;
            foreach (KeyValuePair<string, string> key in _dicHoras)
            {
                lcHora = key.Key;

                if (llEncontrado)
                    break;

                if (key.Key == tcHora)
                    llEncontrado = true;
            }

            if (tcHora == "23:00" & llEncontrado)
                lcHora = "00:00";

            return lcHora;
        }
        #endregion

        #region ------------(metodos publicos)(configuracion)--------------
        public void _EjecutarConfiguracion()
        {
            // The launcher is found under the server install folder taken from the global
            // variables.
            string lcRutaLiveUpdate = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), @"escritorio\Liveupdate\CallaBex.AutoUpdateClient.Launcher.exe");

            string lcParametros = "-CONFIG";

            FUNCTIONS._Ejecutar_Aplicacion(lcRutaLiveUpdate, lcParametros);
        }
        #endregion

        #region ------------(metodos publicos)(carga de datos)--------------
        public bool _LoadEntidad()
        {
            // The new instance starts from the defaults in LiveUpdateEntidad, and those defaults
            // remain if both loaders return false.
            _oEntidad = new LiveUpdateEntidad();

            _RutaTerminalXml = ObtenerRutaTerminal();
            // Without a terminal path there is nothing to match an entity against, so neither
            // loader runs.
            if (string.IsNullOrWhiteSpace(_RutaTerminalXml))
                return false;


            // Carga a modo Exe es la que se ha implementado
            if (LoadEntidadExe())
                return true;

            // Reached only when the helper printed nothing; the XML files are then searched for an
            // entity whose KeyFile equals the terminal path.
            if (LoadEntidadXML())
                return true;

            return false;
        }
        #endregion

        #region ------------(metodos publicos)(guardar datos)--------------
        public void _GuardarEntidad()
        {
            // Quotes wrap the key file and the friendly name so that values containing spaces
            // reach the helper as single arguments.
            string lcComilla = "\"";

            string lcRutaHelper = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim(), @"Escritorio\Liveupdate\");
            string lcRutaLiveUpdate = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim(), @"Escritorio\Liveupdate\CallaBex.LiveUpdate.Helper.exe");

            // The string starts with a space, and each switch adds its own leading space; mode
            // values are sent exactly as stored, for example Automatic.
            string lcParametros = " -CREATE_ENTITY";
            lcParametros = lcParametros + " -PRODUCTID=" + _oEntidad._ProductId;
            lcParametros = lcParametros + " -KEYFILE=" + lcComilla + _oEntidad._KeyFile + lcComilla;
            lcParametros = lcParametros + " -VERSION=" + _oEntidad._Version;
            lcParametros = lcParametros + " -FRIENDLYNAME=" + lcComilla + _oEntidad._FriendlyName + lcComilla;
            lcParametros = lcParametros + " -UPDATEMODECHECK=" + _oEntidad._ModeCheck;
            lcParametros = lcParametros + " -UPDATEMODEDOWNLOAD=" + _oEntidad._ModeDownload;
            lcParametros = lcParametros + " -UPDATEMODEINSTALL=" + _oEntidad._ModeInstall;
            // Each HH:00 time is turned back into the At_HH_Oclock form that the helper prints, so
            // 01:00 is sent as At_01_Oclock.
            lcParametros = lcParametros + " -CHECKTIME=" + AdaptarHora(_oEntidad._TimeCheck);
            lcParametros = lcParametros + " -DOWNLOADTIME=" + AdaptarHora(_oEntidad._TimeDownload);
            lcParametros = lcParametros + " -INSTALLTIME=" + AdaptarHora(_oEntidad._TimeInstall);

            // The helper runs with its own folder as the working directory; this method does not
            // check whether the entity was created.
            FUNCTIONS._Ejecutar_Aplicacion(lcRutaLiveUpdate, lcParametros, lcRutaHelper);
        }
        #endregion

        #region ------------(metodos publicos)(eliminar datos)--------------
        /// <summary>
        /// Clears the stored application data of this program's update entity. The entity is found
        /// by matching its KeyFile against the running executable's path. Its data file lives in a
        /// folder under the updates directory named after the entity file without its extension, so
        /// an entity file E.xml maps to the folder E.
        /// </summary>
        public void _RevisarLiveUpdate()
        {
            // No existe la ruta del Live Update
            if (!Directory.Exists(_RutaCarpetas))
                return;

            // Builds this program's executable path the same way as the default KeyFile in
            // LiveUpdateEntidad, so both identify the same entity.
            string lcPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio").ToString().Trim()), Convert.ToString(EW_GLOBAL._GetVariable("wc_ficheroexe")));

            XmlDocument loXml = new XmlDocument();
            string lcRutaEntity = GetLiveUpdateEntity(lcPath, ref loXml);
 
            // No existe la entidad de Live Update
            if (string.IsNullOrWhiteSpace(lcRutaEntity))
                return;

            // Obtenemos la ruta del fichero a borrar
            string lcPathDelete = Path.Combine(Path.Combine(_RutaCarpetas, Path.GetFileNameWithoutExtension(lcRutaEntity)), "ApplicationData.dat");
            // A failure to delete, such as a locked file, is ignored, and the method returns
            // normally either way.
            try
            {
                if (File.Exists(lcPathDelete))
                    File.Delete(lcPathDelete);
            }
            catch { }
        }
        #endregion
        #endregion

        #region ------------(metodos privados)--------------
        private void AbrirFormulario()
        {
            // Hands this instance, with its loaded _oEntidad, to the form.
            ewbase.Forms.frmLiveUpdate loForm = new ewbase.Forms.frmLiveUpdate(this);
            loForm._Show();
        }

        #region ------------(metodos privados)(diccionarios)--------------
        private void _CargarDiccionarios()
        {
            // The dictionary has 24 entries, one per whole hour with minutes always 00, which
            // matches what ObtenerHora and ObtenerHoraInfo produce.
            _dicHoras = new SortedDictionary<string, string>
               {
                    { "00:00", "A las 0:00 horas" },
                    { "01:00", "A las 1:00 horas" },
                    { "02:00", "A las 2:00 horas" },
                    { "03:00", "A las 3:00 horas" },
                    { "04:00", "A las 4:00 horas" },
                    { "05:00", "A las 5:00 horas" },
                    { "06:00", "A las 6:00 horas" },
                    { "07:00", "A las 7:00 horas" },
                    { "08:00", "A las 8:00 horas" },
                    { "09:00", "A las 9:00 horas" },
                    { "10:00", "A las 10:00 horas" },
                    { "11:00", "A las 11:00 horas" },
                    { "12:00", "A las 12:00 horas" },
                    { "13:00", "A las 13:00 horas" },
                    { "14:00", "A las 14:00 horas" },
                    { "15:00", "A las 15:00 horas" },
                    { "16:00", "A las 16:00 horas" },
                    { "17:00", "A las 17:00 horas" },
                    { "18:00", "A las 18:00 horas" },
                    { "19:00", "A las 19:00 horas" },
                    { "20:00", "A las 20:00 horas" },
                    { "21:00", "A las 21:00 horas" },
                    { "22:00", "A las 22:00 horas" },
                    { "23:00", "A las 23:00 horas" }
               };

            _dicTipo = new SortedDictionary<string, string>();
            _dicTipo.Add("Automatic", "Automático");
            _dicTipo.Add("Manual", "Manual");
        }
        #endregion

        #region ------------(metodos privados)(carga)--------------
        /// <summary>
        /// Fills the entity from the first XML entity file whose KeyFile matches the terminal path.
        /// Fields are read from the children of the Entity element; a missing child gives "", and
        /// time values keep only the hour.
        /// </summary>
        private bool LoadEntidadXML()
        {
            // The updates folder must exist as well, even though the entity files themselves are
            // read from the entities folder.
            if (!Directory.Exists(_RutaCarpetas))
                return false;


            XmlDocument loXml = new XmlDocument();
            string lcRutaXml = GetLiveUpdateEntity(_RutaTerminalXml, ref loXml);
            if (string.IsNullOrWhiteSpace(lcRutaXml))
                return false;

            _oEntidad._ProductId = ObtenerNodoXml(loXml, "ProductId");
            _oEntidad._Version = ObtenerNodoXml(loXml, "Version");
            _oEntidad._FriendlyName = ObtenerNodoXml(loXml, "FriendlyName");
            _oEntidad._Culture = ObtenerNodoXml(loXml, "Culture");
            _oEntidad._SerialNumber = ObtenerNodoXml(loXml, "SerialNumber");
            _oEntidad._KeyFile = ObtenerNodoXml(loXml, "KeyFile");
            _oEntidad._ModeCheck = ObtenerNodoXml(loXml, "UpdateModeForCheckUpdates");
            _oEntidad._ModeDownload = ObtenerNodoXml(loXml, "UpdateModeForDownloadUpdates");
            _oEntidad._ModeInstall = ObtenerNodoXml(loXml, "UpdateModeForInstallUpdates");
            _oEntidad._TimeCheck = ObtenerHora(ObtenerNodoXml(loXml, "AtTimeOfDayForCheckUpdates"));
            _oEntidad._TimeDownload = ObtenerHora(ObtenerNodoXml(loXml, "AtTimeOfDayForDownloadUpdates"));
            _oEntidad._TimeInstall = ObtenerHora(ObtenerNodoXml(loXml, "AtTimeOfDayForInstallUpdates"));

            return true;
        }

        /// <summary>
        /// Parses the helper's "Label: value" lines into the entity. Any non-blank output counts as
        /// success even if some labels are absent, and an absent label sets its field to "" instead
        /// of keeping the default.
        /// </summary>
        private bool LoadEntidadExe()
        {
            string lcInfo = ObtenerInfo(_RutaTerminalXml);
            if (string.IsNullOrWhiteSpace(lcInfo))
                return false;

            _oEntidad._ProductId = ObtenerEtiqueta(lcInfo, "ProductId");
            // The helper reports the version under the label versionInstalled.
            _oEntidad._Version = ObtenerEtiqueta(lcInfo, "versionInstalled");
            _oEntidad._FriendlyName = ObtenerEtiqueta(lcInfo, "FriendlyName");
            _oEntidad._Culture = ObtenerEtiqueta(lcInfo, "Culture");
            _oEntidad._SerialNumber = ObtenerEtiqueta(lcInfo, "SerialNumber");
            _oEntidad._KeyFile = ObtenerEtiqueta(lcInfo, "KeyFile");
            _oEntidad._ModeCheck = ObtenerEtiqueta(lcInfo, "UpdateModeForCheckUpdates");
            _oEntidad._ModeDownload = ObtenerEtiqueta(lcInfo, "UpdateModeForDownloadUpdates");
            _oEntidad._ModeInstall = ObtenerEtiqueta(lcInfo, "UpdateModeForInstallUpdates");
            // Assumes values like "At_01_Oclock": the hour is taken from characters 3 and 4. A
            // value shorter than five characters, including an absent tag, gives "".
            _oEntidad._TimeCheck = ObtenerHoraInfo(ObtenerEtiqueta(lcInfo, "AtTimeOfDayForCheckUpdates"));
            _oEntidad._TimeDownload = ObtenerHoraInfo(ObtenerEtiqueta(lcInfo, "AtTimeOfDayForDownloadUpdates"));
            _oEntidad._TimeInstall = ObtenerHoraInfo(ObtenerEtiqueta(lcInfo, "AtTimeOfDayForInstallUpdates"));

            return true;
        }

        /// <summary>
        /// Loads each matching entity file in turn and returns the path of the first one whose root
        /// KeyFile child equals tcRutaExe, ignoring case and surrounding spaces; that document is
        /// handed back through tcXml. If the folder is missing or nothing matches, the result is
        /// "". If a file fails to load or lacks KeyFile, the scan stops and returns "". In every
        /// case without a match, tcXml is left as it was passed in.
        /// </summary>
        private string GetLiveUpdateEntity(string tcRutaExe, ref XmlDocument tcXml)
        {
            string lcKeyFile = string.Empty;
            if (!Directory.Exists(_RutaEntidades))
                return "";

            try
            {
                // Todos los ficheros callabex.pd.sage50.xx.aa.ee.xml
                var exeEntity = Directory.GetFiles(_RutaEntidades, "callabex.pd.sage50*.xml");
                foreach (string fileEntity in exeEntity)
                {
                    XmlDocument loXml = new XmlDocument();
                    loXml.Load(fileEntity);

                    lcKeyFile = loXml.DocumentElement.SelectSingleNode("KeyFile").InnerText;
                    if (!string.IsNullOrWhiteSpace(lcKeyFile) && lcKeyFile.ToLower().Trim() == tcRutaExe.ToLower().Trim())
                    {
                        tcXml = loXml;
                        return fileEntity;
                    }
                }
            }
            catch
            { }

            return "";
        }

        /// <summary>
        /// Looks only at the direct children of the first Entity element anywhere in the document
        /// and compares names without regard to case. With no Entity element the indexer yields
        /// null and "" is returned.
        /// </summary>
        private string ObtenerNodoXml(XmlDocument tcXml, string tcTag)
        {
            XmlNode loNodo = tcXml.GetElementsByTagName("Entity")[0];
            if (loNodo is null)
                return "";

            foreach (XmlNode item in loNodo)
            {
                if (item.Name.ToUpper().Trim() == tcTag.ToUpper().Trim())
                    return item.InnerText;
            }

            return "";
        }

        /// <summary>
        /// Takes the two characters after the first T found past position 0 as the hour, so
        /// "xT02:30" becomes "02:00" and the minutes are dropped. An empty value, or one without
        /// such a T, gives "".
        /// </summary>
        private string ObtenerHora(string tcHora)
        {
            string lcHora = "";

            int lnpos = tcHora.IndexOf("T");
            if (lnpos > 0)
                lcHora = tcHora.Substring(lnpos + 1, 2) + ":00";

            return lcHora;
        }

        /// <summary>
        /// Reverses AdaptarHora, so a time saved from "02:00" reads back as "02:00".
        /// </summary>
        private string ObtenerHoraInfo(string tcHora)
        {
            if (tcHora.Length < 5)
                return "";

            return (tcHora.Substring(3, 2) + ":00");
        }

        /// <summary>
        /// Uses the first two characters of an HH:00 key, so "03:00" becomes "At_03_Oclock"; the
        /// input needs at least two characters, as every _dicHoras key has.
        /// </summary>
        private string AdaptarHora(string tcHora)
        {
            tcHora = "At_" + tcHora.Substring(0, 2) + "_Oclock";

            return tcHora;
        }

        /// <summary>
        /// Reads TERMINAL.XML from the server folder into a table and returns the ruta column of
        /// its first row. A missing file or an empty table gives "", which makes _LoadEntidad
        /// return false.
        /// </summary>
        private string ObtenerRutaTerminal()
        {
            DataTable ldt = new DataTable();

            string lcRutaTerm = string.Empty;

            //Recupero TERMINAL.XML y lo importo para ver la ruta del terminal
            string lcPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "TERMINAL.XML");
            if (File.Exists(lcPath))
                FUNCTIONS._Xml2Datatable(lcPath, ref ldt);

            if (ldt != null && ldt.Rows.Count > 0)
                lcRutaTerm = Convert.ToString(ldt.Rows[0]["ruta"]);


            return lcRutaTerm;
        }

        /// <summary>
        /// Asks the helper to print the entity whose key file is tcRutaTerm and returns its
        /// standard output, with a newline appended after each line. Quotes inside tcRutaTerm are
        /// removed so that they cannot break the quoted argument.
        /// </summary>
        private string ObtenerInfo(string tcRutaTerm)
        {
            string lcInfo = string.Empty;
            string lcInfoError = string.Empty;
            string lcComilla = "\"";

            // La ruta del programa
            string lcRutaHelper = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim(), @"Escritorio\Liveupdate\");

            // Establecemos la ruta del exe
            string lcRuta = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim(), @"Escritorio\Liveupdate\CallaBex.LiveUpdate.Helper.exe");

            // Pasamos los parametros
            string lcParametro = " -INFO_ENTITY";
            lcParametro += " -PRODUCTID=CallaBex.PD.Sage50";
            lcParametro = lcParametro + " -KEYFILE=" + lcComilla + tcRutaTerm.Replace(lcComilla, "") + lcComilla;

            Process process = new Process();
            // Shell execution must be off before standard output and standard error can be
            // redirected.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.FileName = lcRuta;

            process.StartInfo.WorkingDirectory = lcRutaHelper;
            process.StartInfo.Arguments = lcParametro;

            try
            {
                process.Start();
                // The handlers run on other threads as lines arrive. They are attached before
                // reading begins, and unread output waits in the pipe, so no line is lost even
                // though the process is already running.
                process.ErrorDataReceived += (sender, errorLine) => { if (errorLine.Data != null) { lcInfoError += errorLine.Data; } };
                process.OutputDataReceived += (sender, outputLine) => { if (outputLine.Data != null) { lcInfo = lcInfo + outputLine.Data + Environment.NewLine; } };
                process.BeginErrorReadLine();
                process.BeginOutputReadLine();

                // After the 10-second wait succeeds, the parameterless WaitForExit also waits for
                // the asynchronous handlers to finish, so lcInfo holds every line before it is
                // returned.
                if (process.WaitForExit(10000)) // milisegundos
                    process.WaitForExit();
                // A helper still running after the timeout is logged and then closed or killed;
                // any output received so far is still returned.
                if (!process.HasExited)
                {
                    db.DB.Registrar_Error(new Exception("La consulta de las entidades del Live Update no funciona correctamente, ruta terminal: " + tcRutaTerm +"."));

                    if (process.Responding)
                        process.CloseMainWindow();
                    else
                        process.Kill();
                }
            }
            catch (Exception ex)
            {
                // Any failure to start or wait is swallowed, so the caller only sees the output
                // gathered so far, which may be empty and then leads _LoadEntidad to the XML
                // files.
                string lcExMessage = ex.Message;
            }

            return lcInfo;
        }

        /// <summary>
        /// Splits the output into lines, then splits each line at ": ". Only lines with exactly two
        /// parts whose label matches tcEtiqueta, ignoring case, are accepted. "ProductId: ABC"
        /// yields "ABC". A line whose value itself contains ": " splits into three parts and is
        /// skipped, and no match gives "".
        /// </summary>
        private string ObtenerEtiqueta(string tcInfo, string tcEtiqueta)
        {
            var loTokens = tcInfo.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            string lcValue = string.Empty;

            foreach (string line in loTokens)
            {
                var loTokensLines = line.Split(new string[] { ": " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (loTokensLines.Count == 2 && loTokensLines[0].ToUpper().Trim() == tcEtiqueta.ToUpper().Trim())
                {
                    lcValue = loTokensLines[1].Trim().Replace("\r", "");
                    break;
                }
            }

            return lcValue;
        }
        #endregion
        #endregion
        #endregion

        #region ---------------------------clases------------------------------
        /// <summary>
        /// Holds one entity's settings as strings; every property is a plain wrapper over a private
        /// field whose initializer supplies the default.
        /// </summary>
        public class LiveUpdateEntidad
        {
            #region ------------(propiedades)(getter,setter)--------------

            public string _ProductId
            {
                get { return _cProductId; }
                set { _cProductId = value; }
            }

            public string _Version
            {
                get { return _cVersion; }
                set { _cVersion = value; }
            }
            public string _FriendlyName
            {
                get { return _cFriendlyName; }
                set { _cFriendlyName = value; }
            }
            public string _Culture
            {
                get { return _cCulture; }
                set { _cCulture = value; }
            }
            public string _SerialNumber
            {
                get { return _cSerialNumber; }
                set { _cSerialNumber = value; }
            }
            public string _KeyFile
            {
                get { return _cKeyFile; }
                set { _cKeyFile = value; }
            }
            public string _ModeCheck
            {
                get { return _cModeCheck; }
                set { _cModeCheck = value; }
            }
            public string _ModeDownload
            {
                get { return _cModeDownload; }
                set { _cModeDownload = value; }
            }
            public string _ModeInstall
            {
                get { return _cModeInstall; }
                set { _cModeInstall = value; }
            }
            public string _TimeCheck
            {
                get { return _cTimeCheck; }
                set { _cTimeCheck = value; }
            }
            public string _TimeDownload
            {
                get { return _cTimeDownload; }
                set { _cTimeDownload = value; }
            }
            public string _TimeInstall
            {
                get { return _cTimeInstall; }
                set { _cTimeInstall = value; }
            }
            #endregion

            #region ------------(propiedades)(final privado)--------------
            private string _cProductId = "CallaBex.PD.Sage50";
            private string _cVersion = "50.0.7600.0";
            private string _cFriendlyName = "Sage 50";
            private string _cCulture = "es-ES";
            private string _cSerialNumber = "";
            /// <summary>
            /// Computed from the global path variables each time an entity is created, so the
            /// default key file is this program's executable path, the same path that
            /// _RevisarLiveUpdate matches.
            /// </summary>
            private string _cKeyFile = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio").ToString().Trim()), Convert.ToString(EW_GLOBAL._GetVariable("wc_ficheroexe")));
            /// <summary>
            /// Mode defaults are keys of _dicTipo, and the default times below are keys of
            /// _dicHoras.
            /// </summary>
            private string _cModeCheck = "Automatic";
            private string _cModeDownload = "Automatic";
            private string _cModeInstall = "Automatic";
            private string _cTimeCheck = "01:00";
            private string _cTimeDownload = "02:00";
            private string _cTimeInstall = "03:00";
            #endregion
        }  
        #endregion
    }
}
