/*
 * Pairs IRespuestaAltaIntracomunitarias with the RespuestaLROComunitariasType on the XmlSerializer
 * base. Unlike the request serializers, it has no overload that takes a serialize service.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Intracomunitarias.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Intracomunitarias.Respuesta
{
	public class AltaRespuestaIntracomunitariasXmlSerializer : XmlSerializer<IRespuestaAltaIntracomunitarias, RespuestaLROComunitariasType>, IAltaRespuestaIntracomunitariasXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Implicitly calls the parameterless base constructor, then builds the mapper from config.
        /// </summary>
        public AltaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            Mapper = new IntracomunitariasAltaRespuestaMapper(config);
        }
		
		/// <summary>
		/// Builds its own SerializeToXmlService and passes the given mapper to the base, then sets
		/// Mapper to it again after the base returns.
		/// </summary>
		public AltaRespuestaIntracomunitariasXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaAltaIntracomunitarias, RespuestaLROComunitariasType> mapper) : base(new SerializeToXmlService(), mapper)
		{
			Mapper = mapper;
        }
    }
}
