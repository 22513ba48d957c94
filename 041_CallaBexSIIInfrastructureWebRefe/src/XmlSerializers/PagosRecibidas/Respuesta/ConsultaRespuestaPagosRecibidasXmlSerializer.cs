/*
 * Connects IRespuestaConsultaPagosRecibidas to the RespuestaConsultaPagosType through the
 * XmlSerializer base. The two constructors differ only in where the mapper comes from.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.PagosRecibidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.PagosRecibidas.Respuesta
{
    /// <summary>
    /// Usable through IConsultaRespuestaPagosRecibidasXmlSerializer or IXmlSerializer.
    /// </summary>
    public class ConsultaRespuestaPagosRecibidasXmlSerializer : XmlSerializer<IRespuestaConsultaPagosRecibidas, RespuestaConsultaPagosType>, IConsultaRespuestaPagosRecibidasXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// The parameterless base constructor runs first because no other is named, and config then
        /// builds the mapper.
        /// </summary>
        public ConsultaRespuestaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new PagosRecibidasConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// The given mapper reaches both the base and Mapper, with the body assignment running
        /// last.
        /// </summary>
        public ConsultaRespuestaPagosRecibidasXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaConsultaPagosRecibidas, RespuestaConsultaPagosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
    }
}
