/*
 * Links replies to investment-goods registrations, typed as RespuestaLRBienesInversionType, with
 * IRespuestaAltaBienesInversion via the generic XmlSerializer. Response serializers here take no
 * ISerializeToXmlService. One constructor uses the base default and a config-built mapper. The
 * other uses a supplied mapper with a new SerializeToXmlService.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.BienesInversion.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.bienesinversion;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.BienesInversion.Respuesta
{
    public class AltaRespuestaBienesInversionXmlSerializer : XmlSerializer<IRespuestaAltaBienesInversion, RespuestaLRBienesInversionType>, IAltaRespuestaBienesInversionXmlSerializer
    {
        /// <summary>
        /// Chains explicitly to the parameterless base, then creates the mapper from config.
        /// </summary>
        public AltaRespuestaBienesInversionXmlSerializer(ISiiConfig config)
            : base()
        {
            Mapper = new BienesInversionAltaRespuestaMapper(config);
        }

        /// <summary>
        /// A caller's mapper is handed to the base with a freshly created SerializeToXmlService.
        /// </summary>
        public AltaRespuestaBienesInversionXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaAltaBienesInversion, RespuestaLRBienesInversionType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Reassigns the same instance after the base constructor.
            Mapper = mapper;
        }
    }
}
