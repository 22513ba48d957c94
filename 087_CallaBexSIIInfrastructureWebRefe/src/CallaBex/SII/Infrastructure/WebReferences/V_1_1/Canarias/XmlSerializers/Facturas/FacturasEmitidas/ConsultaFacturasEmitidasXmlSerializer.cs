// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasEmitidas/ConsultaFacturasEmitidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasEmitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factemitidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasEmitidas
{
    /// <summary>
    /// Maps issued-invoice queries to the generated query type. The domain interface comes from the
    /// shared Factura namespace.
    /// </summary>
    public class ConsultaFacturasEmitidasXmlSerializer : XmlSerializer<IConsultaFacturasEmitidas, S.LRConsultaEmitidasType>, IConsultaFacturasEmitidasXmlSerializer
    {
        /// <summary>
        /// The serialization service comes from the caller, and the query mapper is always built
        /// from config.
        /// </summary>
        public ConsultaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new FacturasEmitidasConsultaMapper(config);
        }

        /// <summary>
        /// Relies on the base defaults for serialization and builds the mapper from config.
        /// </summary>
        public ConsultaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasConsultaMapper(config);
        }

        /// <summary>
        /// Injects a query mapper alongside a new SerializeToXmlService. Config is unused.
        /// </summary>
        public ConsultaFacturasEmitidasXmlSerializer(MapperBase<IConsultaFacturasEmitidas, S.LRConsultaEmitidasType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Reassigns Mapper after the base call, so the injected instance wins.
            this.Mapper = mapper;
        }
    }
}
