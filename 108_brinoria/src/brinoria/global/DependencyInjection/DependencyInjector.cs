using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using CallaBex.S50.Addons;
using brinoria.db;
using Unity;
using Unity.Extension;
using Unity.Injection;
using Unity.Lifetime;
using Unity.Resolution;

namespace brinoria.@global.DependencyInjection
{
    /// <summary>
    /// Process-wide wrapper around one Unity container, reached through Instance.
    /// </summary>
    public class DependencyInjector
    {
        /// <summary>
        /// Lazy gives one instance per process, created on first use in a thread-safe way.
        /// </summary>
        private static readonly Lazy<DependencyInjector> lazy =
            new Lazy<DependencyInjector>(() => new DependencyInjector());

        protected IUnityContainer _container;

        /// <summary>
        ///     Obtener la instancia actual de Dependency Injector
        /// </summary>
        public static DependencyInjector Instance => lazy.Value;

        /// <summary>
        ///     Constructor de la clase Dependency.
        ///     Inicializa el objeto de tipo UnityContainer
        /// </summary>
        protected DependencyInjector()
        {
            _container = new UnityContainer();
        }

        /// <summary>
        ///     Comprueba si el tipo indicado está registrado
        /// </summary>
        /// <typeparam name="T">
        ///     Tipo a comprobar
        /// </typeparam>
        /// <returns>
        ///     Un bool indicando si el tipo está registrado
        /// </returns>
        public bool IsRegistered<T>()
        {
            // Resolve is used as the test, so a concrete class that Unity can build is reported as
            // registered even without a registration. A constructor that throws is reported as not
            // registered.
            try
            {
                _container.Resolve<T>();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///     Registrar un tipo.
        /// </summary>
        /// <typeparam name="T">
        ///     Tipo a registrar.
        /// </typeparam>
        /// <param name="injectionMember">
        ///     Lista de InjectionMember (constructor, propiedades, ...)
        ///     que admite el tipo.
        /// </param>
        public void Register<T>(params InjectionMember[] injectionMember)
        {
            // All overloads without an explicit lifetime use Transient, so each resolution builds
            // a new instance.
            _container.RegisterType<T>(GetDefaultTypeLifeTime(), injectionMember);
        }

        /// <summary>
        ///     Registrar un tipo.
        /// </summary>
        /// <typeparam name="T">
        ///     Tipo a registrar.
        /// </typeparam>
        /// <param name="name">
        ///     Nombre del tipo a registrar.
        ///     Con el nombre := null, podemos registrar diferentes
        ///     implementaciones para una interfaz.
        /// </param>
        /// <param name="injectionMember">
        ///     Lista de InjectionMember (constructor, propiedades, ...)
        ///     que admite el tipo.
        /// </param>
        public void Register<T>(string name, params InjectionMember[] injectionMember)
        {
            _container.RegisterType<T>(name, GetDefaultTypeLifeTime(), injectionMember);
        }

        /// <summary>
        ///     Registrar una implementación.
        /// </summary>
        /// <typeparam name="I">
        ///     La interfaz a registrar.
        /// </typeparam>
        /// <typeparam name="T">
        ///     La implementación que admite la interfaz.
        /// </typeparam>
        /// <param name="injectionMember">
        ///     Lista de InjectionMember (constructor, propiedades, ...)
        ///     que admite el tipo.
        /// </param>
        public void Register<I, T>(params InjectionMember[] injectionMember) where T : I
        {
            _container.RegisterType<I, T>(GetDefaultTypeLifeTime(), injectionMember);
        }

        /// <summary>
        ///     Registrar una implementación.
        /// </summary>
        /// <typeparam name="I">
        ///     La interfaz a registrar.
        /// </typeparam>
        /// <typeparam name="T">
        ///     La implementación que admite la interfaz.
        /// </typeparam>
        /// <param name="typeLifetime">
        ///     Indica la duración del tipo en el contenedor.
        /// </param>
        /// <param name="injectionMember">
        ///     Lista de InjectionMember (constructor, propiedades, ...)
        ///     que admite el tipo.
        /// </param>
        public void Register<I, T>(ITypeLifetimeManager typeLifetime, params InjectionMember[] injectionMember)
            where T : I
        {
            _container.RegisterType<I, T>(typeLifetime, injectionMember);
        }

        /// <summary>
        ///     Registrar una implementación.
        /// </summary>
        /// <typeparam name="I">
        ///     La interfaz a registrar.
        /// </typeparam>
        /// <typeparam name="T">
        ///     La implementación que admite la interfaz.
        /// </typeparam>
        /// <param name="name">
        ///     Nombre de la implementación.
        /// </param>
        /// <param name="injectionMember">
        ///     Lista de InjectionMember (constructor, propiedades, ...)
        ///     que admite el tipo.
        /// </param>
        public void Register<I, T>(string name, params InjectionMember[] injectionMember) where T : I
        {
            _container.RegisterType<I, T>(name, GetDefaultTypeLifeTime(), injectionMember);
        }

        /// <summary>
        ///     Registrar una implementación.
        /// </summary>
        /// <param name="I">
        ///     Interfaz a registrar
        /// </param>
        /// <param name="T">
        ///     Clase que la implementa
        /// </param>
        /// <param name="injectionMember">
        ///     Lista de InjectionMember (constructor, propiedades, ...)
        ///     que admite el tipo.
        /// </param>
        public void Register(Type I, Type T, params InjectionMember[] injectionMember)
        {
            // Only this overload logs. It names both types (or null) in the message so the failing
            // mapping can be found in the error log.
            try
            {
                _container.RegisterType(I, T, GetDefaultTypeLifeTime(), injectionMember);
            }
            catch (Exception ex)
            {
                var user_error = "Error registrando Tipo en Inyección de Dependencias/Unity. Tipos: ";
                if (I == null)
                    user_error += "From null / ";
                else
                    user_error += "From " + I.Name + " / ";
                if (T == null)
                    user_error += "To null";
                else
                    user_error += "To " + T.Name;

                //-- Se utiliza el StackStrace para tener en log el método que ha producido y así detectar fácilmente la interfaz que ha dado error.
                DB.Escribir_En_Log_Error(default(DB.Modo_Registro), ex, user_error, 0);
                //-- Logueamos y lanzamos la excepción, produce un pantallazo azul (sin prevenir), pero nos permite detectar el fallo.
                throw;
            }
        }

        /// <summary>
        ///     Registrar un tipo.
        /// </summary>
        /// <param name="I">
        ///     Tipo a registrar.
        /// </param>
        /// <param name="name">
        ///     Nombre del tipo a registrar.
        ///     Con el nombre := null, podemos registrar diferentes
        ///     implementaciones para una interfaz.
        /// </param>
        /// <param name="injectionMember">
        ///     Lista de InjectionMember (constructor, propiedades, ...)
        ///     que admite el tipo.
        /// </param>
        public void Register(Type I, Type T, string name, params InjectionMember[] injectionMember)
        {
            _container.RegisterType(I, T, name, GetDefaultTypeLifeTime(), injectionMember);
        }

        /// <summary>
        ///     > Registrar una implementación.
        /// </summary>
        /// <param name="I">
        ///     Interfaz a registrar
        /// </param>
        /// <param name="T">
        ///     Clase que la implementa
        /// </param>
        /// <param name="name">
        ///     Nombre de la implementación.
        /// </param>
        /// <param name="typeLifetime">
        ///     Indica la duración del tipo en el contenedor.
        /// </param>
        /// <param name="injectionMember">
        ///     Lista de InjectionMember (constructor, propiedades, ...)
        ///     que admite el tipo.
        /// </param>
        public void Register(Type I, Type T, string name, ITypeLifetimeManager typeLifetime,
            params InjectionMember[] injectionMember)
        {
            _container.RegisterType(I, T, name, typeLifetime, injectionMember);
        }

        /// <summary>
        ///     Registrar una implementación a través de un string.
        ///     Es muy útil para registrar implementaciones de librerías dinámicas en tiempo de ejecución
        ///     sin tener que hacer referencia a ella.
        ///     El tipo debe de estar publico
        /// </summary>
        /// <param name="typeName">El nombre de la Interfaz a registrar, namespace completo (Namespace.Class)</param>
        /// <param name="assemblyName">El nombre del Assembly que contiene la interfaz a registrar.</param>
        /// <param name="typeNameMapTo">El nombre de la clase que implementa la interfaz namespace completo (Namespace.Class)</param>
        /// <param name="assemblyNameMapTo">El nombre del Assembly que contiene la clase que realiza la implementatión.</param>
        /// <param name="injectionMember">Indica los parámetros que se pasaran al constructor de la clase.</param>
        public void RegisterByReflection(string typeName, string assemblyName, string typeNameMapTo,
            string assemblyNameMapTo, params InjectionMember[] injectionMember)
        {
            // Both types are looked up through AssemblyHelper before registration; the helper is
            // disposed once they are found.
            using (var helper = new AssemblyHelper())
            {
                var reflectedTypeFrom = helper.GetTypeInPathLibrerias(typeName, assemblyName);
                var reflectedTypeTo = helper.GetTypeInPathLibrerias(typeNameMapTo, assemblyNameMapTo);

                // A type that was not found is passed on as given; the logging overload then
                // writes "From null" or "To null" in the message.
                Register(reflectedTypeFrom, reflectedTypeTo, injectionMember);
            }
        }

        /// <summary>
        ///     Registrar una implementación a través de un string.
        ///     Es muy útil para registrar implementaciones de librerías dinámicas en tiempo de ejecución
        ///     sin tener que hacer referencia a ella.
        /// </summary>
        /// <param name="typeName">El nombre de la Interfaz a registrar.</param>
        /// <param name="assemblyName">El nombre del Assembly que contiene la interfaz a registrar.</param>
        /// <param name="typeNameMapTo">El nombre de la clase que implementa la interfaz.</param>
        /// <param name="assemblyNameMapTo">El nombre del Assembly que contiene la clase que realiza la implementatión.</param>
        /// <param name="name">Name.</param>
        /// <param name="injectionMember">Indica los parámetros que se pasaran al constructor de la clase.</param>
        public void RegisterByReflection(string typeName, string assemblyName, string typeNameMapTo,
            string assemblyNameMapTo, string name, params InjectionMember[] injectionMember)
        {
            using (var helper = new AssemblyHelper())
            {
                var reflectedTypeFrom = helper.GetTypeInPathLibrerias(typeName, assemblyName);
                var reflectedTypeTo = helper.GetTypeInPathLibrerias(typeNameMapTo, assemblyNameMapTo);

                Register(reflectedTypeFrom, reflectedTypeTo, name, injectionMember);
            }
        }

        /// <summary>
        ///     Registrar una implementación a través de un string.
        ///     Es muy útil para registrar implementaciones de librerías dinámicas en tiempo de ejecución
        ///     sin tener que hacer referencia a ella.
        /// </summary>
        /// <param name="typeName">El nombre de la Interfaz a registrar.</param>
        /// <param name="assemblyName">El nombre del Assembly que contiene la interfaz a registrar.</param>
        /// <param name="typeNameMapTo">El nombre de la clase que implementa la interfaz.</param>
        /// <param name="assemblyNameMapTo">El nombre del Assembly que contiene la clase que realiza la implementatión.</param>
        /// <param name="name">Name.</param>
        /// <param name="typeLifetime">
        ///     Indica la duración del tipo en el contenedor
        ///     Por defecto Transient -> Crea una instancia por cada tipo que quiera acceder al Contenedor.
        /// </param>
        /// <param name="injectionMember">Indica los parámetros que se pasaran al constructor de la clase.</param>
        public void RegisterByReflection(string typeName, string assemblyName, string typeNameMapTo,
            string assemblyNameMapTo, string name, ITypeLifetimeManager typeLifetime,
            params InjectionMember[] injectionMember)
        {
            using (var helper = new AssemblyHelper())
            {
                var reflectedTypeFrom = helper.GetTypeInPathLibrerias(typeName, assemblyName);
                var reflectedTypeTo = helper.GetTypeInPathLibrerias(typeNameMapTo, assemblyNameMapTo);

                Register(reflectedTypeFrom, reflectedTypeTo, name, typeLifetime, injectionMember);
            }
        }

        /// <summary>
        ///     Asignar una instancia al interfaz indicada
        /// </summary>
        /// <typeparam name="I">
        ///     La interfaz o tipo a asignar
        /// </typeparam>
        /// <param name="instance">
        ///     La instancia a asignar
        /// </param>
        public void InjectStub<I>(I instance)
        {
            // The instance is registered as given, so every Retrieve<I> returns that same object
            // until it is registered again.
            _container.RegisterInstance(instance);
        }

        public void InjectStub<I>(string name, I instance)
        {
            _container.RegisterInstance(name, instance);
        }

        /// <summary>
        ///     Retorna una lista de referencias de un tipo concreto.
        ///     Solo tendremos un elemento por cada tipo registrado.
        /// </summary>
        /// <typeparam name="T">
        ///     El tipo a Recuperar
        /// </typeparam>
        /// <returns>
        ///     El tipo resuelto, con el nombre por defecto
        /// </returns>
        public T Retrieve<T>()
        {
            // Outside runtime, such as the Windows Forms designer, nothing is resolved and default
            // is returned. A failed resolution is recorded through DB.Registrar_Error and also
            // returns default, so callers must handle null.
            if (ValidateRetrieve())
                try
                {
                    return _container.Resolve<T>();
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }

            return default;
        }

        /// <summary>
        ///     Retorna el tipo name indicado como parámetro.
        /// </summary>
        /// <param name="name">
        ///     Nombre que tiene asociado el tipo.
        /// </param>
        /// <typeparam name="T">
        ///     El tipo a Recuperar
        /// </typeparam>
        /// <returns>
        ///     El tipo resuelto, con el nombre por defecto
        /// </returns>
        public T Retrieve<T>(string name)
        {
            if (ValidateRetrieve())
                try
                {
                    return _container.Resolve<T>(name);
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }

            return default;
        }

        /// <summary>
        ///     Retorna una referencia del tipo indicado
        /// </summary>
        /// <param name="T">
        ///     El tipo a Recuperar
        /// </param>
        /// <returns>
        ///     Object con el tipo pedido
        /// </returns>
        public object Retrieve(Type T)
        {
            if (ValidateRetrieve())
                try
                {
                    return _container.Resolve(T);
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }

            return null;
        }

        /// <summary>
        ///     Resolución de una librería a través del nombre del tipo. Es muy util para realizar llamadas a librerías dinámicas en
        ///     tiempo de ejecución.
        /// </summary>
        /// <returns>The by refection.</returns>
        /// <param name="typeName">Nombre del tipo.</param>
        /// <param name="assemblyName">Nombre del Assembly.</param>
        public object RetrieveByRefection(string typeName, string assemblyName)
        {
            // The designer check is made before AssemblyHelper is created, so no assembly is
            // searched outside runtime.
            if (ValidateRetrieve())
                using (var helper = new AssemblyHelper())
                {
                    var reflectedType = helper.GetTypeInPathLibrerias(typeName, assemblyName);
                    return Retrieve(reflectedType);
                }

            return null;
        }

        /// <summary>
        ///     Agrega una nueva Extensión al Contenedor, de esta forma podemos agregarle nuevas funcionalidades
        ///     que pueden llegar a ser necesaria más adelante.
        /// </summary>
        /// <typeparam name="T">UnityContainerExtension</typeparam>
        public void AddExtension<T>() where T : UnityContainerExtension
        {
            _container.AddNewExtension<T>();
        }

        /// <summary>
        ///     Retorna el TipoLifeTime por defecto
        /// </summary>
        /// <returns>
        ///     Transient
        /// </returns>
        private ITypeLifetimeManager GetDefaultTypeLifeTime()
        {
            // TypeLifetime.Transient creates a new instance on every resolution.
            return TypeLifetime.Transient;
        }

        /// <summary>
        ///     Borra la referencia a los tipos registrados
        ///     Si despues se intentan resolver, da una excepción
        /// </summary>
        private void ClearRegisterTypes()
        {
            // Registrations are copied into a list first, and stored lifetime values are then
            // removed from that copy.
            var registrations = new List<IContainerRegistration>();

            foreach (var registration in _container.Registrations) registrations.Add(registration);

            foreach (var registration in registrations)
                registration.LifetimeManager.RemoveValue();
        }

        private bool ValidateRetrieve()
        {
            // LicenseManager reports Designtime while a designer hosts the component, and Runtime
            // otherwise.
            return LicenseManager.UsageMode == LicenseUsageMode.Runtime;
        }
    }
}
