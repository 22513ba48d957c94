using System;
using CallaBex.SII.Locators;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta;
using CallaBex.SII.Infrastructure.Configuration;

namespace CallaBex.SII
{
    /// <summary>
    /// Provides methods for access and working with the SII web services.
    /// </summary>
    public class SiiServices : SiiServicesLocator, ISiiServices
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="SiiServices"/> class.
        /// </summary>
        public SiiServices()
        {
            // Sets the process-wide TLS protocols before any web service call can open a
            // connection. This constructor binds no plugin and allocates no controllers, so
            // Initialize, InitializeCertificationFile or one of the InitializeConfig overloads
            // must run before any Create, Alta, Baja, Consulta or ValidarNif call.
            ActiveTls();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiiServices"/> class.
        /// </summary>
        /// <param name="certificationKey">The certification key.</param>
        public SiiServices(string certificationKey)
        {
            // TLS is set before InitializeConfig so that nothing created during configuration can
            // open a connection under the older protocol setting.
            ActiveTls();
            // Certificate-key path. InitializeConfig passes empty strings for the file and
            // password, so the key is the only credential given to the base.
            this.InitializeConfig(certificationKey, null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiiServices"/> class.
        /// </summary>
        /// <param name="certificationKey">The certification key.</param>
        /// <param name="config">The SII configuration.</param>
        public SiiServices(string certificationKey, ISiiConfig config)
        {
            // TLS must be set first here as well. Each constructor calls ActiveTls itself because
            // none of them chains to another.
            ActiveTls();
            // A null config is allowed. InitializeConfig merges it with the file-based
            // configuration.
            this.InitializeConfig(certificationKey, config);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiiServices"/> class.
        /// </summary>
        /// <param name="certificationFile">The certification file.</param>
        /// <param name="certificationPassword">The certification password.</param>
        public SiiServices(string certificationFile, string certificationPassword)
        {
            // Certificate-file path. The key is passed as an empty string, so the file and
            // password are the credentials given to the base.
            ActiveTls();
            this.InitializeConfig(string.Empty, certificationFile, certificationPassword, null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiiServices"/> class.
        /// </summary>
        /// <param name="certificationFile">The certification file.</param>
        /// <param name="certificationPassword">The certification password.</param>
        /// <param name="config">The SII configuration.</param>
        public SiiServices(string certificationFile, string certificationPassword, ISiiConfig config)
        {
            // Same order as the other constructors: set TLS first, then configure from the file,
            // the password and the optional config.
            ActiveTls();
            this.InitializeConfig(string.Empty, certificationFile, certificationPassword, config);
        }

        /// <summary>
        /// Gets or sets the certification key.
        /// </summary>
        /// <value>The certification key.</value>
        public string CertificationKey
        {
            get
            {
                return _certificationKey;
            }

            set
            {
                // This setter only stores the value. It does not rebuild the configuration, the
                // serializer or the controllers; the Initialize methods do that.
                _certificationKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the certification file.
        /// </summary>
        /// <value>The certification file.</value>
        public string CertificationFile
        {
            get
            {
                return _certificationFile;
            }

            set
            {
                // This setter only stores the value. Call InitializeCertificationFile or
                // InitializeConfigCertificationFile to apply a new file.
                _certificationFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the certification password.
        /// </summary>
        /// <value>The certification password.</value>
        public string CertificationPassword
        {
            get
            {
                return _certificationPassword;
            }

            set
            {
                // This setter only stores the value, like the other certificate properties.
                _certificationPassword = value;
            }
        }

        /// <summary>
        /// Initializes the specified certification key.
        /// </summary>
        /// <param name="certificationKey">The certification key.</param>
        public void Initialize(string certificationKey)
        {
            // Equivalent to the single-key constructor without the TLS step. It may be called on
            // an instance built with the parameterless constructor.
            this.InitializeConfig(certificationKey, null);
        }

        /// <summary>
        /// Initializes the certification file.
        /// </summary>
        /// <param name="certificationFile">The file.</param>
        /// <param name="certificationPassword">The password.</param>
        public void InitializeCertificationFile(string certificationFile, string certificationPassword)
        {
            // The key is replaced with an empty string, so the file and password become the
            // credentials.
            this.InitializeConfig(string.Empty, certificationFile, certificationPassword, null);
        }

        /// <summary>
        /// Initializes the specified configuration key.
        /// </summary>
        /// <param name="certificationKey">The certification key.</param>
        /// <param name="config">The SII configuration.</param>
        public void InitializeConfig(string certificationKey, ISiiConfig config)
        {
            // The file and password are replaced with empty strings, so the key becomes the
            // credential.
            this.InitializeConfig(certificationKey, string.Empty, string.Empty, config);
        }

        /// <summary>
        /// Initializes the configuration certification file.
        /// </summary>
        /// <param name="certificationFile">The file.</param>
        /// <param name="certificationPassword">The password.</param>
        /// <param name="config">The SII configuration.</param>
        public void InitializeConfigCertificationFile(string certificationFile, string certificationPassword, ISiiConfig config)
        {
            this.InitializeConfig(string.Empty, certificationFile, certificationPassword, config);
        }

        /// <summary>
        /// Initializes the specified configuration key.
        /// </summary>
        /// <param name="certificationKey">The configuration key.</param>
        /// <param name="certificationFile">The file.</param>
        /// <param name="certificationPassword">The password.</param>
        /// <param name="config">The SII configuration.</param>
        public void InitializeConfig(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config)
        {
            // The plugin is bound only on the first call. Later calls keep the same plugin
            // manager, so re-initializing changes the credentials and configuration but not the
            // plugin.
            if (_pluginManager == null)
            {
                _pluginManager = this.BindPlugin();
            }

            // The credentials are handed to the base before the configuration is merged, which
            // keeps the base state consistent with the credentials passed in this call.
            this.InitializeBase(certificationKey, certificationFile, certificationPassword);
            var siiConfigUnionBuilder = new SiiConfigUnionBuilder();
            // The caller's config, which may be null, is merged with a fresh SiiConfigFile. The
            // result replaces ConfigUnion on every call.
            this.ConfigUnion = siiConfigUnionBuilder.UnionConfigs(config, new SiiConfigFile());
            // The serializer service and the controllers are both allocated from the same merged
            // configuration. Calling this method again rebuilds both from the new ConfigUnion.
            this.AllocateSerializerService(ConfigUnion);
            this.AllocateControllers(ConfigUnion);
        }

        /// <summary>
        /// Active the TLS for the enviroment.
        /// </summary>
        private void ActiveTls()
        {
            // Each constant is the numeric value of the matching SecurityProtocolType member.
            // Using numbers lets the code compile against .NET Framework 4.0, whose enum lacks the
            // Tls11 and Tls12 members.
            const int tls = 192; // SecurityProtocolType.Tls
            const int tls11 = 768; // SecurityProtocolType.Tls11
            const int tls12 = 3072; // SecurityProtocolType.Tls12
            // If the runtime rejects a protocol value, the setter throws. The exception is
            // swallowed so construction still succeeds, and the existing protocol setting is left
            // unchanged.
            try
            {
                // The flags are combined as 192 | 768 | 3072 = 4032, which enables TLS 1.0, 1.1
                // and 1.2 together. The setting is static, so it affects every ServicePointManager
                // connection in the process, not just this instance.
                System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(tls | tls11 | tls12);
            }
            catch (Exception)
            {
              // ignored
            }
        }

        #region ### METODOS CONECTORES CON DOMAIN ###

        #region *** Cobros Emitidas *** 

        /// <summary>
        /// Altas the cobros emitidas.
        /// </summary>
        /// <param name="altaCobrosEmitidas">The alta cobros emitidas.</param>
        /// <returns>IRespuestaCobrosEmitidas.</returns>
        public IRespuestaCobrosEmitidas AltaCobrosEmitidas(ICobrosEmitidas altaCobrosEmitidas)
        {
            // Delegates to the controller allocated by InitializeConfig. That field is only set
            // once an Initialize method has run.
            return _controllerCobrosEmitidas.Alta(altaCobrosEmitidas);
        }

        /// <summary>
        /// Consultas the cobros emitidas.
        /// </summary>
        /// <param name="consultaCobros">The consulta cobros.</param>
        /// <returns>IRespuestaConsultaCobrosEmitidas.</returns>
        public IRespuestaConsultaCobrosEmitidas ConsultaCobrosEmitidas(IConsultaCobrosEmitidas consultaCobros)
        {
            return _controllerCobrosEmitidas.Consulta(consultaCobros);
        }

        /// <summary>
        /// Creates the alta cobros emitidas.
        /// </summary> 
        /// <returns>ICobrosEmitidas.</returns>
        public ICobrosEmitidas CreateAltaCobrosEmitidas()
        {
            // The entity type is looked up by its name string in the entities plugin. The string
            // must match a type there that implements ICobrosEmitidas, or Create cannot produce
            // the requested interface.
            return Create<ICobrosEmitidas>(_pluginManager.EntitiesPlugin.GetType("AltaCobrosEmitidas"));
        }

        /// <summary>
        /// Creates the consulta cobros emitidas.
        /// </summary>
        /// <returns>IConsultaCobrosEmitidas.</returns>       
        public IConsultaCobrosEmitidas CreateConsultaCobrosEmitidas()
        {
            // Same name-based lookup as the other Create methods. The string and the generic
            // interface must stay in step.
            return Create<IConsultaCobrosEmitidas>(_pluginManager.EntitiesPlugin.GetType("ConsultaCobrosEmitidas"));
        }
        #endregion

        #region *** Pagos Recibidas *** 

        /// <summary>
        /// Altas the pagos recibidas.
        /// </summary>
        /// <param name="altaPagosRecibidas">The alta pagos recibidas.</param>
        /// <returns>IRespuestaPagosRecibidas.</returns>
        public IRespuestaPagosRecibidas AltaPagosRecibidas(IPagosRecibidas altaPagosRecibidas)
        {
            return _controllerPagosRecibidas.Alta(altaPagosRecibidas);
        }

        /// <summary>
        /// Consultas the pagos recibidas.
        /// </summary>
        /// <param name="consultaCobros">The consulta cobros.</param>
        /// <returns>IRespuestaConsultaPagosRecibidas.</returns>
        public IRespuestaConsultaPagosRecibidas ConsultaPagosRecibidas(IConsultaPagosRecibidas consultaCobros)
        {
            return _controllerPagosRecibidas.Consulta(consultaCobros);
        }

        /// <summary>
        /// Creates the alta pagos recibidas.
        /// </summary> 
        /// <returns>IPagosRecibidas.</returns>
        public IPagosRecibidas CreateAltaPagosRecibidas()
        {
            return Create<IPagosRecibidas>(_pluginManager.EntitiesPlugin.GetType("AltaPagosRecibidas"));
        }

        /// <summary>
        /// Creates the consulta pagos recibidas.
        /// </summary>
        /// <returns>IConsultaPagosRecibidas.</returns>       
        public IConsultaPagosRecibidas CreateConsultaPagosRecibidas()
        {
            return Create<IConsultaPagosRecibidas>(_pluginManager.EntitiesPlugin.GetType("ConsultaPagosRecibidas"));
        }
        #endregion

        #region *** Operaciones Intracomunitarias *** 
        /// <summary>
        /// Altas the intracomunitarias.
        /// </summary>
        /// <param name="altaIntracomunitarias">The alta intracomunitarias.</param>
        /// <returns>IRespuestaAltaIntracomunitarias.</returns>
        public IRespuestaAltaIntracomunitarias AltaIntracomunitarias(IAltaIntracomunitarias altaIntracomunitarias)
        {
            // Intra-community operations go through a single controller that also handles Baja and
            // Consulta.
            return _controllerIntracomunitarias.Alta(altaIntracomunitarias);
        }

        /// <summary>
        /// Bajas the intracomunitarias.
        /// </summary>
        /// <param name="bajaIntracomunitarias">The baja intracomunitarias.</param>
        /// <returns>IRespuestaBajaIntracomunitarias.</returns>
        public IRespuestaBajaIntracomunitarias BajaIntracomunitarias(IBajaIntracomunitarias bajaIntracomunitarias)
        {
            return _controllerIntracomunitarias.Baja(bajaIntracomunitarias);
        }

        /// <summary>
        /// Consultas the intracomunitarias.
        /// </summary>
        /// <param name="consultaIntracomunitarias">The consulta intracomunitarias.</param>
        /// <returns>IRespuestaConsultaIntracomunitarias.</returns>
        public IRespuestaConsultaIntracomunitarias ConsultaIntracomunitarias(IConsultaIntracomunitarias consultaIntracomunitarias)
        {
            return _controllerIntracomunitarias.Consulta(consultaIntracomunitarias);
        }

        /// <summary>
        /// Create the alta intracomunitarias.
        /// </summary> 
        /// <returns>IAltaIntracomunitarias.</returns>
        public IAltaIntracomunitarias CreateAltaIntracomunitarias()
        {
            return Create<IAltaIntracomunitarias>(_pluginManager.EntitiesPlugin.GetType("AltaIntracomunitarias"));
        }

        /// <summary>
        /// Creates the baja intracomunitarias.
        /// </summary>
        /// <returns>IBajaIntracomunitarias.</returns>
        public IBajaIntracomunitarias CreateBajaIntracomunitarias()
        {
            return Create<IBajaIntracomunitarias>(_pluginManager.EntitiesPlugin.GetType("BajaIntracomunitarias"));
        }

        /// <summary>
        /// Creates the consulta intracomunitarias.
        /// </summary>
        /// <returns>IConsultaIntracomunitarias.</returns>
        public IConsultaIntracomunitarias CreateConsultaIntracomunitarias()
        {
            return Create<IConsultaIntracomunitarias>(_pluginManager.EntitiesPlugin.GetType("ConsultaIntracomunitarias"));
        }
        #endregion

        #region *** Validar NIF *** 
        /// <summary>
        /// Validars the nif.
        /// </summary>
        /// <param name="checkNif">The check NIF.</param>
        /// <returns>INIFResult.</returns>
        public INIFResult ValidarNif(INIF checkNif)
        {
            // Tax-ID validation uses its own controller, separate from the invoice controllers.
            return _controllerValidarNif.ValidarNif(checkNif);
        }

        /// <summary>
        /// Creates the nif.
        /// </summary> 
        /// <returns>INIF.</returns>
        public INIF CreateNif()
        {
            // The NIF entity comes from the same entities plugin as the invoice types, so tax-ID
            // validation also requires an initialized plugin manager.
            return Create<INIF>(_pluginManager.EntitiesPlugin.GetType("NIF"));
        }
        #endregion

        #region *** Factura Emitidas *** 

        /// <summary>
        /// Altas the facturas emitidas.
        /// </summary>
        /// <param name="altaFacturasEmitidas">The alta facturas emitidas.</param>
        /// <returns>IRespuestaAltaFacturasEmitidas.</returns>
        public IRespuestaAltaFacturasEmitidas AltaFacturasEmitidas(IAltaFacturasEmitidas altaFacturasEmitidas)
        {
            return _controllerFacturasEmitidas.Alta(altaFacturasEmitidas);
        }

        /// <summary>
        /// Bajas the facturas emitidas.
        /// </summary>
        /// <param name="bajaFacturasEmitidas">The baja facturas emitidas.</param>
        /// <returns>IRespuestaBajaFacturasEmitidas.</returns>
        public IRespuestaBajaFacturasEmitidas BajaFacturasEmitidas(IBajaFacturasEmitidas bajaFacturasEmitidas)
        {
            return _controllerFacturasEmitidas.Baja(bajaFacturasEmitidas);
        }

        /// <summary>
        /// Consultas the facturas emitidas.
        /// </summary>
        /// <param name="consultaFacturas">The consulta facturas.</param>
        /// <returns>IRespuestaConsultaFacturasEmitidas.</returns>
        public IRespuestaConsultaFacturasEmitidas ConsultaFacturasEmitidas(IConsultaFacturasEmitidas consultaFacturas)
        {
            return _controllerFacturasEmitidas.Consulta(consultaFacturas);
        }

        /// <summary>
        /// Creates the alta facturas emitidas.
        /// </summary> 
        /// <returns>IAltaFacturasEmitidas.</returns>
        public IAltaFacturasEmitidas CreateAltaFacturasEmitidas()
        {
            // Issued-invoice entities are resolved by name from the plugin. Renaming an entity
            // type there means changing this string as well.
            return Create<IAltaFacturasEmitidas>(_pluginManager.EntitiesPlugin.GetType("AltaFacturasEmitidas"));
        }

        /// <summary>
        /// Creates the baja facturas emitidas.
        /// </summary>
        /// <returns>IBajaFacturasEmitidas.</returns>
        public IBajaFacturasEmitidas CreateBajaFacturasEmitidas()
        {
            return Create<IBajaFacturasEmitidas>(_pluginManager.EntitiesPlugin.GetType("BajaFacturasEmitidas"));
        }

        /// <summary>
        /// Creates the consulta facturas emitidas.
        /// </summary>
        /// <returns>IConsultaFacturasEmitidas.</returns>
        public IConsultaFacturasEmitidas CreateConsultaFacturasEmitidas()
        {
            return Create<IConsultaFacturasEmitidas>(_pluginManager.EntitiesPlugin.GetType("ConsultaFacturasEmitidas"));
        }
        #endregion

        #region *** Factura recibidas *** 

        /// <summary>
        /// Altas the facturas recibidas.
        /// </summary>
        /// <param name="altaFacturasRecibidas">The alta facturas recibidas.</param>
        /// <returns>IRespuestaAltaFacturasRecibidas.</returns>
        public IRespuestaAltaFacturasRecibidas AltaFacturasRecibidas(IAltaFacturasRecibidas altaFacturasRecibidas)
        {
            return _controllerFacturasRecibidas.Alta(altaFacturasRecibidas);
        }

        /// <summary>
        /// Bajas the facturas recibidas.
        /// </summary>
        /// <param name="bajaFacturasRecibidas">The baja facturas recibidas.</param>
        /// <returns>IRespuestaBajaFacturasRecibidas.</returns>
        public IRespuestaBajaFacturasRecibidas BajaFacturasRecibidas(IBajaFacturasRecibidas bajaFacturasRecibidas)
        {
            return _controllerFacturasRecibidas.Baja(bajaFacturasRecibidas);
        }

        /// <summary>
        /// Consultas the facturas recibidas.
        /// </summary>
        /// <param name="consultaFacturas">The consulta facturas.</param>
        /// <returns>IRespuestaConsultaFacturasRecibidas.</returns>
        public IRespuestaConsultaFacturasRecibidas ConsultaFacturasRecibidas(IConsultaFacturasRecibidas consultaFacturas)
        {
            return _controllerFacturasRecibidas.Consulta(consultaFacturas);
        }

        /// <summary>
        /// Creates the alta facturas recibidas.
        /// </summary> 
        /// <returns>IAltaFacturasRecibidas.</returns>
        public IAltaFacturasRecibidas CreateAltaFacturasRecibidas()
        {
            return Create<IAltaFacturasRecibidas>(_pluginManager.EntitiesPlugin.GetType("AltaFacturasRecibidas"));
        }

        /// <summary>
        /// Creates the baja facturas recibidas.
        /// </summary>
        /// <returns>IBajaFacturasRecibidas.</returns>
        public IBajaFacturasRecibidas CreateBajaFacturasRecibidas()
        {
            return Create<IBajaFacturasRecibidas>(_pluginManager.EntitiesPlugin.GetType("BajaFacturasRecibidas"));
        }

        /// <summary>
        /// Creates the consulta facturas recibidas.
        /// </summary>
        /// <returns>IConsultaFacturasRecibidas.</returns>
        public IConsultaFacturasRecibidas CreateConsultaFacturasRecibidas()
        {
            return Create<IConsultaFacturasRecibidas>(_pluginManager.EntitiesPlugin.GetType("ConsultaFacturasRecibidas"));
        }
        #endregion

        #region Cobros metalico

        /// <summary>
        /// Altases the cobros metalico.
        /// </summary>
        /// <param name="altaCobrosMetalicoses">The alta cobros metalicoses.</param>
        /// <returns>IRespuestaAltaCobrosMetalicos.</returns>
        public IRespuestaAltaCobrosMetalicos AltaCobrosMetalicos(IAltaCobrosMetalicos altaCobrosMetalicoses)
        {
            // Alta, Baja and Consulta for cash collections all share one controller instance.
            return _controllerCobrosMetalicos.Alta(altaCobrosMetalicoses);
        }

        /// <summary>
        /// Bajas the cobros metalico.
        /// </summary>
        /// <param name="bajaCobrosMetalicoses">The baja cobros metalicoses.</param>
        /// <returns>IRespuestaBajaCobrosMetalicos.</returns>
        public IRespuestaBajaCobrosMetalicos BajaCobrosMetalicos(IBajaCobrosMetalicos bajaCobrosMetalicoses)
        {
            return _controllerCobrosMetalicos.Baja(bajaCobrosMetalicoses);
        }

        /// <summary>
        /// Consultas the cobros metalico.
        /// </summary>
        /// <param name="consultaCobrosMetalicos">The consulta cobros metalicos.</param>
        /// <returns>IRespuestaConsultaCobrosMetalicos.</returns>
        public IRespuestaConsultaCobrosMetalicos ConsultaCobrosMetalicos(IConsultaCobrosMetalicos consultaCobrosMetalicos)
        {
            return _controllerCobrosMetalicos.Consulta(consultaCobrosMetalicos);
        }

        /// <summary>
        /// Creates the alta cobros metalico.
        /// </summary> 
        /// <returns>IAltaCobrosMetalicos.</returns>
        public IAltaCobrosMetalicos CreateAltaCobrosMetalicos()
        {
            return Create<IAltaCobrosMetalicos>(_pluginManager.EntitiesPlugin.GetType("AltaCobrosMetalicos"));
        }

        /// <summary>
        /// Creates the baja cobros metalico.
        /// </summary>
        /// <returns>IBajaCobrosMetalicos.</returns>
        public IBajaCobrosMetalicos CreateBajaCobrosMetalicos()
        {
            return Create<IBajaCobrosMetalicos>(_pluginManager.EntitiesPlugin.GetType("BajaCobrosMetalicos"));
        }

        /// <summary>
        /// Creates the consulta cobros metalico.
        /// </summary>
        /// <returns>IConsultaCobrosMetalicos.</returns>
        public IConsultaCobrosMetalicos CreateConsultaCobrosMetalicos()
        {
            return Create<IConsultaCobrosMetalicos>(_pluginManager.EntitiesPlugin.GetType("ConsultaCobrosMetalicos"));
        }
        #endregion

        #region Anuncio bienes de inversion

        /// <summary>
        /// Altas the bienes inversion.
        /// </summary>
        /// <param name="altaBienesInversiones">The alta bienes inversion.</param>
        /// <returns>The respuesta alta de bienes inversion.</returns>
        public IRespuestaAltaBienesInversion AltaBienesInversion(IAltaBienesInversion altaBienesInversiones)
        {
            return _controllerBienesInversion.Alta(altaBienesInversiones);
        }

        /// <summary>
        /// Bajas the bienes inversion.
        /// </summary>
        /// <param name="bajaBienesInversiones">The baja bienes inversion.</param>
        /// <returns>The respuesta baja bienes inversion.</returns>
        public IRespuestaBajaBienesInversion BajaBienesInversion(IBajaBienesInversion bajaBienesInversiones)
        {
            return _controllerBienesInversion.Baja(bajaBienesInversiones);
        }

        /// <summary>
        /// Consultas the bienes inversion.
        /// </summary>
        /// <param name="consultaBienesInversion">The consulta bienes inversion.</param>
        /// <returns>The respuesta consulta bienes inversion.</returns>
        public IRespuestaConsultaBienesInversion ConsultaBienesInversion(IConsultaBienesInversion consultaBienesInversion)
        {
            return _controllerBienesInversion.Consulta(consultaBienesInversion);
        }

        /// <summary>
        /// Creates the alta bienes inversion.
        /// </summary>
        /// <returns>The alta bienes inversion.</returns>
        public IAltaBienesInversion CreateAltaBienesInversion()
        {
            return Create<IAltaBienesInversion>(_pluginManager.EntitiesPlugin.GetType("AltaBienesInversion"));
        }

        /// <summary>
        /// Creates the baja bienes inversion.
        /// </summary>
        /// <returns>The baja bienes inversion.</returns>
        public IBajaBienesInversion CreateBajaBienesInversion()
        {
            return Create<IBajaBienesInversion>(_pluginManager.EntitiesPlugin.GetType("BajaBienesInversion"));
        }

        /// <summary>
        /// Creates the consulta bienes inversion.
        /// </summary>
        /// <returns>The consulta bienes inversion.</returns>
        public IConsultaBienesInversion CreateConsultaBienesInversion()
        {
            return Create<IConsultaBienesInversion>(_pluginManager.EntitiesPlugin.GetType("ConsultaBienesInversion"));
        }
        #endregion

        #region Agencias de viaje

        /// <summary>
        /// Altases the agencias viajes.
        /// </summary>
        /// <param name="altaAgenciasViajeses">The alta agencias viajeses.</param>
        /// <returns>The respuesta alta agencias viajes.</returns>
        public IRespuestaAltaAgenciasViajes AltaAgenciasViajes(IAltaAgenciasViajes altaAgenciasViajeses)
        {
            return _controllerAgenciasViajes.Alta(altaAgenciasViajeses);
        }

        /// <summary>
        /// Bajas the agencias viajes.
        /// </summary>
        /// <param name="bajaAgenciasViajeses">The baja agencias viajeses.</param>
        /// <returns>The respuesta baja agencias viajes.</returns>
        public IRespuestaBajaAgenciasViajes BajaAgenciasViajes(IBajaAgenciasViajes bajaAgenciasViajeses)
        {
            return _controllerAgenciasViajes.Baja(bajaAgenciasViajeses);
        }

        /// <summary>
        /// Consultas the agencias viajes.
        /// </summary>
        /// <param name="consultaAgenciasViajes">The consulta agencias viajes.</param>
        /// <returns>The respuesta consulta agencias viajes.</returns>
        public IRespuestaConsultaAgenciasViajes ConsultaAgenciasViajes(IConsultaAgenciasViajes consultaAgenciasViajes)
        {
            return _controllerAgenciasViajes.Consulta(consultaAgenciasViajes);
        }

        /// <summary>
        /// Creates the alta agencias viajes.
        /// </summary>
        /// <returns>The alta agencias viajes.</returns>
        public IAltaAgenciasViajes CreateAltaAgenciasViajes()
        {
            return Create<IAltaAgenciasViajes>(_pluginManager.EntitiesPlugin.GetType("AltaAgenciasViajes"));
        }

        /// <summary>
        /// Creates the baja agencias viajes.
        /// </summary>
        /// <returns>The baja agencias viajes.</returns>
        public IBajaAgenciasViajes CreateBajaAgenciasViajes()
        {
            return Create<IBajaAgenciasViajes>(_pluginManager.EntitiesPlugin.GetType("BajaAgenciasViajes"));
        }

        /// <summary>
        /// Creates the consulta agencias viajes.
        /// </summary>
        /// <returns>The consulta agencias viajes.</returns>
        public IConsultaAgenciasViajes CreateConsultaAgenciasViajes()
        {
            return Create<IConsultaAgenciasViajes>(_pluginManager.EntitiesPlugin.GetType("ConsultaAgenciasViajes"));
        }
        #endregion

        #region Operaciones de seguros

        /// <summary>
        /// Altases the operaciones seguros.
        /// </summary>
        /// <param name="altaOperacionesSeguros">The alta operacionesSeguros.</param>
        /// <returns>The respuesta alta operaciones seguros.</returns>
        public IRespuestaAltaOperacionesSeguros AltaOperacionesSeguros(IAltaOperacionesSeguros altaOperacionesSeguros)
        {
            return _controllerOperacionesSeguros.Alta(altaOperacionesSeguros);
        }

        /// <summary>
        /// Bajas the operaciones seguros.
        /// </summary>
        /// <param name="bajaOperacionesSeguros">The baja operaciones seguros.</param>
        /// <returns>The respuesta baja operaciones seguros.</returns>
        public IRespuestaBajaOperacionesSeguros BajaOperacionesSeguros(IBajaOperacionesSeguros bajaOperacionesSeguros)
        {
            return _controllerOperacionesSeguros.Baja(bajaOperacionesSeguros);
        }

        /// <summary>
        /// Consultas the operaciones seguros.
        /// </summary>
        /// <param name="consultaOperacionesSeguros">The consulta operaciones seguros.</param>
        /// <returns>The respuesta consulta operaciones seguros.</returns>
        public IRespuestaConsultaOperacionesSeguros ConsultaOperacionesSeguros(IConsultaOperacionesSeguros consultaOperacionesSeguros)
        {
            return _controllerOperacionesSeguros.Consulta(consultaOperacionesSeguros);
        }

        /// <summary>
        /// Creates the alta operaciones seguros.
        /// </summary>
        /// <returns>The alta operaciones seguros.</returns>
        public IAltaOperacionesSeguros CreateAltaOperacionesSeguros()
        {
            return Create<IAltaOperacionesSeguros>(_pluginManager.EntitiesPlugin.GetType("AltaOperacionesSeguros"));
        }

        /// <summary>
        /// Creates the baja operaciones seguros.
        /// </summary>
        /// <returns>The baja operaciones seguros.</returns>
        public IBajaOperacionesSeguros CreateBajaOperacionesSeguros()
        {
            return Create<IBajaOperacionesSeguros>(_pluginManager.EntitiesPlugin.GetType("BajaOperacionesSeguros"));
        }

        /// <summary>
        /// Creates the consulta operaciones seguros.
        /// </summary>
        /// <returns>The consulta operaciones seguros.</returns>
        public IConsultaOperacionesSeguros CreateConsultaOperacionesSeguros()
        {
            return Create<IConsultaOperacionesSeguros>(_pluginManager.EntitiesPlugin.GetType("ConsultaOperacionesSeguros"));
        }
        #endregion

        #region Anuncio inmuebles adicionales

        /// <summary>
        /// Altas the inmuebles adicionales.
        /// </summary>
        /// <param name="altaInmueblesAdicionales">The alta inmuebles adicionales.</param>
        /// <returns>The respuesta alta de inmuebles adicionales.</returns>
        public IRespuestaAltaInmueblesAdicionales AltaInmueblesAdicionales(IAltaInmueblesAdicionales altaInmueblesAdicionales)
        {
            // Additional properties expose only Alta and Consulta; this group has no Baja method.
            return _controllerInmueblesAdicionales.Alta(altaInmueblesAdicionales);
        }


        /// <summary>
        /// Consultas the inmuebles adicionales.
        /// </summary>
        /// <param name="consultaCobros">The consulta inmuebles adicionales.</param>
        /// <returns>The respuesta consulta inmuebles adicionales.</returns>
        public IRespuestaConsultaInmueblesAdicionales ConsultaInmueblesAdicionales(IConsultaInmueblesAdicionales consultaCobros)
        {
            return _controllerInmueblesAdicionales.Consulta(consultaCobros);
        }


        /// <summary>
        /// Creates the alta inmuebles adicionales.
        /// </summary>
        /// <returns>The alta inmuebles adicionales.</returns>
        public IAltaInmueblesAdicionales CreateAltaInmueblesAdicionales()
        {
            // The type name must match an entity in the plugin that implements
            // IAltaInmueblesAdicionales.
            return Create<IAltaInmueblesAdicionales>(_pluginManager.EntitiesPlugin.GetType("AltaInmueblesAdicionales"));
        }

        /// <summary>
        /// Creates the consulta inmuebles adicionales.
        /// </summary>
        /// <returns>The consulta inmuebles adicionales.</returns>
        public IConsultaInmueblesAdicionales CreateConsultaInmueblesAdicionales()
        {
            return Create<IConsultaInmueblesAdicionales>(_pluginManager.EntitiesPlugin.GetType("ConsultaInmueblesAdicionales"));
        }
        #endregion
        #endregion
    }
}
