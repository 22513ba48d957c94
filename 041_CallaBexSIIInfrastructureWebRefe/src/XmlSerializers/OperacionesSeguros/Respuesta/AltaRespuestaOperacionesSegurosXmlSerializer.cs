/*
 * Pairs IRespuestaAltaOperacionesSeguros with the RespuestaLROperacionesSegurosType on the
 * XmlSerializer base and supplies only a mapper, with no overload that injects a serialize
 * service.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.OperacionesSeguros.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.OperacionesSeguros.Respuesta
{
    public class AltaRespuestaOperacionesSegurosXmlSerializer : XmlSerializer<IRespuestaAltaOperacionesSeguros, RespuestaLROperacionesSegurosType>, IAltaRespuestaOperacionesSegurosXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// The base is set up by its parameterless constructor, and then the mapper is built from
        /// config.
        /// </summary>
        public AltaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            Mapper = new OperacionesSegurosAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Makes its own SerializeToXmlService, hands it and the mapper to the base, then assigns
        /// Mapper in the body.
        /// </summary>
        public AltaRespuestaOperacionesSegurosXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaAltaOperacionesSeguros, RespuestaLROperacionesSegurosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
    }
}
