// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasRecibidas/AltaFacturasRecibidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasRecibidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasRecibidas
{
    /// <summary>
    /// Maps received-invoice registration to the generated supply type from the received-invoice
    /// namespace. Each overload decides its own serialization service and mapper source.
    /// </summary>
    public class AltaFacturasRecibidasXmlSerializer : XmlSerializer<IAltaFacturasRecibidas, S.SuministroLRFacturasRecibidas>, IAltaFacturasRecibidasXmlSerializer
    {
        /// <summary>
        /// Uses the caller's serialization service. The mapper is always built from config here,
        /// overriding any mapper set by the base.
        /// </summary>
        public AltaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new FacturasRecibidasAltaMapper(config);
        }

        /// <summary>
        /// The serialization service is left to the parameterless base constructor, and the mapper
        /// is created from config.
        /// </summary>
        public AltaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasAltaMapper(config);
        }

        /// <summary>
        /// Takes an injected mapper and always pairs it with a new SerializeToXmlService. Config is
        /// not consulted.
        /// </summary>
        public AltaFacturasRecibidasXmlSerializer(MapperBase<IAltaFacturasRecibidas, S.SuministroLRFacturasRecibidas> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Reassigns Mapper after the base call, so the injected instance wins.
            this.Mapper = mapper;
        }
    }
}
