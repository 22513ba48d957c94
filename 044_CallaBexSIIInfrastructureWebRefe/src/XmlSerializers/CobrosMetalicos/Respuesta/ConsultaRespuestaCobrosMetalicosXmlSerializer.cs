/*
 * Handles IRespuestaConsultaCobrosMetalicos results against the
 * RespuestaConsultaLRCobrosMetalicoType web-reference type through the generic XmlSerializer base.
 * The only thing this class decides is the mapper: a CobrosMetalicosConsultaRespuestaMapper
 * derived from ISiiConfig by default, or a caller-supplied MapperBase for the same two types.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosMetalicos.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.CobrosMetalicos.Respuesta
{
    public class ConsultaRespuestaCobrosMetalicosXmlSerializer :
        XmlSerializer
            <IRespuestaConsultaCobrosMetalicos,
                RespuestaConsultaLRCobrosMetalicoType>, IConsultaRespuestaCobrosMetalicosXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// No serialization service is passed, leaving that choice to the base class's
        /// parameterless constructor.
        /// </summary>
        public ConsultaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosConsultaRespuestaMapper(config);
        }


        /// <summary>
        /// Supplying a mapper also fixes the service to a new SerializeToXmlService.
        /// </summary>
        public ConsultaRespuestaCobrosMetalicosXmlSerializer(
            MapperBase<IRespuestaConsultaCobrosMetalicos,
                    RespuestaConsultaLRCobrosMetalicoType>
                mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
