/*
 * Holds the settings of the offline-communications setup wizard and moves them between data rows
 * and the store. The settings cover central or branch role, FTP or OneDrive transport, FTP
 * account, reception backup, send and receive times, deletion flags and log retention.
 * ComprobacionesPrevias gates the wizard. Cargar_Variables fills the properties from the variable
 * rows of IdConf, the UI edits them, and the Save_* methods write them back as strings: booleans
 * as ".T."/".F." and the FTP account as an encrypted "~"-joined string. CancelarAsistente undoes
 * those writes. Most persistence is delegated to the injected data access or to units of work
 * taken from the dependency injector.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Interfaz;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using ew = brinoria;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// One instance carries the whole wizard state between panels. Setting CodigoSucursal already
    /// queries the data access, so the object must be built with the data-access constructor before
    /// any property that reaches the store is used.
    /// </summary>
    internal class AsistenteOfflineBizRule
    {
        // objeto para pasarle las propiedades generales desde los paneles al mantenimiento
        public BindingList<MultiConfDto> source = new BindingList<MultiConfDto>();

        // da instancia
        private IAsistenteOfflineDA _asistenteOfflineDA;
        /// <summary>
        /// Used only to start the customer-risk calculation in the background.
        /// </summary>
        private IOfflineDA _offlineDA;
        /// <summary>
        /// Read in CancelarAsistente to list MultConf rows. The other methods open their own unit
        /// of work from the injector, and that one is disposed at the end of each using block.
        /// </summary>
        private readonly IOfflineUnitOfWork _offlineUnitOfWork;

        /// <summary>
        /// Lazily created shared instance. It is built with the data access taken from the
        /// dependency injector.
        /// </summary>
        private static AsistenteOfflineBizRule _instance;
        public static AsistenteOfflineBizRule Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The constructor resolves IOfflineUnitOfWork and IOfflineDA as well, so all
                    // three interfaces must be registered in the injector before the first access
                    // to Instance.
                    _instance = new AsistenteOfflineBizRule(DependencyInjector.Instance.Retrieve<IAsistenteOfflineDA>());
                }

                return _instance;
            }
        }

        // datos de la cuenta ftp
        public FtpUserData ftp_user_data;

        // sucursal actual cuando el grupo es sucursal
        private DataRow sucursal;

        // Id de conexion del tabrnetso
        public int IdConf { get; set; }

        // variables del asistente
        public bool Procesos { get; set; }
        public bool Enviar { get; set; }
        public bool Recibir { get; set; }

        // backup de envio
        public bool BackupSel { get; set; }

        // número de archivos que se guardarán en el backup de envío
        public int BackupNumArchivos { get; set; }

        // almacenaremos los meses de firero que se guardaran
        public enum UltimoLog
        {
            /// <summary>
            /// The numeric value is the month count stored in UltimoLogCentral and persisted as
            /// ULTIMOLOG; the Description text is only the display label.
            /// </summary>
            [Description("1 Mes")] Mes = 1,
            [Description("3 Meses")] Trimestre = 3,
            [Description("6 Meses")] Semestre = 6,
            [Description("12 Meses")] Anyo = 12,
        }

        // con esta si accedo y la de alumno me permitira guardar/cargar el valor el de OfflineBizRule
        public UltimoLog Ultimo_Log
        {
            // Goes from int to string to enum, for example 3 gives "3" and then Trimestre.
            // Enum.Parse accepts numeric strings that match no member, so a stored 5 comes back as
            // (UltimoLog)5 rather than throwing.
            get { return (UltimoLog)Enum.Parse(typeof(UltimoLog), Convert.ToString(UltimoLogCentral)); }
            set { UltimoLogCentral = Convert.ToInt32(value); }
        }

        // para guardar y leer el campo
        public int UltimoLogCentral
        {
            // Backed by _nUltimoLog, which starts at 6 (Semestre) and is replaced by
            // Cargar_Variables when a ULTIMOLOG row exists.
            get { return _nUltimoLog; }
            set { _nUltimoLog = value; }
        }

        private bool _ArticuloSucursal = false;
        /// <summary>
        /// Written only by Save_Config_Grupo on a central, as the ENVIOARTICULOS variable.
        /// </summary>
        public bool ArticuloSucursal
        {
            get { return _ArticuloSucursal; }
            set { _ArticuloSucursal = value; }
        }

        private bool _EliminarMantesSucursal = false;
        /// <summary>
        /// Saved by Save_Config_Grupo as DELETE_CEN_MANT on a central. Cargar_Variables loads that
        /// variable into Delete_Cen_Mant instead, so this flag keeps its default after a load.
        /// </summary>
        public bool EliminarMantesSucursal
        {
            get { return _EliminarMantesSucursal; }
            set { _EliminarMantesSucursal = value; }
        }

        private bool _EliminarDocsSucursal = false;
        /// <summary>
        /// Saved by Save_Config_Grupo as DELETE_CEN_DOC on a central. Cargar_Variables fills
        /// Delete_Cen_Doc, not this flag.
        /// </summary>
        public bool EliminarDocsSucursal
        {
            get { return _EliminarDocsSucursal; }
            set { _EliminarDocsSucursal = value; }
        }

        // variables offline
        private int _nUltimoLog = Convert.ToInt32(UltimoLog.Semestre);
        // 1 central / 2 sucursal
        private int TipoOffline = 1;
        /// <summary>
        /// IsCentral and IsSucursal are two views of the same TipoOffline value. Setting either one
        /// to false switches the value to the other role, so exactly one of them is true at any
        /// time.
        /// </summary>
        public bool IsCentral
        {
            get { return TipoOffline == 1; }
            set { if (value) { TipoOffline = 1; } else { TipoOffline = 2; } }
        }
        public bool IsSucursal
        {
            get { return TipoOffline == 2; }
            set { if (value) { TipoOffline = 2; } else { TipoOffline = 1; } }
        }

        // variables de conexion
        // 1 adaptado para utilizar la urla y el number port && 0 lo que es seguirá trabajando como hasta la fecha
        private int _Conexion = 0;
        /// <summary>
        /// Passed unchanged as the connection value when AddConexion_MultConf adds the FTP MultConf
        /// entry.
        /// </summary>
        public int Conexion
        {
            get { return _Conexion; }
            set { _Conexion = value; }
        }

        private string _Servidor = "";
        /// <summary>
        /// Servidor through CarpetaSrv are the flat FTP fields. GetCadenaEncriptada fills them and
        /// AddConexion_MultConf reads them. They are separate from ftp_user_data, which
        /// Cargar_Variables and Save_Variables use.
        /// </summary>
        public string Servidor
        {
            get { return _Servidor; }
            set { _Servidor = value; }
        }

        private string _Usuario = "";
        public string Usuario
        {
            get { return _Usuario; }
            set { _Usuario = value; }
        }

        private string _Password = "";
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        private int _Puerto = 0;
        public int Puerto
        {
            get { return _Puerto; }
            set { _Puerto = value; }
        }

        private string _Proxy = "";
        public string Proxy
        {
            get { return _Proxy; }
            set { _Proxy = value; }
        }

        private bool _Use_SSL_TLS = false;
        public bool Use_SSL_TLS
        {
            get { return _Use_SSL_TLS; }
            set { _Use_SSL_TLS = value; }
        }

        private bool _Validate_Server_Cert = false;
        public bool Validate_Server_Cert
        {
            get { return _Validate_Server_Cert; }
            set { _Validate_Server_Cert = value; }
        }

        private bool _FTP_Activo = true;
        /// <summary>
        /// Defaults to true, the same value GetCadenaEncriptada restores when the decrypted string
        /// has an unexpected field count.
        /// </summary>
        public bool FTP_Activo
        {
            get { return _FTP_Activo; }
            set { _FTP_Activo = value; }
        }

        private string _CarpetaSrv = "";
        public string CarpetaSrv
        {
            get { return _CarpetaSrv; }
            set { _CarpetaSrv = value; }
        }

        // variable que almacena la ruta donde se guardará
        // el campo ruta cuando el tipo de conexion sea OneDrive
        public string CuentaOneDrive { get; set; } = "";
        public string RutaOneDrive { get; set; } = "";

        // para obtener la cadena que accede y que la puedo desencriptar/encriptar
        private string _ConfiguracionFtp = "";
        public string ConfiguracionFtp
        {
            get { return _ConfiguracionFtp; }
            set { _ConfiguracionFtp = value; }
        }

        private string _CodigoSucursal = "";

        /// <summary>
        /// The setter has side effects. A non-null, non-empty code triggers two data-access queries
        /// that refresh Serie_Sucursal and Almacen_Sucursal for that branch. An empty or null code
        /// only clears the stored code and leaves both derived values as they were.
        /// </summary>
        public string CodigoSucursal
        {
            get { return _CodigoSucursal; }
            set
            {
                _CodigoSucursal = value;
                if (!string.IsNullOrEmpty(value))
                {
                    Serie_Sucursal = GetSerieDefectoCurrentSucursal();
                    Almacen_Sucursal = GetAlmacenDefectoCurrentSucursal();
                }

            }
        }
        /// <summary>
        /// Persisted as FILTROPORALMACEN with the ".T."/".F." convention.
        /// </summary>
        public bool FiltroPorAlmacen { get; set; }

        public string Nombre { get; set; } = "Comunicaciones Offline";
        public string Serie_Central { get; set; } = "";
        public string Serie_Sucursal { get; set; } = "";
        public string Almacen_Sucursal { get; set; } = "";


        private int TipoComunicacion = 2;
        /// <summary>
        /// TipoComunicacion is 2 for FTP (the default) and 1 for OneDrive. It is persisted as "FTP"
        /// or "SKYDRIVE", and like IsCentral and IsSucursal, IsFTP and IsOneDrive are always
        /// opposites.
        /// </summary>
        public bool IsFTP
        {
            get { return TipoComunicacion == 2; }
            set { if (value) { TipoComunicacion = 2; } else { TipoComunicacion = 1; } }
        }
        public bool IsOneDrive
        {
            get { return TipoComunicacion == 1; }
            set { if (value) { TipoComunicacion = 1; } else { TipoComunicacion = 2; } }
        }

        public bool EnviarImagenes { get; set; }

        public bool TerminalSeguridad { get; set; }

        // propiedad que guardará a true o false en variables el recalculo de stock tras recibir
        public bool NoRecalculoStockTrasRecibir { get; set; }

        /// <summary>
        /// The three times are stored and saved as raw strings; no format is checked here.
        /// </summary>
        public string Hora_Envio { get; set; } = "";
        public string Hora_Recepcion { get; set; } = "";
        public string Hora_CargaIni { get; set; } = "";
        /// <summary>
        /// Uses 1 for ".T." and 2 for ".F.". Save_Variables writes ".T." only for 1, so any other
        /// number is saved as ".F.".
        /// </summary>
        public int Delete_Cen_Mant { get; set; } = 1;
        public int Delete_Cen_Doc { get; set; } = 1;

        public string BackupPath { get; set; } = "";

        /// <summary>
        /// Filled by Cargar_Variables only when the role is central, and written back row by row by
        /// Save_Sucursales.
        /// </summary>
        public BindingList<Sucursales> _Sucursales = new BindingList<Sucursales>();

        /// <summary>
        /// Saved at the end of Save_Config_Grupo for both roles.
        /// </summary>
        internal ConfigComunicaBizRule _negocioConfigComunica = new ConfigComunicaBizRule();

        // Constructor con parametros
        public AsistenteOfflineBizRule(IAsistenteOfflineDA asistenteOfflineDA)
        {
            // The unit of work and IOfflineDA come from the injector here, not from the caller, so
            // only the wizard data access can be substituted through this constructor.
            _asistenteOfflineDA = asistenteOfflineDA;
            this._offlineUnitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();
            _offlineDA = DependencyInjector.Instance.Retrieve<IOfflineDA>();
        }

        /// <summary>
        /// Leaves the three data-access fields null, so only members that never reach them can be
        /// used on an instance built this way.
        /// </summary>
        public AsistenteOfflineBizRule()
        {
        }

        /// <summary>
        /// Read once when the instance is created. With the shared Instance, a later change to the
        /// company option is not seen by ComprobacionesPrevias.
        /// </summary>
        private bool _llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        /// <summary>
        /// Encrypts and decrypts the "~"-joined FTP account string for load and save.
        /// </summary>
        private clsOffLine toolsOffline = new clsOffLine();

        //************************************************************************************
        public bool ComprobacionesPrevias(Action<string> callback)
        {

            // si no estaba seleccionada la opción se lanza mensaje de advertencia
            if (!_llSerFact)
            {
                // The checks run in a fixed order: invoice series option, then predeterminate
                // fiscal year, then existing role. The first failing check sends its message and
                // returns false, so at most one message is sent per call. A null callback is
                // allowed.
                callback?.Invoke("Para trabajar con el Add-on Comunicaciones Offline se debe activar la opción de empresa ‘Trabajar con series de facturas’ ya que es necesario que la central y las sucursales trabajen con su propia serie de documentos.");
                return false;
            }

            // se recupera el año predeterminado de los diccionarios
            string lcAnyoPredeterminado = DependencyInjector.Instance.Retrieve<ew.interficies.IDiccionariosLoaderDA>().GetAnyEjercicioPredeterminado();

            // se recupera el año de trabajo
            string lcAnyoTrabajo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // si no son iguales el asistente no debe permitir avanzar
            if (lcAnyoPredeterminado.TrimEnd() != lcAnyoTrabajo.TrimEnd())
            {
                callback?.Invoke("No se puede ejecutar el Asistente de configuración porque no está situado en el ejercicio predeterminado. Cambie de ejercicio para poder ejecutar el asistente.");
                return false;
            }

            //Comprobar si el grupo está configurado correctamente
            DataRow[] _resultSearch = _asistenteOfflineDA.GetVariables(IdConf.ToString()).Select("variable = 'TIPOOFFLINE'");
            if (_resultSearch != null && _resultSearch.Count() > 0)
            {
                string lcTotoffline = Convert.ToString(_resultSearch[0]["valor"]).Trim();
                switch (lcTotoffline)
                {
                    case "CENTRAL":
                        callback?.Invoke("El grupo de empresa ya está configurado como Central, si desea modificar alguna configuración deberá hacerlo desde mantenimiento de grupos de empresa, mantenimiento de sucursales o mantenimiento de configuración de comunicaciones según el dato que quiera modificar.");
                        return false;

                    case "SUCURSAL":
                        callback?.Invoke("El grupo de empresa ya está configurado como Sucursal, si desea modificar alguna configuración deberá hacerlo desde mantenimiento de grupos de empresa o mantenimiento de configuración de comunicaciones. Según el dato que quiera modificar será necesario realizar el cambio en la Central.");
                        return false;
                }
            }

            // Reached when the series option is on, the working year equals the predeterminate
            // year ignoring trailing spaces, and the group has no central or branch role yet.
            return true;
        }

        /// <summary>
        /// Copies each variable row of IdConf into the matching property and ignores unknown names.
        /// A later row with the same name overwrites an earlier one, and properties without a row
        /// keep their current values. Format errors are reported through the callback without
        /// stopping the loop. Afterwards the branch list or the current branch row is loaded
        /// according to the resulting role.
        /// </summary>
        public void Cargar_Variables(Action<string> callback)
        {
            // se leen las variables asociadas al asistente presente en el fichero xml
            foreach (DataRow item in _asistenteOfflineDA.GetVariables(IdConf.ToString()).Rows)
            {
                // Names are compared trimmed and upper-cased, so "tipooffline " matches the
                // TIPOOFFLINE case.
                string variable = item["VARIABLE"].ToString().Trim().ToUpper();

                switch (variable)
                {
                    case "TIPOOFFLINE":
                        // Anything other than CENTRAL means branch.
                        string tipo = item["VALOR"].ToString().Trim().ToUpper();

                        if (tipo == "CENTRAL")
                        {
                            this.TipoOffline = 1;
                        }
                        else
                        {
                            this.TipoOffline = 2;
                        }

                        break;

                    case "TIPOCOMUNICACION":
                        // Only "SKYDRIVE", compared case-insensitively, selects OneDrive (1);
                        // "FTP" or any other text selects FTP (2).
                        this.TipoComunicacion = (item["VALOR"].ToString().Trim().ToUpper() == "SKYDRIVE") ? 1 : 2;
                        break;

                    case "CODIGOSUCURSAL":
                        // Goes through the CodigoSucursal setter, so the default series and
                        // warehouse of the branch are looked up at this point in the row loop.
                        this.CodigoSucursal = item["VALOR"].ToString().Trim();
                        break;

                    case "SERIECENTRAL":
                        this.Serie_Central = item["VALOR"].ToString().Trim();
                        break;

                    case "FTP_USER":
                        string cadena = item["VALOR"].ToString().Trim();

                        // The decrypted account is split on '~'. Seven fields is the layout
                        // without the two SSL flags, which then keep the FtpUserData defaults.
                        // Nine fields includes them. Any other count leaves ftp_user_data as it
                        // was, possibly null, and reports an error. Example: "srv~u~p~21~~/in~SI"
                        // gives 7 fields, port 21, an empty proxy and ftp_activo true. A
                        // non-numeric port makes Convert.ToDecimal throw.
                        string[] lcCadena = toolsOffline.Cadena_Desencriptar(cadena).Split('~');

                        if (lcCadena.Length == 7)
                        {
                            this.ftp_user_data = new FtpUserData();
                            ftp_user_data.server = lcCadena[0].Trim();
                            ftp_user_data.user = lcCadena[1].Trim();
                            ftp_user_data.password = lcCadena[2].Trim();
                            ftp_user_data.port = Convert.ToDecimal(lcCadena[3]);
                            ftp_user_data.proxy = lcCadena[4].Trim();
                            ftp_user_data.rutaserv = lcCadena[5].Trim();
                            ftp_user_data.ftp_activo = lcCadena[6].Trim().ToUpper() == "SI";
                        }
                        else if (lcCadena.Length == 9)
                        {
                            this.ftp_user_data = new FtpUserData();
                            ftp_user_data.server = lcCadena[0].Trim();
                            ftp_user_data.user = lcCadena[1].Trim();
                            ftp_user_data.password = lcCadena[2].Trim();
                            ftp_user_data.port = Convert.ToDecimal(lcCadena[3]);
                            ftp_user_data.proxy = lcCadena[4].Trim();
                            ftp_user_data.rutaserv = lcCadena[5].Trim();
                            ftp_user_data.ftp_activo = lcCadena[6].Trim().ToUpper() == "SI";
                            ftp_user_data.use_ssl_tls = lcCadena[7].Trim().ToUpper() == "SI";
                            ftp_user_data.validate_server_cert = lcCadena[8].Trim().ToUpper() == "SI";
                        }
                        else
                        {
                            callback?.Invoke("Configuración incorrecta. Los datos de la cuenta FTP no estan correctamente declarados.");
                        }
                        break;

                    case "ENVIARIMAGENES":
                        // This comparison is exact and case-sensitive, so ".t." reads as false.
                        // The backup flag below is upper-cased first.
                        this.EnviarImagenes = item["VALOR"].ToString().Trim() == ".T.";
                        break;

                    case "BACKUP_RECEP":
                        // The expected layout is "flag|path|count". For example ".T.|C:\bk|5"
                        // gives BackupSel true, path C:\bk and 5 files. A path containing '|'
                        // yields more than three parts and is rejected. A non-numeric count makes
                        // Convert.ToInt32 throw.
                        string[] lcVariable = item["VALOR"].ToString().Split('|');

                        if (lcVariable.Length == 3)
                        {
                            this.BackupSel = lcVariable[0].Trim().ToUpper() == ".T.";
                            this.BackupPath = lcVariable[1].Trim();
                            this.BackupNumArchivos = Convert.ToInt32(lcVariable[2]);
                        }
                        else
                        {
                            callback?.Invoke("Configuración incorrecta. Los datos del Backup no estan correctamente declarados.");
                        }
                        break;

                    case "FILTROPORALMACEN":
                        this.FiltroPorAlmacen = item["VALOR"].ToString().Trim() == ".T.";
                        break;

                    case "TERMINALSEGURIDAD":
                        this.TerminalSeguridad = item["VALOR"].ToString().Trim() == ".T.";
                        break;

                    case "HORA_ENVIO":
                        Hora_Envio = item["VALOR"].ToString().Trim();
                        break;

                    case "HORA_RECEPCION":
                        Hora_Recepcion = item["VALOR"].ToString().Trim();
                        break;

                    case "HORA_CARGAINI":
                        Hora_CargaIni = item["VALOR"].ToString().Trim();
                        break;

                    case "DELETE_CEN_MANT":
                        // ".T." maps to 1 and anything else to 2, which Save_Variables writes back
                        // as ".T."/".F.".
                        Delete_Cen_Mant = (item["VALOR"].ToString().Trim() == ".T.") ? 1 : 2;
                        break;

                    case "DELETE_CEN_DOC":
                        Delete_Cen_Doc = (item["VALOR"].ToString().Trim() == ".T.") ? 1 : 2;
                        break;

                    case "NORECALCULOSTOCKIMP":
                        NoRecalculoStockTrasRecibir = item["VALOR"].ToString().Trim() == ".T.";
                        break;

                    case "ULTIMOLOG":
                        // A blank value falls back to 6 months. Any other integer is accepted even
                        // if it matches no UltimoLog member, and non-numeric text throws.
                        UltimoLogCentral = (item["VALOR"].ToString().Trim() == "") ? Convert.ToInt32(UltimoLog.Semestre) : Convert.ToInt32(item["VALOR"].ToString().Trim());
                        break;
                }
            }

            // Uses the role left after the loop, or central by default if no TIPOOFFLINE row
            // exists. The central path clears _Sucursales before refilling, so repeated loads do
            // not duplicate branches. The branch path fetches the single row for the loaded
            // CodigoSucursal.
            if (TipoOffline == 1)
            {
                sucursal = null;

                DataTable dataTable = _asistenteOfflineDA.GetSucursales();
                _Sucursales.Clear();
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    Sucursales _sucursal = new Sucursales(dataRow);
                    _Sucursales.Add(_sucursal);
                }
            }
            else
            {
                sucursal = _asistenteOfflineDA.GetSucursal(CodigoSucursal);
            }
        }

        /// <summary>
        /// Writes every wizard value for IdConf in the same string formats that Cargar_Variables
        /// parses, one variable per ActualizarVariable call, and always returns true.
        /// </summary>
        public bool Save_Variables(Action<string> callback)
        {
            //guardar las variables generales
            ActualizarVariable(EnumVariables.TIPOCOMUNICACION, ((TipoComunicacion == 1) ? "SKYDRIVE" : "FTP"), this.IdConf);
            ActualizarVariable(EnumVariables.TIPOOFFLINE, ((TipoOffline == 1) ? "CENTRAL" : "SUCURSAL"), this.IdConf);
            ActualizarVariable(EnumVariables.CODIGOSUCURSAL, CodigoSucursal, this.IdConf);

            // guardar varios vaores del FTP
            string toFtp = string.Concat(ftp_user_data.server.Trim(), "~",
                ftp_user_data.user.Trim(), "~",
                ftp_user_data.password.Trim(), "~",
                ftp_user_data.port.ToString().Trim(), "~",
                ftp_user_data.proxy.Trim(), "~",
                ftp_user_data.rutaserv.Trim(), "~",
                (ftp_user_data.ftp_activo ? "SI" : "NO"), "~",
                (ftp_user_data.use_ssl_tls ? "SI" : "NO"), "~",
                (ftp_user_data.validate_server_cert ? "SI" : "NO"));

            // Always saves the nine-field layout, so an account that was read in seven-field form
            // is written back with both SSL flags as "NO". ftp_user_data and its string fields
            // must be non-null, because each one is trimmed.
            string lcCadenaEcnriptada = toolsOffline.Cadena_Encriptar(toFtp);
            ActualizarVariable(EnumVariables.FTP_USER, lcCadenaEcnriptada, this.IdConf);

            // Mirrors the parse in Cargar_Variables: true, "C:\bk" and 5 become ".T.|C:\bk|5".
            string lcBackup = (BackupSel ? ".T." : ".F.");
            lcBackup += "|" + BackupPath.Trim();
            lcBackup += "|" + BackupNumArchivos.ToString();
            ActualizarVariable(EnumVariables.BACKUP_RECEP, lcBackup, this.IdConf);

            ActualizarVariable(EnumVariables.ENVIARIMAGENES, (EnviarImagenes ? ".T." : ".F."), this.IdConf);
            ActualizarVariable(EnumVariables.FILTROPORALMACEN, (FiltroPorAlmacen ? ".T." : ".F."), this.IdConf);

            ActualizarVariable(EnumVariables.TERMINALSEGURIDAD, (TerminalSeguridad ? ".T." : ".F."), this.IdConf);
            ActualizarVariable(EnumVariables.HORA_ENVIO, Hora_Envio, this.IdConf);
            ActualizarVariable(EnumVariables.HORA_RECEPCION, Hora_Recepcion, this.IdConf);
            ActualizarVariable(EnumVariables.HORA_CARGAINI, Hora_CargaIni, this.IdConf);
            // Only the value 1 is written as ".T.", matching the 1/2 mapping used on load.
            ActualizarVariable(EnumVariables.DELETE_CEN_MANT, (Delete_Cen_Mant == 1 ? ".T." : ".F."), this.IdConf);
            ActualizarVariable(EnumVariables.DELETE_CEN_DOC, (Delete_Cen_Doc == 1 ? ".T." : ".F."), this.IdConf);
            ActualizarVariable(EnumVariables.SERIECENTRAL, Serie_Central, this.IdConf);
            ActualizarVariable(EnumVariables.NORECALCULOSTOCKIMP, (NoRecalculoStockTrasRecibir ? ".T." : ".F."), this.IdConf);
            ActualizarVariable(EnumVariables.ULTIMOLOG, UltimoLogCentral.ToString(), this.IdConf);
            return true;
        }

        /// <summary>
        /// Metodo que guarda cada una de las variables del asistente
        /// </summary>
        /// 
        private bool ActualizarVariable(EnumVariables eVariable, object valor, int IdConf)
        {
            // The IdConf parameter hides the property of the same name; callers pass this.IdConf
            // explicitly.
            return _asistenteOfflineDA.ActualizarVariable(eVariable, valor, IdConf);
        }

        /// <summary>
        /// Saves each branch in list order under the current IdConf and returns true once all of
        /// them have run.
        /// </summary>
        public bool Save_Sucursales(Action<string> callback)
        {
            foreach (Sucursales oPerfil in _Sucursales)
            {
                oPerfil._Save(this.IdConf);
            }
            return true;
        }

        /// <summary>
        /// Uses a fresh unit of work and commits after each variable, so the role is already stored
        /// if writing COMUNICAOFFLINE fails. The role is written as CENTRAL or SUCURSAL from
        /// IsCentral.
        /// </summary>
        public void Save_Modo_Operacion()
        {
            using (var unitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
            {
                unitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.TIPOOFFLINE, (IsCentral ? "CENTRAL" : "SUCURSAL"), "C");
                unitOfWork.SaveChanges();

                unitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.COMUNICAOFFLINE, "NET", "C");
                unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// A central first saves the excluded companies through their shared instance, then its
        /// series, article sending, deletion flags and log months, each committed on its own. A
        /// branch stores its code and the branch name looked up from that code. Both roles then
        /// save the communications configuration.
        /// </summary>
        public void Save_Config_Grupo()
        {
            if (IsCentral)  // Guarda configuración del grupo
            {

                offlineEmpExcluBizRule.Instance._Save();

                using (var unitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
                {
                    unitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.SERIECENTRAL, Serie_Central, "C");
                    unitOfWork.SaveChanges();

                    unitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.ENVIOARTICULOS, (ArticuloSucursal ? ".T." : ".F."), "C");
                    unitOfWork.SaveChanges();

                    unitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.DELETE_CEN_MANT, (EliminarMantesSucursal ? ".T." : ".F."), "C");
                    unitOfWork.SaveChanges();

                    unitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.DELETE_CEN_DOC, (EliminarDocsSucursal ? ".T." : ".F."), "C");
                    unitOfWork.SaveChanges();

                    unitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.ULTIMOLOG, UltimoLogCentral.ToString(), "C");
                    unitOfWork.SaveChanges();
                }
            }
            else  // Guarda configuración de la sucursal
            {
                using (var unitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
                {
                    unitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.CODIGOSUCURSAL, CodigoSucursal, "C");
                    unitOfWork.SaveChanges();

                    // The name lookup goes through the wizard data access while the unit of work
                    // is still open.
                    string lcSucursal = Nombre_SucursalAsignada(CodigoSucursal);

                    unitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.NOMBRESUCURSAL, lcSucursal, "C");
                    unitOfWork.SaveChanges();
                }
            }

            _negocioConfigComunica._Save();
        }

        public void CalcularRiesgoClienteOffline()
        {
            // The task is started and not awaited or returned, so this method returns at once and
            // an exception inside the calculation stays in the task instead of reaching the
            // caller.
            Task task = new Task(() =>
            {
                _offlineDA.CalcularRiesgoClienteOffline();
            });
            task.Start();
        }

        public void CrearEjercicio()
        {
            // The role decides how the data access creates the fiscal year.
            _asistenteOfflineDA.CrearEjercicio(IsCentral);
        }

        public void Save_Config_Comunica()
        {
            // The XML is converted to tables first, then saved under the current CodigoSucursal.
            List<DataTable> lstDatatable = ConvertirFicheroXML();

            Save_TablasConfComunica(lstDatatable, CodigoSucursal);
        }

        public DataTable Get_Sucursales(Action<string> callback)
        {
            // Delegates to the static downloader with IdConf and an empty string and returns the
            // branches table it produces.
            DataTable Sucursal = OfflineDownloader.Download_Control_Files_And_Get_Sucursales(IdConf, "");
            return Sucursal;
        }

        public bool Upload_Control_Files(Action<string> callback)
        {
            // Passes 0, the current role and IdConf to the static uploader and returns its result.
            bool llretorno = OfflineUploader.Upload_Control_Files(0, this.IsCentral, this.IdConf);

            return llretorno;
        }

        public bool Upload_Offline_Files(clsOfflineUtils.ReportProgress progressReporter, Action<string> callback, string tcSucursal, bool tlAnterior)
        {
            // Passes DateTime.MinValue twice and DateTime.MaxValue as the date arguments, together
            // with this instance's EnviarImagenes, role and IdConf.
            bool llretorno = OfflineUploader.Upload_Offline_Files(progressReporter, System.DateTime.MinValue, System.DateTime.MinValue, System.DateTime.MaxValue, tcSucursal, this.EnviarImagenes, tlAnterior, this.IsCentral, this.IdConf);

            return llretorno;
        }

        private string GetSerieDefectoCurrentSucursal()
        {
            // Called from the CodigoSucursal setter, so it uses the code that was just assigned.
            return _asistenteOfflineDA.GetSerieDefectoCurrentSucursal(CodigoSucursal);
        }

        private string GetAlmacenDefectoCurrentSucursal()
        {
            return _asistenteOfflineDA.GetAlmacenDefectoCurrentSucursal(CodigoSucursal);
        }

        public bool ComprobarConfiguracionPrincipal()
        {
            return _asistenteOfflineDA.ComprobarConfiguracionPrincipal();
        }
        /// <summary>
        /// Metodo que carga los datos de la cuenta ftp
        /// </summary>
        /// <param name="cadenaEncriptada"></param>
        /// 
        public void GetCadenaEncriptada(string cadenaEncriptada)
        {
            // Fills the flat FTP properties, not ftp_user_data. With seven fields the three flags
            // keep their current values. With nine fields they are set from an exact,
            // case-sensitive "SI". Any other count resets every field to its initial default. A
            // port that is not an integer, such as "21.0", makes Convert.ToInt32 throw.
            clsOffLine _toolsOffline = new clsOffLine();
            string[] lcCadena = _toolsOffline.Cadena_Desencriptar(cadenaEncriptada).Split('~');

            if (lcCadena.Length == 7)
            {
                Servidor = lcCadena[0].Trim();
                Usuario = lcCadena[1].Trim();
                Password = lcCadena[2].Trim();
                Puerto = Convert.ToInt32(lcCadena[3]);
                Proxy = lcCadena[4].Trim();
                CarpetaSrv = lcCadena[5].Trim();
            }
            else if (lcCadena.Length == 9)
            {
                Servidor = lcCadena[0].Trim();
                Usuario = lcCadena[1].Trim();
                Password = lcCadena[2].Trim();
                Puerto = Convert.ToInt32(lcCadena[3]);
                Proxy = lcCadena[4].Trim();
                CarpetaSrv = lcCadena[5].Trim();
                FTP_Activo = lcCadena[6].Trim() == "SI";
                Use_SSL_TLS = lcCadena[7].Trim() == "SI";
                Validate_Server_Cert = lcCadena[8].Trim() == "SI";
            }
            else
            {
                Servidor = "";
                Usuario = "";
                Password = "";
                Puerto = 0;
                Proxy = "";
                CarpetaSrv = "";
                FTP_Activo = true;
                Use_SSL_TLS = false;
                Validate_Server_Cert = false;
            }
        }

        /// <summary>
        /// Metodo que nos sigue sirviendo para asignar las propieaddes de la conexión en 0 del CODIGO de MultConf
        /// </summary>
        public void AddConexion_MultConf()
        {
            // OneDrive only re-points the MultConf entry with code "00" to connection id 0. FTP
            // adds that "00" entry with the encrypted nine-field account and Conexion. The "00"
            // code is the one _Delete refuses to remove from the grid.
            if (TipoComunicacion.Equals(1)) //OneDrive
            {
                EditComunicaciones_MultConf("00", 0); // se le pasa la conexión a 0
                return;
            }

            string toFtp = string.Concat(Servidor.Trim(), "~",
                                        Usuario.Trim(), "~",
                                        Password.Trim(), "~",
                                        Puerto.ToString().Trim(), "~",
                                        Proxy.Trim(), "~",
                                        CarpetaSrv.Trim(), "~",
                                        (FTP_Activo ? "SI" : "NO"), "~",
                                        (Use_SSL_TLS ? "SI" : "NO"), "~",
                                        (Validate_Server_Cert ? "SI" : "NO"));

            string lcCadenaEcnriptada = toolsOffline.Cadena_Encriptar(toFtp);
            int newConexion = Conexion; //obtenemos la conexion

            AddComunicaciones_MultConf("00", 0, newConexion, lcCadenaEcnriptada);

        }

        public bool Download_UnZip_File(clsOfflineUtils.ReportProgress progressReporter, bool tlAnterior, Action<string> callback)
        {
            // Delegates to the static downloader with the progress reporter and callback and
            // returns its result.
            bool llretorno = OfflineDownloader.Download_UnZip_File(progressReporter, callback);

            return llretorno;
        }

        /// <summary>
        /// Método que permite convertir la cadena(xml) en un datatable
        /// </summary>
        /// <returns></returns>
        public List<DataTable> ConvertirFicheroXML()
        {
            // Delegates the conversion to the shared upload and download helper.
            return OfflineUpAndDown.ConvertirFicheroXML();
        }

        /// <summary>
        /// Método para la eliminación de un registro en la grid
        /// </summary>
        /// <param name="index"></param>        
        /// 
        public bool _Delete(int index = -1)
        {
            // With the default index -1 nothing is removed and the result is true. An index past
            // the end of source makes the BindingList indexer throw. For example, with codes
            // ["00","01"], _Delete(0) returns false and keeps the row, while _Delete(1) removes
            // "01" and returns true.
            bool _resultado = true;

            if (index >= 0)
            {
                if (source[index].CODIGO == "00")
                {
                    _resultado = false;
                }
                else
                {
                    source.RemoveAt(index);
                }
            }
            return _resultado;
        }



        public void AddComunicaciones_MultConf(string newcodigo, int newidconf, int conexion, string cadenaEncriptada)
        {
            // Passes straight through to the wizard data access; AddConexion_MultConf calls it
            // with code "00" and id 0.
            _asistenteOfflineDA.AddComunicaciones_MultConf(newcodigo, newidconf, conexion, cadenaEncriptada);
        }

        public void EditComunicaciones_MultConf(string newcodigo, int newidconf)
        {
            _asistenteOfflineDA.EditComunicaciones_MultConf(newcodigo, newidconf);
        }

        public void AddOneDrive_MultConf(int idconf, Dictionary<string, object> tablaMultconf)
        {
            _asistenteOfflineDA.AddOneDrive_MultConf(idconf, tablaMultconf);
        }

        public void AddComunicaciones_SucurConf(string sucursal, int newidconf)
        {
            _asistenteOfflineDA.AddComunicaciones_SucurConf(sucursal, newidconf);
        }

        public string Nombre_SerieDocumento(string lcSerie)
        {
            return _asistenteOfflineDA.Nombre_SerieDocumento(lcSerie);
        }

        public string Nombre_SucursalAsignada(string lcSucursal)
        {
            return _asistenteOfflineDA.Nombre_SucursalAsignada(lcSucursal);
        }

        /// <summary>
        ///  teniendo que duplicar este metodo para obtener un datatable, nuestro metodo primero era usar la interfaz iconfigcomunicaDA pero no admite datatable y se podría sobrecargar
        ///  utlizado más adelante en AsistenteOfflineBizRule -> CancelarAsistente
        /// </summary>
        /// <param name="lcBBDD"></param>
        /// <param name="lcTabla"></param>
        /// <param name="lcCampo"></param>
        /// <returns></returns>
        public List<string> ObtenerRegistrosExistentes(string lcBBDD, string lcTabla, string lcCampo)
        {
            // Returns the values of one field as strings. CancelarAsistente compares them with the
            // lists captured before the wizard ran to find what the wizard inserted.
            return _asistenteOfflineDA.ObtenerRegistrosExistentes(lcBBDD, lcTabla, lcCampo);
        }

        public void Cancel_MultConf()
        {
            _asistenteOfflineDA.Cancel_MultConf();
        }

        /// <summary>
        /// Método para vaciar las tablas indicadas
        /// Cuando se cancela el asistente
        /// </summary>
        /// <param name="lstTablas"></param>
        public void VaciarTablas(List<string> lstTablas)
        {
            _asistenteOfflineDA.VaciarTablas(lstTablas);
        }

        public void DeleteRegistroConfComunica(string lcCodigo)
        {
            _asistenteOfflineDA.DeleteRegistroConfComunica(lcCodigo);
        }

        /// <summary>
        /// Método para volcar los datos de los datatables de las tablas de sucursales
        /// </summary>
        /// <param name="lstDatatable"></param>
        public void Save_TablasSucursales(List<DataTable> lstDatatable)
        {
            _asistenteOfflineDA.Save_TablasSucursales(lstDatatable);
        }

        /// <summary>
        /// Método para volcar los datos de los datatables de las tablas de ConfigComunica
        /// </summary>
        /// <param name="lstDatatable"></param>
        /// <param name="codigoSucursal"></param>
        public void Save_TablasConfComunica(List<DataTable> lstDatatable, string codigoSucursal)
        {
            _asistenteOfflineDA.Save_TablasConfComunica(lstDatatable, CodigoSucursal);
        }

        /// <summary>
        /// Reverts the wizard: it deletes variables with IDCONF 0, restores COMUNICAOFFLINE, drops
        /// MultConf entries and branches missing from the pre-existing lists, and then empties
        /// SUCURART, USERCONF and EMPEXCLU completely. The two lists must be captured before the
        /// wizard writes anything, otherwise earlier entries are treated as new and deleted.
        /// </summary>
        public void CancelarAsistente(List<string> configuracionesPreexistentes, List<string> sucursalesPreexistentes)
        {
            using (var unitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
            {
                unitOfWork.VariablesRepository.Delete(x => x.IDCONF == 0);
                unitOfWork.SaveChanges();

                unitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.COMUNICAOFFLINE, "NET", "C");
                unitOfWork.SaveChanges();

                //eliminar si se ha insertado algún registro a la tabla de Multconf
                List<string> lstconfms = this.ObtenerRegistrosExistentes("OFFLINE", "MULTCONF", "idconf");
                // The idconf list is read before this call, so it reflects MultConf as it stood
                // before the cancel step. The rows used for the codes are read afterwards through
                // _offlineUnitOfWork.
                Cancel_MultConf();

                var lstMult = _offlineUnitOfWork.MultconfRepository.Get();
                foreach (string conf in lstconfms)
                {
                    if (!configuracionesPreexistentes.Exists(x => x == conf))
                    {
                        // Each idconf string is compared exactly with the pre-existing list and
                        // parsed with Convert.ToInt32. If no MultConf row has that IDCONF,
                        // indexing the empty list throws. Only the code of the first matching row
                        // is deleted.
                        var confsToDelete = lstMult.Where(s => s.IDCONF == Convert.ToInt32(conf)).ToList();
                        DeleteRegistroConfComunica(confsToDelete[0].CODIGO);
                    }
                }

                if (IsSucursal)
                {
                    //eliminar en caso de que exista algún eliminina
                    List<string> tablasAVaciar = new List<string>() { "TABRELNET", "SUCURCONF" };
                    // Only a branch empties TABRELNET and SUCURCONF, and every row in them is
                    // removed.
                    this.VaciarTablas(tablasAVaciar);
                }

                //Eliminar sucursales insertadas
                lstconfms = this.ObtenerRegistrosExistentes("OFFLINE", "SUCURSALES", "codigo");//Sucursales

                foreach (string suc in lstconfms)
                {
                    if (!sucursalesPreexistentes.Exists(x => x == suc))
                    {
                        // Each branch code that was not present beforehand is rebuilt from its
                        // code and deleted through its own _Delete.
                        Sucursales OffilineSucursal = new Sucursales(suc);
                        OffilineSucursal._Delete();
                    }
                }

                // These deletes match every row, not only those the wizard added, and each table
                // is committed separately.
                unitOfWork.SucurartRepository.Delete(x => true);
                unitOfWork.SaveChanges();

                unitOfWork.UserconfRepository.Delete(x => true);
                unitOfWork.SaveChanges();

                unitOfWork.EmpexcluRepository.Delete(x => true);
                unitOfWork.SaveChanges();
            }

        }

        /// <summary>
        /// Método para obtener las empresas excluidas
        /// </summary>
        /// <returns></returns>
        public List<string> EmpresasExcluidas()
        {
            // Returns the EMPRESA value of every row in EMPEXCLU, or an empty list when there are
            // none. The list is filled before the unit of work is disposed.
            var EmpresasExcluidas = new List<string>();

            using (var unitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
            {
                var excluidas = unitOfWork.EmpexcluRepository.Get(x => true);

                if (excluidas.Any())
                {
                    foreach (var empresa in excluidas)
                    {
                        EmpresasExcluidas.Add(empresa.EMPRESA);
                    }
                }
            }

            return EmpresasExcluidas;
        }






        /// <summary>
        /// Método que obtiene una datatable de la clave relacionada a dicho codigo de conexión también en la tabla MultConf
        /// </summary>
        /// <param name="lcCodigo"></param>
        /// <returns></returns>
        public Dictionary<string, object> GetMultconf(string lcCodigo)
        {
            // Returns the dictionary that the wizard data access builds for the given MultConf
            // code.
            return _asistenteOfflineDA.GetMulticonf(lcCodigo);
        }
    }
}
