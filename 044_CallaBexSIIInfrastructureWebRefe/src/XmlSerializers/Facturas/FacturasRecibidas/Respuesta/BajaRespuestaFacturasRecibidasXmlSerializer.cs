/*
 * Configures the generic XmlSerializer for IRespuestaBajaFacturasRecibidas and
 * RespuestaLRBajaFRecibidasType by choosing its mapper. A FacturasRecibidasBajaRespuestaMapper
 * built from ISiiConfig is the default; a MapperBase for the same type pair can replace it, which
 * also makes the base use a new SerializeToXmlService.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasRecibidas.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasRecibidas.Respuesta
{
    public class BajaRespuestaFacturasRecibidasXmlSerializer :
        XmlSerializer
            <IRespuestaBajaFacturasRecibidas,
                RespuestaLRBajaFRecibidasType>, IBajaRespuestaFacturasRecibidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// No service argument, so the base's parameterless constructor applies.
        /// </summary>
        public BajaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasBajaRespuestaMapper(config);
        }


        /// <summary>
        /// The caller's mapper is passed to the base and then stored in Mapper.
        /// </summary>
        public BajaRespuestaFacturasRecibidasXmlSerializer(MapperBase<IRespuestaBajaFacturasRecibidas, RespuestaLRBajaFRecibidasType> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
