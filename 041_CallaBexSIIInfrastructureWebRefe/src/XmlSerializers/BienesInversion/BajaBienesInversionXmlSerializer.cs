/*
 * Handles investment-goods cancellation records by linking IBajaBienesInversion to the
 * web-reference type BajaLRBienesInversion through the generic XmlSerializer. The three
 * constructors set up one mapper and one serialization service each. Two build the mapper from
 * config, and one takes it ready-made.
 */
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.BienesInversion;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.bienesinversion;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.BienesInversion
{
    public class BajaBienesInversionXmlSerializer : XmlSerializer<IBajaBienesInversion, BajaLRBienesInversion>, IBajaBienesInversionXmlSerializer
    {
        /// <summary>
        /// The given service goes to the base, and config only feeds the new mapper.
        /// </summary>
        public BajaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new BienesInversionBajaMapper(config);
        }

        /// <summary>
        /// The service comes from the base's parameterless constructor.
        /// </summary>
        public BajaBienesInversionXmlSerializer(ISiiConfig config)
        {
            Mapper = new BienesInversionBajaMapper(config);
        }

        /// <summary>
        /// Supplying a mapper forces a fresh SerializeToXmlService, so injection and a custom
        /// mapper cannot be combined.
        /// </summary>
        public BajaBienesInversionXmlSerializer(MapperBase<IBajaBienesInversion, BajaLRBienesInversion> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Same mapper as passed to the base, set again after it runs.
            Mapper = mapper;
        }
    }
}
