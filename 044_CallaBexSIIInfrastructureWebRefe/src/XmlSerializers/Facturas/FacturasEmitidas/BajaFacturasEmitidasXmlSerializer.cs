/*
 * Gives the generic XmlSerializer base the mapper it needs for IBajaFacturasEmitidas entities and
 * BajaLRFacturasEmitidas web-reference objects. By default that mapper is a
 * FacturasEmitidasBajaMapper constructed from ISiiConfig; the last constructor swaps in any
 * MapperBase for the same type pair.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas
{
    public class
        BajaFacturasEmitidasXmlSerializer :
            XmlSerializer
                <IBajaFacturasEmitidas,
                    BajaLRFacturasEmitidas>, IBajaFacturasEmitidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Forwards the injected serialization service to the base; config only feeds the mapper.
        /// </summary>
        public BajaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new FacturasEmitidasBajaMapper(config);
        }


        /// <summary>
        /// Without a service argument, the base class's parameterless constructor runs first.
        /// </summary>
        public BajaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasBajaMapper(config);
        }

        /// <summary>
        /// The supplied mapper reaches the base together with a new SerializeToXmlService.
        /// </summary>
        public BajaFacturasEmitidasXmlSerializer(
            MapperBase<IBajaFacturasEmitidas, BajaLRFacturasEmitidas> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
