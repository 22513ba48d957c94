// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasEmitidas/AltaFacturasEmitidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasEmitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factemitidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasEmitidas
{
    /// <summary>
    /// Maps issued-invoice registration to the generated supply type from the issued-invoice
    /// namespace. Each overload picks its own serialization service and mapper source.
    /// </summary>
    public class AltaFacturasEmitidasXmlSerializer : XmlSerializer<IAltaFacturasEmitidas, S.SuministroLRFacturasEmitidas>, IAltaFacturasEmitidasXmlSerializer
    {
        /// <summary>
        /// Uses the caller's serialization service. The mapper is always built from config,
        /// replacing any mapper the base set.
        /// </summary>
        public AltaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new FacturasEmitidasAltaMapper(config);
        }

        /// <summary>
        /// The serialization service comes from the parameterless base constructor, and the mapper
        /// from config.
        /// </summary>
        public AltaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasAltaMapper(config);
        }

        /// <summary>
        /// Injects a registration mapper and always constructs a new SerializeToXmlService. Config
        /// plays no part.
        /// </summary>
        public AltaFacturasEmitidasXmlSerializer(
            MapperBase<IAltaFacturasEmitidas, S.SuministroLRFacturasEmitidas> mapper) : base(
                new SerializeToXmlService(), mapper)
        {
            // Reassigns Mapper after the base call so the injected instance is used.
            this.Mapper = mapper;
        }
    }
}
