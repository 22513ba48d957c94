/*
 * Edits one communications configuration record in table MULTCONF of database OFFLINE through the
 * ewMante base class. Column-bound properties read and write through _Campo with GetFieldName,
 * while plain fields hold connection settings that SetCadenaEncriptada packs into the CFG_FTP
 * column and GetCadenaEncriptada unpacks. The _New, _Save, _Delete, _Cancel and _Load overrides
 * keep branch-selection rows, dependent tables, priorities and the scheduled-task object in step
 * with the record, all through one shared IOfflineUnitOfWork. The scheduled-task object gets this
 * instance as its Configuracion in the constructor and is loaded, saved and deleted with it. A
 * small result class carries a success flag and an error text.
 */
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Interfaz;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Interficies;
using gardenix.offline.Visual.Forms;
using brinoria.@global.DependencyInjection;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.functions;
using brinoria.interficies;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;

namespace gardenix.offline.Negocio.Mantes
{
    public class ConfComOffline : ewMante, ITareaProgramadaOffline_DatosConfiguracion
    {
        /// <summary>
        /// Branch selection list for this configuration. It stays null until _New,
        /// SucursalesSucurConf or IsValid fills it, and it must be filled before
        /// SeleccionarSucursal or _Save use it. _Save writes it back keyed on _IdConf.
        /// </summary>
        public IList<SucursalesSelectionDto> _Sucursales;
        private readonly IOfflineUnitOfWork _offlineUnitOfWork;
        private readonly IBaseDA _baseDA;
        private readonly ITareaProgramadaOffline _TareasProgramadas;
        /// <summary>
        /// Not readonly because both constructors assign it; the code-taking constructor retrieves
        /// it a second time after chaining.
        /// </summary>
        private IAsistenteOfflineDA _asistenteOfflineDA;

        /// <summary>
        /// Cached results of the Envio and Recepcion getters, which derive them from _Tipo. The
        /// setters and IsValid read these fields directly, so they reflect _Tipo only as of the
        /// last getter or setter call.
        /// </summary>
        private bool _Envio = true;
        private bool _Recepcion = true;
        /// <summary>
        /// Connection settings held only in memory; they reach the database solely through
        /// SetCadenaEncriptada, which packs them into _ConfiguracionFtp.
        /// </summary>
        private string _Servidor = "";

        private string _Proxy = "";

        private string _Usuario = "";

        private string _Password = "";

        private bool _FTP_Activo = true;

        private string _CarpetaSrv = "";

        private bool _EditConexiones = true;

        /// <summary>
        /// Null means not yet queried. The first read of _EsCentral or _EsSucursal asks
        /// VariablesRepository with argument 0, and the answer is kept for the rest of the
        /// instance's life.
        /// </summary>
        private bool? esCentral = null;
        private bool? esSucursal = null;
        private bool _EsCentral
        {
            get
            {
                if (!esCentral.HasValue)
                {
                    esCentral = DeterminarSiSeTrataDeUnaCentral();
                }

                return esCentral.Value;
            }
        }

        public bool _EsSucursal
        {
            get
            {
                if (!esSucursal.HasValue)
                {
                    esSucursal = DeterminarSiSeTrataDeUnaSucursal();
                }

                return esSucursal.Value;
            }
        }

        /// <summary>
        /// When true, _Cancel deletes the record before the base cancel runs, subject to the same
        /// SePuedeBorrar rule as _Delete.
        /// </summary>
        private bool AsistConfig = false;

        public bool _AsistConfig
        {
            get { return AsistConfig; }
            set { AsistConfig = value; }
        }

        /// <summary>
        /// Configuration 0 follows special rules: SePuedeBorrar never allows deleting it, and
        /// IsValid requires it to include every active branch. For new entries with a blank
        /// _Nombre, _Save_Before assigns the value from MultconfRepository.NextId.
        /// </summary>
        [FieldName("IDCONF")]
        public int _IdConf
        {
            get { return Convert.ToInt32(_Campo(GetFieldName("_IdConf"))); }
            set { _Campo(GetFieldName("_IdConf"), value); }
        }

        [FieldName("TIPO")]
        [Range(0, 2, ErrorMessage = (("El valor para el tipo de configuración debe estar entre {1} and {2}.")))]
        public int _Tipo
        {
            get { return Convert.ToInt32(_Campo(GetFieldName("_Tipo"))); }
            set { _Campo(GetFieldName("_Tipo"), value); }
        }

        /// <summary>
        /// The getter is true unless _Tipo is 2. Setting true gives _Tipo 1 if the cached
        /// _Recepcion is false and 0 otherwise. Setting false gives _Tipo 2 while reception is on
        /// and clears _HoraEnvio. Example: with _Tipo 0 and _Recepcion true, Envio = false sets
        /// _Tipo to 2 and _HoraEnvio to "". With both off, _Tipo keeps its previous value.
        /// </summary>
        public bool Envio
        {
            get
            {
                _Envio = (_Tipo != 2);
                return _Envio;
            }
            set
            {
                // Relies on the cached _Recepcion, so the Recepcion getter or setter must have run
                // since _Tipo last changed.
                if (value)
                    _Tipo = (!_Recepcion) ? 1 : 0;
                else
                {
                    if (_Recepcion)
                        _Tipo = 2;
                    _HoraEnvio = string.Empty;
                }
                _Envio = value;
            }
        }

        /// <summary>
        /// Mirror of Envio: the getter is true unless _Tipo is 1. Setting true gives 0 when the
        /// cached _Envio is on and 2 otherwise. Setting false gives 1 when _Envio is on and always
        /// clears _HoraRecepcion.
        /// </summary>
        public bool Recepcion
        {
            get
            {
                _Recepcion = (_Tipo != 1);
                return _Recepcion;
            }
            set
            {
                if (value)
                    _Tipo = (_Envio) ? 0 : 2;
                else
                {
                    if (_Envio)
                        _Tipo = 1;
                    _HoraRecepcion = string.Empty;
                }
                _Recepcion = value;
            }
        }

        [FieldName("FREC_ENV")]
        [Range(0, 1, ErrorMessage = (("El valor para la frecuencia de envío debe estar entre {1} and {2}.")))]
        public int _FrecuenciaEnvio
        {
            get { return Convert.ToInt32(_Campo(GetFieldName("_FrecuenciaEnvio"))); }
            set { _Campo(GetFieldName("_FrecuenciaEnvio"), value); }
        }

        [FieldName("FREC_REC")]
        [Range(0, 1, ErrorMessage = (("El valor para la frecuencia de recepción debe estar entre {1} and {2}.")))]
        public int _FrecuenciaRecepcion
        {
            get { return Convert.ToInt32(_Campo(GetFieldName("_FrecuenciaRecepcion"))); }
            set { _Campo(GetFieldName("_FrecuenciaRecepcion"), value); }
        }

        [FieldName("HORA_ENV")]
        [RegularExpression(@"^([0-1]?[0-9]|2[0-3]):[0-5][0-9]$", ErrorMessage = "El formato de la hora de envío no es válido.")]
        public string _HoraEnvio
        {
            get { return Convert.ToString(_Campo(GetFieldName("_HoraEnvio"))); }
            set { _Campo(GetFieldName("_HoraEnvio"), value); }
        }

        [FieldName("HORA_REC")]
        [RegularExpression(@"^([0-1]?[0-9]|2[0-3]):[0-5][0-9]$", ErrorMessage = "El formato de la hora de recepción no es válido.")]
        public string _HoraRecepcion
        {
            get { return Convert.ToString(_Campo(GetFieldName("_HoraRecepcion"))); }
            set { _Campo(GetFieldName("_HoraRecepcion"), value); }
        }

        [FieldName("NOTIFICAEN")]
        public bool _NotificarEnvio
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_NotificarEnvio"))); }
            set { _Campo(GetFieldName("_NotificarEnvio"), value); }
        }

        [FieldName("EMAILNOTEN")]
        public string _EmailsNotificacionEnvio
        {
            get { return Convert.ToString(_Campo(GetFieldName("_EmailsNotificacionEnvio"))); }
            set { _Campo(GetFieldName("_EmailsNotificacionEnvio"), value); }
        }

        [FieldName("NOTIFICARE")]
        public bool _NotificarRecepcion
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_NotificarRecepcion"))); }
            set { _Campo(GetFieldName("_NotificarRecepcion"), value); }
        }

        [FieldName("EMAILNOTRE")]
        public string _EmailsNotificacionRecepcion
        {
            get { return Convert.ToString(_Campo(GetFieldName("_EmailsNotificacionRecepcion"))); }
            set { _Campo(GetFieldName("_EmailsNotificacionRecepcion"), value); }
        }

        [FieldName("REC_STOCK")]
        public bool _RecalcularStock
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_RecalcularStock"))); }
            set { _Campo(GetFieldName("_RecalcularStock"), value); }
        }

        /// <summary>
        /// Maps to column ULTFECENV, the last send date that the browser also shows.
        /// </summary>
        [FieldName("ULTFECENV")]
        public DateTime? _UltimoEnvio
        {
            get
            {
                // An empty column comes back as DBNull and is mapped to null, because
                // Convert.ToDateTime would throw InvalidCastException on DBNull.
                object val = _Campo(GetFieldName("_UltimoEnvio"));
                if (val == DBNull.Value)
                    return null;

                return Convert.ToDateTime(val);
            }
            set { _Campo(GetFieldName("_UltimoEnvio"), value); }
        }

        /// <summary>
        /// Maps to column ULTFECREC, the last reception date that the browser also shows.
        /// </summary>
        [FieldName("ULTFECREC")]
        public DateTime? _UltimaRecepcion
        {
            get
            {
                // Same DBNull-to-null mapping as _UltimoEnvio.
                object val = _Campo(GetFieldName("_UltimaRecepcion"));
                if (val == DBNull.Value)
                    return null;

                return Convert.ToDateTime(val);
            }
            set { _Campo(GetFieldName("_UltimaRecepcion"), value); }
        }

        [FieldName("CONEXION")]
        [Range(0, 1, ErrorMessage = (("El valor para el tipo de conexión debe estar entre {1} and {2}.")))]
        public int _Conexion
        {
            get { return Convert.ToInt32(_Campo(GetFieldName("_Conexion"))); }
            set { _Campo(GetFieldName("_Conexion"), value); }
        }

        [FieldName("CFG_FTP")]
        public string _ConfiguracionFtp
        {
            get { return Convert.ToString(_Campo(GetFieldName("_ConfiguracionFtp"))); }
            set { _Campo(GetFieldName("_ConfiguracionFtp"), value); }
        }

        /// <summary>
        /// Joins nine trimmed values with '~' in this order: server, user, password, port, proxy,
        /// folder, then three SI/NO flags for FTP active, SSL/TLS and certificate validation. The
        /// joined string goes through clsOffLine.Cadena_Encriptar into _ConfiguracionFtp. Example:
        /// port 21 with all flags on ends in "~21~proxy~folder~SI~SI~SI". A '~' inside any value
        /// would shift the fields when the string is read back.
        /// </summary>
        public void SetCadenaEncriptada()
        {
            clsOffLine offlineclass = new clsOffLine();
            string cadena = Servidor.Trim() + "~";
            cadena += Usuario.Trim() + "~";
            cadena += Password.Trim() + "~";
            cadena += Puerto.ToString().Trim() + "~";
            cadena += Proxy.Trim() + "~";
            cadena += CarpetaSrv.Trim() + "~";
            cadena += (FTP_Activo ? "SI" : "NO") + "~";
            cadena += (Use_SSL_TLS ? "SI" : "NO") + "~";
            cadena += (Validate_Server_Cert ? "SI" : "NO");
            _ConfiguracionFtp = offlineclass.Cadena_Encriptar(cadena);
        }

        /// <summary>
        /// Splits the result of Cadena_Desencriptar on '~' and chooses by part count. Seven parts
        /// fill the first six settings and leave the three flags unchanged. Nine parts fill
        /// everything, and a flag is on only for exactly "SI". Any other count resets all to
        /// defaults: empty strings, port 0, FTP_Activo true and both TLS flags false.
        /// </summary>
        public void GetCadenaEncriptada(string cadenaEncriptada)
        {
            clsOffLine offlineclass = new clsOffLine();
            string[] Conexion = offlineclass.Cadena_Desencriptar(cadenaEncriptada).Split('~');
            // In the seven-part form, index 6 is not read.
            if (Conexion.Length == 7)
            {
                Servidor = Conexion[0].Trim();
                Usuario = Conexion[1].Trim();
                Password = Conexion[2].Trim();
                // Convert.ToInt32 throws FormatException if the port text is not numeric,
                // including an empty part.
                Puerto = Convert.ToInt32(Conexion[3]);
                Proxy = Conexion[4].Trim();
                CarpetaSrv = Conexion[5].Trim();
            }
            else if (Conexion.Length == 9)
            {
                Servidor = Conexion[0].Trim();
                Usuario = Conexion[1].Trim();
                Password = Conexion[2].Trim();
                Puerto = Convert.ToInt32(Conexion[3]);
                Proxy = Conexion[4].Trim();
                CarpetaSrv = Conexion[5].Trim();
                FTP_Activo = (Conexion[6].Trim() == "SI");
                Use_SSL_TLS = (Conexion[7].Trim() == "SI");
                Validate_Server_Cert = (Conexion[8].Trim() == "SI");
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

        [FieldName("ONEDRVUSER")]
        public string _OneDriveUser
        {
            get { return Convert.ToString(_Campo(GetFieldName("_OneDriveUser"))); }
            set { _Campo(GetFieldName("_OneDriveUser"), value); }
        }
        [FieldName("ONEDRVFOLD")]
        public string _OneDriveFolder
        {
            get { return Convert.ToString(_Campo(GetFieldName("_OneDriveFolder"))); }
            set { _Campo(GetFieldName("_OneDriveFolder"), value); }
        }
        [FieldName("REFRESHTOKEN")]
        public string _RefreshToken
        {
            get { return Convert.ToString(_Campo(GetFieldName("_RefreshToken"))); }
            set { _Campo(GetFieldName("_RefreshToken"), value); }
        }
        [FieldName("RESOURCEIDS")]
        public string _ResourceIds
        {
            get { return Convert.ToString(_Campo(GetFieldName("_ResourceIds"))); }
            set { _Campo(GetFieldName("_ResourceIds"), value); }
        }
        [FieldName("CLIENTID")]
        public string _ClientId
        {
            get { return Convert.ToString(_Campo(GetFieldName("_ClientId"))); }
            set { _Campo(GetFieldName("_ClientId"), value); }
        }
        public string Servidor { get { return _Servidor; } set { _Servidor = value; } }
        private int _Puerto = 0;
        public int Puerto
        {
            get { return _Puerto; }
            set { _Puerto = value; }
        }
        public string Proxy { get { return _Proxy; } set { _Proxy = value; } }
        public string Usuario { get { return _Usuario; } set { _Usuario = value; } }
        public string Password { get { return _Password; } set { _Password = value; } }

        private bool _Use_SSL_TLS = false;

        public bool Use_SSL_TLS { get { return _Use_SSL_TLS; } set { _Use_SSL_TLS = value; } }

        private bool _Validate_Server_Cert = false;

        public bool Validate_Server_Cert { get { return _Validate_Server_Cert; } set { _Validate_Server_Cert = value; } }

        public bool FTP_Activo { get { return _FTP_Activo; } set { _FTP_Activo = value; } }

        public string CarpetaSrv { get { return _CarpetaSrv; } set { _CarpetaSrv = value; } }

        public bool EditConexiones
        {
            get { return _EditConexiones; }
            set { _EditConexiones = value; }
        }

        /// <summary>
        /// The order matters. _baseDA must exist before Inicializar, because the browser column
        /// list calls _baseDA.SQLIif. The scheduled-task object gets this instance as its
        /// Configuracion before any Load, Save or Delete is sent to it.
        /// </summary>
        public ConfComOffline() : base()
        {
            _baseDA = DependencyInjector.Instance.Retrieve<IBaseDA>();
            _offlineUnitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();
            _TareasProgramadas = DependencyInjector.Instance.Retrieve<ITareaProgramadaOffline>();
            _TareasProgramadas.Configuracion = this;
            Inicializar();
            _asistenteOfflineDA = DependencyInjector.Instance.Retrieve<IAsistenteOfflineDA>();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the empty _Codigo set by Inicializar is then
        /// replaced with tcCodigo.
        /// </summary>
        public ConfComOffline(string tcCodigo) : this()
        {
            _Codigo = tcCodigo;
            _asistenteOfflineDA = DependencyInjector.Instance.Retrieve<IAsistenteOfflineDA>();
        }

        /// <summary>
        /// The base record loads first, so the scheduled-task object can read the loaded values
        /// through its Configuracion reference.
        /// </summary>
        public override void _Load()
        {
            base._Load();
            _TareasProgramadas.Load();
        }

        public override void _Cancel()
        {
            if (_AsistConfig)
                this._Delete();
            base._Cancel();
        }

        /// <summary>
        /// Deletion runs only if SePuedeBorrar allows it, which means a non-zero _IdConf on a
        /// central install. The base row goes first, and a false result stops everything else. Then
        /// the scheduled tasks and the rows in five dependent tables with this IDCONF are removed,
        /// committed together, and priorities are recomputed. Any exception is caught, its text
        /// goes to _Error_Message, and the method returns false.
        /// </summary>
        public override bool _Delete()
        {
            bool lbRet = true;

            if (SePuedeBorrar())
            {

                try
                {
                    lbRet = base._Delete();
                    if (!lbRet)
                        return false;
                    _TareasProgramadas.Delete();

                    // These five deletes are held in the unit of work until the single SaveChanges
                    // below commits them.
                    _offlineUnitOfWork.TabnetconfRepository.Delete(t => t.IDCONF == _IdConf);
                    _offlineUnitOfWork.VariablesRepository.Delete(t => t.IDCONF == _IdConf);
                    _offlineUnitOfWork.UserconfRepository.Delete(t => t.IDCONF == _IdConf);
                    _offlineUnitOfWork.SucurconfRepository.Delete(t => t.IDCONF == _IdConf);
                    _offlineUnitOfWork.MultconfRepository.Delete(t => t.IDCONF == _IdConf);
                    _offlineUnitOfWork.SaveChanges();

                    // Runs after the commit so that priorities are computed without the removed
                    // rows.
                    ActualizarPrioridades();
                }
                catch (Exception ex)
                {
                    _Error_Message = ex.Message;
                    lbRet = false;
                }

                return lbRet;

            }

            return false;

        }

        /// <summary>
        /// Sets default times of 01:00 for sending and 04:00 for receiving. It then rebuilds the
        /// branch list from all branches, preselecting each active one and leaving inactive ones
        /// unselected. The list is inserted keyed on the current _IdConf and committed, and
        /// priorities are recomputed.
        /// </summary>
        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);
            _HoraEnvio = "01:00";
            _HoraRecepcion = "04:00";

            IList<SucursalesDto> sucursales = _offlineUnitOfWork.SucursalesRepository.GetSucursales();
            _Sucursales = new List<SucursalesSelectionDto>();
            foreach (SucursalesDto suc in sucursales)
            {
                SucursalesSelectionDto sel = new SucursalesSelectionDto
                {
                    Codigo = suc.CODIGO,
                    Nombre = suc.NOMBRE,
                    Seleccionada = suc.ACTIVA,
                    Activa = suc.ACTIVA
                };
                // _Sucursales is rebuilt here from the current branch list.
                _Sucursales.Add(sel);
            }
            _offlineUnitOfWork.SucurconfRepository.Insert(_Sucursales, _IdConf);
            _offlineUnitOfWork.SaveChanges();
            ActualizarPrioridades();
        }

        /// <summary>
        /// Refreshes the multconf fields, then runs the base save. If the base save fails, nothing
        /// else is written. In the new-entry or editing state it then stores the branch selection,
        /// commits, recomputes priorities and finally saves the scheduled tasks.
        /// </summary>
        public override bool _Save()
        {
            _LoadOneDriveFields();
            if (!base._Save())
            {
                return false;
            }
            if (_Estado == _EstadosMantenimiento.EntrandoNuevo || _Estado == _EstadosMantenimiento.EditandoRegistro)
            {
                _offlineUnitOfWork.SucurconfRepository.Update(_Sucursales, _IdConf);
                _offlineUnitOfWork.SaveChanges();
                ActualizarPrioridades();
                _TareasProgramadas.Save();
            }
            return true;
        }

        /// <summary>
        /// Reads the multconf data for _Codigo. A null or empty result leaves the five fields as
        /// they were. A non-empty dictionary must hold all five lower-case keys, or the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        private void _LoadOneDriveFields()
        {
            Dictionary<string, object> multconfData = _asistenteOfflineDA.GetMulticonf(_Codigo);
            if (multconfData != null && multconfData.Count > 0)
            {
                _OneDriveUser = Convert.ToString(multconfData["onedrvuser"]).Trim();
                _OneDriveFolder = Convert.ToString(multconfData["onedrvfold"]).Trim();
                _RefreshToken = Convert.ToString(multconfData["refreshtoken"]).Trim();
                _ResourceIds = Convert.ToString(multconfData["resourceids"]).Trim();
                _ClientId = Convert.ToString(multconfData["clientid"]).Trim();
            }
        }

        /// <summary>
        /// For records other than new entries, runs IsValid and blocks the save with the combined
        /// message when it fails. For new entries no validation runs: a blank _Nombre gets a fresh
        /// _IdConf, and the method returns true without calling the base _Save_Before.
        /// </summary>
        public override bool _Save_Before()
        {
            if (_Estado != _EstadosMantenimiento.EntrandoNuevo)
            {
                string errorMessage;

                if (IsValid(out errorMessage))
                    return base._Save_Before();
                else
                {
                    _Error_Message = errorMessage;
                    return false;
                }
            }
            else
            {
                if (String.IsNullOrWhiteSpace(_Nombre))
                {
                    _IdConf = NewIdConf();
                }

                return true;
            }
        }

        /// <summary>
        /// Returns the branch code variable only on an install that _EsSucursal reports as a
        /// branch, and an empty string otherwise. Assigned values are ignored.
        /// </summary>
        public string _CodigoSucursal 
        {
            get 
            {
                if (_EsSucursal)
                {
                    return _offlineUnitOfWork.VariablesRepository.GetValorVariable(EnumVariables.CODIGOSUCURSAL, 0);

                }

                return string.Empty;
            }
            set
            {

            }
        }

        #region Métodos Privados
        /// <summary>
        /// Binds the base class to its key, database, table, screen and form type. It also builds
        /// the browser layout, whose nine titles line up one by one with the nine columns.
        /// </summary>
        private void Inicializar()
        {
            // Clave: 

            base._Clave = "Codigo";

            // Tabla base de datos:
            _DataBase = "OFFLINE";

            _Tabla = "MULTCONF";

            // Título que aparecera en la pantalla del mantenimiento. 

            base._TituloMantenimiento = "Mantenimiento de configuración de comunicaciones";

            // La pantalla que se gestiona para cada opcion del menú.
            // Alta, Baja, Modificación, Informe.

            base._Pantalla = "MULTCONF";

            // Definición del Formulario, que maneja este Mantenimiento
            _FormManteBaseType = typeof(frmConfiguracionDeComunicaciones);

            // Siempre un objeto vacío.

            _Codigo = string.Empty;


            // Titulo que se le asigna a cada columna del navegador. 

            this._Browser_Titulos_Campos = $"Código, Nombre, Tipo comunicación, Frecuencia de envío, Frecuencia de recepción, Hora envío, Hora recepción, Último envío, Última recepción ";


            // Campos del navegador:
            this._Browser_Campos = $"CODIGO, " +
                                   $"NOMBRE, " +
                                   $"(CASE WHEN TIPO = 0 THEN 'Envío y Recepción' ELSE " +
                                               $"(CASE WHEN TIPO = 1 THEN 'Envío' ELSE 'Recepción' END) " +
                                    $"END) AS TIPO,  " +
                                   _baseDA.SQLIif("FREC_ENV= 0", "'Diario'", "'Frecuente'") + $" as FREC_ENV, " +
                                   _baseDA.SQLIif("FREC_REC= 0", "'Diario'", "'Frecuente'") + $" as FREC_REC,  " +
                                   $"HORA_ENV, HORA_REC, CAST(ULTFECENV as date) as ULTFECENV, CAST(ULTFECREC as date) as ULTFECREC";

        }

        /// <summary>
        /// Collects every failure into one message, each line ending in a newline, and reports
        /// valid only when no text was added. The send and receive checks use the cached _Envio and
        /// _Recepcion fields.
        /// </summary>
        private bool IsValid(out string mensaje)
        {
            bool bValido = true;
            mensaje = string.Empty;
            if (!EnvioConfigurado() && !RecepcionConfigurada())
            {
                mensaje += $"Esta configuración no tiene establecido ni envio ni recepción.{Environment.NewLine}";
            }
            if (_Envio && !FormatoValidoHora(_HoraEnvio))
            {
                mensaje += $"El formato de la hora de envío no es válido.{Environment.NewLine}";
            }
            if (_Recepcion && !FormatoValidoHora(_HoraRecepcion))
            {
                mensaje += $"El formato de la hora de recepción no es válido.{Environment.NewLine}";
            }
            if (_NotificarEnvio && !FormatoValidoEmails(_EmailsNotificacionEnvio))
            {
                mensaje += $"Verifique que las direcciones de correo donde notificar el envío son válidas y separadas por ; {Environment.NewLine}";
            }
            if (_NotificarRecepcion && !FormatoValidoEmails(_EmailsNotificacionRecepcion))
            {
                mensaje += $"Verifique que las direcciones de correo donde notificar la recepción son válidas y separadas por ; {Environment.NewLine}";
            }
            // Loads the branch selection on demand, so validation also works when nothing has
            // filled the list yet.
            if (_Sucursales == null)
            {
                SucursalesSucurConf();
            }
            // Branch rules apply only on a central install. At least one branch must be selected,
            // and configuration 0 must select exactly as many branches as are active. Example:
            // with 3 active branches and 2 selected, the configuration 0 message is added.
            if (_EsCentral)
            {
                if (!_Sucursales.Any(s => s.Seleccionada).Equals(true))
                {
                    mensaje += $"Esta configuración no se aplica a ninguna sucursal.{Environment.NewLine}";
                }
                else if (_IdConf == 0)
                {
                    if (_Sucursales.Count(s => s.Seleccionada) != _Sucursales.Count(s => s.Activa))
                        mensaje += $"En la configuración 00 deben estar incluidas en las comunicaciones todas las sucursales activas." +
                                   $"{Environment.NewLine}Revise las sucursales que ha seleccionado en la pestaña Comunicación/Configuración." +
                                   $"{Environment.NewLine}";
                }
            }

            //Si no se ha acumulado error, la configuración es válida
            bValido = bValido && string.IsNullOrWhiteSpace(mensaje);

            return bValido;
        }

        private bool RecepcionConfigurada()
        {
            return _Recepcion;
        }

        private bool EnvioConfigurado()
        {
            return _Envio;
        }

        private bool FormatoValidoHora(string valorCandidato)
        {
            // Same pattern as the RegularExpression attributes on the two time properties.
            Regex rx = new Regex(@"^([0-1]?[0-9]|2[0-3]):[0-5][0-9]$");

            return rx.IsMatch(valorCandidato);
        }

        private bool FormatoValidoEmails(string valorCandidato)
        {
            return FUNCTIONS._Validar_Email(valorCandidato, true);
        }

        private bool DeterminarSiSeTrataDeUnaCentral()
        {
            return _offlineUnitOfWork.VariablesRepository.EsCentral(0);
        }

        private bool DeterminarSiSeTrataDeUnaSucursal()
        {
            return _offlineUnitOfWork.VariablesRepository.EsSucursal(0);
        }

        private int NewIdConf()
        {
            int liIdConf = _offlineUnitOfWork.MultconfRepository.NextId();

            return liIdConf;
        }

        /// <summary>
        /// Reads the grouped tabnetconf rows and, while editing a record, clears SELENVIAR on each
        /// one. It then passes them to UpdatePrioridades together with the central flag and
        /// commits.
        /// </summary>
        private void ActualizarPrioridades()
        {
            IList<TabnetconfDto> tabnetconfs = _offlineUnitOfWork.TabnetconfRepository.GetTabnetConfsGroupBy();
            if (_Estado == _EstadosMantenimiento.EditandoRegistro)
            {
                foreach (TabnetconfDto reg in tabnetconfs)
                {
                    reg.SELENVIAR = false;
                    reg.SELENVIAR = false;
                }
            }
            _offlineUnitOfWork.PrioridadRepository.UpdatePrioridades(tabnetconfs, _EsCentral);
            _offlineUnitOfWork.SaveChanges();
        }

        /// <summary>
        /// Blocks new records when the TIPOOFFLINE variable is exactly "SUCURSAL". The string
        /// comparison is case-sensitive. In that case it sets the explanatory message and returns
        /// false.
        /// </summary>
        protected override bool SePermiteCrearRegistrosNuevos()
        {
            bool lbRet = true;

            OfflineConfig CfgOff = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            string tipoOffline = CfgOff.GetValorVariable(EnumVariables.TIPOOFFLINE, 0);

            if (tipoOffline == "SUCURSAL")
            {
                _Error_Message = "Los datos no son modificables por el usuario cuando el grupo de empresa está configurado como Sucursal.";
                lbRet = false;
            }

            return lbRet;
        }

        /// <summary>
        /// With a code, loads the selection for the current _IdConf; without a code, passes -1 as
        /// the id.
        /// </summary>
        public void SucursalesSucurConf()
        {
            if (!string.IsNullOrWhiteSpace(_Codigo))
            {
                _Sucursales = _offlineUnitOfWork.SucursalesRepository.GetSucursalesSelection(_IdConf);
                return;
            }

            _Sucursales = _offlineUnitOfWork.SucursalesRepository.GetSucursalesSelection(-1);
        }

        /// <summary>
        /// Configuration 0 can never be deleted, and no configuration can be deleted on an install
        /// that is not central.
        /// </summary>
        private bool SePuedeBorrar()
        {
            return !_IdConf.Equals(0) && _EsCentral;
        }

        /// <summary>
        /// Only active branches with a matching code change, so an unknown or inactive code changes
        /// nothing. Every entry sharing the code is updated.
        /// </summary>
        public void SeleccionarSucursal(string codigo, bool sel)
        {
            _Sucursales.Where(S => S.Codigo == codigo && S.Activa)
                       .ToList()
                       .ForEach(S => S.Seleccionada = sel);
        }

        #endregion

        /// <summary>
        /// The unit of work is disposed before the base dispose. Every lifecycle method above uses
        /// it, so none may be called afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _offlineUnitOfWork.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Carries the outcome of a scheduled-task operation. The parameterless constructor leaves
    /// EjecucionCorrecta false and Error null.
    /// </summary>
    public class ResultadoOperacionProgramadorDeTareas : IResultadoEjecucion
    {
        public bool EjecucionCorrecta { get; set; }
        public string Error { get; set; }

        public ResultadoOperacionProgramadorDeTareas() {
        }

        public ResultadoOperacionProgramadorDeTareas(bool resultado, string mensaje) : this() {
            EjecucionCorrecta = resultado;
            Error = mensaje;
        }
    }
}
