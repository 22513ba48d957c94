/*
 * Fixes IRespuestaConsultaIntracomunitarias and the
 * RespuestaConsultaLRDetOperIntracomunitariasType as the type pair of the XmlSerializer base and
 * chooses the mapper for it. All other behaviour is inherited.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Intracomunitarias.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Intracomunitarias.Respuesta
{
	public class ConsultaRespuestaIntracomunitariasXmlSerializer : XmlSerializer<IRespuestaConsultaIntracomunitarias, RespuestaConsultaLRDetOperIntracomunitariasType>, IConsultaRespuestaIntracomunitariasXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Uses config only to build IntracomunitariasConsultaRespuestaMapper, and the base is set
        /// up by its parameterless constructor.
        /// </summary>
        public ConsultaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            Mapper = new IntracomunitariasConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// The SerializeToXmlService is always created here rather than injected, and the body sets
        /// Mapper again after the base constructor has run.
        /// </summary>
        public ConsultaRespuestaIntracomunitariasXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaConsultaIntracomunitarias, RespuestaConsultaLRDetOperIntracomunitariasType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
    }
}
