/*
 * Serializes investment-goods registrations by pairing the generic XmlSerializer with a mapper
 * from IAltaBienesInversion to the web-reference type SuministroLRBienesInversion. The
 * constructors only wire dependencies. The service is injected, taken from the base default, or
 * newly created when a custom mapper is passed in.
 */
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.BienesInversion;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.bienesinversion;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.BienesInversion
{
    public class AltaBienesInversionXmlSerializer : XmlSerializer<IAltaBienesInversion, SuministroLRBienesInversion>, IAltaBienesInversionXmlSerializer
    {
        /// <summary>
        /// Injected service plus a config-built BienesInversionAltaMapper created for this instance
        /// alone.
        /// </summary>
        public AltaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new BienesInversionAltaMapper(config);
        }

        /// <summary>
        /// Falls back to the base's parameterless constructor for the serialization service.
        /// </summary>
        public AltaBienesInversionXmlSerializer(ISiiConfig config)
        {
            Mapper = new BienesInversionAltaMapper(config);
        }

        /// <summary>
        /// A custom mapper is accepted only together with a new SerializeToXmlService.
        /// </summary>
        public AltaBienesInversionXmlSerializer(MapperBase<IAltaBienesInversion, SuministroLRBienesInversion> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Assigns the same instance once more after the base constructor.
            Mapper = mapper;
        }
    }
}
