/*
 * Works with IRespuestaAltaFacturasRecibidas results and the RespuestaLRFRecibidasType
 * web-reference type through the generic XmlSerializer base. Only two constructors exist, neither
 * taking an ISerializeToXmlService; the mapper comes from ISiiConfig as a
 * FacturasRecibidasAltaRespuestaMapper or from the caller.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasRecibidas.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasRecibidas.Respuesta
{
    public class AltaRespuestaFacturasRecibidasXmlSerializer :
        XmlSerializer
            <IRespuestaAltaFacturasRecibidas,
                RespuestaLRFRecibidasType>, IAltaRespuestaFacturasRecibidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// The base's parameterless constructor runs first, then the config-built mapper is set.
        /// </summary>
        public AltaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasAltaRespuestaMapper(config);
        }


        /// <summary>
        /// Both the base and Mapper receive the caller's mapper, together with a new
        /// SerializeToXmlService.
        /// </summary>
        public AltaRespuestaFacturasRecibidasXmlSerializer(MapperBase<IRespuestaAltaFacturasRecibidas, RespuestaLRFRecibidasType> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
