/*
 * Lets the generic XmlSerializer base process IRespuestaConsultaFacturasEmitidas results together
 * with the RespuestaConsultaLRFacturasEmitidasType web-reference type. The class only chooses the
 * mapper: a FacturasEmitidasConsultaRespuestaMapper created from ISiiConfig, or any MapperBase for
 * the same two types given by the caller.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas.Respuesta
{
    public class ConsultaRespuestaFacturasEmitidasXmlSerializer :
        XmlSerializer
            <IRespuestaConsultaFacturasEmitidas,
                RespuestaConsultaLRFacturasEmitidasType>, IConsultaRespuestaFacturasEmitidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// No serialization service is passed here, so the base class's parameterless constructor
        /// decides it.
        /// </summary>
        public ConsultaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasConsultaRespuestaMapper(config);
        }


        /// <summary>
        /// Supplying a mapper fixes the serialization service to a new SerializeToXmlService.
        /// </summary>
        public ConsultaRespuestaFacturasEmitidasXmlSerializer(
            MapperBase<IRespuestaConsultaFacturasEmitidas,
                    RespuestaConsultaLRFacturasEmitidasType>
                mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
