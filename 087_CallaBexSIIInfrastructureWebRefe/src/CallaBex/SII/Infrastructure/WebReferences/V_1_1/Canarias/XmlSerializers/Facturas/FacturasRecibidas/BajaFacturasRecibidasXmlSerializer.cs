// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasRecibidas/BajaFacturasRecibidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasRecibidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasRecibidas
{
    /// <summary>
    /// Maps received-invoice cancellation to the generated cancellation type. The request side
    /// offers all three construction paths.
    /// </summary>
    public class BajaFacturasRecibidasXmlSerializer : XmlSerializer<IBajaFacturasRecibidas, S.BajaLRFacturasRecibidas>, IBajaFacturasRecibidasXmlSerializer
    {
        /// <summary>
        /// The caller supplies the serialization service, while the cancellation mapper is always
        /// built from config.
        /// </summary>
        public BajaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new FacturasRecibidasBajaMapper(config);
        }

        /// <summary>
        /// Relies on base defaults for the serialization service and creates the mapper from
        /// config.
        /// </summary>
        public BajaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasBajaMapper(config);
        }

        /// <summary>
        /// Injects a cancellation mapper and always builds a fresh SerializeToXmlService. Config is
        /// unused here.
        /// </summary>
        public BajaFacturasRecibidasXmlSerializer(MapperBase<IBajaFacturasRecibidas, S.BajaLRFacturasRecibidas> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Sets the injected mapper explicitly, so it is the one used.
            this.Mapper = mapper;
        }
    }
}
