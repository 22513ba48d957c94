/*
 * Tracks and drives the installation of .NET Framework 4.8 on each terminal, keeping one status
 * row per terminal in the FWORK table. The framework level comes from the Release value under HKLM
 * in the 32-bit registry view. A missing framework is installed by copying the bundled web
 * installer from the server share to the temp folder and running it. An instance is bound to a
 * terminal and paths given to the constructor (by default the session's global variables), and the
 * constructor makes sure FWORK exists. GetFrameWorkInstalled then checks the registry, installs
 * when allowed, and records each outcome through _SetStatus, which inserts or updates that
 * terminal's row. The static members read the current session's row, or list terminals still
 * needing action across every company-group database.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Win32;
using System.Diagnostics;
using System.Security.Principal;
using brinoria.objetos;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.@global;
using System.IO;
using System.ComponentModel;
using System.Windows.Threading;

namespace sage._50
{
    /// <summary>
    /// Besides the two enums, an instance holds only the terminal name, two paths and the cached
    /// release number, so Dispose has nothing to release.
    /// </summary>
    public class ValidaFramework48: IDisposable
    {
        //Enumerado con las acciones que los técnicos pueden realizar sobre los equipos para instalar el framework
        public enum Action
        {
            /// <summary>
            /// Values line up numerically with State because _GetTerminalesNoCompatibles casts the
            /// same stored VALOR to both enums; VersionSONoCompatible (9) has no State counterpart
            /// and is chosen only from the row's Windows build number.
            /// </summary>
            [Description("Instalar Framework 4.8")]
            UnInstalled = 0,
            [Description("Reiniciar ordenador")]
            PendingRestart = 1,
            [Description("")]
            Installed = 2,
            [Description("‘Instalar Framework 4.8")]
            NoAdministrador = 3,
            [Description("Framework no compatible")]
            Error = 4,
            [Description("Reiniciar ordenador.")]
            NewPendingRestart = 5,
            [Description("Versión Windows no compatible")]
            VersionSONoCompatible = 9
        }

        //Enumerado para los estados del framework
        public enum State
        {
            /// <summary>
            /// Stored as an integer in FWORK.VALOR; the descriptions fill the EstFramework48
            /// column, and several states share the same "not installed" text.
            /// </summary>
            [Description("Framework no instalado")]
            UnInstalled = 0,
            [Description("Framework no instalado")]
            PendingRestart = 1,
            [Description("Framework instalado")]
            Installed = 2,
            [Description("Framework no instalado")]
            NoAdministrador = 3,
            [Description("Error en instalación Framework")]
            Error = 4,
            [Description("Framework no instalado")]
            NewPendingRestart = 5,
        } 
        /// <summary>
        /// Release value read by the last _CheckFrameWork48 call; 0 means it has not been read yet
        /// or the registry value was absent.
        /// </summary>
        decimal _nRelease;
        /// <summary>
        /// Static, so shared by every instance in the process; it becomes true only after
        /// _CreateTable succeeds, so a failed creation is retried on the next check.
        /// </summary>
        static bool _ExisteTablaFwork = false;
        const int nPrimeraVersionSOCompatible = 10240; // Versión de windows 10
        /// <summary>
        /// Holds the message written by the most recent _SetStatus, which is empty on a successful
        /// install.
        /// </summary>
        public string _ErrorMessage { get; internal set; }
        string _cTerminal;
        string _cPathServer;
        string _cPathTerminal;

        /// <summary>
        /// Example: build 9600 is below 10240, so this is true; an unreadable registry value yields
        /// 0 and also counts as incompatible.
        /// </summary>
        public static bool SOIncompatible => GetCurrentBuildNumber < nPrimeraVersionSOCompatible;
       
        /// <summary>
        /// Reads the registry on every access; nothing is cached.
        /// </summary>
        public static int GetCurrentBuildNumber => _GetValueRegistry(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentBuildNumber");

        /// <summary>
        /// Instala el runtime de dotnet
        /// Retorna false si la instalación ha fallado.
        /// Valores de retorno según los códigos establecidos en el Visual Studio Command Prompt:
        /// http://msdn.microsoft.com/en-us/library/ee942965(v=vs.110).aspx
        /// </summary>
        public bool _InstallFrameWork48(bool tbActiveMode = false)
        {
            // Stays true for exit codes 0, 1641 and 3010; every other outcome, a missing installer
            // or an exception sets it to false.
            bool _lRtn = true;
            try
            {
                // The installer is looked for in the ActiveX subfolder of the server path.
                string _cNombreFichero = Path.Combine(_cPathServer, "ActiveX", "ndp48-web.exe");
                string _cTmpFileCus = Path.Combine(Path.GetTempPath(), "ndp48-web.exe");
                if (File.Exists(_cNombreFichero))
                {
                    // An existing copy in the temp folder is reused as it is, without comparing it
                    // with the server copy.
                    if (File.Exists(_cTmpFileCus) == false)
                    {
                        File.Copy(_cNombreFichero, _cTmpFileCus);
                    }
                    Process _oProcess = null;
                    FileInfo _oFile = new FileInfo(_cTmpFileCus);
                    if (_oFile.Exists == true)
                    {
                        _oProcess = new Process();
                        _oProcess.StartInfo.FileName = _oFile.FullName;
                        _oProcess.StartInfo.WorkingDirectory = _oFile.DirectoryName;
                        // In hidden mode the installer runs quietly with no automatic restart and
                        // its stderr is captured; in active mode it gets no arguments and shows
                        // its own interface.
                        if (!tbActiveMode)
                        {
                            _oProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            _oProcess.EnableRaisingEvents = false;
                            _oProcess.StartInfo.UseShellExecute = false;
                            _oProcess.StartInfo.RedirectStandardError = true;
                            _oProcess.ErrorDataReceived += Proc_ErrorDataReceived;
                            _oProcess.StartInfo.Arguments = "/norestart /q";
                        }
                        _oProcess.Start();
                        if (!tbActiveMode)
                        {
                            // Asynchronous stderr reading may only start after Start and only when
                            // redirection is on, which is why it repeats the tbActiveMode check.
                            _oProcess.BeginErrorReadLine();
                        }
                        // Blocks the calling thread until the installer exits, so ExitCode is
                        // available below.
                        _oProcess.WaitForExit();
                        string _cMessage = "";
                        // Codes 0, 1641 and 3010 write their final status here; all others only
                        // pick a message, which the check below turns into an Error row.
                        switch (_oProcess.ExitCode)
                        {
                            //0	Installation completed successfully.
                            case 0:
                                _SetStatus(State.Installed, "", tbActiveMode);
                                break;
                            //3010	Installation completed successfully, but the system needs to be restarted.
                            //1641	Installation completed successfully, but the installer initiated a system restart.
                            case 1641:
                            case 3010:
                                _SetStatus(State.PendingRestart, "Para completar la instalación es necesario reiniciar", tbActiveMode);
                                break;
                            //5100	User's computer does not meet system requirements.
                            case 5100:
                                _cMessage = "El equipo del usuario no cumple los requisitos del sistema.";
                                break;
                            //1602	The user cancelled the installation.
                            case 1602:
                                _cMessage = "El usuario canceló la instalación.";
                                break;
                            //1603	A fatal error occurred during installation.
                            case 1603:
                                _cMessage = "Error irrecuperable durante la instalación.";
                                break;
                            default:
                                _cMessage = "Se ha producido un error en la instalación.";
                                break;
                        }
                        // Example: exit code 1602 stores VALOR 4 with a text ending "(1602)"
                        // followed by the cancellation message, and the method returns false.
                        if (string.IsNullOrEmpty(_cMessage) == false)
                        {
                            _lRtn = false;
                            //Actualizo Status
                            _SetStatus(State.Error, string.Format("Se ha producido una incidencia durante la instalación ({0}).{1}{2}", _oProcess.ExitCode, Environment.NewLine, _cMessage), tbActiveMode);
                        }
                    }
                }
                else
                {
                    // The missing-installer text ends with a question asking whether to download
                    // it; no download happens here.
                    _SetStatus(State.Error, "No se ha encontrado el fichero de instalación (" + _cNombreFichero + ") del framework 4.8." + Environment.NewLine + Environment.NewLine + "¿Desea descargarlo?", tbActiveMode);
                    _lRtn = false;
                }
            }
            catch (Exception ex)
            {
                // Failures from copying or starting the process land here, and the exception text
                // becomes the stored message.
                _SetStatus(State.Error, ex.Message, tbActiveMode);
                _lRtn = false;
            }
            // Runs after every path, including failures, once the status row has been written.
            LICENCIAS._ComprobarLicenciaActual();  // DAC-293 - Mando comprobar licencia siempre. Es importante para que puedan entrar
            return _lRtn;
        }
        //Método callback para capturar error del proceso
        void Proc_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Each stderr line overwrites the terminal's row with State.Error. This handler is
            // wired up only in hidden mode; the null line that ends the stream is not one.
            if (e.Data != null) _SetStatus(State.Error, e.Data, false);
        }
        //Retorna el estado según la tabla FWork en base a la terminal
        public static State _GetStateByTerminal()
        {
            // Uses GetState with no argument, so it reads the current session's terminal, not an
            // instance's terminal; a missing row or non-numeric VALOR gives UnInstalled, while any
            // integer text parses even outside the defined members.
            State enumStatus;

            DataRow _oRow = ValidaFramework48.GetState();
            if (_oRow == null || Enum.TryParse(Convert.ToString(_oRow["VALOR"]), out enumStatus) == false)
            {
                return State.UnInstalled;
            }
            return enumStatus;
        }

        /// <summary>
        /// Cached in a static field, so the configured value is read once per process.
        /// </summary>
        static int? _nDiasMax;
        public static int? _DiasMaximoSinAcceder
        {
            get
            {
                if (_nDiasMax==null)
                {
                    int _nDias;
                    // Takes FTP configuration entry "10"; when it is not an integer the limit
                    // falls back to 90 days, and after the first read the value is never null.
                    _nDiasMax = (int.TryParse(FUNCTIONS._GetConfigFTP("10"), out _nDias)) ? _nDias : 90;
                }
                return _nDiasMax;   
            }
        }
        /// <summary>
        /// True when the query returns no table or no remaining rows, meaning no recently used
        /// terminal still needs action.
        /// </summary>
        public static bool _GetTerminalesCompatibles()
        {
            bool lTermCompatibles;
            DataTable _oTable = _GetTerminalesNoCompatibles();

            lTermCompatibles = _oTable == null ? true : (_oTable != null && _oTable.Rows.Count == 0 ? true : false);

            FUNCTIONS._DisposeDatatable(ref _oTable);
            return lTermCompatibles;

        }

        /// <summary>
        /// Returns one row per terminal seen within the day limit that still needs attention, with
        /// the two description columns filled in; installed terminals on a compatible Windows build
        /// are removed.
        /// </summary>
        public static DataTable _GetTerminalesNoCompatibles()
        {
            string _cQuery = "";
            string _cTmpQueryGruposExcluir = "";
            string _cTmpQueryGruposExcluirUsuarios = "";
            string _cEntreGrupos = "";

            System.Data.DataTable dt = new System.Data.DataTable();

            // EstFramework48 and EstadoAccion start as literal text only to create writable
            // columns that the loop below overwrites; DIAS_ULT_FECHA is the day difference
            // obtained by converting both dates to integers.
            _cQuery =
                    @"SELECT COALESCE(USUARIOS_ULT_FECHA_UNICA_GRUPO.NOMBRE, 'Usuario desconocido') AS NOMBRE,
	                           FWORK.TERMINAL AS TERMINAL ,
	                           COALESCE(USUARIOS_ULT_FECHA_UNICA_GRUPO.ULT_FECHA,FWORK.MODIFIED) AS ULT_FECHA,
                               FWORK.VALOR AS VALOR, 
                               FWORK.MODIFIED AS MODIFIED, 
                               FWORK.SOVERSION as VerWindows, 
                               FWORK.TERMVERSION as VerPrivolia,
                               FWORK.SONUMVERSION AS SONUMVERSION,
                               COALESCE(USUARIOS_ULT_FECHA_UNICA_GRUPO.NOMBRE, 'Usuario desconocido') as UltUsuario,  
                               USUARIOS_ULT_FECHA_UNICA_GRUPO.GRUPO as GRUPO, 
                               USUARIOS_ULT_FECHA_UNICA_GRUPO.UltGrupo AS UltGrupo, 
                               'EstFramework48' as EstFramework48, 
                               'EstadoAccion' as EstadoAccion,
	                           CONVERT(INT, GETDATE()) - CONVERT(INT,  COALESCE(USUARIOS_ULT_FECHA_UNICA_GRUPO.ULT_FECHA,FWORK.MODIFIED)) AS DIAS_ULT_FECHA
                        FROM [zallaviasys].dbo.FWORK FWORK  ";

            // Builds two UNION chains over every group database's USUARIOS table; _cEntreGrupos is
            // empty on the first pass, so only later SELECTs are prefixed with UNION.
            foreach (string _cDr in GrupoEmpresa._DbComunesRealTodosGrupos())
            {
                _cTmpQueryGruposExcluir += _cEntreGrupos + @"
                             SELECT TERMINAL,
                                    ULT_FECHA
			   	             FROM [" + _cDr + @"].dbo.USUARIOS 
                             ";
                _cTmpQueryGruposExcluirUsuarios += _cEntreGrupos + @"
                             SELECT USUARIOS.NOMBRE,
                                    USUARIOS.TERMINAL,
                                    USUARIOS.ULT_FECHA,                             
                                    '" + _cDr + @"' AS GRUPO
	                         FROM [" + _cDr + @"].dbo.USUARIOS USUARIOS
                             ";
                _cEntreGrupos = " UNION ";
            }

            // For each terminal, the inner query keeps the latest ULT_FECHA across groups, joins
            // it back to the user rows for name and group, and maps the group through its last
            // four characters to GRUPOSEMP. Terminals with no user rows fall back to
            // FWORK.MODIFIED. Example: with a 90-day limit, a terminal last used 100 days ago is
            // excluded.
            _cQuery = string.Format(@"SELECT * 
                       FROM ( {0}                        
                               LEFT JOIN (SELECT TERMINALULT_FECHA_UNICA.TERMINAL,
			                            MAX(TERMINALULT_FECHA_UNICA.ULT_FECHA) AS ULT_FECHA ,
			                            MAX(USUARIOS_GRUPO.NOMBRE) AS NOMBRE,
			                            MAX(GRUPOSEMP.NOMBRE) AS NOMBREGRUPO,
			                            MAX(USUARIOS_GRUPO.GRUPO) AS GRUPO,
			                            MAX(GRUPOSEMP.CODIGO) + ' ' + MAX(GRUPOSEMP.NOMBRE) as UltGrupo 
			                            FROM ({1}) TERMINALULT_FECHA_UNICA
                                           LEFT jOIN ( {2} ) USUARIOS_GRUPO ON TERMINALULT_FECHA_UNICA.TERMINAL = USUARIOS_GRUPO .TERMINAL AND TERMINALULT_FECHA_UNICA.ULT_FECHA = USUARIOS_GRUPO .ULT_FECHA 
                                           LEFT jOIN [zallaviasys].dbo.GRUPOSEMP GRUPOSEMP ON GRUPOSEMP.CODIGO  = RIGHT( LTRIM(RTRIM(USUARIOS_GRUPO.GRUPO)), 4)
                                           GROUP BY TERMINALULT_FECHA_UNICA.TERMINAL
                                       ) USUARIOS_ULT_FECHA_UNICA_GRUPO ON USUARIOS_ULT_FECHA_UNICA_GRUPO.TERMINAL COLLATE Modern_Spanish_CI_AS = FWORK.TERMINAL COLLATE Modern_Spanish_CI_AS                                                
                               ) RESULTADO 
                       WHERE CONVERT(INT, GETDATE()) - CONVERT(INT, RESULTADO.ULT_FECHA) <= {3} ", _cQuery, _cTmpQueryGruposExcluir, _cTmpQueryGruposExcluirUsuarios, _DiasMaximoSinAcceder);

            DB.SQLExec(_cQuery, ref dt);

            foreach (DataRow dr in dt.Rows)
            {
                // The same VALOR is cast to both enums, relying on their matching numbers.
                State enumStatus = (State)Convert.ToInt32(dr["Valor"]);
                Action enumAccion = (Action)Convert.ToInt32(dr["Valor"]);
                dr["EstFramework48"] = enumStatus.__GetDescription();

                // An incompatible Windows build overrides the action text and keeps the row even
                // when the framework is installed.
                if (SOIncompatibleParam(Convert.ToInt16(dr["SONUMVERSION"])))
                    dr["EstadoAccion"] = Action.VersionSONoCompatible.__GetDescription();
                else
                {
                    // Deleted rows stay in Rows, marked as deleted, until AcceptChanges below
                    // removes them.
                    if (enumStatus == State.Installed)
                        dr.Delete();
                    else
                        dr["EstadoAccion"] = enumAccion.__GetDescription();
                }
            }

            // Rows.Count still counts rows marked as deleted, so this runs whenever the query
            // returned anything and leaves only the kept rows.
            if (dt != null && dt.Rows.Count > 0) {dt.AcceptChanges(); }

            return dt == null ? null : dt;
        }

        //Retorna la DataRow correspondiente de la tabla FWORK según la terminal
        public static DataRow GetState(string tcTerminal = null)
        {
            // Ensures FWORK exists before querying it, so a first call on a new server does not
            // fail on a missing table.
            DataTable _oTable = new DataTable();
            _CheckTable();
            // Looks up the given terminal, or else the one in the global variable, the current
            // session's terminal.
            DB.SQLExec(
                string.Format("SELECT * FROM {0} WHERE TERMINAL = {1} ",
                    DB.SQLDatabase("ZALLAVIASYS", "FWORK"),
                    DB.SQLString(tcTerminal ?? Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal_server")))),
                ref _oTable);
            // TERMINAL is the table's primary key when this code creates it, so at most one row is
            // expected; the result is null when there is none.
            return _oTable == null ? null : _oTable.Rows.Cast<DataRow>().FirstOrDefault();
        }
        
        /// <summary>
        /// Tries to create or migrate the table only until one attempt succeeds in this process.
        /// </summary>
        static void _CheckTable()
        {
            if (_ExisteTablaFwork == false && _CreateTable() == true)
            {
                _ExisteTablaFwork = true;
            }
        }


        // Crea la tabla y/o modifica los campos de la tabla que sean necesarios
        static bool _CreateTable()
        {
            string _cTmpScript = "";
            bool _lRtn = false;
            if (DB._SQLExisteTablaBBDD("ZALLAVIASYS", "FWORK") == false)
            {
                // Columns are declared NOT NULL with defaults, so _SetStatus can insert without
                // GUID_ID, CREATED or MODIFIED.
                _cTmpScript = "CREATE TABLE {0} (TERMINAL varchar(20) NOT NULL, ";
                _cTmpScript += "VALOR int NOT NULL, MESSAGE CHAR(255) NOT NULL, SOVERSION CHAR(100) NOT NULL, SONUMVERSION INT NOT NULL, TERMVERSION CHAR(20) NOT NULL, GUID_ID CHAR(50) NOT NULL, CREATED DATETIME NOT NULL, MODIFIED DATETIME NOT NULL, MANUAL BIT NOT NULL);{1}";

                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT df__zallaviasys__fwork__message DEFAULT '' FOR MESSAGE;{1};";
                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT df__zallaviasys__fwork__soversion DEFAULT '' FOR SOVERSION;{1};";
                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT df__zallaviasys__fwork__sonumversion DEFAULT 0 FOR SONUMVERSION;{1};";
                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT df__zallaviasys__fwork__termversion DEFAULT '' FOR TERMVERSION;{1};";
                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT df__zallaviasys__fwork__terminal DEFAULT '' FOR TERMINAL;{1}";
                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT df__zallaviasys__fwork__valor DEFAULT 0 FOR VALOR;{1}";
                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT df__zallaviasys__fwork__manual DEFAULT 0 FOR MANUAL;{1}";
                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT df__zallaviasys__fwork__guid_id DEFAULT (newid()) FOR GUID_ID;{1}";
                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT df__zallaviasys__fwork__created DEFAULT (getdate()) FOR CREATED;{1}";
                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT df__zallaviasys__fwork__modified DEFAULT (getdate()) FOR MODIFIED;{1}";
                _cTmpScript += "ALTER TABLE {0} ADD CONSTRAINT pk__zallaviasys__fwork__terminal PRIMARY KEY CLUSTERED(TERMINAL);{1}";

                // {0} becomes the qualified table name and {1} the line break between statements.
                _cTmpScript = string.Format(_cTmpScript, DB.SQLDatabase("ZALLAVIASYS", "fwork"), Environment.NewLine);
            }
            else
            {
                //Añadimos campos guid_id de identificación, created y modified de fecha de creación y modificación si no existen y el campo modified
                if (DB.SQLExisteCampo("ZALLAVIASYS", "FWORK", "GUID_ID") == false)
                {
                    // Each missing column is added with a NOT NULL default so existing rows
                    // receive a value; the statements accumulate into one script.
                    _cTmpScript = " ALTER TABLE [ZALLAVIASYS].[dbo].[FWORK]   ADD GUID_ID CHAR(50) NOT NULL CONSTRAINT [df__zallaviasys__fwork__guid_id]  DEFAULT (newid());" + Environment.NewLine;
                }
                if (DB.SQLExisteCampo("ZALLAVIASYS", "FWORK", "CREATED") == false)
                {
                    _cTmpScript += " ALTER TABLE [ZALLAVIASYS].[dbo].[FWORK]   ADD CREATED DATETIME NOT NULL CONSTRAINT [df__zallaviasys__fwork__created]  DEFAULT (getdate());" + Environment.NewLine;
                }
                if (DB.SQLExisteCampo("ZALLAVIASYS", "FWORK", "MODIFIED") == false)
                {
                    _cTmpScript += " ALTER TABLE [ZALLAVIASYS].[dbo].[FWORK]   ADD MODIFIED DATETIME NOT NULL CONSTRAINT [df__zallaviasys__fwork__modified]  DEFAULT (getdate());" + Environment.NewLine;
                }
                // campos mínimos a encontrar
                if (DB.SQLExisteCampo("ZALLAVIASYS", "FWORK", "MESSAGE") == false)
                {
                    _cTmpScript += " ALTER TABLE [ZALLAVIASYS].[dbo].[FWORK]   ADD MESSAGE CHAR(255) NOT NULL CONSTRAINT [df__zallaviasys__fwork__message]  DEFAULT '';" + Environment.NewLine;
                }
                if (DB.SQLExisteCampo("ZALLAVIASYS", "FWORK", "MANUAL") == false)
                {
                    _cTmpScript += " ALTER TABLE [ZALLAVIASYS].[dbo].[FWORK]   ADD MANUAL BIT NOT NULL CONSTRAINT [df__zallaviasys__fwork__manual]  DEFAULT 0;" + Environment.NewLine;
                }
                if (DB.SQLExisteCampo("ZALLAVIASYS", "FWORK", "SOVERSION") == false)
                {
                    _cTmpScript += " ALTER TABLE [ZALLAVIASYS].[dbo].[FWORK]   ADD SOVERSION CHAR(100) NOT NULL CONSTRAINT [df__zallaviasys__fwork__soversion]  DEFAULT '';" + Environment.NewLine;
                }
                if (DB.SQLExisteCampo("ZALLAVIASYS", "FWORK", "SONUMVERSION") == false)
                {
                    _cTmpScript += " ALTER TABLE [ZALLAVIASYS].[dbo].[FWORK]   ADD SONUMVERSION INT NOT NULL CONSTRAINT [df__zallaviasys__fwork__sonumversion]  DEFAULT 0;" + Environment.NewLine;
                }
                if (DB.SQLExisteCampo("ZALLAVIASYS", "FWORK", "TERMVERSION") == false)
                {
                    _cTmpScript += " ALTER TABLE [ZALLAVIASYS].[dbo].[FWORK]   ADD TERMVERSION CHAR(20) NOT NULL CONSTRAINT [df__zallaviasys__fwork__termversion]  DEFAULT '';" + Environment.NewLine;
                }
                // Set before any migration runs; if columns were missing, the script's result
                // replaces it below.
                _lRtn = true;
            }

            if (string.IsNullOrWhiteSpace(_cTmpScript) == false)
            {
                _lRtn = DB.SQLExec(_cTmpScript);
                // Runs after any script has executed, whether or not it succeeded.
                DB._DeleteSchema("ZALLAVIASYS", "FWORK");
            }
            return _lRtn;
        }
      
        //Comprueba si el framework 4.8 está instalado y, si no lo está, intenta instalarlo
        public bool GetFrameWorkInstalled()
        {
            // Returns false only when an install was attempted and failed; being a
            // non-administrator or being in NewPendingRestart still returns true.
            bool _lSetInstall = true;
            // Read from the session terminal's row before the registry check, which decides the
            // rest.
            State _oState = _GetStateByTerminal();
            // De momento obligamos a relanzar la comprobación del FWORK si no está instalado
            if (_CheckFrameWork48())
            {
                _SetStatus(State.Installed);
            }
            else if (FUNCTIONS.IsAdministrator())
            {
                // States 0 to 4 allow a new attempt, including PendingRestart and NoAdministrador;
                // NewPendingRestart (5) skips installing.
                if (_oState >= State.UnInstalled && _oState <= State.Error)
                {
                    _lSetInstall = _InstallFrameWork48();
                }
            }
            else
            {
                // Recorded without trying to install, and the method still reports true.
                _SetStatus(State.NoAdministrador, "Debe ejecutar Sage 50 como administrador para poder instalar el framework 4.8");
            }
            return _lSetInstall;
        }
        //Actualiza el campo Value y Message de la tabla fwork para cada terminal en base de datos
        void _SetStatus(State toState, string tcMessage = "", bool tbManual = false)
        {
            // Looks up the instance's terminal to choose between UPDATE and INSERT, so each call
            // keeps a single row per terminal.
            DataRow _oRow = GetState(_cTerminal);
            _ErrorMessage = tcMessage;
            string _cQuery ; 
            if (_oRow != null)
            {
                _cQuery = "UPDATE {0} SET VALOR = {2}, MESSAGE = {3}, MANUAL = {4}, SOVERSION = {5}, TERMVERSION = {6}, SONUMVERSION = {7}, MODIFIED = GETDATE() WHERE TERMINAL = {1}; ";
            }
            else
            {
                _cQuery = "INSERT INTO {0} (TERMINAL, VALOR, MESSAGE, MANUAL, SOVERSION, TERMVERSION, SONUMVERSION ) VALUES ({1}, {2}, {3}, {4}, {5}, {6}, {7});";
            }
            // Every value, including the integer state, the boolean and the build number, goes
            // through DB.SQLString; the row also records the OS version text, program version and
            // Windows build.
            _cQuery = string.Format(_cQuery,  DB.SQLDatabase("ZALLAVIASYS", "FWORK"), DB.SQLString(_cTerminal), DB.SQLString(Convert.ToInt32(toState)), DB.SQLString(_ErrorMessage), DB.SQLString(tbManual), DB.SQLString(FUNCTIONS._GetOSVersion()), DB.SQLString(VersionNumber._Sage50Version), DB.SQLString(GetCurrentBuildNumber));
            DB.SQLExec(_cQuery);
        }
        //Revisa si el 4.8 está instalado en base al registro
        public static bool CheckFrameWork48()
        {
            // Static check that reads the registry each time and leaves _nRelease untouched.
            return _GetValueRegistry("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\", "Release") >= 528040;
        }
        //Revisa si el 4.8 está instalado en base al registro y retorna el Release
        bool _CheckFrameWork48()
        {
            // Caches the release for _CheckFrameWork461.
            _nRelease =  _GetValueRegistry("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\", "Release");

            return _nRelease >= 528040;
        }

        // Buscar en registro
        static int _GetValueRegistry(string tcKey, string tcRegistry)
        {
            // Opens HKLM through the 32-bit view; a missing key leaves rk null, the value becomes
            // an empty string and the result is 0, as it is for any non-integer value.
            using (RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(tcKey))
            {
                int _nRelease;
                return int.TryParse(Convert.ToString(rk?.GetValue(tcRegistry)), out _nRelease) ? _nRelease : 0;
            }
        }

        /// <summary>
        /// Takes a Windows build number, as stored in SONUMVERSION, and compares it with the same
        /// threshold as SOIncompatible.
        /// </summary>
        public static bool SOIncompatibleParam(int tcSO)
        {
            return tcSO < nPrimeraVersionSOCompatible;
        }

        public static string GetFrameworkVersion()
        {
             // Thresholds are checked from highest to lowest, so the first match is the newest
             // version whose minimum release is reached.
             int nVersion = _GetValueRegistry("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\", "Release");
            if (nVersion >= 528040)
                return "4.8";
            if (nVersion >= 461808)
                return "4.7.2";
            if (nVersion >= 461308)
                return "4.7.1";
            if (nVersion >= 460798)
                return "4.7";
            if (nVersion >= 394802)
                return "4.6.2";
            if (nVersion >= 394254)
                return "4.6.1";
            if (nVersion >= 393295)
                return "4.6";
            if (nVersion >= 379893)
                return "4.5.2";
            if (nVersion >= 378675)
                return "4.5.1";
            if (nVersion >= 378389)
                return "4.5";
            // This code should never execute. A non-null release key should mean
            // that the framework is at least version 4.5.
            nVersion = _GetValueRegistry("HKLM\\Software\\Microsoft\\NET Framework Setup\\NDP\\v4\\Client", "Install");
            if (nVersion == 1)
                return "4.0 Client Profile";
            nVersion = _GetValueRegistry("HKLM\\Software\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full", "Install");
            if (nVersion == 1)
                return "4.0 Full Profile";
            return "Versión inferior a 4.0";
        }

        //Comprueba si el usuario tiene que reiniciar el ordenador después de la instalación del framework
        public static bool _IsRestartPending()
        {
            // Values 1 and 5 are PendingRestart and NewPendingRestart; with no row for the session
            // terminal there is nothing pending.
            DataRow _oRow = GetState();
            if (_oRow == null)
                return false;

            return Convert.ToInt32(_oRow["VALOR"]) == 1 || Convert.ToInt32(_oRow["VALOR"]) == 5;
        }

        public bool _CheckFrameWork461()
        {
            // Because 0 also means the registry value was absent, the registry is read again on
            // every call in that case.
            if (_nRelease == 0)
            {
                _CheckFrameWork48();
            }

            return _nRelease >= 394271;
        }

        /// <summary>
        /// Only stores the values and ensures the table; nothing is checked or installed until
        /// GetFrameWorkInstalled or _InstallFrameWork48 is called.
        /// </summary>
        public ValidaFramework48(string tcTerminal, string tcPathTerminal, string tcPathServer)
        {
            _cTerminal = tcTerminal;
            _cPathServer = tcPathServer;
            _cPathTerminal = tcPathTerminal;
            _CheckTable();
        }

        /// <summary>
        /// Falls back to the session's global variables for the terminal, start path and server
        /// path.
        /// </summary>
        public ValidaFramework48() : this(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal_server")),
            Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")),
            Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")))
        { }

        public void Dispose()
        {
        }
    }
}
