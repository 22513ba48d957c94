/*
 * Links the intracommunity query entity IConsultaIntracomunitarias to the web-reference type
 * LRConsultaDetOperIntracomunitariasType through the generic XmlSerializer base. The only work
 * done here is choosing the mapper and the XML service. Every constructor ends by setting the
 * Mapper property, and the constructors differ in where those two parts come from.
 */
namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Intracomunitarias
{
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.opintracomunitarias;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Domain.Services.Serializer;
    using System.Xml.Serialization;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.Intracomunitarias;
    using CallaBex.SII.Domain.XmlSerializers;

    public class ConsultaIntracomunitariasXmlSerializer : XmlSerializer<IConsultaIntracomunitarias, LRConsultaDetOperIntracomunitariasType>, IConsultaIntracomunitariasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="ConsultaIntracomunitariasXmlSerializer"/>.
        /// </summary>
        /// <param name="serializeToXmlService">
        /// Servicio para <see cref="ISerializeToXmlService"/>.
        /// </param>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public ConsultaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The mapper is built from the given config, and the injected XML service goes to the
            // base constructor.
            this.Mapper = new IntracomunitariasConsultaMapper(config);
        }

        /// <summary>
        /// This constructor relies on the base class's parameterless constructor, so it passes no
        /// XML service.
        /// </summary>
        public ConsultaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            this.Mapper = new IntracomunitariasConsultaMapper(config);
        }

        /// <summary>
        /// Accepts any mapper of the same two types and pairs it with a new SerializeToXmlService
        /// created for this instance.
        /// </summary>
        public ConsultaIntracomunitariasXmlSerializer(MapperBase<IConsultaIntracomunitarias, LRConsultaDetOperIntracomunitariasType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // The mapper passed to the base constructor is also stored in Mapper here.
            this.Mapper = mapper;
        }
    }
}
