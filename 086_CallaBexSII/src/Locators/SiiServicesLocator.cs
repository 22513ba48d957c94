/*
 * Builds the SII repositories and controllers for the installed version, using the types its
 * plugins expose, and keeps them in fields for subclasses. AllocateControllers is the entry point.
 * It first calls AllocateRepositories, which fills one Unity locator with a repository for each
 * web-service proxy type, built with the inherited certification key, file and password, and
 * resolves each one into a private field. It then fills a second locator with one controller per
 * repository, passing in those resolved instances, and resolves the controllers into protected
 * fields. Both methods read the inherited plugin manager, which must therefore be set before the
 * call. Each method applies the same version and NIF checks to registration as to resolution.
 */
#region Using

using CallaBex.SII.Interfaces;
using CallaBex.SII.Domain.Services.UnityLocator;
using CallaBex.SII.Interfaces.Controllers;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.Services;

#endregion

namespace CallaBex.SII.Locators
{
    /// <summary>
    /// Esta clase se encarga de asignar los repositorios y controladores correspondientes a la versión instalada
    /// del SII mediante la interrogación de los plugins.
    /// </summary>
    public abstract class SiiServicesLocator : SiiServicesSerializerLocator
    {
        /// <summary>
        /// Repositories are private because they only serve as inputs when AllocateControllers
        /// registers the matching controllers.
        /// </summary>
        private IAgenciasViajesRepository _agenciasViajesRepository;

        private IBienesInversionRepository _bienesInversionRepository;

        private ICobrosEmitidasRepository _cobrosEmitidasRepository;

        private ICobrosMetalicosRepository _cobrosMetalicosRepository;

        /// <summary>
        /// Controllers are protected so subclasses can use them. Each stays unassigned until
        /// AllocateControllers runs, and some stay unassigned for certain SII versions or when no
        /// NIF proxy exists.
        /// </summary>
        protected IControllerAgenciasViajes _controllerAgenciasViajes;

        protected IControllerBienesInversion _controllerBienesInversion;

        protected IControllerCobrosEmitidas _controllerCobrosEmitidas;

        protected IControllerCobrosMetalicos _controllerCobrosMetalicos;

        protected IControllerFacturasEmitidas _controllerFacturasEmitidas;

        protected IControllerFacturasRecibidas _controllerFacturasRecibidas;

        protected IControllerIntracomunitarias _controllerIntracomunitarias;

        protected IControllerOperacionesSeguros _controllerOperacionesSeguros;

        protected IControllerPagosRecibidas _controllerPagosRecibidas;

        protected IControllerInmueblesAdicionales _controllerInmueblesAdicionales;

        protected IControllerValidarNif _controllerValidarNif;

        private IFacturasEmitidasRepository _facturasEmitidasRepository;

        private IFacturasRecibidasRepository _facturasRecibidasRepository;

        private IIntracomunitariasRepository _intracomunitariasRepository;

        private IOperacionesSegurosRepository _operacionesSegurosRepository;

        private IPagosRecibidasRepository _pagosRecibidasRepository;

        private IInmueblesAdicionalesRepository _inmueblesAdicionalesRepository;

        /// <summary>
        /// Two separate locators are kept: the controller one has interception and tracing switched
        /// on, while the repository one has interception switched off.
        /// </summary>
        private IUnityLocator _unityControllersLocator;

        private IUnityLocator _unityRepositoriesLocator;

        private INifRepository _validarNifRepository;

        /// <summary>
        /// Método encargado de asignar los controladores correspondiente a la versión instalada del SII
        /// </summary>
        /// <param name="configUnion">
        /// Configuración de los repositorios correspondientes a la instalación del cliente.
        /// </param>
        protected void AllocateControllers(ISiiConfig configUnion)
        {
            // Repositories must be resolved first, because every RegisterController call below
            // takes the repository instance read from those fields.
            AllocateRepositories(configUnion);

            _unityControllersLocator = new UnityLocator(configUnion)
                                           {
                                               Interceptions = true,
                                               Trace = true
                                           };

            // The container is initialised with the plugin manager before any registration is made
            // on it.
            _unityControllersLocator.InitContainer(_pluginManager);

            // Each controller type is looked up by name in the controllers plugin and registered
            // against its interface, together with the repository instance it will receive.
            _unityControllersLocator.RegisterController<IControllerFacturasEmitidas, IFacturasEmitidasRepository>(
                _pluginManager.ControllersPlugin.GetType("ControllerFacturasEmitidas"), _facturasEmitidasRepository);

            _unityControllersLocator.RegisterController<IControllerFacturasRecibidas, IFacturasRecibidasRepository>(
                _pluginManager.ControllersPlugin.GetType("ControllerFacturasRecibidas"), _facturasRecibidasRepository);

            _unityControllersLocator.RegisterController<IControllerCobrosEmitidas, ICobrosEmitidasRepository>(
                _pluginManager.ControllersPlugin.GetType("ControllerCobrosEmitidas"), _cobrosEmitidasRepository);

            _unityControllersLocator.RegisterController<IControllerPagosRecibidas, IPagosRecibidasRepository>(
                _pluginManager.ControllersPlugin.GetType("ControllerPagosRecibidas"), _pagosRecibidasRepository);

            _unityControllersLocator.RegisterController<IControllerCobrosMetalicos, ICobrosMetalicosRepository>(
                _pluginManager.ControllersPlugin.GetType("ControllerCobrosMetalicos"), _cobrosMetalicosRepository);

            _unityControllersLocator.RegisterController<IControllerBienesInversion, IBienesInversionRepository>(
                _pluginManager.ControllersPlugin.GetType("ControllerBienesInversion"), _bienesInversionRepository);

            _unityControllersLocator.RegisterController<IControllerAgenciasViajes, IAgenciasViajesRepository>(
                _pluginManager.ControllersPlugin.GetType("ControllerAgenciasViajes"), _agenciasViajesRepository);

            // This version check compares enum values, so any version from Item11 upward gets the
            // additional-properties controller, and earlier versions do not.
            if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11)
                _unityControllersLocator.RegisterController<IControllerInmueblesAdicionales, IInmueblesAdicionalesRepository>(
                    _pluginManager.ControllersPlugin.GetType("ControllerInmueblesAdicionales"),
                    _inmueblesAdicionalesRepository);

            // At exactly Item11 both this block and the one above run, so that version registers
            // ten controllers, plus NIF when available. A version below Item11 gets nine, and one
            // above it gets eight.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
            {
                _unityControllersLocator.RegisterController<IControllerIntracomunitarias, IIntracomunitariasRepository>(
                    _pluginManager.ControllersPlugin.GetType("ControllerIntracomunitarias"),
                    _intracomunitariasRepository);

                _unityControllersLocator.RegisterController<IControllerOperacionesSeguros, IOperacionesSegurosRepository>(
                    _pluginManager.ControllersPlugin.GetType("ControllerOperacionesSeguros"), _operacionesSegurosRepository);

            }

            // NIF validation is optional. The repository field is set only when the web-references
            // plugin has a VNifWsProxy type, so the controller is registered only in that case.
            if (_validarNifRepository != null)
                _unityControllersLocator.RegisterController<IControllerValidarNif, INifRepository>(
                _pluginManager.ControllersPlugin.GetType("ControllerValidarNif"), _validarNifRepository);
             


            // Resolution starts only after every registration is done. Each conditional resolve
            // below uses exactly the same test as its registration, so only registered interfaces
            // are requested.
            _controllerFacturasEmitidas = _unityControllersLocator.InstanceOf<IControllerFacturasEmitidas>();

            _controllerFacturasRecibidas = _unityControllersLocator.InstanceOf<IControllerFacturasRecibidas>();

            _controllerCobrosEmitidas = _unityControllersLocator.InstanceOf<IControllerCobrosEmitidas>();

            _controllerPagosRecibidas = _unityControllersLocator.InstanceOf<IControllerPagosRecibidas>();

            _controllerCobrosMetalicos = _unityControllersLocator.InstanceOf<IControllerCobrosMetalicos>();

            _controllerBienesInversion = _unityControllersLocator.InstanceOf<IControllerBienesInversion>();

            _controllerAgenciasViajes = _unityControllersLocator.InstanceOf<IControllerAgenciasViajes>();
                        
            // When there is no NIF repository, _controllerValidarNif is not assigned here.
            if (_validarNifRepository != null)
                _controllerValidarNif = _unityControllersLocator.InstanceOf<IControllerValidarNif>();


            // This mirrors the registration gate above, so the additional-properties controller is
            // resolved only from Item11 upward.
            if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11)
                _controllerInmueblesAdicionales = _unityControllersLocator.InstanceOf<IControllerInmueblesAdicionales>();

            // This mirrors the registration block above: for Item11 and earlier versions, the
            // intra-community and insurance-operation controllers are resolved.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
            {
                _controllerIntracomunitarias = _unityControllersLocator.InstanceOf<IControllerIntracomunitarias>();

                _controllerOperacionesSeguros = _unityControllersLocator.InstanceOf<IControllerOperacionesSeguros>();
            }
        }

        /// <summary>
        /// Método encargado de asignar los repositorios correspondiente a la versión instalada del SII
        /// </summary>
        /// <param name="configUnion">
        /// Configuración de los repositorios correspondientes a la instalación del cliente.
        /// </param>
        private void AllocateRepositories(ISiiConfig configUnion)
        {
            // Interception is switched off for repositories, and Trace is left at its default
            // because it is not set here.
            _unityRepositoriesLocator = new UnityLocator(configUnion) {Interceptions = false};

            // The repository container is initialised with the plugin manager before the
            // registrations below.
            _unityRepositoriesLocator.InitContainer(_pluginManager);

            // Each repository is registered under its name with the inherited certification key,
            // file and password, plus the web-service proxy type taken by name from the
            // web-references plugin.
            _unityRepositoriesLocator.RegisterRepository<IFacturasEmitidasRepository>(
                "FacturasEmitidasRepository",  _certificationKey, _certificationFile, _certificationPassword,
                _pluginManager.WebReferencesPlugin.GetType("FactEmitidasWsProxy"));

            _unityRepositoriesLocator.RegisterRepository<IFacturasRecibidasRepository>(
                "FacturasRecibidasRepository",  _certificationKey, _certificationFile, _certificationPassword,
                _pluginManager.WebReferencesPlugin.GetType("FactRecibidasWsProxy"));

            _unityRepositoriesLocator.RegisterRepository<ICobrosEmitidasRepository>(
                "CobrosEmitidasRepository", _certificationKey, _certificationFile, _certificationPassword,
                _pluginManager.WebReferencesPlugin.GetType("CobrosEmitidasWsProxy"));

            _unityRepositoriesLocator.RegisterRepository<IPagosRecibidasRepository>(
                "PagosRecibidasRepository", _certificationKey, _certificationFile, _certificationPassword,
                _pluginManager.WebReferencesPlugin.GetType("PagosRecibidasWsProxy"));

            _unityRepositoriesLocator.RegisterRepository<ICobrosMetalicosRepository>(
                "CobrosMetalicosRepository", _certificationKey, _certificationFile, _certificationPassword,
                _pluginManager.WebReferencesPlugin.GetType("CobrosMetalicosWsProxy"));

            _unityRepositoriesLocator.RegisterRepository<IBienesInversionRepository>(
                "BienesInversionRepository", _certificationKey, _certificationFile, _certificationPassword,
                _pluginManager.WebReferencesPlugin.GetType("BienesInversionWsProxy"));

            _unityRepositoriesLocator.RegisterRepository<IAgenciasViajesRepository>(
                "AgenciasViajesRepository", _certificationKey, _certificationFile, _certificationPassword,
                _pluginManager.WebReferencesPlugin.GetType("AgenciasViajesWsProxy"));

            // The same version gate as in AllocateControllers applies here, so registration and
            // later resolution line up across both methods.
            if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11)
            {
                _unityRepositoriesLocator.RegisterRepository<IInmueblesAdicionalesRepository>(
                    "InmueblesAdicionalesRepository", _certificationKey, _certificationFile, _certificationPassword,
                    _pluginManager.WebReferencesPlugin.GetType("InmueblesAdicionalesWsProxy"));
            }

            // For Item11 and earlier versions, the intra-community and insurance-operation
            // repositories are registered.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
            {
                _unityRepositoriesLocator.RegisterRepository<IIntracomunitariasRepository>(
                    "IntracomunitariasRepository", _certificationKey, _certificationFile, _certificationPassword,
                    _pluginManager.WebReferencesPlugin.GetType("IntracomunitariasWsProxy"));

                _unityRepositoriesLocator.RegisterRepository<IOperacionesSegurosRepository>(
                    "OperacionesSegurosRepository", _certificationKey, _certificationFile, _certificationPassword,
                    _pluginManager.WebReferencesPlugin.GetType("OperacionesSegurosWsProxy"));
            }

            // The NIF proxy type is looked up once and reused below, so registering and resolving
            // the NIF repository both depend on the same result.
            var tProxyNif = _pluginManager.WebReferencesPlugin.GetType("VNifWsProxy");
            if (tProxyNif != null)
            {
                _unityRepositoriesLocator.RegisterRepository<INifRepository>(
                    "NifRepository", _certificationKey, _certificationFile, _certificationPassword, tProxyNif);
            }
                       

            // Resolution runs after all registrations. These instances are the ones
            // AllocateControllers later passes to the controllers.
            _facturasEmitidasRepository = _unityRepositoriesLocator.InstanceOf<IFacturasEmitidasRepository>();

            _facturasRecibidasRepository = _unityRepositoriesLocator.InstanceOf<IFacturasRecibidasRepository>();

            _cobrosEmitidasRepository = _unityRepositoriesLocator.InstanceOf<ICobrosEmitidasRepository>();

            _pagosRecibidasRepository = _unityRepositoriesLocator.InstanceOf<IPagosRecibidasRepository>();

            _cobrosMetalicosRepository = _unityRepositoriesLocator.InstanceOf<ICobrosMetalicosRepository>();

            _bienesInversionRepository = _unityRepositoriesLocator.InstanceOf<IBienesInversionRepository>();

            _agenciasViajesRepository = _unityRepositoriesLocator.InstanceOf<IAgenciasViajesRepository>();

            // _validarNifRepository is set only when the proxy type was found. AllocateControllers
            // then tests this field to decide whether to register and resolve the NIF controller.
            if (tProxyNif != null)
                _validarNifRepository = _unityRepositoriesLocator.InstanceOf<INifRepository>();


            // The additional-properties repository is resolved under the same version condition
            // that registered it.
            if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11)
                _inmueblesAdicionalesRepository = _unityRepositoriesLocator.InstanceOf<IInmueblesAdicionalesRepository>();
           
            // The intra-community and insurance-operation repositories are resolved for Item11 and
            // earlier, so at Item11 both gated sets exist.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11)
            {
                _intracomunitariasRepository = _unityRepositoriesLocator.InstanceOf<IIntracomunitariasRepository>();

                _operacionesSegurosRepository = _unityRepositoriesLocator.InstanceOf<IOperacionesSegurosRepository>();
            }
        }
    }
}
