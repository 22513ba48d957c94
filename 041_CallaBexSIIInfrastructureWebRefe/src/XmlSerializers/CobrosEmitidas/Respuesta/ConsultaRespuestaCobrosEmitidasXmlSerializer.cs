/*
 * Maps query replies on issued-invoice collections between RespuestaConsultaCobrosType and
 * IRespuestaConsultaCobrosEmitidas on the generic XmlSerializer. Its two constructors mirror the
 * other response serializers. One uses the base default service with a config-built mapper, and
 * the other uses a supplied mapper with a new SerializeToXmlService.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.CobrosEmitidas.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.cobrosemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosEmitidas.Respuesta
{
    public class ConsultaRespuestaCobrosEmitidasXmlSerializer : XmlSerializer<IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType>, IConsultaRespuestaCobrosEmitidasXmlSerializer
    {
        /// <summary>
        /// Parameterless base first, then a new CobrosEmitidasConsultaRespuestaMapper for this
        /// instance.
        /// </summary>
        public ConsultaRespuestaCobrosEmitidasXmlSerializer(ISiiConfig config)
            : base()
        {
            Mapper = new CobrosEmitidasConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// A supplied mapper is accepted only together with a fresh SerializeToXmlService.
        /// </summary>
        public ConsultaRespuestaCobrosEmitidasXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Reassigns the same instance after the base constructor.
            Mapper = mapper;
        }
    }
}
