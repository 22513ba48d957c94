/*
 * Binds IAltaFacturasEmitidas entities to the SuministroLRFacturasEmitidas web-reference type for
 * the generic XmlSerializer base, whose code performs the mapping and XML output. Each constructor
 * fills Mapper: the two that take ISiiConfig create a FacturasEmitidasAltaMapper, the third stores
 * the mapper it is given.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas
{
    public class
        AltaFacturasEmitidasXmlSerializer :
            XmlSerializer
                <IAltaFacturasEmitidas,
                    SuministroLRFacturasEmitidas>, IAltaFacturasEmitidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Use this overload to control the serialization service while keeping the config-built
        /// mapper.
        /// </summary>
        public AltaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new FacturasEmitidasAltaMapper(config);
        }


        public AltaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasAltaMapper(config);
        }

        /// <summary>
        /// The serialization service is not injectable here and is always a new
        /// SerializeToXmlService.
        /// </summary>
        public AltaFacturasEmitidasXmlSerializer(
            MapperBase<IAltaFacturasEmitidas, SuministroLRFacturasEmitidas> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
