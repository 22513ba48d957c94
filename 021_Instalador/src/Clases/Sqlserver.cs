/*
 * Installs a named SQL Server Express instance on the local machine and reports progress through a
 * BackgroundWorker and a text event. _Instal runs a fixed sequence: reset or reuse a temp folder,
 * open the log, pick the version parameters and sa password, find a free instance name, and check
 * disk space. It then installs MSXML 6 and .NET 3.5, extracts and runs SQL Server setup with a
 * generated configuration file, and finally restarts the new service. Installer files are looked
 * for on the CD path, then in the temp folder, and are otherwise downloaded by FTP. The steps
 * share state through fields such as _Params, _InstanciaName, _FolderTmp, _logFile and
 * _DirectorioLog, and each step relies on the earlier ones having filled them; failures set
 * _MsgError and write to the log.
 */
using Criptografia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using eTiposAviso = Instalador.eTiposAviso;

namespace Instalador.Clases
{
    public class Sqlserver
    {
        /// <summary>
        /// Suffix put into the names of renamed data folders; folders whose name already contains
        /// it are skipped, so they are never renamed twice.
        /// </summary>
        private const string _MarcaCarpetaDatosAnterior = ".previous_";

        /// <summary>
        /// Worker used for percentage reports. It is null when the parameterless constructor is
        /// used and _Instal has not run yet, and percentage reports are then dropped.
        /// </summary>
        private BackgroundWorker _oWorkerInstal;
        /// <summary>
        /// Chooses between the 64-bit and 32-bit installer; only the SQL 2014 settings read it, and
        /// later versions always use the 64-bit file.
        /// </summary>
        private bool _Sistema64bits = Functions._GetWindows64bits();
        /// <summary>
        /// Set by CreateFolderTemp. It holds downloads, the extracted setup, SQLConfig.ini and, by
        /// default, the log, and it stays empty until _Instal runs.
        /// </summary>
        private string _FolderTmp = "";
        /// <summary>
        /// Remote folder passed to Download both for fetching a file and for checking its size.
        /// </summary>
        private string _FolderFtp = @"sqlserver//sqlexpress";
        public enum VersionSql { Sql2005 = 1, Sql2008 = 2, Sql2012 = 3, Sql2014 = 4, Sql2016 = 5, Sql2017 = 6, Sql2019 = 7, Sql2022 = 8, Sql2025 = 9 };
        /// <summary>
        /// Version installed by _Instal. GetParams only has settings for 2014, 2017, 2019, 2022 and
        /// 2025, so any other value leaves _Params unchanged and gets version "01".
        /// </summary>
        private VersionSql _eTipoSqlserver = VersionSql.Sql2025;
        /// <summary>
        /// Reference version for _VersionSqlServerDemoValida; GetParamsVersion maps it to "16".
        /// </summary>
        private VersionSql _eTipoSqlserverDemo = VersionSql.Sql2022;
        /// <summary>
        /// Log folder of the running setup. It is filled while EjecutarProcesoSqlserver polls and
        /// is read afterwards by CapturarFicheroLog.
        /// </summary>
        private string _DirectorioLog = string.Empty;
        /// <summary>
        /// Last error text for the caller. Steps overwrite it, and InstalFramework35 clears it
        /// after trying activation.
        /// </summary>
        public string _MsgError = "";


        // Delegados
        protected internal delegate void _Mostrar_Progreso(string message);
        /// <summary>
        /// Raised with the new text each time _TextProgreso is assigned; handlers run synchronously
        /// on the thread doing the install.
        /// </summary>
        protected internal event _Mostrar_Progreso _Mostrar_Progreso_Async;
        private string _cTextProgreso;
        /// <summary>
        /// Assigning this property is what pushes the status text out, so steps set it rather than
        /// the backing field.
        /// </summary>
        private string _TextProgreso
        {
            get { return this._cTextProgreso; }
            set
            {
                this._cTextProgreso = value;
                this.ActualizarProgreso();
            }
        }
        /// <summary>
        /// Write-only. Negative values and a missing worker are ignored, and any other value goes
        /// to ReportProgress unchanged, so callers must keep it within 0-100; CalcularProgreso caps
        /// its value at 100.
        /// </summary>
        public int _BarraProgreso
        {
            set
            {
                if (value >= 0)
                {
                    if (_oWorkerInstal != null)
                    {
                        _oWorkerInstal.ReportProgress(value);
                    }
                }
            }
        }

        //  Propiedades
        public ParamsSql _Params = new ParamsSql();
        /// <summary>
        /// Base instance name. GetInstancia may replace it with a suffixed name, and ServiceName,
        /// the config template and the backup folder all use the final value.
        /// </summary>
        public string _InstanciaName = "SQLSAGE50";
        /// <summary>
        /// First location CheckFileProgram searches for installer files.
        /// </summary>
        public string _RutaCd = @"C:\TMP\Sage50\Sage50\sqlexpress";
        /// <summary>
        /// Log path. When it is left empty, CreateLogFile builds one from the temp folder.
        /// </summary>
        public string _logFile = "";
        public bool _ConfigurarMemoria = true;

        public VersionSql _TipoSqlserver
        {
            get { return this._eTipoSqlserver; }
            set { this._eTipoSqlserver = value; }
        }

        // Constructores
        public Sqlserver() {}

        public Sqlserver(BackgroundWorker toWorker)
        {
            this._oWorkerInstal = toWorker;
        }

        //  Métodos
        public bool _Instal(BackgroundWorker toWorker)
        {
            // Replaces any worker that was given to the constructor.
            this._oWorkerInstal = toWorker;

            // Must run before CreateLogFile, because the default log path is built from
            // _FolderTmp.
            this.CreateFolderTemp();
            this.CreateLogFile();
            // GetParams must come before GetInstancia, because CheckInstance reads
            // _Params._folder_reg to detect existing instances.
            if (!this.GetParams()) { return false; }

            if (!this.GetInstancia()) { return false; }
            if (!this.CheckFreeSpace()) { return false; }

            // The result is ignored, so a failed MSXML install does not stop the process.
            this.InstalProgram("msxml6.msi", "XML 6.0");
            if (!this.InstalFramework35()) { return false; }
            if (!this.InstalSqlserver()) { return false; }
            // The result is ignored; the install counts as successful even if the service restart
            // fails.
            this.ServiceReStart();
            return true;
        }

        /// <summary>
        /// Returns the max-memory value, as text, that goes into the config template. Total RAM
        /// gives "2048" at 6 GB or more and "1024" below that, and a reading of 0 returns the
        /// default "1024".
        /// </summary>
        public string _ObtenerMemoriaSql()
        {
            const string lcResultado = "1024";
            ulong lnMemoria = Functions._GetTotalMemoryInBytes();
            if (lnMemoria == 0) { return lcResultado; }

            // Convert.ToInt32 on a decimal rounds to the nearest whole number. For example,
            // 8589934592 bytes gives 8, so the result is 2048; 4294967296 bytes gives 4, so the
            // result is 1024; about 5.6 GB rounds to 6 and so gives 2048.
            int lnMemDisponje = Convert.ToInt32(lnMemoria / 1024M / 1024M / 1024M);
            lnMemDisponje = lnMemDisponje >= 6 ? 2048 : 1024;
            if (lnMemDisponje < 1024) { return lcResultado; }

            string lcMemoriaSql = lnMemDisponje.ToString();
            return lcMemoriaSql;
        }

        /// <summary>
        /// Compares only the major part of a dotted version string with the demo reference version.
        /// For example, "16.0.1000.6" gives 16 ≥ 16, so true; "15.0.2000.5" gives 15, so false. A
        /// blank string or a non-numeric first part gives false.
        /// </summary>
        public bool _VersionSqlServerDemoValida(string tcVersionSql)
        {
            if (string.IsNullOrWhiteSpace(tcVersionSql)) { return false; }

            string lcParamsVersion = this.GetParamsVersion(this._eTipoSqlserverDemo);
            List<string> laVersiones = tcVersionSql.Split('.').ToList();
            if (laVersiones == null || laVersiones.Count == 0) { return false; }

            int lnVersion = 0;
            int lnMinimaVersion = 0;
            if (!int.TryParse(laVersiones[0], out lnVersion)) { return false; }
            if (!int.TryParse(lcParamsVersion, out lnMinimaVersion)) { return false; }

            return lnVersion >= lnMinimaVersion;
        }

        /// <summary>
        /// Fills _Params for the selected version: folders, installer path, embedded config
        /// template and expected log size. It also sets the sa password, and returns false only
        /// when the Azure password cannot be produced.
        /// </summary>
        private bool GetParams()
        {
            switch (this._TipoSqlserver)
            {
                case VersionSql.Sql2014:
                        this._Params._folder = "SQL2014";
                        this._Params._folder_reg = "MSSQL12";
                        this._Params._folder_log_base = @"Microsoft SQL Server\120\Setup Bootstrap\Log\";
                        // Built from the expanded ProgramW6432 folder plus the setup bootstrap log
                        // folder for this major version.
                        this._Params._folder_log = Path.Combine(this.ProgramFilesx86(), this._Params._folder_log_base);
                        // SQL 2014 is the only version with a 32-bit package; the later cases
                        // always use the 64-bit file.
                        this._Params._file = (_Sistema64bits) ? @"sql2014\64bits\Programas\sqlexpr2014_x64.exe" : @"sql2014\32bits\Programas\sqlexpr2014_x86.exe";
                        this._Params._config = Instalador.Properties.Resources.config_sqlserver_2014;
                        this._ConfigurarMemoria = true;
                        Functions._SaveLog(this._logFile, "Versión de SQLSERVER a instalar: " + VersionSql.Sql2014.ToString(), false, true);
                        break;

                    case VersionSql.Sql2017:
                        this._Params._folder = "SQL2017";
                        this._Params._folder_reg = "MSSQL14";
                        this._Params._folder_log_base = @"Microsoft SQL Server\140\Setup Bootstrap\Log\";
                        this._Params._folder_log = Path.Combine(this.ProgramFilesx86(), this._Params._folder_log_base);
                        this._Params._file = @"sql2017\64bits\Programas\sqlexpr2017_x64.exe";
                        this._Params._config = Instalador.Properties.Resources.config_sqlserver_2017;
                        // _folder_size is the log folder size in MB that CalcularProgreso treats
                        // as 100%.
                        this._Params._folder_size = 40;
                        this._ConfigurarMemoria = true;
                        Functions._SaveLog(this._logFile, "Versión de SQLSERVER a instalar: " + VersionSql.Sql2017.ToString(), false, true);
                        break;

                    case VersionSql.Sql2019:
                        this._Params._folder = "SQL2019";
                        this._Params._folder_reg = "MSSQL15";
                        this._Params._folder_log_base = @"Microsoft SQL Server\150\Setup Bootstrap\Log\";
                        this._Params._folder_log = Path.Combine(this.ProgramFilesx86(), this._Params._folder_log_base);
                        this._Params._file = @"sql2019\64bits\Programas\sqlexpr2019_x64.exe";
                        this._Params._config = Instalador.Properties.Resources.config_sqlserver_2019;
                        this._Params._folder_size = 40;
                        this._ConfigurarMemoria = false;
                        Functions._SaveLog(this._logFile, "Versión de SQLSERVER a instalar: " + VersionSql.Sql2019.ToString(), false, true);
                        break;
                           
                    case VersionSql.Sql2022:
                        this._Params._folder = "SQL2022";
                        this._Params._folder_reg = "MSSQL16";
                        this._Params._folder_log_base = @"Microsoft SQL Server\160\Setup Bootstrap\Log\";
                        this._Params._folder_log = Path.Combine(this.ProgramFilesx86(), this._Params._folder_log_base);
                        this._Params._file = @"sql2022\64bits\Programas\sqlexpr2022_x64.exe";
                        this._Params._config = Instalador.Properties.Resources.config_sqlserver_2022;
                        this._Params._folder_size = 40;
                        this._ConfigurarMemoria = false;
                        Functions._SaveLog(this._logFile, "Versión de SQLSERVER a instalar: " + VersionSql.Sql2022.ToString(), false, true);
                        break;

                    case VersionSql.Sql2025:
                        this._Params._folder = "SQL2025";
                        this._Params._folder_reg = "MSSQL17";
                        this._Params._folder_log_base = @"Microsoft SQL Server\170\Setup Bootstrap\Log\";
                        this._Params._folder_log = Path.Combine(this.ProgramFilesx86(), this._Params._folder_log_base);
                        this._Params._file = @"sql2025\64bits\Programas\sqlexpr2025_x64.exe";
                        this._Params._config = Instalador.Properties.Resources.config_sqlserver_2025;
                        this._Params._folder_size = 48;
                        this._ConfigurarMemoria = false;
                        Functions._SaveLog(this._logFile, "Versión de SQLSERVER a instalar: " + VersionSql.Sql2025.ToString(), false, true);
                        break;
                    
                       
                }

            // Set after the switch, so versions without a case still get a value ("01").
            this._Params._version = GetParamsVersion(this._TipoSqlserver);


            // Cleared here so that GetInstancia's emptiness check reflects only its own result.
            this._Params._SqlInstancia = "";


            // For the Azure alliance the password comes from Criptografia. A
            // CryptographicException ends the install with a message in _MsgError.
            if (Functions._EsEmpresaAlianza(Params.eAlianzas.Azure))
            {
                this._Params._SqlPassword = string.Empty;
                try
                {
                    this._Params._SqlPassword = Criptografia.Criptografia._ObtenerPasswordAzureSql();
                    return true;
                }
                catch (System.Security.Cryptography.CryptographicException)
                {
                    this._MsgError = "No se ha podido generar una contraseña segura para SQL Server.";
                    return false;
                }
            }
            else
            {
                // With no license or a demo license a fixed password is used; with a full license
                // it comes from Params._ObtenerPasswordSql.
                string lcLicencia = Params._ObtenerLicenciaInstal();
                if (string.IsNullOrWhiteSpace(lcLicencia) || Params._IsLicenciaDemo(lcLicencia))
                {
                    this._Params._SqlPassword = "<SQL_SA_PASSWORD>";
                }
                else
                {
                    this._Params._SqlPassword = Params._ObtenerPasswordSql("");
                }

                return true;
            }
        }
        /// <summary>
        /// Maps a version to its major number as text, matching the MSSQLnn prefix that GetParams
        /// sets. For example, Sql2019 gives "15", and versions without a case give "01".
        /// </summary>
        private string GetParamsVersion(VersionSql toTipoSqlserver)
        {
            string lcVersion = string.Empty;

            switch (toTipoSqlserver)
            {
                case VersionSql.Sql2014:
                    lcVersion = "12";
                    break;

                case VersionSql.Sql2017:
                    lcVersion = "14";
                    break;

                case VersionSql.Sql2019:
                    lcVersion = "15";
                    break;

                case VersionSql.Sql2022:
                    lcVersion = "16";
                    break;
                case VersionSql.Sql2025:
                    lcVersion = "17";
                    break;
                default:
                    lcVersion = "01";
                    break;
            }

            return lcVersion;
        }

        /// <summary>
        /// Searches for a free instance name: first the base name, then base_2 up to base_49. A
        /// name counts as free when MACHINE\NAME is not in the detected instance list and
        /// CheckInstance finds no registry entry or program folder for it. The chosen name goes to
        /// _InstanciaName, and the full MACHINE\NAME goes to _Params._SqlInstancia.
        /// </summary>
        private bool GetInstancia()
        {
            this._TextProgreso = "Obteniendo instancia de SQLSERVER ...";
            Functions._SaveLog(this._logFile, this._TextProgreso);

            string lcInstanciaName = this._InstanciaName;
            string lcNombreMachine = Functions._GetNameMachine() + @"\";
            string lcInstancia = lcNombreMachine + lcInstanciaName;

            var laInstanciasSQL = Functions._GetInstanciasSQL();
            for (int i = 1; i < 50; i++)
            {
                if (string.IsNullOrEmpty(laInstanciasSQL.Find(item => item == lcInstancia)) && this.CheckInstance(lcInstanciaName))
                {
                    Functions._SaveLog(this._logFile, "Instancia de SQLSERVER a crear: " + lcInstanciaName);
                    this._Params._SqlInstancia = lcInstancia;
                    this._InstanciaName = lcInstanciaName;
                    break;
                }

                // For example, pass i=1 prepares base_2 for the next test. The name built on the
                // last pass (base_50) is never tested.
                lcInstanciaName = this._InstanciaName + "_" + (i + 1).ToString();
                lcInstancia = lcNombreMachine + lcInstanciaName;
            }

            // Still empty here means all 49 candidate names were taken.
            if (string.IsNullOrWhiteSpace(this._Params._SqlInstancia))
            {
                this._MsgError = "No se ha podido obtener instancia de SQLSERVER";
                Functions._SaveLog(this._logFile, this._MsgError, true);
                return false;
            }

            return true;
        }
        private bool CheckFreeSpace()
        {
            this._TextProgreso = "Comprobando espacio en disco ...";
            Functions._SaveLog(this._logFile, this._TextProgreso);

            // Free space on drive C is compared with 6, the Gb figure given in the message.
            double lnFreeSpace = Functions._DiskSpace("C");
			if (lnFreeSpace < 6)
			{
				this._MsgError = "Espacio en disco insuficiente:  " + lnFreeSpace.ToString() +", inferior a 6 Gb";
				Functions._SaveLog(this._logFile, this._MsgError, true);
				return false;
			}

			Functions._SaveLog(this._logFile, "Espacio en disco correcto");
			return true;
        }
        /// <summary>
        /// Expands %ProgramW6432%, which on 64-bit Windows names the 64-bit Program Files folder.
        /// If the variable is not defined, the text comes back unexpanded.
        /// </summary>
        private string ProgramFilesx86()
        {
            return Environment.ExpandEnvironmentVariables("%ProgramW6432%");
        }
        /// <summary>
        /// Returns true when the name looks unused for the current major version. That means there
        /// is no Edition value under the MSSQLnn.NAME\Setup registry key and no MSSQLnn.NAME folder
        /// under ProgramFiles. Registry errors count as no value, and an existing folder alone is
        /// enough to treat the name as taken.
        /// </summary>
        private bool CheckInstance(string tcInstancia)
        {
            string lcEdition = string.Empty;
            try
            {
                lcEdition = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Microsoft\Microsoft SQL Server\" + this._Params._folder_reg + "." + tcInstancia + @"\Setup", "Edition", null);
            }
            catch
            {
                lcEdition = "";
            }

            if (lcEdition == null || string.IsNullOrWhiteSpace(lcEdition))
            {
                // The ProgramFiles variable depends on the bitness of the running process.
                string locRuta = Environment.GetEnvironmentVariable("ProgramFiles");
                string lcFolder = Path.Combine(locRuta, "Microsoft SQL Server\\" + this._Params._folder_reg + "." + tcInstancia);
                if (Directory.Exists(lcFolder))
                {
                    lcEdition = "Express Edition";
                }
            }

            if (lcEdition != null && !string.IsNullOrWhiteSpace(lcEdition)) { return false; }

            return true;
        }
        /// <summary>
        /// Locates the MSI through CheckFileProgram and runs it silently without a restart. It
        /// returns false if the file cannot be found or _Execute reports a failure; details go only
        /// to the log, not to _MsgError.
        /// </summary>
        private bool InstalProgram(string tcFile, string tcNombre)
        {
            string lcRutaFile = String.Empty;
            this._TextProgreso = "Instalando " + tcNombre;
            Functions._SaveLog(this._logFile, this._TextProgreso);

            if (!CheckFileProgram(tcFile, ref lcRutaFile))
            {
                Functions._SaveLog(this._logFile, "No se ha podido instalar " + tcNombre);
                return false;
            }

            string lcFolder = Path.GetDirectoryName(lcRutaFile);
            string lcFileName = Path.GetFileName(lcRutaFile);
            string lcParams = string.Empty;
            lcParams = " /qb /norestart /qn";
            if (!Functions._Execute(lcFolder, lcFileName, lcParams))
            {
                Functions._SaveLog(this._logFile, "Instalación " + tcNombre + " con incidencias (" + Functions._MsgError + ")");
                return false;
            }

            Functions._SaveLog(this._logFile, "Instalación de " + tcNombre + " correcta.");
            return true;
        }
        /// <summary>
        /// Returns true at once when v3.5 is already detected. Otherwise it tries DISM activation
        /// and returns true whatever the outcome, clearing any message that activation set, so a
        /// missing .NET 3.5 only leaves log entries.
        /// </summary>
        private bool InstalFramework35()
        {
            bool llEnabled = false;
            this._TextProgreso = "Instalando .NET Framework 3.5";
            Functions._SaveLog(this._logFile, this._TextProgreso);

            if (Functions._CheckFramework("v3.5")) { return true; }

            Functions._SaveLog(this._logFile, "Inicio proceso de activación de .NET Framework 3.5");
            this._ActivarCaracteristicaWindows("NetFx3", out llEnabled, true);
            this._MsgError = "";

            return true;
        }
        /// <summary>
        /// Runs the SQL Server install. It writes the config file, extracts the package, moves
        /// older Azure data folders aside, runs SETUP.EXE quietly, and confirms that the MSSQL$
        /// service exists. Every failure path removes the whole temp folder; the two failures after
        /// setup has run first record the setup summary log in Params._LogInstalSql.
        /// </summary>
        private bool InstalSqlserver()
        {
            this._TextProgreso = "Instalando SQLSERVER ...";
            Functions._SaveLog(this._logFile, this._TextProgreso);

            var lcParams = string.Empty;
            string lcFileSetup = "SETUP.EXE";

            //  CONFIGURACIÓN INSTALACIÓN
            string lcFileConfig = "";
            // Written before extraction. Having SQLConfig.ini in the temp folder also lets
            // CreateFolderTemp keep the folder when a retry comes within 24 hours.
            CrearFileConfig(ref lcFileConfig);

            //  DESCOMPRIMIR EJECUTABLE
            string lcRutaProgram = string.Empty;
            if (!DescomprimirSetup(lcFileSetup, ref lcRutaProgram))
            {
                this.EliminarTemporal();
                return false;
            }

            // Runs after CrearFileConfig has added INSTALLSQLDATADIR and before setup, so that the
            // data path holds no earlier MSSQL folders when setup starts.
            if (!this.PrepararRutaDatosAlianzaAzure())
            {
                this.EliminarTemporal();
                return false;
            }

            this._TextProgreso = "Instalando SQLSERVER ...";
            lcParams = " /ACTION=INSTALL ";
            lcParams += " /Q ";
            lcParams += " /IAcceptSQLServerLicenseTerms ";
            lcParams += " /SkipRules=RebootRequiredCheck ";
            lcParams += " /SECURITYMODE=SQL ";
            lcParams += " /HIDECONSOLE  ";
            // The password and config path are wrapped in quotes so that spaces survive on the
            // command line; the password is therefore part of the process arguments.
            lcParams += " /SAPWD=" + this.FormatearRuta(this._Params._SqlPassword);
            lcParams += " /CONFIGURATIONFILE=" + this.FormatearRuta(lcFileConfig);

            var startInfo = new ProcessStartInfo();
            startInfo.FileName = Path.Combine(lcRutaProgram, lcFileSetup);
            startInfo.Arguments = lcParams;
            // Output is redirected but never read here; completion is judged from setup's summary
            // log instead.
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            if (!this.EjecutarProcesoSqlserver(startInfo))
            {
                this.CapturarFicheroLog();
                this.EliminarTemporal();
                return false;
            }

            // Needed because setup's completion is judged only from its logs; a missing service
            // means the instance was not created.
            if (!Functions._ServiceExist(this.ServiceName()))
            {
                this._MsgError = "El servicio " + this.ServiceName() + " no existe. SQLServer no se ha instalado correctamente. Por favor, reinicie el equipo y vuelva a instalar. ";
                Functions._SaveLog(this._logFile, this._MsgError, true);
                this.CapturarFicheroLog();
                this.EliminarTemporal();
                return false;
            }
            // Failures inside this step are only logged and do not change the result.
            this.CrearCarpetaBackup();
            Functions._SaveLog(this._logFile, "El proceso de instalación de SQLSERVER ha finalizado correctamente.");
            return true;
        }

        /// <summary>
        /// Makes sure ...\Microsoft SQL Server\MSSQLnn.NAME\MSSQL\Backup exists for the new
        /// instance. CreateDirectory does nothing when the folder already exists, and errors are
        /// only logged.
        /// </summary>
        private void CrearCarpetaBackup()
        {
            string lcFolder = string.Empty;
            try
            {
                lcFolder = Path.Combine(
                    Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles),
                    "Microsoft SQL Server",
                    this._Params._folder_reg + "." + this._InstanciaName,
                    "MSSQL",
                    "Backup");

                bool llFolderExiste = Directory.Exists(lcFolder);
                Directory.CreateDirectory(lcFolder);
                Functions._SaveLog(this._logFile, llFolderExiste ? "La carpeta de copias de seguridad de SQL Server ya existe: " + lcFolder : "Creada la carpeta de copias de seguridad de SQL Server: " + lcFolder);
            }
            catch (Exception loError)
            {
                Functions._SaveLog(this._logFile, "No se ha podido crear la carpeta de copias de seguridad de SQL Server " + lcFolder + " (" + loError.Message + ")", true);
            }
        }

        /// <summary>
        /// Runs only for the Azure alliance with an existing data path. It renames every MSSQL*
        /// subfolder not already carrying the marker, oldest first, to name + marker + UTC time as
        /// yyyyMMddHHmmssfff, adding _1, _2 and so on if that name is taken. For example, MSSQL16.X
        /// becomes MSSQL16.X.previous_ followed by 17 digits. Any error stops the install, and
        /// folders moved before the error stay moved.
        /// </summary>
        private bool PrepararRutaDatosAlianzaAzure()
        {
            if (!Functions._EsEmpresaAlianza(Params.eAlianzas.Azure)) { return true; }

            string lcRutaDestino = Params._AzureRutaSqlPath;
            if (string.IsNullOrWhiteSpace(lcRutaDestino) || !Directory.Exists(lcRutaDestino)) { return true; }

            try
            {
                DirectoryInfo loRuta = new DirectoryInfo(lcRutaDestino);
                // ToArray takes the whole listing before any rename happens, so renamed folders
                // are not picked up again by the same loop.
                foreach (DirectoryInfo loCarpeta in loRuta.GetDirectories()
                    .Where(loCarpeta => loCarpeta.Name.StartsWith("MSSQL", StringComparison.OrdinalIgnoreCase))
                    .Where(loCarpeta => loCarpeta.Name.IndexOf(_MarcaCarpetaDatosAnterior, StringComparison.OrdinalIgnoreCase) < 0)
                    .OrderBy(loCarpeta => loCarpeta.LastWriteTimeUtc)
                    .ThenBy(loCarpeta => loCarpeta.Name, StringComparer.OrdinalIgnoreCase)
                    .ToArray())
                {
                    DateTime lcFechaCarpeta = loCarpeta.LastWriteTimeUtc;
                    string lcNombreBase = loCarpeta.Name + _MarcaCarpetaDatosAnterior + DateTime.UtcNow.ToString("yyyyMMddHHmmssfff");
                    string lcRutaAntigua = Path.Combine(loRuta.FullName, lcNombreBase);
                    int lnIntento = 1;
                    while (Directory.Exists(lcRutaAntigua))
                    {
                        lcRutaAntigua = Path.Combine(loRuta.FullName, lcNombreBase + "_" + lnIntento.ToString());
                        lnIntento++;
                    }

                    Directory.Move(loCarpeta.FullName, lcRutaAntigua);
                    // Sets the renamed folder's write time back to the value read before the move.
                    new DirectoryInfo(lcRutaAntigua).LastWriteTimeUtc = lcFechaCarpeta;
                    Functions._SaveLog(this._logFile, "Renombrada la carpeta de datos de SQL Server " + loCarpeta.FullName + " a " + lcRutaAntigua);
                    this.RegistrarFicherosDatosSqlServer(lcRutaAntigua);
                }
            }
            catch (Exception loError)
            {
                this._MsgError = "No se han podido renombrar las carpetas anteriores de datos de SQL Server (" + loError.Message + ")";
                Functions._SaveLog(this._logFile, this._MsgError, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Logs the file names found in MSSQL\DATA of a renamed folder, sorted case-insensitively.
        /// A missing folder or a listing error is only logged and never fails the caller.
        /// </summary>
        private void RegistrarFicherosDatosSqlServer(string tcRutaInstancia)
        {
            string lcRutaDatosAntigua = Path.Combine(tcRutaInstancia, "MSSQL", "DATA");
            try
            {
                if (!Directory.Exists(lcRutaDatosAntigua))
                {
                    Functions._SaveLog(this._logFile, "No existe la carpeta de datos de SQL Server renombrada: " + lcRutaDatosAntigua);
                    return;
                }

                string[] laFicheros = Directory.GetFiles(lcRutaDatosAntigua)
                    .Select(lcFichero => Path.GetFileName(lcFichero))
                    .OrderBy(lcNombre => lcNombre, StringComparer.OrdinalIgnoreCase)
                    .ToArray();
                Functions._SaveLog(this._logFile,
                    "Ficheros de la carpeta de datos de SQL Server renombrada " + lcRutaDatosAntigua + ": " + (laFicheros.Length == 0 ? "No contiene ficheros." : string.Join(", ", laFicheros)));
            }
            catch (Exception loError)
            {
                Functions._SaveLog(this._logFile, "No se han podido listar los ficheros de datos de SQL Server en " + lcRutaDatosAntigua + " (" + loError.Message + ")");
            }
        }

        /// <summary>
        /// Gets the installer, deletes temp\SQL, and extracts the package into it with /Q
        /// /x:"path". The extractor's result is ignored, and success is decided only by SETUP.EXE
        /// existing afterwards. tcRutaProgram stays "" when the installer cannot be found;
        /// otherwise it points to the extraction folder.
        /// </summary>
        private bool DescomprimirSetup(string tcFileSetup, ref string tcRutaProgram)
        {
            this._TextProgreso = "Descomprimiendo ficheros de SQLSERVER ...";
            string lcRutaFile = string.Empty;
            tcRutaProgram = "";

            //  Descomprimir ejecutable SQLSERVER
            Functions._SaveLog(this._logFile, "Inicio proceso de descompresión de SQLSERVER ...");

            if (!CheckFileProgram(this._Params._file, ref lcRutaFile))
            {
                return false;
            }

            string lcFolder = Path.GetDirectoryName(lcRutaFile);
            string lcFileName = Path.GetFileName(lcRutaFile);
            tcRutaProgram = Path.Combine(this._FolderTmp, "SQL");

			// Por defecto la carpeta destino es SQL, incluso si se está instalando un SQL 2022
			Functions._EliminarCarpeta(tcRutaProgram);

            var lcParams = " /Q /x:" + this.FormatearRuta(tcRutaProgram);

            Functions._Execute(lcFolder, lcFileName, lcParams);
            if (!File.Exists(Path.Combine(tcRutaProgram, tcFileSetup)))
            {
                this._MsgError = "No existe el fichero SETUP.EXE para la instalación de SQLSERVER";
                Functions._SaveLog(this._logFile, this._MsgError, true);
                return false;
            }

            Functions._SaveLog(this._logFile, "Proceso de descompresión finalizado correctamente.");
            return true;
        }

        private bool CrearFileConfig(ref string tcFileConfig)
        {
            this._Params._config = this._Params._config.Replace("<<tcInstancia>>", this._InstanciaName);
            this._Params._config = this._Params._config.Replace("<<lcUsuario>>", Functions._GetNameMachine() + @"\" + Functions._GetNameUser());
            this._Params._config = this._Params._config.Replace("<<MaxMemory>>", this._ObtenerMemoriaSql());
            this.ConfigurarRutaDatosAlianzaAzure();

            tcFileConfig = Path.Combine(this._FolderTmp, "SQLConfig.ini");
            Functions._EliminarFichero(tcFileConfig);
            Functions._SaveLog(tcFileConfig, this._Params._config, false, false);

            return true;
        }

        /// <summary>
        /// Appends an INSTALLSQLDATADIR="path" line, with the path trimmed and quoted. This happens
        /// only for the Azure alliance with a non-blank path.
        /// </summary>
        private void ConfigurarRutaDatosAlianzaAzure()
        {
            if (!Functions._EsEmpresaAlianza(Params.eAlianzas.Azure)) { return; }

            string lcRutaSql = Params._AzureRutaSqlPath;
            if (string.IsNullOrWhiteSpace(lcRutaSql)) { return; }

            lcRutaSql = "\"" + lcRutaSql.Trim() + "\"";
            this._Params._config += Environment.NewLine;
            this._Params._config += "INSTALLSQLDATADIR=" + lcRutaSql + Environment.NewLine;
            Functions._SaveLog(this._logFile, "Configurada la ruta de datos de SQL Server para la alianza Azure: " + lcRutaSql);
        }

        /// <summary>
        /// Stops and then starts the instance service. It returns true only when both succeed, and
        /// the start is skipped if the stop fails.
        /// </summary>
        private bool ServiceReStart()
        {
            bool llParado = false;

            Functions._SaveLog(this._logFile, "Reiniciar servicio");
            var loServicio = this.ServiceName();
            if (this.ServiceStop(loServicio))
            {
                if (this.ServiceStart(loServicio))
                {
                    llParado = true;
                }
            }
            return llParado;
        }

        /// <summary>
        /// Stops the service if it is Running, then waits for Stopped. Any exception, for example
        /// for a service that does not exist, is logged and gives false.
        /// </summary>
        private bool ServiceStop(string tcService)
        {
            bool llParado = false;

            Functions._SaveLog(this._logFile, "Parar el servicio " + tcService);
            ServiceController _service = new ServiceController(tcService);
            try
            {
                if (_service != null)
                {
                    if (_service.Status == ServiceControllerStatus.Running)
                    {
                        _service.Stop();
                    }
                }

                // WaitForStatus without a timeout blocks until the status is Stopped.
                _service.WaitForStatus(ServiceControllerStatus.Stopped);
                _service.Close();
                llParado = true;
                Functions._SaveLog(this._logFile, "El servicio se ha parado correctamente");
            }
            catch (Exception ex)
            {
                Functions._SaveLog(this._logFile, "El servicio no se ha parado (" + ex.Message);
            }

            return llParado;

        }

        /// <summary>
        /// Wraps the text in double quotes without escaping anything inside it.
        /// </summary>
        private string FormatearRuta(string tcRuta)
        {
            return "\"" + tcRuta + "\"";
        }

        /// <summary>
        /// Starts the service unless it is Running, then polls once per second while it is
        /// StartPending. Any final state other than Running throws into the catch, which logs the
        /// state and returns false.
        /// </summary>
        private bool ServiceStart(string tcService)
        {
            bool llIniciado = false;

            Functions._SaveLog(this._logFile, "Iniciar el servicio " + tcService);
            ServiceController _service = new ServiceController(tcService);
            try
            {
                if (_service != null)
                {
                    if (_service.Status != ServiceControllerStatus.Running)
                    {
                        _service.Start();
                    }
                }

                _service.Refresh();
                while (_service.Status == ServiceControllerStatus.StartPending)
                {
                    Thread.Sleep(1000);
                    _service.Refresh();
                }
                if (_service.Status != ServiceControllerStatus.Running)
                {
                    throw new InvalidOperationException("Estado del servicio: " + _service.Status.ToString());
                }
                _service.Close();
                llIniciado = true;
                Functions._SaveLog(this._logFile, "El servicio se ha iniciado correctamente");
            }
            catch (Exception ex)
            {
                Functions._SaveLog(this._logFile, "El servicio no se ha iniciado (" + ex.Message);
            }

            return llIniciado;

        }

        /// <summary>
        /// Windows service name of a named instance, e.g. MSSQL$NAME.
        /// </summary>
        private string ServiceName()
        {
            return "MSSQL$" + this._InstanciaName;
        }


        /// <summary>
        /// Enables a Windows optional feature through DISM. System32 is used when the OS is 32-bit,
        /// when the Sysnative file exists, or when llSistema32 is true, and InstalFramework35
        /// passes true. The feature is queried first and nothing is run if it is reported enabled;
        /// otherwise /Enable-Feature /All /NoRestart runs and the query is repeated. tlEnabled is
        /// set only when the first query succeeds.
        /// </summary>
        public bool _ActivarCaracteristicaWindows(string tcCar, out bool tlEnabled, bool llSistema32 = false)
        {
            tlEnabled = false;

            var lcResult = "";
            var lcDism = @"C:\WINDOWS\SYSNATIVE\DISM.EXE";
            if (!Environment.Is64BitOperatingSystem || File.Exists(lcDism) || llSistema32)
            {
                lcDism = @"C:\WINDOWS\SYSTEM32\DISM.EXE";
            }

            var lcParams = @" /online /get-featureinfo /featurename:" + tcCar + " /English";
            if (this.ComprobarCaracteristica(lcDism, lcParams))
            {
                // The log text names .NET Framework 3.5 whatever feature tcCar names.
                Functions._SaveLog(this._logFile, ".NET Framework 3.5 se ha activado correctamente");
                tlEnabled = true;
                return true;
            }

            var startInfo = new ProcessStartInfo();
            startInfo.FileName = lcDism;
            startInfo.Arguments = " /Online /Enable-Feature /FeatureName:" + tcCar + " /All /NoRestart";   // dism
            startInfo.WindowStyle = ProcessWindowStyle.Minimized;
            startInfo.RedirectStandardOutput = false;
            if (EjecutarProceso(startInfo, ref lcResult))
            {
                if (ComprobarCaracteristica(lcDism, lcParams))
                {
                    Functions._SaveLog(this._logFile, "Se ha activado .NET Framework 3.5");
                    return true;
                }
            }

            this._MsgError = "No se ha podido instalar/activar .NET Framework versión 3.5. Por favor, revise que tenga todas las actualizaciones de Windows.";
            Functions._SaveLog(this._logFile, this._MsgError, true);

            return false;
        }
        /// <summary>
        /// Runs DISM with the given arguments and returns true when the captured output,
        /// uppercased, contains "ENABLED". A failure to run the process gives false.
        /// </summary>
        private bool ComprobarCaracteristica(string tcRuta, string tcCommand)
        {

            var lcResult = "";
            bool llActivado = false;
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = tcRuta;
            startInfo.Arguments = tcCommand;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            if (this.EjecutarProceso(startInfo, ref lcResult))
            {
                llActivado = lcResult.ToUpper().Contains("ENABLED");
            }

            return llActivado;
        }
        /// <summary>
        /// Runs setup and watches its bootstrap log folder to decide when it has finished. Before
        /// the start it records the newest log folder and the End time in summary.txt. Every 5
        /// seconds it re-reads the newest folder; once that differs from the recorded one, it
        /// updates progress and stops waiting when summary.txt shows a new End time. The loop also
        /// ends when the process exits or stops responding, and only an exception returns false.
        /// </summary>
        private bool EjecutarProcesoSqlserver(ProcessStartInfo startInfo)
        {
            // Recupero los directorios actual y de Log para comprobar que se está ejecutando el proceso
            // Capturo el Summary-nombre.txt para comprobar que ha finalizado el proceso

            bool llOk = true;
            string lcEndTime = string.Empty;
            this._DirectorioLog = string.Empty;
            string lcDir_Log_Ultimo = this.ObtenerCarpetaLog(this._Params._folder_log);
            Functions._SaveLog(this._logFile, "Última carpeta de instalación: " + (string.IsNullOrWhiteSpace(lcDir_Log_Ultimo) ? "No existe" : lcDir_Log_Ultimo));
            string lcEndTimeAnterior = this.GetInfoFicheroLog(this._Params._folder_log, "summary.txt", "End time:");
            Functions._SaveLog(this._logFile, "Última fecha de instalación: " + (string.IsNullOrWhiteSpace(lcEndTimeAnterior) ? "No existe" : lcEndTimeAnterior));

            Process exeProcess = new Process();
            exeProcess.StartInfo = startInfo;

            exeProcess.EnableRaisingEvents = false;

            Functions._SaveLog(this._logFile, "Inicio instalación SQLServer");

            bool llFirstResultado = true;
            try
            {
                exeProcess.Start();
                while (!exeProcess.HasExited && exeProcess.Responding)
                {
                    Thread.Sleep(5000);

                    this._DirectorioLog = this.ObtenerCarpetaLog(this._Params._folder_log);

                    if (llFirstResultado)
                    {
                        Functions._SaveLog(this._logFile, "Carpeta de registro de SQLSERVER " + this._DirectorioLog);
                        llFirstResultado = false;
                    }

                    if (!string.IsNullOrWhiteSpace(this._DirectorioLog))
                    {
                        // A log folder equal to the one recorded before the start belongs to an
                        // earlier run, so it is ignored.
                        if (string.IsNullOrWhiteSpace(lcDir_Log_Ultimo) || lcDir_Log_Ultimo != this._DirectorioLog)
                        {
                            this.CalcularProgreso(this._DirectorioLog);

                            // Checkear fin instalación
                            lcEndTime = this.GetInfoFicheroLog(this._Params._folder_log, "summary.txt", "End time:");
                            if (!string.IsNullOrWhiteSpace(lcEndTime) && lcEndTime != lcEndTimeAnterior)
                            {
                                Functions._SaveLog(this._logFile, "Ha finalizado el proceso de instalación: " + lcEndTime);
                                llOk = true;
                                break;
                            }
                        }
                    }

                    // Processes pending Windows messages between polls.
                    Application.DoEvents();
                }

                llOk = true;
            }
            catch (Exception ex)
            {
                this._MsgError = "Se ha producido un error durante la instalación (" + ex.Message + ")";
                Functions._SaveLog(this._logFile, this._MsgError, true);
                llOk = false;
            }

            // Reached with false only through the exception handler.
            if (!llOk)
            {
                Functions._SaveLog(this._logFile, "El proceso de instalación de SQLSERVER no ha terminado", true);

                if (!string.IsNullOrWhiteSpace(this._DirectorioLog))
                {
                    // Reads the Exit message line from the summary file in the current run's log
                    // folder.
                    var lcMessage = this.GetInfoFicheroLog(this._DirectorioLog, "summary*.txt", @"Exit message:");
                    lcMessage = string.IsNullOrWhiteSpace(lcMessage) ? "El proceso de instalación ha finalizado con incidencias" : lcMessage;
                    this._MsgError = "Se ha capturado la incidencia del proceso de instalación." + Environment.NewLine + "Mensaje: " + lcMessage;
                    Functions._SaveLog(this._logFile, this._MsgError, true);
                }


                return false;
            }


            return true;
        }

        /// <summary>
        /// Deletes the whole temp folder, downloaded installers included, so a later run finds no
        /// cached files there.
        /// </summary>
        private void EliminarTemporal()
        {
            if (!string.IsNullOrWhiteSpace(this._FolderTmp))
            {
                Functions._EliminarCarpeta(this._FolderTmp);
            }
        }

        /// <summary>
        /// Turns the size of the current setup log folder into a percentage of the expected
        /// _folder_size. For example, 20 MB with _folder_size 40 gives 50, and 60 MB gives 150,
        /// which is capped to 100.
        /// </summary>
        private void CalcularProgreso(string tcDirLog)
        {
            // calcular progreso
            int lnStep = GetSizeFolder(tcDirLog);
            lnStep = (lnStep * 100) / this._Params._folder_size;
            lnStep = lnStep > 100 ? 100 : lnStep;
            _BarraProgreso = lnStep;
        }

        /// <summary>
        /// Starts a process and, when output is redirected, collects stdout with ReadToEnd; that
        /// call returns once the process closes its output, and then the method waits for exit. It
        /// returns true whenever the process could be started, whatever its exit code. Exceptions
        /// are logged and give false.
        /// </summary>
        private bool EjecutarProceso(ProcessStartInfo startInfo, ref string tcResult)
        {
            tcResult = "";
            bool llOk = true;

            var proc = new Process();
            proc.StartInfo = startInfo;
            proc.EnableRaisingEvents = true;
            try
            {
                proc.Start();
                while (!proc.HasExited && proc.Responding)
                {
                    if (startInfo.RedirectStandardOutput)
                        tcResult += Environment.NewLine + proc.StandardOutput.ReadToEnd();
                }

                proc.WaitForExit();
                proc.Close();
                llOk = true;
            }
            catch (Exception ex)
            {
                Functions._SaveLog(this._logFile, "Se ha producido incidencia al ejecutar proceso " + startInfo.FileName + " (" + ex.Message + ")");
                llOk = false;
            }

            return llOk;

        }

        /// <summary>
        /// Finds the first file matching tcFiltro under tcRuta and the first line in it containing
        /// tcClave. It returns the text after that line's first colon, trimmed and passed through
        /// FormatTexto; for example, "Exit message:   Passed" gives "Passed". The result is empty
        /// when there is no file, no matching line, or no colon after position 0.
        /// </summary>
        private string GetInfoFicheroLog(string tcRuta, string tcFiltro, string tcClave)
        {
            string lcResult = string.Empty;
            string lcFileResumen = string.Empty;
            if (!this.ObtenerFichero(tcRuta, tcFiltro, ref lcFileResumen)) { return lcResult; }

            var laLineas = Functions._ReadFile(lcFileResumen).Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            string lcLinia = string.Empty;
            foreach (var lcLinea in laLineas)
            {
                if (lcLinea.Contains(tcClave))
                {
                    lcLinia = lcLinea;
                    break;
                }
            }

            if (!string.IsNullOrWhiteSpace(lcLinia))
            {
                // Only the first colon splits the line, so colons inside a time value remain in
                // the result.
                int lnPos = lcLinia.IndexOf(":");
                if (lnPos > 0)
                {
                    lcResult = lcLinia.Substring(lnPos + 1).Trim();
                    lcResult = this.FormatTexto(lcResult);
                }
            }

            return lcResult;
        }

        /// <summary>
        /// Returns the first file matching tcFiltro directly in tcRuta, in the order GetFiles lists
        /// them. It gives false when the folder is missing, the listing fails or nothing matches.
        /// </summary>
        private bool ObtenerFichero(string tcRuta, string tcFiltro, ref string tcFile)
        {
            tcFile = "";
            if (!Directory.Exists(tcRuta)) { return false; }

            DirectoryInfo ldDir = new DirectoryInfo(tcRuta);
            if (ldDir == null) { return false; }

            List<FileInfo> laFiles = null;
            try
            {
                laFiles = ldDir.GetFiles(tcFiltro).ToList();
            }
            catch
            { }

            if (laFiles == null || laFiles.Count == 0) { return false; }

            tcFile = laFiles[0].FullName;
            if (!File.Exists(tcFile)) { return false; }

            return true;
        }

        /// <summary>
        /// Total size of all files under tcFolder, subfolders included, in whole MB. Integer
        /// division is used, so 1.9 MB counts as 1.
        /// </summary>
        private int GetSizeFolder(string tcFolder)
        {
            long lnSize = 0;
            DirectoryInfo dInfo = new DirectoryInfo(tcFolder);
            foreach (FileInfo fInfo in dInfo.GetFiles("*", SearchOption.AllDirectories))
            {
                lnSize += fInfo.Length;
            }

            return Convert.ToInt16(lnSize / 1024 / 1024);
        }
        /// <summary>
        /// Replaces four fixed two-character sequences in text read from setup logs with the
        /// letters á, ó, é and í.
        /// </summary>
        private string FormatTexto(string tcMsg)
        {
            tcMsg = tcMsg.Replace("Ã¡", "á");
            tcMsg = tcMsg.Replace("Ã³", "ó");
            tcMsg = tcMsg.Replace("Ã©", "é");
            tcMsg = tcMsg.Replace("Ã\u00AD", "í");
            return tcMsg;
        }


        /// <summary>
        /// Looks for an installer file in three places in order: _RutaCd, then _FolderTmp, where a
        /// file counts only if its size is above 0. Otherwise it downloads the file by FTP from
        /// _FolderFtp into the temp folder and checks its size against the server. On success
        /// tcRutaFile is the local path with backslash separators.
        /// </summary>
        private bool CheckFileProgram(string tcFile, ref string tcRutaFile)
        {
            // Comprobar si existe en el CD 
            Functions._SaveLog(this._logFile, "Comprobación fichero " + tcFile);

            string lcRutaFile = Path.Combine(this._RutaCd, tcFile);
            if (Functions._GetFileSize(lcRutaFile) > 0)
            {
                tcRutaFile = lcRutaFile;
                return true;
            }

            Functions._SaveLog(this._logFile, "El fichero no se encuentra en el CD");
            lcRutaFile = Path.Combine(this._FolderTmp, tcFile);
            if (Functions._GetFileSize(lcRutaFile) > 0)
            {
                tcRutaFile = lcRutaFile;
                return true;
            }

            Functions._SaveLog(this._logFile, "El fichero no se encuentra en la carpeta de descarga");

            // Descargar fichero FTP
            string lcRutaFileDownload = "";
            var loDown = new Download();
            loDown._Download_Progress_Even_Async += new Download._Donwload_Progress_Handler(this.LoDown__Download_Progress_Even_Async);

            // The relative path used for the download has '//' separators in place of backslashes.
            tcFile = tcFile.Replace("\\", "//");
            this.CreateFolderDownload(tcFile);
            Functions._SaveLog(this._logFile, "Bajar el fichero del FTP");
            if (!loDown._DownloadFileAsync(this._FolderFtp, tcFile, this._FolderTmp, ref lcRutaFileDownload, true))
            {
                this._MsgError = "No se ha podido bajar el fichero del FTP(" + loDown._MsgError + ")";
                Functions._SaveLog(this._logFile, this._MsgError, true);
                return false;
            }

            if (!loDown._CheckFileSize(this._FolderFtp, tcFile, lcRutaFileDownload))
            {
                this._MsgError = "El fichero descargado no tiene el tamaño correcto (" + loDown._MsgError + ")";
                Functions._SaveLog(this._logFile, this._MsgError, true);
                return false;
            }

            Functions._SaveLog(this._logFile, "Fichero descargado correctamente.");
            lcRutaFileDownload = lcRutaFileDownload.Replace("/", "\\");
            tcRutaFile = lcRutaFileDownload;
            return true;
        }

        /// <summary>
        /// Makes sure _FolderTmp exists, then creates each directory segment of tcFolder under it.
        /// When the directory part has fewer than two segments it stops after the temp folder;
        /// "msxml6.msi", for example, has none.
        /// </summary>
        private void CreateFolderDownload(string tcFolder)
        {
            var laCarpetas = new string[] { };

            string lcPath = this._FolderTmp;
            if (!Directory.Exists(lcPath))
            {
                Functions._CreateFolderTemp(lcPath);
            }

            tcFolder = Path.GetDirectoryName(tcFolder);
            laCarpetas = tcFolder.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (laCarpetas.Count() < 2) { return; }

            foreach (var lcCarpeta in laCarpetas)
            {
                lcPath = Path.Combine(lcPath, lcCarpeta);
                if (!Directory.Exists(lcPath))
                {
                    Functions._CreateFolderTemp(lcPath);
                }
            }
        }

        /// <summary>
        /// Returns the subfolder of tcFolder whose path sorts first in descending order. It returns
        /// empty when there are no subfolders or the listing fails.
        /// </summary>
        private string ObtenerCarpetaLog(string tcFolder)
        {
            var lcResult = "";
            var laFolders = this._GetFolders(tcFolder, "*");
            if (laFolders.Any())
            {
                lcResult = laFolders.OrderByDescending(v => v).First().ToString();
            }

            return lcResult;
        }

        /// <summary>
        /// Any error, such as a missing folder or denied access, gives an empty list.
        /// </summary>
        private List<string> _GetFolders(string tcFolder, string searchPattern)
        {
            try
            {
                return Directory.GetDirectories(tcFolder, searchPattern).ToList();
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Download progress handler that updates the status text and the percentage. Any
        /// exception, such as one from a missing worker, is swallowed, so reporting never
        /// interrupts the download.
        /// </summary>
        private void LoDown__Download_Progress_Even_Async(System.Net.DownloadProgressChangedEventArgs evento)
        {
            try
            {
                this._TextProgreso = "Descargando ficheros de instalación (" + evento.ProgressPercentage.ToString() + " %) ...";
                this._oWorkerInstal.ReportProgress(evento.ProgressPercentage);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Keeps a log path the caller has already set; otherwise it asks Functions for one based
        /// on the temp folder. It always returns true.
        /// </summary>
        private bool CreateLogFile(string tcLog = "")
        {
            if (string.IsNullOrWhiteSpace(this._logFile))
            {
                this._logFile = Functions._GetFileLog(this._FolderTmp);
            }

            Functions._SaveLog(this._logFile, "Carpeta temporal de descarga " + this._FolderTmp);
            return true;
        }

        /// <summary>
        /// Points _FolderTmp at a fixed subfolder of the user temp path. It deletes and recreates
        /// the folder unless the folder holds a SQLConfig.ini written within the last 24 hours, in
        /// which case the contents, earlier downloads included, are kept for reuse. For example, a
        /// config written 30 hours ago means the folder is wiped. It always returns true.
        /// </summary>
        private bool CreateFolderTemp()
        {
            bool llInstalEnCurso = false;
            this._FolderTmp = Path.Combine(Path.GetTempPath(), "Sage50Sqlserver");
            if (!Directory.Exists(this._FolderTmp))
            {
                llInstalEnCurso = true;
            }

            if (!llInstalEnCurso)
            {
                string lcFileConfig = Path.Combine(this._FolderTmp, "SQLConfig.ini");
                if (!File.Exists(lcFileConfig))
                {
                    llInstalEnCurso = true;
                }
                else
                {
                    DateTime lcLastWrite = System.IO.File.GetLastWriteTime(lcFileConfig);
                    if ((DateTime.Now - lcLastWrite).TotalHours > 24)
                    {
                        // El fichero de configuración tiene más de 24 horas
                        llInstalEnCurso = true;
                    }
                }
            }

            if (llInstalEnCurso)
            {
                Functions._EliminarCarpeta(this._FolderTmp);
            }
            Functions._CreateFolderTemp(this._FolderTmp);

            return true;
        }
        /// <summary>
        /// Raises _Mostrar_Progreso_Async with the current text when a handler is attached.
        /// </summary>
        private void ActualizarProgreso()
        {
            if (this._Mostrar_Progreso_Async != null)
            {
                this._Mostrar_Progreso_Async(this._TextProgreso);
            }
        }

        /// <summary>
        /// Stores in Params._LogInstalSql the summary file from the current setup log folder. It
        /// falls back to summary.txt at the top of the version's log folder, and leaves the value
        /// empty when neither is found.
        /// </summary>
        private void CapturarFicheroLog()
        {
            var lcFileLog = string.Empty;
            Params._LogInstalSql = string.Empty;
            if (!string.IsNullOrWhiteSpace(this._DirectorioLog) && this.ObtenerFichero(this._DirectorioLog, "summary*.txt", ref lcFileLog))
            {
                Params._LogInstalSql = lcFileLog;
                return;
            }

            lcFileLog = string.Empty;
            if (this.ObtenerFichero(this._Params._folder_log, "summary.txt", ref lcFileLog))
            {
                Params._LogInstalSql = lcFileLog;
            }
        }

    }
}
