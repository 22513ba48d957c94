/*
 * Lets the generic XmlSerializer base handle IRespuestaConsultaFacturasRecibidas results together
 * with the RespuestaConsultaLRFacturasRecibidasType web-reference type. This class adds only
 * constructors, and they differ only in where the mapper comes from: a
 * FacturasRecibidasConsultaRespuestaMapper built from ISiiConfig, or a MapperBase for the same
 * pair supplied by the caller.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasRecibidas.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasRecibidas.Respuesta
{
    public class ConsultaRespuestaFacturasRecibidasXmlSerializer :
        XmlSerializer
            <IRespuestaConsultaFacturasRecibidas,
                RespuestaConsultaLRFacturasRecibidasType>, IConsultaRespuestaFacturasRecibidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Relies on the base class's parameterless constructor for the serialization service.
        /// </summary>
        public ConsultaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasConsultaRespuestaMapper(config);
        }


        /// <summary>
        /// Choosing the mapper this way also fixes the service to a new SerializeToXmlService.
        /// </summary>
        public ConsultaRespuestaFacturasRecibidasXmlSerializer(
            MapperBase<IRespuestaConsultaFacturasRecibidas,
                    RespuestaConsultaLRFacturasRecibidasType> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
