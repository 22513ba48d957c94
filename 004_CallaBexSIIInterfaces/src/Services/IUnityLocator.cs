#region

using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using System;
using System.Diagnostics;

#endregion


namespace CallaBex.SII.Interfaces.Services
{
    /// <summary>
    /// Interfaz que devuelve los controladores de <para></para>
    /// los servicios en función de la configuración establecida por el usuario
    /// </summary>
    public interface IUnityLocator
    {
        /// <summary>
        /// Shows whether InitContainer has already run; registrations and lookups depend on a
        /// container that has been initialized.
        /// </summary>
        bool IsInitialized { get; }


        /// <summary>
        /// Switches that control how the container is configured, so they should be set before
        /// InitContainer is called.
        /// </summary>
        bool Interceptions { get; set; }
        bool Trace { get; set; }

        
       /// <summary>
       /// Builds the container with no plugin manager; the overload below builds it with the one
       /// given.
       /// </summary>
       void InitContainer();
        void InitContainer(IPluginManager pluginManager);


        void RegisterRepository<I>(string classname, string certificationKey, string certificationFile, string certificationPassword, Type proxyType);


        /// <summary>
        /// Registro del controlador
        /// </summary>
        /// <typeparam name="I">Interface</typeparam>
        /// <typeparam name="R">Repositorio o acceso a datos</typeparam>
        /// <param name="typeController">Tipo que se registra en el container</param>
        /// <param name="repository">Instancia del repositorio</param>
        void RegisterController<I, R>(Type typeController, R repository);

        /// <summary>
        /// <para>Registra los Serializadores que podrán tratar la entidad T</para>
        /// <para>No todas las entidades de T tendrán la interfaz I y serán serializables</para>
        /// <para>Parámetros : </para>
        /// <para> defaultXmlSerializer ; El serializador que atenderá las peticiones de entidades no decoradas con el nombre del serializador</para>
        /// <para> serializers ; Serializadores que atenderán las entidades que tengan el classname cuyo nombre es común</para>
        /// </summary>
        /// <typeparam name="I">Interface/Base de las entidades T</typeparam>
        /// <typeparam name="T">Entidad a serializar</typeparam>
        /// <param name="defaultXmlSerializer">Serializador por defecto</param>
        /// <param name="serializers">Serializadores será una list de objetos serializadores que tendrán nombres únicos</param>
        void RegisterSerializerService<I, T, S>(S defaultXmlSerializer, params S[] serializers) where T : I;

        /// <summary>
        /// Registro del serializador en las entidades T que tengan la interfaz I
        /// </summary>
        /// <typeparam name="I">Interfaz principal</typeparam>
        /// <typeparam name="T">Entidad Concreta</typeparam>
        /// <param name="isDefault">IsDefault</param>
        void RegisterSerializer<I, T>(bool isDefault = false) where T : I;

        /// <summary>
        /// Registers the serializer for entities of base I, chosen by class name, for entities
        /// tagged with that name.
        /// </summary>
        void RegisterSerializer<I>(string classname);

        /// <summary>
        /// Registers an explicit serialization service under the class name instead of one resolved
        /// by the container.
        /// </summary>
        void RegisterSerializer<I>(string classname, ISerializeToXmlService serializeToXmlService);
        

        /// <summary>
        /// Registers T in the container so that it can later be resolved through InstanceOf.
        /// </summary>
        void RegisterObject<T>();

        
       /// <summary>
       /// Resolves the registration for I, which therefore has to have been registered first.
       /// </summary>
       I InstanceOf<I>();
    }
}
