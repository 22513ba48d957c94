using System;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Domain.XmlSerializers
{
    /// <summary>
    ///     Serializador a XML que implenta {n} mapeador o mappper que mapeara un objeto de tipo F(from) en tipo T (to)
    ///     Esto es para poder convertir el xml siempre a una entidad de infrestructura y tener una capa
    ///     per opoder manipular las entidades de salida y de entrada, haciendo mas flexible el modelo
    /// </summary>
    /// <typeparam name="F"> Clase que queremos deserializar (lograr a partir de xml)  </typeparam>
    /// <typeparam name="T"> Clase compatible con el xml  tenemos que serializar</typeparam>
    public class XmlSerializer<F, T> : IXmlSerializer
    {
        /// <summary>
        ///     Instancia de la clase de infrestructura que se queremos que use para serializar
        ///     normalmente será una clase que represente el objeto con Attributos para deserializar.
        /// </summary>
        private readonly ISerializeToXmlService _serializeToXmlService;

        /// <summary>
        ///     clase de mapeo de la entidad WS a la entidad Infrestructura. Clase Serialize<T>  para
        ///     deserializar a la entidad WS. Esto se ha refactorizado para poder usar para cualquier Objecto y serializador
        ///     de manera que se puedan usar entidades por defecto si necesidad de mapper.
        /// </summary>
        protected MapperBase<F, T> Mapper;

        /// <summary>
        ///     clase que determina que esquema de deserialización vamos a elegir segun la version de API seleccionada
        /// </summary>
        private XsltSelector _xsltSelector;

        /// <summary>
        ///     Constructor con la clase IPluginManager que determinara la version de Xml usada.
        /// </summary>
        /// <param name="serializeToXmlService">Instancia servicio serialización a XML a inyectar</param>
        /// <param name="plugin">Instancia de Plugin</param>
        /// <param name="mapper">Instancia de Mapper mapeador Domain a Infra</param>
        public XmlSerializer(ISerializeToXmlService serializeToXmlService, IPluginManager plugin, MapperBase<F, T> mapper)
        {
            // The XSLT selector is keyed on the infrastructure type T. This is the only
            // constructor that also passes the plugin's namespace path.
            _xsltSelector = new XsltSelector(typeof (T), plugin.XmlNsPath);
            _serializeToXmlService = serializeToXmlService;
            Mapper = mapper;
        }

        /// <summary>
        ///     Constructor donde añadimos la instancia del mapeador Domain to Infra
        /// </summary>
        /// <param name="mapper">Instancia de Mapper mapeador Domain a Infra</param>
        /// <param name="serializeToXmlService">Instancia servicio serialización a XML a inyectar</param>
        public XmlSerializer(ISerializeToXmlService serializeToXmlService, MapperBase<F, T> mapper)
        {
            // This constructor stores only the service and the mapper. The XSLT selector is not
            // created here.
            _serializeToXmlService = serializeToXmlService;
            Mapper = mapper;
        }

        /// <summary>
        ///     Constructor con inyeccion de dependencias de IOC.
        ///     Los parametros se pasan por Resolve en el registro XML en el contener principal, y manualmente en
        ///     Factory
        /// </summary>
        public XmlSerializer(ISerializeToXmlService serializeToXmlService)
        {
            // No mapper is set here, so every call uses the plain path and passes the object to
            // the service as given.
            _xsltSelector = new XsltSelector(typeof (T));
            _serializeToXmlService = serializeToXmlService;
        }

        /// <summary>
        /// The parameterless form creates its own SerializeToXmlService instead of receiving one.
        /// Mapper stays null, so no mapping takes place.
        /// </summary>
        public XmlSerializer()
        {
            _xsltSelector = new XsltSelector(typeof (T));
            _serializeToXmlService = new SerializeToXmlService();
        }

        /// <summary>
        ///     Dado un objeto de la entidad WS.
        ///     Convierte la entidad WS a una entidad de infrestructura, en este caso EntityServicioWeb
        ///     y la serializa a string XML
        /// </summary>
        /// <returns>Representacion XML de la entidad que se pasa por parametro</returns>
        public string GetStringXml(object entityWs)
        {
            //Realiza Mapeo Clase entidad Infraestrutura de WS
            T entity = default(T);

            // With a mapper, entityWs is cast to F before mapping, and an object of another type
            // throws InvalidCastException. Without a mapper, entity stays default(T) and is
            // ignored.
            if (Mapper != null)
                entity = Mapper.MapDomainToInfra((F) entityWs);

            // Llama al serializador, ya sea a nuestro serializador con la clase de Infrastructura o
            // el serializador por defecto usado con la clase Domain
            return _serializeToXmlService.SerializeToXml(Mapper != null ? entity : entityWs);
        }

        /// <summary>
        ///     Escribe el fichero de xml de la entidad que se le pasa por parametro
        /// </summary>
        /// <param name="entityWs">Entidad a serializar</param>
        /// <param name="pathEntity">Directorio donde se escribe el xml por defecto
        /// {BaseAddress}/Temp"
        /// Ejemplo de creacion de la ruta base de la session
        /// "Path.Combine(API.General.TempFolderPath, DateTime.Now.ToString("yyyy-MM-dd")</param>
        /// <returns>true si todo ha ido bien, false si ha ocurrido algun error</returns>
        public bool GetFileXml(object entityWs, string pathEntity = null)
        {
            //Realiza Mapeo Clase entidad Infraestrutura de entidad Domain
            T entity = default(T);

            // The mapping rule is the same as in GetStringXml. pathEntity is handed on unchanged,
            // including null.
            if (Mapper != null)
                entity = Mapper.MapDomainToInfra((F) entityWs);

            // Llama al serializador, ya sea a nuestro serializador con la clase de Infrastructura o
            // el serializador por defecto usado con la clase Domain
            return _serializeToXmlService.SerializeToXml(Mapper != null ? entity : entityWs, pathEntity );
        }

        /// <summary>
        ///     Deserializa el xml (string xml o fichero) pasado por parametro en la entidad indicada.
        /// </summary>
        /// <param name="entityWs">Entidad de dominio</param>
        /// <param name="xmlOrPathfile">xml en string o el path donde se encuentra el fichero xml</param>
        /// <returns>Objeto deserializado</returns>
        public object FromStringXml(object entityWs, string xmlOrPathfile)
        {
            // With a mapper, the domain object is first mapped so the service has an instance of T
            // to fill. The caller receives what MapInfraToDomain returns, not entityWs itself.
            if (Mapper != null)
            {
                // The cast back to T below assumes the service returns an object of the type it
                // was given.
                T entity = Mapper.MapDomainToInfra((F) entityWs);

                //Realiza la desserialización en la entidad de infrestructura
                entity = (T)_serializeToXmlService.DeserializeFromXml(entity, xmlOrPathfile);

                //Mapea de Infrastructura a WS
                return Mapper.MapInfraToDomain(entity);
            }
            else
            {
                // Without a mapper, the domain object itself is the deserialization target.
                return _serializeToXmlService.DeserializeFromXml(entityWs, xmlOrPathfile);
            }
        }
        
        /// <summary>
        ///     Retorna el tipo de entidad del serializador
        /// </summary>
        /// <returns></returns>
        public Type GetEntityType()
        {
            // This reports F, the domain type, even when the XML actually goes through T.
            return typeof(F);
        }
    }
}
