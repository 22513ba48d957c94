/*
 * Sets up the generic XmlSerializer for IRespuestaBajaFacturasEmitidas and
 * RespuestaLRBajaFEmitidasType. The mapper is a FacturasEmitidasBajaRespuestaMapper derived from
 * ISiiConfig, unless a MapperBase for the same pair is supplied, in which case the base also gets
 * a newly created SerializeToXmlService.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas.Respuesta
{
    public class BajaRespuestaFacturasEmitidasXmlSerializer :
        XmlSerializer
            <IRespuestaBajaFacturasEmitidas,
                RespuestaLRBajaFEmitidasType>, IBajaRespuestaFacturasEmitidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// The base's parameterless constructor runs before the mapper is assigned.
        /// </summary>
        public BajaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasBajaRespuestaMapper(config);
        }


        /// <summary>
        /// Mapper refers to the caller's object once construction finishes.
        /// </summary>
        public BajaRespuestaFacturasEmitidasXmlSerializer(MapperBase<IRespuestaBajaFacturasEmitidas, RespuestaLRBajaFEmitidasType> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
