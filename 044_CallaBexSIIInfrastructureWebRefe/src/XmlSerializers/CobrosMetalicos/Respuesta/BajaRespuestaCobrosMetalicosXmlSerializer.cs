/*
 * Configures the generic XmlSerializer for IRespuestaBajaCobrosMetalicos and
 * RespuestaLRBajaIMetalicoType by assigning its Mapper. Two constructors exist: one derives a
 * CobrosMetalicosBajaRespuestaMapper from ISiiConfig, the other takes a MapperBase for the same
 * pair.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosMetalicos.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.CobrosMetalicos.Respuesta
{
    public class BajaRespuestaCobrosMetalicosXmlSerializer :
        XmlSerializer
            <IRespuestaBajaCobrosMetalicos,
                RespuestaLRBajaIMetalicoType>, IBajaRespuestaCobrosMetalicosXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Relies on the base's parameterless constructor for everything except the mapper.
        /// </summary>
        public BajaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosBajaRespuestaMapper(config);
        }


        /// <summary>
        /// Here the base receives both a fresh SerializeToXmlService and the mapper, and the
        /// property is assigned the same mapper afterwards.
        /// </summary>
        public BajaRespuestaCobrosMetalicosXmlSerializer(MapperBase<IRespuestaBajaCobrosMetalicos, RespuestaLRBajaIMetalicoType> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
