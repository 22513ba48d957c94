/*
 * Wires the generic XmlSerializer to a mapper between IBajaAgenciasViajes and the web-reference
 * cancellation type BajaLRAgenciasViajes, which handles the removal of travel-agency records. No
 * logic lives here: the three constructors differ only in whether the serialization service is
 * injected, left to the base default, or newly created alongside a caller-supplied mapper.
 */
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.AgenciasViajes;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.AgenciasViajes
{
    public class BajaAgenciasViajesXmlSerializer : XmlSerializer<IBajaAgenciasViajes, BajaLRAgenciasViajes>, IBajaAgenciasViajesXmlSerializer
    {
        /// <summary>
        /// The injected service goes to the base, and config is used only to build a new mapper for
        /// this instance.
        /// </summary>
        public BajaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new AgenciasViajesBajaMapper(config);
        }

        /// <summary>
        /// The base's parameterless constructor supplies the serialization service here.
        /// </summary>
        public BajaAgenciasViajesXmlSerializer(ISiiConfig config)
        {
            Mapper = new AgenciasViajesBajaMapper(config);
        }

        /// <summary>
        /// Pairs a caller-given mapper with a new SerializeToXmlService, so a custom service cannot
        /// be combined with it.
        /// </summary>
        public BajaAgenciasViajesXmlSerializer(MapperBase<IBajaAgenciasViajes, BajaLRAgenciasViajes> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Sets the property again after the base has received the same mapper.
            Mapper = mapper;
        }
    }
}
