namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Intracomunitarias
{
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.opintracomunitarias;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Domain.Services.Serializer;
    using System.Xml.Serialization;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.Intracomunitarias;
    using CallaBex.SII.Domain.XmlSerializers;

    /// <summary>
    /// Representa el serializador de la Baja de operaciones 
    /// del Suministro Inmediato de Información
    /// Mapea e Intracomunitarias a XML
    /// </summary>
    public class BajaIntracomunitariasXmlSerializer : XmlSerializer<IBajaIntracomunitarias, BajaLRDetOperacionIntracomunitaria>, IBajaIntracomunitariasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="BajaIntracomunitariasXmlSerializer"/>.
        /// </summary>
        /// <param name="serializeToXmlService">
        /// Servicio para <see cref="ISerializeToXmlService"/>.
        /// </param>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public BajaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // Cancellations of intra-community operations use IntracomunitariasBajaMapper bound to
            // config. The injected service formats the BajaLRDetOperacionIntracomunitaria output.
            this.Mapper = new IntracomunitariasBajaMapper(config);
        }

        /// <summary>
        /// This overload supplies no service, so the base class's parameterless constructor
        /// provides the XML writing.
        /// </summary>
        public BajaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            // The config affects the cancellation message only through this mapper.
            this.Mapper = new IntracomunitariasBajaMapper(config);
        }

        /// <summary>
        /// Any mapper from IBajaIntracomunitarias to BajaLRDetOperacionIntracomunitaria can be
        /// injected here, always paired with a new SerializeToXmlService.
        /// </summary>
        public BajaIntracomunitariasXmlSerializer(MapperBase<IBajaIntracomunitarias, BajaLRDetOperacionIntracomunitaria> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Mapper ends up holding the injected instance.
            this.Mapper = mapper;
        }
    }
}
