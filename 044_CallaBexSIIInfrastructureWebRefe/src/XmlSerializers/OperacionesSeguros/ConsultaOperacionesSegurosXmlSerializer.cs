/*
 * Links the insurance-operations query entity IConsultaOperacionesSeguros to the web-reference
 * type LRConsultaLROperacionesSegurosType through the generic XmlSerializer base. The class only
 * chooses a mapper and an XML service. All three constructors set the Mapper property, and they
 * vary only in how the mapper and the service are obtained.
 */
namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.OperacionesSeguros
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Domain.Services.Serializer;
    using System.Xml.Serialization;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.OperacionesSeguros;
    using CallaBex.SII.Domain.XmlSerializers;

    public class ConsultaOperacionesSegurosXmlSerializer : XmlSerializer<IConsultaOperacionesSeguros, LRConsultaLROperacionesSegurosType>, IConsultaOperacionesSegurosXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="ConsultaOperacionesSegurosXmlSerializer"/>.
        /// </summary>
        /// <param name="serializeToXmlService">
        /// Servicio para <see cref="ISerializeToXmlService"/>.
        /// </param>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public ConsultaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The injected service is handed to the base constructor, and the mapper is built from
            // config.
            this.Mapper = new OperacionesSegurosConsultaMapper(config);
        }

        /// <summary>
        /// No XML service is passed from here, because the base class's parameterless constructor
        /// runs.
        /// </summary>
        public ConsultaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            this.Mapper = new OperacionesSegurosConsultaMapper(config);
        }

        /// <summary>
        /// The mapper must use the same entity and web type pair. A fresh SerializeToXmlService is
        /// created and passed to the base together with the mapper.
        /// </summary>
        public ConsultaOperacionesSegurosXmlSerializer(MapperBase<IConsultaOperacionesSeguros, LRConsultaLROperacionesSegurosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // The same mapper instance also ends up in the Mapper property.
            this.Mapper = mapper;
        }
    }
}
