/*
 * Connects the web-reference response type RespuestaLRAgenciasViajesType with the domain interface
 * IRespuestaAltaAgenciasViajes for replies to travel-agency registrations. Unlike the request
 * serializers, it has no constructor that takes an ISerializeToXmlService. The service comes
 * either from the base default or from a new SerializeToXmlService.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.AgenciasViajes.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.AgenciasViajes.Respuesta
{
    public class AltaRespuestaAgenciasViajesXmlSerializer : XmlSerializer<IRespuestaAltaAgenciasViajes, RespuestaLRAgenciasViajesType>, IAltaRespuestaAgenciasViajesXmlSerializer
    {
        /// <summary>
        /// Explicitly chains to the parameterless base constructor, then builds the mapper from
        /// config.
        /// </summary>
        public AltaRespuestaAgenciasViajesXmlSerializer(ISiiConfig config)
            : base()
        {
            Mapper = new AgenciasViajesAltaRespuestaMapper(config);
        }

        /// <summary>
        /// A caller's mapper goes to the base together with a fresh SerializeToXmlService.
        /// </summary>
        public AltaRespuestaAgenciasViajesXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaAltaAgenciasViajes, RespuestaLRAgenciasViajesType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Reassigned after the base constructor with the same instance.
            Mapper = mapper;
        }
    }
}
