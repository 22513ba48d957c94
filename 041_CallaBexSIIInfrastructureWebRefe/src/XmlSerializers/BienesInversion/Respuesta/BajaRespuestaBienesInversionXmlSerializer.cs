/*
 * Maps replies to investment-goods cancellations between RespuestaLRBajaBienesInversionType and
 * IRespuestaBajaBienesInversion on the generic XmlSerializer. Only two constructors exist, and
 * neither accepts a serialization service. That service comes either from the base default or from
 * a new SerializeToXmlService paired with a supplied mapper.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.BienesInversion.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.bienesinversion;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.BienesInversion.Respuesta
{
    public class BajaRespuestaBienesInversionXmlSerializer : XmlSerializer<IRespuestaBajaBienesInversion, RespuestaLRBajaBienesInversionType>, IBajaRespuestaBienesInversionXmlSerializer
    {
        /// <summary>
        /// The base's parameterless constructor provides the service, and config builds a mapper
        /// owned by this instance.
        /// </summary>
        public BajaRespuestaBienesInversionXmlSerializer(ISiiConfig config)
            : base()
        {
            Mapper = new BienesInversionBajaRespuestaMapper(config);
        }

        /// <summary>
        /// The supplied mapper comes with a new SerializeToXmlService.
        /// </summary>
        public BajaRespuestaBienesInversionXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaBajaBienesInversion, RespuestaLRBajaBienesInversionType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Set again to the instance the base already received.
            Mapper = mapper;
        }
    }
}
