/*
 * Fixes IRespuestaConsultaOperacionesSeguros and the RespuestaConsultaLROperacionesSegurosType as
 * the type pair of the XmlSerializer base. Apart from choosing the mapper, the class defines
 * nothing of its own.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.OperacionesSeguros.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.OperacionesSeguros.Respuesta
{
    public class ConsultaRespuestaOperacionesSegurosXmlSerializer : XmlSerializer<IRespuestaConsultaOperacionesSeguros, RespuestaConsultaLROperacionesSegurosType>, IConsultaRespuestaOperacionesSegurosXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Builds OperacionesSegurosConsultaRespuestaMapper from config after the parameterless
        /// base constructor has run.
        /// </summary>
        public ConsultaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            Mapper = new OperacionesSegurosConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// A new SerializeToXmlService is created for every instance, and Mapper is set to the
        /// argument again once the base constructor returns.
        /// </summary>
        public ConsultaRespuestaOperacionesSegurosXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaConsultaOperacionesSeguros, RespuestaConsultaLROperacionesSegurosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
    }
}
