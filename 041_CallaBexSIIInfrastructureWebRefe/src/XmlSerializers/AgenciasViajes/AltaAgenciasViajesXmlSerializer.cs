/*
 * Turns travel-agency registration data into the web-reference request type
 * SuministroLRAgenciasViajes, and back through the same base, by pairing the generic XmlSerializer
 * with a mapper between IAltaAgenciasViajes and that type. The class only wires dependencies, and
 * each constructor chooses where the mapper and the serialization service come from.
 */
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.AgenciasViajes;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.AgenciasViajes
{
    public class AltaAgenciasViajesXmlSerializer : XmlSerializer<IAltaAgenciasViajes, SuministroLRAgenciasViajes>, IAltaAgenciasViajesXmlSerializer
    {
        /// <summary>
        /// Relies on the base's parameterless constructor for the serialization service, and builds
        /// a new mapper from config for this instance.
        /// </summary>
        public AltaAgenciasViajesXmlSerializer(ISiiConfig config)
        {
            Mapper = new AgenciasViajesAltaMapper(config);
        }
        
        public AltaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new AgenciasViajesAltaMapper(config);
        }

        /// <summary>
        /// A caller-supplied mapper is passed to the base and paired with a newly created
        /// SerializeToXmlService, so no injected service can be used on this path.
        /// </summary>
        public AltaAgenciasViajesXmlSerializer(MapperBase<IAltaAgenciasViajes, SuministroLRAgenciasViajes> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Assigns the same instance again after the base constructor has run.
            Mapper = mapper;
        }
    }
}
