/*
 * Prepares queries on issued-invoice collections by mapping IConsultaCobrosEmitidas to the
 * web-reference type ConsultaCobrosType within the generic XmlSerializer. The class stores nothing
 * beyond the base's Mapper. The three constructors only decide where that mapper and the
 * serialization service come from.
 */
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.CobrosEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.cobrosemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosEmitidas
{
    public class ConsultaCobrosEmitidasXmlSerializer : XmlSerializer<IConsultaCobrosEmitidas, ConsultaCobrosType>, IConsultaCobrosEmitidasXmlSerializer
    {
        /// <summary>
        /// Injected service plus a new CobrosEmitidasConsultaMapper built from config.
        /// </summary>
        public ConsultaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new CobrosEmitidasConsultaMapper(config);
        }

        /// <summary>
        /// The serialization service is left to the base's parameterless constructor.
        /// </summary>
        public ConsultaCobrosEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosEmitidasConsultaMapper(config);
        }

        /// <summary>
        /// Takes any mapper of this type pair, always with a fresh SerializeToXmlService.
        /// </summary>
        public ConsultaCobrosEmitidasXmlSerializer(MapperBase<IConsultaCobrosEmitidas, ConsultaCobrosType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The same object the base already holds is assigned again.
            Mapper = mapper;
        }
    }
}
