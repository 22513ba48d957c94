/*
 * Exposes the SII operations as XML SOAP calls for the areas Facturas Emitidas, Facturas
 * Recibidas, Cobros Emitidas, Pagos Recibidas, Intracomunitarias, CobrosMetalico, BienesInversion,
 * AgenciasViaje, OperacionesSeguros and InmueblesAdicionales. For each area it forwards Alta, Baja
 * and Consulta requests to that area's controller, and it builds request entities through the
 * plugin manager. The constructor only sets the process-wide security protocol. Initialize or
 * InitializeConfig must run next, because they bind the plugin manager, merge the configuration
 * and allocate the serializer service and the controllers that every operation uses. The
 * controller fields and allocation methods are inherited from SiiServicesXmlSoapLocator, and the
 * entity factories look up a plugin type by name and instantiate it through the base Create
 * method.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net;
using CallaBex.SII.Infrastructure.Configuration;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Locators;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;

namespace CallaBex.SII
{
    [ExcludeFromCodeCoverage]
    public class SiiServicesXmlSoap : SiiServicesXmlSoapLocator, ISiiServicesXmlSoap
    {
        #region Public

        public SiiServicesXmlSoap()
        {
            // The integer is cast to SecurityProtocolType and assigned to the static
            // ServicePointManager setting, the same value SiiServicesVNifBase uses. The setting
            // applies to the whole process, and an exception from the assignment is swallowed so
            // that construction continues with the previous setting.
            var tls = 3072;
            try
            {
                ServicePointManager.SecurityProtocol = (SecurityProtocolType)tls;
            }
            catch
            {
            }
        }


        public void Initialize()
        {
            // Passes a null config, so a freshly created SiiConfigFile is the only configuration
            // source given to the merge.
            InitializeConfig(null);
        }

        public void InitializeConfig(ISiiConfig config)
        {
            // A plugin manager assigned earlier through the PluginManager property is kept, and
            // BindPlugin supplies the default only when none is set. It must exist before any
            // Create method reads its EntitiesPlugin.
            if (_pluginManager == null) _pluginManager = BindPlugin();
            // The parameterless InitializeBase leaves the certificate key, file and password empty
            // and creates a new EnumParser; nothing in this class supplies a certificate.
            InitializeBase();
            var builder = new SiiConfigUnionBuilder();
            // Calling InitializeConfig again replaces ConfigUnion and runs both allocation steps
            // again with the new merge.
            ConfigUnion = builder.UnionConfigs(config, new SiiConfigFile());

            // All XmlSoap methods rely on the controller fields these inherited steps set up, so
            // they are usable only after Initialize or InitializeConfig.
            AllocateSerializerService(ConfigUnion);
            AllocateControllersSoap(ConfigUnion);
        }

        #endregion

        #region Facturas Emitidas


        /// <summary>
        /// Each XmlSoap method passes its entity and path through unchanged, with no null checks
        /// here, and returns the controller's string as is; this class never reads path itself.
        /// </summary>
        public string AltaFacturasEmitidasXmlSoap(IAltaFacturasEmitidas altaFacturasEmitidas, string path)
        {
            return _controllerFacturasEmitidas.Alta(altaFacturasEmitidas, path);
        }

        public string BajaFacturasEmitidasXmlSoap(IBajaFacturasEmitidas bajaFacturasEmitidas, string path)
        {
            return _controllerFacturasEmitidas.Baja(bajaFacturasEmitidas, path);
        }

        public string ConsultaFacturasEmitidasXmlSoap(IConsultaFacturasEmitidas consultaFacturas, string path)
        {
            return _controllerFacturasEmitidas.Consulta(consultaFacturas, path);
        }

        /// <summary>
        /// Each Create call builds a new instance of the type named by the string. That type must
        /// exist in the entities plugin, implement the returned interface and have a public
        /// parameterless constructor, otherwise the cast or Activator throws.
        /// </summary>
        public IAltaFacturasEmitidas CreateAltaFacturasEmitidas()
        {
            return Create<IAltaFacturasEmitidas>(_pluginManager.EntitiesPlugin.GetType("AltaFacturasEmitidas"));
        }

        public IBajaFacturasEmitidas CreateBajaFacturasEmitidas()
        {
            return Create<IBajaFacturasEmitidas>(_pluginManager.EntitiesPlugin.GetType("BajaFacturasEmitidas"));
        }


        public IConsultaFacturasEmitidas CreateConsultaFacturasEmitidas()
        {
            return Create<IConsultaFacturasEmitidas>(_pluginManager.EntitiesPlugin.GetType("ConsultaFacturasEmitidas"));
        }
        #endregion

        #region Facturas Recibidas

        /// <summary>
        /// Same forwarding as for Facturas Emitidas, except that every operation goes to
        /// _controllerFacturasRecibidas.
        /// </summary>
        public string AltaFacturasRecibidasXmlSoap(IAltaFacturasRecibidas altaFacturasRecibidas, string path)
        {
            return _controllerFacturasRecibidas.Alta(altaFacturasRecibidas, path);
        }

        public string BajaFacturasRecibidasXmlSoap(IBajaFacturasRecibidas bajaFacturasRecibidas, string path)
        {
            return _controllerFacturasRecibidas.Baja(bajaFacturasRecibidas, path);
        }

        public string ConsultaFacturasRecibidasXmlSoap(IConsultaFacturasRecibidas consultaFacturas, string path)
        {
            return _controllerFacturasRecibidas.Consulta(consultaFacturas, path);
        }

        /// <summary>
        /// Type names are the operation prefix followed by the area, so "AltaFacturasRecibidas"
        /// must resolve to a type that implements IAltaFacturasRecibidas.
        /// </summary>
        public IAltaFacturasRecibidas CreateAltaFacturasRecibidas()
        {
            return Create<IAltaFacturasRecibidas>(_pluginManager.EntitiesPlugin.GetType("AltaFacturasRecibidas"));
        }

        public IBajaFacturasRecibidas CreateBajaFacturasRecibidas()
        {
            return Create<IBajaFacturasRecibidas>(_pluginManager.EntitiesPlugin.GetType("BajaFacturasRecibidas"));
        }

        public IConsultaFacturasRecibidas CreateConsultaFacturasRecibidas()
        {
            return Create<IConsultaFacturasRecibidas>(_pluginManager.EntitiesPlugin.GetType("ConsultaFacturasRecibidas"));
        }
        #endregion

        #region Cobros Emitidas

        /// <summary>
        /// Cobros Emitidas offers only Alta and Consulta; this area has no Baja.
        /// </summary>
        public string AltaCobrosEmitidasXmlSoap(ICobrosEmitidas altaCobrosEmitidas, string path)
        {
            return _controllerCobrosEmitidas.Alta(altaCobrosEmitidas, path);
        }

        public string ConsultaCobrosEmitidasXmlSoap(IConsultaCobrosEmitidas consultaCobros, string path)
        {
            return _controllerCobrosEmitidas.Consulta(consultaCobros, path);
        }

        /// <summary>
        /// The lookup name is "AltaCobrosEmitidas" but the result is cast to ICobrosEmitidas, so
        /// the type registered under that name must implement ICobrosEmitidas.
        /// </summary>
        public ICobrosEmitidas CreateAltaCobrosEmitidas()
        {
            return Create<ICobrosEmitidas>(_pluginManager.EntitiesPlugin.GetType("AltaCobrosEmitidas"));
        }


        public IConsultaCobrosEmitidas CreateConsultaCobrosEmitidas()
        {
            return Create<IConsultaCobrosEmitidas>(_pluginManager.EntitiesPlugin.GetType("ConsultaCobrosEmitidas"));
        }
        #endregion

        #region Pagos Recibidas

        /// <summary>
        /// Like Cobros Emitidas, Pagos Recibidas has only Alta and Consulta, and both go to
        /// _controllerPagosRecibidas.
        /// </summary>
        public string AltaPagosRecibidasXmlSoap(IPagosRecibidas altaPagosRecibidas, string path)
        {
            return _controllerPagosRecibidas.Alta(altaPagosRecibidas, path);
        }

        /// <summary>
        /// The argument is an IConsultaPagosRecibidas and reaches the controller unchanged,
        /// together with path.
        /// </summary>
        public string ConsultaPagosRecibidasXmlSoap(IConsultaPagosRecibidas consultaCobros, string path)
        {
            return _controllerPagosRecibidas.Consulta(consultaCobros, path);
        }

        /// <summary>
        /// Name and interface differ here too: the type named "AltaPagosRecibidas" must implement
        /// IPagosRecibidas.
        /// </summary>
        public IPagosRecibidas CreateAltaPagosRecibidas()
        {
            return Create<IPagosRecibidas>(_pluginManager.EntitiesPlugin.GetType("AltaPagosRecibidas"));
        }

        public IConsultaPagosRecibidas CreateConsultaPagosRecibidas()
        {
            return Create<IConsultaPagosRecibidas>(_pluginManager.EntitiesPlugin.GetType("ConsultaPagosRecibidas"));
        }


        #endregion

        #region Intracomunitarias
        /// <summary>
        /// All three Intracomunitarias operations share _controllerIntracomunitarias, and the path
        /// argument reaches it unchanged.
        /// </summary>
        public string AltaIntracomunitariasXmlSoap(IAltaIntracomunitarias altaIntracomunitarias, string path)
        {
            return _controllerIntracomunitarias.Alta(altaIntracomunitarias, path);
        }

        public string BajaIntracomunitariasXmlSoap(IBajaIntracomunitarias bajaIntracomunitarias, string path)
        {
            return _controllerIntracomunitarias.Baja(bajaIntracomunitarias, path);
        }

        public string ConsultaIntracomunitariasXmlSoap(IConsultaIntracomunitarias consultaIntracomunitarias, string path)
        {
            return _controllerIntracomunitarias.Consulta(consultaIntracomunitarias, path);
        }

        /// <summary>
        /// Nothing is cached, so every call repeats the plugin lookup and the instantiation.
        /// </summary>
        public IAltaIntracomunitarias CreateAltaIntracomunitarias()
        {
            return Create<IAltaIntracomunitarias>(_pluginManager.EntitiesPlugin.GetType("AltaIntracomunitarias"));
        }

        public IBajaIntracomunitarias CreateBajaIntracomunitarias()
        {
            return Create<IBajaIntracomunitarias>(_pluginManager.EntitiesPlugin.GetType("BajaIntracomunitarias"));
        }
        public IConsultaIntracomunitarias CreateConsultaIntracomunitarias()
        {
            return Create<IConsultaIntracomunitarias>(_pluginManager.EntitiesPlugin.GetType("ConsultaIntracomunitarias"));
        }
        #endregion

        #region CobrosMetalico
        /// <summary>
        /// The region is named CobrosMetalico, but the interfaces, controller field and type names
        /// use CobrosMetalicos, and the lookup strings must keep that exact spelling.
        /// </summary>
        public string AltaCobrosMetalicosXmlSoap(IAltaCobrosMetalicos altaCobrosMetalicoses, string path)
        {
            return _controllerCobrosMetalicos.Alta(altaCobrosMetalicoses, path);
        }

        public string BajaCobrosMetalicosXmlSoap(IBajaCobrosMetalicos bajaCobrosMetalicoses, string path)
        {
            return _controllerCobrosMetalicos.Baja(bajaCobrosMetalicoses, path);
        }

        public string ConsultaCobrosMetalicosXmlSoap(IConsultaCobrosMetalicos consultaFacturas, string path)
        {
            return _controllerCobrosMetalicos.Consulta(consultaFacturas, path);
        }

        /// <summary>
        /// If the entities plugin returns a null type for this name, Activator.CreateInstance
        /// throws ArgumentNullException.
        /// </summary>
        public IAltaCobrosMetalicos CreateAltaCobrosMetalicos()
        {
            return Create<IAltaCobrosMetalicos>(_pluginManager.EntitiesPlugin.GetType("AltaCobrosMetalicos"));
        }

        public IBajaCobrosMetalicos CreateBajaCobrosMetalicos()
        {
            return Create<IBajaCobrosMetalicos>(_pluginManager.EntitiesPlugin.GetType("BajaCobrosMetalicos"));
        }


        public IConsultaCobrosMetalicos CreateConsultaCobrosMetalicos()
        {
            return Create<IConsultaCobrosMetalicos>(_pluginManager.EntitiesPlugin.GetType("ConsultaCobrosMetalicos"));
        }
        #endregion

        #region BienesInversion
        /// <summary>
        /// Alta, Baja and Consulta for BienesInversion go to _controllerBienesInversion with their
        /// arguments unchanged.
        /// </summary>
        public string AltaBienesInversionXmlSoap(IAltaBienesInversion altaBienesInversiones, string path)
        {
            return _controllerBienesInversion.Alta(altaBienesInversiones, path);
        }

        public string BajaBienesInversionXmlSoap(IBajaBienesInversion bajaBienesInversiones, string path)
        {
            return _controllerBienesInversion.Baja(bajaBienesInversiones, path);
        }

        public string ConsultaBienesInversionXmlSoap(IConsultaBienesInversion consultaFacturas, string path)
        {
            return _controllerBienesInversion.Consulta(consultaFacturas, path);
        }

        /// <summary>
        /// The type named "AltaBienesInversion" must implement IAltaBienesInversion, and the same
        /// rule applies to the Baja and Consulta factories below.
        /// </summary>
        public IAltaBienesInversion CreateAltaBienesInversion()
        {
            return Create<IAltaBienesInversion>(_pluginManager.EntitiesPlugin.GetType("AltaBienesInversion"));
        }

        public IBajaBienesInversion CreateBajaBienesInversion()
        {
            return Create<IBajaBienesInversion>(_pluginManager.EntitiesPlugin.GetType("BajaBienesInversion"));
        }


        public IConsultaBienesInversion CreateConsultaBienesInversion()
        {
            return Create<IConsultaBienesInversion>(_pluginManager.EntitiesPlugin.GetType("ConsultaBienesInversion"));
        }
        #endregion

        #region AgenciasViaje
        /// <summary>
        /// AgenciasViaje operations forward to _controllerAgenciasViajes; the region name is
        /// singular, but the interfaces and type names use AgenciasViajes.
        /// </summary>
        public string AltaAgenciasViajesXmlSoap(IAltaAgenciasViajes altaAgenciasViajeses, string path)
        {
            return _controllerAgenciasViajes.Alta(altaAgenciasViajeses, path);
        }

        public string BajaAgenciasViajesXmlSoap(IBajaAgenciasViajes bajaAgenciasViajeses, string path)
        {
            return _controllerAgenciasViajes.Baja(bajaAgenciasViajeses, path);
        }

        public string ConsultaAgenciasViajesXmlSoap(IConsultaAgenciasViajes consultaAgencia, string path)
        {
            return _controllerAgenciasViajes.Consulta(consultaAgencia, path);
        }

        /// <summary>
        /// Lookup strings here use the AgenciasViajes spelling, for example "BajaAgenciasViajes"
        /// for IBajaAgenciasViajes.
        /// </summary>
        public IAltaAgenciasViajes CreateAltaAgenciasViajes()
        {
            return Create<IAltaAgenciasViajes>(_pluginManager.EntitiesPlugin.GetType("AltaAgenciasViajes"));
        }

        public IBajaAgenciasViajes CreateBajaAgenciasViajes()
        {
            return Create<IBajaAgenciasViajes>(_pluginManager.EntitiesPlugin.GetType("BajaAgenciasViajes"));
        }

        public IConsultaAgenciasViajes CreateConsultaAgenciasViajes()
        {
            return Create<IConsultaAgenciasViajes>(_pluginManager.EntitiesPlugin.GetType("ConsultaAgenciasViajes"));
        }
        #endregion

        #region OperacionesSegura
        /// <summary>
        /// OperacionesSeguros requests go to _controllerOperacionesSeguros, and all three
        /// operations are available for this area.
        /// </summary>
        public string AltaOperacionesSegurosXmlSoap(IAltaOperacionesSeguros altaOperacionesSeguros, string path)
        {
            return _controllerOperacionesSeguros.Alta(altaOperacionesSeguros, path);

        }

        public string BajaOperacionesSegurosXmlSoap(IBajaOperacionesSeguros bajaOperacionesSeguros, string path)
        {
            return _controllerOperacionesSeguros.Baja(bajaOperacionesSeguros, path);
        }

        public string ConsultaOperacionesSegurosXmlSoap(IConsultaOperacionesSeguros consultaOperacionesSeguros, string path)
        {
            return _controllerOperacionesSeguros.Consulta(consultaOperacionesSeguros, path);
        }

        /// <summary>
        /// The entity types are looked up in the entities plugin as "AltaOperacionesSeguros",
        /// "BajaOperacionesSeguros" and "ConsultaOperacionesSeguros".
        /// </summary>
        public IAltaOperacionesSeguros CreateAltaOperacionesSeguros()
        {
            return Create<IAltaOperacionesSeguros>(_pluginManager.EntitiesPlugin.GetType("AltaOperacionesSeguros"));
        }

        public IBajaOperacionesSeguros CreateBajaOperacionesSeguros()
        {
            return Create<IBajaOperacionesSeguros>(_pluginManager.EntitiesPlugin.GetType("BajaOperacionesSeguros"));
        }

        public IConsultaOperacionesSeguros CreateConsultaOperacionesSeguros()
        {
            return Create<IConsultaOperacionesSeguros>(_pluginManager.EntitiesPlugin.GetType("ConsultaOperacionesSeguros"));
        }

        #endregion

        #region InmueblesAdicionales

        /// <summary>
        /// InmueblesAdicionales, like Cobros Emitidas and Pagos Recibidas, has only Alta and
        /// Consulta, both handled by _controllerInmueblesAdicionales.
        /// </summary>
        public string AltaInmueblesAdicionalesXmlSoap(IAltaInmueblesAdicionales altaInmueblesAdicionales, string path)
        {
            return _controllerInmueblesAdicionales.Alta(altaInmueblesAdicionales, path);
        }


        /// <summary>
        /// The IConsultaInmueblesAdicionales argument and path go to the controller as given, and
        /// its string is returned directly.
        /// </summary>
        public string ConsultaInmueblesAdicionalesXmlSoap(IConsultaInmueblesAdicionales consultaCobros, string path)
        {
            return _controllerInmueblesAdicionales.Consulta(consultaCobros, path);
        }


        /// <summary>
        /// Only Alta and Consulta entities can be built for this area, matching its two operations.
        /// </summary>
        public IAltaInmueblesAdicionales CreateAltaInmueblesAdicionales()
        {
            return Create<IAltaInmueblesAdicionales>(_pluginManager.EntitiesPlugin.GetType("AltaInmueblesAdicionales"));
        }

        public IConsultaInmueblesAdicionales CreateConsultaInmueblesAdicionales()
        {
            return Create<IConsultaInmueblesAdicionales>(_pluginManager.EntitiesPlugin.GetType("ConsultaInmueblesAdicionales"));
        }

        #endregion
    }
}
