/*
 * Ties IConsultaIntracomunitarias to the LRConsultaDetOperIntracomunitariasType through the
 * XmlSerializer base. The constructors only fix the mapper and, in one overload, the serialize
 * service, and all other members are inherited.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Intracomunitarias;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Intracomunitarias
{
    /// <summary>
    /// Instances can be handed out as IConsultaIntracomunitariasXmlSerializer or as IXmlSerializer.
    /// </summary>
    public class ConsultaIntracomunitariasXmlSerializer : XmlSerializer<IConsultaIntracomunitarias, LRConsultaDetOperIntracomunitariasType>, IConsultaIntracomunitariasXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Config feeds only the IntracomunitariasConsultaMapper, and the serialize service is
        /// passed straight to the base.
        /// </summary>
        public ConsultaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new IntracomunitariasConsultaMapper(config);
        }

        public ConsultaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            Mapper = new IntracomunitariasConsultaMapper(config);
        }

        /// <summary>
        /// Lets a caller substitute its own mapper. The body assignment runs last, so that mapper
        /// is the one kept.
        /// </summary>
        public ConsultaIntracomunitariasXmlSerializer(Domain.Services.Mappers.MapperBase<IConsultaIntracomunitarias, LRConsultaDetOperIntracomunitariasType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
    }
}
