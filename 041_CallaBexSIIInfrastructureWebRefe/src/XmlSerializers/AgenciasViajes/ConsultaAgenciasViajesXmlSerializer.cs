/*
 * Binds travel-agency query data (IConsultaAgenciasViajes) to the web-reference query type
 * LRConsultaAgenciasViajesType through the generic XmlSerializer. The constructors only decide the
 * mapper and the serialization service. Two of them build an AgenciasViajesConsultaMapper from
 * config, and the third accepts any mapper of the matching generic pair.
 */
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.AgenciasViajes;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.AgenciasViajes
{
    public class ConsultaAgenciasViajesXmlSerializer : XmlSerializer<IConsultaAgenciasViajes, LRConsultaAgenciasViajesType>, IConsultaAgenciasViajesXmlSerializer
    {
        /// <summary>
        /// Uses the injected serialization service and a config-built mapper, so every instance
        /// gets its own mapper.
        /// </summary>
        public ConsultaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new AgenciasViajesConsultaMapper(config);
        }

        /// <summary>
        /// Leaves the serialization service to the base's parameterless constructor.
        /// </summary>
        public ConsultaAgenciasViajesXmlSerializer(ISiiConfig config)
        {
            Mapper = new AgenciasViajesConsultaMapper(config);
        }

        /// <summary>
        /// Any MapperBase with the same two type arguments can replace the default mapper, but it
        /// always comes with a new SerializeToXmlService.
        /// </summary>
        public ConsultaAgenciasViajesXmlSerializer(MapperBase<IConsultaAgenciasViajes, LRConsultaAgenciasViajesType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The property receives the same mapper already handed to the base.
            Mapper = mapper;
        }
    }
}
