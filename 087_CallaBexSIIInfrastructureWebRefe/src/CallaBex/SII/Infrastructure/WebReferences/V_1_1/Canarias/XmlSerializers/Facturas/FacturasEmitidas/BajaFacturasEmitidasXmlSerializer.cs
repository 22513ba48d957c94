// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasEmitidas/BajaFacturasEmitidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasEmitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factemitidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasEmitidas
{
    /// <summary>
    /// Maps issued-invoice cancellation to the generated cancellation type. All three construction
    /// paths are offered.
    /// </summary>
    public class BajaFacturasEmitidasXmlSerializer : XmlSerializer<IBajaFacturasEmitidas, S.BajaLRFacturasEmitidas>, IBajaFacturasEmitidasXmlSerializer
    {
        /// <summary>
        /// The caller provides the serialization service, and the cancellation mapper is always
        /// built from config.
        /// </summary>
        public BajaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new FacturasEmitidasBajaMapper(config);
        }

        /// <summary>
        /// Leaves serialization to the base defaults and creates the mapper from config.
        /// </summary>
        public BajaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasBajaMapper(config);
        }

        /// <summary>
        /// Injects a cancellation mapper paired with a fresh SerializeToXmlService, without config.
        /// </summary>
        public BajaFacturasEmitidasXmlSerializer(MapperBase<IBajaFacturasEmitidas, S.BajaLRFacturasEmitidas> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Sets the injected mapper explicitly, so it takes effect.
            this.Mapper = mapper;
        }
    }
}
