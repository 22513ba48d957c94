/*
 * Program entry startup. It first checks whether the process was started with the update control
 * argument. If not, and no debugger is attached, it relaunches the executable in the parent folder
 * with the same arguments and stops. Otherwise it parses the pipe-separated first argument into
 * static fields, works out the start folder and the versioned library folder, and shows or logs
 * any path errors. On success it initialises through the splash form or directly, runs the main
 * form and, once that closes, backs up the config file. The static fields set by ObtenerParametros
 * and Main are read later by MostrarSplashInfo and by main_s50.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.netvfp;
using CallaBex.S50.S50Update.Classes;
using sage._50.Forms;

namespace sage._50
{
    static class Program
    {
        /// <summary>
        /// Handle passed to NETVFP._CerrarHandle on both failure paths of Main.
        /// </summary>
        public static int _nHandleVfp = 0;
        /// <summary>
        /// Parent of the startup folder, set in Main. MostrarSplashInfo reads config keys from it,
        /// so it must be assigned before that call.
        /// </summary>
        public static string _cdirectoryPath = "";
        public static string _cLicenciaSage50 = "";
        /// <summary>
        /// Starts as the startup folder, because EntryControl needs its parent. Main later replaces
        /// it with the versioned subfolder chosen by VersionNumber.DirectoryFullNameVersion.
        /// </summary>
        private static string _cPathLibrerias = "";
        /// <summary>
        /// The four fields below are filled by ObtenerParametros only when the first argument has
        /// more than two pipe-separated parts.
        /// </summary>
        public static string _cUserZallavia = "";
        public static string _cPasswordZallavia = "";
        public static string _cFormZallavia = "";
        public static string _cParamsFormZallavia = "";
        /// <summary>
        /// Built from an 11-character "/GRUPO" argument as "COMU" plus its last four characters.
        /// </summary>
        public static string _cGrupoParametro = "";
        /// <summary>
        /// Set when the first argument carries credentials. It suppresses the splash so
        /// initialisation runs directly.
        /// </summary>
        private static bool _lAutomatico = false;

        /// <summary>
        ///  Punto principal de la aplicación
        /// </summary>
        [STAThread]
        public static void Main(string[] tcArgs)
        {
            // Holds whether the path checks passed, and is later reused for whether initialisation
            // succeeded.
            bool lbDefectoAplicarOS = true;

            // Collects one line per failed path check, so several failures are reported in one
            // message.
            string lcError = "";
            string lcMensaje1 = "Sage 50";

            // Must be set before EntryControl, which derives the relaunch folder from its parent.
            _cPathLibrerias = Application.StartupPath; //la dll está en la carpeta Sage50/*.*.*

            // False means a relaunch was started or ParamControl failed without a debugger and
            // with the executable present. In that case Main ends here.
            if (EntryControl(tcArgs))
            {

                // Obtención de los parámetros de llamada al sage50
                ObtenerParametros(tcArgs);

                if (lbDefectoAplicarOS && !Directory.Exists(_cPathLibrerias))
                {
                    lcError += "- No existe la ruta de librerías: " + _cPathLibrerias + Environment.NewLine;
                    lbDefectoAplicarOS = false;
                }

                // The start folder is one level above the startup folder. For example, a startup
                // folder of C:\App\1234.5.6 gives C:\App.
                _cdirectoryPath = Directory.GetParent(_cPathLibrerias).FullName;    //ruta donde se encuentra el config.ini
                // This check runs even after an earlier failure, so the error text can hold
                // several lines.
                if (string.IsNullOrWhiteSpace(_cdirectoryPath) || !Directory.Exists(_cdirectoryPath))
                {
                    lcError += "- No existe la ruta de inicio: " + _cdirectoryPath + Environment.NewLine;
                    lbDefectoAplicarOS = false;
                }
                

                // Replaces the startup folder with the newest valid version subfolder of the start
                // folder, or with its "librerias" subfolder when none matches.
                _cPathLibrerias = VersionNumber.DirectoryFullNameVersion(_cdirectoryPath); //detectar la librería
                if (lbDefectoAplicarOS && !Directory.Exists(_cPathLibrerias))
                {
                    lcError += "- No existe la ruta de librerías: " + _cPathLibrerias + Environment.NewLine;
                    lbDefectoAplicarOS = false;
                }

                Control.CheckForIllegalCrossThreadCalls = true;

                // Calcular64bitSystemUser
                if (_cUserZallavia.ToUpper().Trim() == "SAGESYSTEM" && _cPasswordZallavia.Trim().Length >= 64)
                {
                    EW_GLOBAL._lSageSystem64 = true;
                }

                if (!lbDefectoAplicarOS)
                {
                    try
                    {
                        // MessageBox.Show throws InvalidOperationException when the process is not
                        // running interactively. In that case the error goes to the Application
                        // event log with event id 50 instead.
                        MessageBox.Show(lcError, lcMensaje1, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (InvalidOperationException)
                    {
                        using (var eventLog = new EventLog("Application"))
                        {
                            eventLog.Source = "Application";
                            eventLog.WriteEntry(lcError, EventLogEntryType.Error, 50);
                        }
                    }
                    //Cerrar cualquier proceso libreria que esté en handle (global.h)
                    NETVFP._CerrarHandle(_nHandleVfp);                    
                }
                else
                {
                    // From here on initialisation runs. Visual style settings must come before any
                    // form is created.
                    DB.Registrar_Traza("Program.cs,Main_EnableVisualStyles", "", 0);
                    // Configuración por defecto de la aplicación
                    Application.EnableVisualStyles();
                    // This must be called before the first window is created, which is why it
                    // precedes the frmSplash construction.
                    Application.SetCompatibleTextRenderingDefault(false);

                    try
                    {
                        // These main_s50 fields are set before either initialisation route runs.
                        main_s50._cPathInicio = _cdirectoryPath;
                        main_s50._lEsEjecutable = true;

                        MostrarSplashInfo(out bool mostrarSplash, out bool mostrarInfo, out bool debug);
                        EW_GLOBAL._lDebugMode = debug;

                        // Carga de la aplicación
                        var fSplash = new frmSplash();
                        // The splash is stored even when it is never shown, because the failure
                        // branch below closes main_s50._frmSplash in both routes.
                        main_s50._frmSplash = fSplash;

                        // The splash route is used only for an interactive launch with the splash
                        // enabled; otherwise _main_Sage_50 runs synchronously on this thread.
                        if (_lAutomatico == false && mostrarSplash)
                        {
                            fSplash._bMostrarInfo = mostrarInfo;
                            fSplash.Show();

                            // Pumps window messages every 100 ms while the splash does its
                            // loading, then takes the outcome from fSplash._Result.
                            while (fSplash._IsBusy) //Mientras esté cargando el ShellS50 (en frmSplash)
                            {
                                Application.DoEvents();
                                Thread.Sleep(100);
                            }

                            lbDefectoAplicarOS = fSplash._Result;
                        }
                        else
                        {
                            DB.Registrar_Traza("Program.cs,Main_main_Sage_50", "", 0);
                            lbDefectoAplicarOS = main_s50._main_Sage_50();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Appends the exception text to any error already recorded, separated by a
                        // newline, so earlier messages are kept.
                        main_s50._ErrorString = !string.IsNullOrEmpty(main_s50._ErrorString) ? main_s50._ErrorString + System.Environment.NewLine + ex.Message : ex.Message;
                        lbDefectoAplicarOS = false;
                    }

                    if (lbDefectoAplicarOS)
                    {
                        // Ejecutar aplicación
                        DB.Registrar_Traza("Program.cs,Main_Run", "", 0);
                        // Blocks until the main form closes.
                        _Run();
                    }
                    else
                    {
                        try
                        {
                            MessageBox.Show(main_s50._ErrorString, lcMensaje1 + " - Error en la validación de inicio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (InvalidOperationException)
                        {
                            using (var eventLog = new EventLog("Application"))
                            {
                                eventLog.Source = "Application";
                                eventLog.WriteEntry("Error en la validacion de inicio: " + main_s50._ErrorString, EventLogEntryType.Error, 50);
                            }
                        }
                        // Reached for both a false result and an exception; closes the splash
                        // created above.
                        main_s50._frmSplash.Close();
                        //Cerrar cualquier proceso libreria que esté en handle (global.h)
                        NETVFP._CerrarHandle(_nHandleVfp);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when the last argument is not the control value, no debugger is
        /// attached and the executable exists in the parent of the startup folder. In that case it
        /// records the startup folder name as an engaged version and starts that executable with
        /// the same arguments, each requoted, and the parent folder as working directory. In every
        /// other case it returns true and startup continues here.
        /// </summary>
        private static bool EntryControl(string[] tcArgs)
        {
            if (!ParamControl(tcArgs) && !Debugger.IsAttached)
            {
                DirectoryInfo loInfoLibreria = new DirectoryInfo(_cPathLibrerias);
                // The parent folder is both the location of the launched executable and the path
                // whose config receives the version record.
                string lcExecutable50Exe = Path.Combine(loInfoLibreria.Parent.FullName, "Sage50.exe");
                if (File.Exists(lcExecutable50Exe))
                {
                    SaveEngagedVersion(loInfoLibreria.Name, loInfoLibreria.Parent.FullName);
                    Process p = new Process()
                    {
                        EnableRaisingEvents = false,
                        StartInfo =
                        {
                             UseShellExecute = false,
                             FileName = lcExecutable50Exe,
                             CreateNoWindow = true,
                             WindowStyle = ProcessWindowStyle.Maximized,
                             Arguments = String.Join(" ", tcArgs.Select(QuoteArgument)),
                             WorkingDirectory = loInfoLibreria.Parent.FullName
                        }
                    };

                    p.Start();

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Quotes one argument so a Windows command line splits it back unchanged. A non-empty
        /// argument without spaces, tabs, newlines, vertical tabs or quotes is returned as is.
        /// Otherwise it is wrapped in quotes; backslashes before a quote are doubled plus one to
        /// escape the quote, and trailing backslashes are doubled so the closing quote stays
        /// unescaped. For example, a\"b becomes "a\\\"b", and an empty string becomes "".
        /// </summary>
        private static string QuoteArgument(string tcArg)
        {
            if (tcArg.Length > 0 && tcArg.IndexOfAny(new[] { ' ', '\t', '\n', '\v', '"' }) < 0)
                return tcArg;
            var loResult = new System.Text.StringBuilder("\"");
            int lnBackslashes = 0;
            foreach (char c in tcArg)
            {
                // Backslashes are only counted here; how many are written depends on whether a
                // quote or the end follows.
                if (c == '\\') { lnBackslashes++; continue; }
                loResult.Append('\\', c == '"' ? lnBackslashes * 2 + 1 : lnBackslashes);
                lnBackslashes = 0;
                loResult.Append(c);
            }
            loResult.Append('\\', lnBackslashes * 2).Append('"');
            return loResult.ToString();
        }

        /// <summary>
        /// Adds the version to the pipe-separated [ACCESCONTROL] list in the config at
        /// tcPathConfig, or uses it alone when the list is empty. The presence test is a substring
        /// match, so the config is not written when the text already appears anywhere in the list.
        /// </summary>
        private static void SaveEngagedVersion(string tcVersion, string tcPathConfig)
        {
            string tcBloqueoHistoricoVersiones;
            ConfigINI loConfigIni = new ConfigINI();
            loConfigIni._Load(tcPathConfig, "");
            tcBloqueoHistoricoVersiones = loConfigIni._Propiedad("[ACCESCONTROL]").Trim();
            if (!tcBloqueoHistoricoVersiones.Contains(tcVersion))
            {
                tcBloqueoHistoricoVersiones = (string.IsNullOrEmpty(tcBloqueoHistoricoVersiones)) ? tcVersion : $"{tcBloqueoHistoricoVersiones}|{tcVersion}";
                loConfigIni._Save("[ACCESCONTROL]", tcBloqueoHistoricoVersiones, tcPathConfig);
            }
        }

        private static bool ParamControl(string[] tcArgs)
        {
            // False for an empty array; otherwise compares only the last argument.
            return tcArgs.Count() > 0 && tcArgs[tcArgs.Count() - 1] == S50UpdateLibrary.ParamControl;
        }

        /// <summary>
        /// Values are compared trimmed and case-insensitively. [SPLASH] set to NO hides the splash,
        /// and [SPLASH_INFO] is then not read. [SQL_LOG] set to SI turns on debug mode
        /// independently of the splash settings.
        /// </summary>
        private static void MostrarSplashInfo(out bool tlMostrarSplash, out bool tlMostrarInfo, out bool tlDebug)
        {
            tlMostrarSplash = true;
            tlMostrarInfo = false;
            tlDebug = false;
            if (Convert.ToString(FUNCTIONS.LeerConfigIni("[SPLASH]", _cdirectoryPath)).Trim().ToUpper() == "NO")
            {
                tlMostrarSplash = false;
            }
            else if (Convert.ToString(FUNCTIONS.LeerConfigIni("[SPLASH_INFO]", _cdirectoryPath)).Trim().ToUpper() == "SI")
            {
                tlMostrarInfo = true;
            }
            if (Convert.ToString(FUNCTIONS.LeerConfigIni("[SQL_LOG]", _cdirectoryPath)).Trim().ToUpper() == "SI")
            {
                tlDebug = true;
            }
        }


        private static void ObtenerParametros(string[] tcArgs)
        {

            if (tcArgs != null && tcArgs.Count() > 0)
            {
                string lcString;
                int lnPos;
                // Drops the first character of the trimmed first argument, such as a leading
                // slash, before splitting on '|'.
                lcString = tcArgs[0].Trim().Substring(1);
                string[] taArgumento = (lcString).Split('|');
                // The trace masks the second part (the password) as *** when there are more than
                // two parts; otherwise it logs the raw string.
                DB.Registrar_Traza("Program.cs,Main_Parameters", taArgumento.Count() > 2 ? string.Join("|", taArgumento.Select((lcParte, lnIndice) => lnIndice == 1 ? "***" : lcParte)) : lcString, 0);
                if (taArgumento.Count() > 2)
                {
                    _lAutomatico = true;
                    lnPos = 0;
                    foreach (string loArgumento in taArgumento)
                    {
                        switch (lnPos)
                        {
                            case 0:
                                _cUserZallavia = taArgumento[0];
                                break;
                            case 1:
                                _cPasswordZallavia = taArgumento[1];
                                break;
                            case 2:
                                _cFormZallavia = taArgumento[2];
                                break;
                        }
                        // Parts from index 3 are concatenated with no separator, except that
                        // "ACCESODIRECTO" after earlier text is preceded by "*". For example,
                        // "/u|p|F|x|ACCESODIRECTO" gives "x*ACCESODIRECTO".
                        if (lnPos >= 3)
                        {
                            if (!string.IsNullOrWhiteSpace(_cParamsFormZallavia) && loArgumento == "ACCESODIRECTO")
                            {
                                _cParamsFormZallavia += "*";
                            }
                            _cParamsFormZallavia += (loArgumento);
                        }

                        lnPos++;
                    }
                }
            }

            if (tcArgs.Count() > 1)
            {
                // Finds an argument of exactly 11 characters starting with "/GRUPO". The character
                // at index 6 is skipped, so "/GRUPO:ABCD" gives "COMUABCD".
                var lcParam = Array.Find(tcArgs, param => param.Length == 11 && param.Substring(0, 6) == "/GRUPO");
                if (lcParam != null)
                {
                    _cGrupoParametro = "COMU" + lcParam.Substring(7);
                }
            }
        }

        /// <summary>
        /// Names the UI thread and sets the default profile before the main form is created.
        /// </summary>
        private static void _Run()
        {
            Thread.CurrentThread.Name = "MainThread";
            EW_GLOBAL._CodiPerfilCarregat = ".predet";

            
            DB.Registrar_Traza("Program.cs,Main_frmPrincipal", "", 0);
            Application.Run(new frmPrincipal(false)); //Carga de la aplicación

            // Runs only after the message loop ends, so the backup reflects the config as left by
            // the session.
            CopiarConfigIni();
        }

        /// <summary>
        /// Copies config.ini over config.bak in the start folder when the source exists; any copy
        /// error is ignored.
        /// </summary>
        private static void CopiarConfigIni()
        {
            string lcFilePathOrigen = Path.Combine(main_s50._cPathInicio, "config.ini");
            string lcFilePathDestino = Path.Combine(main_s50._cPathInicio, "config.bak");
            try
            {
                if (File.Exists(lcFilePathOrigen))
                    File.Copy(lcFilePathOrigen, lcFilePathDestino, true);
            }
            catch (Exception)
            {}
        }
    }
}
