/*
 * Offers bulk NIF validation through a web service proxy whose classes are found by name in the
 * plugin manager. Every constructor first sets the process-wide security protocol. All but the
 * parameterless one then call InitializeConfig; after the parameterless constructor, a caller must
 * reach it through one of the Initialize methods before validating. InitializeConfig binds a
 * plugin manager if none is set, stores the certificate data, merges the configuration and builds
 * two locators: one registers the proxy-backed repository, and the other builds the controller
 * around it. The validation methods forward to that controller, and the factory methods build
 * plugin entity types.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net;
using CallaBex.SII.Domain.Services.UnityLocator;
using CallaBex.SII.Infrastructure.Configuration;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Controllers;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII
{
    [ExcludeFromCodeCoverage]
    public class SiiServicesVNifBase : SiiServicesBase, ISiiServicesNifMasivo
    {
        /// <summary>
        /// Assigned only when both the proxy type and the repository resolve; ValidarNif and
        /// ValidarNifList call it without a null check.
        /// </summary>
        private IControllerValidarNifMasivo _controllerValidarNif;
        private INifMasivoRepository _validarNifRepository;
        private IUnityLocator _unityControllersLocator;
        private IUnityLocator _unityRepositoriesLocator;

        public string CertificationKey
        {
            get { return _certificationKey; }
            set { _certificationKey = value; }
        }

        public string CertificationFile
        {
            get { return _certificationFile; }
            set { _certificationFile = value; }
        }

        public string CertificationPassword
        {
            get { return _certificationPassword; }
            set { _certificationPassword = value; }
        }

        public SiiServicesVNifBase()
        {
            ActiveTls();
        }

        public SiiServicesVNifBase(string certificationKey)
        {
            ActiveTls();
            InitializeConfig(certificationKey, null);
        }

        public SiiServicesVNifBase(string certificationKey, ISiiConfig config)
        {
            ActiveTls();
            InitializeConfig(certificationKey, config);
        }

        /// <summary>
        /// File constructors pass an empty key, and key constructors pass an empty file and
        /// password, so the caller fills only one kind of credential.
        /// </summary>
        public SiiServicesVNifBase(string certificationFile, string certificationPassword)
        {
            ActiveTls();
            InitializeConfig(string.Empty, certificationFile, certificationPassword, null);
        }

        public SiiServicesVNifBase(string certificationFile, string certificationPassword, ISiiConfig config)
        {
            ActiveTls();
            InitializeConfig(string.Empty, certificationFile, certificationPassword, config);
        }

        #region Public

        public void Initialize(string certificationKey)
        {
            InitializeConfig(certificationKey, null);
        }

        public void InitializeCertificationFile(string certificationFile, string certificationPassword)
        {
            InitializeConfig(string.Empty, certificationFile, certificationPassword, null);
        }

        public void InitializeConfig(string certificationKey, ISiiConfig config)
        {
            InitializeConfig(certificationKey, string.Empty, string.Empty, config);
        }

        public void InitializeConfigCertificationFile(string certificationFile, string certificationPassword, ISiiConfig config)
        {
            InitializeConfig(string.Empty, certificationFile, certificationPassword, config);
        }

        /// <summary>
        /// The plugin manager must exist before AllocateControllerVNif reads its plugins, and
        /// InitializeBase must store the certificate fields before they go to the repository
        /// registration.
        /// </summary>
        public void InitializeConfig(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config)
        {
            if (_pluginManager == null) _pluginManager = BindPlugin();
            InitializeBase(certificationKey, certificationFile, certificationPassword);
            var builder = new SiiConfigUnionBuilder();
            // config is null when reached through Initialize, InitializeCertificationFile or the
            // constructors without a config argument.
            ConfigUnion = builder.UnionConfigs(config, new SiiConfigFile());

            AllocateControllerVNif(ConfigUnion);
        }

        #endregion

        private void ActiveTls()
        {
            int tls = 3072; //TLS 1.2 = 3072
            // The value is cast to SecurityProtocolType and set on the static ServicePointManager,
            // which affects every later connection in the process; an exception from the
            // assignment is ignored.
            try
            {
                ServicePointManager.SecurityProtocol = (SecurityProtocolType) tls;
            }
            catch
            {
            }
        }

        #region Private
        private void AllocateControllerVNif(ISiiConfig configUnion)
        {
            // Repositories resolve without interception; the controller locator below turns on
            // interception and tracing.
            _unityRepositoriesLocator = new UnityLocator(configUnion)
            {
                Interceptions = false
            };

            _unityRepositoriesLocator.InitContainer(_pluginManager);
            // If the proxy type is not found, nothing is registered and _controllerValidarNif
            // keeps its earlier value, which is null if it was never set.
            var proxyType = _pluginManager.WebReferencesPlugin.GetType("VNifWsMasivoProxy");
            if (proxyType != null)
            {
                _unityRepositoriesLocator.RegisterRepository<INifMasivoRepository>("NifMasivoRepository", _certificationKey, _certificationFile, _certificationPassword,
                    proxyType);

                _validarNifRepository = _unityRepositoriesLocator.InstanceOf<INifMasivoRepository>();

                if (_validarNifRepository != null)
                {
                    _unityControllersLocator = new UnityLocator(configUnion)
                    {
                        Interceptions = true,
                        Trace = true
                    };
                    _unityControllersLocator.InitContainer(_pluginManager);

                    // The controller type is looked up by name and given the repository resolved
                    // above, so the repository must be registered and resolved first.
                    _unityControllersLocator.RegisterController<IControllerValidarNifMasivo, INifMasivoRepository>(_pluginManager.ControllersPlugin.GetType("ControllerValidarNIFMasivo"),
                        _validarNifRepository);

                    _controllerValidarNif = _unityControllersLocator.InstanceOf<IControllerValidarNifMasivo>();

                }
            }
        }

        #endregion

        #region Interfaz ISiiServicesNifMasivo

        public INIFMasivoResult[] ValidarNif(ref INIF[] checkNifs)
        {
            return _controllerValidarNif.ValidarNifMasivo(checkNifs);
        }

        public INIFMasivoResultList ValidarNifList(INIFMasivoList checkNifs)
        {
            return _controllerValidarNif.ValidarNifList(checkNifs);
        }

        public INIF CreateNif()
        {
            return Create<INIF>(_pluginManager.EntitiesPlugin.GetType("NIF"));
        }

        public INIFMasivoList CreateNifMasivoList()
        {
            return Create<INIFMasivoList>(_pluginManager.EntitiesPlugin.GetType("NIFMasivoList"));
        }
        #endregion
    }
}
