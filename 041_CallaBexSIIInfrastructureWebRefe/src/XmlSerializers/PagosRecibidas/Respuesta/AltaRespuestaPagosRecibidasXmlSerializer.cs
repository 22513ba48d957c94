/*
 * Pairs IRespuestaPagosRecibidas with the RespuestaLRPagosRecibidasType on the XmlSerializer base.
 * Like the other response serializers, it has no overload that takes a serialize service.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.PagosRecibidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.PagosRecibidas.Respuesta
{
    public class AltaRespuestaPagosRecibidasXmlSerializer : XmlSerializer<IRespuestaPagosRecibidas, RespuestaLRPagosRecibidasType>, IAltaRespuestaPagosRecibidasXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Relies on the parameterless base constructor, then builds
        /// PagosRecibidasAltaRespuestaMapper from config.
        /// </summary>
        public AltaRespuestaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new PagosRecibidasAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Hands a new SerializeToXmlService and the mapper to the base, and the body then sets
        /// Mapper to that same mapper.
        /// </summary>
        public AltaRespuestaPagosRecibidasXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaPagosRecibidas, RespuestaLRPagosRecibidasType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
    }
}
