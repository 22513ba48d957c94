/*
 * Ties IBajaFacturasRecibidas entities to the BajaLRFacturasRecibidas web-reference type for the
 * generic XmlSerializer base, which carries out the work. All three constructors assign Mapper:
 * the two taking ISiiConfig build a FacturasRecibidasBajaMapper, the third keeps the mapper it
 * receives.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasRecibidas
{
    public class
        BajaFacturasRecibidasXmlSerializer :
            XmlSerializer
                <IBajaFacturasRecibidas,
                    BajaLRFacturasRecibidas>, IBajaFacturasRecibidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Injects the serialization service into the base; the mapper still comes from config.
        /// </summary>
        public BajaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new FacturasRecibidasBajaMapper(config);
        }


        public BajaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasBajaMapper(config);
        }

        /// <summary>
        /// The serialization service is always a new SerializeToXmlService on this path.
        /// </summary>
        public BajaFacturasRecibidasXmlSerializer(MapperBase<IBajaFacturasRecibidas, BajaLRFacturasRecibidas> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
