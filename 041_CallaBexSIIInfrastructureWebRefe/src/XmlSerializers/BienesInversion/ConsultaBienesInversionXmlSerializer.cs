/*
 * Prepares investment-goods queries by mapping IConsultaBienesInversion to the web-reference query
 * type LRConsultaBienesInversionType inside the generic XmlSerializer. The class holds no state of
 * its own beyond the base's Mapper. Its constructors differ only in how that mapper and the
 * serialization service are obtained.
 */
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.BienesInversion;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.bienesinversion;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.BienesInversion
{
    public class ConsultaBienesInversionXmlSerializer : XmlSerializer<IConsultaBienesInversion, LRConsultaBienesInversionType>, IConsultaBienesInversionXmlSerializer
    {
        /// <summary>
        /// Injected serialization service with a new BienesInversionConsultaMapper built from
        /// config.
        /// </summary>
        public ConsultaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new BienesInversionConsultaMapper(config);
        }

        /// <summary>
        /// Leaves the serialization service to the base's parameterless constructor and creates the
        /// mapper per instance.
        /// </summary>
        public ConsultaBienesInversionXmlSerializer(ISiiConfig config)
        {
            Mapper = new BienesInversionConsultaMapper(config);
        }

        /// <summary>
        /// Accepts any mapper of the matching type pair, always alongside a new
        /// SerializeToXmlService.
        /// </summary>
        public ConsultaBienesInversionXmlSerializer(MapperBase<IConsultaBienesInversion, LRConsultaBienesInversionType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The base already has this mapper, and the property is set to the same object.
            Mapper = mapper;
        }
    }
}
