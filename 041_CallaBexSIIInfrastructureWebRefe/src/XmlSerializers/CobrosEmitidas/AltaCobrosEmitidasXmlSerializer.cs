/*
 * Serializes issued-invoice collections by pairing the generic XmlSerializer with a mapper from
 * ICobrosEmitidas to the web-reference type SuministroLRCobrosEmitidas. The constructors choose
 * between an injected serialization service, the base default, or a new service bound to a
 * caller-supplied mapper. Each config-based constructor creates its own CobrosEmitidasAltaMapper.
 */
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.CobrosEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.cobrosemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosEmitidas
{
    public class AltaCobrosEmitidasXmlSerializer : XmlSerializer<ICobrosEmitidas, SuministroLRCobrosEmitidas>, IAltaCobrosEmitidasXmlSerializer
    {
        /// <summary>
        /// The injected service goes to the base, and the mapper is built from config.
        /// </summary>
        public AltaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new CobrosEmitidasAltaMapper(config);
        }

        /// <summary>
        /// Uses the serialization service from the base's parameterless constructor.
        /// </summary>
        public AltaCobrosEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosEmitidasAltaMapper(config);
        }

        /// <summary>
        /// A custom mapper cannot be combined with an injected service: a new SerializeToXmlService
        /// is created here.
        /// </summary>
        public AltaCobrosEmitidasXmlSerializer(MapperBase<ICobrosEmitidas, SuministroLRCobrosEmitidas> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Reassigned with the same mapper after the base constructor.
            Mapper = mapper;
        }
    }
}
