/*
 * Builds two dependency containers for the SOAP flavour of the SII locator: one holds the XML
 * serializers and the serializer services assembled from them, and the other holds the controllers
 * that receive those services. AllocateControllersSoap is the entry point and calls
 * AllocateSerializerSoapServices first, which in turn calls AllocateSerializerSoap. Because of
 * that order, the container and its serializers exist before the services are built, and the
 * service fields are filled before any controller is registered with them. Each operation
 * serializer wraps a SerializeToXmlSoapService built from a type looked up by name in the
 * web-references plugin, the plugin's XmlNsPath and an element name. Comparisons with
 * VersionSiiLocatorType.Item11 decide which groups exist: Intracomunitarias and OperacionesSeguros
 * only up to Item11, InmueblesAdicionales only from Item11, and Item11 itself gets all of them.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.Services.UnityLocator;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Controllers;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Locators
{
    /// <summary>
    /// Abstract, so subclasses call AllocateControllersSoap and then use the protected controller
    /// fields; _pluginManager and ConfigUnion are inherited from SiiServicesSerializerLocator.
    /// </summary>
    public abstract class SiiServicesXmlSoapLocator : SiiServicesSerializerLocator
    {
        /// <summary>
        /// This class sets the controller fields only inside AllocateControllersSoap, so they are
        /// null before that call, and the fields for groups excluded by the plugin version stay
        /// null after it.
        /// </summary>
        protected IControllerAgenciasViajesSerializer _controllerAgenciasViajes;
        protected IControllerBienesInversionSerializer _controllerBienesInversion;
        protected IControllerCobrosEmitidasSerializer _controllerCobrosEmitidas;
        protected IControllerCobrosMetalicosSerializer _controllerCobrosMetalicos;
        protected IControllerFacturasEmitidasSerializer _controllerFacturasEmitidas;
        protected IControllerFacturasRecibidasSerializer _controllerFacturasRecibidas;
        protected IControllerIntracomunitariasSerializer _controllerIntracomunitarias;
        protected IControllerOperacionesSegurosSerializer _controllerOperacionesSeguros;
        protected IControllerPagosRecibidasSerializer _controllerPagosRecibidas;
        protected IControllerInmueblesAdicionalesSerializer _controllerInmueblesAdicionales;
        /// <summary>
        /// Created fresh by each AllocateControllersSoap call, so calling it twice replaces the
        /// container and every controller field it resolves.
        /// </summary>
        private IUnityLocator _unityControllersLocator;
        /// <summary>
        /// Created by AllocateSerializerSoap; AllocateSerializerSoapServices uses it right after
        /// that call and would fail on a null container if the call were moved below its first use.
        /// </summary>
        private IUnityLocator _unitySerializersSoapLocator;
        /// <summary>
        /// These private service fields connect the two containers: they are resolved from the
        /// serializer container and then passed as constructor dependencies to the controller
        /// registrations.
        /// </summary>
        private IXmlBienesInversionSerializerServices _xmlSoapSerializerBiService;
        private IXmlCobrosEmitidasSerializerServices _xmlSoapSerializerCeService;
        private IXmlFacturasEmitidasSerializerServices _xmlSoapSerializerFeService;
        private IXmlFacturasRecibidasSerializerServices _xmlSoapSerializerFrService;
        private IXmlIntracomunitariasSerializerServices _xmlSoapSerializerOiService;
        private IXmlAgenciasViajesSerializerServices _xmlSoapSerializerOtAvService;
        private IXmlCobrosMetalicosSerializerServices _xmlSoapSerializerOtCmService;
        private IXmlOperacionesSegurosSerializerServices _xmlSoapSerializerOtOsService;
        private IXmlPagosRecibidasSerializerServices _xmlSoapSerializerPrService;
        private IXmlInmueblesAdicionalesSerializerServices _xmlSoapSerializerIaService;

        /// <summary>
        /// Needs _pluginManager to provide VersionLocatorSii, ControllersPlugin,
        /// WebReferencesPlugin and XmlNsPath before it runs, since every registration below reads
        /// them.
        /// </summary>
        protected void AllocateControllersSoap(ISiiConfig configUnion)
        {
            // Must come before the controller registrations, because each one passes a
            // _xmlSoapSerializer service field that stays null until this call resolves it.
            AllocateSerializerSoapServices(ConfigUnion);

            // Interception and tracing are switched on for the controller container, while the
            // serializer container is built with interception off.
            _unityControllersLocator = new UnityLocator(configUnion) { Interceptions = true, Trace = true };
            // The container is initialised with the plugin manager before any RegisterController
            // call.
            _unityControllersLocator.InitContainer(_pluginManager);
            // Each controller is registered against its interface, with the implementation type
            // found by name in ControllersPlugin, and its matching service is supplied as the
            // IXmlSerializerServices dependency; every registration here uses that same second
            // type argument.
            _unityControllersLocator.RegisterController<IControllerFacturasEmitidasSerializer, IXmlSerializerServices>(_pluginManager.
                ControllersPlugin.GetType("ControllerFacturasEmitidasSerializer"), _xmlSoapSerializerFeService);
            _unityControllersLocator.RegisterController<IControllerFacturasRecibidasSerializer, IXmlSerializerServices>(_pluginManager.ControllersPlugin.
                GetType("ControllerFacturasRecibidasSerializer"), _xmlSoapSerializerFrService);
            _unityControllersLocator.RegisterController<IControllerCobrosEmitidasSerializer, IXmlSerializerServices>(_pluginManager.ControllersPlugin
                .GetType("ControllerCobrosEmitidasSerializer"), _xmlSoapSerializerCeService);
            _unityControllersLocator.RegisterController<IControllerPagosRecibidasSerializer, IXmlSerializerServices>(_pluginManager.ControllersPlugin.
                GetType("ControllerPagosRecibidasSerializer"), _xmlSoapSerializerPrService);
            // Intracomunitarias is registered only up to Item11, the same condition under which
            // _xmlSoapSerializerOiService is resolved, so this registration never receives an
            // unresolved service field.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
                _unityControllersLocator.RegisterController<IControllerIntracomunitariasSerializer, IXmlSerializerServices>(_pluginManager.ControllersPlugin.
                    GetType("ControllerIntracomunitariasSerializer"), _xmlSoapSerializerOiService);
            _unityControllersLocator.RegisterController<IControllerCobrosMetalicosSerializer, IXmlSerializerServices>(_pluginManager.ControllersPlugin.
                GetType("ControllerCobrosMetalicosSerializer"), _xmlSoapSerializerOtCmService);
            _unityControllersLocator.RegisterController<IControllerBienesInversionSerializer, IXmlSerializerServices>(_pluginManager.ControllersPlugin.
                GetType("ControllerBienesInversionSerializer"), _xmlSoapSerializerBiService);
            _unityControllersLocator.RegisterController<IControllerAgenciasViajesSerializer, IXmlSerializerServices>(_pluginManager.ControllersPlugin.
                GetType("ControllerAgenciasViajesSerializer"), _xmlSoapSerializerOtAvService);
            // OperacionesSeguros follows the same up-to-Item11 rule as Intracomunitarias and its
            // service field is resolved under that same condition.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
                _unityControllersLocator.RegisterController<IControllerOperacionesSegurosSerializer, IXmlSerializerServices>(_pluginManager.ControllersPlugin
                    .GetType("ControllerOperacionesSegurosSerializer"), _xmlSoapSerializerOtOsService);

            // InmueblesAdicionales exists only from Item11 upward. Traced over the three cases:
            // below Item11 nine controllers are registered, at Item11 both conditions hold and all
            // ten are, and above Item11 eight are.
            if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11)
                _unityControllersLocator.RegisterController<IControllerInmueblesAdicionalesSerializer, IXmlSerializerServices>(_pluginManager.ControllersPlugin
                    .GetType("ControllerInmueblesAdicionalesSerializer"), _xmlSoapSerializerIaService);

            // Resolution starts only after every registration, and each optional controller is
            // resolved under the same version guard that registered it, so the container is never
            // asked for an interface it has not been given.
            _controllerFacturasEmitidas = _unityControllersLocator.InstanceOf<IControllerFacturasEmitidasSerializer>();
            _controllerFacturasRecibidas = _unityControllersLocator.InstanceOf<IControllerFacturasRecibidasSerializer>();
            _controllerCobrosEmitidas = _unityControllersLocator.InstanceOf<IControllerCobrosEmitidasSerializer>();
            _controllerPagosRecibidas = _unityControllersLocator.InstanceOf<IControllerPagosRecibidasSerializer>();
            // Resolved only when the Intracomunitarias controller was registered above; otherwise
            // _controllerIntracomunitarias keeps its previous value.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
                _controllerIntracomunitarias = _unityControllersLocator.InstanceOf<IControllerIntracomunitariasSerializer>();
            _controllerCobrosMetalicos = _unityControllersLocator.InstanceOf<IControllerCobrosMetalicosSerializer>();
            _controllerBienesInversion = _unityControllersLocator.InstanceOf<IControllerBienesInversionSerializer>();
            _controllerAgenciasViajes = _unityControllersLocator.InstanceOf<IControllerAgenciasViajesSerializer>();
            // Resolved under the same up-to-Item11 rule that registered the OperacionesSeguros
            // controller.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
                _controllerOperacionesSeguros = _unityControllersLocator.InstanceOf<IControllerOperacionesSegurosSerializer>();

            // Resolved only from Item11 upward, matching the InmueblesAdicionales registration.
            if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11)
                _controllerInmueblesAdicionales = _unityControllersLocator.InstanceOf<IControllerInmueblesAdicionalesSerializer>();
        }

        /// <summary>
        /// Registers one serializer-service class per group in the serializer container, each
        /// composed of the default serializer plus that group's Alta, Baja and Consulta serializers
        /// where they exist, then resolves them into the private service fields.
        /// </summary>
        private void AllocateSerializerSoapServices(ISiiConfig configUnion)
        {
            // Creates the serializer container and registers the operation serializers; the
            // InstanceOf calls below resolve exactly those registrations, so this call must come
            // first.
            AllocateSerializerSoap(ConfigUnion);

              // The type arguments are the service interface, its concrete class and
              // IXmlSerializer, and the arguments are resolved serializers: the default one
              // followed by Alta, Baja and Consulta for emitted invoices.
              _unitySerializersSoapLocator.RegisterSerializerService<IXmlFacturasEmitidasSerializerServices, XmlFacturasEmitidasSerializerServices,
                IXmlSerializer>(
            _unitySerializersSoapLocator.InstanceOf<IDefaultXmlSerializer>(),

            _unitySerializersSoapLocator.InstanceOf<IAltaFacturasEmitidasXmlSerializer>(), _unitySerializersSoapLocator.InstanceOf<IBajaFacturasEmitidasXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IConsultaFacturasEmitidasXmlSerializer>());

            // Received invoices follow the same pattern, with all three operation serializers
            // passed after the default one.
            _unitySerializersSoapLocator.RegisterSerializerService<IXmlFacturasRecibidasSerializerServices, XmlFacturasRecibidasSerializerServices,
                IXmlSerializer>(_unitySerializersSoapLocator.InstanceOf<IDefaultXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IAltaFacturasRecibidasXmlSerializer>(), _unitySerializersSoapLocator.InstanceOf<IBajaFacturasRecibidasXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IConsultaFacturasRecibidasXmlSerializer>());

            // Cobros emitidas receives only Alta and Consulta, matching AllocateSerializerSoap,
            // which registers no Baja serializer for this group.
            _unitySerializersSoapLocator.RegisterSerializerService<IXmlCobrosEmitidasSerializerServices, XmlCobrosEmitidasSerializerServices,
                IXmlSerializer>(_unitySerializersSoapLocator.InstanceOf<IDefaultXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IAltaCobrosEmitidasXmlSerializer>(), _unitySerializersSoapLocator.InstanceOf<IConsultaCobrosEmitidasXmlSerializer>());

            // Pagos recibidas likewise has no Baja serializer, so only Alta and Consulta follow
            // the default serializer.
            _unitySerializersSoapLocator.RegisterSerializerService<IXmlPagosRecibidasSerializerServices, XmlPagosRecibidasSerializerServices,
                 IXmlSerializer>(_unitySerializersSoapLocator.InstanceOf<IDefaultXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IAltaPagosRecibidasXmlSerializer>(), _unitySerializersSoapLocator.InstanceOf<IConsultaPagosRecibidasXmlSerializer>());

  		    // Cobros metálicos has all three operation serializers, registered under the
  		    // CobrosMetalicos interfaces even though their plugin type names use the singular
  		    // Metalico.
  		    _unitySerializersSoapLocator.RegisterSerializerService<IXmlCobrosMetalicosSerializerServices, XmlCobrosMetalicosSerializerServices,
                IXmlSerializer>(_unitySerializersSoapLocator.InstanceOf<IDefaultXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IAltaCobrosMetalicosXmlSerializer>(), _unitySerializersSoapLocator.InstanceOf<IBajaCobrosMetalicosXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IConsultaCobrosMetalicosXmlSerializer>());

  		    // Bienes de inversión follows the full pattern, with Alta, Baja and Consulta.
  		    _unitySerializersSoapLocator.RegisterSerializerService<IXmlBienesInversionSerializerServices, XmlBienesInversionSerializerServices,
                IXmlSerializer>(_unitySerializersSoapLocator.InstanceOf<IDefaultXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IAltaBienesInversionXmlSerializer>(), _unitySerializersSoapLocator.InstanceOf<IBajaBienesInversionXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IConsultaBienesInversionXmlSerializer>());

  		    // Agencias de viajes also follows the full pattern, with Alta, Baja and Consulta.
  		    _unitySerializersSoapLocator.RegisterSerializerService<IXmlAgenciasViajesSerializerServices, XmlAgenciasViajesSerializerServices,
                IXmlSerializer>(_unitySerializersSoapLocator.InstanceOf<IDefaultXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IAltaAgenciasViajesXmlSerializer>(), _unitySerializersSoapLocator.InstanceOf<IBajaAgenciasViajesXmlSerializer>(),
            _unitySerializersSoapLocator.InstanceOf<IConsultaAgenciasViajesXmlSerializer>());

            // From Item11 upward, InmueblesAdicionales is registered with Alta and Consulta only,
            // since AllocateSerializerSoap registers no Baja serializer for it.
            if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11)
                _unitySerializersSoapLocator.RegisterSerializerService<IXmlInmueblesAdicionalesSerializerServices, XmlInmueblesAdicionalesSerializerServices,
                    IXmlSerializer>(_unitySerializersSoapLocator.InstanceOf<IDefaultXmlSerializer>(),
                _unitySerializersSoapLocator.InstanceOf<IAltaInmueblesAdicionalesXmlSerializer>(), _unitySerializersSoapLocator.InstanceOf<IConsultaInmueblesAdicionalesXmlSerializer>());

            // Up to Item11, both Intracomunitarias and OperacionesSeguros are registered inside
            // this one block, under the same condition as the block that registers their operation
            // serializers.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
            {
                _unitySerializersSoapLocator.RegisterSerializerService<IXmlIntracomunitariasSerializerServices, XmlIntracomunitariasSerializerServices,
                    IXmlSerializer>(_unitySerializersSoapLocator.InstanceOf<IDefaultXmlSerializer>(),
                _unitySerializersSoapLocator.InstanceOf<IAltaIntracomunitariasXmlSerializer>(), _unitySerializersSoapLocator.InstanceOf<IBajaIntracomunitariasXmlSerializer>(),
                _unitySerializersSoapLocator.InstanceOf<IConsultaIntracomunitariasXmlSerializer>());

                _unitySerializersSoapLocator.RegisterSerializerService<IXmlOperacionesSegurosSerializerServices, XmlOperacionesSegurosSerializerServices,
                    IXmlSerializer>(_unitySerializersSoapLocator.InstanceOf<IDefaultXmlSerializer>(),
                _unitySerializersSoapLocator.InstanceOf<IAltaOperacionesSegurosXmlSerializer>(), _unitySerializersSoapLocator.InstanceOf<IBajaOperacionesSegurosXmlSerializer>(),
                _unitySerializersSoapLocator.InstanceOf<IConsultaOperacionesSegurosXmlSerializer>());
            }

            // The services are resolved only after every registration, so the order of these
            // assignments differs from the registration order without effect.
            _xmlSoapSerializerFeService = _unitySerializersSoapLocator.InstanceOf<IXmlFacturasEmitidasSerializerServices>();
            _xmlSoapSerializerFrService = _unitySerializersSoapLocator.InstanceOf<IXmlFacturasRecibidasSerializerServices>();
            _xmlSoapSerializerPrService = _unitySerializersSoapLocator.InstanceOf<IXmlPagosRecibidasSerializerServices>();
            _xmlSoapSerializerCeService = _unitySerializersSoapLocator.InstanceOf<IXmlCobrosEmitidasSerializerServices>();
            // Guarded like its registration, so _xmlSoapSerializerOiService is left unassigned
            // above Item11.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
                _xmlSoapSerializerOiService = _unitySerializersSoapLocator.InstanceOf<IXmlIntracomunitariasSerializerServices>();
            _xmlSoapSerializerOtCmService = _unitySerializersSoapLocator.InstanceOf<IXmlCobrosMetalicosSerializerServices>();
            _xmlSoapSerializerBiService= _unitySerializersSoapLocator.InstanceOf<IXmlBienesInversionSerializerServices>();
            _xmlSoapSerializerOtAvService = _unitySerializersSoapLocator.InstanceOf<IXmlAgenciasViajesSerializerServices>();
            // Guarded like its registration, so _xmlSoapSerializerOtOsService is left unassigned
            // above Item11.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
                _xmlSoapSerializerOtOsService = _unitySerializersSoapLocator.InstanceOf<IXmlOperacionesSegurosSerializerServices>();

            // Set only from Item11 upward; below that, the InmueblesAdicionales controller
            // registration that would use it is skipped as well.
            if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11)
                _xmlSoapSerializerIaService = _unitySerializersSoapLocator.InstanceOf<IXmlInmueblesAdicionalesSerializerServices>();
        }

        /// <summary>
        /// Builds the serializer container and registers the default serializer plus one named
        /// serializer per operation; each name is the interface name without its leading I.
        /// </summary>
        private void AllocateSerializerSoap(ISiiConfig configUnion)
        {
            // Interception is off here, and a new container replaces any earlier one each time
            // this runs.
            _unitySerializersSoapLocator = new UnityLocator(configUnion) { Interceptions = false };
            _unitySerializersSoapLocator.InitContainer(_pluginManager);

            // The default serializer is registered by type and later passed as the first argument
            // to every serializer service.
            _unitySerializersSoapLocator.RegisterSerializer<IDefaultXmlSerializer, DefaultXmlSerializer>(true);

            // Each operation serializer is a SerializeToXmlSoapService built from an XsltSelector
            // and an element name. The selector gets the type that WebReferencesPlugin returns for
            // a name, plus the shared XmlNsPath. For Alta and Baja entries the lookup name and the
            // element name are the same string.
            _unitySerializersSoapLocator.RegisterSerializer<IAltaFacturasEmitidasXmlSerializer>("AltaFacturasEmitidasXmlSerializer",
                                                                                               new SerializeToXmlSoapService(
                                                                                                   new XsltSelector(
                                                                                                       _pluginManager
                                                                                                            .
                                                                                                            WebReferencesPlugin
                                                                                                            .
                                                                                                            GetType(
                                                                                                                        "SuministroLRFacturasEmitidas"
                                                                                                                    ),
                                                                                                       _pluginManager
                                                                                                           .XmlNsPath),
                                                                                                   "SuministroLRFacturasEmitidas"));

            // Baja for emitted invoices follows the same rule: the looked-up type and the element
            // are both BajaLRFacturasEmitidas.
            _unitySerializersSoapLocator.RegisterSerializer<IBajaFacturasEmitidasXmlSerializer>("BajaFacturasEmitidasXmlSerializer",
                                                                                              new SerializeToXmlSoapService(
                                                                                                  new XsltSelector(
                                                                                                      _pluginManager
                                                                                                           .
                                                                                                           WebReferencesPlugin
                                                                                                           .
                                                                                                           GetType(
                                                                                                                        "BajaLRFacturasEmitidas"
                                                                                                                    ),
                                                                                                      _pluginManager
                                                                                                          .XmlNsPath),
                                                                                                  "BajaLRFacturasEmitidas"));

            // Consulta entries break that rule. The looked-up type is LRConsultaEmitidasType while
            // the element is ConsultaLRFacturasEmitidas, so the two strings must be kept in step
            // separately when either changes.
            _unitySerializersSoapLocator.RegisterSerializer<IConsultaFacturasEmitidasXmlSerializer>(
                "ConsultaFacturasEmitidasXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType("LRConsultaEmitidasType"),
                        _pluginManager
                            .XmlNsPath),
                    "ConsultaLRFacturasEmitidas"));

            // Alta for received invoices uses SuministroLRFacturasRecibidas both as the lookup
            // name and as the element.
            _unitySerializersSoapLocator.RegisterSerializer<IAltaFacturasRecibidasXmlSerializer>(
                "AltaFacturasRecibidasXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .
                             WebReferencesPlugin
                             .
                             GetType
                             (
                                 "SuministroLRFacturasRecibidas"
                             ),
                        _pluginManager
                            .XmlNsPath),
                    "SuministroLRFacturasRecibidas"));

            // Baja for received invoices uses BajaLRFacturasRecibidas both as the lookup name and
            // as the element.
            _unitySerializersSoapLocator.RegisterSerializer<IBajaFacturasRecibidasXmlSerializer>(
                "BajaFacturasRecibidasXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .
                             WebReferencesPlugin
                             .
                             GetType
                             (
                                 "BajaLRFacturasRecibidas"
                             ),
                        _pluginManager
                            .XmlNsPath),
                    "BajaLRFacturasRecibidas"));

            // The received-invoice query looks up LRConsultaRecibidasType but writes the element
            // ConsultaLRFacturasRecibidas.
            _unitySerializersSoapLocator.RegisterSerializer<IConsultaFacturasRecibidasXmlSerializer>(
                "ConsultaFacturasRecibidasXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType
                             ("LRConsultaRecibidasType"),
                        _pluginManager
                            .XmlNsPath),
                    "ConsultaLRFacturasRecibidas"));

            // Alta for Cobros emitidas is the first of the two operations this group has, since it
            // gets no Baja serializer.
            _unitySerializersSoapLocator.RegisterSerializer<IAltaCobrosEmitidasXmlSerializer>(
                "AltaCobrosEmitidasXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType("SuministroLRCobrosEmitidas"
                                      ),
                        _pluginManager
                            .XmlNsPath),
                    "SuministroLRCobrosEmitidas"));

            // This query has no LR in either string: it looks up ConsultaCobrosType and writes the
            // element ConsultaCobros.
            _unitySerializersSoapLocator.RegisterSerializer<IConsultaCobrosEmitidasXmlSerializer>(
                "ConsultaCobrosEmitidasXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType
                             ("ConsultaCobrosType"),
                        _pluginManager
                            .XmlNsPath),
                    "ConsultaCobros"));

            // Alta for Pagos recibidas; as with Cobros emitidas, no Baja serializer is registered
            // for this group.
            _unitySerializersSoapLocator.RegisterSerializer<IAltaPagosRecibidasXmlSerializer>(
                "AltaPagosRecibidasXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType("SuministroLRPagosRecibidas"
                                      ),
                        _pluginManager
                            .XmlNsPath),
                    "SuministroLRPagosRecibidas"));

            // The type looked up for the payments query is ConsultaPagosType and the element is
            // ConsultaPagos.
            _unitySerializersSoapLocator.RegisterSerializer<IConsultaPagosRecibidasXmlSerializer>(
                "ConsultaPagosRecibidasXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType
                             ("ConsultaPagosType"),
                        _pluginManager
                            .XmlNsPath),
                    "ConsultaPagos"));

            // The plugin names for cash collections use the singular Metalico, so these strings
            // must match the plugin's type names rather than the CobrosMetalicos interface names.
            _unitySerializersSoapLocator.RegisterSerializer<IAltaCobrosMetalicosXmlSerializer>(
                "AltaCobrosMetalicosXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType
                             ("SuministroLRCobrosMetalico"
                             ),
                        _pluginManager
                            .XmlNsPath),
                    "SuministroLRCobrosMetalico"));

           // Baja for cash collections uses BajaLRCobrosMetalico both as the lookup name and as
           // the element.
           _unitySerializersSoapLocator.RegisterSerializer<IBajaCobrosMetalicosXmlSerializer>(
                "BajaCobrosMetalicosXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType
                             ("BajaLRCobrosMetalico"
                             ),
                        _pluginManager
                            .XmlNsPath),
                    "BajaLRCobrosMetalico"));

               // The cash-collection query looks up LRConsultaCobrosMetalicoType and writes the
               // element ConsultaLRCobrosMetalico.
               _unitySerializersSoapLocator.RegisterSerializer<IConsultaCobrosMetalicosXmlSerializer>(
                "ConsultaCobrosMetalicosXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType
                             ("LRConsultaCobrosMetalicoType"),
                        _pluginManager
                            .XmlNsPath),
                    "ConsultaLRCobrosMetalico"));

               // Alta for Bienes de inversión uses SuministroLRBienesInversion both as the lookup
               // name and as the element.
               _unitySerializersSoapLocator.RegisterSerializer<IAltaBienesInversionXmlSerializer>(
                "AltaBienesInversionXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType("SuministroLRBienesInversion"
                                      ),
                        _pluginManager
                            .XmlNsPath),
                    "SuministroLRBienesInversion"));

                // Baja for Bienes de inversión uses BajaLRBienesInversion both as the lookup name
                // and as the element.
                _unitySerializersSoapLocator.RegisterSerializer<IBajaBienesInversionXmlSerializer>(
                "BajaBienesInversionXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType
                             ("BajaLRBienesInversion"
                             ),
                        _pluginManager
                            .XmlNsPath),
                    "BajaLRBienesInversion"));

                // The Bienes de inversión query looks up LRConsultaBienesInversionType and writes
                // the element ConsultaLRBienesInversion.
                _unitySerializersSoapLocator.RegisterSerializer<IConsultaBienesInversionXmlSerializer>(
                "ConsultaBienesInversionXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType
                             ("LRConsultaBienesInversionType"),
                        _pluginManager
                            .XmlNsPath),
                    "ConsultaLRBienesInversion"));

               // Alta for Agencias de viajes uses SuministroLRAgenciasViajes both as the lookup
               // name and as the element.
               _unitySerializersSoapLocator.RegisterSerializer<IAltaAgenciasViajesXmlSerializer>(
                "AltaAgenciasViajesXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType("SuministroLRAgenciasViajes"
                                      ),
                        _pluginManager
                            .XmlNsPath),
                    "SuministroLRAgenciasViajes"));

                // Baja for Agencias de viajes uses BajaLRAgenciasViajes both as the lookup name
                // and as the element.
                _unitySerializersSoapLocator.RegisterSerializer<IBajaAgenciasViajesXmlSerializer>(
                "BajaAgenciasViajesXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType
                             ("BajaLRAgenciasViajes"
                             ),
                        _pluginManager
                            .XmlNsPath),
                    "BajaLRAgenciasViajes"));

                // The Agencias de viajes query looks up LRConsultaAgenciasViajesType and writes
                // the element ConsultaLRAgenciasViajes.
                _unitySerializersSoapLocator.RegisterSerializer<IConsultaAgenciasViajesXmlSerializer>(
                "ConsultaAgenciasViajesXmlSerializer",
                new SerializeToXmlSoapService(
                    new XsltSelector(
                        _pluginManager
                             .WebReferencesPlugin
                             .GetType("LRConsultaAgenciasViajesType"),
                        _pluginManager
                            .XmlNsPath),
                    "ConsultaLRAgenciasViajes"));

            // The InmueblesAdicionales serializers exist only from Item11 upward;
            // AllocateSerializerSoapServices resolves them under the same condition.
            if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11)
            {
                // Only an Alta and a Consulta serializer are registered for InmueblesAdicionales,
                // and the service registration passes exactly these two.
                _unitySerializersSoapLocator.RegisterSerializer<IAltaInmueblesAdicionalesXmlSerializer>(
                    "AltaInmueblesAdicionalesXmlSerializer",
                    new SerializeToXmlSoapService(
                        new XsltSelector(
                            _pluginManager
                                 .WebReferencesPlugin
                                 .GetType("SuministroLRInmueblesAdicionales"
                                          ),
                            _pluginManager
                                .XmlNsPath),
                        "SuministroLRInmueblesAdicionales"));

                // This query drops the LR prefix: it looks up ConsultaInmueblesAdicionalesType and
                // writes the element ConsultaInmueblesAdicionales.
                _unitySerializersSoapLocator.RegisterSerializer<IConsultaInmueblesAdicionalesXmlSerializer>(
                    "ConsultaInmueblesAdicionalesXmlSerializer",
                    new SerializeToXmlSoapService(
                        new XsltSelector(
                            _pluginManager
                                 .WebReferencesPlugin
                                 .GetType("ConsultaInmueblesAdicionalesType"),
                            _pluginManager
                                .XmlNsPath),
                        "ConsultaInmueblesAdicionales"));
            }

            // The Intracomunitarias and OperacionesSeguros serializers exist only up to Item11; at
            // Item11 both this block and the InmueblesAdicionales block run.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
            {
                // Alta and Baja here spell the name out as DetOperacionIntracomunitaria, singular,
                // in both the lookup and the element.
                _unitySerializersSoapLocator.RegisterSerializer<IAltaIntracomunitariasXmlSerializer>(
                    "AltaIntracomunitariasXmlSerializer",
                    new SerializeToXmlSoapService(
                        new XsltSelector(
                            _pluginManager
                                 .WebReferencesPlugin
                                 .GetType("SuministroLRDetOperacionIntracomunitaria"),
                            _pluginManager
                                .XmlNsPath),
                        "SuministroLRDetOperacionIntracomunitaria"));

                // Baja for Intracomunitarias uses BajaLRDetOperacionIntracomunitaria both as the
                // lookup name and as the element.
                _unitySerializersSoapLocator.RegisterSerializer<IBajaIntracomunitariasXmlSerializer>(
                    "BajaIntracomunitariasXmlSerializer",
                    new SerializeToXmlSoapService(
                        new XsltSelector(
                            _pluginManager
                                 .WebReferencesPlugin
                                 .GetType("BajaLRDetOperacionIntracomunitaria"),
                            _pluginManager
                                .XmlNsPath),
                        "BajaLRDetOperacionIntracomunitaria"));

                // The query uses the shortened, plural DetOperIntracomunitarias form: it looks up
                // LRConsultaDetOperIntracomunitariasType and writes the element
                // ConsultaLRDetOperIntracomunitarias.
                _unitySerializersSoapLocator.RegisterSerializer<IConsultaIntracomunitariasXmlSerializer>(
                    "ConsultaIntracomunitariasXmlSerializer",
                    new SerializeToXmlSoapService(
                        new XsltSelector(
                            _pluginManager
                                 .WebReferencesPlugin
                                 .GetType("LRConsultaDetOperIntracomunitariasType"),
                            _pluginManager
                                .XmlNsPath),
                        "ConsultaLRDetOperIntracomunitarias"));

                // Alta for OperacionesSeguros uses SuministroLROperacionesSeguros both as the
                // lookup name and as the element.
                _unitySerializersSoapLocator.RegisterSerializer<IAltaOperacionesSegurosXmlSerializer>(
                    "AltaOperacionesSegurosXmlSerializer",
                    new SerializeToXmlSoapService(
                        new XsltSelector(
                            _pluginManager
                                 .WebReferencesPlugin
                                 .GetType("SuministroLROperacionesSeguros"
                                          ),
                            _pluginManager
                                .XmlNsPath),
                        "SuministroLROperacionesSeguros"));

                // Baja for OperacionesSeguros uses BajaLROperacionesSeguros both as the lookup
                // name and as the element.
                _unitySerializersSoapLocator.RegisterSerializer<IBajaOperacionesSegurosXmlSerializer>(
                    "BajaOperacionesSegurosXmlSerializer",
                    new SerializeToXmlSoapService(
                        new XsltSelector(
                            _pluginManager
                                 .WebReferencesPlugin
                                 .GetType("BajaLROperacionesSeguros"
                                 ),
                            _pluginManager
                                .XmlNsPath),
                        "BajaLROperacionesSeguros"));

                // The looked-up type name contains LR twice, as
                // LRConsultaLROperacionesSegurosType, while the element is
                // ConsultaLROperacionesSeguros; each string must match its plugin name exactly.
                _unitySerializersSoapLocator.RegisterSerializer<IConsultaOperacionesSegurosXmlSerializer>(
                    "ConsultaOperacionesSegurosXmlSerializer",
                    new SerializeToXmlSoapService(
                        new XsltSelector(
                            _pluginManager
                                 .WebReferencesPlugin
                                 .GetType("LRConsultaLROperacionesSegurosType"),
                            _pluginManager
                                .XmlNsPath),
                        "ConsultaLROperacionesSeguros"));
            }
        }
    }
}
