/*
 * Connects replies to cash-collection cancellations, typed as RespuestaLRBajaIMetalicoType, with
 * IRespuestaBajaCobrosMetalicos via the generic XmlSerializer. Neither constructor takes a
 * serialization service. The service comes from the base default or from a new
 * SerializeToXmlService paired with a supplied mapper.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.CobrosMetalicos.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosMetalicos.Respuesta
{
    public class BajaRespuestaCobrosMetalicosXmlSerializer : XmlSerializer<IRespuestaBajaCobrosMetalicos, RespuestaLRBajaIMetalicoType>, IBajaRespuestaCobrosMetalicosXmlSerializer
    {
        /// <summary>
        /// With no base call written, the parameterless base constructor runs implicitly and
        /// supplies the service, and the mapper is built from config.
        /// </summary>
        public BajaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosBajaRespuestaMapper(config);
        }

        /// <summary>
        /// The caller's mapper goes to the base with a newly created SerializeToXmlService.
        /// </summary>
        public BajaRespuestaCobrosMetalicosXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaBajaCobrosMetalicos, RespuestaLRBajaIMetalicoType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Sets the same mapper again after the base constructor.
            Mapper = mapper;
        }
    }
}
