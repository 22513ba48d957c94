namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Intracomunitarias
{
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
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
    /// Representa el serializador del Alta de operaciones 
    /// del Suministro Inmediato de Información
    /// Mapea de Intracomunitarias a XML.
    /// </summary>
    public class AltaIntracomunitariasXmlSerializer : XmlSerializer<IAltaIntracomunitarias, SuministroLRDetOperacionIntracomunitaria>, IAltaIntracomunitariasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="AltaIntracomunitariasXmlSerializer"/>.
        /// </summary>
        /// <param name="serializeToXmlService">
        /// Servicio para <see cref="ISerializeToXmlService"/>.
        /// </param>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public AltaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // Intra-community operations are mapped to SuministroLRDetOperacionIntracomunitaria
            // with a config-bound mapper. The injected service only writes the XML.
            this.Mapper = new IntracomunitariasAltaMapper(config);
        }

        /// <summary>
        /// Without a service argument, the base class's parameterless constructor decides how XML
        /// is written.
        /// </summary>
        public AltaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            // Config-only instances always map through IntracomunitariasAltaMapper.
            this.Mapper = new IntracomunitariasAltaMapper(config);
        }

        /// <summary>
        /// This overload injects a mapper for IAltaIntracomunitarias and always creates a new
        /// SerializeToXmlService for it.
        /// </summary>
        public AltaIntracomunitariasXmlSerializer(MapperBase<IAltaIntracomunitarias, SuministroLRDetOperacionIntracomunitaria> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // The injected mapper is stored on Mapper as well as in the base, so no default mapper
            // is used.
            this.Mapper = mapper;
        }
    }
}
