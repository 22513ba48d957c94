/*
 * Works with IRespuestaAltaCobrosMetalicos results and the RespuestaLRIMetalicoType web-reference
 * type through the generic XmlSerializer base. Unlike the request serializers, it has no
 * constructor that takes an ISerializeToXmlService; the service is either left to the base or
 * created fresh.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosMetalicos.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.CobrosMetalicos.Respuesta
{
    public class AltaRespuestaCobrosMetalicosXmlSerializer :
        XmlSerializer
            <IRespuestaAltaCobrosMetalicos,
                RespuestaLRIMetalicoType>, IAltaRespuestaCobrosMetalicosXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// The mapper is a CobrosMetalicosAltaRespuestaMapper built from config.
        /// </summary>
        public AltaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosAltaRespuestaMapper(config);
        }


        /// <summary>
        /// Overrides the config-built mapper with the caller's one and pairs it with a new
        /// SerializeToXmlService.
        /// </summary>
        public AltaRespuestaCobrosMetalicosXmlSerializer(MapperBase<IRespuestaAltaCobrosMetalicos, RespuestaLRIMetalicoType> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
