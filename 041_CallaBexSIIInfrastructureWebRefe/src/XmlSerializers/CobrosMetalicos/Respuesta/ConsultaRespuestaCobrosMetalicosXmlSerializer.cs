/*
 * Maps query replies on cash collections between RespuestaConsultaLRCobrosMetalicoType and
 * IRespuestaConsultaCobrosMetalicos through the generic XmlSerializer. Like the other response
 * serializers, it cannot receive an injected serialization service. A mapper either comes from
 * config or is passed in with a new SerializeToXmlService.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.CobrosMetalicos.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosMetalicos.Respuesta
{
    public class ConsultaRespuestaCobrosMetalicosXmlSerializer : XmlSerializer<IRespuestaConsultaCobrosMetalicos, RespuestaConsultaLRCobrosMetalicoType>, IConsultaRespuestaCobrosMetalicosXmlSerializer
    {
        /// <summary>
        /// The parameterless base constructor runs implicitly for the service, and a new
        /// CobrosMetalicosConsultaRespuestaMapper is built from config.
        /// </summary>
        public ConsultaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// Any mapper of this type pair can be used, but only with a freshly created
        /// SerializeToXmlService.
        /// </summary>
        public ConsultaRespuestaCobrosMetalicosXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaConsultaCobrosMetalicos, RespuestaConsultaLRCobrosMetalicoType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The property receives the instance the base already got.
            Mapper = mapper;
        }
    }
}
