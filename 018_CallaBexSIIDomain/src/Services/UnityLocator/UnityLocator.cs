/*
 * Wraps a Unity container as a service locator with a fixed order of use: set Interceptions and
 * Trace, call InitContainer once, register types, then resolve them with InstanceOf. Every
 * registration uses the name "wrappable" and passes through Register<T>, which records the type in
 * _registrations, skips a second registration of the same type, and adds a
 * TransparentProxyInterceptor when interception is on. InstanceOf resolves only recorded types.
 * Classes named by string come from the plugin manager's web-references plugin, so those overloads
 * need InitContainer(pluginManager) with a real manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Unity.Injection;
using Microsoft.Practices.Unity.InterceptionExtension;
using CallaBex.SII.Domain.Services.UnityLocator.Extensions;
using CallaBex.SII.Domain.Services.UnityLocator.Interceptors;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.UnityLocator
{
    public class UnityLocator : IUnityLocator
    {
        private readonly ISiiConfig _configUnion;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Set only by InitContainer; before that, every Register call is silently dropped and
        /// InstanceOf returns default.
        /// </summary>
        private bool _initialized;
        private bool _interceptions;
        private IPluginManager _pluginManager;
        /// <summary>
        /// Null until InitContainer creates it; keys are registered interface or object types, and
        /// each value is true.
        /// </summary>
        private Dictionary<Type, bool> _registrations;
        private bool _trace;

        public UnityLocator(ISiiConfig configUnion)
        {
            _container = new UnityContainer();
            _configUnion = configUnion;
            _initialized = false;
            _interceptions = true; //By default if we want to create our own container use UnityLocator(IUnityContainer container, ISiiConfig configUnion)
        }

        public UnityLocator(IUnityContainer container, ISiiConfig configUnion)
        {
            _container = container;
            _configUnion = configUnion;
            _initialized = false;
            _interceptions = true; //By default 
        }

        #region IUnityLocator Members

        public bool IsInitialized
        {
            get { return _initialized; }
        }

        public bool Interceptions
        {
            get { return _interceptions; }
            set
            {
                // Ignored once initialized, since InitContainer has already decided whether the
                // Interception extension is added.
                if (_initialized == false)
                    _interceptions = value;
            }
        }

        public bool Trace
        {
            get { return _trace; }
            set
            {
                if (_initialized == false)
                    _trace = value;
            }
        }

        public void InitContainer()
        {
            InitContainer(null);
        }

        public void InitContainer(IPluginManager pluginManager)
        {
            // A locator can be initialized only once; a second call throws instead of adding the
            // extension or interceptors twice.
            if (_initialized)
                throw new Exception("The container is already initialized. You must instance 'UnityLocator' again.");

            if (_interceptions)
            {
                _container.AddNewExtension<Interception>();
                // Tracing needs Trace set to true and a TraceMode of exactly "All", "Error" or
                // "Information"; the comparison is case-sensitive, so "all" or null skips tracing.
                if (_trace && new[] {"All", "Error", "Information"}.Contains(_configUnion.TraceMode))
                {
                    // Both rules must match, so with AnyMatchingRule accepting everything, tracing
                    // depends only on the trace assembly validating.
                    _container.AddInterceptor(new TraceInterceptor(_container,
                                                                   new[]
                                                                       {
                                                                           typeof (
                                                                               MatchingRules.AnyMatchingRule),
                                                                           typeof (
                                                                               MatchingRules.VersionTraceMatchingRule)
                                                                       },
                                                                   _configUnion));
                }
            }
            _pluginManager = pluginManager;
            _initialized = true;
            // Created together with _initialized being set, which Register<T> and InstanceOf check
            // before touching this map.
            _registrations = new Dictionary<Type, bool>();
        }

        /// <summary>
        /// Register repository with proxy (certificate and with a basic address)
        /// </summary>
        /// <typeparam name="I">Interface to record</typeparam>
        /// <param name="classname">Class (external repository) that inherit the interface</param>
        /// <param name="certificationKey">Key certificate</param>
        /// <param name="certificationFile">File certificate</param>
        /// <param name="certificationPassword">Password certificate</param>
        /// <param name="proxyType"> 'IWebProxy' type object </param>
        public void RegisterRepository<I>(string classname, string certificationKey, string certificationFile,
                                          string certificationPassword, Type proxyType)
        {
            //Importante los (string) y (IWebProxy) hay que castear el tipo
            RegisterObjectDll<I>(classname, new InjectionConstructor(
                                                new InjectionParameter(typeof (string), certificationKey),
                                                new InjectionParameter(typeof (string), certificationFile),
                                                new InjectionParameter(typeof (string), certificationPassword),
                                                new InjectionParameter(typeof (ISiiConfig), _configUnion),
                                                new InjectionParameter(proxyType, Activator.CreateInstance(proxyType))));
        }

        /// <summary>
        /// The repository is injected as a single constructor parameter declared as R, so
        /// typeController needs a constructor taking one R.
        /// </summary>
        public void RegisterController<I, R>(Type typeController, R repository)
        {
            Register<I>(m => _container.RegisterType(typeof (I), typeController, "wrappable", m),
                        new InjectionConstructor(new InjectionParameter(typeof (R), repository)));
        }

        /// <summary>
        /// A default serializer uses Unity's normal constructor choice; any other is built with the
        /// ISiiConfig as its only constructor argument.
        /// </summary>
        public void RegisterSerializer<I, T>(bool isDefault = false) where T : I
        {
            if (isDefault)
                Register<I, T>();
            else
                Register<I, T>(new InjectionConstructor(new InjectionParameter(typeof (ISiiConfig), _configUnion)));
        }

        public void RegisterSerializer<I>(string classname)
        {
            RegisterSerializer<I>(classname, null);
        }

        /// <summary>
        /// Without a service the plugin class gets (ISiiConfig); with one it gets
        /// (ISerializeToXmlService, ISiiConfig) in that order.
        /// </summary>
        public void RegisterSerializer<I>(string classname, ISerializeToXmlService serializeToXmlService)
        {
            if (serializeToXmlService == null)
                RegisterObjectDll<I>(classname, new InjectionConstructor(
                                                    new InjectionParameter(typeof (ISiiConfig), _configUnion)));
            else
                RegisterObjectDll<I>(classname, new InjectionConstructor(
                                                    new InjectionParameter(typeof (ISerializeToXmlService),
                                                                           serializeToXmlService),
                                                    new InjectionParameter(typeof (ISiiConfig), _configUnion)));
        }

        /// <summary>
        /// Fits the XmlSerializerServices subclasses, whose constructors take a default
        /// IXmlSerializer and an array; the whole S[] is injected as one array-typed parameter.
        /// </summary>
        public void RegisterSerializerService<I, T, S>(S defaultXmlSerializer, params S[] serializers) where T : I
        {
            Register<I, T>(new InjectionConstructor(new InjectionParameter(typeof (S), defaultXmlSerializer),
                                                    new InjectionParameter(typeof (S[]), serializers)));
        }

        public void RegisterObject<T>()
        {
            // Passes null rather than an empty array so RegisterObject's lambda takes its branch
            // without injection members.
            RegisterObject<T>(null);
        }

        public I InstanceOf<I>()
        {
            try
            {
                return _initialized
                           ? (_registrations.Any(x => x.Key == typeof (I) && x.Value) //Check if type exists
                                  ? _container.Resolve<I>("wrappable")
                                  : default(I))
                           : default(I);
            }
            catch (ResolutionFailedException ex)
            {
                // Unity wraps construction failures, so the inner exception is rethrown to show
                // callers the original error, e.g. one thrown by a constructor.
                if (ex.InnerException != null)
                    throw ex.InnerException;

                throw;
            }
        }

        #endregion

        #region Register 

        public void RegisterRepository<I, T>(string certificationKey, string certificationFile, string certificationPassword,
                                          Type proxyType) where T : I
        {
            // Activator.CreateInstance builds the proxy now, at registration, and needs a public
            // parameterless constructor; that single instance is injected into every resolved
            // repository.
            Register<I, T>(new InjectionConstructor(
                                               new InjectionParameter(typeof (string), certificationKey),
                                               new InjectionParameter(typeof (string), certificationFile),
                                               new InjectionParameter(typeof (string), certificationPassword),
                                               new InjectionParameter(typeof (ISiiConfig), _configUnion),
                                               new InjectionParameter(proxyType, Activator.CreateInstance(proxyType))));
        }

        public void RegisterObjectDll<T>(string classname)
        {
            RegisterObjectDll<T>(classname, null);
        }

        /// <summary>
        /// Preparamos la inyeccion de objetos a partir de un tipo del plugin de referencias web
        /// </summary>
        /// <typeparam name="T">Tipo a devolver</typeparam>
        /// <param name="classname">Clase que hereda a la interface o al tipo pasado por paramatros</param>
        /// <param name="members">Miembros que necesita esla clase o interface para se inicializada en el contenedor</param>
        public void RegisterObjectDll<T>(string classname, params InjectionMember[] members)
        {
            Register<T>(e =>
                            {
                                try
                                {
                                    // Requires a non-null plugin manager passed to InitContainer;
                                    // the class is looked up by name in its web-references plugin.
                                    Type type = _pluginManager.WebReferencesPlugin.GetType(classname);
                                    if (type != null)
                                    {
                                        if (members != null)
                                            _container.RegisterType(typeof(T), type, "wrappable", members);
                                        else
                                            _container.RegisterType(typeof(T), type, "wrappable"); 
                                    }
                                    else
                                    {
                                        // This not-found error is caught just below and becomes
                                        // the inner exception of the registration error.
                                        throw new Exception(string.Format("The type '{0}' or/and classname '{1}' don't exist in '{2}'.", typeof(T).Name, classname, _pluginManager.WebReferencesPlugin.Instance.GetName()));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception(string.Format("No se puede registrar el objeto '{0}' de la ruta '{1}'", classname, _pluginManager.WebReferencesPlugin.Instance.GetName()), ex);
                                }
                            }, members);
        }

        private void RegisterObject<T>(params InjectionMember[] members)
        {
            // Registers T as its own concrete type under "wrappable", with or without injection
            // members.
            Register<T>(m => { if(m != null)
                                   _container.RegisterType<T>("wrappable", m);
                               else
                                    _container.RegisterType<T>("wrappable");
                        }, members);
        }

        /// <summary>
        /// Prepare the injection a registered type
        /// </summary>
        /// <typeparam name="I">Return type</typeparam>
        /// <typeparam name="T">Class implementation type of "I"</typeparam>
        /// <param name="members">Constructors parameters type</param>
        private void Register<I, T>(params InjectionMember[] members) where T : I
        {
            Register<I>(m => _container.RegisterType<I, T>("wrappable", m), members);
        }

        /// <summary>
        /// Generic method for Register type.
        /// </summary>
        /// <typeparam name="T">Type for register in container</typeparam>
        /// <param name="action">Type of implement of T</param>
        /// <param name="members">constructos</param>
        private void Register<T>(Action<InjectionMember[]> action, params InjectionMember[] members)
        {
            // Before InitContainer nothing happens at all: no registration, no record and no
            // error.
            if (_initialized)
            {
                // A repeat registration of the same type is skipped without error, so the first
                // wins; e.g. registering IFoo with A and then B keeps A.
                if (!_registrations.ContainsKey(typeof (T)))
                {
                    action(members);
                    if (_interceptions)
                    {
                        // Interception is attached to the same "wrappable" name that InstanceOf
                        // resolves; TransparentProxyInterceptor works on interfaces and
                        // MarshalByRefObject types.
                        _container.Configure<Interception>()
                            .SetInterceptorFor<T>("wrappable", new TransparentProxyInterceptor());
                    }
                    // Recorded only after the action returns, so a registration whose action
                    // throws is not recorded and can be tried again.
                    _registrations.Add(typeof (T), true);
                }
            }
        }

        #endregion
    }
}
