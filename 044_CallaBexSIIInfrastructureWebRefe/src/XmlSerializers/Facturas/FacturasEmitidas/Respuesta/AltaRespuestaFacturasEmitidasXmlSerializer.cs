/*
 * Works with IRespuestaAltaFacturasEmitidas results and the RespuestaLRFEmitidasType web-reference
 * type through the generic XmlSerializer base. It offers two constructors and neither accepts an
 * ISerializeToXmlService, so the service comes either from the base's parameterless constructor or
 * from a new SerializeToXmlService.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas.Respuesta
{
    public class AltaRespuestaFacturasEmitidasXmlSerializer :
        XmlSerializer
            <IRespuestaAltaFacturasEmitidas,
                RespuestaLRFEmitidasType>, IAltaRespuestaFacturasEmitidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Builds a FacturasEmitidasAltaRespuestaMapper from config.
        /// </summary>
        public AltaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasAltaRespuestaMapper(config);
        }


        /// <summary>
        /// Passes the caller's mapper to the base and also stores it in Mapper.
        /// </summary>
        public AltaRespuestaFacturasEmitidasXmlSerializer(MapperBase<IRespuestaAltaFacturasEmitidas, RespuestaLRFEmitidasType> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
