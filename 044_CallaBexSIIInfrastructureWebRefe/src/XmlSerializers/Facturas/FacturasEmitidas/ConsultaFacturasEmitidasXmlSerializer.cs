/*
 * Adapts the generic XmlSerializer to IConsultaFacturasEmitidas queries and the
 * LRConsultaEmitidasType web-reference type. The class adds no behaviour of its own; its
 * constructors only decide the serialization service given to the base and the mapper, normally a
 * FacturasEmitidasConsultaMapper built from ISiiConfig.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas
{
    public class
        ConsultaFacturasEmitidasXmlSerializer :
            XmlSerializer
                <IConsultaFacturasEmitidas,
                    LRConsultaEmitidasType>, IConsultaFacturasEmitidasXmlSerializer
    {
        #region Constructors

        public ConsultaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new FacturasEmitidasConsultaMapper(config);
        }


        /// <summary>
        /// Leaves the serialization service to the base's parameterless constructor.
        /// </summary>
        public ConsultaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasConsultaMapper(config);
        }

        /// <summary>
        /// A caller-provided mapper replaces the config-based one, with a fresh
        /// SerializeToXmlService.
        /// </summary>
        public ConsultaFacturasEmitidasXmlSerializer(
            MapperBase<IConsultaFacturasEmitidas, LRConsultaEmitidasType> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
