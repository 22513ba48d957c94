using Newtonsoft.Json;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Mantes;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.ewbase.Clases;
using System;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// This class holds the mail settings for offline notices and the connection type, both stored
    /// through OfflineConfig.
    /// </summary>
    public class ConfigComunicaBizRule
    {
        #region Atributos
        OfflineConfig _offlineConfig;
        /// <summary>
        /// Correo origen de las notificaciones offline
        /// </summary>
        public string _EmailFrom
        {
            // All mail properties read and write the smtpConfig object. _Load may replace that
            // object, so values set before loading are lost.
            get { return smtpConfig.EmailFrom; }
            set { smtpConfig.EmailFrom = value; }
        }
        /// <summary>
        /// Nombre vendedor de las notificaciones offline
        /// </summary>
        public string _NombreMail
        {
            get { return smtpConfig.NombreMail; }
            set { smtpConfig.NombreMail = value; }
        }
        /// <summary>
        /// Usuario de las notificaciones offline
        /// </summary>
        public string _UserMail
        {
            get { return smtpConfig.UserMail; }
            set { smtpConfig.UserMail = value; }
        }
        /// <summary>
        /// Contraseña de las notificaciones offline
        /// </summary>
        public string _ClaveMail
        {
            get { return smtpConfig.ClaveMail; }
            set { smtpConfig.ClaveMail = value; }
        }
        /// <summary>
        /// Smtp de las notificaciones offline
        /// </summary>
        public string _Smtp
        {
            get { return smtpConfig.Smtp; }
            set { smtpConfig.Smtp = value; }
        }

        /// <summary>
        /// Port de las notificaciones offline
        /// </summary>
        public int _Port
        {
            get { return smtpConfig.Port; }
            set { smtpConfig.Port = value; }
        }
        /// <summary>
        /// Cifrado SSL de las notificaciones offline
        /// </summary>
        public bool _CifradoSSL
        {
            get { return smtpConfig.CifradoSSL; }
            set { smtpConfig.CifradoSSL = value; }
        }
        /// <summary>
        /// Si hay que autentificarse o no de las notificaciones offline
        /// </summary>
        public bool _RequiereAutenticacion
        {
            get { return smtpConfig.RequiereAutenticacion; }
            set { smtpConfig.RequiereAutenticacion = value; }
        }
        /// <summary>
        /// Firma de los correos de las notificaciones offline
        /// </summary>
        public string _Firma
        {
            get { return smtpConfig.Firma; }
            set { smtpConfig.Firma = value; }
        }
        /// <summary>
        /// Serialized as a whole to JSON, including ClaveMail, when the settings are saved.
        /// </summary>
        private SmtpConfig smtpConfig { get; set; } = new SmtpConfig();

        /// <summary>
        /// Tipo de conexión offline: servidor o ftp
        /// </summary>
        public string _TipoConexion { get; set; } = "0";

        /// <summary>
        /// Reset at the start of every _Save and filled in only when validation fails.
        /// </summary>
        public string _ErrorMessage = "";
        #endregion

        #region Constructores
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigComunicaBizRule()
        {
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Guarda la configuración del tipo de comunicaciones a tipo servidor
        /// </summary>
        public bool _Save()
        {
            // The mail settings are only checked when connection type "0" is selected and at least
            // one configuration notifies on send or receive. In that case a sender, a server, and,
            // when authentication is required, a user and password are all mandatory.
            _ErrorMessage = "";
            try
            {
                using (var unitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
                {
                    foreach (var conf in unitOfWork.MultconfRepository.Get())
                    {
                        var ww_Conf = new ConfComOffline(conf.CODIGO);
                        if (ww_Conf._NotificarEnvio || ww_Conf._NotificarRecepcion)
                        {
                            if (_TipoConexion == "0")
                            {
                                if (string.IsNullOrEmpty(_EmailFrom) || string.IsNullOrEmpty(_Smtp) || (_RequiereAutenticacion && (string.IsNullOrEmpty(_UserMail) || string.IsNullOrEmpty(_ClaveMail))))
                                {
                                    _ErrorMessage = $"Se ha configurado enviar notificaciones de envío o recepción. No se puede dejar vacía esta configuración. Desmarque primero dichas configuraciones";
                                    return false;
                                }
                            }
                        }

                    }
                }
                    
                // Nothing is written unless every configuration passed the check above.
                string json = JsonConvert.SerializeObject(smtpConfig);
                _offlineConfig.GuardarConfigSMTP(json);
                _offlineConfig.GuardarTipoConexion(_TipoConexion);
            }
            catch (Exception e1)
            {
                brinoria.db.DB.Registrar_Error(e1);
                return false;
            }
            // Exceptions are logged and then false is returned, so callers can tell a failed
            // save from a successful one.
            return true;
        }
        /// <summary>
        /// Carga la configuración del tipo de comunicaciones
        /// </summary>
        public void _Load()
        {
            // When not running as the executable, nothing is loaded and the current values are
            // kept.
            if (!EW_GLOBAL._EsEjecutable)
            {
                //No configurar nunca servidor si es ensamblado
                return;
            }
            try
            {
                string wConfig = _offlineConfig.ObtenerConfigSMTP();

                // If the stored config is blank, the existing smtpConfig, with its defaults, stays
                // in place.
                if (!string.IsNullOrWhiteSpace(wConfig))
                {
                    smtpConfig = JsonConvert.DeserializeObject<SmtpConfig>(wConfig);
                }
                
                _TipoConexion = _offlineConfig.ObtenerTipoConexion();
            }
            catch (Exception e1)
            {
                brinoria.db.DB.Registrar_Error(e1);
            }
        }

        #endregion
    }
}
